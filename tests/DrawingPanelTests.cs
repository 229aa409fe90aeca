/*
 * Tests DrawingPanel through MousePanel, a subclass hosted on a shown 600 by 600 form that feeds
 * synthetic mouse events to the panel's own handlers and logs each event the panel raises.
 * Coordinates are written in grid pitches of 455 world units. They are converted to screen points
 * with ConvertToUcs before each press and back with Pitch for comparison. The tests cover drawing
 * in each mode, selecting, saving and reloading every object kind, the world and screen
 * conversions at two zoom levels, and the Changed event of a collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYRALIO;
using Xunit;

namespace Tests
{
    // フォームに載せた DrawingPanel。マウス操作はパネル自身の OnMouseMove/Down/Up に渡し、
    // パネルが出したイベントを (名前, 引数, その時の Mode, 図形数) の順に記録する
    public class MousePanel : DrawingPanel
    {
        public const float P = 455;    // 既定のグリッドのピッチ (座標はピッチ単位で書く)
        public readonly List<Raised> Log = new List<Raised>();

        /// <summary>
        /// Reflection hooks each event whose handler delegate type is nested in DrawingPanel to a
        /// Raised instance named after that event, so On knows which event fired without needing
        /// one handler per event.
        /// </summary>
        public MousePanel()
        {
            foreach (var ev in typeof(DrawingPanel).GetEvents())
                if (ev.EventHandlerType.DeclaringType == typeof(DrawingPanel))
                    ev.AddEventHandler(this, Delegate.CreateDelegate(ev.EventHandlerType, new Raised(this, ev.Name), typeof(Raised).GetMethod("On")));
        }

        /// <summary>
        /// Event names joined by spaces in the order they were raised, e.g. "LineSelected
        /// PolygonSelected".
        /// </summary>
        public string Names => string.Join(" ", Log.Select(r => r.Name));

        public void Click(string xy, MouseButtons button = MouseButtons.Left) => Press(ConvertToUcs(W(xy)), button);

        /// <summary>
        /// Sends move, down and up at one point, as a real click does; the move comes first so the
        /// press happens where the cursor already is.
        /// </summary>
        public void Press(Point p, MouseButtons button = MouseButtons.Left)
        {
            var e = new MouseEventArgs(button, 1, p.X, p.Y, 0);
            OnMouseMove(e);
            OnMouseDown(e);
            OnMouseUp(e);
        }

        // 左ボタンを from で押し、to まで動かして離す
        public void Drag(string from, string to)
        {
            // Unlike Press, no move comes before the down, and the single move is reported with
            // the left button held.
            Point a = ConvertToUcs(W(from)), b = ConvertToUcs(W(to));
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, a.X, a.Y, 0));
            OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, b.X, b.Y, 0));
            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, b.X, b.Y, 0));
        }

        // "x,y" (ピッチ単位) → 実座標
        public static PointF W(string xy)
        {
            var a = xy.Split(',');
            // Invariant culture keeps the decimal point fixed; for example "3,2" gives (1365, 910)
            // and "6.5,6.5" gives (2957.5, 2957.5).
            return new PointF(float.Parse(a[0], CultureInfo.InvariantCulture) * P, float.Parse(a[1], CultureInfo.InvariantCulture) * P);
        }

        /// <summary>
        /// Space-separated pairs, e.g. "8,1 10,1 9,3" gives three world points.
        /// </summary>
        public static PointF[] Ws(string pts) => pts.Split(' ').Select(W).ToArray();

        // 実座標 → "x,y" (ピッチ単位、1/10 まで: 1 ピクセルの丸めを吸収する)
        public static string Pitch(params PointF[] pts) =>
            string.Join(" ", pts.Select(p => FormattableString.Invariant($"{Math.Round(p.X / P, 1)},{Math.Round(p.Y / P, 1)}")));

        // フォームを表示し、その上のパネルで test を実行する
        public static void Run(Action<MousePanel> test)
        {
            // Each test gets a fresh form and panel, which are disposed when the callback returns.
            TestEnvironment.RunUi(() =>
            {
                using (var form = new Form { ClientSize = new Size(600, 600) })
                {
                    var dp = new MousePanel { Dock = DockStyle.Fill };
                    form.Controls.Add(dp);
                    form.Show();
                    Application.DoEvents();
                    // UpdateRatio runs after the form is shown and messages are pumped, so the
                    // panel already has its docked size.
                    dp.UpdateRatio();
                    test(dp);
                }
            });
        }
    }

    // 記録したイベント 1 件。イベントごとに名前を持たせた受け口 (On) としても使う
    public class Raised
    {
        private readonly MousePanel m_Dp;
        public readonly string Name;
        /// <summary>
        /// Args, Mode and Count are filled only on the logged copies; the handler instance made in
        /// the constructor leaves them unset.
        /// </summary>
        public EventArgs Args;
        public ModeEnum Mode;
        public int Count;

        public Raised(MousePanel dp, string name) { m_Dp = dp; Name = name; }

        /// <summary>
        /// Works only for drawn or selected events; any other argument type throws
        /// InvalidCastException.
        /// </summary>
        public int Index => Args is ObjectDrawnEventArgs d ? d.Index : ((ObjectSelectedEventArgs)Args).Index;

        /// <summary>
        /// Captures Mode and NofObject at the moment the event is raised, which lets a test compare
        /// the object count before and after the add.
        /// </summary>
        public void On(object sender, EventArgs e) =>
            m_Dp.Log.Add(new Raised(m_Dp, Name) { Args = e, Mode = m_Dp.Mode, Count = m_Dp.NofObject });
    }

    public class DrawingPanelTests
    {
        // 描画モード (Escape の名前: Polygon = DrawPolygon, Rectangle = DrawRectangle, ParallelLine = DrawLine)。
        // 最後のクリックで BeforeAdd (追加の前) と Drawn が出て、Index の図形がクリックした実座標にある
        [Theory]
        [InlineData(ModeEnum.ParallelLine, "1,1 3,2", "LinesBeforeAdd LineDrawn", "1,1 3,2")]
        [InlineData(ModeEnum.Rectangle, "1,3 4,1", "RectanglesBeforeAdd RectangleDrawn", "1,1 4,1 4,3 1,3")]
        [InlineData(ModeEnum.Polygon, "1,1 4,1 4,3 1,1", "PolygonsBeforeAdd PolygonDrawn", "1,1 4,1 4,3")]
        [InlineData(ModeEnum.DrawPoint, "2,2", "PointsBeforeAdd PointDrawn", "2,2")]
        [InlineData(ModeEnum.DrawString, "2,5", "StringsBeforeAdd StringDrawn", "2,5")]
        public void DrawMode_AddsTheShapeAtTheClickedWorldPointsAndRaisesDrawn(ModeEnum mode, string clicks, string events, string expected)
        {
            MousePanel.Run(dp =>
            {
                dp.Mode = mode;
                // 文字列は Escape と同じく、モードを決めてから StringBuffer に入れておき、クリックで置く
                if (mode == ModeEnum.DrawString) dp.StringBuffer.Add(new StringObject("居間", new Font(FontFamily.GenericSansSerif, 12), 0));
                var pts = clicks.Split(' ');
                // Every click except the last only collects points, so the log must still be empty
                // before the final click.
                foreach (var c in pts.Take(pts.Length - 1)) dp.Click(c);
                Assert.Empty(dp.Log);
                dp.Click(pts.Last());

                Assert.Equal(events, dp.Names);
                // BeforeAdd reports the old count and Drawn one more, e.g. 0 and then 1 on an
                // empty panel.
                Assert.Equal(dp.Log[0].Count + 1, dp.Log[1].Count);
                Raised drawn = dp.Log[1];
                Assert.Equal(mode, drawn.Mode);
                PointF[] shape;
                // The default branch covers StringDrawn, the only other name in the test data.
                switch (drawn.Name)
                {
                    case "LineDrawn": shape = new[] { dp.Lines[drawn.Index].Start, dp.Lines[drawn.Index].End }; break;
                    case "RectangleDrawn": shape = dp.Rectangles[drawn.Index].Points; break;
                    case "PolygonDrawn": shape = dp.Polygons[drawn.Index].Points; break;
                    case "PointDrawn": shape = new[] { dp.Points[drawn.Index].Point }; break;
                    default: shape = new[] { dp.Strings[drawn.Index].LeftTop }; break;
                }
                // Comparison goes through Pitch, so a rectangle from corners 1,3 and 4,1 must come
                // back as 1,1 4,1 4,3 1,3, and a polygon closed by clicking its first point again
                // keeps three points.
                Assert.Equal(expected, MousePanel.Pitch(shape));
            });
        }

        // 汎用の選択モード (単一選択) はカーソルの下の図形を探し、その種類の Selected を出す。何もない所では出さない
        [Fact]
        public void SelectMode_ClickFindsTheObjectUnderTheCursor()
        {
            MousePanel.Run(dp =>
            {
                dp.Lines.Add(MousePanel.W("1,1"), MousePanel.W("5,1"));
                dp.Lines.Add(MousePanel.W("1,3"), MousePanel.W("5,3"));
                dp.Polygons.Add(MousePanel.Ws("8,1 12,1 12,5 8,5"));
                dp.Mode = ModeEnum.Select;

                // A point two pixels below the midpoint of the second line tests the pick
                // tolerance; the log must show index 1, the line at y=3, not the one at y=1.
                dp.Press(dp.ConvertToUcs(MousePanel.W("3,3")) + new Size(0, 2));
                dp.Click("10,3");
                // 6.5,6.5 lies outside both lines and outside the polygon spanning 8..12 by 1..5,
                // so it must raise nothing.
                dp.Click("6.5,6.5");

                Assert.Equal("LineSelected PolygonSelected", dp.Names);
                Assert.Equal(1, dp.Log[0].Index);
                Assert.Equal(0, dp.Log[1].Index);
            });
        }

        // Save したファイルを Load すると、すべての種類の図形が付加情報ごと戻る
        [Fact]
        public void SaveThenLoad_RoundTripsEveryKindOfObjectWithItsInfo()
        {
            string file = Path.Combine(TestEnvironment.Home, "round-trip.xml");
            string saved = null;
            MousePanel.Run(dp =>
            {
                var font = new Font(FontFamily.GenericSansSerif, 10);
                var table = new DataTable();
                table.Columns.Add("室名");
                table.Columns.Add("面積");
                table.Rows.Add("居間", "12.5");
                dp.JobInfo.Add("JobName", "テスト邸");
                dp.BaseLines.Add(MousePanel.W("0,0"), MousePanel.W("0,8"));
                dp.Points.Add(MousePanel.W("1,1"));
                dp.Lines.Add(MousePanel.W("1,2"), MousePanel.W("4,2"));
                dp.Polylines.Add(MousePanel.Ws("1,3 2,4 3,3"));
                dp.Circles.Add(new CircleObject(MousePanel.W("5,5"), 200));
                dp.Arcs.Add(new ArcObject(MousePanel.W("6,6"), 300, 0, 90));
                dp.Rectangles.Add(new RectangleF(MousePanel.W("7,3"), new SizeF(910, 455)));
                dp.Polygons.Add(MousePanel.Ws("8,1 10,1 9,3"));
                dp.Strings.Add(new StringObject("玄関", MousePanel.W("2,6"), 90, font, Color.Blue, "Text1"));
                dp.Dimensions.Add(new DimensionObject(MousePanel.W("0,9"), MousePanel.W("4,9"), "1820", DimLayoutEnum.Below, DimTextLocationEnum.Above, 300, 100));
                var tableObject = new TableObject(table, MousePanel.W("11,8"));
                tableObject.SetSize();
                dp.Tables.Add(tableObject);
                int n = 0;
                // Each collection holds one object here, numbered in this order, so the eleven Key
                // values run from 値0 to 値10, and each comes back only if that object's own Info is
                // saved.
                foreach (IEnumerable c in new IEnumerable[] { dp.BaseLines, dp.Points, dp.Lines, dp.Polylines, dp.Circles, dp.Arcs, dp.Rectangles, dp.Polygons, dp.Strings, dp.Dimensions, dp.Tables })
                    foreach (object o in c) ((HashtableEx)o.GetType().GetProperty("Info").GetValue(o)).Add("Key", "値" + n++);
                // The snapshot is taken before Save and compared with one taken from a second,
                // fresh panel after Load.
                saved = Snapshot(dp);
                dp.Save(file);
            });
            MousePanel.Run(dp =>
            {
                dp.Load(file);
                // Eleven is one object in each of the eleven collections filled above.
                Assert.Equal(11, dp.NofObject);
                Assert.Equal(saved, Snapshot(dp));
            });
        }

        // 実座標 ⇔ 画面座標の変換は、表示倍率を変えても互いに逆になる
        [Theory]
        [InlineData(1f)]
        [InlineData(4f)]
        public void ConvertToUcsAndWcs_AreInverseAtEachZoomRatio(float zoom)
        {
            MousePanel.Run(dp =>
            {
                float before = dp.Ratio;
                dp.ZoomingRatio = zoom;
                // Ratio must scale by the zoom factor, e.g. 4 times the starting ratio, to three
                // decimals.
                Assert.Equal(before * zoom, dp.Ratio, 3);
                var screen = new Point(123, 456);
                // Screen to world to screen must round-trip exactly at whole pixels.
                Assert.Equal(screen, dp.ConvertToUcs(dp.ConvertToWcs(screen)));
                PointF world = MousePanel.W("3,7"), back = dp.ConvertToWcs(dp.ConvertToUcs(world));
                // World to screen to world loses at most the rounding to a pixel, so the summed
                // error is bounded by the world width of one pixel.
                Assert.InRange(Math.Abs(back.X - world.X) + Math.Abs(back.Y - world.Y), 0, dp.ConvertToWcs(1f));
            });
        }

        // コレクションは追加で Changed を出し、RestrainChange の間は出さない
        [Fact]
        public void Collection_RaisesChangedOnAdd_ButNotWhileRestrained()
        {
            var lines = new Lines();
            int changed = 0;
            lines.Changed += (s, e) => changed++;
            lines.Add(new PointF(0, 0), new PointF(1, 0));
            Assert.Equal(1, changed);
            lines.RestrainChange = true;
            // With RestrainChange set, the add still happens, as Count 2 shows, but Changed stays
            // at 1.
            lines.Add(new PointF(0, 1), new PointF(1, 1));
            Assert.Equal(1, changed);
            Assert.Equal(2, lines.Count);
        }

        /// <summary>
        /// Turns the whole panel into one comparable string: JobInfo first, then one line per
        /// object, prefixed by a letter for its kind. Polylines and polygons go through Pitch,
        /// rounding to a tenth of a pitch, while the other kinds use the raw ToString of their
        /// points, sizes and values.
        /// </summary>
        public static string Snapshot(DrawingPanel dp)
        {
            var s = new List<string> { Info(dp.JobInfo) };
            s.AddRange(dp.BaseLines.Select(o => $"B{o.Start}{o.End}{Info(o.Info)}"));
            s.AddRange(dp.Points.Select(o => $"P{o.Point}{Info(o.Info)}"));
            s.AddRange(dp.Lines.Select(o => $"L{o.Start}{o.End}{Info(o.Info)}"));
            s.AddRange(dp.Polylines.Select(o => $"Y{MousePanel.Pitch(o.Points)}{Info(o.Info)}"));
            s.AddRange(dp.Circles.Select(o => $"C{o.Center}{o.Radius}{Info(o.Info)}"));
            s.AddRange(dp.Arcs.Select(o => $"A{o.Center}{o.Radius},{o.StartAngle},{o.EndAngle}{Info(o.Info)}"));
            s.AddRange(dp.Rectangles.Select(o => $"R{o.LeftTop}{o.Size}{Info(o.Info)}"));
            s.AddRange(dp.Polygons.Select(o => $"G{MousePanel.Pitch(o.Points)}{Info(o.Info)}"));
            s.AddRange(dp.Strings.Select(o => $"S{o.Text}{o.LeftTop}{o.Angle}{o.Layer}{Info(o.Info)}"));
            s.AddRange(dp.Dimensions.Select(o => $"D{o.Start}{o.End}{o.Text}{Info(o.Info)}"));
            s.AddRange(dp.Tables.Select(o => $"T{o.LeftTop}{string.Join("/", o.Text.Cast<string>())}{Info(o.Info)}"));
            return string.Join("\n", s);
        }

        /// <summary>
        /// Sorting the key=value pairs makes the result independent of the order in which the
        /// Hashtable enumerates its keys.
        /// </summary>
        private static string Info(Hashtable h) => string.Join(",", h.Keys.Cast<object>().Select(k => k + "=" + h[k]).OrderBy(x => x));
    }
}
