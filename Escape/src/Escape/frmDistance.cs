/*
 * Modal dialog that asks for an X and Y distance, and optionally a name, and returns them through
 * properties. The caller sets Prompt, XEnabled, YEnabled, ShowBaseLineName and any starting values
 * before showing it. Afterwards the caller reads Cancel and, only when it is false, X, Y and
 * BaseLineName. Button and double-click handlers are attached when the form loads.
 */
using System.Windows.Forms;

namespace Escape;

public partial class frmDistance : System.Windows.Forms.Form
{
	#region "フィールド"

	/// <summary>
	/// Starts true, so closing by Cancel, Esc or the title bar reports a cancel; only btnOk_Click
	/// clears it.
	/// </summary>
	private bool m_Cancel = true;			//キャンセルしたか？

	#endregion

	public frmDistance()
	{
		InitializeComponent();
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmDistance_Load(object sender, System.EventArgs e)
	{
		// AddHandler runs in finally, so the buttons are still wired if setting the title throws.
		try
		{
			this.Cursor = Cursors.WaitCursor;

			this.Text = Application.ProductName + ":距離入力";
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
		// Check marks every bad field before returning, so one message covers all errors.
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
	
	//Ｘテキストボックスダブルクリック
	private void txtX_DoubleClick(object sender, System.EventArgs e)
	{
		this.txtX.Enabled = !this.txtX.Enabled;
	}
	
	//Ｙテキストボックスダブルクリック
	private void txtY_DoubleClick(object sender, System.EventArgs e)
	{
		this.txtY.Enabled = !this.txtY.Enabled;
	}
	
	//フォームダブルクリック
	private void frmDistance_DoubleClick(object sender, System.EventArgs e)
	{
		// Re-enables boxes switched off by double-click; the X and Y labels are left unchanged.
		if (!this.txtX.Enabled) this.txtX.Enabled = true;
		if (!this.txtY.Enabled) this.txtY.Enabled = true;
	}

	#endregion

	#region "Private Method(Function）"

	//イベントハンドラを追加
	private void AddHandler()
	{
		this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		this.DoubleClick += new System.EventHandler(this.frmDistance_DoubleClick);
		this.txtX.DoubleClick += new System.EventHandler(this.txtX_DoubleClick);
		this.txtY.DoubleClick += new System.EventHandler(this.txtY_DoubleClick);
	}
	
	//入力チェック
	private bool Check()
	{
		bool flg = true;

		// Clears icons left from an earlier OK attempt, so only current errors show.
		Esc.ClearErrIcon(this.err,this);

		if (!Microsoft.VisualBasic.Information.IsNumeric(this.txtX.Text))
		{
			this.err.SetError(this.txtX, "数値を入力して下さい。");
			flg = false;
		}

		if (!Microsoft.VisualBasic.Information.IsNumeric(this.txtY.Text))
		{
			this.err.SetError(this.txtY, "数値を入力して下さい。");
			flg = false;
		}

		//基線名
		if (this.txtName.Visible && this.txtName.Text != "")
		{
			//文字列のチェック
			string strErr;
			// An empty result means the name is valid; any other string becomes the error text. A
			// hidden or empty name skips this check.
			strErr = Esc.IsValidString(this.txtName.Text);
			if (strErr != "")
			{
				flg = false;
				this.err.SetError(this.txtName, strErr);
			}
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

	//プロンプトテキスト
	public string Prompt
	{
		set {this.lblPrompt.Text = value;}
	}

	//Ｘ入力可/不可設定
	public bool XEnabled
	{
		set
		{
			this.txtX.Enabled = value;
			this.lblX.Enabled = value;
		}
	}
	
	//Ｙ入力可/不可設定
	public bool YEnabled
	{
		set
		{
			this.txtY.Enabled = value;
			this.lblY.Enabled = value;
		}
	}

	//基線名を表示するか
	public bool ShowBaseLineName
	{
		set
		{
			this.lblName.Visible = value;
			this.txtName.Visible = value;
		}
	}

	//Ｘの距離
	public float X
	{
		// Convert.ToSingle throws on non-numeric text, so read X and Y only when Cancel is false.
		get {return System.Convert.ToSingle(this.txtX.Text);}
		set {this.txtX.Text = value.ToString();}
	}
	
	//Ｙの距離
	public float Y
	{
		get {return System.Convert.ToSingle(this.txtY.Text);}
		set {this.txtY.Text = value.ToString();}
	}

	//基線名
	public string BaseLineName
	{
		get {return this.txtName.Text;}
		set {this.txtName.Text = value;}
	}

	#endregion
}
