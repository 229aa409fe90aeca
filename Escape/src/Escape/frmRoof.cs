/*
 * Edits one roof polygon in a dialog. The Object setter keeps the caller's polygon and works on a
 * clone, loading the direction from its Tag and the other values from its Info dictionary. The
 * Object getter writes the controls back into that clone, and btnUpdate_Click copies the clone
 * into the source only after Check passes. CalcLevel derives the upper level from the lower level,
 * the slope and the polygon's extent, and CalcRoofEta derives solar gain from area and Ui. Event
 * handlers are attached only at the end of Load, and Index should be set before Object because the
 * setter puts it into the title.
 */
using System;
using System.Windows.Forms;

namespace Escape
{
    /// <summary>
    /// 屋根の編集
    /// </summary>
    public partial class frmRoof : Form
    {
        /// <summary>
        /// Project data that supplies default slopes, floor tops, eave lengths and envelope types;
        /// the constructor calls SetComboList, which dereferences it, so it must not be null.
        /// </summary>
        private Esc m_Esc = null;
        private SYRALIO.DrawingPanel m_Dp = null;
        /// <summary>
        /// When null, Load disables the geometry and area inputs, and updates skip undo, redraw and
        /// clearing the selection.
        /// </summary>
        private frmDesigner m_FormDesigner = null;
        /// <summary>
        /// The polygon handed to the Object setter; it changes only when btnUpdate_Click copies the
        /// edited clone into it.
        /// </summary>
        private SYRALIO.PolygonObject m_Source = null;
        /// <summary>
        /// Working clone of m_Source. Every edit and every call to the Object getter changes this
        /// instance, so a cancel leaves m_Source untouched.
        /// </summary>
        private SYRALIO.PolygonObject m_Object = null;
        private SYRALIO.PolygonObject m_EaveLine = null;
        /// <summary>
        /// Reference wall line that CalcLevel uses to derive the lower level when txtLower holds no
        /// number.
        /// </summary>
        private SYRALIO.LineObject m_EaveHeightLine = null;
        /// <summary>
        /// Used only in the title text built by the Object setter; it stays -1 until Index is set.
        /// </summary>
        private Int32 m_Index = -1;
        /// <summary>
        /// Floor number parsed from the last character of the layer name, so a layer ending in 2
        /// gives 2; the code indexes FloorTop with m_Floor - 1 and treats NofStories + 1 as the
        /// level above the top floor.
        /// </summary>
        private Int32 m_Floor = 0;
        /// <summary>
        /// Polygon area divided by 1,000,000 and then corrected for slope; it becomes the default
        /// total area.
        /// </summary>
        private Single m_Area = 0;
        /// <summary>
        /// Lower level passed in by the caller. It is used as the default only when the polygon has
        /// no stored LowerLevel and this value is above 0.
        /// </summary>
        private Single m_PrevLowerLevel = 0.0f;
        /// <summary>
        /// Stays true until an update passes Check, so closing by any other route reports a cancel.
        /// </summary>
        private Boolean m_Cancel = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmRoof(Esc esc, SYRALIO.DrawingPanel dp, frmDesigner frm, Single prevLowerLevel)
        {
            // Must run first, because SetComboList below fills cboType, which InitializeComponent
            // creates.
            InitializeComponent();
            m_Esc = esc;
            m_Dp = dp;
            m_FormDesigner = frm;
            m_PrevLowerLevel = prevLowerLevel;
            // Needs m_Esc, so it has to come after the assignments above.
            SetComboList();
        }

        /// <summary>
        /// オブジェクトインデックス
        /// </summary>
        public Int32 Index
        {
            // Has no effect until the Object setter next rebuilds the title.
            set { m_Index = value; }
        }

        /// <summary>
        /// ｷｬﾝｾﾙﾎﾞﾀﾝの表示
        /// </summary>
        public Boolean ShowCancelButton
        {
            // Besides moving the button, this value decides whether btnUpdate_Click closes the
            // form. When the cancel button is visible, update is placed 150 pixels from the right
            // edge and labelled OK; otherwise it sits 85 pixels from the edge in the cancel
            // button's place.
            set
            {
                btnCancel.Visible = value;
                if (value == true)
                {
                    btnUpdate.Location = new System.Drawing.Point(Width - 150, Height - 90);
                    btnUpdate.Text = "OK";
                }
                else
                {
                    btnUpdate.Location = new System.Drawing.Point(Width - 85, Height - 90);
                    btnUpdate.Text = "更新";
                }
            }
        }

