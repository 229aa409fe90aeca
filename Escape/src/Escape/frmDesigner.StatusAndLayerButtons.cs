/*
 * Wires the main designer form's controls to the drawing panel dp and to the shared mode fields.
 * Hovering over a control puts a hint in the status label, and the mouse wheel steps the zoom.
 * Changing the floor tab reloads that floor's background image and layers. The layer radio buttons
 * set m_Mode and then pick a command through the Add/Edit/Copy button handlers; for roof, ceiling,
 * floor and earth, a shape menu then sets dp.Mode. Each layer's visibility checkbox and its menu
 * item are kept in step, and SetLayerStatus applies the result.
 */
using SYRALIO;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Escape
{
    /// <summary>
    /// メインフォームです。
    /// </summary>
    public partial class frmDesigner : Form
    {
        #region " 表示・イベントハンドラ "

        #region " ステータスバー, ツールチップの表示 "

        /// <summary>
        /// コントロール上にポインタが移動したときに発生します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        private void Control_MouseEnter(object sender, System.EventArgs e)
        {

            // The sender may be a Control or a ToolStripItem. Control is tried first, and the Name
            // of whichever one it is picks the hint text below.
            string sName = string.Empty;
            Control control = sender as Control;
            ToolStripItem item = sender as ToolStripItem;
            if (control != null) sName = control.Name;
            else sName = item.Name;

            // The match is on the exact Name string, so renaming a control in the designer
            // silently drops its hint to the default case. Most cases pair a menu item with its
            // toolbar button, checkbox or link, so both show the same text.
            switch (sName)
            {
                #region " メニューコントロールの詳細 "

                #region " ファイルメニュー "
                // Each mnuXxx / tbtXxx pair shares one hint, so the menu and the toolbar describe
                // a command identically.
                case "mnuNew": //新規作成
                case "tbtNew":
                    this.slExplain.Text = "ｶﾚﾝﾄﾃﾞｰﾀをｸﾘｱして新規ﾌﾟﾗﾝを作成します。";
                    break;
                case "mnuOpen": //ファイルを開く
                case "tbtOpen":
                    this.slExplain.Text = "既存のﾌﾟﾗﾝを開きます。";
                    break;
                case "mnuSave": //名前を付けて保存
                case "tbtSave":
                    this.slExplain.Text = "ﾌﾟﾗﾝに名前を付けて保存します。";
                    break;
                case "mnuOverWrite": //上書き保存
                case "tbtOverWrite":
                    this.slExplain.Text = "ﾌﾟﾗﾝを上書きします。";
                    break;
                case "mnuPrint": //印刷
                case "tbtPrint":
                    this.slExplain.Text = "平面図の印刷ﾒﾆｭｰを表示します。";
                    break;
                case "mnuInfo": //物件情報
                case "tbtInfo":
                    this.slExplain.Text = "物件情報を入力します。";
                    break;
                case "mnuGenerateBaseLines": //通り芯の自動生成
                case "tbtGenerateBaseLines":
                    this.slExplain.Text = "等ﾋﾟｯﾁの通り芯を自動生成します。";
                    break;
                // mnuImage gets only a short title, like the other menu entries that open a
                // submenu (mnuMasterTable, mnuMtDirectionCoef, mnuSelectArea, mnuSelectMulti).
                case "mnuImage": //イメージデータ
                    this.slExplain.Text = "ｲﾒｰｼﾞﾃﾞｰﾀ";
                    break;
                case "mnuInsertImage": //イメージデータの挿入
                    this.slExplain.Text = "ｲﾒｰｼﾞﾃﾞｰﾀ(*.Jpg, *.bmp)を挿入します。";
                    break;
                case "mnuAdjustImage": //イメージデータの濃度調整
                    this.slExplain.Text = "ｲﾒｰｼﾞﾃﾞｰﾀの濃度を調整します。";
                    break;
                case "mnuDelateImage": //イメージデータの削除
                    this.slExplain.Text = "ｲﾒｰｼﾞﾃﾞｰﾀを削除します。";
                    break;
                case "mnuSkinList": //外皮ﾘｽﾄの生成
                    this.slExplain.Text = "外皮ﾘｽﾄを作成します。";
                    break;
                case "mnuFixtureList": //建具ﾘｽﾄの生成
                    this.slExplain.Text = "建具ﾘｽﾄを作成します。";
                    break;
                case "mnuLicenseKey": //ライセンスキー
                    this.slExplain.Text = "ﾗｲｾﾝｽｷｰﾒﾆｭｰを表示します。";
                    break;
                case "mnuConfig": //初期設定
                    this.slExplain.Text = "初期設定を行います。";
                    break;
                case "mnuMasterTable": //マスタテーブル
                    this.slExplain.Text = "ﾏｽﾀｰﾃｰﾌﾞﾙ";
                    break;
                case "mnuMtInsulationGrade": //UA・ηAC テーブル
                    this.slExplain.Text = "等級，地域ごとのUA，ηACの基準値を表示します。";
                    break;
                case "mnuMtSurfaceHeatResistor": //表面熱伝達抵抗テーブル
                    this.slExplain.Text = "部位ごとの表面熱伝達抵抗を表示します。";
                    break;
                case "mnuMtHeatConductivity": //熱伝導率テーブル
                    this.slExplain.Text = "…建材の熱伝導率を表示します。 ";
                    break;
                case "mnuMtAreaRatio": //面積比率テーブル
                    this.slExplain.Text = "…簡略計算法で使用する工法ごとの面積比率を表示します。";
                    break;
                case "mnuMtDirectionCoef": //方位係数テーブル
                    this.slExplain.Text = "方位係数";
                    break;
                case "mnuMtDirectionCoefC": //冷房期　方位係数テーブル
                    this.slExplain.Text = "冷房期の方位係数を表示します。";
                    break;
                case "mnuMtDirectionCoefH": //暖房期　方位係数テーブル
                    this.slExplain.Text = "暖房期の方位係数を表示します。";
                    break;
                case "mnuMtSkin": //外皮工法・仕様・部材
                    this.slExplain.Text = "外皮ﾏｽﾀｰを編集します。";
                    break;
                case "mnuMtFixture": //建具工法・仕様・部材
                    this.slExplain.Text = "建具ﾏｽﾀｰを編集します。";
                    break;
                case "mnuImportFixture": //サッシ建窓データ
                    this.slExplain.Text = "ｻｯｼ協会の建具ﾃﾞｰﾀ(Excelﾃﾞｰﾀ)をｲﾝﾎﾟｰﾄします。";
                    break;
                // All three recent-file entries share one hint. Any further entry with a new name
                // would fall through to the default case and clear the bar.
                case "mnuRecentFile0":
                case "mnuRecentFile1":
                case "mnuRecentFile2":
                    this.slExplain.Text = "最近使用したﾌｧｲﾙを開きます。";
                    break;
                case "mnuQuit":
                    this.slExplain.Text = "ｱﾌﾟﾘｹｰｼｮﾝを終了します。";
                    break;
                #endregion

                #region " 表示メニュー "
                // The show-all and hide-all links on the layer panel share text with the menu
                // commands of the same effect.
                case "mnuShowAll":
                case "lnkCheckOn":
                    this.slExplain.Text = "全ﾚｲﾔのｵﾌﾞｼﾞｪｸﾄを表示します。";
                    break;
                case "mnuHideAll":
                case "lnkCheckOff":
                    this.slExplain.Text = "全ﾚｲﾔのｵﾌﾞｼﾞｪｸﾄを非表示にします。";
                    break;
                // Each chkXxx checkbox is paired with its mnuShowXxx item. This is the same
                // pairing that LayerStatus_Changed keeps in sync, so adding a layer means adding
                // it in both places.
                case "mnuShowBaseLine":
                case "chkBaseLine":
                    this.slExplain.Text = "通り芯ﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowSubLine":
                case "chkSubLine":
                    this.slExplain.Text = "補助線ﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowOutline":
                case "chkOutline":
                    this.slExplain.Text = "外壁線ﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowRoofSubLine":
                case "chkRoofSubLine":
                    this.slExplain.Text = "屋根補助線ﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowRoof":
                case "chkRoof":
                    this.slExplain.Text = "屋根ﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowCeiling":
                case "chkCeiling":
                    this.slExplain.Text = "天井ﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowFloor":
                case "chkFloor":
                    this.slExplain.Text = "床ﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowEarth":
                case "chkEarth":
                    this.slExplain.Text = "土間床ﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowFootingWall":
                case "chkFootingWall":
                    this.slExplain.Text = "基礎壁ﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowStairwell":
                case "chkStairwell":
                    this.slExplain.Text = "吹抜ﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowWall":
                case "chkWall":
                    this.slExplain.Text = "壁ﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowColumn":
                case "chkColumn":
                    this.slExplain.Text = "柱ﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowText":
                case "chkText":
                    this.slExplain.Text = "ﾃｷｽﾄﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowImageData":
                case "chkImageData":
                    this.slExplain.Text = "ｲﾒｰｼﾞﾃﾞｰﾀﾚｲﾔの表示・非表示を切り替えます。";
                    break;
                case "mnuShowUpper":
                case "chkUpper":
                    this.slExplain.Text = "上階壁の表示・非表示を切り替えます。";
                    break;
                case "mnuShowLower":
                case "chkLower":
                    this.slExplain.Text = "下階壁の表示・非表示を切り替えます。";
                    break;
                #endregion

                #region " 編集メニュー "
                // The area-select and multi-select groups each have a title entry followed by
                // move, copy and delete entries.
                case "mnuSelectArea":
                    this.slExplain.Text = "ｴﾘｱ選択";
                    break;
                case "mnuAreaMove":
                    this.slExplain.Text = "ｴﾘｱ選択によるｵﾌﾞｼﾞｪｸﾄの移動を行います。";
                    break;
                case "mnuAreaCopy":
                    this.slExplain.Text = "ｴﾘｱ選択によるｵﾌﾞｼﾞｪｸﾄの複写を行います。";
                    break;
                case "mnuAreaDelete":
                    this.slExplain.Text = "ｴﾘｱ選択によるｵﾌﾞｼﾞｪｸﾄの削除を行います。";
                    break;
                case "mnuSelectMulti":
                    this.slExplain.Text = "複数選択";
                    break;
                case "mnuMultiMove":
                    this.slExplain.Text = "複数選択によるｵﾌﾞｼﾞｪｸﾄの移動を行います。";
                    break;
                case "mnuMultiCopy":
                    this.slExplain.Text = "複数選択によるｵﾌﾞｼﾞｪｸﾄの複写を行います。";
                    break;
                case "mnuMultiDelete":
                    this.slExplain.Text = "複数選択によるｵﾌﾞｼﾞｪｸﾄの削除を行います。";
                    break;
                case "mnuAllMove":
                    this.slExplain.Text = "ｵﾌﾞｼﾞｪｸﾄのｽﾄﾚｯﾁを行います。";
                    break;
                case "mnuStretch":
                    this.slExplain.Text = "ｵﾌﾞｼﾞｪｸﾄのｽﾄﾚｯﾁを行います。";
                    break;
                // Undo and Redo appear both in the menu and on the toolbar, so both names map to
                // one hint.
                case "mnuUndo":
                case "tbtUndo":
                    this.slExplain.Text = "操作を元に戻します(Undo)。";
                    break;
                case "mnuRedo":
                case "tbtRedo":
                    this.slExplain.Text = "元に戻した操作をやり直します(Redo)。";
                    break;
                #endregion

                #region " ツールメニュー "
                // These are the tool commands. Only mnuOuterTable has no toolbar twin.
                case "mnuElevation":
                case "tbtElevation":
                    this.slExplain.Text = "各方向の立面を編集します。";
                    break;
                case "mnuExcel":
                case "tbtExcel":
                    this.slExplain.Text = "ﾃﾞｰﾀを転記したExcelﾌｧｲﾙを生成します。";
                    break;
                case "mnuDxf":
                case "tbtDxf":
                    this.slExplain.Text = "平面図・立面図をDXF形式で出力します。";
                    break;
                case "mnuOuterTable":
                    this.slExplain.Text = "入力した外皮一覧と外皮性能適合可否結果を表示します。";
                    break;
                #endregion

                #region " ズームメニュー "
                // The measure and zoom dropdowns use the tdb prefix and their items use tmn. Each
                // is matched with the menu item of the same suffix.
                case "mnuMeasure":
                case "tdbMeasure":
                    this.slExplain.Text = "2点間距離, 2線間距離, 2線間角度, 面積を計測します。";
                    break;
                case "mnuDistanceFromPtoP":
                case "tmnDistanceFromPtoP":
                    this.slExplain.Text = "指定した2点間の距離(mm)を計測します。";
                    break;
                case "mnuDistanceFromLtoL":
                case "tmnDistanceFromLtoL":
                    this.slExplain.Text = "指定した2線間の距離(mm)を計測します。";
                    break;
                case "mnuAngle":
                case "tmnAngle":
                    this.slExplain.Text = "指定した2線間の角度(deg)を計測します。";
                    break;
                case "mnuArea":
                case "tmnArea":
                    this.slExplain.Text = "多角形の面積(m2)を計測します。";
                    break;
                case "mnuZoom":
                case "tdbZoom":
                    this.slExplain.Text = "画面表示を拡大・縮小します。";
                    break;
                case "mnuAreaZoom":
                case "tmnAreaZoom":
                    this.slExplain.Text = "指定したｴﾘｱを拡大します。";
                    break;
                case "mnuDisplayAll":
                case "tmnDisplayAll":
                    this.slExplain.Text = "全画面表示に戻ります。";
                    break;
                #endregion

                #region " ヘルプメニュー "
                // The help entries exist only in the menu, so each one has a single case.
                case "mnuManual":
                    this.slExplain.Text = "操作ﾏﾆｭｱﾙを表示します。";
                    break;
                case "mnuTutorialVideo":
                    this.slExplain.Text = "ﾁｭｰﾄﾘｱﾙﾋﾞﾃﾞｵを閲覧します(外部ｻｲﾄ)。";
                    break;
                case "mnuVersion":
                    this.slExplain.Text = "ｱﾌﾟﾘｹｰｼｮﾝのﾊﾞｰｼﾞｮﾝ情報を表示します。";
                    break;
                #endregion

                #endregion

                // "tab" is the floor tab control whose selection tab_SelectedIndexChanged handles.
                case "tab":
                    this.slExplain.Text = "階を切り替えます。";
                    break;

                #region " マウスモード "

                // These rdoXxx layer buttons are the same ones Mode_Changed and rdo_Click handle.
                // The hint only says which layer is chosen, not which command follows.
                case "rdoBaseLine":
                    this.slExplain.Text = "通り芯ﾚｲﾔを選択します。";
                    break;
                case "rdoSubLine":
                    this.slExplain.Text = "補助線ﾚｲﾔを選択します。";
                    break;
                case "rdoOutline":
                    this.slExplain.Text = "外壁線ﾚｲﾔを選択します。";
                    break;
                case "rdoRoofSubLine":
                    this.slExplain.Text = "屋根補助線ﾚｲﾔを選択します。";
                    break;
                case "rdoRoof":
                    this.slExplain.Text = "屋根ﾚｲﾔを選択します。";
                    break;
                case "rdoCeiling":
                    this.slExplain.Text = "天井ﾚｲﾔを選択します。";
                    break;
                case "rdoFloor":
                    this.slExplain.Text = "床ﾚｲﾔを選択します。";
                    break;
                case "rdoEarth":
                    this.slExplain.Text = "土間床ﾚｲﾔを選択します。";
                    break;
                case "rdoFootingWall":
                    this.slExplain.Text = "基礎壁ﾚｲﾔを選択します。";
                    break;
                case "rdoWall":
                    this.slExplain.Text = "壁ﾚｲﾔを選択します。";
                    break;
                case "rdoColumn":
                    this.slExplain.Text = "柱ﾚｲﾔを選択します。";
                    break;
                case "rdoText":
                    this.slExplain.Text = "ﾃｷｽﾄﾚｲﾔを選択します。";
                    break;

                #endregion

                #region " 作図モードが有効 "

                // The command buttons act on whichever layer is currently selected, hence the
                // shared wording.
                case "btnAdd":
                    this.slExplain.Text = "選択されているﾚｲﾔのｵﾌﾞｼﾞｪｸﾄを追加します。";
                    break;
                case "btnEdit":
                    this.slExplain.Text = "選択されているﾚｲﾔのｵﾌﾞｼﾞｪｸﾄを編集します。";
                    break;
                case "btnMove":
                    this.slExplain.Text = "選択されているﾚｲﾔのｵﾌﾞｼﾞｪｸﾄを移動します。";
                    break;
                case "btnCopy":
                    this.slExplain.Text = "選択されているﾚｲﾔのｵﾌﾞｼﾞｪｸﾄを複写します。";
                    break;
                case "btnDelete":
                    this.slExplain.Text = "選択されているﾚｲﾔのｵﾌﾞｼﾞｪｸﾄを削除します。";
                    break;
                #endregion

                // Clearing on an unknown name keeps a hint from the previously hovered control
                // from lingering.
                default:
                    this.slExplain.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// コントロール上からポインタが移動したときに発生します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        private void Control_MouseLeave(object sender, System.EventArgs e)
        {
            // Clearing on leave means a hint shows only while the pointer is over a control.
            this.slExplain.Text = string.Empty;
        }

        #endregion

        #region " ズーム "
        /// <summary>
        /// マウスホイールが回転したときに発生します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している MouseEventArgs。</param>
        private void frmDesigner_MouseWheel(object sender, MouseEventArgs e)
        {
            // The new ratio starts from the stored m_ZoomRatio and moves by exactly one factor of
            // m_ZoomUnit per event, whatever the size of e.Delta. For example, with a unit of 2
            // and a ratio of 1, one notch in gives 2 and one notch out gives 0.5.
            float f = m_ZoomRatio;
            // The screen cursor position is converted into dp's own client coordinates, because
            // the event's e.X/e.Y are relative to the form rather than to dp.
            Point pt = dp.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
            // Only the sign of Delta matters: negative zooms out, and zero or positive zooms in.
            if (e.Delta < 0) //縮小
            {
                f *= (1F / m_ZoomUnit);
            }
            else //拡大
            {
                f *= m_ZoomUnit;
            }
            // Ratios within 0.1 of 1 snap to exactly 1, so drift from repeated multiplying does
            // not leave the view slightly off scale. For example, 1.05 becomes 1.
            if (Math.Abs(f - 1) < 0.1) f = 1;
            // Clamping keeps the ratio between 0.1 and 20. With a unit of 2, going from 16 in
            // gives 32, which clamps to 20; going back out from 20 then gives 10, not 16.
            if (f < 0.1) f = 0.1F;
            else if (f > 20) f = 20.0F;

            // m_ZoomRatio is stored only after dp.Zoom returns. If Zoom throws, the field keeps
            // the old ratio. The unit and the fixed factor are passed through unchanged.
            dp.Zoom(pt, f, m_ZoomUnit, 0.833F);
            m_ZoomRatio = f;
            // Refresh forces an immediate repaint at the new scale.
            dp.Refresh();
            return;
        }

        #endregion

        #region " レイヤ選択ラジオボタン "

        /// <summary>
        /// タブページが選択された時に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        private void tab_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The tab index is used directly as the floor index into every m_Esc.PlanImage*
                // array. Each array needs an entry for every tab, or the indexing throws and the
                // catch below reports it.
                int nIndex = this.tab.SelectedIndex;

                //フォームの背景画像を更新する
                m_Image = Esc.GetImageFromFile(m_Esc.PlanImageFile[nIndex]);
                // The loaded image is kept in m_Image and also handed to dp, together with that
                // floor's origin, size and density, so dp draws the new floor's background.
                this.dp.ImageData = m_Image;
                this.dp.ImageOrigin = m_Esc.PlanImageOrigin[nIndex];
                this.dp.ImageSize = m_Esc.PlanImageSize[nIndex];
                this.dp.ImageDensity = m_Esc.PlanImageDensity[nIndex];
                // Unless the image origin has been changed, the dp resize handler is run directly,
                // as if dp had been resized. The image properties set above must come first.
                if (!m_ImageOriginChanged) dp_Resize(this, EventArgs.Empty);

                //レイヤを設定する
                SetLayer();

                //レイヤ表示設定
                SetLayerStatus();
            }
            catch (Exception ex)
            {
                // On any failure the message is shown and the tab stays switched. Any image
                // properties already assigned above stay as they were set.
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// ラジオボタンの選択状態が変更になるたびに発生します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        private void Mode_Changed(object sender, EventArgs e)
        {
            try
            {
                // CheckedChanged fires on both the button losing its check and the one gaining it.
                // Returning when unchecked makes the rest run once, for the newly chosen button.
                RadioButton rdo = (RadioButton)sender;
                if (!rdo.Checked) return;
                // All layer buttons go back to the default font first, then the chosen one is made
                // bold and blue, so only one button looks selected.
                SetDefaultLayerButtonFont();
                // Open child forms are closed before the mode changes.
                CloseForms(null); //フォームを閉じる

                //選択したマウスモードによって、表示を変更する
                var fnt = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
                rdo.Font = fnt;
                rdo.ForeColor = Color.Blue;

                // The layer decides the command. Base line and sub line force Copy, outline forces
                // Add, footing wall, wall and column stay in Add if already in Add and otherwise
                // go to Edit, and text forces Edit. Names with no case here, such as the roof,
                // ceiling, floor and earth buttons, leave m_Mode untouched; rdo_Click handles
                // those.
                switch (rdo.Name)
                {
                    #region " 通り芯 "
                    case "rdoBaseLine": // 通り芯の作図

                        // m_Mode is set before the button handler runs, so that handler already
                        // sees the new layer.
                        m_Mode = SelectedModeEnum.BaseLine;
                        //通り芯はコピー以外の機能は利用できない
                        btnCopy_Click(btnCopy, EventArgs.Empty);

                        break;
                    #endregion

                    #region " 補助線 "
                    case "rdoSubLine": // 補助線の作図

                        m_Mode = SelectedModeEnum.SubLine;
                        //補助線はコピー以外の機能は利用できない
                        btnCopy_Click(btnCopy, EventArgs.Empty);

                        break;
                    #endregion

                    #region " 外壁線 "
                    case "rdoOutline": // 外壁の作図

                        m_Mode = SelectedModeEnum.Outline;
                        //外壁線は追加以外の機能は利用できない
                        btnAdd_Click(btnAdd, EventArgs.Empty);

                        break;
                    #endregion

                    #region " 基礎壁 "
                    case "rdoFootingWall": // 基礎壁の作図

                        m_Mode = SelectedModeEnum.FootingWall;
                        // Example: if Add is the current command on the wall layer, choosing
                        // column stays in Add. If Move or Copy is current, it switches to Edit.
                        if (m_Command == SelectedCommandEnum.Add) btnAdd_Click(btnAdd, EventArgs.Empty);
                        else btnEdit_Click(btnEdit, EventArgs.Empty);
                        break;
                    #endregion

                    #region " 壁 "
                    case "rdoWall": // 壁の作図

                        m_Mode = SelectedModeEnum.Wall;
                        if (m_Command == SelectedCommandEnum.Add) btnAdd_Click(btnAdd, EventArgs.Empty);
                        else btnEdit_Click(btnEdit, EventArgs.Empty);
                        break;
                    #endregion

                    #region " 柱 "
                    case "rdoColumn": // 柱の作図

                        m_Mode = SelectedModeEnum.Column;
                        if (m_Command == SelectedCommandEnum.Add) btnAdd_Click(btnAdd, EventArgs.Empty);
                        else btnEdit_Click(btnEdit, EventArgs.Empty);
                        break;
                    #endregion

                    #region " テキスト "
                    // Text supports only editing, whatever command was active.
                    case "rdoText": // テキストの編集

                        m_Mode = SelectedModeEnum.Text;
                        btnEdit_Click(btnEdit, EventArgs.Empty);
                        break;
                        #endregion
                }

                // SetCommandStatus runs after the switch, so the command buttons reflect the mode
                // and command just set.
                SetCommandStatus();
            }
            catch (Exception ex)
            {
                // Errors from the handlers above are shown as a warning. Whatever mode was set
                // before the error remains.
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 図形の追加を選択した場合に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        private void rdo_Click(object sender, EventArgs e)
        {
            try
            {
                // This runs on Click, so the Checked test skips clicks that leave the button
                // unchecked.
                RadioButton rdo = (RadioButton)sender;
                if (!rdo.Checked) return;
                // The chosen button is highlighted the same way as in Mode_Changed.
                SetDefaultLayerButtonFont();
                CloseForms(null); //フォームを閉じる

                //選択したマウスモードによって、表示を変更する
                var fnt = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
                rdo.Font = fnt;
                rdo.ForeColor = Color.Blue;

                //編集中でない場合は「置く」モードに切り替える
                if (m_Command == SelectedCommandEnum.Neutral)
                {
                    // The rdo button is passed as the sender. This call runs before the switch
                    // below, so m_Mode still holds the previous layer's value while it executes.
                    btnEdit_Click(rdo, EventArgs.Empty);
                }

                // Each of the four surface layers sets m_Mode and opens the shape menu at the
                // button's right edge (offset of Width, 0 in the button's coordinates). The
                // drawing mode is set later by ctmRectangle_Click or ctmPolygon_Click.
                switch (rdo.Name)
                {
                    #region " 屋根 "
                    case "rdoRoof": // 屋根の作図

                        m_Mode = SelectedModeEnum.Roof;
                        ctmShape.Show(rdoRoof, new Point(rdoRoof.Width, 0));

                        break;
                    #endregion

                    #region " 天井 "
                    case "rdoCeiling": // 天井の作図

                        m_Mode = SelectedModeEnum.Ceiling;
                        ctmShape.Show(rdoCeiling, new Point(rdoCeiling.Width, 0));

                        break;
                    #endregion

                    #region " 床 "
                    case "rdoFloor": // 床の作図

                        m_Mode = SelectedModeEnum.Floor;
                        ctmShape.Show(rdoFloor, new Point(rdoFloor.Width, 0));

                        break;
                    #endregion

                    #region " 土間床 "
                    case "rdoEarth": // 土間床の作図

                        m_Mode = SelectedModeEnum.Earth;
                        ctmShape.Show(rdoEarth, new Point(rdoEarth.Width, 0));

                        break;
                        #endregion
                }

                //ﾚｲﾔは選んだﾎﾞﾀﾝに合わせ、作図は形を選ぶまで止める（ﾒﾆｭｰを選ばずに閉じても前のﾎﾞﾀﾝで描かない）
                SetLayer();
                dp.Mode = ModeEnum.None;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region " 屋根補助線選択メニュー "

        /// <summary>
        /// 屋根補助線をクリックすると、メニューを表示します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        private void rdoRoofSubLine_Click(object sender, EventArgs e)
        {
            // Only the menu is opened here. The menu items below choose the sub-line kind and set
            // m_Mode.
            ctmRoofSubLine.Show(rdoRoofSubLine, new Point(rdoRoofSubLine.Width, 0));
        }

        /// <summary>
        /// 軒の屋根補助線を作図する場合に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        private void ctmEaveSubLine_Click(object sender, EventArgs e)
        {
            // Tab index 0 is floor 1. For example, the second tab (index 1) gives floor 2, which
            // is allowed.
            int nFloor = tab.SelectedIndex + 1;
            if (nFloor == 1)
            {
                MessageBox.Show("屋根補助線は1階に配置できません。");
                // Setting dp to None stops any drawing mode from continuing on floor 1 after the
                // refusal.
                dp.Mode = ModeEnum.None;
                return;
            }

            SetDefaultLayerButtonFont();
            var fnt = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
            rdoRoofSubLine.Font = fnt;
            // Unlike the other layer buttons, which turn blue, the roof sub-line button is made
            // bold but stays black.
            rdoRoofSubLine.ForeColor = Color.Black;
            // m_Mode must be set before btnAdd_Click so the Add command applies to eave sub-lines.
            m_Mode = SelectedModeEnum.EaveSubLine;

            // The Add handler is called with btnEdit as the sender, and SetCommandStatus then
            // updates the buttons for the new mode.
            btnAdd_Click(btnEdit, EventArgs.Empty);
            SetCommandStatus();

        }

        /// <summary>
        /// 角度補助線を作図する場合に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        private void ctmAngleSubLine_Click(object sender, EventArgs e)
        {
            // This handler matches the eave and ridge handlers except for the m_Mode value. A
            // change to the floor check or highlighting belongs in all three.
            int nFloor = tab.SelectedIndex + 1;
            if (nFloor == 1)
            {
                MessageBox.Show("屋根補助線は1階に配置できません。");
                dp.Mode = ModeEnum.None;
                return;
            }

            SetDefaultLayerButtonFont();
            var fnt = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
            rdoRoofSubLine.Font = fnt;
            rdoRoofSubLine.ForeColor = Color.Black;
            // Angle sub-lines are drawn through the same Add path as the other sub-line kinds.
            m_Mode = SelectedModeEnum.AngleSubLine;

            btnAdd_Click(btnEdit, EventArgs.Empty);
            SetCommandStatus();
        }

        /// <summary>
        /// 棟の屋根補助線を作図する場合に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        private void ctmRidgeSubLine_Click(object sender, EventArgs e)
        {
            // Same floor-1 refusal as the eave and angle handlers.
            int nFloor = tab.SelectedIndex + 1;
            if (nFloor == 1)
            {
                MessageBox.Show("屋根補助線は1階に配置できません。");
                dp.Mode = ModeEnum.None;
                return;
            }

            SetDefaultLayerButtonFont();
            var fnt = new Font("ＭＳ ゴシック", 9, FontStyle.Bold);
            rdoRoofSubLine.Font = fnt;
            rdoRoofSubLine.ForeColor = Color.Black;
            // m_Mode is set before the Add handler for the same reason as in the eave handler.
            m_Mode = SelectedModeEnum.RidgeSubLine;

            btnAdd_Click(btnEdit, EventArgs.Empty);
            SetCommandStatus();

        }

        #endregion

        #region " 図形の選択・「四角形」 "

        /// <summary>
        /// 「四角形」を選択した場合に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        private void ctmRectangle_Click(object sender, EventArgs e)
        {
            // SetLayer runs first, so the layer matches the m_Mode set in rdo_Click before dp gets
            // its mode.
            SetLayer();
            // Add draws a new rectangle, on a layer this floor has. Any other command edits an
            // existing shape.
            if (m_Command == SelectedCommandEnum.Add && btnAdd.Enabled) //追加
            {
                dp.Mode = ModeEnum.Rectangle;
            }
            else
            {
                dp.Mode = ModeEnum.EditRectangle;
            }
            // Both shape menus put dp in EditRectangle when not adding, so this flag is what
            // records whether a rectangle or a polygon was chosen.
            m_RectangleMode = true;
        }

        #endregion

        #region " 図形の選択・「多角形」 "

        /// <summary>
        /// 「多角形」を選択した場合に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        private void ctmPolygon_Click(object sender, EventArgs e)
        {
            // As in the rectangle handler, SetLayer runs before dp.Mode is chosen.
            SetLayer();
            if (m_Command == SelectedCommandEnum.Add && btnAdd.Enabled) //追加
            {
                // A polygon is drawn only under Add, on a layer this floor has. Under any other
                // command dp gets EditRectangle, the same mode the rectangle menu uses.
                dp.Mode = ModeEnum.Polygon;
            }
            else
            {
                dp.Mode = ModeEnum.EditRectangle;
            }
            // False marks the polygon choice, as opposed to true for the rectangle menu.
            m_RectangleMode = false;
        }

        #endregion

        #region " ヘッダーの表示・非表示・チェックボックス "

        /// <summary>
        /// チェックボックスまたはメニューのオン・オフが切り替えられて発生します。
        /// </summary>
        /// <param name="sender">イベントの発生源。</param>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        private void LayerStatus_Changed(object sender, EventArgs e)
        {
            try
            {
                // While the flag is set, the handler returns before syncing anything or calling
                // SetLayerStatus.
                if (m_AvoidLayerStatusChanged) return;
                // The sender is either a layer checkbox or a show-layer menu item, so each cast is
                // tried and the one that is not null picks a branch.
                CheckBox chk = sender as CheckBox;
                ToolStripMenuItem tsmnu = sender as ToolStripMenuItem;

                //チェックボックスの変更によって、ヘッダーの表示状態を変更する
                if (chk != null)
                {
                    // The checkbox has already toggled itself, so its new state is only copied to
                    // the matching menu item.
                    if (chk == chkBaseLine) mnuShowBaseLine.Checked = chkBaseLine.Checked;
                    else if (chk == chkSubLine) mnuShowSubLine.Checked = chkSubLine.Checked;
                    else if (chk == chkOutline) mnuShowOutline.Checked = chkOutline.Checked;
                    else if (chk == chkRoofSubLine) mnuShowRoofSubLine.Checked = chkRoofSubLine.Checked;
                    else if (chk == chkRoof) mnuShowRoof.Checked = chkRoof.Checked;
                    else if (chk == chkCeiling) mnuShowCeiling.Checked = chkCeiling.Checked;
                    else if (chk == chkFloor) mnuShowFloor.Checked = chkFloor.Checked;
                    else if (chk == chkEarth) mnuShowEarth.Checked = chkEarth.Checked;
                    else if (chk == chkFootingWall) mnuShowFootingWall.Checked = chkFootingWall.Checked;
                    else if (chk == chkWall) mnuShowWall.Checked = chkWall.Checked;
                    else if (chk == chkColumn) mnuShowColumn.Checked = chkColumn.Checked;
                    else if (chk == chkText) mnuShowText.Checked = chkText.Checked;
                    else if (chk == chkImageData) mnuShowImageData.Checked = chkImageData.Checked;
                    else if (chk == chkLower) mnuShowLower.Checked = chkLower.Checked;
                    else if (chk == chkUpper) mnuShowUpper.Checked = chkUpper.Checked;
                }
                //ヘッダーの変更によって、表示状態を変更する
                else if (tsmnu != null)
                {
                    //メニューのチェックを反転させる
                    tsmnu.Checked = !tsmnu.Checked;

                    // The menu item's check is flipped by hand above. If the item also toggled
                    // itself on click, the two flips would cancel out. The new state is then
                    // copied to the matching checkbox.
                    if (tsmnu == mnuShowBaseLine) chkBaseLine.Checked = mnuShowBaseLine.Checked;
                    else if (tsmnu == mnuShowSubLine) chkSubLine.Checked = mnuShowSubLine.Checked;
                    else if (tsmnu == mnuShowOutline) chkOutline.Checked = mnuShowOutline.Checked;
                    else if (tsmnu == mnuShowRoofSubLine) chkRoofSubLine.Checked = mnuShowRoofSubLine.Checked;
                    else if (tsmnu == mnuShowRoof) chkRoof.Checked = mnuShowRoof.Checked;
                    else if (tsmnu == mnuShowCeiling) chkCeiling.Checked = mnuShowCeiling.Checked;
                    else if (tsmnu == mnuShowFloor) chkFloor.Checked = mnuShowFloor.Checked;
                    else if (tsmnu == mnuShowEarth) chkEarth.Checked = mnuShowEarth.Checked;
                    else if (tsmnu == mnuShowFootingWall) chkFootingWall.Checked = mnuShowFootingWall.Checked;
                    else if (tsmnu == mnuShowWall) chkWall.Checked = mnuShowWall.Checked;
                    else if (tsmnu == mnuShowColumn) chkColumn.Checked = mnuShowColumn.Checked;
                    else if (tsmnu == mnuShowText) chkText.Checked = mnuShowText.Checked;
                    else if (tsmnu == mnuShowImageData) chkImageData.Checked = mnuShowImageData.Checked;
                    else if (tsmnu == mnuShowLower) chkLower.Checked = mnuShowLower.Checked;
                    else if (tsmnu == mnuShowUpper) chkUpper.Checked = mnuShowUpper.Checked;

                }

                //レイヤ表示設定
                SetLayerStatus();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        #endregion

        #endregion
    }
}
