/*
 * Handles the drawing panel dp's events for drawn points, lines, rectangles and polygons, and for
 * selected lines, polygons and strings. The designer's own mode m_Mode, and in the selection
 * handlers also the panel's tool mode dp.Mode, decide the reaction: add helper roof lines, open a
 * property dialog for the new or picked object, or erase it. Edits share the undo/redo manager
 * m_Urm in a fixed order: push a snapshot, change the drawing, then clear the redo stack if the
 * last action was an undo or redo. When a property dialog opened for a newly drawn object is
 * cancelled, the object is removed and the top undo entry is popped. Any exception is caught in
 * each handler and shown as a warning message box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYRALIO;
using C1.Win.FlexGrid;
using ClosedXML.Excel;

namespace Escape
{
    /// <summary>
    /// 図面作成
    /// </summary>
    public partial class frmDesigner : Form
    {

        #region "イベント処理"

        //rem ------------
        //rem 点描画イベント
        //rem ------------
        private void dp_PointDrawn(object sender, ObjectDrawnEventArgs e)
        {
            // Any exception thrown below is shown as a warning and not rethrown, so the panel
            // keeps running and whatever was already changed stays changed.
            try
            {
                //追加した点を取得する
                PointObject po = dp.Points[e.Index];

                //処理する階を取得する
                int userfloor = tab.SelectedIndex + 1;

                // Only the two sub-line modes remove the clicked point; in Column mode and in any
                // mode not listed, the point stays in dp.Points.
                switch (m_Mode)
                {
                    // Angle sub-line: the click is only a start position, and a diagonal line is
                    // drawn from it into the eave polygon that contains it.
                    case SelectedModeEnum.AngleSubLine:

                        //引き出し罫線の始点を格納する点の描画を取り消す
                        dp.Points.Remove(po);

                        //描いた点を含む軒ポリゴンを取得する
                        PolygonObject eavePolygon = GetEavePolygon(po.Point);

                        // A null polygon means the click lies in no eave polygon; the user gets a
                        // warning and, because the point was already removed, the drawing is left
                        // unchanged.
                        if (eavePolygon != null)
                        {
                            // lo stays null when the location is none of the eight corner values
                            // checked below; in that case nothing is added and no undo entry is
                            // pushed.
                            LineObject lo = null;

                            //開始点が軒裏で囲まれたどの領域に属するのかを調べる
                            PolygonLocationEnum location = eavePolygon.GetLocation(po.Point);

                            //引き出し罫線を描くときの幅を特定する
                            float viewWidth = eavePolygon.MaxSize.Width;

                            // viewWidth is the larger side of the polygon's maximum size, so a
                            // polygon sized 8000 by 6000 gives 8000, and each end offset below is
                            // 8000 / 2 = 4000 on both axes.
                            if (eavePolygon.MaxSize.Height > viewWidth) viewWidth = eavePolygon.MaxSize.Height;

                            // Each corner pair picks the signs of the X and Y offsets. For a
                            // left/bottom location with the click at (100, 200) and viewWidth
                            // 8000, the end point is (100 + 4000, 200 + 4000) = (4100, 4200).
                            if (location == PolygonLocationEnum.LeftBottom || location == PolygonLocationEnum.BottomLeft)
                            {
                                PointF sp1 = po.Point;
                                PointF ep1 = new PointF(po.X + viewWidth / 2, po.Y + viewWidth / 2);
                                lo = new LineObject(sp1, ep1);

                            }
                            else if (location == PolygonLocationEnum.LeftTop || location == PolygonLocationEnum.TopLeft)
                            {
                                // Left/top corner: X grows and Y shrinks by half of viewWidth.
                                PointF sp1 = po.Point;
                                PointF ep1 = new PointF(po.X + viewWidth / 2, po.Y - viewWidth / 2);
                                lo = new LineObject(sp1, ep1);
                            }
                            else if (location == PolygonLocationEnum.RightBottom || location == PolygonLocationEnum.BottomRight)
                            {
                                // Right/bottom corner: X shrinks and Y grows by half of viewWidth.
                                PointF sp1 = po.Point;
                                PointF ep1 = new PointF(po.X - viewWidth / 2, po.Y + viewWidth / 2);
                                lo = new LineObject(sp1, ep1);
                            }
                            else if (location == PolygonLocationEnum.RightTop || location == PolygonLocationEnum.TopRight)
                            {
                                // Right/top corner: both X and Y shrink by half of viewWidth.
                                PointF sp1 = po.Point;
                                PointF ep1 = new PointF(po.X - viewWidth / 2, po.Y - viewWidth / 2);
                                lo = new LineObject(sp1, ep1);
                            }

                            // The undo snapshot is taken only when a line will really be added, so
                            // no empty undo step is recorded.
                            if (lo != null)
                            {
                                // The snapshot is a clone of BaseLines taken before the Add below,
                                // so undo brings back the base lines without this new line.
                                UndoRedo info = new UndoRedo(dp.Name, dp.BaseLines.Clone());
                                m_Urm.PushUndo(info);

                                //線の属するレイヤー名を設定する
                                lo.Layer = "AngleSubLine" + userfloor.ToString();

                                //線の色を設定する
                                lo.Color = Esc.ColorRoofSubLine;

                                //線の種類を設定する
                                lo.Style = Esc.StyleRoofSubLine;

                                //線の太さを設定する
                                lo.Width = Esc.WidthRoofSubLine;


                                //マウスクリックしたところから適切な長さの線を描く
                                dp.BaseLines.Add(lo);

                                // A new edit after an undo or a redo drops the redo history, so the
                                // stacks never replay a branch that no longer matches the drawing.
                                if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                                    m_Urm.ClearRedoStack();

                            }
                        }
                        else
                        {
                            // Shown when no eave polygon contains the clicked point.
                            MessageBox.Show("軒を示す多角形の頂点を指示して下さい。"
                                                            , Application.ProductName
                                                            , MessageBoxButtons.OK
                                                            , MessageBoxIcon.Warning);
                        }


                        // The angle sub-line layer is named from the 1-based floor number: the
                        // first tab gives "AngleSubLine1".
                        break;

                    // Ridge sub-line: the click picks the nearest side of an eave polygon, and a
                    // line is drawn from that side's midpoint across the polygon.
                    case SelectedModeEnum.RidgeSubLine:

                        //描いた点を格納する点の描画を取り消す
                        dp.Points.Remove(po);

                        // Only polygons on the current floor's eave sub-line layer are searched;
                        // with the third tab selected the pattern is "EaveSubLine3".
                        string[] patterns = new string[] { "EaveSubLine" + userfloor.ToString() };

                        //選択する物体が存在した箇所を特定する
                        PointF cursorPoint = dp.ClickPoint;

                        //選択した図がマウスとの距離が一番近い図形を特定する
                        PolygonObject top = dp.Polygons.GetNearPolygon(patterns, cursorPoint);

                        // The nearest polygon and the nearest side are looked up in two separate
                        // calls that use the same layer patterns and the same click point.
                        LineObject nearLine = dp.Polygons.GetNearSide(patterns, cursorPoint);

                        // If either lookup returns null, the handler does nothing more and shows
                        // no message, since the clicked point is already gone.
                        if (top != null && nearLine != null)
                        {
                            //選択した軒引き出し線の中点
                            PointF sp = nearLine.MidPoint;
                            // ep starts equal to sp, so a location that is none of the four sides
                            // leaves ep unchanged, and the check below then skips drawing.
                            PointF ep = sp;
                            PolygonLocationEnum my = top.GetLocation(nearLine);
                            // GetLocation reports which side of the eave polygon the picked side
                            // lies on; the ridge line runs from that side's midpoint across to the
                            // opposite bounding edge (RightSide to Left, LeftSide to Right,
                            // TopSide to Bottom, BottomSide to Top).
                            if (my == PolygonLocationEnum.RightSide) ep = new PointF(top.Left, sp.Y);
                            if (my == PolygonLocationEnum.LeftSide) ep = new PointF(top.Right, sp.Y);
                            if (my == PolygonLocationEnum.TopSide) ep = new PointF(sp.X, top.Bottom);
                            if (my == PolygonLocationEnum.BottomSide) ep = new PointF(sp.X, top.Top);

                            // This skips a zero-length line. Example: midpoint (500, 300) on a
                            // RightSide side with top.Left = 0 gives ep = (0, 300), which differs
                            // from sp, so the line is drawn.
                            if (!ep.Equals(sp))
                            {

                                // The snapshot of BaseLines is taken just before this line is
                                // added, as in the angle sub-line branch.
                                UndoRedo info = new UndoRedo(dp.Name, dp.BaseLines.Clone());
                                m_Urm.PushUndo(info);

                                LineObject lo = new LineObject(sp, ep);

                                //線の属するレイヤー名を設定する
                                lo.Layer = "RidgeSubLine" + userfloor.ToString();

                                //線の色を設定する
                                lo.Color = Esc.ColorRoofSubLine;

                                //線の種類を設定する
                                lo.Style = Esc.StyleRoofSubLine;

                                //線の太さを設定する
                                lo.Width = Esc.WidthRoofSubLine;

                                // The ridge line uses the same color, style and width as the angle
                                // sub-line, and differs only in its layer name.
                                dp.BaseLines.Add(lo);

                                if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                                    m_Urm.ClearRedoStack();
                            }
                        }

                        break;

                    // Column mode takes no action here, and the point that was drawn is kept.
                    case SelectedModeEnum.Column:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message
                                    , Application.ProductName
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning);
            }

        }

        //rem --------------
        //rem 線描画イベント
        //rem --------------
        private void dp_LineDrawn(object sender, ObjectDrawnEventArgs e)
        {
            // A newly drawn line is accepted only if an outline exists for the current floor. In
            // Wall and FootingWall modes its properties are then entered in a modal dialog.
            try
            {
                //現在の線を取得する
                LineObject lo = dp.Lines[e.Index];
                // userfloor is 1-based: it is the selected tab index plus one.
                int userfloor = tab.SelectedIndex + 1;

                //外壁線が参照できない場合
                if (m_Esc.GetOutline(dp, userfloor) == null)
                {
                    // When there is no outline, the new line is removed and the handler returns
                    // before the mode checks. No undo entry is popped on this path.
                    MessageBox.Show("外壁線を入力して下さい。"
                                    , Application.ProductName
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning);
                    dp.Lines.Remove(lo);
                    return;
                }

                // The wall form is reused only while it is not disposed, but it is disposed at the
                // end of this branch, so each drawn line in practice gets a new form.
                if (m_Mode == SelectedModeEnum.Wall)
                {
                    if (m_FormWall == null || m_FormWall.IsDisposed) m_FormWall = new frmWall(m_Esc, dp, this);
                    m_FormWall.Object = lo;
                    m_FormWall.ShowCancelButton = true;
                    // The dialog's right edge is placed at the panel's right edge, using the
                    // panel's bounds as they are.
                    m_FormWall.Location = new Point(dp.Right - m_FormWall.Width, dp.Top);
                    m_FormWall.ShowDialog();
                    // Cancel is false when the dialog is accepted; the accepted line then gets -50
                    // for both its left and right extension lengths.
                    if (m_FormWall.Cancel == false)
                    {
                        lo.ExtLeftLength = -50;
                        lo.ExtRightLength = -50;
                    }
                    else
                    {
                        // On cancel the line is removed and the top undo entry is popped, so the
                        // aborted line leaves no undo step.
                        dp.Lines.Remove(lo);
                        m_Urm.PopUndo();
                    }
                    // The null check covers the case where the form was set to null while the
                    // dialog was open.
                    if (m_FormWall != null) m_FormWall.Dispose();
                }
                else if (m_Mode == SelectedModeEnum.FootingWall)
                {
                    // Footing walls follow the same pattern as walls, except that nothing more is
                    // changed on the line when the dialog is accepted.
                    if (m_FormFootingWall == null || m_FormFootingWall.IsDisposed) m_FormFootingWall = new frmFootingWall(m_Esc, dp, this);
                    m_FormFootingWall.Object = lo;
                    m_FormFootingWall.ShowCancelButton = true;
                    m_FormFootingWall.Location = new Point(dp.Right - m_FormFootingWall.Width, dp.Top);
                    m_FormFootingWall.ShowDialog();
                    if (m_FormFootingWall.Cancel == false)
                    {
                    }
                    else
                    {
                        dp.Lines.Remove(lo);
                        m_Urm.PopUndo();
                    }
                    if (m_FormFootingWall != null) m_FormFootingWall.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message
                                    , Application.ProductName
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }

        //rem -------------------------
        //rem 選択した線イベント
        //rem -------------------------
        private void dp_LineSelected(object sender, ObjectSelectedEventArgs e)
        {
            // Selecting a line either opens a modeless property form for it or erases it,
            // depending on the panel's tool mode.
            try
            {
                LineObject lo = dp.Lines[e.Index];

                // The outer switch uses the panel's tool mode, and the inner checks use the
                // designer mode m_Mode; both must match before a form opens.
                switch (dp.Mode)
                {
                    case ModeEnum.LineProperty:
                        // The selection is cleared and the picked line is passed in, before any
                        // property form opens.
                        dp.ClearSelectedLines(lo);

                        if (m_Mode == SelectedModeEnum.Wall)
                        {
                            // The modeless form is created only when missing or disposed and is
                            // then kept between selections. It is owned by this form and has no
                            // cancel button, unlike the modal one used when a line is drawn.
                            if (m_FormWall == null || m_FormWall.IsDisposed)
                            {
                                m_FormWall = new frmWall(m_Esc, dp, this);
                                m_FormWall.Owner = this;
                                m_FormWall.ShowCancelButton = false;
                            }
                            // Both the index and the object are passed, so the form knows which
                            // entry in dp.Lines it is editing.
                            m_FormWall.Index = e.Index;
                            m_FormWall.Object = lo;
                            // A top-level form's Location is in screen coordinates, so the panel's
                            // top-right position in this form's client area is converted with
                            // PointToScreen.
                            m_FormWall.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormWall.Width, dp.Top));
                            m_FormWall.Show();
                        }
                        else if (m_Mode == SelectedModeEnum.FootingWall)
                        {
                            if (m_FormFootingWall == null || m_FormFootingWall.IsDisposed)
                            {
                                m_FormFootingWall = new frmFootingWall(m_Esc, dp, this);
                                m_FormFootingWall.Owner = this;
                                m_FormFootingWall.ShowCancelButton = false;
                            }
                            m_FormFootingWall.Index = e.Index;
                            m_FormFootingWall.Object = lo;
                            // This places the footing-wall form the same way as the wall form
                            // above.
                            m_FormFootingWall.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormFootingWall.Width, dp.Top));
                            m_FormFootingWall.Show();
                        }

                        break;

                    // Line eraser: a snapshot of dp.Lines is taken before the removal, so undo can
                    // bring the line back.
                    case ModeEnum.LineEraser:

                        //現在の状態を保存する
                        UndoRedo info = new UndoRedo(dp.Name, dp.Lines.Clone());
                        m_Urm.PushUndo(info);

                        dp.Lines.Remove(lo);
                        // The selection is cleared after the removal so the panel keeps no
                        // selection of the removed line.
                        dp.ClearSelectedObject();

                        if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                            m_Urm.ClearRedoStack();

                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message
                                    , Application.ProductName
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning);
            }
        }

        //rem -----------------
        //rem 矩形描画イベント
        //rem -----------------
        private void dp_RectangleDrawn(object sender, ObjectDrawnEventArgs e)
        {
            // A drawn rectangle is turned into a polygon at once. All later handling, including
            // cancel and undo, then works on the polygon, in the same way as dp_PolygonDrawn.
            try
            {
                RectangleObject ro = dp.Rectangles[e.Index];

                // The rectangle is converted first and removed after the polygon is added, so from
                // here on the shape exists only as a polygon.
                PolygonObject po = ro.ToPolygonObject();

                dp.Polygons.Add(po);
                dp.Rectangles.Remove(ro);

                // The roof dialog gets m_PrevRoofLowerLevel when it is created, and on accept its
                // PrevLowerLevel is written back, so one roof's value carries over to the next new
                // roof.
                if (m_Mode == SelectedModeEnum.Roof)
                {
                    if (m_FormRoof == null || m_FormRoof.IsDisposed) m_FormRoof = new frmRoof(m_Esc, dp, this, m_PrevRoofLowerLevel);
                    m_FormRoof.Object = po;
                    m_FormRoof.ShowCancelButton = true;
                    m_FormRoof.Location = new Point(dp.Right - m_FormRoof.Width, dp.Top);
                    m_FormRoof.ShowDialog();
                    if (m_FormRoof.Cancel == false)
                    {
                        // On accept, the roof information is drawn for the polygon.
                        DrawRoofInfo(po);
                        m_PrevRoofLowerLevel = m_FormRoof.PrevLowerLevel;
                    }
                    else
                    {
                        // On cancel the polygon is removed and the rectangle is already gone, so
                        // nothing of the drawn shape remains, and the top undo entry is popped.
                        dp.Polygons.Remove(po);
                        m_Urm.PopUndo();
                    }
                    if (m_FormRoof != null) m_FormRoof.Dispose();
                }
                else if (m_Mode == SelectedModeEnum.Ceiling)
                {
                    // Ceilings and floors share the frmFloor dialog and differ only in the label
                    // string passed to it.
                    if (m_FormCeiling == null || m_FormCeiling.IsDisposed) m_FormCeiling = new frmFloor(m_Esc, dp, "天井", this);
                    m_FormCeiling.Object = po;
                    m_FormCeiling.ShowCancelButton = true;
                    m_FormCeiling.Location = new Point(dp.Right - m_FormCeiling.Width, dp.Top);
                    m_FormCeiling.ShowDialog();
                    if (m_FormCeiling.Cancel == false)
                    {
                        // Ceiling, floor and earth polygons all use DrawFloorInfo after they are
                        // accepted.
                        DrawFloorInfo(po);
                    }
                    else
                    {
                        dp.Polygons.Remove(po);
                        m_Urm.PopUndo();
                    }
                    if (m_FormCeiling != null) m_FormCeiling.Dispose();
                }
                else if (m_Mode == SelectedModeEnum.Floor)
                {
                    if (m_FormFloor == null || m_FormFloor.IsDisposed) m_FormFloor = new frmFloor(m_Esc, dp, "床", this);
                    m_FormFloor.Object = po;
                    m_FormFloor.ShowCancelButton = true;
                    m_FormFloor.Location = new Point(dp.Right - m_FormFloor.Width, dp.Top);
                    m_FormFloor.ShowDialog();
                    if (m_FormFloor.Cancel == false)
                    {
                        DrawFloorInfo(po);
                    }
                    else
                    {
                        dp.Polygons.Remove(po);
                        m_Urm.PopUndo();
                    }
                    if (m_FormFloor != null) m_FormFloor.Dispose();
                }
                else if (m_Mode == SelectedModeEnum.Earth)
                {
                    // Earth polygons use their own frmEarth dialog, and on accept are drawn with
                    // DrawFloorInfo.
                    if (m_FormEarth == null || m_FormEarth.IsDisposed) m_FormEarth = new frmEarth(m_Esc, dp, this);
                    m_FormEarth.Object = po;
                    m_FormEarth.ShowCancelButton = true;
                    m_FormEarth.Location = new Point(dp.Right - m_FormEarth.Width, dp.Top);
                    m_FormEarth.ShowDialog();
                    if (m_FormEarth.Cancel == false)
                    {
                        DrawFloorInfo(po);
                    }
                    else
                    {
                        dp.Polygons.Remove(po);
                        m_Urm.PopUndo();
                    }
                    if (m_FormEarth != null) m_FormEarth.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Within this handler, the polygon stays in dp.Polygons with no dialog in any mode
                // not listed above.
                MessageBox.Show(ex.Message
                                    , Application.ProductName
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning);
            }
         
        }

        #endregion


        #region "イベント処理"

        //rem -------------------------------------
        //rem 多角形描画イベント
        //rem -------------------------------------
        private void dp_PolygonDrawn(object sender, ObjectDrawnEventArgs e)
        {
            // f is declared outside the try block so that the finally block can dispose the eave
            // dialog even after an exception.
            frmEaveSubLine f = null;
            try
            {
                PolygonObject po = dp.Polygons[e.Index];
                int userfloor = tab.SelectedIndex + 1;

                // Eave sub-line: the drawn polygon is used only as a guide. It is removed, and a
                // polygon widened outward by the entered X and Y lengths is added instead.
                if (m_Mode == SelectedModeEnum.EaveSubLine)
                {
                    //外周の多角形は不要なので削除する
                    dp.Polygons.Remove(po);

                    //軒引き出し線入力画面
                    f = new frmEaveSubLine();
                    // The dialog opens with the two stored eave lengths, the first for X and the
                    // second for Y.
                    f.X = m_Esc.EaveLength[0];
                    f.Y = m_Esc.EaveLength[1];
                    f.ShowDialog();

                    //キャンセルされなかったとき
                    if (f.Cancel == false)
                    {

                        //現在の状態を保存する
                        UndoRedo info = new UndoRedo(dp.Name, dp.Polygons.Clone());
                        // This snapshot is taken after the drawn polygon was removed, so undo
                        // returns to a drawing with neither the drawn polygon nor the widened one.
                        // On cancel no snapshot is pushed and the drawn polygon stays removed.
                        m_Urm.PushUndo(info);

                        //入力した長さだけ外側に広げた多角形を描く
                        float offsetX = f.X;
                        float offsetZ = f.Y;

                        // The X and Y values from the dialog are passed as the two offsets to
                        // GetOuterPolygon.
                        PolygonObject po1 = po.GetOuterPolygon(offsetX, offsetZ);

                        // The widened polygon takes the drawn polygon's layer and look. This
                        // matters because the ridge sub-line mode looks up polygons by the
                        // "EaveSubLine" plus floor layer name.
                        po1.Layer = po.Layer;
                        po1.Color = po.Color;
                        po1.Width = po.Width;
                        po1.Style = po.Style;

                        dp.Polygons.Add(po1);

                        if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                            m_Urm.ClearRedoStack();
                    }
                }
                else if (m_Mode == SelectedModeEnum.Roof)
                {
                    // From here on, the branches match dp_RectangleDrawn: open a modal dialog for
                    // the new polygon; on accept draw its info, and on cancel remove it and pop
                    // the top undo entry.
                    if (m_FormRoof == null || m_FormRoof.IsDisposed) m_FormRoof = new frmRoof(m_Esc, dp, this, m_PrevRoofLowerLevel);
                    m_FormRoof.Object = po;
                    m_FormRoof.ShowCancelButton = true;
                    m_FormRoof.Location = new Point(dp.Right - m_FormRoof.Width, dp.Top);
                    m_FormRoof.ShowDialog();
                    if (m_FormRoof.Cancel == false)
                    {
                        DrawRoofInfo(po);
                        m_PrevRoofLowerLevel = m_FormRoof.PrevLowerLevel;
                    }
                    else
                    {
                        dp.Polygons.Remove(po);
                        m_Urm.PopUndo();
                    }
                    if (m_FormRoof != null) m_FormRoof.Dispose();
                }
                else if (m_Mode == SelectedModeEnum.Ceiling)
                {
                    if (m_FormCeiling == null || m_FormCeiling.IsDisposed) m_FormCeiling = new frmFloor(m_Esc, dp, "天井", this);
                    m_FormCeiling.Object = po;
                    m_FormCeiling.ShowCancelButton = true;
                    m_FormCeiling.Location = new Point(dp.Right - m_FormCeiling.Width, dp.Top);
                    m_FormCeiling.ShowDialog();
                    if (m_FormCeiling.Cancel == false)
                    {
                        DrawFloorInfo(po);
                    }
                    else
                    {
                        dp.Polygons.Remove(po);
                        m_Urm.PopUndo();
                    }
                    if (m_FormCeiling != null) m_FormCeiling.Dispose();
                }
                else if (m_Mode == SelectedModeEnum.Floor)
                {
                    if (m_FormFloor == null || m_FormFloor.IsDisposed) m_FormFloor = new frmFloor(m_Esc, dp, "床", this);
                    m_FormFloor.Object = po;
                    m_FormFloor.ShowCancelButton = true;
                    m_FormFloor.Location = new Point(dp.Right - m_FormFloor.Width, dp.Top);
                    m_FormFloor.ShowDialog();
                    if (m_FormFloor.Cancel == false)
                    {
                        DrawFloorInfo(po);
                    }
                    else
                    {
                        dp.Polygons.Remove(po);
                        m_Urm.PopUndo();
                    }
                    if (m_FormFloor != null) m_FormFloor.Dispose();
                }
                else if (m_Mode == SelectedModeEnum.Earth)
                {
                    if (m_FormEarth == null || m_FormEarth.IsDisposed) m_FormEarth = new frmEarth(m_Esc, dp, this);
                    m_FormEarth.Object = po;
                    m_FormEarth.ShowCancelButton = true;
                    m_FormEarth.Location = new Point(dp.Right - m_FormEarth.Width, dp.Top);
                    m_FormEarth.ShowDialog();
                    if (m_FormEarth.Cancel == false)
                    {
                        DrawFloorInfo(po);
                    }
                    else
                    {
                        dp.Polygons.Remove(po);
                        m_Urm.PopUndo();
                    }
                    if (m_FormEarth != null) m_FormEarth.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message
                                    , Application.ProductName
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning);
            }
            finally
            {
                // Only the eave dialog is disposed here; the property dialogs are disposed inside
                // their own branches.
                if (f != null) f.Dispose();
            }
        }

        //rem -------------------------
        //rem 選択した図形に関するイベント
        //rem -------------------------
        private void dp_PolygonSelected(object sender, ObjectSelectedEventArgs e)
        {
            // Selecting a polygon either opens the modeless property form that matches m_Mode or
            // erases the polygon, depending on the panel's tool mode.
            try
            {
                PolygonObject po = dp.Polygons[e.Index];

                switch (dp.Mode)
                {
                    case ModeEnum.PolygonProperty:


                        // The selection is cleared and the picked polygon is passed in, before the
                        // form opens.
                        dp.ClearSelectedPolygons(po);

                        if (m_Mode == SelectedModeEnum.Roof)
                        {
                            if (m_FormRoof == null || m_FormRoof.IsDisposed)
                            {
                                // Here the roof form is created with 0 as the previous lower level
                                // instead of m_PrevRoofLowerLevel, and nothing is written back to
                                // that field in this handler.
                                m_FormRoof = new frmRoof(m_Esc, dp, this, 0f);
                                m_FormRoof.Owner = this;
                                m_FormRoof.ShowCancelButton = false;
                            }
                            m_FormRoof.Index = e.Index;
                            m_FormRoof.Object = po;
                            // The form is placed at the panel's top-right corner, converted to
                            // screen coordinates.
                            m_FormRoof.Location = PointToScreen(new Point(dp.Right - m_FormRoof.Width, dp.Top));

                            m_FormRoof.Show();
                        }
                        else if (m_Mode == SelectedModeEnum.Ceiling)
                        {
                            if (m_FormCeiling == null || m_FormCeiling.IsDisposed)
                            {
                                m_FormCeiling = new frmFloor(m_Esc, dp, "天井", this);
                                m_FormCeiling.Owner = this;
                                m_FormCeiling.ShowCancelButton = false;
                            }
                            m_FormCeiling.Index = e.Index;
                            m_FormCeiling.Object = po;
                            m_FormCeiling.Location = PointToScreen(new Point(dp.Right - m_FormCeiling.Width, dp.Top));

                            m_FormCeiling.Show();

                        }
                        else if (m_Mode == SelectedModeEnum.Floor)
                        {
                            if (m_FormFloor == null || m_FormFloor.IsDisposed)
                            {
                                m_FormFloor = new frmFloor(m_Esc, dp, "床", this);
                                m_FormFloor.Owner = this;
                                m_FormFloor.ShowCancelButton = false;
                            }
                            m_FormFloor.Index = e.Index;
                            m_FormFloor.Object = po;
                            m_FormFloor.Location = PointToScreen(new Point(dp.Right - m_FormFloor.Width, dp.Top));

                            m_FormFloor.Show();

                        }
                        else if (m_Mode == SelectedModeEnum.Earth)
                        {
                            if (m_FormEarth == null || m_FormEarth.IsDisposed)
                            {
                                m_FormEarth = new frmEarth(m_Esc, dp, this);
                                m_FormEarth.Owner = this;
                                m_FormEarth.ShowCancelButton = false;
                            }
                            m_FormEarth.Index = e.Index;
                            m_FormEarth.Object = po;
                            m_FormEarth.Location = PointToScreen(new Point(dp.Right - m_FormEarth.Width, dp.Top));

                            m_FormEarth.Show();
                        }

                        break;

                    // Polygon eraser: this undo entry is built from the panel name and a fixed
                    // string, and the panel itself is passed to PushUndo, unlike the line and
                    // string erasers, which clone a collection.
                    case ModeEnum.PolygonEraser:

                        //現在の状態を保存する
                        UndoRedo info = new UndoRedo(dp.Name, "FileName");
                        m_Urm.PushUndo(info, dp);

                        dp.Polygons.Remove(po);
                        // Called after the removal, with the removed polygon.
                        ErasePolygonString(po);

                        if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                            m_Urm.ClearRedoStack();

                        // The selection is cleared last, after the redo stack is handled.
                        dp.ClearSelectedObject();

                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message
                                    , Application.ProductName
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning);
            }
        }

        //rem -------------------
        //rem 選択文字列イベント
        //rem -------------------
        private void dp_StringSelected(object sender, ObjectSelectedEventArgs e)
        {
            // f is declared outside the try block so the finally block can dispose the text dialog
            // in every path.
            frmText f = null;
            try
            {
                // so is fetched once for the Cut and eraser branches; the property branch reads
                // dp.Strings[e.Index] directly.
                StringObject so = dp.Strings[e.Index];

                UndoRedo info = null;

                switch (dp.Mode)
                {
                    case ModeEnum.StringProperty:

                        // The wait cursor is set back to the default in the finally block, even if
                        // the dialog throws.
                        this.Cursor = Cursors.WaitCursor;

                        //文字列入力フォームを開く
                        f = new frmText();
                        f.Text = Application.ProductName + ":ﾃｷｽﾄ入力";
                        f.DrawingText = dp.Strings[e.Index].Text;
                        f.DrawingFont = dp.Strings[e.Index].Font;
                        f.DrawingAngle = dp.Strings[e.Index].Angle;

                        f.ShowDialog();

                        // Cancelling, or entering text that is only whitespace, for example "   "
                        // which Trim makes empty, changes nothing, pushes no undo entry, and sets
                        // e.Cancel for the panel.
                        if (f.Cancel == false && f.DrawingText.Trim() != string.Empty)
                        {
                            // The snapshot is taken before text, font and angle are written, so
                            // one undo restores all three together.
                            info = new UndoRedo(dp.Name, dp.Strings.Clone());
                            m_Urm.PushUndo(info);

                            dp.Strings[e.Index].Text = f.DrawingText;
                            dp.Strings[e.Index].Font = f.DrawingFont;
                            dp.Strings[e.Index].Angle = f.DrawingAngle;

                            if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                                m_Urm.ClearRedoStack();
                        }
                        else
                            e.Cancel = true;

                        break;

                    // Cut only adds the string to the panel's buffer. It is not removed here, and
                    // no undo entry is pushed.
                    case ModeEnum.Cut:

                        dp.StringBuffer.Add(so);
                        break;

                    // Duplicate takes no action in this handler.
                    case ModeEnum.Duplicate:

                        break;

                    // String eraser: dp.Strings is snapshot before the removal so undo can bring
                    // the string back.
                    case ModeEnum.StringEraser:

                        info = new UndoRedo(dp.Name, dp.Strings.Clone());
                        m_Urm.PushUndo(info);

                        dp.Strings.Remove(so);

                        if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                            m_Urm.ClearRedoStack();

                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message
                                    , Application.ProductName
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs on every path, including Cut, Duplicate and exceptions: the dialog is
                // disposed if it was created, the selection is cleared, and the cursor is reset.
                if (f != null) f.Dispose();
                dp.ClearSelectedObject();
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

    }
}
