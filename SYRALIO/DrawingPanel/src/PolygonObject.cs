/*
 * Models a closed polygon in Y-up coordinates together with its drawing attributes, and derives
 * all geometry from the vertex array on each access, so bounds, centroid, area and sides are
 * recomputed rather than cached. Side turns consecutive vertices into LineObject edges, with the
 * last one closing back to the first vertex, and the containment, overlap, facing, nearest-side
 * and offset queries all walk that edge list. Winding is found from the sign of the shoelace area,
 * which lets GetFacing and GetOuterPolygon pick the outward normal for clockwise and
 * counterclockwise vertex orders alike.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;

namespace SYRALIO
{
    /// <summary>
    /// 多角形オブジェクト（閉じた頂点列で定義する）。座標はY軸が上向きで、Topは最大のY。
    /// </summary>
    public class PolygonObject
    {
        #region フィールド

        /// <summary>
        /// The array passed to a constructor or the Points setter is stored as given, not copied,
        /// so the caller and this object share it. The default empty array gives no sides and zero
        /// area.
        /// </summary>
        private PointF[] m_Points = new PointF[0];          // 頂点
        private int m_Id = -1;                              // ID
        private string m_Name = string.Empty;               // 名称
        private Color m_Color = Color.Black;                // 色
        private float m_Width = 1;                          // 線幅
        private DashStyle m_Style = DashStyle.Solid;        // 線種
        private string m_Layer = string.Empty;              // レイヤー
        private string m_Tag = string.Empty;                // タグ
        private bool m_Locked = false;                      // ロック
        private bool m_Visible = true;                      // 表示
        private bool m_Enabled = true;                      // 有効
        private HashtableEx m_Info = new HashtableEx();     // 付加情報

        private bool m_IsFill = false;                      // 塗りつぶし
        private Color m_FillColor = Color.White;            // 塗りつぶし色
        private bool m_IsHatching = false;                  // ハッチング
        private HatchStyle m_HatchingStyle = HatchStyle.ForwardDiagonal;  // ハッチングの種類
        private Color m_HatchingForeColor = Color.Black;    // ハッチングの前景色
        private Color m_HatchingBackColor = Color.White;    // ハッチングの背景色
        private bool m_ShowCrossLine = false;               // 対角線を表示する
        private Color m_CrossColor = Color.Black;           // 対角線の色
        private float m_CrossWidth = 1;                     // 対角線の線幅
        private DashStyle m_CrossStyle = DashStyle.Solid;   // 対角線の線種

        #endregion

        #region コンストラクタ

        public PolygonObject(PointF[] points)
        {
            m_Points = points;
        }

        public PolygonObject(PointF[] points, string name, Color color, float width, DashStyle style, string layer)
        {
            m_Points = points;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
        }

        #endregion

        #region イベント

        // 頂点が変わった
        public event EventHandler DataChanged;

        #endregion

        #region プロパティ

        public int Id { get => m_Id; set => m_Id = value; }
        public string Name { get => m_Name; set => m_Name = value; }
        public PointF[] Points { get => m_Points; set { m_Points = value; DataChanged?.Invoke(this, EventArgs.Empty); } }
        public Color Color { get => m_Color; set => m_Color = value; }
        public float Width { get => m_Width; set => m_Width = value; }
        public DashStyle Style { get => m_Style; set => m_Style = value; }
        public string Layer { get => m_Layer; set => m_Layer = value; }
        public string Tag { get => m_Tag; set => m_Tag = value; }
        public bool Locked { get => m_Locked; set => m_Locked = value; }
        public bool Visible { get => m_Visible; set => m_Visible = value; }
        public bool Enabled { get => m_Enabled; set => m_Enabled = value; }
        public HashtableEx Info { get => m_Info; set => m_Info = value; }

        public bool IsFill { get => m_IsFill; set => m_IsFill = value; }
        public Color FillColor { get => m_FillColor; set => m_FillColor = value; }
        public bool IsHatching { get => m_IsHatching; set => m_IsHatching = value; }
        public HatchStyle HatchingStyle { get => m_HatchingStyle; set => m_HatchingStyle = value; }
        public Color HatchingForeColor { get => m_HatchingForeColor; set => m_HatchingForeColor = value; }
        public Color HatchingBackColor { get => m_HatchingBackColor; set => m_HatchingBackColor = value; }
        public bool ShowCrossLine { get => m_ShowCrossLine; set => m_ShowCrossLine = value; }
        public Color CrossColor { get => m_CrossColor; set => m_CrossColor = value; }
        public float CrossWidth { get => m_CrossWidth; set => m_CrossWidth = value; }
        public DashStyle CrossStyle { get => m_CrossStyle; set => m_CrossStyle = value; }

        // 外接矩形
        public float Left => m_Points.Min(p => p.X);
        /// <summary>
        /// Like Left, each bound scans every vertex with LINQ Min or Max, which throws
        /// InvalidOperationException on an empty vertex array. MaxSize is the only bounding member
        /// here that checks for that case first.
        /// </summary>
        public float Right => m_Points.Max(p => p.X);
        public float Top => m_Points.Max(p => p.Y);
        public float Bottom => m_Points.Min(p => p.Y);
        public PointF LeftTop => new PointF(Left, Top);
        public PointF RightTop => new PointF(Right, Top);
        public PointF LeftBottom => new PointF(Left, Bottom);
        public PointF RightBottom => new PointF(Right, Bottom);

        /// <summary>
        /// 外接矩形の大きさ
        /// </summary>
        public SizeF MaxSize => m_Points.Length == 0 ? SizeF.Empty : new SizeF(Right - Left, Top - Bottom);

        /// <summary>
        /// 外接矩形の中心
        /// </summary>
        public float Cx => (Left + Right) / 2f;
        public float Cy => (Top + Bottom) / 2f;

        /// <summary>
        /// 図心（面積のない多角形では頂点の平均）
        /// </summary>
        public float Gx => GetCentroid().X;
        public float Gy => GetCentroid().Y;

        /// <summary>
        /// 辺の配列（i番目の頂点から次の頂点へ。最後の辺は最初の頂点へ戻る）
        /// </summary>
        public LineObject[] Side
        {
            get
            {
                // There is one side per vertex, including the closing side from the last vertex
                // back to vertex 0, so side i always starts at vertex i. A single vertex yields
                // one zero-length side. Each access builds new LineObject instances that carry
                // this polygon's layer.
                LineObject[] sides = new LineObject[m_Points.Length];
                for (int i = 0; i < m_Points.Length; i++)
                {
                    sides[i] = new LineObject(m_Points[i], m_Points[(i + 1) % m_Points.Length]);
                    sides[i].Layer = m_Layer;
                }
                return sides;
            }
        }

        public List<LineObject> SideList => Side.ToList();

        // 外接矩形の各辺に載る辺（左辺・右辺は垂直、上辺・下辺は水平）。ないときは null。
        public LineObject LeftSide => GetOuterSide(true, false);
        public LineObject RightSide => GetOuterSide(true, true);
        public LineObject BottomSide => GetOuterSide(false, false);
        public LineObject TopSide => GetOuterSide(false, true);

        /// <summary>
        /// 頂点の文字列 "(x,y)-(x,y)-..."
        /// </summary>
        public string PointString
        {
            get
            {
                // Example: vertices (0,0),(2,0),(2,1) give "(0,0)-(2,0)-(2,1)". The closing side
                // is not written, and no separator follows the last vertex.
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < m_Points.Length; i++)
                {
                    sb.Append("(" + m_Points[i].X.ToString() + "," + m_Points[i].Y.ToString() + ")");
                    if (i < m_Points.Length - 1) sb.Append("-");
                }
                return sb.ToString();
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 面積
        /// </summary>
        public float GetArea()
        {
            // This is the absolute value of the shoelace sum, so the result does not depend on
            // vertex order. Fewer than three vertices give 0.
            return Math.Abs(GetSignedArea());
        }

        /// <summary>
        /// 点が多角形の内部にあるか（辺の上の点は含まない）
        /// </summary>
        public bool IsInside(PointF point)
        {
            // Points lying on any side are rejected first, because the even-odd test in
            // IsInsideOrOn may report such points either way.
            foreach (LineObject side in Side)
                if (side.Contains(point, false)) return false;
            return IsInsideOrOn(point);
        }

        /// <summary>
        /// 他の多角形と内部が重なるか（辺で接するだけなら重ならない）
        /// </summary>
        public bool IntersectsWith(PolygonObject polygon)
        {
            // Polygons with fewer than three vertices have no interior, so they never overlap
            // anything.
            if (polygon == null || polygon.Points.Length < 3 || m_Points.Length < 3) return false;
            // 外接矩形が離れていれば重ならない
            if (polygon.Left >= Right || polygon.Right <= Left || polygon.Bottom >= Top || polygon.Top <= Bottom) return false;

            // 一方の頂点または図心が他方の内部にある
            if (polygon.Points.Any(p => IsInside(p)) || m_Points.Any(p => polygon.IsInside(p))) return true;
            // The centroid test catches cases where no vertex is strictly inside the other
            // polygon. Two identical squares are one such case: all their vertices lie on each
            // other's sides, but their shared centroid is strictly inside both.
            if (IsInside(new PointF(polygon.Gx, polygon.Gy)) || polygon.IsInside(new PointF(Gx, Gy))) return true;

            // 辺同士が端点以外で交差する
            foreach (LineObject s1 in Side)
            {
                foreach (LineObject s2 in polygon.Side)
                {
                    // A NaN X from GetCrossPoint is taken to mean that the two sides do not cross.
                    PointF p = s1.GetCrossPoint(s2, false);
                    if (float.IsNaN(p.X)) continue;
                    // A crossing within Tolerance of any of the four endpoints is ignored, so
                    // polygons that only meet at corners, or where a vertex touches a side, are
                    // not counted as overlapping. A crossing away from all endpoints means the
                    // boundaries pass through each other.
                    bool atEnd = LineObject.GetDistance(p, s1.Start) < LineObject.Tolerance || LineObject.GetDistance(p, s1.End) < LineObject.Tolerance
                        || LineObject.GetDistance(p, s2.Start) < LineObject.Tolerance || LineObject.GetDistance(p, s2.End) < LineObject.Tolerance;
                    if (!atEnd) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定した方向（Top, Bottom, Left, Right）を向いている辺の集まり
        /// </summary>
        public Lines GetSide(PolygonLocationEnum location)
        {
            Lines lines = new Lines();
            LineObject[] sides = Side;
            for (int i = 0; i < sides.Length; i++)
            {
                // Zero-length sides are skipped, because GetFacing gets a zero normal for them and
                // would report Bottom.
                if (sides[i].GetLength() > 0 && GetFacing(i) == location) lines.Add(sides[i]);
            }
            return lines;
        }

        /// <summary>
        /// 線が重なっている辺（ないときは null）
        /// </summary>
        public LineObject GetDuplicatedSide(LineObject line)
        {
            // Returns the first side, in vertex order, that the IsDuplicate check accepts against
            // the line. The result is a newly built LineObject, not one stored in the polygon.
            return Side.FirstOrDefault(s => s.IsDuplicate(line));
        }

        /// <summary>
        /// 線が重なっている辺の向き（Top, Bottom, Left, Right）。重なる辺がなければ Other。
        /// </summary>
        public PolygonLocationEnum GetDuplicatedLocation(LineObject line)
        {
            // Sides are walked by index so that GetFacing can look up the two vertices of the
            // first side that IsDuplicate accepts.
            LineObject[] sides = Side;
            for (int i = 0; i < sides.Length; i++)
            {
                if (sides[i].IsDuplicate(line)) return GetFacing(i);
            }
            return PolygonLocationEnum.Other;
        }

        /// <summary>
        /// 辺の向き（Top, Bottom, Left, Right）。この多角形の辺でなければ Other。
        /// </summary>
        public PolygonLocationEnum GetLocation(LineObject side)
        {
            LineObject[] sides = Side;
            for (int i = 0; i < sides.Length; i++)
            {
                // An IsMatch hit on side i is checked first. Only when no side matches does the
                // looser IsDuplicate search decide, and that search still yields Other when
                // neither check accepts the line.
                if (sides[i].IsMatch(side)) return GetFacing(i);
            }
            return GetDuplicatedLocation(side);
        }

        /// <summary>
        /// 点がある領域。外接矩形を対角線で上下左右の4つに分け、さらにそれぞれを2つに分けた位置
        /// （左の領域の上半分なら LeftTop、上の領域の右半分なら TopRight）。多角形の外なら Other。
        /// </summary>
        public PolygonLocationEnum GetLocation(PointF point)
        {
            // Points outside the polygon return Other before any region is computed. Points on a
            // side count as inside here.
            if (!IsInsideOrOn(point)) return PolygonLocationEnum.Other;

            SizeF size = MaxSize;
            // A zero width or height would divide by zero below, so flat polygons always give
            // Other.
            if (size.Width == 0 || size.Height == 0) return PolygonLocationEnum.Other;
            // u and v scale the offset from the bounding-box centre to the range -1..1 across the
            // box, so the box diagonals become |u| = |v| whatever the aspect ratio. Example: for
            // box 0..4 by 0..2 and point (0.5,1.2), Cx is 2 and Cy is 1, so u = -1.5 / 2 = -0.75
            // and v = 0.2 / 1 = 0.2. Since |u| is larger and v >= 0, the result is LeftTop.
            float u = (point.X - Cx) / (size.Width / 2f);
            float v = (point.Y - Cy) / (size.Height / 2f);
            // Points exactly on a diagonal (|u| = |v|) go to the left or right region, and v = 0
            // there counts as the top half.
            if (Math.Abs(u) >= Math.Abs(v))
            {
                if (u < 0) return v >= 0 ? PolygonLocationEnum.LeftTop : PolygonLocationEnum.LeftBottom;
                return v >= 0 ? PolygonLocationEnum.RightTop : PolygonLocationEnum.RightBottom;
            }
            // Here |v| > |u|, so v is never 0, and u = 0 falls into the right half.
            if (v > 0) return u < 0 ? PolygonLocationEnum.TopLeft : PolygonLocationEnum.TopRight;
            return u < 0 ? PolygonLocationEnum.BottomLeft : PolygonLocationEnum.BottomRight;
        }

        /// <summary>
        /// 線（の中点）に最も近い辺。isParallel が true なら線と平行な辺だけから選ぶ。
        /// </summary>
        public LineObject GetNearSide(LineObject line, bool isParallel)
        {
            LineObject near = null;
            float min = float.MaxValue;
            // Distance is measured from the line's midpoint to each side, passing the side's end
            // points to GetDistance. Zero-length sides are skipped, and null comes back when no
            // side qualifies.
            PointF mid = line.MidPoint;
            foreach (LineObject side in Side)
            {
                if (side.GetLength() == 0) continue;
                // With isParallel set, a side is kept only when GetCrossPoint against the line
                // returns a NaN X.
                if (isParallel && float.IsNaN(side.GetCrossPoint(line, true).X) == false) continue;
                float d = LineObject.GetDistance(mid, side.Start, side.End);
                // The strict comparison keeps the first side in vertex order when distances tie.
                if (d < min)
                {
                    min = d;
                    near = side;
                }
            }
            return near;
        }

        /// <summary>
        /// 外側へ広げた多角形。X方向を向く辺（垂直な辺）は offsetX、Y方向を向く辺（水平な辺）は
        /// offsetY だけ外へ平行移動し、隣り合う辺の交点を新しい頂点にする。
        /// </summary>
        public PolygonObject GetOuterPolygon(float offsetX, float offsetY)
        {
            int n = m_Points.Length;
            // The sign is +1 for counterclockwise (non-negative signed area) and -1 for clockwise.
            // It flips (dy, -dx) so that the normal points outward either way.
            float sign = GetSignedArea() >= 0 ? 1f : -1f;
            LineObject[] sides = Side;
            LineObject[] moved = new LineObject[n];
            for (int i = 0; i < n; i++)
            {
                float length = sides[i].GetLength();
                if (length == 0) { moved[i] = sides[i]; continue; }
                // 反時計回りの多角形では (dy, -dx) が外向きの法線
                float nx = sign * (sides[i].Ey - sides[i].Sy) / length;
                float ny = -sign * (sides[i].Ex - sides[i].Sx) / length;
                // Each side moves by a blend of the two offsets, weighted by its unit normal. A
                // vertical side moves offsetX, a horizontal side moves offsetY, and a 45-degree
                // side moves about 0.707 * (offsetX + offsetY). Zero-length sides stay in place.
                float d = Math.Abs(nx) * offsetX + Math.Abs(ny) * offsetY;
                moved[i] = new LineObject(new PointF(sides[i].Sx + nx * d, sides[i].Sy + ny * d),
                                          new PointF(sides[i].Ex + nx * d, sides[i].Ey + ny * d));
            }

            // Example: the counterclockwise square (0,0),(2,0),(2,2),(0,2) with offsets 1,1 moves
            // its sides to y = -1, x = 3, y = 3 and x = -1. Vertex 0 is where moved side 3 (x =
            // -1) meets moved side 0 (y = -1), giving (-1,-1), and the result is the square from
            // (-1,-1) to (3,3).
            PointF[] pts = new PointF[n];
            for (int i = 0; i < n; i++)
            {
                // 頂点 i は前の辺と辺 i の交点。平行なら移動した辺の始点。
                LineObject prev = moved[(i + n - 1) % n];
                PointF p = prev.GetCrossPoint(moved[i], true);
                pts[i] = float.IsNaN(p.X) ? moved[i].Start : p;
            }

            // The copy keeps all attributes plus Id, Visible and Enabled. Assigning Points raises
            // only the new copy's DataChanged, which has no handlers yet, and this polygon is left
            // unchanged.
            PolygonObject o = Clone();
            o.Points = pts;
            return o;
        }

        /// <summary>
        /// 頂点を移動する
        /// </summary>
        public void Move(float x, float y)
        {
            // Vertices are replaced inside the existing array, so any holder of that same array,
            // such as the code that passed it to the constructor, sees the shift.
            for (int i = 0; i < m_Points.Length; i++)
                m_Points[i] = new PointF(m_Points[i].X + x, m_Points[i].Y + y);
        }

        public PolygonObject Clone()
        {
            // The vertex array is copied, and PointF is a struct, so moving the clone's vertices
            // leaves this polygon alone.
            PolygonObject o = new PolygonObject((PointF[])m_Points.Clone());
            o.Id = m_Id;
            o.Visible = m_Visible;
            o.Enabled = m_Enabled;
            o.CopyData(this);
            return o;
        }

        /// <summary>
        /// 属性（頂点・ID・表示状態以外）をコピーする
        /// </summary>
        public void CopyData(PolygonObject polygon)
        {
            // Points, Id, Visible and Enabled are left untouched, so this can restyle a polygon
            // without moving it or changing its identity.
            m_Name = polygon.Name;
            m_Color = polygon.Color;
            m_Width = polygon.Width;
            m_Style = polygon.Style;
            m_Layer = polygon.Layer;
            m_Tag = polygon.Tag;
            m_Locked = polygon.Locked;
            m_IsFill = polygon.IsFill;
            m_FillColor = polygon.FillColor;
            m_IsHatching = polygon.IsHatching;
            m_HatchingStyle = polygon.HatchingStyle;
            m_HatchingForeColor = polygon.HatchingForeColor;
            m_HatchingBackColor = polygon.HatchingBackColor;
            m_ShowCrossLine = polygon.ShowCrossLine;
            m_CrossColor = polygon.CrossColor;
            m_CrossWidth = polygon.CrossWidth;
            m_CrossStyle = polygon.CrossStyle;
            // Info is taken through HashtableEx.Clone rather than by assigning the reference.
            m_Info = polygon.Info.Clone();
        }

        #endregion

        #region 内部処理

        // 符号付き面積（反時計回りで正）
        private float GetSignedArea()
        {
            // The sum is accumulated in double before the final halving. The modulo index pairs
            // the last vertex with the first.
            double a = 0;
            for (int i = 0; i < m_Points.Length; i++)
            {
                PointF p = m_Points[i];
                PointF q = m_Points[(i + 1) % m_Points.Length];
                // Example: (0,0),(2,0),(2,2),(0,2) gives terms 0, 4, 4 and 0, a sum of 8 and an
                // area of 4. The reverse order gives -4.
                a += (double)p.X * q.Y - (double)q.X * p.Y;
            }
            return (float)(a / 2.0);
        }

        private PointF GetCentroid()
        {
            double a = GetSignedArea();
            // GetSignedArea returns 0 for an empty array, so calling it before this check does not
            // affect the result.
            if (m_Points.Length == 0) return PointF.Empty;
            // Collinear or degenerate polygons (|area| below 1e-9) would divide by almost zero in
            // the formula below, so the vertex mean is used instead.
            if (Math.Abs(a) < 1e-9)
                return new PointF(m_Points.Average(p => p.X), m_Points.Average(p => p.Y));

            double cx = 0, cy = 0;
            for (int i = 0; i < m_Points.Length; i++)
            {
                PointF p = m_Points[i];
                PointF q = m_Points[(i + 1) % m_Points.Length];
                double f = (double)p.X * q.Y - (double)q.X * p.Y;
                cx += (p.X + q.X) * f;
                cy += (p.Y + q.Y) * f;
            }
            // Each pair adds (p + q) times its cross term, and the total is divided by six times
            // the signed area, whose sign cancels the winding. Example: the 2 by 2 square above
            // gives cx = 24 / 24 = 1.
            return new PointF((float)(cx / (6.0 * a)), (float)(cy / (6.0 * a)));
        }

        // 偶奇規則による内外判定（辺の上の点はどちらにもなりうる）
        private bool IsInsideOrOn(PointF point)
        {
            bool inside = false;
            // j trails i by one vertex and starts at the last vertex, so each pass tests the side
            // from vertex j to vertex i, including the closing side.
            for (int i = 0, j = m_Points.Length - 1; i < m_Points.Length; j = i++)
            {
                PointF pi = m_Points[i];
                PointF pj = m_Points[j];
                // A side toggles the flag when it straddles the horizontal line through the point
                // and crosses that line to the right of the point. The straddle test also ensures
                // that pj.Y - pi.Y is never 0 in the division. Example: for the square
                // (0,0),(2,0),(2,2),(0,2) and point (1,1), only the side x = 2 crosses to the
                // right of x = 1, and that single toggle gives inside.
                if ((pi.Y > point.Y) != (pj.Y > point.Y) &&
                    point.X < (pj.X - pi.X) * (point.Y - pi.Y) / (pj.Y - pi.Y) + pi.X)
                    inside = !inside;
            }
            if (inside) return true;
            // Boundary points that the ray test missed are accepted through each side's Contains
            // check.
            foreach (LineObject side in Side)
                if (side.Contains(point, false)) return true;
            return false;
        }

        // 辺 i の外向きの向き（法線の成分の大きい方の軸で判定する）
        private PolygonLocationEnum GetFacing(int i)
        {
            PointF s = m_Points[i];
            PointF e = m_Points[(i + 1) % m_Points.Length];
            // The winding sign is recomputed from all vertices on every call.
            float sign = GetSignedArea() >= 0 ? 1f : -1f;
            float nx = sign * (e.Y - s.Y);
            float ny = -sign * (e.X - s.X);
            // Ties, as on a 45-degree side, resolve to Top or Bottom. Example: on a
            // counterclockwise square, the side (0,0) to (2,0) gives nx = 0 and ny = -2, so
            // Bottom.
            if (Math.Abs(nx) > Math.Abs(ny))
                return nx > 0 ? PolygonLocationEnum.Right : PolygonLocationEnum.Left;
            return ny > 0 ? PolygonLocationEnum.Top : PolygonLocationEnum.Bottom;
        }

        // 外接矩形の辺に載る垂直（isVertical）または水平の辺のうち最も長いもの
        private LineObject GetOuterSide(bool isVertical, bool isMax)
        {
            // Returning early here also keeps Left, Right, Top and Bottom from being evaluated on
            // an empty array.
            if (m_Points.Length == 0) return null;
            float edge = isVertical ? (isMax ? Right : Left) : (isMax ? Top : Bottom);
            LineObject found = null;
            foreach (LineObject side in Side)
            {
                if (side.GetLength() == 0) continue;
                // A side lies on the chosen box edge when LineObject reports it vertical or
                // horizontal and its start coordinate is within Tolerance of that edge.
                bool onEdge = isVertical
                    ? side.IsVertical && Math.Abs(side.Sx - edge) < LineObject.Tolerance
                    : side.IsHorizontal && Math.Abs(side.Sy - edge) < LineObject.Tolerance;
                // The longest qualifying side wins, and equal lengths keep the first in vertex
                // order. Null means that no side lies on that edge.
                if (onEdge && (found == null || side.GetLength() > found.GetLength())) found = side;
            }
            return found;
        }

        #endregion
    }
}
