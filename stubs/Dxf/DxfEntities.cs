// DXF 部品 (Dxf.dll) の代替の図形: Dxf.cs を参照。
// 座標は図面の長さ (mm)、文字高・寸法の離れ・補助線長・ハッチングのピッチは用紙上の mm で、Dxf.Scale を掛けて書く。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace SYRALIO
{
    #region コレクション

    public class DxfEntities
    {
        private DxfLines m_Lines = new DxfLines();
        private DxfCircles m_Circles = new DxfCircles();
        private DxfArcs m_Arcs = new DxfArcs();
        private DxfTexts m_Texts = new DxfTexts();

        public DxfLines Lines
        {
            get { return m_Lines; }
        }
        public DxfCircles Circles
        {
            get { return m_Circles; }
        }
        public DxfArcs Arcs
        {
            get { return m_Arcs; }
        }
        public DxfTexts Texts
        {
            get { return m_Texts; }
        }
    }

    public class DxfBlocks
    {
        private DxfDimensions m_Dimensions = new DxfDimensions();
        private DxfHatchings m_Hatchings = new DxfHatchings();

        public DxfDimensions Dimensions
        {
            get { return m_Dimensions; }
        }
        public DxfHatchings Hatchings
        {
            get { return m_Hatchings; }
        }
    }

    public abstract class DxfEntityCollection
    {
        internal readonly List<DxfEntity> Items = new List<DxfEntity>();
    }

    public class DxfLines : DxfEntityCollection
    {
        public void Add(string layer, string lineType, PointF start, PointF end)
        {
            Items.Add(new DxfLine(layer, lineType, -1, start, end));
        }
        public void Add(string layer, string lineType, int color, PointF start, PointF end)
        {
            Items.Add(new DxfLine(layer, lineType, color, start, end));
        }
    }

    public class DxfCircles : DxfEntityCollection
    {
        public void Add(string layer, string lineType, PointF center, float radius)
        {
            Items.Add(new DxfArc(layer, lineType, -1, center, radius, null, null));
        }
        public void Add(string layer, string lineType, int color, PointF center, float radius)
        {
            Items.Add(new DxfArc(layer, lineType, color, center, radius, null, null));
        }
    }

    public class DxfArcs : DxfEntityCollection
    {
        /// <summary>
        /// 角度は度、X 軸から反時計回り
        /// </summary>
        public void Add(string layer, string lineType, PointF center, float radius, float startAngle, float endAngle)
        {
            Items.Add(new DxfArc(layer, lineType, -1, center, radius, startAngle, endAngle));
        }
        public void Add(string layer, string lineType, int color, PointF center, float radius, float startAngle, float endAngle)
        {
            Items.Add(new DxfArc(layer, lineType, color, center, radius, startAngle, endAngle));
        }
    }

    public class DxfTexts : DxfEntityCollection
    {
        /// <summary>
        /// point は文字列の左下 (基線の左端)、height は用紙上の文字高、scaleX は幅係数、angle は度
        /// </summary>
        public void Add(string layer, string text, float height, float scaleX, PointF point, string style, float angle)
        {
            Items.Add(new DxfText(layer, -1, text, height, scaleX, point, style, angle));
        }
        public void Add(string layer, int color, string text, float height, float scaleX, PointF point, string style, float angle)
        {
            Items.Add(new DxfText(layer, color, text, height, scaleX, point, style, angle));
        }
    }

    public class DxfDimensions
    {
        internal readonly List<DxfBlockEntity> Items = new List<DxfBlockEntity>();

        /// <summary>
        /// start から end までの寸法。side で寸法線の向きと測点から離す側、offset で離れ (用紙上の mm)、
        /// extRatio で補助線の長さ (DimensionExtLength に対する比) を決める
        /// </summary>
        public void Add(DimensionSideEnum side, float offset, float extRatio, string layer, PointF start, PointF end, string text, string textStyle, float textHeight, DimensionTextLocationEnum textLocation)
        {
            Items.Add(new DxfDimension(side, offset, extRatio, layer, start, end, text, textStyle, textHeight, textLocation));
        }
    }

    public class DxfHatchings
    {
        internal readonly List<DxfBlockEntity> Items = new List<DxfBlockEntity>();

        /// <summary>
        /// 四角形 vertices の内側を type の模様で pitch (用紙上の mm) ごとに塗る。color が負なら画層の色
        /// </summary>
        public void Add(HatchingEnum type, float pitch, PointF[] vertices, string layer, string lineType, int color)
        {
            Items.Add(new DxfHatching(type, pitch, vertices, null, layer, lineType, color));
        }
        /// <summary>
        /// 引いた線 lines をそのままハッチングにする
        /// </summary>
        public void Add(float pitch, Line[] lines, string layer, string lineType, int color)
        {
            Items.Add(new DxfHatching(null, pitch, null, lines, layer, lineType, color));
        }
    }

    #endregion

    #region 図形

    internal abstract class DxfEntity
    {
        internal abstract void Write(DxfWriter w, Dxf dxf);
    }

    /// <summary>
    /// 無名ブロックに中身を書き、ENTITIES からそのブロックを参照する図形
    /// </summary>
    internal abstract class DxfBlockEntity : DxfEntity
    {
        internal abstract void WriteReference(DxfWriter w, Dxf dxf, string blockName);
    }

    internal class DxfLine : DxfEntity
    {
        private string m_Layer;
        private string m_LineType;
        private int m_Color;
        private PointF m_Start;
        private PointF m_End;

        public DxfLine(string layer, string lineType, int color, PointF start, PointF end)
        {
            m_Layer = layer;
            m_LineType = lineType;
            m_Color = color;
            m_Start = start;
            m_End = end;
        }
        internal override void Write(DxfWriter w, Dxf dxf)
        {
            w.Line(m_Layer, m_LineType, m_Color, m_Start.X, m_Start.Y, m_End.X, m_End.Y);
        }
    }

    /// <summary>
    /// 円 (角度なし) と円弧
    /// </summary>
    internal class DxfArc : DxfEntity
    {
        private string m_Layer;
        private string m_LineType;
        private int m_Color;
        private PointF m_Center;
        private float m_Radius;
        private float? m_StartAngle;
        private float? m_EndAngle;

        public DxfArc(string layer, string lineType, int color, PointF center, float radius, float? startAngle, float? endAngle)
        {
            m_Layer = layer;
            m_LineType = lineType;
            m_Color = color;
            m_Center = center;
            m_Radius = radius;
            m_StartAngle = startAngle;
            m_EndAngle = endAngle;
        }
        internal override void Write(DxfWriter w, Dxf dxf)
        {
            w.Common(m_StartAngle.HasValue ? "ARC" : "CIRCLE", m_Layer, m_LineType, m_Color);
            w.Point(10, m_Center.X, m_Center.Y);
            w.Pair(40, m_Radius);
            if (!m_StartAngle.HasValue)
            {
                w.Extend(m_Center.X - m_Radius, m_Center.Y - m_Radius);
                w.Extend(m_Center.X + m_Radius, m_Center.Y + m_Radius);
                return;
            }
            w.Pair(50, m_StartAngle.Value);
            w.Pair(51, m_EndAngle.Value);

            // 範囲: 両端と、掃く角度に入る 0・90・180・270 度の点
            double sweep = ((m_EndAngle.Value - m_StartAngle.Value) % 360 + 360) % 360;
            if (sweep == 0) sweep = 360;
            Extend(w, m_StartAngle.Value);
            Extend(w, m_StartAngle.Value + sweep);
            for (int a = 0; a < 360; a += 90)
                if (((a - m_StartAngle.Value) % 360 + 360) % 360 <= sweep) Extend(w, a);
        }
        private void Extend(DxfWriter w, double angle)
        {
            double r = Math.PI * angle / 180;
            w.Extend(m_Center.X + m_Radius * Math.Cos(r), m_Center.Y + m_Radius * Math.Sin(r));
        }
    }

    internal class DxfText : DxfEntity
    {
        private string m_Layer;
        private int m_Color;
        private string m_Text;
        private float m_Height;
        private float m_ScaleX;
        private PointF m_Point;
        private string m_Style;
        private float m_Angle;

        public DxfText(string layer, int color, string text, float height, float scaleX, PointF point, string style, float angle)
        {
            m_Layer = layer;
            m_Color = color;
            m_Text = text;
            m_Height = height;
            m_ScaleX = scaleX;
            m_Point = point;
            m_Style = style;
            m_Angle = angle;
        }
        internal override void Write(DxfWriter w, Dxf dxf)
        {
            w.Common("TEXT", m_Layer, null, m_Color);
            w.Point(10, m_Point.X, m_Point.Y);
            w.Pair(40, m_Height * dxf.Scale);
            w.Pair(1, m_Text);
            if (m_Angle != 0) w.Pair(50, m_Angle);
            if (m_ScaleX != 1) w.Pair(41, m_ScaleX);
            if (!string.IsNullOrEmpty(m_Style)) w.Pair(7, m_Style);
        }
    }

    /// <summary>
    /// 寸法: ブロックに寸法線・補助線・矢印・寸法値を書き、DIMENSION から参照する
    /// </summary>
    internal class DxfDimension : DxfBlockEntity
    {
        private DimensionSideEnum m_Side;
        private float m_Offset;
        private float m_ExtRatio;
        private string m_Layer;
        private PointF m_Start;
        private PointF m_End;
        private string m_Text;
        private string m_TextStyle;
        private float m_TextHeight;
        private DimensionTextLocationEnum m_TextLocation;

        public DxfDimension(DimensionSideEnum side, float offset, float extRatio, string layer, PointF start, PointF end, string text, string textStyle, float textHeight, DimensionTextLocationEnum textLocation)
        {
            m_Side = side;
            m_Offset = offset;
            m_ExtRatio = extRatio;
            m_Layer = layer;
            m_Start = start;
            m_End = end;
            m_Text = text;
            m_TextStyle = textStyle;
            m_TextHeight = textHeight;
            m_TextLocation = textLocation;
        }

        // 縦寸法 (Y 方向を測る) か
        private bool IsVertical
        {
            get
            {
                return m_Side == DimensionSideEnum.PositiveVertical || m_Side == DimensionSideEnum.NegativeVertical
                    || m_Side == DimensionSideEnum.Left;
            }
        }
        // 寸法線を測点から離す向き: 横寸法は +Y (Positive) か -Y (Negative, Bottom)、縦寸法は +X か -X (Left)
        private int Sign
        {
            get { return m_Side == DimensionSideEnum.Positive || m_Side == DimensionSideEnum.PositiveVertical ? 1 : -1; }
        }
        // u: 測る向きの座標、v: 寸法線を離す向きの座標
        private double U(PointF p) { return IsVertical ? p.Y : p.X; }
        private double V(PointF p) { return IsVertical ? p.X : p.Y; }
        private double DimensionLine(Dxf dxf)
        {
            if (Sign > 0) return Math.Max(V(m_Start), V(m_End)) + m_Offset * dxf.Scale;
            return Math.Min(V(m_Start), V(m_End)) - m_Offset * dxf.Scale;
        }
        private void Point(DxfWriter w, int code, double u, double v)
        {
            if (IsVertical) w.Point(code, v, u);
            else w.Point(code, u, v);
        }
        private void Line(DxfWriter w, double u1, double v1, double u2, double v2)
        {
            if (IsVertical) w.Line(m_Layer, null, -1, v1, u1, v2, u2);
            else w.Line(m_Layer, null, -1, u1, v1, u2, v2);
        }
        private string Text(Dxf dxf)
        {
            if (dxf.DimensionUseText) return m_Text;
            return Math.Abs(U(m_End) - U(m_Start)).ToString("0.##", CultureInfo.InvariantCulture);
        }

        internal override void Write(DxfWriter w, Dxf dxf)
        {
            double u1 = U(m_Start);
            double u2 = U(m_End);
            double line = DimensionLine(dxf);
            double height = m_TextHeight * dxf.Scale;

            // 寸法線
            Line(w, u1, line, u2, line);

            // 補助線: 寸法線から測点の側へ
            double ext = m_ExtRatio * dxf.DimensionExtLength * dxf.Scale;
            if (ext > 0)
            {
                Line(w, u1, line, u1, line - Sign * ext);
                Line(w, u2, line, u2, line - Sign * ext);
            }

            // 矢印: 両端から内向きに、長さは文字高
            double back = u2 >= u1 ? height : -height;
            Line(w, u1, line, u1 + back, line + height / 4);
            Line(w, u1, line, u1 + back, line - height / 4);
            Line(w, u2, line, u2 - back, line + height / 4);
            Line(w, u2, line, u2 - back, line - height / 4);

            // 寸法値
            double tu, tv;
            int horizontal;
            bool top = TextPosition(dxf, out tu, out tv, out horizontal);
            w.Common("TEXT", m_Layer, null, -1);
            Point(w, 10, tu, tv);
            w.Pair(40, height);
            w.Pair(1, Text(dxf));
            if (IsVertical) w.Pair(50, 90.0);
            if (!string.IsNullOrEmpty(m_TextStyle)) w.Pair(7, m_TextStyle);
            w.Pair(72, horizontal);
            Point(w, 11, tu, tv);
            w.Pair(73, top ? 1 : 3);
        }

        /// <summary>
        /// 寸法値の位置: 文字の上下 (縦寸法は 90 度回して -X が上)、左右は測る向きの小さい側・大きい側。
        /// 戻り値は寸法線の上に置くか
        /// </summary>
        private bool TextPosition(Dxf dxf, out double tu, out double tv, out int horizontal)
        {
            double u1 = U(m_Start);
            double u2 = U(m_End);
            int up = IsVertical ? -1 : 1;
            double gap = m_TextHeight * dxf.Scale / 4;
            bool top = m_TextLocation != DimensionTextLocationEnum.BottomLeft && m_TextLocation != DimensionTextLocationEnum.BottomRight;
            tv = DimensionLine(dxf) + (top ? up * gap : -up * gap);
            tu = (u1 + u2) / 2;
            horizontal = 1;
            if (m_TextLocation == DimensionTextLocationEnum.TopLeft || m_TextLocation == DimensionTextLocationEnum.BottomLeft)
            {
                tu = Math.Min(u1, u2);
                horizontal = 0;
            }
            else if (m_TextLocation == DimensionTextLocationEnum.TopRight || m_TextLocation == DimensionTextLocationEnum.BottomRight)
            {
                tu = Math.Max(u1, u2);
                horizontal = 2;
            }
            return top;
        }

        internal override void WriteReference(DxfWriter w, Dxf dxf, string blockName)
        {
            double line = DimensionLine(dxf);
            double tu, tv;
            int horizontal;
            TextPosition(dxf, out tu, out tv, out horizontal);
            w.Common("DIMENSION", m_Layer, null, -1);
            w.Pair(2, blockName);
            if (!string.IsNullOrEmpty(dxf.DimensionStyle)) w.Pair(3, dxf.DimensionStyle);
            Point(w, 10, U(m_End), line);
            Point(w, 11, tu, tv);
            w.Pair(70, 0);
            if (dxf.DimensionUseText) w.Pair(1, m_Text);
            w.Point(13, m_Start.X, m_Start.Y);
            w.Point(14, m_End.X, m_End.Y);
            w.Pair(50, IsVertical ? 90.0 : 0.0);
        }
    }

    /// <summary>
    /// ハッチング: ブロックに線を書き、INSERT で原点に置く
    /// </summary>
    internal class DxfHatching : DxfBlockEntity
    {
        private HatchingEnum? m_Type;
        private float m_Pitch;
        private PointF[] m_Vertices;
        private Line[] m_Lines;
        private string m_Layer;
        private string m_LineType;
        private int m_Color;

        public DxfHatching(HatchingEnum? type, float pitch, PointF[] vertices, Line[] lines, string layer, string lineType, int color)
        {
            m_Type = type;
            m_Pitch = pitch;
            m_Vertices = vertices;
            m_Lines = lines;
            m_Layer = layer;
            m_LineType = lineType;
            m_Color = color;
        }

        internal override void Write(DxfWriter w, Dxf dxf)
        {
            if (m_Lines != null)
            {
                foreach (Line line in m_Lines)
                    w.Line(m_Layer, m_LineType, m_Color, line.Start.X, line.Start.Y, line.End.X, line.End.Y);
                return;
            }
            double pitch = m_Pitch * dxf.Scale;
            foreach (double angle in Angles(m_Type.Value))
                Hatch(w, angle, pitch);
        }

        /// <summary>
        /// 模様の線の角度 (度): 斜線は 45 度、交差斜線は 45 度と 135 度
        /// </summary>
        private static double[] Angles(HatchingEnum type)
        {
            if (type == HatchingEnum.Cross) return new double[] { 45, 135 };
            return new double[] { 45 };
        }

        /// <summary>
        /// 角度 angle の平行線を原点から pitch ごとに引き、四角形の内側の部分を書く
        /// </summary>
        private void Hatch(DxfWriter w, double angle, double pitch)
        {
            if (pitch <= 0) return;
            double r = Math.PI * angle / 180;
            double dx = Math.Cos(r), dy = Math.Sin(r);
            // 法線 (-dy, dx) 上の位置 t の線 {p : n・p = t}
            double min = double.MaxValue, max = double.MinValue;
            foreach (PointF p in m_Vertices)
            {
                double t = -dy * p.X + dx * p.Y;
                min = Math.Min(min, t);
                max = Math.Max(max, t);
            }
            for (double t = Math.Ceiling(min / pitch) * pitch; t <= max; t += pitch)
            {
                List<double> cross = new List<double>();
                for (int i = 0; i < m_Vertices.Length; i++)
                {
                    PointF a = m_Vertices[i];
                    PointF b = m_Vertices[(i + 1) % m_Vertices.Length];
                    double na = -dy * a.X + dx * a.Y - t;
                    double nb = -dy * b.X + dx * b.Y - t;
                    if ((na < 0) == (nb < 0)) continue;
                    double s = na / (na - nb);
                    double x = a.X + s * (b.X - a.X);
                    double y = a.Y + s * (b.Y - a.Y);
                    cross.Add(dx * x + dy * y);
                }
                cross.Sort();
                // 線上の位置 q から座標へ: q*d + t*n
                for (int i = 0; i + 1 < cross.Count; i += 2)
                {
                    w.Line(m_Layer, m_LineType, m_Color,
                        cross[i] * dx - t * dy, cross[i] * dy + t * dx,
                        cross[i + 1] * dx - t * dy, cross[i + 1] * dy + t * dx);
                }
            }
        }

        internal override void WriteReference(DxfWriter w, Dxf dxf, string blockName)
        {
            w.Common("INSERT", m_Layer, null, -1);
            w.Pair(2, blockName);
            w.Pair(10, 0.0);
            w.Pair(20, 0.0);
            w.Pair(30, 0.0);
        }
    }

    #endregion
}
