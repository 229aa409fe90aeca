/*
 * Holds the drawing attributes for one target object: its color as separate red, green and blue
 * bytes plus a Color, a dash style and two line widths. The full constructor builds Color from the
 * three bytes. After that, the bytes and Color are separate fields that each setter changes on its
 * own.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Escape
{
    /// <summary>
    /// パレットデータクラス
    /// </summary>
    public class Palette
    {
        private string m_Object = string.Empty;                 // 対象オブジェクト　[レイヤー４桁]-[カラーコード(RGB)6桁]　　例）Padコンポジット:  L0010-DCDCDC
        private System.Drawing.Color m_Color = System.Drawing.Color.Black;	// 描画カラー
        private Byte m_R = 0;					// 赤色
        private Byte m_G = 0;					// 緑色
        private Byte m_B = 0;					// 青色
        private DashStyle m_Style = DashStyle.Solid;			// 線表示形状
        private float m_Width = 0.1f;				    // 線表示幅（決定した描画幅で描画される）
        private float m_DisplayWidth = 1;			// 線表示幅（表示幅が変わる場合に使用する）

        /// <summary>
        /// Leaves every field at its initializer, so Color stays Black and R, G and B stay 0, which
        /// agree with each other.
        /// </summary>
        public Palette()
        {
        }
        public Palette(string obj, Byte r, Byte g, Byte b, DashStyle style, float width, float displayWidth)
        {
            // コンストラクタ
            m_Object = obj;
            m_R = r;
            m_G = g;
            m_B = b;
            m_Style = style;
            m_Width = width;
            m_DisplayWidth = displayWidth;

            // FromArgb with three arguments gives a fully opaque color (alpha 255); for example
            // r=220, g=220, b=220 yields an opaque gray.
            m_Color = Color.FromArgb(m_R, m_G, m_B);
        }
        public string Object
        {
            get { return m_Object; }
            set { m_Object = value; }
        }
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
        /// <summary>
        /// Setting R, G or B does not recompute Color, and setting Color does not update the bytes,
        /// so callers must keep them in step themselves.
        /// </summary>
        public Byte R
        {
            get { return m_R; }
            set { m_R = value; }
        }
        public Byte G
        {
            get { return m_G; }
            set { m_G = value; }
        }
        public Byte B
        {
            get { return m_B; }
            set { m_B = value; }
        }
        public DashStyle Style
        {
            get { return m_Style; }
            set { m_Style = value; }
        }
        public float Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        public float DisplayWidth
        {
            get { return m_DisplayWidth; }
            set { m_DisplayWidth = value; }
        }
    }
}
