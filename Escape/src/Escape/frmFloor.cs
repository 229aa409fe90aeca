/*
 * A dialog for editing the envelope data of one floor or ceiling polygon, chosen by the part
 * string "床" or "天井". The constructor fills the combo lists from the project. The Object setter
 * keeps the drawn polygon, edits a clone of it, and loads that clone's Info values into the
 * controls. Load fills any missing defaults and attaches event handlers only at the end, so
 * earlier programmatic changes raise no handlers. Update validates the input, writes the control
 * values into the clone's Info, and copies the clone back onto the source. Set Index before
 * Object, and set Object before the form loads, because the title and Load read those fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace Escape
{
	/// <summary>
	/// 床ﾉﾝﾄﾞｳ。
	/// </summary>
	public class frmFloor : Form
	{
		#region 変数
		private System.Windows.Forms.Label lblPrompt;
		private System.Windows.Forms.StatusStrip sts;
		private System.Windows.Forms.ToolStripStatusLabel sl;
		private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.Label lblExceptArea;
		private System.Windows.Forms.TextBox txtExceptArea;
		private System.Windows.Forms.Label lblTotalArea;
		private System.Windows.Forms.TextBox txtTotalArea;
		private System.Windows.Forms.Button btnType;
		private System.Windows.Forms.Label lblUi;
		private System.Windows.Forms.TextBox txtUi;
		private System.Windows.Forms.ComboBox cboType;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblLevel;
		private System.Windows.Forms.TextBox txtLevel;
		private System.Windows.Forms.ComboBox cboKind;
		private System.Windows.Forms.Label lblKind;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// The designer adds the items "1.0" then "0.7", so index 0 means 1.0 and index 1 means
		/// 0.7; cboType_SelectedIndexChanged depends on this order.
		/// </summary>
		private System.Windows.Forms.ComboBox cboTempCoef;
		private System.Windows.Forms.Label lblTempCoef;
		/// <summary>
		/// Both eta boxes are read-only; CalcFloorEta is the only code here that writes them.
		/// </summary>
		private System.Windows.Forms.Label lblFloorEtaH;
		private System.Windows.Forms.TextBox txtFloorEtaH;
		private System.Windows.Forms.Label lblFloorEtaC;
		private System.Windows.Forms.TextBox txtFloorEtaC;

		/// <summary>
		/// ﾌﾟﾛｼﾞｪｸﾄ
		/// </summary>
		private Esc m_Esc = null;

		/// <summary>
		/// 図面ﾊﾟﾈﾙ
		/// </summary>
		private DrawingPanel m_Dp = null;

		/// <summary>
		/// [床]か[天井]
		/// </summary>
		private string m_Part = string.Empty;

		/// <summary>
		/// 入力ﾌｫｰﾑ
		/// </summary>
		private frmDesigner m_FormDesigner = null;

		/// <summary>
		/// 参照ｵﾌﾞｼﾞｪｸﾄ
		/// </summary>
		private PolygonObject m_Source = null;

		/// <summary>
		/// 作業ｵﾌﾞｼﾞｪｸﾄ
		/// </summary>
		private PolygonObject m_Object = null;

		/// <summary>
		/// 参照ｵﾌﾞｼﾞｪｸﾄのｲﾝﾃﾞｯｸｽ
		/// </summary>
		private int m_Index = -1;

		/// <summary>
		/// 外皮階
		/// </summary>
		private int m_Floor = 0;

		/// <summary>
		/// ｷｬﾝｾﾙ
		/// </summary>
		private bool m_Cancel = true;

		/// <summary>
		/// 必要なﾃﾞｻﾞｲﾅ変数。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region コンストラクタ
		/// <summary>
		/// 外皮性能計算用床情報入力ﾌｫｰﾑのｺﾝｽﾄﾗｸﾀ。
		/// </summary>
		/// <param name="esc">ﾌﾟﾛｼﾞｪｸﾄ</param>
		/// <param name="dp">図面ﾊﾟﾈﾙ</param>
		/// <param name="part">[床]か[天井]</param>
		/// <param name="frm">入力ﾌｫｰﾑ</param>
		public frmFloor( Esc esc, DrawingPanel dp, string part, frmDesigner frm )
		{
			//
			// Windows Form ﾃﾞｻﾞｲﾅ ｻﾎﾟｰﾄに必要です。
			//
			InitializeComponent();

			// The project is stored before SetComboList runs, because the type list comes from
			// m_Esc.
			m_Esc = esc;
			m_Dp = dp;
			m_Part = part;
			m_FormDesigner = frm;
			// If the project lookup fails, SetComboList rethrows, so the form is not constructed.
			SetComboList();
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 参照ｵﾌﾞｼﾞｪｸﾄのｲﾝﾃﾞｯｸｽ
		/// </summary>
		public int Index
		{
			set
			{
				// Used only in the window title built by the Object setter.
				m_Index = value;
			}
		}

		/// <summary>
		/// ｷｬﾝｾﾙﾎﾞﾀﾝ表示
		/// </summary>
		public bool ShowCancelButton
		{
			set
			{
				btnCancel.Visible = value;
				// The update button moves 65 pixels left to make room for Cancel and is relabelled
				// OK; without Cancel it keeps the "更新" label.
				if( value )
				{
					btnUpdate.Location = new Point( this.Width - 150, this.Height - 90 );
					btnUpdate.Text = "OK";
				}
				else
				{
					btnUpdate.Location = new Point( this.Width - 85, this.Height - 90 );
					btnUpdate.Text = "更新";
				}
			}
		}

		/// <summary>
		/// 作業ｵﾌﾞｼﾞｪｸﾄ
		/// </summary>
		public PolygonObject Object
		{
			get
			{
				// Reading Object has a side effect: it writes the current control text into the
				// working clone's Info first, so the returned object matches the screen.
				m_Object.Info.Set( "Type", cboType.Text );
				m_Object.Info.Set( "Kind", cboKind.Text );
				m_Object.Info.Set( "Level", txtLevel.Text );
				m_Object.Info.Set( "TotalArea", txtTotalArea.Text );
				m_Object.Info.Set( "ExceptArea", txtExceptArea.Text );
				m_Object.Info.Set( "Ui", txtUi.Text );
				m_Object.Info.Set( "TempCoef", cboTempCoef.Text );
				return m_Object;
			}
			set
			{
				// Edits go to a clone, and m_Source changes only through CopyData in
				// btnUpdate_Click; cancelling leaves the drawn polygon unchanged.
				m_Source = value;
				m_Object = value.Clone();

				////////////////////////////////////////////////////////////////////////////////
				cboType.SelectedIndex = -1;

				// Every control is reset before loading, so a key missing from Info does not keep
				// a value from the previously shown object; except-area defaults to "0".
				cboKind.SelectedIndex = -1;

				txtLevel.Text = string.Empty;

				txtTotalArea.Text = string.Empty;

				txtExceptArea.Text = "0";

				txtUi.Text = string.Empty;

				cboTempCoef.Text = string.Empty;

				txtFloorEtaC.Text = string.Empty;

				txtFloorEtaH.Text = string.Empty;

				// The layer name must be the prefix followed by an integer, e.g. "Ceiling3" gives
				// 3; any other text makes Convert.ToInt32 throw.
				if( m_Part == "床" )
					m_Floor = Convert.ToInt32( m_Object.Layer.Replace( "Floor", "" ) );
				else
					m_Floor = Convert.ToInt32( m_Object.Layer.Replace( "Ceiling", "" ) );

				// Each key is optional; absent keys keep the reset values, and Load later fills
				// the level, area, type and kind defaults.
				if( m_Object.Info.ContainsKey( "Type" ) )
					cboType.Text = m_Object.Info[ "Type" ].ToString();

				if( m_Object.Info.ContainsKey( "Kind" ) )
					cboKind.Text = m_Object.Info[ "Kind" ].ToString();

				if( m_Object.Info.ContainsKey( "Level" ) )
					txtLevel.Text = m_Object.Info[ "Level" ].ToString();

				if( m_Object.Info.ContainsKey( "TotalArea" ) )
					txtTotalArea.Text = m_Object.Info[ "TotalArea" ].ToString();

				if( m_Object.Info.ContainsKey( "ExceptArea" ) )
					txtExceptArea.Text = m_Object.Info[ "ExceptArea" ].ToString();

				if( m_Object.Info.ContainsKey( "Ui" ) )
					txtUi.Text = m_Object.Info[ "Ui" ].ToString();

				if( m_Object.Info.ContainsKey( "TempCoef" ) )
					cboTempCoef.Text = m_Object.Info[ "TempCoef" ].ToString();

				CalcFloorEta();

				// Load later replaces this title with one that has no index.
				if( m_Part == "床" )
					this.Text = Application.ProductName + ":床 (Index = " + m_Index.ToString() + ")";
				else
					this.Text = Application.ProductName + ":天井 (Index = " + m_Index.ToString() + ")";
			}
		}

		/// <summary>
		/// ｷｬﾝｾﾙ
		/// </summary>
		public bool Cancel
		{
			get
			{
				// Starts true and turns false only after input passes Check in btnUpdate_Click, so
				// closing any other way reports a cancel.
				return m_Cancel;
			}
		}
		#endregion

		#region イベント処理

		/// <summary>
		/// ﾌｫｰﾑ ﾛｰﾄﾞ時
		/// </summary>
		private void frmFloor_Load( object sender, EventArgs e )
		{
			try
			{
				// Without a designer form, level and areas cannot be edited, and Update skips undo
				// and redraw.
				if( m_FormDesigner == null )
				{
					txtLevel.Enabled = false;
					txtTotalArea.Enabled = false;
					txtExceptArea.Enabled = false;
				}

				if( m_Part == "床" )
				{
					this.Text = Application.ProductName + ":床";
					lblPrompt.Text = "床ﾃﾞｰﾀを編集して下さい。※ﾚﾍﾞﾙはmm、面積はm2";

					if( !Information.IsNumeric( txtLevel.Text ) )
						txtLevel.Text = "0";

					// The polygon area is divided by 1,000,000 to give m² with three decimals,
					// e.g. 20,000,000 gives "20.000".
					if( !Information.IsNumeric( txtTotalArea.Text ) )
						txtTotalArea.Text = ( m_Object.GetArea() / 1000000 ).ToString( "0.000" );
				}
				else
				{
					this.Text = Application.ProductName + ":天井";
					lblPrompt.Text = "天井ﾃﾞｰﾀを編集して下さい。※ﾚﾍﾞﾙはmm、面積はm2";

					if( !Information.IsNumeric( txtLevel.Text ) )
						txtLevel.Text = m_Esc.CeilingHeight[ m_Floor - 2 ].ToString();

					if( !Information.IsNumeric( txtTotalArea.Text ) )
						txtTotalArea.Text = ( m_Object.GetArea() / 1000000 ).ToString( "0.000" );
				}

				if( cboType.Text == string.Empty )
				{
					if( cboType.Items.Count > 0 )
					{
						cboType.SelectedIndex = 0;
						// Handlers are not attached yet, so setting SelectedIndex raises nothing;
						// the handler is called directly to fill Ui, the temperature coefficient
						// and the area.
						cboType_SelectedIndexChanged( this, EventArgs.Empty );
					}
				}

				if( cboKind.Text == string.Empty )
				{
					// This runs while handlers are detached, so cboKind_SelectedIndexChanged does
					// not run here, and the coefficient chosen by the type handler stays.
					if( cboKind.Items.Count > 0 )
						cboKind.SelectedIndex = 0;
				}

				CalcFloorEta();
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			finally
			{
				// In finally, so the handlers are attached even if loading defaults fails.
				AddHandler();
			}
		}

		/// <summary>
		/// ﾌｫｰﾑ close時
		/// </summary>
		private void frmFloor_FormClosed( object sender, FormClosedEventArgs e )
		{
			// Clears the designer's selection however the form closes.
			if( m_FormDesigner != null )
				m_FormDesigner.ClearSelectedObjects( null );
		}

		/// <summary>
		/// MouseEnter時
		/// </summary>
		private void Control_MouseEnter( object sender, EventArgs e )
		{
			Control c = (Control)sender;

			// Matches on the control's Name, so renaming a control in the designer silently gives
			// an empty status text.
			switch( c.Name )
			{
				case "cboType":
					sl.Text = "外皮名を選択します。";
					break;
				case "btnType":
					sl.Text = "外皮構成を表示します。";
					break;
				case "cboKind":
					sl.Text = "部位名を選択します。";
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
				case "txtFloorEtaC":
					sl.Text = "冷房時日射熱取得量(W/(W/m2))を示します。";
					break;
				case "txtFloorEtaH":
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
		/// MouseLeave時
		/// </summary>
		private void Control_MouseLeave( object sender, EventArgs e )
		{
			sl.Text = string.Empty;
		}

		/// <summary>
		/// 外皮名　ｺﾝﾎﾞﾎﾞｯｸｽｲﾍﾞﾝﾄ　選択ｲﾝﾃﾞｯｸｽ変更時
		/// </summary>
		private void cboType_SelectedIndexChanged( object sender, EventArgs e )
		{
			try
			{
				if( cboType.SelectedIndex != -1 )
				{
					// Ui is looked up from the project by part and type name and replaces any
					// typed value.
					float ui = m_Esc.GetPartUi( m_Part, cboType.Text );
					txtUi.Text = ui.ToString( "0.000" );

					// Picks by index from the designer items: 0 is "1.0" for a ceiling, 1 is "0.7"
					// for a floor.
					if( m_Part == "天井" )
						cboTempCoef.SelectedIndex = 0;
					else
						cboTempCoef.SelectedIndex = 1;

					// Choosing a type also resets the total area to the polygon's own area,
					// discarding a typed value.
					txtTotalArea.Text = ( m_Object.GetArea() / 1000000 ).ToString( "0.000" );
				}
				// Runs even when nothing is selected, so the eta boxes follow the current fields.
				CalcFloorEta();
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		/// <summary>
		/// 部位名　ｺﾝﾎﾞﾎﾞｯｸｽｲﾍﾞﾝﾄ　選択ｲﾝﾃﾞｯｸｽ変更時
		/// </summary>
		private void cboKind_SelectedIndexChanged( object sender, EventArgs e )
		{
			try
			{
				// The coefficient is set as text, not by index, and "1.0" and "0.7" match the
				// designer items.
				if( cboKind.Text == "外気床" || cboKind.Text == "天井" )
					cboTempCoef.Text = "1.0";
				else
					cboTempCoef.Text = "0.7";
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		/// <summary>
		/// 面積変更時
		/// </summary>
		private void Area_TextChanged( object sender, EventArgs e )
		{
			// Only the total and except area boxes are wired to this; editing Ui by hand does not
			// recompute eta.
			CalcFloorEta();
		}

		/// <summary>
		/// 外皮名　ﾎﾞﾀﾝ　ｸﾘｯｸ時
		/// </summary>
		private void btnType_Click( object sender, EventArgs e )
		{
			frmSkinList frm = null;

			try
			{
				if( cboType.SelectedIndex != -1 )
				{
					frm = new frmSkinList( m_Esc, m_Part, cboType.Text );
					// The list opens modally just to the left of this form, top-aligned with it.
					frm.Location = new Point( this.Left - frm.Width, this.Top );
					frm.ShowDialog();
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			finally
			{
				if( frm != null )
					frm.Dispose();
			}
		}

		/// <summary>
		/// 更新ﾎﾞﾀﾝ　ｸﾘｯｸ時
		/// </summary>
		private void btnUpdate_Click( object sender, EventArgs e )
		{
			try
			{
				// Check marks every bad field at once and nothing is written while any remains.
				if( !Check() )
				{
					MessageBox.Show( "入力に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
					return;
				}

				m_Cancel = false;

				if( m_FormDesigner != null )
				{
					// The undo entry is pushed before CopyData alters m_Source.
					UndoRedo undo = new UndoRedo( m_Dp.Name, "FileName" );
					m_FormDesigner.Urm.PushUndo( undo, m_Dp );
				}

				// Reading Object copies the control values into the clone's Info before it is
				// copied onto the source.
				PolygonObject po = Object;
				m_Source.CopyData( po );

				if( m_FormDesigner != null )
				{
					m_FormDesigner.DrawFloorInfo( m_Source );

					// A new edit after undo or redo drops the redo stack.
					if( m_FormDesigner.Urm.AfterUndo || m_FormDesigner.Urm.AfterRedo )
						m_FormDesigner.Urm.ClearRedoStack();
				}

				// With Cancel hidden the form stays open after updating, so further edits can be
				// applied.
				if( btnCancel.Visible )
					this.Close();
			}
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		/// <summary>
		/// ｷｬﾝｾﾙﾎﾞﾀﾝ　ｸﾘｯｸ時
		/// </summary>
		private void btnCancel_Click( object sender, EventArgs e )
		{
			this.Close();
		}
		#endregion

		#region プライベート メソッド

		/// <summary>
		/// ｲﾍﾞﾝﾄ　ﾊﾝﾄﾞﾗ追加
		/// </summary>
		private void AddHandler()
		{
			// Enter
			this.cboType.MouseEnter += new EventHandler( Control_MouseEnter );
			// Every hover-enabled control shares the same enter and leave handlers, which switch
			// on the control's name.
			this.btnType.MouseEnter += new EventHandler( Control_MouseEnter );
			this.cboKind.MouseEnter += new EventHandler( Control_MouseEnter );
			this.txtLevel.MouseEnter += new EventHandler( Control_MouseEnter );
			this.txtTotalArea.MouseEnter += new EventHandler( Control_MouseEnter );
			this.txtExceptArea.MouseEnter += new EventHandler( Control_MouseEnter );
			this.txtUi.MouseEnter += new EventHandler( Control_MouseEnter );
			this.cboTempCoef.MouseEnter += new EventHandler( Control_MouseEnter );
			this.txtFloorEtaC.MouseEnter += new EventHandler( Control_MouseEnter );
			this.txtFloorEtaH.MouseEnter += new EventHandler( Control_MouseEnter );
			this.btnUpdate.MouseEnter += new EventHandler( Control_MouseEnter );
			this.btnCancel.MouseEnter += new EventHandler( Control_MouseEnter );

			// Leave
			this.cboType.MouseLeave += new EventHandler( Control_MouseLeave );
			this.btnType.MouseLeave += new EventHandler( Control_MouseLeave );
			this.cboKind.MouseLeave += new EventHandler( Control_MouseLeave );
			this.txtLevel.MouseLeave += new EventHandler( Control_MouseLeave );
			this.txtTotalArea.MouseLeave += new EventHandler( Control_MouseLeave );
			this.txtExceptArea.MouseLeave += new EventHandler( Control_MouseLeave );
			this.txtUi.MouseLeave += new EventHandler( Control_MouseLeave );
			this.cboTempCoef.MouseLeave += new EventHandler( Control_MouseLeave );
			this.txtFloorEtaC.MouseLeave += new EventHandler( Control_MouseLeave );
			this.txtFloorEtaH.MouseLeave += new EventHandler( Control_MouseLeave );
			this.btnUpdate.MouseLeave += new EventHandler( Control_MouseLeave );
			this.btnCancel.MouseLeave += new EventHandler( Control_MouseLeave );

			// その他のｲﾍﾞﾝﾄ
			this.cboType.SelectedIndexChanged += new EventHandler( cboType_SelectedIndexChanged );
			// Attaching these after Load's defaults stops the programmatic setup from triggering
			// recalculation or coefficient changes.
			this.cboKind.SelectedIndexChanged += new EventHandler( cboKind_SelectedIndexChanged );
			this.txtTotalArea.TextChanged += new EventHandler( Area_TextChanged );
			this.txtExceptArea.TextChanged += new EventHandler( Area_TextChanged );
			this.btnType.Click += new EventHandler( this.btnType_Click );
			this.btnUpdate.Click += new EventHandler( btnUpdate_Click );
			this.btnCancel.Click += new EventHandler( this.btnCancel_Click );
		}

		/// <summary>
		/// ｺﾝﾎﾞﾎﾞｯｸｽにItems追加
		/// </summary>
		private void SetComboList()
		{
			try
			{
				cboType.Items.Clear();
				// The type list comes from the project for this part; any failure is rethrown as
				// ApplicationException with only the message.
				cboType.Items.AddRange( m_Esc.GetPartTypeList( m_Part, false ).ToArray() );

				cboKind.Items.Clear();
				// Any part string other than the two handled values leaves cboKind empty, and
				// Check then always fails on kind.
				if( m_Part == "床" )
				{
					cboKind.Items.Add( "外気床" );
					cboKind.Items.Add( "その他床" );
				}
				else if( m_Part == "天井" )
				{
					cboKind.Items.Add( "天井" );
				}
			}
			catch( Exception ex )
			{
				throw new ApplicationException( ex.Message );
			}
		}

		/// <summary>
		/// Fills the cooling and heating eta boxes with the same value. Floor kinds give 0. Any
		/// other kind, including an empty one, uses 0.034 × Ui × (total − except) when total and Ui
		/// are numeric. Example: Ui 0.5, total 20, except 2 gives 0.034 × 0.5 × 18 = "0.306". A
		/// non-numeric except area counts as 0; a non-numeric total or Ui clears both boxes.
		/// </summary>
		private void CalcFloorEta()
		{
			try
			{
				if( cboKind.Text == "外気床" || cboKind.Text == "その他床" )
				{
					txtFloorEtaC.Text = "0";
					txtFloorEtaH.Text = "0";
					return;
				}

				if( Information.IsNumeric( txtTotalArea.Text ) && Information.IsNumeric( txtUi.Text ) )
				{
					float totalArea = Convert.ToSingle( txtTotalArea.Text );
					float exceptArea = 0;
					if( Information.IsNumeric( txtExceptArea.Text ) )
						exceptArea = Convert.ToSingle( txtExceptArea.Text );
					float area = totalArea - exceptArea;
					float ui = Convert.ToSingle( txtUi.Text );

					float eta = 0.034f * ui * area;

					txtFloorEtaC.Text = eta.ToString( "0.000" );
					txtFloorEtaH.Text = eta.ToString( "0.000" );
				}
				else
				{
					txtFloorEtaC.Text = string.Empty;
					txtFloorEtaH.Text = string.Empty;
				}
			}
			catch( Exception ex )
			{
				throw new ApplicationException( ex.Message );
			}
		}

		/// <summary>
		/// 入力値ﾁｪｯｸ
		/// </summary>
		private bool Check()
		{
			// Checks every field instead of stopping at the first failure, so each bad control
			// gets its own error icon.
			bool blnRet = true;

			if( cboType.Text == string.Empty )
			{
				blnRet = false;
				err.SetError( cboType, "入力して下さい。" );
			}

			if( Information.IsNumeric( txtUi.Text ) )
			{
				float ui = Convert.ToSingle( txtUi.Text );
				if( ui < 0 )
				{
					blnRet = false;
					err.SetError( txtUi, "0以上の数値を入力して下さい。" );
				}
			}
			else
			{
				blnRet = false;
				err.SetError( txtUi, "0以上の数値を入力して下さい。" );
			}

			// Kind must come from the list (SelectedIndex), while type only needs non-empty text.
			if( cboKind.SelectedIndex == -1 )
			{
				blnRet = false;
				err.SetError( cboKind, "選択して下さい。" );
			}

			if( Information.IsNumeric( txtLevel.Text ) )
			{
				// Only a ceiling level must be above zero; a floor accepts any number, negative
				// included.
				if( m_Part == "天井" )
				{
					float level = Convert.ToSingle( txtLevel.Text );
					if( level <= 0 )
					{
						blnRet = false;
						err.SetError( txtLevel, "0より大きい数値を入力して下さい。" );
					}
				}
			}
			else
			{
				blnRet = false;
				err.SetError( txtLevel, "数値を入力して下さい。" );
			}

			if( Information.IsNumeric( txtTotalArea.Text ) )
			{
				float totalArea = Convert.ToSingle( txtTotalArea.Text );
				if( totalArea < 0 )
				{
					blnRet = false;
					err.SetError( txtTotalArea, "0以上の数値を入力して下さい。" );
				}
			}
			else
			{
				blnRet = false;
				err.SetError( txtTotalArea, "0以上の数値を入力して下さい。" );
			}

			// The except area is checked only for being non-negative, not against the total area.
			if( Information.IsNumeric( txtExceptArea.Text ) )
			{
				float exceptArea = Convert.ToSingle( txtExceptArea.Text );
				if( exceptArea < 0 )
				{
					blnRet = false;
					err.SetError( txtExceptArea, "0以上の数値を入力して下さい。" );
				}
			}
			else
			{
				blnRet = false;
				err.SetError( txtExceptArea, "0以上の数値を入力して下さい。" );
			}

			return blnRet;
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the ErrorProvider created in InitializeComponent, so it is disposed
			// here.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ ｻﾎﾟｰﾄに必要なﾒｿｯﾄﾞです。
		/// このﾒｿｯﾄﾞの内容を
		/// 常に、ｺｰﾄﾞ　ｴﾃﾞｨﾀで変更しないで下さい。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFloor));
			this.lblPrompt = new System.Windows.Forms.Label();
			this.sts = new System.Windows.Forms.StatusStrip();
			this.sl = new System.Windows.Forms.ToolStripStatusLabel();
			this.err = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblExceptArea = new System.Windows.Forms.Label();
			this.txtExceptArea = new System.Windows.Forms.TextBox();
			this.lblTotalArea = new System.Windows.Forms.Label();
			this.txtTotalArea = new System.Windows.Forms.TextBox();
			this.btnType = new System.Windows.Forms.Button();
			this.lblUi = new System.Windows.Forms.Label();
			this.txtUi = new System.Windows.Forms.TextBox();
			this.cboType = new System.Windows.Forms.ComboBox();
			this.lblType = new System.Windows.Forms.Label();
			this.lblLevel = new System.Windows.Forms.Label();
			this.txtLevel = new System.Windows.Forms.TextBox();
			this.cboKind = new System.Windows.Forms.ComboBox();
			this.lblKind = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.lblTempCoef = new System.Windows.Forms.Label();
			this.cboTempCoef = new System.Windows.Forms.ComboBox();
			this.lblFloorEtaH = new System.Windows.Forms.Label();
			this.txtFloorEtaH = new System.Windows.Forms.TextBox();
			this.lblFloorEtaC = new System.Windows.Forms.Label();
			this.txtFloorEtaC = new System.Windows.Forms.TextBox();
			this.sts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Location = new System.Drawing.Point(10, 10);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(269, 12);
			this.lblPrompt.TabIndex = 12;
			this.lblPrompt.Text = "床ﾃﾞｰﾀを編集して下さい。※ﾚﾍﾞﾙはmm、面積はm2";
			this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sts
			// 
			this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sl});
			this.sts.Location = new System.Drawing.Point(0, 169);
			this.sts.Name = "sts";
			this.sts.Size = new System.Drawing.Size(364, 22);
			this.sts.SizingGrip = false;
			this.sts.TabIndex = 22;
			// 
			// sl
			// 
			this.sl.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.sl.Name = "sl";
			this.sl.Size = new System.Drawing.Size(0, 17);
			this.sl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// err
			// 
			this.err.ContainerControl = this;
			// 
			// lblExceptArea
			// 
			this.lblExceptArea.Location = new System.Drawing.Point(235, 60);
			this.lblExceptArea.Name = "lblExceptArea";
			this.lblExceptArea.Size = new System.Drawing.Size(65, 20);
			this.lblExceptArea.TabIndex = 17;
			this.lblExceptArea.Text = "除外面積:";
			this.lblExceptArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtExceptArea
			// 
			this.txtExceptArea.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtExceptArea.Location = new System.Drawing.Point(300, 60);
			this.txtExceptArea.Name = "txtExceptArea";
			this.txtExceptArea.Size = new System.Drawing.Size(50, 19);
			this.txtExceptArea.TabIndex = 5;
			this.txtExceptArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblTotalArea
			// 
			this.lblTotalArea.Location = new System.Drawing.Point(135, 60);
			this.lblTotalArea.Name = "lblTotalArea";
			this.lblTotalArea.Size = new System.Drawing.Size(50, 20);
			this.lblTotalArea.TabIndex = 16;
			this.lblTotalArea.Text = "面積:";
			this.lblTotalArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTotalArea
			// 
			this.txtTotalArea.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtTotalArea.Location = new System.Drawing.Point(185, 60);
			this.txtTotalArea.Name = "txtTotalArea";
			this.txtTotalArea.Size = new System.Drawing.Size(50, 19);
			this.txtTotalArea.TabIndex = 4;
			this.txtTotalArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnType
			// 
			this.btnType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnType.Location = new System.Drawing.Point(200, 35);
			this.btnType.Name = "btnType";
			this.btnType.Size = new System.Drawing.Size(20, 20);
			this.btnType.TabIndex = 1;
			this.btnType.Text = "…";
			// 
			// lblUi
			// 
			this.lblUi.Location = new System.Drawing.Point(10, 85);
			this.lblUi.Name = "lblUi";
			this.lblUi.Size = new System.Drawing.Size(60, 20);
			this.lblUi.TabIndex = 18;
			this.lblUi.Text = "熱貫流率:";
			this.lblUi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtUi
			// 
			this.txtUi.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtUi.Location = new System.Drawing.Point(70, 85);
			this.txtUi.Name = "txtUi";
			this.txtUi.Size = new System.Drawing.Size(50, 19);
			this.txtUi.TabIndex = 6;
			this.txtUi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// cboType
			// 
			this.cboType.FormattingEnabled = true;
			this.cboType.Location = new System.Drawing.Point(70, 35);
			this.cboType.Name = "cboType";
			this.cboType.Size = new System.Drawing.Size(130, 20);
			this.cboType.TabIndex = 0;
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point(20, 35);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(50, 20);
			this.lblType.TabIndex = 13;
			this.lblType.Text = "外皮名:";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLevel
			// 
			this.lblLevel.Location = new System.Drawing.Point(5, 60);
			this.lblLevel.Name = "lblLevel";
			this.lblLevel.Size = new System.Drawing.Size(65, 20);
			this.lblLevel.TabIndex = 15;
			this.lblLevel.Text = "ﾚﾍﾞﾙ(FL+):";
			this.lblLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLevel
			// 
			this.txtLevel.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtLevel.Location = new System.Drawing.Point(70, 60);
			this.txtLevel.Name = "txtLevel";
			this.txtLevel.Size = new System.Drawing.Size(50, 19);
			this.txtLevel.TabIndex = 3;
			this.txtLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// cboKind
			// 
			this.cboKind.FormattingEnabled = true;
			this.cboKind.Location = new System.Drawing.Point(280, 35);
			this.cboKind.Name = "cboKind";
			this.cboKind.Size = new System.Drawing.Size(70, 20);
			this.cboKind.TabIndex = 2;
			// 
			// lblKind
			// 
			this.lblKind.Location = new System.Drawing.Point(230, 35);
			this.lblKind.Name = "lblKind";
			this.lblKind.Size = new System.Drawing.Size(50, 20);
			this.lblKind.TabIndex = 14;
			this.lblKind.Text = "部位名:";
			this.lblKind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCancel.Location = new System.Drawing.Point(295, 140);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 25);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			// 
			// btnUpdate
			// 
			this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpdate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUpdate.Location = new System.Drawing.Point(230, 140);
			this.btnUpdate.Margin = new System.Windows.Forms.Padding(2);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(60, 25);
			this.btnUpdate.TabIndex = 10;
			this.btnUpdate.Text = "更新";
			// 
			// lblTempCoef
			// 
			this.lblTempCoef.Location = new System.Drawing.Point(225, 85);
			this.lblTempCoef.Name = "lblTempCoef";
			this.lblTempCoef.Size = new System.Drawing.Size(75, 20);
			this.lblTempCoef.TabIndex = 19;
			this.lblTempCoef.Text = "温度差係数:";
			this.lblTempCoef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboTempCoef
			// 
			this.cboTempCoef.FormattingEnabled = true;
			this.cboTempCoef.Items.AddRange(new object[] {
            "1.0",
            "0.7"});
			this.cboTempCoef.Location = new System.Drawing.Point(300, 85);
			this.cboTempCoef.Name = "cboTempCoef";
			this.cboTempCoef.Size = new System.Drawing.Size(50, 20);
			this.cboTempCoef.TabIndex = 7;
			// 
			// lblFloorEtaH
			// 
			this.lblFloorEtaH.Location = new System.Drawing.Point(190, 110);
			this.lblFloorEtaH.Name = "lblFloorEtaH";
			this.lblFloorEtaH.Size = new System.Drawing.Size(110, 20);
			this.lblFloorEtaH.TabIndex = 32;
			this.lblFloorEtaH.Text = "日射熱取得量(暖):";
			this.lblFloorEtaH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFloorEtaH
			// 
			this.txtFloorEtaH.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtFloorEtaH.Location = new System.Drawing.Point(300, 110);
			this.txtFloorEtaH.Name = "txtFloorEtaH";
			this.txtFloorEtaH.ReadOnly = true;
			this.txtFloorEtaH.Size = new System.Drawing.Size(50, 19);
			this.txtFloorEtaH.TabIndex = 30;
			this.txtFloorEtaH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblFloorEtaC
			// 
			this.lblFloorEtaC.Location = new System.Drawing.Point(10, 110);
			this.lblFloorEtaC.Name = "lblFloorEtaC";
			this.lblFloorEtaC.Size = new System.Drawing.Size(110, 20);
			this.lblFloorEtaC.TabIndex = 31;
			this.lblFloorEtaC.Text = "日射熱取得量(冷):";
			this.lblFloorEtaC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFloorEtaC
			// 
			this.txtFloorEtaC.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtFloorEtaC.Location = new System.Drawing.Point(120, 110);
			this.txtFloorEtaC.Name = "txtFloorEtaC";
			this.txtFloorEtaC.ReadOnly = true;
			this.txtFloorEtaC.Size = new System.Drawing.Size(50, 19);
			this.txtFloorEtaC.TabIndex = 29;
			this.txtFloorEtaC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// frmFloor
			// 
			this.AcceptButton = this.btnUpdate;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(364, 191);
			this.Controls.Add(this.lblFloorEtaH);
			this.Controls.Add(this.txtFloorEtaH);
			this.Controls.Add(this.lblFloorEtaC);
			this.Controls.Add(this.txtFloorEtaC);
			this.Controls.Add(this.cboTempCoef);
			this.Controls.Add(this.lblTempCoef);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.cboKind);
			this.Controls.Add(this.lblKind);
			this.Controls.Add(this.lblLevel);
			this.Controls.Add(this.txtLevel);
			this.Controls.Add(this.lblExceptArea);
			this.Controls.Add(this.txtExceptArea);
			this.Controls.Add(this.lblTotalArea);
			this.Controls.Add(this.txtTotalArea);
			this.Controls.Add(this.btnType);
			this.Controls.Add(this.lblUi);
			this.Controls.Add(this.txtUi);
			this.Controls.Add(this.cboType);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.sts);
			this.Controls.Add(this.lblPrompt);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmFloor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFloor_FormClosed);
			this.Load += new System.EventHandler(this.frmFloor_Load);
			this.sts.ResumeLayout(false);
			this.sts.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
