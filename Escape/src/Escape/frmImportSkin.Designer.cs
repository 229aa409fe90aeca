using System.Windows.Forms;

namespace Escape;

partial class frmImportSkin
{
    /// <summary> 
    /// 必要なデザイナｰ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.CheckedListBox clb;
	private System.Windows.Forms.Button btnOk;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Label lblPrompt;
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
        clb = new System.Windows.Forms.CheckedListBox();
        btnOk = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        lblPrompt = new System.Windows.Forms.Label();
        SuspendLayout();
        // 
        // clb
        // 
        clb.CheckOnClick = true;
        clb.FormattingEnabled = true;
        clb.Location = new System.Drawing.Point(10, 30);
        clb.Margin = new System.Windows.Forms.Padding(2);
        clb.Name = "clb";
        clb.Size = new System.Drawing.Size(220, 210);
        clb.TabIndex = 0;
        // 
        // btnOk
        // 
        btnOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
        btnOk.Location = new System.Drawing.Point(105, 250);
        btnOk.Margin = new System.Windows.Forms.Padding(2);
        btnOk.Name = "btnOk";
        btnOk.Size = new System.Drawing.Size(60, 25);
        btnOk.TabIndex = 1;
        btnOk.Text = "OK";
        // 
        // btnCancel
        // 
        btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnCancel.CausesValidation = false;
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
        btnCancel.Location = new System.Drawing.Point(170, 250);
        btnCancel.Margin = new System.Windows.Forms.Padding(2);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(60, 25);
        btnCancel.TabIndex = 2;
        btnCancel.Text = "ｷｬﾝｾﾙ";
        // 
        // lblPrompt
        // 
        lblPrompt.AutoSize = true;
        lblPrompt.Location = new System.Drawing.Point(10, 10);
        lblPrompt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblPrompt.Name = "lblPrompt";
        lblPrompt.Size = new System.Drawing.Size(197, 12);
        lblPrompt.TabIndex = 3;
        lblPrompt.Text = "取り込む外皮を選択して下さい。";
        lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // frmImportSkin
        // 
        AcceptButton = btnOk;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(239, 286);
        Controls.Add(clb);
        Controls.Add(btnOk);
        Controls.Add(btnCancel);
        Controls.Add(lblPrompt);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Margin = new System.Windows.Forms.Padding(2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmImportSkin";
        StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        Load += new System.EventHandler(this.frmImportSkin_Load);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
