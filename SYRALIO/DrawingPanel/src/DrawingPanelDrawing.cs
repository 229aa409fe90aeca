/*
 * Draws the panel's shape collections onto a Graphics: polylines, circles, arcs, rectangles, guide
 * rectangles, polygons, guide polygons and text. Each method returns early when its collection is
 * empty or hidden and builds one pen or brush from the collection's defaults. It then reuses that
 * pen or brush for every item, overwriting color, dash style and width per item, converting model
 * coordinates with ConvertToUcs and drawing. The shared m_DotPattern and m_DashPattern arrays
 * replace the stock dot and dash spacing, m_Ratio scales real-world line widths to pixels, and
 * m_ZoomingRatio and m_TextRatio scale text. An optional layer array limits which items are drawn,
 * and a null array draws them all; the polyline, polygon and guide-polygon methods also draw
 * m_PointBuffer as an open chain of segments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace SYRALIO
{
    public partial class DrawingPanel : PictureBox
    {
        /// <summary>
        /// 폴리라인을 그립니다.
        /// </summary>
        private void DrawPolylines(Graphics g, string[] layer = null)
        {
            // Because && binds tighter than ||, this exits when the whole collection is hidden, or
            // when there are no polylines and fewer than two buffered points to join. With
            // polylines present but fewer than two buffered points, drawing still goes ahead.
            if (m_Polylines.Count == 0 && m_PointBuffer.Count < 2 || !m_Polylines.Visible) return;
            // One pen serves every polyline and the trailing buffer chain. Its color, style and
            // width are overwritten for each item, so the buffer chain inherits whatever the last
            // drawn polyline left on it, or these collection defaults when none was drawn.
            Pen pen = new Pen(m_Polylines.Color, m_Polylines.Width);
            SolidBrush sb = new SolidBrush(m_Polylines.Color);
            // When neither custom pattern is set, the stock dot and dash spacing is kept and the
            // per-item pattern check is skipped.
            bool noPattern = m_DotPattern == null && m_DashPattern == null;
            for (int i = 0; i < m_Polylines.Count; i++)
            {
                if (m_Polylines[i].Visible)
                {
                    // A null layer list means no filtering; otherwise the item's Layer must appear
                    // in the list.
                    if (layer == null || layer.Contains(m_Polylines[i].Layer))
                    {
                        pen.Color = m_Polylines[i].Color;
                        // The style is assigned before the pattern check so that the check sees
                        // this item's style rather than the previous item's.
                        pen.DashStyle = m_Polylines[i].Style;
                        if (!noPattern)
                        {
                            // A custom pattern replaces the spacing only for Dot and Dash; any
                            // other style keeps the pen as just set.
                            if (pen.DashStyle == DashStyle.Dot && m_DotPattern != null) pen.DashPattern = m_DotPattern;
                            else if (pen.DashStyle == DashStyle.Dash && m_DashPattern != null) pen.DashPattern = m_DashPattern;
                        }
                        // A RealWidth of zero means Width is already in pixels. A non-zero
                        // RealWidth is a model-space width scaled by m_Ratio, so RealWidth 4 at
                        // m_Ratio 0.5 gives a 2-pixel pen, and a product of exactly zero falls
                        // back to 1 pixel.
                        if (m_Polylines[i].RealWidth == 0) { pen.Width = m_Polylines[i].Width; }
                        else
                        {
                            float w = m_Ratio * m_Polylines[i].RealWidth;
                            if (w == 0) w = 1f;
                            pen.Width = w;
                        }
                        // A positive Thickness turns the polyline into a closed outline reaching
                        // t/2 to each side of the centre line, then filled or stroked; otherwise
                        // only the centre line is drawn.
                        if (m_Polylines[i].Thickness > 0)
                        {
                            LineObject[] lines = m_Polylines[i].Lines;
                            // n is the outline's corner count. Each side of a chain of L segments
                            // has L+1 corners (start, one joint per interior vertex, end), so n =
                            // 2L+2 and f and r each hold n/2. Three segments give n = 8, with four
                            // corners per side.
                            int n = 2 + 2 * lines.Length;
                            PointF[] f = new PointF[n / 2];
                            PointF[] r = new PointF[n / 2];
                            int fc = 0, rc = 0;
                            // The loop visits each pair of neighbouring segments, so a
                            // single-segment polyline never enters it. Its f and r arrays are
                            // filled with the four offset corners of that segment instead.
                            if (lines.Length == 1)
                            {
                                // The segment is laid out along +x from its Start with its own
                                // length, shifted up and down by t/2, and rotated back by its
                                // angle about Start, giving its four corners. f takes the +t/2
                                // side and r the −t/2 side.
                                float t = m_Polylines[i].Thickness;
                                LineObject line = lines[0];
                                float angle = line.GetAngle(line.Start);
                                float length = line.GetLength();
                                f[0] = GetRotatedPoint(new PointF(line.Sx, line.Sy + t / 2f), line.Start, angle);
                                f[1] = GetRotatedPoint(new PointF(line.Sx + length, line.Sy + t / 2f), line.Start, angle);
                                r[0] = GetRotatedPoint(new PointF(line.Sx, line.Sy - t / 2f), line.Start, angle);
                                r[1] = GetRotatedPoint(new PointF(line.Sx + length, line.Sy - t / 2f), line.Start, angle);
                            }
                            // For each pair of neighbouring segments, the same
                            // lay-flat-then-rotate step gives the offset edges of both segments.
                            // On each side, the crossing of the two edges becomes the mitered
                            // joint they share.
                            for (int j = 0; j < lines.Length - 1; j++)
                            {
                                float t = m_Polylines[i].Thickness;
                                LineObject line1 = lines[j];
                                LineObject line2 = lines[j + 1];
                                float angle1 = line1.GetAngle(line1.Start);
                                float angle2 = line2.GetAngle(line2.Start);
                                float length1 = line1.GetLength();
                                float length2 = line2.GetLength();
                                // This is true when the cross product of (line1.End − line1.Start)
                                // and (line2.End − line1.Start) is negative, so it tells which way
                                // the chain turns at the joint. The result decides which offset
                                // side feeds f and which feeds r.
                                bool isUpward = (line1.Ex - line1.Sx) * (line2.Ey - line1.Sy) < (line2.Ex - line1.Sx) * (line1.Ey - line1.Sy);
                                // Flat copies of both segments, each starting at its real Start
                                // and running its length along +x, let the offset corners be
                                // written as plain ±t/2 shifts in y before rotation.
                                LineObject line1h = new LineObject(line1.Start, new PointF(line1.Sx + length1, line1.Sy));
                                LineObject line2h = new LineObject(line2.Start, new PointF(line2.Sx + length2, line2.Sy));
                                // p1–p4 are the start and end corners of line1's two offset edges,
                                // and p5–p8 the end and start corners of line2's. p5 and p7 sit at
                                // line2's far end, which is why they close the outline on the last
                                // pair.
                                PointF p1 = new PointF(line1h.Sx, line1h.Sy + t / 2f);
                                PointF p2 = new PointF(line1h.Ex, line1h.Sy + t / 2f);
                                PointF p3 = new PointF(line1h.Sx, line1h.Sy - t / 2f);
                                PointF p4 = new PointF(line1h.Ex, line1h.Sy - t / 2f);
                                PointF p5 = new PointF(line2h.Ex, line2h.Sy + t / 2f);
                                PointF p6 = new PointF(line2h.Sx, line2h.Sy + t / 2f);
                                PointF p7 = new PointF(line2h.Ex, line2h.Sy - t / 2f);
                                PointF p8 = new PointF(line2h.Sx, line2h.Sy - t / 2f);
                                // When the turn goes the other way, every offset sign flips so
                                // that f and r pick up the opposite sides.
                                if (!isUpward)
                                {
                                    p1 = new PointF(line1h.Sx, line1h.Sy - t / 2);
                                    p2 = new PointF(line1h.Ex, line1h.Sy - t / 2);
                                    p3 = new PointF(line1h.Sx, line1h.Sy + t / 2);
                                    p4 = new PointF(line1h.Ex, line1h.Sy + t / 2);
                                    p5 = new PointF(line2h.Ex, line2h.Sy - t / 2);
                                    p6 = new PointF(line2h.Sx, line2h.Sy - t / 2);
                                    p7 = new PointF(line2h.Ex, line2h.Sy + t / 2);
                                    p8 = new PointF(line2h.Sx, line2h.Sy + t / 2);
                                }
                                // Rotating about each segment's own Start maps the flat corners
                                // back onto the real segment. A zero angle skips the call because
                                // the points are already in place.
                                if (angle1 != 0)
                                {
                                    p1 = GetRotatedPoint(p1, line1.Start, angle1);
                                    p2 = GetRotatedPoint(p2, line1.Start, angle1);
                                    p3 = GetRotatedPoint(p3, line1.Start, angle1);
                                    p4 = GetRotatedPoint(p4, line1.Start, angle1);
                                }
                                if (angle2 != 0)
                                {
                                    p5 = GetRotatedPoint(p5, line2.Start, angle2);
                                    p6 = GetRotatedPoint(p6, line2.Start, angle2);
                                    p7 = GetRotatedPoint(p7, line2.Start, angle2);
                                    p8 = GetRotatedPoint(p8, line2.Start, angle2);
                                }
                                // p and s are the same-side offset edges of the two segments, and
                                // q and u the other side. Their crossings pp and qp are where the
                                // outline's edges meet at the shared vertex.
                                LineObject p = new LineObject(p1, p2);
                                LineObject q = new LineObject(p3, p4);
                                LineObject s = new LineObject(p5, p6);
                                LineObject u = new LineObject(p7, p8);
                                PointF pp = p.GetCrossPoint(s, true);
                                PointF qp = q.GetCrossPoint(u, true);
                                // The first pair also contributes the outline's starting corners
                                // on both sides, ahead of any joint.
                                if (j == 0)
                                {
                                    f[fc] = p1;
                                    r[rc] = p3;
                                    fc++;
                                    rc++;
                                }
                                f[fc] = pp;
                                r[rc] = qp;
                                fc++;
                                rc++;
                                // The last pair, at j = L−2, also contributes the far-end corners
                                // of the final segment. For two segments, f becomes p1, pp, p5 and
                                // r becomes p3, qp, p7.
                                if (j == lines.Length - 2)
                                {
                                    f[fc] = p5;
                                    r[rc] = p7;
                                    fc++;
                                    rc++;
                                }
                            }
                            // Walking f forward and then r backward traces the outline once
                            // around. For two segments the polygon is p1, pp, p5, p7, qp, p3,
                            // which is n = 6 points.
                            List<PointF> ap = new List<PointF>();
                            for (int j = 0; j < f.Length; j++)
                            {
                                ap.Add(f[j]);
                            }
                            for (int j = r.Length - 1; j >= 0; j--)
                            {
                                ap.Add(r[j]);
                            }
                            // p1s is sized n, matching the 2·(L+1) points gathered in ap.
                            Point[] p1s = new Point[n];
                            for (int j = 0; j < ap.Count; j++)
                            {
                                p1s[j] = ConvertToUcs(ap[j]);
                            }
                            // The brush color matters only in the filled case; an unfilled thick
                            // polyline is outlined with the item's pen instead.
                            sb.Color = m_Polylines[i].FillColor;
                            if (m_Polylines[i].IsFill) g.FillPolygon(sb, p1s);
                            else g.DrawPolygon(pen, p1s);
                        }
                        else
                        {
                            // Without thickness, the stored points are joined directly as an open
                            // line.
                            Point[] points = ConvertToUcs(m_Polylines[i].Points);
                            g.DrawLines(pen, points);
                        }
                    }
                }
            }
            // The in-progress buffer is joined point to point after all stored polylines, ignoring
            // the layer filter, so it lands on top of them. Fewer than two buffered points draw
            // nothing here.
            for (int i = 0; i < m_PointBuffer.Count - 1; i++)
            {
                Point p1 = ConvertToUcs(m_PointBuffer[i].Point);
                Point p2 = ConvertToUcs(m_PointBuffer[i + 1].Point);
                g.DrawLine(pen, p1, p2);
            }
            pen.Dispose();
            sb.Dispose();
        }
        /// <summary>
        /// Strokes every visible circle of positive radius in the allowed layers as an ellipse
        /// fitted to its converted bounding rectangle. It uses the same per-item color, pattern and
        /// width rules as polylines, and circles are never filled.
        /// </summary>
        private void DrawCircles(Graphics g, string[] layer = null)
        {
            if (m_Circles.Count == 0 || !m_Circles.Visible) return;
            Pen pen = new Pen(m_Circles.Color, m_Circles.Width);
            bool noPattern = m_DotPattern == null && m_DashPattern == null;
            for (int i = 0; i < m_Circles.Count; i++)
            {
                // A zero or negative radius skips the circle before any pen setup.
                if (m_Circles[i].Visible && m_Circles[i].Radius > 0)
                {
                    if (layer == null || layer.Contains(m_Circles[i].Layer))
                    {
                        pen.Color = m_Circles[i].Color;
                        pen.DashStyle = m_Circles[i].Style;
                        if (!noPattern)
                        {
                            if (pen.DashStyle == DashStyle.Dot && m_DotPattern != null) pen.DashPattern = m_DotPattern;
                            else if (pen.DashStyle == DashStyle.Dash && m_DashPattern != null) pen.DashPattern = m_DashPattern;
                        }
                        // Same width rule as polylines: pixel Width when RealWidth is zero,
                        // otherwise RealWidth times m_Ratio with a floor of 1 when the product is
                        // zero.
                        if (m_Circles[i].RealWidth == 0) { pen.Width = m_Circles[i].Width; }
                        else
                        {
                            float w = m_Ratio * m_Circles[i].RealWidth;
                            if (w == 0) w = 1f;
                            pen.Width = w;
                        }
                        RectangleF rect = m_Circles[i].Rectangle;
                        g.DrawEllipse(pen, ConvertToUcs(rect));
                    }
                }
            }
            pen.Dispose();
        }

        /// <summary>
        /// 원호를 그립니다.
        /// </summary>
        private void DrawArcs(Graphics g, string[] layer = null)
        {
            if (m_Arcs.Count == 0 || !m_Arcs.Visible) return;
            Pen pen = new Pen(m_Arcs.Color, m_Arcs.Width);
            bool noPattern = m_DotPattern == null && m_DashPattern == null;
            for (int i = 0; i < m_Arcs.Count; i++)
            {
                if (m_Arcs[i].Visible && m_Arcs[i].Radius > 0)
                {
                    if (layer == null || layer.Contains(m_Arcs[i].Layer))
                    {
                        pen.Color = m_Arcs[i].Color;
                        pen.DashStyle = m_Arcs[i].Style;
                        if (!noPattern)
                        {
                            if (pen.DashStyle == DashStyle.Dot && m_DotPattern != null) pen.DashPattern = m_DotPattern;
                            else if (pen.DashStyle == DashStyle.Dash && m_DashPattern != null) pen.DashPattern = m_DashPattern;
                        }
                        if (m_Arcs[i].RealWidth == 0) { pen.Width = m_Arcs[i].Width; }
                        else
                        {
                            float w = m_Ratio * m_Arcs[i].RealWidth;
                            if (w == 0) w = 1f;
                            pen.Width = w;
                        }
                        RectangleF rect = m_Arcs[i].Rectangle;
                        // The arc call takes a start angle and a clockwise sweep in degrees. The
                        // start is EndAngle mirrored as 360 − EndAngle, and exactly 360 (from an
                        // EndAngle of 0) is folded back to 0.
                        float sa = 360f - m_Arcs[i].EndAngle;
                        if (sa == 360) sa = 0;
                        // The sweep is End − Start, wrapped by adding 360 when negative. Start 300
                        // and End 30 give −270 + 360 = 90, and drawing from 360 − 30 = 330 through
                        // 90 degrees ends at 420, i.e. 60 = 360 − 300. Start 30 and End 120 give
                        // start 240 and sweep 90, while equal angles give a sweep of 0, not a full
                        // circle.
                        float swa = m_Arcs[i].EndAngle - m_Arcs[i].StartAngle;
                        if (swa < 0) swa += 360;
                        g.DrawArc(pen, ConvertToUcs(rect), sa, swa);
                    }
                }
            }
            pen.Dispose();
        }
        /// <summary>
        /// 사각형을 그립니다.
        /// </summary>
        private void DrawRectangles(Graphics g, string[] layer = null)
        {
            if (m_Rectangles.Count == 0 || !m_Rectangles.Visible) return;
            Pen pen = new Pen(m_Rectangles.Color, m_Rectangles.Width);
            SolidBrush sb = new SolidBrush(m_Rectangles.FillColor);
            Rectangle rect;
            PointF cp1, cp2;
            // Separate pens for the diagonal cross lines and for the testudinal lines are each
            // seeded from the collection defaults and then overwritten per item.
            Pen cpen = new Pen(m_Rectangles.CrossColor, m_Rectangles.CrossWidth);
            cpen.DashStyle = m_Rectangles.CrossStyle;
            Pen tpen = new Pen(m_Rectangles.TestudinalColor, m_Rectangles.TestudinalWidth);
            bool noPattern = m_DotPattern == null && m_DashPattern == null;
            tpen.DashStyle = m_Rectangles.TestudinalStyle;
            for (int i = 0; i < m_Rectangles.Count; i++)
            {
                // Items that are hidden or whose size equals SizeF.Empty, 0 by 0, are skipped. A
                // rectangle with only one zero dimension is still drawn.
                if (m_Rectangles[i].Visible && m_Rectangles[i].Size != SizeF.Empty)
                {
                    if (layer == null || layer.Contains(m_Rectangles[i].Layer))
                    {
                        // Exactly one body mode applies, in this order: solid fill, hatch fill, or
                        // outline. Filled and hatched rectangles get no outline stroke.
                        if (m_Rectangles[i].IsFill)
                        {
                            sb.Color = m_Rectangles[i].FillColor;
                            rect = ConvertToUcs(m_Rectangles[i].Rectangle);
                            g.FillRectangle(sb, rect);
                        }
                        else if (m_Rectangles[i].IsHatching)
                        {
                            // The hatch brush is built for each rectangle from its own style and
                            // fore and back colors.
                            HatchBrush brush = new HatchBrush(m_Rectangles[i].HatchingStyle,
                                                                     m_Rectangles[i].HatchingForeColor,
                                                                     m_Rectangles[i].HatchingBackColor);
                            rect = ConvertToUcs(m_Rectangles[i].Rectangle);
                            g.FillRectangle(brush, rect);
                        }
                        else
                        {
                            pen.Color = m_Rectangles[i].Color;
                            // Outlines use Width directly; rectangles have no RealWidth scaling.
                            pen.Width = m_Rectangles[i].Width;
                            pen.DashStyle = m_Rectangles[i].Style;
                            if (!noPattern)
                            {
                                if (pen.DashStyle == DashStyle.Dot && m_DotPattern != null) pen.DashPattern = m_DotPattern;
                                else if (pen.DashStyle == DashStyle.Dash && m_DashPattern != null) pen.DashPattern = m_DashPattern;
                            }
                            rect = ConvertToUcs(m_Rectangles[i].Rectangle);
                            g.DrawRectangle(pen, rect);
                        }
                        // The cross pen is loaded from the item when any diagonal flag is on,
                        // before the chain below picks which diagonals to draw.
                        if (m_Rectangles[i].ShowCrossLine || m_Rectangles[i].ShowUpwardLine || m_Rectangles[i].ShowUpwardLine
                            || m_Rectangles[i].ShowDownwardLine)
                        {
                            cpen.Color = m_Rectangles[i].CrossColor;
                            cpen.Width = m_Rectangles[i].CrossWidth;
                            cpen.DashStyle = m_Rectangles[i].CrossStyle;

                            if (!noPattern)
                            {
                                if (cpen.DashStyle == DashStyle.Dot && m_DotPattern != null) cpen.DashPattern = m_DotPattern;
                                else if (cpen.DashStyle == DashStyle.Dash && m_DashPattern != null) cpen.DashPattern = m_DashPattern;
                            }
                        }
                        // The flags are checked in priority order and only the first true one
                        // draws: both diagonals, then bottom-left to top-right, then top-left to
                        // bottom-right. The testudinal pattern comes last and is drawn only when
                        // all three diagonal flags are off.
                        if (m_Rectangles[i].ShowCrossLine)
                        {
                            cp1 = new PointF(m_Rectangles[i].Left, m_Rectangles[i].Top);
                            cp2 = new PointF(m_Rectangles[i].Right, m_Rectangles[i].Bottom);
                            g.DrawLine(cpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                            cp1 = new PointF(m_Rectangles[i].Left, m_Rectangles[i].Bottom);
                            cp2 = new PointF(m_Rectangles[i].Right, m_Rectangles[i].Top);
                            g.DrawLine(cpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                        }
                        else if (m_Rectangles[i].ShowUpwardLine)
                        {
                            cp1 = new PointF(m_Rectangles[i].Left, m_Rectangles[i].Bottom);
                            cp2 = new PointF(m_Rectangles[i].Right, m_Rectangles[i].Top);
                            g.DrawLine(cpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                        }
                        else if (m_Rectangles[i].ShowDownwardLine)
                        {
                            cp1 = new PointF(m_Rectangles[i].Left, m_Rectangles[i].Top);
                            cp2 = new PointF(m_Rectangles[i].Right, m_Rectangles[i].Bottom);
                            g.DrawLine(cpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                        }
                        else if (m_Rectangles[i].ShowTestudinal)
                        {
                            tpen.Color = m_Rectangles[i].TestudinalColor;
                            tpen.Width = m_Rectangles[i].TestudinalWidth;
                            tpen.DashStyle = m_Rectangles[i].TestudinalStyle;
                            if (!noPattern)
                            {
                                if (tpen.DashStyle == DashStyle.Dot && m_DotPattern != null) tpen.DashPattern = m_DotPattern;
                                else if (tpen.DashStyle == DashStyle.Dash && m_DashPattern != null) tpen.DashPattern = m_DashPattern;
                            }
                            // In landscape, two ridge points sit on the centre line Cy. Half the
                            // left side's length is added to Left and half the right side's is
                            // subtracted from Right, and each corner joins its nearer ridge point
                            // before the two ridge points are joined. A 10 by 4 rectangle gets
                            // ridge points 2 in from each end and a ridge 6 long.
                            if (m_Rectangles[i].IsLandscape)
                            {
                                PointF p1 = new PointF(m_Rectangles[i].Left + m_Rectangles[i].LeftSide.GetLength() / 2f, m_Rectangles[i].Cy);
                                PointF p2 = new PointF(m_Rectangles[i].Right - m_Rectangles[i].RightSide.GetLength() / 2f, m_Rectangles[i].Cy);
                                cp1 = m_Rectangles[i].LeftTop;
                                cp2 = p1;
                                g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                                cp1 = m_Rectangles[i].LeftBottom;
                                cp2 = p1;
                                g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                                cp1 = m_Rectangles[i].RightTop;
                                cp2 = p2;
                                g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                                cp1 = m_Rectangles[i].RightBottom;
                                cp2 = p2;
                                g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                                cp1 = p1;
                                cp2 = p2;
                                g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                            }
                            else
                            {
                                // In portrait, the ridge runs along Cx. Half the bottom side's
                                // length is added to Bottom and half the top side's subtracted
                                // from Top, which moves both points inward when Bottom is the
                                // smaller coordinate. A rectangle 4 wide and 10 tall gets a ridge
                                // 6 long.
                                PointF p1 = new PointF(m_Rectangles[i].Cx, m_Rectangles[i].Bottom + m_Rectangles[i].BottomSide.GetLength() / 2f);
                                PointF p2 = new PointF(m_Rectangles[i].Cx, m_Rectangles[i].Top - m_Rectangles[i].TopSide.GetLength() / 2f);
                                cp1 = m_Rectangles[i].LeftBottom;
                                cp2 = p1;
                                g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                                cp1 = m_Rectangles[i].RightBottom;
                                cp2 = p1;
                                g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                                cp1 = m_Rectangles[i].LeftTop;
                                cp2 = p2;
                                g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                                cp1 = m_Rectangles[i].RightTop;
                                cp2 = p2;
                                g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                                cp1 = p1;
                                cp2 = p2;
                                g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                            }
                        }
                    }
                }
            }
            pen.Dispose();
            cpen.Dispose();
            tpen.Dispose();
            sb.Dispose();
        }

        /// <summary>
        /// Draws guide rectangles with no layer filter and no custom dot or dash patterns. The
        /// outline pen's color is never set per item, so every outline uses the collection Color,
        /// and the cross and testudinal pens also take the collection Color rather than the item's.
        /// Only widths and dash styles come from each item, and guides are always stroked, never
        /// filled.
        /// </summary>
        private void DrawGuideRectangles(Graphics g)
        {
            if (m_GuideRectangles.Count == 0 || !m_GuideRectangles.Visible) return;
            Pen pen = new Pen(m_GuideRectangles.Color, m_GuideRectangles.Width);
            Rectangle rect;
            PointF cp1, cp2;
            Pen cpen = new Pen(m_GuideRectangles.CrossColor, m_GuideRectangles.CrossWidth);
            cpen.DashStyle = m_GuideRectangles.CrossStyle;
            Pen tpen = new Pen(m_GuideRectangles.TestudinalColor, m_GuideRectangles.TestudinalWidth);
            tpen.DashStyle = m_GuideRectangles.TestudinalStyle;
            for (int i = 0; i < m_GuideRectangles.Count; i++)
            {
                if (m_GuideRectangles[i].Visible && m_GuideRectangles[i].Size != SizeF.Empty)
                {
                    pen.Width = m_GuideRectangles[i].Width;
                    pen.DashStyle = m_GuideRectangles[i].Style;
                    rect = ConvertToUcs(m_GuideRectangles[i].Rectangle);
                    g.DrawRectangle(pen, rect);
                    // Same priority as ordinary rectangles: both diagonals, upward, downward, then
                    // testudinal only when none of those is set.
                    if (m_GuideRectangles[i].ShowCrossLine)
                    {
                        cpen.Color = m_GuideRectangles.Color;
                        cpen.Width = m_GuideRectangles[i].CrossWidth;
                        cpen.DashStyle = m_GuideRectangles[i].CrossStyle;
                        cp1 = new PointF(m_GuideRectangles[i].Left, m_GuideRectangles[i].Top);
                        cp2 = new PointF(m_GuideRectangles[i].Right, m_GuideRectangles[i].Bottom);
                        g.DrawLine(cpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                        cp1 = new PointF(m_GuideRectangles[i].Left, m_GuideRectangles[i].Bottom);
                        cp2 = new PointF(m_GuideRectangles[i].Right, m_GuideRectangles[i].Top);
                        g.DrawLine(cpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                    }
                    else if (m_GuideRectangles[i].ShowUpwardLine)
                    {
                        cpen.Color = m_GuideRectangles.Color;
                        cpen.Width = m_GuideRectangles[i].CrossWidth;
                        cpen.DashStyle = m_GuideRectangles[i].CrossStyle;
                        cp1 = new PointF(m_GuideRectangles[i].Left, m_GuideRectangles[i].Bottom);
                        cp2 = new PointF(m_GuideRectangles[i].Right, m_GuideRectangles[i].Top);
                        g.DrawLine(cpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                    }
                    else if (m_GuideRectangles[i].ShowDownwardLine)
                    {
                        cpen.Color = m_GuideRectangles.Color;
                        cpen.Width = m_GuideRectangles[i].CrossWidth;
                        cpen.DashStyle = m_GuideRectangles[i].CrossStyle;
                        cp1 = new PointF(m_GuideRectangles[i].Left, m_GuideRectangles[i].Top);
                        cp2 = new PointF(m_GuideRectangles[i].Right, m_GuideRectangles[i].Bottom);
                        g.DrawLine(cpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                    }
                    else if (m_GuideRectangles[i].ShowTestudinal)
                    {
                        tpen.Color = m_GuideRectangles.Color;
                        tpen.Width = m_GuideRectangles[i].TestudinalWidth;
                        tpen.DashStyle = m_GuideRectangles[i].TestudinalStyle;
                        // Ridge points are placed as for ordinary rectangles, half a short side in
                        // from each end along the matching centre line.
                        if (m_GuideRectangles[i].IsLandscape)
                        {
                            PointF p1 = new PointF(m_GuideRectangles[i].Left + m_GuideRectangles[i].LeftSide.GetLength() / 2f, m_GuideRectangles[i].Cy);
                            PointF p2 = new PointF(m_GuideRectangles[i].Right - m_GuideRectangles[i].RightSide.GetLength() / 2f, m_GuideRectangles[i].Cy);
                            cp1 = m_GuideRectangles[i].LeftTop;
                            cp2 = p1;
                            g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                            cp1 = m_GuideRectangles[i].LeftBottom;
                            cp2 = p1;
                            g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                            cp1 = m_GuideRectangles[i].RightTop;
                            cp2 = p2;
                            g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                            cp1 = m_GuideRectangles[i].RightBottom;
                            cp2 = p2;
                            g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                            cp1 = p1;
                            cp2 = p2;
                            g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                        }
                        else
                        {
                            PointF p1 = new PointF(m_GuideRectangles[i].Cx, m_GuideRectangles[i].Bottom + m_GuideRectangles[i].BottomSide.GetLength() / 2f);
                            PointF p2 = new PointF(m_GuideRectangles[i].Cx, m_GuideRectangles[i].Top - m_GuideRectangles[i].TopSide.GetLength() / 2f);
                            cp1 = m_GuideRectangles[i].LeftBottom;
                            cp2 = p1;
                            g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                            cp1 = m_GuideRectangles[i].RightBottom;
                            cp2 = p1;
                            g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                            cp1 = m_GuideRectangles[i].LeftTop;
                            cp2 = p2;
                            g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                            cp1 = m_GuideRectangles[i].RightTop;
                            cp2 = p2;
                            g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                            cp1 = p1;
                            cp2 = p2;
                            g.DrawLine(tpen, ConvertToUcs(cp1), ConvertToUcs(cp2));
                        }
                    }
                }
            }
            pen.Dispose();
            cpen.Dispose();
            tpen.Dispose();
        }

        /// <summary>
        /// 다각형을 그립니다.
        /// </summary>
        private void DrawPolygons(Graphics g, string[] layer = null)
        {
            // As with polylines, the method exits when the collection is hidden, or when it is
            // empty and fewer than two points are buffered.
            if (m_Polygons.Count == 0 && m_PointBuffer.Count < 2 || !m_Polygons.Visible) return;
            Pen pen = new Pen(m_Polygons.Color, m_Polygons.Width);
            SolidBrush sb = new SolidBrush(m_Polygons.FillColor);
            Pen cpen = new Pen(m_Polygons.CrossColor, m_Polygons.CrossWidth);
            cpen.DashStyle = m_Polygons.CrossStyle;
            for (int i = 0; i < m_Polygons.Count; i++)
            {
                if (m_Polygons[i].Visible)
                {
                    if (layer == null || layer.Contains(m_Polygons[i].Layer))
                    {
                        // Fill, hatch and outline are exclusive as with rectangles. Polygon pens
                        // never receive the custom dot or dash patterns, and Width is used without
                        // RealWidth scaling.
                        if (m_Polygons[i].IsFill)
                        {
                            sb.Color = m_Polygons[i].FillColor;
                            Point[] points = ConvertToUcs(m_Polygons[i].Points);
                            g.FillPolygon(sb, points);
                        }
                        else if (m_Polygons[i].IsHatching)
                        {
                            HatchBrush brush = new HatchBrush(m_Polygons[i].HatchingStyle,
                                                                     m_Polygons[i].HatchingForeColor,
                                                                     m_Polygons[i].HatchingBackColor);
                            Point[] points = ConvertToUcs(m_Polygons[i].Points);
                            g.FillPolygon(brush, points);
                        }
                        else
                        {
                            pen.Color = m_Polygons[i].Color;
                            pen.Width = m_Polygons[i].Width;
                            pen.DashStyle = m_Polygons[i].Style;
                            Point[] points = ConvertToUcs(m_Polygons[i].Points);
                            g.DrawPolygon(pen, points);
                        }
                        // Cross lines join the item's LeftBottom to RightTop and LeftTop to
                        // RightBottom rather than its vertices. Only the full cross is offered
                        // here, not single diagonals.
                        if (m_Polygons[i].ShowCrossLine)
                        {
                            cpen.Color = m_Polygons[i].CrossColor;
                            cpen.Width = m_Polygons[i].CrossWidth;
                            cpen.DashStyle = m_Polygons[i].CrossStyle;
                            g.DrawLine(cpen, ConvertToUcs(m_Polygons[i].LeftBottom), ConvertToUcs(m_Polygons[i].RightTop));
                            g.DrawLine(cpen, ConvertToUcs(m_Polygons[i].LeftTop), ConvertToUcs(m_Polygons[i].RightBottom));
                        }
                    }
                }
            }
            // The buffered points are drawn again here, with the polygon pen as the last polygon
            // left it. When this and DrawPolylines both run on the same Graphics, the chain is
            // stroked twice and the later call draws on top.
            for (int i = 0; i < m_PointBuffer.Count - 1; i++)
            {
                Point p1 = ConvertToUcs(m_PointBuffer[i].Point);
                Point p2 = ConvertToUcs(m_PointBuffer[i + 1].Point);
                g.DrawLine(pen, p1, p2);
            }
            pen.Dispose();
            sb.Dispose();
            cpen.Dispose();
        }

        /// <summary>
        /// Draws guide polygons as outlines in the collection Color with per-item width and dash
        /// style and no layer filter, and their cross lines also take the collection Color. The
        /// buffered point chain is then drawn with this same pen.
        /// </summary>
        private void DrawGuidePolygons(Graphics g)
        {
            if (m_GuidePolygons.Count == 0 && m_PointBuffer.Count < 2 || !m_GuidePolygons.Visible) return;
            Pen pen = new Pen(m_GuidePolygons.Color, m_GuidePolygons.Width);
            Pen cpen = new Pen(m_GuidePolygons.CrossColor, m_GuidePolygons.CrossWidth);
            cpen.DashStyle = m_GuidePolygons.CrossStyle;
            for (int i = 0; i < m_GuidePolygons.Count; i++)
            {
                if (m_GuidePolygons[i].Visible)
                {
                    pen.Width = m_GuidePolygons[i].Width;
                    pen.DashStyle = m_GuidePolygons[i].Style;
                    Point[] points = ConvertToUcs(m_GuidePolygons[i].Points);
                    g.DrawPolygon(pen, points);
                    if (m_GuidePolygons[i].ShowCrossLine)
                    {
                        cpen.Color = m_GuidePolygons.Color;
                        cpen.Width = m_GuidePolygons[i].CrossWidth;
                        cpen.DashStyle = m_GuidePolygons[i].CrossStyle;
                        g.DrawLine(cpen, ConvertToUcs(m_GuidePolygons[i].LeftBottom), ConvertToUcs(m_GuidePolygons[i].RightTop));
                        g.DrawLine(cpen, ConvertToUcs(m_GuidePolygons[i].LeftTop), ConvertToUcs(m_GuidePolygons[i].RightBottom));
                    }
                }
            }
            for (int i = 0; i < m_PointBuffer.Count - 1; i++)
            {
                Point p1 = ConvertToUcs(m_PointBuffer[i].Point);
                Point p2 = ConvertToUcs(m_PointBuffer[i + 1].Point);
                g.DrawLine(pen, p1, p2);
            }
            pen.Dispose();
            cpen.Dispose();
        }
        /// <summary>
        /// 문자열을 그립니다.
        /// </summary>
        private void DrawStrings(Graphics g, string[] layer = null)
        {
            if (m_Strings.Count == 0 || !m_Strings.Visible) return;
            SolidBrush sb = new SolidBrush(m_Strings.Color);
            for (int i = 0; i < m_Strings.Count; i++)
            {
                if (m_Strings[i].Visible)
                {
                    if (layer == null || layer.Contains(m_Strings[i].Layer))
                    {
                        string s = m_Strings[i].Text;
                        Font font = m_Strings[i].Font;
                        sb.Color = m_Strings[i].Color;
                        // Fonts not in millimetres are rebuilt at zoom × size, except at a zoom of
                        // 0 or 1, where the stored font is used as is. The rebuilt font carries
                        // only name and size, so it takes the constructor's defaults of point
                        // units and regular style.
                        if (font.Unit != GraphicsUnit.Millimeter)
                        {
                            if (m_ZoomingRatio != 0 && m_ZoomingRatio != 1)
                                font = new Font(font.Name, m_ZoomingRatio * font.Size);
                        }
                        else
                        {
                            // Millimetre fonts are always rebuilt, scaled by both m_TextRatio and
                            // m_ZoomingRatio and keeping the unit: 3 mm at TextRatio 2 and zoom
                            // 1.5 becomes 9 mm. The style is not carried over.
                            font = new Font(font.Name, m_TextRatio * m_ZoomingRatio * font.Size, font.Unit);
                        }
                        // Translating to the converted top-left anchor and then rotating makes the
                        // text turn about that anchor, and DrawString at (0,0) puts the text's
                        // top-left corner there. Resetting first discards any transform already on
                        // g.
                        Point p = ConvertToUcs(m_Strings[i].LeftTop);
                        g.ResetTransform();
                        g.TranslateTransform(p.X, p.Y);
                        // Angle is in degrees, and positive angles turn clockwise on screen.
                        g.RotateTransform(m_Strings[i].Angle);
                        g.DrawString(s, font, sb, 0, 0);
                        // Only fonts created in this loop are disposed; the item's own font is
                        // left alone.
                        if (font != m_Strings[i].Font) font.Dispose();
                        // The transform is cleared again so that later drawing on g is neither
                        // translated nor rotated.
                        g.ResetTransform();
                    }
                }
            }
            sb.Dispose();
        }
    }
}
