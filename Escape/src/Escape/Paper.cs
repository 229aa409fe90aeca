/*
 * Describes one paper sheet by a name and a floating-point size, with Width and Height read
 * straight from that size.
 */
using System.Drawing;

namespace Escape
{
    /// <summary>
    /// 用紙情報クラス
    /// </summary>
    public class Paper
    {
        private string m_Name = string.Empty;
        private SizeF m_Size = SizeF.Empty;
        public Paper(string name, SizeF size)
        {
            m_Name = name;
            m_Size = size;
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
        /// Width and Height are read-only views of Size, so assigning Size changes them too; a
        /// sheet stored with size 210 by 297 reports Width 210 and Height 297.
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
