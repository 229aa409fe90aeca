/*
 * Two-field dialog that collects X and Y values in mm. The caller may preset them through X and Y,
 * shows the form, then reads Cancel and, only when it is false, reads X and Y back. Load sets the
 * title and attaches the button handlers. OK closes the form only after Check accepts both boxes.
 */
using System.Windows.Forms;

namespace Escape;

public partial class frmEaveSubLine : System.Windows.Forms.Form
{
	#region "フィールド"

	/// <summary>
	/// Starts true, so any way of closing except a successful OK (the Cancel button, the Esc key,
	/// the title bar) reports a cancel.
	/// </summary>
	private bool m_Cancel = true;			//キャンセルしたか？

	#endregion

	public frmEaveSubLine()
	{
		InitializeComponent();
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmEaveSubLine_Load(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;

			this.Text = Application.ProductName + ":軒の出入力";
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
		// When Check fails, the form stays open with each bad box flagged by err, so the user can
		// correct it and press OK again.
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
		// Called once from Load's finally block, so the buttons work even if setting the title
		// throws. A second call would attach a second handler to each button.
		this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
	}

	//入力チェック
	private bool Check()
	{
		bool flg = true;

		// Clearing first removes the error icon from a box that was corrected since the last OK.
		this.err.Clear();

		if (!Microsoft.VisualBasic.Information.IsNumeric(this.txtX.Text))
		{
			this.err.SetError(this.txtX, "数値を入力して下さい。");
			flg = false;
		}

		// Both boxes are checked even when X already failed, so every bad field is marked in one
		// pass.
		if (!Microsoft.VisualBasic.Information.IsNumeric(this.txtY.Text))
		{
			this.err.SetError(this.txtY, "数値を入力して下さい。");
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

	//Ｘ方向の軒の出
	public float X
	{
		// Convert.ToSingle throws on text it cannot convert, so read this only after Cancel is
		// false.
		get {return System.Convert.ToSingle(this.txtX.Text);}
		set {this.txtX.Text = value.ToString();}
	}

	//Ｙ方向の軒の出
	public float Y
	{
		get {return System.Convert.ToSingle(this.txtY.Text);}
		set {this.txtY.Text = value.ToString();}
	}

	#endregion
}
