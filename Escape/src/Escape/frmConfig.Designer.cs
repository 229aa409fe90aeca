using System.Windows.Forms;

namespace Escape;

partial class frmConfig
{
    /// <summary> 
    /// 必要なデザイナｰ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.ErrorProvider err;
	private System.Windows.Forms.TextBox txtCompanyName;
	private System.Windows.Forms.TextBox txtCompanyAddress;
	private System.Windows.Forms.TextBox txtCompanyPhone;
	private System.Windows.Forms.TextBox txtCompanyUrl;
	private System.Windows.Forms.TextBox txtUser;
	private System.Windows.Forms.TextBox txtOfficeInfo;
	private System.Windows.Forms.TextBox txtArchitectInfo;
	private System.Windows.Forms.TextBox txtJobFolder;
	private System.Windows.Forms.Button btnJobFolder;
	private System.Windows.Forms.Button btnOk;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Label lblCompanyName;
	private System.Windows.Forms.Label lblCompanyAddress;
	private System.Windows.Forms.Label lblCompanyPhone;
	private System.Windows.Forms.Label lblCompanyUrl;
	private System.Windows.Forms.Label lblUser;
	private System.Windows.Forms.Label lblOfficeInfo;
	private System.Windows.Forms.Label lblArchitectInfo;
	private System.Windows.Forms.Label lblJobFolder;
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
        txtCompanyName = new System.Windows.Forms.TextBox();
        txtCompanyAddress = new System.Windows.Forms.TextBox();
        txtCompanyPhone = new System.Windows.Forms.TextBox();
        txtCompanyUrl = new System.Windows.Forms.TextBox();
        txtUser = new System.Windows.Forms.TextBox();
        txtOfficeInfo = new System.Windows.Forms.TextBox();
        txtArchitectInfo = new System.Windows.Forms.TextBox();
        txtJobFolder = new System.Windows.Forms.TextBox();
        btnJobFolder = new System.Windows.Forms.Button();
        btnOk = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        lblCompanyName = new System.Windows.Forms.Label();
        lblCompanyAddress = new System.Windows.Forms.Label();
        lblCompanyPhone = new System.Windows.Forms.Label();
        lblCompanyUrl = new System.Windows.Forms.Label();
        lblUser = new System.Windows.Forms.Label();
        lblOfficeInfo = new System.Windows.Forms.Label();
        lblArchitectInfo = new System.Windows.Forms.Label();
        lblJobFolder = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)err).BeginInit();
        SuspendLayout();
        // 
        // err
        // 
        err.ContainerControl = this;
        // 
        // txtCompanyName
        // 
        txtCompanyName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
        txtCompanyName.Location = new System.Drawing.Point(125, 10);
        txtCompanyName.Margin = new System.Windows.Forms.Padding(2);
        txtCompanyName.Name = "txtCompanyName";
        txtCompanyName.Size = new System.Drawing.Size(260, 19);
        txtCompanyName.TabIndex = 0;
        // 
        // txtCompanyAddress
        // 
        txtCompanyAddress.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
        txtCompanyAddress.Location = new System.Drawing.Point(125, 35);
        txtCompanyAddress.Margin = new System.Windows.Forms.Padding(2);
        txtCompanyAddress.Name = "txtCompanyAddress";
        txtCompanyAddress.Size = new System.Drawing.Size(260, 19);
        txtCompanyAddress.TabIndex = 1;
        // 
        // txtCompanyPhone
        // 
        txtCompanyPhone.ImeMode = System.Windows.Forms.ImeMode.Off;
        txtCompanyPhone.Location = new System.Drawing.Point(125, 60);
        txtCompanyPhone.Margin = new System.Windows.Forms.Padding(2);
        txtCompanyPhone.Name = "txtCompanyPhone";
        txtCompanyPhone.Size = new System.Drawing.Size(260, 19);
        txtCompanyPhone.TabIndex = 2;
        // 
        // txtCompanyUrl
        // 
        txtCompanyUrl.ImeMode = System.Windows.Forms.ImeMode.Off;
        txtCompanyUrl.Location = new System.Drawing.Point(125, 85);
        txtCompanyUrl.Margin = new System.Windows.Forms.Padding(2);
        txtCompanyUrl.Name = "txtCompanyUrl";
        txtCompanyUrl.Size = new System.Drawing.Size(260, 19);
        txtCompanyUrl.TabIndex = 3;
        // 
        // txtUser
        // 
        txtUser.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
        txtUser.Location = new System.Drawing.Point(125, 115);
        txtUser.Margin = new System.Windows.Forms.Padding(2);
        txtUser.Name = "txtUser";
        txtUser.Size = new System.Drawing.Size(260, 19);
        txtUser.TabIndex = 4;
        // 
        // txtOfficeInfo
        // 
        txtOfficeInfo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
        txtOfficeInfo.Location = new System.Drawing.Point(125, 145);
        txtOfficeInfo.Margin = new System.Windows.Forms.Padding(2);
        txtOfficeInfo.Name = "txtOfficeInfo";
        txtOfficeInfo.Size = new System.Drawing.Size(260, 19);
        txtOfficeInfo.TabIndex = 5;
        // 
        // txtArchitectInfo
        // 
        txtArchitectInfo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
        txtArchitectInfo.Location = new System.Drawing.Point(125, 170);
        txtArchitectInfo.Margin = new System.Windows.Forms.Padding(2);
        txtArchitectInfo.Name = "txtArchitectInfo";
        txtArchitectInfo.Size = new System.Drawing.Size(260, 19);
        txtArchitectInfo.TabIndex = 6;
        // 
        // txtJobFolder
        // 
        txtJobFolder.ImeMode = System.Windows.Forms.ImeMode.Off;
        txtJobFolder.Location = new System.Drawing.Point(125, 200);
        txtJobFolder.Margin = new System.Windows.Forms.Padding(2);
        txtJobFolder.Name = "txtJobFolder";
        txtJobFolder.Size = new System.Drawing.Size(210, 19);
        txtJobFolder.TabIndex = 7;
        // 
        // btnJobFolder
        // 
        btnJobFolder.ForeColor = System.Drawing.SystemColors.ControlText;
        btnJobFolder.Location = new System.Drawing.Point(340, 197);
        btnJobFolder.Margin = new System.Windows.Forms.Padding(2);
        btnJobFolder.Name = "btnJobFolder";
        btnJobFolder.Size = new System.Drawing.Size(45, 25);
        btnJobFolder.TabIndex = 8;
        btnJobFolder.Text = "参照";
        // 
        // btnOk
        // 
        btnOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
        btnOk.Location = new System.Drawing.Point(260, 235);
        btnOk.Margin = new System.Windows.Forms.Padding(2);
        btnOk.Name = "btnOk";
        btnOk.Size = new System.Drawing.Size(60, 25);
        btnOk.TabIndex = 9;
        btnOk.Text = "OK";
        // 
        // btnCancel
        // 
        btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnCancel.CausesValidation = false;
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
        btnCancel.Location = new System.Drawing.Point(325, 235);
        btnCancel.Margin = new System.Windows.Forms.Padding(2);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(60, 25);
        btnCancel.TabIndex = 10;
        btnCancel.Text = "ｷｬﾝｾﾙ";
        // 
        // lblCompanyName
        // 
        lblCompanyName.Location = new System.Drawing.Point(5, 10);
        lblCompanyName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblCompanyName.Name = "lblCompanyName";
        lblCompanyName.Size = new System.Drawing.Size(118, 19);
        lblCompanyName.TabIndex = 11;
        lblCompanyName.Text = "会社名:";
        lblCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblCompanyAddress
        // 
        lblCompanyAddress.Location = new System.Drawing.Point(5, 35);
        lblCompanyAddress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblCompanyAddress.Name = "lblCompanyAddress";
        lblCompanyAddress.Size = new System.Drawing.Size(118, 19);
        lblCompanyAddress.TabIndex = 12;
        lblCompanyAddress.Text = "住所:";
        lblCompanyAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblCompanyPhone
        // 
        lblCompanyPhone.Location = new System.Drawing.Point(5, 60);
        lblCompanyPhone.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblCompanyPhone.Name = "lblCompanyPhone";
        lblCompanyPhone.Size = new System.Drawing.Size(118, 19);
        lblCompanyPhone.TabIndex = 13;
        lblCompanyPhone.Text = "電話番号:";
        lblCompanyPhone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblCompanyUrl
        // 
        lblCompanyUrl.Location = new System.Drawing.Point(5, 85);
        lblCompanyUrl.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblCompanyUrl.Name = "lblCompanyUrl";
        lblCompanyUrl.Size = new System.Drawing.Size(118, 19);
        lblCompanyUrl.TabIndex = 14;
        lblCompanyUrl.Text = "URL:";
        lblCompanyUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblUser
        // 
        lblUser.Location = new System.Drawing.Point(5, 115);
        lblUser.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblUser.Name = "lblUser";
        lblUser.Size = new System.Drawing.Size(118, 19);
        lblUser.TabIndex = 15;
        lblUser.Text = "ﾕｰｻﾞｰ名:";
        lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblOfficeInfo
        // 
        lblOfficeInfo.Location = new System.Drawing.Point(5, 145);
        lblOfficeInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblOfficeInfo.Name = "lblOfficeInfo";
        lblOfficeInfo.Size = new System.Drawing.Size(118, 19);
        lblOfficeInfo.TabIndex = 16;
        lblOfficeInfo.Text = "事務所登録No:";
        lblOfficeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblArchitectInfo
        // 
        lblArchitectInfo.Location = new System.Drawing.Point(5, 170);
        lblArchitectInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblArchitectInfo.Name = "lblArchitectInfo";
        lblArchitectInfo.Size = new System.Drawing.Size(118, 19);
        lblArchitectInfo.TabIndex = 17;
        lblArchitectInfo.Text = "管理建築士登録No:";
        lblArchitectInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblJobFolder
        // 
        lblJobFolder.Location = new System.Drawing.Point(5, 200);
        lblJobFolder.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblJobFolder.Name = "lblJobFolder";
        lblJobFolder.Size = new System.Drawing.Size(118, 19);
        lblJobFolder.TabIndex = 18;
        lblJobFolder.Text = "既定ﾌｫﾙﾀﾞ:";
        lblJobFolder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // frmConfig
        // 
        AcceptButton = btnOk;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(394, 270);
        Controls.Add(txtCompanyName);
        Controls.Add(txtCompanyAddress);
        Controls.Add(txtCompanyPhone);
        Controls.Add(txtCompanyUrl);
        Controls.Add(txtUser);
        Controls.Add(txtOfficeInfo);
        Controls.Add(txtArchitectInfo);
        Controls.Add(txtJobFolder);
        Controls.Add(btnJobFolder);
        Controls.Add(btnOk);
        Controls.Add(btnCancel);
        Controls.Add(lblCompanyName);
        Controls.Add(lblCompanyAddress);
        Controls.Add(lblCompanyPhone);
        Controls.Add(lblCompanyUrl);
        Controls.Add(lblUser);
        Controls.Add(lblOfficeInfo);
        Controls.Add(lblArchitectInfo);
        Controls.Add(lblJobFolder);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Margin = new System.Windows.Forms.Padding(2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmConfig";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Load += new System.EventHandler(this.frmConfig_Load);
        ((System.ComponentModel.ISupportInitialize)err).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
