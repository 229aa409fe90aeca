/*
 * Application entry point that runs the startup checks before opening the main designer window. It
 * allows one instance through a named mutex, loads the profile, requires a network when no offline
 * code is set, and requires a LAN adapter. It then validates the stored serial number and license
 * key, and shows the key entry dialog if they are invalid or expired. Only after a key is accepted
 * does it create the Esc object and show frmDesigner modally. Any exception ends startup with a
 * warning box, and the finally block disposes whatever was created.
 */
using System;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SYRALIO;

namespace Escape
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Esc esc = null;
            frmLicenseKey frm = null;
            frmDesigner designer = null;
            System.Threading.Mutex hMutex = null;

            try
            {
                //  WindowsXPのビジュアルスタイル（配色などのスタイル）を有効
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Registers the code-page encodings so Encoding.GetEncoding can return legacy code
                // pages that .NET Core and later do not include by default.
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                //  ミューテックスの初期化
                hMutex = new System.Threading.Mutex(false, Application.ProductName);
                //  Programの起動
                if (hMutex.WaitOne(0, false) == false)
                {
                    // WaitOne(0) tests the mutex without waiting; false means another process
                    // already holds the mutex with this product name.
                    MessageBox.Show("ｱﾌﾟﾘｹｰｼｮﾝは既に起動されています。");
                    return;
                }
                //  プロファイルの読み込み
                Esc.ReadProfile();
                //  インターネット接続
                if (Esc.OfflineCode == string.Empty && NetworkInterface.GetIsNetworkAvailable() == false)
                {
                    MessageBox.Show("初回起動時はｲﾝﾀｰﾈｯﾄに接続している必要があります。");
                    return;
                }
                //  Mac Address
                LicenseKey lic = new LicenseKey();
                lic.OfflineCode = Esc.OfflineCode;
                string sMac = lic.GetMacAddress();
                //  ライセンスキーの作成
                string sLicenseKey = String.Empty;
                if (sMac == string.Empty)
                {
                    string sMes = "LANｱﾀﾞﾌﾟﾀが見つかりません。本ｱﾌﾟﾘｹｰｼｮﾝはLAN環境を必要とするため、\nｱﾌﾟﾘｹｰｼｮﾝを起動できません。";
                    MessageBox.Show(sMes, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                lic.ProductsCode = Esc.ProductsCode;
                lic.Shift = Esc.Shift;
                //  ライセンスキーの有効期限の取得
                DateTime ed = new DateTime(2000, 1, 1);
                bool bValid = false;
                bool bExpired = false;
                Esc.ReadSetup();
                // The key is checked only when both serial and key are stored. Otherwise bValid
                // stays false and the key dialog is forced below.
                if (Esc.SerialCode != string.Empty && Esc.LicenseKey != string.Empty)
                {
                    //  シリアルNo.とLicenseKeyが登録されている場合
                    lic.SerialCode = Esc.SerialCode;
                    bValid = lic.CheckKey(Esc.LicenseKey);
                    if (bValid)
                    {
                        ed = lic.ExpirationDate;
                        // The key counts as expired only when today is strictly after the
                        // expiration date, so it still works on that date itself.
                        bExpired = DateTime.Today > ed;
                    }
                }
                // ライセンスの期限切れ
                if (bExpired)
                {
                    String sMes = "ﾗｲｾﾝｽｷｰ有効期限";
                    sMes += " " + lic.ExpirationDate.ToString("yyyy/MM/dd") + " を過ぎています。";
                    sMes += "\n継続してご利用の場合は、新しいﾗｲｾﾝｽｷｰを入手して下さい。";
                    MessageBox.Show(sMes, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                //  ライセンスキー有効期限画面の初期化
                if (bValid == false | bExpired == true)
                {
                    // シリアルNo.が作成されていない場合（インストール後の初回起動）
                    if (Esc.SerialCode == string.Empty)
                    {
                        // The serial number is generated and saved once, so later launches show
                        // the same serial in the dialog.
                        Esc.SerialCode = lic.GetSerialCode();                //  シリアルNo.の取得
                        Esc.WriteSetup();
                    }
                    //  再起動（ﾗｲｾﾝｽｷｰ入力）
                    frm = new frmLicenseKey();
                    frm.SerialCode = Esc.SerialCode;
                    frm.ShowDialog();
                    // Cancelling the dialog returns from Main. The finally block still runs, with
                    // designer and esc still null.
                    if (frm.Cancel == false) ed = frm.ExpirationDate;
                    else return;
                }
                // ライセンスキーの退避
                Esc.ExpirationDate = ed;
                //  コマンドライン引数を退避
                string arg = string.Empty;
                // Only a single argument is passed on to the designer; zero or several arguments
                // give an empty string.
                if (args.Length == 1) arg = args[0];
                //  フォームを起動してＥｓｃオブジェクトを渡す
                esc = new Esc();
                designer = new frmDesigner(esc, arg);
                designer.ShowDialog();
            }
            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // デザイナー解放
                if (designer != null) designer.Dispose();
                // Escオブジェクト解放
                if (esc != null) esc.Dispose();
                //  GarbageCollectionの実行
                System.GC.Collect();
                // Keeps the mutex object reachable until this point, so it is not collected and
                // its name released while the designer is still open.
                System.GC.KeepAlive(hMutex);
            }
        }
    }
}
