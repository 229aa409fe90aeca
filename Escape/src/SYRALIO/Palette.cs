/*
 * Holds the drawing style for one named object type: an RGB colour, a dash pattern, and two line
 * widths, one for drawing and one for the screen. The seven-argument constructor builds Color from
 * R, G and B.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	public class Palette
	{
		private string		m_Object	= string.Empty;	// 対象オブジェクト
		private Color		m_Color		= Color.Black;	// 色
		private byte		m_R			= 0;
		private byte		m_G			= 0;
		private byte		m_B			= 0;
		private DashStyle	m_Style		= DashStyle.Solid;	// 点線スタイル
		/// <summary>
		/// The width used when drawing, kept apart from DisplayWidth so that what is drawn and what
		/// is shown on screen can differ.
		/// </summary>
		private float		m_Width		= 0.1F;			// 描く線の太さ
		private float		m_DisplayWidth = 1F;		// 画面に表示する線の太さ

		public Palette()
		{
		}

		public Palette(string obj, byte r, byte g, byte b, DashStyle style, float width, float displayWidth)
		{
			m_Object = obj;
			m_R = r;
			m_G = g;
			m_B = b;
			m_Style = style;
			m_Width = width;
			m_DisplayWidth = displayWidth;
			// Color is derived only here; later changes to R, G or B through their properties do
			// not update it, and setting Color does not update them.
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

		public byte R
		{
			get { return m_R; }
			set { m_R = value; }
		}

		public byte G
		{
			get { return m_G; }
			set { m_G = value; }
		}

		public byte B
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
