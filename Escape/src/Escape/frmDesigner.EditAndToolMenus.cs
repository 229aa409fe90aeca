/*
 * Event handlers for the designer form's edit, view, tool and help menus and for its Add, Edit and
 * Move command buttons. Most of them switch the drawing panel `dp` into an interaction mode chosen
 * from the menu or from the current layer in `m_Layer`, and leave the actual drawing to `dp`. The
 * whole-drawing move, undo and redo share the per-floor plan image arrays in `m_Esc` with the undo
 * manager `m_Urm` by copying them into `dp.JobInfo` as strings before the stack operation and
 * parsing them back afterwards. Other handlers open child forms over the panel, write Excel
 * sheets, or show help. Every handler that can throw reports the message in a dialog instead of
 * letting it escape.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using SYRALIO;
using System.Data;

namespace Escape
{
	public partial class frmDesigner : Form
	{
		private void mnuShowAll_Click(object sender, EventArgs e)
		{
			try
			{
				// The menu check marks are set first and without the guard flag. Only the panel
				// checkboxes below are bracketed by `m_AvoidLayerStatusChanged`.
				mnuShowBaseLine.Checked = true;
				mnuShowSubLine.Checked = true;
				mnuShowOutline.Checked = true;
				mnuShowRoofSubLine.Checked = true;
				mnuShowRoof.Checked = true;
				mnuShowCeiling.Checked = true;
				mnuShowFloor.Checked = true;
				mnuShowEarth.Checked = true;
				mnuShowFootingWall.Checked = true;
				mnuShowWall.Checked = true;
				mnuShowColumn.Checked = true;
				mnuShowText.Checked = true;
				mnuShowImageData.Checked = true;
				// The flag is raised while the checkboxes change and cleared before the single
				// direct `LayerStatus_Changed` call. Setting thirteen boxes therefore ends in one
				// explicit layer update for the whole batch.
				m_AvoidLayerStatusChanged = true;
				chkBaseLine.Checked = true;
				chkSubLine.Checked = true;
				chkOutline.Checked = true;
				chkRoofSubLine.Checked = true;
				chkRoof.Checked = true;
				chkCeiling.Checked = true;
				chkFloor.Checked = true;
				chkEarth.Checked = true;
				chkFootingWall.Checked = true;
				chkWall.Checked = true;
				chkColumn.Checked = true;
				chkText.Checked = true;
				chkImageData.Checked = true;
				m_AvoidLayerStatusChanged = false;
				// `lnkCheckOn` is passed as the sender, so the call looks the same as a click on
				// that link.
				LayerStatus_Changed(lnkCheckOn, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuHideAll_Click(object sender, EventArgs e)
		{
			try
			{
				// Unlike show-all, this also clears the Upper and Lower menu items and checkboxes.
				// After a hide-all followed by a show-all, those two stay off.
				mnuShowBaseLine.Checked = false;
				mnuShowSubLine.Checked = false;
				mnuShowOutline.Checked = false;
				mnuShowRoofSubLine.Checked = false;
				mnuShowRoof.Checked = false;
				mnuShowCeiling.Checked = false;
				mnuShowFloor.Checked = false;
				mnuShowEarth.Checked = false;
				mnuShowFootingWall.Checked = false;
				mnuShowWall.Checked = false;
				mnuShowColumn.Checked = false;
				mnuShowText.Checked = false;
				mnuShowImageData.Checked = false;
				mnuShowUpper.Checked = false;
				mnuShowLower.Checked = false;
				// Same guard pattern as show-all: the flag covers only the checkbox changes, then
				// one direct `LayerStatus_Changed` call follows with `lnkCheckOff` as the sender.
				m_AvoidLayerStatusChanged = true;
				chkBaseLine.Checked = false;
				chkSubLine.Checked = false;
				chkOutline.Checked = false;
				chkRoofSubLine.Checked = false;
				chkRoof.Checked = false;
				chkCeiling.Checked = false;
				chkFloor.Checked = false;
				chkEarth.Checked = false;
				chkFootingWall.Checked = false;
				chkWall.Checked = false;
				chkColumn.Checked = false;
				chkText.Checked = false;
				chkImageData.Checked = false;
				chkUpper.Checked = false;
				chkLower.Checked = false;
				m_AvoidLayerStatusChanged = false;
				LayerStatus_Changed(lnkCheckOff, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void mnuAreaMove_Click(object sender, EventArgs e)
		{
			// Rectangle selection with the Move mode. Points, lines, polygons and strings are
			// enabled so any of them inside the dragged area can be picked.
			dp.SelectMode = SelectModeEnum.Rectangle;
			dp.Mode = ModeEnum.Move;
			dp.Points.SetEnabled(true);
			dp.Lines.SetEnabled(true);
			dp.Polygons.SetEnabled(true);
			dp.Strings.SetEnabled(true);
			SetDefaultCommandButtonFont();
		}


		private void mnuAreaCopy_Click(object sender, EventArgs e)
		{
			// Rectangle selection, as in area move, but the chosen objects are copied instead of
			// moved.
			dp.SelectMode = SelectModeEnum.Rectangle;
			dp.Mode = ModeEnum.Copy;
			dp.Points.SetEnabled(true);
			dp.Lines.SetEnabled(true);
			dp.Polygons.SetEnabled(true);
			dp.Strings.SetEnabled(true);
			SetDefaultCommandButtonFont();
		}


		private void mnuAreaDelete_Click(object sender, EventArgs e)
		{
			// Rectangle selection, with the chosen objects deleted.
			dp.SelectMode = SelectModeEnum.Rectangle;
			dp.Mode = ModeEnum.Delete;
			dp.Points.SetEnabled(true);
			dp.Lines.SetEnabled(true);
			dp.Polygons.SetEnabled(true);
			dp.Strings.SetEnabled(true);
			SetDefaultCommandButtonFont();
		}

		private void mnuAreaFCopy_Click(object sender, EventArgs e)
		{
			// The floor-copy flag is set before the Copy mode is entered, and only points, lines
			// and polygons are enabled. Unlike the plain copy handlers, strings are not enabled
			// here.
			m_FloorCopySelected = true;
			dp.SelectMode = SelectModeEnum.Rectangle;
			dp.Mode = ModeEnum.Copy;
			dp.Points.SetEnabled(true);
			dp.Lines.SetEnabled(true);
			dp.Polygons.SetEnabled(true);
			SetDefaultCommandButtonFont();
		}

		private void mnuMultiMove_Click(object sender, EventArgs e)
		{
			// Multi-select counterparts of the area commands. Objects are picked one by one
			// instead of by a dragged rectangle.
			dp.SelectMode = SelectModeEnum.MultiSelect;
			dp.Mode = ModeEnum.Move;
			dp.Points.SetEnabled(true);
			dp.Lines.SetEnabled(true);
			dp.Polygons.SetEnabled(true);
			dp.Strings.SetEnabled(true);
			SetDefaultCommandButtonFont();
		}

		private void mnuMultiCopy_Click(object sender, EventArgs e)
		{
			dp.SelectMode = SelectModeEnum.MultiSelect;
			// Multi-select copy, enabling the same four object kinds as multi-select move.
			dp.Mode = ModeEnum.Copy;
			dp.Points.SetEnabled(true);
			dp.Lines.SetEnabled(true);
			dp.Polygons.SetEnabled(true);
			dp.Strings.SetEnabled(true);
			SetDefaultCommandButtonFont();
		}

		private void mnuMultiDelete_Click(object sender, EventArgs e)
		{
			// Multi-select delete, enabling the same four object kinds as multi-select move.
			dp.SelectMode = SelectModeEnum.MultiSelect;
			dp.Mode = ModeEnum.Delete;
			dp.Points.SetEnabled(true);
			dp.Lines.SetEnabled(true);
			dp.Polygons.SetEnabled(true);
			dp.Strings.SetEnabled(true);
			SetDefaultCommandButtonFont();
		}

		private void mnuMultiFCopy_Click(object sender, EventArgs e)
		{
			// Multi-select floor copy. Like the area version, it sets the floor-copy flag and
			// leaves strings out of the selection.
			m_FloorCopySelected = true;
			dp.SelectMode = SelectModeEnum.MultiSelect;
			dp.Mode = ModeEnum.Copy;
			dp.Points.SetEnabled(true);
			dp.Lines.SetEnabled(true);
			dp.Polygons.SetEnabled(true);
			SetDefaultCommandButtonFont();
		}

		private void mnuAllMove_Click(object sender, EventArgs e)
		{
			// The dialog is disposed by the `using` declaration when the method exits, including
			// on the early return for a zero distance.
			using var frm = new frmDistance();
			try
			{
				frm.Text = Application.ProductName + "：移動";
				frm.Prompt = "移動距離を入力して下さい。";
				frm.ShowBaseLineName = false;
				frm.ShowDialog();
				if (frm.Cancel == false)
				{
					float x = frm.X;
					float y = frm.Y;
					// A zero offset in both axes returns before anything is pushed, so a cancelled
					// or empty move adds no undo entry.
					if (x == 0F && y == 0F) return;
					// The image arrays are written into `JobInfo` before `PushUndo`. The undo and
					// redo handlers read these same keys back after restoring, so the saved state
					// carries the image positions from before the move.
					dp.JobInfo.Set(nameof(Esc.PlanImageFile), Esc.ArrayToString(m_Esc.PlanImageFile));
					dp.JobInfo.Set(nameof(Esc.PlanImageOrigin), Esc.ArrayToString(m_Esc.PlanImageOrigin));
					dp.JobInfo.Set(nameof(Esc.PlanImageSize), Esc.ArrayToString(m_Esc.PlanImageSize));
					dp.JobInfo.Set(nameof(Esc.PlanImageDensity), Esc.ArrayToString(m_Esc.PlanImageDensity));
					var task = new UndoRedo(dp.Name, "FileName");
					m_Urm.PushUndo(task, dp);
					// Every object collection and the dimensions move by the same offset, so the
					// drawing keeps its shape.
					dp.Points.MoveAll(x, y, false);
					dp.Lines.MoveAll(x, y, false);
					dp.Polygons.MoveAll(x, y, false);
					dp.Strings.MoveAll(x, y, false);
					dp.Dimensions.MoveAll(x, y, false);
					// Each floor's image origin is shifted as well, not only the one shown. For
					// example, an origin of (10, 20) with x = 5 and y = -3 becomes (15, 17).
					for (int i = 0; i < m_Esc.PlanImageOrigin.Length; i++)
					{
						m_Esc.PlanImageOrigin[i] = new PointF(m_Esc.PlanImageOrigin[i].X + x, m_Esc.PlanImageOrigin[i].Y + y);
					}
					// The flag is set before the tab-change handler is re-run for the current tab.
					// That handler can then rebuild the panel with the shifted origins before the
					// repaint.
					m_ImageOriginChanged = true;
					tab_SelectedIndexChanged(this, EventArgs.Empty);
					dp.Refresh();
					// A new edit made after an undo drops the redo stack. A new edit made after a
					// redo also drops the redo stack, keeping the undo history.
					if (m_Urm.AfterUndo || m_Urm.AfterRedo) m_Urm.ClearRedoStack();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void mnuStretch_Click(object sender, EventArgs e)
		{
			try
			{
				// Yes shows the layers on all floors before stretching. No stretches with the
				// current layer visibility. Cancel returns before the mode changes.
				var result = MessageBox.Show("全ての階のｵﾌﾞｼﾞｪｸﾄをｽﾄﾚｯﾁしますか？", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Cancel) return;
				dp.Mode = ModeEnum.Stretch;
				if (result == DialogResult.Yes)
				{
					dp.Points.ShowLayer();
					dp.Lines.ShowLayer();
					dp.Rectangles.ShowLayer();
					dp.Polygons.ShowLayer();
					dp.Strings.ShowLayer();
				}
				// Rectangles are enabled here along with the other kinds, which the area move and
				// copy commands leave out.
				dp.Points.SetEnabled(true);
				dp.Lines.SetEnabled(true);
				dp.Rectangles.SetEnabled(true);
				dp.Polygons.SetEnabled(true);
				dp.Strings.SetEnabled(true);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void mnuUndo_Click(object sender, EventArgs e)
		{
			try
			{
				// With nothing to undo, the method returns before `JobInfo` is touched.
				if (m_Urm.CanUndo == false) return;
				// The current arrays are stored first so the state being left is kept in `JobInfo`
				// alongside the rest of the panel data.
				dp.JobInfo.Set(nameof(Esc.PlanImageFile), Esc.ArrayToString(m_Esc.PlanImageFile));
				dp.JobInfo.Set(nameof(Esc.PlanImageOrigin), Esc.ArrayToString(m_Esc.PlanImageOrigin));
				dp.JobInfo.Set(nameof(Esc.PlanImageSize), Esc.ArrayToString(m_Esc.PlanImageSize));
				dp.JobInfo.Set(nameof(Esc.PlanImageDensity), Esc.ArrayToString(m_Esc.PlanImageDensity));
				m_Urm.Undo(dp);
				// Each array is parsed back only if its key is present after the undo. A missing
				// key leaves that array as it was.
				if (dp.JobInfo.ContainsKey(nameof(Esc.PlanImageFile))) m_Esc.PlanImageFile = Esc.StringToArray(dp.JobInfo[nameof(Esc.PlanImageFile)].ToString());
				if (dp.JobInfo.ContainsKey(nameof(Esc.PlanImageOrigin))) m_Esc.PlanImageOrigin = Esc.StringToPointfArray(dp.JobInfo[nameof(Esc.PlanImageOrigin)].ToString());
				if (dp.JobInfo.ContainsKey(nameof(Esc.PlanImageSize))) m_Esc.PlanImageSize = Esc.StringToSizeArray(dp.JobInfo[nameof(Esc.PlanImageSize)].ToString());
				if (dp.JobInfo.ContainsKey(nameof(Esc.PlanImageDensity))) m_Esc.PlanImageDensity = Esc.StringToSingleArray(dp.JobInfo[nameof(Esc.PlanImageDensity)].ToString());
				// The image is reloaded whenever the undo left the panel without one, also after
				// a redo that removed it. idx is the selected tab, so the image arrays must hold an
				// entry for every tab.
				if (dp.ImageData == null)
				{
					int idx = tab.SelectedIndex;
					m_Image = Esc.GetImageFromFile(m_Esc.PlanImageFile[idx]);
					dp.ImageData = m_Image;
					dp.ImageOrigin = m_Esc.PlanImageOrigin[idx];
					dp.ImageSize = m_Esc.PlanImageSize[idx];
					dp.ImageDensity = m_Esc.PlanImageDensity[idx];
				}
				// Layer visibility is reapplied because the restored panel state may not match the
				// current checkbox settings.
				SetLayerStatus();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void mnuRedo_Click(object sender, EventArgs e)
		{
			try
			{
				// Mirrors undo. The arrays go into `JobInfo` before `Redo` and are parsed back
				// afterwards, each only if its key exists.
				if (m_Urm.CanRedo == false) return;
				dp.JobInfo.Set(nameof(Esc.PlanImageFile), Esc.ArrayToString(m_Esc.PlanImageFile));
				dp.JobInfo.Set(nameof(Esc.PlanImageOrigin), Esc.ArrayToString(m_Esc.PlanImageOrigin));
				dp.JobInfo.Set(nameof(Esc.PlanImageSize), Esc.ArrayToString(m_Esc.PlanImageSize));
				dp.JobInfo.Set(nameof(Esc.PlanImageDensity), Esc.ArrayToString(m_Esc.PlanImageDensity));
				m_Urm.Redo(dp);
				if (dp.JobInfo.ContainsKey(nameof(Esc.PlanImageFile))) m_Esc.PlanImageFile = Esc.StringToArray(dp.JobInfo[nameof(Esc.PlanImageFile)].ToString());
				if (dp.JobInfo.ContainsKey(nameof(Esc.PlanImageOrigin))) m_Esc.PlanImageOrigin = Esc.StringToPointfArray(dp.JobInfo[nameof(Esc.PlanImageOrigin)].ToString());
				if (dp.JobInfo.ContainsKey(nameof(Esc.PlanImageSize))) m_Esc.PlanImageSize = Esc.StringToSizeArray(dp.JobInfo[nameof(Esc.PlanImageSize)].ToString());
				if (dp.JobInfo.ContainsKey(nameof(Esc.PlanImageDensity))) m_Esc.PlanImageDensity = Esc.StringToSingleArray(dp.JobInfo[nameof(Esc.PlanImageDensity)].ToString());
				// As in undo, the current floor's image is restored whenever the panel has lost it.
				if (dp.ImageData == null)
				{
					int idx = tab.SelectedIndex;
					m_Image = Esc.GetImageFromFile(m_Esc.PlanImageFile[idx]);
					dp.ImageData = m_Image;
					dp.ImageOrigin = m_Esc.PlanImageOrigin[idx];
					dp.ImageSize = m_Esc.PlanImageSize[idx];
					dp.ImageDensity = m_Esc.PlanImageDensity[idx];
				}
				// Reapplies layer visibility after the redo, as undo does.
				SetLayerStatus();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuElevation_Click(object sender, EventArgs e)
		{
			try
			{
				// An empty file name means no job is loaded, so the elevation form is not opened.
				if (m_FileName == string.Empty)
				{
					MessageBox.Show("ﾃﾞｰﾀがﾛｰﾄﾞされていません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				var frm = new frmElevation(m_Esc, dp);
				frm.Owner = this;
				// The form is placed flush with the panel's right edge and aligned to its top. For
				// example, `dp.Right` = 1200 and a form width of 400 give x = 800.
				frm.Location = new Point(dp.Right - frm.Width, dp.Top);
				frm.Show();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void mnuExcel_Click(object sender, EventArgs e)
		{
			try
			{
				fbd.Description = "Excelｼｰﾄの保存先を指定して下さい。";
				fbd.ShowNewFolderButton = true;
				// The last output folder is offered if it still exists. Otherwise the dialog
				// starts at the desktop with no path selected.
				if (Directory.Exists(m_Esc.RecentOutputFolder)) fbd.SelectedPath = m_Esc.RecentOutputFolder;
				else
				{
					fbd.SelectedPath = string.Empty;
					fbd.RootFolder = Environment.SpecialFolder.Desktop;
				}
				if (fbd.ShowDialog() == DialogResult.OK)
				{
					var xls = new Excel(m_Esc, dp, fbd.SelectedPath);
					// The part sheet is created before the result sheet. The files to open
					// afterwards are taken from `xls.OutputFiles`.
					xls.CreatePartSheet();
					xls.CreateResultSheet();
					var result = MessageBox.Show("作成した帳票を開きますか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (result == DialogResult.OK)
					{
						for (int i = 0; i < xls.OutputFiles.Count; i++)
						{
							// `UseShellExecute` opens each file with the program associated with
							// its type rather than running it as an executable.
							System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(xls.OutputFiles[i]) { UseShellExecute = true });
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void mnuOuterTable_Click(object sender, EventArgs e)
		{
			DataTable? dt = null;
			try
			{
				// The table is built from the current panel contents and handed to the grid form,
				// which is shown modeless over the right edge of the panel.
				dt = m_Esc.GetOuterTable(dp);
				var frm = new frmGrid(m_Esc, dp, dt);
				frm.Owner = this;
				frm.Location = new Point(dp.Right - frm.Width, dp.Top);
				frm.Show();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				dt?.Dispose();
			}
		}


		private void mnuDistanceFromPtoP_Click(object sender, EventArgs e)
		{
			// The measuring commands only set a panel mode. The point picking and the result come
			// from `dp`.
			dp.Mode = ModeEnum.DistanceFromPtoP;
		}

		private void mnuDistanceFromLtoL_Click(object sender, EventArgs e)
		{
			dp.Mode = ModeEnum.DistanceFromLtoL;
		}

		private void mnuAngle_Click(object sender, EventArgs e)
		{
			dp.Mode = ModeEnum.Angle;
		}

		private void mnuArea_Click(object sender, EventArgs e)
		{
			dp.Mode = ModeEnum.Area;
		}

		private void mnuAreaZoom_Click(object sender, EventArgs e)
		{
			// Only arms area zoom. The panel carries out the zoom on the next rectangle drag.
			dp.AreaZoom = true;
		}

		private void mnuDisplayAll_Click(object sender, EventArgs e)
		{
			// Resets the view to the full drawing. The scroll position goes back to the origin and
			// the stored zoom ratio back to 1.
			dp.Zoom(Point.Empty, 0F, m_ZoomUnit, 0.833F);
			dp.X = 0F;
			dp.Y = 0F;
			m_ZoomRatio = 1.0F;
		}

		private void mnuManual_Click(object sender, EventArgs e)
		{
			try
			{
				// The manual is expected in the application's startup folder. If it is absent, the
				// full path is shown in the message.
				string path = Application.StartupPath + @"\マニュアル.pdf";
				if (File.Exists(path))
				{
					var ps = new System.Diagnostics.Process();
					ps.StartInfo.FileName = path;
					// Shell execution lets the system open the PDF in its default viewer.
					ps.StartInfo.UseShellExecute = true;
					ps.Start();
				}
				else MessageBox.Show(path + "\nが見つかりません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void mnuTutorialVideo_Click(object sender, EventArgs e)
		{
			// Asks for confirmation first. The browser is only opened on OK.
			var result = MessageBox.Show("Youtubeに接続します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if (result == DialogResult.OK)
			{
				string url = "https://www.youtube.com/@tutorial-channel-example";
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
			}
		}

		private void mnuVersion_Click(object sender, EventArgs e)
		{
			try
			{
				var frm = new frmVersion();
				frm.ShowDialog();
				// `Dispose` is skipped if `ShowDialog` throws, because the call is not in a
				// `finally` block.
				frm.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			frmText? frm = null;
			try
			{
				// Every command button first has its font reset, then the pressed one is drawn
				// bold and red to mark it as the active command.
				m_Command = SelectedCommandEnum.Add;
				SetDefaultCommandButtonFont();
				var sf = new Font("ＭＳ ゴシック", 9F, FontStyle.Bold);
				btnAdd.Font = sf;
				btnAdd.ForeColor = Color.Red;
				// `m_Layer` is read only after `SetLayer` and `CloseForms` run, so the switch
				// below sees the layer they leave.
				SetLayer();
				CloseForms(null);
				// Converts the zero-based tab index into a floor number. Tab 0 is floor 1, the
				// number the roof sub-line checks reject.
				int index = tab.SelectedIndex + 1;
				switch (m_Layer)
				{
					case LayerEnum.Outline1:
					case LayerEnum.Outline2:
					case LayerEnum.Outline3:
						dp.Mode = ModeEnum.Polygon;
						break;

					case LayerEnum.EaveSubLine2:
					case LayerEnum.EaveSubLine3:
					case LayerEnum.EaveSubLine4:
						dp.Mode = ModeEnum.Polygon;
						if (index == 1)
						{
							MessageBox.Show("屋根補助線は1階に配置できません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						MessageBox.Show("屋根下の外壁線を示す多角形の頂点を指示して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						break;

					case LayerEnum.AngleSubLine2:
					case LayerEnum.AngleSubLine3:
					case LayerEnum.AngleSubLine4:
						dp.Mode = ModeEnum.DrawPoint;
						if (index == 1)
						{
							MessageBox.Show("屋根補助線は1階に配置できません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						MessageBox.Show("隅木の端点を指示して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						break;

					case LayerEnum.RidgeSubLine2:
					case LayerEnum.RidgeSubLine3:
					case LayerEnum.RidgeSubLine4:
						if (index == 1)
						{
							MessageBox.Show("屋根補助線は1階に配置できません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						MessageBox.Show("妻側軒線を指示して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						dp.Mode = ModeEnum.DrawPoint;
						break;

					case LayerEnum.Roof2:
					case LayerEnum.Roof3:
					case LayerEnum.Roof4:
					case LayerEnum.Ceiling2:
					case LayerEnum.Ceiling3:
					case LayerEnum.Ceiling4:
					case LayerEnum.Floor1:
					case LayerEnum.Floor2:
					case LayerEnum.Floor3:
					case LayerEnum.Earth:
						// `m_RectangleMode` chooses between drawing an area as a rectangle or as a
						// free polygon for the roof, ceiling, floor and earth layers.
						if (m_RectangleMode) dp.Mode = ModeEnum.DrawRectangle;
						else dp.Mode = ModeEnum.Polygon;
						break;

					case LayerEnum.Wall1:
					case LayerEnum.Wall2:
					case LayerEnum.Wall3:
					case LayerEnum.Footing:
						// Walls and footings are drawn as parallel lines. Columns below are placed
						// as single points.
						dp.Mode = ModeEnum.ParallelLine;
						break;

					case LayerEnum.Column1:
					case LayerEnum.Column2:
					case LayerEnum.Column3:
						dp.Mode = ModeEnum.DrawPoint;
						break;

					case LayerEnum.Text1:
					case LayerEnum.Text2:
					case LayerEnum.Text3:
					case LayerEnum.Text4:
						dp.Mode = ModeEnum.DrawString;
						// For text layers the string is entered in a dialog before placement. On
						// OK, a black `StringObject` tagged with the current layer name is queued
						// in `dp.StringBuffer`, and the panel places it in `DrawString` mode.
						frm = new frmText();
						frm.Text = Application.ProductName + ":ﾃｷｽﾄ入力";
						frm.ShowDialog();
						if (frm.Cancel == false)
						{
							var obj = new StringObject(frm.DrawingText, frm.DrawingFont, frm.DrawingAngle);
							obj.Layer = m_Layer.ToString();
							obj.Color = Color.Black;
							dp.StringBuffer.Add(obj);
						}
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				// The text dialog is created only in the text case, hence the nullable variable
				// and the null-conditional dispose.
				frm?.Dispose();
			}
		}


		private void btnEdit_Click(object sender, EventArgs e)
		{
			try
			{
				m_Command = SelectedCommandEnum.Edit;
				SetDefaultCommandButtonFont();
				var sf = new Font("ＭＳ ゴシック", 9F, FontStyle.Bold);
				btnEdit.Font = sf;
				btnEdit.ForeColor = Color.Red;
				SetLayer();
				CloseForms(null);
				// Normal selection mode replaces any rectangle or multi-select left by the menu
				// commands.
				dp.SelectMode = SelectModeEnum.Normal;
				switch (m_Layer)
				{
					case LayerEnum.BaseLine:
					case LayerEnum.SubLine:
						// Base lines and sub lines are edited by redrawing them with a distance.
						// Columns below use line editing.
						dp.Mode = ModeEnum.DrawLineWithDistance;
						break;

					case LayerEnum.Outline1:
					case LayerEnum.Outline2:
					case LayerEnum.Outline3:
					case LayerEnum.Roof2:
					case LayerEnum.Roof3:
					case LayerEnum.Roof4:
					case LayerEnum.Ceiling2:
					case LayerEnum.Ceiling3:
					case LayerEnum.Ceiling4:
					case LayerEnum.Floor1:
					case LayerEnum.Floor2:
					case LayerEnum.Floor3:
					case LayerEnum.Earth:
						dp.Mode = ModeEnum.EditPolygon;
						break;

					case LayerEnum.Wall1:
					case LayerEnum.Wall2:
					case LayerEnum.Wall3:
					case LayerEnum.Footing:
						dp.Mode = ModeEnum.EditParallelLine;
						break;

					case LayerEnum.Column1:
					case LayerEnum.Column2:
					case LayerEnum.Column3:
						dp.Mode = ModeEnum.EditLine;
						break;

					case LayerEnum.Text1:
					case LayerEnum.Text2:
					case LayerEnum.Text3:
					case LayerEnum.Text4:
						dp.Mode = ModeEnum.EditString;
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void btnMove_Click(object sender, EventArgs e)
		{
			try
			{
				m_Command = SelectedCommandEnum.Move;
				SetDefaultCommandButtonFont();
				var sf = new Font("ＭＳ ゴシック", 9F, FontStyle.Bold);
				btnMove.Font = sf;
				btnMove.ForeColor = Color.Red;
				SetLayer();
				CloseForms(null);
				// Normal selection mode replaces any rectangle or multi-select left by the menu
				// commands.
				dp.SelectMode = SelectModeEnum.Normal;
				switch (m_Layer)
				{
					case LayerEnum.BaseLine:
					case LayerEnum.SubLine:
						dp.Mode = ModeEnum.Move;
						break;

					case LayerEnum.Wall1:
					case LayerEnum.Wall2:
					case LayerEnum.Wall3:
					case LayerEnum.Footing:
						dp.Mode = ModeEnum.MoveParallelLine;
						break;

					case LayerEnum.Column1:
					case LayerEnum.Column2:
					case LayerEnum.Column3:
						dp.Mode = ModeEnum.MovePoint;
						break;

					// Outline layers match a case but set no mode, so the previous panel mode
					// stays in effect. The same holds for any layer not listed.
					case LayerEnum.Outline1:
					case LayerEnum.Outline2:
					case LayerEnum.Outline3:
						break;

					case LayerEnum.Text1:
					case LayerEnum.Text2:
					case LayerEnum.Text3:
					case LayerEnum.Text4:
						// Text is moved one object at a time with `MoveEach`.
						dp.Mode = ModeEnum.MoveEach;
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
	}
}
