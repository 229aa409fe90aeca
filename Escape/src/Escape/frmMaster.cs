/*
 * Shows one master table from the Esc object in a grid. The table is picked by the table type
 * string passed to the constructor, and for the fixture table the user can also edit, clear,
 * reorder and save rows. On Load, one branch per table type either copies an Esc table or builds a
 * display table from one. It then binds that table to the grid through a DataView sorted on
 * F_Order and sets captions, widths and which buttons appear. AddHandler then wires the menu,
 * button and grid events. Edits and reordering set m_Changed and enable saving, and saving hands
 * the working table back to Esc, writes the masters and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Escape
{
    /// <summary>
    /// The table type string drives all behaviour: Load, AddHandler and Save each compare it
    /// against the same literal names, so a new table type needs a branch in each of them where it
    /// applies. A name that matches no branch leaves the grid unbound, with only the shared menu
    /// and button handlers attached.
    /// </summary>
    public class frmMaster : Form
    {
        #region フォーム変数

        /// <summary>
        /// Context menu attached to the grid; its copy, select-all and clear items share handlers
        /// with the matching Edit menu items.
        /// </summary>
        private ContextMenuStrip ctm;
        private ToolStripMenuItem ctmCopy;
        private ToolStripMenuItem ctmSelectAll;
        private StatusStrip sts;
        private ToolStripStatusLabel sl;
        private MenuStrip mnu;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem mnuCancel;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuCopy;
        private ToolStripMenuItem mnuSelectAll;
        /// <summary>
        /// Grid that every table type binds to; the Show method that runs in Load sets its
        /// captions, alignment, widths and hidden columns.
        /// </summary>
        private SYRALIO.FlexGridEx fg;
        private Button btnCancel;
        private Button btnUpdate;
        private Button btnDown;
        private Button btnUp;
        /// <summary>
        /// Starts disabled and is enabled, together with mnuClear, only in the fixture branch of
        /// Load.
        /// </summary>
        private ToolStripMenuItem ctmClear;
        private ToolStripMenuItem mnuClear;
        /// <summary>
        /// Created first in InitializeComponent; the context menu is built with this container, so
        /// disposing it in Dispose releases the menu as well.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion フォーム変数

        #region メンバ変数

        /// <summary>
        /// Source of the master tables and of the write methods. The form copies or reads its
        /// tables, and Save is the only place that assigns a table back.
        /// </summary>
        private Esc m_Esc = null;
        /// <summary>
        /// Holds one of the literal table names compared in Load, AddHandler and Save.
        /// </summary>
        private string m_TableType = string.Empty;
        /// <summary>
        /// Working table that the grid is bound to through a DataView. For the fixture and
        /// conductivity types it is a copy of the Esc table plus the blank rows from
        /// AddEmptyRecord; for grades and direction coefficients it is built here.
        /// </summary>
        private DataTable m_Table = null;
        /// <summary>
        /// Set to true by clearing, reordering and grid edits, and reset to false after a
        /// successful save, always together with the enabled state of mnuSave and btnUpdate.
        /// </summary>
        private bool m_Changed = false;

        #endregion メンバ変数

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="esc">ﾏﾝｼｮﾝ版換気計算書</param>
        /// <param name="tableType">表示するﾏｽﾀﾃｰﾌﾞﾙの種類</param>
        public frmMaster(Esc esc, string tableType)
        {
            // Builds the controls only; no table is read here, because loading waits for the Load
            // event, which relies on the two fields stored below.
            InitializeComponent();

            m_Esc = esc;
            m_TableType = tableType;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran. Disposing it also disposes
            // the context menu that was created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion コンストラクタ・デストラクタ

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// Designer-built layout. Save, update and both clear items start disabled and the up/down
        /// buttons start hidden; Load turns them on for the fixture table only. Only the Load event
        /// is wired here; every other handler is attached in AddHandler after loading.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMaster));
            this.ctm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmClear = new System.Windows.Forms.ToolStripMenuItem();
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnu = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.fg = new SYRALIO.FlexGridEx();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.ctm.SuspendLayout();
            this.sts.SuspendLayout();
            this.mnu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.SuspendLayout();
            // 
            // ctm
            // 
            this.ctm.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ctm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmCopy,
            this.ctmSelectAll,
            this.ctmClear});
            this.ctm.Name = "ctm";
            this.ctm.Size = new System.Drawing.Size(161, 70);
            // 
            // ctmCopy
            // 
            this.ctmCopy.Name = "ctmCopy";
            this.ctmCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.ctmCopy.Size = new System.Drawing.Size(160, 22);
            this.ctmCopy.Text = "ｺﾋﾟｰ";
            // 
            // ctmSelectAll
            // 
            this.ctmSelectAll.Name = "ctmSelectAll";
            this.ctmSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.ctmSelectAll.Size = new System.Drawing.Size(160, 22);
            this.ctmSelectAll.Text = "全て選択";
            // 
            // ctmClear
            // 
            this.ctmClear.Enabled = false;
            this.ctmClear.Name = "ctmClear";
            this.ctmClear.Size = new System.Drawing.Size(160, 22);
            this.ctmClear.Text = "ｸﾘｱ";
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 439);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(684, 22);
            this.sts.TabIndex = 28;
            // 
            // sl
            // 
            this.sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            this.sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnu
            // 
            this.mnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit});
            this.mnu.Location = new System.Drawing.Point(0, 0);
            this.mnu.Name = "mnu";
            this.mnu.Size = new System.Drawing.Size(684, 24);
            this.mnu.TabIndex = 27;
            this.mnu.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSave,
            this.mnuCancel});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(57, 20);
            this.mnuFile.Text = "ﾌｧｲﾙ(&F)";
            // 
            // mnuSave
            // 
            this.mnuSave.Enabled = false;
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Size = new System.Drawing.Size(159, 22);
            this.mnuSave.Text = "保存して閉じる(&S)";
            // 
            // mnuCancel
            // 
            this.mnuCancel.Name = "mnuCancel";
            this.mnuCancel.Size = new System.Drawing.Size(159, 22);
            this.mnuCancel.Text = "閉じる(&X)";
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopy,
            this.mnuSelectAll,
            this.mnuClear});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(57, 20);
            this.mnuEdit.Text = "編集(&E)";
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuCopy.Size = new System.Drawing.Size(160, 22);
            this.mnuCopy.Text = "ｺﾋﾟｰ";
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.mnuSelectAll.Size = new System.Drawing.Size(160, 22);
            this.mnuSelectAll.Text = "全て選択";
            // 
            // mnuClear
            // 
            this.mnuClear.Enabled = false;
            this.mnuClear.Name = "mnuClear";
            this.mnuClear.Size = new System.Drawing.Size(160, 22);
            this.mnuClear.Text = "ｸﾘｱ";
            // 
            // fg
            // 
            this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fg.ContextMenuStrip = this.ctm;
            this.fg.Location = new System.Drawing.Point(5, 30);
            this.fg.Name = "fg";
            this.fg.Size = new System.Drawing.Size(675, 370);
            this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
            this.fg.TabIndex = 29;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(615, 410);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 25);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Enabled = false;
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.Location = new System.Drawing.Point(550, 410);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 25);
            this.btnUpdate.TabIndex = 30;
            this.btnUpdate.Text = "更新";
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(435, 5);
            this.btnDown.Margin = new System.Windows.Forms.Padding(2);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(48, 20);
            this.btnDown.TabIndex = 38;
            this.btnDown.Text = "下↓";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Visible = false;
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(379, 5);
            this.btnUp.Margin = new System.Windows.Forms.Padding(2);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(48, 20);
            this.btnUp.TabIndex = 37;
            this.btnUp.Text = "上↑";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Visible = false;
            // 
            // frmMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(684, 461);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.fg);
            this.Controls.Add(this.sts);
            this.Controls.Add(this.mnu);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMaster";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmMaster_Load);
            this.ctm.ResumeLayout(false);
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.mnu.ResumeLayout(false);
            this.mnu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region フォームイベント
        /// <summary>
        /// Each branch sets the caption, fills m_Table and calls the matching Show method. The
        /// read-only types hide the update button and relabel cancel as close. The fixture type
        /// keeps both buttons and enables save, clear and the up/down buttons.
        /// </summary>
        private void frmMaster_Load(object sender, EventArgs e)
        {
            // A failure while building or showing a table is shown as a warning, and the form
            // stays open with whatever was bound before the error.
            try
            {
                // The insulation grade view is built fresh from MtInsulationGrade instead of being
                // copied, because it turns the grade/region rows into one row per grade and value
                // kind.
                if (m_TableType == "断熱等級")
                {
                    this.Text = Application.ProductName + ":断熱等級";
                    m_Table = GetInsulationGradeTable();
                    ShowInsulationGrade();
                    btnUpdate.Visible = false;
                    btnCancel.Text = "閉じる";
                }
                else if (m_TableType == "表面熱伝達抵抗")
                {
                    this.Text = Application.ProductName + ":表面熱伝達抵抗";
                    // Bound to a copy, so the Esc table is kept apart from the grid's view.
                    m_Table = m_Esc.MtRs.Copy();
                    ShowSurfaceHeatResistor();
                    btnUpdate.Visible = false;
                    btnCancel.Text = "閉じる";
                }
                else if (m_TableType == "建材の熱伝導率")
                {
                    this.Text = Application.ProductName + ":建材の熱伝導率";
                    m_Table = m_Esc.MtHeatConductivity.Copy();
                    // Appends 50 blank rows with F_Order 9000 to 9049; see AddEmptyRecord.
                    AddEmptyRecord(50);
                    ShowHeatConductivity();
                    btnUpdate.Visible = false;
                    btnCancel.Text = "閉じる";
                }
                else if (m_TableType == "面積比率")
                {
                    this.Text = Application.ProductName + ":面積比率";
                    m_Table = m_Esc.MtAreaRatio.Copy();
                    btnUpdate.Visible = false;
                    btnCancel.Text = "閉じる";
                    // Unlike the other read-only branches, the buttons are set before the Show
                    // call, so a failure while showing still leaves the close label in place.
                    ShowAreaRatio();
                }
                else if (m_TableType == "方位係数(冷房期)")
                {
                    this.Text = Application.ProductName + ":方位係数(冷房期)";
                    // false selects the cooling-season rows, and the heating branch below passes
                    // true. Both branches share ShowDirectionCoef because the built tables have
                    // the same columns.
                    m_Table = GetDirectionCoefTable(false);
                    ShowDirectionCoef();
                    btnUpdate.Visible = false;
                    btnCancel.Text = "閉じる";
                }
                else if (m_TableType == "方位係数(暖房期)")
                {
                    this.Text = Application.ProductName + ":方位係数(暖房期)";
                    m_Table = GetDirectionCoefTable(true);
                    ShowDirectionCoef();
                    btnUpdate.Visible = false;
                    btnCancel.Text = "閉じる";
                }
                else if (m_TableType == "建具")
                {
                    this.Text = Application.ProductName + ":建具";
                    m_Table = m_Esc.MtFixture.Copy();
                    // Twenty blank rows, F_Order 9000 to 9019, give room for new fixtures in the
                    // editable grid.
                    AddEmptyRecord(20);
                    ShowFixture();
                    // For this type, save and clear are enabled before any edit, and reordering is
                    // offered only here.
                    mnuSave.Enabled = true;
                    mnuClear.Enabled = true;
                    ctmClear.Enabled = true;
                    btnUp.Visible = true;
                    btnDown.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Helper methods rethrow as ApplicationException carrying the original message, so
                // that message is what the user sees.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs even after a failure, so the close button and menus still work. Because it
                // runs after the grid has been bound and configured, none of the setup above
                // passes through the grid handlers.
                AddHandler();
            }
        }

        /// <summary>
        /// 保存して閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            // Save writes the conductivity or fixture table, and WriteGeneralMaster is then called
            // for every type. The fixture path therefore writes both the fixture master and the
            // general master. If any write throws, the flags stay set, the form stays open and the
            // warning shows the message.
            try
            {
                // データを保存
                Save();

                // 共通マスタを書き込み
                m_Esc.WriteGeneralMaster();

                // 保存したのでフラグを戻す
                m_Changed = false;
                mnuSave.Enabled = false;
                btnUpdate.Enabled = false;

                // 閉じる
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing. Edits exist only in m_Table, so they are dropped unless
            // saved first; btnCancel also carries DialogResult.Cancel, which closes a modal form
            // on its own.
            Close();
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            // Puts the grid's SetClipEx result on the clipboard; the Edit menu, the context menu
            // and their Ctrl+C shortcuts all come here.
            Clipboard.SetDataObject(fg.SetClipEx(true, ""));
        }

        /// <summary>
        /// 全て選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            // Shared by the Edit menu and the context menu, both bound to Ctrl+A.
            fg.SelectAllEx();
        }
        #endregion フォームイベント

        #region コントロールイベント
        /// <summary>
        /// Reachable only for the fixture type, the only one that enables the clear items. After
        /// the grid's ClearEx call the form is marked changed so the result can be saved.
        /// </summary>
        private void mnuClear_Click(object sender, EventArgs e)
        {
            fg.ClearEx(true);
            m_Changed = true;
            mnuSave.Enabled = true;
            btnUpdate.Enabled = true;
        }

        /// <summary>
        /// 表示順を上げるボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns when the cursor row has nothing above it to swap with. With the fixture
                // layout Rows.Fixed is 2, so row 2, the first data row, and the header rows
                // return. It also returns on a row whose column 1 is blank, so the blank padding
                // rows never move.
                if (fg.Row <= fg.Rows.Fixed || fg[fg.Row, 1].ToString().Trim() == string.Empty) return;

                // Swaps the F_Order values of row r and the row above instead of moving grid rows;
                // the DataView sorted on F_Order then shows the new order.
                int r = fg.Row;
                string order = fg[r, "F_Order"].ToString();
                string prevOrder = fg[r - 1, "F_Order"].ToString();

                // Writing to a bound cell may make the sorted view move the record at once, and
                // the check covers both outcomes. If the cursor is still on r, the row above still
                // holds the other record and gets the old value; otherwise the other record now
                // sits at r and gets it there. Example: r holds "05" and r-1 holds "04";
                // afterwards the two records hold "04" and "05".
                fg[r, "F_Order"] = prevOrder;
                if (fg.Row == r)
                    fg[r - 1, "F_Order"] = order;
                else
                    fg[r, "F_Order"] = order;
                // Moves the cursor up with the record, so repeated clicks keep moving the same
                // entry.
                fg.Row = r - 1;
                m_Changed = true;
                mnuSave.Enabled = true;
                btnUpdate.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 表示順を下げるボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns on a blank row, and also when the row below has a blank column 1, so an
                // entry is never swapped into the blank padding rows added by AddEmptyRecord.
                if (fg.Row >= fg.Rows.Count || fg[fg.Row, 1].ToString().Trim() == string.Empty) return;
                if (fg[fg.Row + 1, 1].ToString().Trim() == string.Empty) return;

                // Same swap as btnUp_Click, this time with the row below. Example: "05" at r and
                // "06" at r+1 end as "06" and "05".
                int r = fg.Row;
                string order = fg[r, "F_Order"].ToString();
                string postOrder = fg[r + 1, "F_Order"].ToString();
                fg[r, "F_Order"] = postOrder;
                // As in btnUp_Click, the check covers the case where the first write re-sorted the
                // view and left the other record at r.
                if (fg.Row == r)
                    fg[r + 1, "F_Order"] = order;
                else
                    fg[r, "F_Order"] = order;
                // The cursor follows the moved entry down.
                fg.Row = r + 1;
                m_Changed = true;
                mnuSave.Enabled = true;
                btnUpdate.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion コントロールイベント

        #region グリッドイベント

        /// <summary>
        /// Status text for the grade table. The F_Order DESC sort lists rows as "71", "70", "61",
        /// …, so odd data rows hold UA values and even rows hold ηAC values; columns 3 to 10 are
        /// regions 1 to 8.
        /// </summary>
        private void fg_MouseMove_InsulationGrade(object sender, MouseEventArgs e)
        {
            int r = fg.MouseRow;
            int c = fg.MouseCol;

            // Row 0 (captions), column 0 (row header) and any negative index are skipped, and the
            // previous status text is left as it was.
            if (r > 0 && c > 0)
            {
                switch (c)
                {
                    case 1:
                        sl.Text = "断熱等級を示します。";
                        break;
                    case 2:
                        sl.Text = "UA…外皮平均熱貫流率, ηAC…冷房期の平均日射熱取得率";
                        break;
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        // Region is c - 2. Example: row 3, column 5 gives region 3, and because 3
                        // is odd the text names the UA value.
                        if (r % 2 == 1)
                            sl.Text = (c - 2).ToString() + "地域のUA基準値を示します。";
                        else
                            sl.Text = (c - 2).ToString() + "地域のηAC基準値を示します。";
                        break;
                    default:
                        sl.Text = string.Empty;
                        break;
                }
            }
        }

        /// <summary>
        /// Columns 1 to 4 match the part, Rsi, Rse and Rse(直) captions written in
        /// ShowSurfaceHeatResistor. Column 5 is the hidden order column and falls to default.
        /// </summary>
        private void fg_MouseMove_SurfaceHeatResistor(object sender, MouseEventArgs e)
        {
            int r = fg.MouseRow;
            int c = fg.MouseCol;

            if (r > 0 && c > 0)
            {
                switch (c)
                {
                    case 1:
                        sl.Text = "部位を示します。";
                        break;
                    case 2:
                        sl.Text = "熱的境界内側(室内側)の表面熱伝達抵抗(m2･K/W)を示します。";
                        break;
                    case 3:
                        sl.Text = "熱的境界外側(外気側)の表面熱伝達抵抗(m2･K/W)を示します。";
                        break;
                    case 4:
                        sl.Text = "外気に直接接する場合の熱的境界外側(外気側)の表面熱伝達抵抗(m2･K/W)を示します。";
                        break;
                    default:
                        sl.Text = string.Empty;
                        break;
                }
            }
        }

        /// <summary>
        /// Columns 1 to 5 match the captions set in ShowHeatConductivity; the hidden order column 6
        /// falls to default.
        /// </summary>
        private void fg_MouseMove_HeatConductivity(object sender, MouseEventArgs e)
        {
            int r = fg.MouseRow;
            int c = fg.MouseCol;

            if (r > 0 && c > 0)
            {
                switch (c)
                {
                    case 1:
                        sl.Text = "建材種別を示します。";
                        break;
                    case 2:
                        sl.Text = "建材名称を示します。";
                        break;
                    case 3:
                        sl.Text = "熱伝導率を示します。";
                        break;
                    case 4:
                        sl.Text = "JIS値か否かを示します。";
                        break;
                    case 5:
                        sl.Text = "表示するか否かを示します。";
                        break;
                    default:
                        sl.Text = string.Empty;
                        break;
                }
            }
        }

        /// <summary>
        /// Columns 1 to 5 match the captions set in ShowAreaRatio; the hidden order column 6 falls
        /// to default.
        /// </summary>
        private void fg_MouseMove_AreaRatio(object sender, MouseEventArgs e)
        {
            int r = fg.MouseRow;
            int c = fg.MouseCol;

            if (r > 0 && c > 0)
            {
                switch (c)
                {
                    case 1:
                        sl.Text = "部位を示します。";
                        break;
                    case 2:
                        sl.Text = "工法を示します。";
                        break;
                    case 3:
                        sl.Text = "断熱種別を示します。";
                        break;
                    case 4:
                        sl.Text = "熱橋部の面積比を示します。";
                        break;
                    case 5:
                        sl.Text = "断熱部の面積比を示します。";
                        break;
                    default:
                        sl.Text = string.Empty;
                        break;
                }
            }
        }

        /// <summary>
        /// Column 1 is the direction, and columns 2 to 9 are regions 1 to 8, one less than the
        /// column index; for example, column 4 reports region 3.
        /// </summary>
        private void fg_MouseMove_DirectionCoef(object sender, MouseEventArgs e)
        {
            int r = fg.MouseRow;
            int c = fg.MouseCol;

            if (r > 0 && c > 0)
            {
                switch (c)
                {
                    case 1:
                        sl.Text = "方位を示します。";
                        break;
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        sl.Text = (c - 1).ToString() + "地域の方位係数を示します。";
                        break;
                    default:
                        sl.Text = string.Empty;
                        break;
                }
            }
        }

        /// <summary>
        /// Columns 1 to 15 follow the ShowFixture layout. Columns 9 to 11 and 12 to 14 are the
        /// three accessory cases for the two solar gain types. Because the test is r &gt; 0, the
        /// second header row also shows the column text.
        /// </summary>
        private void fg_MouseMove_Fixture(object sender, MouseEventArgs e)
        {
            int r = fg.MouseRow;
            int c = fg.MouseCol;

            if (r > 0 && c > 0)
            {
                switch (c)
                {
                    case 1:
                        sl.Text = "ﾒｰｶｰ名を示します。";
                        break;
                    case 2:
                        sl.Text = "ｼﾘｰｽﾞ名を示します。";
                        break;
                    case 3:
                        sl.Text = "窓・扉区分を示します。";
                        break;
                    case 4:

                        sl.Text = "開閉形式を示します。";
                        break;
                    case 5:
                        sl.Text = "建具仕様を示します。";
                        break;
                    case 6:
                        sl.Text = "ｶﾞﾗｽ仕様を示します。";
                        break;
                    case 7:
                        sl.Text = "性能区分を示します。";
                        break;
                    case 8:
                        sl.Text = "熱貫流率を示します。";
                        break;
                    case 9:
                        sl.Text = "付属部材無しの場合の日射熱取得率(取得型)を示します。";
                        break;
                    case 10:
                        sl.Text = "紙障子有りの日射熱取得率(取得型)を示します。";
                        break;
                    case 11:
                        sl.Text = "外ﾊﾞﾗｲﾝﾄﾞ有りの日射熱取得率(取得型)を示します。";
                        break;
                    case 12:
                        sl.Text = "付属部材無しの場合の日射熱取得率(遮蔽型)を示します。";
                        break;
                    case 13:
                        sl.Text = "紙障子有りの日射熱取得率(遮蔽型)を示します。";
                        break;
                    case 14:
                        sl.Text = "外ﾊﾞﾗｲﾝﾄﾞ有りの日射熱取得率(遮蔽型)を示します。";
                        break;
                    case 15:
                        sl.Text = "表示するか否かを示します。";
                        break;
                    default:
                        sl.Text = string.Empty;
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the hint so it does not stay after the pointer leaves the grid.
        /// </summary>
        private void fg_MouseLeave(object sender, EventArgs e)
        {
            sl.Text = string.Empty;
        }

        /// <summary>
        /// Any committed cell edit marks the form changed and enables both save routes.
        /// </summary>
        private void fg_AfterEdit(object sender, C1.Win.FlexGrid.RowColEventArgs e)
        {
            m_Changed = true;
            mnuSave.Enabled = true;
            btnUpdate.Enabled = true;
        }
        #endregion グリッドイベント

        #region メソッド
        /// <summary>
        /// ハンドラ追加
        /// </summary>
        private void AddHandler()
        {
            // メニューイベント
            mnuSave.Click += mnuSave_Click;
            // btnUpdate shares the save handler, so it saves and closes exactly as the menu item
            // does.
            btnUpdate.Click += mnuSave_Click;
            mnuCancel.Click += mnuCancel_Click;
            // The close menu item and btnCancel both end in mnuCancel_Click.
            btnCancel.Click += mnuCancel_Click;
            mnuCopy.Click += mnuCopy_Click;
            ctmCopy.Click += mnuCopy_Click;
            mnuSelectAll.Click += mnuSelectAll_Click;
            ctmSelectAll.Click += mnuSelectAll_Click;
            mnuClear.Click += mnuClear_Click;
            ctmClear.Click += mnuClear_Click;

            // その他ﾎﾞﾀﾝ
            btnUp.Click += btnUp_Click;
            // These buttons are visible only for the fixture type, but the handlers are attached
            // for every type.
            btnDown.Click += btnDown_Click;

            // ｸﾞﾘｯﾄﾞイベント
            if (m_TableType == "断熱等級")
                fg.MouseMove += fg_MouseMove_InsulationGrade;
            else if (m_TableType == "表面熱伝達抵抗")
                fg.MouseMove += fg_MouseMove_SurfaceHeatResistor;
            else if (m_TableType == "建材の熱伝導率")
                fg.MouseMove += fg_MouseMove_HeatConductivity;
            else if (m_TableType == "面積比率")
                fg.MouseMove += fg_MouseMove_AreaRatio;
            else if (m_TableType == "方位係数(冷房期)" || m_TableType == "方位係数(暖房期)")
                fg.MouseMove += fg_MouseMove_DirectionCoef;
            else if (m_TableType == "建具")
                fg.MouseMove += fg_MouseMove_Fixture;
            // Attached for every type, including an unmatched one, which gets no MouseMove handler
            // at all.
            fg.MouseLeave += fg_MouseLeave;
            // Every handler is added with +=, so this method must run once, as Load does; a second
            // call would make each handler fire twice.
            fg.AfterEdit += fg_AfterEdit;
        }

        /// <summary>
        /// 空の行を追加
        /// </summary>
        /// <param name="n">行数</param>
        private void AddEmptyRecord(int n)
        {
            // m_Table must already be set and must have F_Show and F_Order columns. Example: n =
            // 20 adds rows with F_Order "9000" through "9019". Every row gets F_Show false, and
            // F_IsSingleBrace false only when the table has that column.
            try
            {
                for (int i = 0; i < n; i++)
                {
                    DataRow r = m_Table.NewRow();
                    if (m_Table.Columns.Contains("F_IsSingleBrace"))
                        r["F_IsSingleBrace"] = false;
                    r["F_Show"] = false;
                    r["F_Order"] = (9000 + i).ToString();
                    m_Table.Rows.Add(r);
                }
            }
            catch (Exception ex)
            {
                // Rethrown with only the message, so the caller's warning shows the original text
                // without its type or stack.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 断熱等級の表示テーブル作成
        /// </summary>
        /// <returns></returns>
        private DataTable GetInsulationGradeTable()
        {
            DataColumn c = null;

            try
            {
                // Builds 11 columns: F_Grade, F_Item, F_Region1 to F_Region8 and F_Order, which
                // become grid columns 1 to 11 in ShowInsulationGrade.
                DataTable t = new DataTable();
                c = new DataColumn("F_Grade", typeof(string));
                t.Columns.Add(c);
                c = new DataColumn("F_Item", typeof(string));
                t.Columns.Add(c);

                for (int i = 1; i <= 8; i++)
                {
                    c = new DataColumn("F_Region" + i.ToString(), typeof(string));
                    t.Columns.Add(c);
                }
                c = new DataColumn("F_Order", typeof(string));
                t.Columns.Add(c);

                // Grades 7 down to 2 each give two rows, 12 rows in all: a row of UA values and a
                // row of ηAC values across the eight regions.
                for (int g = 7; g >= 2; g--)
                {
                    DataRow r1 = t.NewRow();
                    r1["F_Grade"] = "等級" + g.ToString();
                    r1["F_Item"] = "UA";
                    for (int j = 1; j <= 8; j++)
                    {
                        // Looks up the source row for grade g and region j. When none matches, the
                        // cell stays empty; when several match, only the first is used.
                        string filter = "F_Grade = '" + g.ToString() + "' AND F_Region = '" + j.ToString() + "'";
                        DataRow[] rs = m_Esc.MtInsulationGrade.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                        if (rs.Length != 0)
                        {
                            r1["F_Region" + j.ToString()] = rs[0]["F_UA"].ToString();
                        }
                    }
                    // The order code ends in 1 for UA and 0 for ηAC; for example, grade 5 gives
                    // "51" and "50". The descending sort therefore puts higher grades first, with
                    // UA above ηAC.
                    r1["F_Order"] = g.ToString() + "1";
                    t.Rows.Add(r1);

                    DataRow r2 = t.NewRow();
                    r2["F_Grade"] = "等級" + g.ToString();
                    r2["F_Item"] = "ηAC";
                    for (int j = 1; j <= 8; j++)
                    {
                        // Same lookup as above, reading F_EtaAC instead of F_UA.
                        string filter = "F_Grade = '" + g.ToString() + "' AND F_Region = '" + j.ToString() + "'";
                        DataRow[] rs = m_Esc.MtInsulationGrade.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                        if (rs.Length != 0)
                        {
                            r2["F_Region" + j.ToString()] = rs[0]["F_EtaAC"].ToString();
                        }
                    }
                    r2["F_Order"] = g.ToString() + "0";
                    t.Rows.Add(r2);
                }
                return t;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (c != null) c.Dispose();
            }
        }

        /// <summary>
        /// 方位係数のﾃｰﾌﾞﾙを作成
        /// </summary>
        /// <param name="isHeating">暖房期であるか</param>
        /// <returns></returns>
        private DataTable GetDirectionCoefTable(bool isHeating)
        {
            DataColumn c = null;

            try
            {
                // Builds 10 columns: F_Direction, F_Region1 to F_Region8 and F_Order.
                // ShowDirectionCoef hides grid column 10, the order column.
                DataTable t = new DataTable();
                string filter = string.Empty;

                c = new DataColumn("F_Direction", typeof(string));
                t.Columns.Add(c);

                for (int i = 1; i <= 8; i++)
                {
                    c = new DataColumn("F_Region" + i.ToString(), typeof(string));
                    t.Columns.Add(c);
                }
                c = new DataColumn("F_Order", typeof(string));
                t.Columns.Add(c);

                filter = string.Empty;

                // Fixed list of ten directions, whose array order becomes the display order.
                string[] a = { "上面", "北", "北東", "東", "南東", "南", "南西", "西", "北西", "下面" };
                for (int i = 0; i < a.Length; i++)
                {
                    string direction = a[i];
                    DataRow r = t.NewRow();
                    r["F_Direction"] = direction;
                    for (int j = 1; j <= 8; j++)
                    {
                        // isHeating picks the season text in the filter. Example: heating, 北,
                        // region 3 matches rows with F_Type 暖房期, F_Direction 北 and F_Region 3.
                        if (isHeating)
                            filter = "F_Type = '暖房期' AND F_Direction = '" + direction + "' AND F_Region = '" + j.ToString() + "'";
                        else
                            filter = "F_Type = '冷房期' AND F_Direction = '" + direction + "' AND F_Region = '" + j.ToString() + "'";

                        DataRow[] rs = m_Esc.MtDirectionCoef.Select(filter, "", DataViewRowState.CurrentRows);
                        // A missing coefficient leaves the cell empty; when several rows match,
                        // only the first is used.
                        if (rs.Length != 0)
                        {
                            string val = rs[0]["F_Coef"].ToString();
                            r["F_Region" + j.ToString()] = val;
                        }
                    }
                    // Order is two-digit text, "00" to "09", so the ascending sort on F_Order
                    // reproduces the array order.
                    r["F_Order"] = i.ToString("00");
                    t.Rows.Add(r);
                }

                return t;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (c != null) c.Dispose();
            }
        }

        /// <summary>
        /// データを保存
        /// </summary>
        private void Save()
        {
            try
            {
                // Only the conductivity and fixture types write anything here. For other types
                // this does nothing, and mnuSave_Click goes on to the general write.
                if (m_TableType == "建材の熱伝導率")
                {
                    // Assigns the working table itself, blank padding rows included, back to Esc
                    // before writing.
                    m_Esc.MtHeatConductivity = m_Table;
                    m_Esc.WriteGeneralMaster();
                }
                else if (m_TableType == "建具")
                {
                    // The fixture table goes back to Esc and is written with WriteFixtureMaster.
                    m_Esc.MtFixture = m_Table;
                    m_Esc.WriteFixtureMaster();
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 断熱等級の表示
        /// </summary>
        private void ShowInsulationGrade()
        {
            try
            {
                // 再表示禁止
                fg.Redraw = false;

                // ﾌｨﾙﾀ作成
                string filter = string.Empty;

                // ｿｰﾄ作成
                string sort = "F_Order DESC";

                // Descending F_Order puts grade 7 first, with UA above ηAC, following the codes
                // built in GetInsulationGradeTable.
                DataView view = new DataView(m_Table, filter, sort, DataViewRowState.CurrentRows);
                fg.DataSource = view;

                // ﾌﾟﾛﾊﾟﾃｨ
                fg.ShowCursor = true;
                fg.ShowErrors = true;
                fg.HighLight = C1.Win.FlexGrid.HighLightEnum.Always;
                fg.AllowAddNew = false;
                fg.AllowEditing = false;
                fg.AllowDelete = false;
                fg.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;
                // RestrictCols, with merging allowed on column 1, lets adjacent equal grade labels
                // in that column merge.
                fg.AllowMerging = C1.Win.FlexGrid.AllowMergingEnum.RestrictCols;
                fg.Cols[1].AllowMerging = true;

                // ﾍｯﾀﾞｰ部の表示
                fg[0, 1] = "等級";
                fg[0, 2] = "項目";
                for (int j = 1; j <= 8; j++)
                {
                    fg[0, 2 + j] = j.ToString() + "地域";
                }
                fg[0, 11] = "表示順";

                // 項目行
                for (int j = 1; j < fg.Cols.Count; j++)
                {
                    fg.Cols[j].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
                    fg.Cols[j].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
                }
                // Region values are right-aligned and the grade label is centred.
                fg.Cols[1].TextAlign = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;

                // 列幅
                fg.Cols[1].Width = 50;  // 等級
                fg.Cols[2].Width = 50;  // 項目
                fg.Cols[3].Width = 60;  // ～
                fg.Cols[4].Width = 60;
                fg.Cols[5].Width = 60;
                fg.Cols[6].Width = 60;
                fg.Cols[7].Width = 60;
                fg.Cols[8].Width = 60;
                fg.Cols[9].Width = 60;
                fg.Cols[10].Width = 60;

                // 非表示項目
                fg.Cols[11].Visible = false;

                // 行の高さ
                fg.Rows.DefaultSize = 20;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // Redraw is turned back on in finally so the grid repaints even when a step above
                // throws; the other Show methods do the same.
                fg.Redraw = true;
            }
        }

        /// <summary>
        /// 表面熱伝達抵抗の表示
        /// </summary>
        private void ShowSurfaceHeatResistor()
        {
            try
            {
                // 再表示禁止
                fg.Redraw = false;

                // ﾌｨﾙﾀ作成
                string filter = string.Empty;

                // ｿｰﾄ作成
                string sort = "F_Order";

                // Ascending F_Order uses the Esc table's own order values. The captions below rely
                // on its columns arriving as part, Rsi, Rse, direct Rse and order.
                DataView view = new DataView(m_Table, filter, sort, DataViewRowState.CurrentRows);
                fg.DataSource = view;

                // ﾌﾟﾛﾊﾟﾃｨ
                fg.ShowCursor = true;
                fg.ShowErrors = true;
                fg.HighLight = C1.Win.FlexGrid.HighLightEnum.Always;
                fg.AllowAddNew = false;
                fg.AllowEditing = false;
                fg.AllowDelete = false;
                fg.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;

                // ﾍｯﾀﾞｰ部の表示
                fg[0, 1] = "部位";
                fg[0, 2] = "Rsi";
                fg[0, 3] = "Rse";
                fg[0, 4] = "Rse(直)";
                fg[0, 5] = "表示順";

                // 項目行
                for (int j = 1; j < fg.Cols.Count; j++)
                {
                    fg.Cols[j].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
                    fg.Cols[j].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
                }
                fg.Cols[1].TextAlign = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;

                // 列幅
                fg.Cols[1].Width = 80;  // 部位
                fg.Cols[2].Width = 80;  // Rsi
                fg.Cols[3].Width = 80;  // Rse
                fg.Cols[4].Width = 80;  // Rse(直)

                // 非表示項目
                fg.Cols[5].Visible = false; // 表示順

                // 行の高さ
                fg.Rows.DefaultSize = 20;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                fg.Redraw = true;
            }
        }

        /// <summary>
        /// 建材の熱伝導率の表示
        /// </summary>
        private void ShowHeatConductivity()
        {
            try
            {
                // 再表示禁止
                fg.Redraw = false;

                // ﾌｨﾙﾀ作成
                string filter = string.Empty;

                // ｿｰﾄ作成
                string sort = "F_Order";

                // Includes the blank rows added in Load, which carry F_Order 9000 to 9049.
                DataView view = new DataView(m_Table, filter, sort, DataViewRowState.CurrentRows);
                fg.DataSource = view;

                // ﾌﾟﾛﾊﾟﾃｨ
                fg.ShowCursor = true;
                fg.ShowErrors = true;
                fg.HighLight = C1.Win.FlexGrid.HighLightEnum.Always;
                fg.AllowAddNew = false;
                fg.AllowEditing = false;
                fg.AllowDelete = false;
                fg.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;

                // ﾍｯﾀﾞｰ部の表示
                fg[0, 1] = "種別";
                fg[0, 2] = "名称";
                fg[0, 3] = "λ";
                fg[0, 4] = "JIS";
                fg[0, 5] = "表示";
                fg[0, 6] = "表示順";

                // 項目行
                for (int j = 1; j < fg.Cols.Count; j++)
                {
                    fg.Cols[j].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
                    fg.Cols[j].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
                }
                // λ is right-aligned, the JIS and display flags are centred, and the text columns
                // stay left-aligned.
                fg.Cols[3].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
                fg.Cols[4].TextAlign = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
                fg.Cols[5].TextAlign = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;

                // 列幅
                fg.Cols[1].Width = 180;  // 種別
                fg.Cols[2].Width = 200;  // 建材名称
                fg.Cols[3].Width = 80;  // 熱伝導率
                fg.Cols[4].Width = 80;  // JIS
                fg.Cols[5].Width = 80;  // 表示

                // 非表示項目
                fg.Cols[6].Visible = false; // 表示順

                // 行の高さ
                fg.Rows.DefaultSize = 20;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                fg.Redraw = true;
            }
        }

        /// <summary>
        /// 面積比の表示
        /// </summary>
        private void ShowAreaRatio()
        {
            try
            {
                // 再表示禁止
                fg.Redraw = false;

                // ﾌｨﾙﾀ作成
                string filter = string.Empty;

                // ｿｰﾄ作成
                string sort = "F_Order";

                // The captions below rely on the copied table's columns arriving as part, method,
                // type, thermal bridge ratio, insulation ratio and order.
                DataView view = new DataView(m_Table, filter, sort, DataViewRowState.CurrentRows);
                fg.DataSource = view;

                // ﾌﾟﾛﾊﾟﾃｨ
                fg.ShowCursor = true;
                fg.ShowErrors = true;
                fg.HighLight = C1.Win.FlexGrid.HighLightEnum.Always;
                fg.AllowAddNew = false;
                fg.AllowEditing = false;
                fg.AllowDelete = false;
                fg.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;

                // ﾍｯﾀﾞｰ部の表示
                fg[0, 1] = "部位";
                fg[0, 2] = "工法";
                fg[0, 3] = "種別";
                fg[0, 4] = "熱橋部";
                fg[0, 5] = "断熱部";
                fg[0, 6] = "表示順";

                // 項目行
                for (int j = 1; j < fg.Cols.Count; j++)
                {
                    fg.Cols[j].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
                    fg.Cols[j].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
                }
                // The two area ratio columns hold numbers and are right-aligned.
                fg.Cols[4].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
                fg.Cols[5].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;

                // 列幅
                fg.Cols[1].Width = 80;
                fg.Cols[2].Width = 100;
                fg.Cols[3].Width = 180;
                fg.Cols[4].Width = 80;
                fg.Cols[5].Width = 80;

                // 非表示項目
                fg.Cols[6].Visible = false; // 表示順

                // 行の高さ
                fg.Rows.DefaultSize = 20;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                fg.Redraw = true;
            }
        }

        /// <summary>
        /// 方位係数の表示
        /// </summary>
        private void ShowDirectionCoef()
        {
            try
            {
                // 再表示禁止
                fg.Redraw = false;

                // ﾌｨﾙﾀ作成
                string filter = string.Empty;

                // ｿｰﾄ作成
                string sort = "F_Order";

                // Used for both seasons, because GetDirectionCoefTable builds the same columns
                // either way.
                DataView view = new DataView(m_Table, filter, sort, DataViewRowState.CurrentRows);
                fg.DataSource = view;

                // ﾌﾟﾛﾊﾟﾃｨ
                fg.ShowCursor = true;
                fg.ShowErrors = true;
                fg.HighLight = C1.Win.FlexGrid.HighLightEnum.Always;
                fg.AllowAddNew = false;
                fg.AllowEditing = false;
                fg.AllowDelete = false;
                fg.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;

                // ﾍｯﾀﾞｰ部の表示
                fg[0, 1] = "方位";
                for (int j = 1; j <= 8; j++)
                {
                    fg[0, j + 1] = j.ToString() + "地域";
                }

                // 項目行
                for (int j = 1; j < fg.Cols.Count; j++)
                {
                    fg.Cols[j].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
                    fg.Cols[j].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
                }
                fg.Cols[1].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;

                // 列幅
                for (int j = 1; j < fg.Cols.Count; j++)
                {
                    fg.Cols[j].Width = 60;
                }
                // Column 10 is F_Order; the width loop above also sizes it before it is hidden.
                fg.Cols[10].Visible = false;

                // 行の高さ
                fg.Rows.DefaultSize = 20;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                fg.Redraw = true;
            }
        }

        /// <summary>
        /// 建具の表示
        /// </summary>
        private void ShowFixture()
        {
            try
            {
                // 再表示禁止
                fg.Redraw = false;

                // ﾌｨﾙﾀ作成
                string filter = string.Empty;

                // ｿｰﾄ作成
                string sort = "F_Order";

                DataView view = new DataView(m_Table, filter, sort, DataViewRowState.CurrentRows);
                fg.DataSource = view;

                // ﾌﾟﾛﾊﾟﾃｨ
                fg.ShowCursor = true;
                fg.ShowErrors = true;
                fg.HighLight = C1.Win.FlexGrid.HighLightEnum.Always;
                fg.AllowAddNew = false;
                // The only view that allows editing. Edits change m_Table and raise AfterEdit,
                // which enables saving.
                fg.AllowEditing = true;
                fg.AllowDelete = false;
                fg.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;
                fg.AllowMerging = C1.Win.FlexGrid.AllowMergingEnum.Spill;
                fg.Rows[0].AllowMerging = true;
                // A second fixed row becomes the lower caption row. btnUp_Click reads Rows.Fixed
                // so entries never swap into it.
                fg.Rows.Fixed = 2;

                // 2ﾍｯﾀﾞｰ行の結合許可
                for (int j = 1; j < fg.Cols.Count; j++)
                {
                    fg.Cols[j].AllowMerging = true;
                }

                // ﾍｯﾀﾞｰ部の表示
                fg[0, 1] = "ﾒｰｶｰ";
                fg[0, 2] = "ｼﾘｰｽﾞ名";
                fg[0, 3] = "窓・ﾄﾞｱ区分";
                fg[0, 4] = "開閉形式";
                fg[0, 5] = "建具仕様";
                fg[0, 6] = "ｶﾞﾗｽ";
                fg[0, 7] = "性能";
                fg[0, 8] = "Ui";
                // Row 0 holds the group caption over columns 9 to 11 and 12 to 14, and row 1 holds
                // the accessory case; the other columns repeat the same text in both rows.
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
                fg[1, 11] = "外ﾌﾞﾗｲﾝﾄﾞ";
                fg[1, 12] = "付属品無";
                fg[1, 13] = "紙障子";
                fg[1, 14] = "外ﾌﾞﾗｲﾝﾄﾞ";
                fg[1, 15] = "表示";
                fg[1, 16] = "表示順";

                // 項目行
                for (int j = 1; j < fg.Cols.Count; j++)
                {
                    fg.Cols[j].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
                    fg.Cols[j].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
                }
                fg.Cols[1].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
                fg.Cols[2].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
                fg.Cols[3].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
                fg.Cols[4].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
                fg.Cols[5].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
                fg.Cols[6].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
                fg.Cols[7].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
                // Column 15 is the display flag, centred; columns 8 to 14 stay right-aligned as
                // numbers.
                fg.Cols[15].TextAlign = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;

                // 列幅
                fg.Cols[1].Width = 60;  // ﾒｰｶｰ
                fg.Cols[2].Width = 200; // ｼﾘｰｽﾞ名
                fg.Cols[3].Width = 100; // 窓・ﾄﾞｱ区分
                fg.Cols[4].Width = 100; // 開閉形式
                fg.Cols[5].Width = 60;  // 建具仕様
                fg.Cols[6].Width = 200; // ｶﾞﾗｽ
                fg.Cols[7].Width = 60;  // 性能
                fg.Cols[8].Width = 60;  // Ui
                fg.Cols[9].Width = 60;  // 付属品無
                fg.Cols[10].Width = 60;  // 紙障子
                fg.Cols[11].Width = 60;  // 外ﾌﾞﾗｲﾝﾄﾞ
                fg.Cols[12].Width = 60;  // 付属品無
                fg.Cols[13].Width = 60;  // 紙障子
                fg.Cols[14].Width = 60;  // 外ﾌﾞﾗｲﾝﾄﾞ
                fg.Cols[15].Width = 60;  // 表示

                // 非表示項目
                fg.Cols[16].Visible = false; // 表示順

                // 行の高さ
                fg.Rows.DefaultSize = 20;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                fg.Redraw = true;
            }
        }
        #endregion メソッド
    }
}
