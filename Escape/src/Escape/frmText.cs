using System.Drawing;
using System.Windows.Forms;

namespace Escape;

public partial class frmText : System.Windows.Forms.Form
{
	#region "フィールド"

	/// <summary>
	/// Starts true so that closing by the title bar, Escape or the Cancel button all report a
	/// cancel; only a passed OK sets it false.
	/// </summary>
	private bool m_Cancel = true;			//キャンセルしたか？

	/// <summary>
	/// The font given to the dialog. Its style and unit are kept, so a font measured in
	/// millimetres on the drawing stays in millimetres; only its name and size are edited.
	/// </summary>
	private Font m_Font = null;				//文字フォント

	#endregion

	public frmText()
	{
		InitializeComponent();

		// A new text starts with the same font as Esc.DrawingFont before Config.xml is read.
		this.DrawingFont = new Font("ＭＳ ゴシック", 3.0f, GraphicsUnit.Millimeter);
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmText_Load(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;

			// The caption is set by the caller. The font names are those installed on this
			// machine; a name that is not installed can still be typed or kept.
			foreach (FontFamily ff in FontFamily.Families)
			{
				this.cboFont.Items.Add(ff.Name);
			}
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

		if (this.cboFont.Text.Trim() == string.Empty)
		{
			this.err.SetError(this.cboFont, "ﾌｫﾝﾄを選択して下さい。");
			flg = false;
		}

		// The size must be a positive number, since a font cannot be made with size 0.
		if (!Microsoft.VisualBasic.Information.IsNumeric(this.txtSize.Text) || System.Convert.ToSingle(this.txtSize.Text) <= 0f)
		{
			this.err.SetError(this.txtSize, "正の数値を入力して下さい。");
			flg = false;
		}

		if (!Microsoft.VisualBasic.Information.IsNumeric(this.txtAngle.Text))
		{
			this.err.SetError(this.txtAngle, "数値を入力して下さい。");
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

	//文字列
	public string DrawingText
	{
		get {return this.txtText.Text;}
		set {this.txtText.Text = value;}
	}

	//フォント
	public Font DrawingFont
	{
		// Throws on a non-numeric size, so read only after Cancel is false.
		get {return new Font(this.cboFont.Text.Trim(), System.Convert.ToSingle(this.txtSize.Text), m_Font.Style, m_Font.Unit);}
		set
		{
			m_Font = value;
			this.cboFont.Text = value.Name;
			this.txtSize.Text = value.Size.ToString();
		}
	}

	//角度
	public float DrawingAngle
	{
		get {return System.Convert.ToSingle(this.txtAngle.Text);}
		set {this.txtAngle.Text = value.ToString();}
	}

	#endregion
}
