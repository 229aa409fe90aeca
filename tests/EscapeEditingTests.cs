/*
 * Exercises the designer's editing commands. Each test seeds the panel's lines, polygons or
 * strings directly, presses command buttons and menus through EscapeDesigner, and clicks the panel
 * at world coordinates in mm. Results are read back from the panel's collections, from the tooltip
 * on the panel, or from the designer's undo manager. Dialogs raised during a command, such as the
 * distance, roof and wall dialogs, are answered by the second action passed to EscapeDesigner.Run,
 * and Distance builds the handler for the distance dialog. Each handler closes any form it doesn't
 * expect, so the run never waits on a dialog nobody answers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Escape;
using SYRALIO;
using Xunit;

namespace Tests
{
    // Escape の編集の仕事: ｺﾏﾝﾄﾞﾎﾞﾀﾝ・ﾒﾆｭｰが設定したﾓｰﾄﾞでﾊﾟﾈﾙをﾏｳｽ操作し、frmDesigner のﾊﾝﾄﾞﾗの結果を図面で確かめる。
    // frmDesigner はﾗｲｾﾝｽ確認の後ろ (Program.Main の先) で直接作る
    public class EscapeEditingTests
    {
        // 距離入力画面に距離を入れて OK
        private static Action<Form> Distance(float x, float y)
        {
            // The returned handler gives every distance dialog in a run the same offset, so each
            // move in a test shifts by x and y.
            return f =>
            {
                // Any other form is closed so the command doesn't wait on it.
                if (!(f is frmDistance d)) { f.Close(); return; }
                d.X = x;
                d.Y = y;
                TestEnvironment.Field<Button>(d, "btnOk").PerformClick();
            };
        }

        [Fact]
        public void BaseLineMove_AfterAMultiSelection_MovesTheClickedLineAndUndoPutsItBack()
        {
            // NaN start values make a missing read fail the equality asserts.
            float movedX = float.NaN, undoneX = float.NaN;
            EscapeDesigner.Run((frm, dp) =>
            {
                // A vertical line at X 1820; its layer must be the BaseLine name for the move
                // command to pick it.
                var line = new LineObject(new PointF(1820, 0), new PointF(1820, 9100));
                line.Layer = LayerEnum.BaseLine.ToString();
                dp.BaseLines.Add(line);

                // 複数選択の移動の後でも、移動ﾎﾞﾀﾝは1本ずつのｸﾘｯｸに戻る
                EscapeDesigner.Press(frm, "mnuMultiMove");
                // btnMove must switch back to picking one line per click, even after mnuMultiMove
                // set the multi-select move.
                EscapeDesigner.Press(frm, "btnMove");
                // The click lands on the line's midpoint and picks it, then the distance handler
                // moves it 910 in X: 1820 + 910 = 2730.
                EscapeDesigner.Click(dp, 1820, 4550);
                movedX = dp.BaseLines[0].Start.X;

                // One undo must put the line back at 1820.
                EscapeDesigner.Press(frm, "mnuUndo");
                undoneX = dp.BaseLines[0].Start.X;
            }, Distance(910, 0));

            Assert.Equal(2730f, movedX, 1);
            Assert.Equal(1820f, undoneX, 1);
        }

        [Fact]
        public void BaseLineMove_TwiceAfterARedo_KeepsTheUndoHistory()
        {
            float undoneX = float.NaN;
            EscapeDesigner.Run((frm, dp) =>
            {
                dp.BaseLines.Add(new LineObject(new PointF(1820, 0), new PointF(1820, 9100)) { Layer = LayerEnum.BaseLine.ToString() });
                // The first move takes the line to 2730, undo returns it to 1820, and redo brings
                // it back to 2730.
                EscapeDesigner.Press(frm, "btnMove");
                EscapeDesigner.Click(dp, 1820, 4550);
                EscapeDesigner.Press(frm, "mnuUndo");
                EscapeDesigner.Press(frm, "mnuRedo");
                // やり直しの後の2回の移動は、元に戻すで1回ずつ戻る
                EscapeDesigner.Press(frm, "btnMove");
                // This click picks the line at its current X of 2730 and moves it to 3640.
                EscapeDesigner.Click(dp, 2730, 4550);
                EscapeDesigner.Press(frm, "btnMove");
                // The next click picks the line at 3640 and moves it to 4550.
                EscapeDesigner.Click(dp, 3640, 4550);
                // One undo must stop at 3640, which shows that the redo left the history intact
                // and each move is its own step.
                EscapeDesigner.Press(frm, "mnuUndo");
                undoneX = dp.BaseLines[0].Start.X;
            }, Distance(910, 0));

            Assert.Equal(3640f, undoneX, 1);
        }

        [Fact]
        public void SubLineCopy_OfABaseLine_AddsASubLineThatMoveThenPicks()
        {
            LineObject[] baseLines = null, subLines = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                // Base line Y2 is horizontal at Y 910.
                dp.BaseLines.Add(new LineObject(new PointF(0, 910), new PointF(9100, 910)) { Name = "Y2", Layer = LayerEnum.BaseLine.ToString() });

                // 補助線は通り芯の複写で作り、移動では補助線だけを選ぶ
                TestEnvironment.Field<RadioButton>(frm, "rdoSubLine").Checked = true;
                // In sub-line mode a click on the base line copies it into a sub line offset by
                // the distance: 910 + 455 = 1365.
                EscapeDesigner.Click(dp, 4550, 910);
                EscapeDesigner.Press(frm, "btnMove");
                // This click hits only the base line, which the move command ignores in sub-line
                // mode.
                EscapeDesigner.Click(dp, 4550, 910);
                // This click picks the sub line at 1365 and moves it by 455 to 1820, while the
                // base line stays at 910.
                EscapeDesigner.Click(dp, 4550, 1365);
                baseLines = dp.BaseLines.SearchByLayer("BaseLine").ToArray();
                subLines = dp.BaseLines.SearchByLayer("SubLine").ToArray();
            }, Distance(0, 455));

            Assert.Single(baseLines);
            Assert.Equal(910f, baseLines[0].Start.Y);
            Assert.Single(subLines);
            Assert.Equal(1820f, subLines[0].Start.Y);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ShapeOnALayerTheFloorLacks_DoesNotStartDrawing(bool chooseRectangle)
        {
            // Both values start at ones the asserts reject, so they must be read inside the run.
            ModeEnum mode = ModeEnum.None;
            int polygons = -1;
            EscapeDesigner.Run((frm, dp) =>
            {
                // 1階で床の追加の後、天井（1階にないﾚｲﾔ）の矩形を選ぶか、形のﾒﾆｭｰを選ばずに閉じる
                TestEnvironment.Field<RadioButton>(frm, "rdoFloor").PerformClick();
                // Adding a rectangle on the floor layer first leaves a shape and add mode active
                // before the switch to ceiling.
                EscapeDesigner.Press(frm, "ctmRectangle");
                EscapeDesigner.Press(frm, "btnAdd");
                TestEnvironment.Field<RadioButton>(frm, "rdoCeiling").PerformClick();
                // With true the rectangle is chosen again after switching to ceiling; with false
                // the shape menu isn't touched.
                if (chooseRectangle) EscapeDesigner.Press(frm, "ctmRectangle");
                // In both cases the mode must not be DrawRectangle, and the two corner clicks
                // below must add no polygon, because floor 1 has no ceiling layer.
                mode = dp.Mode;
                EscapeDesigner.Click(dp, 0, 0);
                EscapeDesigner.Click(dp, 3640, 2730);
                polygons = dp.Polygons.Count;
            });

            Assert.NotEqual(ModeEnum.DrawRectangle, mode);
            Assert.Equal(0, polygons);
        }

        [Fact]
        public void OutlineAdd_DrawsTheOutlinePolygonOnTheFloorLayer()
        {
            string layer = null;
            float area = 0;
            int count = 0;
            EscapeDesigner.Run((frm, dp) =>
            {
                // Checking the outline radio alone starts polygon input; five clicks trace the
                // 3640 × 2730 rectangle and close it at the start point.
                TestEnvironment.Field<RadioButton>(frm, "rdoOutline").Checked = true;
                EscapeDesigner.Click(dp, 0, 0);
                EscapeDesigner.Click(dp, 3640, 0);
                EscapeDesigner.Click(dp, 3640, 2730);
                EscapeDesigner.Click(dp, 0, 2730);
                EscapeDesigner.Click(dp, 0, 0);
                count = dp.Polygons.Count;
                if (count > 0) { layer = dp.Polygons[0].Layer; area = dp.Polygons[0].GetArea(); }
            });

            Assert.Equal(1, count);
            // Layer names end with the floor number, so an outline drawn on floor 1 lands on
            // Outline1.
            Assert.Equal("Outline1", layer);
            // 3640 × 2730 = 9,937,200 mm², compared to 0 decimal places.
            Assert.Equal(3640f * 2730f, area, 0);
        }

        [Fact]
        public void AreaDelete_RemovesTheObjectsInsideTheArea()
        {
            int polygons = -1, lines = -1;
            EscapeDesigner.Run((frm, dp) =>
            {
                // A 1820 square from 910 to 2730 on the outline layer, with a wall along its top
                // edge.
                int i = dp.Polygons.Add(new[] { new PointF(910, 910), new PointF(2730, 910), new PointF(2730, 2730), new PointF(910, 2730) });
                dp.Polygons[i].Layer = "Outline1";
                int j = dp.Lines.Add(new PointF(910, 910), new PointF(2730, 910));
                dp.Lines[j].Layer = "Wall1";

                EscapeDesigner.Press(frm, "mnuAreaDelete");
                // The area's corners at 455 and 3185 enclose both objects with 455 to spare on
                // every side.
                EscapeDesigner.Click(dp, 455, 455);
                EscapeDesigner.Click(dp, 3185, 3185);
                polygons = dp.Polygons.Count;
                lines = dp.Lines.Count;
            });

            Assert.Equal(0, polygons);
            Assert.Equal(0, lines);
        }

        [Fact]
        public void MeasureDistanceBetweenTwoPoints_ShowsTheFigureInTheBalloon()
        {
            string text = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                // Two points 1820 apart on X; the balloon is the designer's tooltip on the panel.
                EscapeDesigner.Press(frm, "mnuDistanceFromPtoP");
                EscapeDesigner.Click(dp, 910, 910);
                EscapeDesigner.Click(dp, 2730, 910);
                text = TestEnvironment.Field<ToolTip>(frm, "tip").GetToolTip(dp);
            });

            Assert.Equal("2点間距離 = 1820 mm", text);
        }

        [Fact]
        public void MeasureDistanceBetweenTwoLines_GivesTheSpacingOfParallelLinesAndAsksForParallelOnes()
        {
            string parallel = null, crossing = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                dp.Lines.Add(new PointF(0, 0), new PointF(3640, 0));
                dp.Lines.Add(new PointF(0, 910), new PointF(3640, 910));
                dp.Lines.Add(new PointF(5460, 0), new PointF(7280, 1820));
                var tip = TestEnvironment.Field<ToolTip>(frm, "tip");
                EscapeDesigner.Press(frm, "mnuDistanceFromLtoL");
                // One click on each horizontal line gives their spacing of 910.
                EscapeDesigner.Click(dp, 1820, 0);
                EscapeDesigner.Click(dp, 1820, 910);
                parallel = tip.GetToolTip(dp);
                // The second pair is the upper line and the diagonal: 6370, 910 lies on the
                // diagonal because 5460 + 910 = 6370.
                EscapeDesigner.Click(dp, 1820, 910);
                EscapeDesigner.Click(dp, 6370, 910);
                crossing = tip.GetToolTip(dp);
            });

            Assert.Equal("2線間距離 = 910 mm", parallel);
            Assert.Equal("平行な2線を選択して下さい。", crossing);
        }

        [Fact]
        public void PageUpAfterAnAreaZoom_ZoomsInFromTheAreasRatio()
        {
            float fits = 0, area = 0, paged = 0;
            EscapeDesigner.Run((frm, dp) =>
            {
                // 範囲がﾊﾟﾈﾙにちょうど収まる倍率（整数に丸めない）
                Point from = dp.ConvertToUcs(new PointF(0, 0)), to = dp.ConvertToUcs(new PointF(7280, 7280));
                // The ratio that fits the 7280 square into the panel is the smaller of width and
                // height over the square's screen size; Y is taken from minus to because screen Y
                // grows downward.
                fits = Math.Min((float)dp.Width / (to.X - from.X), (float)dp.Height / (from.Y - to.Y));
                EscapeDesigner.Press(frm, "mnuAreaZoom");
                EscapeDesigner.Click(dp, 0, 0);
                EscapeDesigner.Click(dp, 7280, 7280);
                area = dp.ZoomingRatio;
                // Sends PageUp through ProcessCmdKey as the key handling sees it, without
                // depending on focus.
                TestEnvironment.Invoke(frm, "ProcessCmdKey", new Message(), Keys.PageUp);
                paged = dp.ZoomingRatio;
            });

            // The fitted ratio must have a fraction, or the next assert would also pass if the
            // area zoom rounded to a whole number.
            Assert.NotEqual(Math.Floor(fits), Math.Round(fits, 2));
            Assert.Equal(fits, area, 3);
            // PageUp multiplies the current ratio by 1.2, so it must start from the unrounded area
            // ratio.
            Assert.Equal(area * 1.2f, paged, 3);
        }

        [Fact]
        public void TextMove_IsOneUndoStepThatPutsTheTextBack()
        {
            PointF moved = PointF.Empty, undone = PointF.Empty;
            bool more = true;
            EscapeDesigner.Run((frm, dp) =>
            {
                // The string's LeftTop is at 910, 910 on layer Text1.
                dp.Strings.Add(new StringObject("居間", new PointF(910, 910), 0, new Font("ＭＳ ゴシック", 9), Color.Black, "Text1"));
                TestEnvironment.Field<RadioButton>(frm, "rdoText").Checked = true;
                EscapeDesigner.Press(frm, "btnMove");
                // 文字列は左上から右下へ広がる: その内側をｸﾘｯｸしてから、置く所をｸﾘｯｸする
                PointF inside = dp.ConvertToWcs(dp.ConvertToUcs(new PointF(910, 910)) + new Size(4, 4));
                // A click at the panel's converted point just inside the string's top left picks
                // it.
                EscapeDesigner.Click(dp, inside.X, inside.Y);
                // Drop point for the picked string.
                EscapeDesigner.Click(dp, 2730, 910);
                moved = dp.Strings[0].LeftTop;
                EscapeDesigner.Press(frm, "mnuUndo");
                undone = dp.Strings[0].LeftTop;
                // CanUndo is false after one undo only if the move was recorded as a single step.
                more = frm.Urm.CanUndo;
            });

            // Only that the text left 910, 910 is checked, not where it landed.
            Assert.NotEqual(new PointF(910, 910), moved);
            Assert.Equal(new PointF(910, 910), undone);
            Assert.False(more);
        }

        [Fact]
        public void HipAndRidge_OneClickDrawsTheRoofSubLineIntoTheEavePolygon()
        {
            LineObject[] hips = null, ridges = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                // Tab 1 is selected and DoEvents processes the change before the commands run; the
                // layers used after it end in 2.
                frm.tab.SelectedIndex = 1;
                Application.DoEvents();
                // Eave polygon of 7280 × 5460 with a corner at the origin.
                int i = dp.Polygons.Add(new[] { new PointF(0, 0), new PointF(7280, 0), new PointF(7280, 5460), new PointF(0, 5460) });
                dp.Polygons[i].Layer = "EaveSubLine2";

                // 隅木: 軒の頂点から 45°で内側へ (長さは軒の大きい方の幅の半分)
                EscapeDesigner.Press(frm, "ctmAngleSubLine");
                // Each corner click adds a hip 45° inward, half of 7280 = 3640 long: 0,0 runs to
                // 3640,3640, and 7280,5460 runs back to 3640,1820.
                EscapeDesigner.Click(dp, 0, 0);
                EscapeDesigner.Click(dp, 7280, 5460);
                hips = dp.BaseLines.SearchByLayer("AngleSubLine2").ToArray();

                // 棟木: 指示した妻側の軒線の中点から向かいの辺まで
                EscapeDesigner.Press(frm, "ctmRidgeSubLine");
                // The click at the left gable's midpoint, 0,2730, runs the ridge to the opposite
                // edge at 7280,2730.
                EscapeDesigner.Click(dp, 0, 2730);
                ridges = dp.BaseLines.SearchByLayer("RidgeSubLine2").ToArray();
            });

            Assert.Equal(2, hips.Length);
            Assert.Equal(new PointF(3640, 3640), hips[0].End);
            Assert.Equal(new PointF(3640, 1820), hips[1].End);
            Assert.Single(ridges);
            Assert.Equal(new PointF(0, 2730), ridges[0].Start);
            Assert.Equal(new PointF(7280, 2730), ridges[0].End);
        }
        [Fact]
        public void RoofAddByRectangle_KeepsTheRoofPolygonWithTheInfoFromTheRoofDialog()
        {
            PolygonObject[] roofs = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                frm.tab.SelectedIndex = 1;
                Application.DoEvents();
                // The roof radio, the rectangle shape and add mode together set up the two-corner
                // roof input.
                TestEnvironment.Field<RadioButton>(frm, "rdoRoof").PerformClick();
                EscapeDesigner.Press(frm, "ctmRectangle");
                EscapeDesigner.Press(frm, "btnAdd");
                // The corners give a 3640 × 2730 roof, which opens the roof dialog.
                EscapeDesigner.Click(dp, 0, 0);
                EscapeDesigner.Click(dp, 3640, 2730);
                roofs = dp.Polygons.SearchByLayer("Roof2").ToArray();
            }, f =>
            {
                if (!(f is frmRoof roof)) { f.Close(); return; }
                // The lower level 5600 and south direction must end up in the polygon's Info and
                // Tag.
                TestEnvironment.Field<TextBox>(roof, "txtLower").Text = "5600";
                TestEnvironment.Field<RadioButton>(roof, "rdoSouth").Checked = true;
                // btnUpdate may already close or dispose the dialog, so it is closed only if still
                // open.
                TestEnvironment.Field<Button>(roof, "btnUpdate").PerformClick();
                if (!roof.IsDisposed && roof.Visible) roof.Close();
            });

            Assert.Single(roofs);
            Assert.Equal(3640f * 2730f, roofs[0].GetArea(), 0);
            // LowerLevel holds the typed text and Tag the direction name.
            Assert.Equal("5600", roofs[0].Info["LowerLevel"].ToString());
            Assert.Equal("South", roofs[0].Tag);
        }

        [Fact]
        public void WallAdd_KeepsTheWallLineWithTheInfoFromTheWallDialog()
        {
            LineObject[] walls = null;
            string type = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                // 外皮ﾘｽﾄにﾏｽﾀｰの構成を取り込んだ物件 (壁の種類を選べる)
                var esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
                // Copying MtSkin into SkinList gives the wall dialog types to choose from.
                esc.SkinList = esc.MtSkin.Copy();
                int i = dp.Polygons.Add(new[] { new PointF(0, 0), new PointF(7280, 0), new PointF(7280, 5460), new PointF(0, 5460) });
                dp.Polygons[i].Layer = "Outline1";
                TestEnvironment.Field<RadioButton>(frm, "rdoWall").Checked = true;
                EscapeDesigner.Press(frm, "btnAdd");
                // Two clicks along the outline's bottom edge, 7280 long, open the wall dialog.
                EscapeDesigner.Click(dp, 0, 0);
                EscapeDesigner.Click(dp, 7280, 0);
                walls = dp.Lines.SearchByLayer("Wall1").ToArray();
            }, f =>
            {
                if (!(f is frmWall wall)) { f.Close(); return; }
                var types = TestEnvironment.Field<ComboBox>(wall, "cboType");
                // Guards against an empty type list; type then records whatever text the box
                // shows.
                if (types.Items.Count > 0) types.SelectedIndex = 0;
                type = types.Text;
                TestEnvironment.Field<ComboBox>(wall, "cboDirection").SelectedIndex = 0;
                TestEnvironment.Field<Button>(wall, "btnUpdate").PerformClick();
                if (!wall.IsDisposed && wall.Visible) wall.Close();
            });

            Assert.Single(walls);
            Assert.Equal(7280f, walls[0].GetLength(), 0);
            Assert.Equal(type, walls[0].Info["Type"].ToString());
            // The handler never sets TopLevel, so 2850 is the value the dialog leaves by default.
            Assert.Equal("2850", walls[0].Info["TopLevel"].ToString());
        }

        [Fact]
        public void WallOpenings_AddedOrDrawnCountInTheExceptAreaAndStayWhenTheLevelChanges()
        {
            LineObject[] walls = null;
            float[] areas = null;
            EscapeDesigner.Run((frm, dp) =>
            {
                var esc = TestEnvironment.Field<Esc>(frm, "m_Esc");
                esc.SkinList = esc.MtSkin.Copy();
                // 建具ﾘｽﾄに窓番 AW-1 (1690×1370) のある物件
                var ds = new System.Data.DataSet("Esc");
                // The table's columns come from the schema file beside the Escape assembly, and
                // the row values follow that column order.
                ds.ReadXmlSchema(Path.GetDirectoryName(new Uri(typeof(Esc).Assembly.CodeBase).LocalPath) + "/FixtureList.xsd");
                esc.FixtureList = ds.Tables["FixtureList"];
                esc.FixtureList.Rows.Add("AW-1", 1690f, 1370f, 4.65f, 4.65f, 0.5f, "", false, "", "", "", "01");
                int i = dp.Polygons.Add(new[] { new PointF(0, 0), new PointF(7280, 0), new PointF(7280, 5460), new PointF(0, 5460) });
                dp.Polygons[i].Layer = "Outline1";
                TestEnvironment.Field<RadioButton>(frm, "rdoWall").Checked = true;
                EscapeDesigner.Press(frm, "btnAdd");
                EscapeDesigner.Click(dp, 0, 0);
                EscapeDesigner.Click(dp, 7280, 0);
                walls = dp.Lines.SearchByLayer("Wall1").ToArray();
            }, f =>
            {
                if (!(f is frmWall wall)) { f.Close(); return; }
                TestEnvironment.Field<ComboBox>(wall, "cboType").SelectedIndex = 0;
                TestEnvironment.Field<ComboBox>(wall, "cboDirection").SelectedIndex = 0;
                var wallDp = TestEnvironment.Field<DrawingPanel>(wall, "dp");
                var add = TestEnvironment.Field<Button>(wall, "btnAdd");
                // 窓番を選んだ建具は自動配置、窓番なしの建具は矩形で描く
                TestEnvironment.Field<ComboBox>(wall, "cboFixtureName").SelectedIndex = 0;
                // With AW-1 chosen, Add places the opening without any clicks.
                add.PerformClick();
                // With no fixture name, Add waits for two corners on the wall dialog's own panel;
                // here that is a 1000 square, 1 m².
                TestEnvironment.Field<ComboBox>(wall, "cboFixtureName").SelectedIndex = -1;
                add.PerformClick();
                EscapeDesigner.Click(wallDp, 4000, 500);
                EscapeDesigner.Click(wallDp, 5000, 1500);
                // The top level changes after both openings exist and must keep them.
                TestEnvironment.Field<TextBox>(wall, "txtTopLevel").Text = "2800";
                // Areas are divided by 10^6 to give m², and the except-area box is appended so it
                // can be compared with the sum of the first two.
                areas = wallDp.Polygons.SearchByLayer(LayerEnum.Fixture.ToString()).Select(p => p.GetArea() / 1000000f)
                    .Concat(new[] { Convert.ToSingle(TestEnvironment.Field<TextBox>(wall, "txtExceptArea").Text) }).ToArray();
                TestEnvironment.Field<Button>(wall, "btnUpdate").PerformClick();
                if (!wall.IsDisposed && wall.Visible) wall.Close();
            });

            Assert.Equal(3, areas.Length);
            Assert.Equal(areas[0] + areas[1], areas[2], 3);
            // Both openings are stored on the wall, the one placed from AW-1 first.
            Assert.Equal(2, walls[0].Opens.Count);
            Assert.Equal("AW-1", walls[0].Opens[0].Name);
            Assert.Equal("2800", walls[0].Info["TopLevel"].ToString());
        }
    }
}
