/*
 * A drawable line segment defined by two endpoints that also carries display attributes (color,
 * width, dash style, layer and flags), thickness and fill settings, per-end extension lengths,
 * end-shape and marker settings, and a list of openings. The geometric queries share the Tolerance
 * constant: Contains, IsMatch, IsDuplicate, IsHorizontal and IsVertical treat distances below it
 * as zero, and GetCrossPoint relies on Contains to keep intersections on both segments. Left and
 * Right order the endpoints through IsLeft, and GetExtendedPoint moves them outward by
 * ExtLeftLength and ExtRightLength. Clone builds a new object from the endpoints, copies Id and
 * the visibility flags itself, and leaves every other attribute to CopyData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
    /// <summary>
    /// 線分オブジェクト（始点と終点で定義する）
    /// </summary>
    public class LineObject
    {
        #region フィールド

        // 同一点・同一線上とみなす距離の許容値
        internal const float Tolerance = 0.01f;

        /// <summary>
        /// Stays -1 until a caller assigns an ID; Clone carries it over but CopyData does not.
        /// </summary>
        private int m_Id = -1;                              // ID
        private string m_Name = string.Empty;               // 名称
        private PointF m_Start = new PointF(0, 0);          // 始点
        private PointF m_End = new PointF(0, 0);            // 終点
        private Color m_Color = Color.Black;                // 色
        private float m_Width = 1;                          // 線幅
        private float m_RealWidth = 0;                      // 実線幅（ズームに依存しない）
        private DashStyle m_Style = DashStyle.Solid;        // 線種
        private string m_Layer = string.Empty;              // レイヤー
        private string m_SubLayer = string.Empty;           // サブレイヤー
        private string m_Tag = string.Empty;                // タグ
        private bool m_Locked = false;                      // ロック
        private bool m_Visible = true;                      // 表示
        private bool m_Enabled = true;                      // 有効
        private bool m_ShowName = false;                    // 名称を表示する
        private HashtableEx m_Info = new HashtableEx();     // 付加情報

        private LineLocationEnum m_Location = LineLocationEnum.Center;  // 厚みをとる位置
        private float m_Thickness = 0;                      // 厚み
        private bool m_IsFill = false;                      // 塗りつぶし
        private Color m_FillColor = Color.Black;            // 塗りつぶし色
        /// <summary>
        /// ExtLeftTopLength and ExtRightBottomLength are only stored and copied in this class; the
        /// endpoint extension in GetExtendedPoint uses ExtLeftLength and ExtRightLength instead.
        /// </summary>
        private float m_ExtLeftTopLength = 0;               // 左上側の延長長さ
        private float m_ExtRightBottomLength = 0;           // 右下側の延長長さ
        private float m_ExtLeftLength = 0;                  // 左端の延長長さ（負は短縮）
        private float m_ExtRightLength = 0;                 // 右端の延長長さ（負は短縮）

        private LineEndShapeEnum m_StartShape = LineEndShapeEnum.Nothing;  // 始端の形状
        private LineEndShapeEnum m_EndShape = LineEndShapeEnum.Nothing;    // 終端の形状
        private SizeF m_StartSize = new SizeF(150, 150);    // 始端の大きさ
        private SizeF m_EndSize = new SizeF(150, 150);      // 終端の大きさ
        private Color m_StartColor = Color.Black;           // 始端の色
        private Color m_EndColor = Color.Black;             // 終端の色
        private bool m_StartFill = true;                    // 始端を塗りつぶす
        private bool m_EndFill = true;                      // 終端を塗りつぶす
        private float m_StartWidth = 1;                     // 始端の線幅
        private float m_EndWidth = 1;                       // 終端の線幅

        private bool m_ShowMarker = false;                  // マーカーを表示する
        private bool m_LeftTopMarker = true;                // マーカーを左上側に付ける
        private Color m_MarkerColor = Color.Black;          // マーカーの色
        private float m_MarkerWidth = 1;                    // マーカーの線幅

        /// <summary>
        /// Exposed through the get-only Opens, so callers edit this list in place; CopyData
        /// replaces it with a new list, so a reference obtained earlier stops tracking this object
        /// after a copy.
        /// </summary>
        private List<OpenObject> m_Opens = new List<OpenObject>();  // 開口（間長線）

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Only the endpoints are set; every other attribute keeps its field default, e.g. black,
        /// width 1, solid style, empty layer, no thickness and no end shapes.
        /// </summary>
        public LineObject(PointF start, PointF end)
        {
            m_Start = start;
            m_End = end;
        }

        /// <summary>
        /// Id, SubLayer, Tag, the flags, thickness, extension, end-shape and marker settings are
        /// not parameters and keep their field defaults.
        /// </summary>
        public LineObject(PointF start, PointF end, string name, Color color, float width, DashStyle style, string layer)
        {
            m_Start = start;
            m_End = end;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
        }

        #endregion

        #region プロパティ

        public int Id { get => m_Id; set => m_Id = value; }
        public string Name { get => m_Name; set => m_Name = value; }
        public PointF Start { get => m_Start; set => m_Start = value; }
        public PointF End { get => m_End; set => m_End = value; }
        public float Sx => m_Start.X;
        public float Sy => m_Start.Y;
        public float Ex => m_End.X;
        public float Ey => m_End.Y;
        public Color Color { get => m_Color; set => m_Color = value; }
        public float Width { get => m_Width; set => m_Width = value; }
        public float RealWidth { get => m_RealWidth; set => m_RealWidth = value; }
        public DashStyle Style { get => m_Style; set => m_Style = value; }
        public string Layer { get => m_Layer; set => m_Layer = value; }
        public string SubLayer { get => m_SubLayer; set => m_SubLayer = value; }
        public string Tag { get => m_Tag; set => m_Tag = value; }
        public bool Locked { get => m_Locked; set => m_Locked = value; }
        public bool Visible { get => m_Visible; set => m_Visible = value; }
        public bool Enabled { get => m_Enabled; set => m_Enabled = value; }
        public bool ShowName { get => m_ShowName; set => m_ShowName = value; }
        public HashtableEx Info { get => m_Info; set => m_Info = value; }

        public LineLocationEnum Location { get => m_Location; set => m_Location = value; }
        public float Thickness { get => m_Thickness; set => m_Thickness = value; }
        public bool IsFill { get => m_IsFill; set => m_IsFill = value; }
        public Color FillColor { get => m_FillColor; set => m_FillColor = value; }
        public float ExtLeftTopLength { get => m_ExtLeftTopLength; set => m_ExtLeftTopLength = value; }
        public float ExtRightBottomLength { get => m_ExtRightBottomLength; set => m_ExtRightBottomLength = value; }
        public float ExtLeftLength { get => m_ExtLeftLength; set => m_ExtLeftLength = value; }
        public float ExtRightLength { get => m_ExtRightLength; set => m_ExtRightLength = value; }

        public LineEndShapeEnum StartShape { get => m_StartShape; set => m_StartShape = value; }
        public LineEndShapeEnum EndShape { get => m_EndShape; set => m_EndShape = value; }
        public SizeF StartSize { get => m_StartSize; set => m_StartSize = value; }
        public SizeF EndSize { get => m_EndSize; set => m_EndSize = value; }
        public Color StartColor { get => m_StartColor; set => m_StartColor = value; }
        public Color EndColor { get => m_EndColor; set => m_EndColor = value; }
        public bool StartFill { get => m_StartFill; set => m_StartFill = value; }
        public bool EndFill { get => m_EndFill; set => m_EndFill = value; }
        public float StartWidth { get => m_StartWidth; set => m_StartWidth = value; }
        public float EndWidth { get => m_EndWidth; set => m_EndWidth = value; }

        public bool ShowMarker { get => m_ShowMarker; set => m_ShowMarker = value; }
        public bool LeftTopMarker { get => m_LeftTopMarker; set => m_LeftTopMarker = value; }
        public Color MarkerColor { get => m_MarkerColor; set => m_MarkerColor = value; }
        public float MarkerWidth { get => m_MarkerWidth; set => m_MarkerWidth = value; }

        public List<OpenObject> Opens => m_Opens;

        /// <summary>
        /// 中点
        /// </summary>
        public PointF MidPoint => new PointF((m_Start.X + m_End.X) / 2f, (m_Start.Y + m_End.Y) / 2f);

        /// <summary>
        /// 水平線か（始点と終点のYが等しい）
        /// </summary>
        public bool IsHorizontal => Math.Abs(m_Start.Y - m_End.Y) < Tolerance;

        /// <summary>
        /// 垂直線か（始点と終点のXが等しい）
        /// </summary>
        public bool IsVertical => Math.Abs(m_Start.X - m_End.X) < Tolerance;

        /// <summary>
        /// 左側の端点（Xが小さい方、垂直線ではYが小さい方）
        /// </summary>
        public PointF Left => IsLeft(m_Start, m_End) ? m_Start : m_End;

        /// <summary>
        /// 右側の端点（Leftでない方の端点）
        /// </summary>
        public PointF Right => IsLeft(m_Start, m_End) ? m_End : m_Start;

        #endregion

        #region メソッド

        /// <summary>
        /// 線分の長さ
        /// </summary>
        public float GetLength()
        {
            // Uses the Euclidean distance helper, so a zero-length segment returns 0; other
            // members compare this result against Tolerance or against zero.
            return GetDistance(m_Start, m_End);
        }

        /// <summary>
        /// 始点から終点への方向の角度（度、反時計回り、0以上360未満）
        /// </summary>
        public float GetAngle()
        {
            // The result lies in [0, 360); e.g. start (0,0) to end (0,-1) gives an Atan2 result of
            // -90, which is shifted to 270.
            return GetAngle(m_Start, m_End);
        }

        /// <summary>
        /// 指定した端点からもう一方の端点への方向の角度（度）。
        /// 終点に近い点を渡すと終点から始点への角度になる。
        /// </summary>
        public float GetAngle(PointF point)
        {
            // Ties fall through to the last line, so a point equally far from both ends yields the
            // start-to-end angle.
            if (GetDistance(point, m_End) < GetDistance(point, m_Start))
                return GetAngle(m_End, m_Start);
            return GetAngle(m_Start, m_End);
        }

        /// <summary>
        /// 点が線上にあるか。isExtended が true なら線分を延長した直線上で判定する。
        /// </summary>
        public bool Contains(PointF point, bool isExtended)
        {
            // A segment shorter than Tolerance is treated as a point: only closeness to the start
            // counts, and isExtended has no effect.
            float length = GetLength();
            if (length < Tolerance) return GetDistance(point, m_Start) < Tolerance;

            // 直線からの距離（外積÷長さ）
            float dx = m_End.X - m_Start.X;
            float dy = m_End.Y - m_Start.Y;
            // This is the cross product of the direction and the start-to-point vector, and
            // dividing it by the length gives the perpendicular distance. E.g. for line
            // (0,0)-(10,0) and point (12,0.005), the cross product is 0.05 and the distance is
            // 0.005, below 0.01, so the point is on the infinite line.
            float cross = dx * (point.Y - m_Start.Y) - dy * (point.X - m_Start.X);
            if (Math.Abs(cross) / length >= Tolerance) return false;
            if (isExtended) return true;

            // 線分の範囲内か（始点からの射影の長さ）
            float t = (dx * (point.X - m_Start.X) + dy * (point.Y - m_Start.Y)) / length;
            // t is the projected distance from the start, and the accepted range is widened by
            // Tolerance at both ends. In the example above t is 12, beyond 10.01, so the result is
            // false unless isExtended is set.
            return t >= -Tolerance && t <= length + Tolerance;
        }

        /// <summary>
        /// 他の線との交点。交点がない（平行）とき、または isExtended が false で
        /// 交点が両線分の上にないときは (NaN, NaN) を返す。
        /// </summary>
        public PointF GetCrossPoint(LineObject line, bool isExtended)
        {
            // NaN marks "no intersection"; callers must test the result with float.IsNaN, because
            // NaN never compares equal to anything.
            PointF nan = new PointF(float.NaN, float.NaN);
            double dx1 = m_End.X - m_Start.X, dy1 = m_End.Y - m_Start.Y;
            double dx2 = line.End.X - line.Start.X, dy2 = line.End.Y - line.Start.Y;
            // This is the cross product of the two directions. Below 1e-9 the lines count as
            // parallel or collinear, which also covers either segment having zero length.
            double denom = dx1 * dy2 - dy1 * dx2;
            if (Math.Abs(denom) < 1e-9) return nan;

            // t is the parameter along this segment, 0 at the start and 1 at the end. E.g. for
            // this (0,0)-(10,0) and other (5,-5)-(5,5): denom is 100, t = (5·10 − (−5)·0) / 100 =
            // 0.5, giving (5,0).
            double t = ((line.Start.X - m_Start.X) * dy2 - (line.Start.Y - m_Start.Y) * dx2) / denom;
            PointF p = new PointF((float)(m_Start.X + t * dx1), (float)(m_Start.Y + t * dy1));
            // The on-segment checks reuse Contains with its Tolerance, so an intersection lying
            // less than 0.01 past an end still counts.
            if (!isExtended && (!Contains(p, false) || !line.Contains(p, false))) return nan;
            return p;
        }

        /// <summary>
        /// 端点を延長（負の値は短縮）した点。左端は ExtLeftLength、右端は ExtRightLength だけ
        /// 線の外側へ動かす。端点以外の点はそのまま返す。
        /// </summary>
        public PointF GetExtendedPoint(PointF point)
        {
            float length = GetLength();
            // A zero length gives no direction to move along, so the point is returned unchanged.
            if (length == 0) return point;

            PointF left = Left;
            PointF right = Right;
            float ux = (right.X - left.X) / length;
            float uy = (right.Y - left.Y) / length;
            // PointF equality is exact, so only a point equal to an endpoint moves. E.g. for
            // (0,0)-(10,0) with ExtLeftLength 2 and ExtRightLength -1, left (0,0) becomes (-2,0)
            // and right (10,0) becomes (9,0).
            if (point.Equals(left))
                return new PointF(left.X - ux * m_ExtLeftLength, left.Y - uy * m_ExtLeftLength);
            if (point.Equals(right))
                return new PointF(right.X + ux * m_ExtRightLength, right.Y + uy * m_ExtRightLength);
            return point;
        }

        /// <summary>
        /// 同じ2点を結ぶ線か（向きは問わない）
        /// </summary>
        public bool IsMatch(LineObject line)
        {
            // Each endpoint pair must be within Tolerance; both pairings are tried, so a reversed
            // line still matches.
            return (GetDistance(m_Start, line.Start) < Tolerance && GetDistance(m_End, line.End) < Tolerance)
                || (GetDistance(m_Start, line.End) < Tolerance && GetDistance(m_End, line.Start) < Tolerance);
        }

        /// <summary>
        /// 同一直線上にあって長さのある部分が重なっているか
        /// </summary>
        public bool IsDuplicate(LineObject line)
        {
            if (line == null) return false;
            float length = GetLength();
            // A segment of near-zero length has no direction to project onto, so it is never a
            // duplicate.
            if (length < Tolerance) return false;
            // Both ends of the other line must first lie on this line's infinite extension within
            // Tolerance.
            if (!Contains(line.Start, true) || !Contains(line.End, true)) return false;

            // 両線分をこの線の方向へ射影して重なりの長さを求める
            float ux = (m_End.X - m_Start.X) / length;
            float uy = (m_End.Y - m_Start.Y) / length;
            // t1 and t2 are the other line's ends expressed as distances along this line from its
            // start.
            float t1 = (line.Start.X - m_Start.X) * ux + (line.Start.Y - m_Start.Y) * uy;
            float t2 = (line.End.X - m_Start.X) * ux + (line.End.Y - m_Start.Y) * uy;
            // The overlap is the common part of [0, length] and [min(t1,t2), max(t1,t2)]. E.g. for
            // this (0,0)-(10,0) and other (8,0)-(15,0): min(10,15) − max(0,8) = 2, so it is a
            // duplicate; other (10,0)-(15,0) gives 0, which only touches; disjoint lines give a
            // negative value.
            float overlap = Math.Min(length, Math.Max(t1, t2)) - Math.Max(0, Math.Min(t1, t2));
            return overlap > Tolerance;
        }

        /// <summary>
        /// 指定点を中心に回転した複製を返す（角度は度、反時計回り）
        /// </summary>
        public LineObject Rotated(PointF center, float angle)
        {
            // The original is left unchanged; only the copy's endpoints are replaced by rotated
            // ones, and all other attributes come from Clone.
            LineObject o = Clone();
            o.Start = DrawingPanel.GetRotatedPoint(m_Start, center, angle);
            o.End = DrawingPanel.GetRotatedPoint(m_End, center, angle);
            return o;
        }

        /// <summary>
        /// 複製
        /// </summary>
        public LineObject Clone()
        {
            LineObject o = new LineObject(m_Start, m_End);
            // CopyData skips the ID and the visibility flags, so they are copied here; the
            // endpoints come from the constructor.
            o.Id = m_Id;
            o.Visible = m_Visible;
            o.Enabled = m_Enabled;
            o.CopyData(this);
            return o;
        }

        /// <summary>
        /// 属性（座標・ID・表示状態以外）をコピーする
        /// </summary>
        public void CopyData(LineObject line)
        {
            m_Name = line.Name;
            m_Color = line.Color;
            m_Width = line.Width;
            m_RealWidth = line.RealWidth;
            m_Style = line.Style;
            m_Layer = line.Layer;
            m_SubLayer = line.SubLayer;
            m_Tag = line.Tag;
            m_Locked = line.Locked;
            m_ShowName = line.ShowName;
            m_Location = line.Location;
            m_Thickness = line.Thickness;
            m_IsFill = line.IsFill;
            m_FillColor = line.FillColor;
            m_ExtLeftTopLength = line.ExtLeftTopLength;
            m_ExtRightBottomLength = line.ExtRightBottomLength;
            m_ExtLeftLength = line.ExtLeftLength;
            m_ExtRightLength = line.ExtRightLength;
            m_StartShape = line.StartShape;
            m_EndShape = line.EndShape;
            m_StartSize = line.StartSize;
            m_EndSize = line.EndSize;
            m_StartColor = line.StartColor;
            m_EndColor = line.EndColor;
            m_StartFill = line.StartFill;
            m_EndFill = line.EndFill;
            m_StartWidth = line.StartWidth;
            m_EndWidth = line.EndWidth;
            m_ShowMarker = line.ShowMarker;
            m_LeftTopMarker = line.LeftTopMarker;
            m_MarkerColor = line.MarkerColor;
            m_MarkerWidth = line.MarkerWidth;
            // Takes the result of the source Info's Clone rather than assigning the same
            // reference.
            m_Info = line.Info.Clone();

            // 開口は別のオブジェクトとして複写する
            m_Opens = new List<OpenObject>();
            foreach (OpenObject open in line.Opens)
            {
                // Each opening is rebuilt as a new OpenObject from its name, start, length and
                // thickness plus five properties, so edits to the copy's openings do not reach the
                // source's objects.
                OpenObject o = new OpenObject(open.Name, open.Start, open.Length, open.Thickness);
                o.Tag = open.Tag;
                o.ShowCrossLine = open.ShowCrossLine;
                o.IsFill = open.IsFill;
                o.Color = open.Color;
                o.FillColor = open.FillColor;
                m_Opens.Add(o);
            }
        }

        #endregion

        #region 内部の幾何計算

        internal static float GetDistance(PointF p1, PointF p2)
        {
            return (float)Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));
        }

        // p1からp2への方向の角度（度、0以上360未満）
        internal static float GetAngle(PointF p1, PointF p2)
        {
            // Atan2 returns -180 to 180 degrees; adding 360 to negative values maps the result
            // into [0, 360).
            double deg = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X) * 180.0 / Math.PI;
            if (deg < 0) deg += 360.0;
            return (float)deg;
        }

        // 点から線分への最短距離
        internal static float GetDistance(PointF p, PointF s, PointF e)
        {
            float dx = e.X - s.X, dy = e.Y - s.Y;
            float len2 = dx * dx + dy * dy;
            // A zero-length segment falls back to the distance from its start.
            if (len2 == 0) return GetDistance(p, s);
            float t = ((p.X - s.X) * dx + (p.Y - s.Y) * dy) / len2;
            // t is clamped to [0,1] so the nearest point stays on the segment. E.g. with s (0,0)
            // and e (10,0): p (5,3) gives t 0.5, foot (5,0), distance 3; p (-4,3) gives t -0.4,
            // clamped to 0, distance 5.
            t = Math.Max(0, Math.Min(1, t));
            return GetDistance(p, new PointF(s.X + t * dx, s.Y + t * dy));
        }

        // p1がp2より左（Xが小さい。Xが等しければYが小さい）か
        private static bool IsLeft(PointF p1, PointF p2)
        {
            // An X difference within Tolerance counts as vertical and falls back to comparing Y.
            // Equal points return true, so Left is then Start and Right is End.
            if (Math.Abs(p1.X - p2.X) < Tolerance) return p1.Y <= p2.Y;
            return p1.X < p2.X;
        }

        #endregion
    }
}
