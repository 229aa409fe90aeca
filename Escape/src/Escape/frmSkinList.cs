/*
 * Edits the layer tables of building skins. For the part chosen in cboPart and the type chosen in
 * lbx, grid fg shows the layer rows (λ, d, and d/λ for the insulated and heat-bridge paths), and
 * fgSummary shows their total resistance ΣR, 1/ΣR and the area-weighted average. Every edit goes
 * into one DataTable, m_Table. In master mode it is a copy of the Esc object's MtSkin that is
 * written back on update; in list mode it is the Esc object's SkinList, with file open/save and
 * import from or export to the master. Selecting a part fills lbx, selecting a type binds a
 * filtered view to fg and runs CalcSummary, and ratio or grid edits run CalcSummary again.
 * Handlers are attached only by AddHandler at the end of Load, so setup code calls them directly.
 */
namespace Escape
{
    public class frmSkinList : System.Windows.Forms.Form
    {
        private System.Windows.Forms.StatusStrip sts;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.ErrorProvider err;
        private System.Windows.Forms.LinkLabel lnkImport;
        private System.Windows.Forms.Label lblRatio;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.TextBox txtHeatBridgeRatio;
        private System.Windows.Forms.Label lblHeatBridge;
        private System.Windows.Forms.TextBox txtInsulationRatio;
        private System.Windows.Forms.Label lblInsulation;
        private System.Windows.Forms.Label lblPart;
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.ComboBox cboPart;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.MenuStrip mnu;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuOverWrite;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.SaveFileDialog sfd;
        /// <summary>
        /// Holds the distinct F_Type values of the selected part in F_Order order; its Text is half
        /// of the part/type filter used by almost every handler.
        /// </summary>
        private System.Windows.Forms.ListBox lbx;
        /// <summary>
        /// Bound to a filtered DataView over m_Table, so cell edits land in m_Table rows, and rows
        /// added to m_Table that match the filter show up without rebinding.
        /// </summary>
        private SYRALIO.FlexGridEx fg;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnUpdate;
        /// <summary>
        /// Bound once, in ShowSummary, to a view of m_SummaryTable; CalcSummary updates that table
        /// and the grid follows.
        /// </summary>
        private SYRALIO.FlexGridEx fgSummary;
        private System.Windows.Forms.ContextMenuStrip ctm;
        private System.Windows.Forms.ToolStripMenuItem ctmAddItem;
        private System.Windows.Forms.ToolStripMenuItem ctmEditItem;
        private System.Windows.Forms.ToolStripMenuItem ctmDeleteItem;
        private System.Windows.Forms.LinkLabel lnkExport;

        /// <summary>
        /// Owner of the master table MtSkin, the job's SkinList and the helpers for ratios, surface
        /// resistances and part objects; every constructor requires it.
        /// </summary>
        private Esc m_Esc = null;
        /// <summary>
        /// Drawing whose objects GetPartObject searches for uses of a skin type; only the first
        /// constructor sets it, so it stays null in the read-only viewer.
        /// </summary>
        private SYRALIO.DrawingPanel m_Dp = null;

        /// <summary>
        /// True for master mode (editing MtSkin), false for list mode and for the read-only viewer.
        /// </summary>
        private bool m_IsMaster = false;
        /// <summary>
        /// Part and type preselected by the second constructor; a non-empty m_Part is what switches
        /// Load into read-only viewing.
        /// </summary>
        private string m_Part = string.Empty;
        private string m_Type = string.Empty;
        /// <summary>
        /// The table every handler reads and writes; its columns F_Part, F_Type, F_InsulationRatio,
        /// F_HeatBridgeRatio, F_Item, F_Lambda, F_Depth, F_Insulation, F_HeatBridge and F_Order are
        /// also the grid's column positions 1 to 10 used in ShowTable and fg_MouseMove.
        /// </summary>
        private System.Data.DataTable m_Table = null;
        /// <summary>
        /// Three rows of results for the current part and type, created by CreateSummaryTable,
        /// labelled by AddSummaryRecord and filled by CalcSummary.
        /// </summary>
        private System.Data.DataTable m_SummaryTable = null;

        /// <summary>
        /// Path of the last file opened or saved as; mnuOverWrite writes here, and while it is
        /// empty File.Exists is false, so overwrite falls back to Save As.
        /// </summary>
        private string m_FileName = string.Empty;
        /// <summary>
        /// Reset to false after each open, save or overwrite.
        /// </summary>
        private bool m_Changed = false;

        /// <summary>
        /// Editor for the master table (isMaster true) or for the job's skin list (false); the
        /// drawing panel is kept so edits and deletes can check which drawn objects use a type.
        /// </summary>
        public frmSkinList(Escape.Esc esc, SYRALIO.DrawingPanel dp, bool isMaster)
        {
            this.InitializeComponent();

            m_Esc = esc;
            m_Dp = dp;
            m_IsMaster = isMaster;
            // The summary table must exist before Load runs AddSummaryRecord and ShowSummary.
            this.CreateSummaryTable();
        }

        /// <summary>
        /// Read-only viewer opened on one part and type; with no drawing panel and m_IsMaster
        /// false, Load disables every editing control.
        /// </summary>
        public frmSkinList(Escape.Esc esc, string part, string type)
        {
            this.InitializeComponent();

            m_Esc = esc;
            m_Part = part;
            m_Type = type;
            this.CreateSummaryTable();
        }

        private void frmSkinList_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Master mode edits a copy, so MtSkin stays unchanged until btnUpdate assigns the
                // copy back; the file menu and the import/export links do not apply to the master
                // and are hidden.
                if (m_IsMaster)
                {
                    this.Text = System.Windows.Forms.Application.ProductName + ":外皮ﾏｽﾀｰ";
                    m_Table = m_Esc.MtSkin.Copy();
                    this.mnu.Height = 0;
                    this.mnu.Visible = false;
                    this.lnkImport.Visible = false;
                    this.lnkExport.Visible = false;
                }
                else
                {
                    this.Text = System.Windows.Forms.Application.ProductName + ":外皮ﾘｽﾄ";
                    // DataTable.Clone copies only the schema, so the first time a job has no list
                    // it starts with the master's columns and no rows.
                    if (m_Esc.SkinList == null) m_Esc.SkinList = m_Esc.MtSkin.Clone();
                    // From here on the form edits SkinList itself, not a copy.
                    m_Table = m_Esc.SkinList;
                    // SaveData writes the table under this name and LoadData reads back the table
                    // called SkinList, so the two must match.
                    m_Table.TableName = "SkinList";
                    this.btnUpdate.Text = "OK";
                    this.lnkImport.Visible = true;
                    this.lnkExport.Visible = true;
                }
                this.AddSummaryRecord();
                this.ShowSummary();

                // Handlers are not attached yet, so setting SelectedIndex raises nothing here;
                // both change handlers are called by hand to fill lbx and then bind the grid for
                // the first part in the list.
                if (m_Part == string.Empty)
                {
                    this.cboPart.SelectedIndex = 0;
                    this.cboPart_SelectedIndexChanged(this, System.EventArgs.Empty);
                    this.lbx_SelectedIndexChanged(this, System.EventArgs.Empty);
                }
                else
                {
                    this.cboPart.Text = m_Part;
                    this.cboPart_SelectedIndexChanged(this, System.EventArgs.Empty);
                    // The type is selected only if the chosen part has it; otherwise the viewer
                    // opens on that part with the first type that cboPart_SelectedIndexChanged
                    // picked.
                    if (this.lbx.Items.Contains(m_Type))
                    {
                        this.lbx.Text = m_Type;
                        this.lbx_SelectedIndexChanged(this, System.EventArgs.Empty);
                    }

                    // Viewer mode: every control that could change the table is disabled, update
                    // is hidden, and cancel becomes a plain close button.
                    this.mnuFile.Enabled = false;
                    this.btnAdd.Enabled = false;
                    this.btnEdit.Enabled = false;
                    this.btnDelete.Enabled = false;
                    this.cboPart.Enabled = false;
                    this.lbx.Enabled = false;
                    this.lnkImport.Enabled = false;
                    this.lnkExport.Enabled = false;
                    this.txtInsulationRatio.Enabled = false;
                    this.txtHeatBridgeRatio.Enabled = false;
                    this.fg.Enabled = false;
                    this.fgSummary.Enabled = false;
                    this.btnUpdate.Visible = false;
                    this.btnCancel.Text = "閉じる";
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs in finally so the form stays interactive even if loading failed; it is the
                // only place the control events are wired.
                this.AddHandler();
            }
        }

