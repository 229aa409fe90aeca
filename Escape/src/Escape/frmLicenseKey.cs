/*
 * Shows this machine's serial code and a vendor mail address, takes a license key from the user
 * and, if the key is valid, saves it through Esc before closing. The key is checked with
 * SYRALIO.LicenseKey against the product code, shift and serial code, then its expiry is compared
 * with today. SerialCode and Launched are inputs, and Key, ExpirationDate and Cancel are the
 * results to read afterwards. Launched is read in Load, so it must be set before the form loads.
 * The click and text handlers are attached only when Load runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Escape{
	/// <summary>
	/// ﾗｲｾﾝｽｷｰｸﾗｽ
	/// </summary>
	public class frmLicenseKey : System.Windows.Forms.Form{
		private System.Windows.Forms.ToolTip			tip;
		private System.Windows.Forms.TextBox			txtLicenseKey;
		private System.Windows.Forms.Button				btnStart;
		private System.Windows.Forms.Label				lblLicenseKey;
		private System.Windows.Forms.Label				lblPrompt2;
		private System.Windows.Forms.Button				btnCancel;
		private System.Windows.Forms.LinkLabel			lnkDeleteLicenseKey;
		private System.Windows.Forms.TextBox			txtSerialCode;
		private System.Windows.Forms.Label				lblSerialCode;
		private System.Windows.Forms.Label				lblPrompt1;
		private System.Windows.Forms.Label				lblAddress;
		private System.Windows.Forms.TextBox			txtAddress;
		private System.Windows.Forms.Button				btnCopy;
		private System.Windows.Forms.Button				btnMail;
		/// <summary>
		/// Holds the expiry of the last key that passed CheckKey, even one then rejected as
		/// expired. Until a key passes, it keeps its initial value.
		/// </summary>
		private DateTime								m_ExpirationDate = new DateTime(2000,1,1);	//有効期限
		/// <summary>
		/// Stays true for every way of closing except a successful start, including the cancel
		/// button, the title-bar close and the delete link.
		/// </summary>
		private bool									m_Cancel = true;							//ｷｬﾝｾﾙ 
		private bool									m_Launched = false;							//ｱﾌﾟﾘｹｰｼｮﾝ起動中
		private System.ComponentModel.IContainer		components = null;
 
		/// <summary>
		/// 初期化
		/// </summary>
		public frmLicenseKey(){
			InitializeComponent();
		}
		/// <summary>
		/// ｷｰの取得
		/// </summary>
		public string Key{
			// Returns the raw text, untrimmed, although the start button is enabled from the
			// trimmed text.
			get{return txtLicenseKey.Text;}
		}
		/// <summary>
		/// SerialCodeを表示する
		/// </summary>
		public string SerialCode{
			set{txtSerialCode.Text = value;}
		}
		/// <summary>
		/// ﾗｲｾﾝｽｷｰの有効期限取得
		/// </summary>
		public DateTime ExpirationDate{
			get{return m_ExpirationDate;}
		}
		/// <summary>
		/// ｷｬﾝｾﾙ取得
		/// </summary>
		public bool Cancel{
			get{return m_Cancel;}
		}
		/// <summary>
		/// ｱﾌﾟﾘｹｰｼｮﾝ起動中の場合にtrue
		/// </summary>
		public bool Launched{
			set{m_Launched = value;}
		}
		/// <summary>
		/// Loadｲﾍﾞﾝﾄ
		/// </summary>
		private void frmLicenseKey_Load(object sender, System.EventArgs e){
			try{
				this.Text = Application.ProductName + ":ﾗｲｾﾝｽｷｰ";

				txtAddress.Text = Esc.MailAddress;

				// In update mode only the prompt, button caption and tooltip change; validation
				// and saving are the same.
				if(m_Launched){
					lblPrompt2.Text = @"購入したﾗｲｾﾝｽｷｰを入力し、更新ﾎﾞﾀﾝをｸﾘｯｸして下さい。";
					btnStart.Text	= "更  新";
					tip.SetToolTip(btnStart,@"ﾗｲｾﾝｽｷｰを更新します。");
				}
			}
			catch(Exception ex){
				MessageBox.Show(ex.Message,
					Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			finally{
				// Runs in finally so the handlers are attached even if the lines above throw;
				// without it no button would respond.
				AddHandler();
			}
		}
		/// <summary>
		/// FormClosingｲﾍﾞﾝﾄ
		/// </summary>
		private void frmLicenseKey_FormClosing(object sender, FormClosingEventArgs e){
			// In update mode closing is silent; otherwise closing without a successful start warns
			// that the application will end.
			if(m_Launched)return;

			if(m_Cancel){
				string msg = "ｱﾌﾟﾘｹｰｼｮﾝを終了します。";
				MessageBox.Show(msg,
					Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// TextChangedｲﾍﾞﾝﾄ
		/// </summary>
		private void txtLicenseKey_TextChanged(object sender, System.EventArgs e){
			// Whitespace-only input keeps the button disabled, e.g. "  " trims to empty.
			btnStart.Enabled = txtLicenseKey.Text.Trim() != string.Empty;
		}
		/// <summary>
		/// Clickｲﾍﾞﾝﾄ(ｺﾋﾟｰﾎﾞﾀﾝ)
		/// </summary>
		private void btnCopy_Click(object sender, System.EventArgs e){
			Clipboard.SetText(txtSerialCode.Text);
		}
		/// <summary>
		/// Clickｲﾍﾞﾝﾄ(送信ﾎﾞﾀﾝ)
		/// </summary>
		private void btnMail_Click(object sender, System.EventArgs e){
			try{
				//	送信先ｱﾄﾞﾚｽ
				string address	= txtAddress.Text;

				//	ｻﾌﾞｼﾞｪｸﾄ
				string subject	= @"見積り依頼";

				//	本文
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// %0D%0A is a URL-encoded CRLF, so each line breaks inside the mailto body. The
				// subject and the other text are not encoded.
				sb.Append("下記製品の購入を希望いたします。%0D%0A");
				sb.Append("製品名："		+ Application.ProductName	+ "%0D%0A");
				sb.Append("シリアルコード："	+ txtSerialCode.Text		+ "%0D%0A");
				string body = sb.ToString();
				
				//	ﾒｰﾗｰを起動する			ex.mailto:zzz@aaa.bbb.cc.dd?subject=xxx&body=xxx
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(string.Format("mailto:{0}?subject={1}&body={2}",address,subject,body));
				// Lets the shell open the mailto URI with the registered mail handler.
				psi.UseShellExecute = true;
				System.Diagnostics.Process.Start(psi);
			}
			catch(Exception ex){
				MessageBox.Show(ex.Message,
					Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Clickｲﾍﾞﾝﾄ(起動ﾎﾞﾀﾝ)
		/// </summary>
		private void btnStart_Click(object sender, System.EventArgs e){
			try{
				SYRALIO.LicenseKey key = new SYRALIO.LicenseKey();

				//ﾊｰﾄﾞｳｪｱﾌﾟﾛﾌｧｲﾙの設定(ﾌﾟﾛｸﾞﾗﾑ毎に設定する)
				key.ProductsCode = Esc.ProductsCode;
				key.Shift		 = Esc.Shift;
				key.SerialCode	 = txtSerialCode.Text;

				// The untrimmed text is checked, so surrounding spaces reach CheckKey.
				if(!key.CheckKey(txtLicenseKey.Text)){
					string msg = "ﾗｲｾﾝｽｷｰがﾊｰﾄﾞｳｪｱﾌﾟﾛﾌｧｲﾙと一致しません。";
					MessageBox.Show(msg,
						Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				//	ﾗｲｾﾝｽｷｰの有効期限の取得
				m_ExpirationDate = key.ExpirationDate;

				//	ﾗｲｾﾝｽｷｰの有効期限のﾁｪｯｸ
				if(m_ExpirationDate < DateTime.Today){
					string msg = "ﾗｲｾﾝｽｷｰの有効期限 " + m_ExpirationDate.ToString("yyyy/MM/dd") + " を過ぎています。" + 
									"\n継続してご利用の場合は、新しいﾗｲｾﾝｽｷｰを入手して下さい。";
					MessageBox.Show(msg,
						Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				//	Setupﾌｧｲﾙに書込む値の設定
				Esc.SetupDate		= DateTime.Today.ToString("yyyy/MM/dd");
				Esc.SetupPath		= Application.StartupPath;

				//	Setupﾌｧｲﾙに書込む
				Esc.LicenseKey		= txtLicenseKey.Text;
				Esc.ExpirationDate	= m_ExpirationDate;
				Esc.WriteSetup();

				//	Launcherの参照する値の設定
				Esc.OfflineCode	= key.GetOfflineCode();

				//	Launherに書き込む
				Esc.WriteProfile();

				// Cleared before Close so FormClosing skips the exit message.
				m_Cancel = false;
				this.Close();
			}
			catch(Exception ex){
				MessageBox.Show(ex.Message,
					Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Clickｲﾍﾞﾝﾄ(ｷｬﾝｾﾙﾎﾞﾀﾝ)
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e){
			this.Close();
		}
		/// <summary>
		/// Clickｲﾍﾞﾝﾄ(ﾗｲｾﾝｽｷｰの削除)
		/// </summary>
		private void lnkDeleteLicenseKey_Click(object sender, System.EventArgs e){
			try{
				DialogResult res = MessageBox.Show("ﾗｲｾﾝｽｷｰを削除するとｱﾌﾟﾘｹｰｼｮﾝを起動できなくなります。よろしいですか？",
					Application.ProductName,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);

				// Both deletions happen only on OK, but Application.Exit runs in either case.
				if(res == DialogResult.OK){
					Esc.DeleteProfile();
					Esc.DeleteSetup();
				}

				//	ﾒｲﾝﾌｫｰﾑが未作成の為、参照出来ない
				Application.Exit();
			}
			catch(Exception ex){
				MessageBox.Show(ex.Message,
					Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// ｲﾍﾞﾝﾄﾊﾝﾄﾞﾗの追加
		/// </summary>
		private void AddHandler(){
			//ｲﾍﾞﾝﾄの追加
			this.txtLicenseKey.TextChanged	+= new System.EventHandler(this.txtLicenseKey_TextChanged);
			this.btnCopy.Click				+= new System.EventHandler(this.btnCopy_Click);
			this.btnMail.Click				+= new System.EventHandler(this.btnMail_Click);
			this.btnStart.Click				+= new System.EventHandler(this.btnStart_Click);
			this.btnCancel.Click			+= new System.EventHandler(this.btnCancel_Click);
			this.lnkDeleteLicenseKey.Click	+= new System.EventHandler(this.lnkDeleteLicenseKey_Click);
		}
		/// <summary>
		/// ﾘｿｰｽの解放
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if (components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// ｺﾝﾎﾟｰﾈﾝﾄの初期化
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLicenseKey));
			this.tip = new System.Windows.Forms.ToolTip(this.components);
			this.txtLicenseKey = new System.Windows.Forms.TextBox();
			this.btnStart = new System.Windows.Forms.Button();
			this.lnkDeleteLicenseKey = new System.Windows.Forms.LinkLabel();
			this.txtSerialCode = new System.Windows.Forms.TextBox();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.lblLicenseKey = new System.Windows.Forms.Label();
			this.lblPrompt2 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblSerialCode = new System.Windows.Forms.Label();
			this.lblPrompt1 = new System.Windows.Forms.Label();
			this.lblAddress = new System.Windows.Forms.Label();
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnMail = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtLicenseKey
			// 
			this.txtLicenseKey.Location = new System.Drawing.Point(70, 130);
			this.txtLicenseKey.Name = "txtLicenseKey";
			this.txtLicenseKey.Size = new System.Drawing.Size(200, 19);
			this.txtLicenseKey.TabIndex = 4;
			this.tip.SetToolTip(this.txtLicenseKey, "購入したﾗｲｾﾝｽｷｰを入力します。");
			// 
			// btnStart
			// 
			this.btnStart.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnStart.Enabled = false;
			this.btnStart.Location = new System.Drawing.Point(230, 165);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(60, 25);
			this.btnStart.TabIndex = 5;
			this.btnStart.Text = @"起  動";
			this.tip.SetToolTip(this.btnStart, "ｱﾌﾟﾘｹｰｼｮﾝを正規版として起動します。");
			// 
			// lnkDeleteLicenseKey
			// 
			this.lnkDeleteLicenseKey.AutoSize = true;
			this.lnkDeleteLicenseKey.Location = new System.Drawing.Point(15, 175);
			this.lnkDeleteLicenseKey.Name = "lnkDeleteLicenseKey";
			this.lnkDeleteLicenseKey.Size = new System.Drawing.Size(83, 12);
			this.lnkDeleteLicenseKey.TabIndex = 12;
			this.lnkDeleteLicenseKey.TabStop = true;
			this.lnkDeleteLicenseKey.Text = "ﾗｲｾﾝｽｷｰの削除";
			this.tip.SetToolTip(this.lnkDeleteLicenseKey, "ﾗｲｾﾝｽｷｰを削除します。");
			// 
			// txtSerialCode
			// 
			this.txtSerialCode.Location = new System.Drawing.Point(70, 40);
			this.txtSerialCode.Name = "txtSerialCode";
			this.txtSerialCode.ReadOnly = true;
			this.txtSerialCode.Size = new System.Drawing.Size(200, 19);
			this.txtSerialCode.TabIndex = 0;
			this.tip.SetToolTip(this.txtSerialCode, "このｺｰﾄﾞを製品名, 会社名, 振込口座名と共に送信先ｱﾄﾞﾚｽまでお送り下さい。");
			// 
			// txtAddress
			// 
			this.txtAddress.Location = new System.Drawing.Point(70, 70);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.ReadOnly = true;
			this.txtAddress.Size = new System.Drawing.Size(200, 19);
			this.txtAddress.TabIndex = 2;
			this.tip.SetToolTip(this.txtAddress, "送信先ｱﾄﾞﾚｽ");
			// 
			// lblLicenseKey
			// 
			this.lblLicenseKey.Location = new System.Drawing.Point(10, 130);
			this.lblLicenseKey.Name = "lblLicenseKey";
			this.lblLicenseKey.Size = new System.Drawing.Size(60,20);
			this.lblLicenseKey.TabIndex = 11;
			this.lblLicenseKey.Text = "ﾗｲｾﾝｽｷｰ:";
			this.lblLicenseKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPrompt2
			// 
			this.lblPrompt2.Location = new System.Drawing.Point(10, 100);
			this.lblPrompt2.Name = "lblPrompt2";
			this.lblPrompt2.Size = new System.Drawing.Size(350,20);
			this.lblPrompt2.TabIndex = 10;
			this.lblPrompt2.Text = "取得したﾗｲｾﾝｽｷｰを入力し、起動ﾎﾞﾀﾝをｸﾘｯｸして下さい。";
			this.lblPrompt2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCancel.Location = new System.Drawing.Point(295, 165);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 25);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = @"ｷｬﾝｾﾙ";
			// 
			// lblSerialCode
			// 
			this.lblSerialCode.Location = new System.Drawing.Point(10, 40);
			this.lblSerialCode.Name = "lblSerialCode";
			this.lblSerialCode.Size = new System.Drawing.Size(60, 20);
			this.lblSerialCode.TabIndex = 8;
			this.lblSerialCode.Text = "ｼﾘｱﾙｺｰﾄﾞ:";
			this.lblSerialCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPrompt1
			// 
			this.lblPrompt1.Location = new System.Drawing.Point(10, 10);
			this.lblPrompt1.Name = "lblPrompt1";
			this.lblPrompt1.Size = new System.Drawing.Size(350, 20);
			this.lblPrompt1.TabIndex = 7;
			this.lblPrompt1.Text = "下記のｼﾘｱﾙｺｰﾄﾞを販売元まで送り、ﾗｲｾﾝｽｷｰを取得して下さい。";
			this.lblPrompt1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAddress
			// 
			this.lblAddress.Location = new System.Drawing.Point(10, 70);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(60, 20);
			this.lblAddress.TabIndex = 9;
			this.lblAddress.Text = "送信先:";
			this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCopy
			// 
			this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCopy.Location = new System.Drawing.Point(270, 39);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(40, 21);
			this.btnCopy.TabIndex = 1;
			this.btnCopy.Text = "ｺﾋﾟｰ";
			// 
			// btnMail
			// 
			this.btnMail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMail.Location = new System.Drawing.Point(270, 70);
			this.btnMail.Name = "btnMail";
			this.btnMail.Size = new System.Drawing.Size(40, 21);
			this.btnMail.TabIndex = 3;
			this.btnMail.Text = "送信";
			// 
			// frmLicenseKey
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(364, 201);
			this.Controls.Add(this.btnMail);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.txtSerialCode);
			this.Controls.Add(this.lblSerialCode);
			this.Controls.Add(this.lblPrompt1);
			this.Controls.Add(this.lnkDeleteLicenseKey);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.txtLicenseKey);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.lblLicenseKey);
			this.Controls.Add(this.lblPrompt2);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLicenseKey";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLicenseKey_FormClosing);
			this.Load += new System.EventHandler(this.frmLicenseKey_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
