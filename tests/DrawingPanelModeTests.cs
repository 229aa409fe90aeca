/*
 * Drives a DrawingPanel through MousePanel.Run with scripted clicks, presses and drags for each
 * family of modes. Each test then checks which events the panel raised, the Mode and Index they
 * carried, and the resulting geometry. Figures are placed and clicks are given as coordinate
 * strings, and results are read back through MousePanel.Pitch, so expectations are written in the
 * same form. Tests that need the follow-up work of an ObjectSelected handler attach ActLikeEscape,
 * so moving, copying, removing or stretching happens inside the event before the assertions run.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYRALIO;
using Xunit;

namespace Tests
{
    // Escape が使うモードの一族ごとに、マウス操作でパネルが出すイベントと、その時の Mode・図形を確かめる
    public class DrawingPanelModeTests
    {
        private const float P = MousePanel.P;

        private static PointF W(string xy) => MousePanel.W(xy);

        /// <summary>
        /// Sorts the start points by X and then by Y, so the expected string does not depend on
        /// list order; after a Copy, for example, the appended duplicate still appears as 2,1
        /// between 1,5 and nothing later.
        /// </summary>
        private static string Starts(DrawingPanel dp) =>
            MousePanel.Pitch(dp.Lines.Select(l => l.Start).OrderBy(p => p.X).ThenBy(p => p.Y).ToArray());

        // dp_ObjectSelected (frmDesigner.7) と同じく Mode で分ける (frmDistance の距離の代わりに 1 ピッチ)
        private static void ActLikeEscape(DrawingPanel dp)
        {
            // Only the Mode the panel has when the event fires matters, and other modes skip
            // straight to the clearing steps. Move and Copy shift by P along X, which is why the
            // expected points in the area and stretch tests gain one in their first coordinate.
            switch (dp.Mode)
            {
                case ModeEnum.Move: dp.MoveSelectedObjects(P, 0); break;
                case ModeEnum.Copy: dp.CopySelectedObjects(P, 0); break;
                case ModeEnum.Remove: dp.RemoveSelectedObject(); break;
                // The stretch test expects both lines to survive this sequence, with only the
                // windowed end moved.
                case ModeEnum.Stretch: dp.RemoveSelectedObject(); dp.Stretch(P, 0, false); break;
            }
            // Clearing afterwards leaves no picked objects or stretch points behind for the
            // assertions that follow.
            dp.ClearSelectedObject();
            dp.ClearStretchPoints();
        }

        // 編集・消しゴム (btnEdit/btnDelete が設定する名前): クリックした図形の Selected が、
        // ハンドラ (dp_LineSelected など) が switch する Mode で届く
        [Theory]
        [InlineData(ModeEnum.EditParallelLine, ModeEnum.LineProperty, "LineSelected", "2,3")]
        [InlineData(ModeEnum.DeleteWall, ModeEnum.LineEraser, "LineSelected", "2,3")]
        [InlineData(ModeEnum.EditPolygon, ModeEnum.PolygonProperty, "PolygonSelected", "7,4")]
        [InlineData(ModeEnum.DeleteOutline, ModeEnum.PolygonEraser, "PolygonSelected", "7,4")]
        [InlineData(ModeEnum.EditString, ModeEnum.StringProperty, "StringSelected", null)]
        [InlineData(ModeEnum.DeleteText, ModeEnum.StringEraser, "StringSelected", null)]
        public void EditAndEraserModes_RaiseSelectedForTheClickedObject(ModeEnum set, ModeEnum handled, string selected, string click)
        {
            MousePanel.Run(dp =>
            {
                var font = new Font(FontFamily.GenericSansSerif, 12);
                // Each kind of figure has two members, so Index 1 proves the clicked object is
                // reported and not just the first: 2,3 lies on the line at y 3, and 7,4 lies
                // inside the polygon spanning 6..8 by 3..5.
                dp.Lines.Add(W("1,1"), W("4,1"));
                dp.Lines.Add(W("1,3"), W("4,3"));
                dp.Polygons.Add(MousePanel.Ws("6,0 8,0 8,2 6,2"));
                dp.Polygons.Add(MousePanel.Ws("6,3 8,3 8,5 6,5"));
                dp.Strings.Add(new StringObject("台所", W("10,1"), 0, font, Color.Black, "Text1"));
                dp.Strings.Add(new StringObject("居間", W("10,4"), 0, font, Color.Black, "Text1"));
                dp.Mode = set;
                // 文字列は左上から右下へ広がる: その内側をクリックする
                if (click == null) dp.Press(dp.ConvertToUcs(W("10,4")) + new Size(4, 4));
                else dp.Click(click);

                Assert.Equal(selected, dp.Names);
                // When handled differs in name from set, this equality holds only because both
                // names share one enum value, which is what the handler's switch depends on.
                Assert.Equal(handled, dp.Log[0].Mode);
                Assert.Equal(1, dp.Log[0].Index);
            });
        }

        // 範囲選択 (SelectMode.Rectangle) の後の移動・複写・削除 (Delete は Remove と同じ値):
        // 2 つ目の角で ObjectSelected が一度だけ出て、ハンドラの処理は枠の中の図形だけに効く
        [Theory]
        [InlineData(ModeEnum.Move, "1,5 2,1")]
        [InlineData(ModeEnum.Copy, "1,1 1,5 2,1")]
        [InlineData(ModeEnum.Delete, "1,5")]
        public void AreaSelect_ThenMoveCopyOrRemove_ActsOnTheObjectsInTheWindow(ModeEnum mode, string starts)
        {
            MousePanel.Run(dp =>
            {
                dp.Lines.Add(W("1,1"), W("3,1"));
                dp.Lines.Add(W("1,5"), W("3,5"));
                dp.SelectMode = SelectModeEnum.Rectangle;
                dp.Mode = mode;
                dp.ObjectSelected += (s, e) => ActLikeEscape(dp);
                // The first corner raises nothing, as the empty Log shows. The second corner at
                // 3.5,2 closes a box from 0.5,0.5 that encloses only the line at y 1.
                dp.Click("0.5,0.5");
                Assert.Empty(dp.Log);
                dp.Click("3.5,2");

                Assert.Equal("ObjectSelected", dp.Names);
                Assert.Equal(mode, dp.Log[0].Mode);
                // Move leaves 1,5 and the shifted 2,1, Copy keeps 1,1 beside its copy at 2,1, and
                // Delete leaves only 1,5, so the line at y 5 is never touched.
                Assert.Equal(starts, Starts(dp));
            });
        }

        // 複数選択: クリックごとに選択を切り替え (2 度目で外れる)、右クリックで ObjectSelected を出す
        [Fact]
        public void MultiSelect_TogglesOnEachClickAndRaisesObjectSelectedOnRightClick()
        {
            MousePanel.Run(dp =>
            {
                dp.Lines.Add(W("1,1"), W("3,1"));
                dp.Lines.Add(W("1,3"), W("3,3"));
                dp.Lines.Add(W("1,5"), W("3,5"));
                dp.SelectMode = SelectModeEnum.MultiSelect;
                dp.Mode = ModeEnum.Delete;
                dp.ObjectSelected += (s, e) => ActLikeEscape(dp);
                dp.Click("2,1");
                dp.Click("2,3");
                // This second click on 2,1 deselects the first line, so only the line at y 3 is
                // still selected when the right click fires.
                dp.Click("2,1");
                Assert.Empty(dp.Log);
                dp.Click("2,3", MouseButtons.Right);

                Assert.Equal("ObjectSelected", dp.Names);
                // Delete was set but Remove is logged, and this passes because the two share a
                // value. The surviving starts 1,1 and 1,5 show that only the middle line was
                // removed.
                Assert.Equal(ModeEnum.Remove, dp.Log[0].Mode);
                Assert.Equal("1,1 1,5", Starts(dp));
            });
        }

        // 壁の立面 (frmWall) の建具: 編集で選んだ後にﾄﾞﾗｯｸﾞ移動へ切り替えると、ﾄﾞﾗｯｸﾞした多角形だけが動く。
        // 入っている多角形の頂点を書き換えると、パネルは変更ありになる (描き直す)
        [Fact]
        public void DragMove_AfterAnEditPick_MovesTheDraggedPolygon_AndNewPointsMarkThePanelChanged()
        {
            MousePanel.Run(dp =>
            {
                dp.Polygons.Add(MousePanel.Ws("1,1 2,1 2,2 1,2"));
                dp.Polygons.Add(MousePanel.Ws("4,1 5,1 5,2 4,2"));
                dp.Mode = ModeEnum.Modify;
                // The Modify click picks the left polygon. Even so, the later drag that starts
                // inside the right polygon moves only that one, two steps up from y 1..2 to y
                // 3..4.
                dp.Click("1.5,1.5");
                dp.Mode = ModeEnum.MoveByDrag;
                dp.Drag("4.5,1.5", "4.5,3.5");

                Assert.Equal("1,1 2,1 2,2 1,2", MousePanel.Pitch(dp.Polygons[0].Points));
                Assert.Equal("4,3 5,3 5,4 4,4", MousePanel.Pitch(dp.Polygons[1].Points));
                // Changed is reset first, so the assertion proves that assigning new Points to a
                // contained polygon sets it.
                dp.Changed = false;
                dp.Polygons[0].Points = MousePanel.Ws("1,0 2,0 2,1 1,1");
                Assert.True(dp.Changed);
            });
        }

        // ストレッチ: 枠で囲んだ頂点だけが伸縮点になり、ObjectSelected の後の Stretch でその端だけが動く
        [Fact]
        public void Stretch_WindowPicksTheEndsThatStretchMoves()
        {
            MousePanel.Run(dp =>
            {
                dp.Lines.Add(W("1,1"), W("3,1"));
                dp.Lines.Add(W("1,3"), W("3,3"));
                dp.Mode = ModeEnum.Stretch;
                dp.ObjectSelected += (s, e) => ActLikeEscape(dp);
                // The window from 2.5,0.5 to 3.5,1.5 encloses only the end 3,1; the end 1,1 and
                // the whole line at y 3 lie outside it.
                dp.Click("2.5,0.5");
                dp.Click("3.5,1.5");

                Assert.Equal("ObjectSelected", dp.Names);
                Assert.Equal(ModeEnum.Stretch, dp.Log[0].Mode);
                // Only 3,1 becomes 4,1, so the first line stretches to 1,1 to 4,1 and the second
                // stays 1,3 to 3,3.
                Assert.Equal("1,1 4,1 1,3 3,3", MousePanel.Pitch(dp.Lines.SelectMany(l => new[] { l.Start, l.End }).ToArray()));
            });
        }

        // 切断 (LTrim): 2 本目のクリックで両線をクリックした側を残して交点で切る。交点のない平行線は動かない
        [Fact]
        public void LTrim_CutsBothLinesAtTheirCrossing_AndLeavesParallelLinesAsTheyWere()
        {
            MousePanel.Run(dp =>
            {
                dp.Lines.Add(W("1,1"), W("5,1"));
                dp.Lines.Add(W("3,0"), W("3,4"));
                dp.Lines.Add(W("7,0"), W("7,4"));
                dp.Mode = ModeEnum.LTrim;
                // Clicking 2,1 on the horizontal line, left of the crossing at 3,1, and then 3,3
                // on the vertical line, above it, keeps those sides, giving 1,1 to 3,1 and 3,1 to
                // 3,4.
                dp.Click("2,1");
                dp.Click("3,3");
                // This pair clicks two parallel vertical lines: the line at x 7 keeps 7,0 to 7,4,
                // and the expected Names is still a single FinishTrimming.
                dp.Click("3,2");
                dp.Click("7,2");

                Assert.Equal("FinishTrimming", dp.Names);
                Assert.Equal("1,1 3,1 3,1 3,4 7,0 7,4", MousePanel.Pitch(dp.Lines.SelectMany(l => new[] { l.Start, l.End }).ToArray()));
            });
        }

        // 計測 (メニューが設定する DistanceFromPtoP, DistanceFromLtoL, Angle, Area は、dp_FinishMeasuring が
        // switch する Between2Points, Between2Lines, AngleBetween2Lines, Area と同じ値): 最後のクリックで結果が届く
        [Theory]
        [InlineData(ModeEnum.DistanceFromPtoP, "1,1 4,5", 2275f)]
        [InlineData(ModeEnum.DistanceFromLtoL, "2,1 2,3", 910f)]
        [InlineData(ModeEnum.Angle, "2,1 3,2", 90f)]
        [InlineData(ModeEnum.Area, "1,1 5,1 5,3 1,3 1,1", 1656200f)]
        public void MeasureModes_FinishMeasuringWithTheFigure(ModeEnum mode, string clicks, float result)
        {
            MousePanel.Run(dp =>
            {
                dp.Lines.Add(W("1,1"), W("5,1"));
                dp.Lines.Add(W("1,3"), W("5,3"));
                dp.Lines.Add(W("3,0"), W("3,4"));
                dp.Mode = mode;
                // For Angle, 2,1 is on the horizontal line at y 1 and 3,2 is on the vertical line
                // at x 3, so the angle is 90. The Area clicks trace the 4 by 2 rectangle and
                // return to 1,1 to close it.
                foreach (var c in clicks.Split(' ')) dp.Click(c);

                Assert.Equal("FinishMeasuring", dp.Names);
                Assert.Equal(mode, dp.Log[0].Mode);
                // The expected values agree with one coordinate step measuring 455. The 3-4-5
                // diagonal gives 5 × 455 = 2275, the lines at y 1 and y 3 are 2 × 455 = 910 apart,
                // and the rectangle is 8 × 455² = 1656200. The half-unit range absorbs float
                // rounding.
                Assert.InRange(((FinishMeasuringEventArgs)dp.Log[0].Args).Result, result - 0.5f, result + 0.5f);
            });
        }

        // 通り芯の移動・複写・削除 (dp_BaseLineSelected が switch する Move, Copy, Erase):
        // 単一選択でクリックした通り芯の BaseLineSelected が届く
        [Theory]
        [InlineData(ModeEnum.Move)]
        [InlineData(ModeEnum.Copy)]
        [InlineData(ModeEnum.Erase)]
        public void BaseLineModes_RaiseBaseLineSelectedForTheClickedLine(ModeEnum mode)
        {
            MousePanel.Run(dp =>
            {
                dp.BaseLines.Add(W("1,0"), W("1,8"));
                dp.BaseLines.Add(W("4,0"), W("4,8"));
                dp.Mode = mode;
                // 4,5 lies on the second baseline at x 4, so Index 1 confirms that the clicked
                // line is reported and not the first.
                dp.Click("4,5");

                Assert.Equal("BaseLineSelected", dp.Names);
                Assert.Equal(mode, dp.Log[0].Mode);
                Assert.Equal(1, dp.Log[0].Index);
            });
        }

        // UndoRedoManager の Load(file, false, false): Save の後の変更を捨てて保存した図形に戻し、
        // 履歴を残すので変更ありの印もそのまま
        [Fact]
        public void LoadKeepingHistory_RestoresWhatSaveWrote()
        {
            string file = Path.Combine(TestEnvironment.Home, "undo.xml");
            MousePanel.Run(dp =>
            {
                dp.Lines.Add(W("1,1"), W("3,1"));
                dp.Lines[0].Info.Add("Wall", "外壁");
                dp.JobInfo.Add("Grade", "4");
                // The snapshot is taken before Save, so it records exactly the state written to
                // the file, including the line's Info and the JobInfo entry.
                string saved = DrawingPanelTests.Snapshot(dp);
                dp.Save(file);
                dp.Lines[0].Start = W("2,2");
                dp.Polygons.Add(MousePanel.Ws("5,1 7,1 7,3"));
                dp.JobInfo.Add("Region", "6");

                // The moved start, the added polygon and the extra JobInfo key must all be gone
                // after loading for the two snapshots to match.
                dp.Load(file, false, false);
                Assert.Equal(saved, DrawingPanelTests.Snapshot(dp));
                Assert.True(dp.Changed);
            });
        }
    }
}
