using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYRALIO
{
	/// <summary>
	/// DrawingPanel
	/// </summary>
	public partial class DrawingPanel : PictureBox
	{
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Point point1;
			Point CurPt = new Point(e.X, e.Y);

			// During zoom and drag zoom, the process varies depending on the preceding circumstances.
			if (m_AreaZoom || m_DragZoom)
			{
				// The zoom outline needs the corner stored on mouse down; with none stored there
				// is nothing to draw.
				if (m_AreaZoomBuffer.Count == 0) return;
				// The buffer holds world coordinates, and the rubber band draws in screen
				// coordinates.
				point1 = ConvertToUcs(m_AreaZoomBuffer[0].Point); // Conversion of a measurement unit.				
				m_RectRubberBand.Draw(point1, CurPt);
				return;
			}

			if (m_AllowResize)
			{
				System.Windows.Forms.Cursor.Current = GetCursor(e.X, e.Y);

				if (m_IsResizable)
				{
					switch (m_MousePos)
					{
						case "LeftTop":
							// Dragging a left or top edge shifts the position and shrinks the size
							// by the same delta so the opposite edge stays put, e.g. moving right
							// by 5 gives Left +5 and Width -5.
							this.Left += (e.X - m_Point.X);
							this.Top += (e.Y - m_Point.Y);
							this.Width -= e.X - m_Point.X;
							this.Height -= e.Y - m_Point.Y;
							break;

						case "LeftBottom":
							this.Left += (e.X - m_Point.X);
							this.Width -= e.X - m_Point.X;
							this.Height += e.Y - m_Point.Y;
							break;

						case "RightTop":
							this.Top += (e.Y - m_Point.Y);
							this.Width += e.X - m_Point.X;
							this.Height -= e.Y - m_Point.Y;
							break;

						case "RightBottom":
							this.Width += e.X - m_Point.X;
							this.Height += e.Y - m_Point.Y;
							break;

						case "Left":
							this.Width -= (e.X - m_Point.X);
							this.Left += (e.X - m_Point.X);
							break;

						case "Top":
							this.Top += (e.Y - m_Point.Y);
							this.Height -= (e.Y - m_Point.Y);
							break;

						case "Right":
							this.Width += (e.X - m_Point.X);
							break;

						case "Bottom":
							this.Height += (e.Y - m_Point.Y);
							break;
					}
					// Storing the current mouse position makes each later move apply only the
					// change since the previous event; without it the deltas would pile up and the
					// edge would run away from the cursor. A left or top edge moves the control with
					// the mouse, so the local coordinate stays near the grab point and is kept.
					if (m_MousePos != "Left" && m_MousePos != "LeftTop" && m_MousePos != "LeftBottom")
						m_Point.X = e.X;
					if (m_MousePos != "Top" && m_MousePos != "LeftTop" && m_MousePos != "RightTop")
						m_Point.Y = e.Y;
					return;
				}
			}

			if (m_AllowMove)
			{
				// When a mouse is ready for drag movement.
				if (m_IsDraggable)
				{
					m_IsMoving = true;
					// No reference point is reset here: Left moves with the mouse, so e.X stays
					// near the grab point and the same m_Point keeps giving the offset of the
					// cursor from where the drag began.
					this.Left += (e.X - m_Point.X);
					this.Top += (e.Y - m_Point.Y);
					return;
				}
			}

			// Mode-specific previews run only when no zoom, resize or move has already returned
			// above.
			switch (m_Mode)
			{
				// One point is stored, and this presupposes a state in which mouse coordinates can be observed.	
				case ModeEnum.SelectEntities:
				case ModeEnum.MoveEntities:
				case ModeEnum.CopyEntities:
				case ModeEnum.RemoveEntities:
				case ModeEnum.Select:
				case ModeEnum.Move:
				case ModeEnum.Copy:
				case ModeEnum.Remove:
				case ModeEnum.Stretch:
					if (m_PointBuffer.Count > 0)
					{
						point1 = ConvertToUcs(m_PointBuffer[0].Point);
						m_RectRubberBand.Draw(point1, CurPt);
					}
					break;

				// One point is stored, and this presupposes a state in which mouse coordinates can be observed.
				case ModeEnum.DrawBaseLine:
				case ModeEnum.DrawLine:
				case ModeEnum.DrawDimension:
				case ModeEnum.PMovePoint:
				case ModeEnum.PCopyPoint:
				case ModeEnum.MeasuringPtoP:
					if (m_PointBuffer.Count == 1)
					{
						point1 = ConvertToUcs(m_PointBuffer[0].Point);
						if (m_RightAngle == true)
						{
							// Right-angle snapping keeps the larger of the two distances, e.g.
							// from (10,10) to (50,20) the line ends at (50,10), a horizontal line;
							// on a tie it goes vertical.
							if (System.Math.Abs(CurPt.X - point1.X) > System.Math.Abs(CurPt.Y - point1.Y))
							{
								Point point2 = new Point(CurPt.X, point1.Y);
								m_LineRubberBand.Draw(point1, point2);
							}
							else
							{
								Point point3 = new Point(point1.X, CurPt.Y);
								m_LineRubberBand.Draw(point1, point3);
							}
						}
						else
						{
							m_LineRubberBand.Draw(point1, CurPt);
						}
					}

					break;

				// One point is stored, and this presupposes a state in which mouse coordinates can be observed.
				case ModeEnum.PMoveLine:
				case ModeEnum.PCopyLine:
					if (m_PointBuffer.Count > 0)
					{
						// Polyline-style modes draw the rubber band from the last stored point, so
						// each new segment starts where the previous click ended.
						point1 = ConvertToUcs(m_PointBuffer[m_PointBuffer.Count - 1].Point);
						if (m_RightAngle == true)
						{
							if (System.Math.Abs(CurPt.X - point1.X) > System.Math.Abs(CurPt.Y - point1.Y))
							{
								Point point2 = new Point(CurPt.X, point1.Y);
								m_LineRubberBand.Draw(point1, point2);
							}
							else
							{
								Point point3 = new Point(point1.X, CurPt.Y);
								m_LineRubberBand.Draw(point1, point3);
							}
						}
						else
						{
							m_LineRubberBand.Draw(point1, CurPt);
						}
					}

					break;

				// Process moving point.				
				case ModeEnum.DMovePoint:
				case ModeEnum.DCopyPoint:
					if (m_SelectedPoints.Count > 0 && m_PointBuffer.Count == 1 && m_PrevPoints != null)
					{
						PointObject pointObject = m_SelectedPoints[0]; // Only one entity is selected.(Selected earlier)
						PointF beforePt = m_PointBuffer[0].Point; // Coordinates of the starting point of the move
						// The offset is taken in world coordinates from the drag start to the
						// cursor and applied to m_PrevPoints, the shape's points before the drag,
						// rather than to the current points, so a move is never applied twice
						// across mouse events.
						PointF afterPt = ConvertToWcs(CurPt); // Last movement coordinates				
						float offsetX = afterPt.X - beforePt.X; // Amount to move the horizontal position
						float offsetY = afterPt.Y - beforePt.Y; // Amount to move vertical position
						PointF[] resultPoints = GetMovedPoint(m_PrevPoints, offsetX, offsetY);
						
						// If changes are applied to a selected entity in this way, 
						// the changes can be applied immediately via the Invalidate method.
						pointObject.Point = resultPoints[0];
						Invalidate(); // Call the OnPaint method to provide drawing.
					}
					break;

				case ModeEnum.DMoveLine:
				case ModeEnum.DCopyLine:
					if (m_SelectedLines.Count > 0 && m_PointBuffer.Count == 1 && m_PrevPoints != null)
					{
						LineObject lineObject = m_SelectedLines[0];
						PointF beforePt = m_PointBuffer[0].Point;
						PointF afterPt = ConvertToWcs(CurPt);
						float offsetX = afterPt.X - beforePt.X;
						float offsetY = afterPt.Y - beforePt.Y;
						PointF[] resultPoints = GetMovedPoint(m_PrevPoints, offsetX, offsetY);
						lineObject.Start = resultPoints[0];
						lineObject.End = resultPoints[1];
						Invalidate();
					}
					break;

				case ModeEnum.DMoveRectangle:
				case ModeEnum.DCopyRectangle:
					if (m_SelectedRectangles.Count > 0 && m_PointBuffer.Count == 1 && m_PrevPoints != null)
					{
						RectangleObject rectangleObject = m_SelectedRectangles[0];
						PointF beforePt = m_PointBuffer[0].Point;
						PointF afterPt = ConvertToWcs(CurPt);
						float offsetX = afterPt.X - beforePt.X;
						float offsetY = afterPt.Y - beforePt.Y;
						PointF[] resultPoints = GetMovedPoint(m_PrevPoints, offsetX, offsetY);
						rectangleObject.Points = resultPoints;
						Invalidate();
					}
					break;

				case ModeEnum.DMovePolygon:
				case ModeEnum.DCopyPolygon:
					if (m_SelectedPolygons.Count > 0 && m_PointBuffer.Count == 1 && m_PrevPoints != null)
					{
						PolygonObject polygonObject = m_SelectedPolygons[0];
						PointF beforePt = m_PointBuffer[0].Point;
						PointF afterPt = ConvertToWcs(CurPt);
						float offsetX = afterPt.X - beforePt.X;
						float offsetY = afterPt.Y - beforePt.Y;
						PointF[] resultPoints = GetMovedPoint(m_PrevPoints, offsetX, offsetY);
						polygonObject.Points = resultPoints;
						Invalidate();
					}
					break;

				// One point is stored, and this presupposes a state in which mouse coordinates can be observed.
				case ModeEnum.DrawCrossLine:
				case ModeEnum.DrawRectangle:
					if (m_PointBuffer.Count > 0)
					{
						point1 = ConvertToUcs(m_PointBuffer[0].Point);
						m_RectRubberBand.Draw(point1, CurPt);
					}
					break;

				// One point is stored, and this presupposes a state in which mouse coordinates can be observed.
				case ModeEnum.DrawPolyline:
				case ModeEnum.DrawPolygon:
				case ModeEnum.MeasuringArea:
					if (m_PointBuffer.Count > 0)
					{
						point1 = ConvertToUcs(m_PointBuffer[m_PointBuffer.Count - 1].Point);
						if (m_RightAngle == true)
						{
							if (System.Math.Abs(CurPt.X - point1.X) > System.Math.Abs(CurPt.Y - point1.Y))
							{
								Point point2 = new Point(CurPt.X, point1.Y);
								m_LineRubberBand.Draw(point1, point2);
							}
							else
							{
								Point point3 = new Point(point1.X, CurPt.Y);
								m_LineRubberBand.Draw(point1, point3);
							}
						}
						else
						{
							m_LineRubberBand.Draw(point1, CurPt);
						}
					}

					break;

				// One point is stored, and this presupposes a state in which mouse coordinates can be observed.
				case ModeEnum.DrawString:
				case ModeEnum.MoveString:
				case ModeEnum.CopyString:
					if (m_StringBuffer.Count > 0)
					{
						Graphics gs = CreateGraphics();
						SizeF sizeF = gs.MeasureString(m_StringBuffer[0].Text, m_StringBuffer[0].Font);
						gs.Dispose();
						Point newLocation;
						Size newSize;

						// Text at any angle other than zero is outlined with width and height
						// swapped and is raised by its height, so the box runs upward from the
						// cursor.
						if (m_StringBuffer[0].Angle == 0)
						{
							newSize = new Size((int)sizeF.Width, (int)(sizeF.Height)); ;
							newLocation = new Point(CurPt.X, CurPt.Y);
						}
						else
						{
							newSize = new Size((int)sizeF.Height, (int)(sizeF.Width));
							newLocation = new Point(CurPt.X, CurPt.Y - newSize.Height);
						}
						Rectangle r = new Rectangle(newLocation, newSize);
						m_RectRubberBand.Draw(r);
					}

					break;

				case ModeEnum.DrawTable:
				case ModeEnum.MoveTable:
					if (m_TableTemp != null)
					{
						Point newLocation = new Point(CurPt.X, CurPt.Y); ;
						SizeF sizeF = m_TableTemp.Size; // Get table size.
						// The table size is kept in world units and is converted to screen units
						// so the outline matches the zoom.
						Size newSize = ConvertToUcs(sizeF); // Convert to actual size.
						Rectangle r = new Rectangle(newLocation, newSize);
						m_RectRubberBand.Draw(r);
					}

					break;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Point point1 = new Point(e.X, e.Y); // Convert to Point.
			PointF point2 = ConvertToWcs(point1); // Convert to PointF.

			// Drag Zoom 
			if (e.Button == MouseButtons.Left)
			{
				// Drag zoom begins when both buttons are down, whichever was pressed first; the
				// starting corner replaces any earlier one.
				if ((Control.MouseButtons & MouseButtons.Right) == MouseButtons.Right)
				{
					m_DragZoom = true;
					m_AreaZoomBuffer.Clear();
					m_AreaZoomBuffer.Add(point2);
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
				{
					m_DragZoom = true;
					m_AreaZoomBuffer.Clear();
					m_AreaZoomBuffer.Add(point2);
				}
			}

			if (m_Mode == ModeEnum.DMovePoint || m_Mode == ModeEnum.DCopyPoint)
			{
				if (e.Button == MouseButtons.Left)
				{
					int index = GetSelectedPointIndex(ConvertToWcs(point1));
					if (index != -1)
					{
						if (m_Points[index].Visible && m_Points[index].Enabled)
						{
							m_IsSnapFree = true;
							// The original coordinates are stored so that later moves are measured
							// from them.
							m_PrevPoints = new PointF[] { m_Points[index].Point };
							if (m_Mode == ModeEnum.DMovePoint)
							{
								m_SelectedPoints.Add(m_Points[index]);
							}
							else
							{
								// Copy modes drag a clone and leave the original in place, while
								// move modes drag the stored object itself.
								PointObject pointObject = m_Points[index].Clone();
								m_SelectedPoints.Add(pointObject);
							}
							Invalidate(); // Call the OnPaint method to provide drawing.
							// The press point is stored after selection, which turns on the
							// preview in OnMouseMove, where exactly one buffered point is
							// required.
							m_PointBuffer.Add(new PointObject(point2)); // Save coordinates at first time.
						}
					}
				}
			}
			else if (m_Mode == ModeEnum.DMoveLine || m_Mode == ModeEnum.DCopyLine)
			{
				if (e.Button == MouseButtons.Left)
				{
					int index = GetSelectedLineIndex(ConvertToWcs(point1));
					if (index != -1)
					{
						if (m_Lines[index].Visible && m_Lines[index].Enabled)
						{
							m_IsSnapFree = true;
							m_PrevPoints = new PointF[] { m_Lines[index].Start, m_Lines[index].End };
							if (m_Mode == ModeEnum.DMoveLine)
							{
								m_SelectedLines.Add(m_Lines[index]);
							}
							else
							{
								LineObject lineObject = m_Lines[index].Clone();
								m_SelectedLines.Add(lineObject);
							}
							Invalidate(); // Call the OnPaint method to provide drawing.
							m_PointBuffer.Add(new PointObject(point2)); // Save coordinates at first time.
						}
					}
				}
			}
			else if (m_Mode == ModeEnum.DMoveRectangle || m_Mode == ModeEnum.DCopyRectangle)
			{
				if (e.Button == MouseButtons.Left)
				{
					int index = GetSelectedRectangleIndex(ConvertToWcs(point1));
					if (index != -1)
					{
						if (m_Rectangles[index].Visible && m_Rectangles[index].Enabled)
						{
							m_IsSnapFree = true;
							// The point array is cloned so changes made while dragging do not
							// alter the saved starting points.
							m_PrevPoints = (PointF[])m_Rectangles[index].Points.Clone();
							if (m_Mode == ModeEnum.DMoveRectangle)
							{
								m_SelectedRectangles.Add(m_Rectangles[index]);
							}
							else
							{
								RectangleObject rectangleObject = m_Rectangles[index].Clone();
								m_SelectedRectangles.Add(rectangleObject);
							}
							Invalidate(); // Call the OnPaint method to provide drawing.
							m_PointBuffer.Add(new PointObject(point2)); // Save coordinates at first time.
						}
					}
				}
			}
			else if (m_Mode == ModeEnum.DMovePolygon || m_Mode == ModeEnum.DCopyPolygon)
			{
				if (e.Button == MouseButtons.Left)
				{
					int index = GetSelectedPolygonIndex(ConvertToWcs(point1));
					if (index >= 0)
					{
						if (m_Polygons[index].Visible && m_Polygons[index].Enabled)
						{
							m_IsSnapFree = true;
							m_PrevPoints = (PointF[])m_Polygons[index].Points.Clone();
							if (m_Mode == ModeEnum.DMovePolygon)
							{
								m_SelectedPolygons.Add(m_Polygons[index]);
							}
							else
							{
								PolygonObject polygonObject = m_Polygons[index].Clone();
								m_SelectedPolygons.Add(polygonObject);
							}
							Invalidate(); // Call the OnPaint method to provide drawing.
							m_PointBuffer.Add(new PointObject(point2)); // Save coordinates at first time.
						}
					}
				}
			}

			if (m_AllowResize || m_AllowMove)
			{
				// The size and location before the change are kept so a resize or move can be
				// compared against them or undone.
				m_PrevSize = Size;
				m_PrevLocation = Location;
			}

			if (m_AllowResize)
			{
				if (e.Button == MouseButtons.Left)
				{
					System.Windows.Forms.Cursor.Current = GetCursor(e.X, e.Y);
					m_Cursor = System.Windows.Forms.Cursor.Current;
					m_IsResizing = true;
					m_IsDraggable = true;
					// A resize starts only when the cursor over the control is something other
					// than the default arrow, meaning an edge or corner is under the mouse.
					m_IsResizable = (System.Windows.Forms.Cursors.Default != (System.Windows.Forms.Cursor.Current));
					m_Point.X = e.X;
					m_Point.Y = e.Y;
				}
			}

			if (m_AllowMove)
			{
				// Moving starts only when the mouse is not over a resize edge, so grabbing an edge
				// resizes and does not drag.
				if (e.Button == MouseButtons.Left && m_MousePos == string.Empty)
				{
					m_IsDraggable = true;
					this.Cursor = System.Windows.Forms.Cursors.Hand;
					m_Point.X = e.X;
					m_Point.Y = e.Y;
				}
			}
		}
	}
}