        /// <summary>
        /// 勾配方向が水平かどうか(東.西?)
        /// </summary>
        public Boolean IsHorizontal
        {
            // East and west slopes run along the polygon's width, so CalcLevel then uses
            // MaxSize.Width; north, south and none use MaxSize.Height.
            get
            {
                return (rdoEast.Checked || rdoWest.Checked);
            }
        }

        /// <summary>
        /// 基準とする軒高さ時に外壁線(軒高さ線)
        /// </summary>
        public SYRALIO.LineObject EaveHeightLine
        {
            // Can be left null. CalcLevel then cannot derive a lower level from the eave line and
            // leaves a blank lower level as it is.
            set { m_EaveHeightLine = value; }
            get { return m_EaveHeightLine; }
        }

        /// <summary>
        /// オブジェクトデータ
        /// </summary>
        public SYRALIO.PolygonObject Object
        {
            // CalcLevel runs first so txtUpper agrees with the current slope and lower level. Only
            // the lower level is stored; the upper level is always derived from it again.
            get
            {
                CalcLevel();
                // The direction is stored as the enum name string. rdoNone and a state with no
                // radio button checked both give None.
                if (rdoNorth.Checked)
                    m_Object.Tag = DirectionEnum.North.ToString();
                else if (rdoSouth.Checked)
                    m_Object.Tag = DirectionEnum.South.ToString();
                else if (rdoWest.Checked)
                    m_Object.Tag = DirectionEnum.West.ToString();
                else if (rdoEast.Checked)
                    m_Object.Tag = DirectionEnum.East.ToString();
                else
                    m_Object.Tag = DirectionEnum.None.ToString();
                // The slope is stored as raw text, so a value typed into the combo that is not in
                // its list is kept as typed.
                m_Object.Info.Set("Slope", cboSlope.Text);

                // The presence of the key is the flag, because the setter tests ContainsKey, so
                // the key has to be removed when the box is unchecked.
                if (chkFukiRoof.Checked == true)
                {
                    m_Object.Info.Set("FukiRoof", true);
                }
                else
                {
                    m_Object.Info.Remove("FukiRoof");
                }
                m_Object.Info.Set("LowerLevel", txtLower.Text);
                // Envelope values are stored only when an item is picked from the list. Otherwise
                // they are removed, so values copied from the source by Clone do not survive on
                // the object.
                if (cboType.SelectedIndex != -1)
                {
                    m_Object.Info.Set("Type", cboType.Text);
                    m_Object.Info.Set("Kind", "屋根");
                    m_Object.Info.Set("Ui", txtUi.Text);
                    m_Object.Info.Set("TempCoef", cboTempCoef.Text);
                    m_Object.Info.Set("TotalArea", txtTotalArea.Text);
                    m_Object.Info.Set("ExceptArea", txtExceptArea.Text);
                }
                else
                {
                    m_Object.Info.Remove("Type");
                    m_Object.Info.Remove("Kind");
                    m_Object.Info.Remove("Ui");
                    m_Object.Info.Remove("TempCoef");
                    m_Object.Info.Remove("TotalArea");
                    m_Object.Info.Remove("ExceptArea");
                }
                // Returns the same clone on every call, not a new copy.
                return m_Object;
            }
            set
            {
                // The source is only kept here; all edits go to the clone until an update copies
                // them back.
                m_Source = value;
                m_Object = value.Clone();

                //Set Default
                cboType.SelectedIndex = -1;
                // Resets the fields so that values left from an object assigned earlier do not
                // leak into this one.
                txtTotalArea.Text = string.Empty;
                txtExceptArea.Text = "0";
                txtUi.Text = string.Empty;
                cboTempCoef.Text = string.Empty;
                txtRoofEtaC.Text = string.Empty;
                txtRoofEtaH.Text = string.Empty;

                //Set Data
                if (m_Object.Layer != string.Empty)
                    m_Floor = Convert.ToInt32(m_Object.Layer.Substring(m_Object.Layer.Length - 1));
                // A Tag that matches none of the four direction names selects rdoNone.
                if (m_Object.Tag == DirectionEnum.North.ToString())
                    rdoNorth.Checked = true;
                else if (m_Object.Tag == DirectionEnum.South.ToString())
                    rdoSouth.Checked = true;
                else if (m_Object.Tag == DirectionEnum.West.ToString())
                    rdoWest.Checked = true;
                else if (m_Object.Tag == DirectionEnum.East.ToString())
                    rdoEast.Checked = true;
                else
                    rdoNone.Checked = true;
                // A polygon with no stored slope gets the project's first roof slope.
                if (m_Object.Info.ContainsKey("Slope"))
                    cboSlope.Text = m_Object.Info["Slope"].ToString();
                else
                    cboSlope.Text = m_Esc.RoofSlope[0].ToString();
                // Only the presence of the key matters, which matches how the getter stores the
                // flag.
                chkFukiRoof.Checked = m_Object.Info.ContainsKey("FukiRoof");
                // The lower level comes from the stored value first, then from the previous roof's
                // lower level if it is above 0. Failing both, both levels are blanked so that Load
                // can compute them.
                if (m_Object.Info.ContainsKey("LowerLevel"))
                {
                    txtLower.Text = m_Object.Info["LowerLevel"].ToString();
                }
                else
                {
                    if (m_PrevLowerLevel > 0)
                    {
                        txtLower.Text = m_PrevLowerLevel.ToString();
                    }
                    else
                    {
                        txtLower.Text = string.Empty;
                        txtUpper.Text = string.Empty;
                    }
                }
                // Called directly because the TextChanged handlers that would otherwise call
                // CalcLevel may not be attached yet.
                CalcLevel();

                // Example: a plan area of 10,000,000 gives 10. With slope 4 the ratio is 0.4 and
                // 1/cos(atan 0.4) is about 1.0770, so m_Area becomes about 10.770. A slope of 0
                // leaves the area unchanged.
                m_Area = m_Object.GetArea() / 1000000;
                if (Microsoft.VisualBasic.Information.IsNumeric(cboSlope.Text))
                {
                    float slope = Convert.ToSingle(cboSlope.Text) / 10;
                    if (slope != 0)
                    {
                        double angle = Math.Atan(slope);
                        double area = Math.Cos(angle);
                        m_Area = (float)(m_Area / area);
                    }
                }

                // Type is set before Ui and TempCoef. If setting the text selects a list item
                // while handlers are attached, cboType_SelectedIndexChanged writes the catalog Ui
                // and the first coefficient, and the stored values below then overwrite them.
                if (m_Object.Info.ContainsKey("Type"))
                    cboType.Text = m_Object.Info["Type"].ToString();
                if (m_Object.Info.ContainsKey("Ui"))
                    txtUi.Text = m_Object.Info["Ui"].ToString();
                // A polygon with no stored coefficient defaults to "1.0", the first item in the
                // list.
                if (m_Object.Info.ContainsKey("TempCoef"))
                    cboTempCoef.Text = m_Object.Info["TempCoef"].ToString();
                else
                    cboTempCoef.Text = "1.0";
                // A polygon with no stored total gets the slope-corrected m_Area with three
                // decimals, for example "10.770".
                if (m_Object.Info.ContainsKey("TotalArea"))
                    txtTotalArea.Text = m_Object.Info["TotalArea"].ToString();
                else
                    txtTotalArea.Text = m_Area.ToString("0.000");
                if (m_Object.Info.ContainsKey("ExceptArea"))
                    txtExceptArea.Text = m_Object.Info["ExceptArea"].ToString();
                else
                    txtExceptArea.Text = "0";
                // Runs after area, except area and Ui are all filled in, because it reads all
                // three from the controls.
                CalcRoofEta();

                //Initial
                m_Cancel = true;
                // The title carries the index, so Index must be set before Object to show the
                // right value.
                this.Text = Application.ProductName + ":屋根 (Index = " + m_Index.ToString() + ")";
            }
        }

