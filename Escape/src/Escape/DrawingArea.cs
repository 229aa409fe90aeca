/*
 * Computes the rectangle of drawing coordinates to show for a panel, either as a plan, where both
 * spans come from plan X and Y, or as an elevation, where the horizontal span comes from one plan
 * axis and the vertical span runs from 0 to m_Esc.MaxHeight. Each Set method first resets all four
 * bounds and then widens them over base lines, points on layers whose name contains "Column",
 * lines on "Wall" layers and, for elevations, polygons on "Ceiling" or "Floor" layers. Area and
 * Center are recomputed on every read, so they follow whichever Set method or setter ran last.
 */
using System;
using System.Drawing;
using SYRALIO;

namespace Escape
{
	public class DrawingArea
	{
		private Esc m_Esc = null;
		private DrawingPanel m_Dp = null;
		/// <summary>
		/// Sx/Ex hold the horizontal span and Sy/Ey the vertical one; after SetElevation with a
		/// direction other than North or South, Sx/Ex hold plan Y values.
		/// </summary>
		private float m_Sx = 0;
		private float m_Sy = 0;
		private float m_Ex = 0;
		private float m_Ey = 0;
		/// <summary>
		/// Only SetElevation assigns the two base lines, so after SetPlan they still hold the last
		/// elevation's lines, or null.
		/// </summary>
		private LineObject m_StartBaseLine = null;
		private LineObject m_EndBaseLine = null;
		
		public DrawingArea(Esc esc, DrawingPanel dp)
		{
			m_Esc = esc;
			m_Dp = dp;
		}
		
		public float Sx
		{
			get
			{
				return m_Sx;
			}
			set
			{
				m_Sx = value;
			}
		}
		
		public float Sy
		{
			get
			{
				return m_Sy;
			}
			set
			{
				m_Sy = value;
			}
		}
		
		public float Ex
		{
			get
			{
				return m_Ex;
			}
			set
			{
				m_Ex = value;
			}
		}
		
		public float Ey
		{
			get
			{
				return m_Ey;
			}
			set
			{
				m_Ey = value;
			}
		}
		
		//表示エリア
		public SizeF Area
		{
			get
			{
				// End minus start on each axis; for example, Sx 100, Ex 600, Sy 0 and Ey 300 give
				// 500 x 300.
				return new SizeF(m_Ex - m_Sx, m_Ey - m_Sy);
			}
		}
		
		//中央点
		public PointF Center
		{
			get
			{
				// Midpoint of each span; with the same bounds this is (350, 150).
				return new PointF(m_Sx + ((m_Ex - m_Sx) / 2), m_Sy + ((m_Ey - m_Sy) / 2));
			}
		}
		
		//始端の基準線
		public LineObject StartBaseLine
		{
			get
			{
				return m_StartBaseLine;
			}
		}
		
		//終端の基準線
		public LineObject EndBaseLine
		{
			get
			{
				return m_EndBaseLine;
			}
		}
		
		//平面図の表示エリアを設定
		public void SetPlan()
		{
			// Inverted sentinels let the first coordinate seen replace them; an axis that no item
			// touches keeps MaxValue as its start and MinValue as its end.
			m_Sx = float.MaxValue;
			m_Sy = float.MaxValue;
			m_Ex = float.MinValue;
			m_Ey = float.MinValue;
			
			//BaseLines
			for(int i=0; i<m_Dp.BaseLines.Count; i++)
			{
				var baseLine = m_Dp.BaseLines[i];
				// A horizontal base line widens only the vertical span and any other base line
				// widens only the horizontal span. Both ends are checked because either one may be
				// the smaller.
				if(baseLine.IsHorizontal)
				{
					if(baseLine.Sy < m_Sy)
						m_Sy = baseLine.Sy;
					if(baseLine.Ey < m_Sy)
						m_Sy = baseLine.Ey;
					
					if(baseLine.Sy > m_Ey)
						m_Ey = baseLine.Sy;
					if(baseLine.Ey > m_Ey)
						m_Ey = baseLine.Ey;
				}
				else
				{
					if(baseLine.Sx < m_Sx)
						m_Sx = baseLine.Sx;
					if(baseLine.Ex < m_Sx)
						m_Sx = baseLine.Ex;
					
					if(baseLine.Sx > m_Ex)
						m_Ex = baseLine.Sx;
					if(baseLine.Ex > m_Ex)
						m_Ex = baseLine.Ex;
				}
			}
			
			//Points
			for(int i=0; i<m_Dp.Points.Count; i++)
			{
				// The layer test is a substring match, so any layer name that contains Column
				// qualifies; lines below are filtered the same way on Wall.
				if(m_Dp.Points[i].Layer.IndexOf("Column") == -1)
					continue;
					
				var point = m_Dp.Points[i];
				
				if(point.X < m_Sx)
					m_Sx = point.X;
				if(point.X > m_Ex)
					m_Ex = point.X;
				
				if(point.Y < m_Sy)
					m_Sy = point.Y;
				if(point.Y > m_Ey)
					m_Ey = point.Y;
			}
			
			//Lines
			for(int i=0; i<m_Dp.Lines.Count; i++)
			{
				if(m_Dp.Lines[i].Layer.IndexOf("Wall") == -1)
					continue;
					
				var line = m_Dp.Lines[i];
				
				if(line.Sx < m_Sx)
					m_Sx = line.Sx;
				if(line.Ex < m_Sx)
					m_Sx = line.Ex;
				
				if(line.Sx > m_Ex)
					m_Ex = line.Sx;
				if(line.Ex > m_Ex)
					m_Ex = line.Ex;
				
				if(line.Sy < m_Sy)
					m_Sy = line.Sy;
				if(line.Ey < m_Sy)
					m_Sy = line.Ey;
				
				if(line.Sy > m_Ey)
					m_Ey = line.Sy;
				if(line.Ey > m_Ey)
					m_Ey = line.Ey;
			}
		}
		
