using System.Drawing;
using System.Windows.Forms;

namespace Escape;

public partial class frmImage : System.Windows.Forms.Form
{
	#region "フィールド"

	/// <summary>
	/// Starts true so that closing by the title bar, Escape or the Cancel button all report a
	/// cancel; only a passed OK sets it false.
	/// </summary>
	private bool m_Cancel = true;			//キャンセルしたか？

	private string m_FileName = string.Empty;	//ｲﾒｰｼﾞﾌｧｲﾙ名
	private Image m_Image = null;			//ｲﾒｰｼﾞ
	private float m_Ratio = 1f;				//表示倍率
	private Point m_P1 = Point.Empty;		//基準点1
	private Point m_P2 = Point.Empty;		//基準点2
	private int m_Count = 0;				//ｸﾘｯｸした基準点の数

	#endregion

	/// <summary>
	/// The image is read at once; the designer keeps it after this dialog is disposed.
	/// </summary>
	public frmImage(string fileName)
	{
		InitializeComponent();

		m_FileName = fileName;
		m_Image = Esc.GetImageFromFile(fileName);
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmImage_Load(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;

			this.Text = Application.ProductName + ":ｲﾒｰｼﾞ挿入 (" + System.IO.Path.GetFileName(m_FileName) + ")";
			this.pic.Image = m_Image;
			this.cboRatio.Text = "100";
			this.SetRatio();
			this.Refresh();
		}
		catch (System.Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
		}
		finally
		{
			//イベントハンドラを追加
			this.AddHandler();

			this.Cursor = Cursors.Default;
		}
	}

	//ＯＫボタンクリック
	private void btnOk_Click(object sender, System.EventArgs e)
	{
		// On bad input the dialog stays open and Cancel stays true.
		if (!this.Check())
		{
			MessageBox.Show("入力したﾃﾞｰﾀに不備があります。", Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			return;
		}

		//キャンセルでない
		m_Cancel = false;

		this.Close();
	}

	//キャンセルボタンクリック
	private void btnCancel_Click(object sender, System.EventArgs e)
	{
		this.Close();
	}

	//表示倍率変更
	private void cboRatio_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		this.SetRatio();
	}

	//表示倍率入力
	private void cboRatio_Validated(object sender, System.EventArgs e)
	{
		this.SetRatio();
	}

	//ｲﾒｰｼﾞｸﾘｯｸ
	private void pic_MouseClick(object sender, MouseEventArgs e)
	{
		// Clicks alternate between the two points, so a third click starts a new pair.
		if (m_Count % 2 == 0) m_P1 = e.Location;
		else m_P2 = e.Location;
		m_Count++;

		this.lblP1.Text = "基準点1: " + (m_Count > 0 ? m_P1.X.ToString() + ", " + m_P1.Y.ToString() : string.Empty);
		this.lblP2.Text = "基準点2: " + (m_Count > 1 ? m_P2.X.ToString() + ", " + m_P2.Y.ToString() : string.Empty);
		this.pic.Invalidate();
	}

	//ｲﾒｰｼﾞ描画
	private void pic_Paint(object sender, PaintEventArgs e)
	{
		// The points picked are marked with a cross.
		if (m_Count > 0) this.DrawMark(e.Graphics, m_P1);
		if (m_Count > 1) this.DrawMark(e.Graphics, m_P2);
	}

	#endregion

	#region "Private Method(Function）"

	//イベントハンドラを追加
	private void AddHandler()
	{
		this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		this.cboRatio.SelectedIndexChanged += new System.EventHandler(this.cboRatio_SelectedIndexChanged);
		this.cboRatio.Validated += new System.EventHandler(this.cboRatio_Validated);
		this.pic.MouseClick += new MouseEventHandler(this.pic_MouseClick);
		this.pic.Paint += new PaintEventHandler(this.pic_Paint);
	}

	/// <summary>
	/// Shows the image at the ratio typed in percent. The points are taken on the image as
	/// shown, so a new ratio clears the points picked so far.
	/// </summary>
	private void SetRatio()
	{
		if (!Microsoft.VisualBasic.Information.IsNumeric(this.cboRatio.Text)) return;
		float ratio = System.Convert.ToSingle(this.cboRatio.Text) / 100f;
		if (ratio <= 0f) return;
		// The same ratio keeps the points picked.
		if (ratio == m_Ratio && m_Count > 0) return;

		m_Ratio = ratio;
		m_Count = 0;
		m_P1 = Point.Empty;
		m_P2 = Point.Empty;
		this.lblP1.Text = "基準点1: ";
		this.lblP2.Text = "基準点2: ";
		this.pic.Size = new Size((int)(m_Image.Width * ratio), (int)(m_Image.Height * ratio));
		this.pic.Invalidate();
	}

	//基準点マーク描画
	private void DrawMark(Graphics g, Point p)
	{
		g.DrawLine(Pens.Red, p.X - 8, p.Y, p.X + 8, p.Y);
		g.DrawLine(Pens.Red, p.X, p.Y - 8, p.X, p.Y + 8);
	}

	//入力チェック
	private bool Check()
	{
		bool flg = true;

		this.err.Clear();

		if (!Microsoft.VisualBasic.Information.IsNumeric(this.cboRatio.Text) || System.Convert.ToSingle(this.cboRatio.Text) <= 0f)
		{
			this.err.SetError(this.cboRatio, "正の数値を入力して下さい。");
			flg = false;
		}

		// The designer scales the image by the horizontal spacing of the two points, so they
		// must differ in X.
		if (m_Count < 2)
		{
			this.err.SetError(this.lblP2, "基準点を2点ｸﾘｯｸして下さい。");
			flg = false;
		}
		else if (m_P1.X == m_P2.X)
		{
			this.err.SetError(this.lblP2, "基準点1と基準点2を横方向に離して下さい。");
			flg = false;
		}

		return flg;
	}

	#endregion

	#region "プロパティ"

	//キャンセル
	public bool Cancel
	{
		get {return this.m_Cancel;}
	}

	//ｲﾒｰｼﾞ
	public Image Image
	{
		get {return m_Image;}
	}

	//表示倍率 (the size of the image as shown over its pixel size)
	public float Ratio
	{
		get {return m_Ratio;}
	}

	//基準点1 (on the image as shown)
	public Point P1
	{
		get {return m_P1;}
	}

	//基準点2 (on the image as shown)
	public Point P2
	{
		get {return m_P2;}
	}

	#endregion
}
