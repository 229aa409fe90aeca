namespace Escape
{
	partial class frmWall
	{
		private System.Windows.Forms.StatusStrip sts;
		private System.Windows.Forms.ToolStripStatusLabel sl;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.Label lblPrompt;
		private SYRALIO.DrawingPanel dp;
		private System.Windows.Forms.LinkLabel lnkLegend;
		private System.Windows.Forms.ComboBox cboType;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblWallUi;
		private System.Windows.Forms.TextBox txtWallUi;
		private System.Windows.Forms.Button btnType;
		private System.Windows.Forms.Label lblExceptArea;
		private System.Windows.Forms.TextBox txtExceptArea;
		private System.Windows.Forms.Label lblTotalArea;
		private System.Windows.Forms.TextBox txtTotalArea;
		private System.Windows.Forms.Label lblTopLevel;
		private System.Windows.Forms.TextBox txtTopLevel;
		private System.Windows.Forms.Label lblBottomLevel;
		private System.Windows.Forms.TextBox txtBottomLevel;
		private System.Windows.Forms.Label lblCeilingHeight;
		private System.Windows.Forms.TextBox txtCeilingHeight;
		private System.Windows.Forms.Label lbldirection;
		private System.Windows.Forms.Label lblWallEtaH;
		private System.Windows.Forms.TextBox txtWallEtaH;
		private System.Windows.Forms.Label lblWallEtaC;
		private System.Windows.Forms.TextBox txtWallEtaC;
		private System.Windows.Forms.GroupBox grpFixture;
		private System.Windows.Forms.ComboBox cboFixtureName;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Button btnMove;
		private System.Windows.Forms.Label lblFixtureName;
		private System.Windows.Forms.Label lblA;
		private System.Windows.Forms.TextBox txtRoh;
		private System.Windows.Forms.TextBox txtH;
		private System.Windows.Forms.TextBox txtRow;
		private System.Windows.Forms.Label lblRoh;
		private System.Windows.Forms.Label lblH;
		private System.Windows.Forms.Label lblRow;
		private System.Windows.Forms.TextBox txtA;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.TextBox txtFixtureEta;
		private System.Windows.Forms.Label lblFixtureEta;
		private System.Windows.Forms.TextBox txtFixtureUi;
		private System.Windows.Forms.Label lblFixtureUi;
		private System.Windows.Forms.TextBox txtFixtureEtaC;
		private System.Windows.Forms.Label lblFixtureEtaC;
		private System.Windows.Forms.TextBox txtFixtureEtaH;
		private System.Windows.Forms.Label lblFixtureEtaH;
		private System.Windows.Forms.TextBox txtFixtureEtaHCoef;
		private System.Windows.Forms.Label lblFixtureEtaHCoef;
		private System.Windows.Forms.TextBox txtFixtureEtaCCoef;
		private System.Windows.Forms.Label lblFixtureEtaCCoef;
		private System.Windows.Forms.Button btnEave;
		private System.Windows.Forms.ComboBox cboDirection;
		private System.Windows.Forms.Label lblDirectionCoefH;
		private System.Windows.Forms.TextBox txtDirectionCoefH;
		private System.Windows.Forms.Label lblDirectionCoefC;
		private System.Windows.Forms.TextBox txtDirectionCoefC;

		/// <summary>
		///		必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///		使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		///		デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWall));
			this.sts = new System.Windows.Forms.StatusStrip();
			this.sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblPrompt = new System.Windows.Forms.Label();
			this.lnkLegend = new System.Windows.Forms.LinkLabel();
			this.lblType = new System.Windows.Forms.Label();
			this.cboType = new System.Windows.Forms.ComboBox();
			this.lblWallUi = new System.Windows.Forms.Label();
			this.txtWallUi = new System.Windows.Forms.TextBox();
			this.btnType = new System.Windows.Forms.Button();
			this.lblTotalArea = new System.Windows.Forms.Label();
			this.txtTotalArea = new System.Windows.Forms.TextBox();
			this.lblExceptArea = new System.Windows.Forms.Label();
			this.txtExceptArea = new System.Windows.Forms.TextBox();
			this.dp = new SYRALIO.DrawingPanel();
			this.lblBottomLevel = new System.Windows.Forms.Label();
			this.txtBottomLevel = new System.Windows.Forms.TextBox();
			this.lblTopLevel = new System.Windows.Forms.Label();
			this.txtTopLevel = new System.Windows.Forms.TextBox();
			this.lblCeilingHeight = new System.Windows.Forms.Label();
			this.txtCeilingHeight = new System.Windows.Forms.TextBox();
			this.lbldirection = new System.Windows.Forms.Label();
			this.lblWallEtaH = new System.Windows.Forms.Label();
			this.txtWallEtaH = new System.Windows.Forms.TextBox();
			this.lblWallEtaC = new System.Windows.Forms.Label();
			this.txtWallEtaC = new System.Windows.Forms.TextBox();
			this.grpFixture = new System.Windows.Forms.GroupBox();
			this.btnEave = new System.Windows.Forms.Button();
			this.txtFixtureEtaHCoef = new System.Windows.Forms.TextBox();
			this.lblFixtureEtaHCoef = new System.Windows.Forms.Label();
			this.txtFixtureEtaCCoef = new System.Windows.Forms.TextBox();
			this.lblFixtureEtaCCoef = new System.Windows.Forms.Label();
			this.txtFixtureEtaH = new System.Windows.Forms.TextBox();
			this.lblFixtureEtaH = new System.Windows.Forms.Label();
			this.txtFixtureEtaC = new System.Windows.Forms.TextBox();
			this.lblFixtureEtaC = new System.Windows.Forms.Label();
			this.txtFixtureEta = new System.Windows.Forms.TextBox();
			this.lblFixtureEta = new System.Windows.Forms.Label();
			this.txtFixtureUi = new System.Windows.Forms.TextBox();
			this.lblFixtureUi = new System.Windows.Forms.Label();
			this.cboFixtureName = new System.Windows.Forms.ComboBox();
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnMove = new System.Windows.Forms.Button();
			this.lblFixtureName = new System.Windows.Forms.Label();
			this.lblA = new System.Windows.Forms.Label();
			this.txtRoh = new System.Windows.Forms.TextBox();
			this.txtH = new System.Windows.Forms.TextBox();
			this.txtRow = new System.Windows.Forms.TextBox();
			this.lblRoh = new System.Windows.Forms.Label();
			this.lblH = new System.Windows.Forms.Label();
			this.lblRow = new System.Windows.Forms.Label();
			this.txtA = new System.Windows.Forms.TextBox();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.cboDirection = new System.Windows.Forms.ComboBox();
			this.lblDirectionCoefH = new System.Windows.Forms.Label();
			this.txtDirectionCoefH = new System.Windows.Forms.TextBox();
			this.lblDirectionCoefC = new System.Windows.Forms.Label();
			this.txtDirectionCoefC = new System.Windows.Forms.TextBox();
			this.sts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dp)).BeginInit();
			this.grpFixture.SuspendLayout();
			this.SuspendLayout();
			// 
			// sts
			// 
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sl});
			this.sts.Location = new System.Drawing.Point(0, 439);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(584, 22);
			this.sts.SizingGrip = false;
			this.sts.TabIndex = 29;
			this.sts.Text = "statusStrip1";
			// 
			// sl
			// 
			this.sl.Name = "sl";
			this.sl.Size = new System.Drawing.Size(0, 17);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCancel.Location = new System.Drawing.Point(515, 410);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 25);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			// 
			// btnUpdate
			// 
			this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUpdate.Location = new System.Drawing.Point(450, 410);
			this.btnUpdate.Margin = new System.Windows.Forms.Padding(2);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(60, 25);
			this.btnUpdate.TabIndex = 14;
			this.btnUpdate.Text = "更新";
			// 
			// err
			// 
			this.err.ContainerControl = this;
			// 
			// lblPrompt
			// 
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Location = new System.Drawing.Point(10, 10);
			this.lblPrompt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(299, 12);
			this.lblPrompt.TabIndex = 16;
			this.lblPrompt.Text = "壁ﾃﾞｰﾀを編集して下さい。※長さ･ﾚﾍﾞﾙはmm、面積はm2";
			this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lnkLegend
			// 
			this.lnkLegend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkLegend.AutoSize = true;
			this.lnkLegend.Location = new System.Drawing.Point(75, 365);
			this.lnkLegend.Name = "lnkLegend";
			this.lnkLegend.Size = new System.Drawing.Size(53, 12);
			this.lnkLegend.TabIndex = 18;
			this.lnkLegend.TabStop = true;
			this.lnkLegend.Text = "開口凡例";
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point(5, 35);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(60, 20);
			this.lblType.TabIndex = 17;
			this.lblType.Text = "外皮名:";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboType
			// 
			this.cboType.FormattingEnabled = true;
			this.cboType.Location = new System.Drawing.Point(65, 35);
			this.cboType.Name = "cboType";
			this.cboType.Size = new System.Drawing.Size(180, 20);
			this.cboType.TabIndex = 0;
			// 
			// lblWallUi
			// 
			this.lblWallUi.Location = new System.Drawing.Point(265, 85);
			this.lblWallUi.Name = "lblWallUi";
			this.lblWallUi.Size = new System.Drawing.Size(60, 20);
			this.lblWallUi.TabIndex = 24;
			this.lblWallUi.Text = "熱貫流率:";
			this.lblWallUi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtWallUi
			// 
			this.txtWallUi.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtWallUi.Location = new System.Drawing.Point(325, 85);
			this.txtWallUi.Name = "txtWallUi";
			this.txtWallUi.Size = new System.Drawing.Size(50, 19);
			this.txtWallUi.TabIndex = 8;
			this.txtWallUi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnType
			// 
			this.btnType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnType.Location = new System.Drawing.Point(245, 35);
			this.btnType.Name = "btnType";
			this.btnType.Size = new System.Drawing.Size(20, 20);
			this.btnType.TabIndex = 1;
			this.btnType.Text = "…";
			// 
			// lblTotalArea
			// 
			this.lblTotalArea.Location = new System.Drawing.Point(5, 85);
			this.lblTotalArea.Name = "lblTotalArea";
			this.lblTotalArea.Size = new System.Drawing.Size(60, 20);
			this.lblTotalArea.TabIndex = 22;
			this.lblTotalArea.Text = "外壁面積:";
			this.lblTotalArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTotalArea
			// 
			this.txtTotalArea.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtTotalArea.Location = new System.Drawing.Point(65, 85);
			this.txtTotalArea.Name = "txtTotalArea";
			this.txtTotalArea.Size = new System.Drawing.Size(50, 19);
			this.txtTotalArea.TabIndex = 6;
			this.txtTotalArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblExceptArea
			// 
			this.lblExceptArea.Location = new System.Drawing.Point(135, 85);
			this.lblExceptArea.Name = "lblExceptArea";
			this.lblExceptArea.Size = new System.Drawing.Size(60, 20);
			this.lblExceptArea.TabIndex = 23;
			this.lblExceptArea.Text = "除外面積:";
			this.lblExceptArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtExceptArea
			// 
			this.txtExceptArea.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtExceptArea.Location = new System.Drawing.Point(195, 85);
			this.txtExceptArea.Name = "txtExceptArea";
			this.txtExceptArea.Size = new System.Drawing.Size(50, 19);
			this.txtExceptArea.TabIndex = 7;
			this.txtExceptArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// dp
			// 
			this.dp.AddGridLine = true;
			this.dp.AllowMove = false;
			this.dp.AllowObjectMove = false;
			this.dp.AllowResize = false;
			this.dp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dp.AreaZoom = false;
			this.dp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dp.BottomMargin = 50;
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
			this.dp.LeftMargin = 80;
			this.dp.LicenseKey = "";
			this.dp.Location = new System.Drawing.Point(5, 160);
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
			this.dp.MarkerShape = SYRALIO.PointShapeEnum.Rectangle;
			this.dp.MarkerSize = new System.Drawing.Size(10, 10);
			this.dp.MarkerStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.dp.MarkerWidth = 1F;
			this.dp.MaxUndo = 100;
			this.dp.MaxVertex = 100;
			this.dp.MinusXGrid = 0;
			this.dp.MinusYGrid = 0;
			this.dp.Mode = SYRALIO.ModeEnum.Scroll;
			this.dp.Name = "dp";
			this.dp.Object = "";
			this.dp.OfflineCode = "";
			this.dp.OffsetX = 0F;
			this.dp.OffsetY = 0F;
			this.dp.Ratio = 0.05625F;
			this.dp.RedoFileName = "";
			this.dp.Redraw = true;
			this.dp.RightAngleOnly = false;
			this.dp.RightMargin = 0;
			this.dp.SelectMode = SYRALIO.SelectModeEnum.Single;
			this.dp.SerialCode = "";
			this.dp.ShowCenterMarker = false;
			this.dp.ShowConerMarker = false;
			this.dp.ShowMidMarker = false;
			this.dp.Size = new System.Drawing.Size(375, 275);
			this.dp.SnapCrossPoint = false;
			this.dp.SnapDimensionEnd = false;
			this.dp.SnapGuideRectangleVertex = false;
			this.dp.SnapLineEnd = false;
			this.dp.SnapMode = SYRALIO.SnapModeEnum.None;
			this.dp.SnapPointObject = false;
			this.dp.SnapPolygonSideCrossPoint = false;
			this.dp.SnapPolygonVertex = false;
			this.dp.SnapRectangleVertex = false;
			this.dp.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
			this.dp.StretchRect = null;
			this.dp.TabIndex = 14;
			this.dp.TableTemp = null;
			this.dp.TabStop = false;
			this.dp.TextRatio = 0.75F;
			this.dp.TopMargin = 0;
			this.dp.TrimR = 500F;
			this.dp.UndoFileName = "";
			this.dp.UseRightClick = false;
			this.dp.X = 0F;
			this.dp.XGrid = 40;
			this.dp.XMax = 4000F;
			this.dp.XPitch = 100F;
			this.dp.Y = 0F;
			this.dp.YGrid = 40;
			this.dp.YMax = 4000F;
			this.dp.YPitch = 100F;
			this.dp.ZoomingRatio = 1F;
			// 
			// lblBottomLevel
			// 
			this.lblBottomLevel.Location = new System.Drawing.Point(5, 60);
			this.lblBottomLevel.Name = "lblBottomLevel";
			this.lblBottomLevel.Size = new System.Drawing.Size(60, 20);
			this.lblBottomLevel.TabIndex = 19;
			this.lblBottomLevel.Text = "下端ﾚﾍﾞﾙ:";
			this.lblBottomLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBottomLevel
			// 
			this.txtBottomLevel.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtBottomLevel.Location = new System.Drawing.Point(65, 60);
			this.txtBottomLevel.Name = "txtBottomLevel";
			this.txtBottomLevel.Size = new System.Drawing.Size(50, 19);
			this.txtBottomLevel.TabIndex = 3;
			this.txtBottomLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblTopLevel
			// 
			this.lblTopLevel.Location = new System.Drawing.Point(135, 60);
			this.lblTopLevel.Name = "lblTopLevel";
			this.lblTopLevel.Size = new System.Drawing.Size(60, 20);
			this.lblTopLevel.TabIndex = 20;
			this.lblTopLevel.Text = "上端ﾚﾍﾞﾙ:";
			this.lblTopLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTopLevel
			// 
			this.txtTopLevel.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtTopLevel.Location = new System.Drawing.Point(195, 60);
			this.txtTopLevel.Name = "txtTopLevel";
			this.txtTopLevel.Size = new System.Drawing.Size(50, 19);
			this.txtTopLevel.TabIndex = 4;
			this.txtTopLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblCeilingHeight
			// 
			this.lblCeilingHeight.Location = new System.Drawing.Point(265, 60);
			this.lblCeilingHeight.Name = "lblCeilingHeight";
			this.lblCeilingHeight.Size = new System.Drawing.Size(60, 20);
			this.lblCeilingHeight.TabIndex = 21;
			this.lblCeilingHeight.Text = "天井高:";
			this.lblCeilingHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCeilingHeight
			// 
			this.txtCeilingHeight.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtCeilingHeight.Location = new System.Drawing.Point(325, 60);
			this.txtCeilingHeight.Name = "txtCeilingHeight";
			this.txtCeilingHeight.Size = new System.Drawing.Size(50, 19);
			this.txtCeilingHeight.TabIndex = 5;
			this.txtCeilingHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lbldirection
			// 
			this.lbldirection.Location = new System.Drawing.Point(285, 35);
			this.lbldirection.Name = "lbldirection";
			this.lbldirection.Size = new System.Drawing.Size(40, 20);
			this.lbldirection.TabIndex = 18;
			this.lbldirection.Text = "方位:";
			this.lbldirection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblWallEtaH
			// 
			this.lblWallEtaH.Location = new System.Drawing.Point(215, 135);
			this.lblWallEtaH.Name = "lblWallEtaH";
			this.lblWallEtaH.Size = new System.Drawing.Size(110, 20);
			this.lblWallEtaH.TabIndex = 28;
			this.lblWallEtaH.Text = "日射熱取得量(暖):";
			this.lblWallEtaH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtWallEtaH
			// 
			this.txtWallEtaH.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtWallEtaH.Location = new System.Drawing.Point(325, 135);
			this.txtWallEtaH.Name = "txtWallEtaH";
			this.txtWallEtaH.ReadOnly = true;
			this.txtWallEtaH.Size = new System.Drawing.Size(50, 19);
			this.txtWallEtaH.TabIndex = 12;
			this.txtWallEtaH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblWallEtaC
			// 
			this.lblWallEtaC.Location = new System.Drawing.Point(5, 135);
			this.lblWallEtaC.Name = "lblWallEtaC";
			this.lblWallEtaC.Size = new System.Drawing.Size(110, 20);
			this.lblWallEtaC.TabIndex = 27;
			this.lblWallEtaC.Text = "日射熱取得量(冷):";
			this.lblWallEtaC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtWallEtaC
			// 
			this.txtWallEtaC.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtWallEtaC.Location = new System.Drawing.Point(115, 135);
			this.txtWallEtaC.Name = "txtWallEtaC";
			this.txtWallEtaC.ReadOnly = true;
			this.txtWallEtaC.Size = new System.Drawing.Size(50, 19);
			this.txtWallEtaC.TabIndex = 11;
			this.txtWallEtaC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// grpFixture
			// 
			this.grpFixture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpFixture.Controls.Add(this.btnEave);
			this.grpFixture.Controls.Add(this.txtFixtureEtaHCoef);
			this.grpFixture.Controls.Add(this.lblFixtureEtaHCoef);
			this.grpFixture.Controls.Add(this.txtFixtureEtaCCoef);
			this.grpFixture.Controls.Add(this.lblFixtureEtaCCoef);
			this.grpFixture.Controls.Add(this.txtFixtureEtaH);
			this.grpFixture.Controls.Add(this.lblFixtureEtaH);
			this.grpFixture.Controls.Add(this.txtFixtureEtaC);
			this.grpFixture.Controls.Add(this.lblFixtureEtaC);
			this.grpFixture.Controls.Add(this.txtFixtureEta);
			this.grpFixture.Controls.Add(this.lblFixtureEta);
			this.grpFixture.Controls.Add(this.txtFixtureUi);
			this.grpFixture.Controls.Add(this.lblFixtureUi);
			this.grpFixture.Controls.Add(this.cboFixtureName);
			this.grpFixture.Controls.Add(this.btnCopy);
			this.grpFixture.Controls.Add(this.btnMove);
			this.grpFixture.Controls.Add(this.lblFixtureName);
			this.grpFixture.Controls.Add(this.lblA);
			this.grpFixture.Controls.Add(this.txtRoh);
			this.grpFixture.Controls.Add(this.txtH);
			this.grpFixture.Controls.Add(this.txtRow);
			this.grpFixture.Controls.Add(this.lnkLegend);
			this.grpFixture.Controls.Add(this.lblRoh);
			this.grpFixture.Controls.Add(this.lblH);
			this.grpFixture.Controls.Add(this.lblRow);
			this.grpFixture.Controls.Add(this.txtA);
			this.grpFixture.Controls.Add(this.btnDelete);
			this.grpFixture.Controls.Add(this.btnEdit);
			this.grpFixture.Controls.Add(this.btnAdd);
			this.grpFixture.Location = new System.Drawing.Point(385, 5);
			this.grpFixture.Name = "grpFixture";
			this.grpFixture.Size = new System.Drawing.Size(195, 390);
			this.grpFixture.TabIndex = 13;
			this.grpFixture.TabStop = false;
			this.grpFixture.Text = "開口";
			// 
			// btnEave
			// 
			this.btnEave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEave.Location = new System.Drawing.Point(165, 255);
			this.btnEave.Name = "btnEave";
			this.btnEave.Size = new System.Drawing.Size(20, 35);
			this.btnEave.TabIndex = 8;
			this.btnEave.Text = "庇";
			// 
			// txtFixtureEtaHCoef
			// 
			this.txtFixtureEtaHCoef.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtFixtureEtaHCoef.Location = new System.Drawing.Point(115, 275);
			this.txtFixtureEtaHCoef.Name = "txtFixtureEtaHCoef";
			this.txtFixtureEtaHCoef.Size = new System.Drawing.Size(50, 19);
			this.txtFixtureEtaHCoef.TabIndex = 9;
			// 
			// lblFixtureEtaHCoef
			// 
			this.lblFixtureEtaHCoef.Location = new System.Drawing.Point(5, 275);
			this.lblFixtureEtaHCoef.Name = "lblFixtureEtaHCoef";
			this.lblFixtureEtaHCoef.Size = new System.Drawing.Size(110, 20);
			this.lblFixtureEtaHCoef.TabIndex = 27;
			this.lblFixtureEtaHCoef.Text = "日射補正係数(暖):";
			this.lblFixtureEtaHCoef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFixtureEtaCCoef
			// 
			this.txtFixtureEtaCCoef.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtFixtureEtaCCoef.Location = new System.Drawing.Point(115, 250);
			this.txtFixtureEtaCCoef.Name = "txtFixtureEtaCCoef";
			this.txtFixtureEtaCCoef.Size = new System.Drawing.Size(50, 19);
			this.txtFixtureEtaCCoef.TabIndex = 7;
			// 
			// lblFixtureEtaCCoef
			// 
			this.lblFixtureEtaCCoef.Location = new System.Drawing.Point(5, 250);
			this.lblFixtureEtaCCoef.Name = "lblFixtureEtaCCoef";
			this.lblFixtureEtaCCoef.Size = new System.Drawing.Size(110, 20);
			this.lblFixtureEtaCCoef.TabIndex = 26;
			this.lblFixtureEtaCCoef.Text = "日射補正係数(冷):";
			this.lblFixtureEtaCCoef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFixtureEtaH
			// 
			this.txtFixtureEtaH.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtFixtureEtaH.Location = new System.Drawing.Point(115, 325);
			this.txtFixtureEtaH.Name = "txtFixtureEtaH";
			this.txtFixtureEtaH.ReadOnly = true;
			this.txtFixtureEtaH.Size = new System.Drawing.Size(50, 19);
			this.txtFixtureEtaH.TabIndex = 12;
			// 
			// lblFixtureEtaH
			// 
			this.lblFixtureEtaH.Location = new System.Drawing.Point(5, 325);
			this.lblFixtureEtaH.Name = "lblFixtureEtaH";
			this.lblFixtureEtaH.Size = new System.Drawing.Size(110, 20);
			this.lblFixtureEtaH.TabIndex = 29;
			this.lblFixtureEtaH.Text = "日射熱取得量(暖):";
			this.lblFixtureEtaH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFixtureEtaC
			// 
			this.txtFixtureEtaC.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtFixtureEtaC.Location = new System.Drawing.Point(115, 300);
			this.txtFixtureEtaC.Name = "txtFixtureEtaC";
			this.txtFixtureEtaC.ReadOnly = true;
			this.txtFixtureEtaC.Size = new System.Drawing.Size(50, 19);
			this.txtFixtureEtaC.TabIndex = 11;
			// 
			// lblFixtureEtaC
			// 
			this.lblFixtureEtaC.Location = new System.Drawing.Point(5, 300);
			this.lblFixtureEtaC.Name = "lblFixtureEtaC";
			this.lblFixtureEtaC.Size = new System.Drawing.Size(110, 20);
			this.lblFixtureEtaC.TabIndex = 28;
			this.lblFixtureEtaC.Text = "日射熱取得量(冷):";
			this.lblFixtureEtaC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFixtureEta
			// 
			this.txtFixtureEta.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtFixtureEta.Location = new System.Drawing.Point(115, 225);
			this.txtFixtureEta.Name = "txtFixtureEta";
			this.txtFixtureEta.ReadOnly = true;
			this.txtFixtureEta.Size = new System.Drawing.Size(50, 19);
			this.txtFixtureEta.TabIndex = 6;
			// 
			// lblFixtureEta
			// 
			this.lblFixtureEta.Location = new System.Drawing.Point(5, 225);
			this.lblFixtureEta.Name = "lblFixtureEta";
			this.lblFixtureEta.Size = new System.Drawing.Size(110, 20);
			this.lblFixtureEta.TabIndex = 25;
			this.lblFixtureEta.Text = "日射熱取得率:";
			this.lblFixtureEta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFixtureUi
			// 
			this.txtFixtureUi.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtFixtureUi.Location = new System.Drawing.Point(115, 200);
			this.txtFixtureUi.Name = "txtFixtureUi";
			this.txtFixtureUi.ReadOnly = true;
			this.txtFixtureUi.Size = new System.Drawing.Size(50, 19);
			this.txtFixtureUi.TabIndex = 5;
			// 
			// lblFixtureUi
			// 
			this.lblFixtureUi.Location = new System.Drawing.Point(5, 200);
			this.lblFixtureUi.Name = "lblFixtureUi";
			this.lblFixtureUi.Size = new System.Drawing.Size(110, 20);
			this.lblFixtureUi.TabIndex = 24;
			this.lblFixtureUi.Text = "熱貫流率:";
			this.lblFixtureUi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboFixtureName
			// 
			this.cboFixtureName.FormattingEnabled = true;
			this.cboFixtureName.Location = new System.Drawing.Point(115, 75);
			this.cboFixtureName.Name = "cboFixtureName";
			this.cboFixtureName.Size = new System.Drawing.Size(50, 20);
			this.cboFixtureName.TabIndex = 0;
			// 
			// btnCopy
			// 
			this.btnCopy.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCopy.Location = new System.Drawing.Point(100, 40);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(45, 25);
			this.btnCopy.TabIndex = 17;
			this.btnCopy.Text = "複写";
			// 
			// btnMove
			// 
			this.btnMove.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnMove.Location = new System.Drawing.Point(45, 40);
			this.btnMove.Name = "btnMove";
			this.btnMove.Size = new System.Drawing.Size(45, 25);
			this.btnMove.TabIndex = 16;
			this.btnMove.Text = "移動";
			// 
			// lblFixtureName
			// 
			this.lblFixtureName.Location = new System.Drawing.Point(5, 75);
			this.lblFixtureName.Name = "lblFixtureName";
			this.lblFixtureName.Size = new System.Drawing.Size(110, 20);
			this.lblFixtureName.TabIndex = 19;
			this.lblFixtureName.Text = "窓番:";
			this.lblFixtureName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblA
			// 
			this.lblA.Location = new System.Drawing.Point(5, 150);
			this.lblA.Name = "lblA";
			this.lblA.Size = new System.Drawing.Size(110, 20);
			this.lblA.TabIndex = 22;
			this.lblA.Text = "A寸法:";
			this.lblA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRoh
			// 
			this.txtRoh.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtRoh.Location = new System.Drawing.Point(115, 125);
			this.txtRoh.Name = "txtRoh";
			this.txtRoh.ReadOnly = true;
			this.txtRoh.Size = new System.Drawing.Size(50, 19);
			this.txtRoh.TabIndex = 2;
			// 
			// txtH
			// 
			this.txtH.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtH.Location = new System.Drawing.Point(115, 175);
			this.txtH.Name = "txtH";
			this.txtH.Size = new System.Drawing.Size(50, 19);
			this.txtH.TabIndex = 4;
			// 
			// txtRow
			// 
			this.txtRow.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtRow.Location = new System.Drawing.Point(115, 100);
			this.txtRow.Name = "txtRow";
			this.txtRow.ReadOnly = true;
			this.txtRow.Size = new System.Drawing.Size(50, 19);
			this.txtRow.TabIndex = 1;
			// 
			// lblRoh
			// 
			this.lblRoh.Location = new System.Drawing.Point(5, 125);
			this.lblRoh.Name = "lblRoh";
			this.lblRoh.Size = new System.Drawing.Size(110, 20);
			this.lblRoh.TabIndex = 21;
			this.lblRoh.Text = "ROH:";
			this.lblRoh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblH
			// 
			this.lblH.Location = new System.Drawing.Point(5, 175);
			this.lblH.Name = "lblH";
			this.lblH.Size = new System.Drawing.Size(110, 20);
			this.lblH.TabIndex = 23;
			this.lblH.Text = "H寸法:";
			this.lblH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRow
			// 
			this.lblRow.Location = new System.Drawing.Point(5, 100);
			this.lblRow.Name = "lblRow";
			this.lblRow.Size = new System.Drawing.Size(110, 20);
			this.lblRow.TabIndex = 20;
			this.lblRow.Text = "ROW:";
			this.lblRow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtA
			// 
			this.txtA.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtA.Location = new System.Drawing.Point(115, 150);
			this.txtA.Name = "txtA";
			this.txtA.Size = new System.Drawing.Size(50, 19);
			this.txtA.TabIndex = 3;
			// 
			// btnDelete
			// 
			this.btnDelete.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnDelete.Location = new System.Drawing.Point(125, 15);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnDelete.Size = new System.Drawing.Size(45, 25);
			this.btnDelete.TabIndex = 15;
			this.btnDelete.Text = "削除";
			// 
			// btnEdit
			// 
			this.btnEdit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnEdit.Location = new System.Drawing.Point(75, 15);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(45, 25);
			this.btnEdit.TabIndex = 14;
			this.btnEdit.Text = "編集";
			// 
			// btnAdd
			// 
			this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnAdd.Location = new System.Drawing.Point(25, 15);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(45, 25);
			this.btnAdd.TabIndex = 13;
			this.btnAdd.Text = "追加";
			// 
			// cboDirection
			// 
			this.cboDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDirection.FormattingEnabled = true;
			this.cboDirection.Location = new System.Drawing.Point(325, 35);
			this.cboDirection.Name = "cboDirection";
			this.cboDirection.Size = new System.Drawing.Size(50, 20);
			this.cboDirection.TabIndex = 2;
			// 
			// lblDirectionCoefH
			// 
			this.lblDirectionCoefH.Location = new System.Drawing.Point(215, 110);
			this.lblDirectionCoefH.Name = "lblDirectionCoefH";
			this.lblDirectionCoefH.Size = new System.Drawing.Size(110, 20);
			this.lblDirectionCoefH.TabIndex = 26;
			this.lblDirectionCoefH.Text = "暖房期方位係数:";
			this.lblDirectionCoefH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDirectionCoefH
			// 
			this.txtDirectionCoefH.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtDirectionCoefH.Location = new System.Drawing.Point(325, 110);
			this.txtDirectionCoefH.Name = "txtDirectionCoefH";
			this.txtDirectionCoefH.ReadOnly = true;
			this.txtDirectionCoefH.Size = new System.Drawing.Size(50, 19);
			this.txtDirectionCoefH.TabIndex = 10;
			this.txtDirectionCoefH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblDirectionCoefC
			// 
			this.lblDirectionCoefC.Location = new System.Drawing.Point(5, 110);
			this.lblDirectionCoefC.Name = "lblDirectionCoefC";
			this.lblDirectionCoefC.Size = new System.Drawing.Size(110, 20);
			this.lblDirectionCoefC.TabIndex = 25;
			this.lblDirectionCoefC.Text = "冷房期方位係数:";
			this.lblDirectionCoefC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtDirectionCoefC
			// 
			this.txtDirectionCoefC.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtDirectionCoefC.Location = new System.Drawing.Point(115, 110);
			this.txtDirectionCoefC.Name = "txtDirectionCoefC";
			this.txtDirectionCoefC.ReadOnly = true;
			this.txtDirectionCoefC.Size = new System.Drawing.Size(50, 19);
			this.txtDirectionCoefC.TabIndex = 9;
			this.txtDirectionCoefC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// frmWall
			// 
			this.AcceptButton = this.btnUpdate;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(584, 461);
			this.Controls.Add(this.lblDirectionCoefH);
			this.Controls.Add(this.txtDirectionCoefH);
			this.Controls.Add(this.lblDirectionCoefC);
			this.Controls.Add(this.txtDirectionCoefC);
			this.Controls.Add(this.cboDirection);
			this.Controls.Add(this.grpFixture);
			this.Controls.Add(this.lblWallEtaH);
			this.Controls.Add(this.txtWallEtaH);
			this.Controls.Add(this.lblWallEtaC);
			this.Controls.Add(this.txtWallEtaC);
			this.Controls.Add(this.lbldirection);
			this.Controls.Add(this.lblCeilingHeight);
			this.Controls.Add(this.txtCeilingHeight);
			this.Controls.Add(this.lblTopLevel);
			this.Controls.Add(this.txtTopLevel);
			this.Controls.Add(this.lblBottomLevel);
			this.Controls.Add(this.txtBottomLevel);
			this.Controls.Add(this.lblExceptArea);
			this.Controls.Add(this.txtExceptArea);
			this.Controls.Add(this.lblTotalArea);
			this.Controls.Add(this.txtTotalArea);
			this.Controls.Add(this.btnType);
			this.Controls.Add(this.lblWallUi);
			this.Controls.Add(this.txtWallUi);
			this.Controls.Add(this.cboType);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.dp);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.sts);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmWall";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWall_FormClosed);
			this.Load += new System.EventHandler(this.frmWall_Load);
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dp)).EndInit();
			this.grpFixture.ResumeLayout(false);
			this.grpFixture.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
