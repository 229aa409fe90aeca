/*
 * Implements the panel's coordinate mapping, geometry helpers, picking, snapping, clearing and
 * drawing of its shape collections. ConvertToUcs turns world points into pixels using m_Ratio,
 * m_X, m_Y, the margins and the minus-grid shift, and ConvertToWcs undoes that by dividing by
 * m_Ratio, which UpdateRatio only ever replaces with a positive value. Mouse positions go through
 * ConvertToWcs into GetSnapPoint for input and into the GetSelected methods for picking, whose
 * tolerances are fixed pixel counts turned into world lengths at the current zoom. Edits to the
 * shape collections reach PushUndo and SetChanged through the BeforeChange and Changed handlers,
 * both silenced while m_IgnoreChangeEvent is set. The Draw methods read the same collections, and
 * the DrawSelected methods redraw selected shapes on top in the selection colour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace SYRALIO
{
    /// <summary>
    /// 図形表示パネル（座標変換・選択・スナップ・描画の内部処理）
    /// </summary>
    public partial class DrawingPanel : PictureBox
    {
        #region 定数

        /// <summary>
        /// クリックした位置から図形を拾う範囲（ピクセル）
        /// </summary>
        private const int SELECT_RANGE = 5;
        /// <summary>
        /// 図形の頂点や交点にスナップする範囲（ピクセル）
        /// </summary>
        private const int SNAP_RANGE = 10;

        #endregion

        #region 座標変換
        // 実座標（WCS）は Y が上向き、画面座標（UCS）は Y が下向き。
        // 実座標の原点は画面の (LeftMargin, Height - BottomMargin) に置かれ、マイナス方向の
        // グリッドがある場合はその分だけ右上へずれる。m_X, m_Y は表示位置のずらし量（実座標）、
        // m_Ratio は実座標 1 あたりのピクセル数。

        /// <summary>
        /// 表示倍率の更新。DrawingRatio が指定されていればそれを、なければグリッド全体
        /// （XMax × YMax）がマージンを除いた領域に収まる倍率を使い、ZoomingRatio を掛ける。
        /// </summary>
        public void UpdateRatio()
        {
            float ratio;
            // A nonzero DrawingRatio fixes the scale; otherwise the grid is fitted to the panel.
            // Example: an 800×600 panel with 50-pixel margins leaves 700×500; with XMax 7000, YMax
            // 10000 and no minus grid the fit is min(0.1, 0.05) = 0.05, and ZoomingRatio 2 then
            // gives m_Ratio 0.1.
            if (m_DrawingRatio != 0)
            {
                ratio = m_DrawingRatio;
            }
            else
            {
                float w = this.Width - m_LeftMargin - m_RightMargin;
                float h = this.Height - m_TopMargin - m_BottomMargin;
                // The minus-side grid widens the extent to fit; two minus lines at pitch 1000 add
                // 2000 to XMax.
                float xMax = m_XMax + m_MinusXGrid * m_XPitch;
                float yMax = m_YMax + m_MinusYGrid * m_YPitch;
                // A panel smaller than its margins or an empty grid gives no usable scale, so
                // m_Ratio is left as it was.
                if (w <= 0 || h <= 0 || xMax <= 0 || yMax <= 0) return;
                ratio = Math.Min(w / xMax, h / yMax);
            }
            // 倍率が 0 では逆変換ができないので、そのときは今の倍率を残す
            if (ratio * m_ZoomingRatio > 0) m_Ratio = ratio * m_ZoomingRatio;
        }

        /// <summary>
        /// 実座標 → 画面座標
        /// </summary>
        public Point ConvertToUcs(PointF p)
        {
            // Example: LeftMargin 50, m_X 0, one minus X grid line at pitch 1000 and m_Ratio 0.1
            // put world X 0 at pixel 50 + 1000 × 0.1 = 150. Y is subtracted from the bottom edge
            // because screen Y grows downward.
            float x = m_LeftMargin + (p.X + m_X + m_MinusXGrid * m_XPitch) * m_Ratio;
            float y = this.Height - m_BottomMargin - (p.Y + m_Y + m_MinusYGrid * m_YPitch) * m_Ratio;
            return new Point(ToPixel(x), ToPixel(y));
        }

        /// <summary>
        /// 実座標の点列 → 画面座標の点列
        /// </summary>
        public Point[] ConvertToUcs(PointF[] points)
        {
            // Each point is converted on its own; an empty array gives an empty array.
            Point[] result = new Point[points.Length];
            for (int i = 0; i < points.Length; i++) result[i] = ConvertToUcs(points[i]);
            return result;
        }

        /// <summary>
        /// 実座標の長さ → ピクセル数
        /// </summary>
        public int ConvertToUcs(float length)
        {
            // Lengths are only scaled, not shifted, so this suits widths, radii and sizes but not
            // positions.
            return ToPixel(length * m_Ratio);
        }

        /// <summary>
        /// 実座標の大きさ → ピクセル単位の大きさ
        /// </summary>
        public Size ConvertToUcs(SizeF size)
        {
            return new Size(ConvertToUcs(size.Width), ConvertToUcs(size.Height));
        }

        /// <summary>
        /// 実座標の矩形（Location は左上＝Y の大きい側）→ 画面座標の矩形
        /// </summary>
        public Rectangle ConvertToUcs(RectangleF rect)
        {
            // Because Y flips, the world corner with the larger Y becomes the screen top-left, so
            // Location must be that corner, as GetRectangle(PointF, PointF) builds it.
            return new Rectangle(ConvertToUcs(rect.Location), ConvertToUcs(rect.Size));
        }

        /// <summary>
        /// 画面座標 → 実座標
        /// </summary>
        public PointF ConvertToWcs(Point p)
        {
            // Inverse of ConvertToUcs(PointF) apart from its rounding to whole pixels; the
            // division relies on m_Ratio never being zero.
            float x = (p.X - m_LeftMargin) / m_Ratio - m_X - m_MinusXGrid * m_XPitch;
            float y = (this.Height - m_BottomMargin - p.Y) / m_Ratio - m_Y - m_MinusYGrid * m_YPitch;
            return new PointF(x, y);
        }

        /// <summary>
        /// ピクセル単位の大きさ → 実座標の大きさ
        /// </summary>
        public SizeF ConvertToWcs(Size size)
        {
            return new SizeF(ConvertToWcs((float)size.Width), ConvertToWcs((float)size.Height));
        }

        /// <summary>
        /// ピクセル数 → 実座標の長さ
        /// </summary>
        public float ConvertToWcs(float length)
        {
            // Turns the fixed pixel ranges SNAP_RANGE and SELECT_RANGE into world lengths, so
            // picking tolerance stays the same on screen at every zoom; 10 pixels at m_Ratio 0.1
            // are 100 world units.
            return length / m_Ratio;
        }

        /// <summary>
        /// GDI+ が扱える範囲に収めて四捨五入する
        /// </summary>
        private static int ToPixel(float v)
        {
            // Clamping to ±10,000,000 before rounding keeps the cast to int in range when a point
            // lies far off screen at high zoom; 3e9 becomes 10,000,000.
            return (int)Math.Round(Math.Max(-1.0e7, Math.Min(1.0e7, v)));
        }

        #endregion

        #region 幾何計算

        /// <summary>
        /// center を中心に angle 度（反時計回り）回転した点
        /// </summary>
        public static PointF GetRotatedPoint(PointF point, PointF center, float angle)
        {
            // Standard rotation in a Y-up system: rotating (1, 0) about the origin by 90 gives (0,
            // 1), apart from the tiny floating error in cos 90°.
            double rad = Math.PI * angle / 180.0;
            double cos = Math.Cos(rad);
            double sin = Math.Sin(rad);
            double dx = point.X - center.X;
            double dy = point.Y - center.Y;
            return new PointF((float)(center.X + dx * cos - dy * sin), (float)(center.Y + dx * sin + dy * cos));
        }

        /// <summary>
        /// 点列を center を中心に angle 度（反時計回り）回転した新しい点列
        /// </summary>
        public static PointF[] GetRotatedPoint(PointF[] points, PointF center, float angle)
        {
            PointF[] result = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++) result[i] = GetRotatedPoint(points[i], center, angle);
            return result;
        }

        /// <summary>
        /// 点列を (x, y) だけずらした新しい点列（元の配列は変えない）
        /// </summary>
        private PointF[] GetMovedPoint(PointF[] points, float x, float y)
        {
            PointF[] result = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++) result[i] = new PointF(points[i].X + x, points[i].Y + y);
            return result;
        }

        /// <summary>
        /// 2点を対角とする実座標の矩形。Location は左上（X の小さい側、Y の大きい側）。
        /// </summary>
        private RectangleF GetRectangle(PointF p1, PointF p2)
        {
            // Location takes the larger Y so that ConvertToUcs(RectangleF) maps it to the screen
            // top-left; width and height are never negative.
            return new RectangleF(Math.Min(p1.X, p2.X), Math.Max(p1.Y, p2.Y), Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y));
        }

        /// <summary>
        /// 2点を対角とする画面座標の矩形
        /// </summary>
        private Rectangle GetRectangle(Point p1, Point p2)
        {
            // Screen Y grows downward, so here the smaller Y is the top.
            return new Rectangle(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y));
        }

        /// <summary>
        /// 2点間の線の長さ
        /// </summary>
        private float GetLineLength(PointF p1, PointF p2)
        {
            return (float)Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));
        }

        /// <summary>
        /// 点と点の距離
        /// </summary>
        private float GetDistanceFromPointToPoint(PointF p1, PointF p2)
        {
            return GetLineLength(p1, p2);
        }

        /// <summary>
        /// 点と線分の距離（線分の外では近い方の端点までの距離）
        /// </summary>
        private float GetDistanceFromPointToLine(PointF point, LineObject line)
        {
            // Measures to the finite segment between Start and End, not to the infinite line
            // through them.
            return GetDistanceFromPointToSegment(point, line.Start, line.End);
        }

        /// <summary>
        /// Projects p onto a→b, clamps the parameter t to 0..1 and measures to that point. Example:
        /// a (0,0), b (10,0), p (15,3) give t 1.5, clamped to 1, so the distance is to (10,0), √34
        /// ≈ 5.83. A zero-length segment keeps t at 0 and measures to a.
        /// </summary>
        private static float GetDistanceFromPointToSegment(PointF p, PointF a, PointF b)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            double len2 = dx * dx + dy * dy;
            double t = 0;
            if (len2 > 0) t = Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2));
            double x = a.X + t * dx - p.X;
            double y = a.Y + t * dy - p.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }

        /// <summary>
        /// 平行な2線の間隔（line2 の始点から line1 を延長した直線までの距離）。平行でなければ -1。
        /// </summary>
        private float GetDistanceFromLineToLine(LineObject line1, LineObject line2)
        {
            // Passes the arguments to GetDistanceFromLtoL in reverse order, line2 first.
            return GetDistanceFromLtoL(line2, line1);
        }

        /// <summary>
        /// 2本の線のなす角（0～180度）。各線の向きは、pt1, pt2 で指定した端の側へ向かう向き。
        /// 交点が端点そのものの場合は、もう一方の端から交点へ向かう向きになる。
        /// </summary>
        private float GetAngleOfLines(LineObject line1, LineObject line2, PointF pt1, PointF pt2)
        {
            // The far end is whichever end pt is not, by exact float equality, so pt must match an
            // end point exactly to pick Start. Example: line1 (0,0)-(10,0) with pt1 (10,0) and
            // line2 (10,0)-(10,10) with pt2 (10,0) give vectors (10,0) and (0,-10), dot product 0,
            // angle 90.
            PointF o1 = pt1.Equals(line1.Start) ? line1.End : line1.Start;
            PointF o2 = pt2.Equals(line2.Start) ? line2.End : line2.Start;
            double vx1 = pt1.X - o1.X, vy1 = pt1.Y - o1.Y;
            double vx2 = pt2.X - o2.X, vy2 = pt2.Y - o2.Y;
            double l1 = Math.Sqrt(vx1 * vx1 + vy1 * vy1);
            double l2 = Math.Sqrt(vx2 * vx2 + vy2 * vy2);
            // A zero-length vector has no direction, so 0 is returned instead of dividing by zero.
            if (l1 == 0 || l2 == 0) return 0f;
            // Rounding can push the cosine slightly past ±1, where Math.Acos returns NaN; the
            // clamp prevents that.
            double cos = Math.Max(-1.0, Math.Min(1.0, (vx1 * vx2 + vy1 * vy2) / (l1 * l2)));
            return (float)(Math.Acos(cos) * 180.0 / Math.PI);
        }

        /// <summary>
        /// 寸法線の作成。p1→p2 を測り、3点目 location を通る位置に寸法線を置く。
        /// 補助線の長さは縮尺（1/scale）で用紙上 2mm 相当。
        /// </summary>
        private DimensionObject GetDimensionObject(PointF p1, PointF p2, PointF location, float scale)
        {
            float length = GetLineLength(p1, p2);
            float dx = p2.X - p1.X;
            float dy = p2.Y - p1.Y;
            // 線の右側（画面で下側）を正とする location までの距離
            float distance = 0f;
            // The 2D cross product divided by the length gives the signed perpendicular distance
            // of location, positive on the right when walking from p1 to p2. Example: p1 (0,0), p2
            // (1000,0), location (500,-300) give (0 × 500 − 1000 × (−300)) / 1000 = 300.
            if (length > 0) distance = (dy * (location.X - p1.X) - dx * (location.Y - p1.Y)) / length;
            // A line at 45° or flatter counts as horizontal and gets Below or Above; steeper lines
            // get Right or Left.
            bool horizontal = Math.Abs(dx) >= Math.Abs(dy);
            DimLayoutEnum layout;
            if (distance >= 0) layout = horizontal ? DimLayoutEnum.Below : DimLayoutEnum.Right;
            else layout = horizontal ? DimLayoutEnum.Above : DimLayoutEnum.Left;
            float d = Math.Abs(distance);
            // The extension line is at most 2 × scale and never longer than the distance; the rest
            // becomes the offset. Continuing with scale 100: extLength min(300, 200) = 200 and
            // offset 100, so the dimension line passes through location.
            float extLength = Math.Min(d, 2f * scale);
            // The label is the length rounded to a whole number with group separators, so 1000
            // becomes "1,000" with the current culture's separator.
            string text = Math.Round(length).ToString("#,0");
            return new DimensionObject(p1, p2, text, layout, DimTextLocationEnum.Above, d - extLength, extLength);
        }

        #endregion

        #region ファイル用の情報

        /// <summary>
        /// 書き込むファイルの状態（SystemInfo テーブル、1行）
        /// </summary>
        private DataTable GetSystemInfo()
        {
            DataTable dt = new DataTable("SystemInfo");
            dt.Columns.Add("ApplicationName", typeof(string));
            dt.Columns.Add("OsVersion", typeof(string));
            dt.Columns.Add("FrameworkVersion", typeof(string));
            dt.Columns.Add("Resolution", typeof(string));
            DataRow dr = dt.NewRow();
            dr["ApplicationName"] = Application.ProductName;
            dr["OsVersion"] = Environment.OSVersion.VersionString;
            dr["FrameworkVersion"] = Environment.Version.ToString();
            // A null PrimaryScreen leaves the resolution empty; otherwise it reads as width, "x",
            // height.
            Screen screen = Screen.PrimaryScreen;
            dr["Resolution"] = screen == null ? string.Empty : screen.Bounds.Width.ToString() + "x" + screen.Bounds.Height.ToString();
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// 物件情報（JobInfo テーブル、Key と Value の組）
        /// </summary>
        private DataTable GetJobInfo()
        {
            DataTable dt = new DataTable("JobInfo");
            dt.Columns.Add("Key", typeof(string));
            dt.Columns.Add("Value", typeof(string));
            // One row per entry in enumeration order; Convert.ToString writes a null value as an
            // empty string.
            foreach (DictionaryEntry de in m_JobInfo)
            {
                dt.Rows.Add(de.Key.ToString(), Convert.ToString(de.Value));
            }
            return dt;
        }

        /// <summary>
        /// 図形の総数（グリッド線を除く）
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int NofObject
        {
            get
            {
                // Counts every drawing collection; grid lines, guide shapes, stretch points and
                // input buffers are not included.
                return m_BaseLines.Count + m_Points.Count + m_Lines.Count + m_Polylines.Count + m_Circles.Count
                     + m_Arcs.Count + m_Rectangles.Count + m_Polygons.Count + m_Strings.Count + m_Dimensions.Count + m_Tables.Count;
            }
        }

        #endregion

        #region クリア

        /// <summary>
        /// すべての図形・ガイド・選択・入力中の点を消す。グリッド線も消し、
        /// addGridLines が true なら既定のグリッドを作り直す（Load はファイルのグリッドを読むので false）。
        /// </summary>
        public void ClearAll(bool addGridLines)
        {
            m_LineRubberBand.Erase();
            m_RectRubberBand.Erase();
            m_GridLines.Clear();
            m_BaseLines.Clear();
            m_Points.Clear();
            m_Lines.Clear();
            m_Polylines.Clear();
            m_Circles.Clear();
            m_Arcs.Clear();
            m_Rectangles.Clear();
            m_Polygons.Clear();
            m_Strings.Clear();
            m_Dimensions.Clear();
            m_Tables.Clear();
            m_GuidePoints.Clear();
            m_GuideLines.Clear();
            m_GuideRectangles.Clear();
            m_GuidePolygons.Clear();
            m_GuideStrings.Clear();
            // Stretch state, the background image, input buffers and pending table and previous
            // points are reset as well, so nothing entered before the clear is carried into later
            // input.
            m_StretchPoints.Clear();
            m_StretchRect = null;
            m_ImageData = null;
            m_PointBuffer.Clear();
            m_LineBuffer.Clear();
            m_StringBuffer.Clear();
            m_AreaZoomBuffer.Clear();
            m_TableTemp = null;
            m_PrevPoints = null;
            // Reset to (NaN, NaN), the value GetSnapPoint also returns for no point.
            m_DimPoint = new PointF(float.NaN, float.NaN);
            // The grid is rebuilt before the selection is cleared, and ClearSelectedObject's
            // Invalidate repaints the emptied panel.
            if (addGridLines) AddGridLines();
            ClearSelectedObject();
        }

        /// <summary>
        /// 選択を解除する（図形そのものは残る）
        /// </summary>
        public void ClearSelectedObject()
        {
            m_SelectedGridLines.Clear();
            m_SelectedBaseLines.Clear();
            m_SelectedPoints.Clear();
            m_SelectedLines.Clear();
            m_SelectedPolylines.Clear();
            m_SelectedCircles.Clear();
            m_SelectedArcs.Clear();
            m_SelectedRectangles.Clear();
            m_SelectedPolygons.Clear();
            m_SelectedStrings.Clear();
            m_SelectedDimensions.Clear();
            m_SelectedTables.Clear();
            // Only the selection lists are emptied; the shapes stay in their collections, and the
            // repaint removes the highlight.
            this.Invalidate();
        }

        /// <summary>
        /// 既定のグリッド線を作る。XGrid × XPitch, YGrid × YPitch の範囲（マイナス側は
        /// MinusXGrid, MinusYGrid 本）に縦横の線を引き、その範囲を XMax, YMax とする。
        /// </summary>
        private void AddGridLines()
        {
            // The old flag value is restored in finally, so a caller that had already set it keeps
            // it set, and an exception cannot leave change tracking off. While it is set, PushUndo
            // and SetChanged return at once, so rebuilding the grid neither stacks an undo step
            // nor marks the drawing changed.
            bool ignore = m_IgnoreChangeEvent;
            m_IgnoreChangeEvent = true;
            try
            {
                m_GridLines.Clear();
                float x0 = -m_MinusXGrid * m_XPitch;
                float y0 = -m_MinusYGrid * m_YPitch;
                float x1 = m_XGrid * m_XPitch;
                float y1 = m_YGrid * m_YPitch;
                // Vertical lines are named by grid index. Example: MinusXGrid 1, XGrid 3, XPitch
                // 1000 give five lines X-1 to X3 at x = -1000 … 3000, each running from y0 to y1.
                for (int i = -m_MinusXGrid; i <= m_XGrid; i++)
                {
                    m_GridLines.Add(new LineObject(new PointF(i * m_XPitch, y0), new PointF(i * m_XPitch, y1),
                        "X" + i.ToString(), m_GridLineColor, m_GridLineWidth, m_GridLineStyle, string.Empty));
                }
                // Horizontal lines likewise span x0 to x1 and are named by their Y index.
                for (int i = -m_MinusYGrid; i <= m_YGrid; i++)
                {
                    m_GridLines.Add(new LineObject(new PointF(x0, i * m_YPitch), new PointF(x1, i * m_YPitch),
                        "Y" + i.ToString(), m_GridLineColor, m_GridLineWidth, m_GridLineStyle, string.Empty));
                }
                // The positive extent becomes XMax and YMax, which UpdateRatio fits to the panel,
                // and is also stored in the Normal copies.
                m_XMax = x1;
                m_YMax = y1;
                m_XMaxNormal = m_XMax;
                m_YMaxNormal = m_YMax;
            }
            finally
            {
                m_IgnoreChangeEvent = ignore;
            }
            // Runs after the flag is restored, so the repaint happens even though SetChanged was
            // silenced.
            this.Invalidate();
        }

        /// <summary>
        /// 矩形の中にある頂点（線分・折れ線・矩形・多角形・寸法線・基準線の端点）を
        /// 伸縮点として登録し、その数を返す。
        /// </summary>
        private int AddStretchPoints(RectangleObject rect)
        {
            // Top and bottom are taken as the max and min, so the test holds whichever of Top and
            // Bottom has the larger Y.
            float left = rect.Left, right = rect.Right;
            float top = Math.Max(rect.Top, rect.Bottom), bottom = Math.Min(rect.Top, rect.Bottom);
            List<PointF> candidates = new List<PointF>();
            // A shape gives candidates only when both its collection and the item are visible and
            // enabled; points, circles, arcs, strings and tables give none.
            if (m_BaseLines.Visible && m_BaseLines.Enabled)
                for (int i = 0; i < m_BaseLines.Count; i++)
                    if (m_BaseLines[i].Visible && m_BaseLines[i].Enabled) { candidates.Add(m_BaseLines[i].Start); candidates.Add(m_BaseLines[i].End); }
            if (m_Lines.Visible && m_Lines.Enabled)
                for (int i = 0; i < m_Lines.Count; i++)
                    if (m_Lines[i].Visible && m_Lines[i].Enabled) { candidates.Add(m_Lines[i].Start); candidates.Add(m_Lines[i].End); }
            if (m_Polylines.Visible && m_Polylines.Enabled)
                for (int i = 0; i < m_Polylines.Count; i++)
                    if (m_Polylines[i].Visible && m_Polylines[i].Enabled) candidates.AddRange(m_Polylines[i].Points);
            if (m_Rectangles.Visible && m_Rectangles.Enabled)
                for (int i = 0; i < m_Rectangles.Count; i++)
                    if (m_Rectangles[i].Visible && m_Rectangles[i].Enabled) candidates.AddRange(m_Rectangles[i].Points);
            if (m_Polygons.Visible && m_Polygons.Enabled)
                for (int i = 0; i < m_Polygons.Count; i++)
                    if (m_Polygons[i].Visible && m_Polygons[i].Enabled) candidates.AddRange(m_Polygons[i].Points);
            if (m_Dimensions.Visible && m_Dimensions.Enabled)
                for (int i = 0; i < m_Dimensions.Count; i++)
                    if (m_Dimensions[i].Visible && m_Dimensions[i].Enabled) { candidates.Add(m_Dimensions[i].Start); candidates.Add(m_Dimensions[i].End); }

            // count grows only for points not already in m_StretchPoints, from this call or an
            // earlier one, so the result is the number newly added. The bounds are inclusive, so a
            // vertex on the edge is taken. Equality is exact, so vertices differing by float error
            // stay separate.
            int count = 0;
            foreach (PointF p in candidates)
            {
                if (p.X < left || p.X > right || p.Y < bottom || p.Y > top) continue;
                // 同じ位置の頂点は1つの伸縮点にまとめる
                if (m_StretchPoints.Contains(p)) continue;
                m_StretchPoints.Add(p);
                count++;
            }
            return count;
        }

        #endregion

        #region コレクションのイベント処理

        /// <summary>
        /// 変更前のコレクションを元に戻す用に積み、やり直しの履歴を捨てる
        /// </summary>
        private void PushUndo(object before)
        {
            // Silenced by either flag; in both cases the redo stack is kept as it was.
            if (m_IgnoreChangeEvent || m_AvoidUndo) return;
            // The snapshot passed in is stored; clearing the redo stack after it means a new edit
            // discards everything undone before it.
            m_UndoStack.Add(before);
            m_RedoStack.Clear();
        }

        /// <summary>
        /// 図形が変わったので変更ありにして描き直す
        /// </summary>
        private void SetChanged()
        {
            // Only m_IgnoreChangeEvent silences this, so with m_AvoidUndo set a change still marks
            // the drawing changed and repaints.
            if (m_IgnoreChangeEvent) return;
            m_Changed = true;
            this.Invalidate();
        }

        /// <summary>
        /// Each handler clones its collection before the change, so the snapshot holds the old
        /// contents; the clone is made even when PushUndo then discards it.
        /// </summary>
        private void m_GridLines_BeforeChange(object sender, EventArgs e) { PushUndo(m_GridLines.Clone()); }
        private void m_BaseLines_BeforeChange(object sender, EventArgs e) { PushUndo(m_BaseLines.Clone()); }
        private void m_Points_BeforeChange(object sender, EventArgs e) { PushUndo(m_Points.Clone()); }
        private void m_Lines_BeforeChange(object sender, EventArgs e) { PushUndo(m_Lines.Clone()); }
        private void m_Polylines_BeforeChange(object sender, EventArgs e) { PushUndo(m_Polylines.Clone()); }
        private void m_Circles_BeforeChange(object sender, EventArgs e) { PushUndo(m_Circles.Clone()); }
        private void m_Arcs_BeforeChange(object sender, EventArgs e) { PushUndo(m_Arcs.Clone()); }
        private void m_Rectangles_BeforeChange(object sender, EventArgs e) { PushUndo(m_Rectangles.Clone()); }
        private void m_Polygons_BeforeChange(object sender, EventArgs e) { PushUndo(m_Polygons.Clone()); }
        private void m_Strings_BeforeChange(object sender, EventArgs e) { PushUndo(m_Strings.Clone()); }
        private void m_Dimensions_BeforeChange(object sender, EventArgs e) { PushUndo(m_Dimensions.Clone()); }
        private void m_Tables_BeforeChange(object sender, EventArgs e) { PushUndo(m_Tables.Clone()); }

        /// <summary>
        /// Every collection reacts to a finished change the same way, through SetChanged.
        /// </summary>
        private void m_GridLines_Changed(object sender, EventArgs e) { SetChanged(); }
        private void m_BaseLines_Changed(object sender, EventArgs e) { SetChanged(); }
        private void m_Points_Changed(object sender, EventArgs e) { SetChanged(); }
        private void m_Lines_Changed(object sender, EventArgs e) { SetChanged(); }
        private void m_Polylines_Changed(object sender, EventArgs e) { SetChanged(); }
        private void m_Circles_Changed(object sender, EventArgs e) { SetChanged(); }
        private void m_Arcs_Changed(object sender, EventArgs e) { SetChanged(); }
        private void m_Rectangles_Changed(object sender, EventArgs e) { SetChanged(); }
        private void m_Polygons_Changed(object sender, EventArgs e) { SetChanged(); }
        private void m_Strings_Changed(object sender, EventArgs e) { SetChanged(); }
        private void m_Dimensions_Changed(object sender, EventArgs e) { SetChanged(); }
        private void m_Tables_Changed(object sender, EventArgs e) { SetChanged(); }

        /// <summary>
        /// 入力中の点が変わったら、途中までの線を描き直す
        /// </summary>
        private void m_PointBuffer_Changed(object sender, EventArgs e)
        {
            // Repaints only; entering points neither marks the drawing changed nor adds undo
            // steps.
            this.Invalidate();
        }

        private void m_Undo_Changed(object sender, EventArgs e)
        {
            // Forwards to OnUndoStackChanged; the redo handler below does the same with
            // OnRedoStackChanged.
            OnUndoStackChanged();
        }

        private void m_Redo_Changed(object sender, EventArgs e)
        {
            OnRedoStackChanged();
        }

        /// <summary>
        /// 画層の表示・有効状態が変わったら描き直す
        /// </summary>
        private void LayerStatusChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        #endregion

        #region マウス位置

        /// <summary>
        /// パネルの縁（マーカーの大きさの幅）にあるマウスの位置を m_MousePos に記録し、
        /// その位置のサイズ変更カーソルを返す。縁でなければ既定のカーソル。
        /// サイズ変更中は掴んだ縁を変えない。
        /// </summary>
        private Cursor GetCursor(int x, int y)
        {
            if (!m_IsResizable)
            {
                // The edge band is the marker size, at least 1 pixel. Example: 6×6 markers on an
                // 800×600 panel treat x ≤ 6 as left and x ≥ 794 as right.
                int bw = Math.Max(m_MarkerSize.Width, 1);
                int bh = Math.Max(m_MarkerSize.Height, 1);
                bool left = x <= bw;
                bool right = x >= this.Width - bw;
                bool top = y <= bh;
                bool bottom = y >= this.Height - bh;
                string pos = string.Empty;
                // Left is tested before Right and Top before Bottom, so on a panel narrower than
                // two bands the left or top edge wins. The parts join into names such as
                // "LeftTop"; an empty name means the mouse is inside.
                if (left) pos = "Left";
                else if (right) pos = "Right";
                if (top) pos += "Top";
                else if (bottom) pos += "Bottom";
                m_MousePos = pos;
            }
            // Opposite corners share a diagonal cursor: LeftTop and RightBottom give the NW-SE
            // arrow, RightTop and LeftBottom the NE-SW arrow.
            switch (m_MousePos)
            {
                case "LeftTop":
                case "RightBottom":
                    return Cursors.SizeNWSE;
                case "RightTop":
                case "LeftBottom":
                    return Cursors.SizeNESW;
                case "Left":
                case "Right":
                    return Cursors.SizeWE;
                case "Top":
                case "Bottom":
                    return Cursors.SizeNS;
                default:
                    return Cursors.Default;
            }
        }

        #endregion

        #region スナップ

        /// <summary>
        /// クリック位置のスナップ点（実座標）。スナップ自由、またはスナップしない設定なら位置そのもの。
        /// 有効なオブジェクトスナップの点が範囲内にあれば最も近いもの、なければグリッドの交点。
        /// グリッドの範囲外は (NaN, NaN)。
        /// </summary>
        private PointF GetSnapPoint(Point pt)
        {
            PointF pf = ConvertToWcs(pt);
            // With free snapping or mode None the raw position is returned, which may lie outside
            // the grid.
            if (m_IsSnapFree || m_SnapMode == SnapModeEnum.None) return pf;

            // The 10-pixel range in world units, so it covers more of the drawing when zoomed out.
            float range = ConvertToWcs((float)SNAP_RANGE);
            PointF best = new PointF(float.NaN, float.NaN);
            // Starting at range admits only candidates within range; the <= lets a later candidate
            // at equal distance replace an earlier one.
            float bestDistance = range;
            foreach (PointF p in GetObjectSnapPoints(pf, range))
            {
                float d = GetLineLength(pf, p);
                if (d <= bestDistance)
                {
                    best = p;
                    bestDistance = d;
                }
            }
            // An object snap point always wins over the grid.
            if (!float.IsNaN(best.X)) return best;

            // グリッドの範囲
            float x0 = -m_MinusXGrid * m_XPitch;
            float y0 = -m_MinusYGrid * m_YPitch;
            // Beyond the grid plus the snap range there is nothing to snap to, so (NaN, NaN) is
            // returned and callers must check X for NaN.
            if (pf.X < x0 - range || pf.X > m_XMax + range || pf.Y < y0 - range || pf.Y > m_YMax + range)
                return new PointF(float.NaN, float.NaN);

            int div = GetSnapDivision();
            float px = m_XPitch / div;
            float py = m_YPitch / div;
            // A zero or negative pitch cannot be rounded to, so the raw position is kept.
            if (px <= 0 || py <= 0) return pf;
            // Rounds to the nearest multiple of the divided pitch, counted from 0. Example: XPitch
            // 1000 and a division of 2 give px 500; X 1260 becomes Round(2.52) × 500 = 1500.
            return new PointF((float)Math.Round(pf.X / px) * px, (float)Math.Round(pf.Y / py) * py);
        }

        /// <summary>
        /// グリッドのピッチを幾つに分けてスナップするか。
        /// Default は表示倍率に合わせ、分けた間隔が 20 ピクセル以上になる最大の分割数（4 まで）。
        /// </summary>
        private int GetSnapDivision()
        {
            switch (m_SnapMode)
            {
                case SnapModeEnum.div2: return 2;
                case SnapModeEnum.div3: return 3;
                case SnapModeEnum.div4: return 4;
                default:
                    int div = 1;
                    // pitch is the smaller grid pitch in pixels; the division doubles while half
                    // the current step is still at least 20 pixels, so only 1, 2 or 4 result.
                    // Example: pitch 1000 at m_Ratio 0.1 is 100 pixels: 50 gives 2, 25 gives 4. At
                    // m_Ratio 0.05, 25 passes and 12.5 fails, giving 2.
                    float pitch = Math.Min(m_XPitch, m_YPitch) * m_Ratio;
                    while (div < 4 && pitch / (div * 2) >= 20) div *= 2;
                    return div;
            }
        }

        /// <summary>
        /// オブジェクトスナップの候補点（有効になっている種類だけ）。
        /// 交点は pf から range 以内を通る線どうしについてだけ求める。
        /// </summary>
        private List<PointF> GetObjectSnapPoints(PointF pf, float range)
        {
            List<PointF> pts = new List<PointF>();
            // Vertex candidates are filtered by Visible only, not Enabled, and not by distance;
            // GetSnapPoint applies the range.
            if (m_SnapPointObject && m_Points.Visible)
                for (int i = 0; i < m_Points.Count; i++)
                    if (m_Points[i].Visible) pts.Add(m_Points[i].Point);
            if (m_SnapLineEnd)
            {
                if (m_Lines.Visible)
                    for (int i = 0; i < m_Lines.Count; i++)
                        if (m_Lines[i].Visible) { pts.Add(m_Lines[i].Start); pts.Add(m_Lines[i].End); }
                if (m_BaseLines.Visible)
                    for (int i = 0; i < m_BaseLines.Count; i++)
                        if (m_BaseLines[i].Visible) { pts.Add(m_BaseLines[i].Start); pts.Add(m_BaseLines[i].End); }
            }
            if (m_SnapRectangleVertex && m_Rectangles.Visible)
                for (int i = 0; i < m_Rectangles.Count; i++)
                    if (m_Rectangles[i].Visible) pts.AddRange(m_Rectangles[i].Points);
            if (m_SnapPolygonVertex && m_Polygons.Visible)
                for (int i = 0; i < m_Polygons.Count; i++)
                    if (m_Polygons[i].Visible) pts.AddRange(m_Polygons[i].Points);
            if (m_SnapDimensionEnd && m_Dimensions.Visible)
                for (int i = 0; i < m_Dimensions.Count; i++)
                    if (m_Dimensions[i].Visible) { pts.Add(m_Dimensions[i].Start); pts.Add(m_Dimensions[i].End); }
            if (m_SnapGuideRectangleVertex && m_GuideRectangles.Visible)
                for (int i = 0; i < m_GuideRectangles.Count; i++)
                    if (m_GuideRectangles[i].Visible) pts.AddRange(m_GuideRectangles[i].Points);

            // Crossings are only sought among lines passing within range of pf, which keeps the
            // pair loops small.
            if (m_SnapCrossPoint || m_SnapPolygonSideCrossPoint)
            {
                // 近くを通る線（線分・基準線）と多角形の辺
                List<LineObject> lines = new List<LineObject>();
                if (m_Lines.Visible)
                    for (int i = 0; i < m_Lines.Count; i++)
                        if (m_Lines[i].Visible && GetDistanceFromPointToLine(pf, m_Lines[i]) <= range) lines.Add(m_Lines[i]);
                if (m_BaseLines.Visible)
                    for (int i = 0; i < m_BaseLines.Count; i++)
                        if (m_BaseLines[i].Visible && GetDistanceFromPointToLine(pf, m_BaseLines[i]) <= range) lines.Add(m_BaseLines[i]);
                List<LineObject> sides = new List<LineObject>();
                if (m_SnapPolygonSideCrossPoint && m_Polygons.Visible)
                    for (int i = 0; i < m_Polygons.Count; i++)
                        if (m_Polygons[i].Visible)
                            foreach (LineObject side in m_Polygons[i].Side)
                                if (GetDistanceFromPointToLine(pf, side) <= range) sides.Add(side);
                // Line-to-line crossings when cross-point snapping is on; polygon sides against
                // lines and against other sides when side snapping is on.
                if (m_SnapCrossPoint) AddCrossPoints(pts, lines, lines);
                if (m_SnapPolygonSideCrossPoint)
                {
                    AddCrossPoints(pts, sides, lines);
                    AddCrossPoints(pts, sides, sides);
                }
            }
            return pts;
        }

        /// <summary>
        /// Every ordered pair is visited, so with the same list passed twice each crossing is added
        /// twice; GetSnapPoint keeps one nearest point, so repeats do not change its result. A line
        /// is skipped only against itself by reference, and a NaN X from GetCrossPoint adds
        /// nothing.
        /// </summary>
        private static void AddCrossPoints(List<PointF> pts, List<LineObject> lines1, List<LineObject> lines2)
        {
            for (int i = 0; i < lines1.Count; i++)
            {
                for (int j = 0; j < lines2.Count; j++)
                {
                    if (lines1[i] == lines2[j]) continue;
                    PointF p = lines1[i].GetCrossPoint(lines2[j], false);
                    if (!float.IsNaN(p.X)) pts.Add(p);
                }
            }
        }

        /// <summary>
        /// 矩形の4辺（矩形の画層の線として）
        /// </summary>
        private static LineObject[] GetSides(RectangleObject rect)
        {
            // Sides come in left, top, right, bottom order and get the rectangle's Layer, so code
            // reading a side's layer sees its rectangle's.
            LineObject[] sides = new LineObject[] { rect.LeftSide, rect.TopSide, rect.RightSide, rect.BottomSide };
            foreach (LineObject side in sides) side.Layer = rect.Layer;
            return sides;
        }

        /// <summary>
        /// クリック位置に最も近い線（線分・基準線・多角形と矩形の辺）。辺は新しい線として返す。
        /// 表示・有効の状態は問わない。範囲内になければ null。
        /// </summary>
        private LineObject GetSnapLine(Point pt)
        {
            PointF pf = ConvertToWcs(pt);
            // best starts at the snap range, so only lines within 10 pixels qualify; with <= a
            // later line at equal distance wins, and kinds are checked as lines, base lines,
            // rectangle sides, polygon sides.
            float best = ConvertToWcs((float)SNAP_RANGE);
            LineObject result = null;
            for (int i = 0; i < m_Lines.Count; i++)
            {
                float d = GetDistanceFromPointToLine(pf, m_Lines[i]);
                if (d <= best) { best = d; result = m_Lines[i]; }
            }
            for (int i = 0; i < m_BaseLines.Count; i++)
            {
                float d = GetDistanceFromPointToLine(pf, m_BaseLines[i]);
                if (d <= best) { best = d; result = m_BaseLines[i]; }
            }
            for (int i = 0; i < m_Rectangles.Count; i++)
            {
                foreach (LineObject side in GetSides(m_Rectangles[i]))
                {
                    float d = GetDistanceFromPointToLine(pf, side);
                    if (d <= best) { best = d; result = side; }
                }
            }
            for (int i = 0; i < m_Polygons.Count; i++)
            {
                foreach (LineObject side in m_Polygons[i].Side)
                {
                    float d = GetDistanceFromPointToLine(pf, side);
                    if (d <= best) { best = d; result = side; }
                }
            }
            return result;
        }

        #endregion

        #region 図形の選択（クリック位置にある図形）
        // 実座標で渡された位置から SELECT_RANGE ピクセル以内の、表示されていて有効な図形を探す。
        // 見つからないときは -1（または null）。

        private float GetSelectRange()
        {
            // 5 pixels in world units at the current zoom; 50 at m_Ratio 0.1.
            return ConvertToWcs((float)SELECT_RANGE);
        }

        private int GetSelectedPointIndex(PointF p)
        {
            float range = GetSelectRange();
            int index = -1;
            float best = float.MaxValue;
            for (int i = 0; i < m_Points.Count; i++)
            {
                PointObject pt = m_Points[i];
                if (!pt.Visible || !pt.Enabled) continue;
                // 点の形の大きさの内側、または範囲内
                float dx = Math.Abs(p.X - pt.X);
                float dy = Math.Abs(p.Y - pt.Y);
                // A point qualifies when p lies inside a box reaching max(range, half the shape
                // size) on each axis; the nearest qualifying point wins. Example: range 50 and
                // Size 200×200 accept p up to 100 away on either axis.
                if (dx > Math.Max(range, pt.Size.Width / 2f) || dy > Math.Max(range, pt.Size.Height / 2f)) continue;
                float d = GetLineLength(p, pt.Point);
                if (d <= best) { best = d; index = i; }
            }
            return index;
        }

        private int GetSelectedLineIndex(PointF p)
        {
            float range = GetSelectRange();
            int index = -1;
            float best = float.MaxValue;
            for (int i = 0; i < m_Lines.Count; i++)
            {
                LineObject line = m_Lines[i];
                if (!line.Visible || !line.Enabled) continue;
                // A wall of Thickness 200 with range 50 accepts clicks up to 150 from its centre
                // line; among accepted lines the closest wins, the later one on ties.
                float d = GetDistanceFromPointToLine(p, line);
                // 厚みのある線（壁）はその幅の中も含む
                if (d > range + line.Thickness / 2f) continue;
                if (d <= best) { best = d; index = i; }
            }
            return index;
        }

        private int GetSelectedGridLineIndex(PointF p)
        {
            float range = GetSelectRange();
            int index = -1;
            // best starts at range, so only lines within range qualify.
            float best = range;
            for (int i = 0; i < m_GridLines.Count; i++)
            {
                if (!m_GridLines[i].Visible || !m_GridLines[i].Enabled) continue;
                float d = GetDistanceFromPointToLine(p, m_GridLines[i]);
                if (d <= best) { best = d; index = i; }
            }
            return index;
        }

        private int GetSelectedBaseLineIndex(PointF p)
        {
            float range = GetSelectRange();
            int index = -1;
            // best starts at range; distance is measured to the segment between the extended ends,
            // so clicks on the extension past Start and End also hit.
            float best = range;
            for (int i = 0; i < m_BaseLines.Count; i++)
            {
                LineObject line = m_BaseLines[i];
                if (!line.Visible || !line.Enabled) continue;
                // 基準線は延長した端点の間に描かれている
                float d = GetDistanceFromPointToSegment(p, line.GetExtendedPoint(line.Start), line.GetExtendedPoint(line.End));
                if (d <= best) { best = d; index = i; }
            }
            return index;
        }

        private int GetSelectedPolylineIndex(PointF p)
        {
            float range = GetSelectRange();
            int index = -1;
            float best = float.MaxValue;
            for (int i = 0; i < m_Polylines.Count; i++)
            {
                PolylineObject pl = m_Polylines[i];
                if (!pl.Visible || !pl.Enabled) continue;
                PointF[] pts = pl.Points;
                // Every segment is tested; a polyline with fewer than two points has none and is
                // never hit. The index of the polyline owning the nearest accepted segment is
                // returned.
                for (int j = 0; j < pts.Length - 1; j++)
                {
                    float d = GetDistanceFromPointToSegment(p, pts[j], pts[j + 1]);
                    if (d > range + pl.Thickness / 2f) continue;
                    if (d <= best) { best = d; index = i; }
                }
            }
            return index;
        }

        /// <summary>
        /// 位置を含む矩形のうち最も小さいもの（入れ子の矩形では内側が選ばれる）
        /// </summary>
        private int GetSelectedRectangleIndex(PointF p)
        {
            float range = GetSelectRange();
            int index = -1;
            float best = float.MaxValue;
            for (int i = 0; i < m_Rectangles.Count; i++)
            {
                RectangleObject rect = m_Rectangles[i];
                if (!rect.Visible || !rect.Enabled) continue;
                float top = Math.Max(rect.Top, rect.Bottom), bottom = Math.Min(rect.Top, rect.Bottom);
                // The range widens the box on every side; among boxes containing p the smallest
                // area wins, the later one on ties. Example: p inside both a 1000×1000 and a
                // 200×300 rectangle selects the 200×300 one.
                if (p.X < rect.Left - range || p.X > rect.Right + range || p.Y < bottom - range || p.Y > top + range) continue;
                float area = rect.Size.Width * rect.Size.Height;
                if (area <= best) { best = area; index = i; }
            }
            return index;
        }

        /// <summary>
        /// 位置を含む（または辺の近くにある）多角形のうち面積の最も小さいもの
        /// </summary>
        private int GetSelectedPolygonIndex(PointF p)
        {
            float range = GetSelectRange();
            int index = -1;
            float best = float.MaxValue;
            for (int i = 0; i < m_Polygons.Count; i++)
            {
                PolygonObject pol = m_Polygons[i];
                // A polygon without points is skipped before IsInside and GetArea are called.
                if (!pol.Visible || !pol.Enabled || pol.Points == null || pol.Points.Length == 0) continue;
                bool hit = pol.IsInside(p);
                if (!hit)
                {
                    foreach (LineObject side in pol.Side)
                    {
                        if (GetDistanceFromPointToLine(p, side) <= range) { hit = true; break; }
                    }
                }
                if (!hit) continue;
                // Math.Abs makes the comparison independent of GetArea's sign.
                float area = Math.Abs(pol.GetArea());
                if (area <= best) { best = area; index = i; }
            }
            return index;
        }

        /// <summary>
        /// 文字列の外枠（画面上で回転した矩形）の中にある文字列
        /// </summary>
        private int GetSelectedStringIndex(PointF p)
        {
            // The test runs in screen coordinates because the outline comes from measured text;
            // the last matching string in the list wins.
            Point sp = ConvertToUcs(p);
            int index = -1;
            for (int i = 0; i < m_Strings.Count; i++)
            {
                StringObject str = m_Strings[i];
                if (!str.Visible || !str.Enabled) continue;
                if (IsOnString(str, sp)) index = i;
            }
            return index;
        }

        /// <summary>
        /// 寸法線（測った線から寸法線までの帯）の近くにある寸法
        /// </summary>
        private int GetSelectedDimensionIndex(PointF p)
        {
            float range = GetSelectRange();
            int index = -1;
            for (int i = 0; i < m_Dimensions.Count; i++)
            {
                DimensionObject dim = m_Dimensions[i];
                if (!dim.Visible || !dim.Enabled) continue;
                float length = GetLineLength(dim.Start, dim.End);
                // A zero-length dimension has no direction and cannot be hit.
                if (length == 0) continue;
                float ux = (dim.End.X - dim.Start.X) / length;
                float uy = (dim.End.Y - dim.Start.Y) / length;
                // 線方向の位置と、寸法線のある側を正とした線からの距離
                float t = (p.X - dim.Start.X) * ux + (p.Y - dim.Start.Y) * uy;
                // s is positive on the right of Start→End, the side of Below and Right layouts;
                // Above and Left flip it. Example: Start (0,0), End (1000,0), Below, Offset 100,
                // ExtLength 200: p (500,-250) gives t 500 and s 250, inside 0..1000 and 0..300, so
                // it hits.
                float s = (p.X - dim.Start.X) * uy - (p.Y - dim.Start.Y) * ux;
                if (dim.Layout == DimLayoutEnum.Above || dim.Layout == DimLayoutEnum.Left) s = -s;
                if (t < -range || t > length + range) continue;
                // The band runs from the measured line out to the dimension line, widened by
                // range; the last hit in the list wins.
                if (s < -range || s > dim.Offset + dim.ExtLength + range) continue;
                index = i;
            }
            return index;
        }

        private int GetSelectedTableIndex(PointF p)
        {
            float range = GetSelectRange();
            int index = -1;
            for (int i = 0; i < m_Tables.Count; i++)
            {
                TableObject tbl = m_Tables[i];
                if (!tbl.Visible || !tbl.Enabled) continue;
                // 表は LeftTop から右下（Y の小さい側）へ広がる
                if (p.X < tbl.LeftTop.X - range || p.X > tbl.LeftTop.X + tbl.Size.Width + range) continue;
                // Y is tested downward from LeftTop.Y to LeftTop.Y − Height, widened by range; the
                // last table containing p wins.
                if (p.Y > tbl.LeftTop.Y + range || p.Y < tbl.LeftTop.Y - tbl.Size.Height - range) continue;
                index = i;
            }
            return index;
        }

        /// <summary>
        /// 2つの線を選ぶ処理（トリム・計測）の線。線分のほか、指定により基準線・グリッド線・
        /// 多角形の辺・矩形の辺も対象にする（辺は新しい線として返す）。範囲内で最も近いもの。
        /// </summary>
        private LineObject GetSelectedLine(PointF p, bool withBaseLines, bool withGridLines, bool withPolygonSides, bool withRectangleSides)
        {
            float best = GetSelectRange();
            LineObject result = null;
            // Line segments come first and set best; each later kind replaces the result only when
            // strictly closer, so ties keep the earlier kind.
            int index = -1;
            if (m_Lines.Visible && m_Lines.Enabled) index = GetSelectedLineIndex(p);
            if (index >= 0)
            {
                result = m_Lines[index];
                best = GetDistanceFromPointToLine(p, result);
            }
            if (withBaseLines && m_BaseLines.Visible && m_BaseLines.Enabled)
            {
                index = GetSelectedBaseLineIndex(p);
                if (index >= 0 && GetDistanceFromPointToLine(p, m_BaseLines[index]) < best)
                {
                    result = m_BaseLines[index];
                    best = GetDistanceFromPointToLine(p, result);
                }
            }
            // Sides must beat best, which is still the select range when no line was found.
            if (withPolygonSides && m_Polygons.Visible && m_Polygons.Enabled)
            {
                for (int i = 0; i < m_Polygons.Count; i++)
                {
                    if (!m_Polygons[i].Visible || !m_Polygons[i].Enabled) continue;
                    foreach (LineObject side in m_Polygons[i].Side)
                    {
                        float d = GetDistanceFromPointToLine(p, side);
                        if (d < best) { best = d; result = side; }
                    }
                }
            }
            if (withRectangleSides && m_Rectangles.Visible && m_Rectangles.Enabled)
            {
                for (int i = 0; i < m_Rectangles.Count; i++)
                {
                    if (!m_Rectangles[i].Visible || !m_Rectangles[i].Enabled) continue;
                    foreach (LineObject side in GetSides(m_Rectangles[i]))
                    {
                        float d = GetDistanceFromPointToLine(p, side);
                        if (d < best) { best = d; result = side; }
                    }
                }
            }
            // Grid lines are a last resort, used only when nothing else was found.
            if (result == null && withGridLines && m_GridLines.Visible && m_GridLines.Enabled)
            {
                index = GetSelectedGridLineIndex(p);
                if (index >= 0) result = m_GridLines[index];
            }
            return result;
        }

        /// <summary>
        /// クリック位置の図形（複数選択用）。小さな図形を先に、面の図形とグリッド線を後に調べる。
        /// </summary>
        private object GetSelectedObject(PointF p)
        {
            int index;
            // The first kind with a hit is returned, in the order points, lines, base lines,
            // polylines, circles, arcs, strings, dimensions, rectangles, polygons, grid lines, so
            // a point over a rectangle is chosen before the rectangle.
            if (m_Points.Visible && m_Points.Enabled && (index = GetSelectedPointIndex(p)) >= 0) return m_Points[index];
            if (m_Lines.Visible && m_Lines.Enabled && (index = GetSelectedLineIndex(p)) >= 0) return m_Lines[index];
            if (m_BaseLines.Visible && m_BaseLines.Enabled && (index = GetSelectedBaseLineIndex(p)) >= 0) return m_BaseLines[index];
            if (m_Polylines.Visible && m_Polylines.Enabled && (index = GetSelectedPolylineIndex(p)) >= 0) return m_Polylines[index];
            if (m_Circles.Visible && m_Circles.Enabled)
            {
                float range = GetSelectRange();
                // Circles are searched from the end of the list and hit anywhere inside the disc
                // widened by range.
                for (int i = m_Circles.Count - 1; i >= 0; i--)
                {
                    CircleObject c = m_Circles[i];
                    if (c.Visible && c.Enabled && GetLineLength(p, c.Center) <= c.Radius + range) return c;
                }
            }
            if (m_Arcs.Visible && m_Arcs.Enabled)
            {
                float range = GetSelectRange();
                for (int i = m_Arcs.Count - 1; i >= 0; i--)
                {
                    ArcObject a = m_Arcs[i];
                    // Arcs hit only near their circumference; the test uses distance to the centre
                    // alone, not the start and end angles.
                    if (a.Visible && a.Enabled && Math.Abs(GetLineLength(p, a.Center) - a.Radius) <= range) return a;
                }
            }
            if (m_Strings.Visible && m_Strings.Enabled && (index = GetSelectedStringIndex(p)) >= 0) return m_Strings[index];
            if (m_Dimensions.Visible && m_Dimensions.Enabled && (index = GetSelectedDimensionIndex(p)) >= 0) return m_Dimensions[index];
            if (m_Rectangles.Visible && m_Rectangles.Enabled && (index = GetSelectedRectangleIndex(p)) >= 0) return m_Rectangles[index];
            if (m_Polygons.Visible && m_Polygons.Enabled && (index = GetSelectedPolygonIndex(p)) >= 0) return m_Polygons[index];
            if (m_GridLines.Visible && m_GridLines.Enabled && (index = GetSelectedGridLineIndex(p)) >= 0) return m_GridLines[index];
            return null;
        }

        #endregion

        #region 文字列の外枠

        /// <summary>
        /// 描画時と同じ倍率にした文字列のフォント
        /// </summary>
        private Font GetDrawingFont(Font font)
        {
            // Millimetre fonts scale with m_TextRatio and the zoom; a 3 mm font with m_TextRatio 2
            // and zoom 1.5 becomes 9 mm. Other fonts scale only when the zoom is neither 0 nor 1.
            if (font.Unit == GraphicsUnit.Millimeter)
                return new Font(font.Name, m_TextRatio * m_ZoomingRatio * font.Size, font.Unit);
            if (m_ZoomingRatio != 0 && m_ZoomingRatio != 1)
                return new Font(font.Name, m_ZoomingRatio * font.Size);
            // The argument itself comes back here, so callers dispose the result only when it
            // differs, as GetStringCorners does.
            return font;
        }

        /// <summary>
        /// 文字列の外枠の4隅（画面座標）。左上を基準に Angle だけ回転している。
        /// </summary>
        private PointF[] GetStringCorners(StringObject str, Graphics g)
        {
            Font font = GetDrawingFont(str.Font);
            // The unrotated text size in pixels.
            SizeF size = g.MeasureString(str.Text, font);
            if (font != str.Font) font.Dispose();
            Point p = ConvertToUcs(str.LeftTop);
            PointF[] corners = new PointF[] {
                new PointF(0, 0), new PointF(size.Width, 0), new PointF(size.Width, size.Height), new PointF(0, size.Height) };
            using (Matrix m = new Matrix())
            {
                // With the default prepend order the corners are rotated first and translated
                // second, so the box turns about its top-left at LeftTop; a positive Angle turns
                // clockwise on screen.
                m.Translate(p.X, p.Y);
                m.Rotate(str.Angle);
                m.TransformPoints(corners);
            }
            return corners;
        }

        private bool IsOnString(StringObject str, Point sp)
        {
            // A Graphics is created only for measuring the text and is disposed straight after.
            using (Graphics g = this.CreateGraphics())
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddPolygon(GetStringCorners(str, g));
                using (Pen pen = new Pen(Color.Black, SELECT_RANGE * 2))
                {
                    // The 10-pixel pen widens the outline by 5 pixels on each side, so clicks just
                    // outside the box also count.
                    return path.IsVisible(sp) || path.IsOutlineVisible(sp, pen);
                }
            }
        }

        #endregion

        #region 描画

        /// <summary>
        /// 点線・破線の間隔が指定されていればペンに設定する
        /// </summary>
        private void SetDashPattern(Pen pen)
        {
            // Only these four styles take a custom pattern, and only when it is set; other styles
            // are left as they are.
            if (pen.DashStyle == DashStyle.Dot && m_DotPattern != null) pen.DashPattern = m_DotPattern;
            else if (pen.DashStyle == DashStyle.Dash && m_DashPattern != null) pen.DashPattern = m_DashPattern;
            else if (pen.DashStyle == DashStyle.DashDot && m_DashDotPattern != null) pen.DashPattern = m_DashDotPattern;
            else if (pen.DashStyle == DashStyle.DashDotDot && m_DashDotDotPattern != null) pen.DashPattern = m_DashDotDotPattern;
        }

        /// <summary>
        /// 下絵。ImageOrigin（実座標）を左上に、ImageSize（ピクセル、ズーム 1 のとき）の大きさで、
        /// ImageDensity を不透明度として描く。
        /// </summary>
        private void DrawImage(Graphics g)
        {
            if (m_ImageData == null || !m_ImageVisible) return;
            // An empty m_ImageSize means the image's own pixel size.
            Size size = m_ImageSize.IsEmpty ? m_ImageData.Size : m_ImageSize;
            float zoom = m_ZoomingRatio != 0 ? m_ZoomingRatio : 1f;
            Point lt = ConvertToUcs(m_ImageOrigin);
            // The size scales with the zoom only, not m_Ratio; a 400×300 image at zoom 1.5 covers
            // 600×450 pixels. A zoom of 0 is read as 1.
            Rectangle dest = new Rectangle(lt.X, lt.Y, (int)(size.Width * zoom), (int)(size.Height * zoom));
            if (dest.Width <= 0 || dest.Height <= 0) return;
            ColorMatrix cm = new ColorMatrix();
            // Matrix33 scales alpha, so the density, clamped to 0..1, sets the opacity; 0.5 draws
            // the image half transparent.
            cm.Matrix33 = Math.Max(0f, Math.Min(1f, m_ImageDensity));
            using (ImageAttributes ia = new ImageAttributes())
            {
                ia.SetColorMatrix(cm);
                g.DrawImage(m_ImageData, dest, 0, 0, m_ImageData.Width, m_ImageData.Height, GraphicsUnit.Pixel, ia);
            }
        }

        /// <summary>
        /// グリッド線。影の色で 1 ピクセルずらして描いた上に線の色で描く。
        /// </summary>
        private void DrawGridLines(Graphics g)
        {
            if (m_GridLines.Count == 0 || !m_GridLines.Visible) return;
            using (Pen shadow = new Pen(m_GridShadowColor, m_GridLineWidth))
            using (Pen pen = new Pen(m_GridLineColor, m_GridLineWidth))
            {
                // Both pens take the grid style and any custom dash pattern, so shadow and line
                // dash in step.
                shadow.DashStyle = m_GridLineStyle;
                pen.DashStyle = m_GridLineStyle;
                SetDashPattern(shadow);
                SetDashPattern(pen);
                for (int i = 0; i < m_GridLines.Count; i++)
                {
                    if (!m_GridLines[i].Visible) continue;
                    Point s = ConvertToUcs(m_GridLines[i].Start);
                    Point e = ConvertToUcs(m_GridLines[i].End);
                    // The shadow is drawn first, one pixel right and down, so the line lies on top
                    // of it.
                    g.DrawLine(shadow, s.X + 1, s.Y + 1, e.X + 1, e.Y + 1);
                    g.DrawLine(pen, s, e);
                }
            }
        }

        /// <summary>
        /// 基準線。延長した端点の間に引き、ShowName の線は左（下）端の外側に名前を書く。
        /// </summary>
        private void DrawBaseLines(Graphics g)
        {
            if (m_BaseLines.Count == 0 || !m_BaseLines.Visible) return;
            // A font set on the collection takes precedence over the panel's base line font.
            Font font = m_BaseLines.Font ?? m_BaseLineFont;
            using (Pen pen = new Pen(m_BaseLineColor, m_BaseLineWidth))
            using (SolidBrush brush = new SolidBrush(m_BaseLineFontColor))
            {
                for (int i = 0; i < m_BaseLines.Count; i++)
                {
                    LineObject line = m_BaseLines[i];
                    if (!line.Visible) continue;
                    // Pen settings come from each line, so the panel's base line colour and width
                    // are only the pen's starting values.
                    pen.Color = line.Color;
                    pen.Width = line.Width;
                    pen.DashStyle = line.Style;
                    SetDashPattern(pen);
                    // The line runs between its extended ends, s from the Left end and e from the
                    // Right end.
                    Point s = ConvertToUcs(line.GetExtendedPoint(line.Left));
                    Point e = ConvertToUcs(line.GetExtendedPoint(line.Right));
                    g.DrawLine(pen, s, e);
                    if (line.ShowName && !string.IsNullOrEmpty(line.Name))
                    {
                        // 線の向きの外側へ文字の大きさだけ離して、文字の中心を置く
                        SizeF ts = g.MeasureString(line.Name, font);
                        // u points from e towards s, outward past the left end. Example: s
                        // (100,200), e (500,200) and a 40×12 label give u (−1,0) and centre
                        // (70,200), so the text is drawn at (50,194). A zero-length line gives u 0
                        // and centres the label on s.
                        float len = (float)Math.Sqrt((e.X - s.X) * (e.X - s.X) + (e.Y - s.Y) * (e.Y - s.Y));
                        float ux = len == 0 ? 0 : (s.X - e.X) / len;
                        float uy = len == 0 ? 0 : (s.Y - e.Y) / len;
                        float cx = s.X + ux * ts.Width * 0.75f;
                        float cy = s.Y + uy * ts.Height * 0.75f;
                        g.DrawString(line.Name, font, brush, cx - ts.Width / 2f, cy - ts.Height / 2f);
                    }
                }
            }
        }

        /// <summary>
        /// 線分。厚みのある線（壁）は帯として描き、開口をその上に描く。
        /// </summary>
        private void DrawLines(Graphics g, string[] layer = null)
        {
            if (m_Lines.Count == 0 || !m_Lines.Visible) return;
            using (Pen pen = new Pen(m_LineColor, m_LineWidth))
            using (SolidBrush sb = new SolidBrush(m_LineColor))
            {
                for (int i = 0; i < m_Lines.Count; i++)
                {
                    LineObject line = m_Lines[i];
                    if (!line.Visible) continue;
                    // With a layer list only lines on those layers are drawn; null draws all.
                    if (layer != null && !layer.Contains(line.Layer)) continue;
                    pen.Color = line.Color;
                    pen.DashStyle = line.Style;
                    // Runs after the style is set because it reads pen.DashStyle. For real widths,
                    // RealWidth 50 at m_Ratio 0.1 gives a 5-pixel pen, never below 1.
                    SetDashPattern(pen);
                    // RealWidth が 0 なら画面上の固定幅、それ以外は実寸の幅
                    if (line.RealWidth == 0) pen.Width = line.Width;
                    else pen.Width = Math.Max(1f, m_Ratio * line.RealWidth);

                    // The length check keeps GetBand from dividing by zero.
                    if (line.Thickness > 0 && line.GetLength() > 0)
                    {
                        Point[] band = ConvertToUcs(GetBand(line, 0, line.GetLength(), line.Thickness));
                        if (line.IsFill)
                        {
                            sb.Color = line.FillColor;
                            g.FillPolygon(sb, band);
                        }
                        // The fill goes under the outline, and openings are drawn last so they
                        // cover the wall.
                        g.DrawPolygon(pen, band);
                        DrawOpens(g, line);
                    }
                    else
                    {
                        g.DrawLine(pen, ConvertToUcs(line.Start), ConvertToUcs(line.End));
                    }
                }
            }
        }

        /// <summary>
        /// 線に沿った帯（start から length の範囲、幅 thickness）の4隅（実座標）。
        /// Location が Top なら線の左側、Bottom なら右側、Center なら両側に半分ずつ。
        /// </summary>
        private PointF[] GetBand(LineObject line, float start, float length, float thickness)
        {
            // Precondition: nonzero length, since ux and uy divide by it.
            float len = line.GetLength();
            float ux = (line.Ex - line.Sx) / len;
            float uy = (line.Ey - line.Sy) / len;
            // 左側の法線
            float nx = -uy, ny = ux;
            // n0 and n1 are offsets along the left normal. Example: line (0,0)-(1000,0), thickness
            // 200, Center: normal (0,1), offsets −100 and 100, corners (0,−100), (1000,−100),
            // (1000,100), (0,100); Top gives 0 and 200 instead.
            float n0 = -thickness / 2f, n1 = thickness / 2f;
            if (line.Location == LineLocationEnum.Top) { n0 = 0; n1 = thickness; }
            else if (line.Location == LineLocationEnum.Bottom) { n0 = -thickness; n1 = 0; }
            // a and b lie at start and start + length along the line; corners run a, b on the n0
            // side then b, a on the n1 side, so 0 and 2, and 1 and 3, are diagonal.
            PointF a = new PointF(line.Sx + ux * start, line.Sy + uy * start);
            PointF b = new PointF(line.Sx + ux * (start + length), line.Sy + uy * (start + length));
            return new PointF[] {
                new PointF(a.X + nx * n0, a.Y + ny * n0), new PointF(b.X + nx * n0, b.Y + ny * n0),
                new PointF(b.X + nx * n1, b.Y + ny * n1), new PointF(a.X + nx * n1, a.Y + ny * n1) };
        }

        /// <summary>
        /// 線（壁）の開口。開口の厚みが 0 なら線の厚みで描く。
        /// </summary>
        private void DrawOpens(Graphics g, LineObject line)
        {
            if (line.Opens == null) return;
            foreach (OpenObject open in line.Opens)
            {
                // An opening of zero thickness takes the wall's thickness so it covers the whole
                // band.
                float t = open.Thickness > 0 ? open.Thickness : line.Thickness;
                PointF[] corners = GetBand(line, open.Start, open.Length, t);
                Point[] band = ConvertToUcs(corners);
                // Without its own fill the opening is painted in the background colour, blanking
                // out the wall beneath.
                using (SolidBrush sb = new SolidBrush(open.IsFill ? open.FillColor : this.BackColor))
                using (Pen pen = new Pen(open.Color))
                {
                    g.FillPolygon(sb, band);
                    g.DrawPolygon(pen, band);
                    // The cross joins the diagonal corner pairs from GetBand.
                    if (open.ShowCrossLine)
                    {
                        g.DrawLine(pen, band[0], band[2]);
                        g.DrawLine(pen, band[1], band[3]);
                    }
                }
            }
        }

        /// <summary>
        /// 点。形ごとに、実寸の大きさ（Size）で描く。
        /// </summary>
        private void DrawPoints(Graphics g, string[] layer = null)
        {
            if (m_Points.Count == 0 || !m_Points.Visible) return;
            for (int i = 0; i < m_Points.Count; i++)
            {
                PointObject pt = m_Points[i];
                if (!pt.Visible) continue;
                if (layer != null && !layer.Contains(pt.Layer)) continue;
                // A pen and brush are made per point since each has its own colour and width; the
                // brush is passed only for filled points.
                using (Pen pen = new Pen(pt.Color, pt.Width))
                using (SolidBrush sb = new SolidBrush(pt.Color))
                {
                    pen.DashStyle = pt.Style;
                    // Size is a world size, so points grow and shrink with the zoom.
                    DrawPointShape(g, pen, pt.IsFill ? sb : null, ConvertToUcs(pt.Point), ConvertToUcs(pt.Size), pt.Shape, pt.Angle);
                }
            }
        }

        /// <summary>
        /// 点の形を描く。brush が null でなければ塗りつぶす。
        /// </summary>
        private void DrawPointShape(Graphics g, Pen pen, Brush brush, Point center, Size size, PointShapeEnum shape, float angle)
        {
            // Each side is at least 2 pixels so tiny shapes stay visible; r is centred on center.
            int w = Math.Max(size.Width, 2);
            int h = Math.Max(size.Height, 2);
            Rectangle r = new Rectangle(center.X - w / 2, center.Y - h / 2, w, h);
            // Saving and restoring the state keeps the rotation from affecting later drawing.
            GraphicsState state = g.Save();
            if (angle != 0)
            {
                // 実座標の角度は反時計回り、画面では時計回りが正
                g.TranslateTransform(center.X, center.Y);
                // The angle is negated because a world angle counts counterclockwise with Y up,
                // while RotateTransform turns clockwise on screen; world 90 becomes −90.
                g.RotateTransform(-angle);
                g.TranslateTransform(-center.X, -center.Y);
            }
            switch (shape)
            {
                case PointShapeEnum.None:
                    break;
                case PointShapeEnum.Circle:
                case PointShapeEnum.DoubleCircle:
                case PointShapeEnum.CircleX:
                case PointShapeEnum.CircleCross:
                case PointShapeEnum.DoubleCircleX:
                    if (brush != null) g.FillEllipse(brush, r);
                    g.DrawEllipse(pen, r);
                    if (shape == PointShapeEnum.DoubleCircle || shape == PointShapeEnum.DoubleCircleX)
                    {
                        Rectangle r2 = r;
                        // A negative quarter shrinks each side, so a 20×20 r becomes a 10×10 inner
                        // ring.
                        r2.Inflate(-w / 4, -h / 4);
                        g.DrawEllipse(pen, r2);
                    }
                    if (shape == PointShapeEnum.CircleX || shape == PointShapeEnum.DoubleCircleX) DrawX(g, pen, r);
                    if (shape == PointShapeEnum.CircleCross) DrawCross(g, pen, r);
                    break;
                case PointShapeEnum.TriangleUp:
                case PointShapeEnum.TriangleDown:
                case PointShapeEnum.TriangleLeft:
                case PointShapeEnum.TriangleRight:
                    Point[] tri;
                    if (shape == PointShapeEnum.TriangleUp) tri = new Point[] { new Point(center.X, r.Top), new Point(r.Right, r.Bottom), new Point(r.Left, r.Bottom) };
                    else if (shape == PointShapeEnum.TriangleDown) tri = new Point[] { new Point(center.X, r.Bottom), new Point(r.Left, r.Top), new Point(r.Right, r.Top) };
                    else if (shape == PointShapeEnum.TriangleLeft) tri = new Point[] { new Point(r.Left, center.Y), new Point(r.Right, r.Top), new Point(r.Right, r.Bottom) };
                    else tri = new Point[] { new Point(r.Right, center.Y), new Point(r.Left, r.Bottom), new Point(r.Left, r.Top) };
                    if (brush != null) g.FillPolygon(brush, tri);
                    g.DrawPolygon(pen, tri);
                    break;
                case PointShapeEnum.X:
                    DrawX(g, pen, r);
                    break;
                case PointShapeEnum.Cross:
                    DrawCross(g, pen, r);
                    break;
                default:
                    // 四角とそれ以外の形
                    if (brush != null) g.FillRectangle(brush, r);
                    g.DrawRectangle(pen, r);
                    if (shape == PointShapeEnum.SquareDouble)
                    {
                        Rectangle r2 = r;
                        r2.Inflate(-w / 4, -h / 4);
                        g.DrawRectangle(pen, r2);
                    }
                    if (shape == PointShapeEnum.SquareX) DrawX(g, pen, r);
                    if (shape == PointShapeEnum.SquareCross) DrawCross(g, pen, r);
                    break;
            }
            g.Restore(state);
        }

        private static void DrawX(Graphics g, Pen pen, Rectangle r)
        {
            g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
            g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
        }

        private static void DrawCross(Graphics g, Pen pen, Rectangle r)
        {
            // Integer halves put the cross at the centre pixel, rounding down for odd sizes.
            int cx = r.Left + r.Width / 2;
            int cy = r.Top + r.Height / 2;
            g.DrawLine(pen, r.Left, cy, r.Right, cy);
            g.DrawLine(pen, cx, r.Top, cx, r.Bottom);
        }

        /// <summary>
        /// ガイド線。ガイドの色で描く。
        /// </summary>
        private void DrawGuideLines(Graphics g)
        {
            if (m_GuideLines.Count == 0 || !m_GuideLines.Visible) return;
            using (Pen pen = new Pen(m_GuideColor, m_GuideWidth))
            {
                for (int i = 0; i < m_GuideLines.Count; i++)
                {
                    if (!m_GuideLines[i].Visible) continue;
                    // Every guide line takes the guide colour; only width and style come from the
                    // line.
                    pen.Width = m_GuideLines[i].Width;
                    pen.DashStyle = m_GuideLines[i].Style;
                    g.DrawLine(pen, ConvertToUcs(m_GuideLines[i].Start), ConvertToUcs(m_GuideLines[i].End));
                }
            }
        }

        /// <summary>
        /// ガイド点と伸縮点。伸縮点は StretchPointSize の四角で描く。
        /// </summary>
        private void DrawGuidePoints(Graphics g)
        {
            using (Pen pen = new Pen(m_GuideColor, m_GuideWidth))
            {
                if (m_GuidePoints.Count > 0 && m_GuidePoints.Visible)
                {
                    for (int i = 0; i < m_GuidePoints.Count; i++)
                    {
                        PointObject pt = m_GuidePoints[i];
                        if (!pt.Visible) continue;
                        pen.Width = pt.Width;
                        pen.DashStyle = pt.Style;
                        DrawPointShape(g, pen, null, ConvertToUcs(pt.Point), ConvertToUcs(pt.Size), pt.Shape, pt.Angle);
                    }
                }
                // The same pen is reused for stretch points with the selection colour and width
                // and a solid style.
                pen.Color = m_SelectedColor;
                pen.Width = m_SelectedWidth;
                pen.DashStyle = DashStyle.Solid;
                foreach (PointF p in m_StretchPoints)
                {
                    // m_StretchPointSize is a world size converted at the current zoom, and
                    // stretch points are always squares.
                    DrawPointShape(g, pen, null, ConvertToUcs(p), ConvertToUcs(m_StretchPointSize), PointShapeEnum.Square, 0);
                }
            }
        }

        #endregion

        #region 選択中の図形の描画
        // 選択中の図形は選択色で、元の図形より 1 ピクセル太く上から描く。

        private Pen GetSelectedPen(float width, DashStyle style)
        {
            // One pixel wider than the given width so the highlight covers the shape; the caller
            // owns and disposes the pen.
            Pen pen = new Pen(m_SelectedColor, width + 1);
            pen.DashStyle = style;
            return pen;
        }

        private void DrawSelectedPolygons(Graphics g)
        {
            if (m_SelectedPolygons.Count == 0) return;
            using (Pen pen = GetSelectedPen(m_SelectedPolygons.Width, m_PolygonStyle))
            {
                for (int i = 0; i < m_SelectedPolygons.Count; i++)
                {
                    PolygonObject pol = m_SelectedPolygons[i];
                    // Fewer than two points cannot form an outline and are skipped.
                    if (!pol.Visible || pol.Points == null || pol.Points.Length < 2) continue;
                    g.DrawPolygon(pen, ConvertToUcs(pol.Points));
                }
            }
        }

        private void DrawSelectedRectangles(Graphics g)
        {
            if (m_SelectedRectangles.Count == 0) return;
            using (Pen pen = GetSelectedPen(m_SelectedRectangles.Width, m_RectStyle))
            {
                for (int i = 0; i < m_SelectedRectangles.Count; i++)
                {
                    if (!m_SelectedRectangles[i].Visible) continue;
                    g.DrawPolygon(pen, ConvertToUcs(m_SelectedRectangles[i].Points));
                }
            }
        }

        private void DrawSelectedCircles(Graphics g)
        {
            if (m_SelectedCircles.Count == 0) return;
            using (Pen pen = GetSelectedPen(m_SelectedCircles.Width, m_CircleStyle))
            {
                for (int i = 0; i < m_SelectedCircles.Count; i++)
                {
                    // Circles with a radius of zero or less are skipped.
                    if (!m_SelectedCircles[i].Visible || m_SelectedCircles[i].Radius <= 0) continue;
                    g.DrawEllipse(pen, ConvertToUcs(m_SelectedCircles[i].Rectangle));
                }
            }
        }

        private void DrawSelectedArcs(Graphics g)
        {
            if (m_SelectedArcs.Count == 0) return;
            using (Pen pen = GetSelectedPen(m_SelectedArcs.Width, m_ArcStyle))
            {
                for (int i = 0; i < m_SelectedArcs.Count; i++)
                {
                    ArcObject arc = m_SelectedArcs[i];
                    if (!arc.Visible || arc.Radius <= 0) continue;
                    // DrawArcs と同じく、反時計回りの角度を画面の時計回りに直す
                    float sa = 360f - arc.EndAngle;
                    // Example: StartAngle 30 and EndAngle 120 give start 240 and sweep 90; GDI+
                    // sweeps clockwise on screen from 240 to 330, which is 120 back to 30 in the
                    // Y-up drawing. EndAngle 0 gives 360, folded to 0.
                    if (sa == 360) sa = 0;
                    float swa = arc.EndAngle - arc.StartAngle;
                    // A start above the end wraps around: 300 to 60 gives −240 + 360 = 120.
                    if (swa < 0) swa += 360;
                    g.DrawArc(pen, ConvertToUcs(arc.Rectangle), sa, swa);
                }
            }
        }

        private void DrawSelectedPolylines(Graphics g)
        {
            if (m_SelectedPolylines.Count == 0) return;
            using (Pen pen = GetSelectedPen(m_SelectedPolylines.Width, m_PolylineStyle))
            {
                for (int i = 0; i < m_SelectedPolylines.Count; i++)
                {
                    PolylineObject pl = m_SelectedPolylines[i];
                    if (!pl.Visible || pl.Points == null || pl.Points.Length < 2) continue;
                    g.DrawLines(pen, ConvertToUcs(pl.Points));
                }
            }
        }

        private void DrawSelectedLines(Graphics g)
        {
            if (m_SelectedLines.Count == 0) return;
            using (Pen pen = GetSelectedPen(m_SelectedLines.Width, m_LineStyle))
            {
                for (int i = 0; i < m_SelectedLines.Count; i++)
                {
                    LineObject line = m_SelectedLines[i];
                    if (!line.Visible) continue;
                    // Walls are highlighted by their band outline, thin lines by the segment.
                    if (line.Thickness > 0 && line.GetLength() > 0)
                        g.DrawPolygon(pen, ConvertToUcs(GetBand(line, 0, line.GetLength(), line.Thickness)));
                    else
                        g.DrawLine(pen, ConvertToUcs(line.Start), ConvertToUcs(line.End));
                }
            }
        }

        private void DrawSelectedPoints(Graphics g)
        {
            if (m_SelectedPoints.Count == 0) return;
            using (Pen pen = GetSelectedPen(m_SelectedWidth, DashStyle.Solid))
            {
                for (int i = 0; i < m_SelectedPoints.Count; i++)
                {
                    PointObject pt = m_SelectedPoints[i];
                    if (!pt.Visible) continue;
                    DrawPointShape(g, pen, null, ConvertToUcs(pt.Point), ConvertToUcs(pt.Size), pt.Shape, pt.Angle);
                }
            }
        }

        private void DrawSelectedStrings(Graphics g)
        {
            if (m_SelectedStrings.Count == 0) return;
            using (Pen pen = GetSelectedPen(m_SelectedWidth, DashStyle.Solid))
            {
                for (int i = 0; i < m_SelectedStrings.Count; i++)
                {
                    if (!m_SelectedStrings[i].Visible) continue;
                    // The same rotated box IsOnString uses for picking.
                    g.DrawPolygon(pen, GetStringCorners(m_SelectedStrings[i], g));
                }
            }
        }

        /// <summary>
        /// 選択中の寸法は寸法線と補助線を選択色で描く
        /// </summary>
        private void DrawSelectedDimensions(Graphics g)
        {
            if (m_SelectedDimensions.Count == 0) return;
            using (Pen pen = GetSelectedPen(m_SelectedWidth, DashStyle.Solid))
            {
                for (int i = 0; i < m_SelectedDimensions.Count; i++)
                {
                    DimensionObject dim = m_SelectedDimensions[i];
                    if (!dim.Visible) continue;
                    float length = GetLineLength(dim.Start, dim.End);
                    // Zero length gives no normal, so the dimension is skipped.
                    if (length == 0) continue;
                    // DrawDimensions と同じく、既定は線の右側（画面で下側）、Above と Left は反対側
                    float nx = (dim.End.Y - dim.Start.Y) / length;
                    float ny = -(dim.End.X - dim.Start.X) / length;
                    // The base normal (dy, −dx) / length points to the right of Start→End; Start
                    // (0,0), End (1000,0) give (0,−1), below the line with Y up.
                    if (dim.Layout == DimLayoutEnum.Above || dim.Layout == DimLayoutEnum.Left) { nx = -nx; ny = -ny; }
                    float d0 = dim.Offset;
                    // d0 is where the extension lines begin and d1 where the dimension line lies;
                    // the dimension line s1–e1 and the two extension lines from d0 to d1 are
                    // drawn.
                    float d1 = dim.Offset + dim.ExtLength;
                    Point s0 = ConvertToUcs(new PointF(dim.Start.X + nx * d0, dim.Start.Y + ny * d0));
                    Point e0 = ConvertToUcs(new PointF(dim.End.X + nx * d0, dim.End.Y + ny * d0));
                    Point s1 = ConvertToUcs(new PointF(dim.Start.X + nx * d1, dim.Start.Y + ny * d1));
                    Point e1 = ConvertToUcs(new PointF(dim.End.X + nx * d1, dim.End.Y + ny * d1));
                    g.DrawLine(pen, s1, e1);
                    g.DrawLine(pen, s0, s1);
                    g.DrawLine(pen, e0, e1);
                }
            }
        }

        private void DrawSelectedTables(Graphics g)
        {
            if (m_SelectedTables.Count == 0) return;
            using (Pen pen = GetSelectedPen(m_SelectedWidth, DashStyle.Solid))
            {
                for (int i = 0; i < m_SelectedTables.Count; i++)
                {
                    TableObject tbl = m_SelectedTables[i];
                    if (!tbl.Visible) continue;
                    // Location at LeftTop matches ConvertToUcs(RectangleF), which expects the
                    // larger-Y corner.
                    g.DrawRectangle(pen, ConvertToUcs(new RectangleF(tbl.LeftTop, tbl.Size)));
                }
            }
        }

        /// <summary>
        /// パネルのアンカーマーカー（四隅・辺の中点・中央）。描いた位置を m_MarkerRect に残す。
        /// 並びは 左上, 右上, 左下, 右下, 上, 下, 左, 右, 中央。
        /// </summary>
        private void DrawMarker(Graphics g)
        {
            int w = m_MarkerSize.Width;
            int h = m_MarkerSize.Height;
            // The −1 keeps right and bottom markers inside the client area; cx and cy centre the
            // middle markers.
            int right = this.ClientSize.Width - w - 1;
            int bottom = this.ClientSize.Height - h - 1;
            int cx = (this.ClientSize.Width - w) / 2;
            int cy = (this.ClientSize.Height - h) / 2;
            Point[] locations = new Point[] {
                new Point(0, 0), new Point(right, 0), new Point(0, bottom), new Point(right, bottom),
                new Point(cx, 0), new Point(cx, bottom), new Point(0, cy), new Point(right, cy),
                new Point(cx, cy) };
            using (Pen pen = new Pen(m_MarkerColor, m_MarkerWidth))
            using (SolidBrush sb = new SolidBrush(m_MarkerColor))
            {
                pen.DashStyle = m_MarkerStyle;
                // The loop stops at the shorter of m_MarkerRect and the nine positions.
                for (int i = 0; i < m_MarkerRect.Length && i < locations.Length; i++)
                {
                    // Indices 0–3 are corners, 4–7 edge midpoints and 8 the centre, each group
                    // with its own switch.
                    bool show = i < 4 ? m_ShowCornerMarker : (i < 8 ? m_ShowMidMarker : m_ShowCenterMarker);
                    if (!show)
                    {
                        // A hidden marker's stored rectangle is Empty, so it covers no area.
                        m_MarkerRect[i] = Rectangle.Empty;
                        continue;
                    }
                    m_MarkerRect[i] = new Rectangle(locations[i], m_MarkerSize);
                    Point center = new Point(locations[i].X + w / 2, locations[i].Y + h / 2);
                    DrawPointShape(g, pen, m_MarkerFill ? sb : null, center, m_MarkerSize, m_MarkerShape, 0);
                }
            }
        }

        #endregion
    }
}
