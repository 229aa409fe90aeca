using System.Reflection;
using System.Windows.Forms;

namespace Escape;

public partial class frmVersion : System.Windows.Forms.Form
{
	public frmVersion()
	{
		InitializeComponent();
	}

	#region "イベントプロシージャ"

	//フォームロード
	private void frmVersion_Load(object sender, System.EventArgs e)
	{
		// Whatever happens while the labels are filled, the finally block still attaches the OK
		// handler, so the button can close the form.
		try
		{
			this.Text = Application.ProductName + ":ﾊﾞｰｼﾞｮﾝ情報";

			// The product name, version and copyright are those written into the assembly.
			AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
			this.lblProduct.Text = Application.ProductName;
			this.lblVersion.Text = "Version " + Application.ProductVersion;
			this.lblCopyright.Text = copyright != null ? copyright.Copyright : string.Empty;
		}
		catch (System.Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
		}
		finally
		{
			//イベントハンドラを追加
			this.AddHandler();
		}
	}

	//ＯＫボタンクリック
	private void btnOk_Click(object sender, System.EventArgs e)
	{
		this.Close();
	}

	#endregion

	#region "Private Method(Function）"

	//イベントハンドラを追加
	private void AddHandler()
	{
		this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
	}

	#endregion
}
