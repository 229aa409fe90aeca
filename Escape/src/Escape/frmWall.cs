/*
 * Edits one exterior wall in a dialog. The Object setter clones the given wall, fills the text
 * boxes from its Info, and draws it in elevation on dp: crossing base lines, floor and ceiling
 * lines, the wall rectangle and its openings as polygons. Button and panel handlers add, reshape,
 * move, copy or delete opening polygons, then recompute the excluded area and the solar-gain
 * boxes. The Object getter rebuilds Info and Opens from the text boxes and the Fixture-layer
 * polygons, and btnUpdate_Click copies that result into the source wall. Handlers are attached
 * only in frmWall_Load, so text the setter writes before the form loads fires none of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SYRALIO;
using Microsoft.VisualBasic;

namespace Escape
{
	/// <summary>
	///		壁
	/// </summary>
	public partial class frmWall : Form
	{
		/// <summary>
		/// Project data used throughout: part type lists, the fixture catalog, direction
		/// coefficients, and floor and ceiling heights by story.
		/// </summary>
		private Esc m_Esc = null;
		/// <summary>
		/// Panel passed in by the caller. It supplies the floor outline and the base lines, and its
		/// Lines are snapshotted for undo when the user updates.
		/// </summary>
		private DrawingPanel m_Dp = null;
		/// <summary>
		/// May be null. Load then disables most editing controls, no undo entry is pushed on
		/// update, and closing clears no selection.
		/// </summary>
		private frmDesigner m_FormDesigner = null;

		/// <summary>
		/// At update, only m_Source receives data, through CopyData; every read of the Object
		/// getter rebuilds m_Object from the form.
		/// </summary>
		private LineObject m_Source = null;		// 編集前の壁(参照渡し)
		private LineObject m_Object = null;		// 編集後の壁(値渡し)
		/// <summary>
		/// Used only in the window title that the Object setter builds, so set Index before Object.
		/// </summary>
		private int m_Index = -1;
		/// <summary>
		/// Story number parsed from the wall layer name, e.g. "Wall2" gives 2. It is 1-based, so
		/// the height arrays are read at m_Floor - 1.
		/// </summary>
		private int m_Floor = 0;
		private float m_CeilingHeight = 0.0f;
		/// <summary>
		/// Plan length of the wall in mm. It sets the area, the mirroring of openings and the form
		/// width.
		/// </summary>
		private float m_Length = 0.0f;
		/// <summary>
		/// Starts as the story height (ceiling height on the top story), then becomes top minus
		/// bottom level when both boxes hold numbers.
		/// </summary>
		private float m_Height = 0.0f;
		private PolygonObject m_Outline = null;
		/// <summary>
		/// Other means the wall does not lie on the outline. Its direction is then chosen by the
		/// user and stored; otherwise it is derived from this location.
		/// </summary>
		private PolygonLocationEnum m_Location = PolygonLocationEnum.Other;
		/// <summary>
		/// True for Left and Right walls. For those, opening positions are mirrored between the
		/// panel and the stored OpenObjects, and base lines are sorted descending.
		/// </summary>
		private bool m_IsReverse = false;

		/// <summary>
		/// Base lines of m_Dp that cross the wall, sorted along it; element 0 is the origin for
		/// DrawBaseLine.
		/// </summary>
		private List<LineObject> m_BaseLines = null;
		/// <summary>
		/// Opening polygon whose values the fixture text boxes currently show. Each mode button
		/// resets it to null.
		/// </summary>
		private PolygonObject m_Selected = null;

		/// <summary>
		/// Set by ShowParameter while it fills the size boxes, so Parameter_Changed ignores those
		/// programmatic edits.
		/// </summary>
		private bool m_Flag = false;
		/// <summary>
		/// Set true by parameter edits and deletions, and set false once Modify mode commits the
		/// previous selection's values.
		/// </summary>
		private bool m_Changed = false;
		/// <summary>
		/// Starts true; only a successful btnUpdate_Click clears it. Closing by any other route
		/// therefore reports a cancel to the caller.
		/// </summary>
		private bool m_Cancel = true;

		/// <summary>
		///		建具用の図形パネルとフォームデザイナーを指定するコンストラクタ
		/// </summary>
		public frmWall(Esc esc, DrawingPanel dp, frmDesigner frm)
		{
			InitializeComponent();

			m_Esc = esc;
			m_Dp = dp;
			m_FormDesigner = frm;
			// Must run after m_Esc is assigned, because all three combo lists come from it.
			SetComboList();
		}

		/// <summary>
		///		壁リストのインデックス番号を設定する
		/// </summary>
		public int Index
		{
			set{ m_Index = value; }
		}

		/// <summary>
		///		キャンセルボタンの可視性を設定する
		/// </summary>
		public bool ShowCancelButton
		{
			// The button is placed from the form's outer size. With Width 600 it goes to x 450
			// beside Cancel, or to x 510 when Cancel is hidden. btnUpdate_Click closes the form
			// only while Cancel is visible, hence the OK caption.
			set
			{
				btnCancel.Visible = value;
				if(value)
				{
					btnUpdate.Location = new Point(Width - 150,Height - 90);
					btnUpdate.Text = "OK";
				}
				else
				{
					btnUpdate.Location = new Point(Width - 90, Height - 90);
					btnUpdate.Text = "更新";
				}
			}
		}

		/// <summary>
		///		編集後の壁を取得する
		/// </summary>
		public LineObject Object
		{
			get 
			{
				// Each read writes the current text boxes into m_Object.Info, so the getter
				// changes m_Object as a side effect.
				m_Object.Info.Set("Type", cboType.Text);
				// Walls on the outline get their direction from their location in the setter, so
				// only free walls store the chosen text.
				if(m_Location == PolygonLocationEnum.Other)
					m_Object.Info.Set("Direction", cboDirection.Text);
				m_Object.Info.Set("BottomLevel", txtBottomLevel.Text);
				m_Object.Info.Set("TopLevel", txtTopLevel.Text);
				m_Object.Info.Set("CeilingHeight", txtCeilingHeight.Text);
				m_Object.Info.Set("TotalArea", txtTotalArea.Text);
				m_Object.Info.Set("ExceptArea", txtExceptArea.Text);
				m_Object.Info.Set("Ui", txtWallUi.Text);
				m_Object.Info.Set("EtaC", txtWallEtaC.Text);
				m_Object.Info.Set("EtaH", txtWallEtaH.Text);

				// Opens is rebuilt from scratch, so the Fixture-layer polygons on dp are the only
				// record of openings that survives the getter.
				m_Object.Opens.Clear();
				for(int i = 0; i< dp.Polygons.Count; i ++)
				{
					if(dp.Polygons[i].Layer == LayerEnum.Fixture.ToString())
					{
						PolygonObject fixture = dp.Polygons[i];
						// Width and height come from the catalog entry with the polygon's name,
						// not from the drawn polygon's size.
						Fixture fix	= m_Esc.GetFixture(fixture.Name);
						
						float row = fix.Row;
						float roh = fix.Roh;
						float a = Convert.ToSingle(fixture.Info["A"]);
						float h = Convert.ToSingle(fixture.Info["H"]);
						float etaCCoef = Convert.ToSingle(fixture.Info["EtaCCoef"]);
						float etaHCoef = Convert.ToSingle(fixture.Info["EtaHCoef"]);
						// Tag format read back by DrawWall: "a,h,etaCCoef,etaHCoef", with "|" and
						// the eave text appended when present. For example a 300, h 1200, 0.93 and
						// 0.51 give "300,1200,0.93,0.51".
						string tag = a.ToString() + "," + h.ToString() +
							"," + etaCCoef.ToString() + "," + etaHCoef.ToString();
						string strEaveInfo = string.Empty;
						if (fixture.Info.ContainsKey("EaveInfo"))
							strEaveInfo = fixture.Info["EaveInfo"].ToString();
						if (strEaveInfo != string.Empty) tag += "|" + strEaveInfo;

						// The tag keeps the panel value of a, while the OpenObject gets the
						// mirrored one. Length 5000, a 300 and row 1690 give 5000 - 300 - 1690 =
						// 3010.
						if(m_IsReverse)	a = m_Length - a - row;

						OpenObject opn = new OpenObject(fixture.Name,a,row,m_Object.Thickness);
						opn.Tag = tag;
						opn.Color = Color.Black;
						opn.IsFill = true;
						opn.FillColor = Color.White;
						m_Object.Opens.Add(opn);
					}
				}

				return m_Object; 
			}
			set
			{
				//------------
				// 壁を格納
				//------------
				m_Source = value;
				// Edits go to a clone, so the caller's wall stays unchanged until btnUpdate_Click
				// copies data back.
				m_Object = value.Clone();
				// A layer name that is not "Wall" followed by an integer makes Convert.ToInt32
				// throw here.
				m_Floor = Convert.ToInt32(m_Object.Layer.Replace("Wall", ""));
				m_Outline = m_Esc.GetOutline(m_Dp, m_Floor);
				m_Location = m_Outline.GetDuplicatedLocation(m_Object);
				m_IsReverse = m_Location == PolygonLocationEnum.Left || m_Location == PolygonLocationEnum.Right;
				// Floor 1 reads element 0. A floor beyond the array's length throws.
				m_CeilingHeight = m_Esc.CeilingHeight[m_Floor -1];
				m_Length = m_Object.GetLength();
				// Below the top story the wall spans the full story height; on the top story it
				// stops at the ceiling. With NofStories 2, floor 2 takes CeilingHeight[1].
				if(m_Floor < m_Esc.NofStories)
					m_Height = m_Esc.FloorHeight[m_Floor -1];
				else
					m_Height = m_Esc.CeilingHeight[m_Floor -1];
				m_Selected = null;

				// Every box is reset to a default before Info is applied, so a reused dialog keeps
				// nothing from the previous wall.
				cboType.SelectedIndex = -1;
				cboDirection.SelectedIndex = -1;
				txtBottomLevel.Text = "0";
				txtTopLevel.Text = m_Height.ToString();
				txtCeilingHeight.Text = m_CeilingHeight.ToString();
				// mm times mm divided by 1,000,000 gives m2. Length 5000 and height 2800 give
				// "14.000".
				txtTotalArea.Text = ((m_Length * m_Height)/1000000.0f).ToString("0.000");
				txtExceptArea.Text = "0";
				txtWallUi.Text = string.Empty;
				txtDirectionCoefC.Text = string.Empty;
				txtDirectionCoefH.Text = string.Empty;
				txtWallEtaC.Text = string.Empty;
				txtWallEtaH.Text = string.Empty;

				cboFixtureName.SelectedIndex = -1;
				txtRow.Text = string.Empty;
				txtRoh.Text = string.Empty;
				txtA.Text = string.Empty;
				txtH.Text =	string.Empty;
				txtFixtureUi.Text = string.Empty;
				txtFixtureEta.Text = string.Empty;
				txtFixtureEtaCCoef.Text = string.Empty;
				txtFixtureEtaHCoef.Text = string.Empty;
				txtFixtureEtaC.Text = string.Empty;
				txtFixtureEtaH.Text = string.Empty;


				if(m_Object.Info.ContainsKey("Type"))
					cboType.Text = m_Object.Info["Type"].ToString();
				// On the outline, the derived direction wins over any stored Direction.
				if(m_Location != PolygonLocationEnum.Other)
					cboDirection.Text = m_Esc.GetDirection(m_Location);
				else
				{
					if(m_Object.Info.ContainsKey("Direction"))
						cboDirection.Text = m_Object.Info["Direction"].ToString();
				}
				if(m_Object.Info.ContainsKey("BottomLevel"))
					txtBottomLevel.Text = m_Object.Info["BottomLevel"].ToString();
				if(m_Object.Info.ContainsKey("TopLevel"))
					txtTopLevel.Text = m_Object.Info["TopLevel"].ToString();
				if(m_Object.Info.ContainsKey("CeilingHeight"))
					txtCeilingHeight.Text = m_Object.Info["CeilingHeight"].ToString();
				if(m_Object.Info.ContainsKey("Ui"))
					txtWallUi.Text = m_Object.Info["Ui"].ToString();
				// Assigning Text selects an item only when it matches one, so an unknown direction
				// leaves SelectedIndex at -1 and the coefficient boxes empty. Element 0 is the
				// cooling coefficient and element 1 the heating one.
				if(cboDirection.SelectedIndex != -1)
				{
					string[] strCoef = m_Esc.GetDirectionCoef(cboDirection.Text);
					txtDirectionCoefC.Text = strCoef[0];
					txtDirectionCoefH.Text = strCoef[1];
				}
				// Bottom 100 and top 2800 make m_Height 2700. DrawWall and the area fallback below
				// use this value.
				if(Information.IsNumeric(txtBottomLevel.Text)
					&&  Information.IsNumeric(txtTopLevel.Text))
					m_Height =	Convert.ToSingle(txtTopLevel.Text) - 
									Convert.ToSingle(txtBottomLevel.Text);

				// Beyond 4000 mm the form widens 1 pixel per 20 mm; a 6000 mm wall gives 600 + 100
				// = 700.
				if(m_Length <= 4000.0f)
					this.Width = 600;
				else
					this.Width = 600 + (int)((m_Length - 4000.0f) / 20.0f);

				//---------------------
				// 基準線情報を格納
				//---------------------
				m_BaseLines = m_Dp.BaseLines.GetCrossed(m_Object,true).ToList();
				// Vertical walls sort on Y. Reversed walls sort descending, so the origin line
				// sits at the same end as the panel's x = 0.
				LineSortComparer c = new LineSortComparer();
				c.CompareY = m_Object.IsVertical;
				if(m_IsReverse)
					c.SortOrder = SortOrder.Descending;
				m_BaseLines.Sort(c);
			
				//--------------------------
				// 壁の障害特性を描画する
				//--------------------------
				dp.BaseLines.Font = new Font("ＭＳ ゴシック",8.0f);
				dp.Dimensions.Font = new Font("ＭＳ ゴシック",8.0f);
				// Clears the panel before redrawing; DrawWall then recreates the openings from
				// m_Object.Opens.
				dp.ClearAll(false);
				DrawBaseLine();
				DrawWall();
				// A stored TotalArea overrides the value computed from the levels.
				if(m_Object.Info.ContainsKey("TotalArea"))
					txtTotalArea.Text = m_Object.Info["TotalArea"].ToString();
				else
					txtTotalArea.Text = ((m_Length * m_Height)/1000000.0f).ToString("0.000");
				// The computed fallback sums the opening polygons, so it has to come after
				// DrawWall has added them.
				if(m_Object.Info.ContainsKey("ExceptArea"))
					txtExceptArea.Text = m_Object.Info["ExceptArea"].ToString();
				else
					txtExceptArea.Text = CalcExceptArea().ToString("0.000");

				// Needs the area, Ui and direction coefficient boxes filled first; otherwise it
				// empties the gain boxes.
				CalcWallEta();
				
				this.Text=Application.ProductName + ":壁 " +
					m_Object.Name +	" (Index = " + m_Index.ToString() + ")";
			}
		}

		/// <summary>
		///		キャンセルのフラグを取得する
		/// </summary>
		public bool Cancel{ get{ return m_Cancel; } }

		///-----------------------------------------------------
		/// フォームのイベント処理
		///-----------------------------------------------------

		/// <summary>
		///		フォームのLoadイベント処理
		/// </summary>
		private void frmWall_Load(object sender,EventArgs e)
		{
			try
			{
				this.Text=Application.ProductName + ":壁";

				//-----------------------------
				// フォームデザイナーが無い場合
				//-----------------------------
				if(m_FormDesigner == null)
				{
					// Without a designer, the levels, areas, direction, Add, Delete and Copy are
					// locked; Edit, Move and the shading inputs stay usable.
					cboDirection.Enabled = false;
					txtBottomLevel.Enabled = false;
					txtTopLevel.Enabled = false;
					txtCeilingHeight.Enabled = false;
					txtTotalArea.Enabled = false;
					txtExceptArea.Enabled = false;
					btnAdd.Enabled = false;
					btnDelete.Enabled = false;
					btnCopy.Enabled = false;

				}

				//----------------------------
				// 外皮構成が未選択のとき
				//----------------------------
				if(cboType.SelectedIndex == -1)
				{
					// With no stored type, the first list entry is chosen. Handlers are not
					// attached yet, so the change handler is called directly to fill Ui and the
					// gains.
					if(cboType.Items.Count > 0)
					{
						cboType.SelectedIndex = 0; 
						cboType_SelectedIndexChanged(this, EventArgs.Empty);
					}
				}

				//---------------------
				// 図形パネルを調整
				//---------------------
				dp.Mode = ModeEnum.Select;
				dp.GridLineVisible = false;
				dp.IsSnapFree = true;
				// All polygons are disabled first and then the Fixture layer is re-enabled, so the
				// wall rectangle cannot be picked or moved.
				dp.Polygons.SetEnabled(false);
				dp.Polygons.SetEnabled(LayerEnum.Fixture.ToString(),true,false);

				btnAdd.ForeColor = Color.Black;
				btnEdit.ForeColor = Color.Black;
				btnDelete.ForeColor = Color.Black;
				m_Selected = null;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			finally
			{
				// Runs even if the setup above throws, so the hover, change and panel handlers are
				// always attached, and attached once per load.
				AddHandler();
			}
		}

		/// <summary>
		///		このフォームが閉じられたときのイベント処理
		/// </summary>
		private void frmWall_FormClosed(object sender,FormClosedEventArgs e)
		{
			if(m_FormDesigner != null)
				m_FormDesigner.ClearSelectedObjects(null);
		}

		/// <summary>
		///		コントロールのMouseEnterイベント処理
		/// </summary>
		private void Control_MouseEnter(object sender,EventArgs e)
		{
			// Matches the control's designer Name, so renaming a control silently drops its hint
			// and falls to the empty default.
			Control ctl = (Control)sender;
			switch(ctl.Name)
			{
				case "cboType":
					sl.Text = "外皮名を選択します。";
					break;

				case "btnType":
					sl.Text = "外皮構成を表示します。";
					break;

				case "cboDirection":
					sl.Text = "方位を選択します。";
					break;

				case "txtBottomLevel":
					sl.Text = "FLを基準とした壁下端ﾚﾍﾞﾙ(mm)を入力します。";
					break;

				case "txtTopLevel":
					sl.Text = "FLを基準とした壁上端ﾚﾍﾞﾙ(mm)を入力します。";
					break;

				case "txtCeilingHeight":
					sl.Text = "FLを基準とした天井ﾚﾍﾞﾙ(mm)を入力します。";
					break;

				case "txtTotalArea":
					sl.Text = "面積(mm2)を入力します。";
					break;

				case "txtExceptArea":
					sl.Text = "除外面積(mm2)を入力します。";
					break;

				case "txtWallUi":
					sl.Text = "外壁の熱貫流率(W/(m2･K))を入力します。";
					break;

				case "txtDirectionCoefC":
					sl.Text = "冷房期方位係数を入力します。";
					break;

				case "txtDirectionCoefH":
					sl.Text = "暖房期方位係数を入力します。";
					break;

				case "txtWallEtaC":
					sl.Text = "冷房時日射熱取得量(W/(W/m2))を示します。";
					break;

				case "txtWallEtaH":
					sl.Text = "暖房時日射熱取得量(W/(W/m2))を示します。";
					break;

				case "btnAdd":
					sl.Text = "指定した窓番の建具を追加します。";
					break;

				case "btnEdit":
					sl.Text = "選択した建具を編集します。";
					break;

				case "btnDelete":
					sl.Text = "選択した建具を削除します。";
					break;

				case "btnMove":
					sl.Text = "選択した建具をﾄﾞﾗｯｸﾞ移動します。";
					break;

				case "btnCopy":
					sl.Text = "選択した建具をﾄﾞﾗｯｸﾞ複写します。";
					break;

				case "cboFixtureName":
					sl.Text = "窓番を選択します。";
					break;

				case "txtRow":
					sl.Text = "ROW(mm)を示します。";
					break;

				case "txtRoh":
					sl.Text = "ROH(mm)を示します。";
					break;

				case "txtA":
					sl.Text = "A寸法(mm)を入力します。";
					break;

				case "txtH":
					sl.Text = "H寸法(mm)を入力します。";
					break;

				case "txtFixtureUi":
					sl.Text = "建具の熱貫流率(W/(m2･K))を示します。";
					break;

				case "txtFixtureEta":
					sl.Text = "建具の日射熱取得率を示します。";
					break;

				case "txtFixtureEtaCCoef":
					sl.Text = "冷房期の日射補正係数を入力します。";
					break;

				case "txtFixtureEtaHCoef":
					sl.Text = "暖房期の日射補正係数を入力します。";
					break;

				case "txtFixtureEtaC":
					sl.Text = "冷房期の日射熱取得量(W/(W/m2))を示します。";
					break;

				case "txtFixtureEtaH":
					sl.Text = "暖房期の日射熱取得量(W/(W/m2))を示します。";
					break;

				case "btnEave":
					sl.Text = "庇による補正を行います。";
					break;

				case "lnkLegend":
					sl.Text = "開口ﾊﾟﾗﾒｰﾀの凡例を表示します。";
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
		///		コントロールのMouseLeaveイベント処理
		/// </summary>
		private void Control_MouseLeave(object sender,EventArgs e)
		{
			sl.Text = string.Empty;                                 
		}

		/// <summary>
		///		外皮名の変更イベント処理
		/// </summary>
		private void cboType_SelectedIndexChanged(object sender,EventArgs e)
		{
			try
			{
				if(cboType.SelectedIndex != -1)
				{
					// The wall's Ui comes from the catalog's "外壁" list for the chosen type,
					// written with three decimals.
					float ui = m_Esc.GetPartUi("外壁",cboType.Text);
					txtWallUi.Text = ui.ToString("0.000");
				}
				// Runs even when nothing is selected; an empty Ui then empties both gain boxes.
				CalcWallEta();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		///		方位の変更イベント処理
		/// </summary>
		private void cboDirection_SelectedIndexChanged(object sender,EventArgs e)
		{
			try
			{
				// Element 0 goes to the cooling box and element 1 to the heating box. No selection
				// empties both, and CalcWallEta then empties the gains.
				if(cboDirection.SelectedIndex != -1)
				{
					string[] strCoef = m_Esc.GetDirectionCoef(cboDirection.Text);
					txtDirectionCoefC.Text = strCoef[0].ToString();
					txtDirectionCoefH.Text = strCoef[1].ToString();
				}
				else
				{
					txtDirectionCoefC.Text = string.Empty;
					txtDirectionCoefH.Text = string.Empty;
				}
				CalcWallEta();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		///		窓番の変更イベント処理
		/// </summary>
		private void cboFixtureName_SelectedIndexChanged(object sender,EventArgs e)
		{
			try
			{
				if(cboFixtureName.SelectedIndex != -1)
				{
					// Writing txtRow and txtRoh fires Parameter_Changed while m_Flag is false, so
					// a selected opening is reshaped to the new catalog size.
					Fixture fixture = m_Esc.GetFixture(cboFixtureName.Text);
					txtRow.Text = fixture.Row.ToString();
					txtRoh.Text = fixture.Roh.ToString();
					txtFixtureUi.Text = fixture.Ui.ToString();
					txtFixtureEta.Text = fixture.Eta.ToString();
					// With no selection the project defaults are shown. A selected polygon with
					// stored coefficients shows those; one without them leaves the boxes as they
					// are.
					if(m_Selected == null)
					{
						txtFixtureEtaCCoef.Text = Esc.FixtureEtaCCoef.ToString();
						txtFixtureEtaHCoef.Text = Esc.FixtureEtaHCoef.ToString();
					}
					else if(m_Selected.Info.ContainsKey("EtaCCoef") ||
						m_Selected.Info.ContainsKey("EtaHCoef"))
					{
						txtFixtureEtaCCoef.Text = m_Selected.Info["EtaCCoef"].ToString();
						txtFixtureEtaHCoef.Text = m_Selected.Info["EtaHCoef"].ToString();
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		///		外皮の中高・天井高の変更イベント処理
		/// </summary>
		private void Level_Changed(object sender,EventArgs e)
		{
			try
			{
				//-------------------
				// 外壁面積の計算
				//-------------------
				if(Information.IsNumeric(txtBottomLevel.Text)
					&&  Information.IsNumeric(txtTopLevel.Text))
				{
					// Bottom 100, top 2800 and length 5000 give 5000 × 2700 / 1,000,000, written
					// unformatted as "13.5".
					float bottomLevel = Convert.ToSingle(txtBottomLevel.Text);
					float topLevel =	Convert.ToSingle(txtTopLevel.Text);
					float height = topLevel - bottomLevel;
					txtTotalArea.Text = ((m_Length * height)/1000000.0f).ToString();
				}


				//-----------------
				// 図形の描画
				//-----------------
				List<PolygonObject> fixtures = dp.Polygons.SearchByLayer(LayerEnum.Fixture.ToString()).ToList();
				// Redraws the base lines and the wall rectangle so the ceiling line and the wall
				// outline follow the new levels.
				DrawBaseLine();
				DrawWall();
				// The openings on the panel are kept; those rebuilt from m_Object replace nothing.
				foreach(PolygonObject rebuilt in dp.Polygons.SearchByLayer(LayerEnum.Fixture.ToString()).ToList())
				{
					dp.Polygons.Remove(rebuilt);
					EraseFixtureName(rebuilt);
				}
				foreach(PolygonObject fixture in fixtures)
				{
					dp.Polygons.Add(fixture);
					DrawFixtureName(fixture);
				}

				//-------------------
				// 日射熱取得量の計算
				//-------------------
				CalcWallEta();

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		///		建具のパラメータの変更イベント処理
		/// </summary>
		private void Parameter_Changed(object sender,EventArgs e)
		{
			try
			{
				// Edits made by ShowParameter are ignored here.
				if(m_Flag) return;

				m_Changed = true;

				// Nothing is reshaped until all four boxes are numeric, so a half-typed value
				// leaves the polygon as it was.
				if(Information.IsNumeric(txtA.Text) &&
					Information.IsNumeric(txtRow.Text) &&
					Information.IsNumeric(txtH.Text) &&
					Information.IsNumeric(txtRoh.Text))
				{
					float a	= Convert.ToSingle(txtA.Text);
					float row = Convert.ToSingle(txtRow.Text);
					float h = Convert.ToSingle(txtH.Text);
					float roh = Convert.ToSingle(txtRoh.Text);

					if(m_Selected != null)
					{
						if(cboFixtureName.Text != string.Empty) m_Selected.Name = cboFixtureName.Text;
						m_Selected.Info.Set("A",a);
						m_Selected.Info.Set("H",h);

						// Corners are in wall coordinates with y up from the floor. a 300, h 900,
						// row 1690 and roh 1370 give (300,900), (1990,900), (1990,2270) and
						// (300,2270). ROW and ROH in Info are not touched here.
						PointF[] points = new PointF[4];
						points[0] = new PointF(a,h);
						points[1] = new PointF(a+row,h);
						points[2] = new PointF(a+row,h+roh);
						points[3] = new PointF(a,h+roh);
						m_Selected.Points = points; 
					}
				}

				// The wall gain uses polygon bounding sizes, so it follows the reshaped opening.
				CalcWallEta();

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		///		[外皮構成]ボタンのClickイベント処理
		/// </summary>
		private void btnType_Click(object sender,EventArgs e)
		{
			frmSkinList dlg = null;
			try
			{
				if(cboType.SelectedIndex != -1)
				{
					dlg = new frmSkinList(m_Esc,"外壁",cboType.Text);
					// Placed against the left edge of this form.
					dlg.Location = new Point(Left - dlg.Width,Top);
					dlg.ShowDialog();
				}

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			finally
			{
				if(dlg != null)
					dlg.Dispose();
			}
		}

		/// <summary>
		///		[追加]ボタンのClickイベント処理
		/// </summary>
		private void btnAdd_Click(object sender,EventArgs e)
		{
			try
			{
				// A name plus a numeric catalog size places the opening automatically. Otherwise
				// the panel switches to rectangle drawing and dp_RectangleDrawn finishes the job.
				if(cboFixtureName.Text != string.Empty &&
					Information.IsNumeric(txtRow.Text) &&
					Information.IsNumeric(txtRoh.Text))
				{

					PolygonObject fixture = GetFixture();
					if(fixture != null)
					{
						dp.Polygons.Add(fixture);
						DrawFixtureName(fixture);
					}

					float exceptArea = 0.0f;
					if(Information.IsNumeric(txtExceptArea.Text))
						exceptArea = Convert.ToSingle(txtExceptArea.Text);
					// Adds row × roh in m2 to the excluded area: 1690 × 1370 / 1,000,000 is
					// 2.3153, so 0 becomes "2.315".
					float fixtureArea = Convert.ToSingle(txtRow.Text) *
						Convert.ToSingle(txtRoh.Text) / 1000000.0f;
					exceptArea += fixtureArea;
					txtExceptArea.Text = exceptArea.ToString("0.000");

				}
				else
				{
					dp.Mode = ModeEnum.DrawRectangle;
					// The active mode button is shown in red and the others in black; the same
					// pattern appears in each mode handler.
					btnAdd.ForeColor = Color.Red;
					btnEdit.ForeColor = Color.Black;
					btnDelete.ForeColor = Color.Black;
					btnMove.ForeColor = Color.Black;
					btnCopy.ForeColor = Color.Black;
					m_Selected = null;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		///		[編集]ボタンのClickイベント処理
		/// </summary>
		private void btnEdit_Click(object sender,EventArgs e)
		{
			// Modify mode: a click selects an opening in dp_PolygonSelected. The fixture boxes are
			// cleared until then.
			dp.Mode = ModeEnum.Modify;
			btnAdd.ForeColor = Color.Black;
			btnEdit.ForeColor = Color.Red;
			btnDelete.ForeColor = Color.Black;
			btnMove.ForeColor = Color.Black;
			btnCopy.ForeColor = Color.Black;
			m_Selected = null;
			ShowParameter(null);
		}

		/// <summary>
		///		[削除]ボタンのClickイベント処理
		/// </summary>
		private void btnDelete_Click(object sender,EventArgs e)
		{
			// Delete mode: a clicked Fixture-layer polygon is removed in dp_PolygonSelected and
			// its area subtracted.
			dp.Mode = ModeEnum.Delete;
			btnAdd.ForeColor = Color.Black;
			btnEdit.ForeColor = Color.Black;
			btnDelete.ForeColor = Color.Red;
			btnMove.ForeColor = Color.Black;
			btnCopy.ForeColor = Color.Black;
			m_Selected = null;
			ShowParameter(null);
		}

		/// <summary>
		///		[移動]ボタンのClickイベント処理
		/// </summary>
		private void btnMove_Click(object sender,EventArgs e)
		{
			// Drag moves are snapped and recorded in dp_PolygonMoved.
			dp.Mode = ModeEnum.MoveByDrag;
			btnAdd.ForeColor = Color.Black;
			btnEdit.ForeColor = Color.Black;
			btnDelete.ForeColor = Color.Black;
			btnMove.ForeColor = Color.Red;
			btnCopy.ForeColor = Color.Black;
			m_Selected = null;
		}

		/// <summary>
		///		[複写]ボタンのClickイベント処理
		/// </summary>
		private void btnCopy_Click(object sender,EventArgs e)
		{
			// Drag copies are checked for overlap and recorded in dp_PolygonCopied.
			dp.Mode = ModeEnum.CopyByDrag;
			btnAdd.ForeColor = Color.Black;
			btnEdit.ForeColor = Color.Black;
			btnDelete.ForeColor = Color.Black;
			btnMove.ForeColor = Color.Black;
			btnCopy.ForeColor = Color.Red;
			m_Selected = null;
		}

		/// <summary>
		///		[庇]ボタンのClickイベント処理
		/// </summary>
		private void btnEave_Click(object sender,EventArgs e)
		{
			frmEaveInfo dlg = null;
			try
			{
				// Acts only on an opening already selected, for example through Modify or after a
				// move or copy.
				if(m_Selected != null)
				{
					dlg = new frmEaveInfo();

					// 入力済みの庇情報をフォームに設定する
					if(m_Selected.Info.ContainsKey("EaveInfo"))
					{
						// Previously saved eave input is restored. Otherwise the dialog's y2 is
						// preset from the opening height.
						dlg.EaveInfo = m_Selected.Info["EaveInfo"].ToString();
					}
					else if(Information.IsNumeric(txtRoh.Text))
					{
						dlg.y2 = Convert.ToSingle(txtRoh.Text);
					}

					dlg.Location = new Point(Left,Bottom);
					dlg.ShowDialog();
					if(!dlg.Cancel)
					{
						// 庇情報を記憶
						m_Selected.Info.Set("EaveInfo",dlg.EaveInfo);

						// -1 marks "not computed"; on the Region "8" path the heating value stays
						// -1 and its box is left unchanged.
						float etaCCoef = -1.0f;
						float etaHCoef = -1.0f;
						float z = dlg.Z / 1000.0f;			// 窓上端までの高さ						[m]
						float y1 = dlg.y1 / 1000.0f;		// 窓上端から庇上端までの鉛直距離		[m]
						float y2 = dlg.y2 / 1000.0f;		// 庇先端から窓上端までの水平距離		[m]

						if(m_Esc.Region != "8")
						{
							// 冷房期の日射取得率補正係数
							if(cboDirection.Text == "南")
							{
								// South, with z 2.0, y1 0.3 and y2 0.6: 0.01 × (24 + 9 × 1.5 /
								// 2.0) = 0.3075. The heating formula below gives 0.01 × (5 + 20 ×
								// 1.5 / 2.0) = 0.20.
								etaCCoef = 0.01f * (24.0f + 9 * (3 * y1 + y2) / z);
							}
							else
							{
								etaCCoef = 0.01f * (16.0f + 24 * (2 * y1 + y2) / z);
							}
							// 暖房期の日射取得率補正係数
							if(cboDirection.Text == "南東" || cboDirection.Text == "南" ||
								cboDirection.Text == "南西")
							{
								etaHCoef = 0.01f * (5.0f + 20 * (3 * y1 + y2) / z);
							}
							else
							{
								etaHCoef = 0.01f * (10.0f + 15 * (2 * y1 + y2) / z);
							}
						}
						else
						{
							if(cboDirection.Text == "南東" || cboDirection.Text == "南" ||
								cboDirection.Text == "南西")
							{
								etaCCoef = 0.01f * (16.0f + 19 * (2 * y1 + y2) / z);
							}
							else
							{
								etaCCoef = 0.01f * (16.0f + 24 * (2 * y1 + y2) / z);
							}
						}
						// Results are capped at 0.93 for cooling and 0.72 for heating before
						// display.
						if(etaCCoef > 0.93f) etaCCoef = 0.93f;
						if(etaHCoef > 0.72f) etaHCoef = 0.72f;
						if(etaCCoef >= 0.0f) txtFixtureEtaCCoef.Text = etaCCoef.ToString("0.000");
						if(etaHCoef >= 0.0f) txtFixtureEtaHCoef.Text = etaHCoef.ToString("0.000");
						// Only EaveInfo is written to the polygon here. The coefficients stay in
						// the text boxes until a Modify selection or GetFixture copies them into
						// Info.
						CalcFixtureEta();
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			finally
			{
				if(dlg != null)
					dlg.Dispose();
			}
		}

		/// <summary>
		///		[開口凡例]ボタンのClickイベント処理
		/// </summary>
		private void lnkLegend_Click(object sender,EventArgs e)
		{
			try
			{
				// Shown modeless and owned by this form, so it stays above it and closes with it.
				frmWallOpenLegend frm = new frmWallOpenLegend(); 
				frm.Owner = this;
				frm.Show();

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		///		[更新]ボタンのClickイベント処理
		/// </summary>
		private void btnUpdate_Click(object sender,EventArgs e)
		{
			try
			{
				// Nothing is written while any field fails; Check marks every failing control at
				// once.
				if(!Check())
				{
					MessageBox.Show("入力に不備があります。",
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					return;
				}
				// Cleared before the write-back, so a later exception still reports this as an
				// update.
				m_Cancel = false;

				//--------------------------------
				// Undo/Redo情報を外壁ﾊﾟﾈﾙの図面に記憶する
				//--------------------------------
				if(m_FormDesigner != null)
				{
					// The snapshot is taken before m_Source changes, so undo restores the caller's
					// wall lines as they were.
					UndoRedo undo = new UndoRedo(
						m_Dp.Name,
						m_Dp.Lines.Clone() );
					m_FormDesigner.Urm.PushUndo(undo);
				}

				//-------------------------------------
				// 壁を呼び出し先の壁オブジェクトに記憶
				//-------------------------------------
				LineObject line = Object;
				m_Source.CopyData(line);

				//-------------------------
				// 描画パネルの選択状態を解除
				//-------------------------
				dp.ClearSelectedObject();

				//---------------------------------------
				// アンドゥ/リドゥスタックのクリア
				//---------------------------------------
				if(m_FormDesigner != null)
				{
					// A fresh edit made after an undo or redo makes the redo stack stale.
					if(m_FormDesigner.Urm.AfterUndo || m_FormDesigner.Urm.AfterRedo)
						m_FormDesigner.Urm.ClearRedoStack();
				}

				//-----------------------------------------
				// Cancelボタンが可視状態ならフォームを閉じる
				//-----------------------------------------
				if(btnCancel.Visible) Close();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		///		[ｷｬﾝｾﾙ]ボタンのClickイベント処理
		/// </summary>
		private void btnCancel_Click(object sender,EventArgs e)
		{
			Close();
		}

		/// <summary>
		///		矩形描画のイベント処理
		/// </summary>
		private void dp_RectangleDrawn(object sender,ObjectDrawnEventArgs e)
		{
			try
			{
				// Ignores an event whose index has no rectangle.
				if(e.Index >= dp.Rectangles.Count) return;
				RectangleObject rctDrawn = dp.Rectangles[e.Index];
				// Position and size are rounded through Esc.RoundValue before use, so stored
				// dimensions carry that rounding.
				float left = Esc.RoundValue(rctDrawn.Left,-1);
				float width = Esc.RoundValue(rctDrawn.Size.Width,-1);
				float bottom = Esc.RoundValue(rctDrawn.Bottom,-1);
				float height = Esc.RoundValue(rctDrawn.Size.Height,-1);

				// Y grows upward, so the top-left corner sits at bottom + height.
				rctDrawn.LeftTop = new PointF(left,bottom + height);
				rctDrawn.Size = new SizeF(width,height);

				txtA.Text = left.ToString();
				txtRow.Text = width.ToString();
				txtH.Text = bottom.ToString();
				txtRoh.Text = height.ToString();

				PolygonObject polygon = rctDrawn.ToPolygonObject();
				if(cboFixtureName.Text != string.Empty) polygon.Name = cboFixtureName.Text;
				polygon.Layer = LayerEnum.Fixture.ToString();
				polygon.Color = m_Object.Color;
				polygon.Style = m_Object.Style;
				polygon.Width = 1.0f;
				polygon.Info.Set("ROW",width);
				polygon.Info.Set("ROH",height);
				polygon.Info.Set("A",left);
				polygon.Info.Set("H",bottom);
				// Tag holds the polygon's point string; DrawFixtureName and EraseFixtureName use
				// it to find the caption that belongs to the polygon.
				polygon.Tag = polygon.PointString;
				dp.Polygons.Add(polygon);

				float exceptArea = 0.0f;
				if(Information.IsNumeric(txtExceptArea.Text))
					exceptArea = Convert.ToSingle(txtExceptArea.Text);
				exceptArea += polygon.GetArea()/1000000.0f;
				txtExceptArea.Text = exceptArea.ToString("0.000");

				DrawFixtureName(polygon);
				// The temporary rectangle is removed, so only the Fixture polygon remains.
				dp.Rectangles.Remove(rctDrawn);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		///		図形選択のイベント処理
		/// </summary>
		private void dp_PolygonSelected(object sender,ObjectSelectedEventArgs e)
		{
			try
			{
				PolygonObject fixture = dp.Polygons[e.Index];

				switch(dp.Mode)
				{
					case ModeEnum.Modify:

						dp.ClearSelectedObject();
						dp.SelectedPolygons.Add(fixture);

						// Before switching selection, the previous opening gets the current box
						// values written to its Info; coefficients are written only when numeric.
						if(m_Selected != null)	
						{
							m_Selected.Info.Set("ROW",txtRow.Text);
							m_Selected.Info.Set("ROH",txtRoh.Text);
							m_Selected.Info.Set("A",txtA.Text);
							m_Selected.Info.Set("H",txtH.Text);

							if(Information.IsNumeric(txtFixtureEtaCCoef.Text))
								m_Selected.Info.Set("EtaCCoef",txtFixtureEtaCCoef.Text);
							if(Information.IsNumeric(txtFixtureEtaHCoef.Text))
								m_Selected.Info.Set("EtaHCoef",txtFixtureEtaHCoef.Text);

							m_Changed = false;
						}

						// ShowParameter runs before m_Selected changes. Where the clicked polygon
						// has a value, it overwrites whatever the name-change handler loaded, so
						// the boxes end with that opening's stored data.
						ShowParameter(fixture);
						m_Selected = fixture;
						break;

					case ModeEnum.Delete:

						// Clicks on non-Fixture polygons do nothing in Delete mode.
						if(fixture.Layer == LayerEnum.Fixture.ToString())
						{
							dp.Polygons.Remove(fixture);
							ShowParameter(null);
							// Runs after removal, still keyed by the polygon's point string, which
							// its caption's tag was set to.
							EraseFixtureName(fixture);

							float exceptArea = 0.0f;
							if(Information.IsNumeric(txtExceptArea.Text))
								exceptArea = Convert.ToSingle(txtExceptArea.Text);
							float fixtureArea = fixture.GetArea()/1000000.0f;
							exceptArea -= fixtureArea;
							// Float residue is cleared: "2.315" minus 2.3153 gives -0.0003, which
							// becomes 0.000. Any result below 0.01 is zeroed.
							if(exceptArea < 0.01f) exceptArea = 0.0f;
							txtExceptArea.Text = exceptArea.ToString("0.000");
							m_Changed = true;
							btnUpdate.Enabled = true;
							dp.ClearSelectedObject();

						}
						break;

				} //switch

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		///		図形のドラッグ移動のイベント処理
		/// </summary>
		private void dp_PolygonMoved(object sender,ObjectMovedEventArgs e)
		{
			try
			{
				PolygonObject fixture = dp.Polygons[e.Index];

				if(dp.Mode == ModeEnum.MoveByDrag)
				{
					// The polygon is shifted by the difference between its rounded and raw left
					// and bottom, so A and H match its drawn corner.
					float left = Esc.RoundValue(fixture.Left,-1);
					float bottom = Esc.RoundValue(fixture.Bottom,-1);
					float xAxis = left - fixture.Left;
					float yAxis = bottom - fixture.Bottom;
					fixture.Move(xAxis,yAxis);
					fixture.Info.Set("A",left);
					fixture.Info.Set("H",bottom);

					ShowParameter(fixture);

					// Called while Tag still holds the old point string, so the old caption is
					// found and removed; Tag is updated afterward.
					DrawFixtureName(fixture);
					fixture.Tag = fixture.PointString;
					m_Selected = fixture;
				}

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		///		図形のドラッグ複写のイベント処理
		/// </summary>
		private void dp_PolygonCopied(object sender,ObjectCopiedEventArgs e)
		{
			try
			{
				PolygonObject fixture = dp.Polygons[e.Index];

				if(dp.Mode == ModeEnum.CopyByDrag)
				{
					// 複写した建具が重なるとき建具を削除
					List<PolygonObject> fixtures = dp.Polygons.SearchByLayer(LayerEnum.Fixture.ToString()).ToList();
					List<PolygonObject> fixtureList = fixtures.FindAll(w => ! w.Equals(fixture));
					if(fixtureList.Find(w => w.IntersectsWith(fixture)) != null)
					{
						dp.Polygons.Remove(fixture);
						return;
					}

					float left = Esc.RoundValue(fixture.Left,-1);
					float bottom = Esc.RoundValue(fixture.Bottom,-1);
					float xAxis = left - fixture.Left;
					float yAxis = bottom - fixture.Bottom;
					fixture.Move(xAxis,yAxis);

					fixture.Info.Set("A",left);
					fixture.Info.Set("H",bottom);
					// Tag is set to the copy's point string before drawing its caption, so the
					// original's caption is left in place.
					fixture.Tag = fixture.PointString;

					ShowParameter(fixture);

					DrawFixtureName(fixture);
						
					float exceptArea = 0.0f;
					if(Information.IsNumeric(txtExceptArea.Text))
						exceptArea = Convert.ToSingle(txtExceptArea.Text);
					// Only copies add area; moves leave the excluded area unchanged.
					float fixtureArea = fixture.GetArea()/1000000.0f;
					exceptArea += fixtureArea;
					txtExceptArea.Text = exceptArea.ToString("0.000");

					m_Selected = fixture;

				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}

		}

		///-----------------------------------------------------
		/// 自作メソッド
		///-----------------------------------------------------

		/// <summary>
		///		イベントハンドラの登録
		/// </summary>
		private void AddHandler()
		{
			//--------------
			// mouseenter
			//--------------
			cboType.MouseEnter += new EventHandler(Control_MouseEnter);
			// Each control named in Control_MouseEnter's switch gets both hover handlers. A
			// control left out of that switch shows an empty hint.
			btnType.MouseEnter += new EventHandler(Control_MouseEnter);
			cboDirection.MouseEnter += new EventHandler(Control_MouseEnter);
			txtBottomLevel.MouseEnter += new EventHandler(Control_MouseEnter);
			txtTopLevel.MouseEnter += new EventHandler(Control_MouseEnter);
			txtCeilingHeight.MouseEnter += new EventHandler(Control_MouseEnter);
			txtTotalArea.MouseEnter += new EventHandler(Control_MouseEnter);
			txtExceptArea.MouseEnter += new EventHandler(Control_MouseEnter);
			txtWallUi.MouseEnter += new EventHandler(Control_MouseEnter);
			txtDirectionCoefC.MouseEnter += new EventHandler(Control_MouseEnter);
			txtDirectionCoefH.MouseEnter += new EventHandler(Control_MouseEnter);
			txtWallEtaC.MouseEnter += new EventHandler(Control_MouseEnter);
			txtWallEtaH.MouseEnter += new EventHandler(Control_MouseEnter);
			btnAdd.MouseEnter += new EventHandler(Control_MouseEnter);
			btnEdit.MouseEnter += new EventHandler(Control_MouseEnter);
			btnDelete.MouseEnter += new EventHandler(Control_MouseEnter);
			btnMove.MouseEnter += new EventHandler(Control_MouseEnter);
			btnCopy.MouseEnter += new EventHandler(Control_MouseEnter);
			cboFixtureName.MouseEnter += new EventHandler(Control_MouseEnter);
			txtRow.MouseEnter += new EventHandler(Control_MouseEnter);
			txtRoh.MouseEnter += new EventHandler(Control_MouseEnter);
			txtA.MouseEnter += new EventHandler(Control_MouseEnter);
			txtH.MouseEnter += new EventHandler(Control_MouseEnter);
			txtFixtureUi.MouseEnter += new EventHandler(Control_MouseEnter);
			txtFixtureEta.MouseEnter += new EventHandler(Control_MouseEnter);
			txtFixtureEtaCCoef.MouseEnter += new EventHandler(Control_MouseEnter);
			txtFixtureEtaHCoef.MouseEnter += new EventHandler(Control_MouseEnter);
			txtFixtureEtaC.MouseEnter += new EventHandler(Control_MouseEnter);
			txtFixtureEtaH.MouseEnter += new EventHandler(Control_MouseEnter);
			btnEave.MouseEnter += new EventHandler(Control_MouseEnter);
			lnkLegend.MouseEnter += new EventHandler(Control_MouseEnter);
			btnUpdate.MouseEnter += new EventHandler(Control_MouseEnter);
			btnCancel.MouseEnter += new EventHandler(Control_MouseEnter);


			//--------------
			// mouseleave
			//--------------
			cboType.MouseLeave += new EventHandler(Control_MouseLeave);
			btnType.MouseLeave += new EventHandler(Control_MouseLeave);
			cboDirection.MouseLeave += new EventHandler(Control_MouseLeave);
			txtBottomLevel.MouseLeave += new EventHandler(Control_MouseLeave);
			txtTopLevel.MouseLeave += new EventHandler(Control_MouseLeave);
			txtCeilingHeight.MouseLeave += new EventHandler(Control_MouseLeave);
			txtTotalArea.MouseLeave += new EventHandler(Control_MouseLeave);
			txtExceptArea.MouseLeave += new EventHandler(Control_MouseLeave);
			txtWallUi.MouseLeave += new EventHandler(Control_MouseLeave);
			txtDirectionCoefC.MouseLeave += new EventHandler(Control_MouseLeave);
			txtDirectionCoefH.MouseLeave += new EventHandler(Control_MouseLeave);
			txtWallEtaC.MouseLeave += new EventHandler(Control_MouseLeave);
			txtWallEtaH.MouseLeave += new EventHandler(Control_MouseLeave);
			btnAdd.MouseLeave += new EventHandler(Control_MouseLeave);
			btnEdit.MouseLeave += new EventHandler(Control_MouseLeave);
			btnDelete.MouseLeave += new EventHandler(Control_MouseLeave);
			btnMove.MouseLeave += new EventHandler(Control_MouseLeave);
			btnCopy.MouseLeave += new EventHandler(Control_MouseLeave);
			cboFixtureName.MouseLeave += new EventHandler(Control_MouseLeave);
			txtRow.MouseLeave += new EventHandler(Control_MouseLeave);
			txtRoh.MouseLeave += new EventHandler(Control_MouseLeave);
			txtA.MouseLeave += new EventHandler(Control_MouseLeave);
			txtH.MouseLeave += new EventHandler(Control_MouseLeave);
			txtFixtureUi.MouseLeave += new EventHandler(Control_MouseLeave);
			txtFixtureEta.MouseLeave += new EventHandler(Control_MouseLeave);
			txtFixtureEtaCCoef.MouseLeave += new EventHandler(Control_MouseLeave);
			txtFixtureEtaHCoef.MouseLeave += new EventHandler(Control_MouseLeave);
			txtFixtureEtaC.MouseLeave += new EventHandler(Control_MouseLeave);
			txtFixtureEtaH.MouseLeave += new EventHandler(Control_MouseLeave);
			btnEave.MouseLeave += new EventHandler(Control_MouseLeave);
			lnkLegend.MouseLeave += new EventHandler(Control_MouseLeave);
			btnUpdate.MouseLeave += new EventHandler(Control_MouseLeave);
			btnCancel.MouseLeave += new EventHandler(Control_MouseLeave);

			// The three level boxes redraw the elevation through Level_Changed; the four size
			// boxes reshape the selected opening through Parameter_Changed.
			cboType.SelectedIndexChanged += new EventHandler(cboType_SelectedIndexChanged);
			cboDirection.SelectedIndexChanged += new EventHandler(cboDirection_SelectedIndexChanged);
			cboFixtureName.SelectedIndexChanged += new EventHandler(cboFixtureName_SelectedIndexChanged);
			txtBottomLevel.TextChanged += new EventHandler(Level_Changed);
			txtTopLevel.TextChanged += new EventHandler(Level_Changed);
			txtCeilingHeight.TextChanged += new EventHandler(Level_Changed);
			txtA.TextChanged += new EventHandler(Parameter_Changed);
			txtRow.TextChanged += new EventHandler(Parameter_Changed);
			txtH.TextChanged += new EventHandler(Parameter_Changed);
			txtRoh.TextChanged += new EventHandler(Parameter_Changed);

			btnType.Click += new EventHandler(btnType_Click);
			btnAdd.Click += new EventHandler(btnAdd_Click);
			btnEdit.Click += new EventHandler(btnEdit_Click);
			btnDelete.Click += new EventHandler(btnDelete_Click);
			btnMove.Click += new EventHandler(btnMove_Click);
			btnCopy.Click += new EventHandler(btnCopy_Click);
			btnEave.Click += new EventHandler(btnEave_Click);
			lnkLegend.Click += new EventHandler(lnkLegend_Click);
			btnUpdate.Click += new EventHandler(btnUpdate_Click);
			btnCancel.Click += new EventHandler(btnCancel_Click);

			// Panel events raised as the dp.Mode set by the mode buttons allows.
			dp.RectangleDrawn += new DrawingPanel.ObjectDrawnEventHandler(dp_RectangleDrawn);
			dp.PolygonSelected += new DrawingPanel.ObjectSelectedEventHandler(dp_PolygonSelected);
			dp.PolygonMoved += new DrawingPanel.ObjectMovedEventHandler(dp_PolygonMoved);
			dp.PolygonCopied += new DrawingPanel.ObjectCopiedEventHandler(dp_PolygonCopied);
		}

		/// <summary>
		///		コンボボックスの選択リストを設定する
		/// </summary>
		private void SetComboList()
		{
			try
			{
				// Any failure is rethrown with only its message. Called from the constructor, it
				// makes the form fail to construct.
				cboType.Items.Clear();
				cboType.Items.AddRange(m_Esc.GetPartTypeList("外壁",false).ToArray());
				cboDirection.Items.Clear();
				cboDirection.Items.AddRange(m_Esc.GetDirectionArray());
				cboFixtureName.Items.Clear();
				cboFixtureName.Items.AddRange(m_Esc.GetFixtureNameList().ToArray());
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		///		指定したパラメータから建具のポリゴンを取得する
		/// </summary>
		private PolygonObject GetFixture()
		{
			try
			{
				if(Information.IsNumeric(txtRow.Text) &&
					Information.IsNumeric(txtRoh.Text))
				{
					//------------------------------
					// 建具のポリゴンを生成する
					//------------------------------
					float row = Convert.ToSingle(txtRow.Text);
					float roh = Convert.ToSingle(txtRoh.Text);
					// The project's ceiling height is used unless the box holds a number.
					float ceilingHeight = m_Esc.CeilingHeight[m_Floor -1];
					if(Information.IsNumeric(txtCeilingHeight.Text))
						ceilingHeight = Convert.ToSingle(txtCeilingHeight.Text);

					// The top sits 300 below the ceiling unless that pushes the sill below the
					// floor. Ceiling 2400 and roh 1370 give top 2100 and sill 730; roh 2500 gives
					// sill 0 and top 2500.
					float left = 300.0f;
					float bottom = ceilingHeight - 300.0f;
					float height = bottom - roh;
					if(height < 0) height = 0.0f;
					bottom = height + roh;

					SizeF size = new SizeF(row,roh);
					RectangleObject rct = null;

					// 同じ壁で使用されている窓番を取得
					List<PolygonObject> fixtures = dp.Polygons.SearchByLayer(LayerEnum.Fixture.ToString()).ToList();
					if(fixtures.Count == 0)
					{
						PointF lt = new PointF(left,bottom);
						rct = new RectangleObject(lt,size);
					}
					else
					{
						// 窓番を左から右へ並び替え配置する
						PolygonSortComparer c = new PolygonSortComparer();
						c.CompareY = false;
						fixtures.Sort(c);
						PolygonObject lastFixture = fixtures[fixtures.Count - 1];

						left = lastFixture.Right + 300.0f;
						PointF lt = new PointF(left,bottom);
						rct = new RectangleObject(lt,size);
					}

					PolygonObject polygon = rct.ToPolygonObject();
					if(cboFixtureName.Text != string.Empty) polygon.Name = cboFixtureName.Text;
					polygon.Layer = LayerEnum.Fixture.ToString();
					polygon.Color = m_Object.Color;
					polygon.Style = m_Object.Style;
					polygon.Width = 1.0f;
					polygon.Info.Set("ROW",row);
					polygon.Info.Set("ROH",roh);
					// H is the sill height, not the top.
					polygon.Info.Set("A",left);
					polygon.Info.Set("H",height);

					// Coefficients are stored only when numeric; otherwise the polygon carries
					// none and ShowParameter later shows the project defaults.
					if(Information.IsNumeric(txtFixtureEtaCCoef.Text))
						polygon.Info.Set("EtaCCoef",txtFixtureEtaCCoef.Text);
					if(Information.IsNumeric(txtFixtureEtaHCoef.Text))
						polygon.Info.Set("EtaHCoef",txtFixtureEtaHCoef.Text);
					polygon.Tag = polygon.PointString;

					return polygon;
				}
				else
				{
					return null;
				}
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}

		} 

		/// <summary>
		///		開口面積(mm2)を計算する
		/// </summary>
		private float CalcExceptArea()
		{
			try
			{
				// Sums the true polygon areas in m2, from mm² divided by 1,000,000.
				float exceptArea = 0.0f;
				Polygons fixtures = dp.Polygons.SearchByLayer(LayerEnum.Fixture.ToString());
				for(int i = 0 ; i < fixtures.Count ; i ++)
				{
					PolygonObject fixture = fixtures[i];
					exceptArea += fixture.GetArea()/1000000.0f;
				}

				return exceptArea;

			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}

		} 

		/// <summary>
		///		建具のパラメータをフォームに表示する
		/// </summary>
		private void ShowParameter(PolygonObject fixture)
		{
			try
			{
				//--------------------------------
				// 建具のパラメータをフォームに表示する
				//--------------------------------
				m_Flag = true;

				if(fixture != null)
				{
					// Empty names and missing keys leave the current box text unchanged.
					if(fixture.Name != string.Empty) cboFixtureName.Text = fixture.Name;
					if(fixture.Info.ContainsKey("ROW")) txtRow.Text = fixture.Info["ROW"].ToString();
					if(fixture.Info.ContainsKey("ROH")) txtRoh.Text = fixture.Info["ROH"].ToString();
					if(fixture.Info.ContainsKey("A")) txtA.Text = fixture.Info["A"].ToString();
					if(fixture.Info.ContainsKey("H")) txtH.Text =	fixture.Info["H"].ToString();
					if(fixture.Info.ContainsKey("EtaCCoef"))
						txtFixtureEtaCCoef.Text = fixture.Info["EtaCCoef"].ToString();
					else
						txtFixtureEtaCCoef.Text = Esc.FixtureEtaCCoef.ToString();
					if(fixture.Info.ContainsKey("EtaHCoef"))
						txtFixtureEtaHCoef.Text = fixture.Info["EtaHCoef"].ToString();
					else
						txtFixtureEtaHCoef.Text = Esc.FixtureEtaHCoef.ToString();
					// Needs txtFixtureEta and txtFixtureUi, which only the name-change handler
					// fills.
					CalcFixtureEta();
				}
				else
				{
					// Clears the name, size and coefficient boxes; the catalog Ui and Eta boxes
					// keep their text.
					cboFixtureName.Text = string.Empty;
					txtRow.Text = string.Empty;
					txtRoh.Text = string.Empty;
					txtA.Text = string.Empty;
					txtH.Text =	string.Empty;
					txtFixtureEtaCCoef.Text = string.Empty;
					txtFixtureEtaHCoef.Text = string.Empty;
					txtFixtureEtaC.Text = string.Empty;
					txtFixtureEtaH.Text = string.Empty;
				}

				m_Flag = false;

			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		///		外皮の日射熱取得量を計算する(W/(W/m2))
		/// </summary>
		private void CalcWallEta()
		{
			try
			{
				//--------------------------
				// ｴﾘｱ別外皮面積を計算する
				//--------------------------
				if(Information.IsNumeric(txtTotalArea.Text) &&
					Information.IsNumeric(txtWallUi.Text))
				{
					// Wall area is the total minus each opening's bounding size. Total 14.0 with
					// one 1690 × 1370 opening leaves 11.6847.
					float totalArea	= Convert.ToSingle(txtTotalArea.Text);
					float fixtureArea = 0.0f;
					Polygons fixtures = dp.Polygons.SearchByLayer("Fixture");
					for(int i = 0 ; i < fixtures.Count ; i ++)
					{
						PolygonObject fixture = fixtures[i];
						float width = fixture.MaxSize.Width;
						float height = fixture.MaxSize.Height;
						fixtureArea += (width * height)/1000000.0f;
					}
					float wallArea = totalArea - fixtureArea;

					//--------------------------
					// 日射熱取得量を計算する
					//--------------------------
					float ui = Convert.ToSingle(txtWallUi.Text);
					if(Information.IsNumeric(txtDirectionCoefC.Text))
					{
						float ccoef = Convert.ToSingle(txtDirectionCoefC.Text);
						// Ui 0.53 and coefficient 0.5 give 0.034 × 0.53 × 0.5 × 11.6847 ≈ 0.105,
						// written as "0.105".
						float eta = 0.034f * ui * ccoef * wallArea;
						txtWallEtaC.Text = eta.ToString("0.000");
					}
					else
					{
						txtWallEtaC.Text = string.Empty;
					}
					
					if(Information.IsNumeric(txtDirectionCoefH.Text))
					{
						float hcoef = Convert.ToSingle(txtDirectionCoefH.Text);
						float eta = 0.034f * ui * hcoef * wallArea;
						txtWallEtaH.Text = eta.ToString("0.000");
					}
					else
					{
						txtWallEtaH.Text = string.Empty;
					}

				}
				else
				{
					txtWallEtaC.Text = string.Empty;
					txtWallEtaH.Text = string.Empty;
				}
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}

		}

		/// <summary>
		///		開口部の日射熱取得量を計算する(W/(W/m2))
		/// </summary>
		private void CalcFixtureEta()
		{
			try
			{
				// An unknown catalog name, or a missing number, empties both gain boxes.
				Fixture fix = m_Esc.GetFixture(cboFixtureName.Text);
				if(fix != null &&
					Information.IsNumeric(txtRow.Text) &&
					Information.IsNumeric(txtRoh.Text) && 
					Information.IsNumeric(txtFixtureEta.Text))
				{
					// ここで面積を求める
					float fixtureArea = Convert.ToSingle(txtRow.Text) * Convert.ToSingle(txtRoh.Text) / 1000000.0f;
					float fixtureEta = Convert.ToSingle(txtFixtureEta.Text);
					if(!fix.IsDoor)
					{
						if(Information.IsNumeric(txtDirectionCoefC.Text) &&
							Information.IsNumeric(txtFixtureEtaCCoef.Text))
						{
							float ccoef = Convert.ToSingle(txtDirectionCoefC.Text);
							float etaCCoef = Convert.ToSingle(txtFixtureEtaCCoef.Text);
							// Eta 0.49, coefficient 0.93, direction 0.5 and area 2.3153 give 0.49
							// × 0.93 × 0.5 × 2.3153 ≈ 0.528.
							float eta = fixtureEta * etaCCoef * ccoef * fixtureArea;
							txtFixtureEtaC.Text = eta.ToString("0.000");
						}
						else
						{
							txtFixtureEtaC.Text = string.Empty;
						}
						
						if(Information.IsNumeric(txtDirectionCoefH.Text) &&
							Information.IsNumeric(txtFixtureEtaHCoef.Text))
						{
							float hcoef = Convert.ToSingle(txtDirectionCoefH.Text);
							float etaHCoef = Convert.ToSingle(txtFixtureEtaHCoef.Text);
							float eta = fixtureEta * etaHCoef * hcoef * fixtureArea;
							txtFixtureEtaH.Text = eta.ToString("0.000");

						}
						else
						{
							txtFixtureEtaH.Text = string.Empty;
						}
					}
					else
					{
						// Doors use Ui instead of Eta. The shading coefficient box must be numeric
						// for each branch to run, but only the direction coefficient enters the
						// product. A non-numeric Ui leaves both boxes as they were.
						if(Information.IsNumeric(txtFixtureUi.Text))
						{
							float ui = Convert.ToSingle(txtFixtureUi.Text);
							if(Information.IsNumeric(txtDirectionCoefC.Text) &&
								Information.IsNumeric(txtFixtureEtaCCoef.Text))
							{
								float ccoef = Convert.ToSingle(txtDirectionCoefC.Text);
								float etaCCoef = Convert.ToSingle(txtFixtureEtaCCoef.Text);
								float eta = 0.034f * ui * fixtureArea * ccoef;
								txtFixtureEtaC.Text = eta.ToString("0.000");
							}
							else
							{
								txtFixtureEtaC.Text = string.Empty;
							}
							
							if(Information.IsNumeric(txtDirectionCoefH.Text) &&
								Information.IsNumeric(txtFixtureEtaHCoef.Text))
							{
								float hcoef = Convert.ToSingle(txtDirectionCoefH.Text);
								float etaHCoef = Convert.ToSingle(txtFixtureEtaHCoef.Text);
								float eta = 0.034f * ui * fixtureArea * hcoef;
								txtFixtureEtaH.Text = eta.ToString("0.000");
							}
							else
							{
								txtFixtureEtaH.Text = string.Empty;
							}
						}
					}
				}
				else
				{
					txtFixtureEtaC.Text = string.Empty;
					txtFixtureEtaH.Text = string.Empty;
				}

			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}

		}

		/// <summary>
		///		基準線の描画
		/// </summary>
		private void DrawBaseLine()
		{
			try
			{
				// Base lines and dimensions are rebuilt from scratch on every call.
				dp.BaseLines.Clear();
				dp.Dimensions.Clear();

				PointF sp = PointF.Empty;
				PointF ep =	PointF.Empty;

				//-------------------------
				// 壁に交差する基準線
				//-------------------------
				if(m_BaseLines.Count > 0)
				{
					List<float> positions = new List<float>();

					// Positions are distances from the first sorted line. Horizontal lines measure
					// by Sy and vertical ones by Sx, so 1000 and 4640 put the second line at x
					// 3640.
					LineObject orgLine = m_BaseLines[0];
					for(int i = 0 ; i < m_BaseLines.Count ; i ++)
					{
						LineObject each = m_BaseLines[i];
						if(each.IsHorizontal)
						{
							sp = new PointF(Math.Abs(each.Sy - orgLine.Sy),-600.0f);
							ep = new PointF(Math.Abs(each.Sy - orgLine.Sy),4000.0f);
						}
						else
						{
							sp = new PointF(Math.Abs(each.Sx - orgLine.Sx),-600.0f);
							ep = new PointF(Math.Abs(each.Sx - orgLine.Sx),4000.0f);
						}
						LineObject baseLine = new LineObject(sp,ep);
						baseLine.Name = each.Name;
						baseLine.Color = Esc.ColorBaseLine;
						baseLine.Style = Esc.StyleBaseLine;
						baseLine.Width = Esc.WidthBaseLine;
						dp.BaseLines.Add(baseLine);
						positions.Add(baseLine.Sx);
					}
					// One dimension per adjacent pair at y -400, labelled with the gap, e.g.
					// "3640" between 0 and 3640.
					for(int i = 0 ; i < positions.Count-1 ; i ++)
					{
						sp = new PointF(positions[i],-400.0f);
						ep = new PointF(positions[i+1],-400.0f);
						string text = (positions[i+1] - positions[i]).ToString();
						DimLayoutEnum layout = DimLayoutEnum.Horizontal;
						DimTextLocationEnum textLocation = DimTextLocationEnum.UpperCenter;
						DimensionObject dim =
							new DimensionObject(sp,ep,text,layout,textLocation,0.0f,0);
						dp.Dimensions.Add(dim);
					}
				}

				//-------------------------
				// 当該Floorの床線
				//-------------------------
				sp = new PointF(-1000.0f,0.0f);
				// The floor line of this story at y 0, drawn wide enough to span the elevation.
				ep = new PointF(10000.0f,0.0f);
				LineObject baseLine0 = new LineObject(sp,ep);
				baseLine0.Name = m_Floor.ToString() + "FL";
				baseLine0.Color = Esc.ColorFloorLine;
				baseLine0.Style = Esc.StyleFloorLine;
				baseLine0.Width = Esc.WidthFloorLine;
				dp.BaseLines.Add(baseLine0);

				//-------------------------
				// 上階の床線
				//-------------------------
				sp = new PointF(-1000.0f,m_Esc.FloorHeight[m_Floor-1]);
				// The next floor line sits at this story's floor height and is named with the next
				// story number.
				ep = new PointF(10000.0f,m_Esc.FloorHeight[m_Floor-1]);
				baseLine0 = new LineObject(sp,ep);
				baseLine0.Name = (m_Floor+1).ToString() + "FL";
				baseLine0.Color = Esc.ColorFloorLine;
				baseLine0.Style = Esc.StyleFloorLine;
				baseLine0.Width = Esc.WidthFloorLine;
				dp.BaseLines.Add(baseLine0);

				//-------------------------
				// 外皮高さ
				//-------------------------
				sp = new PointF(-800.0f,0.0f);
				ep = new PointF(-800.0f,m_Esc.FloorHeight[m_Floor-1]);
				string text2 = m_Esc.FloorHeight[m_Floor-1].ToString();
				DimLayoutEnum layout2 = DimLayoutEnum.Vertical;
				DimTextLocationEnum textLocation2 = DimTextLocationEnum.UpperCenter;
				DimensionObject dim1 =
					new DimensionObject(sp,ep,text2,layout2,textLocation2,0.0f,0);
				dp.Dimensions.Add(dim1);

				//--------------------------
				// 天井線を加えて描画する
				//--------------------------
				float ceilingHeight = m_Esc.CeilingHeight[m_Floor-1];
				if(Information.IsNumeric(txtCeilingHeight.Text))
					ceilingHeight = Convert.ToSingle(txtCeilingHeight.Text);
				sp = new PointF(-1000.0f,ceilingHeight);
				ep = new PointF(10000.0f,ceilingHeight);
				LineObject baseLine1 = new LineObject(sp,ep);
				baseLine1.Name = "CL";
				baseLine1.Color = Color.Black;
				baseLine1.Style = System.Drawing.Drawing2D.DashStyle.Dash;
				baseLine1.Width = 0.5f;
				dp.BaseLines.Add(baseLine1);

				// Splits the height at x -400: floor height 2900 and ceiling 2400 give "2400" and
				// then "500" above it.
				sp = new PointF(-400.0f,0.0f);
				ep = new PointF(-400.0f,ceilingHeight);
				text2 = ceilingHeight.ToString();
				layout2 = DimLayoutEnum.Vertical;
				textLocation2 = DimTextLocationEnum.UpperCenter;
				dim1 = new DimensionObject(sp,ep,text2,layout2,textLocation2,0.0f,0);
				dp.Dimensions.Add(dim1);

				sp = ep;
				ep = new PointF(-400.0f,m_Esc.FloorHeight[m_Floor-1]);
				text2 = (m_Esc.FloorHeight[m_Floor-1] - ceilingHeight).ToString();
				dim1 = new DimensionObject(sp,ep,text2,layout2,textLocation2,0.0f,0);
				dp.Dimensions.Add(dim1);

			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		///		壁の描画
		/// </summary>
		private void DrawWall()
		{
			try
			{
				//-------------
				// 初期化
				//-------------
				dp.Polygons.Clear();
				float bottomLevel = 0.0f;
				float topLevel = m_Height;
				if(Information.IsNumeric(txtBottomLevel.Text))
					bottomLevel = Convert.ToSingle(txtBottomLevel.Text);
				if(Information.IsNumeric(txtTopLevel.Text))
					topLevel = Convert.ToSingle(txtTopLevel.Text);

				//-------------
				// 壁を描画
				//-------------
				PointF lt = new PointF(0,topLevel);
				// Spans from the bottom level up to the top level: bottom 100 and top 2800 give a
				// rectangle from y 100 to y 2800.
				SizeF size = new SizeF(m_Object.GetLength(),topLevel - bottomLevel);
				RectangleObject rct = new RectangleObject(lt,size);
				PolygonObject wall = rct.ToPolygonObject();
				wall.Layer = m_Object.Layer;
				wall.Color = m_Object.Color;
				wall.Style = m_Object.Style;
				wall.Width = 1.0f;
				dp.Polygons.Add(wall);

				for(int i = 0; i < m_Object.Opens.Count; i ++)
				{
					OpenObject fixture = m_Object.Opens[i];
					// Parses the tag format the Object getter writes; a second "|" part restores
					// the eave data.
					string[] s1 = fixture.Tag.Split('|');
					string[] s2 = s1[0].Split(',');

					float a = Convert.ToSingle(s2[0]);
					float h = Convert.ToSingle(s2[1]);
					float etaCCoef = Convert.ToSingle(s2[2]);
					float etaHCoef = Convert.ToSingle(s2[3]);

					// Size comes from the catalog by name; a name missing from the catalog makes
					// the call fail and the error is rethrown.
					Fixture fix	=	m_Esc.GetFixture(fixture.Name);
					float row = fix.Row;
					float roh = fix.Roh;

					// 原点を基準に窓番のポリゴンを生成する
					PointF[] points = new PointF[4];
					points[0] = new PointF(a,h);
					points[1] = new PointF(a + row,h);
					points[2] = new PointF(a + row ,h + roh);
					points[3] = new PointF(a , h + roh);

					// These polygons carry A, H and the coefficients in Info, but not ROW or ROH.
					PolygonObject polygon = new PolygonObject(points);
					polygon.Name = fixture.Name;
					polygon.Tag = polygon.PointString;
					polygon.Layer = LayerEnum.Fixture.ToString();
					polygon.Color = m_Object.Color;
					polygon.Style = m_Object.Style;
					polygon.Width = 1.0f;
					polygon.Info.Set("A",a);
					polygon.Info.Set("H",h);
					polygon.Info.Set("EtaCCoef",etaCCoef);
					polygon.Info.Set("EtaHCoef",etaHCoef);
					if(s1.Length == 2)
						polygon.Info.Set("EaveInfo",s1[1]);
					dp.Polygons.Add(polygon);

					DrawFixtureName(polygon);

				}
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}

		}

		/// <summary>
		///		建具に窓番を描画する
		/// </summary>
		private void DrawFixtureName(PolygonObject fixture)
		{
			Graphics g = dp.CreateGraphics();
			try
			{
				// Unnamed openings get no caption.
				if(fixture.Name == string.Empty) return;

				// 窓番の文字列をﾀﾞﾌﾞって抽出
				SYRALIO.Strings strs = dp.Strings.SearchByTag(fixture.Tag);
				if(strs.Count > 0) dp.Strings.Remove(strs[0]);

				// 窓番を作成、タグに窓ポイントを格納
				PointF pt = new PointF(fixture.Left + 50.0f,fixture.Top - 50.0f);
				StringObject caption = new StringObject(fixture.Name,pt,0.0f,m_Esc.DisplayFont,Color.Black,fixture.Layer);
				caption.Tag = fixture.PointString;
				dp.Strings.Add(caption);

			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				g.Dispose();
			}
		}

		/// <summary>
		///		建具に表示している窓番文字列を削除する
		/// </summary>
		private void EraseFixtureName(PolygonObject fixture)
		{
			try
			{
				// 窓番の文字列をﾀﾞﾌﾞって抽出
				SYRALIO.Strings strs = dp.Strings.SearchByTag(fixture.PointString);
				if(strs.Count > 0)
					dp.Strings.Remove(strs[0]);
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		///		データをチェックする
		/// </summary>
		private bool Check()
		{
			bool rc = true;
			// Old error icons are cleared first. Every check then runs, so all bad fields are
			// marked in one pass.
			Esc.ClearErrIcon(err,this);

			if(cboType.Text == string.Empty)
			{
				rc = false;
				err.SetError(cboType,"選択してください。");
			}

			// Direction must be a list item even for outline walls, where the setter derives it.
			if(cboDirection.SelectedIndex == -1)
			{
				rc = false;
				err.SetError(cboDirection,"選択してください。");
			}

			// The bottom level only has to be numeric and may be zero or negative.
			if(! Information.IsNumeric(txtBottomLevel.Text))
			{
				rc = false;
				err.SetError(txtBottomLevel,"数値を入力してください。");
			}

			if(Information.IsNumeric(txtTopLevel.Text))
			{
				float value = Convert.ToSingle(txtTopLevel.Text);
				if(value <= 0)
				{
					rc = false;
					err.SetError(txtTopLevel,"0より大きい数値を入力してください。");
				}
			}
			else
			{
				rc = false;
				err.SetError(txtTopLevel,"0より大きい数値を入力してください。");
			}

			if(Information.IsNumeric(txtCeilingHeight.Text))
			{
				float value = Convert.ToSingle(txtCeilingHeight.Text);
				if(value <= 0)
				{
					rc = false;
					err.SetError(txtCeilingHeight,"0より大きい数値を入力してください。");
				}
			}
			else
			{
				rc = false;
				err.SetError(txtCeilingHeight,"0より大きい数値を入力してください。");
			}

			if(Information.IsNumeric(txtTotalArea.Text))
			{
				float value = Convert.ToSingle(txtTotalArea.Text);
				if(value <= 0)
				{
					rc = false;
					err.SetError(txtTotalArea,"0より大きい数値を入力してください。");
				}
			}
			else
			{
				rc = false;
				err.SetError(txtTotalArea,"0より大きい数値を入力してください。");
			}

			// Zero is allowed for the excluded area and for Ui; the top level, ceiling height and
			// total area must be strictly positive.
			if(Information.IsNumeric(txtExceptArea.Text))
			{
				float value = Convert.ToSingle(txtExceptArea.Text);
				if(value < 0)
				{
					rc = false;
					err.SetError(txtExceptArea,"0以上の数値を入力してください。");
				}
			}
			else
			{
				rc = false;
				err.SetError(txtExceptArea,"0以上の数値を入力してください。");
			}

			if(Information.IsNumeric(txtWallUi.Text))
			{
				float ui = Convert.ToSingle(txtWallUi.Text);
				if(ui < 0)
				{
					rc = false;
					err.SetError(txtWallUi,"0以上の数値を入力してください。");
				}

			}
			else
			{
				rc = false;
				err.SetError(txtWallUi,"0以上の数値を入力してください。");
			}

			return rc;
		}
	}
}
