/*
 * Builds and checks license codes that bind a product code and an expiry month to a network
 * adapter's MAC address. Each code is made by rotating characters within a 36-character alphabet,
 * then reversing the string and swapping its halves, and is read back by undoing those steps in
 * the opposite order. A serial code carries the rotation amount in its first digit and a MAC
 * parity digit at its end. GetKey, CheckKey, GetOptionKey and CheckOptionKey all decode the serial
 * held in SerialCode, so it must be set before any of them is called. CheckKey and CheckOptionKey
 * also compare against the adapter MAC read at call time.
 */
using System;
using System.Text;
using System.Management;
using System.Net;

namespace SYRALIO
{
	public class LicenseKey
	{
		private string m_MacAddress;	// MACアドレス
		/// <summary>
		/// The alphabet built by Initialize; a character's index in it is the value used for
		/// rotation and for the checksum.
		/// </summary>
		char[] m_C = null;				// 文字配列
		string m_ProductsCode	= string.Empty;	// 製品コード
		string m_SerialCode		= string.Empty;	// シリアルコード
		string m_OfflineCode	= string.Empty;	// オフライン用コード
		DateTime m_ExpirationDate = new DateTime(2000, 1, 1);	// 使用期限日付
		int m_Shift = 0;			// シフト演算値
		/// <summary>
		/// The rotation used for offline codes, kept separate from Shift so that it never depends
		/// on the serial.
		/// </summary>
		int m_OfflineShift = 28;	// オフライン用シフト演算値

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public LicenseKey()
		{
			// 初期化
			Initialize();
		}

		/// <summary>
		/// 製品コード
		/// </summary>
		public string ProductsCode
		{
			get	{ return m_ProductsCode; }
			set	{ m_ProductsCode = value; }
		}
		/// <summary>
		/// シリアルコード
		/// </summary>
		public string SerialCode
		{
			get	{ return m_SerialCode; }
			set	{ m_SerialCode = value; }
		}
		/// <summary>
		/// オフライン用コード
		/// </summary>
		public string OfflineCode
		{
			get	{ return m_OfflineCode; }
			set	{ m_OfflineCode = value; }
		}
		/// <summary>
		/// MACアドレス
		/// </summary>
		public string MacAddress
		{
			get	{ return m_MacAddress; }
			set	{ m_MacAddress = value; }
		}
		/// <summary>
		/// 有効期限
		/// </summary>
		public DateTime ExpirationDate
		{
			get	{ return m_ExpirationDate; }
			set	{ m_ExpirationDate = value; }
		}
		/// <summary>
		/// シフト演算コード
		/// </summary>
		public int Shift
		{
			get	{ return m_Shift; }
			set	{ m_Shift = value; }
		}

