/*
 * Drives the Escape designer through its output paths and checks what they produce: printed sheets
 * and their DXF files, elevation views, the Excel part and result workbooks, and the fixture
 * import from a spreadsheet. Each test builds a small job inside EscapeDesigner.Run, using either
 * SmallPlan (grid lines, outline and one south wall) or NewJob (walls, roof and floor with
 * fixtures and U values). It then opens the form or Excel writer and copies the results out before
 * the run ends, so they can be asserted afterwards. Excel tests go through RunWithTemplates so the
 * workbook templates are found under the startup path, and they write into fresh folders from
 * NewFolder. Entities parses DXF text back into entity records so a written file can be compared
 * with the drawing tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using Escape;
using SYRALIO;
using Xunit;

namespace Tests
{
    // Escape の出力の仕事: 図面印刷 (frmPrint: 図面ﾒﾆｭｰ → Plan/Elevation → SYRALIO.Drawing → DXF)、立面表示 (frmElevation)、
    // mnuExcel の帳票 (Excel.cs: 評価協会の部位ﾌｧｲﾙと結果ﾌｧｲﾙ) と mnuImportFixture の建具取込
    public class EscapeOutputTests
    {
        // Escape のﾋﾞﾙﾄﾞの出力 (Template を含む)
        private static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(Esc).Assembly.CodeBase).LocalPath);

        // 平屋の小さなﾌﾟﾗﾝ: 通り芯 X1・X2 (7280 間)、Y1・Y2 (5460 間)、その外周線、南の外壁 1 枚 (壁の情報は frmWall が入れるもの)
        private static Esc SmallPlan(frmDesigner frm, DrawingPanel dp)
        {
            // The plan is built on the designer's own m_Esc and panel, so forms opened afterwards
            // see it as the current job.
            Esc esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
            esc.BuildSize = "平屋建て";
            foreach (var l in new[] { new LineObject(new PointF(0, 0), new PointF(0, 5460)) { Name = "X1" }, new LineObject(new PointF(7280, 0), new PointF(7280, 5460)) { Name = "X2" },
                                      new LineObject(new PointF(0, 0), new PointF(7280, 0)) { Name = "Y1" }, new LineObject(new PointF(0, 5460), new PointF(7280, 5460)) { Name = "Y2" } })
            {
                // Grid lines must be on the BaseLine layer to be drawn as grid lines; the print
                // test later finds them under the BASELINE layer name.
                l.Layer = LayerEnum.BaseLine.ToString();
                dp.BaseLines.Add(l);
            }
            // Polygons.Add returns the index of the new polygon, which is the only handle used
            // here to set its layer.
            int i = dp.Polygons.Add(new[] { new PointF(0, 0), new PointF(7280, 0), new PointF(7280, 5460), new PointF(0, 5460) });
            dp.Polygons[i].Layer = "Outline1";
            int j = dp.Lines.Add(new PointF(0, 0), new PointF(7280, 0));
            dp.Lines[j].Layer = "Wall1";
            // The wall's Info holds the values the wall dialog would store: a type name and its U
            // value as a string.
            dp.Lines[j].Info.Set("Type", "外壁A");
            dp.Lines[j].Info.Set("Ui", "0.53");
            return esc;
        }

        private static IEnumerable<DataRow> Rows(DataTable t, string layer)
        {
            // Matches the layer by exact string compare and is evaluated lazily, so each call
            // re-scans the table.
            return t.Rows.Cast<DataRow>().Where(r => r["F_Layer"].ToString() == layer);
        }

        private static float Get(DataRow r, string column)
        {
            // Drawing tables may store coordinates in any numeric type; converting to float lets
            // them be compared with float literals, and a DBNull cell throws here.
            return Convert.ToSingle(r[column]);
        }

        // DXF の ENTITIES の図形 (種類と、ｺｰﾄﾞと値の組)
        private static List<KeyValuePair<string, List<KeyValuePair<int, string>>>> Entities(string file)
        {
            // DXF is read as alternating lines, a group code and then its value, using code page
            // 932 so Japanese titles round-trip.
            string[] a = File.ReadAllLines(file, Encoding.GetEncoding(932));
            var entities = new List<KeyValuePair<string, List<KeyValuePair<int, string>>>>();
            bool inside = false;
            // Steps two lines at a time; a trailing odd line is ignored because it has no value
            // line to pair with.
            for (int k = 0; k + 1 < a.Length; k += 2)
            {
                // A non-numeric code line makes int.Parse throw, so a file that is out of
                // code/value step fails the test instead of being misread.
                int code = int.Parse(a[k].Trim());
                string value = a[k + 1].Trim();
                // Only entities after the ENTITIES section name are collected; code 0 opens a new
                // entity whose type is its value, later pairs are attached to it, and ENDSEC stops
                // the scan so blocks and other sections are skipped.
                if (code == 2 && value == "ENTITIES") inside = true;
                else if (inside && code == 0 && value == "ENDSEC") break;
                else if (inside && code == 0) entities.Add(new KeyValuePair<string, List<KeyValuePair<int, string>>>(value, new List<KeyValuePair<int, string>>()));
                else if (inside && entities.Count > 0) entities[entities.Count - 1].Value.Add(new KeyValuePair<int, string>(code, value));
            }
            return entities;
        }

        [Fact]
        public void Print_PlanSheet_DrawsTheGridLinesAndTitleIntoTheDrawing_AndItsDxfHoldsThoseLines()
        {
            // The tables are copied inside the run because the print form and its drawing are
            // disposed when the designer run ends.
            DataTable lines = null, texts = null, circles = null;
            string file = Path.Combine(TestEnvironment.Home, "plan-" + Guid.NewGuid().ToString("N") + ".dxf");
            string shimasen = Path.ChangeExtension(file, ".shimasen.dxf");
            EscapeDesigner.Run((frm, dp) =>
            {
                Esc esc = SmallPlan(frm, dp);
                using (var print = new frmPrint(esc, dp, null) { Owner = frm })
                {
                    print.Show();
                    // The dialog callback selects one sheet, so Single also asserts that exactly
                    // one drawing was produced.
                    Drawing dwg = TestEnvironment.Field<List<Drawing>>(print, "m_Drawings").Single();
                    lines = dwg.LineTable.Copy();
                    texts = dwg.TextTable.Copy();
                    circles = dwg.CircleTable.Copy();
                    // DXF 出力 (tbtDxf) と同じく、用紙の図面をﾃﾝﾌﾟﾚｰﾄから書く
                    dwg.WriteDxf(Path.Combine(Bin, "Template", "Template.dxf"), file);
                    // The same drawing is written a second time with the other CAD target so the
                    // two text outputs can be compared.
                    dwg.Cad = CadEnum.Shimasen;
                    dwg.WriteDxf(Path.Combine(Bin, "Template", "Template.dxf"), shimasen);
                }
            }, f =>
            {
                // 図面ﾒﾆｭｰ: 1 階の床伏図だけを出力して OK
                if (!(f is frmDrawing d)) { f.Close(); return; }
                // Every dialog except the drawing menu is closed at once; in the menu only the row
                // titled 1階床伏図 is ticked for output, all others are cleared, and OK is pressed.
                var fg = TestEnvironment.Field<FlexGridEx>(d, "fg");
                for (int r = fg.Rows.Fixed; r < fg.Rows.Count; r++) fg[r, "F_Output"] = fg[r, "F_Title"].ToString() == "1階床伏図";
                TestEnvironment.Field<Button>(d, "btnOk").PerformClick();
            });

            try
            {
                // 通り芯は間隔を保ち、作図範囲の外へ両側とも同じだけ伸ばす。名前は丸の中
                DataRow[] v = Rows(lines, "BASELINE").Where(r => Get(r, "F_X1") == Get(r, "F_X2")).OrderBy(r => Get(r, "F_X1")).ToArray();
                DataRow[] h = Rows(lines, "BASELINE").Where(r => Get(r, "F_Y1") == Get(r, "F_Y2")).OrderBy(r => Get(r, "F_Y1")).ToArray();
                Assert.Equal(2, v.Length);
                Assert.Equal(2, h.Length);
                Assert.Equal(7280f, Get(v[1], "F_X1") - Get(v[0], "F_X1"), 1);
                Assert.Equal(5460f, Get(h[1], "F_Y1") - Get(h[0], "F_Y1"), 1);
                // ext is how far the vertical line reaches beyond the 5460 span in total: if it
                // ran from -1000 to 6460 its length is 7460, so ext is 2000, and the horizontal
                // line must then be 7280 + 2000 long.
                float ext = Math.Abs(Get(v[0], "F_Y2") - Get(v[0], "F_Y1")) - 5460f;
                Assert.True(ext > 0);
                Assert.Equal(ext, Math.Abs(Get(h[0], "F_X2") - Get(h[0], "F_X1")) - 7280f, 1);
                // Sorting the names removes any dependence on the order the labels were drawn.
                Assert.Equal(new[] { "X1", "X2", "Y1", "Y2" }, Rows(texts, "BASELINE").Select(r => r["F_Text"].ToString()).OrderBy(s => s));
                Assert.Equal(4, Rows(circles, "BASELINE").Count());
                Assert.Contains("1階床伏図", Rows(texts, "BORDER").Select(r => r["F_Text"].ToString()));
                Assert.Contains("1/50", Rows(texts, "BORDER").Select(r => r["F_Text"].ToString()));
                Assert.Contains("床リスト", Rows(texts, "TABLE").Select(r => r["F_Text"].ToString()));

                // DXF の ENTITIES には図面の線がそのままの画層と座標で並ぶ
                var dxf = Entities(file).Where(e => e.Key == "LINE").Select(e => e.Value.ToDictionary(p => p.Key, p => p.Value)).ToArray();
                // LINE entities are matched to LineTable rows by position, so the writer must emit
                // lines in table order and add no others; ToDictionary also throws if a LINE
                // repeats a group code.
                Assert.Equal(lines.Rows.Count, dxf.Length);
                for (int k = 0; k < dxf.Length; k++)
                {
                    DataRow r = lines.Rows[k];
                    // Group 8 is the layer, and 10/20 and 11/21 are the start and end X/Y.
                    Assert.Equal(r["F_Layer"].ToString(), dxf[k][8]);
                    Assert.Equal(new[] { Get(r, "F_X1"), Get(r, "F_Y1"), Get(r, "F_X2"), Get(r, "F_Y2") },
                        new[] { 10, 20, 11, 21 }.Select(c => float.Parse(dxf[k][c], System.Globalization.CultureInfo.InvariantCulture)).ToArray());
                }
                Assert.Contains(Entities(file), e => e.Key == "TEXT" && e.Value.Contains(new KeyValuePair<int, string>(1, "1階床伏図")));

                // しまセン向けの文字の幅係数は、文字の高さによらず 1/1.28
                var scales = Entities(shimasen).Where(e => e.Key == "TEXT").Select(e => float.Parse(e.Value.Single(p => p.Key == 41).Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                Assert.NotEmpty(scales);
                // 1/1.28 is 0.78125, compared to three decimals.
                Assert.All(scales, x => Assert.Equal(1f / 1.28f, x, 3));
            }
            finally
            {
                // File.Delete does not throw for a missing file, so cleanup also runs when writing
                // failed before the files existed.
                File.Delete(file);
                File.Delete(shimasen);
            }
        }

        [Fact]
        public void Elevation_ShowsTheWallOnItsOwnSide_WithTheStoreyHeight()
        {
            Dictionary<string, LineObject[]> walls = null, baseLines = null;
            float height = 0;
            EscapeDesigner.Run((frm, dp) =>
            {
                Esc esc = SmallPlan(frm, dp);
                // The expected wall height is the gap between the first two floor tops of the job.
                height = esc.FloorTop[1] - esc.FloorTop[0];
                using (var elevation = new frmElevation(esc, dp) { Owner = frm })
                {
                    elevation.Show();
                    // Layouts are keyed by title, so two layouts with the same title would make
                    // ToDictionary throw.
                    walls = TestEnvironment.Field<List<Layout>>(elevation, "m_Layouts")
                        .ToDictionary(l => l.Title, l => l.Panels[0].Lines.SearchByLayer("WALL").ToArray());
                    baseLines = TestEnvironment.Field<List<Layout>>(elevation, "m_Layouts")
                        .ToDictionary(l => l.Title, l => l.Panels[0].BaseLines.SearchByLayer("BASELINE").ToArray());
                }
            });

            // One layout per facing; only the south one has a wall because SmallPlan draws a
            // single wall along Y=0.
            Assert.Equal(4, walls.Count);
            LineObject[] south = walls.Single(w => w.Key.StartsWith("南")).Value;
            // The south wall appears as four lines, and its largest vertical and horizontal spans
            // must equal the storey height and the 7280 wall length.
            Assert.Equal(4, south.Length);
            Assert.Equal(height, south.Max(l => Math.Abs(l.Ey - l.Sy)), 1);
            Assert.Equal(7280f, south.Max(l => Math.Abs(l.Ex - l.Sx)), 1);
            Assert.Empty(walls.Single(w => w.Key.StartsWith("北")).Value);
            // 北立面の通り芯は南と同じ X1・X2 の縦線だけ (斜めの線はない)
            LineObject[] north = baseLines.Single(b => b.Key.StartsWith("北")).Value;
            // Both grid lines X1 and X2 must appear as vertical lines, and every grid line must be
            // either vertical or horizontal.
            Assert.Equal(2, north.Count(l => l.Sx == l.Ex));
            Assert.All(north, l => Assert.True(l.Sx == l.Ex || l.Sy == l.Ey));
        }

        // 小さな物件: 南の外壁 1 枚 (窓 1 つ)、2 階の屋根、1 階の床。外皮リストはマスターの構成、各部位の U は
        // frmWall / frmRoof / frmFloor と同じく GetPartUi の値
        private static void NewJob(Esc esc, DrawingPanel dp, int wallTypes = 1)
        {
            // The job's skin list starts as a copy of the master, so adding extra types below does
            // not touch the master table.
            esc.SkinList = esc.MtSkin.Copy();

            var fixtures = new DataTable("FixtureList");
            foreach (string c in new[] { "F_Name", "F_Accessory", "F_Maker", "F_Series", "F_Order" }) fixtures.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "F_Row", "F_Roh", "F_UiOrigin", "F_Ui", "F_Eta" }) fixtures.Columns.Add(c, typeof(float));
            fixtures.Columns.Add("F_IsDoor", typeof(bool));
            // One fixture row, WD1, 1690 by 1370 with Ui 2.33 and eta 0.51; the south wall's
            // window refers to it by name.
            fixtures.Rows.Add("WD1", "", "LIXIL", "S", "0001", 1690f, 1370f, 2.33f, 2.33f, 0.51f, false);
            esc.FixtureList = fixtures;

            string wallType = esc.GetPartTypeList("外壁", true)[0];
            // Each extra type copies the master rows of the first wall type under a new name,
            // wallType plus a number, so with wallTypes = 3 the types are wallType, wallType1 and
            // wallType2, all with the same construction.
            for (int i = 1; i < wallTypes; i++)
            {
                // 同じ構成を別の種類名で外皮リストに足す (種類の多い物件)
                foreach (DataRow r in esc.MtSkin.Select("F_Part = '外壁' AND F_Type = '" + wallType + "'"))
                {
                    DataRow n = esc.SkinList.NewRow();
                    n.ItemArray = r.ItemArray;
                    n["F_Type"] = wallType + i;
                    esc.SkinList.Rows.Add(n);
                }
            }
            for (int i = 0; i < wallTypes; i++)
            {
                string type = i == 0 ? wallType : wallType + i;
                // Walls are laid 1000 apart in Y so they do not overlap, each 9100 long facing
                // south.
                var wall = new LineObject(new PointF(0, i * 1000), new PointF(9100, i * 1000)) { Layer = "Wall1" };
                wall.Info.Set("Type", type);
                wall.Info.Set("Direction", "南");
                wall.Info.Set("TotalArea", "24.57");
                // Only the first wall holds the window, and its excluded area is the window's
                // size: 1.69 m × 1.37 m = 2.3153 m²; 24.57 is 9.1 m × 2.7 m.
                wall.Info.Set("ExceptArea", i == 0 ? "2.3153" : "0");
                // All walls take the U of the base type, which matches the copies because their
                // construction is the same.
                wall.Info.Set("Ui", esc.GetPartUi("外壁", wallType).ToString());
                if (i == 0)
                    wall.Opens.Add(new OpenObject("WD1", 1000, 1690, 120) { Tag = "500,900," + Esc.FixtureEtaCCoef + "," + Esc.FixtureEtaHCoef });
                dp.Lines.Add(wall);
            }

            string roofType = esc.GetPartTypeList("屋根", true)[0];
            // Roof and floor both cover 9100 × 6600, that is 9.1 m × 6.6 m = 60.06 m² of
            // TotalArea.
            var roof = new PolygonObject(new[] { new PointF(0, 0), new PointF(9100, 0), new PointF(9100, 6600), new PointF(0, 6600) }) { Layer = "Roof2" };
            roof.Info.Set("Type", roofType);
            roof.Info.Set("Kind", "屋根");
            roof.Info.Set("TotalArea", "60.06");
            roof.Info.Set("ExceptArea", "0");
            roof.Info.Set("Ui", esc.GetPartUi("屋根", roofType).ToString());
            roof.Info.Set("TempCoef", "1.0");
            dp.Polygons.Add(roof);

            string floorType = esc.GetPartTypeList("床", true)[0];
            var floor = new PolygonObject(new[] { new PointF(0, 0), new PointF(9100, 0), new PointF(9100, 6600), new PointF(0, 6600) }) { Layer = "Floor1" };
            floor.Info.Set("Type", floorType);
            floor.Info.Set("Kind", "その他床");
            floor.Info.Set("TotalArea", "60.06");
            floor.Info.Set("ExceptArea", "0");
            floor.Info.Set("Ui", esc.GetPartUi("床", floorType).ToString());
            floor.Info.Set("TempCoef", "0.7");
            dp.Polygons.Add(floor);
        }

        // Excel.cs はﾃﾝﾌﾟﾚｰﾄを Application.StartupPath (ﾃｽﾄではﾃｽﾄﾎｽﾄのﾌｫﾙﾀﾞ) の Template から読む:
        // そこに無いものだけﾋﾞﾙﾄﾞの出力から写して frmDesigner の物件で body を実行し、写したものは後で消す
        private static void RunWithTemplates(Action<Esc, DrawingPanel> body)
        {
            string dir = Path.Combine(Application.StartupPath, "Template");
            // Records whether this call created the folder, so it is removed afterwards only in
            // that case and only if empty.
            bool made = !Directory.Exists(dir);
            var copied = new List<string>();
            try
            {
                Directory.CreateDirectory(dir);
                foreach (string f in Directory.GetFiles(Path.Combine(Bin, "Template"), "*.xlsx"))
                {
                    string to = Path.Combine(dir, Path.GetFileName(f));
                    // Templates already present are neither overwritten nor, later, deleted; only
                    // files this call copied are cleaned up.
                    if (File.Exists(to)) continue;
                    File.Copy(f, to);
                    copied.Add(to);
                }
                // The body gets the designer's own job and panel, the same objects the Excel
                // writer reads from.
                EscapeDesigner.Run((frm, dp) => body(TestEnvironment.Field<Esc>(frm, "m_Esc"), dp));
            }
            finally
            {
                foreach (string f in copied) File.Delete(f);
                if (made && Directory.Exists(dir) && !Directory.EnumerateFileSystemEntries(dir).Any()) Directory.Delete(dir);
            }
        }

        private static string NewFolder()
        {
            // A new GUID-named folder per call keeps output files of separate tests from
            // colliding.
            string folder = Path.Combine(TestEnvironment.Home, "excel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void MnuExcel_WritesEachPartWithItsU_AndTheUaAndEtaAcTheJobComputes()
        {
            RunWithTemplates((esc, dp) =>
            {
                NewJob(esc, dp);
                var xls = new Excel(esc, dp, NewFolder());
                xls.CreatePartSheet();
                xls.CreateResultSheet();

                // 外皮一覧 (frmGrid) と同じ集計: UA = ΣU·A·H / ΣA, ηAC = 100 ΣηC / ΣA
                double area = 0, loss = 0, cooling = 0;
                // Sums over every row of the outer table; a row with no eta value adds 0 to
                // cooling but its area still counts in the divisor.
                using (DataTable outer = esc.GetOuterTable(dp))
                    foreach (DataRow r in outer.Rows)
                    {
                        area += Convert.ToDouble(r["F_Area"]);
                        loss += Convert.ToDouble(r["F_HeatLoss"]);
                        cooling += r["F_EtaAC"] == DBNull.Value ? 0 : Convert.ToDouble(r["F_EtaAC"]);
                    }

                // With few enough types, exactly the part file and then the result file are
                // listed, in that order.
                Assert.Equal(new[] { xls.PartFileName, xls.ResultFileName }, xls.OutputFiles);
                using (var wb = new XLWorkbook(xls.ResultFileName))
                {
                    IXLWorksheet result = wb.Worksheet("共通条件・結果");
                    Assert.Equal("６地域", result.Cell("AA7").GetString());
                    // AF22 must hold loss / area and AF23 100 × cooling / area, both to three
                    // decimals.
                    Assert.Equal(loss / area, result.Cell("AF22").GetDouble(), 3);
                    Assert.Equal(100 * cooling / area, result.Cell("AF23").GetDouble(), 3);
                    Assert.Equal("WD1", wb.Worksheet("Ａ（南）").Cell("B8").GetString());
                }

                using (var wb = new XLWorkbook(xls.PartFileName))
                {
                    IXLWorksheet sheet = wb.Worksheet("木造用");
                    foreach (string part in new[] { "屋根", "床", "外壁" })
                    {
                        // 部位の欄から 3 行下・1 列左が種類、15 行下・4 列右が U
                        IXLCell cell = sheet.CellsUsed(c => c.GetString() == part).Single();
                        string type = sheet.Cell(cell.Address.RowNumber + 3, cell.Address.ColumnNumber - 1).GetString();
                        Assert.Equal(esc.GetPartTypeList(part, true)[0], type);
                        // The U in the workbook must match GetPartUi for the type found in the
                        // sheet, to three decimals.
                        Assert.Equal(esc.GetPartUi(part, type), sheet.Cell(cell.Address.RowNumber + 15, cell.Address.ColumnNumber + 4).GetDouble(), 3);
                    }
                }
            });
        }

        [Fact]
        public void CreatePartSheet_WithMoreTypesThanEightBlocks_WritesNumberedFiles()
        {
            RunWithTemplates((esc, dp) =>
            {
                // 屋根・床・外壁 8 種類 = 10 枠: 1 枚目に 8 枠、2 枚目に残りの 2 枠
                NewJob(esc, dp, 8);
                var xls = new Excel(esc, dp, NewFolder());
                xls.CreatePartSheet();

                // When the blocks overflow one workbook, the output names get -1, -2 before the
                // extension and the plain name is not written.
                string stem = xls.PartFileName.Replace(".xlsx", "");
                Assert.Equal(new[] { stem + "-1.xlsx", stem + "-2.xlsx" }, xls.OutputFiles);
                Assert.False(File.Exists(xls.PartFileName));
                using (var wb = new XLWorkbook(xls.OutputFiles[1]))
                {
                    IXLWorksheet sheet = wb.Worksheet("木造用");
                    // The second file holds two wall blocks at rows 5 and 28 of column 3, and row
                    // 5 of column 11 stays empty.
                    Assert.Equal("外壁", sheet.Cell(5, 3).GetString());
                    Assert.Equal("外壁", sheet.Cell(28, 3).GetString());
                    Assert.Equal(string.Empty, sheet.Cell(5, 11).GetString());
                }
            });
        }

        // サッシ協会の *db*.xlsx の形: 7 行目に Ui の見出し (9–18 列)、16 行目からメーカー・シリーズ…、
        // Ui は見出しの列に "0" の印 (なければ 19 列)、η は 21 列から
        private static void WriteDb(string file, params object[][] rows)
        {
            using (var wb = new XLWorkbook())
            {
                IXLWorksheet ws = wb.AddWorksheet("db");
                // Ten Ui headings across columns 9 to 18 of row 7; a row marks its Ui by putting 0
                // under one of these columns.
                double[] heads = { 4.65, 4.07, 3.49, 2.91, 2.33, 2.15, 1.90, 1.60, 1.30, 1.10 };
                for (int i = 0; i < heads.Length; i++) ws.Cell(7, 9 + i).Value = heads[i];
                for (int r = 0; r < rows.Length; r++)
                {
                    object[] v = rows[r];
                    int row = 16 + r;
                    for (int c = 0; c < 6; c++) ws.Cell(row, 2 + c).Value = v[c];
                    // An int in v[6] is a column number to mark: 13 is the fifth heading, 2.33,
                    // and 9 the first, 4.65; any other value, such as 1.9, is written to column 19
                    // as the Ui itself.
                    if (v[6] is int mark) ws.Cell(row, mark).Value = 0;
                    else ws.Cell(row, 19).Value = v[6];
                    ws.Cell(row, 20).Value = "JIS";
                    // v[7] goes to column 21, which the import reads as F_Eta00; columns 22 and 23
                    // get fixed values.
                    ws.Cell(row, 21).Value = v[7];
                    ws.Cell(row, 22).Value = 0.45;
                    ws.Cell(row, 23).Value = 0.40;
                }
                wb.SaveAs(file);
            }
        }

        [Fact]
        public void ImportFixtureTable_AddsTheSheetRows_AndSkipsRowsAlreadyInTheMaster()
        {
            // The same file is rewritten between the two imports, so the second import reads the
            // three-row version.
            string db = Path.Combine(NewFolder(), "sash_db.xlsx");
            object[] lixil = { "LIXIL", "サーモスX", "引違い窓", "2枚建", "アルミ樹脂複合", "Low-E複層", 13, 0.51 };
            object[] ykk = { "YKK AP", "APW330", "縦すべり出し窓", "単窓", "樹脂", "Low-E複層", 1.9, 0.40 };
            object[] sankyo = { "三協立山", "アルジオ", "FIX窓", "単窓", "アルミ樹脂複合", "複層", 9, 0.63 };

            DataTable first = null, second = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                Esc esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
                WriteDb(db, lixil, ykk);
                // Results are captured inside the run and asserted after it returns; the first
                // import's table becomes the master before the second import.
                first = new Excel(esc).ImportFixtureTable(db, true);
                esc.MtFixture = first.Copy();
                WriteDb(db, lixil, ykk, sankyo);
                second = new Excel(esc).ImportFixtureTable(db, false);
            });

            Assert.Equal(2, first.Rows.Count);
            DataRow row = first.Select("F_Maker = 'LIXIL'").Single();
            Assert.Equal("サーモスX", row["F_Series"]);
            // 2.33 comes from the marked column 13, and 0.51 from column 21 of the first row.
            Assert.Equal(2.33f, Convert.ToSingle(row["F_Ui"]));
            Assert.Equal(0.51f, Convert.ToSingle(row["F_Eta00"]));
            row = first.Select("F_Maker = 'YKK AP'").Single();
            Assert.Equal(1.9f, Convert.ToSingle(row["F_Ui"]));
            // The second row's Ui 1.9 is read from column 19, as it has no marked heading.
            Assert.Equal("020001", row["F_Order"]);

            // 2 回目: 既にある 2 行は飛ばし、新しい 1 行だけ足す
            Assert.Equal(3, second.Rows.Count);
            row = second.Select("F_Maker = '三協立山'").Single();
            // The third row's mark in column 9 gives 4.65, the first heading.
            Assert.Equal(4.65f, Convert.ToSingle(row["F_Ui"]));
            Assert.Equal("030002", row["F_Order"]);
        }
    }
}
