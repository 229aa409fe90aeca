namespace Escape
{
    partial class frmRoof
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRoof));
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.rdoEast = new System.Windows.Forms.RadioButton();
            this.rdoWest = new System.Windows.Forms.RadioButton();
            this.rdoSouth = new System.Windows.Forms.RadioButton();
            this.rdoNorth = new System.Windows.Forms.RadioButton();
            this.lblDirection = new System.Windows.Forms.Label();
            this.lblSlope = new System.Windows.Forms.Label();
            this.cboSlope = new System.Windows.Forms.ComboBox();
            this.lblLower = new System.Windows.Forms.Label();
            this.txtLower = new System.Windows.Forms.TextBox();
            this.txtUpper = new System.Windows.Forms.TextBox();
            this.lblUpper = new System.Windows.Forms.Label();
            this.chkFukiRoof = new System.Windows.Forms.CheckBox();
            this.btnType = new System.Windows.Forms.Button();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.rdoNone = new System.Windows.Forms.RadioButton();
            this.lblExceptArea = new System.Windows.Forms.Label();
            this.txtExceptArea = new System.Windows.Forms.TextBox();
            this.lblTotalArea = new System.Windows.Forms.Label();
            this.txtTotalArea = new System.Windows.Forms.TextBox();
            this.cboTempCoef = new System.Windows.Forms.ComboBox();
            this.lblTempCoef = new System.Windows.Forms.Label();
            this.lblUi = new System.Windows.Forms.Label();
            this.txtUi = new System.Windows.Forms.TextBox();
            this.lblRoofEtaH = new System.Windows.Forms.Label();
            this.txtRoofEtaH = new System.Windows.Forms.TextBox();
            this.lblRoofEtaC = new System.Windows.Forms.Label();
            this.txtRoofEtaC = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.sts.SuspendLayout();
            this.SuspendLayout();
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 239);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(354, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 1;
            this.sts.Text = "statusStrip1";
            // 
            // sl
            // 
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(10, 10);
            this.lblPrompt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(161, 12);
            this.lblPrompt.TabIndex = 18;
            this.lblPrompt.Text = "屋根ﾃﾞｰﾀを編集して下さい。";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(285, 210);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 25);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.Location = new System.Drawing.Point(220, 210);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 25);
            this.btnUpdate.TabIndex = 16;
            this.btnUpdate.Text = "更新";
            // 
            // rdoEast
            // 
            this.rdoEast.Location = new System.Drawing.Point(244, 30);
            this.rdoEast.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rdoEast.Name = "rdoEast";
            this.rdoEast.Size = new System.Drawing.Size(28, 20);
            this.rdoEast.TabIndex = 62;
            this.rdoEast.Text = "→";
            this.rdoEast.UseVisualStyleBackColor = true;
            // 
            // rdoWest
            // 
            this.rdoWest.Location = new System.Drawing.Point(192, 30);
            this.rdoWest.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rdoWest.Name = "rdoWest";
            this.rdoWest.Size = new System.Drawing.Size(28, 20);
            this.rdoWest.TabIndex = 61;
            this.rdoWest.Text = "←";
            this.rdoWest.UseVisualStyleBackColor = true;
            // 
            // rdoSouth
            // 
            this.rdoSouth.Location = new System.Drawing.Point(140, 30);
            this.rdoSouth.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rdoSouth.Name = "rdoSouth";
            this.rdoSouth.Size = new System.Drawing.Size(28, 20);
            this.rdoSouth.TabIndex = 60;
            this.rdoSouth.Text = "↓";
            this.rdoSouth.UseVisualStyleBackColor = true;
            // 
            // rdoNorth
            // 
            this.rdoNorth.Checked = true;
            this.rdoNorth.Location = new System.Drawing.Point(88, 30);
            this.rdoNorth.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rdoNorth.Name = "rdoNorth";
            this.rdoNorth.Size = new System.Drawing.Size(28, 20);
            this.rdoNorth.TabIndex = 59;
            this.rdoNorth.TabStop = true;
            this.rdoNorth.Text = "↑";
            this.rdoNorth.UseVisualStyleBackColor = true;
            // 
            // lblDirection
            // 
            this.lblDirection.Location = new System.Drawing.Point(8, 30);
            this.lblDirection.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(75, 20);
            this.lblDirection.TabIndex = 63;
            this.lblDirection.Text = "勾配方向:";
            this.lblDirection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSlope
            // 
            this.lblSlope.Location = new System.Drawing.Point(8, 55);
            this.lblSlope.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSlope.Name = "lblSlope";
            this.lblSlope.Size = new System.Drawing.Size(75, 20);
            this.lblSlope.TabIndex = 64;
            this.lblSlope.Text = "勾配(/10):";
            this.lblSlope.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboSlope
            // 
            this.cboSlope.FormattingEnabled = true;
            this.cboSlope.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "8",
            "10"});
            this.cboSlope.Location = new System.Drawing.Point(83, 55);
            this.cboSlope.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cboSlope.Name = "cboSlope";
            this.cboSlope.Size = new System.Drawing.Size(50, 20);
            this.cboSlope.TabIndex = 65;
            // 
            // lblLower
            // 
            this.lblLower.Location = new System.Drawing.Point(8, 80);
            this.lblLower.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLower.Name = "lblLower";
            this.lblLower.Size = new System.Drawing.Size(75, 20);
            this.lblLower.TabIndex = 66;
            this.lblLower.Text = "水下ﾚﾍﾞﾙ:";
            this.lblLower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLower
            // 
            this.txtLower.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLower.Location = new System.Drawing.Point(83, 80);
            this.txtLower.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtLower.Name = "txtLower";
            this.txtLower.Size = new System.Drawing.Size(50, 19);
            this.txtLower.TabIndex = 67;
            this.txtLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtUpper
            // 
            this.txtUpper.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtUpper.Location = new System.Drawing.Point(280, 80);
            this.txtUpper.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtUpper.Name = "txtUpper";
            this.txtUpper.Size = new System.Drawing.Size(50, 19);
            this.txtUpper.TabIndex = 69;
            this.txtUpper.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUpper
            // 
            this.lblUpper.Location = new System.Drawing.Point(215, 80);
            this.lblUpper.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUpper.Name = "lblUpper";
            this.lblUpper.Size = new System.Drawing.Size(65, 20);
            this.lblUpper.TabIndex = 68;
            this.lblUpper.Text = "水上ﾚﾍﾞﾙ:";
            this.lblUpper.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkFukiRoof
            // 
            this.chkFukiRoof.BackColor = System.Drawing.SystemColors.Control;
            this.chkFukiRoof.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFukiRoof.Location = new System.Drawing.Point(215, 55);
            this.chkFukiRoof.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.chkFukiRoof.Name = "chkFukiRoof";
            this.chkFukiRoof.Size = new System.Drawing.Size(82, 20);
            this.chkFukiRoof.TabIndex = 70;
            this.chkFukiRoof.Text = "母屋下げ:";
            this.chkFukiRoof.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFukiRoof.UseVisualStyleBackColor = false;
            this.chkFukiRoof.Visible = false;
            // 
            // btnType
            // 
            this.btnType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnType.Location = new System.Drawing.Point(330, 105);
            this.btnType.Name = "btnType";
            this.btnType.Size = new System.Drawing.Size(20, 20);
            this.btnType.TabIndex = 72;
            this.btnType.Text = "…";
            // 
            // cboType
            // 
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(83, 105);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(247, 20);
            this.cboType.TabIndex = 71;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(8, 105);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(75, 20);
            this.lblType.TabIndex = 74;
            this.lblType.Text = "外皮名:";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rdoNone
            // 
            this.rdoNone.Location = new System.Drawing.Point(295, 30);
            this.rdoNone.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rdoNone.Name = "rdoNone";
            this.rdoNone.Size = new System.Drawing.Size(35, 20);
            this.rdoNone.TabIndex = 76;
            this.rdoNone.Text = "無";
            this.rdoNone.UseVisualStyleBackColor = true;
            // 
            // lblExceptArea
            // 
            this.lblExceptArea.Location = new System.Drawing.Point(215, 130);
            this.lblExceptArea.Name = "lblExceptArea";
            this.lblExceptArea.Size = new System.Drawing.Size(65, 20);
            this.lblExceptArea.TabIndex = 80;
            this.lblExceptArea.Text = "除外面積:";
            this.lblExceptArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtExceptArea
            // 
            this.txtExceptArea.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtExceptArea.Location = new System.Drawing.Point(280, 130);
            this.txtExceptArea.Name = "txtExceptArea";
            this.txtExceptArea.Size = new System.Drawing.Size(50, 19);
            this.txtExceptArea.TabIndex = 78;
            this.txtExceptArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalArea
            // 
            this.lblTotalArea.Location = new System.Drawing.Point(8, 130);
            this.lblTotalArea.Name = "lblTotalArea";
            this.lblTotalArea.Size = new System.Drawing.Size(75, 20);
            this.lblTotalArea.TabIndex = 79;
            this.lblTotalArea.Text = "面積:";
            this.lblTotalArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalArea
            // 
            this.txtTotalArea.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtTotalArea.Location = new System.Drawing.Point(83, 130);
            this.txtTotalArea.Name = "txtTotalArea";
            this.txtTotalArea.Size = new System.Drawing.Size(50, 19);
            this.txtTotalArea.TabIndex = 77;
            this.txtTotalArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboTempCoef
            // 
            this.cboTempCoef.FormattingEnabled = true;
            this.cboTempCoef.Items.AddRange(new object[] {
            "1.0",
            "0.7"});
            this.cboTempCoef.Location = new System.Drawing.Point(280, 155);
            this.cboTempCoef.Name = "cboTempCoef";
            this.cboTempCoef.Size = new System.Drawing.Size(50, 20);
            this.cboTempCoef.TabIndex = 84;
            // 
            // lblTempCoef
            // 
            this.lblTempCoef.Location = new System.Drawing.Point(205, 155);
            this.lblTempCoef.Name = "lblTempCoef";
            this.lblTempCoef.Size = new System.Drawing.Size(75, 20);
            this.lblTempCoef.TabIndex = 83;
            this.lblTempCoef.Text = "温度差係数:";
            this.lblTempCoef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUi
            // 
            this.lblUi.Location = new System.Drawing.Point(23, 155);
            this.lblUi.Name = "lblUi";
            this.lblUi.Size = new System.Drawing.Size(60, 20);
            this.lblUi.TabIndex = 82;
            this.lblUi.Text = "熱貫流率:";
            this.lblUi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUi
            // 
            this.txtUi.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtUi.Location = new System.Drawing.Point(83, 155);
            this.txtUi.Name = "txtUi";
            this.txtUi.Size = new System.Drawing.Size(50, 19);
            this.txtUi.TabIndex = 81;
            this.txtUi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRoofEtaH
            // 
            this.lblRoofEtaH.Location = new System.Drawing.Point(170, 180);
            this.lblRoofEtaH.Name = "lblRoofEtaH";
            this.lblRoofEtaH.Size = new System.Drawing.Size(110, 20);
            this.lblRoofEtaH.TabIndex = 88;
            this.lblRoofEtaH.Text = "日射熱取得量(暖):";
            this.lblRoofEtaH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRoofEtaH
            // 
            this.txtRoofEtaH.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtRoofEtaH.Location = new System.Drawing.Point(280, 180);
            this.txtRoofEtaH.Name = "txtRoofEtaH";
            this.txtRoofEtaH.ReadOnly = true;
            this.txtRoofEtaH.Size = new System.Drawing.Size(50, 19);
            this.txtRoofEtaH.TabIndex = 86;
            this.txtRoofEtaH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRoofEtaC
            // 
            this.lblRoofEtaC.Location = new System.Drawing.Point(5, 180);
            this.lblRoofEtaC.Name = "lblRoofEtaC";
            this.lblRoofEtaC.Size = new System.Drawing.Size(110, 20);
            this.lblRoofEtaC.TabIndex = 87;
            this.lblRoofEtaC.Text = "日射熱取得量(冷):";
            this.lblRoofEtaC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRoofEtaC
            // 
            this.txtRoofEtaC.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtRoofEtaC.Location = new System.Drawing.Point(115, 180);
            this.txtRoofEtaC.Name = "txtRoofEtaC";
            this.txtRoofEtaC.ReadOnly = true;
            this.txtRoofEtaC.Size = new System.Drawing.Size(50, 19);
            this.txtRoofEtaC.TabIndex = 85;
            this.txtRoofEtaC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // frmRoof
            // 
            this.AcceptButton = this.btnUpdate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 261);
            this.Controls.Add(this.lblRoofEtaH);
            this.Controls.Add(this.txtRoofEtaH);
            this.Controls.Add(this.lblRoofEtaC);
            this.Controls.Add(this.txtRoofEtaC);
            this.Controls.Add(this.cboTempCoef);
            this.Controls.Add(this.lblTempCoef);
            this.Controls.Add(this.lblUi);
            this.Controls.Add(this.txtUi);
            this.Controls.Add(this.lblExceptArea);
            this.Controls.Add(this.txtExceptArea);
            this.Controls.Add(this.lblTotalArea);
            this.Controls.Add(this.txtTotalArea);
            this.Controls.Add(this.rdoNone);
            this.Controls.Add(this.btnType);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.chkFukiRoof);
            this.Controls.Add(this.txtUpper);
            this.Controls.Add(this.lblUpper);
            this.Controls.Add(this.txtLower);
            this.Controls.Add(this.lblLower);
            this.Controls.Add(this.rdoNorth);
            this.Controls.Add(this.cboSlope);
            this.Controls.Add(this.lblSlope);
            this.Controls.Add(this.lblDirection);
            this.Controls.Add(this.rdoEast);
            this.Controls.Add(this.rdoWest);
            this.Controls.Add(this.rdoSouth);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.sts);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmRoof";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRoof_FormClosed);
            this.Load += new System.EventHandler(this.frmRoof_Load);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ErrorProvider err;
        private System.Windows.Forms.StatusStrip sts;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Label lblDirection;
        private System.Windows.Forms.RadioButton rdoEast;
        private System.Windows.Forms.RadioButton rdoWest;
        private System.Windows.Forms.RadioButton rdoSouth;
        private System.Windows.Forms.RadioButton rdoNorth;
        private System.Windows.Forms.Label lblSlope;
        private System.Windows.Forms.CheckBox chkFukiRoof;
        private System.Windows.Forms.TextBox txtUpper;
        private System.Windows.Forms.Label lblUpper;
        private System.Windows.Forms.TextBox txtLower;
        private System.Windows.Forms.Label lblLower;
        private System.Windows.Forms.ComboBox cboSlope;
        private System.Windows.Forms.RadioButton rdoNone;
        private System.Windows.Forms.Button btnType;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblExceptArea;
        private System.Windows.Forms.TextBox txtExceptArea;
        private System.Windows.Forms.Label lblTotalArea;
        private System.Windows.Forms.TextBox txtTotalArea;
        private System.Windows.Forms.ComboBox cboTempCoef;
        private System.Windows.Forms.Label lblTempCoef;
        private System.Windows.Forms.Label lblUi;
        private System.Windows.Forms.TextBox txtUi;
        private System.Windows.Forms.Label lblRoofEtaH;
        private System.Windows.Forms.TextBox txtRoofEtaH;
        private System.Windows.Forms.Label lblRoofEtaC;
        private System.Windows.Forms.TextBox txtRoofEtaC;
    }
}
