/*
 * Builds and checks license codes that tie a product code to one machine's network adapter
 * address, and keeps the resulting license data in a per-user XML file or in registry values.
 * GetSerialCode turns the local address and the product code into a serial code. GetKey and
 * GetOptionKey decode that serial code and produce expiry-dated keys. CheckSerialCode, CheckKey
 * and CheckOptionKey decode those values again and compare them with the current machine. Every
 * code passes through the same reversible steps on the 36-character alphabet: GetShift rotates
 * characters, GetReverse reverses them and GetSwap exchanges halves. Callers must set ProductsCode
 * first and, for key work, SerialCode and Shift. Read, Write and Delete also need ProductsCode,
 * because it names the data folder.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Data;
using System.Xml;
using System.Management;
using Microsoft.Win32;

namespace SYRALIO
{
    //ライセンスキークラス
    public class LicenseKey
    {
        /// <summary>
        /// Holds the adapter address as twelve uppercase hex digits with colons removed; it is set
        /// from a decoded serial code by GetKey, GetOptionKey and a successful CheckKey.
        /// </summary>
        private string m_MacAddress;                      //MACアドレス
        /// <summary>
        /// The product code is treated as 3 + 3 characters: the first three and the rest are placed
        /// on either side of the address, so decoding assumes exactly six characters.
        /// </summary>
        private string m_ProductsCode = string.Empty;     //製品コード
        private string m_SerialCode = string.Empty;       //シリアルコード
        private string m_OfflineCode = string.Empty;      //オフラインコード
        /// <summary>
        /// The 36-symbol alphabet, filled in by Initialize; a symbol's index drives both GetShift
        /// and GetCheckSum.
        /// </summary>
        private char[] m_C = null;                        //36進数定義文字列
        /// <summary>
        /// Set by CheckKey or CheckOptionKey to the last day of the decoded month; GetKey and
        /// GetOptionKey read it as the expiry to encode.
        /// </summary>
        private DateTime m_ExpirationDate = new DateTime(2000, 1, 1); //有効期限
        /// <summary>
        /// Added to the serial digit when choosing the key rotation; GetOptionKey and
        /// CheckOptionKey overwrite it from the option code.
        /// </summary>
        private int m_Shift = 0;                          //シフト数
        /// <summary>
        /// Fixed rotation for offline codes; GetOfflineCode adds it and GetMacAddress subtracts it,
        /// so the two must stay equal.
        /// </summary>
        private int m_OfflineShift = 28;                  //シフト数（オフライン用）

        //後から書き込むライセンス情報
        private string m_SetupDate = string.Empty;
        /// <summary>
        /// Stored with the other license fields by Write and loaded again by Read; no other method
        /// in the class uses it.
        /// </summary>
        private string m_SetupPath = string.Empty;
        private string m_LicenseKey = string.Empty;

        //コンストラクタ
        public LicenseKey()
        {
            // The alphabet has to exist before any shift or checksum call, or those loops would
            // touch a null array.
            Initialize(); 
        }

        //プロパティ
        public string ProductsCode
        {
            get { return m_ProductsCode; }
            set { m_ProductsCode = value; }
        }
        public string SerialCode
        {
            get { return m_SerialCode; }
            set { m_SerialCode = value; }
        }
        public string OfflineCode
        {
            get { return m_OfflineCode; }
            set { m_OfflineCode = value; }
        }
        public string MacAddress
        {
            get { return m_MacAddress; }
            set { m_MacAddress = value; }
        }
        public DateTime ExpirationDate
        {
            get { return m_ExpirationDate; }
            set { m_ExpirationDate = value; }
        }
        public int Shift
        {
            get { return m_Shift; }
            set { m_Shift = value; }
        }
        public string SetupDate
        {
            get { return m_SetupDate; }
            set { m_SetupDate = value; }
        }
        public string SetupPath
        {
            get { return m_SetupPath; }
            set { m_SetupPath = value; }
        }
        public string Key
        {
            get { return m_LicenseKey; }
            set { m_LicenseKey = value; }
        }

        //シリアルコード作成
        //[戻り値]シリアルコード
        public string GetSerialCode()
        {
            // Result layout: one rotation digit, then the scrambled product code and address, then
            // one checksum character.
            try
            {
                //変動キー作成
                string s1 = GetMacAddress();
                // An empty address means no adapter was found or the query failed, and
                // GetMacAddress signals both cases with an empty string.
                if (s1 == string.Empty)
                {
                    string msg = "LANｱﾀﾞﾌﾟﾀが見つかりません。本ｱﾌﾟﾘｹｰｼｮﾝはLAN環境を必要とするため、"
                               + "\nｱﾌﾟﾘｹｰｼｮﾝを起動できません。";
                    throw(new ApplicationException(msg));
                }
                // The rotation is the last digit of the current minute; for example minute 37
                // gives "37", then "7", so n = 7.
                string s2 = DateTime.Now.Minute.ToString("00").Substring(1);
                int n = Convert.ToInt32(s2);
                // A digit of 0 becomes a rotation of 10 so the characters still change; every
                // decoder repeats this mapping.
                if(n == 0) n = 10;

                //チェックサム作成
                string s3 = GetCheckSum(s1);

                //変動キーと固定キーの結合
                //「前段(0～2)」＋「変動キー(10)」＋「後段(3～5)」
                string s4 = m_ProductsCode.Substring(0, 3);
                // Needs a product code of at least three characters, or Substring throws and the
                // error is rewrapped below.
                string s5 = m_ProductsCode.Substring(3);
                // For product "ABC123" and address "001122334455" this joins to
                // "ABC001122334455123".
                string s6 = s4 + s1 + s5;

                //36進数文字に変換
                char[] c = s6.ToCharArray();
                for(int i = 0; i < c.Length; i++)
                {
                    c[i] = GetShift(c[i], n);
                }
                string s7 = new string(c);

                //文字列の反転
                string s8 = GetReverse(s7);

                //２分割して入れ替え
                string s9 = GetSwap(s8);

                // The checksum of the plain address goes last, so decoders can check the recovered
                // address against it.
                return s2 + s9 + s3;
            }
            catch(Exception ex)
            {
                // Only the message is kept, so callers see an ApplicationException without the
                // original exception type.
                throw(new ApplicationException(ex.Message));
            }
        }

        //キー作成
        //[戻り値]ライセンスキー
        public string GetKey()
        {
            // Reverses the serial encoding to recover the address, then encodes product code,
            // expiry month and address with the key rotation.
            try
            {
                //シリアルコード
                string s1 = m_SerialCode.Substring(0, 1);
                // A non-digit first character makes Convert throw, and that surfaces as an
                // ApplicationException.
                int n = Convert.ToInt32(s1);
                if (n == 0) n = 10;

                // The serial's checksum character is carried unchanged to the end of the key.
                string s2 = m_SerialCode.Substring(m_SerialCode.Length - 1);
                string s3 = m_SerialCode.Substring(1, m_SerialCode.Length - 2);
                s3 = GetSwap(s3);
                s3 = GetReverse(s3);

                char[] c = s3.ToCharArray();
                for(int i = 0; i < c.Length; i++)
                {
                    c[i] = GetShift(c[i], -n);
                }
                s3 = new string(c);

                // Drops the three product characters on each side and keeps the address that
                // GetSerialCode inserted.
                m_MacAddress = s3.Substring(3, s3.Length- 6);

                //有効期限付き製品コード
                string s4 = "1";
                // For an expiry of March 2025, s5 is "202503", s6 becomes "202" + product[0..2]
                // and s7 becomes "503" + product[3..].
                string s5 = m_ExpirationDate.ToString("yyyyMM");
                string s6 = s5.Substring(0, 3) + m_ProductsCode.Substring(0, 3);
                string s7 = s5.Substring(3) + m_ProductsCode.Substring(3);

                // Odd years use only Shift; the year's parity is carried in the first character so
                // CheckKey can choose the same rotation.
                int n2 = m_Shift;

                //偶数年の逆転
                if(m_ExpirationDate.Year % 2 == 0)
                {
                    // For even years the flag is "0" and the two six-character blocks change
                    // places. CheckKey reads this flag to undo the exchange.
                    s4 = "0";
                    s6 = s5.Substring(3) + m_ProductsCode.Substring(3);
                    s7 = s5.Substring(0, 3) + m_ProductsCode.Substring(0, 3);
                    // Adding the serial digit means the even-year rotation also depends on the
                    // serial code. Shift + n must stay within -36..71 for GetShift.
                    n2 = m_Shift + n;
                }

                //変動キーと固定キーの結合
                //「前段０－２」＋「前段３－５」＋「変動キー(10)」＋「後段３－５」＋「後段０－２」
                string s8 = s6 + m_MacAddress + s7;

                //36進数文字に変換
                char[] c2 = s8.ToCharArray();
                for (int i = 0; i < c2.Length; i++)
                {
                    c2[i] = GetShift(c2[i], n2);
                }
                string s9 = new string(c2);

                //文字列の反転
                string s10 = GetReverse(s9);

                //２分割して入れ替え
                string s11 = GetSwap(s10);

                // Layout: parity flag, scrambled body of 6 + address + 6 characters, then the
                // serial's checksum character.
                return s4 + s11 + s2;
            }
            catch (Exception ex)
            {
                throw (new ApplicationException(ex.Message));
            }
        }

        //オプションキー作成
        //[戻り値]オプションキー
        public string GetOptionKey(string optionCode)
        {
            // The option code needs at least eight characters: positions 3-5 hold the option,
            // position 6 selects scrambling and the rest is the shift.
            try
            {
                //弊社オプションコード
                string s1 = optionCode.Substring(3, 3);

                //反転フラグ
                string s2 = optionCode.Substring(6, 1);

                //シフト数
                m_Shift = Convert.ToInt32(optionCode.Substring(7));

                //シリアルコード
                string s4 = m_SerialCode.Substring(0, 1);
                int n = Convert.ToInt32(s4);
                if (n == 0) n = 10;

                string s5 = m_SerialCode.Substring(m_SerialCode.Length - 1);
                string s6 = m_SerialCode.Substring(1, m_SerialCode.Length - 2);
                s6 = GetSwap(s6);
                s6 = GetReverse(s6);

                char[] c = s6.ToCharArray();
                for (int i = 0; i < c.Length; i++)
                {
                    c[i] = GetShift(c[i], -n);
                }
                s6 = new string(c);

                m_MacAddress = s6.Substring(3, s6.Length - 6);

                //MACアドレスを間欠的に分割
                char[] c2 = m_MacAddress.ToCharArray();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < c2.Length; i++)
                {
                    // The serial digit's parity picks which characters of the address are kept:
                    // even digits (0 included) keep even indices, odd digits keep odd ones. A
                    // 12-character address yields 6.
                    if (Convert.ToInt32(s4) % 2 == 0)
                    {
                        if (i % 2 == 0) sb.Append(c2[i]);
                    }
                    else
                    {
                        if (i % 2 != 0) sb.Append(c2[i]);
                    }
                }
                string s7 = sb.ToString();

                //有効期限付き製品コード
                string s8 = m_ExpirationDate.ToString("yyyyMM");
                // For March 2025 and option "XYZ" this gives "202XYZ503", which CheckOptionKey
                // reads as a fixed nine characters from offset 3.
                string s9 = s8.Substring(0, 3) + s1 + s8.Substring(3);
                // The nine-character date block goes between the first three address characters
                // and the rest.
                string s10 = s7.Substring(0, 3) + s9 + s7.Substring(3);

                string s11 = "0";

                // The flag is the opposite of GetKey's: "0" marks odd years and uses Shift + n,
                // while "1" marks even years and uses Shift alone.
                int n2 = m_Shift + n;

                //偶数年の逆転
                if (m_ExpirationDate.Year % 2 == 0)
                {
                    s11 = "1";
                    n2 = m_Shift;
                }

                //36進数文字に変換
                char[] c3 = s10.ToCharArray();
                for (int i = 0; i < c3.Length; i++)
                {
                    c3[i] = GetShift(c3[i], n2);
                }
                // Flag "1" swaps, "2" reverses and "3" does both, in that order. Any other value
                // leaves the shifted text as it is.
                string s12 = new string(c3);

                //２分割して入れ替え
                if (s2 == "1" || s2 == "3") s12 = GetSwap(s12);

                //文字列の反転
                if(s2 == "2" || s2 == "3") s12 = GetReverse(s12);

                // Ends with the serial's checksum character, which CheckOptionKey compares with
                // the checksum of the current address.
                return s11 + s12 + s5;
            }
            catch (Exception ex)
            {
                throw (new ApplicationException(ex.Message));
            }
        }

        //オフラインコード作成
        //[戻り値]オフラインコード
        public string GetOfflineCode()
        {
            //固定キー
            string s1 = GetMacAddress(m_SerialCode);

            //チェックサム作成
            string s2 = GetCheckSum(s1);

            //36進数文字に変換
            char[] c = s1.ToCharArray();
            // The 28-step rotation is fixed; for example 'A' (index 10) becomes index 38 - 36 = 2,
            // which is '2'.
            for (int i = 0; i < c.Length; i++)
            {
                c[i] = GetShift(c[i], m_OfflineShift);
            }
            string s3 = new string(c);

            //迷路
            s3 = GetSwap(s3);

            //チェックサム作成
            //「チェックサム」＋「固定キー」
            s3 = s2 + s3;

            // Result is checksum + 12 scrambled characters = 13, the exact length that
            // GetMacAddress looks for before trying to decode an offline code.
            return s3;
        }

        //シリアルコード検証
        //[引数]serialCode:シリアルコード
        //[戻り値]true:成功 false:失敗
        public bool CheckSerialCode(string serialCode)
        {
            // Any parse or substring failure ends in false instead of an exception.
            try
            {
                //デコードキー
                string s1 = serialCode.Substring(0, 1);
                int n = Convert.ToInt32(s1);
                if (n == 0) n = 10;

                string s2 = serialCode.Substring(serialCode.Length - 1);
                string s3 = serialCode.Substring(1, serialCode.Length - 2);
                string s4 = GetSwap(s3);
                string s5 = GetReverse(s4);

                char[] c = s5.ToCharArray();
                for (int i = 0; i < c.Length; i++)
                {
                    c[i] = GetShift(c[i], -n);
                }
                string s6 = new string(c);
                // The three characters on each side of the address form the product code, matching
                // how GetSerialCode split it.
                string s7 = s6.Substring(0, 3) + s6.Substring(s6.Length - 3);
                // The middle characters are the address; its checksum must equal the serial's last
                // character.
                string s8 = s6.Substring(3, s6.Length - 6);

                //検証キー1
                if (s2 != GetCheckSum(s8)) return false;

                //検証キー2
                if (s7 != m_ProductsCode) return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        //キー検証
        //[引数]key:ライセンスキー
        //[戻り値]true:成功 false:失敗(期限フィールドにエラー値)
        public bool CheckKey(string key)
        {
            // Needs SerialCode and Shift set beforehand, because the rotation is rebuilt from them
            // and not from the key.
            try
            {
                //シフト数
                string s1 = m_SerialCode.Substring(0, 1);
                int n = Convert.ToInt32(s1);
                if (n == 0) n = 10;

                //偶数年の逆転フラグ
                string s2 = key.Substring(0, 1);

                //シフト数
                int n2 = m_Shift;

                //偶数年の逆転
                if (s2 == "0") n2 = m_Shift + n;

                // The key's last character is the checksum carried over from the serial code.
                string s3 = key.Substring(key.Length - 1);
                string s4 = key.Substring(1, key.Length - 2);
                string s5 = GetSwap(s4);
                string s6 = GetReverse(s5);

                char[] c = s6.ToCharArray();
                for (int i = 0; i < c.Length; i++)
                {
                    c[i] = GetShift(c[i], -n2);
                }
                string s7 = new string(c);
                // Splits the decoded body into the leading six characters, the trailing six and
                // the address between them.
                string s8 = s7.Substring(0, 6);
                string s9 = s7.Substring(s7.Length - 6);
                string s10 = s7.Substring(6, s7.Length - 12);
                string s11 = s8.Substring(0, 3) + s9.Substring(0, 3);
                // In odd years s11 joins the date halves back to "202503" and s12 joins the
                // product halves.
                string s12 = s8.Substring(3) + s9.Substring(3);

                //偶数年の逆転
                if (s2 == "0")
                {
                    // Flag "0" means GetKey exchanged the blocks, so the date halves now come from
                    // the trailing block first.
                    s11 = s9.Substring(0, 3) + s8.Substring(0, 3);
                    s12 = s9.Substring(3) + s8.Substring(3);
                }

                //検証キー1
                if (s3 != GetCheckSum(s10)) return false;

                //検証キー2
                if (s10 != GetMacAddress()) return false;

                //検証キー3
                if (s12 != m_ProductsCode) return false;

                //有効期限チェック
                int y = 0;
                int m = 0;
                // Values that are not numeric, or years outside 2000-2100, or months outside 1-12,
                // are rejected before a DateTime is built.
                if (Microsoft.VisualBasic.Information.IsNumeric(s11))
                {
                    y = Convert.ToInt32(s11.Substring(0, 4));
                    m = Convert.ToInt32(s11.Substring(4));
                    // The expiry becomes the month's last day: 202503 → 2025-03-01 + 1 month - 1
                    // day = 2025-03-31.
                    if (y < 2000 || y > 2100 || m < 1 || m > 12) return false;
                }
                else
                {
                    return false;
                }

                //シリアルコードにMACアドレスを登録
                m_MacAddress = s10;

                //ライセンスキーに有効期限を登録
                m_ExpirationDate = new DateTime(y, m, 1).AddMonths(1).AddDays(-1);

                // Reaching here means the checksum, the current address, the product code and the
                // date all matched, and the address and expiry are stored.
                return true;
            }
            catch
            {
                return false;
            }
        }

        //オプションキー検証
        //[引数]オプションコード,キー
        //[戻り値]true:成功 false:失敗(期限フィールドにエラー値)
        public bool CheckOptionKey(string optionCode, string key)
        {
            // Sets Shift from the option code as a side effect, the same way GetOptionKey does, so
            // the rotations agree.
            try
            {
                //弊社オプションコード
                string s1 = optionCode.Substring(3, 3);

                //反転フラグ
                string s2 = optionCode.Substring(6, 1);

                //シフト数
                m_Shift = Convert.ToInt32(optionCode.Substring(7));

                //シフト数
                string s3 = m_SerialCode.Substring(0, 1);
                int n = Convert.ToInt32(s3);
                if (n == 0) n = 10;

                //偶数年の逆転フラグ
                string s4 = key.Substring(0, 1);

                //シフト数
                int n2 = m_Shift;

                //偶数年の逆転
                if (s4 == "0") n2 = m_Shift + n;

                //変数の逆転
                string s5 = key.Substring(key.Length - 1);
                string s6 = key.Substring(1, key.Length - 2);
                // Undoes GetOptionKey's steps in reverse order: reversal first, then the swap,
                // which is its own inverse.
                if(s2 == "2" || s2 == "3") s6 = GetReverse(s6);
                if (s2 == "1" || s2 == "3") s6 = GetSwap(s6);

                //変数の復元
                char[] c = s6.ToCharArray();
                for (int i = 0; i < c.Length; i++)
                {
                    c[i] = GetShift(c[i], -n2);
                }
                string s7 = new string(c);
                // Fixed offsets assume three address characters before the nine-character
                // date-and-option block and three after it.
                string s8 = s7.Substring(3, 9);
                string s9 = s7.Substring(0, 3) + s7.Substring(s7.Length - 3);
                string s10 = s8.Substring(0, 3) + s8.Substring(s8.Length - 3);
                string s11 = s8.Substring(3, 3);

                //MACアドレスを間欠的に分割
                char[] c2 = GetMacAddress().ToCharArray();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < c2.Length; i++)
                {
                    // Repeats GetOptionKey's selection of alternate characters, so a key decodes
                    // only on a machine with the same address.
                    if (Convert.ToInt32(s3) % 2 == 0)
                    {
                        if (i % 2 == 0) sb.Append(c2[i]);
                    }
                    else
                    {
                        if (i % 2 != 0) sb.Append(c2[i]);
                    }
                }

                //検証キー1
                if (s5 != GetCheckSum(GetMacAddress())) return false;

                //検証キー2
                if (sb.ToString() != s9) return false;

                //検証キー3
                if (s11 != s1) return false;

                //有効期限チェック
                int y = 0;
                int m = 0;
                // The six date characters are the outer three on each side of the date block, for
                // example "202" + "503".
                if (Microsoft.VisualBasic.Information.IsNumeric(s10))
                {
                    y = Convert.ToInt32(s10.Substring(0, 4));
                    m = Convert.ToInt32(s10.Substring(4));
                    if (y < 2000 || y > 2100 || m < 1 || m > 12) return false;
                }
                else
                {
                    return false;
                }

                //ライセンスキーに有効期限を登録
                m_ExpirationDate = new DateTime(y, m, 1).AddMonths(1).AddDays(-1);

                // Unlike CheckKey, this leaves the stored address unchanged and updates only the
                // expiry.
                return true;
            }
            catch
            {
                return false;
            }
        }

        //製品コードの取得
        //[引数]シリアルコード
        //[戻り値]製品コード
        public string GetProductsCode(string sc)
        {
            // Returns the six product characters that sit around the address in a serial code, or
            // an empty string on any failure.
            try
            {
                //デコードキー
                string s1 = sc.Substring(0, 1);
                int n = Convert.ToInt32(s1);
                if (n == 0) n = 10;

                string s3 = sc.Substring(1, sc.Length - 2);
                string s4 = GetSwap(s3);
                string s5 = GetReverse(s4);

                char[] c = s5.ToCharArray();
                for (int i = 0; i < c.Length; i++)
                {
                    c[i] = GetShift(c[i], -n);
                }
                string s6 = new string(c);
                // For a serial built from "ABC123", this gives "ABC" + "123".
                string s7 = s6.Substring(0, 3) + s6.Substring(s6.Length - 3);

                return s7;
            }
            catch
            {
                return string.Empty;
            }
        }

        //MACアドレスの取得
        //[戻り値]MACアドレス
        public string GetMacAddress()
        {
            // Takes the address of the first IP-enabled adapter found, or a decoded offline code
            // when no network check succeeds.
            try
            {
                //MACアドレスの取得
                string strCom
                  = "SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled=TRUE";
                // WMI query; returned objects without an address are skipped until one has a
                // MACAddress value.
                ManagementObjectSearcher s = new ManagementObjectSearcher(strCom);

                string s1 = string.Empty;

                foreach (ManagementObject m in s.Get())
                {
                    if (m["MACAddress"] != null)
                    {
                        s1 = m["MACAddress"].ToString();
                        break;
                    }
                }
                // "00:11:22:33:44:55" becomes "001122334455". If no adapter was found, s1 stays
                // empty.
                s1 = s1.Replace(":", string.Empty).ToUpper();

                //ライセンス認証済みコードが取得できる場合は、オフラインコードを変更する
                if(!IsInternetConnected())
                {
                    // Each call makes a web request through IsInternetConnected. The offline code
                    // is used only when that request fails and the stored code has 13 characters.
                    if(m_OfflineCode.Length == 13)
                    { 
                        string s3 = m_OfflineCode;

                        //先頭1文字
                        string s4 = s3.Substring(0, 1);

                        //迷路
                        s3 = s3.Substring(1);
                        // Removes the checksum character and swaps the halves back; GetSwap undoes
                        // itself.
                        s3 = GetSwap(s3);

                        //ライセンス認証済みコードに変換
                        char[] c = s3.ToCharArray();
                        for (int i = 0; i < c.Length; i++)
                        {
                            // Subtracting the offline rotation reverses GetOfflineCode's shift;
                            // for example '2' (index 2) - 28 = -26, which wraps to 10, 'A'.
                            c[i] = GetShift(c[i], -m_OfflineShift);
                        }
                        s3 = new string(c);

                        //チェックサム作成
                        if (GetCheckSum(s3) == s4) s1 = s3;
                    }
                }

                return s1;
            }
            catch
            {
                return string.Empty;
            }
        }

        //MACアドレスの取得
        //[引数]シリアルコード
        //[戻り値]MACアドレス
        public string GetMacAddress(string serialCode)
        {
            // Applies the same decoding as CheckSerialCode but returns only the address part, or
            // an empty string on failure.
            try
            {
                //デコードキー
                string s1 = serialCode.Substring(0, 1);
                int n = Convert.ToInt32(s1);
                if (n == 0) n = 10;

                string s2 = serialCode.Substring(1, serialCode.Length - 2);
                string s3 = GetSwap(s2);
                string s4 = GetReverse(s3);

                char[] c = s4.ToCharArray();
                for (int i = 0; i < c.Length; i++)
                {
                    c[i] = GetShift(c[i], -n);
                }
                // Cutting three characters from each end assumes the product code in the serial
                // has six characters.
                string s5 = new string(c);

                //MACアドレスの取得
                return s5.Substring(3, s5.Length- 6);
            }
            catch
            {
                return string.Empty;
            }
        }

        //--------------------------------------------------------------------------------
        //プライベートメソッド

        //36進数定義文字列初期化
        private void Initialize()
        {
            //36進数定義
            m_C = new char[36];
            // The index order 0-9 then A-Z sets both the rotation order and the checksum weights.
            m_C[0] = '0'; m_C[1] = '1'; m_C[2] = '2'; m_C[3] = '3'; m_C[4] = '4';
            m_C[5] = '5'; m_C[6] = '6'; m_C[7] = '7'; m_C[8] = '8'; m_C[9] = '9';
            m_C[10] = 'A'; m_C[11] = 'B'; m_C[12] = 'C'; m_C[13] = 'D'; m_C[14] = 'E';
            m_C[15] = 'F'; m_C[16] = 'G'; m_C[17] = 'H'; m_C[18] = 'I'; m_C[19] = 'J';
            m_C[20] = 'K'; m_C[21] = 'L'; m_C[22] = 'M'; m_C[23] = 'N'; m_C[24] = 'O';
            m_C[25] = 'P'; m_C[26] = 'Q'; m_C[27] = 'R'; m_C[28] = 'S'; m_C[29] = 'T';
            m_C[30] = 'U'; m_C[31] = 'V'; m_C[32] = 'W'; m_C[33] = 'X'; m_C[34] = 'Y';
            m_C[35] = 'Z';
        }

        //チェックサム作成
        private string GetCheckSum(string s)
        {
            // Adds the alphabet index of each character after upper-casing; characters outside the
            // alphabet add nothing.
            int n = 0;

            s = s.ToUpper();
            char[] c = s.ToCharArray();
            for(int i = 0; i < c.Length; i++)
            {
                for(int j = 0; j < m_C.Length; j++)
                {
                    if(c[i] == m_C[j])
                    {
                        n = n + j;
                        break;
                    }
                }
            }

            // Only parity is kept: "A1" gives 10 + 1 = 11, which is odd, so "1".
            if (n % 2 != 0)
                return "1";
            else
                return "0";
        }

        //シフト
        private char GetShift(char c, int n)
        {
            // Linear search for the character's index, then rotation by n.
            for (int i = 0; i < m_C.Length; i++)
            {
                if (c == m_C[i])
                {
                    int n2 = i + n;
                    // Only one wrap is applied, so i + n must lie between -36 and 71. Outside that
                    // range m_C[n2] throws IndexOutOfRangeException. Example: 'Z' (35) + 5 = 40 →
                    // 4, '4'.
                    if (n2 < 0) n2 = n2 + m_C.Length;
                    if (n2 > m_C.Length - 1) n2 = n2 - m_C.Length;

                    return m_C[n2];
                }
            }
            // Characters outside the alphabet, such as lowercase letters, become '-', so they
            // cannot be shifted back.
            return '-';
        }

        //文字列の反転
        private string GetReverse(string s)
        {
            char[] c = s.ToCharArray();
            char[] c2 = new char[c.Length];

            for (int i = 0; i < c2.Length; i++)
            {
                c2[i] = c[c.Length - 1 - i];
            }

            return new string(c2);
        }

        //２分割して入れ替え
        private string GetSwap(string s)
        {
            // The middle character of an odd-length string stays in place: "ABCDE" becomes "DE" +
            // "C" + "AB" = "DECAB", and "ABCD" becomes "CDAB".
            int n = s.Length / 2;
            string s1 = s.Substring(0, n);
            string s2 = string.Empty;
            string s3 = s.Substring(n);
            if(s.Length % 2 != 0)
            {
                s2 = s.Substring(n,1);
                s3 = s.Substring(n + 1);
            }
            // Applying the swap twice gives back the original string, so the decoders reuse this
            // method as its own inverse.
            return s3 + s2 + s1;
        }

        //インターネットの接続可能チェック
        private bool IsInternetConnected()
        {
            // Any HTTP response counts as connected; an exception such as a timeout, a DNS failure
            // or an error status counts as not connected.
            string s = "http://www.yahoo.co.jp/";
            HttpWebRequest hReq = null;
            HttpWebResponse hRes = null;
            try
            {
                // A HEAD request asks only for headers, so no page body is downloaded.
                hReq = (HttpWebRequest)WebRequest.Create(s);
                hReq.Method = "HEAD";
                hRes = (HttpWebResponse)hReq.GetResponse();
                // Writes the status to standard output on each successful check.
                Console.WriteLine(hRes.StatusCode);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Closes the response so the connection is released whether the check succeeded or
                // not.
                if (hRes != null) hRes.Close();
            }
        }

        //--------------------------------------------------------------------------------
        //パブリックメソッド

        //読み込み
        //[戻り値] true:成功 false:失敗
        public bool Read()
        {
            DataSet ds = null;
            DataTable dt = null;
            FileStream fs = null;
            XmlTextReader xtr = null;

            try
            {
                // The folder name is the product code with its first letter upper-case and the
                // rest lower-case, for example "ABC123" → "Abc123". An empty code throws here.
                string s0 = char.ToUpper(m_ProductsCode[0]).ToString()
                          + m_ProductsCode.Substring(1).ToLower();

                // The file sits under the user's application-data folder, in the same place that
                // Write and Delete use.
                string file = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                            + "\\" + s0 + "\\Lk.xml";

                if (File.Exists(file))
                {
                    ds = new DataSet("Lk");

                    fs = new FileStream(file, FileMode.Open);
                    xtr = new XmlTextReader(fs);
                    // DTD processing is prohibited, so a document that contains a DTD makes
                    // ReadXml throw.
                    xtr.DtdProcessing = DtdProcessing.Prohibit;
                    ds.ReadXml(xtr);
                    xtr.Close();
                    fs.Close();

                    // Only the first row of table "Lkt" is used; a missing table or an empty table
                    // returns false.
                    if (ds.Tables.Contains("Lkt"))
                    {
                        if (ds.Tables["Lkt"].Rows.Count > 0)
                        {
                            dt = ds.Tables["Lkt"];
                            DataRow dr = dt.Rows[0];

                            m_SetupDate = dr["SetupDate"].ToString();
                            m_SetupPath = dr["SetupPath"].ToString();
                            m_SerialCode = dr["SerialCode"].ToString();
                            m_OfflineCode = dr["OfflineCode"].ToString();
                            m_LicenseKey = dr["LicenseKey"].ToString();

                            return true;
                        }
                    }
                }

                // False means there was no file or no usable row, and the fields keep their
                // previous values.
                return false;
            }
            catch (Exception ex)
            {
                // Any I/O or XML error, or a missing column, is rethrown as an
                // ApplicationException.
                throw (new ApplicationException(ex.Message));
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dt != null) dt.Dispose();
                if (xtr != null && xtr.ReadState != ReadState.Closed) xtr.Close();
                if (fs != null) fs.Close();
            }
        }

        //書き込み
        public void Write()
        {
            DataSet ds = null;
            DataTable dt = null;
            DataColumn dc = null;
            FileStream fs = null;
            XmlTextWriter xtw = null;

            try
            {
                // Uses the same path rule as Read, so both refer to the same file for a given
                // product code.
                string s0 = char.ToUpper(m_ProductsCode[0]).ToString()
                          + m_ProductsCode.Substring(1).ToLower();

                string file = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                            + "\\" + s0 + "\\Lk.xml";

                string dir = Path.GetDirectoryName(file);

                // Creates the product folder on first write, so FileStream does not fail on a
                // missing directory.
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

                ds = new DataSet("Lk");
                dt = new DataTable("Lkt");

                dc = new DataColumn("SetupDate", typeof(String));
                dt.Columns.Add(dc);

                dc = new DataColumn("SetupPath", typeof(String));
                dt.Columns.Add(dc);

                dc = new DataColumn("SerialCode", typeof(String));
                dt.Columns.Add(dc);

                dc = new DataColumn("OfflineCode", typeof(String));
                dt.Columns.Add(dc);

                dc = new DataColumn("LicenseKey", typeof(String));
                dt.Columns.Add(dc);

                DataRow dr = dt.NewRow();
                dr["SetupDate"] = m_SetupDate;
                dr["SetupPath"] = m_SetupPath;
                dr["SerialCode"] = m_SerialCode;
                dr["OfflineCode"] = m_OfflineCode;
                dr["LicenseKey"] = m_LicenseKey;
                dt.Rows.Add(dr);

                ds.Tables.Add(dt);

                // FileMode.Create replaces any existing file, so each write keeps only this single
                // row.
                fs = new FileStream(file, FileMode.Create);
                // The XML is encoded as Shift-JIS and indented; the declaration written next names
                // that encoding for Read.
                xtw = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));
                xtw.Formatting = Formatting.Indented;
                xtw.WriteStartDocument();
                ds.WriteXml(xtw);
                xtw.Close();
                fs.Close();
           }
            catch (Exception ex)
            {
                throw (new ApplicationException(ex.Message));
            }
            finally
            {
                //リソースの解放
                if (ds != null) ds.Dispose();
                if (dt != null) dt.Dispose();
                if (dc != null) dc.Dispose();
                if (xtw != null && xtw.WriteState != WriteState.Closed) xtw.Close();
                if (fs != null) fs.Close();
            }
        }

        //削除
        public void Delete()
        {
            try
            {
                // Deletes the license file for the current product code; a missing file is not an
                // error.
                string s0 = char.ToUpper(m_ProductsCode[0]).ToString()
                          + m_ProductsCode.Substring(1).ToLower();

                string file = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                            + "\\" + s0 + "\\Lk.xml";

                if (File.Exists(file)) File.Delete(file);
            }
            catch(Exception ex)
            {
                throw (new ApplicationException(ex.Message));
            }
        }

        //レジストリ系OSのために名前と値で読み込み
        public static string Read(string name, string key)
        {
            // Looks under three HKCU locations derived from name and returns the first one found.
            // For example "MyApp" gives name0 "Yapp", name1 "Ppay" and name2 "pay".
            try
            {
                //名前を逆転させて裏キーの作成
                string name0 = name.ToLower().Substring(1);
                // Reverses the lower-cased name without its first character; the name needs at
                // least two characters, or name0[0] throws.
                char[] c0 = name0.ToCharArray();
                char[] c1 = new char[c0.Length];
                for (int i = 0; i < c1.Length; i++)
                {
                    c1[i] = c0[c0.Length - 1 - i];
                }
                string name1 = new string(c1);

                //0文字目を大文字
                string name2 = name1.Substring(1);
                // Capitalizing happens after name2 is taken, so the Classes extension stays
                // lower-case.
                name0 = char.ToUpper(name0[0]).ToString() + name0.Substring(1);
                name1 = char.ToUpper(name1[0]).ToString() + name1.Substring(1);

                //通常キー
                RegistryKey r = Registry.CurrentUser.OpenSubKey(@"Software\" + name0 + @"\Normal", false);
                // If the subkey exists but lacks the value, GetValue returns null and ToString
                // throws. This surfaces as an ApplicationException and does not fall back to the
                // other locations.
                if (r != null) return r.GetValue(key).ToString();

                //逆転キー
                RegistryKey r2 = Registry.CurrentUser.OpenSubKey(@"Software\" + name1 + @"\Reverse", false);
                // Checked only when the Normal subkey is missing.
                if (r2 != null) return r2.GetValue(key).ToString();

                //裏キー
                RegistryKey r3 = Registry.CurrentUser.OpenSubKey(@"Software\Classes\." + name2 + @"\OpenWithProgids", false);
                // The last fallback is a value under a file-extension key in the user's Classes
                // hive.
                if (r3 != null) return r3.GetValue(key).ToString();

                return string.Empty;
            }
            catch(Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        //レジストリ系OSのために名前と値で保存
        public static void Write(string name, string key, string value)
        {
            // Derives the same three key names as the static Read, so a value written here can be
            // read back from any of those locations.
            try
            {
                //名前を逆転させて裏キーの作成
                string name0 = name.ToLower().Substring(1);
                char[] c0 = name0.ToCharArray();
                char[] c1 = new char[c0.Length];
                for (int i = 0; i < c1.Length; i++)
                {
                    c1[i] = c0[c0.Length - 1 - i];
                }
                string name1 = new string(c1);

                //0文字目を大文字
                string name2 = name1.Substring(1);
                name0 = char.ToUpper(name0[0]).ToString() + name0.Substring(1);
                name1 = char.ToUpper(name1[0]).ToString() + name1.Substring(1);

                //通常キー
                RegistryKey r = Registry.CurrentUser.CreateSubKey(@"Software\" + name0 + @"\Normal");
                // CreateSubKey opens the subkey or creates it, so each of the three writes sets or
                // overwrites the value.
                r.SetValue(key, value);

                //逆転キー
                RegistryKey r2 = Registry.CurrentUser.CreateSubKey(@"Software\" + name1 + @"\Reverse");
                r2.SetValue(key, value);

                //裏キー
                RegistryKey r3 = Registry.CurrentUser.CreateSubKey(@"Software\Classes\." + name2 + @"\OpenWithProgids");
                r3.SetValue(key, value);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
