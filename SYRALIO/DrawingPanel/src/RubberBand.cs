/*
 * Shows a temporary line or rectangle frame over a DrawingPanel by XOR drawing through
 * ControlPaint, where drawing the same shape a second time restores the screen. Each class
 * remembers its last shape in screen coordinates along with a shown flag. Draw therefore erases
 * the previous shape first, and Erase does nothing when nothing is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYRALIO
{
    /// <summary>
    /// マウスの動きに合わせて線を反転描画（XOR）で示すラバーバンド。
    /// 同じ線をもう一度反転描画すると元に戻る。
    /// </summary>
    public class LinerRubberBand
    {
        private DrawingPanel m_Panel;           // 描画するパネル
        private Color m_Color;                  // 反転の基準色
        private Point m_Start;                  // 表示中の始点（スクリーン座標）
        private Point m_End;                    // 表示中の終点（スクリーン座標）
        /// <summary>
        /// This flag guards against a second XOR pass, which would draw the line again instead of
        /// removing it.
        /// </summary>
        private bool m_Drawn = false;           // 表示中か

        public LinerRubberBand(DrawingPanel panel, Color color)
        {
            m_Panel = panel;
            m_Color = color;
        }

        /// <summary>
        /// 前の線を消してから、パネル座標の2点を結ぶ線を表示する
        /// </summary>
        public void Draw(Point start, Point end)
        {
            Erase();
            // ControlPaint draws in screen coordinates, so the panel points are converted here.
            // Storing the converted points lets Erase repeat exactly the same pass.
            m_Start = m_Panel.PointToScreen(start);
            m_End = m_Panel.PointToScreen(end);
            ControlPaint.DrawReversibleLine(m_Start, m_End, m_Color);
            m_Drawn = true;
        }

        /// <summary>
        /// 表示中の線を消す
        /// </summary>
        public void Erase()
        {
            if (!m_Drawn) return;
            ControlPaint.DrawReversibleLine(m_Start, m_End, m_Color);
            m_Drawn = false;
        }
    }

    /// <summary>
    /// マウスの動きに合わせて矩形の枠を反転描画（XOR）で示すラバーバンド
    /// </summary>
    public class RectangularRubberBand
    {
        private DrawingPanel m_Panel;           // 描画するパネル
        private Color m_Color;                  // 反転の基準色
        private FrameStyle m_Style;             // 枠の線種
        private Rectangle m_Rectangle;          // 表示中の枠（スクリーン座標）
        private bool m_Drawn = false;           // 表示中か

        public RectangularRubberBand(DrawingPanel panel, Color color, FrameStyle style)
        {
            m_Panel = panel;
            m_Color = color;
            m_Style = style;
        }

        /// <summary>
        /// 前の枠を消してから、パネル座標の矩形を表示する
        /// </summary>
        public void Draw(Rectangle rect)
        {
            Erase();
            m_Rectangle = m_Panel.RectangleToScreen(rect);
            ControlPaint.DrawReversibleFrame(m_Rectangle, m_Color, m_Style);
            m_Drawn = true;
        }

        /// <summary>
        /// パネル座標の2点を対角とする矩形を表示する
        /// </summary>
        public void Draw(Point p1, Point p2)
        {
            // The corners are ordered so that p1 and p2 may be any opposite pair. Example: (10,20)
            // and (4,5) give FromLTRB(4,5,10,20), which is 6 wide and 15 high.
            Draw(Rectangle.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y)));
        }

        /// <summary>
        /// 表示中の枠を消す
        /// </summary>
        public void Erase()
        {
            if (!m_Drawn) return;
            ControlPaint.DrawReversibleFrame(m_Rectangle, m_Color, m_Style);
            m_Drawn = false;
        }
    }
}
