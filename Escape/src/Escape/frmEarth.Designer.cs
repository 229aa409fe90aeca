namespace Escape
{
    partial class frmEarth
    {
        private System.Windows.Forms.StatusStrip sts;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.ErrorProvider err;
        private System.Windows.Forms.ComboBox cboKind;
        private System.Windows.Forms.Label lblKind;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.TextBox txtLevel;
        private System.Windows.Forms.Label lblTotalArea;
        private System.Windows.Forms.TextBox txtTotalArea;
        private System.Windows.Forms.Label lblPrompt;
        private SYRALIO.FlexGridEx fg;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnUpdate;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEarth));
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.cboKind = new System.Windows.Forms.ComboBox();
            this.lblKind = new System.Windows.Forms.Label();
            this.lblLevel = new System.Windows.Forms.Label();
            this.txtLevel = new System.Windows.Forms.TextBox();
            this.lblTotalArea = new System.Windows.Forms.Label();
            this.txtTotalArea = new System.Windows.Forms.TextBox();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.fg = new SYRALIO.FlexGridEx();
            this.sts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.SuspendLayout();
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 189);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(344, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 11;
            // 
            // sl
            // 
            this.sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            this.sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // cboKind
            // 
            this.cboKind.FormattingEnabled = true;
            this.cboKind.Items.AddRange(new object[] {
            "基礎断熱",
            "玄関土間",
            "勝手口土間",
            "その他"});
            this.cboKind.Location = new System.Drawing.Point(60, 35);
            this.cboKind.Name = "cboKind";
            this.cboKind.Size = new System.Drawing.Size(120, 20);
            this.cboKind.TabIndex = 12;
            // 
            // lblKind
            // 
            this.lblKind.Location = new System.Drawing.Point(10, 35);
            this.lblKind.Name = "lblKind";
            this.lblKind.Size = new System.Drawing.Size(50, 20);
            this.lblKind.TabIndex = 16;
            this.lblKind.Text = "部位名:";
            this.lblKind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLevel
            // 
            this.lblLevel.Location = new System.Drawing.Point(190, 35);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(65, 20);
            this.lblLevel.TabIndex = 17;
            this.lblLevel.Text = "ﾚﾍﾞﾙ(GL+):";
            this.lblLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLevel
            // 
            this.txtLevel.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLevel.Location = new System.Drawing.Point(255, 35);
            this.txtLevel.Name = "txtLevel";
            this.txtLevel.Size = new System.Drawing.Size(70, 19);
            this.txtLevel.TabIndex = 13;
            this.txtLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalArea
            // 
            this.lblTotalArea.Location = new System.Drawing.Point(15, 60);
            this.lblTotalArea.Name = "lblTotalArea";
            this.lblTotalArea.Size = new System.Drawing.Size(45, 20);
            this.lblTotalArea.TabIndex = 18;
            this.lblTotalArea.Text = "面積:";
            this.lblTotalArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalArea
            // 
            this.txtTotalArea.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtTotalArea.Location = new System.Drawing.Point(60, 60);
            this.txtTotalArea.Name = "txtTotalArea";
            this.txtTotalArea.Size = new System.Drawing.Size(70, 19);
            this.txtTotalArea.TabIndex = 14;
            this.txtTotalArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(10, 10);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(293, 12);
            this.lblPrompt.TabIndex = 15;
            this.lblPrompt.Text = "土間床ﾃﾞｰﾀを編集して下さい。※ﾚﾍﾞﾙはmm、面積はm2";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(275, 160);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 25);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.Location = new System.Drawing.Point(210, 160);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(2);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 25);
            this.btnUpdate.TabIndex = 19;
            this.btnUpdate.Text = "更新";
            // 
            // fg
            // 
            this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fg.Location = new System.Drawing.Point(5, 85);
            this.fg.Name = "fg";
            this.fg.Size = new System.Drawing.Size(330, 65);
            this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
            this.fg.TabIndex = 21;
            // 
            // frmEarth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(344, 211);
            this.Controls.Add(this.fg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.cboKind);
            this.Controls.Add(this.lblKind);
            this.Controls.Add(this.lblLevel);
            this.Controls.Add(this.txtLevel);
            this.Controls.Add(this.lblTotalArea);
            this.Controls.Add(this.txtTotalArea);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.sts);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmEarth";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEarth_FormClosed);
            this.Load += new System.EventHandler(this.frmEarth_Load);
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
