/*
 * Rebuilds the panel's drawing from an XML file. The file is read into a DataSet, which is typed
 * by a schema beside the executing assembly when one is there, and is checked for a SystemInfo
 * table. Each shape table is then turned into objects and appended to the panel's lists in a fixed
 * order: job info, grid and base lines, points, lines, polylines, circles, arcs, rectangles,
 * polygons, strings, dimensions and tables. Dependent tables such as PointInfo, LineOpens,
 * PolylinePoints or TableCols are joined to their owner through an Index column that matches the
 * owner's position in its Index-sorted view. Without append mode the panel is cleared first and
 * the grid and base lines are reloaded, and the largest grid coordinates become the drawing
 * extent. Any failure is rethrown as an ApplicationException tagged with the class and method
 * name, and the finally block resets the view offset, re-enables change events, optionally drops
 * the undo and redo history, and repaints on every exit.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Data;
using System.Security.Cryptography;

namespace SYRALIO
{
     /// <summary>
     /// 図形表示パネル
     /// </summary>
     public partial class DrawingPanel : PictureBox
     {

          #region 図形データ読込み（Load）
          /// <summary>
          /// 図形データ読込み
          /// </summary>
          /// <param name="fileName">ファイルのフルパス</param>
          /// <param name="isApend">追加モード Trueの場合はクリアしないで図形を追加</param>
          /// <param name="clearStack">Trueの場合は元に戻す・やり直しの履歴を消して変更なしにする</param>
          public void Load(string fileName, bool isApend, bool clearStack)
          {
               // The DataSet is named from m_ClassName. It, the file stream and the XML reader are
               // declared before the try so the finally block can dispose or close whichever of
               // them was created, even when an exception stops the load partway.
               DataSet ds = new DataSet(m_ClassName);
               FileStream fs = null;
               XmlTextReader tr = null;

               try
               {
                    //■■■ ライセンスキーが不正な状態はロードさせない ■■■
                    if (Edition.ToUpper() == "STANDARD")
                    {
                         // With the STANDARD edition (compared after ToUpper, so any casing of the
                         // word matches) and IsInvalid set, a warning box is shown and the method
                         // returns without opening the file. The return still passes through the
                         // finally block, so the offset reset and repaint happen. With clearStack
                         // the undo and redo history is also emptied and m_Changed cleared, even
                         // though no drawing was read.
                         if (IsInvalid)
                         {
                              string msg = "ﾗｲｾﾝｽｷｰが不正です。";
                              MessageBox.Show(msg, "DrawingPnael", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              return;
                         }
                    }

                    // The flag is raised before any shape is added and lowered only in the finally
                    // block, so it is reset on every exit path, including the exceptions rethrown
                    // by the catch. Any code that tests m_IgnoreChangeEvent sees it set for the
                    // whole load.
                    m_IgnoreChangeEvent = true;

                    // The file is opened with FileMode.Open and read access only. A missing file
                    // or a refused path throws here, before anything in the panel has been
                    // cleared, and the catch rewraps the error with the method name.
                    fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                    tr = new XmlTextReader(fs);
                    // With DTD processing prohibited, a file that contains a DOCTYPE declaration
                    // makes the reader throw an XmlException during ReadXml, and that also ends in
                    // the catch.
                    tr.DtdProcessing = DtdProcessing.Prohibit;

                    //実行ファイルのフォルダにスキーマファイルがあれば読み込む
                    string asmPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    // The schema is looked up as DrawingPanelData.xsd in the folder of the
                    // executing assembly. When it exists, ReadXmlSchema fixes the tables and
                    // column types before the data is read. When it does not, ReadXml infers the
                    // schema from the document, the inferred columns hold strings, and every
                    // Convert call below parses that text instead of converting typed values.
                    string xsdPath = Path.GetDirectoryName(asmPath) + @"\DrawingPanelData.xsd";
                    if (File.Exists(xsdPath)) ds.ReadXmlSchema(xsdPath);

                    //XML文書の読込み
                    ds.ReadXml(tr);

                    //ストリームを閉じる
                    tr.Close();
                    // Both readers are closed as soon as ReadXml returns, because everything after
                    // this point works on the in-memory DataSet. The finally block checks
                    // ReadState before closing the reader again, so this close is not repeated
                    // there.
                    fs.Close();

                    // 
                    // データセット読込みチェック
                    // 
                    if (ds.Tables.Contains("SystemInfo"))
                    {
                         //アプリケーション名のチェック
                         if (m_CheckApplicationName)
                         {
                              //アプリケーション名不整合
                              if (ds.Tables["SystemInfo"].Rows[0]["ApplicationName"].ToString() != System.Windows.Forms.Application.ProductName)
                              {
                                   // This exception is thrown inside the try, so the catch wraps
                                   // it in a second ApplicationException whose message ends with
                                   // the class name and Load. The check reads only the first
                                   // SystemInfo row, so a SystemInfo table with no rows fails on
                                   // Rows[0] and also ends in the catch.
                                   throw new ApplicationException("このﾃﾞｰﾀは他のｱﾌﾟﾘｹｰｼｮﾝで作成された可能性があります。");

                              }
                         }

                         //' OSﾊﾞｰｼﾞｮﾝ情報
                         if (ds.Tables["SystemInfo"].Columns.Contains("OsVersion")) m_OsVersion = ds.Tables["SystemInfo"].Rows[0]["OsVersion"].ToString();
                         //' .net ﾌﾚｰﾑﾜｰｸﾊﾞｰｼﾞｮﾝ情報
                         if (ds.Tables["SystemInfo"].Columns.Contains("FrameworkVersion")) m_FrameworkVersion = ds.Tables["SystemInfo"].Rows[0]["FrameworkVersion"].ToString();
                         //' ﾓﾆﾀｰ解像度情報
                         if (ds.Tables["SystemInfo"].Columns.Contains("Resolution")) m_Resolution = ds.Tables["SystemInfo"].Rows[0]["Resolution"].ToString();
                    }
                    else
                    {
                         // A document without a SystemInfo table is rejected here, before the
                         // clearing step below, so opening an unrelated XML file leaves the shapes
                         // already on the panel in place. The OsVersion, FrameworkVersion and
                         // Resolution values above are copied from the first SystemInfo row only
                         // when their columns exist; otherwise the fields keep their previous
                         // values.
                         throw new ArgumentException("ﾃﾞｰﾀの形式が異なります。");
                    }

                    if (!isApend)
                    {
                         // Clearing happens only after the file has been parsed and its SystemInfo
                         // checked, so read and format errors never empty the panel. Once clearing
                         // is done, a failure while converting rows leaves whatever shapes were
                         // added before the failing row, because every shape is added to its list
                         // as soon as it is built.
                         m_LineRubberBand.Erase();
                         m_RectRubberBand.Erase();

                         //データ読込み前に図形をクリアしない場合は、この処理内でクリアする
                         m_JobInfo.Clear();
                         // Job info is emptied first because the JobInfo rows below are added on
                         // top of whatever m_JobInfo holds. In append mode neither call runs, so
                         // the file's job entries are added to the existing ones and the current
                         // shapes stay.
                         ClearAll(false);
                    }

                    //
                    // データの読込み
                    // 
                    //* JobInfo
                    //* GridLine
                    //* BaseLine
                    //* Point
                    //* Line
                    //* Polyline
                    //* Circle
                    //* Arc
                    //* Rectangle
                    //* Polygon
                    //* String
                    //* Dimension
                    //* Table
                    // 

                    #region JobInfo
                    //■ JobInfo
                    if (ds.Tables.Contains("JobInfo"))
                    {
                         // JobInfo rows are copied as Key and Value pairs in the table's own
                         // order, without sorting by any column.
                         DataTable dt = ds.Tables["JobInfo"];
                         for (int i = 0; i < dt.Rows.Count; i++)
                         {
                              m_JobInfo.Add(dt.Rows[i]["Key"], dt.Rows[i]["Value"]);
                         }
                         dt.Dispose();
                    }
                    #endregion

                    #region GridLine

                    //■ データの読込み
                    if (!isApend && ds.Tables.Contains("GridLine"))
                    {
                         // xMax and yMax start far below any expected coordinate so the first endpoint
                         // always wins. A GridLine table with no rows leaves -99999 as the extent.
                         float xMax = -99999;
                         float yMax = -99999;

                         // The view sorts GridLine rows by their Index column and keeps current
                         // rows only, so lines are added in Index order whatever order the XML
                         // lists them in. Grid lines, like base lines below, are read only when
                         // not appending, so an appended file never replaces the existing grid or
                         // its extent.
                         DataView dv = new DataView(ds.Tables["GridLine"], string.Empty, "Index", DataViewRowState.CurrentRows);

                         for (int i = 0; i < dv.Count; i++)
                         {
                              PointF s = new PointF(Convert.ToSingle(dv[i]["SX"]), Convert.ToSingle(dv[i]["SY"]));
                              PointF e = new PointF(Convert.ToSingle(dv[i]["EX"]), Convert.ToSingle(dv[i]["EY"]));
                              string name = dv[i]["Name"].ToString();
                              // FromWin32 reads the integer as a Win32 COLORREF laid out as
                              // 0x00BBGGRR, so 255 gives pure red and 16711680 (0xFF0000) gives
                              // pure blue. The same conversion is used for every color column in
                              // the file.
                              Color c = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["Color"]));
                              float w = Convert.ToSingle(dv[i]["LineWidth"]);
                              // Enum.Parse takes either a member name such as Dash or its numeric
                              // text such as 1. A name that is not a DashStyle member throws
                              // ArgumentException and aborts the load through the catch.
                              DashStyle style = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                              string layer = dv[i]["Layer"].ToString();

                              LineObject line = new LineObject(s, e, name, c, w, style, layer);

                              // Optional columns follow one pattern through the whole method: the
                              // column must exist in the table and the cell must not be DBNull,
                              // otherwise the property keeps the value the constructor gave it.
                              // Files that lack such columns therefore still load.
                              if (dv.Table.Columns.Contains("Id"))
                                   if (dv[i]["Id"] != System.DBNull.Value) line.Id = Convert.ToInt32(dv[i]["Id"]);

                              if (dv.Table.Columns.Contains("Locked"))
                                   if (dv[i]["Locked"] != System.DBNull.Value) line.Locked = Convert.ToBoolean(dv[i]["Locked"]);

                              m_GridLines.Add(line);

                              // The extent is the largest X and the largest Y over both endpoints
                              // of every grid line, each taken separately. For lines (0,0)-(100,0)
                              // and (0,0)-(0,50), xMax ends at 100 and yMax at 50.
                              if (s.X > xMax) xMax = s.X;
                              if (e.X > xMax) xMax = e.X;

                              if (s.Y > yMax) yMax = s.Y;
                              if (e.Y > yMax) yMax = e.Y;
                         }

                         // The extent is written both to the current fields and to their Normal
                         // copies, so after a full load m_XMaxNormal and m_YMaxNormal hold the
                         // extent of the loaded grid.
                         m_XMax = xMax;
                         m_YMax = yMax;
                         m_XMaxNormal = m_XMax;
                         m_YMaxNormal = m_YMax;

                         dv.Dispose();
                    }
                    #endregion

                    #region BaseLine
                    //■ データの読込み
                    if (!isApend && ds.Tables.Contains("BaseLine"))
                    {
                         // Base lines use the same Index-sorted view and the same required columns
                         // as grid lines. They also read the optional Tag and ShowName columns,
                         // which grid lines do not read, and they do not change the extent.
                         DataView dv = new DataView(ds.Tables["BaseLine"], string.Empty, "Index", DataViewRowState.CurrentRows);

                         for (int i = 0; i < dv.Count; i++)
                         {
                              PointF s = new PointF(Convert.ToSingle(dv[i]["SX"]), Convert.ToSingle(dv[i]["SY"]));
                              PointF e = new PointF(Convert.ToSingle(dv[i]["EX"]), Convert.ToSingle(dv[i]["EY"]));
                              string name = dv[i]["Name"].ToString();
                              Color c = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["Color"]));
                              float w = Convert.ToSingle(dv[i]["LineWidth"]);
                              DashStyle style = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                              string layer = dv[i]["Layer"].ToString();

                              LineObject line = new LineObject(s, e, name, c, w, style, layer);

                              if (dv.Table.Columns.Contains("Id"))
                                   if (dv[i]["Id"] != System.DBNull.Value) line.Id = Convert.ToInt32(dv[i]["Id"]);

                              if (dv.Table.Columns.Contains("Tag"))
                                   if (dv[i]["Tag"] != System.DBNull.Value) line.Tag = dv[i]["Tag"].ToString();

                              if (dv.Table.Columns.Contains("ShowName"))
                                   if (dv[i]["ShowName"] != System.DBNull.Value) line.ShowName = Convert.ToBoolean(dv[i]["ShowName"]);

                              if (dv.Table.Columns.Contains("Locked"))
                                   if (dv[i]["Locked"] != System.DBNull.Value) line.Locked = Convert.ToBoolean(dv[i]["Locked"]);

                              m_BaseLines.Add(line);
                         }

                         //ﾌﾟﾛﾊﾟﾃｨ
                         if (ds.Tables.Contains("BaseLineInfo"))
                         {
                              // BaseLineInfo rows are matched by comparing their Index to the base
                              // line's position in m_BaseLines, counted from 0. The pairing
                              // follows the file when m_BaseLines held no lines before this block
                              // and the BaseLine Index values run 0, 1, 2 without gaps, because
                              // list positions follow the sorted view.
                              DataTable dt = ds.Tables["BaseLineInfo"];

                              for (int i = 0; i < m_BaseLines.Count; i++)
                              {
                                   string filter = "Index = " + i.ToString();
                                   DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        // Info.Set is called once for each matching row, in the
                                        // info table's order, so each Key/Value row becomes one
                                        // entry on that base line.
                                        m_BaseLines[i].Info.Set(rows[j]["Key"], rows[j]["Value"]);
                                   }
                              }
                              dt.Dispose();
                         }
                         dv.Dispose();
                    }
                    #endregion

                    #region Point

                    //■ データの読込み
                    if (ds.Tables.Contains("Point"))
                    {
                         // stPt records how many points existed before this file. The info loop
                         // below uses it to reach only the new points and to turn a list position
                         // back into a file Index. With 3 existing points and 2 in the file, list
                         // positions 3 and 4 look up PointInfo rows with Index 0 and 1.
                         int stPt = m_Points.Count;

                         DataView dv = new DataView(ds.Tables["Point"], string.Empty, "Index", DataViewRowState.CurrentRows);
                         for (int i = 0; i < dv.Count; i++)
                         {
                              // X, Y, Shape, Width, Height, Color, LineWidth and LineStyle are
                              // read without checks. A DBNull in any of these numeric or enum
                              // cells fails its conversion and the whole load goes to the catch,
                              // while Name and Layer become empty strings for DBNull.
                              PointF p = new PointF(Convert.ToSingle(dv[i]["X"]), Convert.ToSingle(dv[i]["Y"]));
                              string name = dv[i]["Name"].ToString();
                              PointShapeEnum shape = (PointShapeEnum)Enum.Parse(typeof(PointShapeEnum), dv[i]["Shape"].ToString());
                              SizeF size = new SizeF(Convert.ToSingle(dv[i]["Width"]), Convert.ToSingle(dv[i]["Height"]));
                              Color c = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["Color"]));
                              float w = Convert.ToSingle(dv[i]["LineWidth"]);
                              DashStyle style = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                              string layer = dv[i]["Layer"].ToString();

                              // When the Angle, Location or IsFill columns are missing or null,
                              // the point is built with angle 0, CenterCenter placement and no
                              // fill. These three go into the constructor, unlike the later
                              // optional values that are set on the finished object.
                              float angle = 0.0F;
                              if (dv.Table.Columns.Contains("Angle"))
                                   if (dv[i]["Angle"] != System.DBNull.Value) angle = Convert.ToSingle(dv[i]["Angle"]);

                              PointLocationEnum loc = PointLocationEnum.CenterCenter;
                              if (dv.Table.Columns.Contains("Location"))
                                   if (dv[i]["Location"] != System.DBNull.Value) loc = (PointLocationEnum)Enum.Parse(typeof(PointLocationEnum), dv[i]["Location"].ToString());

                              bool isFill = false;
                              if (dv.Table.Columns.Contains("IsFill"))
                                   if (dv[i]["IsFill"] != System.DBNull.Value) isFill = Convert.ToBoolean(dv[i]["IsFill"]);

                              PointObject pt = new PointObject(p, angle, name, loc, shape, size, c, w, style, isFill, layer);

                              if (dv.Table.Columns.Contains("Id"))
                                   if (dv[i]["Id"] != System.DBNull.Value) pt.Id = Convert.ToInt32(dv[i]["Id"]);

                              if (dv.Table.Columns.Contains("Tag"))
                                   if (dv[i]["Tag"] != System.DBNull.Value) pt.Tag = dv[i]["Tag"].ToString();

                              if (dv.Table.Columns.Contains("SubLayer"))
                                   if (dv[i]["SubLayer"] != System.DBNull.Value) pt.SubLayer = dv[i]["SubLayer"].ToString();

                              if (dv.Table.Columns.Contains("Locked"))
                                   if (dv[i]["Locked"] != System.DBNull.Value) pt.Locked = Convert.ToBoolean(dv[i]["Locked"]);

                              m_Points.Add(pt);
                         }

                         //ﾌﾟﾛﾊﾟﾃｨ
                         if (ds.Tables.Contains("PointInfo"))
                         {
                              DataTable dt = ds.Tables["PointInfo"];

                              // Only the points added by this call, from stPt to the end of the
                              // list, receive PointInfo entries; points already on the panel are
                              // not touched.
                              for (int i = stPt; i < m_Points.Count; i++)
                              {
                                   string filter = "Index = " + (i - stPt).ToString();
                                   DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        m_Points[i].Info.Set(rows[j]["Key"], rows[j]["Value"]);
                                   }
                              }
                              dt.Dispose();
                         }
                         dv.Dispose();
                    }
                    #endregion

                    #region Line

                    //■ データの読込み
                    if (ds.Tables.Contains("Line"))
                    {
                         // stLine plays the same role as stPt. It marks where this file's lines
                         // begin in m_Lines, so LineInfo rows map to them by file Index.
                         int stLine = m_Lines.Count;

                         DataView dv = new DataView(ds.Tables["Line"], string.Empty, "Index", DataViewRowState.CurrentRows);

                         //間長線
                         DataTable dtLineOpens = null;
                         // LineOpens is optional. When it is absent, dtLineOpens stays null and no
                         // line gets any opens.
                         if (ds.Tables.Contains("LineOpens")) dtLineOpens = ds.Tables["LineOpens"];

                         for (int i = 0; i < dv.Count; i++)
                         {
                              PointF s = new PointF(Convert.ToSingle(dv[i]["SX"]), Convert.ToSingle(dv[i]["SY"]));
                              PointF e = new PointF(Convert.ToSingle(dv[i]["EX"]), Convert.ToSingle(dv[i]["EY"]));
                              string name = dv[i]["Name"].ToString();
                              Color c = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["Color"]));
                              float w = Convert.ToSingle(dv[i]["LineWidth"]);
                              DashStyle style = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                              string layer = dv[i]["Layer"].ToString();

                              LineObject line = new LineObject(s, e, name, c, w, style, layer);

                              if (dv.Table.Columns.Contains("Id"))
                                   if (dv[i]["Id"] != System.DBNull.Value) line.Id = Convert.ToInt32(dv[i]["Id"]);

                              if (dv.Table.Columns.Contains("RealWidth"))
                                   if (dv[i]["RealWidth"] != System.DBNull.Value) line.RealWidth = Convert.ToSingle(dv[i]["RealWidth"]);

                              if (dv.Table.Columns.Contains("Tag"))
                                   if (dv[i]["Tag"] != System.DBNull.Value) line.Tag = dv[i]["Tag"].ToString();

                              if (dv.Table.Columns.Contains("SubLayer"))
                                   if (dv[i]["SubLayer"] != System.DBNull.Value) line.SubLayer = dv[i]["SubLayer"].ToString();

                              // Location is parsed as a LineLocationEnum name or number.
                              // Thickness, IsFill and FillColor below are separate optional
                              // columns, so a line can carry a fill color without the fill flag.
                              if (dv.Table.Columns.Contains("Location"))
                                   if (dv[i]["Location"] != System.DBNull.Value) line.Location = (LineLocationEnum)Enum.Parse(typeof(LineLocationEnum), dv[i]["Location"].ToString());

                              if (dv.Table.Columns.Contains("Thickness"))
                                   if (dv[i]["Thickness"] != System.DBNull.Value) line.Thickness = Convert.ToSingle(dv[i]["Thickness"]);

                              if (dv.Table.Columns.Contains("IsFill"))
                                   if (dv[i]["IsFill"] != System.DBNull.Value) line.IsFill = Convert.ToBoolean(dv[i]["IsFill"]);

                              if (dv.Table.Columns.Contains("FillColor"))
                                   if (dv[i]["FillColor"] != System.DBNull.Value) line.FillColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["FillColor"]));

                              // The four extension lengths are read independently. Any that are
                              // missing keep the LineObject default while the others are set.
                              if (dv.Table.Columns.Contains("ExtLeftTopLength"))
                                   if (dv[i]["ExtLeftTopLength"] != System.DBNull.Value) line.ExtLeftTopLength = Convert.ToSingle(dv[i]["ExtLeftTopLength"]);

                              if (dv.Table.Columns.Contains("ExtRightBottomLength"))
                                   if (dv[i]["ExtRightBottomLength"] != System.DBNull.Value) line.ExtRightBottomLength = Convert.ToSingle(dv[i]["ExtRightBottomLength"]);

                              if (dv.Table.Columns.Contains("ExtLeftLength"))
                                   if (dv[i]["ExtLeftLength"] != System.DBNull.Value) line.ExtLeftLength = Convert.ToSingle(dv[i]["ExtLeftLength"]);

                              if (dv.Table.Columns.Contains("ExtRightLength"))
                                   if (dv[i]["ExtRightLength"] != System.DBNull.Value) line.ExtRightLength = Convert.ToSingle(dv[i]["ExtRightLength"]);

                              if (dv.Table.Columns.Contains("StartShape"))
                                   if (dv[i]["StartShape"] != System.DBNull.Value) line.StartShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum), dv[i]["StartShape"].ToString());

                              if (dv.Table.Columns.Contains("EndShape"))
                                   if (dv[i]["EndShape"] != System.DBNull.Value) line.EndShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum), dv[i]["EndShape"].ToString());

                              // StartSize is set only when both the StartWidth and StartHeight
                              // columns exist and both cells have values; one without the other
                              // leaves the constructor's size. EndSize below follows the same
                              // rule.
                              if (dv.Table.Columns.Contains("StartWidth") && dv.Table.Columns.Contains("StartHeight"))
                                   if (dv[i]["StartWidth"] != System.DBNull.Value && dv[i]["StartHeight"] != System.DBNull.Value) line.StartSize = new SizeF(Convert.ToSingle(dv[i]["StartWidth"]), Convert.ToSingle(dv[i]["StartHeight"]));

                              if (dv.Table.Columns.Contains("EndWidth") && dv.Table.Columns.Contains("EndHeight"))
                                   if (dv[i]["EndWidth"] != System.DBNull.Value && dv[i]["EndHeight"] != System.DBNull.Value) line.EndSize = new SizeF(Convert.ToSingle(dv[i]["EndWidth"]), Convert.ToSingle(dv[i]["EndHeight"]));

                              if (dv.Table.Columns.Contains("StartColor"))
                                   if (dv[i]["StartColor"] != System.DBNull.Value) line.StartColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["StartColor"]));

                              if (dv.Table.Columns.Contains("EndColor"))
                                   if (dv[i]["EndColor"] != System.DBNull.Value) line.EndColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["EndColor"]));

                              if (dv.Table.Columns.Contains("StartFill"))
                                   if (dv[i]["StartFill"] != System.DBNull.Value) line.StartFill = Convert.ToBoolean(dv[i]["StartFill"]);

                              if (dv.Table.Columns.Contains("EndFill"))
                                   if (dv[i]["EndFill"] != System.DBNull.Value) line.EndFill = Convert.ToBoolean(dv[i]["EndFill"]);

                              // The file column StartLineWidth feeds the property StartWidth,
                              // while the file column StartWidth feeds StartSize above, so the
                              // names do not line up one to one. The end-side columns map the same
                              // way.
                              if (dv.Table.Columns.Contains("StartLineWidth"))
                                   if (dv[i]["StartLineWidth"] != System.DBNull.Value) line.StartWidth = Convert.ToSingle(dv[i]["StartLineWidth"]);

                              if (dv.Table.Columns.Contains("EndLineWidth"))
                                   if (dv[i]["EndLineWidth"] != System.DBNull.Value) line.EndWidth = Convert.ToSingle(dv[i]["EndLineWidth"]);

                              // ShowMarker, LeftTopMarker, MarkerColor and MarkerWidth are each
                              // optional on their own, so a file can set the marker color without
                              // turning the marker on.
                              if (dv.Table.Columns.Contains("ShowMarker"))
                                   if (dv[i]["ShowMarker"] != System.DBNull.Value) line.ShowMarker = Convert.ToBoolean(dv[i]["ShowMarker"]);

                              if (dv.Table.Columns.Contains("LeftTopMarker"))
                                   if (dv[i]["LeftTopMarker"] != System.DBNull.Value) line.LeftTopMarker = Convert.ToBoolean(dv[i]["LeftTopMarker"]);

                              if (dv.Table.Columns.Contains("MarkerColor"))
                                   if (dv[i]["MarkerColor"] != System.DBNull.Value) line.MarkerColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["MarkerColor"]));

                              if (dv.Table.Columns.Contains("MarkerWidth"))
                                   if (dv[i]["MarkerWidth"] != System.DBNull.Value) line.MarkerWidth = Convert.ToSingle(dv[i]["MarkerWidth"]);

                              if (dv.Table.Columns.Contains("Locked"))
                                   if (dv[i]["Locked"] != System.DBNull.Value) line.Locked = Convert.ToBoolean(dv[i]["Locked"]);

                              // Opens belong to the line whose position i in the Index-sorted view
                              // equals their Index. They are sorted by OpenIndex and added to
                              // line.Opens in that order.
                              if (dtLineOpens != null)
                              {
                                   //間長線
                                   string filter = "Index = " + i.ToString();
                                   DataRow[] rows = dtLineOpens.Select(filter, "OpenIndex", DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        // Every open column is read without a null check. Name and
                                        // Tag become an empty string for DBNull, because
                                        // DBNull.ToString returns one. A DBNull in Start, Length,
                                        // Thickness, ShowCrossLine, IsFill, Color or FillColor
                                        // makes the conversion throw and ends the load.
                                        OpenObject open = new OpenObject();
                                        open.Name = rows[j]["Name"].ToString();
                                        open.Tag = rows[j]["Tag"].ToString();
                                        open.Start = Convert.ToSingle(rows[j]["Start"]);
                                        open.Length = Convert.ToSingle(rows[j]["Length"]);
                                        open.Thickness = Convert.ToSingle(rows[j]["Thickness"]);
                                        open.ShowCrossLine = Convert.ToBoolean(rows[j]["ShowCrossLine"]);
                                        open.IsFill = Convert.ToBoolean(rows[j]["IsFill"]);
                                        open.Color = ColorTranslator.FromWin32(Convert.ToInt32(rows[j]["Color"]));
                                        open.FillColor = ColorTranslator.FromWin32(Convert.ToInt32(rows[j]["FillColor"]));

                                        line.Opens.Add(open);
                                   }
                              }

                              // The line is added only after its opens are attached, so it enters
                              // m_Lines complete.
                              m_Lines.Add(line);
                         }

                         //ﾌﾟﾛﾊﾟﾃｨ
                         if (ds.Tables.Contains("LineInfo"))
                         {
                              DataTable dt = ds.Tables["LineInfo"];

                              for (int i = stLine; i < m_Lines.Count; i++)
                              {
                                   // This uses the same offset pairing as for points: list
                                   // position i maps to LineInfo Index i - stLine.
                                   string filter = "Index = " + (i - stLine).ToString();
                                   DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        m_Lines[i].Info.Set(rows[j]["Key"], rows[j]["Value"]);
                                   }
                              }
                              dt.Dispose();
                         }
                         dv.Dispose();
                    }
                    #endregion

                    #region Polyline

                    //■ データの読込み
                    if (ds.Tables.Contains("Polyline"))
                    {
                         // stPl marks where this file's polylines begin in m_Polylines, for the
                         // PolylineInfo pairing below.
                         int stPl = m_Polylines.Count;

                         DataView dv = new DataView(ds.Tables["Polyline"], string.Empty, "Index", DataViewRowState.CurrentRows);
                         // PolylinePoints is read without a Contains check, so a file with a
                         // Polyline table must also carry PolylinePoints. Without it, the Select
                         // call below has no table to run on and the load ends in the catch.
                         DataTable dtPolylinePts = ds.Tables["PolylinePoints"];

                         for (int i = 0; i < dv.Count; i++)
                         {
                              string filter = "Index = " + i.ToString();
                              // Vertices are the PolylinePoints rows whose Index equals the
                              // polyline's position in the sorted view, ordered by PointIndex.
                              // That PointIndex order becomes the order of the vertices.
                              DataRow[] rows = dtPolylinePts.Select(filter, "PointIndex", DataViewRowState.CurrentRows);

                              //ポイントを作成
                              PointF[] pts = new PointF[rows.Length];
                              // The array is sized by the number of matching rows, so a polyline
                              // with no point rows is built from an empty array. Every X and Y
                              // cell must hold a number.
                              for (int j = 0; j < rows.Length; j++)
                              {
                                   pts[j] = new PointF(Convert.ToSingle(rows[j]["X"]), Convert.ToSingle(rows[j]["Y"]));
                              }

                              string name = dv[i]["Name"].ToString();
                              Color c = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["Color"]));
                              float w = Convert.ToSingle(dv[i]["LineWidth"]);
                              DashStyle style = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                              string layer = dv[i]["Layer"].ToString();

                              PolylineObject pl = new PolylineObject(pts, name, c, w, style, layer);

                              if (dv.Table.Columns.Contains("Id"))
                                   if (dv[i]["Id"] != System.DBNull.Value) pl.Id = Convert.ToInt32(dv[i]["Id"]);

                              // RealWidth, Tag, Thickness and the fill pair are optional as for
                              // lines. Polylines have no Location, extension, marker or opens
                              // columns.
                              if (dv.Table.Columns.Contains("RealWidth"))
                                   if (dv[i]["RealWidth"] != System.DBNull.Value) pl.RealWidth = Convert.ToSingle(dv[i]["RealWidth"]);

                              if (dv.Table.Columns.Contains("Tag"))
                                   if (dv[i]["Tag"] != System.DBNull.Value) pl.Tag = dv[i]["Tag"].ToString();

                              if (dv.Table.Columns.Contains("Thickness"))
                                   if (dv[i]["Thickness"] != System.DBNull.Value) pl.Thickness = Convert.ToSingle(dv[i]["Thickness"]);

                              if (dv.Table.Columns.Contains("IsFill"))
                                   if (dv[i]["IsFill"] != System.DBNull.Value) pl.IsFill = Convert.ToBoolean(dv[i]["IsFill"]);

                              if (dv.Table.Columns.Contains("FillColor"))
                                   if (dv[i]["FillColor"] != System.DBNull.Value) pl.FillColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["FillColor"]));

                              if (dv.Table.Columns.Contains("StartShape"))
                                   if (dv[i]["StartShape"] != System.DBNull.Value) pl.StartShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum), dv[i]["StartShape"].ToString());

                              if (dv.Table.Columns.Contains("EndShape"))
                                   if (dv[i]["EndShape"] != System.DBNull.Value) pl.EndShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum), dv[i]["EndShape"].ToString());

                              if (dv.Table.Columns.Contains("StartWidth") && dv.Table.Columns.Contains("StartHeight"))
                                   if (dv[i]["StartWidth"] != System.DBNull.Value && dv[i]["StartHeight"] != System.DBNull.Value) pl.StartSize = new SizeF(Convert.ToSingle(dv[i]["StartWidth"]), Convert.ToSingle(dv[i]["StartHeight"]));

                              if (dv.Table.Columns.Contains("EndWidth") && dv.Table.Columns.Contains("EndHeight"))
                                   if (dv[i]["EndWidth"] != System.DBNull.Value && dv[i]["EndHeight"] != System.DBNull.Value) pl.EndSize = new SizeF(Convert.ToSingle(dv[i]["EndWidth"]), Convert.ToSingle(dv[i]["EndHeight"]));

                              if (dv.Table.Columns.Contains("StartColor"))
                                   if (dv[i]["StartColor"] != System.DBNull.Value) pl.StartColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["StartColor"]));

                              if (dv.Table.Columns.Contains("EndColor"))
                                   if (dv[i]["EndColor"] != System.DBNull.Value) pl.EndColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["EndColor"]));

                              if (dv.Table.Columns.Contains("StartFill"))
                                   if (dv[i]["StartFill"] != System.DBNull.Value) pl.StartFill = Convert.ToBoolean(dv[i]["StartFill"]);

                              if (dv.Table.Columns.Contains("EndFill"))
                                   if (dv[i]["EndFill"] != System.DBNull.Value) pl.EndFill = Convert.ToBoolean(dv[i]["EndFill"]);

                              if (dv.Table.Columns.Contains("StartLineWidth"))
                                   if (dv[i]["StartLineWidth"] != System.DBNull.Value) pl.StartWidth = Convert.ToSingle(dv[i]["StartLineWidth"]);

                              if (dv.Table.Columns.Contains("EndLineWidth"))
                                   if (dv[i]["EndLineWidth"] != System.DBNull.Value) pl.EndWidth = Convert.ToSingle(dv[i]["EndLineWidth"]);

                              if (dv.Table.Columns.Contains("Locked"))
                                   if (dv[i]["Locked"] != System.DBNull.Value) pl.Locked = Convert.ToBoolean(dv[i]["Locked"]);

                              m_Polylines.Add(pl);
                         }

                         //ﾌﾟﾛﾊﾟﾃｨ
                         if (ds.Tables.Contains("PolylineInfo"))
                         {
                              DataTable dt = ds.Tables["PolylineInfo"];

                              // Only polylines added by this call receive PolylineInfo entries,
                              // found by Index i - stPl.
                              for (int i = stPl; i < m_Polylines.Count; i++)
                              {
                                   string filter = "Index = " + (i - stPl).ToString();
                                   DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        m_Polylines[i].Info.Set(rows[j]["Key"], rows[j]["Value"]);
                                   }
                              }
                              dt.Dispose();
                         }
                         dv.Dispose();
                         // The points table is disposed together with the view once every polyline
                         // has its vertices.
                         dtPolylinePts.Dispose();
                    }
                    #endregion

                    #region Circle

                    //■ データの読込み
                    if (ds.Tables.Contains("Circle"))
                    {
                         // stCir marks where this file's circles begin. A circle needs X, Y,
                         // Radius and the usual style columns, while Id, RealWidth, Tag and Locked
                         // are optional.
                         int stCir = m_Circles.Count;

                         DataView dv = new DataView(ds.Tables["Circle"], string.Empty, "Index", DataViewRowState.CurrentRows);
                         for (int i = 0; i < dv.Count; i++)
                         {
                              PointF p = new PointF(Convert.ToSingle(dv[i]["X"]), Convert.ToSingle(dv[i]["Y"]));
                              float r = Convert.ToSingle(dv[i]["Radius"]);
                              string name = dv[i]["Name"].ToString();
                              Color c = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["Color"]));
                              float w = Convert.ToSingle(dv[i]["LineWidth"]);
                              DashStyle style = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                              string layer = dv[i]["Layer"].ToString();

                              CircleObject cir = new CircleObject(p, r, name, c, w, style, layer);
                              if (dv.Table.Columns.Contains("Id"))
                                   if (dv[i]["Id"] != System.DBNull.Value) cir.Id = Convert.ToInt32(dv[i]["Id"]);

                              if (dv.Table.Columns.Contains("RealWidth"))
                                   if (dv[i]["RealWidth"] != System.DBNull.Value) cir.RealWidth = Convert.ToSingle(dv[i]["RealWidth"]);

                              if (dv.Table.Columns.Contains("Tag"))
                                   if (dv[i]["Tag"] != System.DBNull.Value) cir.Tag = dv[i]["Tag"].ToString();

                              if (dv.Table.Columns.Contains("Locked"))
                                   if (dv[i]["Locked"] != System.DBNull.Value) cir.Locked = Convert.ToBoolean(dv[i]["Locked"]);

                              m_Circles.Add(cir);
                         }

                         //ﾌﾟﾛﾊﾟﾃｨ
                         if (ds.Tables.Contains("CircleInfo"))
                         {
                              DataTable dt = ds.Tables["CircleInfo"];

                              // CircleInfo rows are paired with the new circles by their position
                              // relative to stCir, as for the other shapes.
                              for (int i = stCir; i < m_Circles.Count; i++)
                              {
                                   string filter = "Index = " + (i - stCir).ToString();
                                   DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        m_Circles[i].Info.Set(rows[j]["Key"], rows[j]["Value"]);
                                   }
                              }
                              dt.Dispose();
                         }
                         dv.Dispose();
                    }
                    #endregion

                    #region Arc

                    //■ データの読込み
                    if (ds.Tables.Contains("Arc"))
                    {
                         // stArc marks where this file's arcs begin in m_Arcs, for the ArcInfo
                         // pairing below.
                         int stArc = m_Arcs.Count;

                         DataView dv = new DataView(ds.Tables["Arc"], string.Empty, "Index", DataViewRowState.CurrentRows);
                         for (int i = 0; i < dv.Count; i++)
                         {
                              PointF p = new PointF(Convert.ToSingle(dv[i]["X"]), Convert.ToSingle(dv[i]["Y"]));
                              float r = Convert.ToSingle(dv[i]["Radius"]);
                              // StartAngle and EndAngle are passed to the constructor as read,
                              // with no range check or normalisation here.
                              float sAngle = Convert.ToSingle(dv[i]["StartAngle"]);
                              float eAngle = Convert.ToSingle(dv[i]["EndAngle"]);
                              string name = dv[i]["Name"].ToString();
                              Color c = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["Color"]));
                              float w = Convert.ToSingle(dv[i]["LineWidth"]);
                              DashStyle style = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                              string layer = dv[i]["Layer"].ToString();

                              ArcObject arc = new ArcObject(p, r, sAngle, eAngle, name, c, w, style, layer);
                              if (dv.Table.Columns.Contains("Id"))
                                   if (dv[i]["Id"] != System.DBNull.Value) arc.Id = Convert.ToInt32(dv[i]["Id"]);

                              // Start and End are overwritten only when all four columns SX, SY,
                              // EX and EY exist and all four cells hold values. If any one is
                              // missing, both points keep what the constructor set.
                              if (dv.Table.Columns.Contains("SX") && dv.Table.Columns.Contains("SY") && dv.Table.Columns.Contains("EX") && dv.Table.Columns.Contains("EY"))
                                   if (dv[i]["SX"] != System.DBNull.Value && dv[i]["SY"] != System.DBNull.Value && dv[i]["EX"] != System.DBNull.Value && dv[i]["EY"] != System.DBNull.Value)
                                   {
                                        arc.Start = new PointF(Convert.ToSingle(dv[i]["SX"]), Convert.ToSingle(dv[i]["SY"]));
                                        arc.End = new PointF(Convert.ToSingle(dv[i]["EX"]), Convert.ToSingle(dv[i]["EY"]));
                                   }

                              if (dv.Table.Columns.Contains("RealWidth"))
                                   if (dv[i]["RealWidth"] != System.DBNull.Value) arc.RealWidth = Convert.ToSingle(dv[i]["RealWidth"]);

                              if (dv.Table.Columns.Contains("Tag"))
                                   if (dv[i]["Tag"] != System.DBNull.Value) arc.Tag = dv[i]["Tag"].ToString();

                              if (dv.Table.Columns.Contains("Locked"))
                                   if (dv[i]["Locked"] != System.DBNull.Value) arc.Locked = Convert.ToBoolean(dv[i]["Locked"]);

                              m_Arcs.Add(arc);
                         }

                         //ﾌﾟﾛﾊﾟﾃｨ
                         if (ds.Tables.Contains("ArcInfo"))
                         {
                              DataTable dt = ds.Tables["ArcInfo"];

                              // ArcInfo entries go only to the arcs added by this call, by Index i
                              // - stArc.
                              for (int i = stArc; i < m_Arcs.Count; i++)
                              {
                                   string filter = "Index = " + (i - stArc).ToString();
                                   DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        m_Arcs[i].Info.Set(rows[j]["Key"], rows[j]["Value"]);
                                   }
                              }
                              dt.Dispose();
                         }
                         dv.Dispose();
                    }
                    #endregion

                    #region Rectangle

                    //■ データの読込み
                    if (ds.Tables.Contains("Rectangle"))
                    {
                         // stRec marks where this file's rectangles begin. X, Y, Width, Height and
                         // the style columns are required for every Rectangle row.
                         int stRec = m_Rectangles.Count;

                         DataView dv = new DataView(ds.Tables["Rectangle"], string.Empty, "Index", DataViewRowState.CurrentRows);

                         for (int i = 0; i < dv.Count; i++)
                         {
                              PointF p = new PointF(Convert.ToSingle(dv[i]["X"]), Convert.ToSingle(dv[i]["Y"]));
                              SizeF s = new SizeF(Convert.ToSingle(dv[i]["Width"]), Convert.ToSingle(dv[i]["Height"]));
                              string name = dv[i]["Name"].ToString();
                              Color c = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["Color"]));
                              float w = Convert.ToSingle(dv[i]["LineWidth"]);
                              DashStyle style = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                              string layer = dv[i]["Layer"].ToString();

                              RectangleObject rec = new RectangleObject(p, s, name, c, w, style, layer);

                              if (dv.Table.Columns.Contains("Id"))
                                   if (dv[i]["Id"] != System.DBNull.Value) rec.Id = Convert.ToInt32(dv[i]["Id"]);

                              if (dv.Table.Columns.Contains("Tag"))
                                   if (dv[i]["Tag"] != System.DBNull.Value) rec.Tag = dv[i]["Tag"].ToString();

                              // FillColor is read inside the IsFill column check without its own
                              // Contains test, so a Rectangle table that has IsFill must also have
                              // FillColor. The hatching, cross and testudinal groups below work
                              // the same way: the first column of each group decides whether the
                              // rest are read.
                              if (dv.Table.Columns.Contains("IsFill"))
                              {
                                   if (dv[i]["IsFill"] != System.DBNull.Value) rec.IsFill = Convert.ToBoolean(dv[i]["IsFill"]);
                                   if (dv[i]["FillColor"] != System.DBNull.Value) rec.FillColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["FillColor"]));
                              }

                              // HatchingStyle is parsed as a HatchStyle name or number, and the
                              // fore and back colors use the same COLORREF conversion as the other
                              // colors.
                              if (dv.Table.Columns.Contains("IsHatching"))
                              {
                                   if (dv[i]["IsHatching"] != System.DBNull.Value) rec.IsHatching = Convert.ToBoolean(dv[i]["IsHatching"]);
                                   if (dv[i]["HatchingStyle"] != System.DBNull.Value) rec.HatchingStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), dv[i]["HatchingStyle"].ToString());
                                   if (dv[i]["HatchingForeColor"] != System.DBNull.Value) rec.HatchingForeColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["HatchingForeColor"]));
                                   if (dv[i]["HatchingBackColor"] != System.DBNull.Value) rec.HatchingBackColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["HatchingBackColor"]));
                              }

                              // ShowCrossLine, ShowUpwardLine and ShowDownwardLine each read the
                              // shared CrossColor, CrossWidth and CrossStyle columns. Any of the
                              // three groups that are present write the same values from the same
                              // row, so the result does not depend on which flags exist.
                              if (dv.Table.Columns.Contains("ShowCrossLine"))
                              {
                                   if (dv[i]["ShowCrossLine"] != System.DBNull.Value) rec.ShowCrossLine = Convert.ToBoolean(dv[i]["ShowCrossLine"]);
                                   if (dv[i]["CrossColor"] != System.DBNull.Value) rec.CrossColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["CrossColor"]));
                                   if (dv[i]["CrossWidth"] != System.DBNull.Value) rec.CrossWidth = Convert.ToSingle(dv[i]["CrossWidth"]);
                                   if (dv[i]["CrossStyle"] != System.DBNull.Value) rec.CrossStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["CrossStyle"].ToString());
                              }

                              if (dv.Table.Columns.Contains("ShowUpwardLine"))
                              {
                                   if (dv[i]["ShowUpwardLine"] != System.DBNull.Value) rec.ShowUpwardLine = Convert.ToBoolean(dv[i]["ShowUpwardLine"]);
                                   if (dv[i]["CrossColor"] != System.DBNull.Value) rec.CrossColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["CrossColor"]));
                                   if (dv[i]["CrossWidth"] != System.DBNull.Value) rec.CrossWidth = Convert.ToSingle(dv[i]["CrossWidth"]);
                                   if (dv[i]["CrossStyle"] != System.DBNull.Value) rec.CrossStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["CrossStyle"].ToString());
                              }

                              if (dv.Table.Columns.Contains("ShowDownwardLine"))
                              {
                                   if (dv[i]["ShowDownwardLine"] != System.DBNull.Value) rec.ShowDownwardLine = Convert.ToBoolean(dv[i]["ShowDownwardLine"]);
                                   if (dv[i]["CrossColor"] != System.DBNull.Value) rec.CrossColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["CrossColor"]));
                                   if (dv[i]["CrossWidth"] != System.DBNull.Value) rec.CrossWidth = Convert.ToSingle(dv[i]["CrossWidth"]);
                                   if (dv[i]["CrossStyle"] != System.DBNull.Value) rec.CrossStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["CrossStyle"].ToString());
                              }

                              // The testudinal group has its own color, width and style columns
                              // and does not share the Cross ones.
                              if (dv.Table.Columns.Contains("ShowTestudinal"))
                              {
                                   if (dv[i]["ShowTestudinal"] != System.DBNull.Value) rec.ShowTestudinal = Convert.ToBoolean(dv[i]["ShowTestudinal"]);
                                   if (dv[i]["TestudinalColor"] != System.DBNull.Value) rec.TestudinalColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["TestudinalColor"]));
                                   if (dv[i]["TestudinalWidth"] != System.DBNull.Value) rec.TestudinalWidth = Convert.ToSingle(dv[i]["TestudinalWidth"]);
                                   if (dv[i]["TestudinalStyle"] != System.DBNull.Value) rec.TestudinalStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["TestudinalStyle"].ToString());
                              }

                              if (dv.Table.Columns.Contains("Locked"))
                                   if (dv[i]["Locked"] != System.DBNull.Value) rec.Locked = Convert.ToBoolean(dv[i]["Locked"]);

                              m_Rectangles.Add(rec);
                         }

                         //ﾌﾟﾛﾊﾟﾃｨ
                         if (ds.Tables.Contains("RectangleInfo"))
                         {
                              DataTable dt = ds.Tables["RectangleInfo"];

                              // RectangleInfo rows are paired with the new rectangles by Index i -
                              // stRec.
                              for (int i = stRec; i < m_Rectangles.Count; i++)
                              {
                                   // 読み込んだ図形毎に・・・
                                   string filter = "Index = " + (i - stRec).ToString();
                                   DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        m_Rectangles[i].Info.Set(rows[j]["Key"], rows[j]["Value"]);
                                   }
                              }
                              dt.Dispose();
                         }
                         dv.Dispose();
                    }
                    #endregion

                    #region Polygon

                    //■ データの読込み
                    if (ds.Tables.Contains("Polygon"))
                    {
                         // stPol marks where this file's polygons begin in m_Polygons, for the
                         // PolygonInfo pairing below.
                         int stPol = m_Polygons.Count;

                         DataView dv = new DataView(ds.Tables["Polygon"], string.Empty, "Index", DataViewRowState.CurrentRows);
                         // PolygonPoints, like PolylinePoints, is fetched without a Contains check
                         // and must be present whenever a Polygon table is.
                         DataTable dtPolyPts = ds.Tables["PolygonPoints"];

                         for (int i = 0; i < dv.Count; i++)
                         {
                              string filter = "Index = " + i.ToString();
                              // A polygon's vertices are the PolygonPoints rows whose Index equals
                              // its view position, in PointIndex order.
                              DataRow[] rows = dtPolyPts.Select(filter, "PointIndex", DataViewRowState.CurrentRows);

                              //ポイントを作成
                              PointF[] pts = new PointF[rows.Length];
                              // The vertex array is sized by the matching row count, so a polygon
                              // with no point rows gets an empty array.
                              for (int j = 0; j < rows.Length; j++)
                              {
                                   pts[j] = new PointF(Convert.ToSingle(rows[j]["X"]), Convert.ToSingle(rows[j]["Y"]));
                              }

                              string name = dv[i]["Name"].ToString();
                              Color c = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["Color"]));
                              float w = Convert.ToSingle(dv[i]["LineWidth"]);
                              DashStyle style = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["LineStyle"].ToString());
                              string layer = dv[i]["Layer"].ToString();

                              PolygonObject pol = new PolygonObject(pts, name, c, w, style, layer);

                              if (dv.Table.Columns.Contains("Id"))
                                   if (dv[i]["Id"] != System.DBNull.Value) pol.Id = Convert.ToInt32(dv[i]["Id"]);

                              if (dv.Table.Columns.Contains("Tag"))
                                   if (dv[i]["Tag"] != System.DBNull.Value) pol.Tag = dv[i]["Tag"].ToString();

                              // Polygons read the fill, hatching and cross-line groups with the
                              // same gating as rectangles. There are no upward, downward or
                              // testudinal groups here.
                              if (dv.Table.Columns.Contains("IsFill"))
                              {
                                   if (dv[i]["IsFill"] != System.DBNull.Value) pol.IsFill = Convert.ToBoolean(dv[i]["IsFill"]);
                                   if (dv[i]["FillColor"] != System.DBNull.Value) pol.FillColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["FillColor"]));
                              }

                              if (dv.Table.Columns.Contains("IsHatching"))
                              {
                                   if (dv[i]["IsHatching"] != System.DBNull.Value) pol.IsHatching = Convert.ToBoolean(dv[i]["IsHatching"]);
                                   if (dv[i]["HatchingStyle"] != System.DBNull.Value) pol.HatchingStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), dv[i]["HatchingStyle"].ToString());
                                   if (dv[i]["HatchingForeColor"] != System.DBNull.Value) pol.HatchingForeColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["HatchingForeColor"]));
                                   if (dv[i]["HatchingBackColor"] != System.DBNull.Value) pol.HatchingBackColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["HatchingBackColor"]));
                              }

                              if (dv.Table.Columns.Contains("ShowCrossLine"))
                              {
                                   if (dv[i]["ShowCrossLine"] != System.DBNull.Value) pol.ShowCrossLine = Convert.ToBoolean(dv[i]["ShowCrossLine"]);
                                   if (dv[i]["CrossColor"] != System.DBNull.Value) pol.CrossColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["CrossColor"]));
                                   if (dv[i]["CrossWidth"] != System.DBNull.Value) pol.CrossWidth = Convert.ToSingle(dv[i]["CrossWidth"]);
                                   if (dv[i]["CrossStyle"] != System.DBNull.Value) pol.CrossStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["CrossStyle"].ToString());
                              }

                              if (dv.Table.Columns.Contains("Locked"))
                                   if (dv[i]["Locked"] != System.DBNull.Value) pol.Locked = Convert.ToBoolean(dv[i]["Locked"]);

                              m_Polygons.Add(pol);
                         }

                         //ﾌﾟﾛﾊﾟﾃｨ
                         if (ds.Tables.Contains("PolygonInfo"))
                         {
                              DataTable dt = ds.Tables["PolygonInfo"];

                              // PolygonInfo entries go only to the polygons added by this call, by
                              // Index i - stPol.
                              for (int i = stPol; i < m_Polygons.Count; i++)
                              {
                                   string filter = "Index = " + (i - stPol).ToString();
                                   DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        m_Polygons[i].Info.Set(rows[j]["Key"], rows[j]["Value"]);
                                   }
                              }
                              dt.Dispose();
                         }
                         dv.Dispose();
                         // The points table is disposed together with the view after every polygon
                         // has been built.
                         dtPolyPts.Dispose();
                    }
                    #endregion

                    #region String

                    //■ データの読込み
                    if (ds.Tables.Contains("String"))
                    {
                         // stStr marks where this file's strings begin in m_Strings, for the
                         // StringInfo pairing below.
                         int stStr = m_Strings.Count;

                         DataView dv = new DataView(ds.Tables["String"], string.Empty, "Index", DataViewRowState.CurrentRows);
                         for (int i = 0; i < dv.Count; i++)
                         {
                              // Text, X, Y, Angle, FontName, FontSize, FontStyle, Color and Layer
                              // are required for every String row.
                              string text = dv[i]["Text"].ToString();
                              PointF p = new PointF(Convert.ToSingle(dv[i]["X"]), Convert.ToSingle(dv[i]["Y"]));
                              float a = Convert.ToSingle(dv[i]["Angle"]);
                              string fName = dv[i]["FontName"].ToString();
                              float fSize = Convert.ToSingle(dv[i]["FontSize"]);
                              // FontStyle is a flags enum, so Enum.Parse accepts a comma-separated
                              // list such as Bold, Italic and combines the members.
                              FontStyle fStyle = (FontStyle)Enum.Parse(typeof(FontStyle), dv[i]["FontStyle"].ToString());
                              // A Font built from name, size and style alone measures its size in
                              // points. That is the unit a string keeps when FontUnit is absent.
                              Font font = new Font(fName, fSize, fStyle);
                              Color c = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["Color"]));
                              string layer = dv[i]["Layer"].ToString();

                              StringObject str = new StringObject(text, p, a, font, c, layer);

                              if (dv.Table.Columns.Contains("Id"))
                                   if (dv[i]["Id"] != System.DBNull.Value) str.Id = Convert.ToInt32(dv[i]["Id"]);

                              if (dv.Table.Columns.Contains("FontUnit"))
                              {
                                   if (dv[i]["FontUnit"] != System.DBNull.Value)
                                   {
                                        // When FontUnit is present, the string's font is replaced
                                        // with one built in that unit from the same name, size and
                                        // style. A size of 12 then means 12 pixels when the unit
                                        // is Pixel, instead of 12 points.
                                        GraphicsUnit fUnit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), dv[i]["FontUnit"].ToString());
                                        str.Font = new Font(fName, fSize, fStyle, fUnit);
                                   }
                              }
                              // TextSize is set only when both the TextWidth and TextHeight
                              // columns exist and both cells hold values.
                              if (dv.Table.Columns.Contains("TextWidth") && dv.Table.Columns.Contains("TextHeight"))
                                   if (dv[i]["TextWidth"] != System.DBNull.Value && dv[i]["TextHeight"] != System.DBNull.Value) str.TextSize = new SizeF(Convert.ToSingle(dv[i]["TextWidth"]), Convert.ToSingle(dv[i]["TextHeight"]));

                              if (dv.Table.Columns.Contains("Tag"))
                                   if (dv[i]["Tag"] != System.DBNull.Value) str.Tag = dv[i]["Tag"].ToString();

                              if (dv.Table.Columns.Contains("Locked"))
                                   if (dv[i]["Locked"] != System.DBNull.Value) str.Locked = Convert.ToBoolean(dv[i]["Locked"]);

                              m_Strings.Add(str);
                         }

                         //ﾌﾟﾛﾊﾟﾃｨ
                         if (ds.Tables.Contains("StringInfo"))
                         {
                              DataTable dt = ds.Tables["StringInfo"];

                              // StringInfo entries go only to the strings added by this call, by
                              // Index i - stStr.
                              for (int i = stStr; i < m_Strings.Count; i++)
                              {
                                   string filter = "Index = " + (i - stStr).ToString();
                                   DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        m_Strings[i].Info.Set(rows[j]["Key"], rows[j]["Value"]);
                                   }
                              }
                              dt.Dispose();
                         }
                         dv.Dispose();
                    }
                    #endregion

                    #region Dimension
                    //■ データの読込み
                    if (ds.Tables.Contains("Dimension"))
                    {
                         // stDim marks where this file's dimensions begin in m_Dimensions, for the
                         // DimensionInfo pairing below.
                         int stDim = m_Dimensions.Count;

                         DataView dv = new DataView(ds.Tables["Dimension"], string.Empty, "Index", DataViewRowState.CurrentRows);
                         for (int i = 0; i < dv.Count; i++)
                         {
                              PointF s = new PointF(Convert.ToSingle(dv[i]["SX"]), Convert.ToSingle(dv[i]["SY"]));
                              PointF e = new PointF(Convert.ToSingle(dv[i]["EX"]), Convert.ToSingle(dv[i]["EY"]));
                              string text = dv[i]["Text"].ToString();
                              // Layout and TextLocation must name members of DimLayoutEnum and
                              // DimTextLocationEnum, or hold their numeric text. Offset and
                              // ExtLength must be numbers. These, the four coordinates, Text and
                              // Layer are required for every Dimension row.
                              DimLayoutEnum layout = (DimLayoutEnum)Enum.Parse(typeof(DimLayoutEnum), dv[i]["Layout"].ToString());
                              DimTextLocationEnum textLoc = (DimTextLocationEnum)Enum.Parse(typeof(DimTextLocationEnum), dv[i]["TextLocation"].ToString());
                              float offset = Convert.ToSingle(dv[i]["Offset"]);
                              float extLen = Convert.ToSingle(dv[i]["ExtLength"]);
                              string layer = dv[i]["Layer"].ToString();

                              DimensionObject dim = new DimensionObject(s, e, text, layout, textLoc, offset, extLen, layer);

                              if (dv.Table.Columns.Contains("Id"))
                                   if (dv[i]["Id"] != System.DBNull.Value) dim.Id = Convert.ToInt32(dv[i]["Id"]);

                              // FontName alone gates the font. Once it is present and not null,
                              // FontSize and FontStyle are read without checks and must also hold
                              // values.
                              if (dv.Table.Columns.Contains("FontName"))
                                   if (dv[i]["FontName"] != System.DBNull.Value)
                                   {
                                        string fName = dv[i]["FontName"].ToString();
                                        float fSize = Convert.ToSingle(dv[i]["FontSize"]);
                                        FontStyle fStyle = (FontStyle)Enum.Parse(typeof(FontStyle), dv[i]["FontStyle"].ToString());
                                        // The unit defaults to points, which matches the Font
                                        // constructor without a unit, and is replaced only by a
                                        // FontUnit value.
                                        GraphicsUnit fUnit = GraphicsUnit.Point;
                                        if (dv.Table.Columns.Contains("FontUnit"))
                                             if (dv[i]["FontUnit"] != System.DBNull.Value) fUnit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), dv[i]["FontUnit"].ToString());
                                        dim.Font = new Font(fName, fSize, fStyle, fUnit);
                                   }
                              if (dv.Table.Columns.Contains("Color"))
                                   if (dv[i]["Color"] != System.DBNull.Value) dim.Color = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["Color"]));

                              if (dv.Table.Columns.Contains("Width"))
                                   if (dv[i]["Width"] != System.DBNull.Value) dim.Width = Convert.ToSingle(dv[i]["Width"]);

                              if (dv.Table.Columns.Contains("Style"))
                                   if (dv[i]["Style"] != System.DBNull.Value) dim.Style = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["Style"].ToString());

                              if (dv.Table.Columns.Contains("StartShape"))
                                   if (dv[i]["StartShape"] != System.DBNull.Value) dim.StartShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum), dv[i]["StartShape"].ToString());

                              if (dv.Table.Columns.Contains("EndShape"))
                                   if (dv[i]["EndShape"] != System.DBNull.Value) dim.EndShape = (LineEndShapeEnum)Enum.Parse(typeof(LineEndShapeEnum), dv[i]["EndShape"].ToString());

                              // The end-mark sizes are whole numbers here, unlike the SizeF used
                              // for lines. Convert.ToInt32 rounds a floating-point value to the
                              // nearest integer with halves going to the even neighbour, so 2.5
                              // becomes 2 and 3.5 becomes 4.
                              if (dv.Table.Columns.Contains("StartWidth") && dv.Table.Columns.Contains("StartHeight"))
                                   if (dv[i]["StartWidth"] != System.DBNull.Value && dv[i]["StartHeight"] != System.DBNull.Value) dim.StartSize = new System.Drawing.Size(Convert.ToInt32(dv[i]["StartWidth"]), Convert.ToInt32(dv[i]["StartHeight"]));

                              if (dv.Table.Columns.Contains("EndWidth") && dv.Table.Columns.Contains("EndHeight"))
                                   if (dv[i]["EndWidth"] != System.DBNull.Value && dv[i]["EndHeight"] != System.DBNull.Value) dim.EndSize = new System.Drawing.Size(Convert.ToInt32(dv[i]["EndWidth"]), Convert.ToInt32(dv[i]["EndHeight"]));

                              if (dv.Table.Columns.Contains("Format"))
                                   if (dv[i]["Format"] != System.DBNull.Value) dim.Format = dv[i]["Format"].ToString();

                              // Name is not a constructor argument for dimensions, so it is
                              // optional and set afterwards.
                              if (dv.Table.Columns.Contains("Name"))
                                   if (dv[i]["Name"] != System.DBNull.Value) dim.Name = dv[i]["Name"].ToString();

                              if (dv.Table.Columns.Contains("Tag"))
                                   if (dv[i]["Tag"] != System.DBNull.Value) dim.Tag = dv[i]["Tag"].ToString();

                              if (dv.Table.Columns.Contains("Locked"))
                                   if (dv[i]["Locked"] != System.DBNull.Value) dim.Locked = Convert.ToBoolean(dv[i]["Locked"]);

                              m_Dimensions.Add(dim);
                         }

                         //ﾌﾟﾛﾊﾟﾃｨ
                         if (ds.Tables.Contains("DimensionInfo"))
                         {
                              DataTable dt = ds.Tables["DimensionInfo"];

                              // DimensionInfo entries go only to the dimensions added by this
                              // call, by Index i - stDim.
                              for (int i = stDim; i < m_Dimensions.Count; i++)
                              {
                                   string filter = "Index = " + (i - stDim).ToString();
                                   DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        m_Dimensions[i].Info.Set(rows[j]["Key"], rows[j]["Value"]);
                                   }
                              }
                              dt.Dispose();
                         }
                         dv.Dispose();
                    }
                    #endregion

                    #region Table

                    //■ データの読込み
                    if (ds.Tables.Contains("Table"))
                    {
                         // Only top-level tables are listed in dv: rows with ParentIndex -1,
                         // sorted by Index. Rows with other ParentIndex values are child tables
                         // and are read inside their parent's loop. stTbl marks where this file's
                         // tables begin in m_Tables, for the TableInfo pairing at the end.
                         int stTbl = m_Tables.Count;

                         //親の分割表
                         DataView dv = new DataView(ds.Tables["Table"], "ParentIndex = -1", "Index", DataViewRowState.CurrentRows);
                         // TableCols, TableHeaderText and TableText are fetched without a Contains
                         // check and must all be present whenever a Table table is. TableMergeInfo
                         // is optional and stays null when missing.
                         DataTable dtTableColInfo = ds.Tables["TableCols"];
                         DataTable dtTableHeaderText = ds.Tables["TableHeaderText"];
                         DataTable dtTableText = ds.Tables["TableText"];
                         DataTable dtTableMergeInfo = null;
                         if (ds.Tables.Contains("TableMergeInfo")) dtTableMergeInfo = ds.Tables["TableMergeInfo"];

                         // Each pass builds one top-level TableObject with its column settings,
                         // header text, body text, styles, merges and child tables, and then
                         // divides it. Here i is the table's position in the Index-sorted view and
                         // is the key used in every related table.
                         for (int i = 0; i < dv.Count; i++)
                         {
                              //親の表
                              TableObject tbl = new TableObject();
                              // Unlike the other shapes, the basic table columns, including Id,
                              // Tag and Locked, are read without existence or null checks, so each
                              // must hold a value in every top-level Table row.
                              tbl.Id = Convert.ToInt32(dv[i]["Id"]);
                              tbl.Name = dv[i]["Name"].ToString();
                              tbl.Tag = dv[i]["Tag"].ToString();
                              tbl.Layer = dv[i]["Layer"].ToString();
                              tbl.Locked = Convert.ToBoolean(dv[i]["Locked"]);

                              // NofRow and NofCol size the body text grid below and NofHeader
                              // sizes the header grid, so these counts have to agree with the
                              // TableText and TableHeaderText rows.
                              tbl.NofDivide = Convert.ToInt32(dv[i]["NofDivide"]);
                              tbl.NofHeader = Convert.ToInt32(dv[i]["NofHeader"]);
                              tbl.NofRow = Convert.ToInt32(dv[i]["NofRow"]);
                              tbl.NofCol = Convert.ToInt32(dv[i]["NofCol"]);
                              tbl.LeftTop = new PointF(Convert.ToSingle(dv[i]["X"]), Convert.ToSingle(dv[i]["Y"]));
                              tbl.HeaderHeight = Convert.ToSingle(dv[i]["HeaderHeight"]);
                              tbl.RowHeight = Convert.ToSingle(dv[i]["RowHeight"]);
                              tbl.SpaceW = Convert.ToSingle(dv[i]["SpaceW"]);
                              tbl.SpaceT = Convert.ToSingle(dv[i]["SpaceT"]);


                              //列情報
                              string filter = "Index = " + i.ToString();
                              // Column settings are the TableCols rows whose Index equals the
                              // table's position i, ordered by ColIndex. The number of such rows,
                              // not NofCol, sizes the width, format and alignment arrays.
                              DataRow[] rows = dtTableColInfo.Select(filter, "ColIndex", DataViewRowState.CurrentRows);
                              float[] w = new float[rows.Length];
                              string[] format = new string[rows.Length];
                              ContentAlignment[] align = new ContentAlignment[rows.Length];
                              ContentAlignment[] align2 = new ContentAlignment[rows.Length];

                              for (int j = 0; j < rows.Length; j++)
                              {
                                   w[j] = Convert.ToSingle(rows[j]["Width"]);
                                   align[j] = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), rows[j]["HeaderTextAlign"].ToString());
                                   align2[j] = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), rows[j]["TextAlign"].ToString());
                                   format[j] = rows[j]["Format"].ToString();
                              }
                              tbl.ColWidth = w;
                              tbl.HeaderTextAlign = align;
                              tbl.TextAlign = align2;
                              tbl.ColFormat = format;


                              //項目
                              rows = dtTableHeaderText.Select(filter, "ColIndex", DataViewRowState.CurrentRows);
                              // One TableHeaderText row is kept per column, in ColIndex order, and
                              // its Text holds that column's header lines separated by '|'. Item k
                              // of column j goes to header row k, so with NofHeader 2 a Text of
                              // A|B puts A in row 0 and B in row 1. More items than NofHeader
                              // overrun the matrix and throw, and fewer leave the lower cells
                              // null.
                              if (tbl.NofHeader > 0 && rows.Length > 0)
                              {
                                   string[,] txt = new string[tbl.NofHeader, rows.Length];
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        string[] items = rows[j]["Text"].ToString().Split(new char[] { '|' });
                                        for (int k = 0; k < items.Length; k++)
                                        {
                                             txt[k, j] = items[k];
                                        }
                                   }
                                   tbl.HeaderText = txt;
                              }


                              //値
                              rows = dtTableText.Select(filter, "RowIndex, ColIndex", DataViewRowState.CurrentRows);
                              // The body grid is NofRow by NofCol, and each cell is looked up
                              // among this table's TableText rows, ordered by RowIndex and then
                              // ColIndex.
                              string[,] co = new string[tbl.NofRow, tbl.NofCol];
                              for (int r = 0; r < tbl.NofRow; r++)
                              {
                                   for (int c = 0; c < tbl.NofCol; c++)
                                   {
                                        // First throws InvalidOperationException when no row has
                                        // the requested RowIndex and ColIndex, so every cell of a
                                        // top-level table's grid needs a TableText row. Child
                                        // tables below use FirstOrDefault and allow gaps. Each
                                        // lookup scans the whole row array again.
                                        DataRow dr = rows.First(row => Convert.ToInt32(row["RowIndex"]) == r && Convert.ToInt32(row["ColIndex"]) == c);
                                        if (dr != null) co[r, c] = dr["Text"].ToString();
                                   }
                              }
                              tbl.Text = co;


                              // These style, color and size columns are tested for DBNull but not
                              // for presence, so the Table table must contain each of them. A null
                              // cell leaves that property as the new TableObject had it.
                              if (dv[i]["OuterStyle"] != System.DBNull.Value) tbl.OuterStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["OuterStyle"].ToString());
                              if (dv[i]["InnerStyle"] != System.DBNull.Value) tbl.InnerStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["InnerStyle"].ToString());
                              if (dv[i]["HeaderHorizontalStyle"] != System.DBNull.Value) tbl.HeaderHorizontalStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["HeaderHorizontalStyle"].ToString());
                              if (dv[i]["HeaderVerticalStyle"] != System.DBNull.Value) tbl.HeaderVerticalStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dv[i]["HeaderVerticalStyle"].ToString());
                              if (dv[i]["OuterWidth"] != System.DBNull.Value) tbl.OuterWidth = Convert.ToSingle(dv[i]["OuterWidth"]);
                              if (dv[i]["InnerWidth"] != System.DBNull.Value) tbl.InnerWidth = Convert.ToSingle(dv[i]["InnerWidth"]);
                              if (dv[i]["HeaderHorizontalWidth"] != System.DBNull.Value) tbl.HeaderHorizontalWidth = Convert.ToSingle(dv[i]["HeaderHorizontalWidth"]);
                              if (dv[i]["HeaderVerticalWidth"] != System.DBNull.Value) tbl.HeaderVerticalWidth = Convert.ToSingle(dv[i]["HeaderVerticalWidth"]);
                              if (dv[i]["OuterColor"] != System.DBNull.Value) tbl.OuterColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["OuterColor"]));
                              if (dv[i]["InnerColor"] != System.DBNull.Value) tbl.InnerColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["InnerColor"]));
                              if (dv[i]["HeaderTextColor"] != System.DBNull.Value) tbl.HeaderTextColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["HeaderTextColor"]));
                              if (dv[i]["TextColor"] != System.DBNull.Value) tbl.TextColor = ColorTranslator.FromWin32(Convert.ToInt32(dv[i]["TextColor"]));
                              if (dv[i]["HeaderTextWidth"] != System.DBNull.Value && dv[i]["HeaderTextHeight"] != System.DBNull.Value)
                              {
                                   tbl.HeaderTextSize = new SizeF(Convert.ToSingle(dv[i]["HeaderTextWidth"]), Convert.ToSingle(dv[i]["HeaderTextHeight"]));
                              }
                              if (dv[i]["TextWidth"] != System.DBNull.Value && dv[i]["TextHeight"] != System.DBNull.Value) tbl.TextSize = new SizeF(Convert.ToSingle(dv[i]["TextWidth"]), Convert.ToSingle(dv[i]["TextHeight"]));

                              // The header font is first built without a unit, which means points,
                              // and is rebuilt with HeaderFontUnit when that cell has a value. The
                              // body font below follows the same two steps with FontUnit.
                              if (dv[i]["HeaderFontName"] != System.DBNull.Value)
                              {
                                   string fName = dv[i]["HeaderFontName"].ToString();
                                   float fSize = Convert.ToSingle(dv[i]["HeaderFontSize"]);
                                   FontStyle fStyle = (FontStyle)Enum.Parse(typeof(FontStyle), dv[i]["HeaderFontStyle"].ToString());
                                   tbl.HeaderFont = new Font(fName, fSize, fStyle);
                                   if (dv[i]["HeaderFontUnit"] != System.DBNull.Value)
                                   {
                                        GraphicsUnit fUnit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), dv[i]["HeaderFontUnit"].ToString());
                                        tbl.HeaderFont = new Font(fName, fSize, fStyle, fUnit);
                                   }
                              }
                              if (dv[i]["FontName"] != System.DBNull.Value)
                              {
                                   string fName = dv[i]["FontName"].ToString();
                                   float fSize = Convert.ToSingle(dv[i]["FontSize"]);
                                   FontStyle fStyle = (FontStyle)Enum.Parse(typeof(FontStyle), dv[i]["FontStyle"].ToString());
                                   tbl.Font = new Font(fName, fSize, fStyle);
                                   if (dv[i]["FontUnit"] != System.DBNull.Value)
                                   {
                                        GraphicsUnit fUnit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), dv[i]["FontUnit"].ToString());
                                        tbl.Font = new Font(fName, fSize, fStyle, fUnit);
                                   }
                              }


                              //結合
                              if (dtTableMergeInfo != null)
                              {
                                   // Merge rows belong to this table when their Index equals its
                                   // view position. The empty sort string keeps the merge table's
                                   // own row order.
                                   rows = dtTableMergeInfo.Select(filter, "", DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        bool isHeader = Convert.ToBoolean(rows[j]["IsHeader"]);
                                        int rowStart = Convert.ToInt32(rows[j]["RowStart"]);
                                        int rowEnd = Convert.ToInt32(rows[j]["RowEnd"]);
                                        int colStart = Convert.ToInt32(rows[j]["ColStart"]);
                                        int colEnd = Convert.ToInt32(rows[j]["ColEnd"]);
                                        ContentAlignment align3 = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), rows[j]["TextAlign"].ToString());
                                        string txt = rows[j]["Text"].ToString();

                                        // The bounds are passed in the order rowStart, rowEnd,
                                        // colStart, colEnd. IsHeader sends the cell to
                                        // HeaderMergeCells and otherwise to MergeCells, so header
                                        // and body merges are kept in separate lists.
                                        MergeCell mc = new MergeCell(new int[] { rowStart, rowEnd, colStart, colEnd });
                                        mc.TextAlign = align3;
                                        mc.Text = txt;
                                        if (isHeader) tbl.HeaderMergeCells.Add(mc);
                                        else tbl.MergeCells.Add(mc);
                                   }
                              }


                              //子の分割表
                              DataView dv2 = new DataView(ds.Tables["Table"], "ParentIndex = " + i.ToString(), "", DataViewRowState.CurrentRows);
                              // Child tables are the Table rows whose ParentIndex equals the
                              // parent's position i in the top-level view. Their own Index values
                              // are separate from that position and are used only to find their
                              // column settings and text.
                              for (int j = 0; j < dv2.Count; j++)
                              {
                                   //Index, StartRow, StartCol を取得
                                   int childIdx = Convert.ToInt32(dv2[j]["Index"]);
                                   // childIdx is the child's own Index, which selects its
                                   // TableCols and TableText rows. StartRow and StartCol are
                                   // passed with the parent table to the AddedTable constructor.
                                   int sRow = Convert.ToInt32(dv2[j]["StartRow"]);
                                   int sCol = Convert.ToInt32(dv2[j]["StartCol"]);

                                   //子の表
                                   AddedTable addedTable = new AddedTable(tbl, sRow, sCol);
                                   // As for the parent, the child's identity and layout columns
                                   // are read without null checks and must hold values.
                                   addedTable.Id = Convert.ToInt32(dv2[j]["Id"]);
                                   addedTable.Name = dv2[j]["Name"].ToString();
                                   addedTable.Tag = dv2[j]["Tag"].ToString();
                                   addedTable.Layer = dv2[j]["Layer"].ToString();
                                   addedTable.Locked = Convert.ToBoolean(dv2[j]["Locked"]);

                                   addedTable.NofDivide = Convert.ToInt32(dv2[j]["NofDivide"]);
                                   addedTable.NofHeader = Convert.ToInt32(dv2[j]["NofHeader"]);
                                   addedTable.NofRow = Convert.ToInt32(dv2[j]["NofRow"]);
                                   addedTable.NofCol = Convert.ToInt32(dv2[j]["NofCol"]);
                                   addedTable.LeftTop = new PointF(Convert.ToSingle(dv2[j]["X"]), Convert.ToSingle(dv2[j]["Y"]));
                                   addedTable.HeaderHeight = Convert.ToSingle(dv2[j]["HeaderHeight"]);
                                   addedTable.RowHeight = Convert.ToSingle(dv2[j]["RowHeight"]);
                                   addedTable.SpaceW = Convert.ToSingle(dv2[j]["SpaceW"]);
                                   addedTable.SpaceT = Convert.ToSingle(dv2[j]["SpaceT"]);
                                   addedTable.SetSize(true);


                                   //列情報
                                   string filter2 = "Index = " + childIdx.ToString();
                                   // Only Width, TextAlign and Format are read for a child's
                                   // columns. HeaderTextAlign is not used, and no header text or
                                   // merge rows are read for children.
                                   DataRow[] rows2 = dtTableColInfo.Select(filter2, "ColIndex", DataViewRowState.CurrentRows);
                                   float[] w2 = new float[rows2.Length];
                                   string[] format2 = new string[rows2.Length];
                                   ContentAlignment[] align4 = new ContentAlignment[rows2.Length];

                                   for (int k = 0; k < rows2.Length; k++)
                                   {
                                        w2[k] = Convert.ToSingle(rows2[k]["Width"]);
                                        align4[k] = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), rows2[k]["TextAlign"].ToString());
                                        format2[k] = rows2[k]["Format"].ToString();
                                   }
                                   addedTable.ColWidth = w2;
                                   addedTable.TextAlign = align4;
                                   addedTable.ColFormat = format2;


                                   //値
                                   rows2 = dtTableText.Select(filter2, "RowIndex, ColIndex", DataViewRowState.CurrentRows);
                                   string[,] co2 = new string[addedTable.NofRow, addedTable.NofCol];
                                   for (int r = 0; r < addedTable.NofRow; r++)
                                   {
                                        for (int c = 0; c < addedTable.NofCol; c++)
                                        {
                                             // FirstOrDefault returns null for a missing cell and
                                             // the null check then leaves that cell null, so a
                                             // child's TableText rows may skip cells without
                                             // failing the load.
                                             DataRow dr = rows2.FirstOrDefault(row => Convert.ToInt32(row["RowIndex"]) == r && Convert.ToInt32(row["ColIndex"]) == c);
                                             if (dr != null) co2[r, c] = dr["Text"].ToString();
                                        }
                                   }


                                   //色、文字、太さは表から取得
                                   addedTable.OuterStyle = tbl.OuterStyle;
                                   // The child's line styles, widths, colors, text size and font
                                   // come from the parent rather than from the child's own row.
                                   // This relies on the parent's style having been loaded above,
                                   // before this loop. The header line styles, header colors and
                                   // header font are not copied.
                                   addedTable.InnerStyle = tbl.InnerStyle;
                                   addedTable.OuterWidth = tbl.OuterWidth;
                                   addedTable.InnerWidth = tbl.InnerWidth;
                                   addedTable.OuterColor = tbl.OuterColor;
                                   addedTable.InnerColor = tbl.InnerColor;
                                   addedTable.TextColor = tbl.TextColor;
                                   addedTable.TextSize = tbl.TextSize;
                                   addedTable.Font = tbl.Font;

                                   addedTable.Text = co2;

                                   // Children are attached to the parent's AddedTables in the
                                   // order the view returns them, which with an empty sort string
                                   // is the Table table's own row order.
                                   tbl.AddedTables.Add(addedTable);
                              }

                              //分割が2以上なら分割する
                              if (tbl.NofDivide > 1)
                              {
                                   // Divide runs only after every child table is attached, and
                                   // only for two or more parts, so a NofDivide of 0 or 1 leaves
                                   // the table whole.
                                   tbl.Divide(tbl.NofDivide);
                              }

                              // The parent enters m_Tables only once its children, merges and
                              // division are complete. Children are held by their parent and are
                              // not added to m_Tables themselves.
                              m_Tables.Add(tbl);
                         }

                         //ﾌﾟﾛﾊﾟﾃｨ
                         if (ds.Tables.Contains("TableInfo"))
                         {
                              // TableInfo is paired only with the top-level tables added by this
                              // call, by their position relative to stTbl, so child tables never
                              // receive Info entries here.
                              DataTable dt = ds.Tables["TableInfo"];

                              for (int i = stTbl; i < m_Tables.Count; i++)
                              {
                                   string filter = "Index = " + (i - stTbl).ToString();
                                   DataRow[] rows = dt.Select(filter, string.Empty, DataViewRowState.CurrentRows);
                                   for (int j = 0; j < rows.Length; j++)
                                   {
                                        m_Tables[i].Info.Set(rows[j]["Key"], rows[j]["Value"]);
                                   }
                              }
                              dt.Dispose();
                         }
                         dv.Dispose();
                    }

                    #endregion
               }
               catch (Exception ex)
               {
                    // Every exception from the try is wrapped in a new ApplicationException,
                    // including the ApplicationException and ArgumentException thrown above. Its
                    // message is the original message followed by the class name and Load in
                    // parentheses, and the original stays available as InnerException.
                    string message = ex.Message + "(" + ClassName + ".Load)";
                    throw new ApplicationException(message, ex);
               }
               finally
               {
                    // ds is created before the try, so it is disposed here on success, on failure
                    // and on the early licence return.
                    if (ds != null)
                         ds.Dispose();

                    // The reader is closed again only when the try did not reach its own Close
                    // call, which happens when ReadXml or an earlier step threw.
                    if (tr != null && tr.ReadState != ReadState.Closed)
                         tr.Close();

                    // FileStream.Close may be called more than once, so the stream is closed here
                    // whenever it was opened, even if the try already closed it.
                    if (fs != null)
                         fs.Close();

                    // オフセットの初期化は必ず行う。
                    m_X = m_OffsetX;
                    // The view offset m_X and m_Y is reset to m_OffsetX and m_OffsetY on every
                    // exit, so after any load, including a failed or refused one, the drawing is
                    // shown from the configured offset.
                    m_Y = m_OffsetY;

                    // Change events are re-enabled only after all shapes are in place or the load
                    // has given up.
                    m_IgnoreChangeEvent = false;

                    // 元に戻すデータの破棄（履歴を残して読み直すときは変更ありのまま）
                    if (clearStack)
                    {
                         // With clearStack the undo and redo stacks are emptied and m_Changed is
                         // set to false, so the loaded drawing counts as unmodified. Without it
                         // the history and the change flag are left as they were.
                         m_UndoStack.Clear();
                         m_RedoStack.Clear();

                         m_Changed = false;
                    }

                    // Invalidate asks for a repaint, so the panel shows the loaded shapes, or
                    // whatever state a failed load left behind.
                    this.Invalidate();
               }
          }
          #endregion
     }
}
