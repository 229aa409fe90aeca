using System.Windows.Forms;

namespace Escape;

partial class frmVersion
{
    /// <summary> 
    /// 必要なデザイナｰ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.Button btnOk;
	private System.Windows.Forms.Label lblProduct;
	private System.Windows.Forms.Label lblVersion;
	private System.Windows.Forms.Label lblCopyright;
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
        btnOk = new System.Windows.Forms.Button();
        lblProduct = new System.Windows.Forms.Label();
        lblVersion = new System.Windows.Forms.Label();
        lblCopyright = new System.Windows.Forms.Label();
        SuspendLayout();
        // 
        // btnOk
        // 
        btnOk.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
        btnOk.Location = new System.Drawing.Point(230, 95);
        btnOk.Margin = new System.Windows.Forms.Padding(2);
        btnOk.Name = "btnOk";
        btnOk.Size = new System.Drawing.Size(60, 25);
        btnOk.TabIndex = 0;
        btnOk.Text = "OK";
        // 
        // lblProduct
        // 
        lblProduct.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
        lblProduct.Location = new System.Drawing.Point(10, 10);
        lblProduct.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblProduct.Name = "lblProduct";
        lblProduct.Size = new System.Drawing.Size(280, 20);
        lblProduct.TabIndex = 1;
        lblProduct.Text = "";
        lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblVersion
        // 
        lblVersion.Location = new System.Drawing.Point(10, 40);
        lblVersion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblVersion.Name = "lblVersion";
        lblVersion.Size = new System.Drawing.Size(280, 19);
        lblVersion.TabIndex = 2;
        lblVersion.Text = "";
        lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblCopyright
        // 
        lblCopyright.Location = new System.Drawing.Point(10, 65);
        lblCopyright.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblCopyright.Name = "lblCopyright";
        lblCopyright.Size = new System.Drawing.Size(280, 19);
        lblCopyright.TabIndex = 3;
        lblCopyright.Text = "";
        lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // frmVersion
        // 
        AcceptButton = btnOk;
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        CancelButton = btnOk;
        ClientSize = new System.Drawing.Size(299, 131);
        Controls.Add(btnOk);
        Controls.Add(lblProduct);
        Controls.Add(lblVersion);
        Controls.Add(lblCopyright);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Margin = new System.Windows.Forms.Padding(2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmVersion";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Load += new System.EventHandler(this.frmVersion_Load);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
