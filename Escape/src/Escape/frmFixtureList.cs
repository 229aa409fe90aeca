/*
 * Edits a table of named fixtures in a grid: sizes, an uncorrected and a corrected U value, eta,
 * accessory, door flag, maker and series. The form works on a copy of the Esc object's FixtureList
 * and copies it back only when Check passes. The constructor copies or creates the table. Load
 * then pads it with 50 blank rows, binds it through ShowTable, and only then attaches every event
 * handler. Edits to F_UiOrigin or the accessory recompute F_Ui, and the button column opens
 * frmFixture to fill a row. Files are read and written as XML through a DataSet, and saving also
 * rebuilds the Esc object's FixtureList with order numbers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data;
using Microsoft.Win32;
using System.Xml;
namespace Escape
{
	public class frmFixtureList:System.Windows.Forms.Form
	{

		#region コントロールのインスタンス宣言部
		private System.Windows.Forms.StatusStrip sts;
		private System.Windows.Forms.ToolStripStatusLabel sl;
		private System.Windows.Forms.MenuStrip mnu;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuOpen;
		private System.Windows.Forms.ToolStripMenuItem mnuSave;
		private System.Windows.Forms.ToolStripMenuItem mnuOverWrite;
		private System.Windows.Forms.ToolStripMenuItem mnuEdit;
		private System.Windows.Forms.ToolStripMenuItem mnuCopy;
		private System.Windows.Forms.ToolStripMenuItem mnuPaste;
		private System.Windows.Forms.ToolStripMenuItem mnuDelete;
		private System.Windows.Forms.ToolStripMenuItem mnuSelectAll;
		private System.Windows.Forms.OpenFileDialog ofd;
		private System.Windows.Forms.SaveFileDialog sfd;
		private System.Windows.Forms.ContextMenuStrip ctm;
		private System.Windows.Forms.ToolStripMenuItem ctmCopy;
		private System.Windows.Forms.ToolStripMenuItem ctmPaste;
		private System.Windows.Forms.ToolStripMenuItem ctmDelete;
		private System.Windows.Forms.ToolStripMenuItem ctmSelectAll;
		private SYRALIO.FlexGridEx fg;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnUpdate;
		#endregion

		private Esc m_Esc = null;
		/// <summary>
		/// Working table that fg is bound to. LoadData replaces this reference, so a DataView built
		/// earlier keeps showing the old table until ShowTable runs again.
		/// </summary>
		private System.Data.DataTable m_Table = null;
		private string m_FileName = string.Empty;

		private bool m_Changed = false;

		/// <summary>
		/// Only builds the data here. Blank rows, binding and event wiring wait for the Load event.
		/// </summary>
		public frmFixtureList(Esc esc)
		{
			InitializeComponent();
			m_Esc = esc;

			// Copying means grid edits leave the shared list untouched unless btnOk_Click writes
			// the copy back or SaveData rebuilds the shared list.
			if (m_Esc.FixtureList != null)
				m_Table = m_Esc.FixtureList.Copy();
			else
				CreateTable();
		}

		/// <summary>
		/// Write-only. With Cancel shown, the update button moves to 150 px left of the form's
		/// right edge and reads OK. Otherwise it sits at 90 px, where Cancel would be, and keeps
		/// its update label.
		/// </summary>
		public bool ShowCancelButton
		{
			set
			{
				btnCancel.Visible = value;

				if (value == true)
				{
					btnUpdate.Location = new Point(this.Width - 150, this.Height - 90);
					btnUpdate.Text = "OK";
				}
				else
				{
					btnUpdate.Location = new Point(this.Width - 90, this.Height - 90);
					btnUpdate.Text = "更新";
				}
			}
		}

		/// <summary>
		/// Any failure is shown as a warning rather than closing the form.
		/// </summary>
		private void frmFixtureList_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.Text = Application.ProductName + ":建具ﾘｽﾄ";

				// Blank rows get F_Order "9000". Saved rows carry four-digit orders such as
				// "0001", so they sort first and the blanks follow.
				AddEmptyRecord(50);
				ShowTable();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				// In finally, so menus and buttons are wired even if loading failed. Handlers are
				// attached only once the grid is populated, so ShowTable's setup runs without
				// them.
				AddHandler();
			}
		}

		/// <summary>
		/// Picks the initial folder in turn: the current job folder if its parent directory exists,
		/// then the job folder, then the desktop.
		/// </summary>
		private void mnuOpen_Click(object sender, System.EventArgs e)
		{
			try
			{
				ofd.FileName = string.Empty;
				ofd.Filter = "建具ﾘｽﾄ (*.fixture.xml)|*.fixture.xml";

				if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(m_Esc.CurrentJobFolder)))
					ofd.InitialDirectory = m_Esc.CurrentJobFolder;
				else
				{
					if (System.IO.Directory.Exists(m_Esc.JobFolder))
						ofd.InitialDirectory = m_Esc.JobFolder;
					else
						ofd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
				}

				if (ofd.ShowDialog() == DialogResult.OK)
				{
					// LoadData swaps in a new table, so ShowTable must rebind it. The loaded table
					// gets no extra blank rows.
					LoadData(ofd.FileName);
					ShowTable();
					m_Changed = false;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Uses the same folder fallback as opening, except that it checks the current job folder
		/// itself rather than its parent.
		/// </summary>
		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (System.IO.Directory.Exists(m_Esc.CurrentJobFolder))
					sfd.InitialDirectory = m_Esc.CurrentJobFolder;
				else
				{
					if (System.IO.Directory.Exists(m_Esc.JobFolder))
						sfd.InitialDirectory = m_Esc.JobFolder;
					else
						sfd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
				}

				sfd.Filter = "建具ﾘｽﾄ (*.fixture.xml)|*.fixture.xml";
				// Offers the job title as the default file name when it is not empty.
				if (m_Esc.JobTitle != string.Empty) sfd.FileName = m_Esc.JobTitle;

				if (sfd.ShowDialog() == DialogResult.OK)
				{
					SaveData(sfd.FileName);
					m_Changed = false;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Asks before overwriting when m_FileName names an existing file. In any other case it
		/// falls back to the save-as dialog.
		/// </summary>
		private void mnuOverWrite_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (System.IO.File.Exists(m_FileName))
				{
					DialogResult dr = MessageBox.Show(m_FileName + "\nに上書きします。よろしいですか？", Application.ProductName,
														MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (dr == DialogResult.OK)
					{
						SaveData(m_FileName);
						m_Changed = false;
					}
				}
				else
					mnuSave_Click(this, System.EventArgs.Empty);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// If Check fails, the form stays open and the errors Check set on the rows show in the
		/// grid, because ShowTable turns on ShowErrors.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!Check())
				{
					MessageBox.Show("入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Hands the Esc object a copy, so later edits in this form do not reach it.
				m_Esc.FixtureList = m_Table.Copy();
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Runs when the Edit menu is clicked. Paste is enabled in both menus only while the
		/// clipboard holds text.
		/// </summary>
		private void mnuEdit_Click(object sender, System.EventArgs e)
		{
			IDataObject d = Clipboard.GetDataObject();
			mnuPaste.Enabled = d.GetDataPresent(System.Windows.Forms.DataFormats.Text);
			ctmPaste.Enabled = mnuPaste.Enabled;
		}

		private void mnuCopy_Click(object sender, System.EventArgs e)
		{
			// Copy, paste and delete are shared by the main and context menu items through
			// AddHandler.
			Clipboard.SetDataObject(fg.SetClipEx(true, ""));
		}

		private void mnuPaste_Click(object sender, System.EventArgs e)
		{
			fg.PasteClip();
			m_Changed = true;
		}

		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			fg.ClearEx(true);
			m_Changed = true;
		}

		private void mnuSelectAll_Click(object sender, System.EventArgs e)
		{
			fg.SelectAllEx();
		}

		/// <summary>
		/// Row 0 and column 0 are excluded. Columns 1 to 11 show a hint in the status label sl, and
		/// any other column, such as the hidden column 12, clears it.
		/// </summary>
		private void fg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int n = fg.MouseRow;
			int m = fg.MouseCol;
			if ((n > 0) && (m > 0))
			{
				switch (m)
				{
					case 1:
						sl.Text = "窓番を入力します。";
						break;
					case 2:
						sl.Text = "ROW(mm)を入力します。";
						break;
					case 3:
						sl.Text = "ROH(mm)を入力します。";
						break;
					case 4:
						sl.Text = "付属部材無しの熱貫流率(W/(m2･K))を入力します。";
						break;
					case 5:
						sl.Text = "付属部材有りのの熱貫流率(W/(m2･K))を示します。";
						break;
					case 6:
						sl.Text = "日射熱取得率を入力します。";
						break;
					case 7:
						sl.Text = "付属部材を選択します。";
						break;
					case 8:
						sl.Text = "扉の場合、ﾁｪｯｸします。";
						break;
					case 9:
						sl.Text = "ﾒｰｶｰ名を入力します。";
						break;
					case 10:
						sl.Text = "ｼﾘｰｽﾞ名を入力します。";
						break;
					case 11:
						sl.Text = "建物ﾏｽﾀｰから建具を選択します。";
						break;
					default:
						sl.Text = string.Empty;
						break;
				}
			}
		}

		private void fg_MouseLeave(object sender, System.EventArgs e)
		{
			sl.Text = string.Empty;
		}

		/// <summary>
		/// Column 4 holds F_UiOrigin and column 7 holds F_Accessory, as their headers show. A
		/// change in either recomputes F_Ui, and only when F_UiOrigin is numeric.
		/// </summary>
		private void fg_CellChanged(object sender, C1.Win.FlexGrid.RowColEventArgs e)
		{
			if (e.Col == 4)
			{
				// Editing the uncorrected value copies it straight into F_Ui.
				if (Microsoft.VisualBasic.Information.IsNumeric(fg[e.Row, "F_UiOrigin"]))
				{
					float f = System.Convert.ToSingle(fg[e.Row, "F_UiOrigin"]);
					fg[e.Row, "F_Ui"] = f;
				}
			}
			else if (e.Col == 7)
			{
				if (Microsoft.VisualBasic.Information.IsNumeric(fg[e.Row, "F_UiOrigin"]))
				{
					float f = System.Convert.ToSingle(fg[e.Row, "F_UiOrigin"]);
					string s = fg[e.Row, e.Col].ToString();
					// The accessory picks the formula. For F_UiOrigin 2, the 風除室 entry gives
					// 1/(0.5+0.1) = 1.667, and 障子 gives 1 + 0.5/(0.5+0.18) = 1.735. Any other
					// non-empty text, such as the other two combo entries, gives 1 + 0.5/(0.5+0.1)
					// = 1.833. An empty accessory copies 2 unchanged.
					if (s == string.Empty)
					{
						fg[e.Row, "F_Ui"] = f;
					}
					else if (s == "風除室")
					{
						float fu = 1 / (1 / f + 0.1f);
						fg[e.Row, "F_Ui"] = Esc.RoundValue(fu, 3);
					}
					else if(s == "障子")
					{
						float fu = 0.5f * f + 0.5f / (1 / f + 0.18f);
						fg[e.Row, "F_Ui"] = Esc.RoundValue(fu, 3);
					}
					else
					{
						float fu = 0.5f * f + 0.5f / (1 / f + 0.1f);
						fg[e.Row, "F_Ui"] = Esc.RoundValue(fu, 3);
					}
				}
			}
		}

		/// <summary>
		/// Fires from the button column (ComboList "..."). The row's accessory text goes to
		/// frmFixture, shown below this form.
		/// </summary>
		private void fg_CellButtonClick(object sender, C1.Win.FlexGrid.RowColEventArgs e)
		{
			frmFixture frm = null;
			try
			{
				string s = fg[e.Row, "F_Accessory"].ToString();

				frm = new frmFixture(m_Esc, s);
				frm.Location = new Point(this.Left, this.Bottom);
				frm.ShowDialog();

				// Only a dialog that was not cancelled writes back: the uncorrected U, eta, maker
				// and series.
				if (frm.Cancel == false)
				{
					fg[e.Row, "F_UiOrigin"] = frm.Ui;
					fg[e.Row, "F_Eta"] = frm.Eta;

					fg[e.Row, "F_Maker"] = frm.Maker;
					fg[e.Row, "F_Series"] = frm.Series;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				// A form shown with ShowDialog is not disposed on close, so it is disposed here
				// even after an exception.
				if (frm != null) frm.Dispose();
			}
		}

		/// <summary>
		/// Subscribes every handler. Calling it a second time would run each handler twice per
		/// event.
		/// </summary>
		private void AddHandler()
		{
			mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
			mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			mnuOverWrite.Click += new System.EventHandler(this.mnuOverWrite_Click);

			this.btnUpdate.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

			mnuEdit.Click += new System.EventHandler(this.mnuEdit_Click);
			mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			ctmCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
			ctmPaste.Click += new System.EventHandler(this.mnuPaste_Click);
			mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			ctmDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
			ctmSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);

			this.fg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fg_MouseMove);
			this.fg.MouseLeave += new System.EventHandler(this.fg_MouseLeave);
			this.fg.CellChanged += new C1.Win.FlexGrid.RowColEventHandler(this.fg_CellChanged);
			this.fg.CellButtonClick += new C1.Win.FlexGrid.RowColEventHandler(this.fg_CellButtonClick);
		}

		/// <summary>
		/// Column order matters. The grid shows these twelve columns in grid columns 1 to 12, and
		/// the headers, widths, combo list and CellChanged indexes all assume this order.
		/// </summary>
		private void CreateTable()
		{
			DataColumn dc = null;

			try
			{
				m_Table = new DataTable("FixtureList");

				dc = new DataColumn("F_Name", typeof(string));
				m_Table.Columns.Add(dc);

				dc = new DataColumn("F_Row", typeof(System.Single));
				m_Table.Columns.Add(dc);

				dc = new DataColumn("F_Roh", typeof(System.Single));
				m_Table.Columns.Add(dc);

				dc = new DataColumn("F_UiOrigin", typeof(System.Single));
				m_Table.Columns.Add(dc);

				dc = new DataColumn("F_Ui", typeof(System.Single));
				m_Table.Columns.Add(dc);

				dc = new DataColumn("F_Eta", typeof(System.Single));
				m_Table.Columns.Add(dc);

				dc = new DataColumn("F_Accessory", typeof(string));
				m_Table.Columns.Add(dc);

				dc = new DataColumn("F_IsDoor", typeof(bool));
				m_Table.Columns.Add(dc);

				dc = new DataColumn("F_Maker", typeof(string));
				m_Table.Columns.Add(dc);

				dc = new DataColumn("F_Series", typeof(string));
				m_Table.Columns.Add(dc);

				dc = new DataColumn("F_Button", typeof(string));
				m_Table.Columns.Add(dc);

				dc = new DataColumn("F_Order", typeof(string));
				m_Table.Columns.Add(dc);
			}
			catch (Exception ex)
			{
				// Only the message survives the rethrow. Callers show it in a message box.
				throw new System.ApplicationException(ex.Message);
			}
		}

		private void AddEmptyRecord(int n)
		{
			try
			{
				for (int i = 0; i < n; i++)
				{
					// Other columns stay DBNull. Check skips these rows while F_Name is empty, and
					// SaveData drops them.
					DataRow dr = m_Table.NewRow();

					dr["F_IsDoor"] = false;
					dr["F_Order"] = "9000";	//順位なし→最終

					m_Table.Rows.Add(dr);
				}
			}
			catch (Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Reads a DataSet whose table must be named FixtureList. If no such table exists, the Copy
		/// call fails and the failure surfaces as an ApplicationException.
		/// </summary>
		private void LoadData(string fileName)
		{
			DataSet ds = null;
			DataTable dt = null;
			FileStream fs = null;
			XmlTextReader xr = null;

			try
			{
				ds = new DataSet("Esc");
				fs = new FileStream(fileName, FileMode.Open);
				xr = new XmlTextReader(fs);
				// Prohibit makes a file containing a DTD fail instead of being processed.
				xr.DtdProcessing = DtdProcessing.Prohibit;

				// If FixtureList.xsd sits beside the executable, its schema fixes the column
				// types. Without it, ReadXml infers the columns from the file.
				string schemaName = Application.StartupPath + "\\FixtureList.xsd";
				if (File.Exists(schemaName)) ds.ReadXmlSchema(schemaName);

				ds.ReadXml(xr);
				xr.Close();
				fs.Close();

				// Clears the old working copy before replacing it with a copy of the loaded table.
				m_Table.Clear();
				m_Table = ds.Tables["FixtureList"].Copy();
			}
			catch (Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
			finally
			{
				if (ds != null) ds.Dispose();
				if (dt != null) dt.Dispose();
				if (xr != null && xr.ReadState != ReadState.Closed) xr.Close();
				if (fs != null) fs.Close();
			}
		}

		/// <summary>
		/// Writes only rows with a non-empty name. It first rebuilds the Esc object's FixtureList
		/// from them, so saving also changes the shared list even if the form is later cancelled.
		/// </summary>
		private void SaveData(string fileName)
		{
			DataSet ds = null;
			DataColumn dc = null;
			FileStream fs = null;
			XmlTextWriter xw = null;

			try
			{
				// Collects distinct names, so duplicate names share one order number.
				List<string> nameList = new List<string>();

				string filter = "F_Name <> ''";
				DataRow[] rows = m_Table.Select(filter, "", DataViewRowState.CurrentRows);

				for (int i = 0; i < rows.Length; i++)
				{
					string s = rows[i]["F_Name"].ToString();
					if (!nameList.Contains(s)) nameList.Add(s);
				}

				// Order numbers come from each name's position in this sorted list.
				nameList = Esc.GetSortedList(nameList, '-', SortOrder.Ascending);

				if (m_Esc.FixtureList == null)
				{
					// With no shared list yet, Clone gives an empty table with the same columns.
					m_Esc.FixtureList = m_Table.Clone();
				}
				m_Esc.FixtureList.Clear();

				for (int i = 0; i < rows.Length; i++)
				{
					string name = rows[i]["F_Name"].ToString();

					// Empty or non-numeric number cells are saved as 0. Missing text cells are
					// saved as empty strings, and a missing door flag is saved as false.
					float f_Row = 0;
					if (rows[i]["F_Row"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(rows[i]["F_Row"]))
						f_Row = System.Convert.ToSingle(rows[i]["F_Row"]);

					float f_Roh = 0;
					if (rows[i]["F_Roh"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(rows[i]["F_Roh"]))
						f_Roh = System.Convert.ToSingle(rows[i]["F_Roh"]);

					float f_UiOrigin = 0;
					if (rows[i]["F_UiOrigin"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(rows[i]["F_UiOrigin"]))
						f_UiOrigin = System.Convert.ToSingle(rows[i]["F_UiOrigin"]);

					float f_Ui = 0;
					if (rows[i]["F_Ui"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(rows[i]["F_Ui"]))
						f_Ui = System.Convert.ToSingle(rows[i]["F_Ui"]);

					float f_Eta = 0;
					if (rows[i]["F_Eta"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(rows[i]["F_Eta"]))
						f_Eta = System.Convert.ToSingle(rows[i]["F_Eta"]);

					string f_Accessory = string.Empty;
					if (rows[i]["F_Accessory"] != System.DBNull.Value) f_Accessory = rows[i]["F_Accessory"].ToString();

					bool f_IsDoor = false;
					if (rows[i]["F_IsDoor"] != System.DBNull.Value) f_IsDoor = System.Convert.ToBoolean(rows[i]["F_IsDoor"]);

					string f_Maker = string.Empty;
					if (rows[i]["F_Maker"] != System.DBNull.Value) f_Maker = rows[i]["F_Maker"].ToString();

					string f_Series = string.Empty;
					if (rows[i]["F_Series"] != System.DBNull.Value) f_Series = rows[i]["F_Series"].ToString();

					int n = nameList.IndexOf(name);
					// One-based and four digits: a name at index 2 of the sorted list gets "0003".
					// These values sort before the "9000" used for blank rows.
					string order = (n + 1).ToString("0000");

					DataRow dr = m_Esc.FixtureList.NewRow();
					dr["F_Name"] = name;
					dr["F_Row"] = f_Row;
					dr["F_Roh"] = f_Roh;
					dr["F_UiOrigin"] = f_UiOrigin;
					dr["F_Ui"] = f_Ui;
					dr["F_Eta"] = f_Eta;
					dr["F_Accessory"] = f_Accessory;
					dr["F_IsDoor"] = f_IsDoor;
					dr["F_Maker"] = f_Maker;
					dr["F_Series"] = f_Series;
					dr["F_Button"] = "";
					dr["F_Order"] = order;

					m_Esc.FixtureList.Rows.Add(dr);
				}

				// The DataSet name "Esc" becomes the XML root, and the table name FixtureList is
				// what LoadData looks up.
				ds = new DataSet("Esc");
				ds.Tables.Add(m_Esc.FixtureList.Copy());

				// Create overwrites any existing file. The XML is written in Shift-JIS with an XML
				// declaration and indentation.
				fs = new FileStream(fileName, FileMode.Create);
				xw = new XmlTextWriter(fs, System.Text.Encoding.GetEncoding("shift_jis"));	//Shift-JIS
				xw.Formatting = Formatting.Indented;
				xw.WriteStartDocument();

				ds.WriteXml(xw);

				xw.Close();
				fs.Close();
			}
			catch (Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
			finally
			{
				if (ds != null) ds.Dispose();
				if (dc != null) dc.Dispose();
				if (xw != null && xw.WriteState != WriteState.Closed) xw.Close();
				if (fs != null) fs.Close();
			}
		}

		/// <summary>
		/// Binds m_Table through a DataView sorted by F_Order, then lays out two fixed header rows
		/// and the column formats. Redraw is off during setup and restored in finally, even on
		/// failure.
		/// </summary>
		private void ShowTable()
		{
			try
			{
				fg.Redraw = false;

				string filter = string.Empty;
				string sort = "F_Order";
				DataView dv = new DataView(m_Table, filter, sort, DataViewRowState.CurrentRows);
				fg.DataSource = dv;

				fg.ShowCursor = true;
				fg.ShowErrors = true;

				fg.ShowButtons = C1.Win.FlexGrid.ShowButtonsEnum.Always;
				fg.HighLight = C1.Win.FlexGrid.HighLightEnum.WithFocus;

				// Adding, deleting and sorting are off, so the row set and order stay as the
				// DataView gives them.
				fg.AllowAddNew = false;
				fg.AllowEditing = true;
				fg.AllowDelete = false;
				fg.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;

				fg.AllowMerging = C1.Win.FlexGrid.AllowMergingEnum.FixedOnly;

				// Fixed-only merging, with merging on header row 0 and every column. Equal labels
				// in rows 0 and 1 join vertically, and columns 4 and 5 share Ｕ across row 0 while
				// row 1 tells them apart.
				fg.Rows[0].AllowMerging = true;

				fg.Rows.Fixed = 2;
				for (int i = 1; i < fg.Cols.Count; i++)
				{
					fg.Cols[i].AllowMerging = true;
				}

				fg[0, 1] = "窓番";
				fg[0, 2] = "ROW";
				fg[0, 3] = "ROH";
				fg[0, 4] = "Ｕ";
				fg[0, 5] = "Ｕ";
				fg[0, 6] = "η";
				fg[0, 7] = "付属部材";
				fg[0, 8] = "扉";
				fg[0, 9] = "ﾒｰｶｰ";
				fg[0, 10] = "ｼﾘｰｽﾞ名";
				fg[0, 11] = "";
				fg[0, 12] = "表示順";

				fg[1, 1] = "窓番";
				fg[1, 2] = "ROW";
				fg[1, 3] = "ROH";
				fg[1, 4] = "補正前";
				fg[1, 5] = "補正後";
				fg[1, 6] = "η";
				fg[1, 7] = "付属部材";
				fg[1, 8] = "扉";
				fg[1, 9] = "ﾒｰｶｰ";
				fg[1, 10] = "ｼﾘｰｽﾞ名";
				fg[1, 11] = "";
				fg[1, 12] = "表示順";

				for (int i = 1; i < fg.Cols.Count; i++)
				{
					fg.Cols[i].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
					fg.Cols[i].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
				}

				fg.Cols[1].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[7].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[8].TextAlign = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
				fg.Cols[9].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[10].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;

				// Column 7 offers the four accessory names that CellChanged tests. The "..." list
				// on column 11 gives the cell button handled by fg_CellButtonClick.
				fg.Cols[7].ComboList = "雨戸|ｼｬｯﾀｰ|障子|風除室";
				fg.Cols[11].ComboList = "...";

				fg.Cols[1].Width = 60;
				fg.Cols[2].Width = 60;
				fg.Cols[3].Width = 60;
				fg.Cols[4].Width = 60;
				fg.Cols[5].Width = 60;
				fg.Cols[6].Width = 60;
				fg.Cols[7].Width = 60;
				fg.Cols[8].Width = 40;
				fg.Cols[9].Width = 60;
				fg.Cols[10].Width = 200;
				fg.Cols[11].Width = 20;
				// F_Order drives sorting but stays hidden from the user.
				fg.Cols[12].Visible = false;

				fg.Rows.DefaultSize = 20;
			}
			catch (Exception ex)
			{
				throw new System.ApplicationException(ex.Message);
			}
			finally
			{
				fg.Redraw = true;
			}
		}

		/// <summary>
		/// Validates only rows with a non-empty name and returns false if any check fails. Each
		/// failure is recorded as a column error on the row.
		/// </summary>
		private bool Check()
		{
			bool result = true;
			Esc.ClearGridErr(m_Table);

			for (int i = 0; i < m_Table.Rows.Count; i++)
			{
				DataRow cr = m_Table.Rows[i];
				string s = cr["F_Name"].ToString();

				if (s != string.Empty)
				{
					// Only later rows with the same name are marked. With three rows named A, the
					// second and third get the error and the first does not.
					for (int j = i + 1; j < m_Table.Rows.Count; j++)
					{
						DataRow nr = m_Table.Rows[j];
						if (nr["F_Name"].ToString() == s)
						{
							result = false;
							nr.SetColumnError("F_Name", "窓番が重複しています。");
						}
					}

					if (cr["F_Row"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(cr["F_Row"]))
					{
						float f = System.Convert.ToSingle(cr["F_Row"]);
						// Values under 10 are rejected, so 0.9 fails and 900 passes. An empty or
						// non-numeric value fails too.
						if (f < 10)
						{
							result = false;
							cr.SetColumnError("F_Row", "mm単位で入力して下さい。");
						}
					}
					else
					{
						result = false;
						cr.SetColumnError("F_Row", "mm単位で入力して下さい。");
					}

					if (cr["F_Roh"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(cr["F_Roh"]))
					{
						float f = System.Convert.ToSingle(cr["F_Roh"]);
						if (f < 10)
						{
							result = false;
							cr.SetColumnError("F_Roh", "mm単位で入力して下さい。");
						}
					}
					else
					{
						result = false;
						cr.SetColumnError("F_Roh", "mm単位で入力して下さい。");
					}

					// F_Ui and F_Eta must be numeric and at least 0, so 0 is accepted.
					if (cr["F_Ui"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(cr["F_Ui"]))
					{
						float f = System.Convert.ToSingle(cr["F_Ui"]);
						if (f < 0)
						{
							result = false;
							cr.SetColumnError("F_Ui", "0以上の数値を入力して下さい。");
						}
					}
					else
					{
						result = false;
						cr.SetColumnError("F_Ui", "0以上の数値を入力して下さい。");
					}

					if (cr["F_Eta"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(cr["F_Eta"]))
					{
						float f = System.Convert.ToSingle(cr["F_Eta"]);
						if (f < 0)
						{
							result = false;
							cr.SetColumnError("F_Eta", "0以上の数値を入力して下さい。");
						}
					}
					else
					{
						result = false;
						cr.SetColumnError("F_Eta", "0以上の数値を入力して下さい。");
					}
				}
			}

			return result;
		}

		#region Windows フォーム デザイナで生成されたコード
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Releases the designer components container, including the context menu created with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and layout. Event handlers other than Load are attached later by
		/// AddHandler.
		/// </summary>
		private void InitializeComponent()
		{
			@components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Escape.frmFixtureList));
			this.sts = new System.Windows.Forms.StatusStrip();
			this.@sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.mnu = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOverWrite = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.ofd = new System.Windows.Forms.OpenFileDialog();
			this.sfd = new System.Windows.Forms.SaveFileDialog();
			this.ctm = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctmCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.fg = new SYRALIO.FlexGridEx();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.sts.SuspendLayout();
			this.mnu.SuspendLayout();
			this.ctm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.fg).BeginInit();
			this.SuspendLayout();
			//
			//sts
			//
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.@sl });
			this.sts.Location = new System.Drawing.Point(0, 339);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(804, 22);
			this.sts.TabIndex = 29;
			//
			//sl
			//
			this.@sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)(128));
			this.@sl.Name = "sl";
			this.@sl.Size = new System.Drawing.Size(0, 17);
			this.@sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//mnu
			//
			this.mnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFile, this.mnuEdit });
			this.mnu.Location = new System.Drawing.Point(0, 0);
			this.mnu.Name = "mnu";
			this.mnu.Size = new System.Drawing.Size(804, 24);
			this.mnu.TabIndex = 30;
			this.mnu.Text = "menuStrip1";
			//
			//mnuFile
			//
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuOpen, this.mnuSave, this.mnuOverWrite });
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(57, 20);
			this.mnuFile.Text = "ﾌｧｲﾙ(&F)";
			//
			//mnuOpen
			//
			this.mnuOpen.Name = "mnuOpen";
			this.mnuOpen.Size = new System.Drawing.Size(161, 22);
			this.mnuOpen.Text = "開く";
			//
			//mnuSave
			//
			this.mnuSave.Name = "mnuSave";
			this.mnuSave.Size = new System.Drawing.Size(161, 22);
			this.mnuSave.Text = "名前を付けて保存";
			//
			//mnuOverWrite
			//
			this.mnuOverWrite.Name = "mnuOverWrite";
			this.mnuOverWrite.Size = new System.Drawing.Size(161, 22);
			this.mnuOverWrite.Text = "上書き";
			//
			//mnuEdit
			//
			this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuCopy, this.mnuPaste, this.mnuDelete, this.mnuSelectAll });
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit.Size = new System.Drawing.Size(57, 20);
			this.mnuEdit.Text = "編集(&E)";
			//
			//mnuCopy
			//
			this.mnuCopy.Name = "mnuCopy";
			this.mnuCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
			this.mnuCopy.Size = new System.Drawing.Size(160, 22);
			this.mnuCopy.Text = "ｺﾋﾟｰ";
			//
			//mnuPaste
			//
			this.mnuPaste.Name = "mnuPaste";
			this.mnuPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
			this.mnuPaste.Size = new System.Drawing.Size(160, 22);
			this.mnuPaste.Text = "貼り付け";
			//
			//mnuDelete
			//
			this.mnuDelete.Name = "mnuDelete";
			this.mnuDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.mnuDelete.Size = new System.Drawing.Size(160, 22);
			this.mnuDelete.Text = "削除";
			//
			//mnuSelectAll
			//
			this.mnuSelectAll.Name = "mnuSelectAll";
			this.mnuSelectAll.ShortcutKeys = System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control;
			this.mnuSelectAll.Size = new System.Drawing.Size(160, 22);
			this.mnuSelectAll.Text = "全て選択";
			//
			//ctm
			//
			this.ctm.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.ctm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ctmCopy, this.ctmPaste, this.ctmDelete, this.ctmSelectAll });
			this.ctm.Name = "ctm";
			this.ctm.Size = new System.Drawing.Size(161, 92);
			//
			//ctmCopy
			//
			this.ctmCopy.Name = "ctmCopy";
			this.ctmCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
			this.ctmCopy.Size = new System.Drawing.Size(160, 22);
			this.ctmCopy.Text = "ｺﾋﾟｰ";
			//
			//ctmPaste
			//
			this.ctmPaste.Name = "ctmPaste";
			this.ctmPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
			this.ctmPaste.Size = new System.Drawing.Size(160, 22);
			this.ctmPaste.Text = "貼り付け";
			//
			//ctmDelete
			//
			this.ctmDelete.Name = "ctmDelete";
			this.ctmDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.ctmDelete.Size = new System.Drawing.Size(160, 22);
			this.ctmDelete.Text = "削除";
			//
			//ctmSelectAll
			//
			this.ctmSelectAll.Name = "ctmSelectAll";
			this.ctmSelectAll.ShortcutKeys = System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control;
			this.ctmSelectAll.Size = new System.Drawing.Size(160, 22);
			this.ctmSelectAll.Text = "全て選択";
			//
			//fg
			//
			this.fg.Anchor = (System.Windows.Forms.AnchorStyles.Top | (System.Windows.Forms.AnchorStyles.Bottom | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
			this.fg.Location = new System.Drawing.Point(5, 30);
			this.fg.Name = "fg";
			this.fg.Size = new System.Drawing.Size(795, 275);
			this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
			this.fg.TabIndex = 31;
			//
			//btnCancel
			//
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCancel.Location = new System.Drawing.Point(735, 310);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 25);
			this.btnCancel.TabIndex = 33;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			//
			//btnUpdate
			//
			this.btnUpdate.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUpdate.Location = new System.Drawing.Point(670, 310);
			this.btnUpdate.Margin = new System.Windows.Forms.Padding(2);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(60, 25);
			this.btnUpdate.TabIndex = 32;
			this.btnUpdate.Text = "更新";
			//
			//frmFixtureList
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96.0f, 96.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(804, 361);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.fg);
			this.Controls.Add(this.sts);
			this.Controls.Add(this.mnu);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)(128));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmFixtureList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmFixtureList_Load);
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			this.mnu.ResumeLayout(false);
			this.mnu.PerformLayout();
			this.ctm.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.fg).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
