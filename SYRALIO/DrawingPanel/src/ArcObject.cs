/*
 * Holds one circular arc with its drawing attributes and a table of extra information. The
 * constructors take the center, the radius and two angles in degrees, and work out the start and
 * end points on the circle once, through GetPoint. After that the points are plain stored values
 * that the center, radius and angle setters leave unchanged. Clone rebuilds the arc through the
 * full constructor and then copies every remaining field, including those stored points.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
    /// <summary>
    /// 円弧オブジェクト（中心・半径と、反時計回りの開始角から終了角まで）
    /// </summary>
    public class ArcObject
    {
        #region フィールド

        private int m_Id = -1;                              // ID
        private string m_Name = string.Empty;               // 名称
        private PointF m_Center = new PointF(0, 0);         // 中心
        private float m_Radius = 1;                         // 半径
        private float m_StartAngle = 0;                     // 開始角（度）
        private float m_EndAngle = 0;                       // 終了角（度）
        private PointF m_Start;                             // 始点
        private PointF m_End;                               // 終点
        private Color m_Color = Color.Black;                // 色
        private float m_Width = 1;                          // 線幅
        private float m_RealWidth = 0;                      // 実線幅
        private DashStyle m_Style = DashStyle.Solid;        // 線種
        private string m_Layer = string.Empty;              // レイヤー
        private string m_Tag = string.Empty;                // タグ
        private bool m_Locked = false;                      // ロック
        private bool m_Visible = true;                      // 表示
        private bool m_Enabled = true;                      // 有効
        private HashtableEx m_Info = new HashtableEx();     // 付加情報

        #endregion

        #region コンストラクタ

        public ArcObject(PointF center, float radius, float startAngle, float endAngle)
        {
            // Center and radius are stored first because GetPoint reads them when the end points
            // are worked out below.
            m_Center = center;
            m_Radius = radius;
            m_StartAngle = startAngle;
            m_EndAngle = endAngle;
            // 始点と終点は角度から求める
            m_Start = GetPoint(startAngle);
            m_End = GetPoint(endAngle);
        }

        /// <summary>
        /// Name, color, width, line style and layer are set after the basic constructor has already
        /// fixed the end points.
        /// </summary>
        public ArcObject(PointF center, float radius, float startAngle, float endAngle,
            string name, Color color, float width, DashStyle style, string layer)
            : this(center, radius, startAngle, endAngle)
        {
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// These are plain accessors: setting Center, Radius or either angle does not move Start or
        /// End.
        /// </summary>
        public int Id { get => m_Id; set => m_Id = value; }
        public string Name { get => m_Name; set => m_Name = value; }
        public PointF Center { get => m_Center; set => m_Center = value; }
        public float Radius { get => m_Radius; set => m_Radius = value; }
        public float StartAngle { get => m_StartAngle; set => m_StartAngle = value; }
        public float EndAngle { get => m_EndAngle; set => m_EndAngle = value; }
        public PointF Start { get => m_Start; set => m_Start = value; }
        public PointF End { get => m_End; set => m_End = value; }
        /// <summary>
        /// These are shortcuts to the stored start and end coordinates, read when arcs are written
        /// to a table.
        /// </summary>
        public float Sx => m_Start.X;
        public float Sy => m_Start.Y;
        public float Ex => m_End.X;
        public float Ey => m_End.Y;
        public Color Color { get => m_Color; set => m_Color = value; }
        public float Width { get => m_Width; set => m_Width = value; }
        public float RealWidth { get => m_RealWidth; set => m_RealWidth = value; }
        public DashStyle Style { get => m_Style; set => m_Style = value; }
        public string Layer { get => m_Layer; set => m_Layer = value; }
        public string Tag { get => m_Tag; set => m_Tag = value; }
        public bool Locked { get => m_Locked; set => m_Locked = value; }
        public bool Visible { get => m_Visible; set => m_Visible = value; }
        public bool Enabled { get => m_Enabled; set => m_Enabled = value; }
        public HashtableEx Info { get => m_Info; set => m_Info = value; }

        /// <summary>
        /// 円弧を含む円の外接矩形。位置は左上（X最小、Y最大）の点。
        /// </summary>
        public RectangleF Rectangle =>
            new RectangleF(new PointF(m_Center.X - m_Radius, m_Center.Y + m_Radius), new SizeF(2f * m_Radius, 2f * m_Radius));

        #endregion

        #region メソッド

        public ArcObject Clone()
        {
            // The constructor recomputes the end points from the angles, and the lines after it
            // put back the stored Start and End, so a clone keeps points that were set directly.
            ArcObject o = new ArcObject(m_Center, m_Radius, m_StartAngle, m_EndAngle, m_Name, m_Color, m_Width, m_Style, m_Layer);
            o.Id = m_Id;
            o.Start = m_Start;
            o.End = m_End;
            o.RealWidth = m_RealWidth;
            o.Tag = m_Tag;
            o.Locked = m_Locked;
            o.Visible = m_Visible;
            o.Enabled = m_Enabled;
            o.Info = m_Info.Clone();
            return o;
        }

        // 中心から指定角度の方向にある円周上の点
        private PointF GetPoint(float angle)
        {
            // Angles are in degrees, measured from the positive X axis toward positive Y. For
            // center (10, 20), radius 5 and 90 degrees, rad is about 1.5708 and the point is about
            // (10, 25).
            double rad = angle * Math.PI / 180.0;
            return new PointF((float)(m_Center.X + m_Radius * Math.Cos(rad)), (float)(m_Center.Y + m_Radius * Math.Sin(rad)));
        }

        #endregion
    }
}
