/*
 * Value that fixes a segment's two endpoints at construction and has no setters; LineString joins
 * the four coordinates with commas in start X, start Y, end X, end Y order so a hatching line can
 * be passed as text.
 */
using System;
using System.Drawing;

namespace SYRALIO
{
    /// <summary>
    /// 2点を結ぶ線分の値（ハッチング線の受け渡しに使う）
    /// </summary>
    public struct Line
    {
        private PointF m_Start;     // 始点
        private PointF m_End;       // 終点

        public Line(PointF start, PointF end)
        {
            m_Start = start;
            m_End = end;
        }

        public PointF Start => m_Start;
        public PointF End => m_End;

        /// <summary>
        /// "x1,y1,x2,y2" の形の文字列
        /// </summary>
        public string LineString => m_Start.X.ToString() + "," + m_Start.Y.ToString() + "," + m_End.X.ToString() + "," + m_End.Y.ToString();
    }
}
