/*
 * Handles events from the drawing panel dp on the designer form. When the user finishes a
 * selection, the handler runs the chosen edit (move, copy, floor copy, remove or stretch) after
 * confirming it and asking for a distance. When a measurement finishes, a balloon tooltip shows
 * the result. Before lines, rectangles, polygons or strings are added, the current state is pushed
 * to the undo manager m_Urm. Every editing path first pushes an undo entry, then changes dp, then
 * clears the redo stack if the last action was an undo or redo, so a new edit ends the redo
 * branch.
 */
using System;
using System.Windows.Forms;
using SYRALIO;

namespace Escape
{
    public partial class frmDesigner : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs the edit for the current dp.Mode on the objects just selected; any exception is
        /// reported in a warning box rather than thrown.
        /// </summary>
        void dp_ObjectSelected(object sender, SYRALIO.ObjectSelectedEventArgs e)
        {
            DialogResult r = new DialogResult();
            // Kept outside the try so the finally block can dispose whichever distance dialog was
            // opened, even on an early return.
            frmDistance f = null;

            try
            {
                int iFloor = tab.SelectedIndex + 1;

                // Objects mode needs no action, so it falls through to clearing the selection.
                switch (dp.Mode)
                {
                    case SYRALIO.ModeEnum.Objects:
                        break;
                    case SYRALIO.ModeEnum.Move:
                        r = MessageBox.Show("非表示のｵﾌﾞｼﾞｪｸﾄは移動されません。よろしいですか？", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        // Cancelling this confirmation returns at once, which skips the selection
                        // clearing after the switch.
                        if (r == DialogResult.Cancel) return;
                        f = new frmDistance();
                        f.Text = System.Windows.Forms.Application.ProductName + ":移動";
                        f.Prompt = "移動距離を入力して下さい。";
                        f.ShowBaseLineName = false;
                        f.ShowDialog();

                        // On a cancelled dialog e.Cancel is set, so the panel learns the move did
                        // not happen.
                        if (f.Cancel == false)
                        {
                            float dx = f.X;
                            float dy = f.Y;
                            // A zero offset in both axes makes no change, so it returns before any
                            // undo entry is pushed.
                            if (dx == 0 && dy == 0) return;
                            // This undo entry is built from the panel name and the literal
                            // "FileName", and is passed together with dp itself, unlike the
                            // collection clones used in the BeforeAdd handlers.
                            UndoRedo u = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(u, dp);
                            dp.MoveSelectedObjects(dx, dy);
                            // Undo is pushed before the move so it holds the state from before the
                            // move.
                            if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                                m_Urm.ClearRedoStack();
                        }
                        else
                            e.Cancel = true;
                        break;
                    case SYRALIO.ModeEnum.Copy:
                        r = MessageBox.Show("非表示のｵﾌﾞｼﾞｪｸﾄは複写されません。よろしいですか？", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (r == DialogResult.Cancel) return;
                        // When m_FloorCopySelected is false, the selection is copied by an offset
                        // within this floor. Otherwise it is copied to other floors picked from a
                        // list.
                        if (m_FloorCopySelected == false)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            f = new frmDistance();
                            f.Text = System.Windows.Forms.Application.ProductName + "－複写";
                            f.Prompt = "複写距離を入力して下さい。";
                            // The dialog opens filled with m_PrevX and m_PrevY instead of zero.
                            f.X = m_PrevX;
                            f.Y = m_PrevY;
                            f.ShowDialog();
                            if (f.Cancel == false)
                            {
                                float dx = f.X;
                                float dy = f.Y;
                                if (dx == 0 && dy == 0) return;
                                UndoRedo u = new UndoRedo(dp.Name, "FileName");
                                m_Urm.PushUndo(u, dp);
                                dp.CopySelectedObjects(dx, dy);
                                if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                                    m_Urm.ClearRedoStack();
                            }
                        }
                        else
                        {
                            // Counts one entry per storey, plus one if there is a penthouse. For
                            // example, 3 stories with a penthouse gives nof = 4.
                            int nof = m_Esc.NofStories;
                            if (m_Esc.HasPentHouse) nof++;
                            string[] sa = new string[nof];
                            // Fills the list top floor first, so for nof = 4, sa is 4階, 3階, 2階,
                            // 1階.
                            for (int i = 0; i < nof; i++)
                            {
                                sa[i] = (nof - i).ToString() + "階";
                            }
                            using var fl = new frmFloorCopy();

                            // The tab index is zero based, so tab 0 is shown as 1階.
                            fl.CurrentFloor = (tab.SelectedIndex + 1).ToString() + "階";
                            fl.FloorList = sa;
                            fl.ShowDialog();
                            if (fl.Cancel == false)
                            {
                                UndoRedo u = new UndoRedo(dp.Name, "FileName");
                                m_Urm.PushUndo(u, dp);
                                // A single undo entry covers every floor in fl.Selected, so one
                                // undo reverts the whole multi-floor copy.
                                int[] ia = fl.Selected;
                                for (int i = 0; i < ia.Length; i++)
                                {
                                    FloorCopy(ia[i]);
                                }
                                if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                                    m_Urm.ClearRedoStack();

                            }
                            // The flag is reset whether the floor dialog was confirmed or
                            // cancelled, so the next copy defaults to a copy within the floor.
                            m_FloorCopySelected = false;
                        }
                        break;
                    case SYRALIO.ModeEnum.Remove:
                        r = MessageBox.Show("選択したｵﾌﾞｼﾞｪｸﾄを削除します。よろしいですか？", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        // Only OK goes on; Cancel just leaves the switch and still clears the
                        // selection.
                        if (r == DialogResult.OK)
                        {
                            UndoRedo u = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(u, dp);
                            dp.RemoveSelectedObject();
                            if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                                m_Urm.ClearRedoStack();
                        }
                        break;
                    case SYRALIO.ModeEnum.Stretch:
                        // Unlike the move dialog, this one opens with its default title, prompt
                        // and base-line setting.
                        f = new frmDistance();
                        f.ShowDialog();
                        if (f.Cancel == false)
                        {
                            float dx = f.X;
                            float dy = f.Y;
                            if (dx == 0 && dy == 0) return;
                            UndoRedo u = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(u, dp);
                            dp.RemoveSelectedObject();
                            dp.Stretch(dx, dy, false);
                            if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                                m_Urm.ClearRedoStack();
                        }
                        else
                            e.Cancel = true;
                        break;
                }
                // Reached after every mode unless a path returned early. It drops the selection
                // and stretch points so the next pick starts clean.
                dp.ClearSelectedObject();
                dp.ClearStretchPoints();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Disposes the frmDistance on every exit path; the floor dialog fl is disposed by
                // its using declaration instead.
                if (f != null) f.Dispose();
            }
        }

        /// <summary>
        /// Shows the finished measurement as a balloon tooltip on dp. The format depends on the
        /// mode, and errors are shown in a warning box.
        /// </summary>
        void dp_FinishMeasuring(object sender, FinishMeasuringEventArgs e)
        {
            try
            {
                tip.IsBalloon = true;
                // Starts a 3000 ms timer each time a measurement finishes.
                tm.Interval = 3000;
                tm.Start();
                float fraction;
                // The cast drops the fractional part toward zero, so 12.5 gives 0.5 and -2.5 gives
                // -0.5.
                fraction = e.Result - (int)e.Result;
                string fmt = "0.000";
                // Whole numbers print with no decimals: 12.0 shows as 12, while 12.5 shows as
                // 12.500.
                if (fraction == 0)
                    fmt = "0";
                switch (dp.Mode)
                {
                    case SYRALIO.ModeEnum.Between2Lines:
                        // A negative result stands for a failed measure, and the tooltip asks for
                        // two parallel lines instead.
                        if (e.Result >= 0) tip.SetToolTip(dp, "2線間距離 = " + e.Result.ToString(fmt) + " mm");
                        else tip.SetToolTip(dp, "平行な2線を選択して下さい。");
                        break;
                    case SYRALIO.ModeEnum.Between2Points:
                        tip.SetToolTip(dp, "2点間距離 = " + e.Result.ToString(fmt) + " mm");
                        break;
                    case SYRALIO.ModeEnum.AngleBetween2Lines:
                        // Also shows the supplementary angle: 60 shows as 60°(120°). At 90 both
                        // are equal, so only 90° is shown.
                        float revAngle = 180 - e.Result;
                        if (revAngle != e.Result)
                            tip.SetToolTip(dp, "2線間角度 = " + e.Result.ToString(fmt) + "°" + "(" + revAngle.ToString(fmt) + "°)");
                        else
                            tip.SetToolTip(dp, "2線間角度 = " + e.Result.ToString(fmt) + "°");
                        break;
                    case SYRALIO.ModeEnum.Area:
                        // Divides mm² by 1,000,000 to get m², always with three decimals:
                        // 2,500,000 shows as 2.500.
                        tip.SetToolTip(dp, "面積 = " + (e.Result / 1000000f).ToString("0.000") + " m2");
                        break;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        /// <summary>
        /// 直線オブジェクトが追加される前
        /// </summary>
        void dp_LinesBeforeAdd(object sender, EventArgs e)
        {
            // Stores a clone of the current Lines collection, so later additions do not change the
            // saved copy.
            UndoRedo u = new UndoRedo(dp.Name, dp.Lines.Clone());
            m_Urm.PushUndo(u);
        }

        /// <summary>
        /// 矩形オブジェクトが追加される前
        /// </summary>
        void dp_RectanglesBeforeAdd(object sender, EventArgs e)
        {
            // When adding a roof, the undo entry is pushed together with dp, as in the edit paths,
            // instead of only a clone of the rectangles.
            if (m_Mode == SelectedModeEnum.Roof && m_Command == SelectedCommandEnum.Add)
            {
                UndoRedo u = new UndoRedo(dp.Name, "FileName");
                m_Urm.PushUndo(u, dp);
            }
            else
            {
                // In any other mode, only a clone of the Rectangles collection is saved.
                UndoRedo u = new UndoRedo(dp.Name, dp.Rectangles.Clone());
                m_Urm.PushUndo(u);
            }
        }

        /// <summary>
        /// ポリゴンオブジェクトが追加される前
        /// </summary>
        void dp_PolygonsBeforeAdd(object sender, EventArgs e)
        {
            if (m_Mode == SelectedModeEnum.Roof && m_Command == SelectedCommandEnum.Add)
            {
                UndoRedo u = new UndoRedo(dp.Name, "FileName");
                m_Urm.PushUndo(u, dp);
            }
            else
            {
                UndoRedo u = new UndoRedo(dp.Name, dp.Polygons.Clone());
                m_Urm.PushUndo(u);
            }
        }

        /// <summary>
        /// Saves a clone of the Strings collection before a string object is added, in the same way
        /// as the lines handler.
        /// </summary>
        void dp_StringsBeforeAdd(object sender, EventArgs e)
        {
            UndoRedo u = new UndoRedo(dp.Name, dp.Strings.Clone());
            m_Urm.PushUndo(u);
        }
    }
}
