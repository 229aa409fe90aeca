/*
 * Shows a fixed legend drawing for wall openings on a DrawingPanel when the form loads. Draw fills
 * the panel with four dash-dot base lines, a 2730 by 3000 outline, one opening rectangle with
 * cross lines, and four dimension lines. The dimension texts are the letters A, ROW, H and ROH
 * rather than measured values. Errors inside Draw are rethrown as ApplicationException carrying
 * only the message, which the load handler shows in a warning box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYRALIO;

namespace Escape
{
    //*****************************************************
    //   開口凡例画面
    //*****************************************************
    public partial class frmWallOpenLegend : Form
    {
        //  コンストラクタ
        public frmWallOpenLegend()
        {
            InitializeComponent();
        }
        //  FormLoad
        private void frmWallOpenLegend_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = Application.ProductName + ":開口凡例";
                // The title is set before drawing, so it is in place even if Draw throws.
                Draw();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        //  [閉じる]click
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        // 描画
        private void Draw()
        {
            try
            {
                // Clears the panel before adding objects, so only the items below are shown.
                dp.ClearAll(false);
                //  X軸
                PointF pt1 = new PointF(0f, -1000f);
                // These two are vertical lines at x = 0 and x = 2730, from y = -1000 to 4000,
                // overhanging the 0 to 3000 outline by 1000 at each end.
                PointF pt2 = new PointF(0f, 4000f);
                LineObject lo = new LineObject(pt1, pt2);
                lo.Color = Color.SkyBlue;
                lo.Style = DashStyle.DashDot;
                lo.Width = 1f;
                dp.BaseLines.Add(lo);
                //  X軸
                pt1 = new PointF(2730f, -1000f);
                pt2 = new PointF(2730f, 4000f);
                lo = new LineObject(pt1, pt2);
                lo.Color = Color.SkyBlue;
                lo.Style = DashStyle.DashDot;
                lo.Width = 1f;
                dp.BaseLines.Add(lo);
                //  Y軸
                pt1 = new PointF(-1000f, 0f);
                // Horizontal lines at y = 0 and y = 3000 run from x = -1000 to 5000, reaching
                // further right than the 2730 outline.
                pt2 = new PointF(5000f, 0f);
                LineObject lo2 = new LineObject(pt1, pt2);
                lo2.Color = Color.SkyBlue;
                lo2.Style = DashStyle.DashDot;
                lo2.Width = 1f;
                dp.BaseLines.Add(lo2);
                //  Y軸
                pt1 = new PointF(-1000f, 3000f);
                pt2 = new PointF(5000f, 3000f);
                lo2 = new LineObject(pt1, pt2);
                lo2.Color = Color.SkyBlue;
                lo2.Style = DashStyle.DashDot;
                lo2.Width = 1f;
                dp.BaseLines.Add(lo2);
                //  外周線
                PointF[] pts = new PointF[4];
                // The outline corners stay in pts because the dimension lines below take their
                // ends from pts[0] and pts[1].
                pts[0] = new PointF(0f, 0f);
                pts[1] = new PointF(2730f, 0f);
                pts[2] = new PointF(2730f, 3000f);
                pts[3] = new PointF(0f, 3000f);
                PolygonObject po = new PolygonObject(pts);
                po.Color = Color.Blue;
                po.Style = DashStyle.Solid;
                po.Width = 2f;
                dp.Polygons.Add(po);
                //  開口
                PointF[] openPts = new PointF[4];
                // The opening spans x 800 to 1800 and y 1000 to 2000, a 1000 by 1000 square inside
                // the outline.
                openPts[0] = new PointF(800f, 1000f);
                openPts[1] = new PointF(1800f, 1000f);
                openPts[2] = new PointF(1800f, 2000f);
                openPts[3] = new PointF(800f, 2000f);
                po = new PolygonObject(openPts);
                po.Color = Color.Navy;
                po.Style = DashStyle.Solid;
                po.Width = 1f;
                po.ShowCrossLine = true;
                po.CrossColor = Color.Navy;
                po.CrossStyle = DashStyle.Solid;
                dp.Polygons.Add(po);
                //  寸法線
                dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
                DimLayoutEnum layout = DimLayoutEnum.UD;
                DimTextLocationEnum loc = DimTextLocationEnum.InOutside;
                float textSize = 250f;
                float arrowSize = 400f;
                // First dimension runs from the outline edge (0, 1000) to the opening corner (800,
                // 1000), a horizontal span of 800 labelled A.
                pt1 = new PointF(pts[0].X, openPts[0].Y);
                pt2 = new PointF(openPts[0].X, openPts[0].Y);
                string text = "A";
                DimensionObject dimObj = new DimensionObject(pt1, pt2, text, layout, loc, textSize, arrowSize, "");
                dp.Dimensions.Add(dimObj);
                // Second runs along the opening's edge from (800, 1000) to (1800, 1000), a span of
                // 1000 labelled ROW.
                pt1 = openPts[0];
                pt2 = openPts[1];
                text = "ROW";
                dimObj = new DimensionObject(pt1, pt2, text, layout, loc, textSize, arrowSize, "");
                dp.Dimensions.Add(dimObj);
                // The layout switches to LR for the two vertical dimensions that follow; loc,
                // textSize and arrowSize stay shared by all four.
                layout = DimLayoutEnum.LR;
                // Third runs at x = 1800 from the outline at y = 0 to the opening at y = 1000, a
                // span of 1000 labelled H.
                pt1 = new PointF(openPts[1].X, pts[1].Y);
                pt2 = new PointF(openPts[1].X, openPts[1].Y);
                text = "H";
                dimObj = new DimensionObject(pt1, pt2, text, layout, loc, textSize, arrowSize, "");
                dp.Dimensions.Add(dimObj);
                // Fourth is the opening's height at x = 1800 from y = 1000 to 2000, a span of 1000
                // labelled ROH.
                pt1 = new PointF(openPts[1].X, openPts[1].Y);
                pt2 = new PointF(openPts[1].X, openPts[2].Y);
                text = "ROH";
                dimObj = new DimensionObject(pt1, pt2, text, layout, loc, textSize, arrowSize, "");
                dp.Dimensions.Add(dimObj);
            }
            catch (System.Exception excep)
            {
                // Only the message is kept, so the load handler's warning box shows the same text
                // as the original exception.
                throw new System.ApplicationException(excep.Message);
            }
        }
    }
}
