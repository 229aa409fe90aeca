using System.Windows.Forms;

namespace Escape;

partial class frmWaiting
{
    /// <summary> 
    /// 必要なデザイナｰ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.ProgressBar pgb;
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
        pgb = new System.Windows.Forms.ProgressBar();
        btnCancel = new System.Windows.Forms.Button();
        lblPrompt = new System.Windows.Forms.Label();
        SuspendLayout();
        // 
        // pgb
        // 
        pgb.Location = new System.Drawing.Point(10, 30);
        pgb.Margin = new System.Windows.Forms.Padding(2);
        pgb.Name = "pgb";
        pgb.Size = new System.Drawing.Size(280, 20);
        pgb.TabIndex = 0;
        // 
        // btnCancel
        // 
        btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnCancel.CausesValidation = false;
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
        btnCancel.Location = new System.Drawing.Point(230, 60);
        btnCancel.Margin = new System.Windows.Forms.Padding(2);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(60, 25);
        btnCancel.TabIndex = 1;
        btnCancel.Text = "ｷｬﾝｾﾙ";
        // 
        // lblPrompt
        // 
        lblPrompt.AutoSize = true;
        lblPrompt.Location = new System.Drawing.Point(10, 10);
        lblPrompt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblPrompt.Name = "lblPrompt";
        lblPrompt.Size = new System.Drawing.Size(197, 12);
        lblPrompt.TabIndex = 2;
        lblPrompt.Text = "処理中です。しばらくお待ち下さい。";
        lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // frmWaiting
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(299, 96);
        Controls.Add(pgb);
        Controls.Add(btnCancel);
        Controls.Add(lblPrompt);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        ControlBox = false;
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Margin = new System.Windows.Forms.Padding(2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmWaiting";
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Load += new System.EventHandler(this.frmWaiting_Load);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
