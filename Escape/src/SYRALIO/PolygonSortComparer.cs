/*
 * Orders PolygonObject items by layer name, by tag, or by the position of their left-bottom
 * corner, and negates the result unless ascending order is set. Layer and tag use Japanese culture
 * comparison with IgnoreKanaType.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

namespace SYRALIO
{
	internal class PolygonSortComparer : IComparer<PolygonObject>
	{
		private CultureInfo		m_CompareInfo		= new CultureInfo("ja-JP");
		/// <summary>
		/// IgnoreKanaType makes hiragana and katakana spellings of the same sound compare as equal.
		/// </summary>
		private CompareOptions	m_CompareOptions	= CompareOptions.IgnoreKanaType;
		private bool			m_CompareY			= true;
		private bool			m_CompareLayer		= false;
		private bool			m_CompareTag		= false;
		private SortOrder		m_SortOrder			= SortOrder.Ascending;

		public PolygonSortComparer()
		{
		}

		public PolygonSortComparer(SortOrder sortOrder)
		{
			m_SortOrder = sortOrder;
		}

		public PolygonSortComparer(bool compareY, SortOrder sortOrder)
		{
			m_CompareY = compareY;
			m_SortOrder = sortOrder;
		}

		public bool CompareY
		{
			get { return m_CompareY; }
			set { m_CompareY = value; }
		}

		public bool CompareLayer
		{
			get { return m_CompareLayer; }
			set { m_CompareLayer = value; }
		}

		public bool CompareTag
		{
			get { return m_CompareTag; }
			set { m_CompareTag = value; }
		}

		public SortOrder SortOrder
		{
			get { return m_SortOrder; }
			set { m_SortOrder = value; }
		}

		public int Compare(PolygonObject p1, PolygonObject p2)
		{
			// A null on either side compares as equal instead of throwing.
			if (p1 == null || p2 == null) return 0;
			
			int result = 0;

			// CompareLayer takes priority over CompareTag, and either one makes CompareY
			// irrelevant.
			if (m_CompareLayer)
			{
				result = m_CompareInfo.CompareInfo.Compare(p1.Layer, p2.Layer, m_CompareOptions);
			}
			else if (m_CompareTag)
			{
				result = m_CompareInfo.CompareInfo.Compare(p1.Tag, p2.Tag, m_CompareOptions);
			}
			else
			{
				if (m_CompareY)
				{
					float size = p1.LeftBottom.Y - p2.LeftBottom.Y;
					// A tie on bottom Y falls back to X, so polygons on one row are ordered left
					// to right when ascending.
					if (size == 0) size = p1.LeftBottom.X - p2.LeftBottom.X;
					if (0 < size) result = 1;
					else if (size < 0) result = -1;
				}
				else
				{
					float size = p1.LeftBottom.X - p2.LeftBottom.X;
					if (size == 0) size = p1.LeftBottom.Y - p2.LeftBottom.Y;
					if (0 < size) result = 1;
					else if (size < 0) result = -1;
				}
			}

			// As in the other comparers, SortOrder.None is treated as descending.
			if (m_SortOrder == SortOrder.Ascending)	// 昇順
				return result;
			else									// 降順
				return -result;
		}
	}
}
