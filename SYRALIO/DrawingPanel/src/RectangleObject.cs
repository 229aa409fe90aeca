/*
 * Models an axis-aligned rectangle stored as its top-left point and its size in Y-up coordinates,
 * so Bottom is Top minus Height, and derives edges, corners and centre from those two fields on
 * each access. Points exposes the four corners counterclockwise and accepts any point set by
 * taking its bounding box. ToPolygonObject hands those corners and the shared style attributes to
 * a PolygonObject, so polygon geometry can be applied. Clone and ToPolygonObject both take Info
 * through its Clone.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace SYRALIO
{
    /// <summary>
    /// 矩形オブジェクト（左上の点と大きさで定義する）。座標はY軸が上向きで、
    /// 左上の点のYが上端、上端から高さを引いたYが下端になる。
    /// </summary>
    public class RectangleObject
    {
        #region フィールド

        /// <summary>
        /// Together with m_Size, this is the only geometry stored. Every bound, side and corner
        /// below is computed from the two.
        /// </summary>
        private PointF m_LeftTop = new PointF(0, 0);        // 左上の点
        private SizeF m_Size = SizeF.Empty;                 // 大きさ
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
        private bool m_ShowCrossLine = false;               // 対角線（×）を表示する
        private bool m_ShowUpwardLine = false;              // 左下から右上への対角線を表示する
        private bool m_ShowDownwardLine = false;            // 左上から右下への対角線を表示する
        private Color m_CrossColor = Color.Black;           // 対角線の色
        private float m_CrossWidth = 1;                     // 対角線の線幅
        private DashStyle m_CrossStyle = DashStyle.Solid;   // 対角線の線種
        private bool m_ShowTestudinal = false;              // 寄棟の線を表示する
        private Color m_TestudinalColor = Color.Black;      // 寄棟の線の色
        private float m_TestudinalWidth = 1;                // 寄棟の線の線幅
        private DashStyle m_TestudinalStyle = DashStyle.Solid;  // 寄棟の線の線種

        #endregion

        #region コンストラクタ

        public RectangleObject(PointF leftTop, SizeF size)
        {
            m_LeftTop = leftTop;
            m_Size = size;
        }

        public RectangleObject(PointF leftTop, SizeF size, string name, Color color, float width, DashStyle style, string layer)
        {
            m_LeftTop = leftTop;
            m_Size = size;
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
        public PointF LeftTop { get => m_LeftTop; set => m_LeftTop = value; }
        public SizeF Size { get => m_Size; set => m_Size = value; }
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
        public bool ShowUpwardLine { get => m_ShowUpwardLine; set => m_ShowUpwardLine = value; }
        public bool ShowDownwardLine { get => m_ShowDownwardLine; set => m_ShowDownwardLine = value; }
        public Color CrossColor { get => m_CrossColor; set => m_CrossColor = value; }
        public float CrossWidth { get => m_CrossWidth; set => m_CrossWidth = value; }
        public DashStyle CrossStyle { get => m_CrossStyle; set => m_CrossStyle = value; }
        public bool ShowTestudinal { get => m_ShowTestudinal; set => m_ShowTestudinal = value; }
        public Color TestudinalColor { get => m_TestudinalColor; set => m_TestudinalColor = value; }
        public float TestudinalWidth { get => m_TestudinalWidth; set => m_TestudinalWidth = value; }
        public DashStyle TestudinalStyle { get => m_TestudinalStyle; set => m_TestudinalStyle = value; }

        public float Left => m_LeftTop.X;
        public float Top => m_LeftTop.Y;
        /// <summary>
        /// Example: LeftTop (2,10) and size (4,6) give Right 6, Bottom 4, Cx 4 and Cy 7.
        /// </summary>
        public float Right => m_LeftTop.X + m_Size.Width;
        public float Bottom => m_LeftTop.Y - m_Size.Height;
        public float Cx => m_LeftTop.X + m_Size.Width / 2f;
        public float Cy => m_LeftTop.Y - m_Size.Height / 2f;
        public PointF RightTop => new PointF(Right, Top);
        public PointF LeftBottom => new PointF(Left, Bottom);
        public PointF RightBottom => new PointF(Right, Bottom);

        /// <summary>
        /// 横長か（幅が高さ以上）
        /// </summary>
        public bool IsLandscape => m_Size.Width >= m_Size.Height;

        /// <summary>
        /// 位置を左上の点とする矩形
        /// </summary>
        public RectangleF Rectangle => new RectangleF(m_LeftTop, m_Size);

        // 各辺
        public LineObject LeftSide => new LineObject(LeftBottom, m_LeftTop);
        /// <summary>
        /// Each side runs toward increasing X or Y: the left and right sides run upward, and the
        /// top and bottom sides run rightward. They do not go around the rectangle, so their
        /// directions do not follow the winding of Points.
        /// </summary>
        public LineObject RightSide => new LineObject(RightBottom, RightTop);
        public LineObject TopSide => new LineObject(m_LeftTop, RightTop);
        public LineObject BottomSide => new LineObject(LeftBottom, RightBottom);

        /// <summary>
        /// 4つの頂点（左下から反時計回り）。設定するとその外接矩形になる。
        /// </summary>
        public PointF[] Points
        {
            // The order LeftBottom, RightBottom, RightTop, LeftTop is counterclockwise with Y up
            // for non-negative sizes, so PolygonObject sees a positive signed area. Each get
            // returns a new array.
            get => new PointF[] { LeftBottom, RightBottom, RightTop, m_LeftTop };
            set
            {
                // The setter stores the bounding box of any number of points, so an irregular
                // shape is squared off, and an empty array makes Min throw
                // InvalidOperationException. Example: (1,1), (4,2) and (3,5) give LeftTop (1,5)
                // and size (3,4).
                float left = value.Min(p => p.X);
                float top = value.Max(p => p.Y);
                m_LeftTop = new PointF(left, top);
                m_Size = new SizeF(value.Max(p => p.X) - left, top - value.Min(p => p.Y));
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 同じ形の多角形（属性も引き継ぐ）
        /// </summary>
        public PolygonObject ToPolygonObject()
        {
            // Points builds a new array here, so the polygon owns its vertices. Only attributes
            // that PolygonObject has are passed on, so ShowUpwardLine, ShowDownwardLine and the
            // Testudinal settings stay behind. Id, Locked, Visible and Enabled keep the polygon's
            // defaults.
            PolygonObject o = new PolygonObject(Points, m_Name, m_Color, m_Width, m_Style, m_Layer);
            o.Tag = m_Tag;
            o.IsFill = m_IsFill;
            o.FillColor = m_FillColor;
            o.IsHatching = m_IsHatching;
            o.HatchingStyle = m_HatchingStyle;
            o.HatchingForeColor = m_HatchingForeColor;
            o.HatchingBackColor = m_HatchingBackColor;
            o.ShowCrossLine = m_ShowCrossLine;
            o.CrossColor = m_CrossColor;
            o.CrossWidth = m_CrossWidth;
            o.CrossStyle = m_CrossStyle;
            o.Info = m_Info.Clone();
            return o;
        }

        public RectangleObject Clone()
        {
            // MemberwiseClone copies every field. The points, sizes and colors are structs and the
            // strings are immutable, so Info is the one reference-type field that is replaced,
            // through HashtableEx.Clone.
            RectangleObject o = (RectangleObject)MemberwiseClone();
            o.Info = m_Info.Clone();
            return o;
        }

        #endregion
    }
}
