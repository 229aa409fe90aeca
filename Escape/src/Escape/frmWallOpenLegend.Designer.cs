using SYRALIO;
namespace Escape
{
    partial class frmWallOpenLegend
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容は
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWallOpenLegend));
            this.dp = new SYRALIO.DrawingPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dp)).BeginInit();
            this.SuspendLayout();
            // 
            // dp
            // 
            this.dp.AddGridLine = true;
            this.dp.AllowMove = false;
            this.dp.AllowObjectMove = false;
            this.dp.AllowResize = false;
            this.dp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dp.AreaZoom = false;
            this.dp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dp.BottomMargin = 30;
            this.dp.CheckApplicationName = false;
            this.dp.DashDotDotPattern = null;
            this.dp.DashDotPattern = null;
            this.dp.DashPattern = null;
            this.dp.DotPattern = null;
            this.dp.DrawingMode = SYRALIO.DrawingModeEnum.Normal;
            this.dp.DrawingRatio = 0F;
            this.dp.DrawingScale = 0F;
            this.dp.GridLineColor = System.Drawing.Color.White;
            this.dp.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.dp.GridLineVisible = true;
            this.dp.GridLineWidth = 1F;
            this.dp.GridShadowColor = System.Drawing.Color.DarkGray;
            this.dp.HighSpeedSnap = true;
            this.dp.ImageData = null;
            this.dp.ImageDensity = 1F;
            this.dp.ImageOrigin = ((System.Drawing.PointF)(resources.GetObject("dp.ImageOrigin")));
            this.dp.ImageSize = new System.Drawing.Size(0, 0);
            this.dp.ImageVisible = true;
            this.dp.IsImageLast = false;
            this.dp.IsMoving = false;
            this.dp.IsResizing = false;
            this.dp.IsSnapFree = false;
            this.dp.LastDrawArcLayers = null;
            this.dp.LastDrawBaseLineLayers = null;
            this.dp.LastDrawCircleLayers = null;
            this.dp.LastDrawDimensionLayers = null;
            this.dp.LastDrawLineLayers = null;
            this.dp.LastDrawPointLayers = null;
            this.dp.LastDrawPolygonLayers = null;
            this.dp.LastDrawPolylineLayers = null;
            this.dp.LastDrawRectangleLayers = null;
            this.dp.LastDrawStringLayers = null;
            this.dp.LastDrawTableLayers = null;
            this.dp.LeftMargin = 30;
            this.dp.LicenseKey = "";
            this.dp.Location = new System.Drawing.Point(0, 0);
            this.dp.MarkerColor = System.Drawing.Color.Black;
            this.dp.MarkerFill = true;
            this.dp.MarkerRect = new System.Drawing.Rectangle[] {
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0),
        new System.Drawing.Rectangle(0, 0, 0, 0)};
            this.dp.MarkerShape = SYRALIO.PointShapeEnum.Square;
            this.dp.MarkerSize = new System.Drawing.Size(10, 10);
            this.dp.MarkerStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.dp.MarkerWidth = 1F;
            this.dp.MaxUndo = 100;
            this.dp.MaxVertex = 100;
            this.dp.MinusXGrid = 0;
            this.dp.MinusYGrid = 0;
            this.dp.Mode = SYRALIO.ModeEnum.DrawingOnly;
            this.dp.Name = "dp";
            this.dp.Object = "";
            this.dp.OfflineCode = "";
            this.dp.OffsetX = 0F;
            this.dp.OffsetY = 0F;
            this.dp.Ratio = 0.06F;
            this.dp.RedoFileName = "";
            this.dp.Redraw = true;
            this.dp.RightAngleOnly = false;
            this.dp.RightMargin = 0;
            this.dp.SelectMode = SYRALIO.SelectModeEnum.Rectangle;
            this.dp.SerialCode = "";
            this.dp.ShowCenterMarker = false;
            this.dp.ShowConerMarker = false;
            this.dp.ShowMidMarker = false;
            this.dp.Size = new System.Drawing.Size(285, 240);
            this.dp.SnapCrossPoint = false;
            this.dp.SnapDimensionEnd = false;
            this.dp.SnapGuideRectangleVertex = false;
            this.dp.SnapLineEnd = false;
            this.dp.SnapMode = SYRALIO.SnapModeEnum.Permanent;
            this.dp.SnapPointObject = false;
            this.dp.SnapPolygonSideCrossPoint = false;
            this.dp.SnapPolygonVertex = false;
            this.dp.SnapRectangleVertex = false;
            this.dp.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
            this.dp.StretchRect = null;
            this.dp.TabIndex = 0;
            this.dp.TableTemp = null;
            this.dp.TabStop = false;
            this.dp.TextRatio = 0.75F;
            this.dp.TopMargin = 0;
            this.dp.TrimR = 500F;
            this.dp.UndoFileName = "";
            this.dp.UseRightClick = false;
            this.dp.X = 0F;
            this.dp.XGrid = 30;
            this.dp.XMax = 3000F;
            this.dp.XPitch = 100F;
            this.dp.Y = 0F;
            this.dp.YGrid = 35;
            this.dp.YMax = 3500F;
            this.dp.YPitch = 100F;
            this.dp.ZoomingRatio = 1F;
            // 
            // frmWallOpenLegend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 241);
            this.Controls.Add(this.dp);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWallOpenLegend";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmWallOpenLegend_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dp)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DrawingPanel dp;
    }
}
