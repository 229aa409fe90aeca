using System;
using System.Drawing;
using System.Data;
using System.Text;

namespace SYRALIO
{
    public class Drawing : IDisposable
    {
        #region フィールド

        private string m_ClassName = "Drawing";

        private DataTable m_LineTable = null;
        private DataTable m_CircleTable = null;
        private DataTable m_ArcTable = null;
        private DataTable m_TextTable = null;
        private DataTable m_DimensionTable = null;
        private DataTable m_HatchingTable = null;

        /// <summary>
        /// These settings are read only at export time, by WriteDxf, or by InvertText. Changing
        /// them does not alter stored rows.
        /// </summary>
        private CadEnum m_Cad = CadEnum.Jw_cad;
        private float m_Scale = 50;
        private string m_TextStyle = "2.5x2.5";
        private float m_TextHeight = 2.5f;
        private string m_DimensionStyle = "DimStyle25";
        private string m_DimensionTextStyle = "2.5x2.5";
        private float m_DimensionTextHeight = 2.5f;
        private float m_DimensionOffset = 1;
        private float m_DimensionExtLength = 5;
        private bool m_DimensionUseText = false;

        /// <summary>
        /// Separate id counters per table; ids are unique within one table only.
        /// </summary>
        private int m_LineId = 0;
        private int m_CircleId = 0;
        private int m_ArcId = 0;
        private int m_TextId = 0;
        private int m_DimensionId = 0;
        private int m_HatchingId = 0;

        private Color m_Color = Color.Black;
        private float m_Width = 1.0f;

        #endregion

        #region コンストラクタ

        public Drawing() { this.InitializeDataSet(); }

        #endregion

        #region リソースの解放

        /// <summary>
        /// Disposes the tables only; a second call disposes them again, and the object is not
        /// usable afterwards.
        /// </summary>
        public void Dispose()
        {
            if (m_LineTable != null) m_LineTable.Dispose();
            if (m_CircleTable != null) m_CircleTable.Dispose();
            if (m_ArcTable != null) m_ArcTable.Dispose();
            if (m_TextTable != null) m_TextTable.Dispose();
            if (m_DimensionTable != null) m_DimensionTable.Dispose();
            if (m_HatchingTable != null) m_HatchingTable.Dispose();
        }

        #endregion

        #region コンポーネント

