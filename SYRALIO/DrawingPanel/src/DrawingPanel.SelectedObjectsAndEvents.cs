/*
 * Copies, moves and deletes the panel's current selection, raises the panel's drawing, move, copy,
 * selection, trimming, measuring, zoom, layout and undo/redo events, and paints the whole drawing.
 * The three edit methods walk the same twelve per-type selected lists (grid lines, base lines,
 * points, lines, polylines, circles, arcs, rectangles, polygons, strings, dimensions, tables) and
 * act on the matching master lists that OnPaint later draws, so deletion depends on each selected
 * entry being found in its master list. The selection raisers let any handler set Cancel, which
 * clears the whole selection and forces a repaint. OnPaint draws in fixed layers, from the
 * background image through the objects, guides and selection highlight up to the markers on top.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace SYRALIO {
    public partial class DrawingPanel : System.Windows.Forms.PictureBox {

        #region Method
        /// <summary>
        /// Clones every selected object, shifts each clone by (x, y), appends it to its master list
        /// and also collects it in the returned list; the originals and the selected lists are left
        /// untouched, so the selection still points at the source objects afterwards. The result
        /// holds grid lines first, then base lines, points, lines, polylines, circles, arcs,
        /// rectangles, polygons, strings, dimensions and tables, each group in selection order.
        /// With nothing selected it returns an empty list and adds nothing.
        /// </summary>
        public List<object> CopySelectedObjects(float x, float y) {
            // Mixed element types are held as object, so callers must type-test each entry to tell
            // a LineObject from a CircleObject and so on.
            List<object> CopiedObjects=new List<object>();
            // Example: with x = 10 and y = -5, a selected grid line from (0, 0) to (4, 3) yields a
            // clone from (10, -5) to (14, -2).
            for (int i = 0; i < m_SelectedGridLines.Count; i++) {
                LineObject oldobj = m_SelectedGridLines[i];
                LineObject newobj = oldobj.Clone();
                // The offset is added to the clone's own coordinates, so the copy keeps the
                // original's length and direction.
                newobj.Start = new PointF(newobj.Start.X + x, newobj.Start.Y + y);
                newobj.End = new PointF(newobj.End.X + x, newobj.End.Y + y);
                m_GridLines.Add(newobj);
                CopiedObjects.Add(newobj);
            } // for

            // Base lines follow the same clone, shift and append steps as grid lines, but they
            // land in m_BaseLines.
            for (int i = 0; i < m_SelectedBaseLines.Count; i++) {
                LineObject oldobj = m_SelectedBaseLines[i];
                LineObject newobj = oldobj.Clone();
                newobj.Start = new PointF(newobj.Start.X + x, newobj.Start.Y + y);
                newobj.End = new PointF(newobj.End.X + x, newobj.End.Y + y);
                m_BaseLines.Add(newobj);
                CopiedObjects.Add(newobj);
            } // for
           
            // Point clones are shifted through the single Point property.
            for (int i = 0; i < m_SelectedPoints.Count; i++) {
                PointObject oldobj = m_SelectedPoints[i];
                PointObject newobj = oldobj.Clone();
                newobj.Point = new PointF(newobj.Point.X + x, newobj.Point.Y + y);
                m_Points.Add(newobj);
                CopiedObjects.Add(newobj);
            } // for
           
            // Ordinary line segments go to m_Lines, separate from the grid and base line lists
            // even though all three hold LineObject.
            for (int i=0; i<m_SelectedLines.Count; i++) {
                LineObject oldobj = m_SelectedLines[i];
                LineObject newobj = oldobj.Clone();
                newobj.Start = new PointF(newobj.Start.X + x, newobj.Start.Y + y);
                newobj.End = new PointF(newobj.End.X + x, newobj.End.Y + y);
                m_Lines.Add(newobj);
                CopiedObjects.Add(newobj);
            } // for
           
            // For polylines the shifted vertices are written into a freshly allocated array built
            // from the source's points, so the source polyline's array is never written to here.
            for(int i=0; i<m_SelectedPolylines.Count; i++) {
                PolylineObject oldobj = m_SelectedPolylines[i];
                PolylineObject newobj = oldobj.Clone();

                // The new array has the same length as the source, so a polyline with n vertices
                // keeps n vertices; with an empty Points array the clone gets an empty array too.
                PointF[] vertexes = new PointF[oldobj.Points.Length];
                for(int j=0; j<oldobj.Points.Length; j++) {
                    vertexes[j].X = oldobj.Points[j].X + x;
                    vertexes[j].Y = oldobj.Points[j].Y + y;
                } // for
                // The shifted array is handed to the clone through its setter, after all vertices
                // have been offset.
                newobj.Points = vertexes;

                m_Polylines.Add(newobj);
                CopiedObjects.Add(newobj);
            } // for

            // Only the center moves, so the radius and any other properties copied by Clone stay
            // as they were.
            for (int i = 0; i < m_SelectedCircles.Count; i++) {
                CircleObject oldobj = m_SelectedCircles[i];
                CircleObject newobj = oldobj.Clone();
                newobj.Center = new PointF(newobj.Center.X + x, newobj.Center.Y + y);
                m_Circles.Add(newobj);
                CopiedObjects.Add(newobj);
            } // for
           
            // An arc needs its center and both end points shifted together, otherwise the end
            // points would no longer lie on the moved arc.
            for (int i = 0; i < m_SelectedArcs.Count; i++) {
                ArcObject oldobj = m_SelectedArcs[i];
                ArcObject newobj = oldobj.Clone();
                newobj.Center = new PointF(newobj.Center.X + x, newobj.Center.Y + y);
                // The end points are read from the source's Sx/Sy and Ex/Ey rather than from the
                // clone, then offset by the same (x, y) as the center.
                newobj.Start = new PointF(oldobj.Sx + x, oldobj.Sy + y);
                newobj.End = new PointF(oldobj.Ex + x, oldobj.Ey + y);

                m_Arcs.Add(newobj);
                CopiedObjects.Add(newobj);
            } // for

            // Only the top-left corner is shifted, so the rectangle's size is unchanged and the
            // whole shape slides by (x, y).
            for (int i = 0; i < m_SelectedRectangles.Count; i++) {
                RectangleObject oldobj = m_SelectedRectangles[i];
                RectangleObject newobj = oldobj.Clone();
                // Example: a rectangle at (20, 30) copied with x = 5, y = 5 gets its corner at
                // (25, 35).
                newobj.LeftTop = new PointF(newobj.LeftTop.X + x, newobj.LeftTop.Y + y);

                m_Rectangles.Add(newobj);
                CopiedObjects.Add(newobj);
            } // for

            // Polygons are copied the same way as polylines: a new vertex array is filled from the
            // source's points plus the offset and then assigned to the clone.
            for (int i = 0; i < m_SelectedPolygons.Count; i++) {
                PolygonObject oldobj = m_SelectedPolygons[i];
                PolygonObject newobj = oldobj.Clone();

                // Sized from the source, so the vertex count and order of the copied polygon match
                // the original.
                PointF[] vertexes = new PointF[oldobj.Points.Length];
                for (int j = 0; j < oldobj.Points.Length; j++) {
                    vertexes[j].X = oldobj.Points[j].X + x;
                    vertexes[j].Y = oldobj.Points[j].Y + y;
                } // for
                newobj.Points = vertexes;

                m_Polygons.Add(newobj);
                CopiedObjects.Add(newobj);
            } // for

            // Text objects are placed by their top-left corner, so shifting that one point moves
            // the whole string.
            for (int i = 0; i < m_SelectedStrings.Count; i++) {
                StringObject oldobj = m_SelectedStrings[i];
                StringObject newobj = oldobj.Clone();
                newobj.LeftTop = new PointF(newobj.LeftTop.X + x, newobj.LeftTop.Y + y);

                m_Strings.Add(newobj);
                CopiedObjects.Add(newobj);
            } // for
           
            // A dimension is shifted by both its Start and End points, which keeps the measured
            // distance the same.
            for (int i = 0; i < m_SelectedDimensions.Count; i++) {
                DimensionObject oldobj = m_SelectedDimensions[i];
                DimensionObject newobj = oldobj.Clone();
                newobj.Start = new PointF(newobj.Start.X + x, newobj.Start.Y + y);
                newobj.End = new PointF(newobj.End.X + x, newobj.End.Y + y);

                m_Dimensions.Add(newobj);
                CopiedObjects.Add(newobj);
            } // for

            // Tables, like rectangles and strings, are anchored only by LeftTop.
            for (int i = 0; i < m_SelectedTables.Count; i++) {
                TableObject oldobj = m_SelectedTables[i];
                TableObject newobj = oldobj.Clone();
                newobj.LeftTop = new PointF(newobj.LeftTop.X + x, newobj.LeftTop.Y + y);

                m_Tables.Add(newobj);
                CopiedObjects.Add(newobj);
            } // for
            // The returned objects are the same instances that were just added to the master
            // lists, so changing them later also changes what OnPaint draws.
            return CopiedObjects;
        }

        /// <summary>
        /// Shifts every selected object in place by (x, y); since the selected lists hold the
        /// objects themselves, the change shows up in the master lists and on the next repaint
        /// without any list being touched. Nothing is cloned, added or removed, and with an empty
        /// selection the method does nothing.
        /// </summary>
        public void MoveSelectedObjects(float x, float y) {
            // 격자선 이동
            for (int i = 0; i < m_SelectedGridLines.Count; i++) {
                LineObject oldobj = m_SelectedGridLines[i];
                // A new PointF is built for each end because PointF is a struct: the value read
                // from Start is a copy, so changing its X or Y directly would not move the line.
                oldobj.Start = new PointF(oldobj.Start.X + x, oldobj.Start.Y + y);
                oldobj.End = new PointF(oldobj.End.X + x, oldobj.End.Y + y);
             
            }
            
            // 기준선 이동
            for (int i = 0; i < m_SelectedBaseLines.Count; i++) {
                LineObject oldobj = m_SelectedBaseLines[i];
                oldobj.Start = new PointF(oldobj.Start.X + x, oldobj.Start.Y + y);
                oldobj.End = new PointF(oldobj.End.X + x, oldobj.End.Y + y);
            }

            // 점 이동
            for (int i = 0; i < m_SelectedPoints.Count; i++) {
                PointObject oldobj = m_SelectedPoints[i];
                // Points are read through X and Y and written back as one PointF through the Point
                // property.
                oldobj.Point = new PointF(oldobj.X + x, oldobj.Y + y);
            }
           
            // 선분 이동
            for (int i = 0; i < m_SelectedLines.Count; i++) {
                LineObject oldobj = m_SelectedLines[i];
                oldobj.Start = new PointF(oldobj.Start.X + x, oldobj.Start.Y + y);
                oldobj.End = new PointF(oldobj.End.X + x, oldobj.End.Y + y);
            }

           // 폴리선 이동
            for (int i = 0; i < m_SelectedPolylines.Count; i++) {
                PolylineObject oldobj = m_SelectedPolylines[i];

                // Shifts every vertex in the array obtained from Points; it is then assigned back
                // through the setter so the object receives the moved vertices.
                PointF[] polylinePoint = oldobj.Points;
                for (int j = 0; j < polylinePoint.Length; j++) {
                    polylinePoint[j] = new PointF(polylinePoint[j].X + x, polylinePoint[j].Y + y);
                }
                // Assigning the array back keeps the move effective through the setter whether or
                // not the getter returned the stored array itself.
                oldobj.Points = polylinePoint;
            }

            // 원 이동
            for (int i = 0; i < m_SelectedCircles.Count; i++) {
                CircleObject oldobj = m_SelectedCircles[i];
                // As in the copy path, only the center changes for a circle.
                oldobj.Center = new PointF(oldobj.Center.X  + x, oldobj.Center.Y + y);
            }
            
            // 호 이동
            for (int i = 0; i < m_SelectedArcs.Count; i++) {
                ArcObject oldobj = m_SelectedArcs[i];
                oldobj.Center = new PointF(oldobj.Center.X + x, oldobj.Center.Y + y);
                // Start and End are rebuilt from Sx/Sy and Ex/Ey after the center has moved, so
                // all three arc points shift by the same (x, y).
                oldobj.Start = new PointF(oldobj.Sx + x, oldobj.Sy + y);
                oldobj.End = new PointF(oldobj.Ex + x, oldobj.Ey + y);
            }

            // 사각형 이동
            for (int i = 0; i < m_SelectedRectangles.Count; i++) {
                RectangleObject oldobj = m_SelectedRectangles[i];
                // Moving the top-left corner alone is enough for rectangles, strings and tables,
                // which are all anchored by LeftTop.
                oldobj.LeftTop = new PointF(oldobj.LeftTop.X + x, oldobj.LeftTop.Y + y);
            }
            
            // 다각형 이동
            for (int i = 0; i < m_SelectedPolygons.Count; i++) {
                PolygonObject oldobj = m_SelectedPolygons[i];

                // Polygons are moved in place the same way as polylines: each vertex gets the
                // offset and the array is assigned back.
                PointF[] polygonPoint = oldobj.Points;
                for (int j = 0; j < polygonPoint.Length; j++) {
                    polygonPoint[j] = new PointF(polygonPoint[j].X + x, polygonPoint[j].Y +y );
                }
                oldobj.Points = polygonPoint;
            }

            // 문자열 이동
            for (int i = 0; i < m_SelectedStrings.Count; i++) {
                StringObject oldobj = m_SelectedStrings[i];
                oldobj.LeftTop = new PointF(oldobj.LeftTop.X + x, oldobj.LeftTop.Y + y);
            }

            // 치수선 이동
            for (int i = 0; i < m_SelectedDimensions.Count; i++) {
                DimensionObject oldobj = m_SelectedDimensions[i];
                oldobj.Start = new PointF(oldobj.Start.X + x, oldobj.Start.Y + y);
                oldobj.End = new PointF(oldobj.End.X + x, oldobj.End.Y + y);
            }

            // 표 이동
            for (int i = 0; i < m_SelectedTables.Count; i++) {
                TableObject oldobj = m_SelectedTables[i];
                oldobj.LeftTop = new PointF(oldobj.LeftTop.X + x, oldobj.LeftTop.Y + y);
            }
        }

        /// <summary>
        /// Deletes every selected object from its master list so it is no longer painted; the
        /// selected lists are not emptied here, so callers that want the highlight gone must clear
        /// the selection as well. List.Remove drops only the first matching entry and simply
        /// returns false when the object is not present, so a stale or duplicate selection entry
        /// causes no exception.
        /// </summary>
        public void RemoveSelectedObject() {
            // 격자선 제거
            for (int i = 0; i < m_SelectedGridLines.Count; i++) {
                LineObject oldobj = m_SelectedGridLines[i];
                // Each object is looked up in the master list of its own kind; grid lines are
                // removed only from m_GridLines even though lines, base lines and grid lines share
                // the LineObject type.
                m_GridLines.Remove(oldobj);
            }
            // 기준선 제거
            for (int i = 0; i < m_SelectedBaseLines.Count; i++) {
                LineObject oldobj = m_SelectedBaseLines[i];
                m_BaseLines.Remove(oldobj);
            }
            // 점 삭제
            for (int i = 0; i < m_SelectedPoints.Count; i++) {
                PointObject oldobj = m_SelectedPoints[i];
                m_Points.Remove(oldobj);
            }
            // 선분 삭제
            for (int i = 0; i < m_SelectedLines.Count; i++) {
                LineObject oldobj = m_SelectedLines[i];
                m_Lines.Remove(oldobj);
            }
            // 폴리선 삭제
            for (int i = 0; i < m_SelectedPolylines.Count; i++) {
                PolylineObject oldobj = m_SelectedPolylines[i];
                m_Polylines.Remove(oldobj);
            }
            // 원 삭제
            for (int i = 0; i < m_SelectedCircles.Count; i++) {
                CircleObject oldobj = m_SelectedCircles[i];
                m_Circles.Remove(oldobj);
            }
            // 호 삭제
            for (int i = 0; i < m_SelectedArcs.Count; i++) {
                ArcObject oldobj = m_SelectedArcs[i];
                m_Arcs.Remove(oldobj);
            }
            // 사각형 삭제
            for (int i = 0; i < m_SelectedRectangles.Count; i++) {
                RectangleObject oldobj = m_SelectedRectangles[i];
                m_Rectangles.Remove(oldobj);
            }

            // 다각형 삭제
            for (int i = 0; i < m_SelectedPolygons.Count; i++) {
                PolygonObject oldobj = m_SelectedPolygons[i];
                m_Polygons.Remove(oldobj);
            }

            // 문자열 삭제
            for (int i = 0; i < m_SelectedStrings.Count; i++) {
                StringObject oldobj = m_SelectedStrings[i];
                m_Strings.Remove(oldobj);
            }
            
            // 치수선 삭제
            for (int i = 0; i < m_SelectedDimensions.Count; i++) {
                DimensionObject oldobj = m_SelectedDimensions[i];
                m_Dimensions.Remove(oldobj);
            }
            

            // 표 삭제
            for (int i = 0; i < m_SelectedTables.Count; i++) {
                TableObject oldobj = m_SelectedTables[i];
                m_Tables.Remove(oldobj);
            }
        }

        /// <summary>
        /// The event raisers below share one pattern: build the argument object, then invoke the
        /// event only when a handler is attached, since invoking a null delegate would throw. The
        /// index identifies the newly drawn object and rightClick defaults to false.
        /// </summary>
        protected virtual void OnPointDrawn(int index, Boolean rightClick = false) {
            ObjectDrawnEventArgs e = new ObjectDrawnEventArgs(index, rightClick);
            // Handlers run synchronously on the calling thread before this method returns.
            if(PointDrawn != null) PointDrawn(this, e);
        }

        /// <summary>
        /// Base lines, polylines, circles, arcs, polygons, strings, dimensions and tables always
        /// report rightClick as false; only points, lines and rectangles accept it from the caller.
        /// </summary>
        protected virtual void OnBaseLineDrawn(int index) {
            ObjectDrawnEventArgs e = new ObjectDrawnEventArgs(index, false);
            if (BaseLineDrawn != null) BaseLineDrawn(this, e);
        }

        protected virtual void OnLineDrawn(int index, Boolean rightClick = false) {
            ObjectDrawnEventArgs e = new ObjectDrawnEventArgs(index, rightClick);
            if (LineDrawn != null) LineDrawn(this, e);
        }

        protected virtual void OnPolylineDrawn(int index) {
            ObjectDrawnEventArgs e = new ObjectDrawnEventArgs(index, false);
            if (PolylineDrawn != null) PolylineDrawn(this, e);
        }

        protected virtual void OnCircleDrawn(int index) {
            ObjectDrawnEventArgs e = new ObjectDrawnEventArgs(index, false);
            if (CircleDrawn != null) CircleDrawn(this, e);
        }

        protected virtual void OnArcDrawn(int index) {
            ObjectDrawnEventArgs e = new ObjectDrawnEventArgs(index, false);
            if (ArcDrawn != null) ArcDrawn(this, e);
        }

        protected virtual void OnRectangleDrawn(int index, Boolean rightClick = false) {
            ObjectDrawnEventArgs e = new ObjectDrawnEventArgs(index, rightClick);
            if (RectangleDrawn != null) RectangleDrawn(this, e);
        }

        protected virtual void OnPolygonDrawn(int index) {
            ObjectDrawnEventArgs e = new ObjectDrawnEventArgs(index, false);
            if (PolygonDrawn != null) PolygonDrawn(this, e);
        }

        protected virtual void OnStringDrawn(int index) {
            ObjectDrawnEventArgs e = new ObjectDrawnEventArgs(index, false);
            if (StringDrawn != null) StringDrawn(this, e);
        }

        protected virtual void OnDimensionDrawn(int index) {
            ObjectDrawnEventArgs e = new ObjectDrawnEventArgs(index, false);
            if (DimensionDrawn != null) DimensionDrawn(this, e);
        }
        protected virtual void OnTableDrawn(int index) {
            ObjectDrawnEventArgs e = new ObjectDrawnEventArgs(index, false);
            if (TableDrawn != null) TableDrawn(this, e);
        }

        /// <summary>
        /// These BeforeAdd raisers pass an empty EventArgs, so handlers learn only that an object
        /// of that kind is about to be added, not which one.
        /// </summary>
        protected virtual void OnBaseLinesBeforeAdd() {
            EventArgs e = new EventArgs();
            if (BaseLinesBeforeAdd != null) BaseLinesBeforeAdd(this, e);
        }

        protected virtual void OnPointsBeforeAdd() {
            EventArgs e = new EventArgs();
            if (PointsBeforeAdd != null) PointsBeforeAdd(this, e);
        }

        protected virtual void OnLinesBeforeAdd() {
            EventArgs e = new EventArgs();
            if (LinesBeforeAdd != null) LinesBeforeAdd(this, e);
        }

        protected virtual void OnPolylinesBeforeAdd() {
            EventArgs e = new EventArgs();
            if (PolylinesBeforeAdd != null) PolylinesBeforeAdd(this, e);
        }

        protected virtual void OnCirclesBeforeAdd() {
            EventArgs e = new EventArgs();
            if (CirclesBeforeAdd != null) CirclesBeforeAdd(this, e);
        }

        protected virtual void OnArcsBeforeAdd() {
            EventArgs e = new EventArgs();
            if (ArcsBeforeAdd != null) ArcsBeforeAdd(this, e);
        }

        protected virtual void OnRectanglesBeforeAdd() {
            EventArgs e = new EventArgs();
            if (RectanglesBeforeAdd != null) RectanglesBeforeAdd(this, e);
        }

        protected virtual void OnPolygonsBeforeAdd() {
            EventArgs e = new EventArgs();
            if (PolygonsBeforeAdd != null) PolygonsBeforeAdd(this, e);
        }

        protected virtual void OnStringsBeforeAdd() {
            EventArgs e = new EventArgs();
            if (StringsBeforeAdd != null) StringsBeforeAdd(this, e);
        }

        protected virtual void OnDimensionsBeforeAdd() {
            EventArgs e = new EventArgs();
            if (DimensionsBeforeAdd != null) DimensionsBeforeAdd(this, e);
        }
        protected virtual void OnTablesBeforeAdd() {
            EventArgs e = new EventArgs();
            if (TablesBeforeAdd != null) TablesBeforeAdd(this, e);
        }

        /// <summary>
        /// Passes the pointed vertex to handlers through the LineStartPointed event.
        /// </summary>
        protected virtual void OnVertexPointed(PointF point) {
            VertexPointedEventArgs e = new VertexPointedEventArgs(point);
            if (LineStartPointed != null) LineStartPointed(this, e);
        }

        /// <summary>
        /// Move raisers report the index of the moved object; lines have a second overload that
        /// also carries the previous points.
        /// </summary>
        protected virtual void OnPointMoved(int index) {
            ObjectMovedEventArgs e = new ObjectMovedEventArgs(index);
            if (PointMoved != null) PointMoved(this, e);
        }
        protected virtual void OnLineMoved(int index) {
            ObjectMovedEventArgs e = new ObjectMovedEventArgs(index);
            if (LineMoved != null) LineMoved(this, e);
        }
        /// <summary>
        /// This overload gives handlers the points before the move and a reversed flag, which the
        /// simpler overload above does not supply.
        /// </summary>
        protected virtual void OnLineMoved(int index, PointF[] prevPoints, Boolean reversed) {
            ObjectMovedEventArgs e = new ObjectMovedEventArgs(index, prevPoints, reversed);
            if (LineMoved != null) LineMoved(this, e);
        }

        protected virtual void OnRectangleMoved(int index) {
            ObjectMovedEventArgs e = new ObjectMovedEventArgs(index);
            if (RectangleMoved != null) RectangleMoved(this, e);
        }
        protected virtual void OnPolygonMoved(int index) {
            ObjectMovedEventArgs e = new ObjectMovedEventArgs(index);
            if (PolygonMoved != null) PolygonMoved(this, e);
        }

        /// <summary>
        /// Copy raisers report the index of the new copy; lines have an overload that also passes a
        /// reversed flag.
        /// </summary>
        protected virtual void OnPointCopied(int index) {
            ObjectCopiedEventArgs e = new ObjectCopiedEventArgs(index);
            if (PointCopied != null) PointCopied(this, e);
        }
        protected virtual void OnLineCopied(int index) {
            ObjectCopiedEventArgs e = new ObjectCopiedEventArgs(index);
            if (LineCopied != null) LineCopied(this, e);
        }
        
        protected virtual void OnLineCopied(int index, Boolean reversed) {
            ObjectCopiedEventArgs e = new ObjectCopiedEventArgs(index, reversed);
            if (LineCopied != null) LineCopied(this, e);
        }

        protected virtual void OnRectangleCopied(int index) {
            ObjectCopiedEventArgs e = new ObjectCopiedEventArgs(index);
            if (RectangleCopied != null) RectangleCopied(this, e);
        }

        protected virtual void OnPolygonCopied(int index) {
            ObjectCopiedEventArgs e = new ObjectCopiedEventArgs(index);
            if (PolygonCopied != null) PolygonCopied(this, e);
        }

        /// <summary>
        /// The selection raisers follow one rule: after all handlers have run, a set Cancel flag
        /// clears the entire selection and invalidates the panel so the highlight disappears on the
        /// next paint. This overload carries no object or index.
        /// </summary>
        protected virtual void OnObjectSelected() {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs();
            if (ObjectSelected != null) ObjectSelected(this, e);
            // Cancel is read only after the handlers return, so one handler setting it is enough
            // to undo the selection even if others leave it unset.
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }
        /// <summary>
        /// Passes the selected line object itself to handlers instead of an index.
        /// </summary>
        protected virtual void OnObjectSelected(LineObject line) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(line);
            if (ObjectSelected != null) ObjectSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }

        /// <summary>
        /// From here on each selection event carries only the index of the chosen object; a handler
        /// that needs the object itself must look it up by that index.
        /// </summary>
        protected virtual void OnGridLineSelected(int index) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
            if (GridLineSelected != null) GridLineSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnBaseLineSelected(int index) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
            if (BaseLineSelected != null) BaseLineSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnPointSelected(int index) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
            if (PointSelected != null) PointSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }
        protected virtual void OnLineSelected(int index) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
            if (LineSelected != null) LineSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }
        
        protected virtual void OnPolylineSelected(int index) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
            if (PolylineSelected != null) PolylineSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }
        
        protected virtual void OnCircleSelected(int index) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
            if (CircleSelected != null) CircleSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }
        protected virtual void OnArcSelected(int index) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
            if (ArcSelected != null) ArcSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }
        
        protected virtual void OnRectangleSelected(int index) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
            if (RectangleSelected != null) RectangleSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }
        
        protected virtual void OnPolygonSelected(int index) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
            if (PolygonSelected != null) PolygonSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }

        protected virtual void OnStringSelected(int index) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
            if (StringSelected != null) StringSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }
        
        protected virtual void OnDimensionSelected(int index) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
            if (DimensionSelected != null) DimensionSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }
        protected virtual void OnTableSelected(int index) {
            ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
            if (TableSelected != null) TableSelected(this, e);
            if (e.Cancel) {
                ClearSelectedObject();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Zoom handlers receive only an empty EventArgs.
        /// </summary>
        protected virtual void OnZoomed() {
            EventArgs e = new EventArgs();
            if (Zoomed != null) Zoomed(this, e);
        }

        /// <summary>
        /// Reports the two lines involved in a finished trim.
        /// </summary>
        protected virtual void OnFinishTrimming(LineObject line1, LineObject line2) {
            FinishTrimmingEventArgs e = new FinishTrimmingEventArgs(line1, line2);
            if (FinishTrimming != null) FinishTrimming(this, e);
        }
        /// <summary>
        /// This overload also passes the arc produced together with the two lines.
        /// </summary>
        protected virtual void OnFinishTrimming(LineObject line1, LineObject line2, ArcObject arc) {
            FinishTrimmingEventArgs e = new FinishTrimmingEventArgs(line1, line2, arc);
            if (FinishTrimming != null) FinishTrimming(this, e);
        }

        /// <summary>
        /// Hands the measured value to handlers as a float.
        /// </summary>
        protected virtual void OnFinishMeasuring(float result) {
            FinishMeasuringEventArgs e = new FinishMeasuringEventArgs(result);
            if (FinishMeasuring != null) FinishMeasuring(this, e);
        }

        /// <summary>
        /// Reports the panel's new location; the size variant below uses the same argument type.
        /// </summary>
        protected virtual void OnLocationFixed(Point location) {
            PanelFixedEventArgs e = new PanelFixedEventArgs(location);
            if (LocationFixed != null) LocationFixed(this, e);
        }

        protected virtual void OnSizeFixed(Size size) {
            PanelFixedEventArgs e = new PanelFixedEventArgs(size);
            if (SizeFixed != null) SizeFixed(this, e);
        }

        /// <summary>
        /// Undo and redo changes are signalled separately with empty arguments, so handlers must
        /// read the stacks themselves.
        /// </summary>
        protected virtual void OnUndoStackChanged() {
            EventArgs e = new EventArgs();
            if (UndoStackChanged != null) UndoStackChanged(this, e);
        }
        protected virtual void OnRedoStackChanged() {
            EventArgs e = new EventArgs();
            if (RedoStackChanged != null) RedoStackChanged(this, e);
        }
        #endregion Method
       
        #region paint
        /// <summary>
        /// Paints the drawing in back-to-front order: background image unless it goes last, grid
        /// and base lines, all object kinds, an optional last-drawn pass, the image when it goes
        /// last, guides, the selection highlight and finally the markers. Anything drawn later
        /// covers anything drawn earlier.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // Painting is skipped entirely while the panel is being moved or resized, or when
            // redrawing is switched off; the base class has already painted by this point.
            if (m_IsMoving || m_IsResizing || !m_Redraw) return;

            // The ratio is updated before any drawing so that every layer below uses the same
            // current value.
            UpdateRatio();

            // Both rubber bands are erased before the scene is redrawn.
            m_LineRubberBand.Erase();
            m_RectRubberBand.Erase();
           
            // Default mode keeps the system smoothing and text rendering; every other mode turns
            // on anti-aliasing for both shapes and text.
            if (m_DrawingMode == DrawingModeEnum.Default) {
                e.Graphics.SmoothingMode = SmoothingMode.Default;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            } else {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            }

            // With m_IsImageLast false the image forms the background; otherwise it is drawn
            // later, above the objects.
            if (!m_IsImageLast)
                DrawImage(e.Graphics);

            // In the main pass every kind is drawn with a null layer argument; kinds drawn later
            // here, such as points, strings, dimensions and tables, appear above polygons and
            // rectangles.
            DrawGridLines(e.Graphics);
            DrawBaseLines(e.Graphics);
            DrawPolylines(e.Graphics, null);
            DrawPolygons(e.Graphics, null);
            DrawRectangles(e.Graphics, null);
            DrawCircles(e.Graphics, null);
            DrawArcs(e.Graphics, null);
            DrawLines(e.Graphics, null);
            DrawPoints(e.Graphics, null);
            DrawStrings(e.Graphics, null);
            DrawDimensions(e.Graphics, null);
            DrawTables(e.Graphics, null);

            // When m_ExistLastDraw is set, each kind whose last-draw layer list is not null is
            // drawn again after the main pass, with that list passed in, so it ends up above the
            // other objects.
            if (m_ExistLastDraw) {
                // Base lines take no layer argument, so a non-null m_LastDrawBaseLineLayers
                // redraws all base lines again.
                if (m_LastDrawBaseLineLayers != null) DrawBaseLines(e.Graphics);
                if (m_LastDrawRectangleLayers != null) DrawRectangles(e.Graphics, m_LastDrawRectangleLayers);
                if (m_LastDrawPolygonLayers != null) DrawPolygons(e.Graphics, m_LastDrawPolygonLayers);
                if (m_LastDrawPointLayers != null) DrawPoints(e.Graphics, m_LastDrawPointLayers);
                if (m_LastDrawLineLayers != null) DrawLines(e.Graphics, m_LastDrawLineLayers);
                if (m_LastDrawPolylineLayers != null) DrawPolylines(e.Graphics, m_LastDrawPolylineLayers);
                if (m_LastDrawCircleLayers != null) DrawCircles(e.Graphics, m_LastDrawCircleLayers);
                if (m_LastDrawArcLayers != null) DrawArcs(e.Graphics, m_LastDrawArcLayers);
                if (m_LastDrawStringLayers != null) DrawStrings(e.Graphics, m_LastDrawStringLayers);
                if (m_LastDrawDimensionLayers != null) DrawDimensions(e.Graphics, m_LastDrawDimensionLayers);
                if (m_LastDrawTableLayers != null) DrawTables(e.Graphics, m_LastDrawTableLayers);
            }

            // Drawn here, the image lies over the objects but still under the guides, the
            // selection highlight and the markers.
            if (m_IsImageLast)
                DrawImage(e.Graphics);

            // Guides come after all objects and the image so they are never hidden by them.
            DrawGuideStrings(e.Graphics);
            DrawGuidePolygons(e.Graphics);
            DrawGuideRectangles(e.Graphics);
            DrawGuideLines(e.Graphics);
            DrawGuidePoints(e.Graphics);

            // The selection highlight is painted after everything else except the markers, so
            // selected objects stay visible on top.
            DrawSelectedGridLines(e.Graphics);
            DrawSelectedBaseLines(e.Graphics);
            DrawSelectedPolygons(e.Graphics);
            DrawSelectedRectangles(e.Graphics);
            DrawSelectedCircles(e.Graphics);
            DrawSelectedArcs(e.Graphics);
            DrawSelectedPolylines(e.Graphics);
            DrawSelectedLines(e.Graphics);
            DrawSelectedPoints(e.Graphics);
            DrawSelectedStrings(e.Graphics);
            DrawSelectedDimensions(e.Graphics);
            DrawSelectedTables(e.Graphics);

            // Markers are drawn only when at least one of the corner, center or mid marker flags
            // is on.
            if (m_ShowCornerMarker || m_ShowCenterMarker || m_ShowMidMarker)
                DrawMarker(e.Graphics);
        }
        #endregion paint
        /// <summary>
        /// After the base resize handling, both rubber bands are erased and the whole panel is
        /// invalidated, so the next OnPaint redraws everything for the new size.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);

            m_LineRubberBand.Erase();
            m_RectRubberBand.Erase();
            this.Invalidate();
        }
    }
}
