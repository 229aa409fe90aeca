/*
 * Holds plain values for an opening: a name, a tag, a start position, a length and a thickness, a
 * cross-line flag, and outline and fill colours. Every property is a direct get and set, with no
 * events, validation or highlight handling.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

namespace SYRALIO
{
    public class OpenObject
    {
        /// <summary>
        /// Public and writable, so ClassName returns whatever was last assigned here.
        /// </summary>
        public string m_ClassName = "OpenObject";

        private string m_Name = string.Empty; //名稱
        private string m_Tag = string.Empty; //標籤
        private float m_Start = 0;//起始長度(像標記)
        private float m_Length = 0;//長度 (像標記)
        private float m_Thickness = 0;//高度 (像標記)
        private bool m_ShowCrossLine = false;//是否畫交叉線
        /// <summary>
        /// Fill is off by default. FillColor defaults to White, while the outline Color defaults to
        /// Black.
        /// </summary>
        private bool m_IsFill = false;
        private Color m_Color = Color.Black;//外觀
        private Color m_FillColor = Color.White;//填滿顏色

        public OpenObject()
        {
        }

        /// <summary>
        /// Neither constructor checks the numbers, so zero or negative length and thickness are
        /// stored as given.
        /// </summary>
        public OpenObject(string name, float start, float length, float thickness)
        {
            m_Name = name;
            m_Start = start;
            m_Length = length;
            m_Thickness = thickness;
        }

        /// <summary>
        /// Leaves Name and Tag empty.
        /// </summary>
        public OpenObject(float start, float length, float thickness)
        {
            m_Start = start;
            m_Length = length;
            m_Thickness = thickness;
        }

        /// <summary>
        /// 物件類別名稱
        /// </summary>
        public string ClassName
        {
            get { return m_ClassName; }
        }

        /// <summary>
        /// 起始長度
        /// </summary>
        public float Start
        {
            get { return m_Start; }
            // Setters store values directly and raise no change events, unlike the setters in
            // CircleObject and PolylineObject.
            set { m_Start = value; }
        }

        /// <summary>
        /// 長度
        /// </summary>
        public float Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }

        /// <summary>
        /// 高度
        /// </summary>
        public float Thickness
        {
            get { return m_Thickness; }
            set { m_Thickness = value; }
        }

        /// <summary>
        /// 顏色
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// 名稱
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// 標籤
        /// </summary>
        public string Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        /// <summary>
        /// 是否畫交叉線
        /// </summary>
        public bool ShowCrossLine
        {
            get { return m_ShowCrossLine; }
            set { m_ShowCrossLine = value; }
        }

        /// <summary>
        /// 是否填滿
        /// </summary>
        public bool IsFill
        {
            get { return m_IsFill; }
            set { m_IsFill = value; }
        }

        public Color FillColor
        {
            get { return m_FillColor; }
            set { m_FillColor = value; }
        }
    }
}
