/*
 * Drives the ComponentManager main form through its UI to check two cases. With no Products folder
 * under the startup path, the form opens with empty product and serial fields. With a component in
 * place, the setup button rejects an empty or a malformed license key and copies nothing into the
 * target folder. Controls are found by name on the live form, and each form is created, shown and
 * disposed inside TestEnvironment.RunUi.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ComponentManager;
using SYRALIO;
using Xunit;

namespace Tests
{
    public class ComponentManagerTests
    {
        /// <summary>
        /// Searches the whole control tree of the form and returns the first match; a name that
        /// matches nothing throws when the empty array is indexed.
        /// </summary>
        private static Control Find(Form f, string name) => f.Controls.Find(name, true)[0];

        [Fact]
        public void WithoutComponent_ShowsWarningAndStaysEmpty()
        {
            string products = Path.Combine(Application.StartupPath, "Products");
            // Deleting the Products folder recursively is what puts the form into the no-component
            // case.
            if (Directory.Exists(products)) Directory.Delete(products, true);

            string serial = null, product = null, address = null;
            int dialogs = TestEnvironment.RunUi(() =>
            {
                using (var f = new frmMain())
                {
                    f.Show();
                    Application.DoEvents();
                    serial = Find(f, "txtSerialCode").Text;
                    product = Find(f, "txtProducts").Text;
                    address = Find(f, "txtAddress").Text;
                    f.Dispose();
                }
            });

            // RunUi's result must be exactly 1, alongside empty product and serial fields and an
            // address that contains an at sign.
            Assert.Equal(1, dialogs);
            Assert.Equal(string.Empty, product);
            Assert.Equal(string.Empty, serial);
            Assert.Contains("@", address);
        }

        [Fact]
        public void Setup_RefusesEmptyAndInvalidKeys_AndCopiesNothing()
        {
            // Products に部品を置く (ビルドが ComponentManager の Products へ入れる DrawingPanel.dll)
            string products = Path.Combine(Application.StartupPath, "Products");
            Directory.CreateDirectory(products);
            string built = Path.Combine(Path.GetDirectoryName(typeof(LicenseKey).Assembly.Location), "DrawingPanel.dll");
            // When no built DrawingPanel.dll sits beside the LicenseKey assembly, that assembly
            // itself is copied under the DrawingPanel.dll name, so Products always holds a file.
            File.Copy(File.Exists(built) ? built : typeof(LicenseKey).Assembly.Location, Path.Combine(products, "DrawingPanel.dll"), true);

            string target = Path.Combine(TestEnvironment.Home, "setup-target");
            Directory.CreateDirectory(target);
            string emptyKeyError = null, invalidKeyError = null, expiry = null, flag = null;
            try
            {
                TestEnvironment.WithoutRegistryTrace(() => TestEnvironment.RunUi(() =>
                {
                    using (var f = new frmMain())
                    {
                        f.Show();
                        Application.DoEvents();
                        var err = TestEnvironment.Field<ErrorProvider>(f, "err");
                        var paste = Find(f, "btnPasteLicenseKey");
                        Find(f, "txtFolder").Text = target;

                        ((Button)Find(f, "btnSetup")).PerformClick();
                        // With no key entered, the setup click leaves its message on the
                        // ErrorProvider entry of the paste button.
                        emptyKeyError = err.GetError(paste);

                        Find(f, "txtLicenseKey").Text = "0ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                        expiry = Find(f, "txtExpirationDate").Text;
                        ((Button)Find(f, "btnSetup")).PerformClick();
                        invalidKeyError = err.GetError(paste);
                        // Read inside the run, before the finally block deletes the entry, so the
                        // IsInvalid value left by the rejected key is still there.
                        flag = LicenseKey.Read("DRPSTD", "IsInvalid");
                        f.Dispose();
                    }
                }));
            }
            finally
            {
                Directory.Delete(products, true);
                // Cleanup runs even when a UI step throws, so the next test starts without the
                // Products folder or a stored entry for this product code.
                new LicenseKey { ProductsCode = "DRPSTD" }.Delete();
            }

            Assert.Equal("ﾗｲｾﾝｽｷｰを入力して下さい。", emptyKeyError);
            Assert.Equal("ﾗｲｾﾝｽｷｰが無効です。", invalidKeyError);
            Assert.Equal(string.Empty, expiry);
            Assert.Equal("true", flag);
            Assert.Empty(Directory.GetFiles(target));
        }
    }
}
