using System.Windows.Forms;

namespace Escape;

partial class frmImage
{
    /// <summary> 
    /// 必要なデザイナｰ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.ErrorProvider err;
	private System.Windows.Forms.ComboBox cboRatio;
	private System.Windows.Forms.Panel pnl;
	private System.Windows.Forms.PictureBox pic;
	private System.Windows.Forms.Button btnOk;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Label lblPrompt;
	private System.Windows.Forms.Label lblRatio;
	private System.Windows.Forms.Label lblRatioUnit;
	private System.Windows.Forms.Label lblP1;
	private System.Windows.Forms.Label lblP2;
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

	#region フォーム デザイナによって生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        err = new System.Windows.Forms.ErrorProvider(components);
        cboRatio = new System.Windows.Forms.ComboBox();
        pnl = new System.Windows.Forms.Panel();
        pic = new System.Windows.Forms.PictureBox();
        btnOk = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        lblPrompt = new System.Windows.Forms.Label();
        lblRatio = new System.Windows.Forms.Label();
        lblRatioUnit = new System.Windows.Forms.Label();
        lblP1 = new System.Windows.Forms.Label();
        lblP2 = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)err).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pic).BeginInit();
        pnl.SuspendLayout();
        SuspendLayout();
        // 
        // err
        // 
        err.ContainerControl = this;
        // 
        // cboRatio
        // 
        cboRatio.ImeMode = System.Windows.Forms.ImeMode.Off;
        cboRatio.Items.AddRange(new object[] { "25", "50", "100", "200" });
        cboRatio.Location = new System.Drawing.Point(75, 30);
        cboRatio.Margin = new System.Windows.Forms.Padding(2);
        cboRatio.Name = "cboRatio";
        cboRatio.Size = new System.Drawing.Size(60, 20);
        cboRatio.TabIndex = 0;
        // 
        // pnl
        // 
        pnl.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        pnl.AutoScroll = true;
        pnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        pnl.Location = new System.Drawing.Point(10, 55);
        pnl.Margin = new System.Windows.Forms.Padding(2);
        pnl.Name = "pnl";
        pnl.Size = new System.Drawing.Size(580, 380);
        pnl.TabIndex = 1;
        pnl.Controls.Add(pic);
        // 
        // pic
        // 
        pic.Cursor = System.Windows.Forms.Cursors.Cross;
        pic.Location = new System.Drawing.Point(0, 0);
        pic.Name = "pic";
        pic.Size = new System.Drawing.Size(100, 100);
        pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        pic.TabIndex = 2;
        pic.TabStop = false;
        // 
        // btnOk
        // 
        btnOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
        btnOk.Location = new System.Drawing.Point(465, 445);
        btnOk.Margin = new System.Windows.Forms.Padding(2);
        btnOk.Name = "btnOk";
        btnOk.Size = new System.Drawing.Size(60, 25);
        btnOk.TabIndex = 3;
        btnOk.Text = "OK";
        // 
        // btnCancel
        // 
        btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnCancel.CausesValidation = false;
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
        btnCancel.Location = new System.Drawing.Point(530, 445);
        btnCancel.Margin = new System.Windows.Forms.Padding(2);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(60, 25);
        btnCancel.TabIndex = 4;
        btnCancel.Text = "ｷｬﾝｾﾙ";
        // 
        // lblPrompt
        // 
        lblPrompt.AutoSize = true;
        lblPrompt.Location = new System.Drawing.Point(10, 10);
        lblPrompt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblPrompt.Name = "lblPrompt";
        lblPrompt.Size = new System.Drawing.Size(197, 12);
        lblPrompt.TabIndex = 5;
        lblPrompt.Text = "ｲﾒｰｼﾞ上の基準点を2点ｸﾘｯｸして下さい。";
        lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblRatio
        // 
        lblRatio.Location = new System.Drawing.Point(5, 30);
        lblRatio.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblRatio.Name = "lblRatio";
        lblRatio.Size = new System.Drawing.Size(68, 19);
        lblRatio.TabIndex = 6;
        lblRatio.Text = "表示倍率:";
        lblRatio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblRatioUnit
        // 
        lblRatioUnit.Location = new System.Drawing.Point(140, 30);
        lblRatioUnit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblRatioUnit.Name = "lblRatioUnit";
        lblRatioUnit.Size = new System.Drawing.Size(20, 19);
        lblRatioUnit.TabIndex = 7;
        lblRatioUnit.Text = "%";
        lblRatioUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblP1
        // 
        lblP1.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
        lblP1.Location = new System.Drawing.Point(10, 445);
        lblP1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblP1.Name = "lblP1";
        lblP1.Size = new System.Drawing.Size(160, 19);
        lblP1.TabIndex = 8;
        lblP1.Text = "基準点1: ";
        lblP1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblP2
        // 
        lblP2.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
        lblP2.Location = new System.Drawing.Point(175, 445);
        lblP2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblP2.Name = "lblP2";
        lblP2.Size = new System.Drawing.Size(160, 19);
        lblP2.TabIndex = 9;
        lblP2.Text = "基準点2: ";
        lblP2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // frmImage
        // 
        AcceptButton = btnOk;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(599, 481);
        Controls.Add(cboRatio);
        Controls.Add(pnl);
        Controls.Add(btnOk);
        Controls.Add(btnCancel);
        Controls.Add(lblPrompt);
        Controls.Add(lblRatio);
        Controls.Add(lblRatioUnit);
        Controls.Add(lblP1);
        Controls.Add(lblP2);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        Margin = new System.Windows.Forms.Padding(2);
        MaximizeBox = true;
        MinimizeBox = false;
        MinimumSize = new System.Drawing.Size(400, 300);
        Name = "frmImage";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Load += new System.EventHandler(this.frmImage_Load);
        pnl.ResumeLayout(false);
        pnl.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)pic).EndInit();
        ((System.ComponentModel.ISupportInitialize)err).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
