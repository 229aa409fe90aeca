namespace ComponentManager
{
	partial class frmMain
	{
		private System.Windows.Forms.Label lblProducts;
		private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.Button btnFolder;
		private System.Windows.Forms.Label lblSerialCode;
		private System.Windows.Forms.TextBox txtSerialCode;
		private System.Windows.Forms.FolderBrowserDialog fbd;
		private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.Button btnCopySerialCode;
		private System.Windows.Forms.TextBox txtLicenseKey;
		private System.Windows.Forms.Label lblLicenseKey;
		private System.Windows.Forms.TextBox txtExpirationDate;
		private System.Windows.Forms.Label lblExpirationDate;
		private System.Windows.Forms.Button btnPasteLicenseKey;
		private System.Windows.Forms.Button btnQuit;
		private System.Windows.Forms.Button btnSetup;
		private System.Windows.Forms.Label lblPrompt;
		private System.Windows.Forms.Button btnCopyAddress;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.TextBox txtProducts;
        private System.Windows.Forms.StatusStrip sts;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.ToolTip tip;
        private System.Windows.Forms.TextBox txtSetupDate;
        private System.Windows.Forms.Label lblSetupDate;
        private System.Windows.Forms.TextBox txtOfflineCode;
        private System.Windows.Forms.TextBox txtVersion;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.LinkLabel lnkUrl;
        private System.Windows.Forms.Label lblOwner;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.lblProducts = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.btnFolder = new System.Windows.Forms.Button();
            this.lblSerialCode = new System.Windows.Forms.Label();
            this.txtSerialCode = new System.Windows.Forms.TextBox();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtLicenseKey = new System.Windows.Forms.TextBox();
            this.lblLicenseKey = new System.Windows.Forms.Label();
            this.btnCopySerialCode = new System.Windows.Forms.Button();
            this.btnPasteLicenseKey = new System.Windows.Forms.Button();
            this.lblExpirationDate = new System.Windows.Forms.Label();
            this.txtExpirationDate = new System.Windows.Forms.TextBox();
            this.btnSetup = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.btnCopyAddress = new System.Windows.Forms.Button();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtProducts = new System.Windows.Forms.TextBox();
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.tip = new System.Windows.Forms.ToolTip(this.components);
            this.txtSetupDate = new System.Windows.Forms.TextBox();
            this.lblSetupDate = new System.Windows.Forms.Label();
            this.txtOfflineCode = new System.Windows.Forms.TextBox();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lnkUrl = new System.Windows.Forms.LinkLabel();
            this.lblOwner = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.sts.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProducts
            // 
            this.lblProducts.Location = new System.Drawing.Point(10, 45);
            this.lblProducts.Name = "lblProducts";
            this.lblProducts.Size = new System.Drawing.Size(60, 20);
            this.lblProducts.TabIndex = 17;
            this.lblProducts.Text = "ｺﾝﾎﾟｰﾈﾝﾄ:";
            this.lblProducts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFolder
            // 
            this.txtFolder.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFolder.Location = new System.Drawing.Point(70, 165);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.ReadOnly = true;
            this.txtFolder.Size = new System.Drawing.Size(390, 19);
            this.txtFolder.TabIndex = 11;
            // 
            // lblFolder
            // 
            this.lblFolder.Location = new System.Drawing.Point(10, 165);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(60, 20);
            this.lblFolder.TabIndex = 24;
            this.lblFolder.Text = "保存先:";
            this.lblFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnFolder
            // 
            this.btnFolder.Location = new System.Drawing.Point(460, 165);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(45, 22);
            this.btnFolder.TabIndex = 12;
            this.btnFolder.Text = "参照";
            this.btnFolder.UseVisualStyleBackColor = true;
            // 
            // lblSerialCode
            // 
            this.lblSerialCode.Location = new System.Drawing.Point(10, 105);
            this.lblSerialCode.Name = "lblSerialCode";
            this.lblSerialCode.Size = new System.Drawing.Size(60, 20);
            this.lblSerialCode.TabIndex = 20;
            this.lblSerialCode.Text = "ｼﾘｱﾙｺｰﾄﾞ:";
            this.lblSerialCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSerialCode
            // 
            this.txtSerialCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtSerialCode.Location = new System.Drawing.Point(70, 105);
            this.txtSerialCode.Name = "txtSerialCode";
            this.txtSerialCode.ReadOnly = true;
            this.txtSerialCode.Size = new System.Drawing.Size(200, 19);
            this.txtSerialCode.TabIndex = 5;
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // txtLicenseKey
            // 
            this.txtLicenseKey.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLicenseKey.Location = new System.Drawing.Point(70, 135);
            this.txtLicenseKey.Name = "txtLicenseKey";
            this.txtLicenseKey.Size = new System.Drawing.Size(200, 19);
            this.txtLicenseKey.TabIndex = 8;
            // 
            // lblLicenseKey
            // 
            this.lblLicenseKey.Location = new System.Drawing.Point(10, 135);
            this.lblLicenseKey.Name = "lblLicenseKey";
            this.lblLicenseKey.Size = new System.Drawing.Size(60, 20);
            this.lblLicenseKey.TabIndex = 22;
            this.lblLicenseKey.Text = "ﾗｲｾﾝｽｷｰ:";
            this.lblLicenseKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCopySerialCode
            // 
            this.btnCopySerialCode.Location = new System.Drawing.Point(270, 105);
            this.btnCopySerialCode.Name = "btnCopySerialCode";
            this.btnCopySerialCode.Size = new System.Drawing.Size(45, 22);
            this.btnCopySerialCode.TabIndex = 6;
            this.btnCopySerialCode.Text = "copy";
            this.btnCopySerialCode.UseVisualStyleBackColor = true;
            // 
            // btnPasteLicenseKey
            // 
            this.btnPasteLicenseKey.Location = new System.Drawing.Point(270, 135);
            this.btnPasteLicenseKey.Name = "btnPasteLicenseKey";
            this.btnPasteLicenseKey.Size = new System.Drawing.Size(45, 22);
            this.btnPasteLicenseKey.TabIndex = 9;
            this.btnPasteLicenseKey.Text = "paste";
            this.btnPasteLicenseKey.UseVisualStyleBackColor = true;
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.Location = new System.Drawing.Point(325, 135);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Size = new System.Drawing.Size(60, 20);
            this.lblExpirationDate.TabIndex = 23;
            this.lblExpirationDate.Text = "有効期限:";
            this.lblExpirationDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtExpirationDate
            // 
            this.txtExpirationDate.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtExpirationDate.Location = new System.Drawing.Point(385, 135);
            this.txtExpirationDate.Name = "txtExpirationDate";
            this.txtExpirationDate.ReadOnly = true;
            this.txtExpirationDate.Size = new System.Drawing.Size(120, 19);
            this.txtExpirationDate.TabIndex = 10;
            // 
            // btnSetup
            // 
            this.btnSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetup.Location = new System.Drawing.Point(380, 205);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(60, 25);
            this.btnSetup.TabIndex = 14;
            this.btnSetup.Text = "ｾｯﾄｱｯﾌﾟ";
            this.btnSetup.UseVisualStyleBackColor = true;
            // 
            // btnQuit
            // 
            this.btnQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnQuit.Location = new System.Drawing.Point(445, 205);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(60, 25);
            this.btnQuit.TabIndex = 15;
            this.btnQuit.Text = "終了";
            this.btnQuit.UseVisualStyleBackColor = true;
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(10, 10);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(341, 12);
            this.lblPrompt.TabIndex = 16;
            this.lblPrompt.Text = "ｼﾘｱﾙｺｰﾄﾞを販売元ｱﾄﾞﾚｽに送付し、ﾗｲｾﾝｽｷｰを購入して下さい。";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCopyAddress
            // 
            this.btnCopyAddress.Location = new System.Drawing.Point(270, 75);
            this.btnCopyAddress.Name = "btnCopyAddress";
            this.btnCopyAddress.Size = new System.Drawing.Size(45, 22);
            this.btnCopyAddress.TabIndex = 3;
            this.btnCopyAddress.Text = "copy";
            this.btnCopyAddress.UseVisualStyleBackColor = true;
            // 
            // txtAddress
            // 
            this.txtAddress.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtAddress.Location = new System.Drawing.Point(70, 75);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(200, 19);
            this.txtAddress.TabIndex = 2;
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(10, 75);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(60, 20);
            this.lblAddress.TabIndex = 19;
            this.lblAddress.Text = "ﾒｰﾙｱﾄﾞﾚｽ:";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProducts
            // 
            this.txtProducts.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtProducts.Location = new System.Drawing.Point(70, 45);
            this.txtProducts.Name = "txtProducts";
            this.txtProducts.ReadOnly = true;
            this.txtProducts.Size = new System.Drawing.Size(245, 19);
            this.txtProducts.TabIndex = 0;
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 239);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(524, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 26;
            this.sts.Text = "statusStrip1";
            // 
            // sl
            // 
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            // 
            // txtSetupDate
            // 
            this.txtSetupDate.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtSetupDate.Location = new System.Drawing.Point(385, 105);
            this.txtSetupDate.Name = "txtSetupDate";
            this.txtSetupDate.ReadOnly = true;
            this.txtSetupDate.Size = new System.Drawing.Size(120, 19);
            this.txtSetupDate.TabIndex = 7;
            // 
            // lblSetupDate
            // 
            this.lblSetupDate.Location = new System.Drawing.Point(325, 105);
            this.lblSetupDate.Name = "lblSetupDate";
            this.lblSetupDate.Size = new System.Drawing.Size(60, 20);
            this.lblSetupDate.TabIndex = 21;
            this.lblSetupDate.Text = "ｾｯﾄｱｯﾌﾟ:";
            this.lblSetupDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOfflineCode
            // 
            this.txtOfflineCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtOfflineCode.Location = new System.Drawing.Point(385, 75);
            this.txtOfflineCode.Name = "txtOfflineCode";
            this.txtOfflineCode.ReadOnly = true;
            this.txtOfflineCode.Size = new System.Drawing.Size(120, 19);
            this.txtOfflineCode.TabIndex = 4;
            this.txtOfflineCode.Visible = false;
            // 
            // txtVersion
            // 
            this.txtVersion.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtVersion.Location = new System.Drawing.Point(385, 45);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.ReadOnly = true;
            this.txtVersion.Size = new System.Drawing.Size(120, 19);
            this.txtVersion.TabIndex = 1;
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(325, 45);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(60, 20);
            this.lblVersion.TabIndex = 18;
            this.lblVersion.Text = "ﾊﾞｰｼﾞｮﾝ:";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lnkUrl
            // 
            this.lnkUrl.AutoSize = true;
            this.lnkUrl.Location = new System.Drawing.Point(70, 205);
            this.lnkUrl.Name = "lnkUrl";
            this.lnkUrl.Size = new System.Drawing.Size(149, 12);
            this.lnkUrl.TabIndex = 13;
            this.lnkUrl.TabStop = true;
            this.lnkUrl.Text = "https://vendor.example/";
            // 
            // lblOwner
            // 
            this.lblOwner.Location = new System.Drawing.Point(10, 200);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(60, 20);
            this.lblOwner.TabIndex = 25;
            this.lblOwner.Text = "販売元:";
            this.lblOwner.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmMain
            // 
            this.AcceptButton = this.btnSetup;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnQuit;
            this.ClientSize = new System.Drawing.Size(524, 261);
            this.Controls.Add(this.lblOwner);
            this.Controls.Add(this.lnkUrl);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.txtOfflineCode);
            this.Controls.Add(this.txtSetupDate);
            this.Controls.Add(this.lblSetupDate);
            this.Controls.Add(this.sts);
            this.Controls.Add(this.txtProducts);
            this.Controls.Add(this.btnCopyAddress);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnSetup);
            this.Controls.Add(this.txtExpirationDate);
            this.Controls.Add(this.lblExpirationDate);
            this.Controls.Add(this.btnPasteLicenseKey);
            this.Controls.Add(this.btnCopySerialCode);
            this.Controls.Add(this.txtLicenseKey);
            this.Controls.Add(this.lblLicenseKey);
            this.Controls.Add(this.txtSerialCode);
            this.Controls.Add(this.lblSerialCode);
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.lblProducts);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
