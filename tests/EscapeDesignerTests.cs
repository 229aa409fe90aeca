/*
 * Runs Escape's designer through EscapeDesigner.Run and checks it by reading and setting private
 * fields and calling private handlers by name. The save and load tests either use two separate Run
 * calls or reload within one, so what comes back is what the saved file carries. The image tests
 * set PlanImageFile and the image fields directly, then drive menus and panel clicks to check
 * placement, undo, redo and per-floor loading. Temporary files carry a GUID in their names under
 * TestEnvironment.Home and are deleted after the run.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Escape;
using SYRALIO;
using Xunit;

namespace Tests
{
    // frmDesigner をﾗｲｾﾝｽ確認の後ろで直接作る: 起動 (ﾏｽﾀｰ・ﾊﾝﾄﾞﾗ)、ﾌｧｲﾙの保存と読込、ﾚｲﾔの表示、通り芯の生成
    public class EscapeDesignerTests
    {
        [Fact]
        public void Load_ReadsTheMastersAndWiresThePanel_TheStatusBarShowsTheWorldPoint()
        {
            int[] rows = null;
            string status = null;
            float pixel = 0;
            EscapeDesigner.Run((frm, dp) =>
            {
                var esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
                // A null master table counts as 0 rows, which the later Assert.All rejects, so all
                // six tables must load with rows.
                rows = new[] { esc.MtInsulationGrade, esc.MtRs, esc.MtHeatConductivity, esc.MtAreaRatio, esc.MtDirectionCoef, esc.MtSkin }
                    .Select(t => t == null ? 0 : t.Rows.Count).ToArray();

                Point p = dp.ConvertToUcs(new PointF(1820, 910));
                // The status text is read right after this move, which is sent with no button
                // held.
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dp, new object[] { new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0) });
                status = TestEnvironment.Field<StatusStrip>(frm, "sts").Items[1].Text;
                // The world width of one screen pixel at the current zoom, used as the tolerance
                // for the shown coordinates.
                pixel = Math.Abs(dp.ConvertToWcs(new Point(p.X + 1, p.Y)).X - dp.ConvertToWcs(p).X);
            });

            Assert.All(rows, n => Assert.True(n > 0));
            // 状態ﾊﾞｰにはｶｰｿﾙの画素が表す世界座標 (1画素の幅まで)
            var m = System.Text.RegularExpressions.Regex.Match(status ?? "", @"^X=(-?\d+)  Y=(-?\d+)$");
            // The pattern expects whole numbers as X=<x>, two spaces, Y=<y>, e.g. "X=1820  Y=910"
            // when the pixel maps exactly.
            Assert.True(m.Success, status);
            // The extra 1 allows for rounding to whole units on top of the pixel width.
            Assert.InRange(float.Parse(m.Groups[1].Value), 1820 - pixel - 1, 1820 + pixel + 1);
            Assert.InRange(float.Parse(m.Groups[2].Value), 910 - pixel - 1, 910 + pixel + 1);
        }

        [Fact]
        public void SaveThenLoad_RestoresThePlanTheJobAndTheListsAndShowsTheRecentFile()
        {
            string folder = Path.Combine(TestEnvironment.Home, "job" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "test.esc");
            int skins = 0;
            EscapeDesigner.Run((frm, dp) =>
            {
                var esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
                dp.BaseLines.Add(new LineObject(new PointF(0, 0), new PointF(0, 5460), "X1", Color.Red, 1f, System.Drawing.Drawing2D.DashStyle.Dot, "BaseLine"));
                // A 7280 by 5460 rectangle whose area after loading must be 7280 × 5460 =
                // 39,748,800.
                int i = dp.Polygons.Add(new[] { new PointF(0, 0), new PointF(7280, 0), new PointF(7280, 5460), new PointF(0, 5460) });
                dp.Polygons[i].Layer = "Outline1";
                dp.Polygons[i].Info.Set("Height", "2850");
                dp.JobInfo.Set("JobTitle", "試験邸");
                dp.JobInfo.Set("Region", "6");

                // 外皮ﾘｽﾄ・建具ﾘｽﾄは各画面が付ける名前の表
                esc.SkinList = esc.MtSkin.Copy();
                // The copy is renamed SkinList, and its row count is kept for comparison after
                // reload.
                esc.SkinList.TableName = "SkinList";
                skins = esc.SkinList.Rows.Count;
                esc.FixtureList = new DataTable("FixtureList");
                esc.FixtureList.Columns.Add("F_Name", typeof(string));
                esc.FixtureList.Columns.Add("F_Ui", typeof(float));
                esc.FixtureList.Rows.Add("AW-1", 4.65f);

                // SaveData is private and is called by name with the target path.
                TestEnvironment.Invoke(frm, "SaveData", file);
            });

            LineObject[] lines = null;
            PolygonObject[] outlines = null;
            Esc loaded = null;
            string title = null, recent = null;
            bool recentShown = false, secondShown = true;
            // The second Run builds a new designer with a new Esc, so everything asserted below
            // comes from the file.
            EscapeDesigner.Run((frm, dp) =>
            {
                TestEnvironment.Invoke(frm, "LoadData", file);
                loaded = TestEnvironment.Field<Esc>(frm, "m_Esc");
                lines = dp.BaseLines.SearchByLayer("BaseLine").ToArray();
                outlines = dp.Polygons.SearchByLayer("Outline1").ToArray();
                title = frm.Text;
                var menu = TestEnvironment.Field<ToolStripMenuItem>(frm, "mnuRecentFile0");
                // Only the first recent-file entry may be visible, and its Tag must hold the full
                // path of the loaded file.
                recentShown = menu.Available;
                recent = menu.Tag as string;
                secondShown = TestEnvironment.Field<ToolStripMenuItem>(frm, "mnuRecentFile1").Available;
            });
            // Removes the job folder, with the saved file in it, once both runs are done.
            Directory.Delete(folder, true);

            Assert.Single(lines);
            Assert.Equal("X1", lines[0].Name);
            Assert.Equal(new PointF(0, 5460), lines[0].End);
            Assert.Single(outlines);
            Assert.Equal(7280f * 5460f, outlines[0].GetArea(), 0);
            Assert.Equal("2850", outlines[0].Info["Height"].ToString());
            Assert.Equal("試験邸", loaded.JobTitle);
            Assert.Equal("6", loaded.Region);
            Assert.Equal(skins, loaded.SkinList.Rows.Count);
            Assert.Equal("AW-1", loaded.FixtureList.Rows[0]["F_Name"].ToString());
            Assert.Contains("test", title);
            Assert.True(recentShown);
            Assert.Equal(file, recent);
            Assert.False(secondShown);
        }

        [Fact]
        public void New_AfterAJobWithADirectionMark_LeavesNoMark()
        {
            string file = Path.Combine(TestEnvironment.Home, "dir" + Guid.NewGuid().ToString("N") + ".esc");
            int marked = -1, renewed = -1;
            EscapeDesigner.Run((frm, dp) =>
            {
                // 方位を入れた物件を開くと方位ﾏｰｸが出る。新規ではそれが消える
                dp.JobInfo.Set("DirectionAngle", "30");
                // The mark is counted only after LoadData, not right after DirectionAngle is set.
                TestEnvironment.Invoke(frm, "SaveData", file);
                TestEnvironment.Invoke(frm, "LoadData", file);
                // The mark is found by the control name dpDirection anywhere under the panel; the
                // count must be 1 after loading and 0 after New.
                marked = dp.Controls.Find("dpDirection", true).Length;
                EscapeDesigner.Press(frm, "mnuNew");
                renewed = dp.Controls.Find("dpDirection", true).Length;
            });
            File.Delete(file);

            Assert.Equal(1, marked);
            Assert.Equal(0, renewed);
        }

        [Fact]
        public void AdjustImage_MovedImageKeepsItsPlaceWhenTheFloorIsChangedAndBack()
        {
            string bmp = Path.Combine(TestEnvironment.Home, "trace" + Guid.NewGuid().ToString("N") + ".bmp");
            using (var b = new Bitmap(200, 100)) b.Save(bmp, System.Drawing.Imaging.ImageFormat.Bmp);
            PointF initial = PointF.Empty, saved = PointF.Empty, shown = PointF.Empty;
            EscapeDesigner.Run((frm, dp) =>
            {
                // ｲﾒｰｼﾞ挿入の画面で基準点を選んだ後の状態から、画面上の2点をｸﾘｯｸして下絵を置く
                var esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
                esc.PlanImageFile[0] = bmp;
                // Sets the private fields that the insert-image screen leaves behind: the bitmap,
                // a ratio of 1 in each of five entries and the two image points (0,100) and
                // (200,0).
                frm.GetType().GetField("m_Image", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frm, Esc.GetImageFromFile(bmp));
                frm.GetType().GetField("m_ImageRatio", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frm, new float[] { 1, 1, 1, 1, 1 });
                frm.GetType().GetField("m_ImagePoint1", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frm, new Point(0, 100));
                frm.GetType().GetField("m_ImagePoint2", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frm, new Point(200, 0));
                // Two clicks at screen points (100,300) and (300,200) go straight to the private
                // click handler to place the image.
                TestEnvironment.Invoke(frm, "dp_MouseClick", dp, new MouseEventArgs(MouseButtons.Left, 1, 100, 300, 0));
                TestEnvironment.Invoke(frm, "dp_MouseClick", dp, new MouseEventArgs(MouseButtons.Left, 1, 300, 200, 0));
                initial = esc.PlanInitialOrigin[0];

                // 調整画面で → 2回、↑ 1回 (100 ずつ)、2階へ移って1階に戻る
                EscapeDesigner.Press(frm, "mnuAdjustImage");
                var adjust = Application.OpenForms.OfType<frmAdjustImage>().Single();
                TestEnvironment.Field<Button>(adjust, "btnRight").PerformClick();
                TestEnvironment.Field<Button>(adjust, "btnRight").PerformClick();
                TestEnvironment.Field<Button>(adjust, "btnUp").PerformClick();
                // tab is public on frmDesigner; DoEvents after each change lets its handlers
                // finish before the next step.
                frm.tab.SelectedIndex = 1;
                Application.DoEvents();
                frm.tab.SelectedIndex = 0;
                Application.DoEvents();
                saved = esc.PlanImageOrigin[0];
                shown = dp.ImageOrigin;
            });
            File.Delete(bmp);

            // E.g. an initial origin of (0,0) must become (200,100), both stored for floor 1 and
            // shown by the panel.
            Assert.Equal(new PointF(initial.X + 200, initial.Y + 100), saved);
            Assert.Equal(saved, shown);
        }

        [Fact]
        public void Undo_AfterOpeningAJobWithAnImage_KeepsTheImage()
        {
            string bmp = Path.Combine(TestEnvironment.Home, "trace" + Guid.NewGuid().ToString("N") + ".bmp");
            using (var b = new Bitmap(200, 100)) b.Save(bmp, System.Drawing.Imaging.ImageFormat.Bmp);
            string file = Path.Combine(TestEnvironment.Home, "img" + Guid.NewGuid().ToString("N") + ".esc");
            string kept = null;
            bool shown = false;
            EscapeDesigner.Run((frm, dp) =>
            {
                // 使っているうちの削除・元に戻すが JobInfo に残した古い値 ("||||") ごと保存した、下絵と床のある物件
                var esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
                esc.PlanImageFile[0] = bmp;
                // The value "||||" is written into JobInfo before saving, so the reloaded job
                // carries it.
                dp.JobInfo.Set("PlanImageFile", "||||");
                int i = dp.Polygons.Add(new[] { new PointF(0, 0), new PointF(3640, 0), new PointF(3640, 2730), new PointF(0, 2730) });
                dp.Polygons[i].Layer = "Floor1";
                TestEnvironment.Invoke(frm, "SaveData", file);
                TestEnvironment.Invoke(frm, "LoadData", file);

                // 開いてから床を1つ削除して元に戻す
                TestEnvironment.Field<RadioButton>(frm, "rdoFloor").PerformClick();
                // Floor mode, the delete button and a click at (1820,0), on the floor's edge, make
                // the deletion that undo then reverses.
                EscapeDesigner.Press(frm, "btnDelete");
                EscapeDesigner.Click(dp, 1820, 0);
                EscapeDesigner.Press(frm, "mnuUndo");
                kept = esc.PlanImageFile[0];
                shown = dp.ImageData != null;
            });
            File.Delete(bmp);
            File.Delete(file);

            // EndsWith lets the stored path differ in folder, as long as the bitmap's file name
            // remains.
            Assert.EndsWith(Path.GetFileName(bmp), kept);
            Assert.True(shown);
        }

        [Fact]
        public void ImageDelete_UndoRedoUndo_ShowsTheImageAgain()
        {
            string bmp = Path.Combine(TestEnvironment.Home, "trace" + Guid.NewGuid().ToString("N") + ".bmp");
            using (var b = new Bitmap(200, 100)) b.Save(bmp, System.Drawing.Imaging.ImageFormat.Bmp);
            bool redone = true, undone = false;
            EscapeDesigner.Run((frm, dp) =>
            {
                TestEnvironment.Field<Esc>(frm, "m_Esc").PlanImageFile[0] = bmp;
                // The tab change handler is called directly once after setting the file, as a
                // change of floor would call it.
                TestEnvironment.Invoke(frm, "tab_SelectedIndexChanged", frm, EventArgs.Empty);
                EscapeDesigner.Press(frm, "mnuDeleteImage");
                EscapeDesigner.Press(frm, "mnuUndo");
                // Delete, undo and redo must leave no image; a final undo must bring it back.
                EscapeDesigner.Press(frm, "mnuRedo");
                redone = dp.ImageData != null;
                EscapeDesigner.Press(frm, "mnuUndo");
                undone = dp.ImageData != null;
            });
            File.Delete(bmp);

            Assert.False(redone);
            Assert.True(undone);
        }

        [Fact]
        public void SaveThenLoad_AnImageOnlyOn2F_ReopensOn2F()
        {
            string bmp = Path.Combine(TestEnvironment.Home, "trace" + Guid.NewGuid().ToString("N") + ".bmp");
            using (var b = new Bitmap(200, 100)) b.Save(bmp, System.Drawing.Imaging.ImageFormat.Bmp);
            string file = Path.Combine(TestEnvironment.Home, "img" + Guid.NewGuid().ToString("N") + ".esc");
            string[] files = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                var esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
                // Only the second floor's slot gets the image; slot 0 must come back as an empty
                // string, not as the 2F file.
                esc.PlanImageFile[1] = bmp;
                TestEnvironment.Invoke(frm, "SaveData", file);
                TestEnvironment.Invoke(frm, "LoadData", file);
                files = esc.PlanImageFile.ToArray();
            });
            File.Delete(bmp);
            File.Delete(file);

            Assert.Equal(string.Empty, files[0]);
            Assert.EndsWith(Path.GetFileName(bmp), files[1]);
        }

        [Fact]
        public void LayerCheckBoxes_HideTheLayerAndShowTheUpperFloorWallsOnlyWhenAsked()
        {
            bool outline = true, baseLine = false, upperHidden = true, upperShown = false;
            EscapeDesigner.Run((frm, dp) =>
            {
                dp.BaseLines.Add(new LineObject(new PointF(0, 0), new PointF(0, 5460), "X1", Color.Red, 1f, System.Drawing.Drawing2D.DashStyle.Dot, "BaseLine"));
                int i = dp.Polygons.Add(new[] { new PointF(0, 0), new PointF(3640, 0), new PointF(3640, 2730), new PointF(0, 2730) });
                dp.Polygons[i].Layer = "Outline1";
                int j = dp.Lines.Add(new PointF(0, 0), new PointF(3640, 0));
                dp.Lines[j].Layer = "Wall2";

                // Setting Checked raises the box's change event synchronously, so visibility can
                // be read straight afterwards.
                TestEnvironment.Field<CheckBox>(frm, "chkUpper").Checked = false;
                TestEnvironment.Field<CheckBox>(frm, "chkOutline").Checked = false;
                outline = dp.Polygons[i].Visible;
                baseLine = dp.BaseLines[0].Visible;
                // With chkUpper off, the Wall2 line must be hidden, while the BaseLine layer stays
                // visible because only chkOutline and chkUpper changed.
                upperHidden = dp.Lines[j].Visible;

                TestEnvironment.Field<CheckBox>(frm, "chkUpper").Checked = true;
                upperShown = dp.Lines[j].Visible;
            });

            Assert.False(outline);
            Assert.True(baseLine);
            Assert.False(upperHidden);
            Assert.True(upperShown);
        }

        [Fact]
        public void DrawBaseLine_ReplacesTheBaseLinesWithTheNamedOnesAtThePitchesAndDimensionsThem()
        {
            LineObject[] lines = null;
            string[] dims = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                dp.BaseLines.Add(new LineObject(new PointF(455, 0), new PointF(455, 910), "old", Color.Red, 1f, System.Drawing.Drawing2D.DashStyle.Dot, "BaseLine"));
                // DrawBaseLine is private and is given an X pitch of 1820 with three names and a Y
                // pitch of 910 with two names.
                TestEnvironment.Invoke(frm, "DrawBaseLine", 1820f, new[] { "X1", "X2", "X3" }, 910f, new[] { "Y1", "Y2" });
                lines = dp.BaseLines.SearchByLayer("BaseLine").ToArray();
                dims = dp.Dimensions.Where(d => d.Layer == "Dimension").Select(d => d.Text).ToArray();
            });

            // Traced: X lines at x = 0, 1820 and 3640 run from y 0 to 910, and Y lines at y = 0
            // and 910 run from x 0 to 3640; the old line must be gone.
            Assert.Equal(new[] { "X1", "X2", "X3", "Y1", "Y2" }, lines.Select(l => l.Name));
            Assert.Equal(new PointF(1820, 0), lines[1].Start);
            Assert.Equal(new PointF(1820, 910), lines[1].End);
            Assert.Equal(new PointF(0, 910), lines[4].Start);
            Assert.Equal(new PointF(3640, 910), lines[4].End);
            // One dimension per gap: two X gaps of 1820 and one Y gap of 910.
            Assert.Equal(new[] { "1820", "1820", "910" }, dims);
        }
    }
}
