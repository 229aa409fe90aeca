/*
 * Dialog for setting up evenly pitched grid lines in two directions. For each direction it
 * collects a pitch, a span count, a naming series, a start name and a reverse flag. Load fills in
 * defaults and then wires the event handlers. After that, picking a series or toggling reverse
 * rewrites the start name for that direction. OK runs Check, which flags every bad field through
 * the ErrorProvider, and only a clean result clears m_Cancel before closing. The public properties
 * read the controls directly; XNameArray and YNameArray build span count + 1 names by stepping
 * from the start name through the chosen series.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Escape
{
    /// <summary>
    /// Form whose inputs are exposed through read-only properties (the two pitches are also
    /// settable); no result is cached, so each property reflects the controls at the moment it is
    /// read.
    /// </summary>
    public class frmGenerateBaseLines : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the per-field error icons and messages set by Check; Esc.ClearErrIcon wipes them
        /// at the start of every Check so stale marks from an earlier attempt do not remain.
        /// </summary>
        private System.Windows.Forms.ErrorProvider err;
        /// <summary>
        /// Status strip hosting sl, the one-line hint area at the bottom of the form.
        /// </summary>
        private System.Windows.Forms.StatusStrip sts;
        /// <summary>
        /// Hint label: Control_MouseEnter writes a per-control description into it and
        /// Control_MouseLeave empties it.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox grpY;
        private System.Windows.Forms.CheckBox chkYReverse;
        private System.Windows.Forms.TextBox txtYStart;
        private System.Windows.Forms.Label lblYStart;
        private System.Windows.Forms.TextBox txtYSpan;
        private System.Windows.Forms.Label lblYName;
        private System.Windows.Forms.Label lblYSpan;
        private System.Windows.Forms.Label lblYPitch;
        private System.Windows.Forms.TextBox txtYPitch;
        /// <summary>
        /// Drop-down list holding fixed comma-separated display strings; the text before the first
        /// comma ("X1", "Y1", "1", "A", "い" or "イ") is the series key used by YName, Check and
        /// GetNameArray.
        /// </summary>
        private System.Windows.Forms.ComboBox cboYName;
        private System.Windows.Forms.GroupBox grpX;
        private System.Windows.Forms.CheckBox chkXReverse;
        private System.Windows.Forms.TextBox txtXStart;
        private System.Windows.Forms.Label lblXStart;
        private System.Windows.Forms.TextBox txtXSpan;
        private System.Windows.Forms.Label lblXName;
        private System.Windows.Forms.Label lblXSpan;
        private System.Windows.Forms.Label lblXPitch;
        private System.Windows.Forms.TextBox txtXPitch;
        /// <summary>
        /// Same item list as cboYName; XName takes its key from the text before the first comma.
        /// </summary>
        private System.Windows.Forms.ComboBox cboXName;
        private System.Windows.Forms.Label lblPrompt;

        /// <summary>
        /// Esc instance handed in through the constructor.
        /// </summary>
        private Esc m_Esc = null;
        /// <summary>
        /// Starts true, so closing by any route other than a successful OK (the Cancel button, the
        /// Esc key through CancelButton, or the window's close box) leaves Cancel reporting true.
        /// </summary>
        private bool m_Cancel = true;
        private System.ComponentModel.IContainer components = null;

        //------------------------------
        // 概  要：コンストラクタ
        // 引  数：
        // 備  考：
        //------------------------------
        public frmGenerateBaseLines(Esc esc)
        {
            // Creates every control before the Esc reference is stored; the properties and
            // handlers all dereference these controls.
            this.InitializeComponent();
            this.m_Esc = esc;
        }
        #region プロパティ
        /// <summary>
        /// False only after btnOk_Click has passed Check; every other way of closing keeps the
        /// initial true.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this.m_Cancel;
            }
        }
        /// <summary>
        /// Convert.ToSingle throws FormatException on text that is not a number; Check confirms the
        /// text is numeric and greater than zero before OK can close the form. The setter writes
        /// value.ToString() back into the box.
        /// </summary>
        public float XPitch
        {
            get
            {
                return Convert.ToSingle(this.txtXPitch.Text);
            }
            set
            {
                this.txtXPitch.Text = value.ToString();
            }
        }
        /// <summary>
        /// Y counterpart of XPitch, with the same conversion and the same failure on non-numeric
        /// text.
        /// </summary>
        public float YPitch
        {
            get
            {
                return Convert.ToSingle(this.txtYPitch.Text);
            }
            set
            {
                this.txtYPitch.Text = value.ToString();
            }
        }
        /// <summary>
        /// Convert.ToInt32 throws on empty or non-integer text. Check only lets through digit
        /// strings matching ^[1-9][0-9]*$, but a digit string beyond Int32 range still passes that
        /// pattern and makes this throw OverflowException.
        /// </summary>
        public int NofXSpan       // スパンは多め
        {
            get
            {
                return Convert.ToInt32(this.txtXSpan.Text);
            }
        }
        /// <summary>
        /// Y counterpart of NofXSpan, parsed the same way.
        /// </summary>
        public int NofYSpan       // スパンは多め
        {
            get
            {
                return Convert.ToInt32(this.txtYSpan.Text);
            }
        }
        /// <summary>
        /// Returns the series key, for example "X1" from "X1, X2, X3, …" or "い" from "い,ろ,は, …".
        /// With no selection the combo text is empty, Split returns one empty element, and the
        /// result is "".
        /// </summary>
        public string XName
        {
            get
            {
                string[] parts = this.cboXName.Text.Split(new char[] { ',' });
                return parts[0];
            }
        }
        public string YName
        {
            get
            {
                string[] parts = this.cboYName.Text.Split(new char[] { ',' });
                return parts[0];
            }
        }
        /// <summary>
        /// Raw start-name text as typed or as auto-filled by the combo and checkbox handlers; it is
        /// not trimmed or validated here.
        /// </summary>
        public string XStart
        {
            get
            {
                return this.txtXStart.Text;
            }
        }
        public string YStart
        {
            get
            {
                return this.txtYStart.Text;
            }
        }
        /// <summary>
        /// Checkbox state that GetNameArray uses to choose between counting up and counting down.
        /// </summary>
        public bool XReverse
        {
            get
            {
                return this.chkXReverse.Checked;
            }
        }
        public bool YReverse
        {
            get
            {
                return this.chkYReverse.Checked;
            }
        }
        /// <summary>
        /// Recomputed on every read by GetNameArray(false), so it throws if the X span text is not
        /// a valid integer at that moment.
        /// </summary>
        public string[] XNameArray
        {
            get
            {
                return this.GetNameArray(false);
            }
        }
        /// <summary>
        /// Y counterpart, built by GetNameArray(true) from the Y controls.
        /// </summary>
        public string[] YNameArray
        {
            get
            {
                return this.GetNameArray(true);
            }
        }
        #endregion
        //------------------------------
        // 概  要：初期表示処理
        // 引  数：なし
        //         なし
        // 戻り値：なし
        // 備  考：
        //------------------------------
        private void frmGenerateBaseLines_Load(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is restored in finally, so an exception while filling defaults
                // cannot leave it stuck.
                this.Cursor = Cursors.WaitCursor;

                // ﾀｲﾄﾙ編集
                this.Text = Application.ProductName + ":通り芯生成";

                // Default pitch for both directions is 910.
                this.txtXPitch.Text = "910";
                this.txtYPitch.Text = "910";
                // X defaults to the first item ("X1" series) and Y to the second ("Y1" series).
                // The start names are then set by hand because the SelectedIndexChanged handlers
                // are not attached until AddHandler runs in finally.
                this.cboXName.SelectedIndex = 0;
                this.cboYName.SelectedIndex = 1;
                this.txtXStart.Text = "X1";
                this.txtYStart.Text = "Y1";
            }
            catch (Exception ex)
            {
                // A failure is reported in a message box; finally still runs AddHandler, so the
                // form stays usable with whatever defaults were already set.
                MessageBox.Show(ex.Message,
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                return;
            }
            finally
            {
                // ｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ追加
                this.AddHandler();

                // Reached on both the normal and the exception path, after AddHandler has
                // connected every hint, series, reverse and button handler.
                this.Cursor = Cursors.Default;
            }
        }
        //------------------------------
        // 概　要：MouseEnterｲﾍﾞﾝﾄ
        // 引　数：sender：ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ
        //         ｅ　　：ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄのｲﾍﾞﾝﾄﾃﾞｰﾀ
        // 戻り値：
        // 備　考：
        //------------------------------
        private void Control_MouseEnter(object sender, System.EventArgs e)
        {
            // Only the twelve controls listed in AddHandler route here, and each of those names
            // has a case below.
            Control ctrl = (Control)sender;

            // Matches on the Name strings assigned in InitializeComponent; renaming a control in
            // the designer without updating these cases drops it into the default branch and
            // leaves an empty hint.
            switch (ctrl.Name)
            {
                case "txtXPitch":
                case "txtYPitch":
                    this.sl.Text = "通り芯ﾋﾟｯﾁ(mm)を入力します。";
                    break;
                case "txtXSpan":
                case "txtYSpan":
                    this.sl.Text = "通り芯のｽﾊﾟﾝ数を入力します。";
                    break;
                case "cboXName":
                case "cboYName":
                    this.sl.Text = "通り芯の名称区分を選択します。";
                    break;
                case "txtXStart":
                case "txtYStart":
                    this.sl.Text = "通り芯のｽﾀｰﾄ名称を入力します。";
                    break;
                case "chkXReverse":
                case "chkYReverse":
                    this.sl.Text = "通り芯を逆順に配置する場合、ﾁｪｯｸします。";
                    break;
                case "btnOk":
                    this.sl.Text = "設定に従い通り芯を配置します。";
                    break;
                case "btnCancel":
                    this.sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";
                    break;
                default:
                    // A control with an unlisted name gets an empty hint rather than the previous
                    // control's text.
                    this.sl.Text = string.Empty;
                    break;
            }
        }
        //------------------------------
        // 概　要：MouseLeaveｲﾍﾞﾝﾄ
        // 引　数：sender：ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄ
        //         ｅ　　：ｲﾍﾞﾝﾄ発生ｵﾌﾞｼﾞｪｸﾄのｲﾍﾞﾝﾄﾃﾞｰﾀ
        // 戻り値：
        // 備　考：
        //------------------------------
        private void Control_MouseLeave(object sender, System.EventArgs e)
        {
            // Shared by all twelve controls, so moving between controls clears the hint before the
            // next MouseEnter sets a new one.
            this.sl.Text = string.Empty;
        }

        //------------------------------
        // 概  要：X方向通り芯の名称区分ｺﾝﾎﾞｸﾞﾘｯﾄﾞｲﾍﾞﾝﾄ
        // 引  数：sender：X方向通り芯の名称区分ｺﾝﾎﾞｸﾞﾘｯﾄﾞ
        //         e　　：EventArgs
        // 戻り値：
        // 備  考：名称区分に従い、ｽﾀｰﾄ名称を自動編集する
        //------------------------------
        private void cboXName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 only when nothing is selected, and then there is no series text
            // to split.
            if (this.cboXName.SelectedIndex == -1) return;

            // The first piece is also the forward start name for each series: "X1", "Y1", "1",
            // "A", "い" or "イ".
            String[] s = this.cboXName.Text.Split(',');          // 分割文字：半角ｶﾝﾏ

            // Resets the start to the forward start even when reverse is already checked; the
            // reverse start is only recomputed when the checkbox itself changes.
            this.txtXStart.Text = s[0];
        } // cboXName_SelectedIndexChanged

        //------------------------------
        // 概  要：Y方向通り芯の名称区分ｺﾝﾎﾞｸﾞﾘｯﾄﾞｲﾍﾞﾝﾄ
        // 引  数：sender：Y方向通り芯の名称区分ｺﾝﾎﾞｸﾞﾘｯﾄﾞ
        //         e　　：EventArgs
        // 戻り値：
        // 備  考：名称区分に従い、ｽﾀｰﾄ名称を自動編集する
        //------------------------------
        private void cboYName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Same guard as the X handler; with no selection the Y start name is left as it is.
            if (this.cboYName.SelectedIndex == -1) return;

            String[] s = this.cboYName.Text.Split(',');          // 分割文字：半角ｶﾝﾏ

            // As on the X side, this writes the forward start regardless of chkYReverse.
            this.txtYStart.Text = s[0];
        } // cboYName_SelectedIndexChanged

        //------------------------------
        // 概  要：X方向通り芯の逆順ﾁｪｯｸﾎﾞｯｸｽﾁｪﾝｼﾞｲﾍﾞﾝﾄ
        // 引  数：sender：X方向通り芯の逆順ﾁｪｯｸﾎﾞｯｸｽ
        //         e　　：EventArgs
        // 戻り値：
        // 備  考：ﾁｪｯｸ状態に従い、ｽﾀｰﾄ名称を自動編集する
        //------------------------------
        private void chkXReverse_CheckedChanged(Object sender, EventArgs e)
        {
            // Leaves the start name untouched while the span text is not numeric or no series is
            // selected, so toggling with an empty span box does nothing.
            if (!Information.IsNumeric(this.txtXSpan.Text) || this.cboXName.SelectedIndex == -1) return;

            // n spans bound n + 1 lines, so the reverse start is the (n + 1)th name in the series;
            // that last name becomes the first entry GetNameArray emits when counting down.
            int nX = Convert.ToInt32(this.txtXSpan.Text);

            // The first character of the display text identifies the series; all six items begin
            // with X, Y, 1, A, い or イ.
            switch (this.cboXName.Text.Substring(0, 1))
            {
                case "X":
                    // Example: span 5, checked → "X6", which GetNameArray turns into X6, X5, …,
                    // X1; unchecked → "X1".
                    if (this.chkXReverse.Checked)
                        this.txtXStart.Text = "X" + (nX + 1).ToString();
                    else
                        this.txtXStart.Text = "X1";
                    break;
                case "Y":
                    if (this.chkXReverse.Checked)
                        this.txtXStart.Text = "Y" + (nX + 1).ToString();
                    else
                        this.txtXStart.Text = "Y1";
                    break;
                case "1":
                    // Plain numbers follow the same rule: span 5 with reverse gives "6", otherwise
                    // "1".
                    if (this.chkXReverse.Checked)
                        this.txtXStart.Text = (nX + 1).ToString();
                    else
                        this.txtXStart.Text = "1";
                    break;
                // Zero-based index nX picks the (nX + 1)th letter: span 5 → AA[5] = "F", so
                // reverse runs F, E, D, C, B, A.
                case "A":
                    // ｱﾙﾌｧﾍﾞｯﾄ Array
                    String s = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                    char[] AA = s.ToCharArray();

                    // With 26 or more spans there is no such letter and "-" is written; Check's
                    // letter pattern rejects "-", so OK will not close with it.
                    if (this.chkXReverse.Checked)
                        this.txtXStart.Text = (nX >= 0 && nX < AA.Length) ? AA[nX].ToString() : "-";
                    else
                        this.txtXStart.Text = "A";
                    break;
                // Same indexing into the いろは sequence, with "-" when the span count runs past the
                // end of the table.
                case "い":
                    // いろは Array
                    String s1 = "いろはにほへとちりぬるをわかよたれそつねならむうゐのおくやまけふこえてあさきゆめみしゑひもせすん";
                    char[] kana = s1.ToCharArray();

                    if (this.chkXReverse.Checked)
                        this.txtXStart.Text = (nX >= 0 && nX < kana.Length) ? kana[nX].ToString() : "-";
                    else
                        this.txtXStart.Text = "い";
                    break;
                // Katakana variant of the same lookup.
                case "イ":
                    // ｲﾛﾊ Array
                    String s2 = "イロハニホヘトチリヌルヲワカヨタレソツネナラムウヰノオクヤマケフコエテアサキユメミシヱヒモセスン";
                    char[] Kana = s2.ToCharArray();

                    if (this.chkXReverse.Checked)
                        this.txtXStart.Text = (nX >= 0 && nX < Kana.Length) ? Kana[nX].ToString() : "-";
                    else
                        this.txtXStart.Text = "イ";
                    break;
                default:
                    // Any other first character leaves the start name unchanged.
                    return;
            }
        } // chkXReverse_CheckedChanged

        //------------------------------
        // 概  要：Y方向通り芯の逆順ﾁｪｯｸﾎﾞｯｸｽﾁｪﾝｼﾞｲﾍﾞﾝﾄ
        // 引  数：sender：Y方向通り芯の逆順ﾁｪｯｸﾎﾞｯｸｽ
        //         e　　：EventArgs
        // 戻り値：
        // 備  考：ﾁｪｯｸ状態に従い、ｽﾀｰﾄ名称を自動編集する
        //------------------------------
        private void chkYReverse_CheckedChanged(Object sender, EventArgs e)
        {
            // Same guards as the X handler, applied to the Y span box and series combo.
            if (!Information.IsNumeric(this.txtYSpan.Text) || this.cboYName.SelectedIndex == -1) return;

            // Span count for Y; the reverse start is the (nY + 1)th name in the chosen series.
            int nY = Convert.ToInt32(this.txtYSpan.Text);

            // Branches mirror chkXReverse_CheckedChanged exactly, writing into txtYStart instead.
            switch (this.cboYName.Text.Substring(0, 1))
            {
                case "X":
                    if (this.chkYReverse.Checked)
                        this.txtYStart.Text = "X" + (nY + 1).ToString();
                    else
                        this.txtYStart.Text = "X1";
                    break;
                case "Y":
                    if (this.chkYReverse.Checked)
                        this.txtYStart.Text = "Y" + (nY + 1).ToString();
                    else
                        this.txtYStart.Text = "Y1";
                    break;
                case "1":
                    if (this.chkYReverse.Checked)
                        this.txtYStart.Text = (nY + 1).ToString();
                    else
                        this.txtYStart.Text = "1";
                    break;
                case "A":
                    // ｱﾙﾌｧﾍﾞｯﾄ Array
                    String s = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                    char[] AA = s.ToCharArray();

                    if (this.chkYReverse.Checked)
                        this.txtYStart.Text = (nY >= 0 && nY < AA.Length) ? AA[nY].ToString() : "-";
                    else
                        this.txtYStart.Text = "A";
                    break;
                case "い":
                    // いろは Array
                    String s1 = "いろはにほへとちりぬるをわかよたれそつねならむうゐのおくやまけふこえてあさきゆめみしゑひもせすん";
                    char[] kana = s1.ToCharArray();

                    if (this.chkYReverse.Checked)
                        this.txtYStart.Text = (nY >= 0 && nY < kana.Length) ? kana[nY].ToString() : "-";
                    else
                        this.txtYStart.Text = "い";
                    break;
                case "イ":
                    // ｲﾛﾊ Array
                    String s2 = "イロハニホヘトチリヌルヲワカヨタレソツネナラムウヰノオクヤマケフコエテアサキユメミシヱヒモセスン";
                    char[] Kana = s2.ToCharArray();

                    if (this.chkYReverse.Checked)
                        this.txtYStart.Text = (nY >= 0 && nY < Kana.Length) ? Kana[nY].ToString() : "-";
                    else
                        this.txtYStart.Text = "イ";
                    break;
                default:
                    return;
            }
        } // chkYReverse_CheckedChanged

        //------------------------------
        // 概　要：OKﾎﾞﾀﾝClickｨﾍﾞﾝﾄ
        // 引　数：なし
        // 戻り値：なし
        // 備　考：
        //------------------------------
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Check marks every bad field at once. On failure the form stays open and m_Cancel
            // keeps its true value.
            if (this.Check() == false)
            {
                MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Must be cleared before Close so that Cancel reads false once the dialog is gone.
            this.m_Cancel = false;
            this.Close();
        }
        //------------------------------
        // 概　要：ｷｬﾝｾﾙﾎﾞﾀﾝClickｨﾍﾞﾝﾄ
        // 引　数：なし
        // 戻り値：なし
        // 備　考：
        //------------------------------
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes with m_Cancel still true. The button also has DialogResult.Cancel and
            // CausesValidation false in the designer code.
            this.Close();
        }
        //------------------------------
        // 概　要：ｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ追加
        // 引　数：なし
        // 戻り値：なし
        // 備　考：
        //------------------------------
        private void AddHandler()
        {
            // MouseEnter
            this.txtXPitch.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtYPitch.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtXSpan.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtYSpan.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.cboXName.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.cboYName.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtXStart.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtYStart.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.chkXReverse.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.chkYReverse.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.btnOk.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.btnCancel.MouseEnter += new EventHandler(this.Control_MouseEnter);

            // MouseLeave
            this.txtXPitch.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtYPitch.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtXSpan.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtYSpan.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.cboXName.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.cboYName.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtXStart.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtYStart.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.chkXReverse.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.chkYReverse.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.btnOk.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.btnCancel.MouseLeave += new EventHandler(this.Control_MouseLeave);

            // SelectedIndexChange
            this.cboXName.SelectedIndexChanged += new EventHandler(this.cboXName_SelectedIndexChanged);
            this.cboYName.SelectedIndexChanged += new EventHandler(this.cboYName_SelectedIndexChanged);
            // The reverse start is computed from the span count at the moment the box is toggled;
            // editing the span count afterwards does not update it.
            this.chkXReverse.CheckedChanged += new EventHandler(this.chkXReverse_CheckedChanged);
            this.chkYReverse.CheckedChanged += new EventHandler(this.chkYReverse_CheckedChanged);

            // The buttons are wired here rather than in InitializeComponent, so OK (and Enter
            // through AcceptButton) reaches btnOk_Click only after Load has run AddHandler.
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
        }
        //------------------------------
        // 概  要：通り芯名称列取得
        // 引  数：isY - true:Y方向
        //              false:X方向
        // 戻り値：通り芯名称の配列
        // 備  考：
        //------------------------------
        private string[] GetNameArray(bool isY)
        {
            // Starts from the X inputs and swaps in the Y inputs when isY is true; both paths then
            // share one generator.
            string sName = this.XName;
            // One more name than spans, for example 3 spans → 4 names. NofXSpan throws on an
            // invalid span, so this is safe to call only after Check passes.
            int nMax = this.NofXSpan + 1;
            string sStart = this.txtXStart.Text;
            bool bReverse = this.XReverse;

            if (isY)
            {
                sName = this.YName;
                nMax = this.NofYSpan + 1;
                sStart = this.txtYStart.Text;
                bReverse = this.YReverse;
            }

            //ﾊﾟﾗﾒｰﾀ
            string[] sArray = new string[nMax];
            // Only the X1/Y1 branch uses this prefix and nNumber; the other branches step the
            // start string itself.
            string sAlphabet = string.Empty;
            int nNumber = 0;

            // An empty or unknown key falls to default, which fills every slot with "-".
            switch (sName)
            {
                case "X1":
                case "Y1":
                    // The first character is kept as typed, so a lower-case "x3" accepted by Check
                    // stays lower-case. Example: start "X3", 2 spans → X3, X4, X5 forward, or X3,
                    // X2, X1 in reverse.
                    sAlphabet = sStart.Substring(0, 1);
                    nNumber = Convert.ToInt32(sStart.Substring(1));
                    if (!bReverse)
                        for (int i = 0; i < nMax; i++)
                        {
                            sArray[i] = sAlphabet + nNumber.ToString();
                            nNumber++;
                        }
                    else
                        // 逆順の場合、指定名称があたまにくる
                        for (int i = 0; i < nMax; i++)
                        {
                            sArray[i] = sAlphabet + nNumber.ToString();
                            // Nothing stops the count at zero: start "X1" with 3 spans in reverse
                            // yields X1, X0, X-1, X-2.
                            nNumber--;
                        }
                    break;
                case "1":
                    // The whole start text is the number: start "5" with 2 spans gives 5, 6, 7, or
                    // 5, 4, 3 in reverse, again continuing below zero if needed.
                    nNumber = Convert.ToInt32(sStart);
                    if (!bReverse)
                        for (int i = 0; i < nMax; i++)
                        {
                            sArray[i] = nNumber.ToString();
                            nNumber++;
                        }
                    else
                        for (int i = 0; i < nMax; i++)
                        {
                            sArray[i] = nNumber.ToString();
                            nNumber--;
                        }
                    break;
                case "A":
                    // Once a step returns "-", every later step also returns "-", because "-" is
                    // not a letter. Example: start "Y", 3 spans forward → Y, Z, -, -.
                    string sStn = sStart;
                    if (!bReverse)
                        for (int i = 0; i < nMax; i++)
                        {
                            // A start of several letters such as "AB" passes Check but is not a
                            // single table letter, so only the first slot is named and the rest
                            // become "-".
                            sArray[i] = sStn;
                            sStn = GetNextAlphabet(sStn);
                        }
                    else
                        for (int i = 0; i < nMax; i++)
                        {
                            sArray[i] = sStn;
                            sStn = GetPrevAlphabet(sStn);
                        }
                    break;
                // Steps through the いろは table one character at a time; past "ん" going forward or
                // before "い" in reverse, the remaining slots become "-".
                case "い":
                    if (!bReverse)
                        for (int i = 0; i < nMax; i++)
                        {
                            sArray[i] = sStart;
                            sStart = GetNextKana(sStart);
                        }
                    else
                        for (int i = 0; i < nMax; i++)
                        {
                            sArray[i] = sStart;
                            sStart = GetPrevKana(sStart);
                        }
                    break;
                // Katakana equivalent of the branch above, with the same "-" fill once the table
                // ends.
                case "イ":
                    if (!bReverse)
                        for (int i = 0; i < nMax; i++)
                        {
                            sArray[i] = sStart;
                            sStart = GetNextKatakana(sStart);
                        }
                    else
                        for (int i = 0; i < nMax; i++)
                        {
                            sArray[i] = sStart;
                            sStart = GetPrevKatakana(sStart);
                        }
                    break;
                default:
                    // Reached when no series key matched, for example with no combo selection, so
                    // the caller still gets nMax entries.
                    for (int i = 0; i < nMax; i++)
                    {
                        sArray[i] = "-";
                    }
                    break;
            }

            return sArray;
        }
        //------------------------------
        // 概  要：次のｱﾙﾌｧﾍﾞｯﾄ取得
        // 引  数：alphabet：ｱﾙﾌｧﾍﾞｯﾄ
        // 戻り値：次のｱﾙﾌｧﾍﾞｯﾄ
        //                        -:対象外
        // 備  考：
        //------------------------------
        private string GetNextAlphabet(string alphabet)
        {
            // Upper or lower case is chosen by whether the input occurs in the lowercase alphabet,
            // so the result keeps the input's case: "b" → "c", "B" → "C".
            string sAlphabetU = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string sAlphabetL = sAlphabetU.ToLower();
            bool bLower = (sAlphabetL.IndexOf(alphabet) != -1);
            char[] alphabetArray = sAlphabetU.ToCharArray();

            if (bLower) alphabetArray = sAlphabetL.ToCharArray();

            for (int i = 0; i < alphabetArray.Length; i++)
            {
                // The last letter is never compared, so "Z" or "z" returns "-", as does any input
                // that is not exactly one letter, including "-".
                if (i < (alphabetArray.Length - 1))
                    if (alphabetArray[i].ToString() == alphabet) return alphabetArray[i + 1].ToString();
            }

            return "-";
        }
        //------------------------------
        // 概  要：前のｱﾙﾌｧﾍﾞｯﾄ取得
        // 引  数：alphabet：ｱﾙﾌｧﾍﾞｯﾄ
        // 戻り値：ひとつ前のｱﾙﾌｧﾍﾞｯﾄ
        //                        -:対象外
        // 備  考：
        //------------------------------
        private string GetPrevAlphabet(string alphabet)
        {
            // Same case selection as GetNextAlphabet.
            string sAlphabetU = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string sAlphabetL = sAlphabetU.ToLower();
            bool bLower = (sAlphabetL.IndexOf(alphabet) != -1);
            char[] alphabetArray = sAlphabetU.ToCharArray();

            if (bLower) alphabetArray = sAlphabetL.ToCharArray();

            for (int i = 0; i < alphabetArray.Length; i++)
            {
                // Index 0 is skipped, so "A" or "a" has no predecessor and returns "-".
                if (i > 0)
                    if (alphabetArray[i].ToString() == alphabet) return alphabetArray[i - 1].ToString();
            }

            return "-";
        }
        //------------------------------
        // 概  要：次のかな取得
        // 引  数：kana：かな
        // 戻り値：次のかな
        //                  -:対象外
        // 備  考：
        //------------------------------
        private string GetNextKana(string kana)
        {
            // The same いろは table is used by the reverse handlers and Check; the names stay
            // consistent only while all the copies stay identical.
            String s1 = "いろはにほへとちりぬるをわかよたれそつねならむうゐのおくやまけふこえてあさきゆめみしゑひもせすん";
            char[] kanaArray = s1.ToCharArray();

            for (int i = 0; i < kanaArray.Length; i++)
            {
                // "ん", the last entry, yields "-", as does any string that is not a single table
                // character.
                if (i < (kanaArray.Length - 1))
                    if (kanaArray[i].ToString() == kana) return kanaArray[i + 1].ToString();
            }

            return "-";
        }
        //------------------------------
        // 概  要：前のかな取得
        // 引  数：kana：かな
        // 戻り値：ひとつ前のかな
        //                        -:対象外
        // 備  考：
        //------------------------------
        private string GetPrevKana(string kana)
        {
            String s1 = "いろはにほへとちりぬるをわかよたれそつねならむうゐのおくやまけふこえてあさきゆめみしゑひもせすん";
            char[] kanaArray = s1.ToCharArray();

            for (int i = 0; i < kanaArray.Length; i++)
            {
                // "い", the first entry, has no predecessor and yields "-".
                if (i > 0)
                    if (kanaArray[i].ToString() == kana) return kanaArray[i - 1].ToString();
            }

            return "-";
        }

        //------------------------------
        // 概  要：次のカナ取得
        // 引  数：kana：カナ
        // 戻り値：次のカナ
        //                  -:対象外
        // 備  考：
        //------------------------------
        private string GetNextKatakana(string kana)
        {
            // Katakana table with the same order as the hiragana one, so stepping matches
            // GetNextKana position for position.
            string s1 = "イロハニホヘトチリヌルヲワカヨタレソツネナラムウヰノオクヤマケフコエテアサキユメミシヱヒモセスン";
            char[] kanaArray = s1.ToCharArray();

            for (int i = 0; i < kanaArray.Length; i++)
            {
                if (i < (kanaArray.Length - 1))
                    if (kanaArray[i].ToString() == kana) return kanaArray[i + 1].ToString();
            }

            return "-";
        }
        //------------------------------
        // 概  要：前のカナ取得
        // 引  数：kana：カナ
        // 戻り値：ひとつ前のカナ
        //                        -:対象外
        // 備  考：
        //------------------------------
        private string GetPrevKatakana(string kana)
        {
            string s1 = "イロハニホヘトチリヌルヲワカヨタレソツネナラムウヰノオクヤマケフコエテアサキユメミシヱヒモセスン";
            char[] kanaArray = s1.ToCharArray();

            for (int i = 0; i < kanaArray.Length; i++)
            {
                // "イ" at index 0 returns "-"; every other table character returns the one before
                // it.
                if (i > 0)
                    if (kanaArray[i].ToString() == kana) return kanaArray[i - 1].ToString();
            }

            return "-";
        }

        //------------------------------
        // 概  要：入力値のﾁｪｯｸ処理
        // 引  数：
        // 戻り値：bool：True 問題なし
        //               False　問題あり
        // 備  考：
        //------------------------------
        private bool Check()
        {
            // Every field is tested even after a failure, so all error icons appear together; the
            // result is false if any test failed.
            bool b = true;

            // Removes icons left by an earlier failed attempt before new ones are set.
            Esc.ClearErrIcon(this.err, this);

            // Information.IsNumeric screens the text before Convert.ToSingle, so the conversion
            // does not see non-numeric input; zero and negative pitches are then rejected.
            if (Information.IsNumeric(this.txtXPitch.Text))
            {
                float flt = Convert.ToSingle(this.txtXPitch.Text);

                if (flt <= 0)
                {
                    b = false;
                    this.err.SetError(this.txtXPitch, "0より大きい数値を入力して下さい。");
                }
            }
            else
            {
                b = false;
                this.err.SetError(this.txtXPitch, "0より大きい数値を入力して下さい。");
            }

            if (Information.IsNumeric(this.txtYPitch.Text))
            {
                float flt = Convert.ToSingle(this.txtYPitch.Text);

                if (flt <= 0)
                {
                    b = false;
                    this.err.SetError(this.txtYPitch, "0より大きい数値を入力して下さい。");
                }
            }
            else
            {
                b = false;
                this.err.SetError(this.txtYPitch, "0より大きい数値を入力して下さい。");
            }

            if (this.txtXSpan.Text != string.Empty)
            {
                // Positive integer without leading zeros: "3" and "12" pass, while "0", "03", "-1"
                // and "1.0" fail.
                Match match = Regex.Match(this.txtXSpan.Text, @"^[1-9][0-9]*$");

                if (!match.Success)
                {
                    b = false;
                    this.err.SetError(this.txtXSpan, "0より大きい整数を入力して下さい。");
                }
            }
            else
            {
                b = false;
                this.err.SetError(this.txtXSpan, "0より大きい整数を入力して下さい。");
            }

            if (this.txtYSpan.Text != string.Empty)
            {
                Match match = Regex.Match(this.txtYSpan.Text, @"^[1-9][0-9]*$");

                if (!match.Success)
                {
                    b = false;
                    this.err.SetError(this.txtYSpan, "0より大きい整数を入力して下さい。");
                }
            }
            else
            {
                b = false;
                this.err.SetError(this.txtYSpan, "0より大きい整数を入力して下さい。");
            }

            if (this.txtXStart.Text != string.Empty)
            {
                // X1 series: at least two characters, the first "X" in either case, and the rest a
                // non-negative integer without leading zeros. "X0" and "x12" pass; "X", "X01" and
                // "Y1" fail.
                if (this.XName == "X1")
                {
                    if (this.txtXStart.Text.Length > 1)
                    {
                        string sAlphabet = this.txtXStart.Text.Substring(0, 1);
                        string sNumber = this.txtXStart.Text.Substring(1);

                        Match match = Regex.Match(sNumber, @"^(0|[1-9][0-9]*)$");

                        if (sAlphabet.ToUpper() != "X" || !match.Success)
                        {
                            b = false;
                            this.err.SetError(this.txtXStart, "「X*」(*は0以上の整数)の形式で入力して下さい。");
                        }
                    }
                    else
                    {
                        b = false;
                        this.err.SetError(this.txtXStart, "「X*」(*は0以上の整数)の形式で入力して下さい。");
                    }
                }
                else if (this.XName == "Y1")
                {
                    if (this.txtXStart.Text.Length > 1)
                    {
                        string sAlphabet = this.txtXStart.Text.Substring(0, 1);
                        string sNumber = this.txtXStart.Text.Substring(1);

                        Match match = Regex.Match(sNumber, @"^(0|[1-9][0-9]*)$");

                        if (sAlphabet.ToUpper() != "Y" || !match.Success)
                        {
                            b = false;
                            this.err.SetError(this.txtXStart, "「Y*」(*は0以上の整数)の形式で入力して下さい。");
                        }
                    }
                    else
                    {
                        b = false;
                        this.err.SetError(this.txtXStart, "「Y*」(*は0以上の整数)の形式で入力して下さい。");
                    }
                }
                else if (this.XName == "1")
                {
                    // The start must be a non-negative integer with no leading zeros; "0" is
                    // allowed here although the span count must be at least 1.
                    if (this.txtXStart.Text.Length > 0)
                    {
                        Match match = Regex.Match(this.txtXStart.Text, @"^(0|[1-9][0-9]*)$");

                        if (!match.Success)
                        {
                            b = false;
                            this.err.SetError(this.txtXStart, "0以上の整数を入力して下さい。");
                        }
                    }
                    else
                    {
                        b = false;
                        this.err.SetError(this.txtXStart, "0以上の整数を入力して下さい。");
                    }
                }
                else if (this.XName == "A")
                {
                    if (this.txtXStart.Text.Length > 0)
                    {
                        // The pattern is unanchored, so any text containing a letter passes, for
                        // example "A1" or "AB". GetNameArray then names only the first slot and
                        // fills the rest with "-".
                        Match match = Regex.Match(this.txtXStart.Text, @"[a-zA-Z]");

                        if (!match.Success)
                        {
                            b = false;
                            this.err.SetError(this.txtXStart, "ｱﾙﾌｧﾍﾞｯﾄを入力して下さい。");
                        }
                    }
                    else
                    {
                        b = false;
                        this.err.SetError(this.txtXStart, "ｱﾙﾌｧﾍﾞｯﾄを入力して下さい。");
                    }
                }
                else if (this.XName == "い")
                {
                    if (this.txtXStart.Text.Length > 0)
                    {
                        //いろは String
                        String s1 = "いろはにほへとちりぬるをわかよたれそつねならむうゐのおくやまけふこえてあさきゆめみしゑひもせすん";

                        // IndexOf is a substring test, so a run of consecutive table characters
                        // such as "いろ" also passes; such a start again leaves later names as "-".
                        if (s1.IndexOf(this.txtXStart.Text) == -1)
                        {
                            b = false;
                            this.err.SetError(this.txtXStart, "いろはを入力して下さい。");
                        }
                    }
                    else
                    {
                        b = false;
                        this.err.SetError(this.txtXStart, "いろはを入力して下さい。");
                    }
                }
                else if (this.XName == "イ")
                {
                    if (this.txtXStart.Text.Length > 0)
                    {
                        //イロハ String
                        String s2 = "イロハニホヘトチリヌルヲワカヨタレソツネナラムウヰノオクヤマケフコエテアサキユメミシヱヒモセスン";

                        // Same substring test against the katakana table.
                        if (s2.IndexOf(this.txtXStart.Text) == -1)
                        {
                            b = false;
                            this.err.SetError(this.txtXStart, "イロハを入力して下さい。");
                        }
                    }
                    else
                    {
                        b = false;
                        this.err.SetError(this.txtXStart, "イロハを入力して下さい。");
                    }
                }
            }
            else
            {
                b = false;
                // An empty start fails regardless of series; when the key matches no branch,
                // non-empty text is all that is required.
                this.err.SetError(this.txtXStart, "X方向(縦)通り芯のｽﾀｰﾄ(左端)名称を入力して下さい。");
            }

            // Y start checks mirror the X ones field for field, with messages attached to
            // txtYStart.
            if (this.txtYStart.Text != string.Empty)
            {
                if (this.YName == "X1")
                {
                    if (this.txtYStart.Text.Length > 1)
                    {
                        string sAlphabet = this.txtYStart.Text.Substring(0, 1);
                        string sNumber = this.txtYStart.Text.Substring(1);

                        Match match = Regex.Match(sNumber, @"^(0|[1-9][0-9]*)$");

                        if (sAlphabet.ToUpper() != "X" || !match.Success)
                        {
                            b = false;
                            this.err.SetError(this.txtYStart, "「X*」(*は0以上の整数)の形式で入力して下さい。");
                        }
                    }
                    else
                    {
                        b = false;
                        this.err.SetError(this.txtYStart, "「X*」(*は0以上の整数)の形式で入力して下さい。");
                    }
                }
                else if (this.YName == "Y1")
                {
                    if (this.txtYStart.Text.Length > 1)
                    {
                        string sAlphabet = this.txtYStart.Text.Substring(0, 1);
                        string sNumber = this.txtYStart.Text.Substring(1);

                        Match match = Regex.Match(sNumber, @"^(0|[1-9][0-9]*)$");

                        if (sAlphabet.ToUpper() != "Y" || !match.Success)
                        {
                            b = false;
                            this.err.SetError(this.txtYStart, "「Y*」(*は0以上の整数)の形式で入力して下さい。");
                        }
                    }
                    else
                    {
                        b = false;
                        this.err.SetError(this.txtYStart, "「Y*」(*は0以上の整数)の形式で入力して下さい。");
                    }
                }
                else if (this.YName == "1")
                {
                    if (this.txtYStart.Text.Length > 0)
                    {
                        Match match = Regex.Match(this.txtYStart.Text, @"^(0|[1-9][0-9]*)$");

                        if (!match.Success)
                        {
                            b = false;
                            this.err.SetError(this.txtYStart, "0以上の整数を入力して下さい。");
                        }
                    }
                    else
                    {
                        b = false;
                        this.err.SetError(this.txtYStart, "0以上の整数を入力して下さい。");
                    }
                }
                else if (this.YName == "A")
                {
                    if (this.txtYStart.Text.Length > 0)
                    {
                        Match match = Regex.Match(this.txtYStart.Text, @"[a-zA-Z]");

                        if (!match.Success)
                        {
                            b = false;
                            this.err.SetError(this.txtYStart, "ｱﾙﾌｧﾍﾞｯﾄを入力して下さい。");
                        }
                    }
                    else
                    {
                        b = false;
                        this.err.SetError(this.txtYStart, "ｱﾙﾌｧﾍﾞｯﾄを入力して下さい。");
                    }
                }
                else if (this.YName == "い")
                {
                    if (this.txtYStart.Text.Length > 0)
                    {
                        //いろは String
                        String s1 = "いろはにほへとちりぬるをわかよたれそつねならむうゐのおくやまけふこえてあさきゆめみしゑひもせすん";

                        if (s1.IndexOf(this.txtYStart.Text) == -1)
                        {
                            b = false;
                            this.err.SetError(this.txtYStart, "いろはを入力して下さい。");
                        }
                    }
                    else
                    {
                        b = false;
                        this.err.SetError(this.txtYStart, "いろはを入力して下さい。");
                    }
                }
                else if (this.YName == "イ")
                {
                    if (this.txtYStart.Text.Length > 0)
                    {
                        //イロハ String
                        String s2 = "イロハニホヘトチリヌルヲワカヨタレソツネナラムウヰノオクヤマケフコエテアサキユメミシヱヒモセスン";

                        if (s2.IndexOf(this.txtYStart.Text) == -1)
                        {
                            b = false;
                            this.err.SetError(this.txtYStart, "イロハを入力して下さい。");
                        }
                    }
                    else
                    {
                        b = false;
                        this.err.SetError(this.txtYStart, "イロハを入力して下さい。");
                    }
                }
            }
            else
            {
                b = false;
                // The empty-start message for Y refers to the bottom edge, where the X one refers
                // to the left edge.
                this.err.SetError(this.txtYStart, "Y方向(横)通り芯のｽﾀｰﾄ(下端)名称を入力して下さい。");
            }

            // True only when no test above has set an error.
            return b;
        }

        #region Windows フォーム デザイナで生成されたコード

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the ErrorProvider created with it in
            // InitializeComponent.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGenerateBaseLines));
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpY = new System.Windows.Forms.GroupBox();
            this.chkYReverse = new System.Windows.Forms.CheckBox();
            this.txtYStart = new System.Windows.Forms.TextBox();
            this.lblYStart = new System.Windows.Forms.Label();
            this.txtYSpan = new System.Windows.Forms.TextBox();
            this.lblYName = new System.Windows.Forms.Label();
            this.lblYSpan = new System.Windows.Forms.Label();
            this.lblYPitch = new System.Windows.Forms.Label();
            this.txtYPitch = new System.Windows.Forms.TextBox();
            this.cboYName = new System.Windows.Forms.ComboBox();
            this.grpX = new System.Windows.Forms.GroupBox();
            this.chkXReverse = new System.Windows.Forms.CheckBox();
            this.txtXStart = new System.Windows.Forms.TextBox();
            this.lblXStart = new System.Windows.Forms.Label();
            this.txtXSpan = new System.Windows.Forms.TextBox();
            this.lblXName = new System.Windows.Forms.Label();
            this.lblXSpan = new System.Windows.Forms.Label();
            this.lblXPitch = new System.Windows.Forms.Label();
            this.txtXPitch = new System.Windows.Forms.TextBox();
            this.cboXName = new System.Windows.Forms.ComboBox();
            this.lblPrompt = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.sts.SuspendLayout();
            this.grpY.SuspendLayout();
            this.grpX.SuspendLayout();
            this.SuspendLayout();
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // sts
            // 
            this.sts.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
            this.sts.Location = new System.Drawing.Point(0, 214);
            this.sts.Name = "sts";
            this.sts.Padding = new System.Windows.Forms.Padding(1, 0, 11, 0);
            this.sts.Size = new System.Drawing.Size(384, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 5;
            // 
            // sl
            // 
            this.sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(302, 182);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(227, 182);
            this.btnOk.Margin = new System.Windows.Forms.Padding(2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            // 
            // grpY
            // 
            this.grpY.Controls.Add(this.chkYReverse);
            this.grpY.Controls.Add(this.txtYStart);
            this.grpY.Controls.Add(this.lblYStart);
            this.grpY.Controls.Add(this.txtYSpan);
            this.grpY.Controls.Add(this.lblYName);
            this.grpY.Controls.Add(this.lblYSpan);
            this.grpY.Controls.Add(this.lblYPitch);
            this.grpY.Controls.Add(this.txtYPitch);
            this.grpY.Controls.Add(this.cboYName);
            this.grpY.Location = new System.Drawing.Point(202, 32);
            this.grpY.Margin = new System.Windows.Forms.Padding(2);
            this.grpY.Name = "grpY";
            this.grpY.Padding = new System.Windows.Forms.Padding(2);
            this.grpY.Size = new System.Drawing.Size(176, 140);
            this.grpY.TabIndex = 1;
            this.grpY.TabStop = false;
            this.grpY.Text = "Y方向(横)";
            // 
            // chkYReverse
            // 
            this.chkYReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkYReverse.Location = new System.Drawing.Point(8, 116);
            this.chkYReverse.Margin = new System.Windows.Forms.Padding(2);
            this.chkYReverse.Name = "chkYReverse";
            this.chkYReverse.Size = new System.Drawing.Size(80, 16);
            this.chkYReverse.TabIndex = 4;
            this.chkYReverse.Text = "逆順:";
            this.chkYReverse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtYStart
            // 
            this.txtYStart.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtYStart.Location = new System.Drawing.Point(72, 92);
            this.txtYStart.Margin = new System.Windows.Forms.Padding(2);
            this.txtYStart.Name = "txtYStart";
            this.txtYStart.Size = new System.Drawing.Size(89, 19);
            this.txtYStart.TabIndex = 3;
            // 
            // lblYStart
            // 
            this.lblYStart.Location = new System.Drawing.Point(8, 92);
            this.lblYStart.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblYStart.Name = "lblYStart";
            this.lblYStart.Size = new System.Drawing.Size(64, 16);
            this.lblYStart.TabIndex = 8;
            this.lblYStart.Text = "ｽﾀｰﾄ名称:";
            this.lblYStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtYSpan
            // 
            this.txtYSpan.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtYSpan.Location = new System.Drawing.Point(72, 44);
            this.txtYSpan.Margin = new System.Windows.Forms.Padding(2);
            this.txtYSpan.Name = "txtYSpan";
            this.txtYSpan.Size = new System.Drawing.Size(89, 19);
            this.txtYSpan.TabIndex = 1;
            this.txtYSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblYName
            // 
            this.lblYName.Location = new System.Drawing.Point(8, 68);
            this.lblYName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblYName.Name = "lblYName";
            this.lblYName.Size = new System.Drawing.Size(64, 16);
            this.lblYName.TabIndex = 7;
            this.lblYName.Text = "名称:";
            this.lblYName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblYSpan
            // 
            this.lblYSpan.Location = new System.Drawing.Point(8, 44);
            this.lblYSpan.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblYSpan.Name = "lblYSpan";
            this.lblYSpan.Size = new System.Drawing.Size(64, 16);
            this.lblYSpan.TabIndex = 6;
            this.lblYSpan.Text = "ｽﾊﾟﾝ数:";
            this.lblYSpan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblYPitch
            // 
            this.lblYPitch.Location = new System.Drawing.Point(8, 20);
            this.lblYPitch.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblYPitch.Name = "lblYPitch";
            this.lblYPitch.Size = new System.Drawing.Size(64, 16);
            this.lblYPitch.TabIndex = 5;
            this.lblYPitch.Text = "ﾋﾟｯﾁ(mm):";
            this.lblYPitch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtYPitch
            // 
            this.txtYPitch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtYPitch.Location = new System.Drawing.Point(72, 20);
            this.txtYPitch.Margin = new System.Windows.Forms.Padding(2);
            this.txtYPitch.Name = "txtYPitch";
            this.txtYPitch.Size = new System.Drawing.Size(89, 19);
            this.txtYPitch.TabIndex = 0;
            this.txtYPitch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboYName
            // 
            this.cboYName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboYName.Items.AddRange(new object[] {
            "X1, X2, X3, …",
            "Y1, Y2, Y3, …",
            "1, 2, 3, …",
            "A, B, C, …",
            "い,ろ,は, …",
            "イ,ロ,ハ, …"});
            this.cboYName.Location = new System.Drawing.Point(72, 68);
            this.cboYName.Margin = new System.Windows.Forms.Padding(2);
            this.cboYName.Name = "cboYName";
            this.cboYName.Size = new System.Drawing.Size(89, 20);
            this.cboYName.TabIndex = 2;
            // 
            // grpX
            // 
            this.grpX.Controls.Add(this.chkXReverse);
            this.grpX.Controls.Add(this.txtXStart);
            this.grpX.Controls.Add(this.lblXStart);
            this.grpX.Controls.Add(this.txtXSpan);
            this.grpX.Controls.Add(this.lblXName);
            this.grpX.Controls.Add(this.lblXSpan);
            this.grpX.Controls.Add(this.lblXPitch);
            this.grpX.Controls.Add(this.txtXPitch);
            this.grpX.Controls.Add(this.cboXName);
            this.grpX.Location = new System.Drawing.Point(12, 32);
            this.grpX.Margin = new System.Windows.Forms.Padding(2);
            this.grpX.Name = "grpX";
            this.grpX.Padding = new System.Windows.Forms.Padding(2);
            this.grpX.Size = new System.Drawing.Size(176, 140);
            this.grpX.TabIndex = 0;
            this.grpX.TabStop = false;
            this.grpX.Text = "X方向(縦)";
            // 
            // chkXReverse
            // 
            this.chkXReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkXReverse.Location = new System.Drawing.Point(8, 116);
            this.chkXReverse.Margin = new System.Windows.Forms.Padding(2);
            this.chkXReverse.Name = "chkXReverse";
            this.chkXReverse.Size = new System.Drawing.Size(80, 16);
            this.chkXReverse.TabIndex = 4;
            this.chkXReverse.Text = "逆順:";
            this.chkXReverse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtXStart
            // 
            this.txtXStart.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtXStart.Location = new System.Drawing.Point(72, 92);
            this.txtXStart.Margin = new System.Windows.Forms.Padding(2);
            this.txtXStart.Name = "txtXStart";
            this.txtXStart.Size = new System.Drawing.Size(89, 19);
            this.txtXStart.TabIndex = 3;
            // 
            // lblXStart
            // 
            this.lblXStart.Location = new System.Drawing.Point(8, 92);
            this.lblXStart.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblXStart.Name = "lblXStart";
            this.lblXStart.Size = new System.Drawing.Size(64, 16);
            this.lblXStart.TabIndex = 8;
            this.lblXStart.Text = "ｽﾀｰﾄ名称:";
            this.lblXStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtXSpan
            // 
            this.txtXSpan.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtXSpan.Location = new System.Drawing.Point(72, 44);
            this.txtXSpan.Margin = new System.Windows.Forms.Padding(2);
            this.txtXSpan.Name = "txtXSpan";
            this.txtXSpan.Size = new System.Drawing.Size(89, 19);
            this.txtXSpan.TabIndex = 1;
            this.txtXSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblXName
            // 
            this.lblXName.Location = new System.Drawing.Point(8, 68);
            this.lblXName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblXName.Name = "lblXName";
            this.lblXName.Size = new System.Drawing.Size(64, 16);
            this.lblXName.TabIndex = 7;
            this.lblXName.Text = "名称:";
            this.lblXName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblXSpan
            // 
            this.lblXSpan.Location = new System.Drawing.Point(8, 44);
            this.lblXSpan.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblXSpan.Name = "lblXSpan";
            this.lblXSpan.Size = new System.Drawing.Size(64, 16);
            this.lblXSpan.TabIndex = 6;
            this.lblXSpan.Text = "ｽﾊﾟﾝ数:";
            this.lblXSpan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblXPitch
            // 
            this.lblXPitch.Location = new System.Drawing.Point(8, 20);
            this.lblXPitch.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblXPitch.Name = "lblXPitch";
            this.lblXPitch.Size = new System.Drawing.Size(64, 16);
            this.lblXPitch.TabIndex = 5;
            this.lblXPitch.Text = "ﾋﾟｯﾁ(mm):";
            this.lblXPitch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtXPitch
            // 
            this.txtXPitch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtXPitch.Location = new System.Drawing.Point(72, 20);
            this.txtXPitch.Margin = new System.Windows.Forms.Padding(2);
            this.txtXPitch.Name = "txtXPitch";
            this.txtXPitch.Size = new System.Drawing.Size(89, 19);
            this.txtXPitch.TabIndex = 0;
            this.txtXPitch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboXName
            // 
            this.cboXName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXName.Items.AddRange(new object[] {
            "X1, X2, X3, …",
            "Y1, Y2, Y3, …",
            "1, 2, 3, …",
            "A, B, C, …",
            "い,ろ,は, …",
            "イ,ロ,ハ, …"});
            this.cboXName.Location = new System.Drawing.Point(72, 68);
            this.cboXName.Margin = new System.Windows.Forms.Padding(2);
            this.cboXName.Name = "cboXName";
            this.cboXName.Size = new System.Drawing.Size(89, 20);
            this.cboXName.TabIndex = 2;
            // 
            // lblPrompt
            // 
            this.lblPrompt.Location = new System.Drawing.Point(10, 10);
            this.lblPrompt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(364, 16);
            this.lblPrompt.TabIndex = 4;
            this.lblPrompt.Text = "等ﾋﾟｯﾁの通り芯を自動生成します。ﾊﾟﾗﾒｰﾀを設定して下さい。";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmGenerateBaseLines
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 236);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpY);
            this.Controls.Add(this.grpX);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.sts);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGenerateBaseLines";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmGenerateBaseLines_Load);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.grpY.ResumeLayout(false);
            this.grpY.PerformLayout();
            this.grpX.ResumeLayout(false);
            this.grpX.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    } // frmGenerateBaseLines
}