        /// <summary>
        /// Shows a status-bar hint for the control under the pointer, chosen by the control's Name;
        /// the update hint differs between master and list mode.
        /// </summary>
        private void Control_MouseEnter(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Control ctl = (System.Windows.Forms.Control)sender;
            switch (ctl.Name)
            {
                case "cboPart":
                    {
                        this.sl.Text = "部位を選択します。";
                        break;
                    }
                case "btnAdd":
                    {
                        this.sl.Text = "外皮名を追加します。";
                        break;
                    }
                case "btnEdit":
                    {
                        this.sl.Text = "外皮名を変更します。";
                        break;
                    }
                case "btnDelete":
                    {
                        this.sl.Text = "外皮名を削除します。";
                        break;
                    }
                case "lbx":
                    {
                        this.sl.Text = "外皮を選択します。";
                        break;
                    }
                case "lnkImport":
                    {
                        this.sl.Text = "外皮ﾏｽﾀｰからﾃﾞｰﾀをｲﾝﾎﾟｰﾄします。";
                        break;
                    }
                case "lnkExport":
                    {
                        this.sl.Text = "外皮ﾏｽﾀｰにﾃﾞｰﾀをｴｸｽﾎﾟｰﾄします。";
                        break;
                    }
                case "txtInsulationRatio":
                    {
                        this.sl.Text = "断熱部の面積比を入力します。";
                        break;
                    }
                case "txtHeatBridgeRatio":
                    {
                        this.sl.Text = "熱橋部の面積比を入力します。";
                        break;
                    }
                case "btnUpdate":
                    {
                        if (m_IsMaster)
                            this.sl.Text = "外皮ﾏｽﾀｰを更新します。";
                        else
                            this.sl.Text = "外皮ﾘｽﾄを更新します。";
                        break;
                    }
                case "btnCancel":
                    {
                        this.sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";
                        break;
                    }
                default:
                    {
                        this.sl.Text = string.Empty;
                        break;
                    }
            }
        }

        private void Control_MouseLeave(object sender, System.EventArgs e)
        {
            this.sl.Text = string.Empty;
        }

        /// <summary>
        /// Lists the distinct types of the selected part in F_Order order, keeping the first time
        /// each type appears, and selects the first type so lbx_SelectedIndexChanged binds the
        /// grid; with no types the grid is cleared.
        /// </summary>
        private void cboPart_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.lbx.Items.Clear();
                // The part text is spliced into a DataTable filter expression; the same pattern
                // builds the part/type filters in the other handlers.
                string filter = "F_Part = '" + this.cboPart.Text + "'";
                string order = "F_Order";
                System.Data.DataRow[] rows = m_Table.Select(filter, order, System.Data.DataViewRowState.CurrentRows);
                for (int i = 0; i < rows.Length; i++)
                {
                    string type = rows[i]["F_Type"].ToString();
                    if (!this.lbx.Items.Contains(type)) this.lbx.Items.Add(type);
                }
                if (this.lbx.Items.Count > 0)
                    this.lbx.SelectedIndex = 0;
                else
                    this.fg.Clear();

