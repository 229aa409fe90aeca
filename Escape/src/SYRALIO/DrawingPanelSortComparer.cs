/*
 * Orders DrawingPanel objects for sorting, either by Name with ordinal-culture string comparison
 * or by Area, and then flips the sign of the result when the order is not ascending.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace SYRALIO
{
	public class DrawingPanelSortComparer : IComparer<DrawingPanel>
	{
		private SortOrder m_SortOrder = SortOrder.Ascending;
		private bool m_CompareArea = false;

		public DrawingPanelSortComparer()
		{
		}

		public DrawingPanelSortComparer(bool compareArea)
		{
			m_CompareArea = compareArea;
		}

		public DrawingPanelSortComparer(SortOrder sortOrder)
		{
			m_SortOrder = sortOrder;
		}

		public SortOrder SortOrder
		{
			get { return m_SortOrder; }
			set { m_SortOrder = value; }
		}

		public bool CompareArea
		{
			get { return m_CompareArea; }
			set { m_CompareArea = value; }
		}

		public int Compare(DrawingPanel dp1, DrawingPanel dp2)
		{ 
			int result = 0;

			// string.Compare uses the current culture, so name order can differ between machines
			// with different locale settings.
			if (!m_CompareArea)
			{
				result = string.Compare(dp1.Name, dp2.Name);
			}
			else
			{
				// Equal areas leave result at 0, so they keep whatever relative order the sort
				// algorithm gives them.
				if (dp1.Area < dp2.Area)
					result = -1;
				else if (dp1.Area > dp2.Area)
					result = 1;
			}

			// Any SortOrder other than Ascending, including None, is treated as descending.
			if (m_SortOrder == SortOrder.Ascending) // 昇順
				return result;
			else						// 降順
				return -result;
		}
	}
}
