using System.Windows.Forms;

namespace Escape;

partial class frmEaveSubLine
{
    /// <summary> 
    /// 必要なデザイナｰ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.ErrorProvider err;
	private System.Windows.Forms.TextBox txtX;
	private System.Windows.Forms.TextBox txtY;
	private System.Windows.Forms.Button btnOk;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Label lblPrompt;
	private System.Windows.Forms.Label lblX;
	private System.Windows.Forms.Label lblY;
	private System.Windows.Forms.Label lblXUnit;
	private System.Windows.Forms.Label lblYUnit;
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
        txtX = new System.Windows.Forms.TextBox();
        txtY = new System.Windows.Forms.TextBox();
        btnOk = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        lblPrompt = new System.Windows.Forms.Label();
        lblX = new System.Windows.Forms.Label();
        lblY = new System.Windows.Forms.Label();
        lblXUnit = new System.Windows.Forms.Label();
        lblYUnit = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)err).BeginInit();
        SuspendLayout();
        // 
        // err
        // 
        err.ContainerControl = this;
        // 
        // txtX
        // 
        txtX.ImeMode = System.Windows.Forms.ImeMode.Off;
        txtX.Location = new System.Drawing.Point(75, 35);
        txtX.Margin = new System.Windows.Forms.Padding(2);
        txtX.Name = "txtX";
        txtX.Size = new System.Drawing.Size(65, 19);
        txtX.TabIndex = 0;
        txtX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // txtY
        // 
        txtY.ImeMode = System.Windows.Forms.ImeMode.Off;
        txtY.Location = new System.Drawing.Point(75, 60);
        txtY.Margin = new System.Windows.Forms.Padding(2);
        txtY.Name = "txtY";
        txtY.Size = new System.Drawing.Size(65, 19);
        txtY.TabIndex = 1;
        txtY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // btnOk
        // 
        btnOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
        btnOk.Location = new System.Drawing.Point(130, 95);
        btnOk.Margin = new System.Windows.Forms.Padding(2);
        btnOk.Name = "btnOk";
        btnOk.Size = new System.Drawing.Size(60, 25);
        btnOk.TabIndex = 2;
        btnOk.Text = "OK";
        // 
        // btnCancel
        // 
        btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnCancel.CausesValidation = false;
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
        btnCancel.Location = new System.Drawing.Point(195, 95);
        btnCancel.Margin = new System.Windows.Forms.Padding(2);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(60, 25);
        btnCancel.TabIndex = 3;
        btnCancel.Text = "ｷｬﾝｾﾙ";
        // 
        // lblPrompt
        // 
        lblPrompt.AutoSize = true;
        lblPrompt.Location = new System.Drawing.Point(10, 10);
        lblPrompt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblPrompt.Name = "lblPrompt";
        lblPrompt.Size = new System.Drawing.Size(197, 12);
        lblPrompt.TabIndex = 4;
        lblPrompt.Text = "軒の出を入力して下さい。";
        lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblX
        // 
        lblX.Location = new System.Drawing.Point(5, 35);
        lblX.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblX.Name = "lblX";
        lblX.Size = new System.Drawing.Size(68, 19);
        lblX.TabIndex = 5;
        lblX.Text = "X方向:";
        lblX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblY
        // 
        lblY.Location = new System.Drawing.Point(5, 60);
        lblY.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblY.Name = "lblY";
        lblY.Size = new System.Drawing.Size(68, 19);
        lblY.TabIndex = 6;
        lblY.Text = "Y方向:";
        lblY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblXUnit
        // 
        lblXUnit.Location = new System.Drawing.Point(145, 35);
        lblXUnit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblXUnit.Name = "lblXUnit";
        lblXUnit.Size = new System.Drawing.Size(30, 19);
        lblXUnit.TabIndex = 7;
        lblXUnit.Text = "mm";
        lblXUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblYUnit
        // 
        lblYUnit.Location = new System.Drawing.Point(145, 60);
        lblYUnit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblYUnit.Name = "lblYUnit";
        lblYUnit.Size = new System.Drawing.Size(30, 19);
        lblYUnit.TabIndex = 8;
        lblYUnit.Text = "mm";
        lblYUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // frmEaveSubLine
        // 
        AcceptButton = btnOk;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(264, 131);
        Controls.Add(txtX);
        Controls.Add(txtY);
        Controls.Add(btnOk);
        Controls.Add(btnCancel);
        Controls.Add(lblPrompt);
        Controls.Add(lblX);
        Controls.Add(lblY);
        Controls.Add(lblXUnit);
        Controls.Add(lblYUnit);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Margin = new System.Windows.Forms.Padding(2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmEaveSubLine";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Load += new System.EventHandler(this.frmEaveSubLine_Load);
        ((System.ComponentModel.ISupportInitialize)err).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