        /// <summary>
        /// 前の部屋の水下ﾚﾍﾞﾙを返す
        /// </summary>
        public Single PrevLowerLevel
        {
            // Parses whatever txtLower holds at the moment, including edits made before a cancel.
            get { return Convert.ToSingle(txtLower.Text); }
        }

        /// <summary>
        /// キャンセルかどうか
        /// </summary>
        public Boolean Cancel
        {
            // False only after an update passed Check.
            get { return m_Cancel; }
        }

        /// <summary>
        /// ロード
        /// </summary>
        private void frmRoof_Load(object sender, EventArgs e)
        {
            try
            {
                //Initial
                this.Text = Application.ProductName + ":屋根";

                // Without a designer form the geometry and area inputs are locked; the envelope
                // inputs remain under the control of cboType_SelectedIndexChanged.
                if (m_FormDesigner == null)
                {
                    rdoNorth.Enabled = false;
                    rdoSouth.Enabled = false;
                    rdoWest.Enabled = false;
                    rdoEast.Enabled = false;
                    rdoNone.Enabled = false;
                    cboSlope.Enabled = false;
                    txtLower.Enabled = false;
                    txtUpper.Enabled = false;
                    txtTotalArea.Enabled = false;
                    txtExceptArea.Enabled = false;
                }

                //Initialize Level
                if (txtLower.Text == string.Empty)
                {
                    // When RoofType equals the literal 陸屋根, the lower level is a floor-top level;
                    // otherwise it is computed from the eave length and the slope.
                    if (m_Esc.RoofType == "陸屋根")
                    {
                        // Example: with NofStories 2, floor 3 takes MaxHeight and floor 2 takes
                        // FloorTop[1].
                        if (m_Floor == (m_Esc.NofStories + 1))
                        {
                            txtLower.Text = m_Esc.MaxHeight.ToString();
                        }
                        else
                        {
                            txtLower.Text = m_Esc.FloorTop[m_Floor - 1].ToString();
                        }
                    }
                    else
                    {
                        if (Microsoft.VisualBasic.Information.IsNumeric(cboSlope.Text))
                        {
                            // East, west and none use EaveLength[0] and north or south use
                            // EaveLength[1]. The slope text is divided by 10, so "4" becomes 0.4,
                            // and the result is formatted with no decimals.
                            Single eaveLength = m_Esc.EaveLength[0];
                            if (rdoNorth.Checked || rdoSouth.Checked)
                                eaveLength = m_Esc.EaveLength[1];
                            Single slope = Convert.ToSingle(cboSlope.Text) / 10;
                            Single roofLowerLevel = m_Esc.GetRoofLowerLevel(m_Floor, eaveLength, slope);
                            txtLower.Text = roofLowerLevel.ToString("0");
                        }
                    }
                    // Derives txtUpper from the lower level just filled in.
                    CalcLevel();
                }
            }
            catch (Exception exc)
            {
                // The error is only shown; the finally block still attaches the handlers, so the
                // form stays usable.
                MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Attaching the handlers here, after the initial values are set, keeps those
                // assignments from firing Level_Changed and the other handlers during setup.
                AddHandler();
            }
        }

