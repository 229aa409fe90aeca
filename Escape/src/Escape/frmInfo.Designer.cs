namespace Escape
{
    partial class frmInfo
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInfo));
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnu = new System.Windows.Forms.MenuStrip();
            this.ﾌｧｲﾙFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.cboConstruction = new System.Windows.Forms.ComboBox();
            this.lblConstruction = new System.Windows.Forms.Label();
            this.cboGrade = new System.Windows.Forms.ComboBox();
            this.lblGrade = new System.Windows.Forms.Label();
            this.cboRegion = new System.Windows.Forms.ComboBox();
            this.lblRegion = new System.Windows.Forms.Label();
            this.cboRoofType = new System.Windows.Forms.ComboBox();
            this.lblRoofType = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkHasPentHouse = new System.Windows.Forms.CheckBox();
            this.cboBuildSize = new System.Windows.Forms.ComboBox();
            this.lblBuildSize = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.lblMemo = new System.Windows.Forms.Label();
            this.lblStaff = new System.Windows.Forms.Label();
            this.txtStaff = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.txtBuildAddress = new System.Windows.Forms.TextBox();
            this.lblJobTitle = new System.Windows.Forms.Label();
            this.txtJobTitle = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblBuildAddress = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblArchitectInfo = new System.Windows.Forms.Label();
            this.txtArchitectInfo = new System.Windows.Forms.TextBox();
            this.lblOfficeInfo = new System.Windows.Forms.Label();
            this.txtOfficeInfo = new System.Windows.Forms.TextBox();
            this.lblMaxHeight = new System.Windows.Forms.Label();
            this.txtMaxHeight = new System.Windows.Forms.TextBox();
            this.txtEaveHeight = new System.Windows.Forms.TextBox();
            this.lblEaveHeight = new System.Windows.Forms.Label();
            this.txtFloorLevel = new System.Windows.Forms.TextBox();
            this.lblFloorLevel = new System.Windows.Forms.Label();
            this.cboExcel = new System.Windows.Forms.ComboBox();
            this.lblExcel = new System.Windows.Forms.Label();
            this.dp = new SYRALIO.DrawingPanel();
            this.nudAngle = new System.Windows.Forms.NumericUpDown();
            this.fgRoof = new SYRALIO.FlexGridEx();
            this.lblRoof = new System.Windows.Forms.Label();
            this.fgFloor = new SYRALIO.FlexGridEx();
            this.lblFloorInfo = new System.Windows.Forms.Label();
            this.fgInsulation = new SYRALIO.FlexGridEx();
            this.label2 = new System.Windows.Forms.Label();
            this.sts.SuspendLayout();
            this.mnu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgRoof)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgFloor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgInsulation)).BeginInit();
            this.SuspendLayout();
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 529);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(514, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 46;
            this.sts.Text = "statusStrip1";
            // 
            // sl
            // 
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            // 
            // mnu
            // 
            this.mnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ﾌｧｲﾙFToolStripMenuItem});
            this.mnu.Location = new System.Drawing.Point(0, 0);
            this.mnu.Name = "mnu";
            this.mnu.Size = new System.Drawing.Size(514, 24);
            this.mnu.TabIndex = 24;
            this.mnu.Text = "menuStrip1";
            // 
            // ﾌｧｲﾙFToolStripMenuItem
            // 
            this.ﾌｧｲﾙFToolStripMenuItem.Name = "ﾌｧｲﾙFToolStripMenuItem";
            this.ﾌｧｲﾙFToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.ﾌｧｲﾙFToolStripMenuItem.Text = "ﾌｧｲﾙ(&F)";
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // cboConstruction
            // 
            this.cboConstruction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConstruction.FormattingEnabled = true;
            this.cboConstruction.Items.AddRange(new object[] {
            "木造軸組工法",
            "枠組壁工法"});
            this.cboConstruction.Location = new System.Drawing.Point(70, 210);
            this.cboConstruction.Margin = new System.Windows.Forms.Padding(2);
            this.cboConstruction.Name = "cboConstruction";
            this.cboConstruction.Size = new System.Drawing.Size(100, 20);
            this.cboConstruction.TabIndex = 8;
            // 
            // lblConstruction
            // 
            this.lblConstruction.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblConstruction.Location = new System.Drawing.Point(10, 210);
            this.lblConstruction.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblConstruction.Name = "lblConstruction";
            this.lblConstruction.Size = new System.Drawing.Size(60, 20);
            this.lblConstruction.TabIndex = 34;
            this.lblConstruction.Text = "工法:";
            this.lblConstruction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboGrade
            // 
            this.cboGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGrade.FormattingEnabled = true;
            this.cboGrade.Items.AddRange(new object[] {
            "4",
            "5",
            "6",
            "7"});
            this.cboGrade.Location = new System.Drawing.Point(340, 210);
            this.cboGrade.Margin = new System.Windows.Forms.Padding(2);
            this.cboGrade.Name = "cboGrade";
            this.cboGrade.Size = new System.Drawing.Size(70, 20);
            this.cboGrade.TabIndex = 10;
            // 
            // lblGrade
            // 
            this.lblGrade.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGrade.Location = new System.Drawing.Point(300, 210);
            this.lblGrade.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblGrade.Name = "lblGrade";
            this.lblGrade.Size = new System.Drawing.Size(40, 20);
            this.lblGrade.TabIndex = 36;
            this.lblGrade.Text = "等級:";
            this.lblGrade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboRegion
            // 
            this.cboRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRegion.FormattingEnabled = true;
            this.cboRegion.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.cboRegion.Location = new System.Drawing.Point(220, 210);
            this.cboRegion.Margin = new System.Windows.Forms.Padding(2);
            this.cboRegion.Name = "cboRegion";
            this.cboRegion.Size = new System.Drawing.Size(70, 20);
            this.cboRegion.TabIndex = 9;
            // 
            // lblRegion
            // 
            this.lblRegion.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRegion.Location = new System.Drawing.Point(180, 210);
            this.lblRegion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRegion.Name = "lblRegion";
            this.lblRegion.Size = new System.Drawing.Size(40, 20);
            this.lblRegion.TabIndex = 35;
            this.lblRegion.Text = "地域:";
            this.lblRegion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboRoofType
            // 
            this.cboRoofType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRoofType.FormattingEnabled = true;
            this.cboRoofType.Items.AddRange(new object[] {
            "陸屋根",
            "切妻",
            "寄棟",
            "片流れ"});
            this.cboRoofType.Location = new System.Drawing.Point(340, 260);
            this.cboRoofType.Margin = new System.Windows.Forms.Padding(2);
            this.cboRoofType.Name = "cboRoofType";
            this.cboRoofType.Size = new System.Drawing.Size(70, 20);
            this.cboRoofType.TabIndex = 15;
            // 
            // lblRoofType
            // 
            this.lblRoofType.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRoofType.Location = new System.Drawing.Point(280, 260);
            this.lblRoofType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRoofType.Name = "lblRoofType";
            this.lblRoofType.Size = new System.Drawing.Size(60, 20);
            this.lblRoofType.TabIndex = 40;
            this.lblRoofType.Text = "屋根形状:";
            this.lblRoofType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(15, 200);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(490, 2);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            // 
            // chkHasPentHouse
            // 
            this.chkHasPentHouse.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkHasPentHouse.Location = new System.Drawing.Point(147, 260);
            this.chkHasPentHouse.Margin = new System.Windows.Forms.Padding(2);
            this.chkHasPentHouse.Name = "chkHasPentHouse";
            this.chkHasPentHouse.Size = new System.Drawing.Size(75, 20);
            this.chkHasPentHouse.TabIndex = 14;
            this.chkHasPentHouse.Text = "ﾍﾟﾝﾄﾊｳｽ:";
            this.chkHasPentHouse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkHasPentHouse.UseVisualStyleBackColor = true;
            // 
            // cboBuildSize
            // 
            this.cboBuildSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBuildSize.FormattingEnabled = true;
            this.cboBuildSize.Items.AddRange(new object[] {
            "平屋建て",
            "２階建て",
            "３階建て"});
            this.cboBuildSize.Location = new System.Drawing.Point(70, 260);
            this.cboBuildSize.Margin = new System.Windows.Forms.Padding(2);
            this.cboBuildSize.Name = "cboBuildSize";
            this.cboBuildSize.Size = new System.Drawing.Size(70, 20);
            this.cboBuildSize.TabIndex = 13;
            // 
            // lblBuildSize
            // 
            this.lblBuildSize.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBuildSize.Location = new System.Drawing.Point(10, 260);
            this.lblBuildSize.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBuildSize.Name = "lblBuildSize";
            this.lblBuildSize.Size = new System.Drawing.Size(60, 20);
            this.lblBuildSize.TabIndex = 39;
            this.lblBuildSize.Text = "建物階数:";
            this.lblBuildSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMemo
            // 
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtMemo.Location = new System.Drawing.Point(90, 155);
            this.txtMemo.Margin = new System.Windows.Forms.Padding(2);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMemo.Size = new System.Drawing.Size(410, 40);
            this.txtMemo.TabIndex = 7;
            // 
            // lblMemo
            // 
            this.lblMemo.BackColor = System.Drawing.Color.Transparent;
            this.lblMemo.Location = new System.Drawing.Point(5, 155);
            this.lblMemo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(85, 20);
            this.lblMemo.TabIndex = 32;
            this.lblMemo.Text = "備考:";
            this.lblMemo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStaff
            // 
            this.lblStaff.BackColor = System.Drawing.Color.Transparent;
            this.lblStaff.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblStaff.Location = new System.Drawing.Point(260, 55);
            this.lblStaff.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStaff.Name = "lblStaff";
            this.lblStaff.Size = new System.Drawing.Size(80, 20);
            this.lblStaff.TabIndex = 27;
            this.lblStaff.Text = "担当者:";
            this.lblStaff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStaff
            // 
            this.txtStaff.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtStaff.Location = new System.Drawing.Point(340, 55);
            this.txtStaff.Margin = new System.Windows.Forms.Padding(2);
            this.txtStaff.Name = "txtStaff";
            this.txtStaff.Size = new System.Drawing.Size(160, 19);
            this.txtStaff.TabIndex = 2;
            // 
            // lblCompany
            // 
            this.lblCompany.BackColor = System.Drawing.Color.Transparent;
            this.lblCompany.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCompany.Location = new System.Drawing.Point(5, 55);
            this.lblCompany.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(85, 20);
            this.lblCompany.TabIndex = 26;
            this.lblCompany.Text = "会社名:";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCompany
            // 
            this.txtCompany.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtCompany.Location = new System.Drawing.Point(90, 55);
            this.txtCompany.Margin = new System.Windows.Forms.Padding(2);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(160, 19);
            this.txtCompany.TabIndex = 1;
            // 
            // txtBuildAddress
            // 
            this.txtBuildAddress.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtBuildAddress.Location = new System.Drawing.Point(90, 130);
            this.txtBuildAddress.Margin = new System.Windows.Forms.Padding(2);
            this.txtBuildAddress.Name = "txtBuildAddress";
            this.txtBuildAddress.Size = new System.Drawing.Size(410, 19);
            this.txtBuildAddress.TabIndex = 6;
            // 
            // lblJobTitle
            // 
            this.lblJobTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblJobTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblJobTitle.Location = new System.Drawing.Point(5, 105);
            this.lblJobTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblJobTitle.Name = "lblJobTitle";
            this.lblJobTitle.Size = new System.Drawing.Size(85, 20);
            this.lblJobTitle.TabIndex = 30;
            this.lblJobTitle.Text = "物件名:";
            this.lblJobTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtJobTitle
            // 
            this.txtJobTitle.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtJobTitle.Location = new System.Drawing.Point(90, 105);
            this.txtJobTitle.Margin = new System.Windows.Forms.Padding(2);
            this.txtJobTitle.Name = "txtJobTitle";
            this.txtJobTitle.Size = new System.Drawing.Size(410, 19);
            this.txtJobTitle.TabIndex = 5;
            // 
            // lblDate
            // 
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDate.Location = new System.Drawing.Point(5, 30);
            this.lblDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(85, 20);
            this.lblDate.TabIndex = 25;
            this.lblDate.Text = "日付:";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "yyyy年M月d日 (ddd)";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(90, 30);
            this.dtpDate.Margin = new System.Windows.Forms.Padding(2);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(160, 19);
            this.dtpDate.TabIndex = 0;
            // 
            // lblBuildAddress
            // 
            this.lblBuildAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblBuildAddress.Location = new System.Drawing.Point(5, 130);
            this.lblBuildAddress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBuildAddress.Name = "lblBuildAddress";
            this.lblBuildAddress.Size = new System.Drawing.Size(85, 20);
            this.lblBuildAddress.TabIndex = 31;
            this.lblBuildAddress.Text = "建設地住所:";
            this.lblBuildAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(445, 500);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 25);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(380, 500);
            this.btnOk.Margin = new System.Windows.Forms.Padding(2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(60, 25);
            this.btnOk.TabIndex = 22;
            this.btnOk.Text = "OK";
            // 
            // lblArchitectInfo
            // 
            this.lblArchitectInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblArchitectInfo.Location = new System.Drawing.Point(255, 80);
            this.lblArchitectInfo.Name = "lblArchitectInfo";
            this.lblArchitectInfo.Size = new System.Drawing.Size(85, 20);
            this.lblArchitectInfo.TabIndex = 29;
            this.lblArchitectInfo.Text = "管理建築士No:";
            this.lblArchitectInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtArchitectInfo
            // 
            this.txtArchitectInfo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtArchitectInfo.Location = new System.Drawing.Point(340, 80);
            this.txtArchitectInfo.Name = "txtArchitectInfo";
            this.txtArchitectInfo.Size = new System.Drawing.Size(160, 19);
            this.txtArchitectInfo.TabIndex = 4;
            // 
            // lblOfficeInfo
            // 
            this.lblOfficeInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblOfficeInfo.Location = new System.Drawing.Point(5, 80);
            this.lblOfficeInfo.Name = "lblOfficeInfo";
            this.lblOfficeInfo.Size = new System.Drawing.Size(85, 20);
            this.lblOfficeInfo.TabIndex = 28;
            this.lblOfficeInfo.Text = "事務所登録No:";
            this.lblOfficeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOfficeInfo
            // 
            this.txtOfficeInfo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtOfficeInfo.Location = new System.Drawing.Point(90, 80);
            this.txtOfficeInfo.Name = "txtOfficeInfo";
            this.txtOfficeInfo.Size = new System.Drawing.Size(160, 19);
            this.txtOfficeInfo.TabIndex = 3;
            // 
            // lblMaxHeight
            // 
            this.lblMaxHeight.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMaxHeight.Location = new System.Drawing.Point(10, 285);
            this.lblMaxHeight.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMaxHeight.Name = "lblMaxHeight";
            this.lblMaxHeight.Size = new System.Drawing.Size(60, 20);
            this.lblMaxHeight.TabIndex = 41;
            this.lblMaxHeight.Text = "最高高さ:";
            this.lblMaxHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMaxHeight
            // 
            this.txtMaxHeight.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtMaxHeight.Location = new System.Drawing.Point(70, 285);
            this.txtMaxHeight.Name = "txtMaxHeight";
            this.txtMaxHeight.Size = new System.Drawing.Size(70, 19);
            this.txtMaxHeight.TabIndex = 16;
            this.txtMaxHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtEaveHeight
            // 
            this.txtEaveHeight.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtEaveHeight.Location = new System.Drawing.Point(205, 285);
            this.txtEaveHeight.Name = "txtEaveHeight";
            this.txtEaveHeight.Size = new System.Drawing.Size(70, 19);
            this.txtEaveHeight.TabIndex = 17;
            this.txtEaveHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblEaveHeight
            // 
            this.lblEaveHeight.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblEaveHeight.Location = new System.Drawing.Point(140, 285);
            this.lblEaveHeight.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEaveHeight.Name = "lblEaveHeight";
            this.lblEaveHeight.Size = new System.Drawing.Size(65, 20);
            this.lblEaveHeight.TabIndex = 42;
            this.lblEaveHeight.Text = "軒高:";
            this.lblEaveHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFloorLevel
            // 
            this.txtFloorLevel.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFloorLevel.Location = new System.Drawing.Point(340, 285);
            this.txtFloorLevel.Name = "txtFloorLevel";
            this.txtFloorLevel.Size = new System.Drawing.Size(70, 19);
            this.txtFloorLevel.TabIndex = 18;
            this.txtFloorLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFloorLevel
            // 
            this.lblFloorLevel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFloorLevel.Location = new System.Drawing.Point(275, 285);
            this.lblFloorLevel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFloorLevel.Name = "lblFloorLevel";
            this.lblFloorLevel.Size = new System.Drawing.Size(65, 20);
            this.lblFloorLevel.TabIndex = 43;
            this.lblFloorLevel.Text = "1階床高:";
            this.lblFloorLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboExcel
            // 
            this.cboExcel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExcel.FormattingEnabled = true;
            this.cboExcel.Items.AddRange(new object[] {
            "EnvelopeInputSheet_Ver.3.8.0_20250401.xlsx",
            "buiuchi_ver2.2_20240318.xlsx＋mokuzou_kodate_ver2.5_20250401.xlsx"});
            this.cboExcel.Location = new System.Drawing.Point(70, 235);
            this.cboExcel.Margin = new System.Windows.Forms.Padding(2);
            this.cboExcel.Name = "cboExcel";
            this.cboExcel.Size = new System.Drawing.Size(340, 20);
            this.cboExcel.TabIndex = 12;
            // 
            // lblExcel
            // 
            this.lblExcel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblExcel.Location = new System.Drawing.Point(5, 235);
            this.lblExcel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblExcel.Name = "lblExcel";
            this.lblExcel.Size = new System.Drawing.Size(65, 20);
            this.lblExcel.TabIndex = 38;
            this.lblExcel.Text = "Excelｼｰﾄ:";
            this.lblExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dp
            // 
            this.dp.AddGridLine = true;
            this.dp.AllowMove = false;
            this.dp.AllowObjectMove = false;
            this.dp.AllowResize = false;
            this.dp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dp.AreaZoom = false;
            this.dp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dp.BottomMargin = 38;
            this.dp.CheckApplicationName = false;
            this.dp.DashDotDotPattern = null;
            this.dp.DashDotPattern = null;
            this.dp.DashPattern = null;
            this.dp.DeformLine = 0F;
            this.dp.DeformLineLayers = null;
            this.dp.DeformPoint = 0F;
            this.dp.DeformPointLayers = null;
            this.dp.DotPattern = null;
            this.dp.DrawingMode = SYRALIO.DrawingModeEnum.Dim;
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
            this.dp.LeftMargin = 38;
            this.dp.LicenseKey = "";
            this.dp.Location = new System.Drawing.Point(425, 230);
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
            this.dp.MarkerShape = SYRALIO.PointShapeEnum.Circle;
            this.dp.MarkerSize = new System.Drawing.Size(10, 10);
            this.dp.MarkerStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.dp.MarkerWidth = 1F;
            this.dp.MaxUndo = 100;
            this.dp.MaxVertex = 100;
            this.dp.MinusXGrid = 0;
            this.dp.MinusYGrid = 0;
            this.dp.Mode = SYRALIO.ModeEnum.None;
            this.dp.Name = "dp";
            this.dp.Object = "";
            this.dp.OfflineCode = "";
            this.dp.OffsetX = 0F;
            this.dp.OffsetY = 0F;
            this.dp.Origin = new System.Drawing.Point(38, 38);
            this.dp.Ratio = 0.6333333F;
            this.dp.RedoFileName = "";
            this.dp.Redraw = true;
            this.dp.RightAngleOnly = false;
            this.dp.RightMargin = 0;
            this.dp.SelectMode = SYRALIO.SelectModeEnum.Zero;
            this.dp.SerialCode = "";
            this.dp.ShowCenterMarker = false;
            this.dp.ShowConerMarker = false;
            this.dp.ShowMidMarker = false;
            this.dp.Size = new System.Drawing.Size(76, 76);
            this.dp.SnapCrossPoint = false;
            this.dp.SnapDimensionEnd = false;
            this.dp.SnapGuideRectangleVertex = false;
            this.dp.SnapLineEnd = false;
            this.dp.SnapMode = SYRALIO.SnapModeEnum.GridOrPoint;
            this.dp.SnapPointObject = false;
            this.dp.SnapPolygonSideCrossPoint = false;
            this.dp.SnapPolygonVertex = false;
            this.dp.SnapRectangleVertex = false;
            this.dp.StretchPointSize = new System.Drawing.SizeF(50F, 50F);
            this.dp.StretchRect = null;
            this.dp.TabIndex = 139;
            this.dp.TableTemp = null;
            this.dp.TabStop = false;
            this.dp.TextRatio = 0.75F;
            this.dp.TopMargin = 0;
            this.dp.TrimR = 500F;
            this.dp.UndoFileName = "";
            this.dp.UseRightClick = false;
            this.dp.X = 0F;
            this.dp.XGrid = 6;
            this.dp.XMax = 60F;
            this.dp.XPitch = 10F;
            this.dp.Y = 0F;
            this.dp.YGrid = 6;
            this.dp.YMax = 60F;
            this.dp.YPitch = 10F;
            this.dp.ZoomingRatio = 1F;
            // 
            // nudAngle
            // 
            this.nudAngle.DecimalPlaces = 4;
            this.nudAngle.Location = new System.Drawing.Point(425, 210);
            this.nudAngle.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nudAngle.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nudAngle.Name = "nudAngle";
            this.nudAngle.Size = new System.Drawing.Size(76, 19);
            this.nudAngle.TabIndex = 19;
            this.nudAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // fgRoof
            // 
            this.fgRoof.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fgRoof.Location = new System.Drawing.Point(10, 460);
            this.fgRoof.Name = "fgRoof";
            this.fgRoof.Size = new System.Drawing.Size(220, 65);
            this.fgRoof.TabIndex = 21;
            // 
            // lblRoof
            // 
            this.lblRoof.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRoof.Location = new System.Drawing.Point(10, 440);
            this.lblRoof.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRoof.Name = "lblRoof";
            this.lblRoof.Size = new System.Drawing.Size(100, 20);
            this.lblRoof.TabIndex = 45;
            this.lblRoof.Text = "軒出・屋根勾配:";
            this.lblRoof.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fgFloor
            // 
            this.fgFloor.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fgFloor.Location = new System.Drawing.Point(235, 330);
            this.fgFloor.Name = "fgFloor";
            this.fgFloor.Size = new System.Drawing.Size(270, 105);
            this.fgFloor.StyleInfo = resources.GetString("fgFloor.StyleInfo");
            this.fgFloor.TabIndex = 20;
            // 
            // lblFloorInfo
            // 
            this.lblFloorInfo.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblFloorInfo.Location = new System.Drawing.Point(235, 310);
            this.lblFloorInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFloorInfo.Name = "lblFloorInfo";
            this.lblFloorInfo.Size = new System.Drawing.Size(135, 20);
            this.lblFloorInfo.TabIndex = 44;
            this.lblFloorInfo.Text = "階高・天井高・床面積:";
            this.lblFloorInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fgInsulation
            // 
            this.fgInsulation.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fgInsulation.Location = new System.Drawing.Point(10, 330);
            this.fgInsulation.Name = "fgInsulation";
            this.fgInsulation.Size = new System.Drawing.Size(220, 105);
            this.fgInsulation.StyleInfo = resources.GetString("fgInsulation.StyleInfo");
            this.fgInsulation.TabIndex = 143;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(10, 310);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.TabIndex = 142;
            this.label2.Text = "断熱方法:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(514, 551);
            this.Controls.Add(this.fgInsulation);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblFloorInfo);
            this.Controls.Add(this.fgFloor);
            this.Controls.Add(this.lblRoof);
            this.Controls.Add(this.fgRoof);
            this.Controls.Add(this.nudAngle);
            this.Controls.Add(this.dp);
            this.Controls.Add(this.cboExcel);
            this.Controls.Add(this.lblExcel);
            this.Controls.Add(this.txtFloorLevel);
            this.Controls.Add(this.lblFloorLevel);
            this.Controls.Add(this.txtEaveHeight);
            this.Controls.Add(this.lblEaveHeight);
            this.Controls.Add(this.txtMaxHeight);
            this.Controls.Add(this.lblMaxHeight);
            this.Controls.Add(this.lblArchitectInfo);
            this.Controls.Add(this.txtArchitectInfo);
            this.Controls.Add(this.lblOfficeInfo);
            this.Controls.Add(this.txtOfficeInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cboConstruction);
            this.Controls.Add(this.lblConstruction);
            this.Controls.Add(this.cboGrade);
            this.Controls.Add(this.lblGrade);
            this.Controls.Add(this.cboRegion);
            this.Controls.Add(this.lblRegion);
            this.Controls.Add(this.cboRoofType);
            this.Controls.Add(this.lblRoofType);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkHasPentHouse);
            this.Controls.Add(this.cboBuildSize);
            this.Controls.Add(this.lblBuildSize);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.lblMemo);
            this.Controls.Add(this.lblStaff);
            this.Controls.Add(this.txtStaff);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.txtCompany);
            this.Controls.Add(this.txtBuildAddress);
            this.Controls.Add(this.lblJobTitle);
            this.Controls.Add(this.txtJobTitle);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lblBuildAddress);
            this.Controls.Add(this.sts);
            this.Controls.Add(this.mnu);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmInfo_Load);
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.mnu.ResumeLayout(false);
            this.mnu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgRoof)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgFloor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgInsulation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