		//立面図の表示エリアを設定
		public void SetElevation(DirectionEnum direction)
		{
			// Only the horizontal span is searched; the vertical span is fixed from 0 to
			// m_Esc.MaxHeight.
			m_Sy = 0;
			m_Ey = m_Esc.MaxHeight;
			m_Sx = float.MaxValue;
			m_Ex = float.MinValue;

			// North and South measure along plan X. Every other direction value falls into the
			// else branch, which measures along plan Y but still stores the result in Sx/Ex.
			if(direction == DirectionEnum.North || direction == DirectionEnum.South)
			{
				// The start and end base lines come from the collection's minimum and maximum
				// lookups, with a first argument of true here and false in the other branch.
				m_StartBaseLine = m_Dp.BaseLines.GetMinLine(true, true);
				m_EndBaseLine = m_Dp.BaseLines.GetMaxLine(true, true);

				//BaseLines
				for(int i=0; i<m_Dp.BaseLines.Count; i++)
				{
					var baseLine = m_Dp.BaseLines[i];
					// Here vertical base lines give the X extent; in the other branch, horizontal
					// base lines give the Y extent.
					if(baseLine.IsVertical)
					{
						if(baseLine.Sx < m_Sx)
							m_Sx = baseLine.Sx;
						if(baseLine.Ex < m_Sx)
							m_Sx = baseLine.Ex;
					
						if(baseLine.Sx > m_Ex)
							m_Ex = baseLine.Sx;
						if(baseLine.Ex > m_Ex)
							m_Ex = baseLine.Ex;
					}
				}
			
				//Points
				for(int i=0; i<m_Dp.Points.Count; i++)
				{
					if(m_Dp.Points[i].Layer.IndexOf("Column") == -1)
						continue;
					
					var point = m_Dp.Points[i];
				
					if(point.X < m_Sx)
						m_Sx = point.X;
					if(point.X > m_Ex)
						m_Ex = point.X;
				}
			
				//Lines
				for(int i=0; i<m_Dp.Lines.Count; i++)
				{
					if(m_Dp.Lines[i].Layer.IndexOf("Wall") == -1)
						continue;
					
					var line = m_Dp.Lines[i];
					
					if(line.Sx < m_Sx)
						m_Sx = line.Sx;
					if(line.Ex < m_Sx)
						m_Sx = line.Ex;
				
					if(line.Sx > m_Ex)
						m_Ex = line.Sx;
					if(line.Ex > m_Ex)
						m_Ex = line.Ex;
				}
				
				//Polygons
				for(int i=0; i<m_Dp.Polygons.Count; i++)
				{
					// A polygon counts when its layer name contains Ceiling or Floor, and each of
					// its vertices widens the span on the viewed axis.
					if(m_Dp.Polygons[i].Layer.IndexOf("Ceiling") == -1 && m_Dp.Polygons[i].Layer.IndexOf("Floor") == -1)
						continue;
					
					var polygon = m_Dp.Polygons[i];
					
					for(int j=0; j<polygon.Points.Length; j++)
					{
						var point = polygon.Points[j];
						
						if(point.X < m_Sx)
							m_Sx = point.X;
							
						if(point.X > m_Ex)
							m_Ex = point.X;
					}
				}
			}
			else
			{
				m_StartBaseLine = m_Dp.BaseLines.GetMinLine(false, true);
				m_EndBaseLine = m_Dp.BaseLines.GetMaxLine(false, true);

				//BaseLines
				for(int i=0; i<m_Dp.BaseLines.Count; i++)
				{
					var baseLine = m_Dp.BaseLines[i];
					if(baseLine.IsHorizontal)
					{
						if(baseLine.Sy < m_Sx)
							m_Sx = baseLine.Sy;
						if(baseLine.Ey < m_Sx)
							m_Sx = baseLine.Ey;
					
						if(baseLine.Sy > m_Ex)
							m_Ex = baseLine.Sy;
						if(baseLine.Ey > m_Ex)
							m_Ex = baseLine.Ey;
					}
				}
			
				//Points
				for(int i=0; i<m_Dp.Points.Count; i++)
				{
					if(m_Dp.Points[i].Layer.IndexOf("Column") == -1)
						continue;
					
					var point = m_Dp.Points[i];
				
					if(point.Y < m_Sx)
						m_Sx = point.Y;
					if(point.Y > m_Ex)
						m_Ex = point.Y;
				}
			
				//Lines
				for(int i=0; i<m_Dp.Lines.Count; i++)
				{
					if(m_Dp.Lines[i].Layer.IndexOf("Wall") == -1)
						continue;
					
					var line = m_Dp.Lines[i];
					
					if(line.Sy < m_Sx)
						m_Sx = line.Sy;
					if(line.Ey < m_Sx)
						m_Sx = line.Ey;
				
					if(line.Sy > m_Ex)
						m_Ex = line.Sy;
					if(line.Ey > m_Ex)
						m_Ex = line.Ey;
				}
				
				//Polygons
				for(int i=0; i<m_Dp.Polygons.Count; i++)
				{
					if(m_Dp.Polygons[i].Layer.IndexOf("Ceiling") == -1 && m_Dp.Polygons[i].Layer.IndexOf("Floor") == -1)
						continue;
					
					var polygon = m_Dp.Polygons[i];
					
					for(int j=0; j<polygon.Points.Length; j++)
					{
						var point = polygon.Points[j];
						
						if(point.Y < m_Sx)
							m_Sx = point.Y;
							
						if(point.Y > m_Ex)
							m_Ex = point.Y;
					}
				}
			}
		}
	}
}
