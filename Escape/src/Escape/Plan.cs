/*
 * Renders one plan sheet into a Drawing: title-block text, extended base lines with labelled
 * circles, the polygons of one floor (or of one level's roof and ceiling) with labels, and a table
 * of those polygons' areas and coefficients. Draw is the only entry point. It first prepares the
 * sheet through DrawingArea and Esc, then runs DrawInfo, DrawBaseLine, DrawFloor and
 * DrawFloorTable in that order. DrawFloor returns the list of polygon names that becomes the table
 * rows. The setters must be used before Draw; m_Scale multiplies every sheet coordinate, while
 * m_Origin shifts only model geometry, not the title block or the table.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text;

using SYRALIO;

namespace Escape
{
    /// <summary>
    /// Holds the sheet settings and the source objects, and draws one plan when Draw is called;
    /// each drawing method rethrows any failure as an ApplicationException that carries only the
    /// original message.
    /// </summary>
    public class Plan
    {
        #region フィールド
        /// <summary>
        /// Supplies the company lines, staff name, job title, part numbering and base-line circle
        /// radius used while drawing.
        /// </summary>
        private Esc m_Esc = null;

        /// <summary>
        /// Source model: base lines and polygons are read from here and only read, never changed,
        /// by this class.
        /// </summary>
        private DrawingPanel m_Dp = null;
        /// <summary>
        /// Target that receives every line, circle, polygon and text; the constructor reads its
        /// defaults, so it must not be null there.
        /// </summary>
        private Drawing m_Drawing = null;

        private string m_Paper = "A3";
        /// <summary>
        /// Offset added to model coordinates (base lines, polygons, polygon centroids); title-block
        /// and table positions ignore it.
        /// </summary>
        private PointF m_Origin = PointF.Empty;
        /// <summary>
        /// Selects what DrawFloor draws: 1 means Floor1 and Earth polygons, any other value means
        /// the RoofN and CeilingN layers for that number.
        /// </summary>
        private int m_Floor = 0;

        private string m_DrawingNumber = string.Empty;
        private string m_DrawingTitle = string.Empty;
        /// <summary>
        /// Multiplier for every sheet coordinate and text width, and the denominator printed in the
        /// scale box as "1/" + value.
        /// </summary>
        private float m_Scale = 1.0f;
        private string m_TextStyle = "2.5x2.5";
        private float m_TextHeight = 2.5f;
        private float m_DimensionTextHeight = 2.5f;

        private float m_DimensionPitch = 6.0f;
        /// <summary>
        /// Distance, before scaling, by which base lines run past the drawing area on each side.
        /// </summary>
        private float m_ExtRatio = 22.0f;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Copies scale and text settings from the drawing so that Draw works without further
        /// setup; later setter calls override these copies.
        /// </summary>
        public Plan(Esc esc, DrawingPanel dp, Drawing dwg)
        {
            m_Esc = esc;

            m_Dp = dp;
            m_Drawing = dwg;

            m_Scale = m_Drawing.Scale;
            m_TextStyle = m_Drawing.TextStyle;
            m_TextHeight = m_Drawing.TextHeight;
            m_DimensionTextHeight = m_Drawing.DimensionTextHeight;

            // The int cast truncates, e.g. a dimension text height of 2.5 gives 6.25, stored as 6.
            m_DimensionPitch = (int)(2.5f * m_DimensionTextHeight);
            // With a text height of 2.5 this gives 17.5, truncated to 17.
            m_ExtRatio = (int)(7.0f * m_TextHeight);
        }
        #endregion

        #region プロパティ
        public Drawing Drawing { get { return m_Drawing; } }

        public string Paper { set { m_Paper = value; } }
        public PointF Origin { set { m_Origin = value; } }
        public int Floor { set { m_Floor = value; } }
        public string DrawingNumber { set { m_DrawingNumber = value; } }
        public string DrawingTitle { set { m_DrawingTitle = value; } }

        /// <summary>
        /// Changes only this plan's scale; the drawing's own Scale is left as it was read in the
        /// constructor.
        /// </summary>
        public float Scale { set { m_Scale = value; } }

        public string TextStyle { set { m_TextStyle = value; } }

        /// <summary>
        /// Setting the height also recomputes m_ExtRatio, here with factor 9, so 2.5 gives 22.5
        /// truncated to 22, rather than the 17 the constructor derives from the same height.
        /// </summary>
        public float TextHeight
        {
            set
            {
                m_TextHeight = value;
                m_ExtRatio = (int)(9.0f * m_TextHeight);
            }
        }

        public float DimensionTextHeight
        {
            set
            {
                // Keeps m_DimensionPitch in step with the new height, e.g. 3.0 gives 7.5,
                // truncated to 7.
                m_DimensionTextHeight = value;
                m_DimensionPitch = (int)(2.5f * m_DimensionTextHeight);
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Runs the sheet steps in a fixed order. DrawBaseLine needs the DrawingArea extents
        /// prepared by SetPlan, and DrawFloorTable needs the names returned by DrawFloor, so the
        /// calls cannot be reordered.
        /// </summary>
        public void Draw()
        {
            try
            {
                // The area object computes the extents Sx/Sy/Ex/Ey that DrawBaseLine later widens
                // by m_ExtRatio.
                DrawingArea da = new DrawingArea(m_Esc, m_Dp);
                da.SetPlan();

                m_Esc.SetPartNumber(m_Dp);

                DrawInfo();
                DrawBaseLine(da);

                // The names collected while drawing polygons become the rows of the table.
                List<string> lstFloor = DrawFloor();
                DrawFloorTable(lstFloor);
            }
            catch (Exception ex)
            {
                // Only the message survives; the inner exception and its stack trace are not
                // attached.
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// Writes the fixed title-block captions and then the variable values beneath them; all
        /// positions are sheet units multiplied by m_Scale, with captions at y = -126 and most
        /// values at y = -133.5.
        /// </summary>
        private void DrawInfo()
        {
            try
            {
                if (m_Drawing == null) return;

                string layer = DxfLayerEnum.BORDER.ToString();

                string textStyle = "3x3";
                float textHeight = 3.0f;
                float length = 0.0f;
                float width = 0.0f;

                PointF pt = PointF.Empty;
                bool bolText = true;

                // Captions use the 2x2 style; the later blocks reassign style and height before
                // each group.
                textStyle = "2x2"; textHeight = 2.0f;
                string text = "作成年月日";
                pt = new PointF(15.0f * m_Scale, -126.0f * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, pt, textStyle, 0.0f);

                text = "担当";
                pt = new PointF(15.0f * m_Scale, -133.5f * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, pt, textStyle, 0.0f);

                text = "縮  尺";
                pt = new PointF(37.0f * m_Scale, -126.0f * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, pt, textStyle, 0.0f);

                text = "工事名称";
                pt = new PointF(59.0f * m_Scale, -126.0f * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, pt, textStyle, 0.0f);

                text = "図面名称";
                pt = new PointF(119.0f * m_Scale, -126.0f * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, pt, textStyle, 0.0f);

                text = "図面番号";
                pt = new PointF(187.0f * m_Scale, -126.0f * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, pt, textStyle, 0.0f);


                // The company lines sit left of the captions at x = -100/-98 and are written only
                // when non-empty, so absent lines leave gaps rather than shifting the others up.
                if (m_Esc.MyCompanyName != string.Empty)
                {
                    textStyle = "3x3"; textHeight = 3.0f;
                    pt = new PointF(-100.0f * m_Scale, -128.0f * m_Scale);
                    this.m_Drawing.AddText(layer, 7, m_Esc.MyCompanyName, textHeight, pt, textStyle, 0.0f);
                }

                if (m_Esc.MyCompanyAddress != string.Empty)
                {
                    textStyle = "2x2"; textHeight = 2.0f;
                    pt = new PointF(-98.0f * m_Scale, -131.0f * m_Scale);
                    this.m_Drawing.AddText(layer, 7, m_Esc.MyCompanyAddress, textHeight, pt, textStyle, 0.0f);
                }

                if (m_Esc.MyCompanyPhone != string.Empty)
                {
                    textStyle = "2x2"; textHeight = 2.0f;
                    pt = new PointF(-98.0f * m_Scale, -134.0f * m_Scale);
                    this.m_Drawing.AddText(layer, 7, m_Esc.MyCompanyPhone, textHeight, pt, textStyle, 0.0f);
                }

                if (m_Esc.MyCompanyUrl != string.Empty)
                {
                    textStyle = "2x2"; textHeight = 2.0f;
                    pt = new PointF(-98.0f * m_Scale, -137.0f * m_Scale);
                    this.m_Drawing.AddText(layer, 7, m_Esc.MyCompanyUrl, textHeight, pt, textStyle, 0.0f);
                }

                bool bolDate = true;
                // The date and staff lines take whatever style was set last: 2x2 if any of
                // address, phone or URL was written, or if no company line was written at all; 3x3
                // if only the company name was written.
                string date = System.DateTime.Today.ToString("yyyy/MM/dd");
                pt = new PointF(15.0f * m_Scale, -130.0f * m_Scale);
                this.m_Drawing.AddText(layer, 7, date, textHeight, pt, textStyle, 0.0f);

                if (m_Esc.Staff != string.Empty)
                {
                    pt = new PointF(15.0f * m_Scale, -137.5f * m_Scale);
                    this.m_Drawing.AddText(layer, 7, m_Esc.Staff, textHeight, pt, textStyle, 0.0f);
                }

                bool bolScale = true;
                // m_Scale.ToString() uses the current culture, e.g. a scale of 100 gives "1/100".
                string scl = "1/" + m_Scale.ToString();

                // The Shift_JIS byte count estimates width: half-width characters count 1 and
                // full-width characters count 2, each taken as half the text height wide.
                length = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(scl);
                textStyle = "3x3"; textHeight = 3.0f;
                width = 0.5f * textHeight * length * m_Scale;
                // Centres the text on x = 46: with scale 100, "1/100" is 5 bytes, width =
                // 0.5*3*5*100 = 750, so x = 4600 - 375 = 4225.
                pt = new PointF(46.0f * m_Scale - 0.5f * width, -133.5f * m_Scale);
                this.m_Drawing.AddText(layer, 7, scl, textHeight, pt, textStyle, 0.0f);

                if (m_Esc.JobTitle != string.Empty)
                {
                    textStyle = "3x3"; textHeight = 3.0f;
                    pt = new PointF(59.0f * m_Scale, -133.5f * m_Scale);
                    this.m_Drawing.AddText(layer, m_Esc.JobTitle, textHeight, pt, textStyle, 0.0f);
                }

                if (m_DrawingTitle != string.Empty)
                {
                    textStyle = "3x3"; textHeight = 3.0f;
                    pt = new PointF(119.0f * m_Scale, -133.5f * m_Scale);
                    this.m_Drawing.AddText(layer, m_DrawingTitle, textHeight, pt, textStyle, 0.0f);
                }

                if (m_DrawingNumber != string.Empty)
                {
                    textStyle = "3x3"; textHeight = 3.0f;
                    // Centres the drawing number on x = 192.5 with the same byte-count width
                    // estimate as the scale text.
                    length = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(m_DrawingNumber);
                    width = 0.5f * textHeight * length * m_Scale;
                    pt = new PointF(192.5f * m_Scale - 0.5f * width, -133.5f * m_Scale);
                    this.m_Drawing.AddText(layer, m_DrawingNumber, textHeight, pt, textStyle, 0.0f);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Draws each base line of the model on the BASELINE layer in a chain line type. Horizontal
        /// and vertical lines are stretched past the drawing area and, when named, get a circle
        /// holding the name at their start end; any other line is drawn between its own end points
        /// without a label.
        /// </summary>
        private void DrawBaseLine(DrawingArea da)
        {
            try
            {
                string layer = DxfLayerEnum.BASELINE.ToString();

                string lineType = LineTypeEnum.ChainLine2.ToString();
                PointF pt1 = PointF.Empty;
                PointF pt2 = PointF.Empty;

                // One radius is computed for all labels, from the model, scale and text height.
                float radius = m_Esc.GetCircleRadiusOfBaseLine(m_Dp, m_Scale, m_TextHeight);

                for (int i = 0; i < m_Dp.BaseLines.Count; i++)
                {
                    LineObject lo = m_Dp.BaseLines[i];

                    // Widens the drawing area by m_ExtRatio sheet units on each side, e.g. ratio
                    // 17 at scale 50 adds 850 model units.
                    float sx = da.Sx - m_ExtRatio * m_Scale;
                    float sy = da.Sy - m_ExtRatio * m_Scale;
                    float ex = da.Ex + m_ExtRatio * m_Scale;
                    float ey = da.Ey + m_ExtRatio * m_Scale;

                    // A horizontal line keeps its own y values but takes the widened x range; a
                    // vertical line does the reverse.
                    if (lo.IsHorizontal)
                    {
                        pt1 = new PointF(m_Origin.X + sx, m_Origin.Y + lo.Sy);
                        pt2 = new PointF(m_Origin.X + ex, m_Origin.Y + lo.Ey);
                        this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                        if (lo.Name != string.Empty)
                        {
                            // The centre lies one radius left of the line start, so the circle
                            // touches the line's left end.
                            PointF pt = new PointF(pt1.X - radius, pt1.Y);

                            this.m_Drawing.AddCircle(layer, LineTypeEnum.Continuous.ToString(), pt, radius);

                            // Centres the name in the circle: x moves left by half the estimated
                            // width and y moves down by half the scaled text height.
                            float length = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(lo.Name);
                            PointF org = new PointF(pt.X - length / (float)2.0, pt.Y - m_TextHeight * m_Scale / 2.0f);

                            this.m_Drawing.AddText(layer, lo.Name, m_TextHeight, org, m_TextStyle, 0.0f);
                        }
                    }
                    else if (lo.IsVertical)
                    {
                        pt1 = new PointF(m_Origin.X + lo.Sx, m_Origin.Y + sy);
                        pt2 = new PointF(m_Origin.X + lo.Ex, m_Origin.Y + ey);
                        this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                        if (lo.Name != string.Empty)
                        {
                            // Here the circle hangs one radius below the lower end of the vertical
                            // line.
                            PointF pt = new PointF(pt1.X, pt1.Y - radius);

                            this.m_Drawing.AddCircle(layer, LineTypeEnum.Continuous.ToString(), pt, radius);

                            float length = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(lo.Name);
                            PointF org = new PointF(pt.X - length / (float)2.0, pt.Y - m_TextHeight * m_Scale / 2.0f);

                            this.m_Drawing.AddText(layer, lo.Name, m_TextHeight, org, m_TextStyle, 0.0f);
                        }
                    }
                    else
                    {
                        // Sloped lines are drawn at their own coordinates and get no label, even
                        // when named.
                        pt1 = new PointF(m_Origin.X + lo.Sx, m_Origin.Y + lo.Sy);
                        pt2 = new PointF(m_Origin.X + lo.Ex, m_Origin.Y + lo.Ey);
                        this.m_Drawing.AddLine(layer, lineType, pt1, pt2);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Draws the polygons of the selected floor, offset by m_Origin, and labels them at their
        /// centroid. It returns the names to list in the table: on floor 1 every polygon drawn,
        /// otherwise only those whose Info has a Type key.
        /// </summary>
        private List<string> DrawFloor()
        {
            try
            {
                List<string> lstFloor = new List<string>();
                string lineType = LineTypeEnum.Continuous.ToString();

                if (m_Floor == 1)
                {
                    string layer = DxfLayerEnum.FLOOR.ToString();

                    // Floor 1 draws both the Floor1 layer and the Earth layer onto the single
                    // FLOOR output layer.
                    string[] layers = { "Floor" + m_Floor.ToString(), LayerEnum.Earth.ToString() };
                    Polygons pgs = m_Dp.Polygons.SearchByLayer(layers);

                    for (int i = 0; i < pgs.Count; i++)
                    {
                        PolygonObject po = pgs[i];

                        lstFloor.Add(po.Name);

                        PointF[] pts = new PointF[po.Points.Length];

                        for (int j = 0; j < po.Points.Length; j++)
                        {
                            pts[j] = new PointF(m_Origin.X + po.Points[j].X, m_Origin.Y + po.Points[j].Y);
                        }

                        RectangleDiagonalEnum rgl = RectangleDiagonalEnum.Fill;
                        // Earth polygons get diagonal hatching, floor polygons a fill; the outline
                        // is continuous and the hatch pattern is Dashed2.
                        if (po.Layer == LayerEnum.Earth.ToString()) rgl = RectangleDiagonalEnum.Diagonal;
                        this.m_Drawing.AddPolygon(layer, lineType, pts, rgl, LineTypeEnum.Dashed2.ToString());

                        // 床ポリゴンの名称には高さを付加する。
                        string level = string.Empty;
                        if (po.Info.ContainsKey("Level"))
                        {
                            level = po.Info["Level"].ToString();

                            // A level of "0" gets no suffix; a positive value gets a plus sign,
                            // e.g. "300" becomes "+300" and "-150" stays as it is.
                            if (level != "0")
                            {
                                if (level.Substring(0, 1) != "-") level = "+" + level;
                            }
                        }

                        string text = po.Name;
                        // With no Level key, level stays empty, which is not "0", so the label
                        // becomes the name followed by " ()".
                        if (level != "0") text = text + " (" + level + ")";

                        float length = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
                        // Centres the label horizontally on the centroid; its baseline sits at the
                        // centroid's y.
                        PointF org = new PointF(m_Origin.X + po.Gx - length / (float)2.0, m_Origin.Y + po.Gy);
                        this.m_Drawing.AddText(layer, text, m_TextHeight, org, m_TextStyle, 0.0f);
                    }
                }
                else
                {
                    string layer = string.Empty;
                    // Every value other than 1, including 0, reads the RoofN and CeilingN layers
                    // for that number.
                    string[] layers = { "Roof" + m_Floor.ToString(), "Ceiling" + m_Floor.ToString() };
                    Polygons pgs = m_Dp.Polygons.SearchByLayer(layers);

                    for (int i = 0; i < pgs.Count; i++)
                    {
                        PolygonObject po = pgs[i];

                        // Polygons without a Type key are still drawn but are neither listed nor
                        // labelled.
                        if (po.Info.ContainsKey("Type"))
                        {
                            lstFloor.Add(po.Name);
                        }

                        PointF[] pts = new PointF[po.Points.Length];

                        for (int j = 0; j < po.Points.Length; j++)
                        {
                            pts[j] = new PointF(m_Origin.X + po.Points[j].X, m_Origin.Y + po.Points[j].Y);
                        }

                        RectangleDiagonalEnum rgl = RectangleDiagonalEnum.Fill;

                        // Any layer name containing "Ceiling" goes to CEILING with continuous
                        // lines, all others to ROOF dashed; both values are reassigned on every
                        // pass, so nothing carries over between polygons.
                        if (po.Layer.IndexOf("Ceiling") != -1)
                        {
                            layer = DxfLayerEnum.CEILING.ToString();
                            lineType = LineTypeEnum.Continuous.ToString();
                        }
                        else
                        {
                            layer = DxfLayerEnum.ROOF.ToString();
                            lineType = LineTypeEnum.Dashed2.ToString();
                        }

                        // The same line type serves as both the outline and the fill pattern.
                        this.m_Drawing.AddPolygon(layer, lineType, pts, rgl, lineType);

                        if (po.Info.ContainsKey("Type"))
                        {
                            string level = string.Empty;
                            if (po.Layer.IndexOf("Ceiling") != -1)
                            {
                                if (po.Info.ContainsKey("Level")) level = po.Info["Level"].ToString();
                            }

                            string text = po.Name;
                            // Only ceilings with a Level key get a height suffix, e.g. "Ceiling A
                            // (CH=2400)"; roof labels are the bare name.
                            if (level != string.Empty) text = text + " (CH=" + level + ")";

                            float length = 0.5f * m_TextHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
                            PointF org = new PointF(m_Origin.X + po.Gx - length / (float)2.0, m_Origin.Y + po.Gy);
                            this.m_Drawing.AddText(layer, text, m_TextHeight, org, m_TextStyle, 0.0f);
                        }
                    }
                }

                return lstFloor;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Draws a table at fixed sheet position (85, 133.5): a two-row header, then one row for
        /// each listed polygon that has both Type and Kind. The rows show name, type, kind, total,
        /// excluded and remaining area, Ui and TempCoef.
        /// </summary>
        private void DrawFloorTable(List<string> lstFloor)
        {
            try
            {
                string layer = DxfLayerEnum.TABLE.ToString();
                string lineType = LineTypeEnum.Continuous.ToString();

                string textStyle = "2.5x2.5"; float textHeight = 2.5f;
                PointF pt1 = PointF.Empty;
                PointF pt2 = PointF.Empty;
                PointF org = PointF.Empty;

                string text = string.Empty;
                float length = 0.0f;

                // Top-left corner of the table in sheet units; y decreases downward as rows are
                // added.
                float org1X = 85.0f;
                float org1Y = 133.5f;

                // Height of each header and data row, in sheet units.
                float pitch = 5.0f;

                if (m_Floor == 1)
                    text = "床リスト";
                else
                    text = "屋根・天井リスト";

                org = new PointF(org1X * m_Scale, (org1Y + 1.0f) * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                // Header vertical lines at offsets 0, 8, 38, 50, 86, 98 and 110 span both header
                // rows, 10 units in all.
                pt1 = new PointF(org1X * m_Scale, org1Y * m_Scale);
                pt2 = new PointF(org1X * m_Scale, (org1Y - 2.0f * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);
                pt1 = new PointF((org1X + 8.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 8.0f) * m_Scale, (org1Y - 2.0f * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);
                pt1 = new PointF((org1X + 38.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 38.0f) * m_Scale, (org1Y - 2.0f * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                pt1 = new PointF((org1X + 50.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 50.0f) * m_Scale, (org1Y - 2.0f * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                // Offsets 62 and 74 split only the lower header row, dividing the 50–86 area
                // column into total, excluded and target.
                pt1 = new PointF((org1X + 62.0f) * m_Scale, (org1Y - 1.0f * pitch) * m_Scale);
                pt2 = new PointF((org1X + 62.0f) * m_Scale, (org1Y - 2.0f * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                pt1 = new PointF((org1X + 74.0f) * m_Scale, (org1Y - 1.0f * pitch) * m_Scale);
                pt2 = new PointF((org1X + 74.0f) * m_Scale, (org1Y - 2.0f * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                pt1 = new PointF((org1X + 86.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 86.0f) * m_Scale, (org1Y - 2.0f * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);
                pt1 = new PointF((org1X + 98.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 98.0f) * m_Scale, (org1Y - 2.0f * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);
                pt1 = new PointF((org1X + 110.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 110.0f) * m_Scale, (org1Y - 2.0f * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                // Header captions sit 4 units below the top for the first row and 9 units below it
                // for the area sub-headings.
                text = "No";
                org = new PointF((org1X + 2.75f) * m_Scale, (org1Y - 4.0f) * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                text = "仕様";
                org = new PointF((org1X + 20.5f) * m_Scale, (org1Y - 4.0f) * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                text = "部位名称";
                org = new PointF((org1X + 39.0f) * m_Scale, (org1Y - 4.0f) * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                text = "面積";
                org = new PointF((org1X + 65.5f) * m_Scale, (org1Y - 4.0f) * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                text = "Ｕ";
                org = new PointF((org1X + 90.75f) * m_Scale, (org1Y - 4.0f) * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                text = "Ｈ";
                org = new PointF((org1X + 102.75f) * m_Scale, (org1Y - 4.0f) * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                text = "全体";
                org = new PointF((org1X + 53.5f) * m_Scale, (org1Y - 9.0f) * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                text = "除外";
                org = new PointF((org1X + 65.5f) * m_Scale, (org1Y - 9.0f) * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                text = "対象";
                org = new PointF((org1X + 77.5f) * m_Scale, (org1Y - 9.0f) * m_Scale);
                this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                pt1 = new PointF(org1X * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 110.0f) * m_Scale, org1Y * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                // Steps down one row to draw the rule that spans only the area columns (50 to 86).
                org1Y -= pitch;
                pt1 = new PointF((org1X + 50.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 86.0f) * m_Scale, org1Y * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                // After this step org1Y marks the bottom of the header, where the body begins.
                org1Y -= pitch;
                pt1 = new PointF(org1X * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 110.0f) * m_Scale, org1Y * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                pt1 = new PointF(org1X * m_Scale, org1Y * m_Scale);
                // Body verticals are sized from the full name count, e.g. 3 names run from 123.5
                // down to 108.5; rows skipped below leave that space without horizontal rules.
                pt2 = new PointF(org1X * m_Scale, (org1Y - lstFloor.Count * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);
                pt1 = new PointF((org1X + 8.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 8.0f) * m_Scale, (org1Y - lstFloor.Count * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);
                pt1 = new PointF((org1X + 38.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 38.0f) * m_Scale, (org1Y - lstFloor.Count * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                pt1 = new PointF((org1X + 50.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 50.0f) * m_Scale, (org1Y - lstFloor.Count * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                pt1 = new PointF((org1X + 62.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 62.0f) * m_Scale, (org1Y - lstFloor.Count * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                pt1 = new PointF((org1X + 74.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 74.0f) * m_Scale, (org1Y - lstFloor.Count * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                pt1 = new PointF((org1X + 86.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 86.0f) * m_Scale, (org1Y - lstFloor.Count * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);
                pt1 = new PointF((org1X + 98.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 98.0f) * m_Scale, (org1Y - lstFloor.Count * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);
                pt1 = new PointF((org1X + 110.0f) * m_Scale, org1Y * m_Scale);
                pt2 = new PointF((org1X + 110.0f) * m_Scale, (org1Y - lstFloor.Count * pitch) * m_Scale);
                this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                string[] layers = { "Floor1", "Earth" };
                // Above floor 1, the lookup covers the roof and ceiling layers of the current floor.
                if (m_Floor > 1) layers = new string[] { "Roof" + m_Floor.ToString(), "Ceiling" + m_Floor.ToString() };
                // Rows come out in the default string sort order of the names, not in drawing
                // order.
                lstFloor.Sort();
                for (int i = 0; i < lstFloor.Count; i++)
                {
                    // Looks each name up again among the layers chosen above and uses only the
                    // first match.
                    Polygons pgs = m_Dp.Polygons.SearchByName(layers, lstFloor[i]);

                    if (pgs.Count > 0)
                    {
                        PolygonObject po = pgs[0];

                        // A polygon lacking Type or Kind produces no row and no step down.
                        if (po.Info.ContainsKey("Type") && po.Info.ContainsKey("Kind"))
                        {
                            string type = po.Info["Type"].ToString();
                            string kind = po.Info["Kind"].ToString();

                            // Converts the polygon area by dividing by 1,000,000, e.g. 12,500,000
                            // prints as 12.500.
                            float area = po.GetArea() / (float)1000000.0;

                            float area_rock = 0.0f;
                            // Missing ExceptArea, Ui or TempCoef keys print 0.000; a value that
                            // Convert.ToSingle cannot parse throws and ends the whole Draw.
                            if (po.Info.ContainsKey("ExceptArea")) area_rock = Convert.ToSingle(po.Info["ExceptArea"]);
                            float area_target = area - area_rock;

                            float ui = 0.0f;
                            if (po.Info.ContainsKey("Ui")) ui = Convert.ToSingle(po.Info["Ui"]);
                            float temp_coef = 0.0f;
                            if (po.Info.ContainsKey("TempCoef")) temp_coef = Convert.ToSingle(po.Info["TempCoef"]);

                            // Each row first moves org1Y down one pitch, then draws that row's
                            // bottom rule, so the rule lies under the row's text.
                            org1Y -= pitch;
                            pt1 = new PointF(org1X * m_Scale, org1Y * m_Scale);
                            pt2 = new PointF((org1X + 110.0f) * m_Scale, org1Y * m_Scale);
                            this.m_Drawing.AddLine(layer, lineType, pt1, pt2);

                            text = po.Name;
                            // Text baselines sit 1.25 units above the row's bottom rule.
                            org = new PointF((org1X + 2.75f) * m_Scale, (org1Y + 1.25f) * m_Scale);
                            this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                            text = type;
                            org = new PointF((org1X + 9.0f) * m_Scale, (org1Y + 1.25f) * m_Scale);
                            this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                            text = kind;
                            org = new PointF((org1X + 39.0f) * m_Scale, (org1Y + 1.25f) * m_Scale);
                            this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                            text = area.ToString("0.000");
                            length = 0.5f * textHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
                            // Numbers are right-aligned to x = 59.75, 2.25 units inside the column
                            // edge: with scale 50, "12.500" is 6 bytes, so length = 0.5*2.5*50*6 =
                            // 375 is subtracted.
                            org = new PointF((org1X + 59.75f) * m_Scale - length, (org1Y + 1.25f) * m_Scale);
                            this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                            text = area_rock.ToString("0.000");
                            length = 0.5f * textHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
                            org = new PointF((org1X + 71.75f) * m_Scale - length, (org1Y + 1.25f) * m_Scale);
                            this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                            text = area_target.ToString("0.000");
                            length = 0.5f * textHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
                            org = new PointF((org1X + 83.75f) * m_Scale - length, (org1Y + 1.25f) * m_Scale);
                            this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                            text = ui.ToString("0.000");
                            length = 0.5f * textHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
                            org = new PointF((org1X + 95.75f) * m_Scale - length, (org1Y + 1.25f) * m_Scale);
                            this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);

                            // TempCoef is right-aligned in the last column, ending 2.25 units
                            // before the table's right edge at offset 110.
                            text = temp_coef.ToString("0.000");
                            length = 0.5f * textHeight * m_Scale * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
                            org = new PointF((org1X + 107.75f) * m_Scale - length, (org1Y + 1.25f) * m_Scale);
                            this.m_Drawing.AddText(layer, text, textHeight, org, textStyle, 0.0f);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
    }
}
