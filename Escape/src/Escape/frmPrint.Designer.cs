using System.Windows.Forms;

namespace Escape;

partial class frmPrint
{
    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private ToolStrip ts;
    private ToolStripButton tbtPrint;
    private ToolStripButton tbtDxf;
    private TabControl tab;
    private StatusStrip sts;
    private ToolStripStatusLabel sl;
    private System.Drawing.Printing.PrintDocument pd;
    private PrintPreviewDialog ppd;
    private FolderBrowserDialog fbd;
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
        ts = new ToolStrip();
        tbtPrint = new ToolStripButton();
        tbtDxf = new ToolStripButton();
        tab = new TabControl();
        sts = new StatusStrip();
        sl = new ToolStripStatusLabel();
        pd = new System.Drawing.Printing.PrintDocument();
        ppd = new PrintPreviewDialog();
        fbd = new FolderBrowserDialog();
        ts.SuspendLayout();
        sts.SuspendLayout();
        SuspendLayout();
        // 
        // ts
        // 
        ts.Items.AddRange(new ToolStripItem[] { tbtPrint, tbtDxf });
        ts.Location = new System.Drawing.Point(0, 0);
        ts.Name = "ts";
        ts.Size = new System.Drawing.Size(784, 25);
        ts.TabIndex = 0;
        // 
        // tbtPrint
        // 
        tbtPrint.Image = global::Escape.Properties.Resources.Print;
        tbtPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
        tbtPrint.Name = "tbtPrint";
        tbtPrint.Size = new System.Drawing.Size(52, 22);
        tbtPrint.Text = "印刷";
        // 
        // tbtDxf
        // 
        tbtDxf.Image = global::Escape.Properties.Resources.Drawing;
        tbtDxf.ImageTransparentColor = System.Drawing.Color.Magenta;
        tbtDxf.Name = "tbtDxf";
        tbtDxf.Size = new System.Drawing.Size(70, 22);
        tbtDxf.Text = "DXF出力";
        // 
        // tab
        // 
        tab.Dock = DockStyle.Fill;
        tab.Location = new System.Drawing.Point(0, 25);
        tab.Name = "tab";
        tab.SelectedIndex = 0;
        tab.Size = new System.Drawing.Size(784, 514);
        tab.TabIndex = 1;
        // 
        // sts
        // 
        sts.Items.AddRange(new ToolStripItem[] { sl });
        sts.Location = new System.Drawing.Point(0, 539);
        sts.Name = "sts";
        sts.Size = new System.Drawing.Size(784, 22);
        sts.TabIndex = 2;
        // 
        // sl
        // 
        sl.Name = "sl";
        sl.Size = new System.Drawing.Size(0, 17);
        sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // pd
        // 
        pd.DocumentName = "図面";
        // 
        // ppd
        // 
        ppd.Document = pd;
        ppd.ClientSize = new System.Drawing.Size(800, 600);
        ppd.Name = "ppd";
        ppd.UseAntiAlias = true;
        // 
        // fbd
        // 
        fbd.Description = "DXFﾌｧｲﾙを出力するﾌｫﾙﾀﾞｰを選択して下さい。";
        // 
        // frmPrint
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new System.Drawing.Size(784, 561);
        Controls.Add(tab);
        Controls.Add(sts);
        Controls.Add(ts);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)128);
        MinimizeBox = false;
        Name = "frmPrint";
        StartPosition = FormStartPosition.CenterScreen;
        Load += frmPrint_Load;
        ts.ResumeLayout(false);
        ts.PerformLayout();
        sts.ResumeLayout(false);
        sts.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
