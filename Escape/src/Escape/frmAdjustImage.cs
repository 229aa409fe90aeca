using System.Drawing;
using System.Windows.Forms;
using SYRALIO;

namespace Escape;

public partial class frmAdjustImage : System.Windows.Forms.Form
{
	#region "フィールド"

	private DrawingPanel m_Dp = null;		//作図パネル
	private Image m_Image = null;			//調整するｲﾒｰｼﾞ
	private PointF[] m_Origins = null;		//階ごとのｲﾒｰｼﾞ配置位置
	private float[] m_Densities = null;		//階ごとのｲﾒｰｼﾞ濃度
	private int m_Floor = 0;				//調整する階のｲﾝﾃﾞｯｸｽ

	#endregion

	/// <summary>
	/// Adjusts the trace image of one floor. The position and density are written into the
	/// given arrays at the floor's index, as well as onto the panel, so the job saves them.
	/// </summary>
	public frmAdjustImage(DrawingPanel dp, Image image, PointF[] origins, float[] densities, int floor)
	{
		InitializeComponent();

		m_Dp = dp;
		m_Image = image;
		m_Origins = origins;
		m_Densities = densities;
		m_Floor = floor;
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmAdjustImage_Load(object sender, System.EventArgs e)
	{
		try
		{
			this.Text = Application.ProductName + ":ｲﾒｰｼﾞ調整";

			// Density 1 is the image as it is; the bar shows it in percent.
			this.trbDensity.Value = System.Math.Max(this.trbDensity.Minimum, System.Math.Min(this.trbDensity.Maximum, (int)System.Math.Round(m_Densities[m_Floor] * 100f)));
			this.lblDensityValue.Text = this.trbDensity.Value.ToString() + "%";
		}
		catch (System.Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
		}
		finally
		{
			//イベントハンドラを追加
			this.AddHandler();
		}
	}

	//閉じるボタンクリック
	private void btnClose_Click(object sender, System.EventArgs e)
	{
		this.Close();
	}

	//移動ボタンクリック
	private void btnMove_Click(object sender, System.EventArgs e)
	{
		// The drawing's Y axis points up, so the up button adds to Y.
		float step = (float)this.nudStep.Value;
		if (sender == this.btnUp) this.MoveImage(0f, step);
		else if (sender == this.btnDown) this.MoveImage(0f, -step);
		else if (sender == this.btnLeft) this.MoveImage(-step, 0f);
		else if (sender == this.btnRight) this.MoveImage(step, 0f);
	}

	//濃度変更
	private void trbDensity_ValueChanged(object sender, System.EventArgs e)
	{
		this.lblDensityValue.Text = this.trbDensity.Value.ToString() + "%";
		if (!this.IsSameImage()) return;

		m_Densities[m_Floor] = this.trbDensity.Value / 100f;
		m_Dp.ImageDensity = m_Densities[m_Floor];
		m_Dp.Refresh();
	}

	#endregion

	#region "Private Method(Function）"

	//イベントハンドラを追加
	private void AddHandler()
	{
		this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
		this.btnUp.Click += new System.EventHandler(this.btnMove_Click);
		this.btnDown.Click += new System.EventHandler(this.btnMove_Click);
		this.btnLeft.Click += new System.EventHandler(this.btnMove_Click);
		this.btnRight.Click += new System.EventHandler(this.btnMove_Click);
		this.trbDensity.ValueChanged += new System.EventHandler(this.trbDensity_ValueChanged);
	}

	//ｲﾒｰｼﾞ移動
	private void MoveImage(float dx, float dy)
	{
		if (!this.IsSameImage()) return;

		m_Origins[m_Floor] = new PointF(m_Origins[m_Floor].X + dx, m_Origins[m_Floor].Y + dy);
		m_Dp.ImageOrigin = m_Origins[m_Floor];
		((frmDesigner)this.Owner).ImageOriginChanged = true;
		m_Dp.Refresh();
	}

	/// <summary>
	/// The dialog is modeless, so the floor tab may change or the image be deleted while it is
	/// open. It then closes instead of writing into the floor it was opened for.
	/// </summary>
	private bool IsSameImage()
	{
		if (m_Dp.ImageData == m_Image) return true;

		MessageBox.Show("ｲﾒｰｼﾞが変更されたため調整を終了します。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		this.Close();
		return false;
	}

	#endregion
}
