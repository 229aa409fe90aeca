/*
 * Provides a dialog that edits the attributes of one line object from the drawing, kept as Type,
 * Direction, Height, TotalArea, Ui and IsShade entries in its Info dictionary. The Object setter
 * clones the given line, fills the controls from the clone's Info, and fills any missing values
 * from the outline, the shared FootingHeight or the line's length. CalcFootingEta derives the
 * read-only cooling and heating gain boxes from area, Ui and the direction coefficients.
 * btnUpdate_Click runs Check, pushes an undo snapshot, writes the controls back through the Object
 * getter and copies the clone into the source line. Call order matters: construct, set Index, set
 * Object, then show the form; Load attaches the event handlers only at its end.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace Escape
{
    /// <summary>
    /// Edits a copy of the line and writes back only on a successful update, so closing without
    /// updating leaves the drawn line unchanged.
    /// </summary>
    public class frmFootingWall : Form
    {
        #region フィールド

        /// <summary>
        /// Marks invalid inputs found by Check; the icons are cleared at the start of each Check.
        /// </summary>
        private ErrorProvider err;
        private StatusStrip sts;
        /// <summary>
        /// Status text shown while the mouse is over a control, set by Control_MouseEnter and
        /// emptied by Control_MouseLeave.
        /// </summary>
        private ToolStripStatusLabel sl;
        private Button btnCancel;
        private Button btnUpdate;
        private Label lblHeight;
        private TextBox txtHeight;
        private Label lblTotalArea;
        private TextBox txtTotalArea;
        private Label lblUi;
        private TextBox txtUi;
        private Label lblPrompt;
        private Label lblDirection;
        private CheckBox chkIsShade;
        private ComboBox cboDirection;
        private Label lblFootingEtaH;
        private TextBox txtFootingEtaH;
        private Label lblFootingEtaC;
        private TextBox txtFootingEtaC;
        private Button btnType;
        private ComboBox cboType;
        private Label lblType;
        /// <summary>
        /// Escオブジェクト
        /// </summary>
        private Esc m_Esc = null;
        /// <summary>
        /// DrawingPanelオブジェクト
        /// </summary>
        private DrawingPanel m_Dp = null;
        /// <summary>
        /// 親フォーム（Designer）
        /// </summary>
        private frmDesigner m_FormDesigner = null;
        /// <summary>
        /// 元のLineオブジェクト
        /// </summary>
        private LineObject m_Source = null;
        /// <summary>
        /// 基礎壁のLineオブジェクト
        /// </summary>
        private LineObject m_Object = null;
        /// <summary>
        /// 基礎壁のLineオブジェクトのIndex
        /// </summary>
        private int m_Index = -1;
        /// <summary>
        /// Outline
        /// </summary>
        private PolygonObject m_Outline = null;
        /// <summary>
        /// 基礎壁の位置
        /// </summary>
        private PolygonLocationEnum m_Location = PolygonLocationEnum.Undefined;
        /// <summary>
        /// Cancelフラグ
        /// </summary>
        private bool m_Cancel = true;
        /// <summary>
        /// The two coefficient boxes are read-only and filled from GetDirectionCoef only when the
        /// direction is a listed item; CalcFootingEta reads them back as numbers.
        /// </summary>
        private Label lblDirectionCoefH;
        private TextBox txtDirectionCoefH;
        private Label lblDirectionCoefC;
        private TextBox txtDirectionCoefC;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// SetComboList needs m_Esc, so the fields are assigned first; an exception in it reaches
        /// the caller as an ApplicationException and the form is not built.
        /// </summary>
        public frmFootingWall(Esc esc, DrawingPanel dp, frmDesigner frm)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            m_Esc = esc;
            m_Dp = dp;
            m_FormDesigner = frm;
            SetComboList();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Used only in the title written by the Object setter, so it must be set before Object to
        /// appear there.
        /// </summary>
        public int Index
        {
            set
            {
                m_Index = value;
            }
        }
        /// <summary>
        /// ｷｬﾝｾﾙﾎﾞﾀﾝを表示/非表示にする
        /// </summary>
        public bool ShowCancelButton
        {
            // Button positions are measured from the form's current size: with Cancel shown,
            // Update sits 150 px from the right edge and reads OK; otherwise it sits 85 px in and
            // reads 更新. Cancel's visibility also decides whether btnUpdate_Click closes the form.
            set
            {
                btnCancel.Visible = value;
                if (value == true)
                {
                    // ｷｬﾝｾﾙボタンが見えている（フォームがモードレスダイアログ）
                    btnUpdate.Location = new System.Drawing.Point(this.Width - 150, this.Height - 90);
                    btnUpdate.Text = "OK";
                }
                else
                {
                    // ｷｬﾝｾﾙボタンが見えていない
                    btnUpdate.Location = new System.Drawing.Point(this.Width - 85, this.Height - 90);
                    btnUpdate.Text = "更新";
                }
            }
        }
        /// <summary>
        /// 基礎壁の取得
        /// </summary>
        public LineObject Object
        {
            // Writes the controls into the clone's Info each time it is read, so reading it has
            // side effects. Convert.ToSingle throws on non-numeric height, which is why
            // btnUpdate_Click runs Check first.
            get
            {
                m_Object.Info.Set("Type", this.cboType.Text);
                m_Object.Info.Set("Direction", this.cboDirection.Text);
                m_Object.Info.Set("Height", this.txtHeight.Text);
                m_Object.Info.Set("TotalArea", this.txtTotalArea.Text);
                m_Object.Info.Set("Ui", this.txtUi.Text);
                if (this.chkIsShade.Checked == true)
                {
                    // Shading is stored as a boolean entry that exists only when checked; its
                    // absence means not shaded.
                    m_Object.Info.Set("IsShade", true);
                }
                else
                {
                    m_Object.Info.Remove("IsShade");
                }
                // The height entered here becomes the default height for the next line opened
                // without a Height entry.
                m_Esc.FootingHeight = Convert.ToSingle(this.txtHeight.Text);
                return m_Object;
            }
            set
            {
                // The source is kept only as the target of CopyData on update; all edits go to the
                // clone.
                m_Source = value;
                m_Object = value.Clone();
                // Designerに表示されている基礎壁のLineオブジェクトを元に基礎壁データを表示する
                this.cboType.SelectedIndex = -1;
                this.cboDirection.SelectedIndex = -1;
                this.txtHeight.Text = string.Empty;
                this.txtTotalArea.Text = string.Empty;
                this.txtUi.Text = string.Empty;
                this.chkIsShade.Checked = false;
                this.txtDirectionCoefC.Text = string.Empty;
                this.txtDirectionCoefH.Text = string.Empty;
                this.txtFootingEtaC.Text = string.Empty;
                this.txtFootingEtaH.Text = string.Empty;
                m_Outline = m_Esc.GetOutline(m_Dp, 1);
                m_Location = m_Outline.GetDuplicatedLocation(m_Object);
                // If Type is absent or not a listed item, cboType stays unselected and Load later
                // picks the first item.
                if (m_Object.Info.ContainsKey("Type") == true)
                {
                    //種類
                    this.cboType.Text = m_Object.Info["Type"].ToString();
                }
                if (m_Object.Info.ContainsKey("Direction") == true)
                {
                    //方位
                    this.cboDirection.Text = m_Object.Info["Direction"].ToString();
                }
                else
                {
                    // Falls back to the direction of the outline side that overlaps this line; an
                    // empty result leaves the combo unselected, so the coefficients stay blank and
                    // Check fails until one is chosen.
                    this.cboDirection.Text = this.GetDirection();
                }
                if (m_Object.Info.ContainsKey("Height") == true)
                {
                    //高さ
                    this.txtHeight.Text = m_Object.Info["Height"].ToString();
                }
                else
                {
                    // Before Load no TextChanged handler is attached, so setting height here does
                    // not itself recompute the area; the area is filled just below instead.
                    this.txtHeight.Text = m_Esc.FootingHeight.ToString();
                }
                if (m_Object.Info.ContainsKey("TotalArea") == true)
                {
                    //面積
                    this.txtTotalArea.Text = m_Object.Info["TotalArea"].ToString();
                }
                else
                {
                    // Dividing by 1,000,000 turns mm times mm into m², matching the prompt's
                    // units: length 9100 and height 400 give 3,640,000 / 1,000,000, shown as
                    // 3.640.
                    this.txtTotalArea.Text = ((m_Object.GetLength() * Convert.ToSingle(this.txtHeight.Text)) / 1000000).ToString("0.000");
                }
                // Without a stored Ui the box stays empty until a type is selected, which Load
                // does for an unselected type.
                if (m_Object.Info.ContainsKey("Ui") == true)
                {
                    //熱貫流率
                    this.txtUi.Text = m_Object.Info["Ui"].ToString();
                }
                if (m_Object.Info.ContainsKey("IsShade") == true)
                {
                    //日かげ
                    this.chkIsShade.Checked = true;
                }
                // Assigning Text selects the matching item, so a stored direction not in the list
                // gives index -1 and no coefficients; index 0 of the result is the cooling
                // coefficient and index 1 the heating one, going by the labels they fill.
                if (cboDirection.SelectedIndex != -1)
                {
                    string[] coef = m_Esc.GetDirectionCoef(this.cboDirection.Text);
                    this.txtDirectionCoefC.Text = coef[0];
                    this.txtDirectionCoefH.Text = coef[1];
                }
                // Run after coefficients and Ui are in place so the gains match the loaded values.
                this.CalcFootingEta();
                // Overrides the plain title only if Object is set again after Load, because Load
                // rewrites the title without the index.
                this.Text = Application.ProductName + ":基礎壁 (Index = " + m_Index + ")";
            }
        }
        /// <summary>
        /// Cancelか
        /// </summary>
        public bool Cancel
        {
            // Stays true until an update passes Check, so closing by Cancel or the window's close
            // box reports cancelled.
            get
            {
                return m_Cancel;
            }
        }
        #endregion

        #region メソッド

        #region イベントハンドラ
        /// <summary>
        /// Load
        /// </summary>
        private void frmFootingWall_Load(object sender, EventArgs e)
        {
            try
            {
                // Load runs after the Object setter, so this replaces the title that included the
                // index.
                this.Text = Application.ProductName + ":基礎壁";

                // Without a designer the line cannot be reshaped here, so only type and Ui stay
                // editable; height, area, direction and shade keep their loaded values.
                if (m_FormDesigner == null)
                {
                    // 外皮リストから呼ばれた場合
                    this.cboDirection.Enabled = false;
                    this.txtHeight.Enabled = false;
                    this.txtTotalArea.Enabled = false;
                    this.chkIsShade.Enabled = false;
                }
                // コンボボックスで項目を選択する
                if (this.cboType.SelectedIndex == -1)
                {
                    // Handlers are not attached yet, so selecting index 0 raises no event and the
                    // handler is called directly to fill Ui from the first type.
                    if (this.cboType.Items.Count > 0)
                    {
                        this.cboType.SelectedIndex = 0;
                        this.cboType_SelectedIndexChanged(this, EventArgs.Empty);
                    }
                }
                // Recomputes the gains now that Ui may have changed from the default type.
                this.CalcFootingEta();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // In finally so that the controls are wired even if filling the defaults threw;
                // AddHandler must run only once or each event would fire its handler twice.
                this.AddHandler();
            }
        }
        /// <summary>
        /// Closed
        /// </summary>
        private void frmFootingWall_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 画面が閉じられたら選択オブジェクトをクリアする
            if (m_FormDesigner != null)
            {
                // Drops the designer's selection so the line is no longer shown as being edited.
                m_FormDesigner.ClearSelectedObjects(null);
            }
        }
        /// <summary>
        /// Control MouseEnter
        /// </summary>
        private void Control_MouseEnter(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            // Matches on the Name set in InitializeComponent; a renamed control falls to default
            // and shows no help.
            switch (ctrl.Name)
            {
                case "cboType":
                    this.sl.Text = "外皮名を選択します。";
                    break;
                case "btnType":
                    this.sl.Text = "外皮構成を表示します。";
                    break;
                case "cboDirection":
                    this.sl.Text = "方位を選択します。";
                    break;
                case "txtHeight":
                    this.sl.Text = "基礎壁高さ(mm)を入力します。";
                    break;
                case "txtTotalArea":
                    this.sl.Text = "面積(mm2)を入力します。";
                    break;
                case "txtUi":
                    this.sl.Text = "熱貫流率(W/(m2･K))を入力します。";
                    break;
                case "chkIsShade":
                    this.sl.Text = "日かげの場合、ﾁｪｯｸします。";
                    break;
                case "txtDirectionCoefC":
                    this.sl.Text = "冷房期方位係数を示します。";
                    break;
                case "txtDirectionCoefH":
                    this.sl.Text = "暖房期方位係数を示します。";
                    break;
                case "txtFootingEtaC":
                    this.sl.Text = "冷房時日射熱取得量(W/(W/m2))を示します。";
                    break;
                case "txtFootingEtaH":
                    this.sl.Text = "暖房時日射熱取得量(W/(W/m2))を示します。";
                    break;
                case "btnUpdate":
                    this.sl.Text = "ﾃﾞｰﾀを更新します。";
                    break;
                case "btnCancel":
                    this.sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";
                    break;
                default:
                    this.sl.Text = string.Empty;
                    break;
            }
        }
        /// <summary>
        /// Control MouseLeave
        /// </summary>
        private void Control_MouseLeave(object sender, EventArgs e)
        {
            // ｽﾃｰﾀｽ表示を消去する
            this.sl.Text = string.Empty;
        }
        /// <summary>
        /// cboType SelectedIndexChanged
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cboType.SelectedIndex != -1)
                {
                    // Looks up the heat transmission value of the chosen type under the 基礎壁
                    // category and shows it with three decimals, replacing any hand-entered Ui.
                    float ui = m_Esc.GetPartUi("基礎壁", this.cboType.Text);
                    this.txtUi.Text = ui.ToString("0.000");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// txtHeight TextChanged
        /// </summary>
        private void txtHeight_TextChanged(object sender, EventArgs e)
        {
            // Non-numeric or empty height leaves area and gains as they were; a numeric one
            // overwrites any hand-entered area with length times height.
            if (Information.IsNumeric(this.txtHeight.Text) == true)
            {
                float height = Convert.ToSingle(this.txtHeight.Text);
                float totalArea = (m_Object.GetLength() * height) / 1000000;
                this.txtTotalArea.Text = totalArea.ToString("0.000");
                this.CalcFootingEta();
            }
        }
        /// <summary>
        /// btnType Click
        /// </summary>
        private void btnType_Click(object sender, EventArgs e)
        {
            frmSkinList frm = null;
            try
            {
                if (this.cboType.SelectedIndex != -1)
                {
                    // Shows the chosen type's makeup as a modal dialog placed flush against this
                    // form's left edge; nothing happens when no type is selected.
                    frm = new frmSkinList(m_Esc, "基礎壁", this.cboType.Text);
                    frm.Location = new System.Drawing.Point(this.Left - frm.Width, this.Top);
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null)
                {
                    // Disposed in finally because a form shown with ShowDialog is not disposed on
                    // close.
                    frm.Dispose();
                }
            }
        }
        /// <summary>
        /// btnUpdate Click
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Check marks every bad field at once and the update stops with nothing changed.
                if (this.Check() == false)
                {
                    MessageBox.Show("入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Set before the write so Cancel reads false once data has been accepted.
                m_Cancel = false;
                if (m_FormDesigner != null)
                {
                    // Undo登録
                    UndoRedo ur = new UndoRedo(m_Dp.Name, m_Dp.Lines.Clone());
                    m_FormDesigner.Urm.PushUndo(ur);
                }
                // Reading Object writes the controls into the clone and updates FootingHeight;
                // CopyData then moves that data into the line shown in the designer.
                LineObject lo = this.Object;
                m_Source.CopyData(lo);
                if (m_FormDesigner != null)
                {
                    // UndoorRedo後の処理
                    if (m_FormDesigner.Urm.AfterUndo || m_FormDesigner.Urm.AfterRedo)
                    {
                        m_FormDesigner.Urm.ClearRedoStack();
                    }
                }
                // Only the dialog form with a Cancel button closes; the variant without one stays
                // open for further updates.
                if (this.btnCancel.Visible == true)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// btnCancel Click
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // m_Cancel stays true, and btnCancel's DialogResult also ends a modal ShowDialog.
            this.Close();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// ハンドラを登録
        /// </summary>
        private void AddHandler()
        {
            //Control MouseEnter
            this.cboType.MouseEnter += new EventHandler(this.Control_MouseEnter);
            // Every control with a case in Control_MouseEnter is registered for both enter and
            // leave, so the status text clears on exit.
            this.btnType.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.cboDirection.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtHeight.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtTotalArea.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtUi.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.chkIsShade.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtDirectionCoefC.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtDirectionCoefH.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtFootingEtaC.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtFootingEtaH.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.btnUpdate.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.btnCancel.MouseEnter += new EventHandler(this.Control_MouseEnter);

            //Control MouseLeave
            this.cboType.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.btnType.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.cboDirection.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtHeight.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtTotalArea.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtUi.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.chkIsShade.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtDirectionCoefC.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtDirectionCoefH.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtFootingEtaC.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtFootingEtaH.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.btnUpdate.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.btnCancel.MouseLeave += new EventHandler(this.Control_MouseLeave);

            // cboType
            cboType.SelectedIndexChanged += new EventHandler(this.cboType_SelectedIndexChanged);

            // txtHeight
            this.txtHeight.TextChanged += new EventHandler(this.txtHeight_TextChanged);

            // 外皮構成ﾘｽﾄ
            btnType.Click += new EventHandler(this.btnType_Click);

            // 更新
            btnUpdate.Click += new EventHandler(this.btnUpdate_Click);

            // ﾒﾆｭｰを閉じる
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
        }
        /// <summary>
        /// ｺﾝﾎﾞﾘｽﾄ作成
        /// </summary>
        private void SetComboList()
        {
            try
            {
                // Clearing first keeps the lists from doubling if this runs again.
                this.cboType.Items.Clear();
                // The type list comes from the 基礎壁 category and the direction list from Esc; both
                // must exist before the Object setter assigns their Text.
                this.cboType.Items.AddRange(m_Esc.GetPartTypeList("基礎壁", false).ToArray());
                this.cboDirection.Items.Clear();
                this.cboDirection.Items.AddRange(m_Esc.GetDirectionArray());
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack are not passed
                // on.
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// 基礎壁の方位を取得する
        /// </summary>
        private string GetDirection()
        {
            try
            {
                // The outline is fetched again rather than reading m_Outline, so this works from
                // any caller without relying on the setter's order.
                PolygonObject outline = m_Esc.GetOutline(m_Dp, 1);
                if (outline != null)
                {
                    // Only a side of the outline that overlaps this line yields a direction; a
                    // line away from the outline gives an empty string.
                    LineObject side = outline.GetDuplicatedSide(m_Object);
                    if (side != null)
                    {
                        PolygonLocationEnum location = outline.GetLocation(side);
                        string direction = m_Esc.GetDirection(location);
                        return direction;
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Footingη値を計算する
        /// </summary>
        private void CalcFootingEta()
        {
            try
            {
                // A shaded line gains nothing, so both results are forced to 0 regardless of the
                // other inputs.
                if (this.chkIsShade.Checked == true)
                {
                    this.txtFootingEtaC.Text = "0";
                    this.txtFootingEtaH.Text = "0";
                    return;
                }
                // Each gain needs numeric area and Ui plus its own coefficient; a missing value
                // blanks the affected result rather than leaving a stale number.
                if (Information.IsNumeric(this.txtTotalArea.Text) == true && Information.IsNumeric(this.txtUi.Text) == true)
                {
                    float totalArea = Convert.ToSingle(this.txtTotalArea.Text);
                    float ui = Convert.ToSingle(this.txtUi.Text);
                    if (Information.IsNumeric(this.txtDirectionCoefC.Text) == true)
                    {
                        float directionCoefC = Convert.ToSingle(this.txtDirectionCoefC.Text);
                        // For example area 3.640, Ui 0.500 and coefficient 1.000 give 0.034 × 0.5
                        // × 1 × 3.64 = 0.06188, shown as 0.062.
                        float eta = 0.034F * ui * directionCoefC * totalArea;
                        this.txtFootingEtaC.Text = eta.ToString("0.000");
                    }
                    else
                    {
                        this.txtFootingEtaC.Text = string.Empty;
                    }
                    if (Information.IsNumeric(this.txtDirectionCoefH.Text) == true)
                    {
                        float directionCoefH = Convert.ToSingle(this.txtDirectionCoefH.Text);
                        // Same formula as the cooling gain, using the heating coefficient.
                        float eta = 0.034F * ui * directionCoefH * totalArea;
                        this.txtFootingEtaH.Text = eta.ToString("0.000");
                    }
                    else
                    {
                        this.txtFootingEtaH.Text = string.Empty;
                    }
                }
                else
                {
                    this.txtFootingEtaC.Text = string.Empty;
                    this.txtFootingEtaH.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Conversion failures reach the caller as ApplicationException; Load and the
                // height handler differ in whether they catch it.
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// 更新可能かのﾁｪｯｸ
        /// </summary>
        private bool Check()
        {
            // Every field is checked even after a failure, so the user sees all problems at once.
            bool chk = true;

            //ErrorProviderのアイコンを消す
            Esc.ClearErrIcon(err, this);

            // 種類
            if (this.cboType.Text == string.Empty)
            {
                chk = false;
                err.SetError(cboType, "選択してください。");
            }
            // 方位
            if (this.cboDirection.SelectedIndex == -1)
            {
                chk = false;
                err.SetError(cboDirection, "選択してください。");
            }
            // 高さ
            if (Information.IsNumeric(this.txtHeight.Text) == true)
            {
                float value = Convert.ToSingle(this.txtHeight.Text);
                // Height must be strictly positive; zero fails.
                if (value <= 0)
                {
                    chk = false;
                    err.SetError(txtHeight, "0以上の数値を入力してください。");
                }
            }
            else
            {
                chk = false;
                err.SetError(txtHeight, "0以上の数値を入力してください。");
            }
            // 面積
            if (Information.IsNumeric(this.txtTotalArea.Text) == true)
            {
                // Area must be strictly positive; zero or negative fails.
                float value = Convert.ToSingle(this.txtTotalArea.Text);
                if (value <= 0)
                {
                    chk = false;
                    err.SetError(txtTotalArea, "0より大きい数値を入力してください。");
                }
            }
            else
            {
                chk = false;
                err.SetError(txtTotalArea, "0より大きい数値を入力してください。");
            }
            // 熱貫流率
            if (Information.IsNumeric(this.txtUi.Text) == true)
            {
                float value = Convert.ToSingle(this.txtUi.Text);
                // Ui may be zero, but not negative.
                if (value < 0)
                {
                    chk = false;
                    err.SetError(txtUi, "0以上の数値を入力してください。");
                }
            }
            else
            {
                chk = false;
                err.SetError(txtUi, "0以上の数値を入力してください。");
            }
            return chk;
        }
        #endregion
        #endregion

        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components such as the error provider are released, and only when
            // disposing explicitly.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFootingWall));
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.lblTotalArea = new System.Windows.Forms.Label();
            this.txtTotalArea = new System.Windows.Forms.TextBox();
            this.lblUi = new System.Windows.Forms.Label();
            this.txtUi = new System.Windows.Forms.TextBox();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblDirection = new System.Windows.Forms.Label();
            this.cboDirection = new System.Windows.Forms.ComboBox();
            this.chkIsShade = new System.Windows.Forms.CheckBox();
            this.lblFootingEtaH = new System.Windows.Forms.Label();
            this.txtFootingEtaH = new System.Windows.Forms.TextBox();
            this.lblFootingEtaC = new System.Windows.Forms.Label();
            this.txtFootingEtaC = new System.Windows.Forms.TextBox();
            this.btnType = new System.Windows.Forms.Button();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.lblDirectionCoefH = new System.Windows.Forms.Label();
            this.txtDirectionCoefH = new System.Windows.Forms.TextBox();
            this.lblDirectionCoefC = new System.Windows.Forms.Label();
            this.txtDirectionCoefC = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.sts.SuspendLayout();
            this.SuspendLayout();
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // sts
            // 
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 194);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(344, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 19;
            // 
            // sl
            // 
            this.sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            this.sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(275, 165);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 25);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdate.Location = new System.Drawing.Point(210, 165);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(2);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 25);
            this.btnUpdate.TabIndex = 11;
            this.btnUpdate.Text = "更新";
            // 
            // lblTotalArea
            // 
            this.lblTotalArea.Location = new System.Drawing.Point(225, 60);
            this.lblTotalArea.Name = "lblTotalArea";
            this.lblTotalArea.Size = new System.Drawing.Size(50, 20);
            this.lblTotalArea.TabIndex = 15;
            this.lblTotalArea.Text = "面積:";
            this.lblTotalArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTotalArea
            // 
            this.txtTotalArea.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtTotalArea.Location = new System.Drawing.Point(275, 60);
            this.txtTotalArea.Name = "txtTotalArea";
            this.txtTotalArea.Size = new System.Drawing.Size(50, 19);
            this.txtTotalArea.TabIndex = 4;
            this.txtTotalArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUi
            // 
            this.lblUi.Location = new System.Drawing.Point(5, 85);
            this.lblUi.Name = "lblUi";
            this.lblUi.Size = new System.Drawing.Size(60, 20);
            this.lblUi.TabIndex = 16;
            this.lblUi.Text = "熱貫流率:";
            this.lblUi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUi
            // 
            this.txtUi.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtUi.Location = new System.Drawing.Point(65, 85);
            this.txtUi.Name = "txtUi";
            this.txtUi.Size = new System.Drawing.Size(50, 19);
            this.txtUi.TabIndex = 5;
            this.txtUi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(10, 10);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(293, 12);
            this.lblPrompt.TabIndex = 13;
            this.lblPrompt.Text = "基礎壁ﾃﾞｰﾀを編集して下さい。※高さはmm、面積はm2";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtHeight
            // 
            this.txtHeight.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtHeight.Location = new System.Drawing.Point(170, 60);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(50, 19);
            this.txtHeight.TabIndex = 3;
            this.txtHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblHeight
            // 
            this.lblHeight.Location = new System.Drawing.Point(120, 60);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(50, 20);
            this.lblHeight.TabIndex = 14;
            this.lblHeight.Text = "高さ:";
            this.lblHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDirection
            // 
            this.lblDirection.Location = new System.Drawing.Point(5, 60);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(60, 20);
            this.lblDirection.TabIndex = 15;
            this.lblDirection.Text = "方位:";
            this.lblDirection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboDirection
            // 
            this.cboDirection.FormattingEnabled = true;
            this.cboDirection.Location = new System.Drawing.Point(65, 60);
            this.cboDirection.Name = "cboDirection";
            this.cboDirection.Size = new System.Drawing.Size(50, 20);
            this.cboDirection.TabIndex = 2;
            // 
            // chkIsShade
            // 
            this.chkIsShade.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsShade.Location = new System.Drawing.Point(120, 85);
            this.chkIsShade.Name = "chkIsShade";
            this.chkIsShade.Size = new System.Drawing.Size(70, 20);
            this.chkIsShade.TabIndex = 6;
            this.chkIsShade.Text = "日かげ:";
            this.chkIsShade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsShade.UseVisualStyleBackColor = true;
            // 
            // lblFootingEtaH
            // 
            this.lblFootingEtaH.Location = new System.Drawing.Point(165, 135);
            this.lblFootingEtaH.Name = "lblFootingEtaH";
            this.lblFootingEtaH.Size = new System.Drawing.Size(110, 20);
            this.lblFootingEtaH.TabIndex = 18;
            this.lblFootingEtaH.Text = "日射熱取得量(暖):";
            this.lblFootingEtaH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFootingEtaH
            // 
            this.txtFootingEtaH.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFootingEtaH.Location = new System.Drawing.Point(275, 135);
            this.txtFootingEtaH.Name = "txtFootingEtaH";
            this.txtFootingEtaH.ReadOnly = true;
            this.txtFootingEtaH.Size = new System.Drawing.Size(50, 19);
            this.txtFootingEtaH.TabIndex = 10;
            this.txtFootingEtaH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFootingEtaC
            // 
            this.lblFootingEtaC.Location = new System.Drawing.Point(5, 135);
            this.lblFootingEtaC.Name = "lblFootingEtaC";
            this.lblFootingEtaC.Size = new System.Drawing.Size(110, 20);
            this.lblFootingEtaC.TabIndex = 18;
            this.lblFootingEtaC.Text = "日射熱取得量(冷):";
            this.lblFootingEtaC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFootingEtaC
            // 
            this.txtFootingEtaC.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFootingEtaC.Location = new System.Drawing.Point(115, 135);
            this.txtFootingEtaC.Name = "txtFootingEtaC";
            this.txtFootingEtaC.ReadOnly = true;
            this.txtFootingEtaC.Size = new System.Drawing.Size(50, 19);
            this.txtFootingEtaC.TabIndex = 9;
            this.txtFootingEtaC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnType
            // 
            this.btnType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnType.Location = new System.Drawing.Point(305, 35);
            this.btnType.Name = "btnType";
            this.btnType.Size = new System.Drawing.Size(20, 20);
            this.btnType.TabIndex = 1;
            this.btnType.Text = "…";
            // 
            // cboType
            // 
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(65, 35);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(240, 20);
            this.cboType.TabIndex = 0;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(5, 35);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(60, 20);
            this.lblType.TabIndex = 14;
            this.lblType.Text = "外皮名:";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDirectionCoefH
            // 
            this.lblDirectionCoefH.Location = new System.Drawing.Point(165, 110);
            this.lblDirectionCoefH.Name = "lblDirectionCoefH";
            this.lblDirectionCoefH.Size = new System.Drawing.Size(110, 20);
            this.lblDirectionCoefH.TabIndex = 30;
            this.lblDirectionCoefH.Text = "暖房期方位係数:";
            this.lblDirectionCoefH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDirectionCoefH
            // 
            this.txtDirectionCoefH.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtDirectionCoefH.Location = new System.Drawing.Point(275, 110);
            this.txtDirectionCoefH.Name = "txtDirectionCoefH";
            this.txtDirectionCoefH.ReadOnly = true;
            this.txtDirectionCoefH.Size = new System.Drawing.Size(50, 19);
            this.txtDirectionCoefH.TabIndex = 8;
            this.txtDirectionCoefH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDirectionCoefC
            // 
            this.lblDirectionCoefC.Location = new System.Drawing.Point(5, 110);
            this.lblDirectionCoefC.Name = "lblDirectionCoefC";
            this.lblDirectionCoefC.Size = new System.Drawing.Size(110, 20);
            this.lblDirectionCoefC.TabIndex = 17;
            this.lblDirectionCoefC.Text = "冷房期方位係数:";
            this.lblDirectionCoefC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDirectionCoefC
            // 
            this.txtDirectionCoefC.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtDirectionCoefC.Location = new System.Drawing.Point(115, 110);
            this.txtDirectionCoefC.Name = "txtDirectionCoefC";
            this.txtDirectionCoefC.ReadOnly = true;
            this.txtDirectionCoefC.Size = new System.Drawing.Size(50, 19);
            this.txtDirectionCoefC.TabIndex = 7;
            this.txtDirectionCoefC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // frmFootingWall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(344, 216);
            this.Controls.Add(this.lblDirectionCoefH);
            this.Controls.Add(this.txtDirectionCoefH);
            this.Controls.Add(this.lblDirectionCoefC);
            this.Controls.Add(this.txtDirectionCoefC);
            this.Controls.Add(this.btnType);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblFootingEtaH);
            this.Controls.Add(this.txtFootingEtaH);
            this.Controls.Add(this.lblFootingEtaC);
            this.Controls.Add(this.txtFootingEtaC);
            this.Controls.Add(this.chkIsShade);
            this.Controls.Add(this.cboDirection);
            this.Controls.Add(this.lblDirection);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.lblTotalArea);
            this.Controls.Add(this.txtTotalArea);
            this.Controls.Add(this.lblUi);
            this.Controls.Add(this.txtUi);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.sts);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmFootingWall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFootingWall_FormClosed);
            this.Load += new System.EventHandler(this.frmFootingWall_Load);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
