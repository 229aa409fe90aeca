/*
 * Writes the panel's drawing objects to a Shift-JIS XML file and packs files into, or unpacks them
 * from, a zip archive whose entry names use Shift-JIS. Save asks each object collection for its
 * DataTables, adds them to one DataSet in a fixed order and writes it as indented XML. It then
 * resets the change flag and, if asked, the undo and redo stacks. SaveZip builds a temporary
 * tmp.zip beside the first input file, deletes the inputs and renames the archive to the target.
 * LoadZip extracts an archive, passes the expected XML file to Load and then deletes that file.
 * Every public method checks the edition first and, when the check fails, shows a warning and
 * returns without throwing.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace SYRALIO
{
    public partial class DrawingPanel : System.Windows.Forms.PictureBox
    {
        /// <summary>
        /// 保存 （.zip ファイル形式）
        /// </summary>
        /// <param name="fileName"></param>
        public void SaveZip(string fileName, string[] files)
        {
            try
            {
                // The comparison ignores case, so any casing of STANDARD takes the license branch.
                // Other editions skip the license check and are limited by object count instead.
                if (Edition.ToUpper() == "STANDARD")
                {
                    if (IsInvalid == true)
                    {
                        string buf = "ﾗｲｾﾝｽｷｰが不正です。";
                        MessageBox.Show(buf, "DrawingPnael", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Returning here leaves the caller with no exception, and no file is
                        // created or removed.
                        return;
                    }
                }
                else
                {
                    // The limit is exclusive. With a MaxObject of 100, a panel holding 100 objects
                    // is saved and one holding 101 is refused.
                    if (this.NofObject > DrawingPanel.MaxObject)
                    {
                        string buf = "ｻﾝﾌﾟﾙ版の上限ﾃﾞｰﾀ数を超えています。";
                        MessageBox.Show(buf, "DrawingPnael", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // The temporary archive goes in the folder of the first input file, whatever
                // folder fileName names.
                string path = Path.GetDirectoryName(files[0]);
                // Update mode creates tmp.zip if it is absent and adds to it if it is present. Any
                // tmp.zip left in that folder is removed first so that no old entries are carried
                // into the result.
                string zipFile = path + @"\tmp.zip";
                if (File.Exists(zipFile)) File.Delete(zipFile);
                for (int i = 0; i < files.Length; i++)
                {
                    string fname = Path.GetFileName(files[i]);
                    // The archive is reopened for each file. Disposing it at the end of each pass
                    // writes the entry to disk, and the next Update-mode open reads back the
                    // entries already stored.
                    using(ZipArchive archive = ZipFile.Open(zipFile, ZipArchiveMode.Update, Encoding.GetEncoding("shift_jis")))
                    {
                        // Only the file name is kept as the entry name, so folder structure from
                        // the inputs is not reproduced inside the archive.
                        archive.CreateEntryFromFile(files[i], fname);
                    }
                    // A source file is deleted only after its entry has been written. If a later
                    // file fails, the earlier inputs are already gone but are kept in tmp.zip.
                    if (File.Exists(files[i])) File.Delete(files[i]);
                }
                if (File.Exists(zipFile))
                {
                    // File.Move throws when the destination exists, so an older target file is
                    // removed before the rename.
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    File.Move(zipFile, fileName);
                }
            }
            catch(Exception ex)
            {
                // Only the message text is passed on here, unlike Save, which keeps the original
                // exception as the inner one.
                throw new System.ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// 読み込み （.zip ファイル形式）
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadZip(string fileName, string extractFileName = "")
        {
            try
            {
                // Only the STANDARD edition is checked here. Loading has no object-count limit for
                // other editions.
                if (Edition.ToUpper() == "STANDARD")
                {
                    if (IsInvalid == true)
                    {
                        string buf = "ﾗｲｾﾝｽｷｰが不正です。";
                        MessageBox.Show(buf, "DrawingPnael", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                string path = Path.GetDirectoryName(fileName);
                string xml = @"tmp.xml";
                string extractFile = path + "\\" + xml;
                // For example, with an extractFileName of E\data.xml, the archive is extracted
                // into E, and E\data.xml is loaded only if the archive holds a top-level entry
                // named data.xml.
                if (extractFileName != string.Empty)
                {
                    extractFile = extractFileName;
                    path = Path.GetDirectoryName(extractFile);
                }
                // ExtractToDirectory throws if an entry's file already exists, so a stale copy is
                // removed first. Copies of the archive's top-level entries are cleared as well.
                if (File.Exists(extractFile)) File.Delete(extractFile);
                using (ZipArchive archive = ZipFile.Open(fileName, ZipArchiveMode.Read, Encoding.GetEncoding("shift_jis")))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string target = Path.Combine(path, entry.Name);
                        // Directory entries have an empty Name, and entries inside subfolders have
                        // a FullName different from Name, so only top-level file entries are
                        // cleared. If a copy of a nested entry already exists, ExtractToDirectory
                        // throws and the load fails.
                        if (entry.Name.Length > 0 && entry.FullName == entry.Name && File.Exists(target)) File.Delete(target);
                    }
                }
                // Entry names are decoded with Shift-JIS, the same encoding SaveZip uses to write
                // them.
                ZipFile.ExtractToDirectory(fileName, path, Encoding.GetEncoding("shift_jis"));
                // If the archive has no entry matching extractFile, nothing is loaded and no error
                // is raised.
                if (File.Exists(extractFile)) Load(extractFile, false);
                // Only the loaded XML file is removed. Any other entries stay extracted in the
                // folder.
                if (File.Exists(extractFile)) File.Delete(extractFile);
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 保存 （.xml ファイル形式）
        /// </summary>
        /// <param name="fileName"></param>
        public void Save(string fileName)
        {
            Save(fileName, true);
        }

        /// <summary>
        /// 保存 
        /// </summary>
        /// <param name="fileName"></param>
        public void Save(string fileName, bool clearStack)
        {
            DataSet ds = null;
            DataTable dtSystem = null;
            DataTable dtJobInfo = null;
            DataTable dtGridLineProp = null;
            DataTable dtBaseLineProp = null;
            DataTable dtBaseLineInfo = null;
            DataTable dtPointProp = null;
            DataTable dtPointInfo = null;
            DataTable dtLineProp = null;
            DataTable dtLineOpens = null;
            DataTable dtLineInfo = null;
            DataTable dtPolylineProp = null;
            DataTable dtPolylinePoint = null;
            DataTable dtPolylineInfo = null;
            DataTable dtCircleProp = null;
            DataTable dtCircleInfo = null;
            DataTable dtArcProp = null;
            DataTable dtArcInfo = null;
            DataTable dtRectangleProp = null;
            DataTable dtRectInfo = null;
            DataTable dtPolyProp = null;
            DataTable dtPolyPoint = null;
            DataTable dtPolyInfo = null;
            DataTable dtStrProp = null;
            DataTable dtStrInfo = null;
            DataTable dtDimProp = null;
            DataTable dtDimInfo = null;
            DataTable dtTableProp = null;
            DataTable dtTableColInfo = null;
            DataTable dtTableHeaderText = null;
            DataTable dtTableText = null;
            DataTable dtTableMergeInfo = null;
            DataTable dtTableInfo = null;


            FileStream fs = null;
            XmlTextWriter sw = null;


            try
            {
                if (Edition.ToUpper() == "STANDARD")
                {
                    if (IsInvalid == true)
                    {
                        string buf = "ﾗｲｾﾝｽｷｰが不正です。";
                        MessageBox.Show(buf, "DrawingPnael", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    if (this.NofObject > DrawingPanel.MaxObject)
                    {
                        string buf = "ｻﾝﾌﾟﾙ版の上限ﾃﾞｰﾀ数を超えています。";
                        MessageBox.Show(buf, "DrawingPnael", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                //** DataSet/DataTableの生成 **
                ds = new DataSet(m_ClassName);

                // 書き込みファイルの状態
                dtSystem = GetSystemInfo();
                // Every table is fetched before any is added. Tables.Add throws on a null table,
                // on a name already present in the DataSet and on a table that belongs to another
                // DataSet, so each getter must return a distinct, free table.
                dtJobInfo = GetJobInfo();

                // グリッド線
                dtGridLineProp = m_GridLines.GetProperties();          // GridLine

                // ベース線
                dtBaseLineProp = m_BaseLines.GetProperties();          // BaseLine
                dtBaseLineInfo = m_BaseLines.GetInfo();                // BaseLineCount

                // 点
                dtPointProp = m_Points.GetProperties();                // Point
                dtPointInfo = m_Points.GetInfo();                      // PointCounter

                // 線
                dtLineProp = m_Lines.GetProperties();                  // Line
                dtLineOpens = m_Lines.GetOpens();                      // Line
                dtLineInfo = m_Lines.GetInfo();                        // Line

                // ポリライン
                dtPolylineProp = m_Polylines.GetProperties();          // Polyline
                dtPolylinePoint = m_Polylines.GetPoints();             // Polyline Point
                dtPolylineInfo = m_Polylines.GetInfo();                // Polyline

                // 円
                dtCircleProp = m_Circles.GetProperties();              // Circle
                dtCircleInfo = m_Circles.GetInfo();                    // Circle

                // 円弧
                dtArcProp = m_Arcs.GetProperties();                    // Arc
                dtArcInfo = m_Arcs.GetInfo();                          // Arc

                // 矩形
                dtRectangleProp = m_Rectangles.GetProperties();        // Rectangle
                dtRectInfo = m_Rectangles.GetInfo();                   // Rectangle

                // 多角形
                dtPolyProp = m_Polygons.GetProperties();               // Polygon
                dtPolyPoint = m_Polygons.GetPoints();                  // Polygon Point
                dtPolyInfo = m_Polygons.GetInfo();                     // Polygon

                // 文字
                dtStrProp = m_Strings.GetProperties();                 // String
                dtStrInfo = m_Strings.GetInfo();                       // String

                // 寸法
                dtDimProp = m_Dimensions.GetProperties();              // Dimension
                dtDimInfo = m_Dimensions.GetInfo();                    // Dimension

                // 表
                dtTableProp = m_Tables.GetProperties();                // Table
                dtTableColInfo = m_Tables.GetColInfo();                // Table Col
                dtTableHeaderText = m_Tables.GetHeaderText();          // Table Header Text
                dtTableText = m_Tables.GetText();                      // Table Text
                dtTableMergeInfo = m_Tables.GetMergeInfo();            // Table Merge
                dtTableInfo = m_Tables.GetInfo();                      // Table Info


                // DataSetに追加
                ds.Tables.Add(dtSystem);
                // Tables are written to the XML in the order they are added here, so this sequence
                // fixes the layout of the saved file.
                ds.Tables.Add(dtJobInfo);

                ds.Tables.Add(dtGridLineProp);

                ds.Tables.Add(dtBaseLineProp);
                ds.Tables.Add(dtBaseLineInfo);

                ds.Tables.Add(dtPointProp);
                ds.Tables.Add(dtPointInfo);

                ds.Tables.Add(dtLineProp);
                ds.Tables.Add(dtLineOpens);
                ds.Tables.Add(dtLineInfo);

                ds.Tables.Add(dtPolylineProp);
                ds.Tables.Add(dtPolylinePoint);
                ds.Tables.Add(dtPolylineInfo);

                ds.Tables.Add(dtCircleProp);
                ds.Tables.Add(dtCircleInfo);

                ds.Tables.Add(dtArcProp);
                ds.Tables.Add(dtArcInfo);

                ds.Tables.Add(dtRectangleProp);
                ds.Tables.Add(dtRectInfo);

                ds.Tables.Add(dtPolyProp);
                ds.Tables.Add(dtPolyPoint);
                ds.Tables.Add(dtPolyInfo);

                ds.Tables.Add(dtStrProp);
                ds.Tables.Add(dtStrInfo);

                ds.Tables.Add(dtDimProp);
                ds.Tables.Add(dtDimInfo);

                ds.Tables.Add(dtTableProp);
                ds.Tables.Add(dtTableColInfo);
                ds.Tables.Add(dtTableHeaderText);
                ds.Tables.Add(dtTableText);
                ds.Tables.Add(dtTableMergeInfo);
                ds.Tables.Add(dtTableInfo);


                // FileMode.Create makes a new file or truncates an existing one at fileName.
                fs = new FileStream(fileName, FileMode.Create);
                // The encoding passed to the writer sets the encoding named in the XML declaration
                // and used for the text.
                sw = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));
                sw.Formatting = System.Xml.Formatting.Indented;
                // WriteStartDocument emits the XML declaration before the DataSet content.
                sw.WriteStartDocument();
                ds.WriteXml(sw);
                // Closing the XmlTextWriter also closes the FileStream under it, so the fs.Close
                // that follows has no further effect.
                sw.Close();
                fs.Close();

                // UNDOスタック
                if (clearStack == true)
                {
                    // The stacks are emptied only after the file has been written. A failed write
                    // leaves the undo and redo history unchanged.
                    m_UndoStack.Clear();
                    // REDOスタック
                    m_RedoStack.Clear();
                }

                // データ変更処理
                m_Changed = false;


            }
            catch (Exception ex)
            {
                // The method name is appended to the message, and the original exception is kept
                // as the inner one for callers.
                string buffer = ex.Message + "(" + this.ClassName + ".Save" + ")";
                throw new System.ApplicationException(buffer, ex);
            }
            finally
            {
                // This runs on success, on failure and after the early edition returns. At that
                // point the tables still hold whatever was assigned before the exit, and
                // unassigned ones are null.
                if (ds != null) ds.Dispose();
                if (dtSystem != null) dtSystem = null;
                if (dtJobInfo != null) dtJobInfo = null;
                if (dtGridLineProp != null) dtGridLineProp.Dispose();

                if (dtBaseLineProp != null) dtBaseLineProp.Dispose();
                if (dtBaseLineInfo != null) dtBaseLineInfo.Dispose();

                if (dtPointProp != null) dtPointProp.Dispose();
                if (dtPointInfo != null) dtPointInfo.Dispose();

                if (dtLineProp != null) dtLineProp.Dispose();
                if (dtLineOpens != null) dtLineOpens.Dispose();
                if (dtLineInfo != null) dtLineInfo.Dispose();

                if (dtPolylineProp != null) dtPolylineProp.Dispose();
                if (dtPolylinePoint != null) dtPolylinePoint.Dispose();
                if (dtPolylineInfo != null) dtPolylineInfo.Dispose();

                if (dtCircleProp != null) dtCircleProp.Dispose();
                if (dtCircleInfo != null) dtCircleInfo.Dispose();

                if (dtArcProp != null) dtArcProp.Dispose();
                if (dtArcInfo != null) dtArcInfo.Dispose();

                if (dtRectangleProp != null) dtRectangleProp.Dispose();
                if (dtRectInfo != null) dtRectInfo.Dispose();

                if (dtPolyProp != null) dtPolyProp.Dispose();
                if (dtPolyPoint != null) dtPolyPoint.Dispose();
                if (dtPolyInfo != null) dtPolyInfo.Dispose();

                if (dtStrProp != null) dtStrProp.Dispose();
                if (dtStrInfo != null) dtStrInfo.Dispose();

                if (dtDimProp != null) dtDimProp.Dispose();
                if (dtDimInfo != null) dtDimInfo.Dispose();
                
                if (dtTableProp != null) dtTableProp.Dispose();
                if (dtTableColInfo != null) dtTableColInfo.Dispose();
                if (dtTableHeaderText != null) dtTableHeaderText.Dispose();
                if (dtTableText != null) dtTableText.Dispose();
                if (dtTableMergeInfo != null) dtTableMergeInfo.Dispose();
                if (dtTableInfo != null) dtTableInfo.Dispose();


                // The WriteState check skips Close when the writer was already closed on the
                // success path.
                if (sw != null && sw.WriteState != WriteState.Closed) sw.Close();
                if (fs != null) fs.Close();


            }
        }
    }
}
