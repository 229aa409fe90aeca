/*
 * Lets the user pick a window or door record from the fixture master table held by the Esc object
 * and hands its values back to the caller. The user picks a maker, and optionally a type and
 * opening style, then presses the narrow button to fill the series list with the distinct matching
 * series. Choosing a series shows that maker's rows for the series in the grid. OK needs a
 * selected grid row before it closes the form. After the form closes, the caller reads Cancel and
 * then Maker, Series, Ui and Eta, which read the grid's current row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;

namespace Escape
{
	public class frmFixture : Form
	{

		// フォームオーバーライドはコンポーネント一覧をクリーンアップするのに使用します。
		protected override void Dispose(bool disposing)
		{
			if (disposing && components is object)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		// Windows フォーム デザイナーで必要です。
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// esc must expose MtFixture for the series search and grid; accessory is only compared
		/// with "障子" in Eta to choose the column it reads.
		/// </summary>
		public frmFixture(Esc esc, string accessory) : base()
		{
			InitializeComponent();
			m_Esc = esc;
			m_Accessory = accessory;
		}

		// メモ : 以下のプロシージャは Windows フォーム デザイナーで必要です。
		// Windows フォーム デザイナーを使って変更できます。  
		// コード エディターでは変更しないでください。
		private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.StatusStrip sts;
		private System.Windows.Forms.ToolStripStatusLabel sl;
		private System.Windows.Forms.OpenFileDialog ofd;
		private System.Windows.Forms.RadioButton rdoShade;
		private System.Windows.Forms.RadioButton rdoClear;
		private System.Windows.Forms.ComboBox cboMaker;
		private System.Windows.Forms.Label lblMaker;
		private System.Windows.Forms.Label lblPrompt;
		private System.Windows.Forms.Button btnSeries;
		private System.Windows.Forms.ComboBox cboStyle;
		private System.Windows.Forms.Label lblStyle;
		private System.Windows.Forms.ComboBox cboType;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.ComboBox cboSeries;
		private System.Windows.Forms.Label lblSeries;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private SYRALIO.FlexGridEx fg;
		private Esc m_Esc = null;
		private string m_Accessory = string.Empty;
		/// <summary>
		/// Stays null until a series is selected; it then holds a copy of the master table, so
		/// edits made in the grid never reach m_Esc.MtFixture.
		/// </summary>
		private DataTable m_Table = null;
		/// <summary>
		/// Starts true and turns false only in btnOk_Click, so closing by the Cancel button or the
		/// title bar leaves Cancel true.
		/// </summary>
		private bool m_Cancel = true;

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFixture));
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.ofd = new System.Windows.Forms.OpenFileDialog();
			this.sts = new System.Windows.Forms.StatusStrip();
			this.sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.rdoShade = new System.Windows.Forms.RadioButton();
			this.rdoClear = new System.Windows.Forms.RadioButton();
			this.cboMaker = new System.Windows.Forms.ComboBox();
			this.lblMaker = new System.Windows.Forms.Label();
			this.lblPrompt = new System.Windows.Forms.Label();
			this.btnSeries = new System.Windows.Forms.Button();
			this.cboStyle = new System.Windows.Forms.ComboBox();
			this.lblStyle = new System.Windows.Forms.Label();
			this.cboType = new System.Windows.Forms.ComboBox();
			this.lblType = new System.Windows.Forms.Label();
			this.cboSeries = new System.Windows.Forms.ComboBox();
			this.lblSeries = new System.Windows.Forms.Label();
			this.fg = new SYRALIO.FlexGridEx();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)this.err).BeginInit();
			this.sts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.fg).BeginInit();
			this.SuspendLayout();
			// 
			// err
			// 
			this.err.ContainerControl = this;
			// 
			// sts
			// 
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.sl });
			this.sts.Location = new System.Drawing.Point(0, 239);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(484, 22);
			this.sts.SizingGrip = false;
			this.sts.TabIndex = 16;
			// 
			// sl
			// 
			this.sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.sl.Name = "sl";
			this.sl.Size = new System.Drawing.Size(0, 17);
			this.sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rdoShade
			// 
			this.rdoShade.Location = new System.Drawing.Point(340, 35);
			this.rdoShade.Name = "rdoShade";
			this.rdoShade.Size = new System.Drawing.Size(88, 20);
			this.rdoShade.TabIndex = 19;
			this.rdoShade.Text = "日射遮蔽型";
			this.rdoShade.UseVisualStyleBackColor = true;
			// 
			// rdoClear
			// 
			this.rdoClear.Checked = true;
			this.rdoClear.Location = new System.Drawing.Point(230, 35);
			this.rdoClear.Name = "rdoClear";
			this.rdoClear.Size = new System.Drawing.Size(88, 20);
			this.rdoClear.TabIndex = 18;
			this.rdoClear.TabStop = true;
			this.rdoClear.Text = "日射取得型";
			this.rdoClear.UseVisualStyleBackColor = true;
			// 
			// cboMaker
			// 
			this.cboMaker.FormattingEnabled = true;
			this.cboMaker.Items.AddRange(new object[] { "LIXIL", "YKK AP", "三協立山" });
			this.cboMaker.Location = new System.Drawing.Point(70, 35);
			this.cboMaker.Name = "cboMaker";
			this.cboMaker.Size = new System.Drawing.Size(140, 20);
			this.cboMaker.TabIndex = 17;
			// 
			// lblMaker
			// 
			this.lblMaker.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.lblMaker.Location = new System.Drawing.Point(5, 35);
			this.lblMaker.Name = "lblMaker";
			this.lblMaker.Size = new System.Drawing.Size(65, 20);
			this.lblMaker.TabIndex = 25;
			this.lblMaker.Text = "ﾒｰｶｰ名:";
			this.lblMaker.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPrompt
			// 
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Location = new System.Drawing.Point(5, 10);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(137, 12);
			this.lblPrompt.TabIndex = 24;
			this.lblPrompt.Text = "建具を選択して下さい。";
			this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSeries
			// 
			this.btnSeries.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSeries.Location = new System.Drawing.Point(430, 85);
			this.btnSeries.Name = "btnSeries";
			this.btnSeries.Size = new System.Drawing.Size(40, 20);
			this.btnSeries.TabIndex = 23;
			this.btnSeries.Text = "絞込";
			// 
			// cboStyle
			// 
			this.cboStyle.FormattingEnabled = true;
			this.cboStyle.Items.AddRange(new object[] { "FIX", "オーニング", "勝手口ドア", "シャッターサッシ", "すべり出し", "その他窓", "たてすべり出し", "テラスドア", "開き窓", "ルーバー", "引違い", "雨戸サッシ", "外倒し", "玄関ドア", "玄関引戸", "出窓", "勝手口引戸", "上げ下げ", "折りたたみ", "天窓", "突き出し", "内倒し", "面格子サッシ" });
			this.cboStyle.Location = new System.Drawing.Point(285, 60);
			this.cboStyle.Name = "cboStyle";
			this.cboStyle.Size = new System.Drawing.Size(140, 20);
			this.cboStyle.TabIndex = 21;
			// 
			// lblStyle
			// 
			this.lblStyle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.lblStyle.Location = new System.Drawing.Point(220, 60);
			this.lblStyle.Name = "lblStyle";
			this.lblStyle.Size = new System.Drawing.Size(65, 20);
			this.lblStyle.TabIndex = 27;
			this.lblStyle.Text = "開閉形式:";
			this.lblStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboType
			// 
			this.cboType.FormattingEnabled = true;
			this.cboType.Items.AddRange(new object[] { "一重窓", "ドア", "引戸", "―" });
			this.cboType.Location = new System.Drawing.Point(70, 60);
			this.cboType.Name = "cboType";
			this.cboType.Size = new System.Drawing.Size(140, 20);
			this.cboType.TabIndex = 20;
			// 
			// lblType
			// 
			this.lblType.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.lblType.Location = new System.Drawing.Point(5, 60);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(65, 20);
			this.lblType.TabIndex = 26;
			this.lblType.Text = "窓ﾄﾞｱ区分:";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboSeries
			// 
			this.cboSeries.FormattingEnabled = true;
			this.cboSeries.Location = new System.Drawing.Point(70, 85);
			this.cboSeries.Name = "cboSeries";
			this.cboSeries.Size = new System.Drawing.Size(355, 20);
			this.cboSeries.TabIndex = 22;
			// 
			// lblSeries
			// 
			this.lblSeries.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.lblSeries.Location = new System.Drawing.Point(5, 85);
			this.lblSeries.Name = "lblSeries";
			this.lblSeries.Size = new System.Drawing.Size(65, 20);
			this.lblSeries.TabIndex = 28;
			this.lblSeries.Text = "ｼﾘｰｽﾞ名:";
			this.lblSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// fg
			// 
			this.fg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
			this.fg.Location = new System.Drawing.Point(5, 110);
			this.fg.Name = "fg";
			this.fg.Size = new System.Drawing.Size(465, 95);
			this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
			this.fg.TabIndex = 29;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(415, 210);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 25);
			this.btnCancel.TabIndex = 31;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(350, 210);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(60, 25);
			this.btnOk.TabIndex = 30;
			this.btnOk.Text = "OK";
			// 
			// frmFixture
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(484, 261);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.fg);
			this.Controls.Add(this.rdoShade);
			this.Controls.Add(this.rdoClear);
			this.Controls.Add(this.cboMaker);
			this.Controls.Add(this.lblMaker);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.btnSeries);
			this.Controls.Add(this.cboStyle);
			this.Controls.Add(this.lblStyle);
			this.Controls.Add(this.cboType);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.cboSeries);
			this.Controls.Add(this.lblSeries);
			this.Controls.Add(this.sts);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFixture";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmFixture_Load);
			((System.ComponentModel.ISupportInitialize)this.err).EndInit();
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.fg).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Sets the caption and then attaches all event handlers; no handler fires before the form
		/// loads.
		/// </summary>
		private void frmFixture_Load(object sender, EventArgs e)
		{
			try
			{
				this.Text = Application.ProductName + ":建具ﾃﾞｰﾀ取得";
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				// Runs in finally so the handlers are attached even if setting the caption throws.
				this.AddHandler();
			}
		}

		// クリックおよびダブルクリック以外のマウスイベントの処理ルーチンです 
		private void Control_MouseEnter(object sender, EventArgs e)
		{
			// Matches on the control's Name, so a renamed control falls to the default branch and
			// clears the hint.
			Control wkControl = (Control)sender;
			switch (wkControl.Name)
			{
				case "cboMaker":
					{
						sl.Text = "ﾒｰｶｰ名を選択します。";
						break;
					}

				case "rdoClear":
					{
						sl.Text = "日射取得型を選択します。";
						break;
					}

				case "rdoShade":
					{
						sl.Text = "日射遮蔽型を選択します。";
						break;
					}

				case "cboType":
					{
						sl.Text = "建具区分を選択します。";
						break;
					}

				case "cboStyle":
					{
						sl.Text = "開閉形式を選択します。";
						break;
					}

				case "cboSeries":
					{
						sl.Text = "建具のｼﾘｰｽﾞ名を選択します。";
						break;
					}

				case "btnSeries":
					{
						sl.Text = "建具のｼﾘｰｽﾞ名を絞り込みます。";
						break;
					}

				case "btnOk":
					{
						sl.Text = "建具の選択を確定します。";
						break;
					}

				case "btnCancel":
					{
						sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";
						break;
					}

				default:
					{
						sl.Text = string.Empty;
						break;
					}
			}
		}

		private void Control_MouseLeave(object sender, EventArgs e)
		{
			sl.Text = string.Empty;
		}



		private void cboSeries_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The series selection has been removed, so the grid's table is emptied instead of
				// being filtered again.
				if (cboSeries.SelectedIndex == -1)
				{
					m_Table.Clear();
					return;
				}

				if (m_Esc.MtFixture is null)
				{
					MessageBox.Show("建具ﾏｽﾀｰが無効です。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				if (cboMaker.Text == string.Empty)
				{
					MessageBox.Show("ﾒｰｶｰを選択して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				// Takes a fresh copy on every selection, so rows shown earlier never carry over.
				m_Table = m_Esc.MtFixture.Copy();
				// Single quotes are doubled for the DataColumn expression syntax; for example, a
				// maker O'Neil becomes 'O''Neil'.
				string filter = "F_Maker = '" + cboMaker.Text.Replace("'", "''") + "' AND F_Series = '" + cboSeries.Text.Replace("'", "''") + "'";
				this.ShowTable(filter);
				// ShowTable sets two fixed header rows, so the first data row is at index 2; it is
				// selected only when the filter matched at least one row.
				if (fg.Rows.Count > fg.Rows.Fixed)
				{
					fg.Row = fg.Rows.Fixed;
					fg.Rows[fg.Rows.Fixed].Selected = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void btnSeries_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_Esc.MtFixture is null)
				{
					MessageBox.Show("建具ﾏｽﾀｰが無効です。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				if (cboMaker.Text == string.Empty)
				{
					MessageBox.Show("ﾒｰｶｰを選択して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				// Maker is required; type and style narrow the filter only when they are not
				// empty.
				string filter = "F_Maker = '" + cboMaker.Text.Replace("'", "''") + "'";
				if (cboType.Text != string.Empty)
					filter = filter + " AND F_Type = '" + cboType.Text.Replace("'", "''") + "'";
				if (cboStyle.Text != string.Empty)
					filter = filter + " AND F_Style = '" + cboStyle.Text.Replace("'", "''") + "'";
				List<string> wkSeries = new List<string>();
				// Sorting by F_Order makes the series list follow the master's display order
				// rather than alphabetical order.
				var wkRows = m_Esc.MtFixture.Select(filter, "F_Order", DataViewRowState.CurrentRows);
				foreach (var wkRow in wkRows)
				{
					string wkSeriesName = wkRow["F_Series"].ToString();
					// Keeps the first occurrence of each series and skips blanks; for example,
					// rows A, A, B and an empty name give A and B.
					if (wkSeriesName != string.Empty && !wkSeries.Contains(wkSeriesName))
						wkSeries.Add(wkSeriesName);
				}

				cboSeries.Items.Clear();
				cboSeries.Items.AddRange(wkSeries.ToArray());
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				// Without a selected row, Ui and Eta would have nothing to read, so the form stays
				// open and an error icon is shown on the grid.
				if (fg.Rows.Selected.Count == 0)
				{
					err.SetError(fg, "ﾚｺｰﾄﾞを選択して下さい。");
					return;
				}
				m_Cancel = false;
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Call this only once, because each call adds every handler again and they would then run
		/// twice.
		/// </summary>
		private void AddHandler()
		{
			cboMaker.MouseEnter += Control_MouseEnter;
			rdoClear.MouseEnter += Control_MouseEnter;
			rdoShade.MouseEnter += Control_MouseEnter;
			cboType.MouseEnter += Control_MouseEnter;
			cboStyle.MouseEnter += Control_MouseEnter;
			cboSeries.MouseEnter += Control_MouseEnter;
			btnSeries.MouseEnter += Control_MouseEnter;
			btnOk.MouseEnter += Control_MouseEnter;
			btnCancel.MouseEnter += Control_MouseEnter;

			cboMaker.MouseLeave += Control_MouseLeave;
			rdoClear.MouseLeave += Control_MouseLeave;
			rdoShade.MouseLeave += Control_MouseLeave;
			cboType.MouseLeave += Control_MouseLeave;
			cboStyle.MouseLeave += Control_MouseLeave;
			cboSeries.MouseLeave += Control_MouseLeave;
			btnSeries.MouseLeave += Control_MouseLeave;
			btnOk.MouseLeave += Control_MouseLeave;
			btnCancel.MouseLeave += Control_MouseLeave;

			this.cboSeries.SelectedIndexChanged += this.cboSeries_SelectedIndexChanged;
			this.btnSeries.Click += this.btnSeries_Click;
			this.btnOk.Click += this.btnOk_Click;
			this.btnCancel.Click += this.btnCancel_Click;
		}

		private void ShowTable(string filter)
		{
			try
			{
				// Drawing stays off while columns and headers are rebuilt and is turned back on in
				// finally, even if the setup throws.
				fg.Redraw = false;
				string sortString = "F_Order";
				// The view filters and sorts m_Table without changing it; the grid binds to this
				// view.
				var dv = new DataView(m_Table, filter, sortString, DataViewRowState.CurrentRows);
				fg.DataSource = dv;
				fg.ShowCursor = true;
				fg.ShowErrors = true;
				fg.HighLight = C1.Win.FlexGrid.HighLightEnum.Always;
				fg.AllowAddNew = false;
				fg.AllowEditing = true;
				fg.AllowDelete = false;
				fg.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;
				// Spill merging joins neighbouring header cells that hold the same text; for
				// example, columns 9 to 11 share one heading in row 0, and columns 1 to 8 merge
				// across both header rows.
				fg.AllowMerging = C1.Win.FlexGrid.AllowMergingEnum.Spill;
				fg.Rows[0].AllowMerging = true;
				// Row 0 holds the group headings and row 1 the subheadings; the code below indexes
				// columns 1 to 16, so the bound table must supply at least that many columns.
				fg.Rows.Fixed = 2;
				for (int i = 1; i <= fg.Cols.Count - 1; i++)
				{
					fg.Cols[i].AllowMerging = true;
				}

				fg[0, 1] = "ﾒｰｶｰ";
				fg[0, 2] = "ｼﾘｰｽﾞ名";
				fg[0, 3] = "窓・ﾄﾞｱ区分";
				fg[0, 4] = "開閉形式";
				fg[0, 5] = "建具仕様";
				fg[0, 6] = "ｶﾞﾗｽ";
				fg[0, 7] = "性能";
				fg[0, 8] = "Ui";
				fg[0, 9] = "日射熱取得率(取得型)";
				fg[0, 10] = "日射熱取得率(取得型)";
				fg[0, 11] = "日射熱取得率(取得型)";
				fg[0, 12] = "日射熱取得率(遮蔽型)";
				fg[0, 13] = "日射熱取得率(遮蔽型)";
				fg[0, 14] = "日射熱取得率(遮蔽型)";
				fg[0, 15] = "表示";
				fg[0, 16] = "表示順";
				fg[1, 1] = "ﾒｰｶｰ";
				fg[1, 2] = "ｼﾘｰｽﾞ名";
				fg[1, 3] = "窓・ﾄﾞｱ区分";
				fg[1, 4] = "開閉形式";
				fg[1, 5] = "建具仕様";
				fg[1, 6] = "ｶﾞﾗｽ";
				fg[1, 7] = "性能";
				fg[1, 8] = "Ui";
				fg[1, 9] = "付属品無";
				fg[1, 10] = "紙障子";
				fg[1, 11] = "外付ﾌﾞﾗｲﾝﾄﾞ";
				fg[1, 12] = "付属品無";
				fg[1, 13] = "紙障子";
				fg[1, 14] = "外付ﾌﾞﾗｲﾝﾄﾞ";
				fg[1, 15] = "表示";
				fg[1, 16] = "表示順";
				for (int i = 1; i <= fg.Cols.Count - 1; i++)
				{
					fg.Cols[i].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
					fg.Cols[i].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
				}

				fg.Cols[1].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[2].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[3].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[4].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[5].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[6].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[7].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
				fg.Cols[15].TextAlign = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
				fg.Cols[1].Width = 80;
				fg.Cols[2].Width = 100;
				fg.Cols[3].Width = 100;
				fg.Cols[4].Width = 60;
				fg.Cols[5].Width = 60;
				fg.Cols[6].Width = 150;
				fg.Cols[7].Width = 60;
				fg.Cols[8].Width = 60;
				fg.Cols[9].Width = 60;
				fg.Cols[10].Width = 60;
				fg.Cols[11].Width = 60;
				fg.Cols[12].Width = 60;
				fg.Cols[13].Width = 60;
				fg.Cols[14].Width = 60;
				fg.Cols[15].Width = 60;
				fg.Cols[16].Visible = false;
				fg.Rows.DefaultSize = 20;
			}
			catch (Exception ex)
			{
				// Only the message is passed on; the caller's catch block shows it in a message
				// box.
				throw new ApplicationException(ex.Message);
			}

			finally
			{
				fg.Redraw = true;
			}
		}
		public string Maker
		{
			get
			{
				return cboMaker.Text;
			}
		}
		public string Series
		{
			get
			{
				return cboSeries.Text;
			}
		}

		/// <summary>
		/// Reads F_Ui from the grid's current row; an empty or non-numeric cell gives 0.
		/// </summary>
		public float Ui
		{
			get
			{
				if (Information.IsNumeric(fg[fg.Row, "F_Ui"]))
					return Convert.ToSingle(fg[fg.Row, "F_Ui"]);
				else
					return 0F;
			}
		}

		/// <summary>
		/// Picks one of four columns: 取得型 with 障子 reads F_Eta01 and with any other accessory reads
		/// F_Eta00; 遮蔽型 reads F_Eta11 or F_Eta10 in the same way. A non-numeric cell gives 0.
		/// </summary>
		public float Eta
		{
			get
			{
				if (rdoClear.Checked)
				{
					if (m_Accessory == "障子")
					{
						if (Information.IsNumeric(fg[fg.Row, "F_Eta01"]))
							return Convert.ToSingle(fg[fg.Row, "F_Eta01"]);
					}
					else
					{
						if (Information.IsNumeric(fg[fg.Row, "F_Eta00"]))
							return Convert.ToSingle(fg[fg.Row, "F_Eta00"]);
					}
				}
				else
				{
					if (m_Accessory == "障子")
					{
						if (Information.IsNumeric(fg[fg.Row, "F_Eta11"]))
							return Convert.ToSingle(fg[fg.Row, "F_Eta11"]);
					}
					else
					{
						if (Information.IsNumeric(fg[fg.Row, "F_Eta10"]))
							return Convert.ToSingle(fg[fg.Row, "F_Eta10"]);
					}
				}
				return 0F;
			}
		}
		/// <summary>
		/// True unless OK closed the form with a row selected; the caller should check it before
		/// reading the other properties.
		/// </summary>
		public bool Cancel
		{
			get
			{
				return m_Cancel;
			}
		}
	}
}
