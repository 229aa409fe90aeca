/*
 * Tests the license key type against the real per-user store: key checks reject malformed input, a
 * saved record reads back and deletes, a named value set inside WithoutRegistryTrace is gone
 * afterwards, and serial codes encode this machine's address. Every test builds its keys through
 * NewKey, so all of them read and write under the same product code.
 */
using System;
using SYRALIO;
using Xunit;

namespace Tests
{
    public class LicenseKeyTests
    {
        /// <summary>
        /// Calling the empty Init runs TestEnvironment's static constructor, so HOME is checked
        /// before any key is stored.
        /// </summary>
        public LicenseKeyTests()
        {
            TestEnvironment.Init();
        }

        private static LicenseKey NewKey()
        {
            var lk = new LicenseKey();
            lk.ProductsCode = "DRPSTD";
            lk.Shift = 13;
            return lk;
        }

        [Fact]
        public void CheckKey_RejectsEmptyGarbageAndTamperedKeys()
        {
            var lk = NewKey();
            // The serial comes from this machine, so the reversed copy below has the right
            // characters and length but the wrong order.
            lk.SerialCode = lk.GetSerialCode();

            Assert.False(lk.CheckKey(string.Empty));
            Assert.False(lk.CheckKey("garbage"));
            // 形だけ整った(シリアルコードの並びを崩した)キー
            char[] c = lk.SerialCode.ToCharArray();
            Array.Reverse(c);
            // The leading "1" and trailing "Z" wrap the scrambled serial so the string looks
            // shaped like a key.
            Assert.False(lk.CheckKey("1" + new string(c) + "Z"));
            // The rejected checks leave ExpirationDate at 2000-01-01.
            Assert.Equal(new DateTime(2000, 1, 1), lk.ExpirationDate);
        }

        [Fact]
        public void Write_Read_Delete_RoundTripTheRecordAndTheInvalidFlag()
        {
            var lk = NewKey();
            lk.SerialCode = "S123";
            lk.OfflineCode = "OFF";
            lk.SetupDate = "2026/01/02";
            lk.SetupPath = "/tmp/setup";
            lk.Key = "KEY";
            lk.Write();

            // A separate instance with the same product code and shift proves the values came from
            // storage, not memory.
            var back = NewKey();
            Assert.True(back.Read());
            Assert.Equal("S123", back.SerialCode);
            Assert.Equal("OFF", back.OfflineCode);
            Assert.Equal("2026/01/02", back.SetupDate);
            Assert.Equal("/tmp/setup", back.SetupPath);
            Assert.Equal("KEY", back.Key);

            // Entries created under HKCU\Software by this write are deleted on exit, which is why
            // the same read afterwards yields an empty string.
            TestEnvironment.WithoutRegistryTrace(() =>
            {
                LicenseKey.Write("DRPSTD", "IsInvalid", "true");
                Assert.Equal("true", LicenseKey.Read("DRPSTD", "IsInvalid"));
            });
            Assert.Equal(string.Empty, LicenseKey.Read("DRPSTD", "IsInvalid"));

            back.Delete();
            // After Delete, a fresh key finds no record and Read returns false.
            Assert.False(NewKey().Read());
        }

        [Fact]
        public void SerialCode_CarriesThisMachinesAddress()
        {
            var lk = NewKey();
            string mac = lk.GetMacAddress();
            // The address is twelve uppercase hex digits, with no separators.
            Assert.Matches("^[0-9A-F]{12}$", mac);

            string serial1 = lk.GetSerialCode();
            string serial2 = lk.GetSerialCode();
            Assert.True(lk.CheckSerialCode(serial1));
            Assert.Equal(mac, lk.GetMacAddress(serial1));
            // The two serials need not be equal; only the address decoded from each must match.
            Assert.Equal(lk.GetMacAddress(serial1), lk.GetMacAddress(serial2));
        }
    }
}
