using System.Windows.Forms;

namespace Escape;

public partial class frmItem : System.Windows.Forms.Form
{
	#region "フィールド"

	/// <summary>
	/// Starts true so that closing by the title bar, Escape or the Cancel button all report a
	/// cancel; only a passed OK sets it false.
	/// </summary>
	private bool m_Cancel = true;			//キャンセルしたか？

	private ListBox m_List = null;			//登録済みの外皮名リスト
	private string m_ItemName = string.Empty;	//変更前の外皮名

	#endregion

	/// <summary>
	/// The list holds the names already registered; a new name must not be one of them.
	/// </summary>
	public frmItem(ListBox lbx)
	{
		InitializeComponent();

		m_List = lbx;
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmItem_Load(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;

			// A preset name means the type is being renamed.
			if (m_ItemName == string.Empty) this.Text = Application.ProductName + ":外皮名追加";
			else this.Text = Application.ProductName + ":外皮名変更";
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

	#endregion

	#region "Private Method(Function）"

	//イベントハンドラを追加
	private void AddHandler()
	{
		this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
	}

	//入力チェック
	private bool Check()
	{
		bool flg = true;

		this.err.Clear();

		string name = this.ItemName;
		if (name == string.Empty)
		{
			this.err.SetError(this.txtName, "外皮名を入力して下さい。");
			return false;
		}

		// The name goes into the master's row filters, so the characters that break them are
		// refused.
		string strErr = Esc.IsValidString(name);
		if (strErr != string.Empty)
		{
			this.err.SetError(this.txtName, strErr);
			flg = false;
		}
		// A name already in the list would merge two types' rows. Keeping the name being
		// renamed is not a duplicate.
		else if (name != m_ItemName && m_List.Items.Contains(name))
		{
			this.err.SetError(this.txtName, "既に登録されています。");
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

	//外皮名
	public string ItemName
	{
		get {return this.txtName.Text.Trim();}
		set
		{
			m_ItemName = value;
			this.txtName.Text = value;
		}
	}

	#endregion
}
