/*
 * Holds the page settings of one layout tab: the tab page it belongs to, its key name and title,
 * paper size, four margins and drawing scale. It also holds the paper's device-coordinate corner
 * and centre, its ratio to real size, and the drawing panels placed on it. The fields are plain
 * storage behind properties, with a few read-only views that format or index them. Nothing here
 * recomputes Ratio, LeftTop or Center, so whoever sets them keeps them consistent.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Escape
{
    //*****************************************************************************
    // レイアウトクラス
    //*****************************************************************************
    public class Layout
    {
        private TabPage m_TabPage = null;                 // TaBPage
        private string m_Name = string.Empty;             // TabPageの名称（キー）
        private string m_Title = string.Empty;            // TabPageのタイトル
        private string m_Paper = "A3";                    // 用紙サイズ
        /// <summary>
        /// Margins are stored in the order left, top, right, bottom, as read by the four margin
        /// properties below.
        /// </summary>
        private float[] m_Margin = new float[4];          // 余白
        private float m_Scale = 100f;                      // 縮尺
        private Point m_LeftTop = Point.Empty;            // 用紙の左上位置（デバイス座標系）
        private Point m_Center = Point.Empty;             // 用紙の中心位置（デバイス座標系）
        private double m_Ratio = 1d;                      // 用紙の原寸に対する倍率
        private List<SYRALIO.DrawingPanel> m_Panels = new List<SYRALIO.DrawingPanel>();  // 対応するDrawingPanel

        // コンストラクタ
        public Layout() { }
        public Layout(TabPage tabPage, string title, string paper, float scale)
        {
            m_TabPage = tabPage;
            m_Title = title;
            // The key is copied from the tab page's Name, so tabPage must not be null. Name has no
            // setter, so this copy is the only way the key is set, and the parameterless
            // constructor leaves it empty.
            m_Name = m_TabPage.Name;
            m_Paper = paper;
            m_Scale = scale;
        }
        public Layout(TabPage tabPage, string title, string paper, float[] margin, float scale)
        {
            m_TabPage = tabPage;
            m_Title = title;
            m_Name = m_TabPage.Name;
            m_Paper = paper;
            // The caller's array is stored by reference, so later changes to it also change this
            // layout's margins.
            m_Margin = margin;
            m_Scale = scale;
        }
        // プロパティ
        public TabPage TabPage
        {
            get { return m_TabPage; }
            set { m_TabPage = value; }
        }
        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }
        public string Name
        {
            get { return m_Name; }
        }
        public string Paper
        {
            get { return m_Paper; }
            set { m_Paper = value; }
        }
        public float[] Margin
        {
            get { return m_Margin; }
            set { m_Margin = value; }
        }
        public float LeftMargin
        {
            // Reads index 0 directly. If Margin was set to an array shorter than four, this and
            // the other margin getters throw IndexOutOfRangeException.
            get { return m_Margin[0]; }
        }
        public float TopMargin
        {
            get { return m_Margin[1]; }
        }
        public float RightMargin
        {
            get { return m_Margin[2]; }
        }
        public float BottomMargin
        {
            get { return m_Margin[3]; }
        }
        public string MarginString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Joins the margins with commas using each float's current-culture text, e.g. {10,
                // 10, 5, 5} gives "10,10,5,5". An empty array gives an empty string.
                for (int i = 0; i < m_Margin.Length; i++)
                {
                    sb.Append(m_Margin[i].ToString());
                    if (i < m_Margin.Length - 1) sb.Append(",");
                }
                return sb.ToString();
            }
        }
        public float Scale
        {
            get { return m_Scale; }
            set { m_Scale = value; }
        }
        public string ScaleString
        {
            // A scale of 100 gives "1/100".
            get { return "1/" + m_Scale.ToString(); }
        }
        public Point LeftTop
        {
            get { return m_LeftTop; }
            set { m_LeftTop = value; }
        }
        public Point Center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }
        public double Ratio
        {
            get { return m_Ratio; }
            set { m_Ratio = value; }
        }
        public List<SYRALIO.DrawingPanel> Panels
        {
            get { return m_Panels; }
            set { m_Panels = value; }
        }
    }
}
