using System.Windows.Forms;

namespace Escape;

partial class frmElevation
{
    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private TabControl tab;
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
        tab = new TabControl();
        SuspendLayout();
        // 
        // tab
        // 
        tab.Dock = DockStyle.Fill;
        tab.Location = new System.Drawing.Point(0, 0);
        tab.Name = "tab";
        tab.SelectedIndex = 0;
        tab.Size = new System.Drawing.Size(800, 580);
        tab.TabIndex = 0;
        // 
        // frmElevation
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new System.Drawing.Size(800, 580);
        Controls.Add(tab);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)128);
        MinimizeBox = false;
        Name = "frmElevation";
        StartPosition = FormStartPosition.Manual;
        Load += frmElevation_Load;
        ResumeLayout(false);
    }

    #endregion
}