        /// <summary>
        /// フォームクロージング
        /// </summary>
        private void frmRoof_FormClosed(object sender, FormClosedEventArgs e)
        {
            //選択オブジェクトをｸﾘｱする
            if (m_FormDesigner != null)
                m_FormDesigner.ClearSelectedObjects(null);
        }

        /// <summary>
        /// ステータスラベル表示
        /// </summary>
        private void Control_MouseEnter(object sender, EventArgs e)
        {
            // The help text is chosen by the control's Name, so renaming a control needs the
            // matching case label changed too; any name not listed clears the label.
            Control ctl = (Control)sender;
            switch (ctl.Name)
            {
                case "rdoNorth":
                    sl.Text = "北勾配の場合、ﾁｪｯｸします。";
                    break;
                case "rdoSouth":
                    sl.Text = "南勾配の場合、ﾁｪｯｸします。";
                    break;
                case "rdoWest":
                    sl.Text = "西勾配の場合、ﾁｪｯｸします。";
                    break;
                case "rdoEast":
                    sl.Text = "東勾配の場合、ﾁｪｯｸします。";
                    break;
                case "rdoNone":
                    sl.Text = "勾配無しの場合、ﾁｪｯｸします。";
                    break;
                case "cboSlope":
                    sl.Text = "勾配(/10)を入力します。";
                    break;
                case "txtLower":
                    sl.Text = "GLを基準とした水下ﾚﾍﾞﾙ(mm)を入力します。";
                    break;
                case "txtUpper":
                    sl.Text = "GLを基準とした水上ﾚﾍﾞﾙ(mm)を入力します。";
                    break;
                case "cboType":
                    sl.Text = "外皮名を選択します。";
                    break;
                case "btnType":
                    sl.Text = "外皮構成を表示します。";
                    break;
                case "txtLevel":
                    sl.Text = "ﾚﾍﾞﾙ(mm)を入力します。";
                    break;
                case "txtTotalArea":
                    sl.Text = "面積(mm2)を入力します。";
                    break;
                case "txtExceptArea":
                    sl.Text = "除外面積(mm2)を入力します。";
                    break;
                case "txtUi":
                    sl.Text = "熱貫流率(W/(m2･K))を入力します。";
                    break;
                case "cboTempCoef":
                    sl.Text = "温度差係数を入力します。";
                    break;
                case "txtRoofEtaC":
                    sl.Text = "冷房時日射熱取得量(W/(W/m2))を示します。";
                    break;
                case "txtRoofEtaH":
                    sl.Text = "暖房時日射熱取得量(W/(W/m2))を示します。";
                    break;
                case "btnUpdate":
                    sl.Text = "ﾃﾞｰﾀを更新します。";
                    break;
                case "btnCancel":
                    sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";
                    break;

                default:
                    sl.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// ステータスラベルﾃｷｽﾄ消去
        /// </summary>
        private void Control_MouseLeave(object sender, EventArgs e)
        {
            // Clears the help text set by Control_MouseEnter.
            sl.Text = string.Empty;
        }

        /// <summary>
        /// 勾配方向ﾁｪﾝｼﾞ
        /// </summary>
        private void Direction_CheckedChanged(object sender, EventArgs e)
        {
            // Radio buttons raise CheckedChanged both for the one being unchecked and for the one
            // being checked. Because txtLower must already be numeric here, CalcLevel only
            // recomputes the upper level.
            if (Microsoft.VisualBasic.Information.IsNumeric(cboSlope.Text) && Microsoft.VisualBasic.Information.IsNumeric(txtUpper.Text) && Microsoft.VisualBasic.Information.IsNumeric(txtLower.Text))
            {
                CalcLevel();
            }
        }

        /// <summary>
        /// 外皮名選択ﾁｪﾝｼﾞ
        /// </summary>
        private void cboType_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Picking an item resets Ui to the catalog value with three decimals and the
            // coefficient to the first list item. Any hand-entered values are replaced.
            try
            {
                if (cboType.SelectedIndex != -1)
                {
                    //熱貫流率
                    Single ui = m_Esc.GetPartUi("屋根", cboType.Text);
                    txtUi.Text = ui.ToString("0.000");

                    //温度差係数
                    cboTempCoef.SelectedIndex = 0;

                    //日射熱取得量
                    CalcRoofEta();
                }
                // The envelope inputs are usable only while a list item is selected, which matches
                // when the Object getter stores them.
                txtUi.Enabled = cboType.SelectedIndex != -1;
                cboTempCoef.Enabled = cboType.SelectedIndex != -1;
                txtTotalArea.Enabled = cboType.SelectedIndex != -1;
                txtExceptArea.Enabled = cboType.SelectedIndex != -1;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// ﾚﾍﾞﾙﾁｪﾝｼﾞ
        /// </summary>
        private void Level_Changed(object sender, EventArgs e)
        {
            // Wired to the TextChanged events of cboSlope, txtUpper and txtLower. CalcLevel writes
            // txtUpper, which can raise this handler again.
            if (Microsoft.VisualBasic.Information.IsNumeric(cboSlope.Text) && Microsoft.VisualBasic.Information.IsNumeric(txtUpper.Text) && Microsoft.VisualBasic.Information.IsNumeric(txtLower.Text))
            {
                CalcLevel();
            }
        }

        /// <summary>
        /// 外皮ﾘｽﾄ
        /// </summary>
        private void btnType_Click(System.Object sender, System.EventArgs e)
        {
            // Opens the envelope detail dialog for the selected type, placed just left of this
            // form at the same top, and disposes it afterwards even if showing it fails.
            frmSkinList frm = null;
            try
            {
                if (cboType.SelectedIndex != -1)
                {
                    frm = new frmSkinList(m_Esc, "屋根", cboType.Text);
                    frm.Location = new System.Drawing.Point(this.Left - frm.Width, this.Top);
                    frm.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null)
                    frm.Dispose();
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // The steps run in order: validate, mark not cancelled, push an undo entry, copy the
            // edited clone into the source, then redraw.
            try
            {
                if (!Check())
                {
                    MessageBox.Show("入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Set only after Check passes, so a failed validation still reports a cancel.
                m_Cancel = false;
                if (m_FormDesigner != null)
                {
                    // The undo entry is pushed before CopyData changes the source, so it is
                    // recorded ahead of the edit.
                    SYRALIO.UndoRedo undo = new SYRALIO.UndoRedo(m_Dp.Name, "FileName");
                    m_FormDesigner.Urm.PushUndo(undo, m_Dp);
                }
                // The getter recomputes the upper level and writes every control into the clone
                // before it is copied into the source.
                SYRALIO.PolygonObject obj = this.Object;
                m_Source.CopyData(obj);
                if (m_FormDesigner != null)
                {
                    m_FormDesigner.DrawRoofInfo(m_Source);
                    // A new edit after an undo or a redo discards the redo stack, and the undo
                    // stack is kept.
                    if (m_FormDesigner.Urm.AfterUndo || m_FormDesigner.Urm.AfterRedo)
                        m_FormDesigner.Urm.ClearRedoStack();
                }
                // With the cancel button hidden the form stays open after an update, so the same
                // form can keep editing.
                if (btnCancel.Visible == true)
                    this.Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// ｷｬﾝｾﾙ
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching m_Source, and m_Cancel stays true.
            this.Close();
        }

        /// <summary>
        /// AddHandler 
        /// </summary>
        private void AddHandler()
        {
            // Each call adds another subscription, so calling this twice would run every handler
            // twice; Load calls it once.
            rdoNorth.MouseEnter += new EventHandler(this.Control_MouseEnter);
            rdoSouth.MouseEnter += new EventHandler(this.Control_MouseEnter);
            rdoWest.MouseEnter += new EventHandler(this.Control_MouseEnter);
            rdoEast.MouseEnter += new EventHandler(this.Control_MouseEnter);
            rdoNone.MouseEnter += new EventHandler(this.Control_MouseEnter);
            cboSlope.MouseEnter += new EventHandler(this.Control_MouseEnter);
            txtLower.MouseEnter += new EventHandler(this.Control_MouseEnter);
            txtUpper.MouseEnter += new EventHandler(this.Control_MouseEnter);
            cboType.MouseEnter += new EventHandler(this.Control_MouseEnter);
            btnType.MouseEnter += new EventHandler(this.Control_MouseEnter);
            txtTotalArea.MouseEnter += new EventHandler(this.Control_MouseEnter);
            txtExceptArea.MouseEnter += new EventHandler(this.Control_MouseEnter);
            txtUi.MouseEnter += new EventHandler(this.Control_MouseEnter);
            cboTempCoef.MouseEnter += new EventHandler(this.Control_MouseEnter);
            txtRoofEtaC.MouseEnter += new EventHandler(this.Control_MouseEnter);
            txtRoofEtaH.MouseEnter += new EventHandler(this.Control_MouseEnter);
            rdoNorth.MouseLeave += new EventHandler(this.Control_MouseLeave);
            rdoSouth.MouseLeave += new EventHandler(this.Control_MouseLeave);
            rdoWest.MouseLeave += new EventHandler(this.Control_MouseLeave);
            rdoEast.MouseLeave += new EventHandler(this.Control_MouseLeave);
            rdoNone.MouseLeave += new EventHandler(this.Control_MouseLeave);
            cboSlope.MouseLeave += new EventHandler(this.Control_MouseLeave);
            txtLower.MouseLeave += new EventHandler(this.Control_MouseLeave);
            txtUpper.MouseLeave += new EventHandler(this.Control_MouseLeave);
            cboType.MouseLeave += new EventHandler(this.Control_MouseLeave);
            btnType.MouseLeave += new EventHandler(this.Control_MouseLeave);
            txtTotalArea.MouseLeave += new EventHandler(this.Control_MouseLeave);
            txtExceptArea.MouseLeave += new EventHandler(this.Control_MouseLeave);
            txtUi.MouseLeave += new EventHandler(this.Control_MouseLeave);
            cboTempCoef.MouseLeave += new EventHandler(this.Control_MouseLeave);
            txtRoofEtaC.MouseLeave += new EventHandler(this.Control_MouseLeave);
            txtRoofEtaH.MouseLeave += new EventHandler(this.Control_MouseLeave);
            rdoNorth.CheckedChanged += new EventHandler(this.Direction_CheckedChanged);
            rdoSouth.CheckedChanged += new EventHandler(this.Direction_CheckedChanged);
            rdoWest.CheckedChanged += new EventHandler(this.Direction_CheckedChanged);
            rdoEast.CheckedChanged += new EventHandler(this.Direction_CheckedChanged);
            rdoNone.CheckedChanged += new EventHandler(this.Direction_CheckedChanged);
            cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            cboSlope.TextChanged += new EventHandler(this.Level_Changed);
            txtUpper.TextChanged += new EventHandler(this.Level_Changed);
            txtLower.TextChanged += new EventHandler(this.Level_Changed);
            btnType.Click += new System.EventHandler(this.btnType_Click);
            btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        }

        /// <summary>
        /// 外皮ﾘｽﾄにﾃﾞｰﾀをｾｯﾄする
        /// </summary>
        private void SetComboList()
        {
            // The list is cleared before filling, so calling this again does not duplicate
            // entries.
            cboType.Items.Clear();
            cboType.Items.AddRange(m_Esc.GetPartTypeList("屋根", false).ToArray());
        }

        /// <summary>
        /// 勾配からﾚﾍﾞﾙを計算する
        /// </summary>
        public void CalcLevel()
        {
            // Returns without change when there is no object, when its MaxSize is empty or when
            // the slope is not numeric.
            if (m_Object == null || m_Object.MaxSize.Equals(System.Drawing.SizeF.Empty) || !Microsoft.VisualBasic.Information.IsNumeric(cboSlope.Text))
                return;
            // Example: lower 6000, slope "4" (0.4), north direction and MaxSize.Height 5000 give
            // 6000 + 5000 × 0.4 = 8000, shown as "8000".
            if (Microsoft.VisualBasic.Information.IsNumeric(txtLower.Text))
            {
                Single slope = Convert.ToSingle(cboSlope.Text) / 10;
                Single lower = Convert.ToSingle(txtLower.Text);
                if (IsHorizontal)
                    txtUpper.Text = (lower + m_Object.MaxSize.Width * slope).ToString("0");
                else
                    txtUpper.Text = (lower + m_Object.MaxSize.Height * slope).ToString("0");
            }
            else
            {
                Single topLevel = m_Esc.FloorTop[m_Floor - 1];
                Single slope = Convert.ToSingle(cboSlope.Text) / 10;
                if (m_EaveHeightLine != null)
                {
                    // Works only when the eave line runs across the slope direction. A north or
                    // south slope needs a horizontal eave line, and an east or west slope a
                    // vertical one; otherwise nothing is written.
                    if (m_EaveHeightLine.IsHorizontal != IsHorizontal)
                    {
                        if (rdoNorth.Checked)
                        {
                            if (m_Object.TopSide != null)
                            {
                                // The distance from the roof side on the slope's direction to the
                                // eave line feeds GetRoofLowerLevel. The upper level then adds the
                                // extent times the slope, as in the numeric branch. The final
                                // branch covers any direction other than north, south or west.
                                Single dist = SYRALIO.DrawingPanel.GetDistanceFromLtoL(m_Object.TopSide, m_EaveHeightLine);
                                Single lower = m_Esc.GetRoofLowerLevel(m_Floor, dist, slope);
                                Single upper = lower + m_Object.MaxSize.Height * slope;
                                txtLower.Text = lower.ToString("0");
                                txtUpper.Text = upper.ToString("0");
                            }
                        }
                        else if (rdoSouth.Checked)
                        {
                            if (m_Object.BottomSide != null)
                            {
                                Single dist = SYRALIO.DrawingPanel.GetDistanceFromLtoL(m_Object.BottomSide, m_EaveHeightLine);
                                Single lower = m_Esc.GetRoofLowerLevel(m_Floor, dist, slope);
                                Single upper = lower + m_Object.MaxSize.Height * slope;
                                txtLower.Text = lower.ToString("0");
                                txtUpper.Text = upper.ToString("0");
                            }
                        }
                        else if (rdoWest.Checked)
                        {
                            if (m_Object.LeftSide != null)
                            {
                                Single dist = SYRALIO.DrawingPanel.GetDistanceFromLtoL(m_Object.LeftSide, m_EaveHeightLine);
                                Single lower = m_Esc.GetRoofLowerLevel(m_Floor, dist, slope);
                                Single upper = lower + m_Object.MaxSize.Width * slope;
                                txtLower.Text = lower.ToString("0");
                                txtUpper.Text = upper.ToString("0");
                            }
                        }
                        else
                        {
                            if (m_Object.RightSide != null)
                            {
                                Single dist = SYRALIO.DrawingPanel.GetDistanceFromLtoL(m_Object.RightSide, m_EaveHeightLine);
                                Single lower = m_Esc.GetRoofLowerLevel(m_Floor, dist, slope);
                                Single upper = lower + m_Object.MaxSize.Width * slope;
                                txtLower.Text = lower.ToString("0");
                                txtUpper.Text = upper.ToString("0");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 日射熱ﾃﾞｰを計算する
        /// </summary>
        private void CalcRoofEta()
        {
            // Both the cooling and the heating value equal 0.034 × Ui × (total area − except
            // area). Example: total 10.770, except 0 and Ui 0.5 give 0.183 in both boxes.
            try
            {
                if (Microsoft.VisualBasic.Information.IsNumeric(txtTotalArea.Text) && Microsoft.VisualBasic.Information.IsNumeric(txtUi.Text))
                {
                    float totalArea = Convert.ToSingle(txtTotalArea.Text);
                    float exceptArea = 0;
                    // An except area that is not numeric counts as 0 here, although Check rejects
                    // it.
                    if (Microsoft.VisualBasic.Information.IsNumeric(txtExceptArea.Text))
                        exceptArea = Convert.ToSingle(txtExceptArea.Text);
                    float area = totalArea - exceptArea;
                    float ui = Convert.ToSingle(txtUi.Text);
                    float dat = 0.034f * ui * area;
                    txtRoofEtaC.Text = dat.ToString("0.000");
                    txtRoofEtaH.Text = dat.ToString("0.000");
                }
                else
                {
                    // Both results are blanked when the total area or Ui is missing or not
                    // numeric.
                    txtRoofEtaC.Text = string.Empty;
                    txtRoofEtaH.Text = string.Empty;
                }
            }
            catch (Exception exc)
            {
                // Rethrown as an ApplicationException that carries only the original message;
                // callers catch it and show that message.
                throw new ApplicationException(exc.Message);
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        private Boolean Check()
        {
            // Every field is checked and no step returns early, so all invalid inputs get an error
            // icon in one pass.
            Boolean ret = true;

            Esc.ClearErrIcon(err, this);

            //勾配
            if (Microsoft.VisualBasic.Information.IsNumeric(cboSlope.Text))
            {
                // The slope may be 0 (flat), but a negative value is flagged.
                float f = Convert.ToSingle(cboSlope.Text);
                if (f < 0)
                {
                    ret = false;
                    err.SetError(cboSlope, "0以上の数値を入力してください。");
                }
            }
            else
            {
                ret = false;
                err.SetError(cboSlope, "0以上の数値を入力してください。");
            }

            //水下ﾚﾍﾞﾙ
            if (Microsoft.VisualBasic.Information.IsNumeric(txtLower.Text))
            {
                // Both levels must be above 0, so a blank or zero lower level blocks the update.
                float f = Convert.ToSingle(txtLower.Text);
                if (f <= 0)
                {
                    ret = false;
                    err.SetError(txtLower, "0より大きい数値を入力してください。");
                }
            }
            else
            {
                ret = false;
                err.SetError(txtLower, "0より大きい数値を入力してください。");
            }

            //水上ﾚﾍﾞﾙ
            if (Microsoft.VisualBasic.Information.IsNumeric(txtUpper.Text))
            {
                float f = Convert.ToSingle(txtUpper.Text);
                if (f <= 0)
                {
                    ret = false;
                    err.SetError(txtUpper, "0より大きい数値を入力してください。");
                }
            }
            else
            {
                ret = false;
                err.SetError(txtUpper, "0より大きい数値を入力してください。");
            }

            //面積
            if (Microsoft.VisualBasic.Information.IsNumeric(txtTotalArea.Text))
            {
                // The total area must be above 0, while the except area below may be 0.
                float f = Convert.ToSingle(txtTotalArea.Text);
                if (f <= 0)
                {
                    ret = false;
                    err.SetError(txtTotalArea, "0より大きい数値を入力してください。");
                }
            }
            else
            {
                ret = false;
                err.SetError(txtTotalArea, "0より大きい数値を入力してください。");
            }

            //除外面積
            if (Microsoft.VisualBasic.Information.IsNumeric(txtExceptArea.Text))
            {
                float f = Convert.ToSingle(txtExceptArea.Text);
                if (f < 0)
                {
                    ret = false;
                    err.SetError(txtExceptArea, "0以上の数値を入力してください。");
                }
            }
            else
            {
                ret = false;
                err.SetError(txtExceptArea, "0以上の数値を入力してください。");
            }

            //外皮
            if (cboType.Text != string.Empty)
            {
                //熱貫流率
                if (Microsoft.VisualBasic.Information.IsNumeric(txtUi.Text))
                {
                    // Ui and the coefficient are checked only when cboType holds any text, and
                    // each must be 0 or more.
                    float f = Convert.ToSingle(txtUi.Text);
                    if (f < 0)
                    {
                        ret = false;
                        err.SetError(txtUi, "0以上の数値を入力してください。");
                    }
                }
                else
                {
                    ret = false;
                    err.SetError(txtUi, "0以上の数値を入力してください。");
                }
                //温度差係数
                if (Microsoft.VisualBasic.Information.IsNumeric(cboTempCoef.Text))
                {
                    float f = Convert.ToSingle(cboTempCoef.Text);
                    if (f < 0)
                    {
                        ret = false;
                        err.SetError(cboTempCoef, "0以上の数値を入力してください。");
                    }
                }
                else
                {
                    ret = false;
                    err.SetError(cboTempCoef, "0以上の数値を入力してください。");
                }
            }

            // False when any field failed, and each failed control keeps its error icon.
            return ret;
        }
    }
}
