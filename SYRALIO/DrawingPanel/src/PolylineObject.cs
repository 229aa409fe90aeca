/*
 * Represents a polyline as an array of PointF vertices, plus line, fill, end-shape and highlight
 * styling and a HashtableEx of extra data. Most setters raise BeforeDataChange, store the value,
 * switch highlight off, then raise DataChanged, and edits inside Info are forwarded the same way.
 * Lines cuts the vertices into LineObject segments, which Contains and LineList build on. Start,
 * End and ToLineObject look only at the first and last vertex. Move, Rotate and Invert rewrite the
 * vertex array in place without events, and Clone copies that array, so Copy can move its result
 * without touching the original.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Text;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Printing;
using Timer = System.Windows.Forms.Timer;
using System.Drawing.Design;
using System.Collections.Concurrent;

namespace SYRALIO
{
    public class PolylineObject
    {
        /// <summary>
        /// Null after the parameterless constructor, in which case any member that reads its Length
        /// throws. Constructors that take an array keep the caller's reference, so in-place edits
        /// by Move, Rotate or Invert also show through the caller's array.
        /// </summary>
        private PointF[] m_Points;

        public string m_ClassName = "PolylineObject";

        /// <summary>
        /// Stays -1 until the Id setter is used; Clone and CopyData do not carry it over.
        /// </summary>
        private int m_Id  = -1;//ID,default 無次排序
        private string m_Name = string.Empty;//名稱
        private Color m_Color = Color.Blue;//顏色
        private float m_Width = 2;//外緣線寬
        /// <summary>
        /// Kept apart from m_Width; HighLight saves and restores only m_Width.
        /// </summary>
        private float m_RealWidth = 0;//實際線寬(不隨螢幕縮放而改變的值)
        private DashStyle m_Style = DashStyle.Solid;//線樣式
        private string m_Layer = string.Empty;//定義該元件所屬的層別名稱
        private string m_Tag = string.Empty;//自訂之附加資料
        private bool m_Locked = false;//是否鎖定
        
        //代表可以擴充的一般性參數，可由 UI 編輯，以 TLV 方式存放參數
        private HashtableEx m_Info = new HashtableEx();//自訂之附加資訊
        /// <summary>
        /// Thickness, fill and the end-shape fields below are stored and copied by Clone and
        /// CopyData; nothing else in this class reads them.
        /// </summary>
        private float m_Thickness = 0;//高度 #ADD
        private bool m_IsFill = false;//是否填滿  #ADD
        private Color m_FillColor = Color.Blue;//填滿顏色 #ADD

        private LineEndShapeEnum m_StartShape = LineEndShapeEnum.Nothing;//開始端形狀 #ADD
        private LineEndShapeEnum m_EndShape = LineEndShapeEnum.Nothing;//結束端形狀 #ADD
        //開始端大小 #ADD
        private SizeF m_StartSize = new SizeF(150, 150);
        //結束端大小 #ADD
        private SizeF m_EndSize = new SizeF(150, 150);
        private Color m_StartColor = Color.Blue;//開始端顏色 #ADD
        private Color m_EndColor = Color.Blue;//結束端顏色 #ADD
        private bool m_StartFill = true;//開始端是否填滿 #ADD
        private bool m_EndFill = true;//結束端是否填滿 #ADD
        /// <summary>
        /// Pen widths for the end shapes. HighLight leaves them alone and changes only the main
        /// width.
        /// </summary>
        private float m_StartWidth = 1;//開始端Pen的宽度 #20170906-ADD
        private float m_EndWidth = 1;//結束端Pen的宽度 #20170906-ADD        
        private bool m_HighLight = false;//Highlight on / off
        private Color m_HighLightColor = Color.Yellow;//Highlight 填滿顏色
        /// <summary>
        /// m_OriginalColor and m_OriginalWidth receive the look saved when highlight goes on. Their
        /// defaults, Black and 1, differ from the polyline defaults of Blue and 2, so turning
        /// highlight off without ever turning it on sets Black and 1.
        /// </summary>
        private Color m_OriginalColor = Color.Black;
        private float m_HighLightWidth = 4;
        private float m_OriginalWidth = 1;
        private bool m_Visible = true;//是否顯示
        private bool m_Enabled = true;//是否啟用

        //-------------------------------------------------------------------------
        public PolylineObject()
        {
            // Subscribes to the Info created at field initialisation. Every constructor repeats
            // this because none calls another.
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        //-------------------------------------------------------------------------
        public PolylineObject(PointF[] points, string name, Color color, float width,
          System.Drawing.Drawing2D.DashStyle style, string layer, bool visible, bool enabled)
        {
            // Stores the array reference as given, not a copy, and does not check it for null or
            // length.
            m_Points = points;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Layer = layer;
            m_Visible = visible;
            m_Enabled = enabled;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        //-------------------------------------------------------------------------
        public PolylineObject(PointF[] points, string name, Color color, float width,
          System.Drawing.Drawing2D.DashStyle style, string layer)
        {
            m_Points = points;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Layer = layer;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        //-------------------------------------------------------------------------
        public PolylineObject(PointF[] points, string name, Color color, float width,
          System.Drawing.Drawing2D.DashStyle style)
        {
            m_Points = points;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        //-------------------------------------------------------------------------
        public PolylineObject(PointF[] points, string name, string layer)
        {
            m_Points = points;
            m_Name = name;
            m_Layer = layer;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        //-------------------------------------------------------------------------
        public PolylineObject(PointF[] points, string name)
        {
            m_Points = points;
            m_Name = name;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        //-------------------------------------------------------------------------
        public PolylineObject(PointF[] points)
        {
            // Keeps every other field at its default: Blue, width 2, Solid, and empty name and
            // layer.
            m_Points = points;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        //-------------------------------------------------------------------------
        public PolylineObject(PointF p0, PointF p1)
        {
            // Builds its own two-element array, so it never shares storage with a caller.
            m_Points = new PointF[2];
            m_Points[0] = p0;
            m_Points[1] = p1;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        //-------------------------------------------------------------------------

        /*********************************************************************
        Description   : Private----void m_Info_DataChanged().
        Arguments     : System.Object sender
                          System.EventArgs e
        Return Values : None.
        Warnings      : None.
        *********************************************************************/
        void m_Info_DataChanged(object sender, EventArgs e)
        {
            // Runs when Info reports a change: it clears highlight, then re-raises DataChanged
            // with this polyline as sender. BeforeDataChange is not raised for Info edits.
            if (m_HighLight) HighLight = false;

            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        /*********************************************************************
        Description   : PolylineObject(LineObject).
        Arguments     :LineObject line
        Return Values : None.
        Warnings      : None.
        *********************************************************************/
        public PolylineObject(LineObject line)
        {
            // Takes line.Start and line.End as the two vertices. Nothing else from the line, such
            // as its layer, is copied.
            m_Points = new PointF[2];
            m_Points[0] = line.Start;
            m_Points[1] = line.End;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        /// <summary>
        /// 設定物件改變前的處理事件
        /// </summary>
        public event EventHandler BeforeDataChange;

        /// <summary>
        /// 設定物件改變後的處理事件
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// 物件類別名稱
        /// </summary>
        public string ClassName
        {
            get { return m_ClassName; }
        }

        /// <summary>
        /// ID值
        /// </summary>
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// 定義多邊線頂點坐標的列表
        /// </summary>
        public PointF[] Points
        {
            // Returns the live array, so changing elements through it skips both events and
            // highlight clearing. Only assigning a whole new array goes through the setter.
            get { return m_Points; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Points = value;

                // Switching highlight off restores the saved colour and width before DataChanged,
                // so listeners see the normal look.
                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 多邊線的起始點
        /// </summary>
        public PointF Start
        {
            // Needs at least two vertices; with zero or one, a NaN point comes back instead of the
            // only vertex. A null array throws.
            get
            {
                //避免溢位
                if (m_Points.Length > 1)
                    return m_Points[0];
                else
                    return new PointF(float.NaN, float.NaN);
            }
        }

        /// <summary>
        /// 多邊線的結束點
        /// </summary>
        public PointF End
        {
            // Same rule as Start but returns the last vertex, so for two points it returns
            // m_Points[1].
            get
            {
                //避免溢位
                if (m_Points.Length > 1)
                    return m_Points[m_Points.Length - 1];
                else
                    return new PointF(float.NaN, float.NaN);
            }
        }

        /// <summary>
        /// 多邊線的起始點X 坐標
        /// </summary>
        public float Sx
        {
            // Carries Start's NaN through when there are fewer than two vertices.
            get { return Start.X; }
        }

        /// <summary>
        /// 多邊線的起始點Y 坐標
        /// </summary>
        public float Sy
        {
            get { return Start.Y; }
        }

        /// <summary>
        /// 多邊線的結束點X 坐標
        /// </summary>
        public float Ex
        {
            get { return End.X; }
        }

        /// <summary>
        /// 多邊線的結束點Y 坐標
        /// </summary>
        public float Ey
        {
            get { return End.Y; }
        }

        /// <summary>
        /// 一個陣列,包含多邊線內的所有線條
        /// </summary>
        public LineObject[] Lines
        {
            get
            {
                /*********************************************************************
                Description   : public LineObject[] Lines().
                Arguments     : void
                Return Values : LineObject[] lines
                Warnings      : None.
                *********************************************************************/
                LineObject[] lines = new LineObject[m_Points.Length - 1];
                // n vertices give n - 1 segments, pairing each point with the next, so 4 points
                // make 3 lines. One point yields an empty array, while an empty array makes the
                // size -1 and the array creation throws OverflowException.
                for (int i = 0; i < m_Points.Length - 1; i++)
                {
                    lines[i] = new LineObject(m_Points[i], m_Points[i + 1]);
                    // Only the layer is set on each segment; colour, width and style are not
                    // passed on.
                    lines[i].Layer = m_Layer;//添加圖層
                }

                return lines;
            }
        }

        /// <summary>
        /// 一個列表, 包含多邊線內的所有線條
        /// </summary>
        public List<LineObject> LineList
        {
            get
            {
                // Builds a fresh Lines array and list on every read, so changes to the returned
                // list do not reach the vertices.
                return Lines.ToList();
            }
        }

        /// <summary>
        /// 名稱
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Name = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 顏色
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                // Color and Width leave highlight on. A value set while the polyline is
                // highlighted is replaced by m_OriginalColor or m_OriginalWidth when highlight is
                // turned off.
                m_Color = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 線寬
        /// </summary>
        public float Width
        {
            get { return m_Width; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Width = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 線寬(實際線寬)
        /// </summary>
        public float RealWidth
        {
            get { return m_RealWidth; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                // RealWidth and Style also leave highlight on.
                m_RealWidth = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 線樣式
        /// </summary>
        public DashStyle Style
        {
            get { return m_Style; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Style = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 圖層分類
        /// </summary>
        public string Layer
        {
            get { return m_Layer; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Layer = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 標籤
        /// </summary>
        public string Tag
        {
            get { return m_Tag; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Tag = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 是否鎖定
        /// </summary>
        public bool Locked
        {
            get { return m_Locked; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_Locked = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 自訂之附加資訊
        /// </summary>
        public HashtableEx Info
        {
            get { return m_Info; }
            // Replaces the reference without raising BeforeDataChange or DataChanged.
            set { m_Info = value; }
        }

        /// <summary>
        /// 高度
        /// </summary>
        public float Thickness
        {
            get { return m_Thickness; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                // The fill, thickness and end-shape setters clear highlight the same way as
                // Points, except StartFill and EndFill, which leave it on.
                m_Thickness = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 是否填滿
        /// </summary>
        public bool IsFill
        {
            get { return m_IsFill; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_IsFill = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 填滿顏色
        /// </summary>
        public Color FillColor
        {
            get { return m_FillColor; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_FillColor = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 開始端形狀
        /// </summary>
        public LineEndShapeEnum StartShape
        {
            get { return m_StartShape; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_StartShape = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 結束端形狀
        /// </summary>
        public LineEndShapeEnum EndShape
        {
            get { return m_EndShape; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_EndShape = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 開始端大小
        /// </summary>
        public System.Drawing.SizeF StartSize
        {
            get { return m_StartSize; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_StartSize = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 結束端大小
        /// </summary>
        public System.Drawing.SizeF EndSize
        {
            get { return m_EndSize; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_EndSize = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 開始端顏色
        /// </summary>
        public Color StartColor
        {
            get { return m_StartColor; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_StartColor = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 結束端顏色
        /// </summary>
        public Color EndColor
        {
            get { return m_EndColor; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_EndColor = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 開始端是否填滿
        /// </summary>
        public bool StartFill
        {
            get { return m_StartFill; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_StartFill = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 結束端是否填滿
        /// </summary>
        public bool EndFill
        {
            get { return m_EndFill; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_EndFill = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 開始端Pen的宽度
        /// </summary>
        public float StartWidth
        {
            get { return m_StartWidth; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_StartWidth = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 結束端Pen的宽度
        /// </summary>
        public float EndWidth
        {
            get { return m_EndWidth; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);

                m_EndWidth = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// 是否啟用高亮
        /// </summary>
        public bool HighLight
        {
            get { return m_HighLight; }
            set
            {
                // Raises no events. Example: a polyline with Blue and width 2 saves Blue and 2
                // when highlight goes on and shows Yellow and 4; turning highlight off writes Blue
                // and 2 back. Only Color and Width are swapped, so the fill and end colours keep
                // their values.
                m_HighLight = value;

                if (m_HighLight)
                {
                    // Saves the current look unless both colour and width already equal the
                    // highlight values. Turning highlight on twice therefore does not overwrite
                    // the saved look with the highlight look.
                    if (m_Color != m_HighLightColor ||
                        m_Width != m_HighLightWidth)
                    {
                        m_OriginalColor = m_Color;
                        m_OriginalWidth = m_Width;
                    }

                    m_Color = m_HighLightColor;
                    m_Width = m_HighLightWidth;
                }
                else
                {
                    m_Color = m_OriginalColor;
                    m_Width = m_OriginalWidth;
                }
            }
        }

        /// <summary>
        /// 是否顯示
        /// </summary>
        public bool Visible
        {
            // Visible and Enabled are plain flags that raise no events and do not affect
            // highlight.
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        /// <summary>
        /// 是否啟用
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// 多邊線中點位置字串
        /// </summary>
        public string PointString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Writes each vertex as (X,Y), joined by '-', so (0,0) and (1.5,2) give
                // "(0,0)-(1.5,2)". Numbers come from float.ToString() with the current culture,
                // and an empty array gives an empty string.
                for (int i = 0; i < m_Points.Length; i++)
                {
                    sb.Append("(");
                    sb.Append(m_Points[i].X.ToString());
                    sb.Append(",");
                    sb.Append(m_Points[i].Y.ToString());
                    sb.Append(")");
                    if (i < m_Points.Length - 1)
                        sb.Append("-");
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// 頂點列表
        /// </summary>
        public string VertexString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Writes X,Y pairs separated by '|' with no brackets, so the same points give
                // "0,0|1.5,2".
                for (int i = 0; i < m_Points.Length; i++)
                {
                    sb.Append(m_Points[i].X.ToString());
                    sb.Append(",");
                    sb.Append(m_Points[i].Y.ToString());
                    if (i < m_Points.Length - 1)
                        sb.Append("|");
                }

                return sb.ToString();
            }
        }

        /*********************************************************************
        Description   : public bool Contains().
        Arguments     : LineObject line
        Return Values : bool ret
        Warnings      : None.
        *********************************************************************/
        public bool Contains(LineObject line)
        {
            // Becomes true as soon as any segment's IsMatch accepts the given line; LineObject
            // decides what counts as a match. Lines is built once before the loop.
            bool ret = false;
            LineObject[] lines = Lines;
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].IsMatch(line))
                    return true;
            }
            return ret;
        }

        /*********************************************************************
        Description   : public bool IsEndPoint().
        Arguments     : PointF point
        Return Values : bool ret
        Warnings      : None.
        *********************************************************************/
        public bool IsEndPoint(PointF point)
        {
            bool ret = false;
            // Uses exact PointF equality against the first and last vertex only. A point that
            // differs by rounding, or that sits on an inner vertex, returns false, and fewer than
            // two vertices always gives false.
            if (m_Points.Length > 1)
            {
                if (point == m_Points[0] ||
                    point == m_Points[m_Points.Length - 1])
                    return true;
            }
            return ret;
        }

        /*********************************************************************
        Description   : public LineObject ToLineObject().
        Arguments     : void
        Return Values : LineObject o
        Warnings      : None.
        *********************************************************************/
        public LineObject ToLineObject()
        {
            PointF s = this.Start;
            PointF e = this.End;

            // Uses Equals because NaN == NaN is false while float.NaN.Equals(float.NaN) is true,
            // so this test catches the NaN that Start returns for fewer than two vertices.
            if (!s.X.Equals(float.NaN) && !s.Y.Equals(float.NaN))
            {
                // Joins only the first and last vertex, so (0,0)-(5,5)-(10,0) becomes the single
                // line (0,0)-(10,0) and the inner vertices are dropped.
                LineObject o = new LineObject(s, e);
                return o;
            }
            else
                return null;
        }

        /*********************************************************************
        Description   : public float GetTotalLength().
        Arguments     : void
        Return Values : float ret
        Warnings      : None.
        *********************************************************************/
        public float GetTotalLength()
        {
            float ret = 0;
            // Sums LineObject.GetLength over each consecutive pair, so 3 vertices add 2 segment
            // lengths. Zero or one vertex leaves the total at 0.
            for (int i = 0; i < m_Points.Length - 1; i++)
            {
                LineObject line = new LineObject(m_Points[i], m_Points[i + 1]);
                ret += line.GetLength();
            }
            return ret;
        }

        //-----------------------------------------------------------------------
        public PolylineObject Clone()
        {
            // The constructor first receives m_Points itself, and the next line replaces it with a
            // copy of the array. The clone's Move, Rotate and Invert therefore do not change this
            // polyline.
            PolylineObject line = new PolylineObject(
                m_Points, m_Name, m_Color, m_Width, m_Style, m_Layer, m_Visible, m_Enabled);
            line.Points = (PointF[])m_Points.Clone();
            // The remaining values go through setters, which raise events on the new object before
            // any outside code can have subscribed. Id is left at -1.
            line.RealWidth = m_RealWidth;
            line.Style = m_Style;
            line.Tag = m_Tag;
            line.Thickness = m_Thickness;
            line.IsFill = m_IsFill;
            line.FillColor = m_FillColor;
            line.StartShape = m_StartShape;
            line.EndShape = m_EndShape;
            line.StartSize = m_StartSize;
            line.EndSize = m_EndSize;
            line.StartColor = m_StartColor;
            line.EndColor = m_EndColor;
            line.StartWidth = m_StartWidth;
            line.EndWidth = m_EndWidth;
            line.Locked = m_Locked;
            // Takes m_Info.Clone() rather than sharing this object's Info reference.
            line.Info = m_Info.Clone();
            return line;
        }

        //-------------------------------------------------------------------------
        public void CopyData(PolylineObject line)
        {
            // Copies styling, end-shape settings and extra data, but not the vertices or Id.
            // Fields are written directly, so no events fire and highlight is not cleared. A null
            // argument throws NullReferenceException.
            m_Name = line.Name;
            m_Color = line.Color;
            m_Width = line.Width;
            m_RealWidth = line.RealWidth;
            m_Style = line.Style;
            m_Layer = line.Layer;
            m_Thickness = line.Thickness;
            m_IsFill = line.IsFill;
            m_FillColor = line.FillColor;

            m_StartShape = line.StartShape;
            m_EndShape = line.EndShape;
            m_StartSize = line.StartSize;
            m_EndSize = line.EndSize;
            m_StartColor = line.StartColor;
            m_EndColor = line.EndColor;
            m_StartWidth = line.StartWidth;
            m_EndWidth = line.EndWidth;

            m_Tag = line.Tag;
            m_Locked = line.Locked;
            m_Info = line.Info.Clone();
        }

        /*********************************************************************
        Description   : public void Move().
        Arguments     : float x
                          float y
        Return Values : void
        Warnings      : None.
        *********************************************************************/
        public void Move(float x, float y)
        {
            // A zero offset leaves everything as it is. Otherwise each vertex is replaced in
            // place, so (0,0),(2,1) moved by (3,-1) becomes (3,-1),(5,0). No events are raised.
            if (x != 0 || y != 0)
            {
                for (int i = 0; i < m_Points.Length; i++)
                {
                    m_Points[i] = new PointF(m_Points[i].X + x, m_Points[i].Y + y);
                }
            }
        }

        /*********************************************************************
        Description   : public PolylineObject Copy().
        Arguments     : float x
                          float y
        Return Values : PolylineObject o
        Warnings      : None.
        *********************************************************************/
        public PolylineObject Copy(float x, float y)
        {
            // Clone copies the vertex array, so moving the copy leaves this polyline's points
            // unchanged.
            PolylineObject o = Clone();
            o.Move(x, y);
            return o;
        }

        /*********************************************************************
        Description   : public void Rotate().
        Arguments     : PointF center
                          float angle
        Return Values : void
        Warnings      : None.
        *********************************************************************/
        public void Rotate(PointF center, float angle)
        {
            for (int i = 0; i < m_Points.Length; i++)
            {
                // Each vertex is rotated separately by DrawingPanel.GetRotatedPoint about the same
                // centre and angle, and the array is overwritten in place without events.
                m_Points[i] = DrawingPanel.GetRotatedPoint(m_Points[i], center, angle);
            }
        }

        /*********************************************************************
        Description   : public void Invert().
        Arguments     : LineObject line
        Return Values : void
        Warnings      : None.
        *********************************************************************/
        public void Invert(LineObject line)
        {
            // X and Y are split into separate arrays so each axis can be reflected in its own loop
            // before the points are rebuilt.
            float[] xs = new float[m_Points.Length];
            float[] ys = new float[m_Points.Length];

            for (int i = 0; i < m_Points.Length; i++)
            {
                xs[i] = m_Points[i].X;
                ys[i] = m_Points[i].Y;
            }

            if (line.IsHorizontal)
            {
                for (int i = 0; i < m_Points.Length; i++)
                {
                    // Reflects each Y about line.Start.Y. With the line at y = 10, a vertex at y =
                    // 4 goes to -6, then 6, then 16.
                    ys[i] -= line.Start.Y;
                    ys[i] = -ys[i];
                    ys[i] += line.Start.Y;
                }
            }
            else if (line.IsVertical)
            {
                for (int i = 0; i < m_Points.Length; i++)
                {
                    // Reflects each X about line.Start.X. With the line at x = 2, a vertex at x =
                    // 5 goes to 3, then -3, then -1.
                    xs[i] -= line.Start.X;
                    xs[i] = -xs[i];
                    xs[i] += line.Start.X;
                }
            }

            // Writes the points back in place; for a line that is neither horizontal nor vertical
            // they are rewritten unchanged. No events are raised.
            for (int i = 0; i < m_Points.Length; i++)
            {
                m_Points[i] = new PointF(xs[i], ys[i]);
            }
        }
    }
}
