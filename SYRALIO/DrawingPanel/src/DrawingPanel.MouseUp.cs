/*
 * Turns each mouse-button release on the drawing panel into one step of the current interactive
 * mode. A pending drag zoom or two-click area zoom is finished first from the corners in
 * m_AreaZoomBuffer. Otherwise a left release, or any release when m_UseRightClick is set, is
 * converted to world coordinates, snapped, and dispatched on m_Mode to selecting, measuring,
 * trimming, drawing, moving or copying code. Operations that need several clicks keep their
 * partial input between calls in m_PointBuffer, m_LineBuffer, m_StringBuffer, m_TableTemp or the
 * selection lists, then clear it and raise the matching On... notification once complete. Other
 * releases cancel pending input or confirm a multi selection, and any exception is rethrown as an
 * ApplicationException carrying the original message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace SYRALIO {
	public partial class DrawingPanel : System.Windows.Forms.PictureBox {
		#region 滑鼠事件:放開
		/// <summary>
		/// Runs after every button release. Nearly every branch reads the click twice: as the raw
		/// world point pf and as the snapped point psnap. Drawing modes mostly store psnap, while
		/// window selection, free points, strings and tables use the raw point.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e){
			try{
				// Runs the base PictureBox handling first, which raises the MouseUp event, so
				// outside subscribers see the release before the panel changes any buffers.
				base.OnMouseUp(e);
				// Assigned only after the drag-zoom branch. It can be true only when
				// m_UseRightClick lets the right button into the left-button branch, and it is
				// passed on by DrawPoint, DrawLine and DrawRectangle to their Drawn notifications.
				bool bIsRightClick;
				//Zoom in & out
				if (m_DragZoom){
					// With an empty buffer there is no first corner, so only the flag reset below
					// takes effect.
					if (m_AreaZoomBuffer.Count>0){
						Point pt=new Point(e.X,e.Y);
						PointF pf=ConvertToWcs(pt);
						m_AreaZoomBuffer.Add(pf);
						// Both corners go back to control (pixel) coordinates, so the rectangle
						// can be compared with the control's Width and Height.
						Point start=ConvertToUcs(m_AreaZoomBuffer[0].Point);
						Point end=ConvertToUcs(m_AreaZoomBuffer[1].Point);
						Rectangle rect=GetRectangle(start,end);
						// A rectangle with no width or height would make a ratio below infinite,
						// so that case is handled by the else branch instead.
						if (rect.Width!=0&&rect.Height!=0){
							m_RectRubberBand.Erase();
							m_AreaZoomBuffer.Clear();
							// Center of the dragged box in pixels. For example, corners (100,50)
							// and (300,150) give a 200x100 box centred at (200,100).
							Point ptCenter=new Point(rect.Left+rect.Width/2,rect.Top+rect.Height/2);
							Single fRatioX=(Single)this.Width/rect.Width;
							Single fRatioY=(Single)this.Height/rect.Height;
							// The smaller of the two ratios is used so the whole box fits in the
							// panel. On an 800x600 panel that 200x100 box gives ratios 4 and 6, so
							// the zoom factor is 4.
							Single fRatio=fRatioX;
							if (fRatioY<fRatioX) fRatio=fRatioY;
							this.Zoom(ptCenter,fRatio);
						}
						else{
							// Drops only the second corner. The first corner stays buffered, so a
							// later attempt can still complete the box.
							m_AreaZoomBuffer.Remove(1);
						}
					}
					// Cleared on both paths, so the next release goes through normal mode
					// handling. The early return also skips the RestrainChange reset at the end of
					// the method.
					m_DragZoom=false;
					return;
				}
				bIsRightClick=(e.Button == MouseButtons.Right);
				// Left releases always enter here, and so do other buttons when m_UseRightClick is
				// set. Without that flag, every non-left button, the middle button included, goes
				// to the cancel branch at the end.
				if ( e.Button == MouseButtons.Left || m_UseRightClick) {
					//檢查點選機制
					Point pt=new Point(e.X,e.Y);
					PointF pf=ConvertToWcs(pt);
					// Keeps the unsnapped world position of the latest click for other members of
					// the class.
					m_ClickPoint=pf;
					// In DrawDimension, a click that arrives with both measured points already
					// buffered is the placement click. Storing it here, before snapping, makes the
					// DrawDimension case below build the dimension.
					if (m_Mode==ModeEnum.DrawDimension && m_PointBuffer.Count==2){
						m_DimPoint=pf;
					}
					// Single.Equals is used because NaN == NaN is false, while Single.Equals
					// reports two NaN values as equal. A NaN coordinate from GetSnapPoint
					// therefore ends the method before any mode runs, including modes that never
					// read psnap.
					PointF psnap=GetSnapPoint(pt);
					//無困捉點不作用
					if (psnap.X.Equals(Single.NaN) || psnap.Y.Equals(Single.NaN)) return;
					// World distance between the raw click and its snap. For pf (10,10) and psnap
					// (13,14) it is 5. Snapping modes refuse the click when this exceeds
					// m_MaxDistance.
					float fDis=(float)Math.Sqrt(Math.Pow(pf.X-psnap.X,2)+Math.Pow(pf.Y-psnap.Y,2));
					// index and line are shared scratch values reused by many cases of the switch
					// below.
					int index=-1;
					LineObject line=null;
					//工作模式
					if (m_AreaZoom){
						if (m_AreaZoomBuffer.Count==0){
							m_AreaZoomBuffer.Add(pf);
						}
						else{
							m_AreaZoomBuffer.Add(pf);
							Point start=ConvertToUcs(m_AreaZoomBuffer[0].Point);
							Point end=ConvertToUcs(m_AreaZoomBuffer[1].Point);
							Rectangle rect=GetRectangle(start,end);
							if (rect.Width!=0&&rect.Height!=0){
								m_RectRubberBand.Erase();
								m_AreaZoomBuffer.Clear();
								Point ptCenter=new Point(rect.Left+rect.Width/2,rect.Top+rect.Height/2);
								Single fRatioX=(Single)this.Width/rect.Width;
								Single fRatioY=(Single)this.Height/rect.Height;
								Single fRatio=fRatioX;
								if (fRatioY<fRatioX) fRatio=fRatioY;
								this.Zoom(ptCenter,fRatio);
							}
							else{
								m_AreaZoomBuffer.Remove(1);
							}
							// Cleared after the second click even when the box was flat. In that
							// case the first corner is still in m_AreaZoomBuffer.
							m_AreaZoom=false;
						}
						return;
					}
					// Ends a resize drag. OnSizeFixed is raised only if a resize was in progress
					// and the size really changed from m_PrevSize. There is no return, so the
					// click still reaches the mode switch.
					if (m_AllowResize){
						this.Invalidate();
						// Equals compares the two Size values, so releasing at the original size
						// raises nothing.
						if (m_IsResizing && !this.Size.Equals(m_PrevSize)) this.OnSizeFixed(this.Size);
						m_IsResizing=false;
						m_IsDraggable=false;
						m_IsResizable=false;
						this.Cursor=Cursors.Default;
					}
					// Same pattern as resizing, but for moving the control: OnLocationFixed fires
					// only when the location differs from m_PrevLocation.
					if (m_AllowMove){
						this.Invalidate();
						if (m_IsMoving && !this.Location.Equals(m_PrevLocation)) this.OnLocationFixed(this.Location);
						m_IsDraggable=false;
						m_IsMoving=false;
						this.Cursor=Cursors.Default;
					}
					switch (m_Mode){
						// The general modes pick the clicked object and raise its own selected
						// event in single select mode. Area and multi selection work as in the
						// entity modes below and end in OnObjectSelected.
						case ModeEnum.Select:
						case ModeEnum.Move:
						case ModeEnum.Copy:
						case ModeEnum.Remove:
							// In single select mode, one click picks the object under the cursor
							// and the case ends.
							if (m_SelectMode==SelectModeEnum.Single){
								SelectObjectByClick(ConvertToWcs(pt));
								break;
							}
							// Jumps into the entity cases so that Multi and the two-corner window
							// share one implementation.
							goto case ModeEnum.SelectEntities;
						case ModeEnum.SelectEntities:
						case ModeEnum.MoveEntities:
						case ModeEnum.CopyEntities:
						case ModeEnum.RemoveEntities:
							// Multi selection toggles the clicked object in its per-type list: a
							// first click adds it and a second click removes it. No event is
							// raised here. The right-button branch raises OnObjectSelected once
							// any of the lists holds something.
							if (m_SelectMode==SelectModeEnum.Multi){
								// Returns null when nothing is under the click, and then nothing
								// changes and no repaint happens.
								object o=this.GetSelectedObject(ConvertToWcs(pt));
								if (o!=null){
									//Point
									bool bFinish=false;
									PointObject point=o as PointObject;
									if (point!=null){
										bFinish=true;
										//有點擊到就紀錄起來
										if (!m_SelectedPoints.Contains(point)) m_SelectedPoints.Add(point);
										else m_SelectedPoints.Remove(point);
									}
									//Grid
									if (!bFinish){
										LineObject gline=o as LineObject;
										if (gline!=null){
											bFinish=true;
											// One LineObject type covers three kinds of line.
											// Membership in m_GridLines is tested first, then
											// m_BaseLines, and anything else counts as an ordinary
											// line.
											if (m_GridLines.Contains(gline)){
												//有點擊到就紀錄起來
												if (!m_SelectedGridLines.Contains(gline)) m_SelectedGridLines.Add(gline);
												else m_SelectedGridLines.Remove(gline);
											}
											else if (m_BaseLines.Contains(gline)){
												//有點擊到就紀錄起來
												if (!m_SelectedBaseLines.Contains(gline)) m_SelectedBaseLines.Add(gline);
												else m_SelectedBaseLines.Remove(gline);
											}
											else{
												//Line
												//有點擊到就紀錄起來
												if (!m_SelectedLines.Contains(gline)) m_SelectedLines.Add(gline);
												else m_SelectedLines.Remove(gline);
											}
										}
									}
									//Polyline
									if (!bFinish){
										PolylineObject connect=o as PolylineObject;
										if (connect!=null){
											bFinish=true;
											//有點擊到就紀錄起來
											if (!m_SelectedPolylines.Contains(connect)) m_SelectedPolylines.Add(connect);
											else m_SelectedPolylines.Remove(connect);
										}
									}
									//Circle
									if (!bFinish){
										CircleObject circle=o as CircleObject;
										if (circle!=null){
											bFinish=true;
											//有點擊到就紀錄起來
											if (!m_SelectedCircles.Contains(circle)) m_SelectedCircles.Add(circle);
											else m_SelectedCircles.Remove(circle);
										}
									}
									//Arc
									if (!bFinish){
										ArcObject arc=o as ArcObject;
										if (arc!=null){
											bFinish=true;
											//有點擊到就紀錄起來
											if (!m_SelectedArcs.Contains(arc)) m_SelectedArcs.Add(arc);
											else m_SelectedArcs.Remove(arc);
										}
									}
									//Rectangle
									if (!bFinish){
										RectangleObject rect=o as RectangleObject;
										if (rect!=null){
											bFinish=true;
											//有點擊到就紀錄起來
											if (!m_SelectedRectangles.Contains(rect)) m_SelectedRectangles.Add(rect);
											else m_SelectedRectangles.Remove(rect);
										}
									}
									//Polygon
									if (!bFinish){
										PolygonObject polygon=o as PolygonObject;
										if (polygon!=null){
											bFinish=true;
											//有點擊到就紀錄起來
											if (!m_SelectedPolygons.Contains(polygon)) m_SelectedPolygons.Add(polygon);
											else m_SelectedPolygons.Remove(polygon);
										}
									}
									//String
									if (!bFinish){
										StringObject str=o as StringObject;
										if (str!=null){
											bFinish=true;
											//有點擊到就紀錄起來
											if (!m_SelectedStrings.Contains(str)) m_SelectedStrings.Add(str);
											else m_SelectedStrings.Remove(str);
										}
									}
									//Dimension
									if (!bFinish){
										DimensionObject dimension=o as DimensionObject;
										if (dimension!=null){
											bFinish=true;
											//有點擊到就紀錄起來
											if (!m_SelectedDimensions.Contains(dimension)) m_SelectedDimensions.Add(dimension);
											else m_SelectedDimensions.Remove(dimension);
										}
									}
									// Repaints so the changed selection highlight shows.
									this.Invalidate();
								}
							}
							else{
								// Every select mode other than Multi that reaches here, Single
								// included when entered through an entity mode, spans a window
								// with two clicks. The first click stores a raw world corner.
								if (m_PointBuffer.Count==0){
									m_PointBuffer.Add(ConvertToWcs(pt));
								}
								else{
									//避免兩點相同
									if(psnap.Equals(m_PointBuffer[0].Point) || psnap.X==m_PointBuffer[0].Point.X || psnap.Y==m_PointBuffer[0].Point.Y) return;
									m_RectRubberBand.Erase();
									m_PointBuffer.Add(ConvertToWcs(pt));
									// GetRectangle builds the window from the two opposite
									// corners. It is wrapped in a RectangleObject so
									// SetSelectedObject can test entities against it.
									RectangleF rect=GetRectangle(m_PointBuffer[0].Point,m_PointBuffer[1].Point);
									RectangleObject robj=new RectangleObject(rect.Location,rect.Size);
									// SetSelectedObject returns how many objects the window
									// selected. The notification below fires only when that count
									// is above zero.
									int count=SetSelectedObject(robj);
									this.Invalidate();
									// The buffer is cleared before the notification, so handlers
									// see no pending corner.
									m_PointBuffer.Clear();
									if (count>0) OnObjectSelected();
								}
							}
							break;
						case ModeEnum.LTrim:
							// Sharp-corner trim. Two clicks pick two lines, and both are cut or
							// extended to meet at their crossing point.
							line=GetSelectedLine(ConvertToWcs(pt),true,false,false,false);
							if (line==null) return;
							// Both buffers carry RestrainChange while this click edits them. The
							// flags are lowered at the end of the method only on paths that reach
							// it.
							m_PointBuffer.RestrainChange=true;
							m_LineBuffer.RestrainChange=true;
							// The first click stores its raw point with the line. The point later
							// decides which part of that line survives the cut.
							if (m_LineBuffer.Count==0){
								m_PointBuffer.Add(pf);
								m_LineBuffer.Add(line);
							}
							else{
								m_PointBuffer.Add(pf);
								PointF pf0=m_PointBuffer[0].Point;
								PointF pf1=m_PointBuffer[1].Point;
								m_LineBuffer.Add(line);
								LineObject line0=m_LineBuffer[0];
								LineObject line1=m_LineBuffer[1];
								// The crossing of the two picked lines. The existing note below
								// explains the NaN case.
								PointF pf2=line0.GetCrossPoint(line1,true);
								// Forces the crossing exactly onto a horizontal or vertical line's
								// own Y or X. This way, rounding in the crossing calculation
								// cannot tilt that line when an endpoint is moved to it.
								if (line0.IsHorizontal) pf2.Y=line0.Sy;
								else if (line0.IsVertical) pf2.X=line0.Sx;
								if (line1.IsHorizontal) pf2.Y=line1.Sy;
								else if (line1.IsVertical) pf2.X=line1.Sx;
								// NaN marks lines without a crossing, for example parallel ones.
								// Y is checked too, as a vertical line0 has already put its X back.
								// The buffers are still cleared, so the action restarts.
								if (!pf2.X.Equals(Single.NaN) && !pf2.Y.Equals(Single.NaN)){
									// The crossing lies on line0, so line0 is cut there. The half
									// that GetDistanceFromPointToLine finds nearer to the first
									// click is kept, and the other endpoint is moved to the
									// crossing.
									if (line0.Contains(pf2,false)){
										LineObject L0=new LineObject(line0.Start,pf2);
										LineObject L1=new LineObject(pf2,line0.End);
										float d0=GetDistanceFromPointToLine(pf0,L0);
										float d1=GetDistanceFromPointToLine(pf0,L1);
										if (d0<d1) line0.End=pf2;
										else line0.Start=pf2;
									}
									else{
										// The crossing lies beyond line0, so line0 is extended:
										// whichever endpoint is nearer the crossing moves onto it.
										// For (0,0)-(10,0) and a crossing at (14,0), dr is 14 and
										// dl is 4, so End becomes (14,0).
										float dr=GetDistanceFromPointToPoint(pf2,line0.Start);
										float dl=GetDistanceFromPointToPoint(pf2,line0.End);
										if (dr<dl) line0.Start=pf2;
										else line0.End=pf2;
									}
									// line1 is cut or extended by the same rules, using the second
									// click pf1.
									if (line1.Contains(pf2,false)){
										LineObject L0=new LineObject(line1.Start,pf2);
										LineObject L1=new LineObject(pf2,line1.End);
										float d0=GetDistanceFromPointToLine(pf1,L0);
										float d1=GetDistanceFromPointToLine(pf1,L1);
										if (d0<d1) line1.End=pf2;
										else line1.Start=pf2;
									}
									else{
										float dr=GetDistanceFromPointToPoint(pf2,line1.Start);
										float dl=GetDistanceFromPointToPoint(pf2,line1.End);
										if (dr<dl) line1.Start=pf2;
										else line1.End=pf2;
									}
									// Both lines were changed in place. The handler receives the
									// same two objects.
									OnFinishTrimming(line0,line1);
								}
								// The buffers are cleared even when the lines had no crossing, so
								// the next click starts a new pair.
								this.Invalidate();
								m_PointBuffer.Clear();
								m_LineBuffer.Clear();
							}
							break;
						case ModeEnum.RTrim:
							// Rounded trim. Two clicks pick two lines, each line is cut back to a
							// tangent point, and an arc of radius m_TrimR joins them.
							line=GetSelectedLine(ConvertToWcs(pt),false,false,false,false);
							if (line==null) return;
							m_PointBuffer.RestrainChange=true;
							m_LineBuffer.RestrainChange=true;
							if (m_LineBuffer.Count==0){
								m_PointBuffer.Add(pf);
								m_LineBuffer.Add(line);
							}
							else{
								m_PointBuffer.Add(pf);
								PointF pf0=m_PointBuffer[0].Point;
								PointF pf1=m_PointBuffer[1].Point;
								m_LineBuffer.Add(line);
								LineObject line0=m_LineBuffer[0];
								LineObject line1=m_LineBuffer[1];
								PointF pf2=line0.GetCrossPoint(line1,true);
								// Only X is tested for NaN here. If it is NaN, the arc is skipped
								// and the buffers are still cleared below.
								if (!pf2.X.Equals(Single.NaN)){
									// ptsL is the endpoint of line0 that will be replaced by a
									// tangent point. When the crossing already is an endpoint, the
									// crossing itself is used.
									PointF ptsL=PointF.Empty;
									PointF ptsR;
									if (pf2.Equals(line0.Start) || pf2.Equals(line0.End)){
										ptsL=pf2;
									}
									else{
										LineObject L0=new LineObject(line0.Start,pf2);
										LineObject L1=new LineObject(pf2,line0.End);
										float d0=GetDistanceFromPointToLine(pf0,L0);
										float d1=GetDistanceFromPointToLine(pf0,L1);
										// The opposite choice from the sharp trim. If the click is
										// nearer the Start half, End is the endpoint to replace,
										// so the clicked part of the line is kept.
										if (d0<d1) ptsL=line0.End;
										else ptsL=line0.Start;
									}

									ptsR=PointF.Empty;
									if (pf2.Equals(line1.Start) || pf2.Equals(line1.End)){
										ptsR=pf2;
									}
									else{
										LineObject L0=new LineObject(line1.Start,pf2);
										LineObject L1=new LineObject(pf2,line1.End);
										float d0=GetDistanceFromPointToLine(pf1,L0);
										float d1=GetDistanceFromPointToLine(pf1,L1);
										if (d0<d1) ptsR=line1.End;
										else ptsR=line1.Start;
									}
							
									// Half the angle between the lines, in degrees. The fillet is
									// first built in a local frame where the crossing is the
									// origin and the bisector is the +X axis.
									float fDegree=GetAngleOfLines(line0,line1,ptsL,ptsR)/2;
									// The arc center lies on the bisector at R/sin(half). For R=10
									// and half=30°, middle is (20,0).
									PointF middle=new PointF(m_TrimR/(float)Math.Sin(Math.PI*fDegree/180),0);
									// The tangent points sit R*sin(half) behind the center and
									// R*cos(half) to either side. With R=10 and half=30° they are
									// (15,-8.66) and (15,8.66), both 17.32 from the crossing,
									// which equals R/tan(30°).
									PointF left=new PointF(middle.X-m_TrimR*(float)Math.Sin(Math.PI*fDegree/180),middle.Y-m_TrimR*(float)Math.Cos(Math.PI*fDegree/180));
									PointF right=new PointF(middle.X-m_TrimR*(float)Math.Sin(Math.PI*fDegree/180),middle.Y+m_TrimR*(float)Math.Cos(Math.PI*fDegree/180));
									// With half=30°, the arc starts at 120° and ends at 240° in the
									// local frame.
									float fStartAngle=90+fDegree;
									// The end angle mirrors the start about the X axis. The sweep
									// is therefore 180-2*half degrees, which is 120° for half=30°.
									float fEndAngle=360-fStartAngle;
									// deg and deg2 are the directions of the two lines as GetAngle
									// reports them from the endpoints being replaced.
									float deg=line0.GetAngle(ptsL);
									float deg2=line1.GetAngle(ptsR);
									// By default the frame turns by deg+half. That puts the -Y
									// tangent point on direction deg (line0) and the +Y point on
									// deg+2*half, which assumes line1 lies counterclockwise from
									// line0.
									float add=deg+fDegree;
									// When line1 lies clockwise from line0, the frame turns from
									// deg2 instead and the two tangent points swap Y signs, so
									// left still lands on line0 and right on line1. Clockwise here
									// means deg2 is below deg by at most 180, or above it by more
									// than 180.
									if (deg2<deg){
										//C
										if (deg-deg2<=180){
											add=deg2+fDegree;
											left=new PointF(middle.X-m_TrimR*(float)Math.Sin(Math.PI*fDegree/180),middle.Y+m_TrimR*(float)Math.Cos(Math.PI*fDegree/180));
											right=new PointF(middle.X-m_TrimR*(float)Math.Sin(Math.PI*fDegree/180),middle.Y-m_TrimR*(float)Math.Cos(Math.PI*fDegree/180));
										}
									}
									else{
										//CC
										if (deg2-deg>180){
											add=deg2+fDegree;
											left=new PointF(middle.X-m_TrimR*(float)Math.Sin(Math.PI*fDegree/180),middle.Y+m_TrimR*(float)Math.Cos(Math.PI*fDegree/180));
											right=new PointF(middle.X-m_TrimR*(float)Math.Sin(Math.PI*fDegree/180),middle.Y-m_TrimR*(float)Math.Cos(Math.PI*fDegree/180));
										}
									}
									// Rotates the local fillet about the origin by add degrees, so
									// its bisector follows the two lines.
									middle=GetRotatedPoint(middle,new PointF(0,0),add);
									left=GetRotatedPoint(left,new PointF(0,0),add);
									right=GetRotatedPoint(right,new PointF(0,0),add);
									// The arc angles turn by the same amount. When a sum reaches
									// 360, it is wrapped back by one turn.
									fStartAngle+=add;
									if (fStartAngle>=360) fStartAngle-=360;
									fEndAngle+=add;
									if (fEndAngle>=360) fEndAngle-=360;
									// Moves the fillet from the local origin to the real crossing
									// point.
									middle=new PointF(middle.X+pf2.X,middle.Y+pf2.Y);
									left=new PointF(left.X+pf2.X,left.Y+pf2.Y);
									right=new PointF(right.X+pf2.X,right.Y+pf2.Y);
									// As in the sharp trim, tangent points on horizontal or
									// vertical lines are forced onto the line's exact Y or X.
									if (line0.IsHorizontal) left.Y=line0.Sy;
									else if (line0.IsVertical) left.X=line0.Sx;
									if (line1.IsHorizontal) right.Y=line1.Sy;
									else if (line1.IsVertical) right.X=line1.Sx;
									// Moves the endpoint chosen earlier onto its tangent point,
									// shortening each line to where the arc begins.
									if (ptsL.Equals(line0.Start)) line0.Start=left;
									else line0.End=left;
									if (ptsR.Equals(line1.Start)) line1.Start=right;
									else line1.End=right;
									// The arc takes its look and layer from line0. Its Start and
									// End are set to the tangent points so it meets both lines
									// exactly.
									ArcObject arc=new ArcObject(middle,m_TrimR,fStartAngle,fEndAngle);
									arc.Color=line0.Color;
									arc.Width=line0.Width;
									arc.Style=line0.Style;
									arc.Layer=line0.Layer;
									arc.Start=left;
									arc.End=right;
									m_Arcs.Add(arc);
									// A line whose two endpoints now coincide has been used up by
									// the fillet and is removed from m_Lines.
									if (line0.Start.Equals(line0.End)) m_Lines.Remove(line0);
									if (line1.Start.Equals(line1.End)) m_Lines.Remove(line1);
									OnFinishTrimming(line0,line1,arc);
								}
								this.Invalidate();
								m_PointBuffer.Clear();
								m_LineBuffer.Clear();
							}
							break;
						case ModeEnum.Stretch:
							// Dropped on every click, so a window from an earlier stretch is not
							// kept while a new one is being picked.
							m_StretchRect=null;
							m_PointBuffer.RestrainChange=true;
							if (m_PointBuffer.Count==0){
								// Stretch uses two raw corner clicks, like the selection window.
								// Flat windows are refused the same way.
								m_PointBuffer.Add(ConvertToWcs(pt));
							}
							else{
								//避免兩點相同
								if (psnap.Equals(m_PointBuffer[0].Point) || psnap.X==m_PointBuffer[0].Point.X || psnap.Y==m_PointBuffer[0].Point.Y) return;
								m_StretchPoints.Clear();
								m_RectRubberBand.Erase();
								m_PointBuffer.Add(ConvertToWcs(pt));
								RectangleF rect=GetRectangle(m_PointBuffer[0].Point,m_PointBuffer[1].Point);
								RectangleObject robj=new RectangleObject(rect.Location,rect.Size);
								// AddStretchPoints fills m_StretchPoints, which was emptied just
								// above, from the window and returns how many it found.
								// m_StretchRect keeps the window for later use.
								int count=AddStretchPoints(robj);
								this.Invalidate();
								m_StretchRect=robj;
								m_PointBuffer.Clear();
								if (count>0) OnObjectSelected();
							}
							break;
						case ModeEnum.MeasuringPtoP:
							//超距
							if (fDis>m_MaxDistance) return;
							m_PointBuffer.RestrainChange=true;
							if (m_PointBuffer.Count==0){
								m_PointBuffer.Add(psnap);
							}
							else{
								m_LineRubberBand.Erase();
								m_PointBuffer.Add(psnap);
								PointF pf0=m_PointBuffer[0].Point;
								PointF pf1=m_PointBuffer[1].Point;
								// The distance between the two snapped points is reported through
								// OnFinishMeasuring after the buffer is cleared.
								float fDistance=GetDistanceFromPointToPoint(pf0,pf1);
								m_PointBuffer.Clear();
								OnFinishMeasuring(fDistance);
							}
							break;
						case ModeEnum.MeasuringLtoL:
							// Two clicked lines are measured with GetDistanceFromLineToLine. A
							// click that hits no line is ignored and leaves the first line
							// buffered.
							line=GetSelectedLine(ConvertToWcs(pt),true,true,true,true);
							if (line==null) return;
							m_LineBuffer.RestrainChange=true;
							if (m_LineBuffer.Count==0){
								m_LineBuffer.Add(line);
							}
							else{
								m_LineBuffer.Add(line);
								LineObject line0=m_LineBuffer[0];
								LineObject line1=m_LineBuffer[1];
								float fDistance=GetDistanceFromLineToLine(line0,line1);
								m_LineBuffer.Clear();
								OnFinishMeasuring(fDistance);
							}
							break;
						case ModeEnum.MeasuringAngle:
							line=GetSelectedLine(ConvertToWcs(pt),true,true,true,true);
							if (line==null) return;
							m_PointBuffer.RestrainChange=true;
							m_LineBuffer.RestrainChange=true;
							if (m_LineBuffer.Count==0){
								m_PointBuffer.Add(pf);
								m_LineBuffer.Add(line);
							}
							else{
								m_PointBuffer.Add(pf);
								PointF pf0=m_PointBuffer[0].Point;
								PointF pf1=m_PointBuffer[1].Point;
								m_LineBuffer.Add(line);
								LineObject line0=m_LineBuffer[0];
								LineObject line1=m_LineBuffer[1];
								// Uses the same endpoint choice as the rounded trim to give
								// GetAngleOfLines a direction on each line.
								PointF pf2=line0.GetCrossPoint(line1,true);
								// Stays 0 when the lines have no crossing, so such pairs are
								// reported as 0 degrees.
								float fDeg=0;
								if (!pf2.X.Equals(Single.NaN)){
									PointF ptsL=PointF.Empty;
									if (pf2.Equals(line0.Start) || pf2.Equals(line0.End)){
										ptsL=pf2;
									}
									else{
										LineObject L0=new LineObject(line0.Start,pf2);
										LineObject L1=new LineObject(pf2,line0.End);
										float d0=GetDistanceFromPointToLine(pf0,L0);
										float d1=GetDistanceFromPointToLine(pf0,L1);
										if (d0<d1) ptsL=line0.End;
										else ptsL=line0.Start;
									}
									PointF ptsR=PointF.Empty;
									if (pf2.Equals(line1.Start) || pf2.Equals(line1.End)){
										ptsR=pf2;
									}
									else{
										LineObject L0=new LineObject(line1.Start,pf2);
										LineObject L1=new LineObject(pf2,line1.End);
										float d0=GetDistanceFromPointToLine(pf1,L0);
										float d1=GetDistanceFromPointToLine(pf1,L1);
										if (d0<d1) ptsR=line1.End;
										else ptsR=line1.Start;
									}
									fDeg=GetAngleOfLines(line0,line1,ptsL,ptsR);
								}
								m_PointBuffer.Clear();
								m_LineBuffer.Clear();
								OnFinishMeasuring(fDeg);
							}
							break;
						case ModeEnum.MeasuringArea:
							//超距
							if (fDis>m_MaxDistance) return;
							m_PointBuffer.RestrainChange=true;
							if (m_PointBuffer.Count==0){
								m_PointBuffer.Add(psnap);
							}
							else{
								// Right-angle snapping keeps the larger offset from the previous
								// point and flattens the other. From (0,0), a click at (10,3)
								// becomes (10,0).
								if (m_RightAngle){
									//如果點靠近直角則自動置換
									if (Math.Abs(psnap.X-m_PointBuffer[m_PointBuffer.Count-1].Point.X)>Math.Abs(psnap.Y-m_PointBuffer[m_PointBuffer.Count-1].Point.Y))
										psnap.Y=m_PointBuffer[m_PointBuffer.Count-1].Point.Y;
									else
										psnap.X=m_PointBuffer[m_PointBuffer.Count-1].Point.X;
								}
								//避免不動作
								if (!psnap.Equals(m_PointBuffer[m_PointBuffer.Count-1].Point)){
									m_LineRubberBand.Erase();
									m_PointBuffer.Add(psnap);
									//判斷完成
									if (m_PointBuffer[m_PointBuffer.Count-1].Point.Equals(m_PointBuffer[0].Point)){
										// The closing click duplicates the first vertex, so it is
										// removed before the polygon is built. Its area is then
										// reported.
										m_PointBuffer.Remove(m_PointBuffer.Count-1);
										PointF[] polygons=m_PointBuffer.GetPointArray();
										PolygonObject polygon=new PolygonObject(polygons);
										float fArea=polygon.GetArea();
										m_PointBuffer.Clear();
										OnFinishMeasuring(fArea);
									}
								}
							}
							break;
						case ModeEnum.MeasuringSlope:
							line=GetSelectedLine(ConvertToWcs(pt),true,true,true,true);
							if (line!=null){
								// Reports the line's angle as GetAngle measures it from the Left
								// endpoint. Nothing is buffered, so each click is a separate
								// measurement.
								float fSlope=line.GetAngle(line.Left);
								OnFinishMeasuring(fSlope);
							}
							break;
						case ModeEnum.MoveGridLine:
						case ModeEnum.CopyGridLine:
						case ModeEnum.RemoveGridLine:
							// Grid lines can be picked only while the grid collection is visible
							// and enabled.
							if (!m_GridLines.Visible || !m_GridLines.Enabled) return;
							index=GetSelectedGridLineIndex(ConvertToWcs(pt));
							if (index>=0){
								//同1點線SelectedLines唯一
								int i=m_SelectedGridLines.IndexOf(m_GridLines[index]);
								if (i==-1){
									//如果選取物件尚未記錄则新增物件件至SelectedLines
									m_SelectedGridLines.Add(m_GridLines[index]);
								}
								else{
									//如果選取物件有記錄則刪除
									m_SelectedGridLines.Remove(i);
								}
								this.Invalidate();
								// The per-line event fires unless multi selection collects the
								// lines; area selection applies to the window modes only.
								if (m_SelectMode!=SelectModeEnum.Multi) OnGridLineSelected(index);
							}
							break;
						case ModeEnum.AssignBaseLine:
							// Needs both grid and base-line collections visible and enabled. A
							// clicked grid line is added to m_SelectedBaseLines on every click,
							// without the toggle used elsewhere.
							if (!m_BaseLines.Visible || !m_BaseLines.Enabled || !m_GridLines.Visible || !m_GridLines.Enabled) return;
							index=GetSelectedGridLineIndex(ConvertToWcs(pt));
							if (index>=0){
								m_SelectedBaseLines.Add(m_GridLines[index]);
								this.Invalidate();
								OnGridLineSelected(index);
							}
							break;
						case ModeEnum.DrawBaseLine:
							// A base line takes two snapped clicks, with the same distance limit
							// and right-angle rule as an ordinary line.
							if (!m_BaseLines.Visible || !m_BaseLines.Enabled) return;
							//超距
							if (fDis>m_MaxDistance) return;
							if (m_PointBuffer.Count==0){
								m_PointBuffer.Add(psnap);
							}
							else{
								// The right-angle rule compares against the first point, so the
								// base line comes out exactly horizontal or vertical.
								if (m_RightAngle){
									//如果點靠近直角則自動置換
									if (Math.Abs(psnap.X-m_PointBuffer[0].Point.X)>Math.Abs(psnap.Y-m_PointBuffer[0].Point.Y))
										psnap.Y=m_PointBuffer[0].Point.Y;
									else
										psnap.X=m_PointBuffer[0].Point.X;
								}
								//避免兩點相同
								if (psnap.Equals(m_PointBuffer[0].Point)) return;
								m_LineRubberBand.Erase();
								m_PointBuffer.Add(psnap);
								PointF pf0=m_PointBuffer[0].Point;
								PointF pf1=m_PointBuffer[1].Point;
								// The points are copied out and the buffer is cleared before the
								// notifications. OnBaseLinesBeforeAdd runs before the collection
								// changes, and the new line is reported as the last index.
								m_PointBuffer.Clear();
								OnBaseLinesBeforeAdd();
								m_BaseLines.Add(pf0,pf1);
								OnBaseLineDrawn(m_BaseLines.Count-1);
							}
							break;
						case ModeEnum.SelectBaseLine:
						case ModeEnum.MoveBaseLine:
						case ModeEnum.CopyBaseLine:
						case ModeEnum.RemoveBaseLine:
							//只有Lines物件顯示且致能才會作動
							if (!m_BaseLines.Visible || !m_BaseLines.Enabled) return;
							// Toggles the clicked base line in m_SelectedBaseLines. The per-line
							// event fires only outside multi selection.
							index=GetSelectedBaseLineIndex(ConvertToWcs(pt));
							if (index>=0){
								//同1點線SelectedLines唯一
								int i=m_SelectedBaseLines.IndexOf(m_BaseLines[index]);
								if (i==-1){
									//如果選取物件尚未記錄则新增物件件至SelectedLines
									m_SelectedBaseLines.Add(m_BaseLines[index]);
								}
								else{
									//如果選取物件有記錄則刪除
									m_SelectedBaseLines.Remove(i);
								}
								this.Invalidate();
								if (m_SelectMode!=SelectModeEnum.Multi) OnBaseLineSelected(index);
							}
							break;
						case ModeEnum.DrawPoint:
							//只有Points物件顯示且致能才會作動
							if (!m_Points.Visible || !m_Points.Enabled) return;
							//超距
							if (fDis>m_MaxDistance) return;
							// Places a snapped point. bIsRightClick tells the handler which button
							// placed it.
							OnPointsBeforeAdd();
							m_Points.Add(psnap);
							OnPointDrawn(m_Points.Count-1,bIsRightClick);
							break;
						// Places the raw click point with no distance limit. A failed snap still
						// ends the method earlier, before this case.
						case ModeEnum.DrawFreePoint:
							//只有Points物件顯示且致能才會作動
							if (!m_Points.Visible || !m_Points.Enabled) return;
							OnPointsBeforeAdd();
							m_Points.Add(pf);
							OnPointDrawn(m_Points.Count-1,false);
							break;
						case ModeEnum.PMovePoint:
							//只有Points物件顯示且致能才會作動
							if (!m_Points.Visible || !m_Points.Enabled) return;
							// First click: the selection is empty here, so IndexOf always returns
							// -1 and the clicked point is always added. Its snapped location is
							// buffered.
							if (m_SelectedPoints.Count==0){
								index=GetSelectedPointIndex(ConvertToWcs(pt));
								if (index>=0){
									m_PointBuffer.Add(psnap);
									//同1點線SelectedLines唯一
									int i=m_SelectedPoints.IndexOf(m_Points[index]);
									if (i==-1){
										//如果選取物件尚未記錄则新增物件件至SelectedPoints
										m_SelectedPoints.Add(m_Points[index]);
									}
									else{
										//如果選取物件有記錄則刪除
										m_SelectedPoints.Remove(i);
									}
									this.Invalidate();
								}
							}
							else{
								//超距
								if (fDis>m_MaxDistance) return;
								OnPointsBeforeAdd();
								// Second click: the first selected point is moved to the snapped
								// location, then the buffer and selection are cleared so the next
								// click starts again.
								PointObject point=m_SelectedPoints[0];
								point.Point=psnap;
								m_PointBuffer.Clear();
								m_SelectedPoints.Clear();
								this.Invalidate();
								OnPointMoved(m_Points.IndexOf(point));
							}
							break;
						case ModeEnum.PCopyPoint:
							//只有Points物件顯示且致能才會作動
							if (!m_Points.Visible || !m_Points.Enabled) return;
							// Same first click as PMovePoint.
							if (m_SelectedPoints.Count==0){
								index=GetSelectedPointIndex(ConvertToWcs(pt));
								if (index>=0){
									m_PointBuffer.Add(psnap);
									//同1點線SelectedLines唯一
									int i=m_SelectedPoints.IndexOf(m_Points[index]);
									if (i==-1){
										//如果選取物件尚未記錄则新增物件件至SelectedPoints
										m_SelectedPoints.Add(m_Points[index]);
									}
									else{
										//如果選取物件有記錄則刪除
										m_SelectedPoints.Remove(i);
									}
									this.Invalidate();
								}
							}
							else{
								//超距
								if (fDis>m_MaxDistance) return;
								OnPointsBeforeAdd();
								// Each later click adds a clone at the new snapped location. The
								// selection is kept, so copies continue until a cancel release
								// clears it.
								PointObject point=m_SelectedPoints[0].Clone();
								point.Point=psnap;
								m_Points.Add(point);
								this.Invalidate();
								OnPointCopied(m_Points.IndexOf(point));
							}
							break;
						case ModeEnum.DMovePoint:
							//只有Points物件顯示且致能才會作動
							if (!m_Points.Visible || !m_Points.Enabled) return;
							// The drag modes only finish on release. They need a selected item
							// that is still in its collection, then clear the buffer and
							// selection, switch m_IsSnapFree off and report the item's index.
							if (m_SelectedPoints.Count>0){
								//取得壓線物件所在的索引
								int index2=m_Points.IndexOf(m_SelectedPoints[0]);
								if (index2!=-1){
									this.Invalidate();
									m_PointBuffer.Clear();
									m_SelectedPoints.Clear();
									m_IsSnapFree=false;
									OnPointMoved(index2);
								}
							}
							break;
						case ModeEnum.DCopyPoint:
							//只有Points物件顯示且致能才會作動
							if (!m_Points.Visible || !m_Points.Enabled) return;
							if (m_SelectedPoints.Count>0){
								// DCopyPoint adds the selected point to m_Points and reports it as
								// the last index.
								m_Points.Add(m_SelectedPoints[0]);
								this.Invalidate();
								m_PointBuffer.Clear();
								m_SelectedPoints.Clear();
								m_IsSnapFree=false;
								OnPointCopied(m_Points.Count-1);
							}
							break;
						case ModeEnum.DMoveLine:
							//只有Lines物件顯示且致能才會作動
							if (!m_Lines.Visible || !m_Lines.Enabled) return;
							if (m_SelectedLines.Count>0){
								//取得壓線物件所在的索引
								int index2=m_Lines.IndexOf(m_SelectedLines[0]);
								if (index2!=-1){
									this.Invalidate();
									m_PointBuffer.Clear();
									m_SelectedLines.Clear();
									m_IsSnapFree=false;
									OnLineMoved(index2);
								}
							}
							break;
						case ModeEnum.DCopyLine:
							//只有Lines物件顯示且致能才會作動
							if (!m_Lines.Visible || !m_Lines.Enabled) return;
							if (m_SelectedLines.Count>0){
								m_Lines.Add(m_SelectedLines[0]);
								this.Invalidate();
								m_PointBuffer.Clear();
								m_SelectedLines.Clear();
								m_IsSnapFree=false;
								OnLineCopied(m_Lines.Count-1);
							}
							break;
						case ModeEnum.DMoveRectangle:
							//只有Rectangles物件顯示且致能才會作動
							if (!m_Rectangles.Visible || !m_Rectangles.Enabled) return;
							if (m_SelectedRectangles.Count>0){
								//取得壓線物件所在的索引
								int index2=m_Rectangles.IndexOf(m_SelectedRectangles[0]);
								if (index2!=-1){
									this.Invalidate();
									m_PointBuffer.Clear();
									m_SelectedRectangles.Clear();
									m_IsSnapFree=false;
									OnRectangleMoved(index2);
								}
							}
							break;
						case ModeEnum.DCopyRectangle:
							//只有Rectangles物件顯示且致能才會作動
							if (!m_Rectangles.Visible || !m_Rectangles.Enabled) return;
							if (m_SelectedRectangles.Count>0){
								m_Rectangles.Add(m_SelectedRectangles[0]);
								this.Invalidate();
								m_PointBuffer.Clear();
								m_SelectedRectangles.Clear();
								m_IsSnapFree=false;
								OnRectangleCopied(m_Rectangles.Count-1);
							}
							break;
						case ModeEnum.DMovePolygon:
							//只有Polygons物件顯示且致能才會作動
							if (!m_Polygons.Visible || !m_Polygons.Enabled) return;
							if (m_SelectedPolygons.Count>0){
								//取得壓線物件所在的索引
								int index2=m_Polygons.IndexOf(m_SelectedPolygons[0]);
								if (index2!=-1){
									this.Invalidate();
									m_PointBuffer.Clear();
									m_SelectedPolygons.Clear();
									m_IsSnapFree=false;
									OnPolygonMoved(index2);
								}
							}
							break;
						case ModeEnum.DCopyPolygon:
							//只有Polygons物件顯示且致能才會作動
							if (!m_Polygons.Visible || !m_Polygons.Enabled) return;
							if (m_SelectedPolygons.Count>0){
								m_Polygons.Add(m_SelectedPolygons[0]);
								this.Invalidate();
								m_PointBuffer.Clear();
								m_SelectedPolygons.Clear();
								m_IsSnapFree=false;
								OnPolygonCopied(m_Polygons.Count-1);
							}
							break;
						case ModeEnum.SelectPoint:
						case ModeEnum.MovePoint:
						case ModeEnum.CopyPoint:
						case ModeEnum.RemovePoint:
							//只有Points物件顯示且致能才會作動
							if (!m_Points.Visible || !m_Points.Enabled) return;
							index=GetSelectedPointIndex(ConvertToWcs(pt));
							if (index>=0){
								//同1點線SelectedLines唯一
								int i=m_SelectedPoints.IndexOf(m_Points[index]);
								if (i==-1){
									//如果選取物件尚未記錄则新增物件件至SelectedLines
									m_SelectedPoints.Add(m_Points[index]);
								}
								else{
									//如果選取物件有記錄則刪除
									m_SelectedPoints.Remove(i);
								}
								this.Invalidate();
								if (m_SelectMode!=SelectModeEnum.Multi) OnPointSelected(index);
							}
							break;
						case ModeEnum.MirrorMovePoint:
						case ModeEnum.MirrorCopyPoint:
							// Releases in the mirror modes do nothing.
							break;
						case ModeEnum.DrawLine:
							//只有Lines物件顯示且致能才會作動
							if (!m_Lines.Visible || !m_Lines.Enabled) return;
							//超距
							if (fDis>m_MaxDistance) return;
							// An ordinary line takes two snapped clicks.
							if (m_PointBuffer.Count==0){
								m_PointBuffer.Add(psnap);
							}
							else{
								if (m_RightAngle){
									//如果點靠近直角則自動置換
									if (Math.Abs(psnap.X-m_PointBuffer[0].Point.X)>Math.Abs(psnap.Y-m_PointBuffer[0].Point.Y))
										psnap.Y=m_PointBuffer[0].Point.Y;
									else
										psnap.X=m_PointBuffer[0].Point.X;
								}
								//避免兩點相同且限制長度
								if (psnap.Equals(m_PointBuffer[0].Point)) return;
								// The length must fall inside m_Lines.MinLength and MaxLength. If
								// not, the click is ignored and the first point stays, so the user
								// can click again.
								float length=GetLineLength(m_PointBuffer[0].Point,psnap);
								if (length>m_Lines.MaxLength || length<m_Lines.MinLength) return;
								m_LineRubberBand.Erase();
								m_PointBuffer.Add(psnap);
								PointF pf0=m_PointBuffer[0].Point;
								PointF pf1=m_PointBuffer[1].Point;
								m_PointBuffer.Clear();
								OnLinesBeforeAdd();
								m_Lines.Add(pf0,pf1);
								// bIsRightClick tells the handler which button finished the line.
								OnLineDrawn(m_Lines.Count-1,bIsRightClick);
							}
							break;
						case ModeEnum.DrawDimension:
							if (!m_Dimensions.Visible || !m_Dimensions.Enabled) return;
							// A dimension takes three clicks: two measured points, then a
							// placement click. The placement click was stored in m_DimPoint at the
							// top of the method.
							if (m_PointBuffer.Count==0){
								//第一點
								m_PointBuffer.Add(psnap);
							}
							else{
								// With only one point buffered, m_DimPoint has not been set by
								// this click, so this click is the second measured point. It
								// follows the line rules, including m_Lines' length limits.
								if (m_DimPoint.X.Equals(Single.NaN)){
									if (m_RightAngle){
										//如果點靠近直角則自動置換
										if (Math.Abs(psnap.X-m_PointBuffer[0].Point.X)>Math.Abs(psnap.Y-m_PointBuffer[0].Point.Y))
											psnap.Y=m_PointBuffer[0].Point.Y;
										else
											psnap.X=m_PointBuffer[0].Point.X;
									}
									//避免兩點相同且限制長度
									if (psnap.Equals(m_PointBuffer[0].Point)) return;
									float length=GetLineLength(m_PointBuffer[0].Point,psnap);
									if (length>m_Lines.MaxLength || length<m_Lines.MinLength) return;
									m_LineRubberBand.Erase();
									m_PointBuffer.Add(psnap);
								}
								else{
									//取得找欲量測兩點
									PointF pf0=m_PointBuffer[0].Point;
									PointF pf1=m_PointBuffer[1].Point;
									// The drawing scale falls back to 100 when m_DrawingScale is
									// 0.
									float fScale=100;
									if (m_DrawingScale!=0) fScale=m_DrawingScale;
									//準備資料
									DimensionObject dim=GetDimensionObject(pf0,pf1,m_DimPoint,fScale);
									// The new dimension copies its font, layer and end markers
									// from the Dimensions collection.
									dim.Font=m_Dimensions.Font;
									dim.Layer=m_Dimensions.Layer;
									dim.StartShape=m_Dimensions.StartShape;
									dim.EndShape=m_Dimensions.EndShape;
									dim.StartSize=m_Dimensions.StartSize;
									dim.EndSize=m_Dimensions.EndSize;
									OnDimensionsBeforeAdd();
									m_Dimensions.Add(dim);
									m_PointBuffer.Clear();
									// m_DimPoint goes back to NaN, so the next dimension starts
									// again with two measured points.
									m_DimPoint=new PointF(Single.NaN,Single.NaN);
									this.Invalidate();
									OnDimensionDrawn(m_Dimensions.Count-1);
								}
							}
							break;
						case ModeEnum.SelectDimension:
						case ModeEnum.RemoveDimension:
							//只有Dimensions物件顯示且致能才會作動
							if (!m_Dimensions.Visible || !m_Dimensions.Enabled) return;
							index=GetSelectedDimensionIndex(ConvertToWcs(pt));
							if (index>=0){
								// Only individual dimensions that are themselves visible and
								// enabled can be toggled.
								if (m_Dimensions[index].Visible && m_Dimensions[index].Enabled){
									//同1點線SelectedLines唯一
									int i=m_SelectedDimensions.IndexOf(m_Dimensions[index]);
									if (i==-1){
										//如果選取物件尚未記錄则新增物件件至SelectedLines
										m_SelectedDimensions.Add(m_Dimensions[index]);
									}
									else{
										//如果選取物件有記錄則刪除
										m_SelectedDimensions.Remove(i);
									}
									this.Invalidate();
									if (m_SelectMode!=SelectModeEnum.Multi) OnDimensionSelected(index);
								}
							}
							break;
						case ModeEnum.DrawLineWithLength:
							//只有Lines物件顯示且致能才會作動
							if (!m_Lines.Visible || !m_Lines.Enabled) return;
							//超距
							if (fDis>m_MaxDistance) return;
							// Only the first vertex is handled here, passed to OnVertexPointed.
							// This case never adds to m_PointBuffer.
							if (m_PointBuffer.Count==0){
								OnVertexPointed(psnap);
							}
							break;
						case ModeEnum.DrawCrossLine:
							//只有Lines物件顯示且致能才會作動
							if (!m_Lines.Visible || !m_Lines.Enabled) return;
							//超距
							if (fDis>m_MaxDistance) return;
							if (m_PointBuffer.Count==0){
								m_PointBuffer.Add(psnap);
							}
							else{
								//避免兩點相同
								if(psnap.Equals(m_PointBuffer[0].Point) || psnap.X==m_PointBuffer[0].Point.X || psnap.Y==m_PointBuffer[0].Point.Y) return;
								m_RectRubberBand.Erase();
								m_PointBuffer.Add(psnap);
								RectangleF rect=GetRectangle(m_PointBuffer[0].Point,psnap);
								// Builds the two diagonals of the box from Top-Height to Top,
								// using Left, Top and Height as GetRectangle returns them. Left 0,
								// Top 0, Width 4, Height 2 gives (0,-2)-(4,0) and (0,0)-(4,-2).
								PointF P0=new PointF(rect.Left,rect.Top-rect.Height);
								PointF P1=new PointF(rect.Right,rect.Bottom-rect.Height);
								PointF P2=new PointF(rect.Left,rect.Bottom-rect.Height);
								PointF P3=new PointF(rect.Right,rect.Top-rect.Height);
								m_PointBuffer.Clear();
								OnLinesBeforeAdd();
								m_Lines.Add(P0,P1);
								m_Lines.Add(P2,P3);
								// Both lines are added, but only the index of the second one is
								// reported.
								OnLineDrawn(m_Lines.Count-1,false);
							}
							break;
						case ModeEnum.DrawPolyline:
							//只有Polylines物件顯示且致能才會作動
							if (!m_Polylines.Visible || !m_Polylines.Enabled) return;
							//超距
							if (fDis>m_MaxDistance) return;
							if (m_PointBuffer.Count==0){
								m_PointBuffer.Add(psnap);
							}
							else{
								if (m_RightAngle){
									//如果點靠近直角則自動置換
									if (Math.Abs(psnap.X-m_PointBuffer[m_PointBuffer.Count-1].Point.X)>Math.Abs(psnap.Y-m_PointBuffer[m_PointBuffer.Count-1].Point.Y))
										psnap.Y=m_PointBuffer[m_PointBuffer.Count-1].Point.Y;
									else
										psnap.X=m_PointBuffer[m_PointBuffer.Count-1].Point.X;
								}
								//避免不動作
								if (!psnap.Equals(m_PointBuffer[m_PointBuffer.Count-1].Point)){
									// Each new vertex is drawn at once with CreateGraphics as a
									// temporary segment. The collection gets the polyline only
									// when it is finished.
									m_LineRubberBand.Erase();
									m_PointBuffer.Add(psnap);
									Graphics g=this.CreateGraphics();
									Pen p=new Pen(m_Polylines.Color,m_Polylines.Width);
									p.DashStyle=m_Polylines.Style;
									g.DrawLine(p,ConvertToUcs(m_PointBuffer[m_PointBuffer.Count-2].Point),ConvertToUcs(m_PointBuffer[m_PointBuffer.Count-1].Point));
									g.Dispose();
									p.Dispose();
								}
								else{
									// Clicking the last vertex again finishes the polyline,
									// provided at least two vertices exist.
									if (m_PointBuffer.Count>1){
										m_LineRubberBand.Erase();
										OnPolylinesBeforeAdd();
										PointF[] points=m_PointBuffer.GetPointArray();
										m_Polylines.Add(points);
										m_PointBuffer.Clear();
										OnPolylineDrawn(m_Polylines.Count-1);
									}
								}
							}
							break;
						case ModeEnum.SelectLine:
						case ModeEnum.MoveLine:
						case ModeEnum.CopyLine:
						case ModeEnum.RemoveLine:
							//只有Lines物件顯示且致能才會作動
							if (!m_Lines.Visible || !m_Lines.Enabled) return;
							index=GetSelectedLineIndex(ConvertToWcs(pt));
							if (index>=0){
								// Only lines that are themselves visible and enabled can be
								// toggled in m_SelectedLines.
								if (m_Lines[index].Visible && m_Lines[index].Enabled){
									//同1點線SelectedLines唯一
									int i=m_SelectedLines.IndexOf(m_Lines[index]);
									if (i==-1){
										//如果選取物件尚未記錄则新增物件件至SelectedLines
										m_SelectedLines.Add(m_Lines[index]);
									}
									else{
										//如果選取物件有記錄則刪除
										m_SelectedLines.Remove(i);
									}
									this.Invalidate();
									if (m_SelectMode!=SelectModeEnum.Multi) OnLineSelected(index);
								}
							}
							break;
						case ModeEnum.PMoveLine:
							//只有Lines物件顯示且致能才會作動
							if (!m_Lines.Visible || !m_Lines.Enabled) return;
							// Point-to-point line move takes three clicks. The first selects the
							// line and buffers its Left endpoint.
							if (m_SelectedLines.Count==0){
								index=GetSelectedLineIndex(ConvertToWcs(pt));
								if (index>=0){
									//當物件顯示且致能
									if (m_Lines[index].Visible && m_Lines[index].Enabled){
										m_PointBuffer.Add(m_Lines[index].Left);
										//同1點線SelectedLines唯一
										int i=m_SelectedLines.IndexOf(m_Lines[index]);
										if (i==-1){
											//如果選取物件尚未記錄则新增物件件至SelectedLines
											m_SelectedLines.Add(m_Lines[index]);
										}
										else{
											//如果選取物件有記錄則刪除
											m_SelectedLines.Remove(i);
										}
										this.Invalidate();
									}
								}
							}
							else{
								//超距
								if (fDis>m_MaxDistance) return;
								// The second click stores the snapped start of the new position.
								if (m_PointBuffer.Count==1){
									m_PointBuffer.Add(psnap);
								}
								else if (m_PointBuffer.Count==2){
									//搬移到相異處
									if (!psnap.Equals(m_PointBuffer[1].Point)){
										LineObject movedLine=m_SelectedLines[0];
										PointF[] oldpt=new PointF[] {movedLine.Start,movedLine.End};
										OnLinesBeforeAdd();
										// The line is redefined from the second click to the
										// third. The old endpoints are saved in oldpt for the
										// handler.
										movedLine.Start=m_PointBuffer[1].Point;
										movedLine.End=psnap;
										m_PointBuffer.Clear();
										m_SelectedLines.Clear();
										this.Invalidate();
										//重新建立方向性
										bool flip=!(movedLine.Start==movedLine.Left);
										OnLineMoved(m_Lines.IndexOf(movedLine),oldpt,flip);
									}
									else{
										// A third click on the second point discards that point,
										// so the start can be picked again.
										m_PointBuffer.Remove(1);
									}
								}
							}
							break;
						case ModeEnum.PCopyLine:
							//只有Lines物件顯示且致能才會作動
							if (!m_Lines.Visible || !m_Lines.Enabled) return;
							if (m_SelectedLines.Count==0){
								index=GetSelectedLineIndex(ConvertToWcs(pt));
								if (index>=0){
									//當物件顯示且致能
									if (m_Lines[index].Visible && m_Lines[index].Enabled){
										m_PointBuffer.Add(m_Lines[index].Left);
										//同1點線SelectedLines唯一
										int i=m_SelectedLines.IndexOf(m_Lines[index]);
										if (i==-1){
											//如果選取物件尚未記錄则新增物件件至SelectedLines
											m_SelectedLines.Add(m_Lines[index]);
										}
										else{
											//如果選取物件有記錄則刪除
											m_SelectedLines.Remove(i);
										}
										this.Invalidate();
									}
								}
							}
							else{
								//超距
								if (fDis>m_MaxDistance) return;
								if (m_PointBuffer.Count==1){
									m_PointBuffer.Add(psnap);
								}
								else if (m_PointBuffer.Count==2){
									//搬移到相異處
									if (!psnap.Equals(m_PointBuffer[1].Point)){
										OnLinesBeforeAdd();
										// A clone gets the new endpoints. Only the second point is
										// dropped afterward and the selection stays, so each
										// further pair of clicks adds another copy.
										LineObject copiedLine=m_SelectedLines[0].Clone();
										copiedLine.Start=m_PointBuffer[1].Point;
										copiedLine.End=psnap;
										m_Lines.Add(copiedLine);
										m_PointBuffer.Remove(1);
										this.Invalidate();
										//重新建立方向性
										bool flip=!(copiedLine.Start==copiedLine.Left);
										OnLineCopied(m_Lines.IndexOf(copiedLine),flip);
									}
									else{
										m_PointBuffer.Remove(1);
									}
								}
							}
							break;
						case ModeEnum.SelectPolyline:
						case ModeEnum.MovePolyline:
						case ModeEnum.CopyPolyline:
						case ModeEnum.RemovePolyline:
							//只有Polylines物件顯示且致能才會作動
							if (!m_Polylines.Visible || !m_Polylines.Enabled) return;
							index=GetSelectedPolylineIndex(ConvertToWcs(pt));
							if (index>=0){
								// Polylines are added to the selection and reported on every
								// click, without toggling.
								if (m_Polylines[index].Visible && m_Polylines[index].Enabled){
									m_SelectedPolylines.Add(m_Polylines[index]);
									this.Invalidate();
									OnPolylineSelected(index);
								}
							}
							break;
						case ModeEnum.DrawRectangle:
							//只有Rectangles物件顯示且致能才會作動
							if (!m_Rectangles.Visible || !m_Rectangles.Enabled) return;
							//超距
							if (fDis>m_MaxDistance) return;
							if (m_PointBuffer.Count==0){
								m_PointBuffer.Add(psnap);
							}
							else{
								//避免兩點相同
								if (psnap.Equals(m_PointBuffer[0].Point) || psnap.X==m_PointBuffer[0].Point.X || psnap.Y==m_PointBuffer[0].Point.Y) return;
								//限制尺寸
								RectangleF check=GetRectangle(m_PointBuffer[0].Point,psnap);
								// The size limits ignore orientation: the long side is checked
								// against the larger MaxSize dimension and the short side against
								// the smaller. With MaxSize 100x50, an 80x60 rectangle is refused
								// because 60 exceeds 50.
								if (check.Width>check.Height){
									if (m_Rectangles.MaxSize.Width>m_Rectangles.MaxSize.Height){
										if (check.Width>m_Rectangles.MaxSize.Width || check.Height>m_Rectangles.MaxSize.Height) return;
									}
									else{
										if (check.Width>m_Rectangles.MaxSize.Height || check.Height>m_Rectangles.MaxSize.Width) return;
									}
									if (m_Rectangles.MinSize.Width>m_Rectangles.MinSize.Height){
										if (check.Width<m_Rectangles.MinSize.Width || check.Height<m_Rectangles.MinSize.Height) return;
									}
									else{
										if (check.Width<m_Rectangles.MinSize.Height || check.Height<m_Rectangles.MinSize.Width) return;
									}
								}
								else{
									if (m_Rectangles.MaxSize.Width>m_Rectangles.MaxSize.Height){
										if (check.Height>m_Rectangles.MaxSize.Width || check.Width>m_Rectangles.MaxSize.Height) return;
									}
									else{
										if (check.Height>m_Rectangles.MaxSize.Height || check.Width>m_Rectangles.MaxSize.Width) return;
									}
									if (m_Rectangles.MinSize.Width>m_Rectangles.MinSize.Height){
										if (check.Height<m_Rectangles.MinSize.Width || check.Width<m_Rectangles.MinSize.Height) return;
									}
									else{
										if (check.Height<m_Rectangles.MinSize.Height || check.Width<m_Rectangles.MinSize.Width) return;
									}
								}
								m_RectRubberBand.Erase();
								// The rectangle is built from the two corners only after it passes
								// every limit.
								m_PointBuffer.Add(psnap);
								OnRectanglesBeforeAdd();
								RectangleF rect=GetRectangle(m_PointBuffer[0].Point,m_PointBuffer[1].Point);
								m_Rectangles.Add(rect);
								m_PointBuffer.Clear();
								OnRectangleDrawn(m_Rectangles.Count-1,bIsRightClick);
							}
							break;
						case ModeEnum.DrawPolygon:
							//只有Polygons物件顯示且致能才會作動
							if (!m_Polygons.Visible || !m_Polygons.Enabled) return;
							//超距
							if (fDis>m_MaxDistance) return;
							if (m_PointBuffer.Count==0){
								m_PointBuffer.Add(psnap);
							}
							else{
								if (m_RightAngle){
									//如果點靠近直角則自動置換
									if (Math.Abs(psnap.X-m_PointBuffer[m_PointBuffer.Count-1].Point.X)>Math.Abs(psnap.Y-m_PointBuffer[m_PointBuffer.Count-1].Point.Y))
										psnap.Y=m_PointBuffer[m_PointBuffer.Count-1].Point.Y;
									else
										psnap.X=m_PointBuffer[m_PointBuffer.Count-1].Point.X;
								}
								//避免不動作
								if (!psnap.Equals(m_PointBuffer[m_PointBuffer.Count-1].Point)){
									m_LineRubberBand.Erase();
									m_PointBuffer.Add(psnap);
									Graphics g=this.CreateGraphics();
									Pen p=new Pen(m_Polygons.Color,m_Polygons.Width);
									p.DashStyle=m_Polygons.Style;
									g.DrawLine(p,ConvertToUcs(m_PointBuffer[m_PointBuffer.Count-2].Point),ConvertToUcs(m_PointBuffer[m_PointBuffer.Count-1].Point));
									g.Dispose();
									p.Dispose();
									//判斷完成
									if (m_PointBuffer[m_PointBuffer.Count-1].Point.Equals(m_PointBuffer[0].Point)){
										m_PointBuffer.Remove(m_PointBuffer.Count-1);
										OnPolygonsBeforeAdd();
										PointF[] polygons=m_PointBuffer.GetPointArray();
										m_Polygons.Add(polygons);
										m_PointBuffer.Clear();
										OnPolygonDrawn(m_Polygons.Count-1);
									}
								}
							}
							break;
						case ModeEnum.SelectRectangle:
							//只有Rectangles物件顯示且致能才會作動
							if (!m_Rectangles.Visible || !m_Rectangles.Enabled) return;
							index=GetSelectedRectangleIndex(ConvertToWcs(pt));
							if (index>=0){
								if (m_Rectangles[index].Visible && m_Rectangles[index].Enabled){
									// Rectangles are added and reported on every click, without
									// toggling.
									m_SelectedRectangles.Add(m_Rectangles[index]);
									this.Invalidate();
									OnRectangleSelected(index);
								}
								else{

								}
							}
							else{

							}
							break;
						case ModeEnum.SelectPolygon:
							//只有Polygons物件顯示且致能才會作動
							if (!m_Polygons.Visible || !m_Polygons.Enabled) return;
							index=GetSelectedPolygonIndex(ConvertToWcs(pt));
							if (index>=0){
								if (m_Polygons[index].Visible && m_Polygons[index].Enabled){
									m_SelectedPolygons.Add(m_Polygons[index]);
									this.Invalidate();
									OnPolygonSelected(index);
								}
							}
							break;
						case ModeEnum.SelectArea:
						case ModeEnum.MoveArea:
						case ModeEnum.CopyArea:
						case ModeEnum.RemoveArea:
							//Rectangle
							if (m_Rectangles.Visible && m_Rectangles.Enabled){
								index=GetSelectedRectangleIndex(ConvertToWcs(pt));
								if (index>=0){
									if (m_Rectangles[index].Visible && m_Rectangles[index].Enabled){
										m_SelectedRectangles.Add(m_Rectangles[index]);
										this.Invalidate();
										OnRectangleSelected(index);
										//選取Rectangle只選取一個
										break;
									}
								}
							}
							//Polygon
							if (m_Polygons.Visible && m_Polygons.Enabled){
								index=GetSelectedPolygonIndex(ConvertToWcs(pt));
								if (index>=0){
									if (m_Polygons[index].Visible && m_Polygons[index].Enabled){
										m_SelectedPolygons.Add(m_Polygons[index]);
										this.Invalidate();
										OnPolygonSelected(index);
									}
								}
							}
							break;
						case ModeEnum.MoveRectangle:
						case ModeEnum.CopyRectangle:
						case ModeEnum.RemoveRectangle:
							//只有Rectangles物件顯示且致能才會作動
							if (!m_Rectangles.Visible || !m_Rectangles.Enabled) return;
							index=GetSelectedRectangleIndex(ConvertToWcs(pt));
							if (index>=0){
								if (m_Rectangles[index].Visible && m_Rectangles[index].Enabled){
									m_SelectedRectangles.Add(m_Rectangles[index]);
									this.Invalidate();
									OnRectangleSelected(index);
								}
							}
							break;
						case ModeEnum.MovePolygon:
						case ModeEnum.CopyPolygon:
						case ModeEnum.RemovePolygon:
							//只有Polygons物件顯示且致能才會作動
							if (!m_Polygons.Visible || !m_Polygons.Enabled) return;
							index=GetSelectedPolygonIndex(ConvertToWcs(pt));
							if (index>=0){
								if (m_Polygons[index].Visible && m_Polygons[index].Enabled){
									m_SelectedPolygons.Add(m_Polygons[index]);
									this.Invalidate();
									OnPolygonSelected(index);
								}
							}
							break;
						case ModeEnum.DrawString:
							//只有Strings物件顯示且致能才會作動
							if (!m_Strings.Visible || !m_Strings.Enabled) return;
							// m_StringBuffer holds the text waiting to be placed. It goes to the
							// raw click point and takes the collection's layer when its own layer
							// is empty.
							if (m_StringBuffer.Count>0){
								StringObject str=m_StringBuffer[0];
								str.LeftTop=ConvertToWcs(pt);
								if (str.Layer==string.Empty) str.Layer=m_Strings.Layer;
								OnStringsBeforeAdd();
								m_Strings.Add(str);
								m_StringBuffer.Clear();
								OnStringDrawn(m_Strings.Count-1);
							}
							break;
						case ModeEnum.MoveString:
							//只有Strings物件顯示且致能才會作動
							if (!m_Strings.Visible || !m_Strings.Enabled) return;
							// The first click picks a string and holds it in m_StringBuffer. The
							// next click sets the LeftTop of the m_Strings entry equal to it, then
							// empties the buffer.
							if (m_StringBuffer.Count==0){
								index=GetSelectedStringIndex(ConvertToWcs(pt));
								if (index>=0){
									if (m_Strings[index].Visible && m_Strings[index].Enabled){
										m_SelectedStrings.Add(m_Strings[index]);
										m_StringBuffer.Add(m_Strings[index]);
										this.Invalidate();
										OnStringSelected(index);
									}
								}
							}
							else{
								OnStringsBeforeAdd();
								for (int i=0;i<m_Strings.Count;i++){
									if (m_Strings[i].Equals(m_StringBuffer[0])){
										m_Strings[i].LeftTop=ConvertToWcs(pt);
										break;
									}
								}
								m_StringBuffer.Clear();
								this.Invalidate();
							}
							break;
						case ModeEnum.CopyString:
							//只有Strings物件顯示且致能才會作動
							if (!m_Strings.Visible || !m_Strings.Enabled) return;
							// After a string is picked, each later click adds a clone at the click
							// point. The buffer is emptied only by a cancel release.
							if (m_StringBuffer.Count==0){
								index=GetSelectedStringIndex(ConvertToWcs(pt));
								if (index>=0){
									if (m_Strings[index].Visible && m_Strings[index].Enabled){
										m_SelectedStrings.Add(m_Strings[index]);
										m_StringBuffer.Add(m_Strings[index]);
										this.Invalidate();
										OnStringSelected(index);
									}
								}
							}
							else{
								StringObject str=m_StringBuffer[0].Clone();
								str.LeftTop=ConvertToWcs(pt);
								OnStringsBeforeAdd();
								m_Strings.Add(str);
							}
							break;
						case ModeEnum.SelectString:
						case ModeEnum.RemoveString:
							//只有Strings物件顯示且致能才會作動
							if (!m_Strings.Visible || !m_Strings.Enabled) return;
							index=GetSelectedStringIndex(ConvertToWcs(pt));
							if (index>=0){
								if (m_Strings[index].Visible && m_Strings[index].Enabled){
									m_SelectedStrings.Add(m_Strings[index]);
									this.Invalidate();
									OnStringSelected(index);
								}
							}
							break;
						case ModeEnum.DrawTable:
							//只有Tables物件顯示且致能才會作動
							if (!m_Tables.Visible || !m_Tables.Enabled) return;
							// m_TableTemp holds a prepared table. It is placed at the raw click, a
							// clone is stored, and the template is cleared, so each prepared table
							// is placed once.
							if (m_TableTemp==null) return;
							m_TableTemp.LeftTop=pf;
							OnTablesBeforeAdd();
							m_Tables.Add(m_TableTemp.Clone());
							m_TableTemp=null;
							OnTableDrawn(m_Tables.Count-1);
							break;
						case ModeEnum.SelectTable:
						case ModeEnum.RemoveTable:
							//只有Tables物件顯示且致能才會作動
							if (!m_Tables.Visible || !m_Tables.Enabled) return;
							index=GetSelectedTableIndex(ConvertToWcs(pt));
							if (index>=0){
								if (m_Tables[index].Visible && m_Tables[index].Enabled){
									m_SelectedTables.Add(m_Tables[index]);
									this.Invalidate();
									OnTableSelected(index);
								}
								else{

								}
							}
							else{

							}
							break;
						case ModeEnum.MoveTable:
							//只有Tables物件顯示且致能才會作動
							if (!m_Tables.Visible || !m_Tables.Enabled) return;
							// The first click keeps the collection's own table in m_TableTemp. The
							// second click sets its LeftTop to the click point.
							if (m_TableTemp==null){
								index=GetSelectedTableIndex(ConvertToWcs(pt));
								if (index>=0){
									if (m_Tables[index].Visible && m_Tables[index].Enabled){
										m_TableTemp=m_Tables[index];
									}
								}
							}
							else{
								m_TableTemp.LeftTop=pf;
								m_TableTemp=null;
								this.Invalidate();
							}
							break;
						case ModeEnum.SelectObjectLine:
							// GetSnapLine takes the control-coordinate point. The line is added to
							// m_SelectedLines without toggling.
							LineObject objLine=GetSnapLine(pt);
							if (objLine!=null){
								m_SelectedLines.Add(objLine);
								this.Invalidate();
								if (m_SelectMode!=SelectModeEnum.Multi) OnObjectSelected(objLine);
							}
							break;
						//一般就不會作動
						default:
							break;
					}
				}
				else{
					//Right Button
					if (!m_UseRightClick){
						//取消
						if (m_AreaZoom){
							m_AreaZoomBuffer.Clear();
							m_RectRubberBand.Erase();
							m_AreaZoom=false;
							this.Invalidate();
							return;
						}
						switch (m_Mode){
							case ModeEnum.SelectEntities:
							case ModeEnum.MoveEntities:
							case ModeEnum.CopyEntities:
							case ModeEnum.RemoveEntities:
							case ModeEnum.Select:
							case ModeEnum.Move:
							case ModeEnum.Copy:
							case ModeEnum.Remove:
								// In multi selection, this release confirms the selection.
								// OnObjectSelected fires once if any of the eleven selection lists
								// holds something.
								if (m_SelectMode==SelectModeEnum.Multi){
									int count=m_SelectedGridLines.Count;
									count+=m_SelectedBaseLines.Count;
									count+=m_SelectedPoints.Count;
									count+=m_SelectedLines.Count;
									count+=m_SelectedPolylines.Count;
									count+=m_SelectedCircles.Count;
									count+=m_SelectedArcs.Count;
									count+=m_SelectedRectangles.Count;
									count+=m_SelectedPolygons.Count;
									count+=m_SelectedStrings.Count;
									count+=m_SelectedDimensions.Count;
									if (count>0) OnObjectSelected();
								}
								break;
							case ModeEnum.PMovePoint:
							case ModeEnum.PCopyPoint:
								// Abandons a point move or copy in progress, including the copying
								// loop of PCopyPoint.
								m_PointBuffer.Clear();
								m_SelectedPoints.Clear();
								m_LineRubberBand.Erase();
								this.Invalidate();
								break;
							case ModeEnum.PMoveLine:
							case ModeEnum.PCopyLine:
								m_PointBuffer.Clear();
								m_SelectedLines.Clear();
								m_LineRubberBand.Erase();
								this.Invalidate();
								break;
							case ModeEnum.DrawString:
							case ModeEnum.MoveString:
							case ModeEnum.CopyString:
								// Abandons string placement or a picked string, which also ends
								// CopyString's loop of copies.
								m_StringBuffer.Clear();
								m_SelectedStrings.Clear();
								m_RectRubberBand.Erase();
								this.Invalidate();
								break;
							case ModeEnum.DrawTable:
							case ModeEnum.SelectTable:
							case ModeEnum.MoveTable:
								// Drops a prepared or picked table and clears the table selection.
								m_TableTemp=null;
								m_SelectedTables.Clear();
								m_RectRubberBand.Erase();
								this.Invalidate();
								break;
							//一般不會作動
							default:
								break;
						}
					}
				}
				// Lowers the flags raised by the trim and measuring cases. The early returns above
				// leave them as they were.
				m_PointBuffer.RestrainChange=false;
				m_LineBuffer.RestrainChange=false;
			}
			catch(Exception ex){
				// Every exception leaves as an ApplicationException that carries only the original
				// message text.
				throw new System.ApplicationException(ex.Message);
			}
		}
		#endregion

	}
}
