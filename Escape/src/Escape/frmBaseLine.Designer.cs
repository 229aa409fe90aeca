using System.Windows.Forms;

namespace Escape;

partial class frmBaseLine
{
    /// <summary> 
    /// 必要なデザイナｰ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.ErrorProvider err;
	private System.Windows.Forms.TextBox txtName;
	private System.Windows.Forms.Button btnOk;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Label lblPrompt;
	private System.Windows.Forms.Label lblName;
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
        txtName = new System.Windows.Forms.TextBox();
        btnOk = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        lblPrompt = new System.Windows.Forms.Label();
        lblName = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)err).BeginInit();
        SuspendLayout();
        // 
        // err
        // 
        err.ContainerControl = this;
        // 
        // txtName
        // 
        txtName.ImeMode = System.Windows.Forms.ImeMode.Off;
        txtName.Location = new System.Drawing.Point(75, 35);
        txtName.Margin = new System.Windows.Forms.Padding(2);
        txtName.Name = "txtName";
        txtName.Size = new System.Drawing.Size(120, 19);
        txtName.TabIndex = 0;
        // 
        // btnOk
        // 
        btnOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
        btnOk.Location = new System.Drawing.Point(130, 70);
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
        btnCancel.Location = new System.Drawing.Point(195, 70);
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
        lblPrompt.Text = "通り芯名称を設定して下さい。";
        lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblName
        // 
        lblName.Location = new System.Drawing.Point(5, 35);
        lblName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblName.Name = "lblName";
        lblName.Size = new System.Drawing.Size(68, 19);
        lblName.TabIndex = 4;
        lblName.Text = "名称:";
        lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // frmBaseLine
        // 
        AcceptButton = btnOk;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(264, 106);
        Controls.Add(txtName);
        Controls.Add(btnOk);
        Controls.Add(btnCancel);
        Controls.Add(lblPrompt);
        Controls.Add(lblName);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Margin = new System.Windows.Forms.Padding(2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmBaseLine";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "通り芯設定";
        Load += new System.EventHandler(this.frmBaseLine_Load);
        ((System.ComponentModel.ISupportInitialize)err).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
