using System.Windows.Forms;

namespace Escape;

public partial class frmWaiting : System.Windows.Forms.Form
{
	public frmWaiting()
	{
		InitializeComponent();
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmWaiting_Load(object sender, System.EventArgs e)
	{
		this.Text = Application.ProductName + ":処理中";

		//イベントハンドラを追加
		this.AddHandler();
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
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
	}

	#endregion

	#region "プロパティ"

	//キャンセルボタンを表示するか
	public bool ShowCancelButton
	{
		set {this.btnCancel.Visible = value;}
	}

	//プログレスバー最小値
	public int PgbMin
	{
		set {this.pgb.Minimum = value;}
	}

	//プログレスバー最大値
	public int PgbMax
	{
		set {this.pgb.Maximum = value;}
	}

	//プログレスバー現在値
	public int PgbValue
	{
		set
		{
			this.pgb.Value = value;
			// The caller works in a loop without handing control back to the message loop, so
			// the bar is repainted here.
			this.pgb.Refresh();
		}
	}

	#endregion
}
