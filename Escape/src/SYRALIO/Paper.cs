/*
 * Pairs a paper name with its size, and exposes Width and Height as read-only views of that size.
 */
using System.Drawing;

namespace SYRALIO
{
	public class Paper
	{
		private string m_Name	= string.Empty;	// 紙名
		private SizeF m_Size	= SizeF.Empty;	// 紙サイズ

		public Paper(string name, SizeF size)
		{
			m_Name	= name;
			m_Size	= size;
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public SizeF Size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}

		/// <summary>
		/// Width and Height read Size directly, so they change whenever Size is replaced.
		/// </summary>
		public float Width
		{
			get { return m_Size.Width; }
		}

		public float Height
		{
			get { return m_Size.Height; }
		}
	}
}