		/// <summary>
		/// シリアルコードの取得
		/// </summary>
		/// <returns>シリアルコード（暗号化）</returns>
		public string GetSerialCode()
		{
			try
			{
				string maccAddr = GetMacAddress();
				// An empty result means no IP-enabled adapter with a MAC was found and no valid
				// offline code was available.
				if (maccAddr == string.Empty)
				{
					string msg = "LANｱﾀﾞﾌﾟﾀが見つかりません。本ｱﾌﾟﾘｹｰｼｮﾝはLAN環境を必要とするため、\nｱﾌﾟﾘｹｰｼｮﾝを起動できません。";
					throw new ApplicationException(msg);
				}

				// Keeps only the last digit of the current minute, e.g. minute 37 gives "7" and
				// minute 40 gives "0", which becomes a rotation of 10.
				string minutes = System.DateTime.Now.Minute.ToString("00").Substring(1);	// 現在時の分を作成
				int shift = Convert.ToInt32(minutes);										// 分をシフト演算値に変換
				if (shift == 0)	shift = 10;													// シフト演算値に0は無い

				string macAddress = GetCheckSum(maccAddr);				// MACアドレスのチェックコード
				// The split after three characters must match how the check and decode methods
				// rebuild the product code, which is the first 3 plus the last 3 characters; so a
				// 6-character product code is needed for CheckSerialCode to succeed.
				string productsCode = m_ProductsCode.Substring(0, 3);	// 製品コードの前3桁
				string productsCode2 = m_ProductsCode.Substring(3);
				string s = productsCode + maccAddr + productsCode2;	// macアドレスの前後に製品コードを付け加える
				char[] c = s.ToCharArray();
				for (int i = 0; i < c.Length; i++)						// 1桁ずつずらして演算
				{
					c[i] = GetShift(c[i], shift);
				}

				string s1 = new string(c);
				// Reverse runs before swap here, and decoders apply swap before reverse. Each step
				// is its own inverse, so the opposite order restores the string.
				string s2 = GetReverse(s1);
				string s3 = GetSwap(s2);
				// For a 12-character MAC the serial is 20 characters: 1 minute digit, 18 encoded
				// characters, and 1 parity digit.
				return minutes + s3 + macAddress;
			}
			catch (Exception ex)
			{
				// Only the message is kept, so callers get an ApplicationException without the
				// original exception type or stack.
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// キーの取得
		/// </summary>
		/// <returns>キー</returns>
		public string GetKey()
		{
			try
			{

				// Recovers the serial's rotation from its leading digit, using the same 0-to-10
				// rule as GetSerialCode.
				string min = m_SerialCode.Substring(0, 1);	// 先頭１桁を取得（分）
				int shift = Convert.ToInt32(min);			// 分をシフト演算値に変換
				if (shift == 0)	shift = 10;					// シフト演算値に0は無い

				string macChk = m_SerialCode.Substring(m_SerialCode.Length - 1);	// MACアドレスのチェックコード
				string s = m_SerialCode.Substring(1, m_SerialCode.Length - 2);	// MACアドレス部分を取得
				s = GetSwap(s);
				s = GetReverse(s);
				char[] c = s.ToCharArray();

				// 分だけ文字をシフト
				for (int i = 0; i < c.Length; i++)
					c[i] = GetShift(c[i], (-shift));

				s = new string(c);
				// Drops the three product-code characters from each end of the decoded middle,
				// leaving the MAC from the serial.
				m_MacAddress = s.Substring(3, s.Length - 6);	// MACアドレスを取得

				string half = "1";
				string s3 = m_ExpirationDate.ToString("yyyyMM");		// 使用期限より文字列作成
				// For an expiry of March 2024, s3 is "202403"; with odd years, the key body is
				// "202"+first 3 product chars, then the MAC, then "403"+last 3 product chars.
				string a0 = s3.Substring(0, 3) + m_ProductsCode.Substring(0, 3);	// 文字列の先頭3桁と製品コードの先頭3桁を組み合わせ
				string a1 = s3.Substring(3) + m_ProductsCode.Substring(3);	// 文字列の末尾3桁と製品コードの末尾3桁を組み合わせ
				int sf = m_Shift;
				// Even years swap the two 6-character blocks and add the serial's rotation to
				// Shift. The leading half flag tells CheckKey which layout was used.
				if (m_ExpirationDate.Year % 2 == 0) // 偶数
				{
					half = "0";
					a0 = s3.Substring(3) + m_ProductsCode.Substring(3);	// 文字列の末尾3桁と製品コードの末尾3桁を組み合わせ
					a1 = s3.Substring(0, 3) + m_ProductsCode.Substring(0, 3);	// 文字列の先頭3桁と製品コードの先頭3桁を組み合わせ
					sf = m_Shift + shift;
				}
				s3 = a0 + m_MacAddress + a1;	// 組み合わせた文字列の前後にMACアドレスを挿入
				c = s3.ToCharArray();
				// 1桁ずつ文字をシフト
				for (int i = 0; i < c.Length; i++)
					c[i] = GetShift(c[i], sf);

				string s0 = new string(c);
				string s01 = GetReverse(s0);
				string s02 = GetSwap(s01);

				// The trailing digit is the serial's MAC parity, not one computed from the key
				// body.
				return half + s02 + macChk;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// オプションキーの取得
		/// ※使用するには、ForYouの設定が必要
		/// 現バージョンでは、オプションコードを文字列で指定
		/// </summary>
		/// <param name="optionCode">オプションコード</param>
		/// <returns>オプションキー</returns>
		public string GetOptionKey(string optionCode)
		{
			try
			{
				// Option code layout: characters 3 to 5 are a product fragment, character 6
				// selects the scrambling steps, and the rest is an integer written into Shift.
				string productsCode = optionCode.Substring(3, 3);		// 製品コードの中の3桁
				string cyc = optionCode.Substring(6, 1);				// 暗号化のサイクル
				m_Shift = Convert.ToInt32(optionCode.Substring(7));	// シフト演算値

				string min = m_SerialCode.Substring(0, 1);	// 先頭１桁を取得（分）
				int shift = Convert.ToInt32(min);			// 分をシフト演算値に変換
				if (shift == 0)	shift = 10;					// シフト演算値に0は無い

				string macChk = m_SerialCode.Substring(m_SerialCode.Length - 1);	// MACアドレスのチェックコード
				string s = m_SerialCode.Substring(1, m_SerialCode.Length - 2);		// MACアドレス部分を取得
				s = GetSwap(s);
				s = GetReverse(s);
				char[] c = s.ToCharArray();

				// 分だけ文字をシフト
				for (int i = 0; i < c.Length; i++)
					c[i] = GetShift(c[i], (-shift));

				s = new string(c);
				m_MacAddress = s.Substring(3, s.Length - 6);	// MACアドレスを取得

				// Keeps either the even-indexed or the odd-indexed MAC characters, depending on
				// whether the minute digit is even, so a 12-character MAC gives 6 characters.
				char[] cs = m_MacAddress.ToCharArray();
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < cs.Length; i++)
				{
					if (Convert.ToInt32(min) % 2 == 0)
					{
						if (i % 2 == 0) sb.Append(cs[i]);
					}
					else
					{
						if (i % 2 != 0) sb.Append(cs[i]);
					}
				}
				string newMac = sb.ToString();

				string s3 = m_ExpirationDate.ToString("yyyyMM");		// 使用期限より文字列作成
				// Puts the product fragment inside the expiry, e.g. "202403" becomes
				// "202"+fragment+"403".
				string s31 = s3.Substring(0, 3) + productsCode + s3.Substring(3);	// 使用期限に製品コードを挿入
				string s32 = newMac.Substring(0, 3) + s31 + newMac.Substring(3);	// MACアドレスに使用期限＋製品コードを挿入

				// The half flag is the reverse of GetKey's: "0" marks an odd year and uses the
				// extra serial rotation.
				string half = "0";
				int sf = m_Shift + shift;
				if (m_ExpirationDate.Year % 2 == 0) // 偶数
				{
					half = "1";
					sf = m_Shift;
				}

				c = s32.ToCharArray();
	
				// 1桁ずつ文字をシフト
				for (int i = 0; i < c.Length; i++)
					c[i] = GetShift(c[i], sf);

				s = new string(c);
				// Cycle "1" swaps, "2" reverses, and "3" swaps then reverses. Any other value
				// leaves only the rotation applied.
				if (cyc == "1" || cyc == "3")	s = GetSwap(s);
				if (cyc == "2" || cyc == "3")	s = GetReverse(s);

				return half + s + macChk;
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// オフライン用コードの取得
		/// </summary>
		/// <returns>オフライン用コード</returns>
		public string GetOfflineCode()
		{
			// The MAC comes from the stored serial, not from the local adapter.
			string s = GetMacAddress(m_SerialCode);

			string checkSum = GetCheckSum(s);

			char[] c = s.ToCharArray();
			// 28桁ずつ文字をシフト
			for (int i = 0; i < c.Length; i++)
				c[i] = GetShift(c[i], m_OfflineShift);

			s = new string(c);
			s = GetSwap(s);

			// With a 12-character MAC the result is 13 characters, which is the length
			// GetMacAddress requires before it will decode an offline code.
			s = checkSum + s;

			return s;
		}

		/// <summary>
		/// シリアルコードの確認
		/// </summary>
		/// <param name="serialCode">シリアルコード（暗号化）</param>
		/// <returns>true：シリアルコード有効、false：シリアルコード無効</returns>
		public bool CheckSerialCode(string serialCode)
		{
			try
			{

				string minutes = serialCode.Substring(0, 1);					// 先頭1桁を取得（分）
				int shift = Convert.ToInt32(minutes);							// 分をシフト演算値に変換
				if (shift == 0)	shift = 10;										// シフト演算値に0は無い

				string macChk = serialCode.Substring(serialCode.Length - 1);	// MACアドレスのチェックコード
				string s = serialCode.Substring(1, serialCode.Length - 2);		// MACアドレス部分を取得
				string s1 = GetSwap(s);
				string s2 = GetReverse(s1);
				char[] cs = s2.ToCharArray();
				for (int i = 0; i < cs.Length; i++)
				{
					cs[i] = GetShift(cs[i], (-shift));	// 先頭1桁の分だけ文字をシフト
				}

				string s3 = new string(cs);
				// Undoes GetSerialCode's layout: three product characters on each side of the MAC.
				string pc = s3.Substring(0, 3) + s3.Substring(s3.Length - 3);	// 先頭3桁と末尾3桁を連結（製品コード）
				string mac = s3.Substring(3, s3.Length - 6);					// MACアドレスを取得
				// Fails when the MAC's parity does not match the trailing digit, or when the
				// rebuilt product code differs from ProductsCode.
				if (macChk != GetCheckSum(mac)) return false;					// MACアドレスが正しいか
				if (pc != m_ProductsCode) return false;							// 製品コードが正しいか
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// キーの確認
		/// </summary>
		/// <param name="key">キー</param>
		/// <returns>true：キー有効、false：キー無効</returns>
		public bool CheckKey(string key)
		{
			try
			{
				string min = m_SerialCode.Substring(0, 1);	// 先頭１桁を取得（分）
				int shift = Convert.ToInt32(min);			// 分をシフト演算値に変換
				if (shift == 0)	shift = 10;					// シフト演算値に0は無い

				// The half flag "0" means the key was built for an even year, with the serial's
				// rotation added to Shift.
				string half = key.Substring(0, 1);
				int sf = m_Shift;
				if (half == "0")
					sf = m_Shift + shift;

				string s1 = key.Substring(key.Length - 1);	// チェックコード
				string s2 = key.Substring(1, key.Length - 2);	// チェックコード以外の文字
				string s3 = GetSwap(s2);					// 文字を組み替え
				string s4 = GetReverse(s3);					// 文字を逆さまにする

				char[] cs = s4.ToCharArray();
				for (int i = 0; i < cs.Length; i++)			// 1文字ずつシフト演算
				{
					cs[i] = GetShift(cs[i], (-sf));
				}
				string s = new string(cs);		// charからstingへ変換

				// The first and last six characters are the expiry/product blocks; whatever lies
				// between is taken as the MAC.
				string leftPc = s.Substring(0, 6);			// 先頭から6桁を取得
				string rightPc = s.Substring(s.Length - 6);	// 末尾から6桁を取得
				string md = s.Substring(6, s.Length - 12);	// 中間の文字を取得（MACアドレス）
				string yyMM = leftPc.Substring(0, 3) + rightPc.Substring(0, 3);
				string pc = leftPc.Substring(3) + rightPc.Substring(3);

				// For even years the blocks were written in reverse order, so right comes before
				// left when the expiry and product code are rebuilt.
				if (half == "0")
				{
					yyMM = rightPc.Substring(0, 3) + leftPc.Substring(0, 3);
					pc = rightPc.Substring(3) + leftPc.Substring(3);
				}

				if (s1 != GetCheckSum(md)) return false;		// チェックコードが正しいか

				// The key only validates on a machine whose current MAC, or decoded offline code,
				// equals the embedded one.
				if (md != GetMacAddress())	return false;	// macアドレスが正しいか

				if (pc != m_ProductsCode) return false;		// 製品コードが正しいか

				int yyyy = 0, MM = 0;
				if (Microsoft.VisualBasic.Information.IsNumeric(yyMM))
				{
					yyyy = Convert.ToInt32(yyMM.Substring(0, 4));
					MM = Convert.ToInt32(yyMM.Substring(4));
					// Years outside 2000 to 2100 and months outside 1 to 12 are rejected even when
					// they are numeric.
					if (yyyy < 2000 || yyyy > 2100 || MM < 1 || MM > 12) return false;
				}
				else
				{
					return false;
				}

				m_MacAddress = md;

				// Expiry is the last day of the encoded month, e.g. 202402 gives Feb 1 plus one
				// month minus one day, which is 2024-02-29.
				m_ExpirationDate = new DateTime(yyyy, MM, 1).AddMonths(1).AddDays(-1);

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// オプションキーの確認
		/// ※使用するには、ForYouの設定が必要
		/// 現バージョンでは、オプションコードを文字列で指定
		/// </summary>
		/// <param name="optionCode">オプションコード</param>
		/// <param name="key">オプションキー</param>
		/// <returns>true：オプションキー有効 / false：オプションキー無効</returns>
		public bool CheckOptionKey(string optionCode, string key)
		{
			try
			{
				string productsCode = optionCode.Substring(3, 3);		// 製品コードの中の3桁
				string cyc = optionCode.Substring(6, 1);				// 暗号化のサイクル
				// Like GetOptionKey, this overwrites Shift as a side effect.
				m_Shift = Convert.ToInt32(optionCode.Substring(7));	// シフト演算値

				string min = m_SerialCode.Substring(0, 1);			// 先頭１桁を取得（分）
				int shift = Convert.ToInt32(min);					// 分をシフト演算値に変換
				if (shift == 0)	shift = 10;							// シフト演算値に0は無い

				string half = key.Substring(0, 1);
				int sf = m_Shift;
				if (half == "0")
					sf = m_Shift + shift;

				string chk = key.Substring(key.Length - 1);
				string s2 = key.Substring(1, key.Length - 2);			// チェックコード以外の文字列
				// Undoes GetOptionKey's cycle in reverse order: for "3", reverse first and then
				// swap.
				if (cyc == "2" || cyc == "3")	s2 = GetReverse(s2);
				if (cyc == "1" || cyc == "3")	s2 = GetSwap(s2);

				char[] cs = s2.ToCharArray();
				for (int i = 0; i < cs.Length; i++)		// 1文字ずつシフト演算
				{
					cs[i] = GetShift(cs[i], (-sf));
				}
				string s = new string(cs);		// charからstingへ変換

				// The nine characters after the first three are expiry-head, product fragment and
				// expiry-tail; the outer three on each side are the filtered MAC.
				string s3 = s.Substring(3, 9);

				string yymm = s.Substring(0, 3) + s.Substring(s.Length - 3);
				string s4 = s3.Substring(0, 3) + s3.Substring(s3.Length - 3);
				string pc = s3.Substring(3, 3);

				// Rebuilds the filtered MAC from the current adapter using the same even/odd-index
				// rule as GetOptionKey, so it can be compared against the key's outer characters.
				char[] cm = GetMacAddress().ToCharArray();
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < cm.Length; i++)
				{
					if (Convert.ToInt32(min) % 2 == 0)
					{
						if (i % 2 == 0) sb.Append(cm[i]);
					}
					else
					{
						if (i % 2 != 0) sb.Append(cm[i]);
					}
				}

				// The parity is checked against the local MAC, not against a MAC decoded from the
				// key.
				if (chk != GetCheckSum(GetMacAddress())) return false;		// シフトしたコードが正しいか

				if (sb.ToString() != yymm)	return false;	// macアドレスが正しいか

				if (pc != productsCode) return false;		// 製品コードが正しいか

				int yyyy = 0, MM = 0;
				if (Microsoft.VisualBasic.Information.IsNumeric(s4))
				{
					yyyy = Convert.ToInt32(s4.Substring(0, 4));
					MM = Convert.ToInt32(s4.Substring(4));
					if (yyyy < 2000 || yyyy > 2100 || MM < 1 || MM > 12) return false;
				}
				else
				{
					return false;
				}

				// Unlike CheckKey, a successful option check updates only the expiry date and
				// leaves MacAddress unchanged.
				m_ExpirationDate = new DateTime(yyyy, MM, 1).AddMonths(1).AddDays(-1);

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 製品コードの取得
		/// </summary>
		/// <param name="sc">シリアルコード（暗号化）</param>
		/// <returns>製品コード</returns>
		public string GetProductsCode(string sc)
		{
			try
			{
				// Decodes the serial the same way as CheckSerialCode but does no validation; a
				// malformed serial yields an empty string.
				string minutes = sc.Substring(0, 1);					// 先頭1桁を取得（分）
				int shift = Convert.ToInt32(minutes);							// 分をシフト演算値に変換
				if (shift == 0)	shift = 10;										// シフト演算値に0は無い

				string macChk = sc.Substring(sc.Length - 1);	// MACアドレスのチェックコード
				string s = sc.Substring(1, sc.Length - 2);		// MACアドレス部分を取得
				string s1 = GetSwap(s);
				string s2 = GetReverse(s1);
				char[] cs = s2.ToCharArray();
				for (int i = 0; i < cs.Length; i++)
				{
					cs[i] = GetShift(cs[i], (-shift));	// 先頭1桁の分だけ文字をシフト
				}

				string s3 = new string(cs);
				string pc = s3.Substring(0, 3) + s3.Substring(s3.Length - 3);	// 先頭3桁と末尾3桁を連結（製品コード）

				return pc;
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// MACアドレスの取得
		/// </summary>
		/// <returns>MACアドレス</returns>
		public string GetMacAddress()
		{
			try
			{
				// WMI query limited to adapters with IP enabled; the first one reporting a MAC is
				// used, and the MAC's colons are removed and the letters uppercased.
				string selectQuery = "SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled=TRUE";
				ManagementObjectSearcher searcher = new ManagementObjectSearcher(selectQuery);
				string str = string.Empty;

				foreach (ManagementObject queryObj in searcher.Get())
				{
					if (queryObj["MACAddress"] != null)
					{
						str = queryObj["MACAddress"].ToString();
						break;
					}
				}

				// コロンを削除
				str = str.Replace(":", string.Empty).ToUpper();

				// LANケーブルが抜かれているか否か
				if (!IsInternetConnected())
				{
					// 13 is one checksum character plus a 12-character MAC, the length
					// GetOfflineCode produces for such a MAC.
					if (m_OfflineCode.Length == 13)
					{
						string mac = m_OfflineCode;

						string checkSum = mac.Substring(0, 1);
						mac = mac.Substring(1);
						// Swap is its own inverse, so applying it before the reverse rotation
						// undoes GetOfflineCode's rotate-then-swap.
						mac = GetSwap(mac);

						char[] c = mac.ToCharArray();
						// 28桁ずつ文字をシフト
						for (int i = 0; i < c.Length; i++)
							c[i] = GetShift(c[i], -m_OfflineShift);

						mac = new string(c);

						// If the parity does not match, the adapter MAC read above is kept.
						if (GetCheckSum(mac) == checkSum)
							str = mac;
					}
				}
				return str;
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// シリアルコードからMACアドレスの取得
		/// </summary>
		/// <param name="serialCode">シリアルコード</param>
		/// <returns>MACアドレス</returns>
		public string GetMacAddress(string serialCode)
		{
			try
			{
				string minutes = serialCode.Substring(0, 1);					// 先頭1桁を取得（分）
				int shift = Convert.ToInt32(minutes);							// 分をシフト演算値に変換
				if (shift == 0) shift = 10;										// シフト演算値に0は無い

				// Skips the minute digit and the parity digit, then strips three product
				// characters from each end after decoding.
				string s = serialCode.Substring(1, serialCode.Length - 2);		// MACアドレス部分を取得
				string s1 = GetSwap(s);
				string s2 = GetReverse(s1);
				char[] cs = s2.ToCharArray();
				for (int i = 0; i < cs.Length; i++)
				{
					cs[i] = GetShift(cs[i], (-shift));	// 先頭1桁の分だけ文字をシフト
				}
				string s3 = new string(cs);
				string mac = s3.Substring(3, s3.Length - 6);					// MACアドレスを取得

				return mac;
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void	Initialize()
		{
			// 文字配列を設定
			m_C = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
				'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N',
				'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z'};
		}

		/// <summary>
		/// チェックコードの取得
		/// </summary>
		/// <param name="s">文字列</param>
		/// <returns>チェックコード（1：奇数 / 0：偶数）</returns>
		private string	GetCheckSum(string s)
		{
			// Adds each character's alphabet index and returns the parity, e.g. "A1" gives
			// 10+1=11, so "1". Characters outside the alphabet add nothing.
			int sum = 0;
			s = s.ToUpper();
			char[] c = s.ToCharArray();		// 文字列を文字配列に変換
			for (int i = 0; i < c.Length; i++)
			{
				for (int j = 0; j < m_C.Length; j++)
				{
					if (c[i] == m_C[j])
					{
						sum += j;
						break;
					}
				}
			}

			if ((sum % 2) != 0)		// 奇数
				return "1";
			else					// 偶数
				return "0";
		}

		/// <summary>
		/// 文字のシフト演算
		/// </summary>
		/// <param name="c">文字</param>
		/// <param name="n">シフト数</param>
		/// <returns>シフト演算後の文字</returns>
		private char GetShift(char c, int n)
		{
			for (int i = 0; i < m_C.Length; i++)
			{
				if (c == m_C[i])
				{
					// Rotates within the 36-character alphabet with one wrap, e.g. 'Z' (35)
					// shifted by 2 gives 37-36=1, so '1'. The correction is applied once, so n is
					// expected to stay within ±36.
					int j = i + n;
					if (j < 0) j += m_C.Length;
					if (j > m_C.Length - 1) j -= m_C.Length;
					return m_C[j];
				}
			}
			// Characters outside the alphabet, such as lowercase letters, become '-', which later
			// rotations also leave as '-'.
			return '-';		// nullの代わり
		}

		/// <summary>
		/// 文字列の左右を逆にする
		/// </summary>
		/// <param name="s">文字列</param>
		/// <returns>逆にした文字列</returns>
		private string GetReverse(string s)
		{
			char[] c = s.ToCharArray();
			char[] h = new char[c.Length];
			for (int i = 0; i < h.Length; i++)
			{
				h[i] = c[c.Length - 1 - i];
			}
			return new string(h);
		}

		/// <summary>
		/// 文字列を左右に分けて組み替える
		/// </summary>
		/// <param name="s">文字列</param>
		/// <returns>組み替えた文字列</returns>
		private string GetSwap(string s)
		{
			// Moves the right half to the front and keeps an odd middle character in place, e.g.
			// "ABCDE" becomes "DECAB". Applying it twice restores the input.
			int n = s.Length / 2;
			string left = s.Substring(0, n);
			string center		= string.Empty;
			string right = s.Substring(n);
			if (s.Length % 2 != 0)
			{
				center = s.Substring(n, 1);
				right = s.Substring(n + 1);
			}
			return right + center + left;
		}

		/// <summary>
		/// インターネットの接続状態
		/// </summary>
		/// <returns>インターネットの接続状態（真：接続、偽：未接続）</returns>
		private bool IsInternetConnected()
		{
			#region http
			string urlString = "http://www.yahoo.co.jp/";
			HttpWebRequest webreq = null;
			HttpWebResponse webres = null;
			try
			{
				webreq = (HttpWebRequest)WebRequest.Create(urlString);
				// A HEAD request fetches only the status, not the body. Any failure, including an
				// HTTP error status, which GetResponse raises as a WebException, counts as
				// offline.
				webreq.Method = "HEAD";
				webres = (HttpWebResponse)webreq.GetResponse();
				Console.WriteLine(webres.StatusCode);
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				// Closes the response so the connection is released whether or not the request
				// succeeded.
				if (webres != null) webres.Close();
			}
			#endregion
		}

	}
}
