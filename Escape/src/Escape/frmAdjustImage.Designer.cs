using System.Windows.Forms;

namespace Escape;

partial class frmAdjustImage
{
    /// <summary> 
    /// 必要なデザイナｰ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.NumericUpDown nudStep;
	private System.Windows.Forms.Button btnUp;
	private System.Windows.Forms.Button btnLeft;
	private System.Windows.Forms.Button btnRight;
	private System.Windows.Forms.Button btnDown;
	private System.Windows.Forms.TrackBar trbDensity;
	private System.Windows.Forms.Button btnClose;
	private System.Windows.Forms.Label lblStep;
	private System.Windows.Forms.Label lblStepUnit;
	private System.Windows.Forms.Label lblDensity;
	private System.Windows.Forms.Label lblDensityValue;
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
        nudStep = new System.Windows.Forms.NumericUpDown();
        btnUp = new System.Windows.Forms.Button();
        btnLeft = new System.Windows.Forms.Button();
        btnRight = new System.Windows.Forms.Button();
        btnDown = new System.Windows.Forms.Button();
        trbDensity = new System.Windows.Forms.TrackBar();
        btnClose = new System.Windows.Forms.Button();
        lblStep = new System.Windows.Forms.Label();
        lblStepUnit = new System.Windows.Forms.Label();
        lblDensity = new System.Windows.Forms.Label();
        lblDensityValue = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)nudStep).BeginInit();
        ((System.ComponentModel.ISupportInitialize)trbDensity).BeginInit();
        SuspendLayout();
        // 
        // nudStep
        // 
        nudStep.Increment = new decimal(new int[] { 10, 0, 0, 0 });
        nudStep.Location = new System.Drawing.Point(75, 10);
        nudStep.Margin = new System.Windows.Forms.Padding(2);
        nudStep.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
        nudStep.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        nudStep.Name = "nudStep";
        nudStep.Size = new System.Drawing.Size(70, 19);
        nudStep.TabIndex = 0;
        nudStep.Value = new decimal(new int[] { 100, 0, 0, 0 });
        // 
        // btnUp
        // 
        btnUp.ForeColor = System.Drawing.SystemColors.ControlText;
        btnUp.Location = new System.Drawing.Point(95, 35);
        btnUp.Margin = new System.Windows.Forms.Padding(2);
        btnUp.Name = "btnUp";
        btnUp.Size = new System.Drawing.Size(35, 25);
        btnUp.TabIndex = 1;
        btnUp.Text = "↑";
        // 
        // btnLeft
        // 
        btnLeft.ForeColor = System.Drawing.SystemColors.ControlText;
        btnLeft.Location = new System.Drawing.Point(55, 60);
        btnLeft.Margin = new System.Windows.Forms.Padding(2);
        btnLeft.Name = "btnLeft";
        btnLeft.Size = new System.Drawing.Size(35, 25);
        btnLeft.TabIndex = 2;
        btnLeft.Text = "←";
        // 
        // btnRight
        // 
        btnRight.ForeColor = System.Drawing.SystemColors.ControlText;
        btnRight.Location = new System.Drawing.Point(135, 60);
        btnRight.Margin = new System.Windows.Forms.Padding(2);
        btnRight.Name = "btnRight";
        btnRight.Size = new System.Drawing.Size(35, 25);
        btnRight.TabIndex = 3;
        btnRight.Text = "→";
        // 
        // btnDown
        // 
        btnDown.ForeColor = System.Drawing.SystemColors.ControlText;
        btnDown.Location = new System.Drawing.Point(95, 85);
        btnDown.Margin = new System.Windows.Forms.Padding(2);
        btnDown.Name = "btnDown";
        btnDown.Size = new System.Drawing.Size(35, 25);
        btnDown.TabIndex = 4;
        btnDown.Text = "↓";
        // 
        // trbDensity
        // 
        trbDensity.LargeChange = 10;
        trbDensity.Location = new System.Drawing.Point(70, 120);
        trbDensity.Margin = new System.Windows.Forms.Padding(2);
        trbDensity.Maximum = 100;
        trbDensity.Name = "trbDensity";
        trbDensity.Size = new System.Drawing.Size(140, 45);
        trbDensity.TabIndex = 5;
        trbDensity.TickFrequency = 10;
        trbDensity.Value = 100;
        // 
        // btnClose
        // 
        btnClose.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
        btnClose.CausesValidation = false;
        btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
        btnClose.Location = new System.Drawing.Point(160, 165);
        btnClose.Margin = new System.Windows.Forms.Padding(2);
        btnClose.Name = "btnClose";
        btnClose.Size = new System.Drawing.Size(60, 25);
        btnClose.TabIndex = 6;
        btnClose.Text = "閉じる";
        // 
        // lblStep
        // 
        lblStep.Location = new System.Drawing.Point(5, 10);
        lblStep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblStep.Name = "lblStep";
        lblStep.Size = new System.Drawing.Size(68, 19);
        lblStep.TabIndex = 7;
        lblStep.Text = "移動量:";
        lblStep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblStepUnit
        // 
        lblStepUnit.Location = new System.Drawing.Point(150, 10);
        lblStepUnit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblStepUnit.Name = "lblStepUnit";
        lblStepUnit.Size = new System.Drawing.Size(30, 19);
        lblStepUnit.TabIndex = 8;
        lblStepUnit.Text = "mm";
        lblStepUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblDensity
        // 
        lblDensity.Location = new System.Drawing.Point(5, 120);
        lblDensity.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblDensity.Name = "lblDensity";
        lblDensity.Size = new System.Drawing.Size(63, 19);
        lblDensity.TabIndex = 9;
        lblDensity.Text = "濃度:";
        lblDensity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblDensityValue
        // 
        lblDensityValue.Location = new System.Drawing.Point(210, 120);
        lblDensityValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        lblDensityValue.Name = "lblDensityValue";
        lblDensityValue.Size = new System.Drawing.Size(40, 19);
        lblDensityValue.TabIndex = 10;
        lblDensityValue.Text = "100%";
        lblDensityValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // frmAdjustImage
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        CancelButton = btnClose;
        ClientSize = new System.Drawing.Size(254, 200);
        Controls.Add(nudStep);
        Controls.Add(btnUp);
        Controls.Add(btnLeft);
        Controls.Add(btnRight);
        Controls.Add(btnDown);
        Controls.Add(trbDensity);
        Controls.Add(btnClose);
        Controls.Add(lblStep);
        Controls.Add(lblStepUnit);
        Controls.Add(lblDensity);
        Controls.Add(lblDensityValue);
        Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        Margin = new System.Windows.Forms.Padding(2);
        Name = "frmAdjustImage";
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        Load += new System.EventHandler(this.frmAdjustImage_Load);
        ((System.ComponentModel.ISupportInitialize)nudStep).EndInit();
        ((System.ComponentModel.ISupportInitialize)trbDensity).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
