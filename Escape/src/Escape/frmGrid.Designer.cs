namespace Escape
{
	partial class frmGrid
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGrid));
			this.ctm = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctmCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.fg = new SYRALIO.FlexGridEx();
			this.sts = new System.Windows.Forms.StatusStrip();
			this.sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.mnu = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.lblResult = new System.Windows.Forms.Label();
			this.ctm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
			this.sts.SuspendLayout();
			this.mnu.SuspendLayout();
			this.SuspendLayout();
			//
			// ctm
			//
			this.ctm.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.ctm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ctmCopy,
			this.ctmSelectAll});
			this.ctm.Name = "ctm";
			this.ctm.Size = new System.Drawing.Size(161, 48);
			//
			// ctmCopy
			//
			this.ctmCopy.Name = "ctmCopy";
			this.ctmCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.ctmCopy.Size = new System.Drawing.Size(160, 22);
			this.ctmCopy.Text = "ｺﾋﾟｰ";
			//
			// ctmSelectAll
			//
			this.ctmSelectAll.Name = "ctmSelectAll";
			this.ctmSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.ctmSelectAll.Size = new System.Drawing.Size(160, 22);
			this.ctmSelectAll.Text = "全て選択";
			//
			// fg
			//
			this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
			this.fg.ContextMenuStrip = this.ctm;
			this.fg.Location = new System.Drawing.Point(5, 30);
			this.fg.Name = "fg";
			this.fg.Size = new System.Drawing.Size(975, 670);
			this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
			this.fg.TabIndex = 1;
			//
			// sts
			//
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sl});
			this.sts.Location = new System.Drawing.Point(0, 739);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(984, 22);
			this.sts.TabIndex = 30;
			//
			// sl
			//
			this.sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.sl.Name = "sl";
			this.sl.Size = new System.Drawing.Size(0, 17);
			this.sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// btnCancel
			//
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCancel.Location = new System.Drawing.Point(915, 710);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 25);
			this.btnCancel.TabIndex = 167;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			//
			// btnUpdate
			//
			this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUpdate.Location = new System.Drawing.Point(850, 710);
			this.btnUpdate.Margin = new System.Windows.Forms.Padding(2);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(60, 25);
			this.btnUpdate.TabIndex = 166;
			this.btnUpdate.Text = "更新";
			//
			// mnu
			//
			this.mnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuFile,
			this.mnuEdit});
			this.mnu.Location = new System.Drawing.Point(0, 0);
			this.mnu.Name = "mnu";
			this.mnu.Size = new System.Drawing.Size(984, 24);
			this.mnu.TabIndex = 168;
			this.mnu.Text = "menuStrip1";
			//
			// mnuFile
			//
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuPrint});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(57, 20);
			this.mnuFile.Text = "ﾌｧｲﾙ(&F)";
			//
			// mnuPrint
			//
			this.mnuPrint.Name = "mnuPrint";
			this.mnuPrint.Size = new System.Drawing.Size(98, 22);
			this.mnuPrint.Text = "印刷";
			//
			// mnuEdit
			//
			this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuCopy,
			this.mnuSelectAll});
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit.Size = new System.Drawing.Size(57, 20);
			this.mnuEdit.Text = "編集(&E)";
			//
			// mnuCopy
			//
			this.mnuCopy.Name = "mnuCopy";
			this.mnuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.mnuCopy.Size = new System.Drawing.Size(160, 22);
			this.mnuCopy.Text = "ｺﾋﾟｰ";
			//
			// mnuSelectAll
			//
			this.mnuSelectAll.Name = "mnuSelectAll";
			this.mnuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.mnuSelectAll.Size = new System.Drawing.Size(160, 22);
			this.mnuSelectAll.Text = "全て選択";
			//
			// lblResult
			//
			this.lblResult.AutoSize = true;
			this.lblResult.ForeColor = System.Drawing.Color.Blue;
			this.lblResult.Location = new System.Drawing.Point(600, 10);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(29, 12);
			this.lblResult.TabIndex = 169;
			this.lblResult.Text = "結果";
			this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblResult.Visible = false;
			//
			// frmGrid
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(984, 761);
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.sts);
			this.Controls.Add(this.mnu);
			this.Controls.Add(this.fg);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.mnu;
			this.Name = "frmGrid";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmGrid_Load);
			this.ctm.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			this.mnu.ResumeLayout(false);
			this.mnu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
