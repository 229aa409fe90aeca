/*
 * Holds one piece of text for the drawing panel: the text, its top-left anchor, its rotation angle
 * in degrees, font and colour, plus an Id, layer, tag, lock, visibility and enabled flags and an
 * extra-info table. The two constructors differ only in how much is set up front. Clone copies
 * everything and replaces Info with its own clone, while the Font object stays shared.
 */
using System;
using System.Drawing;

namespace SYRALIO
{
    /// <summary>
    /// 文字列オブジェクト（左上の点を基準に角度をつけて描く）
    /// </summary>
    public class StringObject
    {
        #region フィールド

        private string m_Text = string.Empty;               // 文字列
        private PointF m_LeftTop = new PointF(0, 0);        // 左上の点
        private float m_Angle = 0;                          // 角度（度）
        private Font m_Font;                                // フォント
        /// <summary>
        /// Starts as SizeF.Empty, and nothing in this class measures the text, so it holds only
        /// what a caller assigns through TextSize.
        /// </summary>
        private SizeF m_TextSize = SizeF.Empty;             // 文字列の大きさ
        private Color m_Color = Color.Black;                // 色
        /// <summary>
        /// Stays -1 until a caller assigns an Id.
        /// </summary>
        private int m_Id = -1;                              // ID
        private string m_Layer = string.Empty;              // レイヤー
        private string m_Tag = string.Empty;                // タグ
        private bool m_Locked = false;                      // ロック
        private bool m_Visible = true;                      // 表示
        private bool m_Enabled = true;                      // 有効
        private HashtableEx m_Info = new HashtableEx();     // 付加情報

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 位置を決めずに作る（描画モードでクリックした位置に置く）
        /// </summary>
        public StringObject(string text, Font font, float angle)
        {
            // LeftTop stays at (0,0), Color stays black and Layer stays empty until the caller
            // sets them through the properties.
            m_Text = text;
            m_Font = font;
            m_Angle = angle;
        }

        public StringObject(string text, PointF leftTop, float angle, Font font, Color color, string layer)
        {
            m_Text = text;
            m_LeftTop = leftTop;
            m_Angle = angle;
            m_Font = font;
            m_Color = color;
            m_Layer = layer;
        }

        #endregion

        #region プロパティ

        public string Text { get => m_Text; set => m_Text = value; }
        public PointF LeftTop { get => m_LeftTop; set => m_LeftTop = value; }
        public float Angle { get => m_Angle; set => m_Angle = value; }
        public Font Font { get => m_Font; set => m_Font = value; }
        public SizeF TextSize { get => m_TextSize; set => m_TextSize = value; }
        public Color Color { get => m_Color; set => m_Color = value; }
        public int Id { get => m_Id; set => m_Id = value; }
        public string Layer { get => m_Layer; set => m_Layer = value; }
        public string Tag { get => m_Tag; set => m_Tag = value; }
        public bool Locked { get => m_Locked; set => m_Locked = value; }
        public bool Visible { get => m_Visible; set => m_Visible = value; }
        public bool Enabled { get => m_Enabled; set => m_Enabled = value; }
        public HashtableEx Info { get => m_Info; set => m_Info = value; }

        #endregion

        #region メソッド

        public StringObject Clone()
        {
            // MemberwiseClone copies field values, so the copy refers to the same Font object and,
            // until the next line, the same Info table.
            StringObject o = (StringObject)MemberwiseClone();
            // Gives the copy the result of HashtableEx.Clone instead of the original's Info
            // reference.
            o.Info = m_Info.Clone();
            return o;
        }

        #endregion
    }
}
