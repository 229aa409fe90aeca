/*
 * Handles the designer form's menu commands and the drawing panel dp's events. Most menu handlers
 * open a list, master, settings or license dialog placed against dp's top-right corner, then copy
 * results back into m_Esc. The plan-image handlers work on per-tab arrays in m_Esc, indexed by
 * tab.SelectedIndex: dp_MouseClick places m_Image from two clicked base points and records initial
 * ratio, size and origin, and dp_Resize rescales the image from those records. Edits to dp data
 * push a snapshot to m_Urm before changing anything, and after an undo or redo they clear the redo
 * stack. Each handler with a try block reports exceptions in a warning message box instead of
 * letting them propagate.
 */
using SYRALIO;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace Escape
{
    /// <summary>
    /// 外皮詳細入力画面
    /// </summary>
    public partial class frmDesigner : System.Windows.Forms.Form
    {
        #region "イベントプロシージャ"

        /// <summary>
        /// ｲﾒｰｼﾞ調整画面表示ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuAdjustImage_Click(object sender, System.EventArgs e)
        {
            // Any exception from zooming or building the adjust form ends up in the warning box
            // below, and the form is then not shown.
            try
            {
                // The check comes before the zoom, so with no image placed the drawing keeps its
                // current scale.
                if (dp.ImageData == null)
                {
                    MessageBox.Show("ｲﾒｰｼﾞﾃﾞｰﾀが挿入されていません。", Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }

                // 画面が大きくなるので図面を少し縮小する
                dp.Zoom(System.Drawing.Point.Empty, 0f, m_ZoomUnit, 0.833f);

                // The selected tab index tells the adjust form which per-tab origin and density
                // entries it works on; dp and m_Image are passed so it acts on the same panel and
                // image.
                int tabIndex = tab.SelectedIndex;
                frmAdjustImage frm = new frmAdjustImage(dp, m_Image, m_Esc.PlanImageOrigin,m_Esc.PlanImageDensity, tabIndex);

                // Setting the owner ties the form to the designer. The location puts its right
                // edge on dp's right edge at dp's top.
                frm.Owner = this;
                frm.Location = new Point(dp.Right - frm.Width, dp.Top);

                // Show, not ShowDialog, keeps the form modeless, so dp stays usable while it is
                // open; this handler does not dispose it.
                frm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// ｲﾒｰｼﾞｸﾘｱ表示ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuDeleteImage_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only OK deletes; Cancel or closing the box leaves the image and all related
                // fields unchanged.
                DialogResult rtn = MessageBox.Show("ｲﾒｰｼﾞﾃﾞｰﾀを削除します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (rtn == DialogResult.OK)
                {
                    // Undo情報を記録する
                    dp.JobInfo.Set("PlanImageFile", Esc.ArrayToString(m_Esc.PlanImageFile));
                    // All four per-tab arrays are stored in JobInfo as strings, so the undo entry
                    // can rebuild the image state of every tab, not just the current one.
                    dp.JobInfo.Set("PlanImageOrigin", Esc.ArrayToString(m_Esc.PlanImageOrigin));
                    dp.JobInfo.Set("PlanImageSize", Esc.ArrayToString(m_Esc.PlanImageSize));
                    dp.JobInfo.Set("PlanImageDensity", Esc.ArrayToString(m_Esc.PlanImageDensity));

                    // The snapshot is pushed before any field is cleared; this order lets undo
                    // restore the state as it was before the delete.
                    UndoRedo urd = new UndoRedo(dp.Name, "FileName");
                    m_Urm.PushUndo(urd, dp);

                    // Only the current tab's file entry and image ratio are reset. The four base
                    // and point fields are single values, not per tab, so they are cleared
                    // outright.
                    int index = this.tab.SelectedIndex;

                    m_Esc.PlanImageFile[index] = null;
                    m_ImageRatio[index] = 1;
                    m_ImageBase1 = System.Drawing.Point.Empty;
                    m_ImageBase2 = System.Drawing.Point.Empty;
                    m_ImagePoint1 = System.Drawing.Point.Empty;
                    m_ImagePoint2 = System.Drawing.Point.Empty;

                    // Reset to neutral values (no data, empty origin and size, density 1), so the
                    // next repaint draws no image, and dp_MouseClick can place an image again
                    // because ImageData is null.
                    dp.ImageData = null;
                    dp.ImageOrigin = System.Drawing.PointF.Empty;
                    dp.ImageSize = System.Drawing.Size.Empty;
                    dp.ImageDensity = 1;

                    dp.Refresh();

                    // スタック数を制御する
                    if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                        m_Urm.ClearRedoStack();
                }

            }
            catch (Exception ex)
            {
                // Exceptions raised while the snapshot is recorded or the fields are cleared are
                // reported here, and the remaining steps are skipped.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// 外皮設定表示ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuSkinList_Click(object sender, System.EventArgs e)
        {
            // Starts as null, so the finally block disposes the form only if construction
            // succeeded.
            frmSkinList frm = null;

            try
            {
                // The same list form that mnuMtSkin_Click opens, but with the third argument
                // false.
                frm = new frmSkinList(m_Esc, dp, false);
                frm.Location = new System.Drawing.Point(dp.Right - frm.Width, dp.Top);
                // Modal: the call returns only when the list is closed, and then finally disposes
                // the form.
                frm.ShowDialog();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null)
                    frm.Dispose();
            }
        }

        /// <summary>
        /// 建具表表示ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuFixtureList_Click(object sender, System.EventArgs e)
        {
            frmFixtureList frm = null;

            try
            {
                frm = new frmFixtureList(m_Esc);
                // The fixture list opens here with a cancel button.
                frm.ShowCancelButton = true;
                frm.Location = new System.Drawing.Point(dp.Right - frm.Width, dp.Top);

                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null)
                    frm.Dispose();
            }
        }


        /// <summary>
        /// ﾗｲｾﾝｽｷｰ入力ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuLicenseKey_Click(object sender, System.EventArgs e)
        {
            frmLicenseKey frmDlg = null;

            try
            {

                //ﾗｲｾﾝｽｷｰ入力画面表示
                frmDlg = new frmLicenseKey();
                // The dialog is flagged as launched and given the current serial code before it is
                // shown modally.
                frmDlg.Launched = true;
                frmDlg.SerialCode = Esc.SerialCode;
                frmDlg.ShowDialog();

                // Cancel false means the key was accepted. The remaining-days label is hidden
                // first, so it reappears only when the new expiry falls inside the warning window.
                if (frmDlg.Cancel == false)
                {
                    tslRemain.Visible = false;
                    Esc.ExpirationDate = frmDlg.ExpirationDate;

                    // 有効期限までの残り日数
                    TimeSpan ts = Esc.ExpirationDate - DateTime.Today;
                    // The cast truncates toward zero. Example: an expiry 10 days after today gives
                    // TotalDays 10, and the label reads 残り10日. An expiry already past gives a
                    // negative count, and one 31 or more days away gives a count of 31 or more;
                    // either way the label stays hidden.
                    int numDay = (int)ts.TotalDays;

                    // The warning shows only for 0 through 30 remaining days.
                    if (0 <= numDay && numDay < 31)
                    {
                        tslRemain.Visible = true;
                        tslRemain.Text = "ﾗｲｾﾝｽｷｰ有効期限まで残り" + numDay.ToString() + "日";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Disposed whether the dialog was accepted, cancelled or failed.
                if (frmDlg != null)
                    frmDlg.Dispose();
            }
        }

        /// <summary>
        /// 各種設定表示ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuConfig_Click(object sender, System.EventArgs e)
        {
            // 各種設定画面表示
            frmConfig frmDlg = new frmConfig();
            
            // The dialog is created before the try, so finally can dispose it without a null
            // check.
            try
            {
                //会社登録情報の設定
                frmDlg.CompanyName = m_Esc.MyCompanyName;
                // The dialog is filled from the stored company, user, default-value and folder
                // settings so it opens showing the current configuration.
                frmDlg.CompanyAddress = m_Esc.MyCompanyAddress;
                frmDlg.CompanyPhone = m_Esc.MyCompanyPhone;
                frmDlg.CompanyUrl = m_Esc.MyCompanyUrl;

                //ユーザー登録情報の設定
                frmDlg.User = m_Esc.MyName;

                //初期値
                frmDlg.OfficeInfo = m_Esc.MyOfficeInfo;
                frmDlg.ArchitectInfo = m_Esc.MyArchitectInfo;

                //既定ﾌｫﾙﾀﾞ
                frmDlg.JobFolder = m_Esc.JobFolder;

                // Modal: the values are read back only after the dialog closes.
                frmDlg.ShowDialog();

                // On accept every edited value is copied back into m_Esc, and only after that does
                // WriteConfig persist them; nothing is written on cancel.
                if (frmDlg.Cancel == false)
                {
                    m_Esc.MyCompanyName = frmDlg.CompanyName;
                    m_Esc.MyCompanyAddress = frmDlg.CompanyAddress;
                    m_Esc.MyCompanyPhone = frmDlg.CompanyPhone;
                    m_Esc.MyCompanyUrl = frmDlg.CompanyUrl;

                    m_Esc.MyName = frmDlg.User;
                    m_Esc.MyCompanyUrl = frmDlg.CompanyUrl;
                    m_Esc.MyCompanyUrl = frmDlg.CompanyUrl;

                    m_Esc.JobFolder = frmDlg.JobFolder;

                    //初期値
                    m_Esc.MyOfficeInfo = frmDlg.OfficeInfo;
                    m_Esc.MyArchitectInfo = frmDlg.ArchitectInfo;

                     m_Esc.JobFolder = frmDlg.JobFolder;

                    //ｲﾝｽﾄｰﾙﾌｧｲﾙへ保存
                    m_Esc.WriteConfig();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
            finally
            {
                frmDlg.Dispose();
            }
        }

        /// <summary>
        /// 断熱等級表示ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuMtInsulationGrade_Click(object sender, System.EventArgs e)
        {
            // The string argument selects which master table frmMaster shows. The other master
            // handlers below follow the same pattern and differ only in that string.
            frmMaster frm = new frmMaster(m_Esc, "断熱等級");
            
            try
            {
                // The dialog is placed with its right edge on dp's right edge, at dp's top, like
                // the other dialogs here.
                frm.Location = new System.Drawing.Point(dp.Right - frm.Width, dp.Top);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
            finally
            {
                // The form is created before the try and always disposed here after it closes.
                frm.Dispose();
            }
        }


        /// <summary>
        /// 表面熱伝達抵抗表示ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuMtSurfaceHeatResistor_Click(object sender, System.EventArgs e)
        {
            // Opens the master table selected by this title, with the same placement and disposal
            // as above.
            frmMaster frm = new frmMaster(m_Esc, "表面熱伝達抵抗");
            
            try
            {
                frm.Location = new System.Drawing.Point(dp.Right - frm.Width, dp.Top);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
            finally
            {
                frm.Dispose();
            }
        }


        /// <summary>
        /// 建材の熱伝導率表示ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuMtHeatConductivity_Click(object sender, System.EventArgs e)
        {
            // Opens the master table selected by this title; only the string differs from the
            // handler above.
            frmMaster frm = new frmMaster(m_Esc, "建材の熱伝導率");
            
            try
            {
                frm.Location = new System.Drawing.Point(dp.Right - frm.Width, dp.Top);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
            finally
            {
                frm.Dispose();
            }
        }


        /// <summary>
        /// 面積比率表示ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuMtAreaRatio_Click(object sender, System.EventArgs e)
        {
            // Opens the master table selected by this title; placement and disposal are the same
            // as above.
            frmMaster frm = new frmMaster(m_Esc, "面積比率");
            
            try
            {
                frm.Location = new System.Drawing.Point(dp.Right - frm.Width, dp.Top);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
            finally
            {
                frm.Dispose();
            }
        }

        /// <summary>
        /// 方位係数表示ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuMtDirectionCoef_Click(object sender, System.EventArgs e)
        {
            // Null until one of the two tables is chosen, so finally disposes the form only if one
            // was created.
            frmMaster frm = null;

            try
            {
                // One handler serves two menu items. A sender that is not a ToolStripMenuItem
                // makes the cast throw, and the warning box shows the error.
                ToolStripMenuItem mnu = (ToolStripMenuItem)sender;

                // The cooling-period item opens the cooling table; any other sender gets the
                // heating-period table.
                if (mnu == mnuMtDirectionCoefC)
                    frm = new frmMaster(m_Esc, "方位係数(冷房期)");
                else
                    frm = new frmMaster(m_Esc, "方位係数(暖房期)");

                frm.Location = new System.Drawing.Point(dp.Right - frm.Width, dp.Top);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null)
                    frm.Dispose();
            }
        }
        /// <summary>
        /// 外皮構成表示ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuMtSkin_Click(object sender, System.EventArgs e)
        {
            // Third argument true, unlike mnuSkinList_Click, which passes false to the same form.
            frmSkinList frm = new frmSkinList(m_Esc, dp, true);
            
            try
            {
                frm.Location = new System.Drawing.Point(dp.Right - frm.Width, dp.Top);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
            finally
            {
                frm.Dispose();
            }
        }




        /// <summary>
        /// 建具表表示ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuMtFixture_Click(object sender, System.EventArgs e)
        {
            // Opens the fixture master through frmMaster, as opposed to the frmFixtureList shown
            // by mnuFixtureList_Click.
            frmMaster frm = new frmMaster(m_Esc, "建具");
            
            try
            {
                frm.Location = new System.Drawing.Point(dp.Right - frm.Width, dp.Top);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
            finally
            {
                frm.Dispose();
            }
        }


        /// <summary>
        /// 建具ﾌｧｲﾙ取込ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuImportFixture_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays false unless the user chooses Yes; its value is passed on to
                // ImportFixtureTable.
                bool importTable = false;

                // 登録ﾃﾞｰﾀがあればｸﾘｱするかを確認
                if (m_Esc.MtFixture.Rows.Count > 0)
                {
                    // The default button is No (Button2). Yes clears the existing rows, No keeps
                    // them, and Cancel aborts the import. When the table has no rows there is no
                    // prompt and importTable stays false.
                    DialogResult rslt = MessageBox.Show("既存ﾃﾞｰﾀをｸﾘｱしますか？"
                                                       , Application.ProductName
                                                       , MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    if (rslt == DialogResult.Cancel)
                        return;
                    else if (rslt == DialogResult.Yes)
                    {
                        importTable = true;
                        m_Esc.MtFixture.Clear();
                    }
                }

                // The filter lists only .xlsx files whose name contains "db".
                string filter = "建具ﾌｧｲﾙ (*db*.xlsx)|*db*.xlsx";
                // Clearing FileName stops the last selection from being preselected in the dialog.
                ofd.FileName = string.Empty;
                ofd.Filter = filter;
                // Opens in the configured job folder when it exists, otherwise on the desktop.
                if (System.IO.Directory.Exists(m_Esc.JobFolder))
                    ofd.InitialDirectory = m_Esc.JobFolder;
                else
                    ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // 建具ﾌｧｲﾙ取込
                    Excel excel = new Excel(m_Esc);
                    // The imported table replaces MtFixture as a copy, then WriteFixtureMaster
                    // persists it. The count shown is the row total of the returned table.
                    DataTable dtb = excel.ImportFixtureTable(ofd.FileName, importTable);
                    m_Esc.MtFixture = dtb.Copy();

                    // DBへ登録
                    m_Esc.WriteFixtureMaster();

                    MessageBox.Show(dtb.Rows.Count.ToString() + "件のﾚｺｰﾄﾞを追加しました。"
                                  , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 算出中のﾌｧｲﾙ選択(ﾒﾆｭｰから)ｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuRecentFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each recent-file item carries its full path in Tag; a null Tag throws here and
                // is reported.
                ToolStripMenuItem mnu = (ToolStripMenuItem)sender;
                string fileName = mnu.Tag.ToString();

                // ﾌｧｲﾙの存在確認
                if (!File.Exists(fileName))
                {
                    MessageBox.Show("ﾌｧｲﾙが見つかりません。\n" + fileName, Application.ProductName
                                   , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 変更されている場合は破棄してよいか確認する
                if (dp.Changed)
                {
                    DialogResult rslt = MessageBox.Show("ﾃﾞｰﾀは変更されています。破棄してよろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (rslt == DialogResult.Cancel)
                        return;
                }

                //ﾃﾞｰﾀ処理中
                this.Cursor = Cursors.WaitCursor;

                // The panel mode and command buttons are reset before loading, so no pending
                // command carries over to the new data.
                dp.Mode = ModeEnum.None;
                SetDefaultCommandButtonFont();  //コマンドﾎﾞﾀﾝのクリック状態を戻す

                //  ファイルを開く
                LoadData(fileName);

                //(Esc.cs)Save,Closeで使用
                m_FileName = fileName;
                // These are set only after LoadData returns. If loading throws, the previous file
                // name, folder and title remain, and the user sees the warning box.
                m_Esc.FileName = m_FileName;
                m_Esc.CurrentJobFolder = System.IO.Path.GetDirectoryName(m_FileName);
                dp.Changed = false;
                // The title becomes the product name, a colon, then the file name without its
                // extension.
                this.Text = Application.ProductName + ":" + Esc.GetFileNameWithoutExt(m_FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs on success, cancel-free failure and early return alike, so the wait cursor
                // never sticks.
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// 終了ﾒﾆｭｰｲﾍﾞﾝﾄ
        /// </summary>
        private void mnuQuit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Clears dp's tooltip, turns off balloon style and stops the timer, so each start of the
        /// timer hides the tip once.
        /// </summary>
        private void tm_Tick(object sender, System.EventArgs e)
        {
            tip.SetToolTip(dp, string.Empty);
            tip.IsBalloon = false;
            tm.Stop();
        }

        /// <summary>
        /// Keeps the Undo menu item and toolbar button enabled exactly when m_Urm reports an undo
        /// is available.
        /// </summary>
        private void Urm_UndoStackChanged(object sender, EventArgs e)
        {
            this.mnuUndo.Enabled = m_Urm.CanUndo;
            this.tbtUndo.Enabled = m_Urm.CanUndo;
        }

        /// <summary>
        /// Same as the undo handler, for the Redo menu item and toolbar button, using CanRedo.
        /// </summary>
        private void Urm_RedoStackChanged(object sender, EventArgs e)
        {
            this.mnuRedo.Enabled = m_Urm.CanRedo;
            this.tbtRedo.Enabled = m_Urm.CanRedo;
        }

        private void dp_Resize(object sender, EventArgs e)
        {
            // Rescales a placed image so it keeps its place on the drawing after dp changes size.
            try
            {
                // The current tab's recorded placement values drive the rescale.
                int tabIndex = tab.SelectedIndex;

                // ｲﾒｰｼﾞの縮尺を調整する
                if (dp.Width == 0f || dp.Height == 0 || m_Esc.PlanInitialDpSize[tabIndex] == SizeF.Empty)
                    return;

                // 画面が大きくなるので図面を少し縮小する
                dp.Zoom(System.Drawing.Point.Empty, 0f, m_ZoomUnit, 0.833f);

                // 表示位置を画面左下にする。
                dp.X = 0;
                // The view is reset to X and Y of zero before UpdateRatio, matching the reset
                // position the recorded initial values are compared against.
                dp.Y = 0;
                // UpdateRatio recomputes dp.Ratio for the new panel size; c below compares it to
                // the ratio recorded at placement.
                dp.UpdateRatio();

                // dp.UpdateRatio() 前のpanelサイズ(初期化時)とdp.UpdateRatio()後のpanelサイズの比率
                float c = dp.Ratio / m_Esc.PlanInitialDpRatio[tabIndex];

                // ｲﾒｰｼﾞが挿入されていれば「基準ｲﾒｰｼﾞ」の位置とｻｲｽﾞを計算する
                if (m_Image != null)
                {
                    // When c is exactly 1, the recorded origin and size are reused directly, with
                    // no int truncation. Example: recorded ratio 2 and new ratio 3 give c = 1.5,
                    // which takes the else branch.
                    if (c == 1)
                    {
                        // サイズが(インポートペインにｲﾒｰｼﾞ挿入:初期状態)と同じ場合
                        dp.ImageOrigin = m_Esc.PlanInitialOrigin[tabIndex];
                        dp.ImageSize = m_Esc.PlanInitialSizePx[tabIndex];
                    }
                    else
                    {
                        // ｲﾒｰｼﾞの原点(左下)を計算
                        // dp.LeftMargin-dp.X: dp.BottomMargin-dp.Yは0 (dp.InitialOriginPx.X-dp.LeftMargin+dp.X):(dp.InitialDpSize.Height-dp.BottomMargin-dp.InitialOriginPx.Y)
                        // (dp.UpdateRatio()前)と(dp.UpdateRatio()後)の比(↑参照)だから
                        float x = dp.LeftMargin - c * (dp.LeftMargin - m_Esc.PlanInitialOriginPx[tabIndex].X);
                        // The pixel distances from the left and bottom margins are scaled by c.
                        // Example: LeftMargin 40, recorded X 100, c 1.5 give x = 40 − 1.5·(40−100)
                        // = 130. Height 600, BottomMargin 30, recorded panel height 500, recorded
                        // Y 400 give a distance of 70 and y = 600 − 30 − 105 = 465.
                        float y = (float)dp.Height - dp.BottomMargin - c * (m_Esc.PlanInitialDpSize[tabIndex].Height - dp.BottomMargin - m_Esc.PlanInitialOriginPx[tabIndex].Y);
                        Point pt = new Point((int)x, (int)y);
                        // The scaled pixel point is turned into world coordinates, because
                        // ImageOrigin is held in world units.
                        dp.ImageOrigin = dp.ConvertToWcs(pt);

                        // ｲﾒｰｼﾞのｻｲｽﾞ
                        dp.ImageSize = new Size((int)(c * m_Esc.PlanInitialSizePx[tabIndex].Width), (int)(c * m_Esc.PlanInitialSizePx[tabIndex].Height));
                    }
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Places the image by mapping two image points onto two clicked panel points.
        /// </summary>
        private void dp_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Once an image is placed, clicks are ignored until mnuDeleteImage_Click sets
                // ImageData back to null.
                if (dp.ImageData != null)
                    return;

                int index = tab.SelectedIndex;
                // This runs only when an image is loaded and its two reference points differ.
                if (m_Image != null && !m_ImagePoint1.Equals(m_ImagePoint2))
                {
                    // The first click fills m_ImageBase1 and the second fills m_ImageBase2; a
                    // click at exactly (0,0) counts as Empty and is not recorded.
                    if (m_ImageBase1 == Point.Empty)
                        m_ImageBase1 = new Point(e.X, e.Y);
                    else if (m_ImageBase2 == Point.Empty)
                        m_ImageBase2 = new Point(e.X, e.Y);

                    if (m_ImageBase1 != Point.Empty && m_ImageBase2 != Point.Empty)
                    {
                        // The scale is the panel X distance divided by the image X distance; the
                        // same factor is used for Y. Example: base X 100 and 500, image X 50 and
                        // 250 give ratioX 400/200 = 2 and offsetX = 100 − 2·50 = 0.
                        float ratioX = ((float)(m_ImageBase2.X - m_ImageBase1.X)) / ((float)(m_ImagePoint2.X - m_ImagePoint1.X));
                        float offsetX = m_ImageBase1.X - ratioX * m_ImagePoint1.X;

                        float offsetY = m_ImageBase2.Y - ratioX * m_ImagePoint2.Y;

                        // The size also multiplies by the tab's m_ImageRatio. A 1000-pixel-wide
                        // image with ratioX 2 and ratio 1 gives width 2000.
                        float width = ratioX * m_ImageRatio[index] * m_Image.Width;
                        float height = ratioX * m_ImageRatio[index] * m_Image.Height;

                        dp.ImageData = m_Image;
                        dp.ImageOrigin = dp.ConvertToWcs(new Point((int)offsetX, (int)offsetY));
                        dp.ImageSize = new Size((int)width, (int)height);
                        dp.ImageDensity = 1F;

                        // Save用
                        m_Esc.PlanImageSize[index] = dp.ImageSize;
                        m_Esc.PlanImageOrigin[index] = dp.ImageOrigin;
                        m_Esc.PlanImageDensity[index] = dp.ImageDensity;

                        m_Esc.PlanInitialDpRatio[index] = dp.Ratio;
                        m_Esc.PlanInitialDpSize[index] = dp.Size;
                        m_Esc.PlanInitialOrigin[index] = dp.ImageOrigin;

                        m_Esc.PlanInitialOriginPx[index] = new Point((int)offsetX, (int)offsetY);
                        m_Esc.PlanInitialSizePx[index] = dp.ImageSize;

                        dp.Refresh();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }

        private void dp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Status bar item 1 shows the cursor's world coordinates as dp formats them.
            sts.Items[1].Text = dp.GetWcsPointString(new System.Drawing.Point(e.X, e.Y));
        }

        private void dp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Right release cancels any area zoom, drops collected points and erases the rubber
            // band.
            if (e.Button == MouseButtons.Right)
            {
                dp.AreaZoom = false;
                dp.ClearPointBuffer();
                dp.RectRubberBand.Erase();
            }
            else if (e.Button == MouseButtons.Left)
            {
                // After a left release in either multi-select mode, a clone of dp.Strings is
                // pushed as an undo entry.
                if (dp.Mode == ModeEnum.MultiSelect1 || dp.Mode == ModeEnum.MultiSelect2)
                {
                    UndoRedo urd = new UndoRedo(dp.Name, dp.Strings.Clone());
                    m_Urm.PushUndo(urd);
                }
            }
        }

        /// <summary>
        /// 経路指定で指定された通り芯が選択された
        /// </summary>
        private void dp_BaseLineSelected(object sender, ObjectSelectedEventArgs e)
        {
            // Both dialogs start as null, so finally disposes only the ones this call created.
            frmBaseLine frm = null;
            frmDistance frmDistance = null;

            try
            {
                // An out-of-range e.Index throws here and is reported by the catch.
                LineObject blw = dp.BaseLines[e.Index];

                switch (dp.Mode)
                {
                    case ModeEnum.Text:
                        // Text mode renames a line only in baseline selection mode, and only when
                        // the line is on the BaseLine layer; other lines are ignored.
                        if (m_Mode == SelectedModeEnum.BaseLine && blw.Layer == LayerEnum.BaseLine.ToString())
                        {
                            frm = new frmBaseLine();
                            frm.Text = Application.ProductName + ":通り芯設定";
                            frm.Prompt = "通り芯名称を設定して下さい。";
                            frm.BaseLine = blw;
                            frm.ShowDialog();
                            if (!frm.Cancel)
                            {
                                // Undo情報を記録する
                                UndoRedo urd = new UndoRedo(dp.Name, dp.BaseLines.Clone());
                                m_Urm.PushUndo(urd);
                                // The edited line replaces the original only after the snapshot is
                                // pushed, so undo restores the old name.
                                dp.BaseLines[e.Index] = frm.BaseLine;

                                // スタック数を制御する
                                if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                                    m_Urm.ClearRedoStack();
                            }
                        }

                        break;
                    case ModeEnum.Move:
                        frmDistance = new frmDistance();
                        frmDistance.Text = Application.ProductName + ":移動";
                        frmDistance.Prompt = "移動距離を入力して下さい。";
                        frmDistance.ShowBaseLineName = false;
                        // A horizontal line can move only in Y and a vertical line only in X. The
                        // editable field is prefilled with the last distance used, kept in m_PrevX
                        // and m_PrevY.
                        if (blw.IsHorizontal)
                        {
                            frmDistance.XEnabled = false;
                            frmDistance.Y = m_PrevY;
                        }
                        else
                        {
                            frmDistance.YEnabled = false;
                            frmDistance.X = m_PrevX;
                        }
                        frmDistance.ShowDialog();
                        if (!frmDistance.Cancel)
                        {
                            float x = frmDistance.X;
                            float y = frmDistance.Y;
                            // A zero move returns without an undo entry or any change. The finally
                            // block still disposes the dialogs and clears the selection.
                            if (x == 0 && y == 0)
                                return;

                            // Undo情報を記録する
                            UndoRedo urd = new UndoRedo(dp.Name, dp.BaseLines.Clone());
                            m_Urm.PushUndo(urd);

                            dp.BaseLines.Move(e.Index, x, y);

                            m_PrevX = x;
                            m_PrevY = y;

                            // スタック数を制御する
                            if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                                m_Urm.ClearRedoStack();
                        }
                        else
                        {
                            // 移動処理をキャンセルする
                            e.Cancel = true;
                        }
                        break;
                    case ModeEnum.Copy:
                        frmDistance = new frmDistance();
                        frmDistance.Text = Application.ProductName + ":複写";

                        // In baseline mode the copy dialog also asks for the new line's name,
                        // prefilled with the source line's name; in other modes no name is asked
                        // for.
                        if (m_Mode == SelectedModeEnum.BaseLine)
                        {
                            frmDistance.Prompt = "複写距離と通り芯名称を入力して下さい。";
                            frmDistance.ShowBaseLineName = true;
                            frmDistance.BaseLineName = blw.Name;
                        }
                        else
                        {
                            frmDistance.Prompt = "複写距離を入力して下さい。";
                            frmDistance.ShowBaseLineName = false;
                        }
                        if (blw.IsHorizontal)
                        {
                            frmDistance.XEnabled = false;
                            frmDistance.Y = m_PrevY;
                        }
                        else
                        {
                            frmDistance.YEnabled = false;
                            frmDistance.X = m_PrevX;
                        }
                        frmDistance.ShowDialog();
                        if (!frmDistance.Cancel)
                        {
                            float x = frmDistance.X;
                            float y = frmDistance.Y;
                            if (x == 0 && y == 0)
                                return;

                            // Undo情報を記録する
                            UndoRedo urd = new UndoRedo(dp.Name, dp.BaseLines.Clone());
                            m_Urm.PushUndo(urd);

                            // Same zero check and undo snapshot as the move case. BaseLineName is
                            // passed even when the name field was hidden.
                            dp.BaseLines.Copy(e.Index, x, y, frmDistance.BaseLineName);

                            // 副線設定処理　コピーした副線
                            LineObject blw1 = dp.BaseLines[(dp.BaseLines.Count - 1)];
                            // The last entry in BaseLines is treated as the new copy. In sub-line
                            // mode it is moved to the SubLine layer and drawn black.
                            if (m_Mode == SelectedModeEnum.SubLine)
                            {
                                //コピーした副線
                                blw1.Layer = LayerEnum.SubLine.ToString();
                                blw1.Color = Color.Black;
                            }

                            m_PrevX = x;
                            m_PrevY = y;

                            // スタック数を制御する
                            if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                                m_Urm.ClearRedoStack();
                        }
                        else
                        {
                            // 複写処理をキャンセルする
                            e.Cancel = true;
                        }
                        break;
                    // Erase needs no dialog; the snapshot is pushed and then the line at e.Index
                    // is removed.
                    case ModeEnum.Erase:
                        {
                            // Undo情報を記録する
                            UndoRedo urd = new UndoRedo(dp.Name, dp.BaseLines.Clone());
                            m_Urm.PushUndo(urd);

                            dp.BaseLines.Remove(e.Index);

                            // スタック数を制御する
                            if (m_Urm.AfterUndo || m_Urm.AfterRedo)
                                m_Urm.ClearRedoStack();
                        }

                        break;
                    // Any other mode leaves the lines unchanged, but finally still clears the
                    // selection and refreshes the layer status.
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
            finally
            {
                // This block runs after every case, including early returns and exceptions.
                if (frm != null)
                    frm.Dispose();
                if (frmDistance != null)
                    frmDistance.Dispose();

                //モードが解除されないようにする
                dp.ClearSelectedObject();
                // Refreshes the layer status after the selection is cleared, whatever the mode
                // did.
                SetLayerStatus();
            }
        }
        #endregion
    }
}
