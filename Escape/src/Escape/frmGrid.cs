/*
 * Shows a DataTable in a FlexGrid and, when the table is named "OuterTable", turns it into an
 * envelope summary for a building's outer surfaces. ShowSkinTable binds a sorted view, adds a
 * two-row header and sum rows per part plus a grand total. The Load handler then reads the
 * grand-total row to compute UA, ηAC and ηAH and checks them against limits from Esc. Clicking a
 * row's button cell opens a modeless editor for the matching drawing object. CloseForms keeps only
 * one editor kind open. Event handlers are wired only after Load has run.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using C1.Win.FlexGrid;
using ClosedXML.Excel;
using ClosedXML;
using SYRALIO;

namespace Escape
{
	public partial class frmGrid : Form
	{
		private ContextMenuStrip	ctm;
		private ToolStripMenuItem	ctmCopy;
		private ToolStripMenuItem	ctmSelectAll;
		/// <summary>
		/// Grid extended by SYRALIO; it provides SetClipEx and SelectAllEx, which the copy and
		/// select-all handlers call.
		/// </summary>
		private SYRALIO.FlexGridEx		fg;
		private StatusStrip			sts;
		private ToolStripStatusLabel sl;
		private Button				btnCancel;
		private Button				btnUpdate;
		private MenuStrip			mnu;
		private ToolStripMenuItem	mnuFile;
		private ToolStripMenuItem	mnuPrint;
		private Label				lblResult;
		private ToolStripMenuItem	mnuEdit;
		private ToolStripMenuItem	mnuCopy;
		private ToolStripMenuItem	mnuSelectAll;
		//
		private Esc m_Esc = null;
		private SYRALIO.DrawingPanel m_Dp = null;
		/// <summary>
		/// Load, ShowSkinTable, AddHandler and the button handler all read TableName, so the table
		/// passed in must not be null.
		/// </summary>
		private DataTable m_Table = null;
		//
		private frmWall m_FormWall = null;
		private frmFixtureList m_FormFixtureList = null;
		private frmRoof m_FormRoof = null;
		private frmFloor m_FormCeiling = null;
		private frmFloor m_FormFloor = null;
		private frmEarth m_FormEarth = null;
		private frmFootingWall m_FormFootingWall = null;

		/// <summary>
		/// Only stores the references; the grid is not filled until Load.
		/// </summary>
		public frmGrid(Esc esc, SYRALIO.DrawingPanel dp, DataTable dt)
		{
			this.InitializeComponent();

			m_Esc = esc;
			m_Dp = dp;
			m_Table = dt;
		}

		private void frmGrid_Load(object sender, EventArgs e)
		{
			try{
				if (m_Table.TableName == "OuterTable") {
					this.Text = Application.ProductName + ":外皮一覧";
					//部位面積表
					this.ShowSkinTable();
					//
					if (fg.Rows.Count > 0 && fg[2, 1].ToString() == "合計") {
						//外皮合計
						float sum_m2 = 0.0f, sumHeatLoss = 0.0f, sum_ηc = 0.0f, sum_ηh = 0.0f;
						//対象面積の合計
						if(Information.IsNumeric(fg[2, 7])) sum_m2 = Convert.ToSingle(fg[2, 7]);
						//冷房時日射熱取得量の合計
						if (Information.IsNumeric(fg[2, 12])) sum_ηc = Convert.ToSingle(fg[2, 12]);
						//暖房時日射熱取得量の合計
						if (Information.IsNumeric(fg[2, 13])) sum_ηh = Convert.ToSingle(fg[2, 13]);
						//熱損失の合計
						if (Information.IsNumeric(fg[2, 14])) sumHeatLoss = Convert.ToSingle(fg[2, 14]);
						//外皮平均U値
						float UA = (sumHeatLoss / sum_m2);
						//冷房期の平均日射熱取得率η
						float ηAC = (100.0f * sum_ηc / sum_m2);
						//暖房期の平均日射熱取得率η
						float ηAH = (100.0f * sum_ηh / sum_m2);
						//判定基準
						float[] fVal = m_Esc.GetInsulationValue();
						//結果
						System.Text.StringBuilder sb = new StringBuilder();
						// A limit of 0 or less means there is no criterion, so only the value is
						// printed. Otherwise, with a limit of 0.87 and UA 0.5, the text is "UA =
						// 0.500≦0.87…OK／".
						if (fVal[0] > 0) {
							if (UA <= fVal[0]) {
								sb.Append("UA = " + UA.ToString("0.000") + "≦" + fVal[0].ToString() + "…OK／");
							} else {
								sb.Append("UA = " + UA.ToString("0.000") + "＞" + fVal[0].ToString() + "…NG／");
							}
						} else {
							sb.Append("UA = " + UA.ToString("0.000") + "／");
						}
						if (fVal[1] > 0) {
							if (ηAC <= fVal[1]) {
								sb.Append("ηAC = " + ηAC.ToString("0.000") + "≦" + fVal[1].ToString() + "…OK／");
							} else {
								sb.Append("ηAC = " + ηAC.ToString("0.000") + "＞" + fVal[1].ToString() + "…NG／");
							}
						} else {
							sb.Append("ηAC = " + ηAC.ToString("0.000") + "／");
						}
						// ηAH is always shown without a verdict, since no limit is compared for
						// it.
						sb.Append("ηAH = " + ηAH.ToString("0.000"));
						lblResult.Text = sb.ToString();
						// The label turns red if either check produced NG; otherwise it keeps the
						// blue set in the designer.
						if(lblResult.Text.IndexOf("NG")!=-1) lblResult.ForeColor =Color.Red;
						lblResult.Visible = true;
					}
				}
			}
			catch(Exception ex) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally {
				// This runs in finally, so menu and grid events are attached even when building
				// the table fails. Because of that, it must run only once per form, or each click
				// would fire twice.
				this.AddHandler();
			}
		}

		private void mnuPrint_Click(object sender, EventArgs e)
		{
			try{
				// Needs more rows than the header alone. Returning here still runs the finally
				// block below.
				if (fg.Rows.Count < 2) return;

				fg.Redraw = false;
				fg.ShowCursor = false;

				string s = this.Text;
				// PageSettings margins are in hundredths of an inch, so 100 gives one inch on each
				// side.
				fg.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Top = 100;
				fg.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Bottom = 100;
				fg.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Left = 100;
				fg.PrintParameters.PrintDocument.DefaultPageSettings.Margins.Right = 100;
				fg.PrintParameters.HeaderFont = new Font("ＭＳ Ｐゴシック", 12, FontStyle.Bold);
				// The form title becomes the page header. The footer's {0} and {1} are
				// placeholders the grid fills when it prints.
				fg.PrintGrid(Application.ProductName + "ﾄﾞｷｭﾒﾝﾄ",
							PrintGridFlags.ShowPreviewDialog, s, "\t {0} / {1}");
			}
			catch(Exception ex) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally {
				// Restores the cursor and redraw whether printing finished, failed or returned
				// early.
				fg.ShowCursor = true;
				fg.Redraw = true;
				this.Cursor = Cursors.Default;
			}
		}

		private void mnuCopy_Click(object sender, EventArgs e)
		{
			// Shared by the menu item and the context-menu item, which AddHandler both wire here.
			Clipboard.SetDataObject(fg.SetClipEx(true, ""));
		}

		private void mnuSelectAll_Click(object sender, EventArgs e)
		{
			fg.SelectAllEx();
		}

		/// <summary>
		/// Attached only for "OuterTable". It puts a description of the hovered column in the
		/// status label, so the texts must follow the column order ShowSkinTable builds.
		/// </summary>
		private void fg_MouseMove_OuterTable(object sender, MouseEventArgs e)
		{
			int nR = fg.MouseRow;
			int nC = fg.MouseCol;
			// Row 0 and column 0 are skipped, but header row 1 still shows the text. The hidden
			// columns 16 and 17 fall to the default case and clear it.
			if (nR > 0 && nC > 0) {
				switch (nC) {
				case 1: sl.Text = "部位を示します。";
					break;
				case 2: sl.Text = "符号を示します。";
					break;
				case 3: sl.Text = "仕様を示します。";
					break;
				case 4: sl.Text = "名称または方位を示します。";
					break;
				case 5: sl.Text = "合計面積(m2)を示します。";
					break;
				case 6: sl.Text = "除外面積(m2)を示します。";
					break;
				case 7: sl.Text = "対象面積(m2)を示します。";
					break;
				case 8: sl.Text = "基礎壁周長(m)を示します。";
					break;
				case 9: sl.Text = "日かげｋ否かを示します。";
					break;
				case 10: sl.Text = "熱貫流率(W/(m2･K))を示します。";
					break;
				case 11: sl.Text = "温度差係数を示します。";
					break;
				case 12: sl.Text = "冷房時日射熱取得量(W/(W/m2))を示します。";
					break;
				case 13: sl.Text = "暖房時日射熱取得量(W/(W/m2))を示します。";
					break;
				case 14: sl.Text = "熱損失(W/K)を示します。";
					break;
				case 15: sl.Text = "外皮ﾒﾆｭｰを表示します";
					break;
				default:
					sl.Text = string.Empty;
					break;
				}

			}
		}

		private void fg_MouseLeave(object sender, EventArgs e)
		{
			sl.Text = string.Empty;
		}

		/// <summary>
		/// The button column (15) calls this handler. It uses the row's F_Part value to choose the
		/// editor form and the drawing category list to search. F_Name picks the object, and only
		/// the first match is edited. If nothing is found, no editor opens.
		/// </summary>
		private void fg_CellButtonClick(object sender, RowColEventArgs e)
		{
			try{
				if (m_Table.TableName == "OuterTable") {
					string sPart = fg[e.Row, "F_Part"].ToString();
					string sName = fg[e.Row, "F_Name"].ToString();
					if (sPart == "外壁") {
						//登録されていたら種別を取得
						string sType = fg[e.Row, "F_Type"].ToString();
						// A wall row typed "窓" opens the fixture list instead of a wall editor,
						// and it is not tied to a specific object.
						if (sType != "窓") {
							// Closes every other editor kind first. If m_FormWall is still null,
							// this call closes all of them.
							CloseForms(m_FormWall);
							string[] sCate = { "Wall1", "Wall2", "Wall3", "Wall4" };
							SYRALIO.Lines cLines = m_Dp.Lines.SearchByName(sCate, sName);
							if (cLines.Count > 0) {
								// Reuse the open editor if it is still alive and only switch its
								// object. Setting Owner keeps it above this grid.
								if (m_FormWall == null || m_FormWall.IsDisposed) {
									m_FormWall = new frmWall(m_Esc, m_Dp, null);
									m_FormWall.Owner = this;
									m_FormWall.ShowCancelButton = false;
								}
								m_FormWall.Object = cLines[0];
								// Places the editor just left of this form with the same top edge.
								m_FormWall.Location = new Point(this.Left - m_FormWall.Width, this.Top);
								m_FormWall.Show();
							}
						} else {
							CloseForms(m_FormFixtureList);
							if (m_FormFixtureList == null || m_FormFixtureList.IsDisposed) {
								m_FormFixtureList = new frmFixtureList(m_Esc);
								m_FormFixtureList.Owner = this;
							}
							m_FormFixtureList.ShowCancelButton = false;
							m_FormFixtureList.Location = new Point(this.Left - m_FormFixtureList.Width, this.Top);
							m_FormFixtureList.Show();
						}
					} else if (sPart == "屋根") {
						CloseForms(m_FormRoof);
						string[] sCate = { "Roof2", "Roof3", "Roof4", "Roof5" };
						SYRALIO.Polygons cPolys = m_Dp.Polygons.SearchByName(sCate, sName);
						if (cPolys.Count > 0) {
							if (m_FormRoof == null || m_FormRoof.IsDisposed) {
								m_FormRoof = new frmRoof(m_Esc, m_Dp, null, 0.0f);
								m_FormRoof.Owner = this;
								m_FormRoof.ShowCancelButton = false;
							}
							m_FormRoof.Object = cPolys[0];
							m_FormRoof.Location = new Point(this.Left - m_FormRoof.Width, this.Top);
							m_FormRoof.Show();
						}
					} else if (sPart == "天井") {
						CloseForms(m_FormCeiling);
						string[] sCate = { "Ceiling2", "Ceiling3", "Ceiling4", "Ceiling5" };
						SYRALIO.Polygons cPolys = m_Dp.Polygons.SearchByName(sCate, sName);
						if (cPolys.Count > 0) {
							if (m_FormCeiling == null || m_FormCeiling.IsDisposed) {
								m_FormCeiling = new frmFloor(m_Esc, m_Dp, "天井", null);
								m_FormCeiling.Owner = this;
								m_FormCeiling.ShowCancelButton = false;
							}
							m_FormCeiling.Object = cPolys[0];
							m_FormCeiling.Location = new Point(this.Left - m_FormCeiling.Width, this.Top);
							m_FormCeiling.Show();
						}
					} else if (sPart == "床") {
						CloseForms(m_FormFloor);
						string[] sCate = { "Floor1", "Floor2", "Floor3", "Floor4" };
						SYRALIO.Polygons cPolys = m_Dp.Polygons.SearchByName(sCate, sName);
						if (cPolys.Count > 0) {
							if (m_FormFloor == null || m_FormFloor.IsDisposed) {
								m_FormFloor = new frmFloor(m_Esc, m_Dp, "床", null);
								m_FormFloor.Owner = this;
								m_FormFloor.ShowCancelButton = false;
							}
							m_FormFloor.Object = cPolys[0];
							m_FormFloor.Location = new Point(this.Left - m_FormFloor.Width, this.Top);
							m_FormFloor.Show();
						}
					} else if (sPart == "土間床") {
						CloseForms(m_FormEarth);
						string[] sCate = { "Earth" };
						SYRALIO.Polygons cPolys = m_Dp.Polygons.SearchByName(sCate, sName);
						if (cPolys.Count > 0) {
							if (m_FormEarth == null || m_FormEarth.IsDisposed) {
								m_FormEarth = new frmEarth(m_Esc, m_Dp, null);
								m_FormEarth.Owner = this;
								m_FormEarth.ShowCancelButton = false;
							}
							m_FormEarth.Object = cPolys[0];
							m_FormEarth.Location = new Point(this.Left - m_FormEarth.Width, this.Top);
							m_FormEarth.Show();
						}
					} else if (sPart == "基礎壁") {
						CloseForms(m_FormFootingWall);
						string[] sCate = { "Footing" };
						SYRALIO.Lines cLines = m_Dp.Lines.SearchByName(sCate, sName);
						if (cLines.Count > 0) {
							if (m_FormFootingWall == null || m_FormFootingWall.IsDisposed) {
								m_FormFootingWall = new frmFootingWall(m_Esc, m_Dp, null);
								m_FormFootingWall.Owner = this;
								m_FormFootingWall.ShowCancelButton = false;
							}
							m_FormFootingWall.Object = cLines[0];
							m_FormFootingWall.Location = new Point(this.Left - m_FormFootingWall.Width, this.Top);
							m_FormFootingWall.Show();
						}
					}
				}
			}
			catch(Exception ex) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Load calls this once. CellButtonClick is attached for every table, but its handler acts
		/// only on "OuterTable".
		/// </summary>
		private void AddHandler()
		{
			this.mnuPrint.Click += new EventHandler(this.mnuPrint_Click);
			this.mnuCopy.Click += new EventHandler(this.mnuCopy_Click);
			this.ctmCopy.Click += new EventHandler(this.mnuCopy_Click);
			this.mnuSelectAll.Click += new EventHandler(this.mnuSelectAll_Click);
			this.ctmSelectAll.Click += new EventHandler(this.mnuSelectAll_Click);
			if (m_Table.TableName == "OuterTable") this.fg.MouseMove += new MouseEventHandler(this.fg_MouseMove_OuterTable);
			this.fg.MouseLeave += new EventHandler(this.fg_MouseLeave);
			this.fg.CellButtonClick += new RowColEventHandler(this.fg_CellButtonClick);
		}

		/// <summary>
		/// With null it closes every editor that is not null. Otherwise it closes all except the
		/// one passed in. A field left pointing to a closed form is still not null here. Any
		/// failure is rethrown as ApplicationException carrying only the message, which the calling
		/// handlers show in a message box.
		/// </summary>
		public void CloseForms(Form frm)
		{
			try {
				if (frm == null && m_FormWall != null || m_FormWall != null && !frm.Equals(m_FormWall)) m_FormWall.Close();
				if (frm == null && m_FormFixtureList != null || m_FormFixtureList != null && !frm.Equals(m_FormFixtureList)) m_FormFixtureList.Close();
				if (frm == null && m_FormRoof != null || m_FormRoof != null && !frm.Equals(m_FormRoof)) m_FormRoof.Close();
				if (frm == null && m_FormCeiling != null || m_FormCeiling != null && !frm.Equals(m_FormCeiling)) m_FormCeiling.Close();
				if (frm == null && m_FormFloor != null || m_FormFloor != null && !frm.Equals(m_FormFloor)) m_FormFloor.Close();
				if (frm == null && m_FormEarth != null || m_FormEarth != null && !frm.Equals(m_FormEarth)) m_FormEarth.Close();
				if (frm == null && m_FormFootingWall != null || m_FormFootingWall != null && !frm.Equals(m_FormFootingWall)) m_FormFootingWall.Close();
			}
			catch (Exception ex) {
				throw new ApplicationException(ex.Message);
			}
		}

		private void ShowSkinTable()
		{
			try{
				fg.Redraw = false;
				string filter = string.Empty;
				string sort = "F_Order, F_Name";
				// Sorting by F_Order and then F_Name groups rows of the same part together. The
				// level-1 subtotals below depend on that grouping.
				DataView dv = new System.Data.DataView(m_Table, filter, sort, DataViewRowState.CurrentRows);
				fg.DataSource = dv;
				fg.ShowCursor = true;
				fg.ShowErrors = true;
				fg.ShowButtons = ShowButtonsEnum.Always;
				fg.HighLight = HighLightEnum.Always;
				fg.AllowAddNew = false;
				fg.AllowEditing = true;
				fg.AllowDelete = false;
				fg.AllowSorting = AllowSortingEnum.None;
				fg.AllowMerging = AllowMergingEnum.FixedOnly;
				// Two fixed rows with merging allowed: row 0's three "面積" cells merge into one
				// caption above 合計/除外/対象.
				fg.Rows[0].AllowMerging = true;
				fg.Rows.Fixed = 2;
				for (int i = 1; i < fg.Cols.Count; i++) {
					fg.Cols[i].AllowMerging = true;
				}
				fg.Rows.Frozen = 1;
				// Earlier subtotal rows are cleared first, so rebuilding does not stack them.
				// Level 1 groups on column 1 (部位), and level 0 adds the overall total. Both sum
				// the target area, the two solar gains and the heat loss (columns 7, 12, 13, 14).
				fg.Subtotal(AggregateEnum.Clear);
				fg.SubtotalPosition = SubtotalPositionEnum.AboveData;
				fg.Subtotal(AggregateEnum.Sum, 1, 1, 1, 7, "合計");
				fg.Subtotal(AggregateEnum.Sum, 1, 1, 1, 12, "合計");
				fg.Subtotal(AggregateEnum.Sum, 1, 1, 1, 13, "合計");
				fg.Subtotal(AggregateEnum.Sum, 1, 1, 1, 14, "合計");
				fg.Subtotal(AggregateEnum.Sum, 0, 0, 0, 7, "合計");
				fg.Subtotal(AggregateEnum.Sum, 0, 0, 0, 12, "合計");
				fg.Subtotal(AggregateEnum.Sum, 0, 0, 0, 13, "合計");
				fg.Subtotal(AggregateEnum.Sum, 0, 0, 0, 14, "合計");
				// Subtotal rows have an empty column 1. Row 2 is the grand total. Any later empty
				// row takes its label from the first data row below it, for example "外壁 計".
				for (int i = 2; i < fg.Rows.Count; i++) {
					if (i > 2) {
						if (fg[i, 1] == null)
							fg[i, 1] = fg[i + 1, 1].ToString() + " 計";
					} else {
						fg[i, 1] = "合計";
					}
				}
				//--ﾍｯﾀﾞｰ
				fg[0, 1] = "部位"; fg[0, 2] = "符号"; fg[0, 3] = "仕様"; fg[0, 4] = "名称";
				fg[0, 5] = "面積"; fg[0, 6] = "面積"; fg[0, 7] = "面積"; fg[0, 8] = "周長";
				fg[0, 9] = "日かげ"; fg[0, 10] = "Ui"; fg[0, 11] = "H"; fg[0, 12] = "ηc"; fg[0, 13] = "ηh"; fg[0, 14] = "U";
				fg[0, 15] = ""; fg[0, 16] = "表示順"; fg[0, 17] = "Info";
				fg[1, 1] = "部位"; fg[1, 2] = "符号"; fg[1, 3] = "仕様"; fg[1, 4] = "名称";
				fg[1, 5] = "合計"; fg[1, 6] = "除外"; fg[1, 7] = "対象"; fg[1, 8] = "周長";
				fg[1, 9] = "日かげ"; fg[1, 10] = "Ui"; fg[1, 11] = "H"; fg[1, 12] = "ηc"; fg[1, 13] = "ηh"; fg[1, 14] = "U";
				fg[1, 15] = ""; fg[1, 16] = "表示順"; fg[1, 17] = "Info";
				for (int i = 1; i < fg.Cols.Count; i++) {
					fg.Cols[i].TextAlignFixed = TextAlignEnum.CenterCenter;
					fg.Cols[i].TextAlign = TextAlignEnum.RightCenter;
					// Only column 15 stays editable. Its "..." combo list gives the button that
					// raises CellButtonClick.
					if (i != 15) fg.Cols[i].AllowEditing = false;
				}
				fg.Cols[1].TextAlign = TextAlignEnum.LeftCenter;
				fg.Cols[2].TextAlign = TextAlignEnum.LeftCenter;
				fg.Cols[3].TextAlign = TextAlignEnum.LeftCenter;
				fg.Cols[4].TextAlign = TextAlignEnum.LeftCenter;
				fg.Cols[9].TextAlign = TextAlignEnum.CenterCenter;
				fg.Cols[5].Format = "0.000";
				fg.Cols[6].Format = "0.000";
				fg.Cols[7].Format = "0.000";
				fg.Cols[8].Format = "0.000";
				fg.Cols[10].Format = "0.000";
				fg.Cols[12].Format = "0.000";
				fg.Cols[13].Format = "0.000";
				fg.Cols[14].Format = "0.000";
				fg.Cols[15].ComboList = "...";
				//--列幅
				fg.Cols[1].Width = 60;
				fg.Cols[2].Width = 60;
				fg.Cols[3].Width = 120;
				fg.Cols[4].Width = 60;
				fg.Cols[5].Width = 60;
				fg.Cols[6].Width = 60;
				fg.Cols[7].Width = 60;
				fg.Cols[8].Width = 60;
				fg.Cols[9].Width = 60;
				fg.Cols[10].Width = 60;
				fg.Cols[11].Width = 60;
				fg.Cols[12].Width = 60;
				fg.Cols[13].Width = 60;
				fg.Cols[14].Width = 60;
				fg.Cols[15].Width = 20;
				// Columns 16 and 17 stay bound, but they are hidden.
				fg.Cols[16].Visible = false;
				fg.Cols[17].Visible = false;
				//
				fg.Rows.DefaultSize = 20;
			}
			catch(Exception ex) {
				// The original exception is replaced by one with the same message. Load catches it
				// and shows it in a message box.
				throw new ApplicationException(ex.Message);
			}
			finally {
				fg.Redraw = true;
			}
		}
	}
}
