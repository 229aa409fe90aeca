/*
 * Dialog that shows a list of names given through SetItem and lets the user check the ones to take
 * in, reading them back through Selected. Cancel reports true unless OK was clicked. Button
 * handlers are attached only once the form has loaded.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Escape;

public partial class frmImportSkin : System.Windows.Forms.Form
{
	#region "フィールド"

	/// <summary>
	/// Only the OK button clears this, so closing the window any other way counts as cancelled.
	/// </summary>
	private bool m_Cancel = true;			//キャンセルしたか？

	#endregion

	public frmImportSkin()
	{
		InitializeComponent();
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmImportSkin_Load(object sender, System.EventArgs e)
	{
		// AddHandler runs in finally, so the buttons still work if setting the title throws.
		try
		{
			this.Cursor = Cursors.WaitCursor;

			this.Text = Application.ProductName + ":外皮取込";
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

	#endregion

	#region "Public Method(Function）"

	//外皮名リスト設定
	public void SetItem(List<string> lst)
	{
		// Clearing first makes each call replace the list, dropping any earlier checks.
		this.clb.Items.Clear();
		this.clb.Items.AddRange(lst.ToArray());
	}

	#endregion

	#region "プロパティ"

	//キャンセル
	public bool Cancel
	{
		get {return this.m_Cancel;}
	}

	//選択した外皮名 (in list order)
	public List<string> Selected
	{
		get
		{
			List<string> lst = new List<string>();
			// Nothing checked yields an empty list, never null.
			foreach (object item in this.clb.CheckedItems)
			{
				lst.Add(item.ToString());
			}
			return lst;
		}
	}

	#endregion
}
