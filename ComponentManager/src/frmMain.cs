/*
 * Runs one window that licenses a bundled component and installs it into a chosen folder. On load,
 * SetProducts picks the component from the Products folder beside the executable. The form is then
 * filled from data that LicenseKey reads back, or new serial and offline codes are created and
 * written when Read reports nothing, and finally the remaining handlers are attached. Editing the
 * key revalidates it and refreshes the expiration box, whose own handler flags past dates. Setup
 * validates the key (skipped for samples), copies the Products files into the chosen folder and
 * records the outcome; the four m_ fields set by SetProducts are shared by every later handler.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using SYRALIO;

namespace ComponentManager
{
	public partial class frmMain : Form
	{
        /// <summary>
        /// File name of the selected component inside the Products folder; stays empty when
        /// SetProducts matches nothing.
        /// </summary>
        private string m_Component = string.Empty;
        /// <summary>
        /// Product code assigned to every LicenseKey built here and passed as the first argument of
        /// each static LicenseKey.Write call that sets the IsInvalid entry.
        /// </summary>
        private string m_ProductsCode = string.Empty;
        /// <summary>
        /// Numeric value copied into LicenseKey.Shift wherever a LicenseKey is created; its use is
        /// inside LicenseKey.
        /// </summary>
        private int m_Shift = 0;
        /// <summary>
        /// True for the two sample file names; setup then skips all key checks, and the key box is
        /// made read-only after load.
        /// </summary>
        private bool m_IsSample = false;

        public frmMain()
		{
			// The designer only hooks Load and FormClosing; every other handler is attached later
			// by AddHandler, so text assigned during frmMain_Load does not run the TextChanged
			// handlers.
			InitializeComponent();
        }

        #region Properties

        private string Address
        {
            // Fixed address, shown in txtAddress on load and copied by btnCopyAddress_Click.
            get { return "license.staff@vendor.example"; }
        }

        #endregion

        #region Event
        /// <summary>
        /// When SetProducts finds no component, only the title and the address box are filled and
        /// the other fields stay empty.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = Application.ProductName;

                txtAddress.Text = Address;

                if (this.SetProducts())
                {
                    var lk = new LicenseKey();
                    lk.ProductsCode = m_ProductsCode;
                    lk.Shift = m_Shift;

                    if (lk.Read())
                    {
                        // Called before ExpirationDate is formatted below; its boolean result is
                        // not used in this branch.
                        lk.CheckKey(lk.Key);

                        txtSetupDate.Text = lk.SetupDate;
                        txtSerialCode.Text = lk.SerialCode;
                        txtLicenseKey.Text = lk.Key;
                        // Written as yyyy/MM/dd, the same shape txtExpirationDate_TextChanged
                        // later parses with DateTime.TryParse.
                        txtExpirationDate.Text = lk.ExpirationDate.ToString("yyyy/MM/dd");
                        txtOfflineCode.Text = lk.OfflineCode;

                        // A stored setup that no longer holds up on disk, with either the folder
                        // or the component file inside it gone, writes IsInvalid as "true" and
                        // puts a message in txtFolder instead of a path. That message text is not
                        // an existing directory, so btnSetup_Click fails its folder check until a
                        // folder is picked.
                        if (Directory.Exists(lk.SetupPath))
                        {
                            var dll = lk.SetupPath + @"\" + m_Component;

                            if (File.Exists(dll))
                            {
                                txtFolder.Text = lk.SetupPath;
                            }
                            else
                            {
                                LicenseKey.Write(m_ProductsCode, "IsInvalid", "true");
                                txtFolder.Text = m_Component + "が見つかりません。";
                            }
                        }
                        else
                        {
                            LicenseKey.Write(m_ProductsCode, "IsInvalid", "true");
                            txtFolder.Text = "ﾌｫﾙﾀﾞが見つかりません。";
                        }
                    }
                    else
                    {
                        // No stored data was read for this product code, so fresh serial and
                        // offline codes are generated, written through lk.Write and shown.
                        lk.SerialCode = lk.GetSerialCode();
                        lk.OfflineCode = lk.GetOfflineCode();
                        lk.Write();

                        txtSerialCode.Text = lk.SerialCode;
                        txtOfflineCode.Text = lk.OfflineCode;
                    }

                    // Sample components take no key, so the box is locked for them and editable
                    // otherwise.
                    this.txtLicenseKey.ReadOnly = m_IsSample;
                }

            }
            catch (Exception err)
            {
                // Any failure during load, including the ApplicationException raised by
                // SetProducts, is shown as a warning and the form stays open.
                MessageBox.Show(err.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Placed in finally so the handlers are attached whether loading succeeds, finds
                // no component or throws; they then run with whatever the m_ fields hold.
                this.AddHandler();
            }
        }

        /// <summary>
        /// Every close path runs through this, including btnQuit and the Escape key mapped to it as
        /// the form's CancelButton; choosing Cancel keeps the form open.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            var ret = MessageBox.Show("ｱﾌﾟﾘｹｰｼｮﾝを終了します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (ret == DialogResult.Cancel) e.Cancel = true;
        }

        /// <summary>
        /// Chooses status-bar help by the Name of the control under the pointer; a control renamed
        /// in the designer needs its case here renamed too, or it falls to the default and shows
        /// nothing.
        /// </summary>
        private void Control_MouseEnter(object sender, EventArgs e)
        {
            var ctl = (Control)sender;

            switch (ctl.Name)
            {
                case "txtProducts":
                    sl.Text = "ｺﾝﾎﾟｰﾈﾝﾄ名";
                    break;

                case "txtVersion":
                    sl.Text = "ｺﾝﾎﾟｰﾈﾝﾄﾊﾞｰｼﾞｮﾝ";
                    break;

                case "txtAddress":
                    sl.Text = "販売元ﾒｰﾙｱﾄﾞﾚｽ。このｱﾄﾞﾚｽにﾗｲｾﾝｽｷｰお申し込みのﾒｰﾙを送ります。";
                    break;

                case "btnCopyAddress":
                    sl.Text = "販売元ﾒｰﾙｱﾄﾞﾚｽをｸﾘｯﾌﾟﾎﾞｰﾄﾞにｺﾋﾟｰします。";
                    break;

                case "txtSerialCode":
                    sl.Text = "ｼﾘｱﾙｺｰﾄﾞ。ﾗｲｾﾝｽｷｰお申し込みの際、こちらが必要になります。";
                    break;

                case "btnCopySerialCode":
                    sl.Text = "ｼﾘｱﾙｺｰﾄﾞをｸﾘｯﾌﾟﾎﾞｰﾄﾞにｺﾋﾟｰします。";
                    break;

                case "txtSetupDate":
                    sl.Text = "ｾｯﾄｱｯﾌﾟ年月日";
                    break;

                case "txtLicenseKey":
                    sl.Text = "販売元から提供されたﾗｲｾﾝｽｷｰを入力します。";
                    break;

                case "btnPasteLicenseKey":
                    sl.Text = "ｸﾘｯﾌﾟﾎﾞｰﾄﾞのﾗｲｾﾝｽｷｰをﾍﾟｰｽﾄします。";
                    break;

                case "txtExpirationDate":
                    sl.Text = "ﾗｲｾﾝｽ有効期限";
                    break;

                case "txtFolder":
                    sl.Text = "ｺﾝﾎﾟｰﾈﾝﾄﾌｧｲﾙ(.dll)の保存場所";
                    break;

                case "btnFolder":
                    sl.Text = "ｺﾝﾎﾟｰﾈﾝﾄﾌｧｲﾙ(.dll)の保存場所を指定します。";
                    break;

                case "lnkUrl":
                    sl.Text = "販売元のWEB SITEを開きます。";
                    break;

                case "btnSetup":
                    sl.Text = "ｺﾝﾎﾟｰﾈﾝﾄをｾｯﾄｱｯﾌﾟします。";
                    break;

                case "btnQuit":
                    sl.Text = "ｱﾌﾟﾘｹｰｼｮﾝを終了します。";
                    break;

                default:
                    sl.Text = string.Empty;
                    break;
            }
        }


        /// <summary>
        /// Clears the help text whenever the pointer leaves any of the hooked controls.
        /// </summary>
        private void Control_MouseLeave(object sender, EventArgs e)
        {
            this.sl.Text = string.Empty;
        }

        /// <summary>
        /// Runs on every edit, including pastes, with a fresh LicenseKey built from the shared
        /// fields and the trimmed serial code. The key text is passed untrimmed, while
        /// btnSetup_Click trims it. Changing txtExpirationDate here in turn runs
        /// txtExpirationDate_TextChanged.
        /// </summary>
        private void txtLicenseKey_TextChanged(object sender, EventArgs e)
        {
            var lk = new LicenseKey();
            lk.ProductsCode = m_ProductsCode;
            lk.Shift = m_Shift;
            lk.SerialCode = txtSerialCode.Text.Trim();

            if (lk.CheckKey(txtLicenseKey.Text))
            {
                txtExpirationDate.Text = lk.ExpirationDate.ToString("yyyy/MM/dd");
            }
            else
            {
                txtExpirationDate.Text = string.Empty;
            }
        }

        private void txtExpirationDate_TextChanged(object sender, EventArgs e)
        {
            // Reset first so a date that was red turns back to normal once the text changes to a
            // valid future date or to text that does not parse.
            txtExpirationDate.ForeColor = SystemColors.WindowText;

            DateTime dt;

            // Empty or unparsable text skips the check, so clearing the box after an invalid key
            // raises nothing.
            if (DateTime.TryParse(txtExpirationDate.Text, out dt))
            {
                // Strict comparison against today's midnight: an expiration date equal to today
                // still counts as valid, and only earlier dates expire, the same rule
                // btnSetup_Click applies.
                if (DateTime.Today > dt)
                {
                    LicenseKey.Write(m_ProductsCode, "IsInvalid", "true");

                    txtExpirationDate.ForeColor = Color.Red;

                    // Shown each time the text changes to a past date, so repeated edits that keep
                    // yielding the same expired key show it again.
                    MessageBox.Show("ﾗｲｾﾝｽの有効期限を過ぎています。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        
        /// <summary>
        /// After copying, the balloon tooltip is registered on the button, so the confirmation
        /// appears when the pointer rests on it.
        /// </summary>
        private void btnCopyAddress_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(Address);

            tip.IsBalloon = true;
            tip.ToolTipIcon = ToolTipIcon.Info;
            tip.SetToolTip(btnCopyAddress, "ｺﾋﾟｰしました");
        }

        private void btnCopySerialCode_Click(object sender, EventArgs e)
        {
            // Nothing is copied while no serial code is displayed, since SetText rejects an empty
            // string.
            if (txtSerialCode.Text != string.Empty)
            {
                Clipboard.SetText(txtSerialCode.Text);

                tip.IsBalloon = true;
                tip.ToolTipIcon = ToolTipIcon.Info;
                tip.SetToolTip(btnCopySerialCode, "ｺﾋﾟｰしました");
            }
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            try
            {
                this.fbd.Description = "ｺﾝﾎﾟｰﾈﾝﾄﾌｧｲﾙの保存先ﾌｫﾙﾀﾞを指定して下さい。";
                this.fbd.ShowNewFolderButton = true;

                // Opens at the current folder only when txtFolder holds an existing path.
                // Otherwise, for example when it shows one of the load messages, the dialog opens
                // at the desktop root.
                if (Directory.Exists(txtFolder.Text))
                    this.fbd.SelectedPath = txtFolder.Text;
                else
                {
                    this.fbd.SelectedPath = string.Empty;
                    this.fbd.RootFolder = Environment.SpecialFolder.Desktop;
                }

                // Cancelling the dialog leaves txtFolder unchanged.
                if (this.fbd.ShowDialog() == DialogResult.OK)
                {
                    this.txtFolder.Text = this.fbd.SelectedPath;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnPasteLicenseKey_Click(object sender, EventArgs e)
        {
            // Only non-empty clipboard text replaces the key; the assignment then runs
            // txtLicenseKey_TextChanged.
            if (Clipboard.ContainsText())
            {
                var text = Clipboard.GetText();
                if (text != string.Empty) txtLicenseKey.Text = text;
            }
        }

        private void lnkUrl_Click(object sender, EventArgs e)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = @"https://vendor.example/";
            // Required so the address is opened by the shell's default handler instead of being
            // started as an executable file.
            psi.UseShellExecute = true;
            Process.Start(psi);
        }

        /// <summary>
        /// Order of checks: key (non-sample only), then folder, then copying, then recording. Each
        /// failed check puts an ErrorProvider mark on the related button and returns before any
        /// file is copied.
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            try
            {
                var lk = new LicenseKey();
                lk.ProductsCode = m_ProductsCode;
                lk.Shift = m_Shift;

                if (!m_IsSample)
                {
                    if (txtSerialCode.Text == string.Empty)
                    {
                        err.SetError(btnCopySerialCode, "ｼﾘｱﾙｺｰﾄﾞがありません。");
                        return;
                    }

                    if (txtLicenseKey.Text == string.Empty)
                    {
                        err.SetError(btnPasteLicenseKey, "ﾗｲｾﾝｽｷｰを入力して下さい。");
                        return;
                    }

                    lk.SerialCode = txtSerialCode.Text.Trim();
                    // Both serial code and key are trimmed here, unlike the live check in
                    // txtLicenseKey_TextChanged.
                    var ret = lk.CheckKey(txtLicenseKey.Text.Trim());

                    if (ret)
                    {
                        var ed = lk.ExpirationDate;

                        // Strictly earlier than today fails, so a key that expires today still
                        // installs.
                        if (DateTime.Today > ed)
                        {
                            LicenseKey.Write(m_ProductsCode, "IsInvalid", "true");

                            err.SetError(btnPasteLicenseKey, "ﾗｲｾﾝｽの有効期限を過ぎています。");
                            return;
                        }
                    }
                    else
                    {
                        LicenseKey.Write(m_ProductsCode, "IsInvalid", "true");

                        err.SetError(btnPasteLicenseKey, "ﾗｲｾﾝｽｷｰが無効です。");
                        return;
                    }
                }

                // Also catches the load-time message text left in txtFolder when a recorded folder
                // or file was missing.
                if (!Directory.Exists(txtFolder.Text))
                {
                    err.SetError(btnFolder, "ﾌｫﾙﾀﾞが見つかりません。");
                    return;
                }


                var filepath = Application.StartupPath + @"\Products\" + this.m_Component;
                var path = txtFolder.Text + @"\" + this.m_Component;

                // Copies the component from the Products folder beside the executable, overwriting
                // any existing copy in the target folder.
                File.Copy(filepath, path, true);

                var folder = Path.GetDirectoryName(filepath);

                // Only the top-level files of the Products folder; subfolders are not copied.
                var files = Directory.GetFiles(folder);

                for (int i = 0; i < files.Length; i++)
                {
                    var file = Path.GetFileName(files[i]);
                    // Skips the component itself, which was already copied above; every other file
                    // is copied with overwrite.
                    if (file != m_Component)
                    {
                        var newFile = txtFolder.Text + @"\" + file;
                        File.Copy(files[i], newFile, true);
                    }
                }

                // Reached only when every copy succeeded; a copy failure goes to the catch and
                // leaves the stored IsInvalid value as it was.
                LicenseKey.Write(m_ProductsCode, "IsInvalid", "false");

                // Records the setup date in the same yyyy/MM/dd shape frmMain_Load displays, along
                // with the trimmed folder, serial code, key and offline code.
                lk.SetupDate = DateTime.Today.ToString("yyyy/MM/dd");
                lk.SetupPath = txtFolder.Text.Trim();
                lk.SerialCode = txtSerialCode.Text.Trim();
                lk.Key = txtLicenseKey.Text.Trim();
                lk.OfflineCode = txtOfflineCode.Text.Trim();
                lk.Write();

                MessageBox.Show("ｾｯﾄｱｯﾌﾟが終了しました。");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            // Raises FormClosing, so the confirmation prompt still applies.
            this.Close();
        }
        #endregion

        #region Method
        /// <summary>
        /// Called once, from the finally block in frmMain_Load; a second call would attach every
        /// handler again and make each event fire twice.
        /// </summary>
        private void AddHandler()
        {
            txtProducts.MouseEnter += new EventHandler(Control_MouseEnter);
            txtVersion.MouseEnter += new EventHandler(Control_MouseEnter);
            txtAddress.MouseEnter += new EventHandler(Control_MouseEnter);
            btnCopyAddress.MouseEnter += new EventHandler(Control_MouseEnter);
            txtSerialCode.MouseEnter += new EventHandler(Control_MouseEnter);
            btnCopySerialCode.MouseEnter += new EventHandler(Control_MouseEnter);
            txtSetupDate.MouseEnter += new EventHandler(Control_MouseEnter);
            txtLicenseKey.MouseEnter += new EventHandler(Control_MouseEnter);
            btnPasteLicenseKey.MouseEnter += new EventHandler(Control_MouseEnter);
            txtExpirationDate.MouseEnter += new EventHandler(Control_MouseEnter);
            txtFolder.MouseEnter += new EventHandler(Control_MouseEnter);
            btnFolder.MouseEnter += new EventHandler(Control_MouseEnter);
            lnkUrl.MouseEnter += new EventHandler(Control_MouseEnter);
            btnSetup.MouseEnter += new EventHandler(Control_MouseEnter);
            btnQuit.MouseEnter += new EventHandler(Control_MouseEnter);

            txtProducts.MouseLeave += new EventHandler(Control_MouseLeave);
            txtVersion.MouseLeave += new EventHandler(Control_MouseLeave);
            txtAddress.MouseLeave += new EventHandler(Control_MouseLeave);
            btnCopyAddress.MouseLeave += new EventHandler(Control_MouseLeave);
            txtSerialCode.MouseLeave += new EventHandler(Control_MouseLeave);
            btnCopySerialCode.MouseLeave += new EventHandler(Control_MouseLeave);
            txtSetupDate.MouseLeave += new EventHandler(Control_MouseLeave);
            txtLicenseKey.MouseLeave += new EventHandler(Control_MouseLeave);
            btnPasteLicenseKey.MouseLeave += new EventHandler(Control_MouseLeave);
            txtExpirationDate.MouseLeave += new EventHandler(Control_MouseLeave);
            txtFolder.MouseLeave += new EventHandler(Control_MouseLeave);
            btnFolder.MouseLeave += new EventHandler(Control_MouseLeave);
            lnkUrl.MouseLeave += new EventHandler(Control_MouseLeave);
            btnSetup.MouseLeave += new EventHandler(Control_MouseLeave);
            btnQuit.MouseLeave += new EventHandler(Control_MouseLeave);

            // Attached only after load has filled the boxes, so the values loaded from storage do
            // not trigger revalidation or the expiry prompt.
            txtLicenseKey.TextChanged += new EventHandler(txtLicenseKey_TextChanged);
            txtExpirationDate.TextChanged += new EventHandler(txtExpirationDate_TextChanged);

            btnCopyAddress.Click += new EventHandler(btnCopyAddress_Click);
            btnCopySerialCode.Click += new EventHandler(btnCopySerialCode_Click);
            btnFolder.Click += new EventHandler(btnFolder_Click);
            btnPasteLicenseKey.Click += new EventHandler(btnPasteLicenseKey_Click);
            lnkUrl.Click += new EventHandler(lnkUrl_Click);
            btnSetup.Click += new EventHandler(btnSetup_Click);
            btnQuit.Click += new EventHandler(btnQuit_Click);
        }

        /// <summary>
        /// Scans the files of the Products folder and takes the first whose name equals one of four
        /// known names. That sets the shared fields and the product and version boxes and returns
        /// true. With several known files present, the pick follows the order Directory.GetFiles
        /// returns. A missing folder or no match shows a warning and returns false; any exception
        /// is rethrown as an ApplicationException carrying only the message.
        /// </summary>
        private bool SetProducts()
        {
            try
            {
                string path = Application.StartupPath + @"\Products";
                if (Directory.Exists(path))
                {
                    var files = Directory.GetFiles(path);

                    foreach (var filepath in files)
                    {
                        var filename = Path.GetFileName(filepath);

                        if (filename == "DrawingPanel.dll")
                        {
                            m_Component = "DrawingPanel.dll";
                            m_ProductsCode = "DRPSTD";
                            m_Shift = 13;
                            // Each family has a full and a sample file name that share the same
                            // Shift value but differ in product code and in this flag.
                            m_IsSample = false;
                            txtProducts.Text = "DrawingPanel";
                            txtVersion.Text = GetVersion(filepath);
                            return true;
                        }
                        else if (filename == "DrawingPanelSmp.dll")
                        {
                            m_Component = "DrawingPanelSmp.dll";
                            m_ProductsCode = "DRPSMP";
                            m_Shift = 13;
                            m_IsSample = true;
                            txtProducts.Text = "DrawingPanel(Sample)";
                            txtVersion.Text = GetVersion(filepath);
                            return true;
                        }
                        else if (filename == "Dxf.dll")
                        {
                            m_Component = "Dxf.dll";
                            m_ProductsCode = "DXFPRO";
                            m_Shift = 21;
                            m_IsSample = false;
                            txtProducts.Text = "Dxf";
                            txtVersion.Text = GetVersion(filepath);
                            return true;
                        }
                        else if (filename == "DxfSmp.dll")
                        {
                            m_Component = "DxfSmp.dll";
                            m_ProductsCode = "DXFSMP";
                            m_Shift = 21;
                            m_IsSample = true;
                            txtProducts.Text = "Dxf(Sample)";
                            txtVersion.Text = GetVersion(filepath);
                            return true;
                        }
                    }
                }

                MessageBox.Show("ｺﾝﾎﾟｰﾈﾝﾄが見つかりません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            catch (Exception err)
            {
                throw new ApplicationException(err.Message);
            }

        }

        private string GetVersion(string dll)
        {
            var vi = FileVersionInfo.GetVersionInfo(dll);
            var dt = System.IO.File.GetLastWriteTime(dll);

            return vi.ProductVersion + " (" + dt.ToString("yyyy/MM/dd") + ")";
        }

        #endregion
    }
}
