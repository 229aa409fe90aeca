/*
 * Keeps the designer's layer and command controls in step with the selected layer button (m_Mode)
 * and floor tab, and decides which shapes in the drawing panel dp are visible. It also saves and
 * loads the project archive, keeps the recent-file menu, and draws helper shapes: an evenly spaced
 * grid, the dimension lines between grid lines, the labels on polygons, and copies of shapes on
 * other floors. SetLayer stores m_Layer and then calls SetCommandStatus, and SetCommandStatus
 * works the layer out again from m_Mode and the tab. SetLayerStatus rebuilds the dimensions before
 * it sets visibility, so new dimension lines are covered in the same pass. LoadData ends by
 * running the tab-change handler, which applies the current floor's settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SYRALIO;

namespace Escape
{
    /// <summary>
    /// 図面作成（ﾚｲﾔ・ｺﾏﾝﾄﾞの状態、ﾌｧｲﾙ、描画の補助）
    /// </summary>
    public partial class frmDesigner : Form
    {
        #region " ﾚｲﾔ・ｺﾏﾝﾄﾞの状態 "

        /// <summary>
        /// 選択しているﾚｲﾔﾎﾞﾀﾝ(m_Mode)と階ﾀﾌﾞから、作図するﾚｲﾔ(m_Layer)を決める。
        /// 新しく描く図形の既定のﾚｲﾔ・色・太さ・線種を設定し、選択できる図形を現在のﾚｲﾔに限る。
        /// その階にないﾚｲﾔ（1階の屋根など）は Deafult となり、何も選択できない。
        /// </summary>
        private void SetLayer()
        {
            Color color;
            float width;
            DashStyle style;
            // GetLayer returns the layer together with its colour, width and dash style, so every
            // new-shape default below comes from one lookup.
            m_Layer = GetLayer(out color, out width, out style);
            // Deafult becomes an empty layer name. The empty name is the signal in the if below to
            // switch drawing off. For example, Earth chosen on the second tab gives Deafult and so
            // "".
            string layer = (m_Layer == LayerEnum.Deafult) ? string.Empty : m_Layer.ToString();

            //新しく描く図形の既定値
            dp.BaseLines.Layer = layer; dp.BaseLines.Color = color; dp.BaseLines.Width = width; dp.BaseLines.Style = style;
            dp.Points.Layer = layer; dp.Points.Color = color; dp.Points.Width = width; dp.Points.Style = style;
            dp.Lines.Layer = layer; dp.Lines.Color = color; dp.Lines.Width = width; dp.Lines.Style = style;
            dp.Rectangles.Layer = layer; dp.Rectangles.Color = color; dp.Rectangles.Width = width; dp.Rectangles.Style = style;
            dp.Polygons.Layer = layer; dp.Polygons.Color = color; dp.Polygons.Width = width; dp.Polygons.Style = style;
            // Text objects take only the layer. For the Text mode, GetLayer leaves colour, width
            // and style at black, 1 and solid, so nothing here would change for them.
            dp.Strings.Layer = layer;

            //選択できるのは現在のﾚｲﾔの図形だけ（その階にないﾚｲﾔでは作図もしない）
            if (layer == string.Empty)
            {
                // With no layer, Mode None stops new drawing and SetEnabled(false) makes every
                // collection unselectable. The user then can't edit shapes that belong to another
                // floor.
                dp.Mode = ModeEnum.None;
                dp.BaseLines.SetEnabled(false);
                dp.Points.SetEnabled(false);
                dp.Lines.SetEnabled(false);
                dp.Rectangles.SetEnabled(false);
                dp.Polygons.SetEnabled(false);
                dp.Strings.SetEnabled(false);
            }
            else
            {
                // Per the summary, each collection allows selection only on the current layer.
                // Shapes on other layers can't be picked, even when they are visible.
                dp.BaseLines.SetEnabled(layer, true, true);
                dp.Points.SetEnabled(layer, true, true);
                dp.Lines.SetEnabled(layer, true, true);
                dp.Rectangles.SetEnabled(layer, true, true);
                dp.Polygons.SetEnabled(layer, true, true);
                dp.Strings.SetEnabled(layer, true, true);
            }
            //補助線は通り芯を複写して作るので、複写では通り芯も選択できる
            if (m_Layer == LayerEnum.SubLine && m_Command == SelectedCommandEnum.Copy)
                dp.BaseLines.SetEnabled(LayerEnum.BaseLine.ToString(), true, false);

            // The command buttons are refreshed on every layer change, so Add, Edit, Move, Copy
            // and Delete always match the layer that was just chosen.
            SetCommandStatus();
        }

        /// <summary>
        /// 選択しているﾚｲﾔﾎﾞﾀﾝ(m_Mode)と階ﾀﾌﾞのﾚｲﾔと、そのﾚｲﾔの色・太さ・線種。その階にないﾚｲﾔは Deafult。
        /// </summary>
        private LayerEnum GetLayer(out Color color, out float width, out DashStyle style)
        {
            // Tabs are zero-based and floors start at 1. The first tab is floor 1.
            int floor = tab.SelectedIndex + 1;
            string name = string.Empty;
            color = Color.Black;
            width = 1f;
            style = DashStyle.Solid;

            // Layer names are built from the mode plus the floor number. For example, Wall on tab
            // index 1 gives "Wall2". BaseLine and SubLine get no number because they belong to
            // every floor.
            switch (m_Mode)
            {
                case SelectedModeEnum.BaseLine:
                    name = LayerEnum.BaseLine.ToString();
                    color = Esc.ColorBaseLine; width = Esc.WidthBaseLine; style = Esc.StyleBaseLine;
                    break;
                case SelectedModeEnum.SubLine:
                    name = LayerEnum.SubLine.ToString();
                    color = Esc.ColorSubLine; width = Esc.WidthSubLine; style = Esc.StyleSubLine;
                    break;
                case SelectedModeEnum.Outline:
                    name = "Outline" + floor.ToString();
                    color = Esc.ColorOutline; width = Esc.WidthOutline; style = Esc.StyleOutline;
                    break;
                case SelectedModeEnum.EaveSubLine:
                case SelectedModeEnum.AngleSubLine:
                case SelectedModeEnum.RidgeSubLine:
                    // The three roof helper modes share one branch and their enum name becomes the
                    // prefix. EaveSubLine on floor 3 gives "EaveSubLine3".
                    name = m_Mode.ToString() + floor.ToString();
                    color = Esc.ColorRoofSubLine; width = Esc.WidthRoofSubLine; style = Esc.StyleRoofSubLine;
                    break;
                case SelectedModeEnum.Roof:
                    name = "Roof" + floor.ToString();
                    color = Esc.ColorRoof; width = Esc.WidthRoof; style = Esc.StyleRoof;
                    break;
                case SelectedModeEnum.Ceiling:
                    name = "Ceiling" + floor.ToString();
                    color = Esc.ColorCeiling; width = Esc.WidthCeiling; style = Esc.StyleCeiling;
                    break;
                case SelectedModeEnum.Floor:
                    name = "Floor" + floor.ToString();
                    color = Esc.ColorFloor; width = Esc.WidthFloor; style = Esc.StyleFloor;
                    break;
                case SelectedModeEnum.Earth:
                    // 土間床・基礎壁は1階だけ
                    if (floor == 1) name = LayerEnum.Earth.ToString();
                    // The colour, width and style are set even when the name stays empty above
                    // floor 1. The caller still gets defaults, but the layer comes back as
                    // Deafult.
                    color = Esc.ColorEarth; width = Esc.WidthEarth; style = Esc.StyleEarth;
                    break;
                case SelectedModeEnum.FootingWall:
                    if (floor == 1) name = LayerEnum.Footing.ToString();
                    color = Esc.ColorFootingWall; width = Esc.WidthFootingWall; style = Esc.StyleFootingWall;
                    break;
                case SelectedModeEnum.Wall:
                    name = "Wall" + floor.ToString();
                    color = Esc.ColorWall; width = Esc.WidthWall; style = Esc.StyleWall;
                    break;
                case SelectedModeEnum.Column:
                    name = "Column" + floor.ToString();
                    color = Esc.ColorColumn; width = Esc.WidthColumn; style = Esc.StyleColumn;
                    break;
                case SelectedModeEnum.Text:
                    name = "Text" + floor.ToString();
                    // Text leaves the out values at the black, 1, solid set at the top.
                    break;
            }

            // The name is checked with IsDefined before Parse, so Parse never meets an unknown
            // name. A built name with no enum member, such as the first-floor roof from the
            // summary, falls through to Deafult, and so does an empty name.
            if (name != string.Empty && Enum.IsDefined(typeof(LayerEnum), name))
                return (LayerEnum)Enum.Parse(typeof(LayerEnum), name);
            return LayerEnum.Deafult;
        }

        /// <summary>
        /// ﾁｪｯｸﾎﾞｯｸｽ（ﾒﾆｭｰ）の状態と現在の階から、各ﾚｲﾔの図形の表示・非表示を設定する。
        /// 他の階の図形は隠し、上階・下階の壁はﾁｪｯｸされていれば表示する。
        /// </summary>
        internal void SetLayerStatus()
        {
            // The current floor is 1-based and is compared with the number at the end of each
            // layer name.
            int floor = tab.SelectedIndex + 1;

            //寸法線を通り芯に合わせてから表示を決める
            DrawDimension();

            // Only the Visible flag changes here. No shape is added or removed, and each
            // collection runs through the same IsLayerVisible test.
            foreach (LineObject o in dp.BaseLines) o.Visible = IsLayerVisible(o.Layer, floor);
            foreach (PointObject o in dp.Points) o.Visible = IsLayerVisible(o.Layer, floor);
            foreach (LineObject o in dp.Lines) o.Visible = IsLayerVisible(o.Layer, floor);
            foreach (RectangleObject o in dp.Rectangles) o.Visible = IsLayerVisible(o.Layer, floor);
            foreach (PolygonObject o in dp.Polygons) o.Visible = IsLayerVisible(o.Layer, floor);
            foreach (StringObject o in dp.Strings) o.Visible = IsLayerVisible(o.Layer, floor);
            foreach (DimensionObject o in dp.Dimensions) o.Visible = IsLayerVisible(o.Layer, floor);

            //ｲﾒｰｼﾞﾃﾞｰﾀ
            dp.ImageVisible = chkImageData.Checked;

            // A full Refresh redraws at once so the new visibility shows straight away.
            dp.Refresh();
        }

        /// <summary>
        /// ﾚｲﾔを表示するか。ﾚｲﾔ名の末尾の数字が階（BaseLine, SubLine, Text, 寸法線は全階、
        /// Earth, Footing は1階）。ﾁｪｯｸﾎﾞｯｸｽのないﾚｲﾔは常に表示する。
        /// </summary>
        private bool IsLayerVisible(string layer, int floor)
        {
            int layerFloor;
            // The layer name is split into kind and floor, so "Wall2" gives "Wall" and 2, and
            // "BaseLine" gives "BaseLine" and 0.
            string kind = SplitLayer(layer, out layerFloor);
            bool check;
            // Each kind maps to its menu checkbox. Dimension shares the BaseLine box, and Eaves
            // shares the Roof box. Any kind not listed, including the empty kind from a null
            // layer, is always shown.
            switch (kind)
            {
                case "BaseLine":
                case "Dimension": check = chkBaseLine.Checked; break;
                case "SubLine": check = chkSubLine.Checked; break;
                case "Outline": check = chkOutline.Checked; break;
                case "EaveSubLine":
                case "AngleSubLine":
                case "RidgeSubLine":
                case "EaveHeightLine": check = chkRoofSubLine.Checked; break;
                case "Roof":
                case "Eaves": check = chkRoof.Checked; break;
                case "Ceiling": check = chkCeiling.Checked; break;
                case "Floor": check = chkFloor.Checked; break;
                case "Earth": check = chkEarth.Checked; break;
                case "Footing": check = chkFootingWall.Checked; break;
                case "Wall": check = chkWall.Checked; break;
                case "Column": check = chkColumn.Checked; break;
                case "Text": check = chkText.Checked; break;
                default: return true;
            }

            // A layer with no number is drawn on every floor, except Earth and Footing. Those two
            // appear only while floor 1 is the current tab.
            if (layerFloor == 0)
            {
                if (kind == "Earth" || kind == "Footing") return check && floor == 1;
                return check;
            }
            // A layer on the current floor follows its checkbox alone.
            if (layerFloor == floor) return check;

            //上階・下階の壁
            if (kind == "Wall")
                return (layerFloor == floor + 1 && chkUpper.Checked) || (layerFloor == floor - 1 && chkLower.Checked);
            // On another floor, only walls one floor up or down can show, and they depend only on
            // chkUpper or chkLower, not on chkWall. On floor 2, Wall3 shows with chkUpper, Wall1
            // with chkLower, and Wall4 never shows.
            return false;
        }

        /// <summary>
        /// ﾚｲﾔ名を種類と階（末尾の数字、ないときは0）に分ける。
        /// </summary>
        private static string SplitLayer(string layer, out int floor)
        {
            // The floor is 0 unless a trailing number is found. That 0 is the "every floor" signal
            // used by IsLayerVisible and GetFloorLayer.
            floor = 0;
            if (layer == null) return string.Empty;
            // The pattern needs letters followed by digits right up to the end. "Outline1" gives
            // "Outline" and 1. "BaseLine" and any name with digits in the middle don't match, so
            // they return whole, with floor 0.
            Match m = Regex.Match(layer, @"^(\D+)(\d+)$");
            if (!m.Success) return layer;
            floor = Convert.ToInt32(m.Groups[2].Value);
            return m.Groups[1].Value;
        }

        /// <summary>
        /// 選択しているﾚｲﾔﾎﾞﾀﾝと階のﾚｲﾔで使えるｺﾏﾝﾄﾞﾎﾞﾀﾝ（追加・編集・移動・複写・削除）を有効にする。
        /// 各ﾎﾞﾀﾝの処理でﾓｰﾄﾞを持つﾚｲﾔだけが有効。柱は外壁線のある階（柱ﾚｲﾔのある階）で選べる。
        /// </summary>
        private void SetCommandStatus()
        {
            // Every button starts disabled. Layers not listed below, such as Deafult, leave all
            // five buttons off.
            bool add = false, edit = false, move = false, copy = false, delete = false;
            Color color;
            float width;
            DashStyle style;

            // Only the layer matters here. The style values from GetLayer are discarded.
            switch (GetLayer(out color, out width, out style))
            {
                // Grid and sub lines can be edited, moved, copied and deleted, but not added with
                // this button.
                case LayerEnum.BaseLine:
                case LayerEnum.SubLine:
                    edit = move = copy = delete = true;
                    break;

                // Outline, roof, ceiling, floor and earth layers allow add, edit and delete, but
                // not move or copy.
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
                    add = edit = delete = true;
                    break;

                // Roof helper lines can only be added or deleted.
                case LayerEnum.EaveSubLine2:
                case LayerEnum.EaveSubLine3:
                case LayerEnum.EaveSubLine4:
                case LayerEnum.AngleSubLine2:
                case LayerEnum.AngleSubLine3:
                case LayerEnum.AngleSubLine4:
                case LayerEnum.RidgeSubLine2:
                case LayerEnum.RidgeSubLine3:
                case LayerEnum.RidgeSubLine4:
                    add = delete = true;
                    break;

                // Walls, footings, columns and text get all five commands.
                case LayerEnum.Wall1:
                case LayerEnum.Wall2:
                case LayerEnum.Wall3:
                case LayerEnum.Footing:
                case LayerEnum.Column1:
                case LayerEnum.Column2:
                case LayerEnum.Column3:
                case LayerEnum.Text1:
                case LayerEnum.Text2:
                case LayerEnum.Text3:
                case LayerEnum.Text4:
                    add = edit = move = copy = delete = true;
                    break;
            }

            btnAdd.Enabled = add;
            btnEdit.Enabled = edit;
            btnMove.Enabled = move;
            btnCopy.Enabled = copy;
            btnDelete.Enabled = delete;

            int floor = tab.SelectedIndex + 1;
            // The Column button needs two things: a ColumnN member for this floor, and an outline
            // on this floor from GetOutline. If the enum has no column layer for a tab, the button
            // stays off there.
            rdoColumn.Enabled = Enum.IsDefined(typeof(LayerEnum), "Column" + floor.ToString()) && m_Esc.GetOutline(dp, floor) != null;
        }

        /// <summary>
        /// ｺﾏﾝﾄﾞﾎﾞﾀﾝを選択されていない表示（標準の太さ・色）に戻す。
        /// </summary>
        private void SetDefaultCommandButtonFont()
        {
            // The same five buttons are reset each time. A new Font is built for each button on
            // each call.
            Button[] buttons = { btnAdd, btnEdit, btnMove, btnCopy, btnDelete };
            foreach (Button btn in buttons)
            {
                btn.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular);
                btn.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// ﾚｲﾔﾎﾞﾀﾝを選択されていない表示（標準の太さ・色）に戻す。
        /// </summary>
        private void SetDefaultLayerButtonFont()
        {
            // All twelve layer radio buttons are reset together, so only the one marked afterwards
            // looks selected.
            RadioButton[] buttons = { rdoBaseLine, rdoSubLine, rdoOutline, rdoRoofSubLine, rdoRoof, rdoCeiling,
                                      rdoFloor, rdoEarth, rdoFootingWall, rdoWall, rdoColumn, rdoText };
            foreach (RadioButton rdo in buttons)
            {
                rdo.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular);
                rdo.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// ﾓｰﾄﾞﾚｽで開いている部位の画面（屋根・天井・床・壁・土間床・基礎壁）を閉じる。
        /// exceptForm は閉じない（null ならすべて閉じる）。
        /// </summary>
        private void CloseForms(Form exceptForm)
        {
            // These are the six part-editing forms that may be open modelessly.
            Form[] forms = { m_FormRoof, m_FormCeiling, m_FormFloor, m_FormWall, m_FormEarth, m_FormFootingWall };
            foreach (Form frm in forms)
            {
                // A form that was never opened is null, and a closed one is disposed. Both are
                // skipped, as is the form the caller wants to keep.
                if (frm == null || frm.IsDisposed || frm == exceptForm) continue;
                frm.Close();
            }
        }

        /// <summary>
        /// 図形の選択を解除する。exceptObject（線または多角形）を渡すとそれだけを選択したままにする。
        /// </summary>
        public void ClearSelectedObjects(object exceptObject)
        {
            // Everything is deselected first. The matching ClearSelectedLines or
            // ClearSelectedPolygons call then keeps the passed object selected. Null, or any other
            // type, leaves nothing selected.
            dp.ClearSelectedObject();
            if (exceptObject is LineObject line) dp.ClearSelectedLines(line);
            else if (exceptObject is PolygonObject polygon) dp.ClearSelectedPolygons(polygon);
            dp.Refresh();
        }

        #endregion

        #region " ﾌｧｲﾙ "

        /// <summary>
        /// 図面を .esc ﾌｧｲﾙ（tmp.xml, Skin.xml, Fixture.xml, ImageInfo.xml と下絵の画像の ZIP）に保存する。
        /// </summary>
        internal void SaveData(string fileName)
        {
            //詰めるﾌｧｲﾙは一時ﾌｫﾙﾀﾞに集める（SaveZip は詰めたﾌｧｲﾙを削除するので下絵は写しを渡す）
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // A random name under the temp path gives a new empty folder. The Move calls below
            // can't collide with files left by an earlier save.
            Directory.CreateDirectory(folder);
            // The finally block deletes the temp folder on every path, including the early return
            // when tmp.xml was not written and any exception.
            try
            {
                List<string> files = new List<string>();

                //図形ﾃﾞｰﾀ
                string xml = Path.Combine(folder, "tmp.xml");
                dp.Save(xml);
                //ﾗｲｾﾝｽｷｰが不正なときは書き出されない
                if (!File.Exists(xml)) return;
                // The shape data always comes first in the archive list.
                files.Add(xml);

                //外皮ﾘｽﾄ
                if (m_Esc.SkinList != null)
                {
                    // Each list is written to its own file name and then moved into the temp
                    // folder under the name it has inside the archive. Lists that are null are
                    // left out of the archive.
                    m_Esc.WriteSkinList();
                    string skin = Path.Combine(folder, "Skin.xml");
                    File.Move(m_Esc.SkinListFileName, skin);
                    files.Add(skin);
                }

                //建具ﾘｽﾄ
                if (m_Esc.FixtureList != null)
                {
                    m_Esc.WriteFixtureList();
                    string fixture = Path.Combine(folder, "Fixture.xml");
                    File.Move(m_Esc.FixtureListFileName, fixture);
                    files.Add(fixture);
                }

                //画像情報
                m_Esc.WriteImageInfo();
                // Image info is written on every save, unlike the skin and fixture lists, which
                // are written only when they exist.
                string info = Path.Combine(folder, "ImageInfo.xml");
                File.Move(m_Esc.ImageInfoFileName, info);
                files.Add(info);

                //下絵（ImageInfo.xml にはﾌｧｲﾙ名だけが入る）
                foreach (string image in m_Esc.PlanImageFile.Concat(m_Esc.ElvImageFile))
                {
                    // Entries whose file is missing, including blank slots, are skipped.
                    if (!File.Exists(image)) continue;
                    string copy = Path.Combine(folder, Path.GetFileName(image));
                    // Archive entries are keyed by bare file name. If two images share a name,
                    // even from different folders, only the first one listed is packed.
                    if (files.Contains(copy)) continue;
                    // The image is packed as a copy, so the user's own underlay file stays in
                    // place when the packed files are removed.
                    File.Copy(image, copy, true);
                    files.Add(copy);
                }

                // SaveZip receives the full paths in the temp folder. The archive is written to
                // the path the user chose.
                dp.SaveZip(fileName, files.ToArray());
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }

            // These lines run only after a successful write. The early return skips them, so the
            // title, the file name and the changed flag stay as they were.
            m_FileName = fileName;
            m_Esc.FileName = fileName;
            m_Esc.CurrentJobFolder = Path.GetDirectoryName(fileName);
            this.Text = Application.ProductName + ":" + Esc.GetFileNameWithoutExt(fileName);
            // Clearing Changed marks the drawing as matching the file on disk.
            dp.Changed = false;
            AddRecentFile(fileName);
        }

        /// <summary>
        /// .esc ﾌｧｲﾙを %APPDATA%\Esc\Job に展開して読み込む（図形、物件情報、外皮ﾘｽﾄ、建具ﾘｽﾄ、下絵）。
        /// </summary>
        internal void LoadData(string fileName)
        {
            //展開先（前に展開したﾌｧｲﾙは消す）
            string folder = Path.Combine(m_Esc.AppDataFolder, "Job");
            // Anything unpacked for the previous project is removed first. A file that is absent
            // from the new archive can then never be picked up from the old one.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);

            //図形ﾃﾞｰﾀ（ﾗｲｾﾝｽｷｰが不正なときは展開されない）
            dp.LoadZip(fileName, Path.Combine(folder, "tmp.xml"));
            // An empty folder means nothing was unpacked. The method returns before any project
            // values, the title or the undo history are touched.
            if (Directory.GetFiles(folder).Length == 0) return;

            //外皮ﾘｽﾄ・建具ﾘｽﾄ（ﾌｧｲﾙにないときは空）
            if (m_Esc.SkinList != null) m_Esc.SkinList.Clear();
            // The lists are cleared before reading, so earlier entries are not left behind when
            // the new archive adds none.
            if (m_Esc.FixtureList != null) m_Esc.FixtureList.Clear();
            m_Esc.ReadSkinList(Path.Combine(folder, "Skin.xml"));
            m_Esc.ReadFixtureList(Path.Combine(folder, "Fixture.xml"));

            //下絵
            for (int i = 0; i < m_Esc.PlanImageFile.Length; i++) m_Esc.PlanImageFile[i] = string.Empty;
            for (int i = 0; i < m_Esc.ElvImageFile.Length; i++) m_Esc.ElvImageFile[i] = string.Empty;
            // All underlay slots were blanked just above. Any floor or elevation that
            // ImageInfo.xml doesn't mention ends up with no image.
            string info = Path.Combine(folder, "ImageInfo.xml");
            if (File.Exists(info)) m_Esc.ReadImageInfo(info);
            //JobInfo の PlanImage* は保存前の削除・元に戻すの時の値なので、次の元に戻すに持ち越さない
            foreach (string key in new[] { nameof(Esc.PlanImageFile), nameof(Esc.PlanImageOrigin), nameof(Esc.PlanImageSize), nameof(Esc.PlanImageDensity) }) dp.JobInfo.Remove(key);

            //物件情報（物件情報画面が JobInfo に書いた値）
            HashtableEx ji = dp.JobInfo;
            // The guarded keys keep the current value when they are missing. OfficeInfo,
            // ArchitectInfo, JobTitle, BuildAddress and Memo are reset to empty instead, and
            // DirectionAngle to 0, so these never carry over from the previous project.
            if (ji.ContainsKey("CreationDate")) m_Esc.CreationDate = Convert.ToDateTime(ji["CreationDate"]);
            if (ji.ContainsKey("Company")) m_Esc.Company = ji["Company"].ToString();
            if (ji.ContainsKey("Staff")) m_Esc.Staff = ji["Staff"].ToString();
            m_Esc.OfficeInfo = ji.ContainsKey("OfficeInfo") ? ji["OfficeInfo"].ToString() : string.Empty;
            m_Esc.ArchitectInfo = ji.ContainsKey("ArchitectInfo") ? ji["ArchitectInfo"].ToString() : string.Empty;
            m_Esc.JobTitle = ji.ContainsKey("JobTitle") ? ji["JobTitle"].ToString() : string.Empty;
            m_Esc.BuildAddress = ji.ContainsKey("BuildAddress") ? ji["BuildAddress"].ToString() : string.Empty;
            m_Esc.Memo = ji.ContainsKey("Memo") ? ji["Memo"].ToString() : string.Empty;
            if (ji.ContainsKey("Construction")) m_Esc.Construction = ji["Construction"].ToString();
            if (ji.ContainsKey("Region")) m_Esc.Region = ji["Region"].ToString();
            if (ji.ContainsKey("Grade")) m_Esc.Grade = ji["Grade"].ToString();
            if (ji.ContainsKey("ExcelSheet")) m_Esc.ExcelSheet = ji["ExcelSheet"].ToString();
            // The enum is rebuilt from its stored name with Enum.Parse.
            if (ji.ContainsKey("Organization")) m_Esc.Organization = (OrganizationEnum)Enum.Parse(typeof(OrganizationEnum), ji["Organization"].ToString());
            if (ji.ContainsKey("BuildSize")) m_Esc.BuildSize = ji["BuildSize"].ToString();
            // The penthouse flag depends only on whether the key is present. Its stored value is
            // not read.
            m_Esc.HasPentHouse = ji.ContainsKey("HasPentHouse");
            if (ji.ContainsKey("RoofType")) m_Esc.RoofType = ji["RoofType"].ToString();
            if (ji.ContainsKey("MaxHeight")) m_Esc.MaxHeight = Convert.ToSingle(ji["MaxHeight"]);
            if (ji.ContainsKey("EaveHeight")) m_Esc.EaveHeight = Convert.ToSingle(ji["EaveHeight"]);
            if (ji.ContainsKey("FloorLevel")) m_Esc.FloorLevel = Convert.ToSingle(ji["FloorLevel"]);
            if (ji.ContainsKey("WallInsulation")) m_Esc.WallInsulation = ji["WallInsulation"].ToString();
            if (ji.ContainsKey("RoofInsulation")) m_Esc.RoofInsulation = ji["RoofInsulation"].ToString();
            if (ji.ContainsKey("CeilingInsulation")) m_Esc.CeilingInsulation = ji["CeilingInsulation"].ToString();
            if (ji.ContainsKey("FloorInsulation")) m_Esc.FloorInsulation = ji["FloorInsulation"].ToString();
            // The per-floor values are stored as one string and split back into float arrays.
            if (ji.ContainsKey("EaveLength")) m_Esc.EaveLength = Esc.StringToSingleArray(ji["EaveLength"].ToString());
            if (ji.ContainsKey("RoofSlope")) m_Esc.RoofSlope = Esc.StringToSingleArray(ji["RoofSlope"].ToString());
            if (ji.ContainsKey("FloorHeight")) m_Esc.FloorHeight = Esc.StringToSingleArray(ji["FloorHeight"].ToString());
            if (ji.ContainsKey("CeilingHeight")) m_Esc.CeilingHeight = Esc.StringToSingleArray(ji["CeilingHeight"].ToString());
            if (ji.ContainsKey("FloorArea")) m_Esc.FloorArea = Esc.StringToSingleArray(ji["FloorArea"].ToString());
            m_Esc.DirectionAngle = ji.ContainsKey("DirectionAngle") ? Convert.ToSingle(ji["DirectionAngle"]) : 0f;

            //方位ﾏｰｸ（方位が入力された物件だけ）
            RemoveDirectionMark();
            // A direction mark is added only when the project stored an angle. The old mark has
            // already been removed either way.
            if (ji.ContainsKey("DirectionAngle"))
            {
                DrawingPanel dpDirection = m_Esc.GetDirectionMark(new Size(120, 120), PointF.Empty, 100, m_Esc.DirectionAngle, new Font("ＭＳ ゴシック", 9), "");
                // The mark sits in the top-right corner of the panel. On an 800-wide panel, the
                // 120-wide mark is placed at x 680.
                dpDirection.Location = new Point(dp.Size.Width - dpDirection.Size.Width, 0);
                dp.Controls.Add(dpDirection);
            }

            m_FileName = fileName;
            m_Esc.FileName = fileName;
            m_Esc.CurrentJobFolder = Path.GetDirectoryName(fileName);
            this.Text = Application.ProductName + ":" + Esc.GetFileNameWithoutExt(fileName);

            //前の図面の UNDO/REDO は使えない
            m_Urm.ClearUndoStack();
            m_Urm.ClearRedoStack();

            //現在の階の下絵とﾚｲﾔを設定する（調整・全体移動した下絵は保存した位置に置く）
            m_ImageOriginChanged = Enumerable.Range(0, m_Esc.PlanImageFile.Length).Any(i => m_Esc.PlanImageFile[i] != string.Empty && m_Esc.PlanImageOrigin[i] != m_Esc.PlanInitialOrigin[i]);
            // The tab handler is called directly so the current floor's underlay and layer are
            // applied now. m_ImageOriginChanged, set just before, is true if any loaded plan image
            // is away from its initial origin.
            tab_SelectedIndexChanged(this, EventArgs.Empty);

            // Changed is cleared last, after the tab handler has run, so the newly loaded drawing
            // starts out unmodified.
            dp.Changed = false;
            AddRecentFile(fileName);
        }

        /// <summary>
        /// 前の物件の方位ﾏｰｸを消す。
        /// </summary>
        private void RemoveDirectionMark()
        {
            // Controls.Find matches on the Name property, and with true it also searches nested
            // child controls.
            foreach (Control ctl in dp.Controls.Find("dpDirection", true))
            {
                dp.Controls.Remove(ctl);
                // The removed mark is disposed so its window handle is released.
                ctl.Dispose();
            }
        }

        /// <summary>
        /// ｲﾒｰｼﾞの原点を動かした（階を切り替えても初期位置に戻さない）。
        /// </summary>
        public bool ImageOriginChanged
        {
            // This property is write-only. The form that adjusts the image sets it so that
            // switching floors keeps the moved origin.
            set { m_ImageOriginChanged = value; }
        }

        /// <summary>
        /// 最近使用したﾌｧｲﾙに加える（同じﾌｧｲﾙは1つにまとめ、3件まで）。
        /// Esc.RecentFiles は古い順（最後が最新）で Config.xml に保存される。
        /// </summary>
        private void AddRecentFile(string fileName)
        {
            List<string> files = m_Esc.RecentFiles;
            // Removing and then adding moves a file already in the list to the newest end. For
            // example, [A,B,C] opening A gives [B,C,A].
            files.Remove(fileName);
            files.Add(fileName);
            while (files.Count > 3) files.RemoveAt(0);
            // The menu is rebuilt from the updated list each time.
            UpdateRecentFileMenu();
        }

        /// <summary>
        /// 最近使用したﾌｧｲﾙをﾒﾆｭｰ(mnuRecentFile0～2、0が最新)に表示する。Tag にﾌｧｲﾙのﾊﾟｽを入れる。
        /// </summary>
        internal void UpdateRecentFileMenu()
        {
            ToolStripMenuItem[] menus = { mnuRecentFile0, mnuRecentFile1, mnuRecentFile2 };
            List<string> files = m_Esc.RecentFiles;
            for (int i = 0; i < menus.Length; i++)
            {
                // Menus count back from the end of the list, so menu 0 is the newest file. With
                // two files, menu 0 shows files[1], menu 1 shows files[0], and menu 2 is hidden.
                int index = files.Count - 1 - i;
                if (index >= 0)
                {
                    // The caption numbers the items from 1 and shows the full path. The Tag holds
                    // the bare path for the click handler.
                    menus[i].Text = (i + 1).ToString() + " " + files[index];
                    menus[i].Tag = files[index];
                    menus[i].Visible = true;
                }
                else
                {
                    menus[i].Text = string.Empty;
                    menus[i].Tag = null;
                    menus[i].Visible = false;
                }
            }
            // The separator is shown only when at least one recent file exists.
            mnuSep1.Visible = files.Count > 0;
        }

        #endregion

        #region " 描画の補助 "

        /// <summary>
        /// 等ﾋﾟｯﾁの通り芯を作る。縦の通り芯(X方向に xPitch 間隔)に xNames、横の通り芯(Y方向に yPitch 間隔)に
        /// yNames を付ける。前に作った通り芯（BaseLine ﾚｲﾔ）は置き換える。
        /// </summary>
        internal void DrawBaseLine(float xPitch, string[] xNames, float yPitch, string[] yNames)
        {
            string layer = LayerEnum.BaseLine.ToString();
            // The loop runs backwards so that removing by index doesn't shift entries it has not
            // checked yet.
            for (int i = dp.BaseLines.Count - 1; i >= 0; i--)
            {
                if (dp.BaseLines[i].Layer == layer) dp.BaseLines.Remove(i);
            }

            // The grid spans from the first line to the last. Four names at pitch 910 give a
            // length of 2730, so each horizontal line runs from x 0 to x 2730.
            float xLength = (xNames.Length - 1) * xPitch;
            float yLength = (yNames.Length - 1) * yPitch;
            for (int i = 0; i < xNames.Length; i++)
            {
                // Vertical line i sits at x = i × xPitch and runs from y 0 to yLength.
                LineObject lo = new LineObject(new PointF(i * xPitch, 0f), new PointF(i * xPitch, yLength),
                    xNames[i], Esc.ColorBaseLine, Esc.WidthBaseLine, Esc.StyleBaseLine, layer);
                lo.ShowName = true;
                dp.BaseLines.Add(lo);
            }
            for (int i = 0; i < yNames.Length; i++)
            {
                LineObject lo = new LineObject(new PointF(0f, i * yPitch), new PointF(xLength, i * yPitch),
                    yNames[i], Esc.ColorBaseLine, Esc.WidthBaseLine, Esc.StyleBaseLine, layer);
                lo.ShowName = true;
                dp.BaseLines.Add(lo);
            }

            // SetLayerStatus rebuilds the dimension lines from the new grid and sets their
            // visibility.
            SetLayerStatus();
        }

        /// <summary>
        /// 通り芯の間の寸法線（Dimension ﾚｲﾔ）を作る。縦の通り芯の間は図の下に、横の通り芯の間は図の左に置く。
        /// 通り芯が変わったときだけ作り直し、図面の変更にはしない。
        /// </summary>
        private void DrawDimension()
        {
            const float offset = 1000f; //通り芯の端から寸法線までの離れ
            string layer = LayerEnum.Dimension.ToString();
            List<LineObject> xLines = new List<LineObject>();
            List<LineObject> yLines = new List<LineObject>();
            // Only named lines on the BaseLine layer are measured. Sub lines and unnamed grid
            // lines get no dimensions.
            foreach (LineObject bl in dp.BaseLines)
            {
                if (bl.Layer != LayerEnum.BaseLine.ToString() || bl.Name == string.Empty) continue;
                // Diagonal grid lines fit neither list and are ignored.
                if (bl.IsVertical) xLines.Add(bl);
                else if (bl.IsHorizontal) yLines.Add(bl);
            }
            // The lines are sorted by their start coordinate so each dimension spans two
            // neighbouring lines.
            xLines.Sort((a, b) => a.Sx.CompareTo(b.Sx));
            yLines.Sort((a, b) => a.Sy.CompareTo(b.Sy));

            List<DimensionObject> dims = new List<DimensionObject>();
            // At least two lines in a direction are needed to measure a gap.
            if (xLines.Count > 1)
            {
                // The dimension row sits offset (1000) past the smallest y of all vertical lines.
                // Lines from y 0 to 2730 give a row at y −1000.
                float y = xLines.Min(l => Math.Min(l.Sy, l.Ey)) - offset;
                for (int i = 0; i < xLines.Count - 1; i++)
                {
                    float d = xLines[i + 1].Sx - xLines[i].Sx;
                    // Lines with no gap, such as two grid lines at the same x, get no dimension.
                    if (d <= 0) continue;
                    // The text is the gap rounded to a whole number, so 910.4 becomes "910".
                    dims.Add(new DimensionObject(new PointF(xLines[i].Sx, y), new PointF(xLines[i + 1].Sx, y), d.ToString("0"),
                        DimLayoutEnum.Horizontal, DimTextLocationEnum.UpperCenter, 0f, 0f, layer));
                }
            }
            if (yLines.Count > 1)
            {
                float x = yLines.Min(l => Math.Min(l.Sx, l.Ex)) - offset;
                for (int i = 0; i < yLines.Count - 1; i++)
                {
                    float d = yLines[i + 1].Sy - yLines[i].Sy;
                    if (d <= 0) continue;
                    dims.Add(new DimensionObject(new PointF(x, yLines[i].Sy), new PointF(x, yLines[i + 1].Sy), d.ToString("0"),
                        DimLayoutEnum.Vertical, DimTextLocationEnum.UpperCenter, 0f, 0f, layer));
                }
            }

            //通り芯が変わっていなければ何もしない
            List<DimensionObject> olds = dp.Dimensions.Where(o => o.Layer == layer).ToList();
            // The old and new lists are compared position by position. When the count and every
            // start, end and text match, the method returns without touching the collection or
            // redrawing.
            if (olds.Count == dims.Count && !olds.Where((o, i) => o.Start != dims[i].Start || o.End != dims[i].End || o.Text != dims[i].Text).Any()) return;

            // The current RestrainChange value is saved and restored, rather than set to false, so
            // a caller that already restrains changes keeps that setting.
            bool restrain = dp.Dimensions.RestrainChange;
            dp.Dimensions.RestrainChange = true;
            try
            {
                foreach (DimensionObject o in olds) dp.Dimensions.Remove(o);
                foreach (DimensionObject o in dims)
                {
                    // Visibility follows the BaseLine checkbox, the same rule IsLayerVisible
                    // applies to the Dimension kind.
                    o.Visible = chkBaseLine.Checked;
                    dp.Dimensions.Add(o);
                }
            }
            finally
            {
                dp.Dimensions.RestrainChange = restrain;
            }
            // Invalidate queues a repaint for the rebuilt dimensions.
            dp.Invalidate();
        }

        /// <summary>
        /// 天井・床・土間床の多角形に、Info の種類・仕様・面積を表示する。
        /// </summary>
        public void DrawFloorInfo(PolygonObject po)
        {
            List<string> lines = new List<string>();
            // Type and Kind are added even when empty, and DrawPolygonString drops the empty ones.
            // Area is added only when it is not empty, with "m2" appended. A complete label reads
            // type, kind and then "12.5m2" on separate lines.
            if (po.Info.ContainsKey("Type")) lines.Add(po.Info["Type"].ToString());
            if (po.Info.ContainsKey("Kind")) lines.Add(po.Info["Kind"].ToString());
            if (po.Info.ContainsKey("TotalArea") && po.Info["TotalArea"].ToString() != string.Empty) lines.Add(po.Info["TotalArea"].ToString() + "m2");
            DrawPolygonString(po, lines);
        }

        /// <summary>
        /// 屋根の多角形に、Info の種類・勾配・面積を表示する。
        /// </summary>
        public void DrawRoofInfo(PolygonObject po)
        {
            List<string> lines = new List<string>();
            if (po.Info.ContainsKey("Type")) lines.Add(po.Info["Type"].ToString());
            // The slope is shown as a value over 10, so Slope "4" becomes "勾配4/10".
            if (po.Info.ContainsKey("Slope") && po.Info["Slope"].ToString() != string.Empty) lines.Add("勾配" + po.Info["Slope"].ToString() + "/10");
            if (po.Info.ContainsKey("TotalArea") && po.Info["TotalArea"].ToString() != string.Empty) lines.Add(po.Info["TotalArea"].ToString() + "m2");
            DrawPolygonString(po, lines);
        }

        /// <summary>
        /// 多角形の文字列を置き換える。文字列は多角形と同じﾚｲﾔに置き、Tag に多角形の頂点文字列を入れる。
        /// </summary>
        private void DrawPolygonString(PolygonObject po, List<string> lines)
        {
            // The old label is erased first, so calling this again replaces the text instead of
            // stacking a second copy.
            ErasePolygonString(po);
            lines.RemoveAll(s => s == string.Empty);
            // When no line is left, the polygon just loses its label.
            if (lines.Count == 0) return;
            // The label is placed at the polygon's Gx, Gy point, in the polygon's colour and on
            // its layer, with one line per entry.
            StringObject so = new StringObject(string.Join("\r\n", lines), new PointF(po.Gx, po.Gy), 0f, m_Esc.DisplayFont, po.Color, po.Layer);
            // The vertex string in Tag is the only link back to the polygon. ErasePolygonString
            // and FloorCopy use it to tell polygon labels from plain text.
            so.Tag = po.PointString;
            // The label copies the polygon's visibility, so a label on a hidden floor starts
            // hidden too.
            so.Visible = po.Visible;
            dp.Strings.Add(so);
            dp.Refresh();
        }

        /// <summary>
        /// 多角形に表示している文字列（DrawFloorInfo, DrawRoofInfo）を削除する。
        /// </summary>
        private void ErasePolygonString(PolygonObject po)
        {
            Strings strs = dp.Strings.SearchByTag(po.PointString);
            foreach (StringObject so in strs)
            {
                // The layer check keeps labels of polygons with the same vertices on other floors,
                // such as those made by FloorCopy at the same position.
                if (so.Layer == po.Layer) dp.Strings.Remove(so);
            }
        }

        /// <summary>
        /// 点を含む（辺・頂点の上も含む）現在の階の軒の多角形。いくつもあるときは一番小さいもの、ないときは null。
        /// </summary>
        private PolygonObject GetEavePolygon(PointF point)
        {
            // Only eave polygons on the current floor's EaveSubLine layer are searched.
            string layer = "EaveSubLine" + (tab.SelectedIndex + 1).ToString();
            PolygonObject eave = null;
            foreach (PolygonObject po in dp.Polygons.SearchByLayer(layer))
            {
                // Any location other than Other counts as a hit, so points on an edge or a vertex
                // are included.
                if (po.GetLocation(point) == PolygonLocationEnum.Other) continue;
                // The smallest area wins, which picks the innermost of nested eaves. On a tie, the
                // first one found is kept.
                if (eave == null || po.GetArea() < eave.GetArea()) eave = po;
            }
            return eave;
        }

        /// <summary>
        /// 選択している図形を他の階に複写する。floorIndex は複写先の階ﾘｽﾄ（上の階から並ぶ）の位置。
        /// 階のあるﾚｲﾔ（Wall1 など）の図形だけを同じ位置に複写し、複写先の階にないﾚｲﾔの図形は複写しない。
        /// </summary>
        private void FloorCopy(int floorIndex)
        {
            int nof = m_Esc.NofStories;
            // The penthouse adds one to the floor count used to read the list position.
            if (m_Esc.HasPentHouse) nof++;
            // The floor list runs from the top down. With two storeys and a penthouse, nof is 3,
            // so index 0 gives floor 3 and index 2 gives floor 1.
            int floor = nof - floorIndex;

            List<PolygonObject> polygons = new List<PolygonObject>();
            // The copies are made at zero offset and are already in the panel's collections.
            // Copies with no target layer are removed from them again.
            foreach (object obj in dp.CopySelectedObjects(0f, 0f))
            {
                string layer;
                switch (obj)
                {
                    case LineObject lo:
                        layer = GetFloorLayer(lo.Layer, floor);
                        // A copied line may be in either line collection, so both removals are
                        // tried.
                        if (layer == null) { dp.Lines.Remove(lo); dp.BaseLines.Remove(lo); }
                        else lo.Layer = layer;
                        break;
                    case PointObject pt:
                        layer = GetFloorLayer(pt.Layer, floor);
                        if (layer == null) dp.Points.Remove(pt);
                        else pt.Layer = layer;
                        break;
                    case RectangleObject ro:
                        layer = GetFloorLayer(ro.Layer, floor);
                        if (layer == null) dp.Rectangles.Remove(ro);
                        else ro.Layer = layer;
                        break;
                    case PolygonObject po:
                        layer = GetFloorLayer(po.Layer, floor);
                        if (layer == null) dp.Polygons.Remove(po);
                        else { po.Layer = layer; polygons.Add(po); }
                        break;
                    case StringObject so:
                        //多角形の文字列は複写した多角形に作り直す
                        layer = GetFloorLayer(so.Layer, floor);
                        // Polygon labels have a non-empty Tag. They are removed here and rebuilt
                        // from the copied polygons below.
                        if (layer == null || so.Tag != string.Empty) dp.Strings.Remove(so);
                        else so.Layer = layer;
                        break;
                    case DimensionObject dim:
                        // Dimensions are never copied, because they are rebuilt from the grid
                        // lines.
                        dp.Dimensions.Remove(dim);
                        break;
                }
            }

            foreach (PolygonObject po in polygons)
            {
                // Only polygons with a Type get labels. Roof layers get the slope form and all
                // others get the floor form.
                if (!po.Info.ContainsKey("Type")) continue;
                if (po.Layer.StartsWith("Roof")) DrawRoofInfo(po);
                else DrawFloorInfo(po);
            }

            //複写先の階の図形は隠す
            SetLayerStatus();
        }

        /// <summary>
        /// 階のあるﾚｲﾔ名を別の階のﾚｲﾔ名にする。階のないﾚｲﾔ、その階にないﾚｲﾔは null。
        /// </summary>
        private static string GetFloorLayer(string layer, int floor)
        {
            // The layer name is split so its number can be swapped for the target floor.
            int layerFloor;
            string kind = SplitLayer(layer, out layerFloor);
            // Layers with no floor number, such as BaseLine, SubLine, Earth and Footing, return
            // null and are not copied.
            if (layerFloor == 0) return null;
            string name = kind + floor.ToString();
            // The swapped name must exist in LayerEnum. "Wall2" sent to floor 3 becomes "Wall3",
            // and a kind that has no layer on the target floor returns null.
            return Enum.IsDefined(typeof(LayerEnum), name) ? name : null;
        }

        #endregion
    }
}
