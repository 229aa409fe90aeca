namespace Escape
{

public partial class frmDesigner : System.Windows.Forms.Form
{

	//メモ : 以下のプロシージャは Windows フォーム デザイナで必要です。
	//Windows フォーム デザイナを使用して変更してください。  
	//コード エディタを使って変更しないでください。
	[System.Diagnostics.DebuggerStepThrough]
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDesigner));
		this.sts = new System.Windows.Forms.StatusStrip();
		this.slExplain = new System.Windows.Forms.ToolStripStatusLabel();
		this.slCoordinate = new System.Windows.Forms.ToolStripStatusLabel();
		this.slNote = new System.Windows.Forms.ToolStripStatusLabel();
		this.ts = new System.Windows.Forms.ToolStrip();
		this.tbtNew = new System.Windows.Forms.ToolStripButton();
		this.tbtOpen = new System.Windows.Forms.ToolStripButton();
		this.tbtSave = new System.Windows.Forms.ToolStripButton();
		this.tbtOverWrite = new System.Windows.Forms.ToolStripButton();
		this.tbtPrint = new System.Windows.Forms.ToolStripButton();
		this.tbtInfo = new System.Windows.Forms.ToolStripButton();
		this.tbtGenerateBaseLines = new System.Windows.Forms.ToolStripButton();
		this.tbtElevation = new System.Windows.Forms.ToolStripButton();
		this.tbtExcel = new System.Windows.Forms.ToolStripButton();
		this.tbtUndo = new System.Windows.Forms.ToolStripButton();
		this.tbtRedo = new System.Windows.Forms.ToolStripButton();
		this.tslRemain = new System.Windows.Forms.ToolStripLabel();
		this.mnu = new System.Windows.Forms.MenuStrip();
		this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuOverWrite = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuInfo = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuGenerateBaseLines = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuImage = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuInsertImage = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuAdjustImage = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuDeleteImage = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuSkinList = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuFixtureList = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSep0 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuLicenseKey = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuConfig = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMasterTable = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMtInsulationGrade = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMtSurfaceHeatResistor = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMtHeatConductivity = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMtAreaRatio = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMtDirectionCoef = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMtDirectionCoefC = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMtDirectionCoefH = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMtSkin = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMtFixture = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuImportFixture = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuRecentFile0 = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuRecentFile1 = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuRecentFile2 = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuQuit = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowAll = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuHideAll = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuShowBaseLine = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowSubLine = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowOutline = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowRoofSubLine = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowRoof = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowCeiling = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowFloor = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowEarth = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowFootingWall = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowWall = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowColumn = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowText = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowImageData = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowUpper = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuShowLower = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSelectArea = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuAreaMove = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuAreaCopy = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuAreaDelete = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuSelectMulti = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMultiMove = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMultiCopy = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMultiDelete = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuAllMove = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuStretch = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuOutput = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuElevation = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuExcel = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
		this.mnuOuterTable = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuMeasure = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuDistanceFromPtoP = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuDistanceFromLtoL = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuAngle = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuArea = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuZoom = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuAreaZoom = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuDisplayAll = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuManual = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuTutorialVideo = new System.Windows.Forms.ToolStripMenuItem();
		this.mnuVersion = new System.Windows.Forms.ToolStripMenuItem();
		this.ofd = new System.Windows.Forms.OpenFileDialog();
		this.sfd = new System.Windows.Forms.SaveFileDialog();
		this.fbd = new System.Windows.Forms.FolderBrowserDialog();
		this.pd = new System.Drawing.Printing.PrintDocument();
		this.ctmShape = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.ctmRectangle = new System.Windows.Forms.ToolStripMenuItem();
		this.ctmPolygon = new System.Windows.Forms.ToolStripMenuItem();
		this.ctmRoofSubLine = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.ctmEaveSubLine = new System.Windows.Forms.ToolStripMenuItem();
		this.ctmAngleSubLine = new System.Windows.Forms.ToolStripMenuItem();
		this.ctmRidgeSubLine = new System.Windows.Forms.ToolStripMenuItem();
		this.grpLayer = new System.Windows.Forms.GroupBox();
		this.rdoFootingWall = new System.Windows.Forms.RadioButton();
		this.chkFootingWall = new System.Windows.Forms.CheckBox();
		this.rdoEarth = new System.Windows.Forms.RadioButton();
		this.chkEarth = new System.Windows.Forms.CheckBox();
		this.rdoColumn = new System.Windows.Forms.RadioButton();
		this.chkColumn = new System.Windows.Forms.CheckBox();
		this.rdoFloor = new System.Windows.Forms.RadioButton();
		this.chkFloor = new System.Windows.Forms.CheckBox();
		this.rdoCeiling = new System.Windows.Forms.RadioButton();
		this.chkCeiling = new System.Windows.Forms.CheckBox();
		this.chkImageData = new System.Windows.Forms.CheckBox();
		this.rdoOutline = new System.Windows.Forms.RadioButton();
		this.chkOutline = new System.Windows.Forms.CheckBox();
		this.chkLower = new System.Windows.Forms.CheckBox();
		this.chkUpper = new System.Windows.Forms.CheckBox();
		this.lnkCheckOff = new System.Windows.Forms.LinkLabel();
		this.lnkCheckOn = new System.Windows.Forms.LinkLabel();
		this.rdoText = new System.Windows.Forms.RadioButton();
		this.chkText = new System.Windows.Forms.CheckBox();
		this.rdoWall = new System.Windows.Forms.RadioButton();
		this.chkWall = new System.Windows.Forms.CheckBox();
		this.rdoRoof = new System.Windows.Forms.RadioButton();
		this.chkRoof = new System.Windows.Forms.CheckBox();
		this.rdoRoofSubLine = new System.Windows.Forms.RadioButton();
		this.chkRoofSubLine = new System.Windows.Forms.CheckBox();
		this.rdoSubLine = new System.Windows.Forms.RadioButton();
		this.chkSubLine = new System.Windows.Forms.CheckBox();
		this.rdoBaseLine = new System.Windows.Forms.RadioButton();
		this.chkBaseLine = new System.Windows.Forms.CheckBox();
		this.grpCommand = new System.Windows.Forms.GroupBox();
		this.btnDelete = new System.Windows.Forms.Button();
		this.btnCopy = new System.Windows.Forms.Button();
		this.btnMove = new System.Windows.Forms.Button();
		this.btnEdit = new System.Windows.Forms.Button();
		this.btnAdd = new System.Windows.Forms.Button();
		this.tab = new System.Windows.Forms.TabControl();
		this.tab1 = new System.Windows.Forms.TabPage();
		this.tab2 = new System.Windows.Forms.TabPage();
		this.tab3 = new System.Windows.Forms.TabPage();
		this.tab4 = new System.Windows.Forms.TabPage();
		this.tm = new System.Windows.Forms.Timer(this.components);
		this.tip = new System.Windows.Forms.ToolTip(this.components);
		this.dp = new SYRALIO.DrawingPanel();
		this.sts.SuspendLayout();
		this.ts.SuspendLayout();
		this.mnu.SuspendLayout();
		this.ctmShape.SuspendLayout();
		this.ctmRoofSubLine.SuspendLayout();
		this.grpLayer.SuspendLayout();
		this.grpCommand.SuspendLayout();
		this.tab.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.dp)).BeginInit();
		this.SuspendLayout();
		// sts
		this.sts.BackColor = System.Drawing.SystemColors.Control;
		this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.slExplain, this.slCoordinate, this.slNote });
		this.sts.Location = new System.Drawing.Point(0, 738);
		this.sts.Name = "sts";
		this.sts.Size = new System.Drawing.Size(984, 23);
		this.sts.TabIndex = 17;
		// slExplain
		this.slExplain.AutoSize = false;
		this.slExplain.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
		this.slExplain.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.slExplain.ForeColor = System.Drawing.SystemColors.ControlText;
		this.slExplain.Name = "slExplain";
		this.slExplain.Size = new System.Drawing.Size(489, 18);
		this.slExplain.Spring = true;
		this.slExplain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// slCoordinate
		this.slCoordinate.AutoSize = false;
		this.slCoordinate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
		this.slCoordinate.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.slCoordinate.ForeColor = System.Drawing.SystemColors.ControlText;
		this.slCoordinate.Name = "slCoordinate";
		this.slCoordinate.Size = new System.Drawing.Size(200, 18);
		this.slCoordinate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// slNote
		this.slNote.AutoSize = false;
		this.slNote.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.slNote.ForeColor = System.Drawing.SystemColors.ControlText;
		this.slNote.Name = "slNote";
		this.slNote.Size = new System.Drawing.Size(280, 18);
		this.slNote.Text = "ﾏｳｽﾎｲｰﾙ：拡大・縮小／Home：全画面／矢印：移動";
		this.slNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// ts
		this.ts.AutoSize = false;
		this.ts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tbtNew, this.tbtOpen, this.tbtSave, this.tbtOverWrite, this.tbtPrint, this.tbtInfo, this.tbtGenerateBaseLines, this.tbtElevation, this.tbtExcel, this.tbtUndo, this.tbtRedo, this.tslRemain });
		this.ts.Location = new System.Drawing.Point(0, 24);
		this.ts.Name = "ts";
		this.ts.Size = new System.Drawing.Size(984, 30);
		this.ts.TabIndex = 16;
		this.ts.Text = "toolStrip1";
		// tbtNew
		this.tbtNew.AutoSize = false;
		this.tbtNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbtNew.Image = global::Escape.Properties.Resources.New;
		this.tbtNew.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbtNew.Name = "tbtNew";
		this.tbtNew.Size = new System.Drawing.Size(35, 35);
		this.tbtNew.Text = "toolStripButton2";
		this.tbtNew.ToolTipText = "ｶﾚﾝﾄﾃﾞｰﾀをｸﾘｱして新規ﾌﾟﾗﾝを作成します。";
		// tbtOpen
		this.tbtOpen.AutoSize = false;
		this.tbtOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbtOpen.Image = global::Escape.Properties.Resources.Open;
		this.tbtOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbtOpen.Name = "tbtOpen";
		this.tbtOpen.Size = new System.Drawing.Size(35, 35);
		this.tbtOpen.Text = "toolStripButton1";
		this.tbtOpen.ToolTipText = "既存のﾌﾟﾗﾝを開きます。";
		// tbtSave
		this.tbtSave.AutoSize = false;
		this.tbtSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbtSave.Image = global::Escape.Properties.Resources.Save;
		this.tbtSave.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbtSave.Name = "tbtSave";
		this.tbtSave.Size = new System.Drawing.Size(35, 35);
		this.tbtSave.Text = "toolStripButton2";
		this.tbtSave.ToolTipText = "ﾌﾟﾗﾝに名前を付けて保存します。";
		// tbtOverWrite
		this.tbtOverWrite.AutoSize = false;
		this.tbtOverWrite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbtOverWrite.Image = global::Escape.Properties.Resources.Overwrite;
		this.tbtOverWrite.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbtOverWrite.Name = "tbtOverWrite";
		this.tbtOverWrite.Size = new System.Drawing.Size(35, 35);
		this.tbtOverWrite.Text = "toolStripButton2";
		this.tbtOverWrite.ToolTipText = "ﾌﾟﾗﾝを上書きします。";
		// tbtPrint
		this.tbtPrint.AutoSize = false;
		this.tbtPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbtPrint.Image = global::Escape.Properties.Resources.Print;
		this.tbtPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbtPrint.Name = "tbtPrint";
		this.tbtPrint.Size = new System.Drawing.Size(35, 35);
		this.tbtPrint.Text = "平面図の印刷ﾒﾆｭｰを表示します。";
		// tbtInfo
		this.tbtInfo.AutoSize = false;
		this.tbtInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbtInfo.Image = global::Escape.Properties.Resources.Info;
		this.tbtInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbtInfo.Name = "tbtInfo";
		this.tbtInfo.Size = new System.Drawing.Size(35, 35);
		this.tbtInfo.Text = "toolStripButton1";
		this.tbtInfo.ToolTipText = "物件情報を入力します。";
		// tbtGenerateBaseLines
		this.tbtGenerateBaseLines.AutoSize = false;
		this.tbtGenerateBaseLines.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbtGenerateBaseLines.Image = global::Escape.Properties.Resources.Axis;
		this.tbtGenerateBaseLines.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbtGenerateBaseLines.Name = "tbtGenerateBaseLines";
		this.tbtGenerateBaseLines.Size = new System.Drawing.Size(35, 35);
		this.tbtGenerateBaseLines.Text = "toolStripButton2";
		this.tbtGenerateBaseLines.ToolTipText = "等ﾋﾟｯﾁの通り芯を自動生成します。";
		// tbtElevation
		this.tbtElevation.AutoSize = false;
		this.tbtElevation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbtElevation.Image = global::Escape.Properties.Resources.Elevation;
		this.tbtElevation.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbtElevation.Name = "tbtElevation";
		this.tbtElevation.Size = new System.Drawing.Size(35, 35);
		this.tbtElevation.Text = "toolStripButton2";
		this.tbtElevation.ToolTipText = "各方向の立面を編集します。";
		// tbtExcel
		this.tbtExcel.AutoSize = false;
		this.tbtExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbtExcel.Image = global::Escape.Properties.Resources.Excel;
		this.tbtExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbtExcel.Name = "tbtExcel";
		this.tbtExcel.Size = new System.Drawing.Size(35, 35);
		this.tbtExcel.Text = "toolStripButton2";
		this.tbtExcel.ToolTipText = "ﾃﾞｰﾀを転記したExcelﾌｧｲﾙを生成します。";
		// tbtUndo
		this.tbtUndo.AutoSize = false;
		this.tbtUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbtUndo.Enabled = false;
		this.tbtUndo.Image = global::Escape.Properties.Resources.undo;
		this.tbtUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbtUndo.Name = "tbtUndo";
		this.tbtUndo.Size = new System.Drawing.Size(35, 35);
		this.tbtUndo.Text = "toolStripButton2";
		this.tbtUndo.ToolTipText = "操作を元に戻します(Undo)。";
		// tbtRedo
		this.tbtRedo.AutoSize = false;
		this.tbtRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.tbtRedo.Enabled = false;
		this.tbtRedo.Image = global::Escape.Properties.Resources.redo;
		this.tbtRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.tbtRedo.Name = "tbtRedo";
		this.tbtRedo.Size = new System.Drawing.Size(35, 35);
		this.tbtRedo.Text = "toolStripButton2";
		this.tbtRedo.ToolTipText = "元に戻した操作をやり直します(Redo)。";
		// tslRemain
		this.tslRemain.ForeColor = System.Drawing.Color.Red;
		this.tslRemain.Name = "tslRemain";
		this.tslRemain.Size = new System.Drawing.Size(27, 27);
		this.tslRemain.Text = "残り";
		this.tslRemain.Visible = false;
		// mnu
		this.mnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFile, this.mnuView, this.mnuEdit, this.mnuOutput, this.mnuTools, this.mnuHelp });
		this.mnu.Location = new System.Drawing.Point(0, 0);
		this.mnu.Name = "mnu";
		this.mnu.Size = new System.Drawing.Size(984, 24);
		this.mnu.TabIndex = 15;
		this.mnu.Text = "menuStrip1";
		// mnuFile
		this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuNew, this.mnuOpen, this.mnuSave, this.mnuOverWrite, this.mnuPrint, this.mnuInfo, this.mnuGenerateBaseLines, this.mnuImage, this.toolStripSeparator3, this.mnuSkinList, this.mnuFixtureList, this.mnuSep0, this.mnuLicenseKey, this.mnuConfig, this.mnuMasterTable, this.mnuSep1, this.mnuRecentFile0, this.mnuRecentFile1, this.mnuRecentFile2, this.mnuSep2, this.mnuQuit });
		this.mnuFile.Name = "mnuFile";
		this.mnuFile.Size = new System.Drawing.Size(67, 20);
		this.mnuFile.Text = "ファイル(&F)";
		// mnuNew
		this.mnuNew.Name = "mnuNew";
		this.mnuNew.Size = new System.Drawing.Size(179, 22);
		this.mnuNew.Text = "新規";
		// mnuOpen
		this.mnuOpen.Name = "mnuOpen";
		this.mnuOpen.Size = new System.Drawing.Size(179, 22);
		this.mnuOpen.Text = "開く";
		// mnuSave
		this.mnuSave.Name = "mnuSave";
		this.mnuSave.Size = new System.Drawing.Size(179, 22);
		this.mnuSave.Text = "名前を付けて保存";
		// mnuOverWrite
		this.mnuOverWrite.Name = "mnuOverWrite";
		this.mnuOverWrite.Size = new System.Drawing.Size(179, 22);
		this.mnuOverWrite.Text = "上書き";
		// mnuPrint
		this.mnuPrint.Name = "mnuPrint";
		this.mnuPrint.Size = new System.Drawing.Size(179, 22);
		this.mnuPrint.Text = "印刷";
		// mnuInfo
		this.mnuInfo.Name = "mnuInfo";
		this.mnuInfo.Size = new System.Drawing.Size(179, 22);
		this.mnuInfo.Text = "物件情報";
		// mnuGenerateBaseLines
		this.mnuGenerateBaseLines.Name = "mnuGenerateBaseLines";
		this.mnuGenerateBaseLines.Size = new System.Drawing.Size(179, 22);
		this.mnuGenerateBaseLines.Text = "通り芯生成";
		// mnuImage
		this.mnuImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuInsertImage, this.mnuAdjustImage, this.mnuDeleteImage });
		this.mnuImage.Name = "mnuImage";
		this.mnuImage.Size = new System.Drawing.Size(179, 22);
		this.mnuImage.Text = "イメージデータ";
		// mnuInsertImage
		this.mnuInsertImage.Name = "mnuInsertImage";
		this.mnuInsertImage.Size = new System.Drawing.Size(98, 22);
		this.mnuInsertImage.Text = "挿入";
		// mnuAdjustImage
		this.mnuAdjustImage.Name = "mnuAdjustImage";
		this.mnuAdjustImage.Size = new System.Drawing.Size(98, 22);
		this.mnuAdjustImage.Text = "調整";
		// mnuDeleteImage
		this.mnuDeleteImage.Name = "mnuDeleteImage";
		this.mnuDeleteImage.Size = new System.Drawing.Size(98, 22);
		this.mnuDeleteImage.Text = "削除";
		// toolStripSeparator3
		this.toolStripSeparator3.Name = "toolStripSeparator3";
		this.toolStripSeparator3.Size = new System.Drawing.Size(176, 6);
		// mnuSkinList
		this.mnuSkinList.Name = "mnuSkinList";
		this.mnuSkinList.Size = new System.Drawing.Size(179, 22);
		this.mnuSkinList.Text = "外皮リスト";
		// mnuFixtureList
		this.mnuFixtureList.Name = "mnuFixtureList";
		this.mnuFixtureList.Size = new System.Drawing.Size(179, 22);
		this.mnuFixtureList.Text = "建具リスト";
		// mnuSep0
		this.mnuSep0.Name = "mnuSep0";
		this.mnuSep0.Size = new System.Drawing.Size(176, 6);
		// mnuLicenseKey
		this.mnuLicenseKey.Name = "mnuLicenseKey";
		this.mnuLicenseKey.Size = new System.Drawing.Size(179, 22);
		this.mnuLicenseKey.Text = "ライセンスキー";
		// mnuConfig
		this.mnuConfig.Name = "mnuConfig";
		this.mnuConfig.Size = new System.Drawing.Size(179, 22);
		this.mnuConfig.Text = "初期設定";
		// mnuMasterTable
		this.mnuMasterTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuMtInsulationGrade, this.mnuMtSurfaceHeatResistor, this.mnuMtHeatConductivity, this.mnuMtAreaRatio, this.mnuMtDirectionCoef, this.mnuMtSkin, this.mnuMtFixture, this.toolStripSeparator2, this.mnuImportFixture });
		this.mnuMasterTable.Name = "mnuMasterTable";
		this.mnuMasterTable.Size = new System.Drawing.Size(179, 22);
		this.mnuMasterTable.Text = "マスターテーブル";
		// mnuMtInsulationGrade
		this.mnuMtInsulationGrade.Name = "mnuMtInsulationGrade";
		this.mnuMtInsulationGrade.Size = new System.Drawing.Size(158, 22);
		this.mnuMtInsulationGrade.Text = "省エネ基準値";
		// mnuMtSurfaceHeatResistor
		this.mnuMtSurfaceHeatResistor.Name = "mnuMtSurfaceHeatResistor";
		this.mnuMtSurfaceHeatResistor.Size = new System.Drawing.Size(158, 22);
		this.mnuMtSurfaceHeatResistor.Text = "表面熱伝達抵抗";
		// mnuMtHeatConductivity
		this.mnuMtHeatConductivity.Name = "mnuMtHeatConductivity";
		this.mnuMtHeatConductivity.Size = new System.Drawing.Size(158, 22);
		this.mnuMtHeatConductivity.Text = "建材の熱伝導率";
		// mnuMtAreaRatio
		this.mnuMtAreaRatio.Name = "mnuMtAreaRatio";
		this.mnuMtAreaRatio.Size = new System.Drawing.Size(158, 22);
		this.mnuMtAreaRatio.Text = "面積比率";
		// mnuMtDirectionCoef
		this.mnuMtDirectionCoef.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuMtDirectionCoefC, this.mnuMtDirectionCoefH });
		this.mnuMtDirectionCoef.Name = "mnuMtDirectionCoef";
		this.mnuMtDirectionCoef.Size = new System.Drawing.Size(158, 22);
		this.mnuMtDirectionCoef.Text = "方位係数";
		// mnuMtDirectionCoefC
		this.mnuMtDirectionCoefC.Name = "mnuMtDirectionCoefC";
		this.mnuMtDirectionCoefC.Size = new System.Drawing.Size(110, 22);
		this.mnuMtDirectionCoefC.Text = "冷房期";
		// mnuMtDirectionCoefH
		this.mnuMtDirectionCoefH.Name = "mnuMtDirectionCoefH";
		this.mnuMtDirectionCoefH.Size = new System.Drawing.Size(110, 22);
		this.mnuMtDirectionCoefH.Text = "暖房期";
		// mnuMtSkin
		this.mnuMtSkin.Name = "mnuMtSkin";
		this.mnuMtSkin.Size = new System.Drawing.Size(158, 22);
		this.mnuMtSkin.Text = "外皮";
		// mnuMtFixture
		this.mnuMtFixture.Name = "mnuMtFixture";
		this.mnuMtFixture.Size = new System.Drawing.Size(158, 22);
		this.mnuMtFixture.Text = "建具";
		// toolStripSeparator2
		this.toolStripSeparator2.Name = "toolStripSeparator2";
		this.toolStripSeparator2.Size = new System.Drawing.Size(155, 6);
		this.toolStripSeparator2.Visible = false;
		// mnuImportFixture
		this.mnuImportFixture.Name = "mnuImportFixture";
		this.mnuImportFixture.Size = new System.Drawing.Size(158, 22);
		this.mnuImportFixture.Text = "建具ﾃﾞｰﾀｲﾝﾎﾟｰﾄ";
		// mnuSep1
		this.mnuSep1.Name = "mnuSep1";
		this.mnuSep1.Size = new System.Drawing.Size(176, 6);
		this.mnuSep1.Visible = false;
		// mnuRecentFile0
		this.mnuRecentFile0.AutoToolTip = true;
		this.mnuRecentFile0.ForeColor = System.Drawing.SystemColors.ControlText;
		this.mnuRecentFile0.Name = "mnuRecentFile0";
		this.mnuRecentFile0.Size = new System.Drawing.Size(179, 22);
		this.mnuRecentFile0.Text = "最近使用したファイル0";
		this.mnuRecentFile0.ToolTipText = "最近使用したﾌｧｲﾙ(Recent File)";
		this.mnuRecentFile0.Visible = false;
		// mnuRecentFile1
		this.mnuRecentFile1.AutoToolTip = true;
		this.mnuRecentFile1.ForeColor = System.Drawing.SystemColors.ControlText;
		this.mnuRecentFile1.Name = "mnuRecentFile1";
		this.mnuRecentFile1.Size = new System.Drawing.Size(179, 22);
		this.mnuRecentFile1.Text = "最近使用したファイル1";
		this.mnuRecentFile1.ToolTipText = "最近使用したﾌｧｲﾙ(Recent File)";
		this.mnuRecentFile1.Visible = false;
		// mnuRecentFile2
		this.mnuRecentFile2.AutoToolTip = true;
		this.mnuRecentFile2.ForeColor = System.Drawing.SystemColors.ControlText;
		this.mnuRecentFile2.Name = "mnuRecentFile2";
		this.mnuRecentFile2.Size = new System.Drawing.Size(179, 22);
		this.mnuRecentFile2.Text = "最近使用したファイル2";
		this.mnuRecentFile2.ToolTipText = "最近使用したﾌｧｲﾙ(Recent File)";
		this.mnuRecentFile2.Visible = false;
		// mnuSep2
		this.mnuSep2.Name = "mnuSep2";
		this.mnuSep2.Size = new System.Drawing.Size(176, 6);
		// mnuQuit
		this.mnuQuit.AutoToolTip = true;
		this.mnuQuit.ForeColor = System.Drawing.SystemColors.ControlText;
		this.mnuQuit.Name = "mnuQuit";
		this.mnuQuit.Size = new System.Drawing.Size(179, 22);
		this.mnuQuit.Text = "終了(&X)";
		this.mnuQuit.ToolTipText = "ｱﾌﾟﾘｹｰｼｮﾝを終了します。";
		// mnuView
		this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuShowAll, this.mnuHideAll, this.toolStripSeparator1, this.mnuShowBaseLine, this.mnuShowSubLine, this.mnuShowOutline, this.mnuShowRoofSubLine, this.mnuShowRoof, this.mnuShowCeiling, this.mnuShowFloor, this.mnuShowEarth, this.mnuShowFootingWall, this.mnuShowWall, this.mnuShowColumn, this.mnuShowText, this.mnuShowImageData, this.mnuShowUpper, this.mnuShowLower });
		this.mnuView.Name = "mnuView";
		this.mnuView.Size = new System.Drawing.Size(58, 20);
		this.mnuView.Text = "表示(&V)";
		// mnuShowAll
		this.mnuShowAll.AutoToolTip = true;
		this.mnuShowAll.BackColor = System.Drawing.SystemColors.Control;
		this.mnuShowAll.ForeColor = System.Drawing.SystemColors.ControlText;
		this.mnuShowAll.Name = "mnuShowAll";
		this.mnuShowAll.Size = new System.Drawing.Size(135, 22);
		this.mnuShowAll.Text = "全て表示";
		this.mnuShowAll.ToolTipText = "全ﾚｲﾔを表示(Show All Layer)";
		// mnuHideAll
		this.mnuHideAll.AutoToolTip = true;
		this.mnuHideAll.BackColor = System.Drawing.SystemColors.Control;
		this.mnuHideAll.ForeColor = System.Drawing.SystemColors.ControlText;
		this.mnuHideAll.Name = "mnuHideAll";
		this.mnuHideAll.Size = new System.Drawing.Size(135, 22);
		this.mnuHideAll.Text = "全て非表示";
		this.mnuHideAll.ToolTipText = "全ﾚｲﾔを非表示(Hide All Layer)";
		// toolStripSeparator1
		this.toolStripSeparator1.Name = "toolStripSeparator1";
		this.toolStripSeparator1.Size = new System.Drawing.Size(132, 6);
		// mnuShowBaseLine
		this.mnuShowBaseLine.Checked = true;
		this.mnuShowBaseLine.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowBaseLine.Name = "mnuShowBaseLine";
		this.mnuShowBaseLine.Size = new System.Drawing.Size(135, 22);
		this.mnuShowBaseLine.Text = "通り芯";
		// mnuShowSubLine
		this.mnuShowSubLine.Checked = true;
		this.mnuShowSubLine.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowSubLine.Name = "mnuShowSubLine";
		this.mnuShowSubLine.Size = new System.Drawing.Size(135, 22);
		this.mnuShowSubLine.Text = "補助線";
		// mnuShowOutline
		this.mnuShowOutline.Checked = true;
		this.mnuShowOutline.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowOutline.Name = "mnuShowOutline";
		this.mnuShowOutline.Size = new System.Drawing.Size(135, 22);
		this.mnuShowOutline.Text = "外壁線";
		// mnuShowRoofSubLine
		this.mnuShowRoofSubLine.Checked = true;
		this.mnuShowRoofSubLine.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowRoofSubLine.Name = "mnuShowRoofSubLine";
		this.mnuShowRoofSubLine.Size = new System.Drawing.Size(135, 22);
		this.mnuShowRoofSubLine.Text = "屋根補助線";
		// mnuShowRoof
		this.mnuShowRoof.Checked = true;
		this.mnuShowRoof.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowRoof.Name = "mnuShowRoof";
		this.mnuShowRoof.Size = new System.Drawing.Size(135, 22);
		this.mnuShowRoof.Text = "屋根";
		// mnuShowCeiling
		this.mnuShowCeiling.Checked = true;
		this.mnuShowCeiling.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowCeiling.Name = "mnuShowCeiling";
		this.mnuShowCeiling.Size = new System.Drawing.Size(135, 22);
		this.mnuShowCeiling.Text = "天井";
		// mnuShowFloor
		this.mnuShowFloor.Checked = true;
		this.mnuShowFloor.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowFloor.Name = "mnuShowFloor";
		this.mnuShowFloor.Size = new System.Drawing.Size(135, 22);
		this.mnuShowFloor.Text = "床";
		// mnuShowEarth
		this.mnuShowEarth.Checked = true;
		this.mnuShowEarth.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowEarth.Name = "mnuShowEarth";
		this.mnuShowEarth.Size = new System.Drawing.Size(135, 22);
		this.mnuShowEarth.Text = "土間床";
		// mnuShowFootingWall
		this.mnuShowFootingWall.Checked = true;
		this.mnuShowFootingWall.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowFootingWall.Name = "mnuShowFootingWall";
		this.mnuShowFootingWall.Size = new System.Drawing.Size(135, 22);
		this.mnuShowFootingWall.Text = "基礎壁";
		// mnuShowWall
		this.mnuShowWall.Checked = true;
		this.mnuShowWall.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowWall.Name = "mnuShowWall";
		this.mnuShowWall.Size = new System.Drawing.Size(135, 22);
		this.mnuShowWall.Text = "壁";
		// mnuShowColumn
		this.mnuShowColumn.Checked = true;
		this.mnuShowColumn.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowColumn.Name = "mnuShowColumn";
		this.mnuShowColumn.Size = new System.Drawing.Size(135, 22);
		this.mnuShowColumn.Text = "柱";
		// mnuShowText
		this.mnuShowText.Checked = true;
		this.mnuShowText.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowText.Name = "mnuShowText";
		this.mnuShowText.Size = new System.Drawing.Size(135, 22);
		this.mnuShowText.Text = "テキスト";
		// mnuShowImageData
		this.mnuShowImageData.Checked = true;
		this.mnuShowImageData.CheckState = System.Windows.Forms.CheckState.Checked;
		this.mnuShowImageData.Name = "mnuShowImageData";
		this.mnuShowImageData.Size = new System.Drawing.Size(135, 22);
		this.mnuShowImageData.Text = "イメージデータ";
		// mnuShowUpper
		this.mnuShowUpper.Name = "mnuShowUpper";
		this.mnuShowUpper.Size = new System.Drawing.Size(135, 22);
		this.mnuShowUpper.Text = "上階";
		// mnuShowLower
		this.mnuShowLower.Name = "mnuShowLower";
		this.mnuShowLower.Size = new System.Drawing.Size(135, 22);
		this.mnuShowLower.Text = "下階";
		// mnuEdit
		this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuSelectArea, this.mnuSelectMulti, this.mnuAllMove, this.mnuStretch, this.toolStripSeparator5, this.mnuUndo, this.mnuRedo });
		this.mnuEdit.Name = "mnuEdit";
		this.mnuEdit.Size = new System.Drawing.Size(57, 20);
		this.mnuEdit.Text = "編集(&E)";
		// mnuSelectArea
		this.mnuSelectArea.AutoToolTip = true;
		this.mnuSelectArea.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuAreaMove, this.mnuAreaCopy, this.mnuAreaDelete });
		this.mnuSelectArea.Name = "mnuSelectArea";
		this.mnuSelectArea.Size = new System.Drawing.Size(124, 22);
		this.mnuSelectArea.Text = "エリア選択";
		this.mnuSelectArea.ToolTipText = "ｴﾘｱ選択(Select Area)";
		// mnuAreaMove
		this.mnuAreaMove.AutoToolTip = true;
		this.mnuAreaMove.Name = "mnuAreaMove";
		this.mnuAreaMove.Size = new System.Drawing.Size(98, 22);
		this.mnuAreaMove.Text = "移動";
		this.mnuAreaMove.ToolTipText = "複数ｵﾌﾞｼﾞｪｸﾄの移動(Move Multi Objects)";
		// mnuAreaCopy
		this.mnuAreaCopy.AutoToolTip = true;
		this.mnuAreaCopy.Name = "mnuAreaCopy";
		this.mnuAreaCopy.Size = new System.Drawing.Size(98, 22);
		this.mnuAreaCopy.Text = "複写";
		this.mnuAreaCopy.ToolTipText = "複数ｵﾌﾞｼﾞｪｸﾄの複写(Copy Multi Objects)";
		// mnuAreaDelete
		this.mnuAreaDelete.AutoToolTip = true;
		this.mnuAreaDelete.Name = "mnuAreaDelete";
		this.mnuAreaDelete.Size = new System.Drawing.Size(98, 22);
		this.mnuAreaDelete.Text = "削除";
		this.mnuAreaDelete.ToolTipText = "複数ｵﾌﾞｼﾞｪｸﾄの削除(Delete Multi Objects)";
		// mnuSelectMulti
		this.mnuSelectMulti.AutoToolTip = true;
		this.mnuSelectMulti.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuMultiMove, this.mnuMultiCopy, this.mnuMultiDelete });
		this.mnuSelectMulti.Name = "mnuSelectMulti";
		this.mnuSelectMulti.Size = new System.Drawing.Size(124, 22);
		this.mnuSelectMulti.Text = "複数選択";
		this.mnuSelectMulti.ToolTipText = "複数選択(Select Multi)";
		// mnuMultiMove
		this.mnuMultiMove.AutoToolTip = true;
		this.mnuMultiMove.Name = "mnuMultiMove";
		this.mnuMultiMove.Size = new System.Drawing.Size(98, 22);
		this.mnuMultiMove.Text = "移動";
		this.mnuMultiMove.ToolTipText = "複数ｵﾌﾞｼﾞｪｸﾄの移動(Move Multi Objects)";
		// mnuMultiCopy
		this.mnuMultiCopy.AutoToolTip = true;
		this.mnuMultiCopy.Name = "mnuMultiCopy";
		this.mnuMultiCopy.Size = new System.Drawing.Size(98, 22);
		this.mnuMultiCopy.Text = "複写";
		this.mnuMultiCopy.ToolTipText = "複数ｵﾌﾞｼﾞｪｸﾄの複写(Copy Multi Objects)";
		// mnuMultiDelete
		this.mnuMultiDelete.AutoToolTip = true;
		this.mnuMultiDelete.Name = "mnuMultiDelete";
		this.mnuMultiDelete.Size = new System.Drawing.Size(98, 22);
		this.mnuMultiDelete.Text = "削除";
		this.mnuMultiDelete.ToolTipText = "複数ｵﾌﾞｼﾞｪｸﾄの削除(Delete Multi Objects)";
		// mnuAllMove
		this.mnuAllMove.Name = "mnuAllMove";
		this.mnuAllMove.Size = new System.Drawing.Size(124, 22);
		this.mnuAllMove.Text = "全体移動";
		// mnuStretch
		this.mnuStretch.Name = "mnuStretch";
		this.mnuStretch.Size = new System.Drawing.Size(124, 22);
		this.mnuStretch.Text = "ストレッチ";
		// toolStripSeparator5
		this.toolStripSeparator5.Name = "toolStripSeparator5";
		this.toolStripSeparator5.Size = new System.Drawing.Size(121, 6);
		// mnuUndo
		this.mnuUndo.Enabled = false;
		this.mnuUndo.Name = "mnuUndo";
		this.mnuUndo.Size = new System.Drawing.Size(124, 22);
		this.mnuUndo.Text = "Undo";
		// mnuRedo
		this.mnuRedo.Enabled = false;
		this.mnuRedo.Name = "mnuRedo";
		this.mnuRedo.Size = new System.Drawing.Size(124, 22);
		this.mnuRedo.Text = "Redo";
		// mnuOutput
		this.mnuOutput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuElevation, this.mnuExcel, this.toolStripSeparator4, this.mnuOuterTable });
		this.mnuOutput.Name = "mnuOutput";
		this.mnuOutput.Size = new System.Drawing.Size(60, 20);
		this.mnuOutput.Text = "出力(&O)";
		// mnuElevation
		this.mnuElevation.Name = "mnuElevation";
		this.mnuElevation.Size = new System.Drawing.Size(180, 22);
		this.mnuElevation.Text = "立面";
		// mnuExcel
		this.mnuExcel.Name = "mnuExcel";
		this.mnuExcel.Size = new System.Drawing.Size(180, 22);
		this.mnuExcel.Text = "Excel";
		// toolStripSeparator4
		this.toolStripSeparator4.Name = "toolStripSeparator4";
		this.toolStripSeparator4.Size = new System.Drawing.Size(177, 6);
		// mnuOuterTable
		this.mnuOuterTable.Name = "mnuOuterTable";
		this.mnuOuterTable.Size = new System.Drawing.Size(180, 22);
		this.mnuOuterTable.Text = "外皮一覧";
		// mnuTools
		this.mnuTools.AutoToolTip = true;
		this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuMeasure, this.mnuZoom });
		this.mnuTools.Name = "mnuTools";
		this.mnuTools.Size = new System.Drawing.Size(60, 20);
		this.mnuTools.Text = "ツール(&T)";
		this.mnuTools.ToolTipText = "ﾂｰﾙ(Tools)";
		// mnuMeasure
		this.mnuMeasure.AutoToolTip = true;
		this.mnuMeasure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuDistanceFromPtoP, this.mnuDistanceFromLtoL, this.mnuAngle, this.mnuArea });
		this.mnuMeasure.Name = "mnuMeasure";
		this.mnuMeasure.Size = new System.Drawing.Size(100, 22);
		this.mnuMeasure.Text = "計測";
		this.mnuMeasure.ToolTipText = "計測(Measurement)";
		// mnuDistanceFromPtoP
		this.mnuDistanceFromPtoP.AutoToolTip = true;
		this.mnuDistanceFromPtoP.Name = "mnuDistanceFromPtoP";
		this.mnuDistanceFromPtoP.Size = new System.Drawing.Size(128, 22);
		this.mnuDistanceFromPtoP.Text = "2点間距離";
		this.mnuDistanceFromPtoP.ToolTipText = "2点間距離(Distance From Point To Point)";
		// mnuDistanceFromLtoL
		this.mnuDistanceFromLtoL.AutoToolTip = true;
		this.mnuDistanceFromLtoL.Name = "mnuDistanceFromLtoL";
		this.mnuDistanceFromLtoL.Size = new System.Drawing.Size(128, 22);
		this.mnuDistanceFromLtoL.Text = "2線間距離";
		this.mnuDistanceFromLtoL.ToolTipText = "2線間距離(Distance From Line To Line)";
		// mnuAngle
		this.mnuAngle.AutoToolTip = true;
		this.mnuAngle.Name = "mnuAngle";
		this.mnuAngle.Size = new System.Drawing.Size(128, 22);
		this.mnuAngle.Text = "2線間角度";
		this.mnuAngle.ToolTipText = "2線間角度(Angle)";
		// mnuArea
		this.mnuArea.AutoToolTip = true;
		this.mnuArea.Name = "mnuArea";
		this.mnuArea.Size = new System.Drawing.Size(128, 22);
		this.mnuArea.Text = "面積";
		this.mnuArea.ToolTipText = "面積(Area)";
		// mnuZoom
		this.mnuZoom.AutoToolTip = true;
		this.mnuZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuAreaZoom, this.mnuDisplayAll });
		this.mnuZoom.Name = "mnuZoom";
		this.mnuZoom.Size = new System.Drawing.Size(100, 22);
		this.mnuZoom.Text = "ズーム";
		this.mnuZoom.ToolTipText = "ｽﾞｰﾑ(Zoom)";
		// mnuAreaZoom
		this.mnuAreaZoom.AutoToolTip = true;
		this.mnuAreaZoom.Name = "mnuAreaZoom";
		this.mnuAreaZoom.Size = new System.Drawing.Size(134, 22);
		this.mnuAreaZoom.Text = "エリアズーム";
		this.mnuAreaZoom.ToolTipText = "ｴﾘｱｽﾞｰﾑ(Area Zoom)";
		// mnuDisplayAll
		this.mnuDisplayAll.AutoToolTip = true;
		this.mnuDisplayAll.Name = "mnuDisplayAll";
		this.mnuDisplayAll.Size = new System.Drawing.Size(134, 22);
		this.mnuDisplayAll.Text = "全画面表示";
		this.mnuDisplayAll.ToolTipText = "全画面(Show All)";
		// mnuHelp
		this.mnuHelp.AutoToolTip = true;
		this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuManual, this.mnuTutorialVideo, this.mnuVersion });
		this.mnuHelp.Name = "mnuHelp";
		this.mnuHelp.Size = new System.Drawing.Size(65, 20);
		this.mnuHelp.Text = "ヘルプ(&H)";
		this.mnuHelp.ToolTipText = "ﾍﾙﾌﾟ(Help)";
		// mnuManual
		this.mnuManual.AutoToolTip = true;
		this.mnuManual.Name = "mnuManual";
		this.mnuManual.Size = new System.Drawing.Size(159, 22);
		this.mnuManual.Text = "マニュアル";
		this.mnuManual.ToolTipText = "ﾏﾆｭｱﾙ(Show Manual)";
		// mnuTutorialVideo
		this.mnuTutorialVideo.AutoToolTip = true;
		this.mnuTutorialVideo.Name = "mnuTutorialVideo";
		this.mnuTutorialVideo.Size = new System.Drawing.Size(159, 22);
		this.mnuTutorialVideo.Text = "チュートリアルビデオ";
		this.mnuTutorialVideo.ToolTipText = "ﾁｭｰﾄﾘｱﾙﾋﾞﾃﾞｵ(Tutorial Video)";
		// mnuVersion
		this.mnuVersion.AutoToolTip = true;
		this.mnuVersion.Name = "mnuVersion";
		this.mnuVersion.Size = new System.Drawing.Size(159, 22);
		this.mnuVersion.Text = "バージョン情報";
		this.mnuVersion.ToolTipText = "ﾊﾞｰｼﾞｮﾝ情報(Version Information)";
		// ctmShape
		this.ctmShape.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ctmRectangle, this.ctmPolygon });
		this.ctmShape.Name = "ctmShape";
		this.ctmShape.Size = new System.Drawing.Size(111, 48);
		// ctmRectangle
		this.ctmRectangle.Name = "ctmRectangle";
		this.ctmRectangle.Size = new System.Drawing.Size(110, 22);
		this.ctmRectangle.Text = "矩形";
		// ctmPolygon
		this.ctmPolygon.Name = "ctmPolygon";
		this.ctmPolygon.Size = new System.Drawing.Size(110, 22);
		this.ctmPolygon.Text = "多角形";
		// ctmRoofSubLine
		this.ctmRoofSubLine.ImageScalingSize = new System.Drawing.Size(20, 20);
		this.ctmRoofSubLine.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ctmEaveSubLine, this.ctmAngleSubLine, this.ctmRidgeSubLine });
		this.ctmRoofSubLine.Name = "ctmRoofParts";
		this.ctmRoofSubLine.Size = new System.Drawing.Size(135, 70);
		// ctmEaveSubLine
		this.ctmEaveSubLine.Name = "ctmEaveSubLine";
		this.ctmEaveSubLine.Size = new System.Drawing.Size(134, 22);
		this.ctmEaveSubLine.Text = "軒補助線";
		// ctmAngleSubLine
		this.ctmAngleSubLine.Name = "ctmAngleSubLine";
		this.ctmAngleSubLine.Size = new System.Drawing.Size(134, 22);
		this.ctmAngleSubLine.Text = "隅木補助線";
		// ctmRidgeSubLine
		this.ctmRidgeSubLine.Name = "ctmRidgeSubLine";
		this.ctmRidgeSubLine.Size = new System.Drawing.Size(134, 22);
		this.ctmRidgeSubLine.Text = "棟木補助線";
		// grpLayer
		this.grpLayer.Controls.Add(this.rdoFootingWall);
		this.grpLayer.Controls.Add(this.chkFootingWall);
		this.grpLayer.Controls.Add(this.rdoEarth);
		this.grpLayer.Controls.Add(this.chkEarth);
		this.grpLayer.Controls.Add(this.rdoColumn);
		this.grpLayer.Controls.Add(this.chkColumn);
		this.grpLayer.Controls.Add(this.rdoFloor);
		this.grpLayer.Controls.Add(this.chkFloor);
		this.grpLayer.Controls.Add(this.rdoCeiling);
		this.grpLayer.Controls.Add(this.chkCeiling);
		this.grpLayer.Controls.Add(this.chkImageData);
		this.grpLayer.Controls.Add(this.rdoOutline);
		this.grpLayer.Controls.Add(this.chkOutline);
		this.grpLayer.Controls.Add(this.chkLower);
		this.grpLayer.Controls.Add(this.chkUpper);
		this.grpLayer.Controls.Add(this.lnkCheckOff);
		this.grpLayer.Controls.Add(this.lnkCheckOn);
		this.grpLayer.Controls.Add(this.rdoText);
		this.grpLayer.Controls.Add(this.chkText);
		this.grpLayer.Controls.Add(this.rdoWall);
		this.grpLayer.Controls.Add(this.chkWall);
		this.grpLayer.Controls.Add(this.rdoRoof);
		this.grpLayer.Controls.Add(this.chkRoof);
		this.grpLayer.Controls.Add(this.rdoRoofSubLine);
		this.grpLayer.Controls.Add(this.chkRoofSubLine);
		this.grpLayer.Controls.Add(this.rdoSubLine);
		this.grpLayer.Controls.Add(this.chkSubLine);
		this.grpLayer.Controls.Add(this.rdoBaseLine);
		this.grpLayer.Controls.Add(this.chkBaseLine);
		this.grpLayer.Location = new System.Drawing.Point(5, 60);
		this.grpLayer.Name = "grpLayer";
		this.grpLayer.Size = new System.Drawing.Size(120, 455);
		this.grpLayer.TabIndex = 20;
		this.grpLayer.TabStop = false;
		this.grpLayer.Text = "ﾚｲﾔ";
		// rdoFootingWall
		this.rdoFootingWall.Appearance = System.Windows.Forms.Appearance.Button;
		this.rdoFootingWall.BackColor = System.Drawing.SystemColors.Control;
		this.rdoFootingWall.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.rdoFootingWall.Location = new System.Drawing.Point(30, 220);
		this.rdoFootingWall.Name = "rdoFootingWall";
		this.rdoFootingWall.Size = new System.Drawing.Size(80, 24);
		this.rdoFootingWall.TabIndex = 75;
		this.rdoFootingWall.Text = "基礎壁";
		this.rdoFootingWall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.rdoFootingWall.UseVisualStyleBackColor = false;
		// chkFootingWall
		this.chkFootingWall.Checked = true;
		this.chkFootingWall.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkFootingWall.Location = new System.Drawing.Point(10, 220);
		this.chkFootingWall.Name = "chkFootingWall";
		this.chkFootingWall.Size = new System.Drawing.Size(20, 25);
		this.chkFootingWall.TabIndex = 76;
		this.chkFootingWall.UseVisualStyleBackColor = true;
		// rdoEarth
		this.rdoEarth.Appearance = System.Windows.Forms.Appearance.Button;
		this.rdoEarth.BackColor = System.Drawing.SystemColors.Control;
		this.rdoEarth.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.rdoEarth.Location = new System.Drawing.Point(30, 195);
		this.rdoEarth.Name = "rdoEarth";
		this.rdoEarth.Size = new System.Drawing.Size(80, 24);
		this.rdoEarth.TabIndex = 73;
		this.rdoEarth.Text = "土間床";
		this.rdoEarth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.rdoEarth.UseVisualStyleBackColor = false;
		// chkEarth
		this.chkEarth.Checked = true;
		this.chkEarth.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkEarth.Location = new System.Drawing.Point(10, 195);
		this.chkEarth.Name = "chkEarth";
		this.chkEarth.Size = new System.Drawing.Size(20, 25);
		this.chkEarth.TabIndex = 74;
		this.chkEarth.UseVisualStyleBackColor = true;
		// rdoColumn
		this.rdoColumn.Appearance = System.Windows.Forms.Appearance.Button;
		this.rdoColumn.BackColor = System.Drawing.SystemColors.Control;
		this.rdoColumn.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.rdoColumn.Location = new System.Drawing.Point(30, 270);
		this.rdoColumn.Name = "rdoColumn";
		this.rdoColumn.Size = new System.Drawing.Size(80, 24);
		this.rdoColumn.TabIndex = 71;
		this.rdoColumn.Text = "柱";
		this.rdoColumn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.rdoColumn.UseVisualStyleBackColor = false;
		// chkColumn
		this.chkColumn.Checked = true;
		this.chkColumn.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkColumn.Location = new System.Drawing.Point(10, 270);
		this.chkColumn.Name = "chkColumn";
		this.chkColumn.Size = new System.Drawing.Size(20, 25);
		this.chkColumn.TabIndex = 72;
		this.chkColumn.UseVisualStyleBackColor = true;
		// rdoFloor
		this.rdoFloor.Appearance = System.Windows.Forms.Appearance.Button;
		this.rdoFloor.BackColor = System.Drawing.SystemColors.Control;
		this.rdoFloor.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.rdoFloor.Location = new System.Drawing.Point(30, 170);
		this.rdoFloor.Name = "rdoFloor";
		this.rdoFloor.Size = new System.Drawing.Size(80, 24);
		this.rdoFloor.TabIndex = 69;
		this.rdoFloor.Text = "床";
		this.rdoFloor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.rdoFloor.UseVisualStyleBackColor = false;
		// chkFloor
		this.chkFloor.Checked = true;
		this.chkFloor.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkFloor.Location = new System.Drawing.Point(10, 170);
		this.chkFloor.Name = "chkFloor";
		this.chkFloor.Size = new System.Drawing.Size(20, 25);
		this.chkFloor.TabIndex = 70;
		this.chkFloor.UseVisualStyleBackColor = true;
		// rdoCeiling
		this.rdoCeiling.Appearance = System.Windows.Forms.Appearance.Button;
		this.rdoCeiling.BackColor = System.Drawing.SystemColors.Control;
		this.rdoCeiling.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.rdoCeiling.Location = new System.Drawing.Point(30, 145);
		this.rdoCeiling.Name = "rdoCeiling";
		this.rdoCeiling.Size = new System.Drawing.Size(80, 24);
		this.rdoCeiling.TabIndex = 67;
		this.rdoCeiling.Text = "天井";
		this.rdoCeiling.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.rdoCeiling.UseVisualStyleBackColor = false;
		// chkCeiling
		this.chkCeiling.Checked = true;
		this.chkCeiling.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkCeiling.Location = new System.Drawing.Point(10, 145);
		this.chkCeiling.Name = "chkCeiling";
		this.chkCeiling.Size = new System.Drawing.Size(20, 25);
		this.chkCeiling.TabIndex = 68;
		this.chkCeiling.UseVisualStyleBackColor = true;
		// chkImageData
		this.chkImageData.Checked = true;
		this.chkImageData.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkImageData.Location = new System.Drawing.Point(10, 330);
		this.chkImageData.Name = "chkImageData";
		this.chkImageData.Size = new System.Drawing.Size(80, 20);
		this.chkImageData.TabIndex = 60;
		this.chkImageData.Text = "ｲﾒｰｼﾞﾃﾞｰﾀ";
		this.chkImageData.UseVisualStyleBackColor = true;
		// rdoOutline
		this.rdoOutline.Appearance = System.Windows.Forms.Appearance.Button;
		this.rdoOutline.BackColor = System.Drawing.SystemColors.Control;
		this.rdoOutline.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.rdoOutline.Location = new System.Drawing.Point(30, 70);
		this.rdoOutline.Name = "rdoOutline";
		this.rdoOutline.Size = new System.Drawing.Size(80, 24);
		this.rdoOutline.TabIndex = 65;
		this.rdoOutline.Text = "外壁線";
		this.rdoOutline.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.rdoOutline.UseVisualStyleBackColor = false;
		// chkOutline
		this.chkOutline.Checked = true;
		this.chkOutline.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkOutline.Location = new System.Drawing.Point(10, 70);
		this.chkOutline.Name = "chkOutline";
		this.chkOutline.Size = new System.Drawing.Size(20, 25);
		this.chkOutline.TabIndex = 66;
		this.chkOutline.UseVisualStyleBackColor = true;
		// chkLower
		this.chkLower.Location = new System.Drawing.Point(10, 380);
		this.chkLower.Name = "chkLower";
		this.chkLower.Size = new System.Drawing.Size(80, 20);
		this.chkLower.TabIndex = 64;
		this.chkLower.Text = "下階";
		this.chkLower.UseVisualStyleBackColor = true;
		// chkUpper
		this.chkUpper.Location = new System.Drawing.Point(10, 355);
		this.chkUpper.Name = "chkUpper";
		this.chkUpper.Size = new System.Drawing.Size(80, 20);
		this.chkUpper.TabIndex = 63;
		this.chkUpper.Text = "上階";
		this.chkUpper.UseVisualStyleBackColor = true;
		// lnkCheckOff
		this.lnkCheckOff.AutoSize = true;
		this.lnkCheckOff.Location = new System.Drawing.Point(10, 430);
		this.lnkCheckOff.Name = "lnkCheckOff";
		this.lnkCheckOff.Size = new System.Drawing.Size(65, 12);
		this.lnkCheckOff.TabIndex = 62;
		this.lnkCheckOff.TabStop = true;
		this.lnkCheckOff.Text = "全てﾁｪｯｸｵﾌ";
		// lnkCheckOn
		this.lnkCheckOn.AutoSize = true;
		this.lnkCheckOn.Location = new System.Drawing.Point(10, 410);
		this.lnkCheckOn.Name = "lnkCheckOn";
		this.lnkCheckOn.Size = new System.Drawing.Size(53, 12);
		this.lnkCheckOn.TabIndex = 61;
		this.lnkCheckOn.TabStop = true;
		this.lnkCheckOn.Text = "全てﾁｪｯｸ";
		// rdoText
		this.rdoText.Appearance = System.Windows.Forms.Appearance.Button;
		this.rdoText.BackColor = System.Drawing.SystemColors.Control;
		this.rdoText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.rdoText.Location = new System.Drawing.Point(30, 295);
		this.rdoText.Name = "rdoText";
		this.rdoText.Size = new System.Drawing.Size(80, 24);
		this.rdoText.TabIndex = 48;
		this.rdoText.Text = "ﾃｷｽﾄ";
		this.rdoText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.rdoText.UseVisualStyleBackColor = false;
		// chkText
		this.chkText.Checked = true;
		this.chkText.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkText.Location = new System.Drawing.Point(10, 295);
		this.chkText.Name = "chkText";
		this.chkText.Size = new System.Drawing.Size(20, 25);
		this.chkText.TabIndex = 49;
		this.chkText.UseVisualStyleBackColor = true;
		// rdoWall
		this.rdoWall.Appearance = System.Windows.Forms.Appearance.Button;
		this.rdoWall.BackColor = System.Drawing.SystemColors.Control;
		this.rdoWall.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.rdoWall.Location = new System.Drawing.Point(30, 245);
		this.rdoWall.Name = "rdoWall";
		this.rdoWall.Size = new System.Drawing.Size(80, 24);
		this.rdoWall.TabIndex = 46;
		this.rdoWall.Text = "壁";
		this.rdoWall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.rdoWall.UseVisualStyleBackColor = false;
		// chkWall
		this.chkWall.Checked = true;
		this.chkWall.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkWall.Location = new System.Drawing.Point(10, 245);
		this.chkWall.Name = "chkWall";
		this.chkWall.Size = new System.Drawing.Size(20, 25);
		this.chkWall.TabIndex = 47;
		this.chkWall.UseVisualStyleBackColor = true;
		// rdoRoof
		this.rdoRoof.Appearance = System.Windows.Forms.Appearance.Button;
		this.rdoRoof.BackColor = System.Drawing.SystemColors.Control;
		this.rdoRoof.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.rdoRoof.Location = new System.Drawing.Point(30, 120);
		this.rdoRoof.Name = "rdoRoof";
		this.rdoRoof.Size = new System.Drawing.Size(80, 24);
		this.rdoRoof.TabIndex = 44;
		this.rdoRoof.Text = "屋根";
		this.rdoRoof.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.rdoRoof.UseVisualStyleBackColor = false;
		// chkRoof
		this.chkRoof.Checked = true;
		this.chkRoof.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkRoof.Location = new System.Drawing.Point(10, 120);
		this.chkRoof.Name = "chkRoof";
		this.chkRoof.Size = new System.Drawing.Size(20, 25);
		this.chkRoof.TabIndex = 45;
		this.chkRoof.UseVisualStyleBackColor = true;
		// rdoRoofSubLine
		this.rdoRoofSubLine.Appearance = System.Windows.Forms.Appearance.Button;
		this.rdoRoofSubLine.BackColor = System.Drawing.SystemColors.Control;
		this.rdoRoofSubLine.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.rdoRoofSubLine.Location = new System.Drawing.Point(30, 95);
		this.rdoRoofSubLine.Name = "rdoRoofSubLine";
		this.rdoRoofSubLine.Size = new System.Drawing.Size(80, 24);
		this.rdoRoofSubLine.TabIndex = 42;
		this.rdoRoofSubLine.Text = "屋根補助線";
		this.rdoRoofSubLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.rdoRoofSubLine.UseVisualStyleBackColor = false;
		// chkRoofSubLine
		this.chkRoofSubLine.Checked = true;
		this.chkRoofSubLine.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkRoofSubLine.Location = new System.Drawing.Point(10, 95);
		this.chkRoofSubLine.Name = "chkRoofSubLine";
		this.chkRoofSubLine.Size = new System.Drawing.Size(20, 25);
		this.chkRoofSubLine.TabIndex = 43;
		this.chkRoofSubLine.UseVisualStyleBackColor = true;
		// rdoSubLine
		this.rdoSubLine.Appearance = System.Windows.Forms.Appearance.Button;
		this.rdoSubLine.BackColor = System.Drawing.SystemColors.Control;
		this.rdoSubLine.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.rdoSubLine.Location = new System.Drawing.Point(30, 45);
		this.rdoSubLine.Name = "rdoSubLine";
		this.rdoSubLine.Size = new System.Drawing.Size(80, 24);
		this.rdoSubLine.TabIndex = 40;
		this.rdoSubLine.Text = "補助線";
		this.rdoSubLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.rdoSubLine.UseVisualStyleBackColor = false;
		// chkSubLine
		this.chkSubLine.Checked = true;
		this.chkSubLine.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkSubLine.Location = new System.Drawing.Point(10, 45);
		this.chkSubLine.Name = "chkSubLine";
		this.chkSubLine.Size = new System.Drawing.Size(20, 25);
		this.chkSubLine.TabIndex = 41;
		this.chkSubLine.UseVisualStyleBackColor = true;
		// rdoBaseLine
		this.rdoBaseLine.Appearance = System.Windows.Forms.Appearance.Button;
		this.rdoBaseLine.BackColor = System.Drawing.SystemColors.Control;
		this.rdoBaseLine.Checked = true;
		this.rdoBaseLine.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.rdoBaseLine.Location = new System.Drawing.Point(30, 20);
		this.rdoBaseLine.Name = "rdoBaseLine";
		this.rdoBaseLine.Size = new System.Drawing.Size(80, 24);
		this.rdoBaseLine.TabIndex = 38;
		this.rdoBaseLine.TabStop = true;
		this.rdoBaseLine.Text = "通り芯";
		this.rdoBaseLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.rdoBaseLine.UseVisualStyleBackColor = false;
		// chkBaseLine
		this.chkBaseLine.Checked = true;
		this.chkBaseLine.CheckState = System.Windows.Forms.CheckState.Checked;
		this.chkBaseLine.Location = new System.Drawing.Point(10, 20);
		this.chkBaseLine.Name = "chkBaseLine";
		this.chkBaseLine.Size = new System.Drawing.Size(20, 25);
		this.chkBaseLine.TabIndex = 39;
		this.chkBaseLine.UseVisualStyleBackColor = true;
		// grpCommand
		this.grpCommand.Controls.Add(this.btnDelete);
		this.grpCommand.Controls.Add(this.btnCopy);
		this.grpCommand.Controls.Add(this.btnMove);
		this.grpCommand.Controls.Add(this.btnEdit);
		this.grpCommand.Controls.Add(this.btnAdd);
		this.grpCommand.Location = new System.Drawing.Point(5, 525);
		this.grpCommand.Name = "grpCommand";
		this.grpCommand.Size = new System.Drawing.Size(120, 160);
		this.grpCommand.TabIndex = 21;
		this.grpCommand.TabStop = false;
		this.grpCommand.Text = "ｺﾏﾝﾄﾞ";
		// btnDelete
		this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
		this.btnDelete.Location = new System.Drawing.Point(15, 120);
		this.btnDelete.Name = "btnDelete";
		this.btnDelete.Size = new System.Drawing.Size(90, 24);
		this.btnDelete.TabIndex = 14;
		this.btnDelete.Text = "削  除";
		this.btnDelete.UseVisualStyleBackColor = false;
		// btnCopy
		this.btnCopy.BackColor = System.Drawing.SystemColors.Control;
		this.btnCopy.Location = new System.Drawing.Point(15, 95);
		this.btnCopy.Name = "btnCopy";
		this.btnCopy.Size = new System.Drawing.Size(90, 24);
		this.btnCopy.TabIndex = 13;
		this.btnCopy.Text = "複  写";
		this.btnCopy.UseVisualStyleBackColor = false;
		// btnMove
		this.btnMove.BackColor = System.Drawing.SystemColors.Control;
		this.btnMove.Location = new System.Drawing.Point(15, 70);
		this.btnMove.Name = "btnMove";
		this.btnMove.Size = new System.Drawing.Size(90, 24);
		this.btnMove.TabIndex = 12;
		this.btnMove.Text = "移  動";
		this.btnMove.UseVisualStyleBackColor = false;
		// btnEdit
		this.btnEdit.BackColor = System.Drawing.SystemColors.Control;
		this.btnEdit.Location = new System.Drawing.Point(15, 45);
		this.btnEdit.Name = "btnEdit";
		this.btnEdit.Size = new System.Drawing.Size(90, 24);
		this.btnEdit.TabIndex = 11;
		this.btnEdit.Text = "編  集";
		this.btnEdit.UseVisualStyleBackColor = false;
		// btnAdd
		this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
		this.btnAdd.Location = new System.Drawing.Point(15, 20);
		this.btnAdd.Name = "btnAdd";
		this.btnAdd.Size = new System.Drawing.Size(90, 24);
		this.btnAdd.TabIndex = 10;
		this.btnAdd.Text = "追  加";
		this.btnAdd.UseVisualStyleBackColor = false;
		// tab
		this.tab.Controls.Add(this.tab1);
		this.tab.Controls.Add(this.tab2);
		this.tab.Controls.Add(this.tab3);
		this.tab.Controls.Add(this.tab4);
		this.tab.Location = new System.Drawing.Point(135, 55);
		this.tab.Name = "tab";
		this.tab.SelectedIndex = 0;
		this.tab.ShowToolTips = true;
		this.tab.Size = new System.Drawing.Size(210, 25);
		this.tab.TabIndex = 23;
		// tab1
		this.tab1.BackColor = System.Drawing.Color.Transparent;
		this.tab1.Location = new System.Drawing.Point(4, 22);
		this.tab1.Name = "tab1";
		this.tab1.Size = new System.Drawing.Size(202, 0);
		this.tab1.TabIndex = 0;
		this.tab1.Text = "１階";
		this.tab1.UseVisualStyleBackColor = true;
		// tab2
		this.tab2.BackColor = System.Drawing.Color.Transparent;
		this.tab2.Location = new System.Drawing.Point(4, 24);
		this.tab2.Name = "tab2";
		this.tab2.Size = new System.Drawing.Size(202, 0);
		this.tab2.TabIndex = 1;
		this.tab2.Text = "２階";
		this.tab2.UseVisualStyleBackColor = true;
		// tab3
		this.tab3.BackColor = System.Drawing.Color.Transparent;
		this.tab3.Location = new System.Drawing.Point(4, 24);
		this.tab3.Name = "tab3";
		this.tab3.Size = new System.Drawing.Size(202, 0);
		this.tab3.TabIndex = 2;
		this.tab3.Text = "３階";
		this.tab3.UseVisualStyleBackColor = true;
		// tab4
		this.tab4.Location = new System.Drawing.Point(4, 24);
		this.tab4.Name = "tab4";
		this.tab4.Size = new System.Drawing.Size(202, 0);
		this.tab4.TabIndex = 3;
		this.tab4.Text = "４階";
		this.tab4.UseVisualStyleBackColor = true;
		// dp
		this.dp.AddGridLine = true;
		this.dp.AllowMove = false;
		this.dp.AllowObjectMove = false;
		this.dp.AllowResize = false;
		this.dp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		this.dp.AreaZoom = false;
		this.dp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.dp.BottomMargin = 100;
		this.dp.CheckApplicationName = false;
		this.dp.DashDotDotPattern = null;
		this.dp.DashDotPattern = null;
		this.dp.DashPattern = null;
		this.dp.DeformLine = 0F;
		this.dp.DeformLineLayers = null;
		this.dp.DeformPoint = 0F;
		this.dp.DeformPointLayers = null;
		this.dp.DotPattern = null;
		this.dp.DrawingMode = SYRALIO.DrawingModeEnum.Normal;
		this.dp.DrawingRatio = 0F;
		this.dp.DrawingScale = 0F;
		this.dp.GridLineColor = System.Drawing.Color.White;
		this.dp.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
		this.dp.GridLineVisible = false;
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
		this.dp.LeftMargin = 100;
		this.dp.LicenseKey = "";
		this.dp.Location = new System.Drawing.Point(135, 80);
		this.dp.MarkerColor = System.Drawing.Color.Black;
		this.dp.MarkerFill = true;
		this.dp.MarkerRect = new System.Drawing.Rectangle[] { new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0), new System.Drawing.Rectangle(0, 0, 0, 0) };
		this.dp.MarkerShape = SYRALIO.PointShapeEnum.Cross;
		this.dp.MarkerSize = new System.Drawing.Size(10, 10);
		this.dp.MarkerStyle = System.Drawing.Drawing2D.DashStyle.Solid;
		this.dp.MarkerWidth = 1F;
		this.dp.MaxUndo = 100;
		this.dp.MaxVertex = 100;
		this.dp.MinusXGrid = 0;
		this.dp.MinusYGrid = 0;
		this.dp.Mode = SYRALIO.ModeEnum.Normal;
		this.dp.Name = "dp";
		this.dp.Object = "";
		this.dp.OfflineCode = "";
		this.dp.OffsetX = 0F;
		this.dp.OffsetY = 0F;
		this.dp.Origin = new System.Drawing.Point(100, 555);
		this.dp.Ratio = 0.050824177F;
		this.dp.RedoFileName = "";
		this.dp.Redraw = true;
		this.dp.RightAngleOnly = false;
		this.dp.RightMargin = 0;
		this.dp.SelectMode = SYRALIO.SelectModeEnum.Normal;
		this.dp.SerialCode = "";
		this.dp.ShowCenterMarker = false;
		this.dp.ShowConerMarker = false;
		this.dp.ShowMidMarker = false;
		this.dp.Size = new System.Drawing.Size(845, 655);
		this.dp.SnapCrossPoint = false;
		this.dp.SnapDimensionEnd = false;
		this.dp.SnapGuideRectangleVertex = false;
		this.dp.SnapLineEnd = false;
		this.dp.SnapMode = SYRALIO.SnapModeEnum.On;
		this.dp.SnapPointObject = false;
		this.dp.SnapPolygonSideCrossPoint = false;
		this.dp.SnapPolygonVertex = false;
		this.dp.SnapRectangleVertex = false;
		this.dp.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
		this.dp.StretchRect = null;
		this.dp.TabIndex = 24;
		this.dp.TableTemp = null;
		this.dp.TabStop = false;
		this.dp.TextRatio = 0.75F;
		this.dp.TopMargin = 0;
		this.dp.TrimR = 500F;
		this.dp.UndoFileName = "";
		this.dp.UseRightClick = false;
		this.dp.X = 0F;
		this.dp.XGrid = 24;
		this.dp.XMax = 10920F;
		this.dp.XPitch = 455F;
		this.dp.Y = 0F;
		this.dp.YGrid = 24;
		this.dp.YMax = 10920F;
		this.dp.YPitch = 455F;
		this.dp.ZoomingRatio = 1F;
		// frmDesigner
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(984, 761);
		this.Controls.Add(this.dp);
		this.Controls.Add(this.tab);
		this.Controls.Add(this.grpCommand);
		this.Controls.Add(this.grpLayer);
		this.Controls.Add(this.sts);
		this.Controls.Add(this.ts);
		this.Controls.Add(this.mnu);
		this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.Name = "frmDesigner";
		this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		this.FormClosing += this.frmDesigner_FormClosing;
		this.FormClosed += this.frmDesigner_FormClosed;
		this.Load += this.frmDesigner_Load;
		this.Shown += this.frmDesigner_Shown;
		this.Resize += this.frmDesigner_Resize;
		this.sts.ResumeLayout(false);
		this.sts.PerformLayout();
		this.ts.ResumeLayout(false);
		this.ts.PerformLayout();
		this.mnu.ResumeLayout(false);
		this.mnu.PerformLayout();
		this.ctmShape.ResumeLayout(false);
		this.ctmRoofSubLine.ResumeLayout(false);
		this.grpLayer.ResumeLayout(false);
		this.grpLayer.PerformLayout();
		this.grpCommand.ResumeLayout(false);
		this.tab.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.dp)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
}