                // A part with no rows gets default area ratios from GetAreaRatio, keyed by the
                // part and the Esc object's insulation setting for it (wall, roof, ceiling,
                // floor); the foundation wall uses an empty type. Element 0 is the heat-bridge
                // ratio and element 1 the insulation ratio.
                if (rows.Length == 0)
                {
                    string type = string.Empty;
                    if (this.cboPart.Text == "外壁")
                        type = m_Esc.WallInsulation;
                    else if (this.cboPart.Text == "屋根")
                        type = m_Esc.RoofInsulation;
                    else if (this.cboPart.Text == "天井")
                        type = m_Esc.CeilingInsulation;
                    else if (this.cboPart.Text == "床")
                        type = m_Esc.FloorInsulation;
                    else if (this.cboPart.Text == "基礎壁")
                        type = "";
                    float[] areaRatio = this.m_Esc.GetAreaRatio(this.cboPart.Text, type);
                    this.txtHeatBridgeRatio.Text = areaRatio[0].ToString();
                    this.txtInsulationRatio.Text = areaRatio[1].ToString();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Loads the area ratios of the chosen type from its first row (only when both are
        /// numeric), binds the grid to a live view of that type's rows, and recomputes the summary.
        /// All rows of one type carry the same ratios because AreaRatio_TextChanged writes them to
        /// every row.
        /// </summary>
        private void lbx_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                string filter = "F_Part = '" + this.cboPart.Text + "' AND F_Type = '" + this.lbx.Text + "'";
                string order = "F_Order";
                System.Data.DataView dv = new System.Data.DataView(m_Table, filter, order, System.Data.DataViewRowState.CurrentRows);
                if (dv.Count > 0)
                {
                    if (Microsoft.VisualBasic.Information.IsNumeric(dv[0]["F_InsulationRatio"]) && Microsoft.VisualBasic.Information.IsNumeric(dv[0]["F_HeatBridgeRatio"]))
                    {
                        float areaInsulation = System.Convert.ToSingle(dv[0]["F_InsulationRatio"]);
                        float areaHeatBridge = System.Convert.ToSingle(dv[0]["F_HeatBridgeRatio"]);
                        this.txtInsulationRatio.Text = areaInsulation.ToString();
                        this.txtHeatBridgeRatio.Text = areaHeatBridge.ToString();
                    }
                }

                this.ShowTable(dv);
                this.CalcSummary();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Keeps the two area ratios summing to 1: the edited value is clamped to 0..1 and the
        /// other box is set to 1 minus it. For example, typing 0.75 as the insulation ratio sets
        /// the heat-bridge box to 0.25, and typing 1.2 rewrites the box to 1 and sets the other to
        /// 0. Non-numeric text returns early and leaves the rows untouched. Afterwards both ratios
        /// are copied into every row of the current part and type.
        /// </summary>
        private void AreaRatio_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.TextBox txtRatio = (System.Windows.Forms.TextBox)sender;
                if (txtRatio == this.txtInsulationRatio)
                {
                    if (Microsoft.VisualBasic.Information.IsNumeric(this.txtInsulationRatio.Text))
                    {
                        float inp = System.Convert.ToSingle(this.txtInsulationRatio.Text);
                        if (inp < 0f)
                            inp = 0f;
                        else if (inp > 1f)
                            inp = 1f;
                        
                        float otherRatio = 1f - inp;
                        
                        // Writing a box whose value differs raises TextChanged again, so this
                        // handler re-enters for that box before the rows below are updated.
                        this.SetRatioText(this.txtInsulationRatio, inp);
                        this.SetRatioText(this.txtHeatBridgeRatio, otherRatio);
                    }
                    else
                        return;
                }
                else
                {
                    if (Microsoft.VisualBasic.Information.IsNumeric(this.txtHeatBridgeRatio.Text))
                    {
                        float inp = System.Convert.ToSingle(this.txtHeatBridgeRatio.Text);
                        if (inp < 0f)
                            inp = 0f;
                        else if (inp > 1f)
                            inp = 1f;
                        
                        float otherRatio = 1f - inp;
                        
                        this.SetRatioText(this.txtInsulationRatio, otherRatio);
                        this.SetRatioText(this.txtHeatBridgeRatio, inp);
                    }
                    else
                        return;
                }
                // Stores the box texts, not the clamped floats, so each row holds the same text
                // the user sees.
                string filter = "F_Part = '" + this.cboPart.Text + "' AND F_Type = '" + this.lbx.Text + "'";
                System.Data.DataRow[] rows = m_Table.Select(filter, string.Empty, System.Data.DataViewRowState.CurrentRows);
                for (int i = 0; i < rows.Length; i++)
                {
                    rows[i]["F_InsulationRatio"] = this.txtInsulationRatio.Text;
                    rows[i]["F_HeatBridgeRatio"] = this.txtHeatBridgeRatio.Text;
                }

                // The ratios weight the average transmittance, so the summary is recomputed after
                // every accepted change.
                this.CalcSummary();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sets the box only when its value differs, so text being typed is not rewritten.
        /// </summary>
        private void SetRatioText(System.Windows.Forms.TextBox txt, float value)
        {
            // Example: with "0.50" in the box and value 0.5 the numbers are equal and the text is
            // left as typed; empty or non-numeric text is always replaced.
            if (!Microsoft.VisualBasic.Information.IsNumeric(txt.Text) || System.Convert.ToSingle(txt.Text) != value)
                txt.Text = value.ToString();
        }

        /// <summary>
        /// Opens a *.skin.xml file into m_Table; the start folder is the current job folder, then
        /// the job folder, then the desktop.
        /// </summary>
        private void mnuOpen_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.ofd.FileName = string.Empty;
                this.ofd.Filter = "外皮ﾘｽﾄ (*.skin.xml)|*.skin.xml";
                if (m_Esc.CurrentJobFolder != string.Empty && System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(m_Esc.CurrentJobFolder)))
                    this.ofd.InitialDirectory = m_Esc.CurrentJobFolder;
                else
                {
                    if (System.IO.Directory.Exists(m_Esc.JobFolder))
                        this.ofd.InitialDirectory = m_Esc.JobFolder;
                    else
                        this.ofd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                }
                if (this.ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // LoadData swaps m_Table for a new table, so the part handler must run again
                    // to rebuild lbx and rebind the grid to a view of the new table.
                    this.LoadData(this.ofd.FileName);
                    this.cboPart_SelectedIndexChanged(this, System.EventArgs.Empty);
                    m_FileName = this.ofd.FileName;
                    m_Changed = false;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Saves m_Table to a file chosen by the user, suggesting the job title as the name, and
        /// remembers the path for later overwrites.
        /// </summary>
        private void mnuSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (System.IO.Directory.Exists(m_Esc.CurrentJobFolder))
                    this.sfd.InitialDirectory = m_Esc.CurrentJobFolder;
                else
                {
                    if (System.IO.Directory.Exists(m_Esc.JobFolder))
                        this.sfd.InitialDirectory = m_Esc.JobFolder;
                    else
                        this.sfd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                }
                this.sfd.Filter = "外皮ﾘｽﾄ (*.skin.xml)|*.skin.xml";
                if (m_Esc.JobTitle != string.Empty)
                    this.sfd.FileName = m_Esc.JobTitle;
                if (this.sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.SaveData(this.sfd.FileName);
                    m_FileName = this.sfd.FileName;
                    m_Changed = false;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Overwrites the remembered file after confirmation; when no remembered file exists on
        /// disk it behaves like Save As.
        /// </summary>
        private void mnuOverWrite_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (System.IO.File.Exists(m_FileName))
                {
                    System.Windows.Forms.DialogResult cd = System.Windows.Forms.MessageBox.Show(m_FileName + "\nに上書きします。よろしいですか？", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                    if (cd == System.Windows.Forms.DialogResult.OK)
                    {
                        this.SaveData(m_FileName);
                        m_Changed = false;
                    }
                }
                else
                    this.mnuSave_Click(this, System.EventArgs.Empty);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Copies skin types of the selected part from the master into this list. A type already in
        /// lbx is skipped entirely, so its local rows are neither duplicated nor replaced.
        /// ImportRow brings each master row over with its F_Order, keeping the master's layer
        /// order.
        /// </summary>
        private void lnkImport_Click(object sender, System.EventArgs e)
        {
            Escape.frmImportSkin frm = null;
            try
            {
                this.err.Clear();
                if (this.cboPart.SelectedIndex == -1)
                {
                    this.err.SetError(this.cboPart, "選択して下さい。");
                    return;
                }
                frm = new Escape.frmImportSkin();
                frm.SetItem(m_Esc.GetPartTypeList(this.cboPart.Text, true));
                // Places the picker just left of this form, aligned with its top edge.
                frm.Location = new System.Drawing.Point(this.Left - frm.Width, this.Top);                
                frm.ShowDialog();
                if (!frm.Cancel)
                {
                    System.Collections.Generic.List<string> selected = frm.Selected;
                    for (int i = 0; i < selected.Count; i++)
                    {
                        if (!this.lbx.Items.Contains(selected[i]))
                        {
                            this.lbx.Items.Add(selected[i]);
                            string filter = "F_Part = '" + this.cboPart.Text + "' AND F_Type = '" + selected[i] + "'";
                            string order = "F_Order";
                            System.Data.DataRow[] rows = m_Esc.MtSkin.Select(filter, order, System.Data.DataViewRowState.CurrentRows);
                            for (int j = 0; j < rows.Length; j++)
                            {
                                m_Table.ImportRow(rows[j]);
                            }
                        }
                    }
                    // Selecting the first item rebinds the grid; with handlers attached this runs
                    // lbx_SelectedIndexChanged.
                    if (this.lbx.Items.Count > 0)
                        this.lbx.SelectedIndex = 0;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null) frm.Dispose();
            }
        }

        /// <summary>
        /// Copies the selected type's rows from this list into MtSkin and writes the master file at
        /// once; a type name the master already has for this part is refused, so master entries are
        /// never merged or overwritten.
        /// </summary>
        private void lnkExport_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.cboPart.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("部位名を選択して下さい。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                if (this.lbx.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("ｴｸｽﾎﾟｰﾄする外皮を選択して下さい。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                
                System.Collections.Generic.List<string> types = m_Esc.GetPartTypeList(this.cboPart.Text, true);
                if (types.Contains(this.lbx.Text))
                {
                    System.Windows.Forms.MessageBox.Show("選択した外皮は既に登録されています。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                string filter = "F_Part = '" + this.cboPart.Text + "' AND F_Type = '" + this.lbx.Text + "'";
                string order = "F_Order";
                System.Data.DataRow[] rows = m_Table.Select(filter, order, System.Data.DataViewRowState.CurrentRows);
                for (int i = 0; i < rows.Length; i++)
                {
                    // Fills each master row column by column from the list row, F_Order included,
                    // so the layer order carries over.
                    System.Data.DataRow dr = m_Esc.MtSkin.NewRow();
                    dr["F_Part"] = rows[i]["F_Part"];
                    dr["F_Type"] = rows[i]["F_Type"];
                    dr["F_InsulationRatio"] = rows[i]["F_InsulationRatio"];
                    dr["F_HeatBridgeRatio"] = rows[i]["F_HeatBridgeRatio"];
                    dr["F_Item"] = rows[i]["F_Item"];
                    dr["F_Lambda"] = rows[i]["F_Lambda"];
                    dr["F_Depth"] = rows[i]["F_Depth"];
                    dr["F_Insulation"] = rows[i]["F_Insulation"];
                    dr["F_HeatBridge"] = rows[i]["F_HeatBridge"];
                    dr["F_Order"] = rows[i]["F_Order"];
                    m_Esc.MtSkin.Rows.Add(dr);
                }

                m_Esc.WriteSkinMaster();
                System.Windows.Forms.MessageBox.Show(this.lbx.Text + "を外皮ﾏｽﾀｰにｴｸｽﾎﾟｰﾄしました。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Creates a new type for the selected part with two fixed rows: the inside surface
        /// resistance (Rsi, F_Order "0000") and the outside one (Rse, F_Order "9999"). Both d/λ
        /// columns take the values from GetRs, element 0 for Rsi and element 1 for Rse. Layers
        /// added later get orders from GetOrder between these two, so sorting by F_Order keeps them
        /// sandwiched.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            Escape.frmItem frm = null;
            try
            {
                if (this.cboPart.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("部位名を選択して下さい。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                frm = new Escape.frmItem(this.lbx);
                frm.ShowDialog();
                if (!frm.Cancel)
                {
                    float[] Rs = m_Esc.GetRs(this.cboPart.Text);

                    System.Data.DataRow dr = m_Table.NewRow();
                    dr["F_Part"] = this.cboPart.Text;
                    dr["F_Type"] = frm.ItemName;
                    // The new rows inherit whatever ratios are currently in the boxes.
                    dr["F_InsulationRatio"] = this.txtInsulationRatio.Text;
                    dr["F_HeatBridgeRatio"] = this.txtHeatBridgeRatio.Text;
                    dr["F_Item"] = "熱伝導抵抗Rsi";
                    dr["F_Insulation"] = Rs[0];
                    dr["F_HeatBridge"] = Rs[0];
                    dr["F_Order"] = "0000";
                    m_Table.Rows.Add(dr);

                    dr = m_Table.NewRow();
                    dr["F_Part"] = this.cboPart.Text;
                    dr["F_Type"] = frm.ItemName;
                    dr["F_InsulationRatio"] = this.txtInsulationRatio.Text;
                    dr["F_HeatBridgeRatio"] = this.txtHeatBridgeRatio.Text;
                    dr["F_Item"] = "熱伝導抵抗Rse";
                    dr["F_Insulation"] = Rs[1];
                    dr["F_HeatBridge"] = Rs[1];
                    dr["F_Order"] = "9999";
                    m_Table.Rows.Add(dr);

                    // Assigning Text selects the new item, which runs lbx_SelectedIndexChanged and
                    // binds the grid to the new rows.
                    this.lbx.Items.Add(frm.ItemName);
                    this.lbx.Text = frm.ItemName;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null) frm.Dispose();
            }
        }

        /// <summary>
        /// Renames the selected type in lbx, in every table row of that part and type, and, in list
        /// mode, in the Info "Type" entry of each drawn line or polygon that uses it. In list mode
        /// the user is warned first when drawn objects use the type.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            Escape.frmItem frm = null;
            try
            {
                if (this.cboPart.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("部位名を選択して下さい。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                if (this.lbx.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("変更したい外皮名を選択して下さい。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // Collected before the dialog, while the rows and objects still carry the old
                // name.
                System.Collections.Generic.List<object> objs = m_Esc.GetPartObject(m_Dp, this.cboPart.Text, this.lbx.Text);
                if (!m_IsMaster && objs.Count > 0)
                {
                    System.Windows.Forms.DialogResult cd = System.Windows.Forms.MessageBox.Show("外皮名を変更すると割付済部材の外皮名も変更されます。よろしいですか？", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                    if (cd == System.Windows.Forms.DialogResult.Cancel) return;
                }
                
                // The old name is kept because lbx.Text changes once the list is rebuilt.
                string itemName = this.lbx.Text;
                frm = new Escape.frmItem(this.lbx);
                frm.ItemName = this.lbx.Text;
                frm.ShowDialog();
                if (!frm.Cancel)
                {
                    System.Collections.Generic.List<string> lst = new System.Collections.Generic.List<string>();
                    int index;
                    // Rebuilds the list with the renamed entry in its original position instead of
                    // appending it.
                    for (index = 0; index < this.lbx.Items.Count; index++)
                    {
                        string curr = this.lbx.Items[index].ToString();
                        if (curr == itemName)
                            lst.Add(frm.ItemName);
                        else
                            lst.Add(curr);
                    }
                    this.lbx.Items.Clear();
                    this.lbx.Items.AddRange(lst.ToArray());
                    // This selection binds a live view filtered on the new name; the rows renamed
                    // just below then join that view.
                    this.lbx.Text = frm.ItemName;

                    string filter = "F_Part = '" + this.cboPart.Text + "' AND F_Type = '" + itemName + "'";                    
                    System.Data.DataRow[] rows = m_Table.Select(filter, string.Empty, System.Data.DataViewRowState.CurrentRows);
                    for (int i = 0; i < rows.Length; i++)
                    {
                        rows[i]["F_Type"] = frm.ItemName;
                    }
                    if (!m_IsMaster)
                    {
                        for (index = 0; index < objs.Count; index++)
                        {
                            SYRALIO.LineObject lno = objs[index] as SYRALIO.LineObject;
                            SYRALIO.PolygonObject plo = objs[index] as SYRALIO.PolygonObject;
                            if (lno != null)
                            {
                                if (lno.Info.ContainsKey("Type"))
                                    lno.Info.Set("Type", frm.ItemName);
                            }
                            else if (plo != null)
                            {
                                if (plo.Info.ContainsKey("Type"))
                                    plo.Info.Set("Type", frm.ItemName);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null) frm.Dispose();
            }
        }

        /// <summary>
        /// Deletes the selected type and all its rows after confirmation; in list mode a type that
        /// drawn objects still use cannot be deleted.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.cboPart.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("部位名を選択して下さい。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                if (this.lbx.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("削除したい外皮名を選択して下さい。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                if (!m_IsMaster)
                {
                    System.Collections.Generic.List<object> objs = m_Esc.GetPartObject(m_Dp, this.cboPart.Text, this.lbx.Text);
                    if (objs.Count > 0)
                    {
                        System.Windows.Forms.MessageBox.Show("選択した外皮は使用されているため削除できません。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }
                }
                System.Windows.Forms.DialogResult cd = System.Windows.Forms.MessageBox.Show(this.lbx.Text + "を削除します。よろしいですか？", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (cd == System.Windows.Forms.DialogResult.OK)
                {
                    string filter = "F_Part = '" + this.cboPart.Text + "' AND F_Type = '" + this.lbx.Text + "'";
                    System.Data.DataRow[] rows = m_Table.Select(filter, string.Empty, System.Data.DataViewRowState.CurrentRows);
                    // rows is a snapshot array, so removing rows from the table does not shift it.
                    for (int i = rows.Length - 1; i >= 0; i--)
                    {
                        m_Table.Rows.Remove(rows[i]);
                    }
                    this.lbx.Items.RemoveAt(this.lbx.SelectedIndex);
                    // With other types left, the first is selected and rebound; with none, the
                    // grid keeps its now empty view.
                    if (this.lbx.Items.Count > 0)
                        this.lbx.SelectedIndex = 0;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }        

        /// <summary>
        /// Commits the edits and closes. AcceptChanges first turns pending additions, edits and
        /// deletions into plain rows, then rows with an empty F_Item are dropped; a DBNull F_Item
        /// also converts to an empty string. Master mode replaces MtSkin and writes the master
        /// file; list mode stores a copy as SkinList.
        /// </summary>
        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_Table.AcceptChanges();
                // Walks backwards so removing a row does not shift the rows still to be checked.
                for (int i = m_Table.Rows.Count - 1; i >= 0; i--)
                {
                    System.Data.DataRow row = m_Table.Rows[i];
                    if (row["F_Item"].ToString() == string.Empty)
                        m_Table.Rows.Remove(row);
                }
                if (m_IsMaster)
                {
                    m_Esc.MtSkin = m_Table;
                    m_Esc.WriteSkinMaster();
                }
                else
                {
                    m_Esc.SkinList = m_Table.Copy();
                }
                this.Close();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }        

        /// <summary>
        /// Closes without copying back. In list mode m_Table is SkinList itself, so edits already
        /// made there stay in it.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }        

        /// <summary>
        /// Adds a material layer chosen in the lambda dialog to the current part and type. F_Depth
        /// is left unset, so its d/λ columns stay blank until a depth is entered in the grid. The
        /// row matches the grid's view filter and so appears in the grid at once, sorted by its new
        /// F_Order.
        /// </summary>
        private void ctmAddItem_Click(object sender, System.EventArgs e)
        {
            frmLambda frm = null;
            try
            {
                frm = new Escape.frmLambda(m_Esc);
                // Opens the dialog just below this form.
                frm.Location = new System.Drawing.Point(this.Left, this.Bottom);                
                frm.ShowDialog();
                if (!frm.Cancel)
                {
                    System.Data.DataRow dr = m_Table.NewRow();
                    dr["F_Part"] = this.cboPart.Text;
                    dr["F_Type"] = this.lbx.Text;
                    dr["F_InsulationRatio"] = this.txtInsulationRatio.Text;
                    dr["F_HeatBridgeRatio"] = this.txtHeatBridgeRatio.Text;
                    dr["F_Item"] = frm.Material;
                    dr["F_Lambda"] = frm.Value;                    
                    dr["F_Order"] = this.GetOrder();
                    m_Table.Rows.Add(dr);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null) frm.Dispose();
            }
        }        

        /// <summary>
        /// Lets the user pick a different material for the current grid row; the Rsi and Rse rows
        /// are protected. Rows 0 and 1 are the fixed header rows set up in ShowTable.
        /// </summary>
        private void ctmEditItem_Click(object sender, System.EventArgs e)
        {
            frmLambda frm = null;
            try
            {
                if (this.fg.Row < 2) return;
                string item = this.fg[this.fg.Row, "F_Item"].ToString();
                if (item == "熱伝導抵抗Rsi" || item == "熱伝導抵抗Rse")
                {
                    System.Windows.Forms.MessageBox.Show("編集できません。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                frm = new Escape.frmLambda(m_Esc);
                frm.Material = item;
                frm.Location = new System.Drawing.Point(this.Left, this.Bottom);                
                frm.ShowDialog();
                if (!frm.Cancel)
                {
                    this.fg[this.fg.Row, "F_Item"] = frm.Material;
                    this.fg[this.fg.Row, "F_Lambda"] = frm.Value;
                    // Column 6 is λ, so this recomputes d/λ exactly as if λ had been typed into
                    // the grid.
                    this.fg_AfterEdit(this, new C1.Win.FlexGrid.RowColEventArgs(this.fg.Row, 6));
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null) frm.Dispose();
            }
        }

        /// <summary>
        /// Removes the current grid row after confirmation through the grid's RemoveItemEx; header
        /// rows and the Rsi/Rse rows are refused.
        /// </summary>
        private void ctmDeleteItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.fg.Row < 2) return;

                string item = this.fg[this.fg.Row, "F_Item"].ToString();
                if (item == "熱伝導抵抗Rsi" || item == "熱伝導抵抗Rse")
                {
                    System.Windows.Forms.MessageBox.Show("削除できません。", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                System.Windows.Forms.DialogResult cd = System.Windows.Forms.MessageBox.Show(item + "を削除します。よろしいですか？", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (cd == System.Windows.Forms.DialogResult.OK) fg.RemoveItemEx();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Status hints by grid column: 5 is the material, 6 is λ, 7 is the depth d, and 8 and 9
        /// are d/λ for the insulated and heat-bridge paths; these positions follow m_Table's column
        /// order after the grid's own column 0.
        /// </summary>
        private void fg_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int rw = this.fg.MouseRow;
            int cl = this.fg.MouseCol;
            if (rw > 0 && cl > 0)
            {
                switch (cl)
                {
                    case 5:
                        {
                            this.sl.Text = "建材を選択します。";
                            break;
                        }
                    case 6:
                        {
                            this.sl.Text = "熱伝導率(W/(m･K))を入力します。";
                            break;
                        }
                    case 7:
                        {
                            this.sl.Text = "建材厚(m)を入力します。";
                            break;
                        }
                    case 8:
                    case 9:
                        {
                            this.sl.Text = "d/λを入力します。";
                            break;
                        }
                    default:
                        {
                            this.sl.Text = string.Empty;
                            break;
                        }
                }
            }
        }

        private void fg_MouseLeave(object sender, System.EventArgs e)
        {
            this.sl.Text = string.Empty;
        }

        /// <summary>
        /// Locks material, λ and d on the Rsi and Rse rows, whose resistances come from GetRs.
        /// Columns 8 and 9 are not changed here, so the surface resistances can still be typed over
        /// directly. The Contains check skips the grid before any table is bound to it.
        /// </summary>
        private void fg_RowColChange(object sender, System.EventArgs e)
        {
            if (this.fg.Row < 2) return;

            if (!this.fg.Cols.Contains("F_Item")) return;

            string item = this.fg[this.fg.Row, "F_Item"].ToString();
            if (item == "熱伝導抵抗Rsi" || item == "熱伝導抵抗Rse")
            {
                this.fg.Cols[5].AllowEditing = false;
                this.fg.Cols[6].AllowEditing = false;
                this.fg.Cols[7].AllowEditing = false;
            }
            else
            {
                this.fg.Cols[5].AllowEditing = true;
                this.fg.Cols[6].AllowEditing = true;
                this.fg.Cols[7].AllowEditing = true;
            }
        }

        /// <summary>
        /// After λ (column 6) or d (column 7) changes, writes d/λ into both resistance columns. For
        /// example, d 0.1 with λ 0.038 gives 2.632. The summary is recomputed after an edit in any
        /// column, including direct edits of the d/λ columns.
        /// </summary>
        private void fg_AfterEdit(object sender, C1.Win.FlexGrid.RowColEventArgs e)
        {
            try
            {
                if (this.fg.Row < 2) return;
                if (e.Col == 6 || e.Col == 7)
                {
                    if (Microsoft.VisualBasic.Information.IsNumeric(this.fg[e.Row, "F_Lambda"]) &&
                        Microsoft.VisualBasic.Information.IsNumeric(this.fg[e.Row, "F_Depth"]))
                    {
                        float Lambda = System.Convert.ToSingle(this.fg[e.Row, "F_Lambda"]);
                        float dep = System.Convert.ToSingle(this.fg[e.Row, "F_Depth"]);
                        float val = dep / Lambda;
                        this.fg[e.Row, "F_Insulation"] = val;
                        this.fg[e.Row, "F_HeatBridge"] = val;
                    }
                }
                this.CalcSummary();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Wires every event the form handles. Called once from Load after initial population, so
        /// calling it again would attach each handler a second time.
        /// </summary>
        private void AddHandler()
        {
            this.cboPart.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.btnAdd.MouseEnter += new System.EventHandler(this.Control_MouseEnter);                
            this.btnEdit.MouseEnter += new System.EventHandler(this.Control_MouseEnter);                
            this.btnDelete.MouseEnter += new System.EventHandler(this.Control_MouseEnter);                
            this.lbx.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lnkImport.MouseEnter += new System.EventHandler(this.Control_MouseEnter);                
            this.lnkExport.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.txtInsulationRatio.MouseEnter += new System.EventHandler(this.Control_MouseEnter);                
            this.txtHeatBridgeRatio.MouseEnter += new System.EventHandler(this.Control_MouseEnter);                
            this.btnUpdate.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.btnCancel.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
                
            this.cboPart.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.btnAdd.MouseLeave += new System.EventHandler(this.Control_MouseLeave);                
            this.btnEdit.MouseLeave += new System.EventHandler(this.Control_MouseLeave);                
            this.btnDelete.MouseLeave += new System.EventHandler(this.Control_MouseLeave);                
            this.lbx.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lnkImport.MouseLeave += new System.EventHandler(this.Control_MouseLeave);                
            this.lnkExport.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.txtInsulationRatio.MouseLeave += new System.EventHandler(this.Control_MouseLeave);                
            this.txtHeatBridgeRatio.MouseLeave += new System.EventHandler(this.Control_MouseLeave);                
            this.btnUpdate.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.btnCancel.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
                
            this.cboPart.SelectedIndexChanged += new System.EventHandler(this.cboPart_SelectedIndexChanged);
            this.lbx.SelectedIndexChanged += new System.EventHandler(this.lbx_SelectedIndexChanged);
            this.txtInsulationRatio.TextChanged += new System.EventHandler(this.AreaRatio_TextChanged);
            this.txtHeatBridgeRatio.TextChanged += new System.EventHandler(this.AreaRatio_TextChanged);

            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            this.mnuOverWrite.Click += new System.EventHandler(this.mnuOverWrite_Click);

            this.lnkImport.Click += new System.EventHandler(this.lnkImport_Click);
            this.lnkExport.Click += new System.EventHandler(this.lnkExport_Click);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.ctmAddItem.Click += new System.EventHandler(this.ctmAddItem_Click);
            this.ctmEditItem.Click += new System.EventHandler(this.ctmEditItem_Click);
            this.ctmDeleteItem.Click += new System.EventHandler(this.ctmDeleteItem_Click);

            this.fg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fg_MouseMove);
            this.fg.MouseLeave += new System.EventHandler(this.fg_MouseLeave);
            this.fg.RowColChange += new System.EventHandler(this.fg_RowColChange);
            this.fg.AfterEdit += new C1.Win.FlexGrid.RowColEventHandler(this.fg_AfterEdit);
        }

        /// <summary>
        /// Builds the summary table: a text label column and float columns for the insulated and
        /// heat-bridge paths, matching fgSummary's visible columns 1 to 3.
        /// </summary>
        private void CreateSummaryTable()
        {
            System.Data.DataColumn dc = null;
            try
            {
                m_SummaryTable = new System.Data.DataTable();

                dc = new System.Data.DataColumn("F_Item", typeof(string));
                m_SummaryTable.Columns.Add(dc);

                dc = new System.Data.DataColumn("F_Insulation", typeof(float));
                m_SummaryTable.Columns.Add(dc);

                dc = new System.Data.DataColumn("F_HeatBridge", typeof(float));
                m_SummaryTable.Columns.Add(dc);

            }
            catch (System.Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }

        /// <summary>
        /// Creates the three summary rows in a fixed order; CalcSummary finds the first two by
        /// exact label text, so the labels here and there must stay identical, and any other row
        /// receives the average.
        /// </summary>
        private void AddSummaryRecord()
        {
            try
            {
                m_SummaryTable.Clear();

                System.Data.DataRow dr = m_SummaryTable.NewRow();
                dr["F_Item"] = "熱還流抵抗 ΣR=Σ(di/λi)";
                m_SummaryTable.Rows.Add(dr);

                dr = m_SummaryTable.NewRow();
                dr["F_Item"] = "熱還流率 Un=1/ΣR";
                m_SummaryTable.Rows.Add(dr);

                dr = m_SummaryTable.NewRow();
                dr["F_Item"] = "平均熱還流率 Ui=Σ(ain･Un)";
                m_SummaryTable.Rows.Add(dr);
            }
            catch (System.Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Recomputes the summary for the current part and type. The area ratios come from the
        /// boxes, or from the type's first row when either box is not numeric. ΣR is the sum of
        /// each d/λ column over rows where both are numeric, U is 1/ΣR, with 0 kept when ΣR is 0,
        /// and the average is ai·Ui + ah·Uh. Example: sums 2.5 and 0.5 with ratios 0.8 and 0.2 give
        /// U 0.4 and 2.0, and an average of 0.32 + 0.4 = 0.72.
        /// </summary>
        private void CalcSummary()
        {
            try
            {
                string filter = "F_Part = '" + this.cboPart.Text + "' AND F_Type = '" + this.lbx.Text + "'";
                string order = "F_Order";
                System.Data.DataView dv = new System.Data.DataView(m_Table, filter, order, System.Data.DataViewRowState.CurrentRows);
                float areaInsulation = 0f;
                float areaHeatBridge = 0f;
                if (Microsoft.VisualBasic.Information.IsNumeric(this.txtInsulationRatio.Text) &&
                    Microsoft.VisualBasic.Information.IsNumeric(this.txtHeatBridgeRatio.Text))
                {
                    areaInsulation = System.Convert.ToSingle(this.txtInsulationRatio.Text);
                    areaHeatBridge = System.Convert.ToSingle(this.txtHeatBridgeRatio.Text);
                }
                else
                {
                    if (dv.Count > 0)
                    {
                        System.Data.DataRow dr = dv[0].Row;
                        if (Microsoft.VisualBasic.Information.IsNumeric(dr["F_InsulationRatio"]) &&
                            Microsoft.VisualBasic.Information.IsNumeric(dr["F_HeatBridgeRatio"]))
                        {
                            areaInsulation = System.Convert.ToSingle(dr["F_InsulationRatio"]);
                            areaHeatBridge = System.Convert.ToSingle(dr["F_HeatBridgeRatio"]);
                        }
                    }
                }

                // Only empty boxes are filled, so a value the user is typing is not overwritten;
                // filling them triggers AreaRatio_TextChanged once handlers are attached.
                if (this.txtInsulationRatio.Text == string.Empty) this.txtInsulationRatio.Text = areaInsulation.ToString();
                if (this.txtHeatBridgeRatio.Text == string.Empty) this.txtHeatBridgeRatio.Text = areaHeatBridge.ToString();

                float sumInsulation = 0f;
                float sumHeatBridge = 0f;
                for (int i = 0; i < dv.Count; i++)
                {
                    System.Data.DataRow dr = dv[i].Row;
                    if (Microsoft.VisualBasic.Information.IsNumeric(dr["F_Insulation"]) &&
                        Microsoft.VisualBasic.Information.IsNumeric(dr["F_HeatBridge"]))
                    {
                        sumInsulation += System.Convert.ToSingle(dr["F_Insulation"]);
                        sumHeatBridge += System.Convert.ToSingle(dr["F_HeatBridge"]);
                    }
                }
                float flowInsulation = 0f;
                float flowHeatBridge = 0f;
                if (sumInsulation != 0f) flowInsulation = 1 / sumInsulation;
                if (sumHeatBridge != 0f) flowHeatBridge = 1 / sumHeatBridge;

                // Both columns of the third row get the same weighted value; a path with ΣR of 0
                // contributes 0.
                float avgFlow = areaInsulation * flowInsulation + areaHeatBridge * flowHeatBridge;

                for (int i = 0; i < m_SummaryTable.Rows.Count; i++)
                {
                    System.Data.DataRow dr = m_SummaryTable.Rows[i];
                    string item = dr["F_Item"].ToString(); ;
                    if (item == "熱還流抵抗 ΣR=Σ(di/λi)")
                    {
                        dr["F_Insulation"] = sumInsulation;
                        dr["F_HeatBridge"] = sumHeatBridge;
                    }
                    else if (item == "熱還流率 Un=1/ΣR")
                    {
                        dr["F_Insulation"] = flowInsulation;
                        dr["F_HeatBridge"] = flowHeatBridge;
                    }
                    else
                    {
                        dr["F_Insulation"] = avgFlow;
                        dr["F_HeatBridge"] = avgFlow;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the next layer order as four digits: one more than the highest F_Order other
        /// than "9999" across the whole table, not only the current part and type. Example: a
        /// highest order of "0003" gives "0004"; a table holding only "0000" and "9999" gives
        /// "0001". Zero padding keeps text ordering equal to numeric ordering.
        /// </summary>
        private string GetOrder()
        {
            string filter = @"F_Order <> '9999'";
            string order = @"F_Order";
            System.Data.DataRow[] rows = m_Table.Select(filter, order, System.Data.DataViewRowState.CurrentRows);
            if (rows.Length > 0)
            {
                if (Microsoft.VisualBasic.Information.IsNumeric(rows[rows.Length - 1]["F_Order"]))
                {
                    int idx = System.Convert.ToInt32(rows[rows.Length - 1]["F_Order"]);
                    return (idx + 1).ToString("0000");
                }
            }
            // Also used when the highest order is not numeric.
            return "0001";
        }

        /// <summary>
        /// Reads a *.skin.xml file and replaces m_Table with its SkinList table. The schema file
        /// SkinMaster.xsd in the start-up folder is applied first when present, so the columns get
        /// its types. DTD processing is prohibited on the reader. A file without a SkinList table
        /// ends in an exception, rethrown as ApplicationException.
        /// </summary>
        private void LoadData(string fileName)
        {
            System.Data.DataSet ds = null;
            System.Data.DataTable dt = null;
            System.IO.FileStream fs = null;
            System.Xml.XmlTextReader xtr = null;

            try
            {
                ds = new System.Data.DataSet("Esc");
                fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open);
                xtr = new System.Xml.XmlTextReader(fs);
                xtr.DtdProcessing = System.Xml.DtdProcessing.Prohibit;

                string xsdFile = System.Windows.Forms.Application.StartupPath + "\\SkinMaster.xsd";
                if (System.IO.File.Exists(xsdFile)) ds.ReadXmlSchema(xsdFile);

                ds.ReadXml(xtr);

                xtr.Close();
                fs.Close();

                // The table is copied out because the DataSet is disposed in finally.
                System.Data.DataTable loaded = ds.Tables["SkinList"].Copy();
                // Clear empties the table being replaced, which in list mode is the current
                // SkinList, before the reference moves to the loaded table.
                m_Table.Clear();
                m_Table = loaded;
                // In list mode the job's SkinList follows the new table, so later edits still go
                // straight into it.
                if (!m_IsMaster) m_Esc.SkinList = m_Table;
            }
            catch (System.Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dt != null) dt.Dispose();
                if (xtr != null && xtr.ReadState != System.Xml.ReadState.Closed) xtr.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Writes m_Table to an XML file: rows with an empty F_Item are dropped, the rest are
        /// sorted by F_Order and copied into a schema clone inside a DataSet named Esc, and the
        /// result is written as indented Shift-JIS XML with a declaration. FileMode.Create replaces
        /// any existing file. The table keeps m_Table's name, which LoadData expects to be
        /// SkinList.
        /// </summary>
        private void SaveData(string fileName)
        {
            System.Data.DataSet ds = null;
            System.Data.DataTable dt = null;
            System.Data.DataColumn dc = null;
            System.IO.FileStream fs = null;
            System.Xml.XmlTextWriter xtw = null;
            try
            {
                ds = new System.Data.DataSet("Esc");
                string filter = @"F_Item <> ''";
                string order = @"F_Order";
                dt = m_Table.Clone();
                System.Data.DataRow[] rows = m_Table.Select(filter, order, System.Data.DataViewRowState.CurrentRows);
                for (int i = 0; i < rows.Length; i++)
                    dt.ImportRow(rows[i]);
                ds.Tables.Add(dt);
                fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                xtw = new System.Xml.XmlTextWriter(fs, System.Text.Encoding.GetEncoding("Shift-JIS"));

                xtw.Formatting = System.Xml.Formatting.Indented;
                xtw.WriteStartDocument();

                ds.WriteXml(xtw);

                xtw.Close();
                fs.Close();
            }
            catch (System.Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dt != null) dt.Dispose();
                if (dc != null) dc.Dispose();
                if (xtw != null && xtw.WriteState != System.Xml.WriteState.Closed) xtw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Binds the grid to the given view and lays it out. Redraw stays off during setup and is
        /// always restored in finally. Row 0 holds the captions and row 1 the units or path, and
        /// fixed-cell merging joins equal neighbouring captions, such as the two d/λ headings.
        /// Columns 0 to 4 and 10 (part, type, ratios, order) are hidden, and λ, d and both d/λ
        /// columns show three decimals.
        /// </summary>
        private void ShowTable(System.Data.DataView dv)
        {
            try
            {
                this.fg.Redraw = false;

                this.fg.DataSource = dv;

                this.fg.ShowCursor = true;
                this.fg.ShowErrors = true;
                this.fg.HighLight = C1.Win.FlexGrid.HighLightEnum.WithFocus;
                this.fg.AllowAddNew = false;
                this.fg.AllowEditing = true;
                this.fg.AllowDelete = false;;
                this.fg.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;
                this.fg.AllowMerging = C1.Win.FlexGrid.AllowMergingEnum.FixedOnly;
                
                this.fg.Rows[0].AllowMerging = true;
                // Makes the second row fixed so the unit row is not edited as data; handlers skip
                // rows below 2 for the same reason.
                this.fg.Rows.Fixed = 2;
                for (int i = 1; i < this.fg.Cols.Count; i++)
                {
                    this.fg.Cols[i].AllowMerging = true;
                }

                this.fg[0, 1] = "部位"; this.fg[0, 2] = "種別"; this.fg[0, 3] = "断熱部面積比"; this.fg[0, 4] = "熱橋部面積比"; 
                this.fg[0, 5] = "項目"; this.fg[0, 6] = "λ"; this.fg[0, 7] = "d"; this.fg[0, 8] = "d/λ"; this.fg[0, 9] = "d/λ"; this.fg[0, 10] = "表示順";
                this.fg[1, 1] = "部位"; this.fg[1, 2] = "種別"; this.fg[1, 3] = "断熱部面積比"; this.fg[1, 4] = "熱橋部面積比"; 
                this.fg[1, 5] = "項目"; this.fg[1, 6] = "W/(m･K)"; this.fg[1, 7] = "m"; this.fg[1, 8] = "断熱部"; this.fg[1, 9] = "熱橋部"; this.fg[1, 10] = "表示順";
                for (int i = 1; i < this.fg.Cols.Count; i++)
                {
                    this.fg.Cols[i].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
                    this.fg.Cols[i].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
                }

                this.fg.Cols[5].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;

                this.fg.Cols[0].Visible = false;
                this.fg.Cols[1].Visible = false;
                this.fg.Cols[2].Visible = false;
                this.fg.Cols[3].Visible = false;
                this.fg.Cols[4].Visible = false;
                this.fg.Cols[6].Format = "0.000";
                this.fg.Cols[7].Format = "0.000";
                this.fg.Cols[8].Format = "0.000";
                this.fg.Cols[9].Format = "0.000";
                this.fg.Cols[5].Width = 195;
                this.fg.Cols[6].Width = 60;
                this.fg.Cols[7].Width = 60;
                this.fg.Cols[8].Width = 60;
                this.fg.Cols[9].Width = 60;
                this.fg.Cols[10].Visible = false;
                this.fg.Rows.DefaultSize = 20;
            }
            catch (System.Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                this.fg.Redraw = true;
            }
        }

        /// <summary>
        /// Binds fgSummary to a view of the summary table with editing off, hides the header row
        /// and the fixed column, and formats both value columns to three decimals. Called once in
        /// Load; CalcSummary later changes only the table.
        /// </summary>
        private void ShowSummary()
        {
            try
            {
                this.fgSummary.Redraw = false;

                string filter = string.Empty;
                string sort = string.Empty;
                System.Data.DataView dv = new System.Data.DataView(m_SummaryTable, filter, sort, System.Data.DataViewRowState.CurrentRows);
                this.fgSummary.DataSource = dv;

                this.fgSummary.ShowCursor = true;
                this.fgSummary.ShowErrors = true;
                this.fgSummary.HighLight = C1.Win.FlexGrid.HighLightEnum.WithFocus;
                this.fgSummary.AllowAddNew = false;
                this.fgSummary.AllowEditing = false;
                this.fgSummary.AllowDelete = false; ;
                this.fgSummary.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;
                
                this.fgSummary.Rows[0].Visible = false;
                this.fgSummary.Cols[0].Visible = false;
                this.fgSummary.Cols[1].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
                this.fgSummary.Cols[2].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
                this.fgSummary.Cols[3].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
                this.fgSummary.Cols[2].Format = "0.000";
                this.fgSummary.Cols[3].Format = "0.000";
                this.fgSummary.Cols[1].Width = 205;
                this.fgSummary.Cols[2].Width = 60;
                this.fgSummary.Cols[3].Width = 60;
                this.fgSummary.Rows.DefaultSize = 20;
            }
            catch (System.Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                this.fgSummary.Redraw = true;
            }
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
         /// 使用中のリソースをすべてクリーンアップします。
         /// </summary>
         /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container's components, such as the error provider and context
            // menu, only when called from Dispose rather than from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSkinList));
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.mnu = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOverWrite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.lnkImport = new System.Windows.Forms.LinkLabel();
            this.lblRatio = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.txtHeatBridgeRatio = new System.Windows.Forms.TextBox();
            this.lblHeatBridge = new System.Windows.Forms.Label();
            this.txtInsulationRatio = new System.Windows.Forms.TextBox();
            this.lblInsulation = new System.Windows.Forms.Label();
            this.lblPart = new System.Windows.Forms.Label();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.cboPart = new System.Windows.Forms.ComboBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lbx = new System.Windows.Forms.ListBox();
            this.fg = new SYRALIO.FlexGridEx();
            this.ctm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmAddItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmEditItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fgSummary = new SYRALIO.FlexGridEx();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.lnkExport = new System.Windows.Forms.LinkLabel();
            this.sts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.mnu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.ctm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 439);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(614, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 147;
            // 
            // sl
            // 
            this.sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            this.sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // mnu
            // 
            this.mnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuHelp});
            this.mnu.Location = new System.Drawing.Point(0, 0);
            this.mnu.Name = "mnu";
            this.mnu.Size = new System.Drawing.Size(614, 24);
            this.mnu.TabIndex = 148;
            this.mnu.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpen,
            this.mnuSave,
            this.mnuOverWrite});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(57, 20);
            this.mnuFile.Text = "ﾌｧｲﾙ(&F)";
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Size = new System.Drawing.Size(161, 22);
            this.mnuOpen.Text = "開く";
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Size = new System.Drawing.Size(161, 22);
            this.mnuSave.Text = "名前を付けて保存";
            // 
            // mnuOverWrite
            // 
            this.mnuOverWrite.Name = "mnuOverWrite";
            this.mnuOverWrite.Size = new System.Drawing.Size(161, 22);
            this.mnuOverWrite.Text = "上書き";
            // 
            // mnuHelp
            // 
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(60, 20);
            this.mnuHelp.Text = "ﾍﾙﾌﾟ(&H)";
            // 
            // lnkImport
            // 
            this.lnkImport.AutoSize = true;
            this.lnkImport.Location = new System.Drawing.Point(155, 65);
            this.lnkImport.Name = "lnkImport";
            this.lnkImport.Size = new System.Drawing.Size(113, 12);
            this.lnkImport.TabIndex = 160;
            this.lnkImport.TabStop = true;
            this.lnkImport.Text = "外皮ﾏｽﾀｰからｲﾝﾎﾟｰﾄ";
            // 
            // lblRatio
            // 
            this.lblRatio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRatio.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.lblRatio.Location = new System.Drawing.Point(390, 90);
            this.lblRatio.Name = "lblRatio";
            this.lblRatio.Size = new System.Drawing.Size(75, 20);
            this.lblRatio.TabIndex = 159;
            this.lblRatio.Text = "面積比:";
            this.lblRatio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEdit
            // 
            this.btnEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEdit.Location = new System.Drawing.Point(50, 85);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnEdit.Size = new System.Drawing.Size(45, 25);
            this.btnEdit.TabIndex = 158;
            this.btnEdit.Text = "編集";
            // 
            // txtHeatBridgeRatio
            // 
            this.txtHeatBridgeRatio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHeatBridgeRatio.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtHeatBridgeRatio.Location = new System.Drawing.Point(525, 90);
            this.txtHeatBridgeRatio.Name = "txtHeatBridgeRatio";
            this.txtHeatBridgeRatio.Size = new System.Drawing.Size(59, 19);
            this.txtHeatBridgeRatio.TabIndex = 157;
            this.txtHeatBridgeRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblHeatBridge
            // 
            this.lblHeatBridge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeatBridge.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.lblHeatBridge.Location = new System.Drawing.Point(525, 70);
            this.lblHeatBridge.Name = "lblHeatBridge";
            this.lblHeatBridge.Size = new System.Drawing.Size(60, 20);
            this.lblHeatBridge.TabIndex = 156;
            this.lblHeatBridge.Text = "熱橋部";
            this.lblHeatBridge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtInsulationRatio
            // 
            this.txtInsulationRatio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInsulationRatio.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtInsulationRatio.Location = new System.Drawing.Point(465, 90);
            this.txtInsulationRatio.Name = "txtInsulationRatio";
            this.txtInsulationRatio.Size = new System.Drawing.Size(59, 19);
            this.txtInsulationRatio.TabIndex = 155;
            this.txtInsulationRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblInsulation
            // 
            this.lblInsulation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInsulation.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.lblInsulation.Location = new System.Drawing.Point(465, 70);
            this.lblInsulation.Name = "lblInsulation";
            this.lblInsulation.Size = new System.Drawing.Size(60, 20);
            this.lblInsulation.TabIndex = 154;
            this.lblInsulation.Text = "断熱部";
            this.lblInsulation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPart
            // 
            this.lblPart.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.lblPart.Location = new System.Drawing.Point(10, 60);
            this.lblPart.Name = "lblPart";
            this.lblPart.Size = new System.Drawing.Size(40, 20);
            this.lblPart.TabIndex = 153;
            this.lblPart.Text = "部位:";
            this.lblPart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(10, 35);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(281, 12);
            this.lblPrompt.TabIndex = 152;
            this.lblPrompt.Text = "外皮構成材料の熱伝導率，厚さを入力して下さい。";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboPart
            // 
            this.cboPart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPart.FormattingEnabled = true;
            this.cboPart.Items.AddRange(new object[] {
            "屋根",
            "天井",
            "床",
            "外壁",
            "基礎壁"});
            this.cboPart.Location = new System.Drawing.Point(50, 60);
            this.cboPart.Name = "cboPart";
            this.cboPart.Size = new System.Drawing.Size(90, 20);
            this.cboPart.TabIndex = 151;
            // 
            // btnDelete
            // 
            this.btnDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelete.Location = new System.Drawing.Point(95, 85);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnDelete.Size = new System.Drawing.Size(45, 25);
            this.btnDelete.TabIndex = 150;
            this.btnDelete.Text = "削除";
            // 
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdd.Location = new System.Drawing.Point(5, 85);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(45, 25);
            this.btnAdd.TabIndex = 149;
            this.btnAdd.Text = "追加";
            // 
            // lbx
            // 
            this.lbx.FormattingEnabled = true;
            this.lbx.ItemHeight = 12;
            this.lbx.Location = new System.Drawing.Point(5, 115);
            this.lbx.Name = "lbx";
            this.lbx.Size = new System.Drawing.Size(135, 220);
            this.lbx.TabIndex = 161;
            // 
            // fg
            // 
            this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fg.ContextMenuStrip = this.ctm;
            this.fg.Location = new System.Drawing.Point(145, 115);
            this.fg.Name = "fg";
            this.fg.Size = new System.Drawing.Size(460, 220);
            this.fg.StyleInfo = resources.GetString("fg.StyleInfo");
            this.fg.TabIndex = 162;
            // 
            // ctm
            // 
            this.ctm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmAddItem,
            this.ctmEditItem,
            this.ctmDeleteItem});
            this.ctm.Name = "ctm";
            this.ctm.Size = new System.Drawing.Size(123, 70);
            // 
            // ctmAddItem
            // 
            this.ctmAddItem.Name = "ctmAddItem";
            this.ctmAddItem.Size = new System.Drawing.Size(122, 22);
            this.ctmAddItem.Text = "項目追加";
            // 
            // ctmEditItem
            // 
            this.ctmEditItem.Name = "ctmEditItem";
            this.ctmEditItem.Size = new System.Drawing.Size(122, 22);
            this.ctmEditItem.Text = "項目編集";
            // 
            // ctmDeleteItem
            // 
            this.ctmDeleteItem.Name = "ctmDeleteItem";
            this.ctmDeleteItem.Size = new System.Drawing.Size(122, 22);
            this.ctmDeleteItem.Text = "項目削除";
            // 
            // fgSummary
            // 
            this.fgSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fgSummary.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fgSummary.Location = new System.Drawing.Point(255, 335);
            this.fgSummary.Name = "fgSummary";
            this.fgSummary.Size = new System.Drawing.Size(330, 66);
            this.fgSummary.StyleInfo = resources.GetString("fgSummary.StyleInfo");
            this.fgSummary.TabIndex = 163;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(545, 410);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 25);
            this.btnCancel.TabIndex = 165;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.Location = new System.Drawing.Point(480, 410);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(2);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 25);
            this.btnUpdate.TabIndex = 164;
            this.btnUpdate.Text = "更新";
            // 
            // lnkExport
            // 
            this.lnkExport.AutoSize = true;
            this.lnkExport.Location = new System.Drawing.Point(155, 90);
            this.lnkExport.Name = "lnkExport";
            this.lnkExport.Size = new System.Drawing.Size(107, 12);
            this.lnkExport.TabIndex = 166;
            this.lnkExport.TabStop = true;
            this.lnkExport.Text = "外皮ﾏｽﾀｰにｴｸｽﾎﾟｰﾄ";
            // 
            // frmSkinList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(614, 461);
            this.Controls.Add(this.lnkExport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.fgSummary);
            this.Controls.Add(this.fg);
            this.Controls.Add(this.lbx);
            this.Controls.Add(this.lnkImport);
            this.Controls.Add(this.lblRatio);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.txtHeatBridgeRatio);
            this.Controls.Add(this.lblHeatBridge);
            this.Controls.Add(this.txtInsulationRatio);
            this.Controls.Add(this.lblInsulation);
            this.Controls.Add(this.lblPart);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.cboPart);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.sts);
            this.Controls.Add(this.mnu);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSkinList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmSkinList_Load);
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.mnu.ResumeLayout(false);
            this.mnu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.ctm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fgSummary)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion


    }
}
