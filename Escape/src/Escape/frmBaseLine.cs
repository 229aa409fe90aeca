using System.Windows.Forms;
using SYRALIO;

namespace Escape;

public partial class frmBaseLine : System.Windows.Forms.Form
{
	#region "フィールド"

	/// <summary>
	/// Starts true so that closing by the title bar, Escape or the Cancel button all report a
	/// cancel; only a passed OK sets it false.
	/// </summary>
	private bool m_Cancel = true;			//キャンセルしたか？

	private LineObject m_BaseLine = null;	//名称を変更する通り芯の複製

	#endregion

	public frmBaseLine()
	{
		InitializeComponent();
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmBaseLine_Load(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;

			// The caption is set by the caller.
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

		//文字列のチェック
		string strErr = Esc.IsValidString(this.txtName.Text);
		if (strErr != string.Empty)
		{
			this.err.SetError(this.txtName, strErr);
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

	//プロンプトテキスト
	public string Prompt
	{
		set {this.lblPrompt.Text = value;}
	}

	//通り芯
	public LineObject BaseLine
	{
		// The caller records the old base lines for undo after the dialog closes, so the
		// line given is left as it is and a renamed copy is handed back.
		get
		{
			m_BaseLine.Name = this.txtName.Text;
			return m_BaseLine;
		}
		set
		{
			m_BaseLine = value.Clone();
			this.txtName.Text = value.Name;
		}
	}

	#endregion
}
