using System.Windows.Forms;

namespace Escape;

partial class frmDistance
{
    /// <summary> 
    /// 必要なデザイナｰ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.ErrorProvider err;
	private System.Windows.Forms.ToolTip tip;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Button btnOk;
	private System.Windows.Forms.TextBox txtName;
	private System.Windows.Forms.Label lblPrompt;
	private System.Windows.Forms.TextBox txtY;
	private System.Windows.Forms.TextBox txtX;
	private System.Windows.Forms.Label lblName;
	private System.Windows.Forms.Label lblY;
	private System.Windows.Forms.Label lblX;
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDistance));
        err = new System.Windows.Forms.ErrorProvider(components);
        tip = new System.Windows.Forms.ToolTip(components);
        btnCancel = new System.Windows.Forms.Button();
        btnOk = new System.Windows.Forms.Button();
        txtName = new System.Windows.Forms.TextBox();
        lblPrompt = new System.Windows.Forms.Label();
        txtY = new System.Windows.Forms.TextBox();
        txtX = new System.Windows.Forms.TextBox();
        lblName = new System.Windows.Forms.Label();
        lblY = new System.Windows.Forms.Label();
        lblX = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)err).BeginInit();
        SuspendLayout();
        // 
        // err
        // 
        err.ContainerControl = this;
        // 
        // btnCancel
        // 
        btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnCancel.CausesValidation = false;
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
        btnCancel.Location = new System.Drawing.Point(165, 95);
        btnCancel.Margin = new System.Windows.Forms.Padding(2);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(60, 25);
        btnCancel.TabIndex = 4;
        btnCancel.Text = "ｷｬﾝｾﾙ";
        // 
        // btnOk
        // 
        btnOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
        btnOk.Location = new System.Drawing.Point(100, 95);
        btnOk.Margin = new System.Windows.Forms.Padding(2);
        btnOk.Name = "btnOk";
        btnOk.Size = new System.Drawing.Size(60, 25);
        btnOk.TabIndex = 3;
        btnOk.Text = "OK";
        // 
        // txtName
        // 
        txtName.ImeMode = System.Windows.Forms.ImeMode.Off;
        txtName.Location = new System.Drawing.Point(50, 58);
        txtName.Margin = new System.Windows.Forms.Padding(2);
        txtName.Name = "txtName";
        txtName.Size = new System.Drawing.Size(65, 19);
        txtName.TabIndex = 2;
        txtName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        txtName.Visible = false;
        // 
        // lblPrompt
        // 
        lblPrompt.AutoSize = true;
        lblPrompt.Location = new System.Drawing.Point(10, 10);
        lblPrompt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblPrompt.Name = "lblPrompt";
        lblPrompt.Size = new System.Drawing.Size(197, 12);
        lblPrompt.TabIndex = 5;
        lblPrompt.Text = "移動(複写)距離を入力して下さい。";
        lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txtY
        // 
        txtY.ImeMode = System.Windows.Forms.ImeMode.Off;
        txtY.Location = new System.Drawing.Point(154, 34);
        txtY.Margin = new System.Windows.Forms.Padding(2);
        txtY.Name = "txtY";
        txtY.Size = new System.Drawing.Size(65, 19);
        txtY.TabIndex = 1;
        txtY.Text = "0";
        txtY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // txtX
        // 
        txtX.ImeMode = System.Windows.Forms.ImeMode.Off;
        txtX.Location = new System.Drawing.Point(50, 34);
        txtX.Margin = new System.Windows.Forms.Padding(2);
        txtX.Name = "txtX";
        txtX.Size = new System.Drawing.Size(65, 19);
        txtX.TabIndex = 0;
        txtX.Text = "0";
        txtX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // lblName
        // 
        lblName.Location = new System.Drawing.Point(10, 58);
        lblName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblName.Name = "lblName";
        lblName.Size = new System.Drawing.Size(40, 16);
        lblName.TabIndex = 8;
        lblName.Text = "名称:";
        lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        lblName.Visible = false;
        // 
        // lblY
        // 
        lblY.Location = new System.Drawing.Point(114, 34);
        lblY.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblY.Name = "lblY";
        lblY.Size = new System.Drawing.Size(40, 16);
        lblY.TabIndex = 7;
        lblY.Text = "Y:";
        lblY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblX
        // 
        lblX.Location = new System.Drawing.Point(10, 34);
        lblX.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblX.Name = "lblX";
        lblX.Size = new System.Drawing.Size(40, 16);
        lblX.TabIndex = 6;
        lblX.Text = "X:";
        lblX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // frmDistance
        // 
        AcceptButton = btnOk;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(234, 131);
        Controls.Add(btnCancel);
        Controls.Add(btnOk);
        Controls.Add(txtName);
        Controls.Add(lblPrompt);
        Controls.Add(txtY);
        Controls.Add(txtX);
        Controls.Add(lblName);
        Controls.Add(lblY);
        Controls.Add(lblX);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        Margin = new System.Windows.Forms.Padding(2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmDistance";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Load += new System.EventHandler(this.frmDistance_Load);
        ((System.ComponentModel.ISupportInitialize)err).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
