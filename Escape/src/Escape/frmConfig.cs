using System.Windows.Forms;

namespace Escape;

public partial class frmConfig : System.Windows.Forms.Form
{
	#region "フィールド"

	/// <summary>
	/// Starts true so that closing by the title bar, Escape or the Cancel button all report a
	/// cancel; only a passed OK sets it false.
	/// </summary>
	private bool m_Cancel = true;			//キャンセルしたか？

	#endregion

	public frmConfig()
	{
		InitializeComponent();
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmConfig_Load(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;

			this.Text = Application.ProductName + ":各種設定";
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

	//既定ﾌｫﾙﾀﾞ参照ボタンクリック
	private void btnJobFolder_Click(object sender, System.EventArgs e)
	{
		using FolderBrowserDialog fbd = new FolderBrowserDialog();
		fbd.Description = "既定のﾌｫﾙﾀﾞを選択して下さい。";
		// An existing folder is opened at once; otherwise the browser starts at its own root.
		if (System.IO.Directory.Exists(this.txtJobFolder.Text)) fbd.SelectedPath = this.txtJobFolder.Text;
		if (fbd.ShowDialog(this) == DialogResult.OK) this.txtJobFolder.Text = fbd.SelectedPath;
	}

	#endregion

	#region "Private Method(Function）"

	//イベントハンドラを追加
	private void AddHandler()
	{
		this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		this.btnJobFolder.Click += new System.EventHandler(this.btnJobFolder_Click);
	}

	//入力チェック
	private bool Check()
	{
		bool flg = true;

		this.err.Clear();

		// The program asks for these settings at start while the user name is empty, so an
		// empty name is refused here.
		if (this.txtUser.Text.Trim() == string.Empty)
		{
			this.err.SetError(this.txtUser, "ﾕｰｻﾞｰ名を入力して下さい。");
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

	//会社名 (Form.CompanyName is read-only, so it is hidden here.)
	public new string CompanyName
	{
		get {return this.txtCompanyName.Text;}
		set {this.txtCompanyName.Text = value;}
	}

	//会社住所
	public string CompanyAddress
	{
		get {return this.txtCompanyAddress.Text;}
		set {this.txtCompanyAddress.Text = value;}
	}

	//会社電話番号
	public string CompanyPhone
	{
		get {return this.txtCompanyPhone.Text;}
		set {this.txtCompanyPhone.Text = value;}
	}

	//会社URL
	public string CompanyUrl
	{
		get {return this.txtCompanyUrl.Text;}
		set {this.txtCompanyUrl.Text = value;}
	}

	//ユーザー名
	public string User
	{
		get {return this.txtUser.Text.Trim();}
		set {this.txtUser.Text = value;}
	}

	//事務所登録情報(初期値)
	public string OfficeInfo
	{
		get {return this.txtOfficeInfo.Text;}
		set {this.txtOfficeInfo.Text = value;}
	}

	//管理建築士情報(初期値)
	public string ArchitectInfo
	{
		get {return this.txtArchitectInfo.Text;}
		set {this.txtArchitectInfo.Text = value;}
	}

	//既定ﾌｫﾙﾀﾞ
	public string JobFolder
	{
		get {return this.txtJobFolder.Text;}
		set {this.txtJobFolder.Text = value;}
	}

	#endregion
}
