/*
 * Draws guide text, dimension annotations, tables and the highlighted grid and base lines onto the
 * supplied Graphics, converting every stored coordinate or size to screen units through
 * ConvertToUcs. Each routine returns early when its collection is empty, skips items whose Visible
 * is false, and creates its pens or brush once, changing colour, width and dash style per item
 * before disposing them at the end. Fonts given in millimetres are scaled by m_TextRatio times
 * m_ZoomingRatio, while other fonts are scaled by m_ZoomingRatio unless it is 0 or 1. A font
 * created by that scaling is disposed right after its text is drawn, and the item's own font is
 * left untouched. The optional layer array limits dimensions and tables to items whose layer it
 * contains, and null draws every layer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


namespace SYRALIO
{
    /// <summary>
    /// 드로잉 판넬 클래스
    /// </summary>
    public partial class DrawingPanel : PictureBox
    {
        /// <summary>
        /// 지시선 텍스트 항목을 그리는 함수
        /// </summary>
        private void DrawGuideStrings(Graphics g)
        {
            // The whole collection can be hidden at once, and then no brush is created; each
            // item's own Visible flag is still checked inside the loop.
            if (m_GuideStrings.Count == 0 || m_GuideStrings.Visible == false) return;
            
            Font font;
            SolidBrush brush;
            string text;
            Point pointUcs;

            brush = new SolidBrush(m_GuideStrings.Color);

            for (int i = 0; i < m_GuideStrings.Count; i++)
            {
                if (m_GuideStrings[i].Visible == false) continue;
                text = m_GuideStrings[i].Text;
                // One brush is reused for every item and only its colour is changed per item.
                font = m_GuideStrings[i].Font;brush.Color = m_GuideStrings[i].Color;
                // Scaling example: a 3 mm font with m_TextRatio 2 and m_ZoomingRatio 1.5 becomes 9
                // mm, and a non-millimetre 10 size font at zoom 2 becomes 20; at zoom 1 or 0 the
                // item's own font object is used as is.
                if (font.Unit == GraphicsUnit.Millimeter)
                {
                    font = new Font(font.Name, m_TextRatio * m_ZoomingRatio * font.Size, font.Unit);                    
                } else if (m_ZoomingRatio != 0 && m_ZoomingRatio != 1) {
                    font = new Font(font.Name, m_ZoomingRatio * font.Size);                    
                }                
                // Translating to the converted left-top and then rotating makes the text turn
                // about its own left-top corner by Angle degrees, because RotateTransform is
                // applied in the translated frame.
                pointUcs = ConvertToUcs(m_GuideStrings[i].LeftTop);
                // Clearing any transform left by earlier drawing means each string is placed from
                // the absolute converted point, and the reset after drawing keeps the rotation
                // from leaking into later drawing.
                g.ResetTransform();
                g.TranslateTransform(pointUcs.X, pointUcs.Y);
                g.RotateTransform(m_GuideStrings[i].Angle);
                g.DrawString(text, font, brush, 0, 0);
                g.ResetTransform();
                // The reference comparison disposes only a scaled copy, never the font owned by
                // the item.
                if (font != m_GuideStrings[i].Font) font.Dispose();
            }
            brush.Dispose();
        }
        
        /// <summary>
        /// Dimensions 컬렉션 개채를 그리는 함수
        /// </summary>
        private void DrawDimensions(Graphics g, string[] layer = null)
        {
            // The visibility rules match DrawGuideStrings; a null layer array lets every layer
            // through, and otherwise the item's Layer must be in the array.
            if (m_Dimensions.Count == 0 || m_Dimensions.Visible == false) return;

            Pen pen = new Pen(m_Dimensions.Color, m_Dimensions.Width);
            SolidBrush brush = new SolidBrush(m_Dimensions.Color);
            

            for (int i = 0; i < m_Dimensions.Count; i++)
            {
                if (m_Dimensions[i].Visible == false) continue;
                if (layer != null && layer.Contains(m_Dimensions[i].Layer) == false) continue;

                pen.Color = m_Dimensions[i].Color;
                pen.Width = m_Dimensions[i].Width;
                pen.DashStyle = m_Dimensions[i].Style;
                brush.Color = m_Dimensions[i].Color;

                PointF start = m_Dimensions[i].Start;
                PointF end = m_Dimensions[i].End;
                string text = m_Dimensions[i].Text;
                DimLayoutEnum layout = m_Dimensions[i].Layout;
                DimTextLocationEnum textLocation = m_Dimensions[i].TextLocation;                
                float dimLineOffset = m_Dimensions[i].Offset;
                float extLineLength = m_Dimensions[i].ExtLength;
                // These sizes, converted to screen units, give the circle bounds and the arrow
                // stroke length at each end; arrows use only the Width.
                Size startSize = ConvertToUcs(m_Dimensions[i].StartSize);
                Size endSize = ConvertToUcs(m_Dimensions[i].EndSize);
                Font font = m_Dimensions[i].Font;
                if (font.Unit == GraphicsUnit.Millimeter)
                {
                    font = new Font(font.Name, m_TextRatio * m_ZoomingRatio * font.Size, font.Unit);
                } else if (m_ZoomingRatio != 0 && m_ZoomingRatio != 1) {
                    font = new Font(font.Name, m_ZoomingRatio * font.Size);
                }

                // The text is measured with the scaled font, so placement follows the zoom; the
                // size is truncated, so 37.8 wide becomes 37.
                SizeF sizef = g.MeasureString(text, font);
                Size size = new Size((int)sizef.Width, (int)sizef.Height);
                // The distance between the two points becomes the length of the dimension line
                // along the local x axis.
                LineObject line = new LineObject(start, end);
                float dimLength = line.GetLength();

                // The origin is moved to the converted start point and the frame is rotated by the
                // negated line angle, so every point below is laid out along local x from 0 to the
                // converted length, with y as the distance away from the measured line.
                Point point = ConvertToUcs(start);
                g.TranslateTransform(point.X, point.Y);
                float angle = line.GetAngle();
                if (angle != 0) g.RotateTransform(-angle);
                
                // The dimension line sits at offset plus extension length and the extension lines
                // run from it back to the offset; with offset 5 and extension 3 they run from y =
                // ConvertToUcs(8) to y = ConvertToUcs(5), so they stop short of the measured line
                // by the offset.
                Point dimStart = new Point(0, ConvertToUcs(dimLineOffset + extLineLength));
                Point dimEnd = new Point(ConvertToUcs(dimLength), ConvertToUcs(dimLineOffset + extLineLength));
                Point extStart = new Point(0, ConvertToUcs(dimLineOffset));
                Point extEnd = new Point(ConvertToUcs(dimLength), ConvertToUcs(dimLineOffset));
                // Above and Left layouts mirror every point to negative y, putting the dimension on
                // the other side of the measured line.
                if (layout == DimLayoutEnum.Above || layout == DimLayoutEnum.Left)
                {
                    dimStart = new Point(0, -ConvertToUcs(dimLineOffset + extLineLength));
                    dimEnd = new Point(ConvertToUcs(dimLength), -ConvertToUcs(dimLineOffset + extLineLength));
                    extStart = new Point(0, -ConvertToUcs(dimLineOffset));
                    extEnd = new Point(ConvertToUcs(dimLength), -ConvertToUcs(dimLineOffset));
                }

                // The anchor is the midpoint of the dimension line, and by default the text is
                // centred above it. For example, with dimEnd.X 200 and a 40 by 12 text, the text
                // box starts at x 80 and its bottom edge touches the line.
                Point textLocationInDrawing = new Point(dimEnd.X / 2, dimStart.Y);
                Point textLocationInDrawingSystem = new Point(textLocationInDrawing.X - size.Width / 2,
                                                              textLocationInDrawing.Y - size.Height);
                // Below places the top of the text a fifth of its height under the line, 2 pixels
                // for a 12-high text; Left puts its right edge at the start, and Right starts it 2
                // pixels past the end.
                if (textLocation == DimTextLocationEnum.Below) textLocationInDrawingSystem = new Point(textLocationInDrawing.X - size.Width / 2, textLocationInDrawing.Y + size.Height / 5);
                else if (textLocation == DimTextLocationEnum.Left) textLocationInDrawingSystem = new Point(dimStart.X - size.Width, textLocationInDrawing.Y - size.Height);
                else if (textLocation == DimTextLocationEnum.Right) textLocationInDrawingSystem = new Point(dimEnd.X + 2, textLocationInDrawing.Y - size.Height);
                else if (textLocation == DimTextLocationEnum.BelowLeft) textLocationInDrawingSystem = new Point(dimStart.X - size.Width, textLocationInDrawing.Y + size.Height / 5);
                else if (textLocation == DimTextLocationEnum.BelowRight) textLocationInDrawingSystem = new Point(dimEnd.X + 2, textLocationInDrawing.Y + size.Height / 5);
                // Middle_Center centres the text on the dimension line; InOutside keeps it centred
                // when it fits between the ends and puts it past the end otherwise.
                else if (textLocation == DimTextLocationEnum.Middle_Center) textLocationInDrawingSystem = new Point(textLocationInDrawing.X - size.Width / 2, textLocationInDrawing.Y - size.Height / 2);
                else if (textLocation == DimTextLocationEnum.InOutside && size.Width > Math.Abs(dimEnd.X)) textLocationInDrawingSystem = new Point(dimEnd.X + 2, textLocationInDrawing.Y - size.Height);

                g.DrawLine(pen, dimStart, dimEnd);
                g.DrawLine(pen, dimStart, extStart);
                g.DrawLine(pen, dimEnd, extEnd);
                // The scaled font is no longer needed after this string, so it is disposed before
                // the end shapes, which draw lines and ellipses only.
                g.DrawString(text, font, brush, textLocationInDrawingSystem);
                if (font != m_Dimensions[i].Font) font.Dispose();

                // A circle end is centred on the start of the dimension line and takes its width
                // and height from the converted StartSize.
                if (m_Dimensions[i].StartShape == LineEndShapeEnum.Circle)
                {
                    Rectangle rect = new Rectangle(dimStart.X - startSize.Width / 2, dimStart.Y - startSize.Height / 2, startSize.Width, startSize.Height);
                    g.DrawEllipse(pen, rect);
                } else if (m_Dimensions[i].StartShape == LineEndShapeEnum.Arrow)
                {
                    // The arrow is two strokes of length StartSize.Width at minus and plus 18
                    // degrees from the local x axis, so the head at the start opens toward the
                    // end; a radius of 10 gives tips at about (9.51, -3.09) and (9.51, 3.09) from
                    // dimStart.
                    double a = 18;
                    double radian = -Math.PI * a / 180;
                    double radius = startSize.Width;
                    PointF pointa = new PointF((float)(dimStart.X + radius * Math.Cos(radian)),
                                               (float)(dimStart.Y + radius * Math.Sin(radian)));
                    g.DrawLine(pen, dimStart, pointa);
                    radian = Math.PI * a / 180;
                    pointa = new PointF((float)(dimStart.X + radius * Math.Cos(radian)),
                                        (float)(dimStart.Y + radius * Math.Sin(radian)));
                    g.DrawLine(pen, dimStart, pointa);
                }

                if (m_Dimensions[i].EndShape == LineEndShapeEnum.Circle)
                {
                    Rectangle rect = new Rectangle(dimEnd.X - endSize.Width / 2, dimEnd.Y - endSize.Height / 2, endSize.Width, endSize.Height);
                    g.DrawEllipse(pen, rect);
                } else if (m_Dimensions[i].EndShape == LineEndShapeEnum.Arrow)
                {
                    double a = 18;
                    double radian = -Math.PI * a / 180;
                    double radius = endSize.Width;
                    // Subtracting the offsets mirrors the start arrow, so the strokes at the end
                    // point back toward the start, reaching about 9.51 units behind dimEnd for a
                    // radius of 10.
                    PointF pointa = new PointF((float)(dimEnd.X - radius * Math.Cos(radian)),
                                               (float)(dimEnd.Y - radius * Math.Sin(radian)));
                    g.DrawLine(pen, dimEnd, pointa);
                    radian = Math.PI * a / 180;
                    pointa = new PointF((float)(dimEnd.X - radius * Math.Cos(radian)),
                                        (float)(dimEnd.Y - radius * Math.Sin(radian)));
                    g.DrawLine(pen, dimEnd, pointa);
                }

                // Clearing the translate and rotate here lets the next dimension start again from
                // its own converted start point.
                g.ResetTransform();
            }
            pen.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// 테이블 항목을 그리는 함수
        /// </summary>
        private void DrawTables(Graphics g, string[] layer = null)
        {
            if (m_Tables.Count == 0 || m_Tables.Visible == false) return;
            
            Pen pen1, pen2;
            SolidBrush brush;

            // The black colours are only initial values, because the settings of each visible
            // table replace them before anything is drawn.
            pen1 = new Pen(Color.Black);
            pen2 = new Pen(Color.Black);
            brush = new SolidBrush(Color.Black);

            for (int j = 0; j < m_Tables.Count; j++)
            {
                if (m_Tables[j].Visible == false) continue;
                if (layer != null && layer.Contains(m_Tables[j].Layer) == false) continue;

                // pen1 draws every outer border, including the borders of added tables; pen2 gets
                // table-level settings here, but each inner line then overwrites them with its own
                // colour, width and style.
                pen1.Color = m_Tables[j].OuterColor;
                pen1.Width = m_Tables[j].OuterWidth;
                pen1.DashStyle = m_Tables[j].OuterStyle;

                pen2.Color = m_Tables[j].InnerColor;
                pen2.Width = m_Tables[j].InnerWidth;
                pen2.DashStyle = m_Tables[j].InnerStyle;

                brush.Color = m_Tables[j].TextColor;

                // A table is drawn as NofDivide parts, and each part supplies its own outer lines,
                // inner lines, header texts and body texts by index.
                for (int i = 0; i < m_Tables[j].NofDivide; i++)
                {
                    Lines outerLines = m_Tables[j].GetOuterLines(i);
                    for (int k = 0; k < outerLines.Count; k++)
                    {
                        PointF p1 = ConvertToUcs(outerLines[k].Start);
                        PointF p2 = ConvertToUcs(outerLines[k].End);
                        g.DrawLine(pen1, p1, p2);
                    }

                    Lines innerLines = m_Tables[j].GetInnerLines(i);
                    for (int k = 0; k < innerLines.Count; k++)
                    {
                        pen2.Color = innerLines[k].Color;
                        pen2.Width = innerLines[k].Width;
                        pen2.DashStyle = innerLines[k].Style;

                        PointF p1 = ConvertToUcs(innerLines[k].Start);
                        PointF p2 = ConvertToUcs(innerLines[k].End);
                        g.DrawLine(pen2, p1, p2);
                    }

                    // Header texts use HeaderFont, scaled separately from the body font, and are
                    // always drawn in the table's TextColor.
                    Strings headerTexts = m_Tables[j].GetHeaderTexts(i);
                    Font font = m_Tables[j].HeaderFont;
                    if (font.Unit == GraphicsUnit.Millimeter)
                    {
                        font = new Font(font.Name, m_TextRatio * m_ZoomingRatio * font.Size, font.Unit);
                    }
                    else if (m_ZoomingRatio != 0 && m_ZoomingRatio != 1)
                    {
                        font = new Font(font.Name, m_ZoomingRatio * font.Size);
                    }
                    for (int k = 0; k < headerTexts.Count; k++)
                    {
                        StringObject strObject = headerTexts[k];
                        PointF rc = ConvertToUcs(strObject.LeftTop);
                        g.DrawString(strObject.Text, font, brush, rc);
                    }
                    if (font != m_Tables[j].HeaderFont) font.Dispose();

                    Strings texts = m_Tables[j].GetTexts(i);
                    font = m_Tables[j].Font;
                    if (font.Unit == GraphicsUnit.Millimeter)
                    {
                        font = new Font(font.Name, m_TextRatio * m_ZoomingRatio * font.Size, font.Unit);
                    }
                    else if (m_ZoomingRatio != 0 && m_ZoomingRatio != 1)
                    {
                        font = new Font(font.Name, m_ZoomingRatio * font.Size);
                    }                    
                    for (int k = 0; k < texts.Count; k++)
                    {
                        StringObject strObject = texts[k];
                        // When CellColor is set, each cell string is drawn in its own colour
                        // instead of the table's TextColor.
                        if (m_Tables[j].CellColor != null) brush.Color = strObject.Color;
                        PointF rc = ConvertToUcs(strObject.LeftTop);
                        g.DrawString(strObject.Text, font, brush, rc);
                    }
                    // Restoring TextColor matters because the same brush is then used for the
                    // added tables' texts and for the headers of the next part.
                    if (m_Tables[j].CellColor != null) brush.Color = m_Tables[j].TextColor;
                    if (font != m_Tables[j].Font) font.Dispose();

                    // The added tables are drawn within each pass over the parts, and each uses
                    // only its part 0 for lines and texts.
                    for (int v = 0; v < m_Tables[j].AddedTables.Count; v++)
                    {
                        AddedTable addedTable = m_Tables[j].AddedTables[v];
                        // Outer borders of added tables use pen1, which still holds the parent
                        // table's outer settings, while inner lines again take their own settings.
                        outerLines = addedTable.GetOuterLines(0);
                        for (int k = 0; k < outerLines.Count; k++)
                        {
                            PointF p1 = ConvertToUcs(outerLines[k].Start);
                            PointF p2 = ConvertToUcs(outerLines[k].End);
                            g.DrawLine(pen1, p1, p2);
                        }

                        innerLines = addedTable.GetInnerLines(0);
                        for (int k = 0; k < innerLines.Count; k++)
                        {
                            pen2.Color = innerLines[k].Color;
                            pen2.Width = innerLines[k].Width;
                            pen2.DashStyle = innerLines[k].Style;

                            PointF p1 = ConvertToUcs(innerLines[k].Start);
                            PointF p2 = ConvertToUcs(innerLines[k].End);
                            g.DrawLine(pen2, p1, p2);
                        }

                        texts = addedTable.GetTexts(0);
                        font = addedTable.Font;
                        if (font.Unit == GraphicsUnit.Millimeter)
                        {
                            font = new Font(font.Name, m_TextRatio * m_ZoomingRatio * font.Size, font.Unit);
                        }
                        else if (m_ZoomingRatio != 0 && m_ZoomingRatio != 1)
                        {
                            font = new Font(font.Name, m_ZoomingRatio * font.Size);
                        }                        
                        for (int k = 0; k < texts.Count; k++)
                        {
                            StringObject strObject = texts[k];
                            PointF rc = ConvertToUcs(strObject.LeftTop);
                            g.DrawString(strObject.Text, font, brush, rc);
                        }
                        // As with the other fonts, only a scaled copy is disposed and the added
                        // table's own Font stays in use.
                        if (font != addedTable.Font) font.Dispose();
                    }
                }
            }
            pen1.Dispose();
            pen2.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// 선택된 격자선을 그리는 함수
        /// </summary>
        private void DrawSelectedGridLines(Graphics g)
        {
            // Unlike the collections above there is no collection-level Visible check here, only
            // the per-line flag inside the loop.
            if (m_SelectedGridLines.Count == 0) return;

            Point start, end;
            start = new Point();
            end = new Point();            
            // The highlight pen is one unit wider than the collection's width, so a width of 2
            // gives a 3 wide line, drawn in m_SelectedColor with the grid line dash style.
            Pen pen = new Pen(m_SelectedColor, m_SelectedGridLines.Width + 1);
            pen.DashStyle = m_GridLineStyle;
            for (int i = 0; i < m_SelectedGridLines.Count; i++)
            {
                if (m_SelectedGridLines[i].Visible == false) continue;
                start = ConvertToUcs(m_SelectedGridLines[i].Start);
                end = ConvertToUcs(m_SelectedGridLines[i].End);
                g.DrawLine(pen, start, end);
            }
            pen.Dispose();
        }

        /// <summary>
        /// 선택된 기준선을 그리는 함수
        /// </summary>
        private void DrawSelectedBaseLines(Graphics g)
        {
            if (m_SelectedBaseLines.Count == 0) return;

            Point start, end;
            start = new Point();
            end = new Point();
            // Like the grid highlight, this pen is one unit wider than the collection width, but
            // it uses the base line dash style.
            Pen pen = new Pen(m_SelectedColor, m_SelectedBaseLines.Width + 1);
            pen.DashStyle = m_BaseLineStyle;
            for (int i = 0; i < m_SelectedBaseLines.Count; i++)
            {   
                if (m_SelectedBaseLines[i].Visible == false) continue;
                // Base line ends go through GetExtendedPoint before conversion, whereas selected
                // grid lines are drawn between their raw Start and End.
                start = ConvertToUcs(m_SelectedBaseLines[i].GetExtendedPoint(m_SelectedBaseLines[i].Start));
                end = ConvertToUcs(m_SelectedBaseLines[i].GetExtendedPoint(m_SelectedBaseLines[i].End));
                g.DrawLine(pen, start, end);
            }
            pen.Dispose();
        }
    }
}
