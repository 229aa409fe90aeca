/*
 * Models a circle for a drawing panel as a centre, a radius and styling values, plus an attached
 * HashtableEx of extra data. Most property setters raise BeforeDataChange, store the value, switch
 * highlight off, then raise DataChanged. Changes inside Info are forwarded the same way through
 * m_Info_DataChanged. HighLight swaps the colour and width for highlight values and restores the
 * saved ones when it is turned off. Move, Rotate, Invert and CopyData write fields directly and
 * raise no events, while Clone and Copy build a separate circle. m_X and m_Y mirror the centre and
 * are read by Rectangle and ToRectangle, so every change to the centre also updates them.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
    public class CircleObject
    {
        #region Fields

        /// <summary>
        /// Public and writable, so ClassName returns whatever value was last assigned here.
        /// </summary>
        public string m_ClassName = "CircleObject";
        /// <summary>
        /// Starts at -1 and no constructor, Clone or CopyData sets it, so only the Id setter
        /// changes it, and that setter raises no events.
        /// </summary>
        private int m_Id = -1;
        private string m_Name = string.Empty;
        private PointF m_Center = new PointF(0, 0);
        /// <summary>
        /// m_X and m_Y are kept equal to m_Center's coordinates by every constructor, the Center
        /// setter, Move, Rotate and Invert. Rectangle and ToRectangle read these copies, not
        /// m_Center.
        /// </summary>
        private float m_X = 0;
        private float m_Y = 0;

        private float m_Radius = 1;
        private Color m_Color = Color.Black;

        private float m_Width = 1;
        /// <summary>
        /// Stored and copied separately from m_Width; HighLight never touches it.
        /// </summary>
        private float m_RealWidth = 0;
        private DashStyle m_Style = DashStyle.Solid;
        private string m_Layer = string.Empty;
        private string m_Tag = string.Empty;
        private bool m_Locked = false;
        private bool m_HighLight = false;
        private Color m_HighLightColor = Color.Yellow;
        /// <summary>
        /// m_OriginalColor and m_OriginalWidth hold the look saved when highlight goes on and are
        /// written back when it goes off. Turning highlight off without ever having turned it on
        /// therefore sets these defaults, Black and 1.
        /// </summary>
        private Color m_OriginalColor = Color.Black;
        private float m_HighLightWidth = 4;
        private float m_OriginalWidth = 1;
        private bool m_Visible = true;
        private bool m_Enabled = true;
        /// <summary>
        /// Created together with the object, so each constructor can attach m_Info_DataChanged to
        /// this instance.
        /// </summary>
        private HashtableEx m_Info = new HashtableEx();

        #endregion Fields

        #region Constructors
        //-------------------------------------------------------------------------
        public CircleObject()
        {
            // Forwards edits made inside Info as this circle's DataChanged. Every constructor
            // repeats this subscription because none of them chains to another.
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        //-------------------------------------------------------------------------
        public CircleObject(PointF center, float radius, string name, Color color,
            float width, DashStyle style, string layer, bool visible, bool enabled)
        {
            // Only this overload sets visible and enabled. The shorter overloads leave the field
            // defaults: Black, width 1, Solid, empty name and layer, visible and enabled.
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;

            m_Radius = radius;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
            m_Visible = visible;
            m_Enabled = enabled;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        //-------------------------------------------------------------------------
        public CircleObject(PointF center, float radius, string name, Color color,
            float width, DashStyle style, string layer)
        {
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;

            m_Radius = radius;
            m_Name = name;
            m_Color = color;
            m_Width = width;
            m_Style = style;
            m_Layer = layer;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        //-------------------------------------------------------------------------
        public CircleObject(PointF center, float radius, string name)
        {
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;

            m_Radius = radius;
            m_Name = name;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        //-------------------------------------------------------------------------
        public CircleObject(PointF center, float radius)
        {
            m_Center = center;
            m_X = m_Center.X;
            m_Y = m_Center.Y;

            m_Radius = radius;
            m_Info.DataChanged += new EventHandler(m_Info_DataChanged);
        }

        #endregion Constructors

        #region Public

        #region Events

        public event EventHandler BeforeDataChange;

        public event EventHandler DataChanged;

        #endregion Events

        #region Properties

        public string ClassName
        {
            get { return m_ClassName; }
        }

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public PointF Center
        {
            get { return m_Center; }
            set
            {
                // Raised before the field changes, so a listener can still read the old centre.
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);
                m_Center = value;

                // Keeps the m_X and m_Y copies in step; without this, Rectangle would still
                // describe the old position.
                m_X = m_Center.X;
                m_Y = m_Center.Y;

                // Switching highlight off restores the saved colour and width before DataChanged
                // is raised, so listeners see the normal look.
                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        public float Cx
        {
            get { return m_Center.X; }
        }

        public float Cy
        {
            get { return m_Center.Y; }
        }

        public float Radius
        {
            get { return m_Radius; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);
                m_Radius = value;

                if (m_HighLight) HighLight = false;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

        public SizeF Size
        {
            // Both sides equal the diameter, so radius 5 gives 10 x 10.
            get { return new SizeF(2.0f * m_Radius, 2.0f * m_Radius); }
        }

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

        public Color Color
        {
            get { return m_Color; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);
                // Unlike Center or Radius, Color and Width leave highlight on. A value set while
                // the circle is highlighted is replaced by m_OriginalColor or m_OriginalWidth when
                // highlight is later turned off.
                m_Color = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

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

        public float RealWidth
        {
            get { return m_RealWidth; }
            set
            {
                if (BeforeDataChange != null)
                    BeforeDataChange(this, EventArgs.Empty);
                m_RealWidth = value;

                if (DataChanged != null)
                    DataChanged(this, EventArgs.Empty);
            }
        }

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

        public RectangleF Rectangle
        {
            get
            {
                // The corner is the centre minus the radius in X but plus the radius in Y. For
                // example, centre (10, 20) with radius 5 gives location (5, 25) and size 10 x 10.
                PointF location = new PointF(m_X - m_Radius, m_Y + m_Radius);
                SizeF size = new SizeF(2.0f * m_Radius, 2.0f * m_Radius);
                RectangleF rect = new RectangleF(location, size);
                return rect;
            }
        }

        public HashtableEx Info
        {
            get { return m_Info; }
            // Replaces the reference without raising BeforeDataChange or DataChanged.
            set { m_Info = value; }
        }

        public bool HighLight
        {
            get { return m_HighLight; }
            set
            {
                // Raises no events. Example: a circle with colour Red and width 2 saves Red and 2
                // when highlight goes on and shows Yellow and 4; turning highlight off writes Red
                // and 2 back.
                m_HighLight = value;

                if (m_HighLight)
                {
                    // Saves colour and width unless both already equal the highlight values,
                    // which keeps the saved look when highlight is set twice.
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

        public bool Visible
        {
            get { return m_Visible; }
            // Visible and Enabled are plain flags that raise no events and leave highlight alone.
            set { m_Visible = value; }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        #endregion Properties

        #region Methods

        public float GetLength()
        {
            // Returns the circumference 2πr; radius 1 gives about 6.2832. The constant is narrowed
            // to float before it is multiplied.
            return (float)(2 * Math.PI) * m_Radius;
        }

        //-------------------------------------------------------------------------
        public CircleObject Clone()
        {
            // The constructor copies the centre, radius and styling straight into fields. The
            // remaining values go through setters, which raise events on the new object before any
            // outside code can have subscribed. Id stays -1 and highlight starts off.
            CircleObject circle = new CircleObject(m_Center, m_Radius, m_Name,
                m_Color, m_Width, m_Style, m_Layer, m_Visible, m_Enabled);
            circle.RealWidth = m_RealWidth;
            circle.Tag = m_Tag;
            circle.Locked = m_Locked;
            // Takes the result of m_Info.Clone() rather than sharing this circle's Info reference.
            circle.Info = m_Info.Clone();
            return circle;
        }

        //-------------------------------------------------------------------------
        public void CopyData(CircleObject circle)
        {
            // Copies styling and extra data only; the centre and radius are left unchanged. Fields
            // are written directly, so no events fire and highlight is not cleared. A null
            // argument throws NullReferenceException here.
            m_Name = circle.Name;
            m_Color = circle.Color;
            m_Width = circle.Width;
            m_RealWidth = circle.RealWidth;
            m_Style = circle.Style;
            m_Layer = circle.Layer;
            m_Tag = circle.Tag;
            m_Locked = circle.Locked;
            m_Info = circle.Info.Clone();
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
            // A zero offset returns without changing anything. Example: centre (3, 4) moved by (2,
            // -1) becomes (5, 3). No events are raised.
            if (x != 0 || y != 0)
            {
                m_Center = new PointF(m_Center.X + x, m_Center.Y + y);
                m_X = m_Center.X;
                m_Y = m_Center.Y;
            }
        }

        /*********************************************************************
        Description   : public CircleObject Copy().
        Arguments     : float x
                          float y
        Return Values : CircleObject o
        Warnings      : None.
        *********************************************************************/
        public CircleObject Copy(float x, float y)
        {
            // Clones first, so the move affects only the returned circle.
            CircleObject o = Clone();
            o.Move(x, y);
            return o;
        }

        /*********************************************************************
        Description   : void Rotate().
        Arguments     : PointF center
                          float angle
        Return Values : void
        Warnings      : None.
        *********************************************************************/
        public void Rotate(PointF center, float angle)
        {
            // Only the centre is rotated about the given point, by DrawingPanel.GetRotatedPoint.
            // The radius is unchanged and no events are raised.
            m_Center = DrawingPanel.GetRotatedPoint(m_Center, center, angle);
            m_X = m_Center.X;
            m_Y = m_Center.Y;
        }

        /*********************************************************************
        Description   : void CircleObject.Invert().
        Arguments     : LineObject line
        Return Values : void
        Warnings      : None.
        *********************************************************************/
        public void Invert(LineObject line)
        {
            float x = m_Center.X;
            float y = m_Center.Y;

            // Mirrors across a horizontal line by reflecting Y about line.Start.Y. With the line
            // at y = 10, a centre at y = 4 becomes 4 - 10 = -6, then 6, then 16.
            if (line.IsHorizontal)
            {
                y -= line.Start.Y;
                y = -y;
                y += line.Start.Y;

            }
            else if (line.IsVertical)
            {
                // The vertical case reflects X about line.Start.X. If the line is neither
                // horizontal nor vertical, the centre is written back unchanged.
                x -= line.Start.X;
                x = -x;
                x += line.Start.X;
            }

            m_Center = new PointF(x, y);
            m_X = m_Center.X;
            m_Y = m_Center.Y;
        }

        /*********************************************************************
        Description   : RectangleObject ToRectangle().
        Arguments     : void.
        Return Values : RectangleObject o.
        Warnings      : None.
        *********************************************************************/
        public RectangleObject ToRectangle()
        {
            // Builds the same box as the Rectangle property. Only the location and size are passed
            // to the new RectangleObject.
            PointF location = new PointF(m_X - m_Radius, m_Y + m_Radius);
            SizeF size = new SizeF(2.0f * m_Radius, 2.0f * m_Radius);
            RectangleObject rect = new RectangleObject(location, size);
            return rect;
        }
        #endregion Methods

        #endregion Public

        #region Private

        #region EventHandlers

        /// <summary>
        /// Handler for Info's DataChanged: it clears highlight and re-raises DataChanged with this
        /// circle as sender. BeforeDataChange is not raised for Info edits.
        /// </summary>
        void m_Info_DataChanged(object sender, EventArgs e)
        {
            if (m_HighLight) HighLight = false;

            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        #endregion EventHandlers

        #endregion Private
    }
}
