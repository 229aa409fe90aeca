using System.Windows.Forms;

namespace Escape;

public partial class frmLambda : System.Windows.Forms.Form
{
	#region "フィールド"

	/// <summary>
	/// Starts true so that closing by the title bar, Escape or the Cancel button all report a
	/// cancel; only a passed OK sets it false.
	/// </summary>
	private bool m_Cancel = true;			//キャンセルしたか？

	private Esc m_Esc = null;				//建材の熱伝導率ﾏｽﾀｰを持つエスケープ
	private string m_Material = string.Empty;	//建材名
	private float m_Value = 0f;				//熱伝導率λ

	#endregion

	public frmLambda(Esc esc)
	{
		InitializeComponent();

		m_Esc = esc;
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmLambda_Load(object sender, System.EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;

			this.Text = Application.ProductName + ":建材選択";

			// All shown materials are listed first; the handlers are not wired yet, so the
			// lists are filled here directly.
			this.cboValueType.SelectedIndex = 0;
			this.SetTypeList();

			// A preset material (editing a layer) opens on its type and name, when the master
			// still holds it.
			string type = m_Esc.GetBuildingMaterialType(m_Material);
			if (type != string.Empty)
			{
				this.cboType.Text = type;
				this.SetNameList();
				this.lbxName.Text = m_Material;
				this.SetValue();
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

		// The λ is read from the master for the type and name picked.
		m_Material = this.lbxName.Text;
		m_Value = m_Esc.GetBuildingMaterialLambda(this.cboType.Text, m_Material);

		//キャンセルでない
		m_Cancel = false;

		this.Close();
	}

	//キャンセルボタンクリック
	private void btnCancel_Click(object sender, System.EventArgs e)
	{
		this.Close();
	}

	//区分変更
	private void cboValueType_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		this.SetTypeList();
	}

	//種類変更
	private void cboType_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		this.SetNameList();
	}

	//建材名選択
	private void lbxName_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		this.SetValue();
	}

	#endregion

	#region "Private Method(Function）"

	//イベントハンドラを追加
	private void AddHandler()
	{
		this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		this.cboValueType.SelectedIndexChanged += new System.EventHandler(this.cboValueType_SelectedIndexChanged);
		this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
		this.lbxName.SelectedIndexChanged += new System.EventHandler(this.lbxName_SelectedIndexChanged);
	}

	//種類リスト設定
	private void SetTypeList()
	{
		// "JIS値" and "非JIS値" narrow the types to those with such materials; any other entry
		// lists every shown type.
		this.cboType.Items.Clear();
		this.cboType.Items.AddRange(m_Esc.GetBuildingMaterialTypeList(this.cboValueType.Text).ToArray());
		this.lbxName.Items.Clear();
		this.txtValue.Text = string.Empty;
	}

	//建材名リスト設定
	private void SetNameList()
	{
		this.lbxName.Items.Clear();
		if (this.cboType.SelectedIndex != -1)
			this.lbxName.Items.AddRange(m_Esc.GetBuildingMaterialNameList(this.cboType.Text).ToArray());
		this.txtValue.Text = string.Empty;
	}

	//熱伝導率表示
	private void SetValue()
	{
		if (this.lbxName.SelectedIndex == -1) this.txtValue.Text = string.Empty;
		else this.txtValue.Text = m_Esc.GetBuildingMaterialLambda(this.cboType.Text, this.lbxName.Text).ToString();
	}

	//入力チェック
	private bool Check()
	{
		this.err.Clear();

		if (this.lbxName.SelectedIndex == -1)
		{
			this.err.SetError(this.lbxName, "建材を選択して下さい。");
			return false;
		}

		return true;
	}

	#endregion

	#region "プロパティ"

	//キャンセル
	public bool Cancel
	{
		get {return this.m_Cancel;}
	}

	//建材名
	public string Material
	{
		get {return m_Material;}
		set {m_Material = value;}
	}

	//熱伝導率λ
	public float Value
	{
		get {return m_Value;}
	}

	#endregion
}
