using System.Windows.Forms;

namespace Escape;

partial class frmLambda
{
    /// <summary> 
    /// 必要なデザイナｰ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.ErrorProvider err;
	private System.Windows.Forms.ComboBox cboValueType;
	private System.Windows.Forms.ComboBox cboType;
	private System.Windows.Forms.ListBox lbxName;
	private System.Windows.Forms.TextBox txtValue;
	private System.Windows.Forms.Button btnOk;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Label lblValueType;
	private System.Windows.Forms.Label lblType;
	private System.Windows.Forms.Label lblName;
	private System.Windows.Forms.Label lblValue;
	private System.Windows.Forms.Label lblValueUnit;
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
        cboValueType = new System.Windows.Forms.ComboBox();
        cboType = new System.Windows.Forms.ComboBox();
        lbxName = new System.Windows.Forms.ListBox();
        txtValue = new System.Windows.Forms.TextBox();
        btnOk = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        lblValueType = new System.Windows.Forms.Label();
        lblType = new System.Windows.Forms.Label();
        lblName = new System.Windows.Forms.Label();
        lblValue = new System.Windows.Forms.Label();
        lblValueUnit = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)err).BeginInit();
        SuspendLayout();
        // 
        // err
        // 
        err.ContainerControl = this;
        // 
        // cboValueType
        // 
        cboValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cboValueType.Items.AddRange(new object[] { "全て", "JIS値", "非JIS値" });
        cboValueType.Location = new System.Drawing.Point(65, 10);
        cboValueType.Margin = new System.Windows.Forms.Padding(2);
        cboValueType.Name = "cboValueType";
        cboValueType.Size = new System.Drawing.Size(100, 20);
        cboValueType.TabIndex = 0;
        // 
        // cboType
        // 
        cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cboType.Location = new System.Drawing.Point(65, 35);
        cboType.Margin = new System.Windows.Forms.Padding(2);
        cboType.MaxDropDownItems = 20;
        cboType.Name = "cboType";
        cboType.Size = new System.Drawing.Size(250, 20);
        cboType.TabIndex = 1;
        // 
        // lbxName
        // 
        lbxName.ItemHeight = 12;
        lbxName.Location = new System.Drawing.Point(65, 60);
        lbxName.Margin = new System.Windows.Forms.Padding(2);
        lbxName.Name = "lbxName";
        lbxName.Size = new System.Drawing.Size(250, 160);
        lbxName.TabIndex = 2;
        // 
        // txtValue
        // 
        txtValue.ImeMode = System.Windows.Forms.ImeMode.Off;
        txtValue.Location = new System.Drawing.Point(65, 225);
        txtValue.Margin = new System.Windows.Forms.Padding(2);
        txtValue.Name = "txtValue";
        txtValue.ReadOnly = true;
        txtValue.Size = new System.Drawing.Size(80, 19);
        txtValue.TabIndex = 3;
        txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // btnOk
        // 
        btnOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
        btnOk.Location = new System.Drawing.Point(190, 255);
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
        btnCancel.Location = new System.Drawing.Point(255, 255);
        btnCancel.Margin = new System.Windows.Forms.Padding(2);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(60, 25);
        btnCancel.TabIndex = 5;
        btnCancel.Text = "ｷｬﾝｾﾙ";
        // 
        // lblValueType
        // 
        lblValueType.Location = new System.Drawing.Point(5, 10);
        lblValueType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblValueType.Name = "lblValueType";
        lblValueType.Size = new System.Drawing.Size(58, 19);
        lblValueType.TabIndex = 6;
        lblValueType.Text = "区分:";
        lblValueType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblType
        // 
        lblType.Location = new System.Drawing.Point(5, 35);
        lblType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblType.Name = "lblType";
        lblType.Size = new System.Drawing.Size(58, 19);
        lblType.TabIndex = 7;
        lblType.Text = "種類:";
        lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblName
        // 
        lblName.Location = new System.Drawing.Point(5, 60);
        lblName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblName.Name = "lblName";
        lblName.Size = new System.Drawing.Size(58, 19);
        lblName.TabIndex = 8;
        lblName.Text = "建材名:";
        lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblValue
        // 
        lblValue.Location = new System.Drawing.Point(5, 225);
        lblValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblValue.Name = "lblValue";
        lblValue.Size = new System.Drawing.Size(58, 19);
        lblValue.TabIndex = 9;
        lblValue.Text = "λ:";
        lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblValueUnit
        // 
        lblValueUnit.Location = new System.Drawing.Point(150, 225);
        lblValueUnit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblValueUnit.Name = "lblValueUnit";
        lblValueUnit.Size = new System.Drawing.Size(80, 19);
        lblValueUnit.TabIndex = 10;
        lblValueUnit.Text = "W/(m･K)";
        lblValueUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // frmLambda
        // 
        AcceptButton = btnOk;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(324, 291);
        Controls.Add(cboValueType);
        Controls.Add(cboType);
        Controls.Add(lbxName);
        Controls.Add(txtValue);
        Controls.Add(btnOk);
        Controls.Add(btnCancel);
        Controls.Add(lblValueType);
        Controls.Add(lblType);
        Controls.Add(lblName);
        Controls.Add(lblValue);
        Controls.Add(lblValueUnit);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Margin = new System.Windows.Forms.Padding(2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmLambda";
        StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        Load += new System.EventHandler(this.frmLambda_Load);
        ((System.ComponentModel.ISupportInitialize)err).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