        public string ClassName
        {
            get { return m_ClassName; }
        }
        public CadEnum Cad
        {
            get { return m_Cad; }
            set { m_Cad = value; }
        }
        public float Scale
        {
            get { return m_Scale; }
            set { m_Scale = value; }
        }
        public string TextStyle
        {
            get { return m_TextStyle; }
            set { m_TextStyle = value; }
        }
        public float TextHeight
        {
            get { return m_TextHeight; }
            set { m_TextHeight = value; }
        }
        public string DimensionStyle
        {
            get { return m_DimensionStyle; }
            set { m_DimensionStyle = value; }
        }
        public string DimensionTextStyle
        {
            get { return m_DimensionTextStyle; }
            set { m_DimensionTextStyle = value; }
        }
        public float DimensionTextHeight
        {
            get { return m_DimensionTextHeight; }
            set { m_DimensionTextHeight = value; }
        }
        public float DimensionOffset
        {
            get { return m_DimensionOffset; }
            set { m_DimensionOffset = value; }
        }
        public float DimensionExtLength
        {
            get { return m_DimensionExtLength; }
            set { m_DimensionExtLength = value; }
        }
        public bool DimensionUseText
        {
            get { return m_DimensionUseText; }
            set { m_DimensionUseText = value; }
        }
        public float Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public DataTable LineTable
        {
            get { return m_LineTable; }
        }
        public DataTable CircleTable
        {
            get { return m_CircleTable; }
        }
        public DataTable ArcTable
        {
            get { return m_ArcTable; }
        }
        public DataTable TextTable
        {
            get { return m_TextTable; }
        }
        public DataTable DimensionTable
        {
            get { return m_DimensionTable; }
        }
        public DataTable HatchingTable
        {
            get { return m_HatchingTable; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 図形データ
        /// </summary>
        public void Clear()
        {
            // Only the rows are removed. The id counters keep counting, so new shapes do not reuse
            // old ids.
            m_LineTable.Clear();
            m_CircleTable.Clear();
            m_ArcTable.Clear();
            m_TextTable.Clear();
            m_DimensionTable.Clear();
            m_HatchingTable.Clear();
        }
        public void AddDrawing(Drawing drawing)
        {
            // Rows are copied with ImportRow, so their F_ID values are kept and this drawing's id
            // counters are not advanced. Later added shapes can then share ids with imported ones.
            for (int i = 0; i < drawing.LineTable.Rows.Count; i++)
            {
                m_LineTable.ImportRow(drawing.LineTable.Rows[i]);
            }
            for (int i = 0; i < drawing.CircleTable.Rows.Count; i++)
            {
                m_CircleTable.ImportRow(drawing.CircleTable.Rows[i]);
            }
            for (int i = 0; i < drawing.ArcTable.Rows.Count; i++)
            {
                m_ArcTable.ImportRow(drawing.ArcTable.Rows[i]);
            }
            for (int i = 0; i < drawing.TextTable.Rows.Count; i++)
            {
                m_TextTable.ImportRow(drawing.TextTable.Rows[i]);
            }
            for (int i = 0; i < drawing.DimensionTable.Rows.Count; i++)
            {
                m_DimensionTable.ImportRow(drawing.DimensionTable.Rows[i]);
            }
            for (int i = 0; i < drawing.HatchingTable.Rows.Count; i++)
            {
                m_HatchingTable.ImportRow(drawing.HatchingTable.Rows[i]);
            }
        }

        //線
        #region AddLine

        public void AddLine(int index, string layer, string lineType, int color, PointF start, PointF end)
        {
            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = index;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_X1"] = start.X;
            dr["F_Y1"] = start.Y;
            dr["F_X2"] = end.X;
            dr["F_Y2"] = end.Y;
            m_LineTable.Rows.Add(dr);
        }
        public void AddLine(string layer, string lineType, int color, PointF start, PointF end)
        {
            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_X1"] = start.X;
            dr["F_Y1"] = start.Y;
            dr["F_X2"] = end.X;
            dr["F_Y2"] = end.Y;
            m_LineTable.Rows.Add(dr);
        }

        public void AddLine(int index, string layer, string lineType, PointF start, PointF end)
        {
            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = index;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X1"] = start.X;
            dr["F_Y1"] = start.Y;
            dr["F_X2"] = end.X;
            dr["F_Y2"] = end.Y;
            m_LineTable.Rows.Add(dr);
        }
        public void AddLine(string layer, string lineType, PointF start, PointF end)
        {
            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X1"] = start.X;
            dr["F_Y1"] = start.Y;
            dr["F_X2"] = end.X;
            dr["F_Y2"] = end.Y;
            m_LineTable.Rows.Add(dr);
        }
        /// <summary>
        /// A colour of -1 means no colour, and F_Color then stays DBNull, which export and display
        /// treat as unset.
        /// </summary>
        public void AddLine(string layer, string lineType, PointF start, PointF end, int color = -1)
        {
            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (color != -1) dr["F_Color"] = color;
            dr["F_X1"] = start.X;
            dr["F_Y1"] = start.Y;
            dr["F_X2"] = end.X;
            dr["F_Y2"] = end.Y;
            m_LineTable.Rows.Add(dr);
        }
        /// <summary>
        /// F_ColorName takes priority over F_Color only on the display panel; DXF export ignores
        /// it.
        /// </summary>
        public void AddLine(string layer, string lineType, PointF start, PointF end, string colorName)
        {
            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X1"] = start.X;
            dr["F_Y1"] = start.Y;
            dr["F_X2"] = end.X;
            dr["F_Y2"] = end.Y;
            dr["F_ColorName"] = colorName;
            m_LineTable.Rows.Add(dr);
        }

        #endregion

        //矢印
        #region AddArrow

        public void AddArrow(string layer, string lineType, int color, PointF start, PointF end, SizeF size)
        {
            // The arrow is built pointing along +X from start, with shaft length |end - start| and
            // head lines to (size.Width, ±size.Height/2), and then rotated to the start→end
            // direction. The head therefore sits at start.
            LineObject plane = new LineObject(start, end);
            float length = plane.GetLength();
            LineObject plane1 = new LineObject(start, new PointF(start.X + length, start.Y));
            LineObject plane2 = new LineObject(start, new PointF(start.X + size.Width, start.Y + size.Height / 2));
            LineObject plane3 = new LineObject(start, new PointF(start.X + size.Width, start.Y - size.Height / 2));
            float angle = plane.GetAngle(start);
            if (angle != 0)
            {
                plane1 = plane1.Rotated(start, angle);
                plane2 = plane2.Rotated(start, angle);
                plane3 = plane3.Rotated(start, angle);
            }

            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_X1"] = plane1.Start.X;
            dr["F_Y1"] = plane1.Start.Y;
            dr["F_X2"] = plane1.End.X;
            dr["F_Y2"] = plane1.End.Y;
            m_LineTable.Rows.Add(dr);

            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_X1"] = plane2.Start.X;
            dr["F_Y1"] = plane2.Start.Y;
            dr["F_X2"] = plane2.End.X;
            dr["F_Y2"] = plane2.End.Y;
            m_LineTable.Rows.Add(dr);

            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_X1"] = plane3.Start.X;
            dr["F_Y1"] = plane3.Start.Y;
            dr["F_X2"] = plane3.End.X;
            dr["F_Y2"] = plane3.End.Y;
            m_LineTable.Rows.Add(dr);
        }
        public void AddArrow(string layer, string lineType, PointF start, PointF end, SizeF size)
        {
            LineObject plane = new LineObject(start, end);
            float length = plane.GetLength();
            LineObject plane1 = new LineObject(start, new PointF(start.X + length, start.Y));
            LineObject plane2 = new LineObject(start, new PointF(start.X + size.Width, start.Y + size.Height / 2));
            LineObject plane3 = new LineObject(start, new PointF(start.X + size.Width, start.Y - size.Height / 2));
            float angle = plane.GetAngle(start);
            if (angle != 0)
            {
                plane1 = plane1.Rotated(start, angle);
                plane2 = plane2.Rotated(start, angle);
                plane3 = plane3.Rotated(start, angle);
            }

            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X1"] = plane1.Start.X;
            dr["F_Y1"] = plane1.Start.Y;
            dr["F_X2"] = plane1.End.X;
            dr["F_Y2"] = plane1.End.Y;
            m_LineTable.Rows.Add(dr);

            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X1"] = plane2.Start.X;
            dr["F_Y1"] = plane2.Start.Y;
            dr["F_X2"] = plane2.End.X;
            dr["F_Y2"] = plane2.End.Y;
            m_LineTable.Rows.Add(dr);

            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X1"] = plane3.Start.X;
            dr["F_Y1"] = plane3.Start.Y;
            dr["F_X2"] = plane3.End.X;
            dr["F_Y2"] = plane3.End.Y;
            m_LineTable.Rows.Add(dr);
        }

        #endregion

        //切り欠き線
        #region AddCuttingLine

        public void AddCuttingLine(string layer, string lineType, int color, PointF start, PointF end, SizeF size, string arrow, bool isUpper = false)
        {
            LineObject plane = new LineObject(start, end);
            float length = plane.GetLength();
            PointF start1 = start;
            PointF end1 = new PointF(start.X + length, start.Y);
            LineObject plane1 = new LineObject(start1, end1);
            LineObject plane2 = new LineObject(start1, new PointF(start1.X, start1.Y - size.Height));
            LineObject plane3 = new LineObject(new PointF(start1.X, start1.Y - size.Height), new PointF(start1.X + size.Width, start1.Y));
            LineObject plane4 = new LineObject(new PointF(end1.X, end1.Y), new PointF(end1.X, end1.Y - size.Height));
            LineObject plane5 = new LineObject(new PointF(end1.X, end1.Y - size.Height), new PointF(end1.X - size.Width, end1.Y));
            if (isUpper)
            {
                plane2 = new LineObject(start1, new PointF(start1.X, start1.Y + size.Height));
                plane3 = new LineObject(new PointF(start1.X, start1.Y + size.Height), new PointF(start1.X + size.Width, start1.Y));
                plane4 = new LineObject(new PointF(end1.X, end1.Y), new PointF(end1.X, end1.Y + size.Height));
                plane5 = new LineObject(new PointF(end1.X, end1.Y + size.Height), new PointF(end1.X - size.Width, end1.Y));
            }
            float angle = plane.GetAngle(start);
            if (angle != 0)
            {
                plane1 = plane1.Rotated(start, angle);
                plane2 = plane2.Rotated(start, angle);
                plane3 = plane3.Rotated(start, angle);
                plane4 = plane4.Rotated(start, angle);
                plane5 = plane5.Rotated(start, angle);
            }

            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_X1"] = plane1.Start.X;
            dr["F_Y1"] = plane1.Start.Y;
            dr["F_X2"] = plane1.End.X;
            dr["F_Y2"] = plane1.End.Y;
            m_LineTable.Rows.Add(dr);
            if (arrow == "Left" || arrow == "Both")
            {
                dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                dr["F_Color"] = color;
                dr["F_X1"] = plane2.Start.X;
                dr["F_Y1"] = plane2.Start.Y;
                dr["F_X2"] = plane2.End.X;
                dr["F_Y2"] = plane2.End.Y;
                m_LineTable.Rows.Add(dr);
                dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                dr["F_Color"] = color;
                dr["F_X1"] = plane3.Start.X;
                dr["F_Y1"] = plane3.Start.Y;
                dr["F_X2"] = plane3.End.X;
                dr["F_Y2"] = plane3.End.Y;
                m_LineTable.Rows.Add(dr);
            }
            if (arrow == "Right" || arrow == "Both")
            {
                dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                dr["F_Color"] = color;
                dr["F_X1"] = plane4.Start.X;
                dr["F_Y1"] = plane4.Start.Y;
                dr["F_X2"] = plane4.End.X;
                dr["F_Y2"] = plane4.End.Y;
                m_LineTable.Rows.Add(dr);
                dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                dr["F_Color"] = color;
                dr["F_X1"] = plane5.Start.X;
                dr["F_Y1"] = plane5.Start.Y;
                dr["F_X2"] = plane5.End.X;
                dr["F_Y2"] = plane5.End.Y;
                m_LineTable.Rows.Add(dr);
            }
        }
        public void AddCuttingLine(string layer, string lineType, PointF start, PointF end, SizeF size, string arrow, bool isUpper = false)
        {
            LineObject plane = new LineObject(start, end);
            float length = plane.GetLength();
            PointF start1 = start;
            PointF end1 = new PointF(start.X + length, start.Y);
            LineObject plane1 = new LineObject(start1, end1);
            LineObject plane2 = new LineObject(start1, new PointF(start1.X, start1.Y - size.Height));
            LineObject plane3 = new LineObject(new PointF(start1.X, start1.Y - size.Height), new PointF(start1.X + size.Width, start1.Y));
            LineObject plane4 = new LineObject(new PointF(end1.X, end1.Y), new PointF(end1.X, end1.Y - size.Height));
            LineObject plane5 = new LineObject(new PointF(end1.X, end1.Y - size.Height), new PointF(end1.X - size.Width, end1.Y));
            if (isUpper)
            {
                plane2 = new LineObject(start1, new PointF(start1.X, start1.Y + size.Height));
                plane3 = new LineObject(new PointF(start1.X, start1.Y + size.Height), new PointF(start1.X + size.Width, start1.Y));
                plane4 = new LineObject(new PointF(end1.X, end1.Y), new PointF(end1.X, end1.Y + size.Height));
                plane5 = new LineObject(new PointF(end1.X, end1.Y + size.Height), new PointF(end1.X - size.Width, end1.Y));
            }
            float angle = plane.GetAngle(start);
            if (angle != 0)
            {
                plane1 = plane1.Rotated(start, angle);
                plane2 = plane2.Rotated(start, angle);
                plane3 = plane3.Rotated(start, angle);
                plane4 = plane4.Rotated(start, angle);
                plane5 = plane5.Rotated(start, angle);
            }

            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X1"] = plane1.Start.X;
            dr["F_Y1"] = plane1.Start.Y;
            dr["F_X2"] = plane1.End.X;
            dr["F_Y2"] = plane1.End.Y;
            m_LineTable.Rows.Add(dr);
            if (arrow == "Left" || arrow == "Both")
            {
                dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                dr["F_X1"] = plane2.Start.X;
                dr["F_Y1"] = plane2.Start.Y;
                dr["F_X2"] = plane2.End.X;
                dr["F_Y2"] = plane2.End.Y;
                m_LineTable.Rows.Add(dr);
                dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                dr["F_X1"] = plane3.Start.X;
                dr["F_Y1"] = plane3.Start.Y;
                dr["F_X2"] = plane3.End.X;
                dr["F_Y2"] = plane3.End.Y;
                m_LineTable.Rows.Add(dr);
            }
            if (arrow == "Right" || arrow == "Both")
            {
                dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                dr["F_X1"] = plane4.Start.X;
                dr["F_Y1"] = plane4.Start.Y;
                dr["F_X2"] = plane4.End.X;
                dr["F_Y2"] = plane4.End.Y;
                m_LineTable.Rows.Add(dr);
                dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                dr["F_X1"] = plane5.Start.X;
                dr["F_Y1"] = plane5.Start.Y;
                dr["F_X2"] = plane5.End.X;
                dr["F_Y2"] = plane5.End.Y;
                m_LineTable.Rows.Add(dr);
            }
        }

        #endregion

        //多角形
        #region AddRectangle

        public void AddRectangle(string layer, string lineType, int color, PointF leftTop, SizeF size, RectangleDiagonalEnum diagonal, string diagonalLineType)
        {
            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_X1"] = leftTop.X;
            dr["F_Y1"] = leftTop.Y - size.Height;
            dr["F_X2"] = leftTop.X + size.Width;
            dr["F_Y2"] = leftTop.Y - size.Height;
            m_LineTable.Rows.Add(dr);
            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_X1"] = leftTop.X;
            dr["F_Y1"] = leftTop.Y;
            dr["F_X2"] = leftTop.X + size.Width;
            dr["F_Y2"] = leftTop.Y;
            m_LineTable.Rows.Add(dr);
            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_X1"] = leftTop.X;
            dr["F_Y1"] = leftTop.Y - size.Height;
            dr["F_X2"] = leftTop.X;
            dr["F_Y2"] = leftTop.Y;
            m_LineTable.Rows.Add(dr);
            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_X1"] = leftTop.X + size.Width;
            dr["F_Y1"] = leftTop.Y - size.Height;
            dr["F_X2"] = leftTop.X + size.Width;
            dr["F_Y2"] = leftTop.Y;
            m_LineTable.Rows.Add(dr);

            //対角線
            if (diagonal == (RectangleDiagonalEnum.LeftTopToRightBottom)
             || diagonal == (RectangleDiagonalEnum.LeftBottomToRightTop))
            {
                dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = diagonalLineType;
                dr["F_Color"] = color;
                dr["F_X1"] = leftTop.X;
                dr["F_Y1"] = leftTop.Y - size.Height;
                dr["F_X2"] = leftTop.X + size.Width;
                dr["F_Y2"] = leftTop.Y;
                m_LineTable.Rows.Add(dr);
            }
            // This draws the bottom-right to top-left diagonal.
            if (diagonal == (RectangleDiagonalEnum.RightBottomToLeftTop)
             || diagonal == (RectangleDiagonalEnum.LeftBottomToRightTop))
            {
                dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = diagonalLineType;
                dr["F_Color"] = color;
                dr["F_X1"] = leftTop.X + size.Width;
                dr["F_Y1"] = leftTop.Y - size.Height;
                dr["F_X2"] = leftTop.X;
                dr["F_Y2"] = leftTop.Y;
                m_LineTable.Rows.Add(dr);
            }
        }
        public void AddRectangle(string layer, string lineType, PointF leftTop, SizeF size, RectangleDiagonalEnum diagonal, string diagonalLineType)
        {
            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X1"] = leftTop.X;
            dr["F_Y1"] = leftTop.Y - size.Height;
            dr["F_X2"] = leftTop.X + size.Width;
            dr["F_Y2"] = leftTop.Y - size.Height;
            m_LineTable.Rows.Add(dr);
            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X1"] = leftTop.X;
            dr["F_Y1"] = leftTop.Y;
            dr["F_X2"] = leftTop.X + size.Width;
            dr["F_Y2"] = leftTop.Y;
            m_LineTable.Rows.Add(dr);
            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X1"] = leftTop.X;
            dr["F_Y1"] = leftTop.Y - size.Height;
            dr["F_X2"] = leftTop.X;
            dr["F_Y2"] = leftTop.Y;
            m_LineTable.Rows.Add(dr);
            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X1"] = leftTop.X + size.Width;
            dr["F_Y1"] = leftTop.Y - size.Height;
            dr["F_X2"] = leftTop.X + size.Width;
            dr["F_Y2"] = leftTop.Y;
            m_LineTable.Rows.Add(dr);

            //対角線
            if (diagonal == (RectangleDiagonalEnum.LeftTopToRightBottom)
             || diagonal == (RectangleDiagonalEnum.LeftBottomToRightTop))
            {
                dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = diagonalLineType;
                dr["F_X1"] = leftTop.X;
                dr["F_Y1"] = leftTop.Y - size.Height;
                dr["F_X2"] = leftTop.X + size.Width;
                dr["F_Y2"] = leftTop.Y;
                m_LineTable.Rows.Add(dr);
            }
            if (diagonal == (RectangleDiagonalEnum.RightBottomToLeftTop)
             || diagonal == (RectangleDiagonalEnum.LeftBottomToRightTop))
            {
                dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = diagonalLineType;
                dr["F_X1"] = leftTop.X + size.Width;
                dr["F_Y1"] = leftTop.Y - size.Height;
                dr["F_X2"] = leftTop.X;
                dr["F_Y2"] = leftTop.Y;
                m_LineTable.Rows.Add(dr);
            }
        }
        public void AddRectangle(string layer, string lineType, PointF leftTop, SizeF size, int color = -1)
        {
            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (color != -1) dr["F_Color"] = color;
            dr["F_X1"] = leftTop.X;
            dr["F_Y1"] = leftTop.Y - size.Height;
            dr["F_X2"] = leftTop.X + size.Width;
            dr["F_Y2"] = leftTop.Y - size.Height;
            m_LineTable.Rows.Add(dr);
            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (color != -1) dr["F_Color"] = color;
            dr["F_X1"] = leftTop.X;
            dr["F_Y1"] = leftTop.Y;
            dr["F_X2"] = leftTop.X + size.Width;
            dr["F_Y2"] = leftTop.Y;
            m_LineTable.Rows.Add(dr);
            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (color != -1) dr["F_Color"] = color;
            dr["F_X1"] = leftTop.X;
            dr["F_Y1"] = leftTop.Y - size.Height;
            dr["F_X2"] = leftTop.X;
            dr["F_Y2"] = leftTop.Y;
            m_LineTable.Rows.Add(dr);
            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (color != -1) dr["F_Color"] = color;
            dr["F_X1"] = leftTop.X + size.Width;
            dr["F_Y1"] = leftTop.Y - size.Height;
            dr["F_X2"] = leftTop.X + size.Width;
            dr["F_Y2"] = leftTop.Y;
            m_LineTable.Rows.Add(dr);
        }
        /// <summary>
        /// An empty colorName leaves F_ColorName DBNull, but null is written as DBNull too, because
        /// a DataRow stores null as DBNull.
        /// </summary>
        public void AddRectangle(string layer, string lineType, PointF leftTop, SizeF size, string colorName)
        {
            DataRow dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (colorName != string.Empty) dr["F_ColorName"] = colorName;
            dr["F_X1"] = leftTop.X;
            dr["F_Y1"] = leftTop.Y - size.Height;
            dr["F_X2"] = leftTop.X + size.Width;
            dr["F_Y2"] = leftTop.Y - size.Height;
            m_LineTable.Rows.Add(dr);
            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (colorName != string.Empty) dr["F_ColorName"] = colorName;
            dr["F_X1"] = leftTop.X;
            dr["F_Y1"] = leftTop.Y;
            dr["F_X2"] = leftTop.X + size.Width;
            dr["F_Y2"] = leftTop.Y;
            m_LineTable.Rows.Add(dr);
            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (colorName != string.Empty) dr["F_ColorName"] = colorName;
            dr["F_X1"] = leftTop.X;
            dr["F_Y1"] = leftTop.Y - size.Height;
            dr["F_X2"] = leftTop.X;
            dr["F_Y2"] = leftTop.Y;
            m_LineTable.Rows.Add(dr);
            dr = m_LineTable.NewRow();
            dr["F_ID"] = m_LineId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (colorName != string.Empty) dr["F_ColorName"] = colorName;
            dr["F_X1"] = leftTop.X + size.Width;
            dr["F_Y1"] = leftTop.Y - size.Height;
            dr["F_X2"] = leftTop.X + size.Width;
            dr["F_Y2"] = leftTop.Y;
            m_LineTable.Rows.Add(dr);
        }

        #endregion

        #region AddPolygon

        /// <summary>
        /// Each point is joined to the next and the last to the first, so n points give n closed
        /// edges. An empty array adds nothing, and a single point gives one zero-length edge. With
        /// an index, every edge row shares that id, while the diagonals still take ids from
        /// m_LineId.
        /// </summary>
        public void AddPolygon(int index, string layer, string lineType, int color, PointF[] points, RectangleDiagonalEnum diagonal, string diagonalLineType)
        {
            //辺
            for (int i = 0; i < points.Length; i++)
            {
                DataRow dr = m_LineTable.NewRow();
                dr["F_ID"] = index;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                dr["F_Color"] = color;
                dr["F_X1"] = points[i].X;
                dr["F_Y1"] = points[i].Y;
                if (i < points.Length - 1)
                {
                    dr["F_X2"] = points[i + 1].X;
                    dr["F_Y2"] = points[i + 1].Y;
                }
                else
                {
                    dr["F_X2"] = points[0].X;
                    dr["F_Y2"] = points[0].Y;
                }
                m_LineTable.Rows.Add(dr);
            }

            // The diagonals run between corners that PolygonObject gives for the points, not
            // between the given vertices.
            PolygonObject polygon = new PolygonObject(points);
            //対角線
            if (diagonal == (RectangleDiagonalEnum.LeftTopToRightBottom)
             || diagonal == (RectangleDiagonalEnum.LeftBottomToRightTop))
            {
                DataRow dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = diagonalLineType;
                dr["F_Color"] = color;
                dr["F_X1"] = polygon.LeftBottom.X;
                dr["F_Y1"] = polygon.LeftBottom.Y;
                dr["F_X2"] = polygon.RightTop.X;
                dr["F_Y2"] = polygon.RightTop.Y;
                m_LineTable.Rows.Add(dr);
            }
            if (diagonal == (RectangleDiagonalEnum.RightBottomToLeftTop)
             || diagonal == (RectangleDiagonalEnum.LeftBottomToRightTop))
            {
                DataRow dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = diagonalLineType;
                dr["F_Color"] = color;
                dr["F_X1"] = polygon.LeftTop.X;
                dr["F_Y1"] = polygon.LeftTop.Y;
                dr["F_X2"] = polygon.RightBottom.X;
                dr["F_Y2"] = polygon.RightBottom.Y;
                m_LineTable.Rows.Add(dr);
            }
        }
        public void AddPolygon(string layer, string lineType, int color, PointF[] points, RectangleDiagonalEnum diagonal, string diagonalLineType)
        {
            //辺
            for (int i = 0; i < points.Length; i++)
            {
                DataRow dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                dr["F_Color"] = color;
                dr["F_X1"] = points[i].X;
                dr["F_Y1"] = points[i].Y;
                if (i < points.Length - 1)
                {
                    dr["F_X2"] = points[i + 1].X;
                    dr["F_Y2"] = points[i + 1].Y;
                }
                else
                {
                    dr["F_X2"] = points[0].X;
                    dr["F_Y2"] = points[0].Y;
                }
                m_LineTable.Rows.Add(dr);
            }

            PolygonObject polygon = new PolygonObject(points);
            //対角線
            if (diagonal == (RectangleDiagonalEnum.LeftTopToRightBottom)
             || diagonal == (RectangleDiagonalEnum.LeftBottomToRightTop))
            {
                DataRow dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = diagonalLineType;
                dr["F_Color"] = color;
                dr["F_X1"] = polygon.LeftBottom.X;
                dr["F_Y1"] = polygon.LeftBottom.Y;
                dr["F_X2"] = polygon.RightTop.X;
                dr["F_Y2"] = polygon.RightTop.Y;
                m_LineTable.Rows.Add(dr);
            }
            if (diagonal == (RectangleDiagonalEnum.RightBottomToLeftTop)
             || diagonal == (RectangleDiagonalEnum.LeftBottomToRightTop))
            {
                DataRow dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = diagonalLineType;
                dr["F_Color"] = color;
                dr["F_X1"] = polygon.LeftTop.X;
                dr["F_Y1"] = polygon.LeftTop.Y;
                dr["F_X2"] = polygon.RightBottom.X;
                dr["F_Y2"] = polygon.RightBottom.Y;
                m_LineTable.Rows.Add(dr);
            }
        }
        public void AddPolygon(string layer, string lineType, PointF[] points, RectangleDiagonalEnum diagonal, string diagonalLineType)
        {
            //辺
            for (int i = 0; i < points.Length; i++)
            {
                DataRow dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                dr["F_X1"] = points[i].X;
                dr["F_Y1"] = points[i].Y;
                if (i < points.Length - 1)
                {
                    dr["F_X2"] = points[i + 1].X;
                    dr["F_Y2"] = points[i + 1].Y;
                }
                else
                {
                    dr["F_X2"] = points[0].X;
                    dr["F_Y2"] = points[0].Y;
                }
                m_LineTable.Rows.Add(dr);
            }

            PolygonObject polygon = new PolygonObject(points);
            //対角線
            if (diagonal == (RectangleDiagonalEnum.LeftTopToRightBottom)
             || diagonal == (RectangleDiagonalEnum.LeftBottomToRightTop))
            {
                DataRow dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = diagonalLineType;
                dr["F_X1"] = polygon.LeftBottom.X;
                dr["F_Y1"] = polygon.LeftBottom.Y;
                dr["F_X2"] = polygon.RightTop.X;
                dr["F_Y2"] = polygon.RightTop.Y;
                m_LineTable.Rows.Add(dr);
            }
            if (diagonal == (RectangleDiagonalEnum.RightBottomToLeftTop)
             || diagonal == (RectangleDiagonalEnum.LeftBottomToRightTop))
            {
                DataRow dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = diagonalLineType;
                dr["F_X1"] = polygon.LeftTop.X;
                dr["F_Y1"] = polygon.LeftTop.Y;
                dr["F_X2"] = polygon.RightBottom.X;
                dr["F_Y2"] = polygon.RightBottom.Y;
                m_LineTable.Rows.Add(dr);
            }
        }

        public void AddPolygon(int index, string layer, string lineType, PointF[] points, int color = -1)
        {
            //辺
            for (int i = 0; i < points.Length; i++)
            {
                DataRow dr = m_LineTable.NewRow();
                dr["F_ID"] = index;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                if (color != -1) dr["F_Color"] = color;
                dr["F_X1"] = points[i].X;
                dr["F_Y1"] = points[i].Y;
                if (i < points.Length - 1)
                {
                    dr["F_X2"] = points[i + 1].X;
                    dr["F_Y2"] = points[i + 1].Y;
                }
                else
                {
                    dr["F_X2"] = points[0].X;
                    dr["F_Y2"] = points[0].Y;
                }
                m_LineTable.Rows.Add(dr);
            }
        }
        public void AddPolygon(string layer, string lineType, PointF[] points, int color = -1)
        {
            for (int i = 0; i < points.Length; i++)
            {
                DataRow dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                if (color != -1) dr["F_Color"] = color;
                dr["F_X1"] = points[i].X;
                dr["F_Y1"] = points[i].Y;
                if (i < points.Length - 1)
                {
                    dr["F_X2"] = points[i + 1].X;
                    dr["F_Y2"] = points[i + 1].Y;
                }
                else
                {
                    dr["F_X2"] = points[0].X;
                    dr["F_Y2"] = points[0].Y;
                }
                m_LineTable.Rows.Add(dr);
            }
        }
        public void AddPolygon(string layer, string lineType, PointF[] points, string colorName)
        {
            for (int i = 0; i < points.Length; i++)
            {
                DataRow dr = m_LineTable.NewRow();
                dr["F_ID"] = m_LineId++;
                dr["F_Layer"] = layer;
                dr["F_LineType"] = lineType;
                if (colorName != string.Empty) dr["F_ColorName"] = colorName;
                dr["F_X1"] = points[i].X;
                dr["F_Y1"] = points[i].Y;
                if (i < points.Length - 1)
                {
                    dr["F_X2"] = points[i + 1].X;
                    dr["F_Y2"] = points[i + 1].Y;
                }
                else
                {
                    dr["F_X2"] = points[0].X;
                    dr["F_Y2"] = points[0].Y;
                }
                m_LineTable.Rows.Add(dr);
            }
        }

        #endregion

        //円
        #region AddCircle

        public void AddCircle(string layer, string lineType, int color, PointF center, float radius)
        {
            DataRow dr = m_CircleTable.NewRow();
            dr["F_ID"] = m_CircleId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_X"] = center.X;
            dr["F_Y"] = center.Y;
            dr["F_Radius"] = radius;
            m_CircleTable.Rows.Add(dr);
        }
        public void AddCircle(int index, string layer, string lineType, PointF center, float radius)
        {
            DataRow dr = m_CircleTable.NewRow();
            dr["F_ID"] = index;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X"] = center.X;
            dr["F_Y"] = center.Y;
            dr["F_Radius"] = radius;
            m_CircleTable.Rows.Add(dr);
        }
        public void AddCircle(string layer, string lineType, PointF center, float radius)
        {
            DataRow dr = m_CircleTable.NewRow();
            dr["F_ID"] = m_CircleId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X"] = center.X;
            dr["F_Y"] = center.Y;
            dr["F_Radius"] = radius;
            m_CircleTable.Rows.Add(dr);
        }
        public void AddCircle(string layer, string lineType, PointF center, float radius, int color = -1)
        {
            DataRow dr = m_CircleTable.NewRow();
            dr["F_ID"] = m_CircleId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (color != -1) dr["F_Color"] = color;
            dr["F_X"] = center.X;
            dr["F_Y"] = center.Y;
            dr["F_Radius"] = radius;
            m_CircleTable.Rows.Add(dr);
        }
        public void AddCircle(string layer, string lineType, PointF center, float radius, string colorName)
        {
            DataRow dr = m_CircleTable.NewRow();
            dr["F_ID"] = m_CircleId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (colorName != string.Empty) dr["F_ColorName"] = colorName;
            dr["F_X"] = center.X;
            dr["F_Y"] = center.Y;
            dr["F_Radius"] = radius;
            m_CircleTable.Rows.Add(dr);
        }

        #endregion

        //円弧
        #region AddArc

        public void AddArc(string layer, string lineType, int color, PointF center, float radius, float startAngle, float endAngle)
        {
            DataRow dr = m_ArcTable.NewRow();
            dr["F_ID"] = m_ArcId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_X"] = center.X;
            dr["F_Y"] = center.Y;
            dr["F_Radius"] = radius;
            dr["F_StartAngle"] = startAngle;
            dr["F_EndAngle"] = endAngle;
            m_ArcTable.Rows.Add(dr);
        }
        public void AddArc(int index, string layer, string lineType, PointF center, float radius, float startAngle, float endAngle)
        {
            DataRow dr = m_ArcTable.NewRow();
            dr["F_ID"] = index;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X"] = center.X;
            dr["F_Y"] = center.Y;
            dr["F_Radius"] = radius;
            dr["F_StartAngle"] = startAngle;
            dr["F_EndAngle"] = endAngle;
            m_ArcTable.Rows.Add(dr);
        }
        public void AddArc(string layer, string lineType, PointF center, float radius, float startAngle, float endAngle)
        {
            DataRow dr = m_ArcTable.NewRow();
            dr["F_ID"] = m_ArcId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_X"] = center.X;
            dr["F_Y"] = center.Y;
            dr["F_Radius"] = radius;
            dr["F_StartAngle"] = startAngle;
            dr["F_EndAngle"] = endAngle;
            m_ArcTable.Rows.Add(dr);
        }
        public void AddArc(string layer, string lineType, PointF center, float radius, float startAngle, float endAngle, int color = -1)
        {
            DataRow dr = m_ArcTable.NewRow();
            dr["F_ID"] = m_ArcId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (color != -1) dr["F_Color"] = color;
            dr["F_X"] = center.X;
            dr["F_Y"] = center.Y;
            dr["F_Radius"] = radius;
            dr["F_StartAngle"] = startAngle;
            dr["F_EndAngle"] = endAngle;
            m_ArcTable.Rows.Add(dr);
        }
        public void AddArc(string layer, string lineType, PointF center, float radius, float startAngle, float endAngle, string colorName)
        {
            DataRow dr = m_ArcTable.NewRow();
            dr["F_ID"] = m_ArcId++;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            if (colorName != string.Empty) dr["F_ColorName"] = colorName;
            dr["F_X"] = center.X;
            dr["F_Y"] = center.Y;
            dr["F_Radius"] = radius;
            dr["F_StartAngle"] = startAngle;
            dr["F_EndAngle"] = endAngle;
            m_ArcTable.Rows.Add(dr);
        }

        #endregion

        //文字列
        #region AddText

        public void AddText(string layer, int color, string text, float height, PointF point, string style, float angle)
        {
            // Empty text adds no row and uses no id. A null text is not caught here.
            if (text == string.Empty)
                return;
            DataRow dr = m_TextTable.NewRow();
            dr["F_ID"] = m_TextId++;
            dr["F_Layer"] = layer;
            dr["F_Color"] = color;
            dr["F_Text"] = text;
            dr["F_Height"] = height;
            dr["F_X"] = point.X;
            dr["F_Y"] = point.Y;
            dr["F_Style"] = style;
            dr["F_Angle"] = angle;
            m_TextTable.Rows.Add(dr);
        }
        public void AddText(string layer, string text, float height, PointF point, string style, float angle)
        {
            if (text == string.Empty)
                return;
            DataRow dr = m_TextTable.NewRow();
            dr["F_ID"] = m_TextId++;
            dr["F_Layer"] = layer;
            dr["F_Text"] = text;
            dr["F_Height"] = height;
            dr["F_X"] = point.X;
            dr["F_Y"] = point.Y;
            dr["F_Style"] = style;
            dr["F_Angle"] = angle;
            m_TextTable.Rows.Add(dr);
        }
        public void AddText(string layer, string text, float height, PointF point, string style, float angle, int color = -1)
        {
            if (text == string.Empty)
                return;
            DataRow dr = m_TextTable.NewRow();
            dr["F_ID"] = m_TextId++;
            dr["F_Layer"] = layer;
            if (color != -1) dr["F_Color"] = color;
            dr["F_Text"] = text;
            dr["F_Height"] = height;
            dr["F_X"] = point.X;
            dr["F_Y"] = point.Y;
            dr["F_Style"] = style;
            dr["F_Angle"] = angle;
            m_TextTable.Rows.Add(dr);
        }
        public void AddText(string layer, string text, float height, PointF point, string style, float angle, string colorName)
        {
            if (text == string.Empty)
                return;
            DataRow dr = m_TextTable.NewRow();
            dr["F_ID"] = m_TextId++;
            dr["F_Layer"] = layer;
            if (colorName != string.Empty) dr["F_ColorName"] = colorName;
            dr["F_Text"] = text;
            dr["F_Height"] = height;
            dr["F_X"] = point.X;
            dr["F_Y"] = point.Y;
            dr["F_Style"] = style;
            dr["F_Angle"] = angle;
            m_TextTable.Rows.Add(dr);
        }

        #endregion

        //寸法
        #region AddDimension

        public void AddDimension(string layer, DimensionSideEnum side, float offset, float extRatio, PointF start, PointF end, string text, string textStyle, float textHeight, DimensionTextLocationEnum textLocation)
        {
            DataRow dr = m_DimensionTable.NewRow();
            dr["F_ID"] = m_DimensionId++;
            dr["F_Layer"] = layer;
            dr["F_Side"] = side.ToString();
            dr["F_Offset"] = offset;
            dr["F_ExtRatio"] = extRatio;
            dr["F_X1"] = start.X;
            dr["F_Y1"] = start.Y;
            dr["F_X2"] = end.X;
            dr["F_Y2"] = end.Y;
            dr["F_Text"] = text;
            dr["F_TextStyle"] = textStyle;
            dr["F_TextHeight"] = textHeight;
            dr["F_TextLocation"] = textLocation.ToString();
            m_DimensionTable.Rows.Add(dr);
        }
        public void AddDimension(string layer, DimensionSideEnum side, float extRatio, PointF start, PointF end, string text, string textStyle, float textHeight, DimensionTextLocationEnum textLocation)
        {
            DataRow dr = m_DimensionTable.NewRow();
            dr["F_ID"] = m_DimensionId++;
            dr["F_Layer"] = layer;
            dr["F_Side"] = side.ToString();
            dr["F_ExtRatio"] = extRatio;
            dr["F_X1"] = start.X;
            dr["F_Y1"] = start.Y;
            dr["F_X2"] = end.X;
            dr["F_Y2"] = end.Y;
            dr["F_Text"] = text;
            dr["F_TextStyle"] = textStyle;
            dr["F_TextHeight"] = textHeight;
            dr["F_TextLocation"] = textLocation.ToString();
            m_DimensionTable.Rows.Add(dr);
        }

        #endregion

        //ハッチング
        #region AddHatching

        public void AddHatching(string layer, string lineType, int color, HatchingEnum type, float pitch, PointF[] vertices)
        {
            DataRow dr = m_HatchingTable.NewRow();
            dr["F_ID"] = m_HatchingId++;
            dr["F_IsLine"] = false;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_HatchingType"] = type.ToString();
            dr["F_Pitch"] = pitch;
            dr["F_X1"] = vertices[0].X;
            dr["F_Y1"] = vertices[0].Y;
            dr["F_X2"] = vertices[1].X;
            dr["F_Y2"] = vertices[1].Y;
            dr["F_X3"] = vertices[2].X;
            dr["F_Y3"] = vertices[2].Y;
            dr["F_X4"] = vertices[3].X;
            dr["F_Y4"] = vertices[3].Y;
            m_HatchingTable.Rows.Add(dr);
        }
        public void AddHatching(string layer, string lineType, HatchingEnum type, float pitch, PointF[] vertices)
        {
            DataRow dr = m_HatchingTable.NewRow();
            dr["F_ID"] = m_HatchingId++;
            dr["F_IsLine"] = false;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_HatchingType"] = type.ToString();
            dr["F_Pitch"] = pitch;
            dr["F_X1"] = vertices[0].X;
            dr["F_Y1"] = vertices[0].Y;
            dr["F_X2"] = vertices[1].X;
            dr["F_Y2"] = vertices[1].Y;
            dr["F_X3"] = vertices[2].X;
            dr["F_Y3"] = vertices[2].Y;
            dr["F_X4"] = vertices[3].X;
            dr["F_Y4"] = vertices[3].Y;
            m_HatchingTable.Rows.Add(dr);
        }
        /// <summary>
        /// Corners are stored counter-clockwise starting at (Left, Bottom). Here Bottom is Y +
        /// Height, so with Y upward the rectangle's Y is its lower edge.
        /// </summary>
        public void AddHatching(string layer, string lineType, int color, HatchingEnum type, float pitch, RectangleF rect)
        {
            DataRow dr = m_HatchingTable.NewRow();
            dr["F_ID"] = m_HatchingId++;
            dr["F_IsLine"] = false;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_HatchingType"] = type.ToString();
            dr["F_Pitch"] = pitch;
            dr["F_X1"] = rect.Left;
            dr["F_Y1"] = rect.Bottom;
            dr["F_X2"] = rect.Right;
            dr["F_Y2"] = rect.Bottom;
            dr["F_X3"] = rect.Right;
            dr["F_Y3"] = rect.Top;
            dr["F_X4"] = rect.Left;
            dr["F_Y4"] = rect.Top;
            m_HatchingTable.Rows.Add(dr);
        }
        public void AddHatching(string layer, string lineType, HatchingEnum type, float pitch, RectangleF rect)
        {
            DataRow dr = m_HatchingTable.NewRow();
            dr["F_ID"] = m_HatchingId++;
            dr["F_IsLine"] = false;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_HatchingType"] = type.ToString();
            dr["F_Pitch"] = pitch;
            dr["F_X1"] = rect.Left;
            dr["F_Y1"] = rect.Bottom;
            dr["F_X2"] = rect.Right;
            dr["F_Y2"] = rect.Bottom;
            dr["F_X3"] = rect.Right;
            dr["F_Y3"] = rect.Top;
            dr["F_X4"] = rect.Left;
            dr["F_Y4"] = rect.Top;
            m_HatchingTable.Rows.Add(dr);
        }
        /// <summary>
        /// Each line is stored by its LineString, joined with '|', and the result is later parsed
        /// back as comma-separated x1,y1,x2,y2.
        /// </summary>
        public void AddHatching(string layer, string lineType, int color, float pitch, Line[] lines)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lines.Length; i++)
            {
                sb.Append(lines[i].LineString);
                if (i < lines.Length - 1)
                    sb.Append("|");
            }
            DataRow dr = m_HatchingTable.NewRow();
            dr["F_ID"] = m_HatchingId++;
            dr["F_IsLine"] = true;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Color"] = color;
            dr["F_Pitch"] = pitch;
            dr["F_Lines"] = sb.ToString();
            m_HatchingTable.Rows.Add(dr);
        }
        public void AddHatching(string layer, string lineType, float pitch, Line[] lines)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lines.Length; i++)
            {
                sb.Append(lines[i].LineString);
                if (i < lines.Length - 1)
                    sb.Append("|");
            }
            DataRow dr = m_HatchingTable.NewRow();
            dr["F_ID"] = m_HatchingId++;
            dr["F_IsLine"] = true;
            dr["F_Layer"] = layer;
            dr["F_LineType"] = lineType;
            dr["F_Pitch"] = pitch;
            dr["F_Lines"] = sb.ToString();
            m_HatchingTable.Rows.Add(dr);
        }

        #endregion

        public void RotateLines(PointF point, float angle)
        {
            // Angles are in degrees, and a positive angle rotates counter-clockwise about point.
            // Rotating (1,0) by 90 degrees about the origin gives (0,1), within float rounding.
            double radian = Math.PI * angle / 180;
            for (int i = 0; i < m_LineTable.Rows.Count; i++)
            {
                DataRow dr = m_LineTable.Rows[i];
                float x1 = Convert.ToSingle(dr["F_X1"]);
                float y1 = Convert.ToSingle(dr["F_Y1"]);
                float x2 = Convert.ToSingle(dr["F_X2"]);
                float y2 = Convert.ToSingle(dr["F_Y2"]);

                x1 -= point.X;
                y1 -= point.Y;
                x2 -= point.X;
                y2 -= point.Y;
                float sin = (float)Math.Sin(radian);
                float cos = (float)Math.Cos(radian);
                float rx1 = x1 * cos - y1 * sin;
                float ry1 = y1 * cos + x1 * sin;
                float rx2 = x2 * cos - y2 * sin;
                float ry2 = y2 * cos + x2 * sin;
                rx1 += point.X;
                ry1 += point.Y;
                rx2 += point.X;
                ry2 += point.Y;

                dr["F_X1"] = rx1;
                dr["F_Y1"] = ry1;
                dr["F_X2"] = rx2;
                dr["F_Y2"] = ry2;
            }
        }
        /// <summary>
        /// Only centres move. The radius is unchanged by rotation.
        /// </summary>
        public void RotateCircles(PointF point, float angle)
        {
            double radian = Math.PI * angle / 180;
            for (int i = 0; i < m_CircleTable.Rows.Count; i++)
            {
                DataRow dr = m_CircleTable.Rows[i];
                float x = Convert.ToSingle(dr["F_X"]);
                float y = Convert.ToSingle(dr["F_Y"]);

                x -= point.X;
                y -= point.Y;
                float sin = (float)Math.Sin(radian);
                float cos = (float)Math.Cos(radian);
                float rx = x * cos - y * sin;
                float ry = y * cos + x * sin;
                rx += point.X;
                ry += point.Y;

                dr["F_X"] = rx;
                dr["F_Y"] = ry;
            }
        }
        public void RotateArcs(PointF point, float angle)
        {
            double radian = Math.PI * angle / 180;
            for (int i = 0; i < m_ArcTable.Rows.Count; i++)
            {
                DataRow dr = m_ArcTable.Rows[i];
                float x = Convert.ToSingle(dr["F_X"]);
                float y = Convert.ToSingle(dr["F_Y"]);

                x -= point.X;
                y -= point.Y;
                float sin = (float)Math.Sin(radian);
                float cos = (float)Math.Cos(radian);
                float rx = x * cos - y * sin;
                float ry = y * cos + x * sin;
                rx += point.X;
                ry += point.Y;

                dr["F_X"] = rx;
                dr["F_Y"] = ry;

                float sa = Convert.ToSingle(dr["F_StartAngle"]);
                float ea = Convert.ToSingle(dr["F_EndAngle"]);
                // Rotated arc angles are wrapped only once into 0..360, so a single call with
                // |angle| of 360 or more can leave values outside that range.
                sa += angle;
                if (sa < 0)
                    sa += 360;
                else if (sa >= 360)
                    sa -= 360;
                ea += angle;
                if (ea < 0)
                    ea += 360;
                else if (ea >= 360)
                    ea -= 360;

                dr["F_StartAngle"] = sa;
                dr["F_EndAngle"] = ea;
            }
        }
        public void RotateText(PointF point, float angle)
        {
            double radian = Math.PI * angle / 180;
            for (int i = 0; i < m_TextTable.Rows.Count; i++)
            {
                DataRow dr = m_TextTable.Rows[i];
                float x = Convert.ToSingle(dr["F_X"]);
                float y = Convert.ToSingle(dr["F_Y"]);

                x -= point.X;
                y -= point.Y;
                float sin = (float)Math.Sin(radian);
                float cos = (float)Math.Cos(radian);
                float rx = x * cos - y * sin;
                float ry = y * cos + x * sin;
                rx += point.X;
                ry += point.Y;

                dr["F_X"] = rx;
                dr["F_Y"] = ry;

                // Text angle is increased by the rotation angle, so any earlier angle on the row
                // is kept.
                dr["F_Angle"] = Convert.ToSingle(dr["F_Angle"]) + angle;
            }
        }

        public void InvertLines(LineObject line)
        {
            for (int i = 0; i < m_LineTable.Rows.Count; i++)
            {
                DataRow dr = m_LineTable.Rows[i];
                float x1 = Convert.ToSingle(dr["F_X1"]);
                float y1 = Convert.ToSingle(dr["F_Y1"]);
                float x2 = Convert.ToSingle(dr["F_X2"]);
                float y2 = Convert.ToSingle(dr["F_Y2"]);

                // Only horizontal or vertical mirror lines are handled; for any other line the
                // rows are left untouched. Mirroring is about line.Start, so the line's other end
                // point is not used.
                if (line.IsHorizontal)
                {
                    y1 -= line.Start.Y;
                    y2 -= line.Start.Y;
                    y1 = -y1;
                    y2 = -y2;
                    y1 += line.Start.Y;
                    y2 += line.Start.Y;

                    dr["F_Y1"] = y1;
                    dr["F_Y2"] = y2;
                }
                else if (line.IsVertical)
                {
                    x1 -= line.Start.X;
                    x2 -= line.Start.X;
                    x1 = -x1;
                    x2 = -x2;
                    x1 += line.Start.X;
                    x2 += line.Start.X;

                    dr["F_X1"] = x1;
                    dr["F_X2"] = x2;
                }
            }
        }
        public void InvertCircles(LineObject line)
        {
            for (int i = 0; i < m_CircleTable.Rows.Count; i++)
            {
                DataRow dr = m_CircleTable.Rows[i];
                float x = Convert.ToSingle(dr["F_X"]);
                float y = Convert.ToSingle(dr["F_Y"]);

                if (line.IsHorizontal)
                {
                    y -= line.Start.Y;
                    y = -y;
                    y += line.Start.Y;

                    dr["F_Y"] = y;
                }
                else if (line.IsVertical)
                {
                    x -= line.Start.X;
                    x = -x;
                    x += line.Start.X;

                    dr["F_X"] = x;
                }
            }
        }
        public void InvertArcs(LineObject line)
        {
            for (int i = 0; i < m_ArcTable.Rows.Count; i++)
            {
                DataRow dr = m_ArcTable.Rows[i];
                float x = Convert.ToSingle(dr["F_X"]);
                float y = Convert.ToSingle(dr["F_Y"]);

                if (line.IsHorizontal)
                {
                    y -= line.Start.Y;
                    y = -y;
                    y += line.Start.Y;

                    dr["F_Y"] = y;

                    float sa = Convert.ToSingle(dr["F_StartAngle"]);
                    float ea = Convert.ToSingle(dr["F_EndAngle"]);
                    // A mirror across a horizontal line maps each angle a to -a (wrapped into
                    // 0..360) and swaps start and end, so the arc keeps its counter-clockwise
                    // sweep. For example, start 30 and end 120 become start 240 and end 330.
                    sa = -sa;
                    if (sa < 0)
                        sa += 360;
                    ea = -ea;
                    if (ea < 0)
                        ea += 360;

                    dr["F_StartAngle"] = ea;
                    dr["F_EndAngle"] = sa;
                }
                else if (line.IsVertical)
                {
                    x -= line.Start.X;
                    x = -x;
                    x += line.Start.X;

                    dr["F_X"] = x;

                    float sa = Convert.ToSingle(dr["F_StartAngle"]);
                    float ea = Convert.ToSingle(dr["F_EndAngle"]);
                    // A mirror across a vertical line maps each angle a to 180 - a and swaps start
                    // and end. For example, start 30 and end 120 become start 60 and end 150.
                    sa = 180 - sa;
                    if (sa < 0)
                        sa += 360;
                    ea = 180 - ea;
                    if (ea < 0)
                        ea += 360;

                    dr["F_StartAngle"] = ea;
                    dr["F_EndAngle"] = sa;
                }
            }
        }
        public void InvertText(LineObject line)
        {
            for (int i = 0; i < m_TextTable.Rows.Count; i++)
            {
                DataRow dr = m_TextTable.Rows[i];
                string text = dr["F_Text"].ToString();
                float x = Convert.ToSingle(dr["F_X"]);
                float y = Convert.ToSingle(dr["F_Y"]);
                // Estimated text width is half of TextHeight times Scale per Shift_JIS byte, so a
                // full-width character counts twice. With the defaults 2.5 and 50, the three-byte
                // text "A12" gives 0.5 * 2.5 * 50 * 3 = 187.5. The estimate uses the class-wide
                // TextHeight, not the row's F_Height.
                float width = 0.5f * TextHeight * Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);

                // Text is mirrored by position only; F_Angle is left unchanged.
                if (line.IsHorizontal)
                {
                    y -= line.Start.Y;
                    y = -y;
                    y += line.Start.Y;

                    dr["F_Y"] = y;
                }
                else if (line.IsVertical)
                {
                    x -= line.Start.X;
                    x = -x;
                    x += line.Start.X;

                    // On a vertical mirror the insertion point is moved left by the estimated
                    // width, so the text still reads left to right and ends near where it used to
                    // start.
                    dr["F_X"] = x - width;
                }
            }
        }
        public void InvertDimensions(LineObject line)
        {
            for (int i = 0; i < m_DimensionTable.Rows.Count; i++)
            {
                DataRow dr = m_DimensionTable.Rows[i];
                string side = dr["F_Side"].ToString();
                string textLocation = dr["F_TextLocation"].ToString();
                float x1 = Convert.ToSingle(dr["F_X1"]);
                float y1 = Convert.ToSingle(dr["F_Y1"]);
                float x2 = Convert.ToSingle(dr["F_X2"]);
                float y2 = Convert.ToSingle(dr["F_Y2"]);

                if (line.IsHorizontal)
                {
                    y1 -= line.Start.Y;
                    y2 -= line.Start.Y;
                    y1 = -y1;
                    y2 = -y2;
                    y1 += line.Start.Y;
                    y2 += line.Start.Y;

                    dr["F_Y1"] = y1;
                    dr["F_Y2"] = y2;

                    // A horizontal mirror swaps Positive and Negative sides. For the vertical-side
                    // kinds, it swaps the text location between top and bottom instead.
                    if (side == DimensionSideEnum.Positive.ToString())
                        dr["F_Side"] = DimensionSideEnum.Negative.ToString();
                    else if (side == DimensionSideEnum.Negative.ToString())
                        dr["F_Side"] = DimensionSideEnum.Positive.ToString();
                    if (side == DimensionSideEnum.PositiveVertical.ToString()
                     || side == DimensionSideEnum.NegativeVertical.ToString())
                    {
                        if (textLocation == DimensionTextLocationEnum.TopLeft.ToString())
                            dr["F_TextLocation"] = DimensionTextLocationEnum.BottomLeft.ToString();
                        else if (textLocation == DimensionTextLocationEnum.BottomLeft.ToString())
                            dr["F_TextLocation"] = DimensionTextLocationEnum.TopLeft.ToString();
                        else if (textLocation == DimensionTextLocationEnum.TopRight.ToString())
                            dr["F_TextLocation"] = DimensionTextLocationEnum.BottomRight.ToString();
                        else if (textLocation == DimensionTextLocationEnum.BottomRight.ToString())
                            dr["F_TextLocation"] = DimensionTextLocationEnum.TopRight.ToString();
                    }
                }
                else if (line.IsVertical)
                {
                    x1 -= line.Start.X;
                    x2 -= line.Start.X;
                    x1 = -x1;
                    x2 = -x2;
                    x1 += line.Start.X;
                    x2 += line.Start.X;

                    dr["F_X1"] = x1;
                    dr["F_X2"] = x2;

                    // A vertical mirror swaps PositiveVertical and NegativeVertical. For
                    // horizontal-side dimensions, it swaps the text location between left and
                    // right.
                    if (side == DimensionSideEnum.PositiveVertical.ToString())
                        dr["F_Side"] = DimensionSideEnum.NegativeVertical.ToString();
                    else if (side == DimensionSideEnum.NegativeVertical.ToString())
                        dr["F_Side"] = DimensionSideEnum.PositiveVertical.ToString();
                    if (side == DimensionSideEnum.Positive.ToString()
                     || side == DimensionSideEnum.Negative.ToString())
                    {
                        if (textLocation == DimensionTextLocationEnum.TopLeft.ToString())
                            dr["F_TextLocation"] = DimensionTextLocationEnum.TopRight.ToString();
                        else if (textLocation == DimensionTextLocationEnum.TopRight.ToString())
                            dr["F_TextLocation"] = DimensionTextLocationEnum.TopLeft.ToString();
                        else if (textLocation == DimensionTextLocationEnum.BottomLeft.ToString())
                            dr["F_TextLocation"] = DimensionTextLocationEnum.BottomRight.ToString();
                        else if (textLocation == DimensionTextLocationEnum.BottomRight.ToString())
                            dr["F_TextLocation"] = DimensionTextLocationEnum.BottomLeft.ToString();
                    }
                }
            }
        }

        public void CopyInvertLines(Drawing drawing, LineObject line)
        {
            // The mirrored copy is built in a temporary Drawing and then appended, so the
            // originals stay in place. Only the chosen table is copied and mirrored; rows of the
            // other tables are left as they are.
            Drawing d = new Drawing();
            for (int i = 0; i < drawing.LineTable.Rows.Count; i++)
            {
                d.LineTable.ImportRow(drawing.LineTable.Rows[i]);
            }
            d.InvertLines(line);
            // The copies are added to the drawing passed in, not to this instance. Their F_ID
            // values repeat the originals'.
            drawing.AddDrawing(d);
            d.Dispose();
        }
        public void CopyInvertCircles(Drawing drawing, LineObject line)
        {
            Drawing d = new Drawing();
            for (int i = 0; i < drawing.CircleTable.Rows.Count; i++)
            {
                d.CircleTable.ImportRow(drawing.CircleTable.Rows[i]);
            }
            d.InvertCircles(line);
            drawing.AddDrawing(d);
            d.Dispose();
        }
        public void CopyInvertArcs(Drawing drawing, LineObject line)
        {
            Drawing d = new Drawing();
            for (int i = 0; i < drawing.ArcTable.Rows.Count; i++)
            {
                d.ArcTable.ImportRow(drawing.ArcTable.Rows[i]);
            }
            d.InvertArcs(line);
            drawing.AddDrawing(d);
            d.Dispose();
        }
        public void CopyInvertDimensions(Drawing drawing, LineObject line)
        {
            Drawing d = new Drawing();
            for (int i = 0; i < drawing.DimensionTable.Rows.Count; i++)
            {
                d.DimensionTable.ImportRow(drawing.DimensionTable.Rows[i]);
            }
            d.InvertDimensions(line);
            drawing.AddDrawing(d);
            d.Dispose();
        }

        #region WriteDxf

        /// <summary>
        /// 図形データをDXFファイルに出力
        /// </summary>
        /// <param name="templateFile">テンプレートファイル</param>
        /// <param name="outputFile">出力ファイル</param>
        /// <returns>DXFファイル書き込みの戻り値</returns>
        public int WriteDxf(string templateFile, string outputFile)
        {
            try
            {
                //指定したテンプレートファイルが存在しない場合、例外を投げる
                if (!System.IO.File.Exists(templateFile)) throw new System.IO.FileNotFoundException("ﾃﾝﾌﾟﾚｰﾄﾌｧｲﾙが見つかりません。", templateFile);

                Dxf dxf = new Dxf();

                //DXFファイルの設定を行う
                dxf.Scale = Scale;
                dxf.DimensionStyle = DimensionStyle;
                dxf.DimensionOffset = DimensionOffset;
                dxf.DimensionExtLength = DimensionExtLength;
                dxf.DimensionUseText = DimensionUseText;
                dxf.Initialize();
                // The settings above are copied to the Dxf object and Initialize is called before
                // the template is read.
                dxf.Read(templateFile);

                //線を追加
                for (int i = 0; i < m_LineTable.Rows.Count; i++)
                {
                    DataRow dr = m_LineTable.Rows[i];
                    string layer = dr["F_Layer"].ToString();
                    string lineType = dr["F_LineType"].ToString();
                    // int.MinValue marks a row with no F_Color, so the colourless overload is used
                    // and the exported line gets no explicit colour.
                    int color = int.MinValue;
                    if (dr["F_Color"] != DBNull.Value)
                        color = Convert.ToInt32(dr["F_Color"]);
                    float x1 = Convert.ToSingle(dr["F_X1"]);
                    float y1 = Convert.ToSingle(dr["F_Y1"]);
                    float x2 = Convert.ToSingle(dr["F_X2"]);
                    float y2 = Convert.ToSingle(dr["F_Y2"]);
                    PointF start = new PointF(x1, y1);
                    PointF end = new PointF(x2, y2);

                    if (color == int.MinValue) dxf.Entities.Lines.Add(layer, lineType, start, end);
                    else dxf.Entities.Lines.Add(layer, lineType, color, start, end);
                }

                //円を追加
                for (int i = 0; i < m_CircleTable.Rows.Count; i++)
                {
                    DataRow dr = m_CircleTable.Rows[i];
                    string layer = dr["F_Layer"].ToString();
                    string lineType = dr["F_LineType"].ToString();
                    int color = int.MinValue;
                    if (dr["F_Color"] != DBNull.Value)
                        color = Convert.ToInt32(dr["F_Color"]);
                    float x = Convert.ToSingle(dr["F_X"]);
                    float y = Convert.ToSingle(dr["F_Y"]);
                    float radius = Convert.ToSingle(dr["F_Radius"]);
                    PointF point = new PointF(x, y);

                    if (color == int.MinValue) dxf.Entities.Circles.Add(layer, lineType, point, radius);
                    else dxf.Entities.Circles.Add(layer, lineType, color, point, radius);
                }

                //円弧を追加
                for (int i = 0; i < m_ArcTable.Rows.Count; i++)
                {
                    DataRow dr = m_ArcTable.Rows[i];
                    string layer = dr["F_Layer"].ToString();
                    string lineType = dr["F_LineType"].ToString();
                    int color = int.MinValue;
                    if (dr["F_Color"] != DBNull.Value)
                        color = Convert.ToInt32(dr["F_Color"]);
                    float x = Convert.ToSingle(dr["F_X"]);
                    float y = Convert.ToSingle(dr["F_Y"]);
                    float radius = Convert.ToSingle(dr["F_Radius"]);
                    float startAngle = Convert.ToSingle(dr["F_StartAngle"]);
                    float endAngle = Convert.ToSingle(dr["F_EndAngle"]);
                    PointF point = new PointF(x, y);

                    if (color == int.MinValue) dxf.Entities.Arcs.Add(layer, lineType, point, radius, startAngle, endAngle);
                    else dxf.Entities.Arcs.Add(layer, lineType, color, point, radius, startAngle, endAngle);
                }

                //文字列を追加
                for (int i = 0; i < m_TextTable.Rows.Count; i++)
                {
                    DataRow dr = m_TextTable.Rows[i];
                    string layer = dr["F_Layer"].ToString();
                    int color = int.MinValue;
                    if (dr["F_Color"] != DBNull.Value)
                        color = Convert.ToInt32(dr["F_Color"]);
                    string text = dr["F_Text"].ToString();
                    float height = Convert.ToSingle(dr["F_Height"]);
                    // Text heights are divided per target CAD before export: Jw_cad by 1.2 and
                    // Shimasen by 1.28, so a stored height of 2.4 is written as 2.0 for Jw_cad and
                    // 1.875 for Shimasen. The stored row keeps the undivided height.
                    if (Cad == CadEnum.Jw_cad) height = height / 1.2f;
                    else if (Cad == CadEnum.Shimasen) height = height / 1.28f;
                    // Horizontal text scale is 1.0 unless the target is AutoCad (0.8333333) or
                    // Shimasen (1 / 1.28 = 0.78125). It is a ratio to the height, so it stays the
                    // same whatever the height.
                    float scaleX = 1.0f;
                    if (Cad == CadEnum.AutoCad)
                        scaleX = 0.8333333f;
                    else if (Cad == CadEnum.Shimasen) scaleX = 1f / 1.28f;

                    float x = Convert.ToSingle(dr["F_X"]);
                    float y = Convert.ToSingle(dr["F_Y"]);
                    PointF point = new PointF(x, y);
                    string style = dr["F_Style"].ToString();
                    float angle = Convert.ToSingle(dr["F_Angle"]);

                    if (color == int.MinValue) dxf.Entities.Texts.Add(layer, text, height, scaleX, point, style, angle);
                    else dxf.Entities.Texts.Add(layer, color, text, height, scaleX, point, style, angle);
                }

                //寸法を追加
                for (int i = 0; i < m_DimensionTable.Rows.Count; i++)
                {
                    DataRow dr = m_DimensionTable.Rows[i];
                    string layer = dr["F_Layer"].ToString();
                    // F_Side and F_TextLocation are stored as enum names, and Enum.Parse throws on
                    // any other string. The catch below wraps that error in an
                    // ApplicationException.
                    DimensionSideEnum side = (DimensionSideEnum)Enum.Parse(typeof(DimensionSideEnum), dr["F_Side"].ToString());
                    // A dimension row without a numeric F_Offset falls back to the offset set on
                    // the Dxf object, which comes from DimensionOffset. The AddDimension overload
                    // without an offset relies on this fallback.
                    float offset = dxf.DimensionOffset;
                    if (Microsoft.VisualBasic.Information.IsNumeric(dr["F_Offset"])) offset = Convert.ToSingle(dr["F_Offset"]);
                    float extRatio = Convert.ToSingle(dr["F_ExtRatio"]);
                    float x1 = Convert.ToSingle(dr["F_X1"]);
                    float y1 = Convert.ToSingle(dr["F_Y1"]);
                    float x2 = Convert.ToSingle(dr["F_X2"]);
                    float y2 = Convert.ToSingle(dr["F_Y2"]);
                    PointF start = new PointF(x1, y1);
                    PointF end = new PointF(x2, y2);
                    string text = dr["F_Text"].ToString();
                    string textStyle = dr["F_TextStyle"].ToString();
                    float textHeight = Convert.ToSingle(dr["F_TextHeight"]);
                    // Dimension text height is divided only for Jw_cad; unlike plain text,
                    // Shimasen keeps the stored dimension text height.
                    if (Cad == CadEnum.Jw_cad) textHeight = textHeight / 1.2f;
                    DimensionTextLocationEnum textLocation = (DimensionTextLocationEnum)Enum.Parse(typeof(DimensionTextLocationEnum), dr["F_TextLocation"].ToString());

                    dxf.Blocks.Dimensions.Add(side, offset, extRatio, layer, start, end, text, textStyle, textHeight, textLocation);
                }

                //ハッチングを追加
                for (int i = 0; i < m_HatchingTable.Rows.Count; i++)
                {
                    DataRow dr = m_HatchingTable.Rows[i];
                    bool isLine = Convert.ToBoolean(dr["F_IsLine"]);
                    string layer = dr["F_Layer"].ToString();
                    string lineType = dr["F_LineType"].ToString();
                    int color = int.MinValue;
                    if (dr["F_Color"] != DBNull.Value)
                        color = Convert.ToInt32(dr["F_Color"]);
                    float pitch = Convert.ToSingle(dr["F_Pitch"]);
                    // F_IsLine picks the row layout. A false row holds four corner points plus
                    // F_HatchingType, and a true row holds only F_Lines. Each layout leaves the
                    // other's columns DBNull.
                    if (!isLine)
                    {
                        HatchingEnum type = (HatchingEnum)Enum.Parse(typeof(HatchingEnum), dr["F_HatchingType"].ToString());
                        float x1 = Convert.ToSingle(dr["F_X1"]);
                        float y1 = Convert.ToSingle(dr["F_Y1"]);
                        float x2 = Convert.ToSingle(dr["F_X2"]);
                        float y2 = Convert.ToSingle(dr["F_Y2"]);
                        float x3 = Convert.ToSingle(dr["F_X3"]);
                        float y3 = Convert.ToSingle(dr["F_Y3"]);
                        float x4 = Convert.ToSingle(dr["F_X4"]);
                        float y4 = Convert.ToSingle(dr["F_Y4"]);
                        PointF[] vertices = new PointF[4];
                        vertices[0] = new PointF(x1, y1);
                        vertices[1] = new PointF(x2, y2);
                        vertices[2] = new PointF(x3, y3);
                        vertices[3] = new PointF(x4, y4);

                        dxf.Blocks.Hatchings.Add(type, pitch, vertices, layer, lineType, color);
                    }
                    else
                    {
                        string lines = dr["F_Lines"].ToString();
                        // F_Lines is decoded as line strings separated by '|', each holding four
                        // comma-separated numbers x1,y1,x2,y2. A segment with fewer than four
                        // parts throws here.
                        string[] line = lines.Split('|');
                        Line[] array = new Line[line.Length];
                        for (int j = 0; j < line.Length; j++)
                        {
                            string[] l = line[j].Split(',');
                            float x1 = Convert.ToSingle(l[0]);
                            float y1 = Convert.ToSingle(l[1]);
                            float x2 = Convert.ToSingle(l[2]);
                            float y2 = Convert.ToSingle(l[3]);
                            array[j] = new Line(new PointF(x1, y1), new PointF(x2, y2));
                        }

                        dxf.Blocks.Hatchings.Add(pitch, array, layer, lineType, color);
                    }
                }

                // Returns whatever Dxf.Write returns for the output file.
                return dxf.Write(outputFile);
            }
            catch (Exception e)
            {
                // Every failure, including a missing template, is rethrown as an
                // ApplicationException whose message ends with the class and method name; the
                // original exception is kept as the inner exception.
                string s = e.Message + "(" + ClassName + ".WriteDxf)";
                throw new ApplicationException(s, e);
            }
            finally
            {
            }
        }

        #endregion

        public void AddDrawingPanel(DrawingPanel dp)
        {
            try
            {
                BaseLines baseLines = new BaseLines();
                Lines lines = new Lines();
                Circles circles = null;
                Arcs arcs = null;
                Strings strings = null;

                for (int i = 0; i < m_LineTable.Rows.Count; i++)
                {
                    DataRow dr = m_LineTable.Rows[i];
                    // A row without F_ID gets no Tag. Otherwise the id is stored as text in Tag.
                    int id = -1;
                    if (dr["F_ID"] != DBNull.Value)
                     id = Convert.ToInt32(dr["F_ID"]);
                    string layer = dr["F_Layer"].ToString();
                    string lineType = dr["F_LineType"].ToString();
                    // Colour precedence for the panel: F_ColorName wins, then F_Color mapped
                    // through ColorEnum, then the default m_Color (black). An unknown colour name
                    // gives a Color that is not a known colour, not an exception.
                    Color color = m_Color;
                    if (dr["F_ColorName"] != DBNull.Value)
                        color = Color.FromName(dr["F_ColorName"].ToString());
                    else if (dr["F_Color"] != DBNull.Value)
                        color = ConvertColor(Convert.ToInt32(dr["F_Color"]));
                    float x1 = Convert.ToSingle(dr["F_X1"]);
                    float y1 = Convert.ToSingle(dr["F_Y1"]);
                    float x2 = Convert.ToSingle(dr["F_X2"]);
                    float y2 = Convert.ToSingle(dr["F_Y2"]);
                    PointF start = new PointF(x1, y1);
                    PointF end = new PointF(x2, y2);

                    LineObject line = new LineObject(start, end);
                    line.Layer = layer;
                    line.Style = GetDashStyle(lineType);
                    line.Color = color;
                    line.Width = m_Width;
                    if (id != -1) line.Tag = id.ToString();
                    // Lines on the "BASELINE" layer go to the panel's base-line collection; all
                    // other lines go to the ordinary line list. The layer match is case-sensitive.
                    if (layer == "BASELINE") baseLines.Add(line);
                    else lines.Add(line);
                }

                circles = new Circles();
                for (int i = 0; i < m_CircleTable.Rows.Count; i++)
                {
                    DataRow dr = m_CircleTable.Rows[i];
                    int id = -1;
                    if (dr["F_ID"] != DBNull.Value)
                    id = Convert.ToInt32(dr["F_ID"]);
                    string layer = dr["F_Layer"].ToString();
                    string lineType = dr["F_LineType"].ToString();
                    Color color = m_Color;
                    if (dr["F_ColorName"] != DBNull.Value)
                        color = Color.FromName(dr["F_ColorName"].ToString());
                    else if (dr["F_Color"] != DBNull.Value)
                        color = ConvertColor(Convert.ToInt32(dr["F_Color"]));
                    float x = Convert.ToSingle(dr["F_X"]);
                    float y = Convert.ToSingle(dr["F_Y"]);
                    float radius = Convert.ToSingle(dr["F_Radius"]);
                    PointF center = new PointF(x, y);

                    CircleObject circle = new CircleObject(center, radius);
                    circle.Layer = layer;
                    circle.Style = GetDashStyle(lineType);
                    circle.Color = color;
                    circle.Width = m_Width;
                    if (id != -1) circle.Tag = id.ToString();
                    circles.Add(circle);
                }

                arcs = new Arcs();
                for (int i = 0; i < m_ArcTable.Rows.Count; i++)
                {
                    DataRow dr = m_ArcTable.Rows[i];
                    int id = -1;
                    if (dr["F_ID"] != DBNull.Value)
                        id = Convert.ToInt32(dr["F_ID"]);
                    string layer = dr["F_Layer"].ToString();
                    string lineType = dr["F_LineType"].ToString();
                    Color color = m_Color;
                    if (dr["F_ColorName"] != DBNull.Value)
                        color = Color.FromName(dr["F_ColorName"].ToString());
                    else if (dr["F_Color"] != DBNull.Value)
                        color = ConvertColor(Convert.ToInt32(dr["F_Color"]));
                    float x = Convert.ToSingle(dr["F_X"]);
                    float y = Convert.ToSingle(dr["F_Y"]);
                    float radius = Convert.ToSingle(dr["F_Radius"]);
                    float startAngle = Convert.ToSingle(dr["F_StartAngle"]);
                    float endAngle = Convert.ToSingle(dr["F_EndAngle"]);
                    PointF center = new PointF(x, y);

                    ArcObject arc = new ArcObject(center, radius, startAngle, endAngle);
                    arc.Layer = layer;
                    arc.Style = GetDashStyle(lineType);
                    arc.Color = color;
                    arc.Width = m_Width;
                    if (id != -1) arc.Tag = id.ToString();
                    arcs.Add(arc);
                }

                strings = new Strings();
                for (int i = 0; i < m_TextTable.Rows.Count; i++)
                {
                    DataRow dr = m_TextTable.Rows[i];
                    int id = -1;
                    if (dr["F_ID"] != DBNull.Value)
                        id = Convert.ToInt32(dr["F_ID"]);
                    string layer = dr["F_Layer"].ToString();
                    Color color = m_Color;
                    if (dr["F_ColorName"] != DBNull.Value)
                        color = Color.FromName(dr["F_ColorName"].ToString());
                    else if (dr["F_Color"] != DBNull.Value)
                        color = ConvertColor(Convert.ToInt32(dr["F_Color"]));
                    string text = dr["F_Text"].ToString();
                    float height = Convert.ToSingle(dr["F_Height"]);
                    float x = Convert.ToSingle(dr["F_X"]);
                    float y = Convert.ToSingle(dr["F_Y"]);
                    string style = dr["F_Style"].ToString();
                    float angle = Convert.ToSingle(dr["F_Angle"]);
                    PointF point = new PointF(x, y);

                    // Panel text uses the panel's current font family with the stored height as
                    // the font size. F_Style is read but only the height and family shape the
                    // font.
                    Font font = new System.Drawing.Font(dp.Strings.Font.FontFamily, height);
                    StringObject s = new StringObject(text, point, angle, font, color, layer);
                    if (id != -1) s.Tag = id.ToString();

                    strings.Add(s);
                }

                // Shapes are collected into local collections first and handed to the panel only
                // at the end, so an error in any row adds nothing to the panel.
                dp.BaseLines.AddLines(baseLines);
                dp.Lines.AddLines(lines);
                dp.Circles.AddCircles(circles);
                dp.Arcs.AddArcs(arcs);
                dp.Strings.AddStrings(strings);
            }
            catch (Exception e)
            {
                string s = e.Message + "(" + ClassName + ".AddDrawingPanel)";
                throw new ApplicationException(s, e);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Dxfの原点を返す
        /// </summary>
        /// <param name="paper">用紙（"A3"：297mm*420mm、"A2"：420mm*594mm、"A1"：594mm*841mm）</param>
        /// <param name="scale">縮尺（例：111.5）</param>
        /// <param name="leftBottom">jw_cadでの図枠の左下の座標（-200,-138.5など）</param>
        /// <returns>jw_cadでの原点座標</returns>
        public static PointF GetDxfOrigin(string paper, float scale, PointF leftBottom)
        {
            // Frame half-sizes default to the A3 values 200 x 138.5 and are 400 x 277 for A1 and
            // 283 x 196 for A2. Any other paper name falls back to the A3 values. The origin is
            // (leftBottom - halfSize) * scale; for A3 at scale 2 with leftBottom (-200, -138.5),
            // this gives (-800, -554).
            float width = 200.0f;
            float height = 138.5f;
            if (paper == "A1")
            {
                width = 400.0f;
                height = 277.0f;
            }
            else if (paper == "A2")
            {
                width = 283.0f;
                height = 196.0f;
            }
            float cadX = (leftBottom.X - width) * scale;
            float cadY = (leftBottom.Y - height) * scale;
            return new PointF(cadX, cadY);
        }

        #endregion

        #region プライベート

        private System.Drawing.Drawing2D.DashStyle GetDashStyle(string lineType)
        {
            // Line type names are matched case-insensitively, and unknown names draw solid. A null
            // lineType throws; it cannot come from a row, since DBNull.ToString() gives an empty
            // string.
            switch (lineType.ToUpper())
            {
                case "DASHED":
                    return System.Drawing.Drawing2D.DashStyle.Dash;
                case "HIDDEN":
                    return System.Drawing.Drawing2D.DashStyle.Dot;
                case "CENTER":
                    return System.Drawing.Drawing2D.DashStyle.DashDot;
                case "PHANTOM":
                    return System.Drawing.Drawing2D.DashStyle.DashDotDot;
                default:
                    return System.Drawing.Drawing2D.DashStyle.Solid;
            }
        }

        /// <summary>
        /// Column names here must match the string keys used everywhere in this class, and a
        /// misspelt key throws at run time. Columns have no defaults, so unset fields stay DBNull.
        /// </summary>
        private void InitializeDataSet()
        {
            m_LineTable = new DataTable("LineTable");
            DataColumn dc = new DataColumn("F_ID", typeof(int));
            m_LineTable.Columns.Add(dc);
            dc = new DataColumn("F_Layer", typeof(string));
            m_LineTable.Columns.Add(dc);
            dc = new DataColumn("F_LineType", typeof(string));
            m_LineTable.Columns.Add(dc);
            dc = new DataColumn("F_Color", typeof(int));
            m_LineTable.Columns.Add(dc);
            dc = new DataColumn("F_ColorName", typeof(string));
            m_LineTable.Columns.Add(dc);
            dc = new DataColumn("F_X1", typeof(float));
            m_LineTable.Columns.Add(dc);
            dc = new DataColumn("F_Y1", typeof(float));
            m_LineTable.Columns.Add(dc);
            dc = new DataColumn("F_X2", typeof(float));
            m_LineTable.Columns.Add(dc);
            dc = new DataColumn("F_Y2", typeof(float));
            m_LineTable.Columns.Add(dc);

            m_CircleTable = new DataTable("CircleTable");
            dc = new DataColumn("F_ID", typeof(int));
            m_CircleTable.Columns.Add(dc);
            dc = new DataColumn("F_Layer", typeof(string));
            m_CircleTable.Columns.Add(dc);
            dc = new DataColumn("F_LineType", typeof(string));
            m_CircleTable.Columns.Add(dc);
            dc = new DataColumn("F_Color", typeof(int));
            m_CircleTable.Columns.Add(dc);
            dc = new DataColumn("F_ColorName", typeof(string));
            m_CircleTable.Columns.Add(dc);
            dc = new DataColumn("F_X", typeof(float));
            m_CircleTable.Columns.Add(dc);
            dc = new DataColumn("F_Y", typeof(float));
            m_CircleTable.Columns.Add(dc);
            dc = new DataColumn("F_Radius", typeof(float));
            m_CircleTable.Columns.Add(dc);

            m_ArcTable = new DataTable("ArcTable");
            dc = new DataColumn("F_ID", typeof(int));
            m_ArcTable.Columns.Add(dc);
            dc = new DataColumn("F_Layer", typeof(string));
            m_ArcTable.Columns.Add(dc);
            dc = new DataColumn("F_LineType", typeof(string));
            m_ArcTable.Columns.Add(dc);
            dc = new DataColumn("F_Color", typeof(int));
            m_ArcTable.Columns.Add(dc);
            dc = new DataColumn("F_ColorName", typeof(string));
            m_ArcTable.Columns.Add(dc);
            dc = new DataColumn("F_X", typeof(float));
            m_ArcTable.Columns.Add(dc);
            dc = new DataColumn("F_Y", typeof(float));
            m_ArcTable.Columns.Add(dc);
            dc = new DataColumn("F_Radius", typeof(float));
            m_ArcTable.Columns.Add(dc);
            dc = new DataColumn("F_StartAngle", typeof(float));
            m_ArcTable.Columns.Add(dc);
            dc = new DataColumn("F_EndAngle", typeof(float));
            m_ArcTable.Columns.Add(dc);

            m_TextTable = new DataTable("TextTable");
            dc = new DataColumn("F_ID", typeof(int));
            m_TextTable.Columns.Add(dc);
            dc = new DataColumn("F_Layer", typeof(string));
            m_TextTable.Columns.Add(dc);
            dc = new DataColumn("F_Color", typeof(int));
            m_TextTable.Columns.Add(dc);
            dc = new DataColumn("F_ColorName", typeof(string));
            m_TextTable.Columns.Add(dc);
            dc = new DataColumn("F_Text", typeof(string));
            m_TextTable.Columns.Add(dc);
            dc = new DataColumn("F_Height", typeof(float));
            m_TextTable.Columns.Add(dc);
            dc = new DataColumn("F_X", typeof(float));
            m_TextTable.Columns.Add(dc);
            dc = new DataColumn("F_Y", typeof(float));
            m_TextTable.Columns.Add(dc);
            dc = new DataColumn("F_Style", typeof(string));
            m_TextTable.Columns.Add(dc);
            dc = new DataColumn("F_Angle", typeof(float));
            m_TextTable.Columns.Add(dc);

            m_DimensionTable = new DataTable("DimensionTable");
            dc = new DataColumn("F_ID", typeof(int));
            m_DimensionTable.Columns.Add(dc);
            dc = new DataColumn("F_Layer", typeof(string));
            m_DimensionTable.Columns.Add(dc);
            dc = new DataColumn("F_Side", typeof(string));
            m_DimensionTable.Columns.Add(dc);
            dc = new DataColumn("F_Offset", typeof(float));
            m_DimensionTable.Columns.Add(dc);
            dc = new DataColumn("F_ExtRatio", typeof(float));
            m_DimensionTable.Columns.Add(dc);
            dc = new DataColumn("F_X1", typeof(float));
            m_DimensionTable.Columns.Add(dc);
            dc = new DataColumn("F_Y1", typeof(float));
            m_DimensionTable.Columns.Add(dc);
            dc = new DataColumn("F_X2", typeof(float));
            m_DimensionTable.Columns.Add(dc);
            dc = new DataColumn("F_Y2", typeof(float));
            m_DimensionTable.Columns.Add(dc);

            dc = new DataColumn("F_Text", typeof(string));
            m_DimensionTable.Columns.Add(dc);
            dc = new DataColumn("F_TextStyle", typeof(string));
            m_DimensionTable.Columns.Add(dc);
            dc = new DataColumn("F_TextHeight", typeof(float));
            m_DimensionTable.Columns.Add(dc);
            dc = new DataColumn("F_TextLocation", typeof(string));
            m_DimensionTable.Columns.Add(dc);

            m_HatchingTable = new DataTable("HatchingTable");
            dc = new DataColumn("F_ID", typeof(int));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_IsLine", typeof(bool));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_Layer", typeof(string));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_LineType", typeof(string));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_Color", typeof(int));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_ColorName", typeof(string));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_HatchingType", typeof(string));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_Pitch", typeof(float));
            m_HatchingTable.Columns.Add(dc);

            dc = new DataColumn("F_Lines", typeof(string));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_X1", typeof(float));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_Y1", typeof(float));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_X2", typeof(float));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_Y2", typeof(float));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_X3", typeof(float));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_Y3", typeof(float));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_X4", typeof(float));
            m_HatchingTable.Columns.Add(dc);
            dc = new DataColumn("F_Y4", typeof(float));
            m_HatchingTable.Columns.Add(dc);
        }

        private Color ConvertColor(int color)
        {
            // Any int is cast to ColorEnum. A value with no member gives a number string, and
            // Color.FromName returns a Color that is not a known colour.
            ColorEnum colorEnum = (ColorEnum)color;
            return Color.FromName(colorEnum.ToString());
        }
        #endregion
    }
}
