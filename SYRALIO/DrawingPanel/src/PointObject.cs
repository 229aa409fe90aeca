/*
 * Holds a point's position together with how its symbol is drawn: rotation, placement relative to
 * the symbol, shape, size, line color, width, dash style and fill, plus layer, tag, lock and
 * visibility flags and an Info table. Clone copies every field in one step and then gives the copy
 * its own Info.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
    /// <summary>
    /// 点オブジェクト（位置と記号の形・大きさ）
    /// </summary>
    public class PointObject
    {
        #region フィールド

        private PointF m_Point = new PointF(0, 0);          // 位置
        private float m_Angle = 0;                          // 記号の回転角（度）
        /// <summary>
        /// Stays -1 until a caller assigns an ID; Clone keeps it.
        /// </summary>
        private int m_Id = -1;                              // ID
        private string m_Name = string.Empty;               // 名称
        private PointLocationEnum m_Location = PointLocationEnum.CenterCenter;  // 記号に対する位置
        private PointShapeEnum m_Shape = PointShapeEnum.Circle;  // 記号の形
        private SizeF m_Size = new SizeF(1, 1);             // 記号の大きさ
        private Color m_Color = Color.Black;                // 色
        private float m_Width = 1;                          // 線幅
        private DashStyle m_Style = DashStyle.Solid;        // 線種
        private bool m_IsFill = false;                      // 塗りつぶし
        private string m_Layer = string.Empty;              // レイヤー
        private string m_SubLayer = string.Empty;           // サブレイヤー
        private string m_Tag = string.Empty;                // タグ
        private bool m_Locked = false;                      // ロック
        private bool m_Visible = true;                      // 表示
        private bool m_Enabled = true;                      // 有効
        private HashtableEx m_Info = new HashtableEx();     // 付加情報

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Every other field keeps its default: angle 0, CenterCenter location, a circle of size 1
        /// by 1, a black solid line of width 1, and no fill.
        /// </summary>
        public PointObject(PointF point)
        {
            m_Point = point;
        }

        /// <summary>
        /// Id, SubLayer, Tag, Locked, Visible, Enabled and Info are not parameters and keep their
        /// defaults.
        /// </summary>
        public PointObject(PointF point, float angle, string name, PointLocationEnum location, PointShapeEnum shape,
            SizeF size, Color color, float width, DashStyle style, bool isFill, string layer)
        {
            m_Point = point;
            m_Angle = angle;
            m_Name = name;
            m_Location = location;
            m_Shape = shape;
            m_Size = size;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_IsFill = isFill;
            m_Layer = layer;
        }

        #endregion

        #region プロパティ

        public PointF Point { get => m_Point; set => m_Point = value; }
        /// <summary>
        /// X and Y are read-only; to move the point, assign Point as a whole.
        /// </summary>
        public float X => m_Point.X;
        public float Y => m_Point.Y;
        public float Angle { get => m_Angle; set => m_Angle = value; }
        public int Id { get => m_Id; set => m_Id = value; }
        public string Name { get => m_Name; set => m_Name = value; }
        public PointLocationEnum Location { get => m_Location; set => m_Location = value; }
        public PointShapeEnum Shape { get => m_Shape; set => m_Shape = value; }
        public SizeF Size { get => m_Size; set => m_Size = value; }
        public Color Color { get => m_Color; set => m_Color = value; }
        public float Width { get => m_Width; set => m_Width = value; }
        public DashStyle Style { get => m_Style; set => m_Style = value; }
        public bool IsFill { get => m_IsFill; set => m_IsFill = value; }
        public string Layer { get => m_Layer; set => m_Layer = value; }
        public string SubLayer { get => m_SubLayer; set => m_SubLayer = value; }
        public string Tag { get => m_Tag; set => m_Tag = value; }
        public bool Locked { get => m_Locked; set => m_Locked = value; }
        public bool Visible { get => m_Visible; set => m_Visible = value; }
        public bool Enabled { get => m_Enabled; set => m_Enabled = value; }
        public HashtableEx Info { get => m_Info; set => m_Info = value; }

        #endregion

        #region メソッド

        public PointObject Clone()
        {
            // MemberwiseClone copies all fields, including Id and the flags. Strings and the
            // PointF, SizeF and Color values need nothing more, but Info would still be the same
            // reference, so it is replaced on the next line.
            PointObject o = (PointObject)MemberwiseClone();
            o.Info = m_Info.Clone();
            return o;
        }

        #endregion
    }
}
