/*
 * Holds one dimension: the two measured points, its label, the side of the measured line the
 * dimension line lies on and its distances from that line. It also holds line, font and end-mark
 * style, plus id, layer, tag, lock, visibility and extra info. Every property is a plain get/set
 * over its field with no checks, so any value, null included, is stored as given. DrawingPanel
 * builds instances in GetDimensionObject and reads Start, End, Layout, Offset and ExtLength to
 * hit-test and highlight them. Clone copies every field and gives the copy the result of
 * m_Info.Clone().
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
    /// <summary>
    /// 寸法線オブジェクト（測る2点、寸法文字列、寸法線の配置と離れ）
    /// </summary>
    public class DimensionObject
    {
        #region フィールド

        private PointF m_Start = new PointF(0, 0);          // 始点
        private PointF m_End = new PointF(0, 0);            // 終点
        private string m_Text = string.Empty;               // 寸法文字列
        private DimLayoutEnum m_Layout = DimLayoutEnum.Above;  // 寸法線の配置
        private DimTextLocationEnum m_TextLocation = DimTextLocationEnum.Above;  // 文字列の位置
        /// <summary>
        /// Distance from the measured line to where the extension lines begin; GetDimensionObject
        /// sets it so that Offset + ExtLength equals the distance to the picked location.
        /// </summary>
        private float m_Offset = 0;                         // 測る線から補助線の始まりまでの離れ
        /// <summary>
        /// Length of each extension line; DrawingPanel draws the dimension line at Offset +
        /// ExtLength from the measured line and hit-tests out to that distance.
        /// </summary>
        private float m_ExtLength = 0;                      // 補助線の長さ
        private Font m_Font = SystemFonts.DefaultFont;      // フォント
        private string m_Format = string.Empty;             // 数値の書式
        private Color m_Color = Color.Black;                // 色
        private float m_Width = 1;                          // 線幅
        private DashStyle m_Style = DashStyle.Solid;        // 線種
        private LineEndShapeEnum m_StartShape = LineEndShapeEnum.Arrow;  // 始端の形状
        private LineEndShapeEnum m_EndShape = LineEndShapeEnum.Arrow;    // 終端の形状
        private SizeF m_StartSize = new SizeF(150, 150);    // 始端の大きさ
        private SizeF m_EndSize = new SizeF(150, 150);      // 終端の大きさ
        private int m_Id = -1;                              // ID
        private string m_Name = string.Empty;               // 名称
        private string m_Layer = string.Empty;              // レイヤー
        private string m_Tag = string.Empty;                // タグ
        private bool m_Locked = false;                      // ロック
        private bool m_Visible = true;                      // 表示
        private bool m_Enabled = true;                      // 有効
        private HashtableEx m_Info = new HashtableEx();     // 付加情報

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Only geometry, text and spacing are set; style, id and flags keep the field defaults,
        /// such as a solid black line of width 1, arrows at both ends and the system default font.
        /// </summary>
        public DimensionObject(PointF start, PointF end, string text, DimLayoutEnum layout, DimTextLocationEnum textLocation,
            float offset, float extLength)
        {
            m_Start = start;
            m_End = end;
            m_Text = text;
            m_Layout = layout;
            m_TextLocation = textLocation;
            m_Offset = offset;
            m_ExtLength = extLength;
        }

        /// <summary>
        /// Runs the main constructor first, then sets the layer.
        /// </summary>
        public DimensionObject(PointF start, PointF end, string text, DimLayoutEnum layout, DimTextLocationEnum textLocation,
            float offset, float extLength, string layer)
            : this(start, end, text, layout, textLocation, offset, extLength)
        {
            m_Layer = layer;
        }

        #endregion

        #region プロパティ

        public PointF Start { get => m_Start; set => m_Start = value; }
        public PointF End { get => m_End; set => m_End = value; }
        public string Text { get => m_Text; set => m_Text = value; }
        public DimLayoutEnum Layout { get => m_Layout; set => m_Layout = value; }
        public DimTextLocationEnum TextLocation { get => m_TextLocation; set => m_TextLocation = value; }
        public float Offset { get => m_Offset; set => m_Offset = value; }
        public float ExtLength { get => m_ExtLength; set => m_ExtLength = value; }
        public Font Font { get => m_Font; set => m_Font = value; }
        public string Format { get => m_Format; set => m_Format = value; }
        public Color Color { get => m_Color; set => m_Color = value; }
        public float Width { get => m_Width; set => m_Width = value; }
        public DashStyle Style { get => m_Style; set => m_Style = value; }
        public LineEndShapeEnum StartShape { get => m_StartShape; set => m_StartShape = value; }
        public LineEndShapeEnum EndShape { get => m_EndShape; set => m_EndShape = value; }
        public SizeF StartSize { get => m_StartSize; set => m_StartSize = value; }
        public SizeF EndSize { get => m_EndSize; set => m_EndSize = value; }
        public int Id { get => m_Id; set => m_Id = value; }
        public string Name { get => m_Name; set => m_Name = value; }
        public string Layer { get => m_Layer; set => m_Layer = value; }
        public string Tag { get => m_Tag; set => m_Tag = value; }
        public bool Locked { get => m_Locked; set => m_Locked = value; }
        public bool Visible { get => m_Visible; set => m_Visible = value; }
        public bool Enabled { get => m_Enabled; set => m_Enabled = value; }
        public HashtableEx Info { get => m_Info; set => m_Info = value; }

        #endregion

        #region メソッド

        public DimensionObject Clone()
        {
            // MemberwiseClone copies value fields and copies references such as Font, so the copy
            // shares those objects with the original. Only Info is replaced, by the object
            // m_Info.Clone() returns. If Info was set to null, the m_Info.Clone() call throws.
            DimensionObject o = (DimensionObject)MemberwiseClone();
            o.Info = m_Info.Clone();
            return o;
        }

        #endregion
    }
}
