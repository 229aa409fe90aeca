using System.Windows.Forms;

namespace Escape;

partial class frmText
{
    /// <summary> 
    /// 必要なデザイナｰ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.ErrorProvider err;
	private System.Windows.Forms.TextBox txtText;
	private System.Windows.Forms.ComboBox cboFont;
	private System.Windows.Forms.TextBox txtSize;
	private System.Windows.Forms.TextBox txtAngle;
	private System.Windows.Forms.Button btnOk;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Label lblText;
	private System.Windows.Forms.Label lblFont;
	private System.Windows.Forms.Label lblSize;
	private System.Windows.Forms.Label lblAngle;
	private System.Windows.Forms.Label lblAngleUnit;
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
        txtText = new System.Windows.Forms.TextBox();
        cboFont = new System.Windows.Forms.ComboBox();
        txtSize = new System.Windows.Forms.TextBox();
        txtAngle = new System.Windows.Forms.TextBox();
        btnOk = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        lblText = new System.Windows.Forms.Label();
        lblFont = new System.Windows.Forms.Label();
        lblSize = new System.Windows.Forms.Label();
        lblAngle = new System.Windows.Forms.Label();
        lblAngleUnit = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)err).BeginInit();
        SuspendLayout();
        // 
        // err
        // 
        err.ContainerControl = this;
        // 
        // txtText
        // 
        txtText.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
        txtText.Location = new System.Drawing.Point(75, 10);
        txtText.Margin = new System.Windows.Forms.Padding(2);
        txtText.Name = "txtText";
        txtText.Size = new System.Drawing.Size(250, 19);
        txtText.TabIndex = 0;
        // 
        // cboFont
        // 
        cboFont.ImeMode = System.Windows.Forms.ImeMode.Off;
        cboFont.Location = new System.Drawing.Point(75, 35);
        cboFont.Margin = new System.Windows.Forms.Padding(2);
        cboFont.Name = "cboFont";
        cboFont.Size = new System.Drawing.Size(170, 20);
        cboFont.TabIndex = 1;
        // 
        // txtSize
        // 
        txtSize.ImeMode = System.Windows.Forms.ImeMode.Off;
        txtSize.Location = new System.Drawing.Point(75, 60);
        txtSize.Margin = new System.Windows.Forms.Padding(2);
        txtSize.Name = "txtSize";
        txtSize.Size = new System.Drawing.Size(60, 19);
        txtSize.TabIndex = 2;
        txtSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // txtAngle
        // 
        txtAngle.ImeMode = System.Windows.Forms.ImeMode.Off;
        txtAngle.Location = new System.Drawing.Point(75, 85);
        txtAngle.Margin = new System.Windows.Forms.Padding(2);
        txtAngle.Name = "txtAngle";
        txtAngle.Size = new System.Drawing.Size(60, 19);
        txtAngle.TabIndex = 3;
        txtAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        txtAngle.Text = "0";
        // 
        // btnOk
        // 
        btnOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
        btnOk.Location = new System.Drawing.Point(200, 120);
        btnOk.Margin = new System.Windows.Forms.Padding(2);
        btnOk.Name = "btnOk";
        btnOk.Size = new System.Drawing.Size(60, 25);
        btnOk.TabIndex = 4;
        btnOk.Text = "OK";
        // 
        // btnCancel
        // 
        btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnCancel.CausesValidation = false;
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
        btnCancel.Location = new System.Drawing.Point(265, 120);
        btnCancel.Margin = new System.Windows.Forms.Padding(2);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(60, 25);
        btnCancel.TabIndex = 5;
        btnCancel.Text = "ｷｬﾝｾﾙ";
        // 
        // lblText
        // 
        lblText.Location = new System.Drawing.Point(5, 10);
        lblText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblText.Name = "lblText";
        lblText.Size = new System.Drawing.Size(68, 19);
        lblText.TabIndex = 6;
        lblText.Text = "文字列:";
        lblText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblFont
        // 
        lblFont.Location = new System.Drawing.Point(5, 35);
        lblFont.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblFont.Name = "lblFont";
        lblFont.Size = new System.Drawing.Size(68, 19);
        lblFont.TabIndex = 7;
        lblFont.Text = "ﾌｫﾝﾄ:";
        lblFont.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblSize
        // 
        lblSize.Location = new System.Drawing.Point(5, 60);
        lblSize.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblSize.Name = "lblSize";
        lblSize.Size = new System.Drawing.Size(68, 19);
        lblSize.TabIndex = 8;
        lblSize.Text = "ｻｲｽﾞ:";
        lblSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblAngle
        // 
        lblAngle.Location = new System.Drawing.Point(5, 85);
        lblAngle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblAngle.Name = "lblAngle";
        lblAngle.Size = new System.Drawing.Size(68, 19);
        lblAngle.TabIndex = 9;
        lblAngle.Text = "角度:";
        lblAngle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblAngleUnit
        // 
        lblAngleUnit.Location = new System.Drawing.Point(140, 85);
        lblAngleUnit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblAngleUnit.Name = "lblAngleUnit";
        lblAngleUnit.Size = new System.Drawing.Size(30, 19);
        lblAngleUnit.TabIndex = 10;
        lblAngleUnit.Text = "度";
        lblAngleUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // frmText
        // 
        AcceptButton = btnOk;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(334, 156);
        Controls.Add(txtText);
        Controls.Add(cboFont);
        Controls.Add(txtSize);
        Controls.Add(txtAngle);
        Controls.Add(btnOk);
        Controls.Add(btnCancel);
        Controls.Add(lblText);
        Controls.Add(lblFont);
        Controls.Add(lblSize);
        Controls.Add(lblAngle);
        Controls.Add(lblAngleUnit);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Margin = new System.Windows.Forms.Padding(2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmText";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "ﾃｷｽﾄ入力";
        Load += new System.EventHandler(this.frmText_Load);
        ((System.ComponentModel.ISupportInitialize)err).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
