using System.Collections.Generic;
using System.Windows.Forms;

namespace Escape;

public partial class frmFloorCopy : System.Windows.Forms.Form
{
	#region "フィールド"

	/// <summary>
	/// Starts true so that closing by the title bar, Escape or the Cancel button all report a
	/// cancel; only a passed OK sets it false.
	/// </summary>
	private bool m_Cancel = true;			//キャンセルしたか？

	private string m_CurrentFloor = string.Empty;	//現在の階
	private string[] m_FloorList = new string[0];	//階リスト
	private List<int> m_Indexes = new List<int>();	//表示した階の階リスト上のｲﾝﾃﾞｯｸｽ

	#endregion

	public frmFloorCopy()
	{
		InitializeComponent();
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmFloorCopy_Load(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;

			this.Text = Application.ProductName + ":他階へ複写";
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
		// A copy needs at least one floor to go to; otherwise the dialog stays open.
		this.err.Clear();
		if (this.clb.CheckedIndices.Count == 0)
		{
			this.err.SetError(this.clb, "複写先の階を選択して下さい。");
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

	/// <summary>
	/// Lists every floor but the current one. It runs on either property, so they may be set
	/// in any order.
	/// </summary>
	private void SetList()
	{
		this.clb.Items.Clear();
		m_Indexes.Clear();
		for (int i = 0; i < m_FloorList.Length; i++)
		{
			if (m_FloorList[i] == m_CurrentFloor) continue;
			this.clb.Items.Add(m_FloorList[i]);
			m_Indexes.Add(i);
		}
	}

	#endregion

	#region "プロパティ"

	//キャンセル
	public bool Cancel
	{
		get {return this.m_Cancel;}
	}

	//現在の階
	public string CurrentFloor
	{
		set
		{
			m_CurrentFloor = value;
			this.SetList();
		}
	}

	//階リスト
	public string[] FloorList
	{
		set
		{
			m_FloorList = value;
			this.SetList();
		}
	}

	//複写先の階 (indexes into FloorList, in list order)
	public int[] Selected
	{
		get
		{
			List<int> lst = new List<int>();
			foreach (int i in this.clb.CheckedIndices)
			{
				lst.Add(m_Indexes[i]);
			}
			return lst.ToArray();
		}
	}

	#endregion
}
