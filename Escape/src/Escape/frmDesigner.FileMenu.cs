/*
 * Handlers for the designer form's edit buttons and File menu, built around the drawing panel dp,
 * the settings object m_Esc, the current path m_Field m_FileName and the undo manager m_Urm. The
 * Copy and Delete buttons record a command, highlight their own button and set dp.Mode according
 * to the active layer. New, Open, Save and Overwrite reset, load or write the document and keep
 * m_FileName, m_Esc.FileName, the job folder, dp.Changed and the window title in step. The Info
 * dialog reads job settings from dp.JobInfo, falling back to m_Esc, and writes confirmed values
 * back to both before rebuilding the direction mark. Most handlers show any exception in a warning
 * box instead of letting it propagate.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic;
using SYRALIO;

namespace Escape
{
	public partial class frmDesigner : System.Windows.Forms.Form
	{
		/// <summary>
		/// Records Copy as the current command, resets the command buttons' font and marks this one
		/// bold red, then picks the copy mode for dp from m_Layer as it stands after SetLayer runs.
		/// </summary>
		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_Command=SelectedCommandEnum.Copy;
				SetDefaultCommandButtonFont();
				Font f=new Font("ＭＳ ゴシック", 9,System.Drawing.FontStyle.Bold);
				this.btnCopy.Font=f;
				this.btnCopy.ForeColor=Color.Red;

				SetLayer();

				CloseForms(null);
				dp.SelectMode=SYRALIO.SelectModeEnum.Normal;
				switch(m_Layer)
				{
					case LayerEnum.BaseLine:
					case LayerEnum.SubLine:
						dp.Mode=SYRALIO.ModeEnum.Copy;break; //通り芯
					case LayerEnum.Wall1:
					case LayerEnum.Wall2:
					case LayerEnum.Wall3:
					case LayerEnum.Footing:
						dp.Mode=SYRALIO.ModeEnum.CopyWall;break; //壁
					case LayerEnum.Column1:
					case LayerEnum.Column2:
					case LayerEnum.Column3:
						dp.Mode=SYRALIO.ModeEnum.CopyColumn;break; //柱
					// Outline layers leave dp.Mode as it was, and so does any layer not listed
					// here, such as the angle or ridge sub lines.
					case LayerEnum.Outline1:
					case LayerEnum.Outline2:
					case LayerEnum.Outline3:
						break;
					case LayerEnum.Text1:
					case LayerEnum.Text2:
					case LayerEnum.Text3:
					case LayerEnum.Text4:
						dp.Mode=SYRALIO.ModeEnum.CopyText;break; //文字
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}




		/// <summary>
		/// Follows the same pattern as btnCopy_Click but covers more layers: all sub lines map to
		/// DeleteBaseLine, and roof, eave, ceiling, floor and earth layers share DeleteOutline with
		/// the outlines.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_Command=SelectedCommandEnum.Delete;
				SetDefaultCommandButtonFont();
				Font f=new Font("ＭＳ ゴシック", 9,System.Drawing.FontStyle.Bold);
				this.btnDelete.Font=f;
				this.btnDelete.ForeColor=Color.Red;

				SetLayer();

				CloseForms(null);
				dp.SelectMode=SYRALIO.SelectModeEnum.Normal;
				switch(m_Layer)
				{
					case LayerEnum.BaseLine:
					case LayerEnum.SubLine:
					case LayerEnum.AngleSubLine2:
					case LayerEnum.AngleSubLine3:
					case LayerEnum.AngleSubLine4:
					case LayerEnum.RidgeSubLine2:
					case LayerEnum.RidgeSubLine3:
					case LayerEnum.RidgeSubLine4:
						dp.Mode=SYRALIO.ModeEnum.DeleteBaseLine;break; //通り芯
					case LayerEnum.Outline1:
					case LayerEnum.Outline2:
					case LayerEnum.Outline3:
					case LayerEnum.EaveSubLine2:
					case LayerEnum.EaveSubLine3:
					case LayerEnum.EaveSubLine4:
					case LayerEnum.Roof2:
					case LayerEnum.Roof3:
					case LayerEnum.Roof4:
					case LayerEnum.Ceiling2:
					case LayerEnum.Ceiling3:
					case LayerEnum.Ceiling4:
					case LayerEnum.Floor1:
					case LayerEnum.Floor2:
					case LayerEnum.Floor3:
					case LayerEnum.Earth:
						dp.Mode=SYRALIO.ModeEnum.DeleteOutline;break; //外周線
					case LayerEnum.Wall1:
					case LayerEnum.Wall2:
					case LayerEnum.Wall3:
					case LayerEnum.Footing:
						dp.Mode=SYRALIO.ModeEnum.DeleteWall;break; //壁
					case LayerEnum.Column1:
					case LayerEnum.Column2:
					case LayerEnum.Column3:
						dp.Mode=SYRALIO.ModeEnum.DeleteColumn;break; //柱
					case LayerEnum.Text1:
					case LayerEnum.Text2:
					case LayerEnum.Text3:
					case LayerEnum.Text4:
						dp.Mode=SYRALIO.ModeEnum.DeleteText;break; //文字列
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}



		/// <summary>
		/// Resets the job to defaults after confirming that unsaved changes may be discarded;
		/// Cancel returns before anything is touched.
		/// </summary>
		private void mnuNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(dp.Changed)//図形が変更されている場合
				{
					DialogResult r=MessageBox.Show("ﾃﾞｰﾀは変更されています。破棄してよろしいですか？",Application.ProductName,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
					if(r==DialogResult.Cancel) return;
				}
				m_Esc.CreationDate=System.DateTime.Today;
				m_Esc.Company=m_Esc.MyCompanyName;
				m_Esc.Staff=m_Esc.MyName;
				m_Esc.OfficeInfo=m_Esc.MyOfficeInfo;
				m_Esc.ArchitectInfo=m_Esc.MyArchitectInfo;
				m_Esc.JobTitle=string.Empty;
				m_Esc.BuildAddress=string.Empty;
				m_Esc.Memo=string.Empty;
				m_Esc.Construction="木造軸組工法";
				m_Esc.Region="6";
				m_Esc.Grade="4";
				m_Esc.BuildSize="３階建て";
				m_Esc.HasPentHouse=false;
				m_Esc.RoofType="陸屋根";
				m_Esc.MaxHeight=0F;
				m_Esc.EaveHeight=0F;
				m_Esc.FloorLevel=0F;
				// Eave length and roof slope get two entries each, and floor height and floor area
				// get three, e.g. floor heights 2850, 2750 and 2750 with all floor areas zero.
				m_Esc.EaveLength=new float[]{500F,500F};
				m_Esc.RoofSlope=new float[]{4F,4F};
				m_Esc.FloorHeight=new float[]{2850F,2750F,2750F};
				m_Esc.FloorArea=new float[3];
				m_Esc.DirectionAngle=0F;
				// Each plan image path is blanked in place, so the array keeps its length and its
				// one slot per tab.
				for(int i=0;i<m_Esc.PlanImageFile.Length;i++)
				{
					m_Esc.PlanImageFile[i]=string.Empty;
				}
				if(m_Esc.SkinList!=null) m_Esc.SkinList.Clear();
				if(m_Esc.FixtureList!=null) m_Esc.FixtureList.Clear();

				dp.New();
				RemoveDirectionMark();
				// Changed is forced to false after the reset so that a following New or Open does
				// not ask to discard an empty drawing.
				dp.Changed=false;
				m_FileName=string.Empty;
				// Both stacks are emptied so no undo or redo step can bring back the discarded
				// drawing.
				m_Urm.ClearUndoStack();
				m_Urm.ClearRedoStack();
				this.Text=Application.ProductName+":新規";

			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}


		/// <summary>
		/// Opens an .esc file after the same discard check as New, then makes it the current file
		/// and job folder.
		/// </summary>
		private void mnuOpen_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(dp.Changed)//図形が変更されている場合
				{
					DialogResult r=MessageBox.Show("ﾃﾞｰﾀは変更されています。破棄してよろしいですか？",Application.ProductName,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
					if(r==DialogResult.Cancel) return;
				}
				ofd.FileName=string.Empty;
				ofd.Filter="ﾃﾞｻﾞｲﾅﾌｧｲﾙ (*.esc)|*.esc";
				// The dialog starts in the current job folder, else the general job folder, else
				// the desktop.
				if(System.IO.Directory.Exists(m_Esc.CurrentJobFolder)) ofd.InitialDirectory=m_Esc.CurrentJobFolder;
				else
				{
					if(System.IO.Directory.Exists(m_Esc.JobFolder)) ofd.InitialDirectory=m_Esc.JobFolder;
					else ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				}
				if(ofd.ShowDialog()==DialogResult.OK)
				{
					// Drawing mode and default button fonts are restored before loading so no copy
					// or delete command stays active on the new data.
					dp.Mode=ModeEnum.Drawing;
					SetDefaultCommandButtonFont();
					LoadData(ofd.FileName);
					// The file name is taken only after LoadData returns; if loading throws, the
					// catch reports it and the previous name and title remain.
					m_FileName=ofd.FileName;
					m_Esc.FileName=m_FileName;
					m_Esc.CurrentJobFolder=System.IO.Path.GetDirectoryName(m_FileName);

					dp.Changed=false;
					this.Text=Application.ProductName+":"+Esc.GetFileNameWithoutExt(m_FileName);
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Save As: asks for a path, suggesting the job title as file name when one is set, and
		/// makes the chosen file current.
		/// </summary>
		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(System.IO.Directory.Exists(m_Esc.CurrentJobFolder)) sfd.InitialDirectory=m_Esc.CurrentJobFolder;
				else
				{
					if(System.IO.Directory.Exists(m_Esc.JobFolder)) sfd.InitialDirectory=m_Esc.JobFolder;
					else sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				}
				sfd.Filter="ﾃﾞｻﾞｲﾅﾌｧｲﾙ (*.esc)|*.esc";
				if(m_Esc.JobTitle!=string.Empty) sfd.FileName=m_Esc.JobTitle;
				if(sfd.ShowDialog()==DialogResult.OK)
				{
					// SaveData runs before the name is updated, so a failed write leaves
					// m_FileName, the job folder and the title unchanged.
					SaveData(sfd.FileName);
					m_FileName=sfd.FileName;
					m_Esc.FileName=m_FileName;
					m_Esc.CurrentJobFolder=System.IO.Path.GetDirectoryName(m_FileName);
					this.Text=Application.ProductName+":"+Esc.GetFileNameWithoutExt(m_FileName);
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Overwrites the current file after confirmation; when m_FileName does not exist on disk,
		/// e.g. empty after New, it falls through to the Save As dialog.
		/// </summary>
		private void mnuOverWrite_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(System.IO.File.Exists(m_FileName))
				{
					DialogResult r=MessageBox.Show(m_FileName+"\nに上書きします。よろしいですか？",Application.ProductName,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
					if(r==DialogResult.OK)
					{
						SaveData(m_FileName);
					}
				}
				else
					mnuSave_Click(this,EventArgs.Empty);
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Printing needs a file name, so a drawing that was never opened or saved is refused with
		/// a message.
		/// </summary>
		private void mnuPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.m_FileName==string.Empty)
				{
					MessageBox.Show("ﾃﾞｰﾀがﾛｰﾄﾞされていません。",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				// The print form is shown modeless with this form as owner, so the designer stays
				// usable while it is open.
				frmPrint f=new frmPrint(m_Esc,dp,null);
				f.Owner=this;
				f.Show();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Renders dp onto the page graphics and reports no further pages, so output is always a
		/// single page.
		/// </summary>
		private void pd_PrintPage(object sender, PrintPageEventArgs e)
		{
			try
			{
				Font font=new Font("ＭＳ ゴシック", 10,System.Drawing.FontStyle.Bold);
				SolidBrush drawBrush=new SolidBrush(Color.Black);
				Point p=new Point(50,50);
				dp.Print(e.Graphics);
				
				e.HasMorePages = false;
				drawBrush.Dispose();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// The info form is created before the try so that the finally can dispose it on every
		/// path.
		/// </summary>
		private void mnuInfo_Click(object sender, System.EventArgs e)
		{
			frmInfo f=new frmInfo(m_Esc);
			try
			{
				//設定
				if(dp.JobInfo.ContainsKey("CreationDate")) f.CreationDate=Convert.ToDateTime(dp.JobInfo["CreationDate"]);
				else f.CreationDate=DateTime.Today;
				if(dp.JobInfo.ContainsKey("Company")) f.Company=dp.JobInfo["Company"].ToString();
				else f.Company=m_Esc.MyCompanyName;
				if(dp.JobInfo.ContainsKey("Staff")) f.Staff=dp.JobInfo["Staff"].ToString();
				else f.Staff=m_Esc.MyName;
				if(dp.JobInfo.ContainsKey("OfficeInfo")) f.OfficeInfo=dp.JobInfo["OfficeInfo"].ToString();
				else f.OfficeInfo=m_Esc.MyOfficeInfo;
				if(dp.JobInfo.ContainsKey("ArchitectInfo")) f.ArchitectInfo=dp.JobInfo["ArchitectInfo"].ToString();
				else f.ArchitectInfo=m_Esc.MyArchitectInfo;
				// Job title, address and memo have no fallback and keep whatever frmInfo starts
				// with when their keys are absent.
				if(dp.JobInfo.ContainsKey("JobTitle")) f.JobTitle=dp.JobInfo["JobTitle"].ToString();
				if(dp.JobInfo.ContainsKey("BuildAddress")) f.BuildAddress=dp.JobInfo["BuildAddress"].ToString();
				if(dp.JobInfo.ContainsKey("Memo")) f.Memo=dp.JobInfo["Memo"].ToString();
				if(dp.JobInfo.ContainsKey("Construction")) f.Construction=dp.JobInfo["Construction"].ToString();
				else f.Construction=m_Esc.Construction;
				if(dp.JobInfo.ContainsKey("Region")) f.Region=dp.JobInfo["Region"].ToString();
				else f.Region=m_Esc.Region;
				if(dp.JobInfo.ContainsKey("Grade")) f.Grade=dp.JobInfo["Grade"].ToString();
				else f.Grade=m_Esc.Grade;
				if(dp.JobInfo.ContainsKey("ExcelSheet")) f.ExcelSheet=dp.JobInfo["ExcelSheet"].ToString();
				else f.ExcelSheet=m_Esc.ExcelSheet;
				if(dp.JobInfo.ContainsKey("BuildSize")) f.BuildSize=dp.JobInfo["BuildSize"].ToString();
				else f.BuildSize=m_Esc.BuildSize;
				// Only the key's presence is checked, matching the write below, which stores it
				// when true and removes it when false.
				if(dp.JobInfo.ContainsKey("HasPentHouse")) f.HasPentHouse=true;
				if(dp.JobInfo.ContainsKey("RoofType")) f.RoofType=dp.JobInfo["RoofType"].ToString();
				else f.RoofType=m_Esc.RoofType;
				if(dp.JobInfo.ContainsKey("MaxHeight")) f.MaxHeight=Convert.ToSingle(dp.JobInfo["MaxHeight"]);
				else f.MaxHeight=m_Esc.MaxHeight;
				if(dp.JobInfo.ContainsKey("EaveHeight")) f.EaveHeight=Convert.ToSingle(dp.JobInfo["EaveHeight"]);
				else f.EaveHeight=m_Esc.EaveHeight;
				if(dp.JobInfo.ContainsKey("FloorLevel")) f.FloorLevel=Convert.ToSingle(dp.JobInfo["FloorLevel"]);
				else f.FloorLevel=m_Esc.FloorLevel;
				if(dp.JobInfo.ContainsKey("WallInsulation")) f.WallInsulation=dp.JobInfo["WallInsulation"].ToString();
				else f.WallInsulation=m_Esc.WallInsulation;
				if(dp.JobInfo.ContainsKey("RoofInsulation")) f.RoofInsulation=dp.JobInfo["RoofInsulation"].ToString();
				else f.RoofInsulation=m_Esc.RoofInsulation;
				if(dp.JobInfo.ContainsKey("CeilingInsulation")) f.CeilingInsulation=dp.JobInfo["CeilingInsulation"].ToString();
				else f.CeilingInsulation=m_Esc.CeilingInsulation;
				if(dp.JobInfo.ContainsKey("FloorInsulation")) f.FloorInsulation=dp.JobInfo["FloorInsulation"].ToString();
				else f.FloorInsulation=m_Esc.FloorInsulation;
				// Array fields are kept in JobInfo as strings and converted with
				// Esc.StringToSingleArray here and Esc.ArrayToString on write.
				if(dp.JobInfo.ContainsKey("EaveLength")) f.EaveLength=Esc.StringToSingleArray(dp.JobInfo["EaveLength"].ToString());
				else f.EaveLength=m_Esc.EaveLength;
				if(dp.JobInfo.ContainsKey("RoofSlope")) f.RoofSlope=Esc.StringToSingleArray(dp.JobInfo["RoofSlope"].ToString());
				else f.RoofSlope=m_Esc.RoofSlope;
				if(dp.JobInfo.ContainsKey("FloorHeight")) f.FloorHeight=Esc.StringToSingleArray(dp.JobInfo["FloorHeight"].ToString());
				else f.FloorHeight=m_Esc.FloorHeight;
				if(dp.JobInfo.ContainsKey("CeilingHeight")) f.CeilingHeight=Esc.StringToSingleArray(dp.JobInfo["CeilingHeight"].ToString());
				else f.CeilingHeight=m_Esc.CeilingHeight;
				if(dp.JobInfo.ContainsKey("FloorArea")) f.FloorArea=Esc.StringToSingleArray(dp.JobInfo["FloorArea"].ToString());
				else f.FloorArea=m_Esc.FloorArea;
				if(dp.JobInfo.ContainsKey("DirectionAngle")) f.DirectionAngle=Convert.ToSingle(dp.JobInfo["DirectionAngle"]);
				f.ShowDialog();
				if(!f.Cancel)
				{
					dp.JobInfo.Set("CreationDate",f.CreationDate);
					dp.JobInfo.Set("Company",f.Company);
					dp.JobInfo.Set("Staff",f.Staff);
					// An empty optional text removes its key rather than storing an empty string;
					// e.g. clearing OfficeInfo makes the next opening of the dialog show
					// m_Esc.MyOfficeInfo again.
					if(f.OfficeInfo!=string.Empty) dp.JobInfo.Set("OfficeInfo",f.OfficeInfo);
					else dp.JobInfo.Remove("OfficeInfo");
					if(f.ArchitectInfo!=string.Empty) dp.JobInfo.Set("ArchitectInfo",f.ArchitectInfo);
					else dp.JobInfo.Remove("ArchitectInfo");
					dp.JobInfo.Set("JobTitle",f.JobTitle);
					if(f.BuildAddress!=string.Empty) dp.JobInfo.Set("BuildAddress",f.BuildAddress);
					else dp.JobInfo.Remove("BuildAddress");
					if(f.Memo!=string.Empty) dp.JobInfo.Set("Memo",f.Memo);
					else dp.JobInfo.Remove("Memo");
					dp.JobInfo.Set("Construction",f.Construction);
					dp.JobInfo.Set("Region",f.Region);
					dp.JobInfo.Set("Grade",f.Grade);
					dp.JobInfo.Set("ExcelSheet",f.ExcelSheet);
					dp.JobInfo.Set("Organization",f.Organization.ToString());
					dp.JobInfo.Set("BuildSize",f.BuildSize);
					if(f.HasPentHouse) dp.JobInfo.Set("HasPentHouse",true);
					else dp.JobInfo.Remove("HasPentHouse");
					dp.JobInfo.Set("RoofType",f.RoofType);
					dp.JobInfo.Set("MaxHeight",f.MaxHeight);
					dp.JobInfo.Set("EaveHeight",f.EaveHeight);
					dp.JobInfo.Set("FloorLevel",f.FloorLevel);
					dp.JobInfo.Set("WallInsulation",f.WallInsulation);
					dp.JobInfo.Set("RoofInsulation",f.RoofInsulation);
					dp.JobInfo.Set("CeilingInsulation",f.CeilingInsulation);
					dp.JobInfo.Set("FloorInsulation",f.FloorInsulation);
					dp.JobInfo.Set("EaveLength",Esc.ArrayToString(f.EaveLength));
					dp.JobInfo.Set("RoofSlope",Esc.ArrayToString(f.RoofSlope));
					dp.JobInfo.Set("FloorHeight",Esc.ArrayToString(f.FloorHeight));
					dp.JobInfo.Set("CeilingHeight",Esc.ArrayToString(f.CeilingHeight));
					dp.JobInfo.Set("FloorArea",Esc.ArrayToString(f.FloorArea));
					dp.JobInfo.Set("DirectionAngle",f.DirectionAngle);
					
					// m_Esc mirrors the confirmed values so later code reading m_Esc sees the same
					// settings as dp.JobInfo.
					m_Esc.CreationDate=f.CreationDate;
					m_Esc.Company=f.Company;
					m_Esc.Staff=f.Staff;
					m_Esc.OfficeInfo=f.OfficeInfo;
					m_Esc.ArchitectInfo=f.ArchitectInfo;
					m_Esc.JobTitle=f.JobTitle;
					m_Esc.BuildAddress=f.BuildAddress;
					m_Esc.Memo=f.Memo;
					m_Esc.Construction=f.Construction;
					m_Esc.Region=f.Region;
					m_Esc.Grade=f.Grade;
					m_Esc.ExcelSheet=f.ExcelSheet;
					m_Esc.Organization=f.Organization;
					m_Esc.BuildSize=f.BuildSize;
					m_Esc.HasPentHouse=f.HasPentHouse;
					m_Esc.RoofType=f.RoofType;
					m_Esc.MaxHeight=f.MaxHeight;
					m_Esc.EaveHeight=f.EaveHeight;
					m_Esc.FloorLevel=f.FloorLevel;
					m_Esc.WallInsulation=f.WallInsulation;
					m_Esc.RoofInsulation=f.RoofInsulation;
					m_Esc.CeilingInsulation=f.CeilingInsulation;
					m_Esc.FloorInsulation=f.FloorInsulation;
					m_Esc.EaveLength=f.EaveLength;
					m_Esc.RoofSlope=f.RoofSlope;
					m_Esc.FloorHeight=f.FloorHeight;
					m_Esc.CeilingHeight=f.CeilingHeight;
					m_Esc.FloorArea=f.FloorArea;
					m_Esc.DirectionAngle=f.DirectionAngle;

					DrawingPanel dpDirection;
					// The direction mark panel is looked up by name so that a second confirm
					// replaces it in its place instead of adding a duplicate control to dp.
					Control[] ctrs=dp.Controls.Find("dpDirection",true);
					// The old mark's location is read before RemoveDirectionMark, so the rebuilt
					// mark with the new angle takes its exact place.
					if(ctrs.Length!=0)
					{
						dpDirection=m_Esc.GetDirectionMark(new Size(120,120),PointF.Empty,100,m_Esc.DirectionAngle,new Font("ＭＳ ゴシック",9),"");
						dpDirection.Location=ctrs[0].Location;
						RemoveDirectionMark();
						dp.Controls.Add(dpDirection);
					}
					else
					{
						dpDirection=m_Esc.GetDirectionMark(new Size(120,120),PointF.Empty,100,m_Esc.DirectionAngle,new Font("ＭＳ ゴシック",9),"");
						// A first mark goes to the top-right corner: with dp 800 wide and a mark
						// 120 wide it sits at (680, 0).
						dpDirection.Location=new Point(dp.Size.Width-dpDirection.Size.Width,0);
						dp.Controls.Add(dpDirection);
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			finally
			{
				// Disposes the dialog whether it was confirmed, cancelled or failed.
				f.Dispose();
			}
		}

		/// <summary>
		/// Regenerates the grid of base lines from the pitches and names entered in the dialog, as
		/// one undoable step.
		/// </summary>
		private void mnuGenerateBaseLines_Click(object sender, System.EventArgs e)
		{
			frmGenerateBaseLines f=new frmGenerateBaseLines(m_Esc);
			try
			{
				f.ShowDialog();
				if(!f.Cancel)
				{
					// The undo entry is pushed before dp changes, so undoing returns to the grid
					// as it was before generation.
					UndoRedo u=new UndoRedo(dp.Name,"FileName");
					m_Urm.PushUndo(u,dp);
					float dXPitch=f.XPitch;
					float dYPitch=f.YPitch;
					string[] sXNames=f.XNameArray;
					string[] sYNames=f.YNameArray;
					dp.XPitch=dXPitch;
					dp.YPitch=dYPitch;
					// Grid counts are one more than the number of names, e.g. four X names give an
					// XGrid of 5.
					dp.XGrid=sXNames.Length+1;
					dp.YGrid=sYNames.Length+1;
					DrawBaseLine(dXPitch,sXNames,dYPitch,sYNames);
					// A new edit after Undo or Redo makes the redo history stale, so it is cleared.
					if(m_Urm.AfterUndo || m_Urm.AfterRedo) m_Urm.ClearRedoStack();//UNDO・REDOの後はREDOｽﾀｯｸをｸﾘｱｰ
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Lets the user pick a plan image, calibrate it in frmImage and bind it to the selected
		/// tab, then prompts for two base points on the drawing.
		/// </summary>
		private void mnuInsertImage_Click(object sender, System.EventArgs e)
		{
			frmImage f=null;
			try
			{
				ofd.FileName=string.Empty;
				ofd.Filter="ｲﾒｰｼﾞﾌｧｲﾙ (*.bmp;*.jpg;*.jpeg)|*.bmp;*.jpg;*.jpeg";
				if(System.IO.Directory.Exists(m_Esc.CurrentJobFolder)) ofd.InitialDirectory=m_Esc.CurrentJobFolder;
				else
				{
					if(System.IO.Directory.Exists(m_Esc.JobFolder)) ofd.InitialDirectory=m_Esc.JobFolder;
					else ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				}
				if(ofd.ShowDialog()==DialogResult.OK)
				{
					this.dp.Mode=ModeEnum.Drawing;//作図ﾓｰﾄﾞ

					// Base and image points are cleared before the dialog, so a cancelled pick
					// leaves no points from an earlier image.
					m_ImageBase1=Point.Empty;
					m_ImageBase2=Point.Empty;
					m_ImagePoint1=Point.Empty;
					m_ImagePoint2=Point.Empty;
					f=new frmImage(ofd.FileName);
					f.ShowDialog();
					if(!f.Cancel)
					{
						// The selected tab index picks the slot in PlanImageFile and m_ImageRatio,
						// so both arrays need an entry for every tab.
						int idx=this.tab.SelectedIndex;
						m_Esc.PlanImageFile[idx]=ofd.FileName;
						m_Image=f.Image;
						m_ImageRatio[idx]=f.Ratio;
						m_ImagePoint1=f.P1;
						m_ImagePoint2=f.P2;
						DialogResult r=MessageBox.Show("左下基点, 右上基点をｸﾘｯｸして下さい。",Application.ProductName,MessageBoxButtons.OKCancel,MessageBoxIcon.Information);
						// Cancelling the click prompt empties the slot, sets its ratio back to 1
						// and clears the image points.
						if(r==DialogResult.Cancel)
						{
							m_Esc.PlanImageFile[idx]=string.Empty;
							m_ImageRatio[idx]=1F;
							m_ImagePoint1=Point.Empty;
							m_ImagePoint2=Point.Empty;
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			finally
			{
				// f stays null when the file dialog was cancelled, hence the guard before
				// disposing.
				if(f!=null) f.Dispose();
			}
		}


	}
}
