/*
 * Fills ClosedXML copies of Excel templates with thermal envelope data drawn from an Esc object,
 * and reads a fixture list from a workbook back into a DataTable. The folder constructor splits
 * Esc.ExcelSheet into template paths under the application's Template folder and output paths in
 * the given folder. CreatePartSheet and CreateResultSheet then copy a template to its output path,
 * write values at fixed cell addresses, save, and append each saved path once to OutputFiles.
 * Esc.Organization decides which writer runs, and part sheets hold eight types per workbook,
 * placed by the Get*Index helpers. Every failure is rethrown as an ApplicationException carrying
 * only the original message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;
using ClosedXML.Excel;

namespace Escape
{
  /// <summary>
  /// Excel操作用クラス
  /// </summary>
  public class Excel
  {

    /// <summary>
    /// Source of every list, table and job value written to the sheets. Both constructors set it.
    /// </summary>
    Esc m_Esc = null;
    /// <summary>
    /// Stays null with the single-argument constructor. It is only passed through to the Esc list
    /// and table queries.
    /// </summary>
    DrawingPanel m_Dp=null;

    /// <summary>
    /// 部位、部位の種類毎の熱貫流率
    /// </summary>
    string m_PartFileSource = string.Empty;
    /// <summary>
    /// 計算結果用エクセルシート
    /// 結果表シート、２階以上の平面図形シート（最大３層）、平面図形シート（最大４層）、基礎伏図シート（最大３層）
    /// </summary>
    string m_ResultFileSource = string.Empty;

    /// <summary>
    /// 部位、部位の種類毎の熱貫流率
    /// </summary>
    string m_PartFile = string.Empty;
    /// <summary>
    /// 計算結果用エクセルシート
    /// 結果表シート、２階以上の平面図形シート（最大３層）、平面図形シート（最大４層）、基礎伏図シート（最大３層）
    /// </summary>
    string m_ResultFile = string.Empty;

    /// <summary>
    /// レポートファイル（複数処理する場合の登録子ファイル２つ含む）
    /// </summary>
    List<string> m_OutputFiles = new List<string>();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="esc"></param>
    public Excel(Esc esc)
    {
      // Only m_Esc is set, so every path stays empty. This form fits ImportFixtureTable, which
      // takes its own file name. The Create methods would throw FileNotFoundException, because
      // File.Exists returns false for an empty path.
      m_Esc = esc;
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="esc"></param>
    /// <param name="dp"></param>
    /// <param name="folder"></param>
    public Excel(Esc esc, DrawingPanel dp,string folder)
    {
      m_Esc = esc;
      m_Dp = dp;

      // ExcelSheet holds one or two template file names joined by a full-width plus sign. For
      // example, "P.xlsx＋R.xlsx" makes P the part template and R the result template.
      string[] files = m_Esc.ExcelSheet.Split('＋');
      // Only exactly two names produce a part template. Any other count uses just the first name
      // as the result template and leaves both part paths empty.
      if (files.Length == 2)
      {
        // Templates are read from the Template subfolder of the startup path. Outputs keep the
        // template's file name but go into the caller's folder.
        m_PartFileSource = Application.StartupPath + "\\Template\\" + files[0];
        m_ResultFileSource = Application.StartupPath + "\\Template\\" + files[1];

        m_PartFile = folder + "\\" + files[0];
        m_ResultFile = folder + "\\" + files[1];
      }
      else
      {
        // With no part path, CreatePartSheet throws FileNotFoundException whenever the
        // organization selects the part writer.
        m_ResultFile = folder + "\\" + files[0];
        m_ResultFileSource = Application.StartupPath + "\\Template\\" + files[0];
      }
    }

    /// <summary>
    /// 部位ファイル名
    /// </summary>
    public string PartFileName
    {
      get { return m_PartFile; }
    }
    /// <summary>
    /// 計算ファイル名
    /// </summary>
    public string ResultFileName
    {
      get { return m_ResultFile; }
    }
    /// <summary>
    /// レポートファイル（複数処理する場合の登録子ファイル２つ含む）
    /// </summary>
    public List<string> OutputFiles
    {
      // The same list instance is returned each time, so callers see every path that later Create
      // calls add. Each path appears at most once.
      get { return m_OutputFiles; }
    }

    /// <summary>
    /// 登録リストのインポート
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="clearAll"></param>
    /// <returns></returns>
    public DataTable ImportFixtureTable(string fileName, bool clearAll)
    {
      // Reads the first worksheet from row 16 downward into a copy of Esc.MtFixture. A row is
      // added only when no current row already matches its maker, series, Ui and six eta values.
      // Esc.MtFixture itself is never modified; the caller gets the copy.
      XLWorkbook workbook = null;
      frmWaiting frm = null;

      try
      {
        workbook = new XLWorkbook(fileName);
        IXLWorksheet sheet = workbook.Worksheet(1);
        IXLRow lastRow = sheet.LastRowUsed();

        // With clearAll the copy starts empty, so the result holds only sheet rows. Duplicate rows
        // within the sheet are still collapsed.
        DataTable dt = m_Esc.MtFixture.Copy();
        if (clearAll) dt.Clear();

        // Data starts at row 16, and row 7 holds the header values for columns 9 to 18. Reading
        // stops at the first row whose column 2 is empty, even if used rows follow it.
        int rowIndex = 16;
        int rowCount = lastRow.RowNumber();

        frm = new frmWaiting();
        frm.ShowCancelButton = false;
        frm.PgbMin = 0;
        // The progress range counts rows 16 through the last used row inclusive. A last used row
        // of 40 gives a maximum of 25.
        frm.PgbMax = rowCount - rowIndex + 1;
        frm.PgbValue = 0;
        frm.Show();
        frm.Refresh();

        // Pre-reading column 2 skips the loop entirely when the first data row is empty. Inside
        // the loop the same cell is read again, and the break is what actually ends it.
        string maker = sheet.Cell(rowIndex, 2).Value.ToString();
        int id = 0;

        while (maker != string.Empty)
        {
          // id is the zero-based count of rows read, including rows skipped as duplicates. It
          // drives the progress bar and the F_Order suffix.
          frm.PgbValue = id;
          maker = sheet.Cell(rowIndex, 2).Value.ToString();
          if (maker == string.Empty) break;
          string series = sheet.Cell(rowIndex, 3).Value.ToString();
          string type = sheet.Cell(rowIndex, 4).Value.ToString();
          string style = sheet.Cell(rowIndex, 5).Value.ToString();
          string material = sheet.Cell(rowIndex, 6).Value.ToString();
          string glass = sheet.Cell(rowIndex, 7).Value.ToString();
          string basis = sheet.Cell(rowIndex, 20).Value.ToString();
          // Ui is found from the "0" marks in columns 9 to 18. For each column whose cell text is
          // exactly "0", Ui becomes that column's numeric header in row 7. Later columns overwrite
          // earlier ones, so the rightmost marked column wins. For example, a "0" in column 12
          // with "2.33" in row 7 gives ui 2.33.
          float ui = 0;
          for (int i = 9; i <= 18; i++)
          {
            if (sheet.Cell(rowIndex, i).Value.ToString() == "0")
            {
              string head = sheet.Cell(7, i).Value.ToString();
              if (Microsoft.VisualBasic.Information.IsNumeric(head)) ui = System.Convert.ToSingle(head);
            }
          }
          // Column 19 is the fallback. It is used when no column is marked, when the marked header
          // is not numeric, or when that header is itself zero.
          if (ui == 0)
          {
            string head = sheet.Cell(rowIndex, 19).Value.ToString();
            if (Microsoft.VisualBasic.Information.IsNumeric(head)) ui = System.Convert.ToSingle(head);
          }
          // Each eta cell goes through float.TryParse, which leaves 0 for blank or non-numeric
          // text. A blank eta therefore matches stored rows whose value is 0.
          float eta00 = 0;
          float.TryParse(sheet.Cell(rowIndex, 21).Value.ToString(), out eta00);
          float eta01 = 0;
          float.TryParse(sheet.Cell(rowIndex, 22).Value.ToString(), out eta01);
          float eta02 = 0;
          float.TryParse(sheet.Cell(rowIndex, 22).Value.ToString(), out eta02);
          float eta10 = 0;
          float.TryParse(sheet.Cell(rowIndex, 23).Value.ToString(), out eta10);
          float eta11 = 0;
          float.TryParse(sheet.Cell(rowIndex, 24).Value.ToString(), out eta11);
          float eta12 = 0;
          float.TryParse(sheet.Cell(rowIndex, 25).Value.ToString(), out eta12);

          // Only maker, series, Ui and the eta values form the match key. A row that differs only
          // in type, style, material, glass or basis counts as already present and is not added.
          string filter = "F_Maker = '" + maker + "' AND F_Series = '" + series + "' AND F_Ui = " + ui.ToString()
            + " AND F_Eta00 = " + eta00.ToString()
            + " AND F_Eta01 = " + eta01.ToString()
            + " AND F_Eta02 = " + eta02.ToString()
            + " AND F_Eta10 = " + eta10.ToString()
            + " AND F_Eta11 = " + eta11.ToString()
            + " AND F_Eta12 = " + eta12.ToString();
          // CurrentRows includes rows added earlier in this loop. When the sheet repeats a key,
          // only its first occurrence is kept.
          DataRow[] folRows = dt.Select(filter, "", DataViewRowState.CurrentRows);
          if (folRows.Length == 0)
          {
            DataRow mtRow = dt.NewRow();
            mtRow["F_Maker"] = maker;
            mtRow["F_Series"] = series;
            mtRow["F_Type"] = type;
            mtRow["F_Style"] = style;
            mtRow["F_Material"] = material;
            mtRow["F_Glass"] = glass;
            mtRow["F_Basis"] = basis;
            mtRow["F_Ui"] = ui;
            mtRow["F_Eta00"] = eta00;
            mtRow["F_Eta01"] = eta01;
            mtRow["F_Eta02"] = eta02;
            mtRow["F_Eta10"] = eta10;
            mtRow["F_Eta11"] = eta11;
            mtRow["F_Eta12"] = eta12;
            mtRow["F_Show"] = true;
            // The maker code and a four-digit id make the order key. For example, code "02" with
            // id 7 gives "020007". Sorting on it puts the known makers first and keeps sheet order
            // within each maker.
            mtRow["F_Order"] = GetMakerOrder(maker) + id.ToString("0000");

            dt.Rows.Add(mtRow);
          }

          rowIndex++;
          id++;
        }
        // The form is closed only on success. The finally block disposes both the workbook and the
        // form on either path.
        frm.Close();

        return dt;
      }
      catch (Exception e)
      {
        // Callers receive an ApplicationException with only the original message text. They
        // therefore tell errors apart by that text, not by exception type.
        throw new ApplicationException(e.Message);
      }
      finally
      {
        if (workbook != null) workbook.Dispose();
        if (frm != null) frm.Dispose();
      }
    }

    /// <summary>
    /// Gives a two-character sort prefix. Three exact maker names map to "01", "02" and "03"; every
    /// other string, including a different spelling or case, maps to "99".
    /// </summary>
    string GetMakerOrder(string maker){
      if (maker == "LIXIL") return "01";
      else if (maker == "YKK AP") return "02";
      else if (maker == "三協立山") return "03";
      else return "99";
    }


    /// <summary>
    /// エクセルシートの作成（部位）
    /// </summary>
    public void CreatePartSheet()
    {
      // Only the hyoukakyoukai organization writes part sheets. For any other value nothing is
      // created and OutputFiles is unchanged.
      try
      {
        if (m_Esc.Organization == OrganizationEnum.hyoukakyoukai)
          CreatePartSheet_hyo();
      }
      catch (Exception e)
      {
        throw new ApplicationException(e.Message);
      }
    }
    /// <summary>
    /// エクセルシートの作成（部位）
    /// </summary>
    private void CreatePartSheet_hyo()
    {
      // Copies the part template once per block of eight types and fills each copy's "木造用" sheet.
      // Each type goes into the slot given by typeCount % 8 across the five parts. Each workbook
      // is saved when its eighth slot fills or after the last type.
      XLWorkbook workbook = null;
      try
      {
        // These checks run before anything is counted or copied, so a failure here leaves no
        // output files.
        if (!System.IO.File.Exists(m_PartFileSource))
        {
          throw new System.IO.FileNotFoundException(m_PartFileSource);
        }

        // SkinList is read later by GetPartUiValue for every item written.
        if (m_Esc.SkinList == null)
        {
          throw new ApplicationException("外皮ﾘｽﾄが無効です。");
        }

        //部位・種類のリスト作成
        string[] partArray = new string[] { "屋根", "天井", "床", "外壁", "基礎壁" };
        // The first pass only counts types to decide how many workbooks are needed. The second
        // pass must call GetPartTypeList with the same parts in the same order, or the counts and
        // slots will not agree.
        int typeMax = 0;
        for (int i = 0; i < partArray.Length; i++)
        {
          string part = partArray[i];
          List<string> typeList = m_Esc.GetPartTypeList(m_Dp, part);
          typeMax += typeList.Count;
        }

        // This is a ceiling division by 8. For example, 17 types give 2 + 1 = 3 files and 16 types
        // give 3 - 1 = 2. With 0 types fileMax is 0, and opening partFileArray[0] then throws,
        // which surfaces as an ApplicationException.
        int fileMax = (typeMax / 8) + 1;
        if (typeMax % 8 == 0) fileMax--;
        string[] partFileArray = new string[fileMax];
        // A single workbook keeps the plain output name. Several workbooks get numbered names, for
        // example "out.xlsx" becomes "out-1.xlsx" and "out-2.xlsx". Replace strips every ".xlsx"
        // in the path, not only the extension.
        if (fileMax == 1)
        {
          partFileArray[0] = m_PartFile;
        }
        else
        {
          for (int i = 0; i < fileMax; i++)
          {
            partFileArray[i] = m_PartFile.Replace(".xlsx", "") + "-" + (i + 1).ToString() + ".xlsx";
          }
        }
        for (int i = 0; i < fileMax; i++)
        {
          // All copies are made before any writing and overwrite existing files of the same name.
          System.IO.File.Copy(m_PartFileSource, partFileArray[i], true);
        }
        int typeCount = 0;
        int fileCount = 0;
        // typeCount runs across all parts, so a new part does not start a new workbook. Only every
        // eighth type does.
        workbook = new XLWorkbook(partFileArray[fileCount]);
        IXLWorksheet sheet = workbook.Worksheet("木造用");

        for (int i = 0; i < partArray.Length; i++)
        {
          string part = partArray[i];
          List<string> typeList = m_Esc.GetPartTypeList(m_Dp, part);
          for (int j = 0; j < typeList.Count; j++)
          {
            string type = typeList[j];

            //分類、種類
            int[] indexArray = GetPartIndex(typeCount);
            sheet.Cell(indexArray[0], indexArray[1]).Value = part;
            indexArray = GetTypeIndex(typeCount);
            sheet.Cell(indexArray[0], indexArray[1]).Value = type;

            //項目
            List<string> itemList = m_Esc.GetPartItemList(part, type);

            //面積比率
            float[] areaRatioArray = m_Esc.GetPartAreaRatio(part, type);
            // The first two ratio values go into adjacent cells starting at the slot's ratio
            // address.
            indexArray = GetAreaRatioIndex(typeCount);
            sheet.Cell(indexArray[0], indexArray[1]).Value = areaRatioArray[0];
            sheet.Cell(indexArray[0], indexArray[1] + 1).Value = areaRatioArray[1];

            //Ｕｉ
            indexArray = GetPartUiIndex(typeCount);
            // Item k goes on the base row + k, but the last item is always placed on the base row
            // + 10. Only the middle items get their name written; the first and last keep the
            // template's labels. For example, four items with base row 9 land on rows 9, 10, 11
            // and 19, and only rows 10 and 11 get names.
            for (int k = 0; k < itemList.Count; k++)
            {
              string item = itemList[k];
              int rowIndex = indexArray[0] + k;
              if (k == itemList.Count - 1) rowIndex = indexArray[0] + 10;
              int colIndex = indexArray[1];
              if (0 < k && k < itemList.Count - 1)
                sheet.Cell(rowIndex, colIndex).Value = item;
              // colIndex ends at base + 1 and is incremented before each write. valueArray[2] to
              // [5] therefore land in columns base + 2 to base + 5. The two ratio slots are not
              // written here. Null or non-numeric values leave the template cell as it was.
              colIndex++;
              string[] valueArray = GetPartUiValue(part, type, item);
              for (int l = 2; l < valueArray.Length; l++)
              {
                string v = valueArray[l];
                colIndex++;
                if (v != null && Microsoft.VisualBasic.Information.IsNumeric(v))
                  sheet.Cell(rowIndex, colIndex).Value = System.Convert.ToSingle(v);
              }
            }

            typeCount++;

            // After the 8th, 16th and later types, the current workbook is saved and recorded, and
            // the next copy is opened. The typeCount < typeMax test stops a further copy from
            // being opened after the last type. That final workbook is saved after the loops.
            if (typeCount < typeMax && typeCount >= 8 * (fileCount + 1))
            {
              workbook.Save();
              if (!m_OutputFiles.Contains(partFileArray[fileCount]))
                m_OutputFiles.Add(partFileArray[fileCount]);

              fileCount++;
              workbook = new XLWorkbook(partFileArray[fileCount]);
              sheet = workbook.Worksheet("木造用");
            }
          }
        }

        //保存
        workbook.Save();
        if (!m_OutputFiles.Contains(partFileArray[fileCount]))
          m_OutputFiles.Add(partFileArray[fileCount]);
      }
      catch (Exception e)
      {
        throw new ApplicationException(e.Message);
      }
      finally
      {
        if (workbook != null) workbook.Dispose();
      }
    }

    /// <summary>
    /// エクセルシートの作成（結果表）
    /// </summary>
    public void CreateResultSheet()
    {
      // hyoukakyoukai selects the _hyo layout and lowenergy selects the _low layout. Any other
      // organization writes nothing.
      try
      {
        if (m_Esc.Organization == OrganizationEnum.hyoukakyoukai)
          CreateResultSheet_hyo();
        else if (m_Esc.Organization == OrganizationEnum.lowenergy)
          CreateResultSheet_low();
      }
      catch (Exception e)
      {
        throw new ApplicationException(e.Message);
      }
    }

    /// <summary>
    /// エクセルシートの作成（結果表）
    /// </summary>
    private void CreateResultSheet_hyo()
    {
      // Writes the hyoukakyoukai result workbook. It fills a common sheet, one sheet per direction
      // with wall, window and door rows, a roof, ceiling and floor sheet, and a foundation sheet,
      // all read from the outer table. Every target sheet name must exist in the template, or
      // Worksheet throws.
      XLWorkbook workbook = null;
      DataTable partTable = null;
      try
      {
        if (!System.IO.File.Exists(m_ResultFileSource))
        {
          throw new System.IO.FileNotFoundException(m_ResultFileSource);
        }

        if (m_Esc.FixtureList == null)
        {
          throw new ApplicationException("建具ﾘｽﾄが無効です。");
        }

        // The template is copied over any existing output, and all writes go to the copy, so the
        // template stays untouched.
        System.IO.File.Copy(m_ResultFileSource, m_ResultFile, true);

        workbook = new XLWorkbook(m_ResultFile);
        // The outer table supplies rows keyed by F_Part, F_Type and F_Kind. This method owns it
        // and disposes it in finally.
        partTable = m_Esc.GetOuterTable(m_Dp);

        //共通条件・結果
        #region シート「共通条件・結果」の作成

        string filter = string.Empty;
        string sort = string.Empty;

        string vSheetName = "共通条件・結果";
        IXLWorksheet sheet = workbook.Worksheet(vSheetName);

        // These are fixed addresses in the template. The region is converted to full-width
        // characters and given the 地域 suffix, so "6" becomes "６地域".
        int rowIndex = 6;
        int colIndex = 11;
        sheet.Cell(rowIndex, colIndex).Value = m_Esc.JobTitle;
        rowIndex = 7;
        colIndex = 11;
        sheet.Cell(rowIndex, colIndex).Value = m_Esc.BuildAddress;
        rowIndex = 7;
        colIndex = 27;
        sheet.Cell(rowIndex, colIndex).Value = Microsoft.VisualBasic.Strings.StrConv(m_Esc.Region,VbStrConv.Wide) + "地域";
        rowIndex = 8;
        colIndex = 15;
        sheet.Cell(rowIndex, colIndex).Value = m_Esc.NofStories;
        rowIndex = 17;
        colIndex = 32;
        sheet.Cell(rowIndex, colIndex).Value = m_Esc.GradeIndex;

        #endregion


        DataRow[] partRowArray = null;

        //2階以上の平面図形
        #region シート「Ａ（２Ｘ側外＝南）」～の作成

        string[] wayArray = m_Esc.GetDirectionArray();
        // Each direction has its own sheet named "Ａ（direction）".
        for (int w = 0; w < wayArray.Length; w++)
        {
          string vSheetName2 = "Ａ（" + wayArray[w] + "）";
          IXLWorksheet sheet2 = workbook.Worksheet(vSheetName2);

          // Wall types are listed from row 35, column 10, one row per type, even when no rows
          // match. Areas are summed over the type's rows for this direction. U comes from the
          // first matching row only, or is 0 when none match.
          rowIndex = 35;
          colIndex = 2 + 8;
          List<string> typeList = m_Esc.GetLineTypeList(m_Dp, "外壁");
          for (int j = 0; j < typeList.Count; j++)
          {
            string type = typeList[j];

            float areaTotal = 0;
            float areaExcept = 0;

            filter = "F_Part = '外壁' AND F_Type = '" + type + "' AND F_Kind = '" + wayArray[w] + "'";
            sort = "";
            partRowArray = partTable.Select(filter, sort, DataViewRowState.CurrentRows);
            for (int i = 0; i < partRowArray.Length; i++)
            {
              float area1 = 0;
              if (Microsoft.VisualBasic.Information.IsNumeric(partRowArray[i]["F_AreaTotal"]))
                area1 = System.Convert.ToSingle(partRowArray[i]["F_AreaTotal"]);
              float area2 = 0;
              if (Microsoft.VisualBasic.Information.IsNumeric(partRowArray[i]["F_AreaExcept"]))
                area2 = System.Convert.ToSingle(partRowArray[i]["F_AreaExcept"]);

              areaTotal += area1;
              areaExcept += area2;
            }

            float u = 0;
            if (partRowArray.Length != 0 && Microsoft.VisualBasic.Information.IsNumeric(partRowArray[0]["F_U"]))
              u = System.Convert.ToSingle(partRowArray[0]["F_U"]);
            sheet2.Cell(rowIndex, colIndex).Value = type;
            sheet2.Cell(rowIndex, colIndex).Style.NumberFormat.Format = "0.000";
            sheet2.Cell(rowIndex, colIndex + 2).Value = areaTotal;
            sheet2.Cell(rowIndex, colIndex + 2).Style.NumberFormat.Format = "0.000";
            sheet2.Cell(rowIndex, colIndex + 4).Value = areaExcept;
            sheet2.Cell(rowIndex, colIndex + 4).Style.NumberFormat.Format = "0.000";
            sheet2.Cell(rowIndex, colIndex + 8).Value = u;
            sheet2.Cell(rowIndex, colIndex + 8).Style.NumberFormat.Format = "0.000";

            rowIndex++;
          }

          //窓
          int rowIndex3 = 8;
          int colIndex3 = 2;

          // Windows for this direction are written from row 8, sorted by name. Each name's fixture
          // is looked up, and its Row and Roh values are divided by 1000, so 1690 becomes 1.690.
          filter = "F_Part = '外壁' AND F_Type = '窓' AND F_Kind = '" + wayArray[w] + "'";
          sort = "F_Name";
          partRowArray = partTable.Select(filter, sort, DataViewRowState.CurrentRows);
          for (int i = 0; i < partRowArray.Length; i++)
          {
            string name = partRowArray[i]["F_Name"].ToString();
            string info = partRowArray[i]["F_Info"].ToString();

            Fixture fol = m_Esc.GetFixture(name);

            sheet2.Cell(rowIndex3, colIndex3).Value = name;
            sheet2.Cell(rowIndex3, colIndex3 + 2).Value = fol.Row / 1000f;
            sheet2.Cell(rowIndex3, colIndex3 + 2).Style.NumberFormat.Format = "0.000";
            sheet2.Cell(rowIndex3, colIndex3 + 4).Value = fol.Roh / 1000f;
            sheet2.Cell(rowIndex3, colIndex3 + 4).Style.NumberFormat.Format = "0.000";
            sheet2.Cell(rowIndex3, colIndex3 + 6).Value = fol.Ui;
            sheet2.Cell(rowIndex3, colIndex3 + 6).Style.NumberFormat.Format = "0.000";
            sheet2.Cell(rowIndex3, colIndex3 + 8).Value = fol.Eta;
            sheet2.Cell(rowIndex3, colIndex3 + 8).Style.NumberFormat.Format = "0.000";
            if (fol.Accessory != string.Empty)
            {
              sheet2.Cell(rowIndex3, colIndex3 + 10).Value = fol.Accessory;
            }
            // An empty F_Info sets the flag in column +31 to true. Otherwise the flag is false,
            // and exactly three comma-separated numbers are divided by 1000 into columns +14, +16
            // and +18. For example, "910,300,600" gives 0.91, 0.3 and 0.6. Any other count leaves
            // those cells blank.
            if (info == string.Empty)
            {
              sheet2.Cell(rowIndex3, colIndex3 + 31).Value = true;
            }
            else
            {
              sheet2.Cell(rowIndex3, colIndex3 + 31).Value = false;
              string[] lineInfoArray2 = info.Split(',');
              if (lineInfoArray2.Length == 3)
              {
                sheet2.Cell(rowIndex3, colIndex3 + 14).Value = System.Convert.ToSingle(lineInfoArray2[0]) / 1000f;
                sheet2.Cell(rowIndex3, colIndex3 + 16).Value = System.Convert.ToSingle(lineInfoArray2[1]) / 1000f;
                sheet2.Cell(rowIndex3, colIndex3 + 18).Value = System.Convert.ToSingle(lineInfoArray2[2]) / 1000f;
              }
            }
            rowIndex3++;
          }


          //扉
          rowIndex3 = 26;
          colIndex3 = 10;

          // Doors are written from row 26, column 10, with the same fixture lookup. No eta or
          // F_Info values are written for them.
          filter = "F_Part = '外壁' AND F_Type = '扉' AND F_Kind = '" + wayArray[w] + "'";
          sort = "F_Name";
          partRowArray = partTable.Select(filter, sort, DataViewRowState.CurrentRows);
          for (int i = 0; i < partRowArray.Length; i++)
          {
            string name = partRowArray[i]["F_Name"].ToString();
            Fixture fol = m_Esc.GetFixture(name);

            sheet2.Cell(rowIndex3, colIndex3).Value = name;
            sheet2.Cell(rowIndex3, colIndex3 + 4).Value = fol.Row / 1000f;
            sheet2.Cell(rowIndex3, colIndex3 + 4).Style.NumberFormat.Format = "0.000";
            sheet2.Cell(rowIndex3, colIndex3 + 6).Value = fol.Roh / 1000f;
            sheet2.Cell(rowIndex3, colIndex3 + 6).Style.NumberFormat.Format = "0.000";
            sheet2.Cell(rowIndex3, colIndex3 + 8).Value = fol.Ui;
            sheet2.Cell(rowIndex3, colIndex3 + 8).Style.NumberFormat.Format = "0.000";
            if (fol.Accessory != string.Empty)
            {
              sheet2.Cell(rowIndex3, colIndex3 + 10).Value = fol.Accessory;
            }
            rowIndex3++;

          }
        }

        #endregion




        //屋根、床等
        #region シート「Ｂ（屋根・床等）」の作成

        string vSheetName21 = "Ｂ（屋根・床等）";
        // Types for roof, ceiling and floor follow one another from row 19. way keeps the F_Kind
        // of the last matching row and is empty when nothing matches. U and H come from the first
        // matching row.
        IXLWorksheet sheet21 = workbook.Worksheet(vSheetName21);

        int rowIndex21 = 19;
        int colIndex21 = 2;

        string[] partArray = new string[] { "屋根", "天井", "床" };
        for (int i = 0; i < partArray.Length; i++)
        {
          string part = partArray[i];
          List<string> typeList = m_Esc.GetPolygonTypeList(m_Dp, part);
          for (int j = 0; j < typeList.Count; j++)
          {
            string type = typeList[j];
            string way = string.Empty;
            float areaTotal = 0;
            float areaExcept = 0;

            filter = "F_Part = '" + part + "' AND F_Type = '" + type + "'";
            sort = "";
            partRowArray = partTable.Select(filter, sort, DataViewRowState.CurrentRows);
            for (int k = 0; k < partRowArray.Length; k++)
            {
              way = partRowArray[k]["F_Kind"].ToString();
              float area1 = 0;
              if (Microsoft.VisualBasic.Information.IsNumeric(partRowArray[k]["F_AreaTotal"]))
                area1 = System.Convert.ToSingle(partRowArray[k]["F_AreaTotal"]);

              float area2 = 0;
              if (Microsoft.VisualBasic.Information.IsNumeric(partRowArray[k]["F_AreaExcept"]))
                area2 = System.Convert.ToSingle(partRowArray[k]["F_AreaExcept"]);
              areaTotal += area1;
              areaExcept += area2;
            }
            float u = 0;
            if (partRowArray.Length != 0 && Microsoft.VisualBasic.Information.IsNumeric(partRowArray[0]["F_U"]))
              u = System.Convert.ToSingle(partRowArray[0]["F_U"]);

            float h = 0;
            if (partRowArray.Length != 0 && Microsoft.VisualBasic.Information.IsNumeric(partRowArray[0]["F_H"]))
              h = System.Convert.ToSingle(partRowArray[0]["F_H"]);

            sheet21.Cell(rowIndex21, colIndex21).Value = type;
            sheet21.Cell(rowIndex21, colIndex21 + 2).Value = way;
            sheet21.Cell(rowIndex21, colIndex21 + 4).Value = areaTotal;
            sheet21.Cell(rowIndex21, colIndex21 + 4).Style.NumberFormat.Format = "0.000";
            sheet21.Cell(rowIndex21, colIndex21 + 6).Value = areaExcept;
            sheet21.Cell(rowIndex21, colIndex21 + 6).Style.NumberFormat.Format = "0.000";
            sheet21.Cell(rowIndex21, colIndex21 + 10).Value = u;
            sheet21.Cell(rowIndex21, colIndex21 + 10).Style.NumberFormat.Format = "0.000";
            sheet21.Cell(rowIndex21, colIndex21 + 12).Value = h;
            sheet21.Cell(rowIndex21, colIndex21 + 12).Style.NumberFormat.Format = "0.000";

            rowIndex21++;
          }
        }

        #endregion






        //基礎
        #region シート「Ｃ（基礎）」の作成

        string vSheetName4 = "Ｃ（基礎）";
        IXLWorksheet sheet4 = workbook.Worksheet(vSheetName4);

        int rowIndex4 = 7;
        int colIndex4 = 2;

        // The first block starts at row 7 and writes one sheet row per matching earth-floor row,
        // with no summing. Area is filled only for the first type (i == 0); rows of later types
        // get 0.
        List<string> typeList4 = m_Esc.GetEarthTypeList(m_Dp);
        for (int i = 0; i < typeList4.Count; i++)
        {
          string type = typeList4[i];

          filter = "F_Part = '土間床' AND F_Type = '" + type + "'";
          sort = "";
          partRowArray = partTable.Select(filter, sort, DataViewRowState.CurrentRows);
          for (int j = 0; j < partRowArray.Length; j++)
          {
            string way = partRowArray[j]["F_Kind"].ToString();
            float area = 0;
            if (Microsoft.VisualBasic.Information.IsNumeric(partRowArray[j]["F_AreaTotal"]) && i == 0)
              area = System.Convert.ToSingle(partRowArray[j]["F_AreaTotal"]);

            sheet4.Cell(rowIndex4, colIndex4).Value = type;
            sheet4.Cell(rowIndex4, colIndex4 + 2).Value = way;
            sheet4.Cell(rowIndex4, colIndex4 + 6).Value = area;
            sheet4.Cell(rowIndex4, colIndex4 + 6).Style.NumberFormat.Format = "0.000";

            rowIndex4++;
          }

        }

        // The second block starts at row 22, column 8, and repeats the same type and row order as
        // the first block, so its lines pair with it. Convert.ToBoolean throws if F_IsShade is
        // DBNull.
        rowIndex4 = 22;
        colIndex4 = 8;

        for (int i = 0; i < typeList4.Count; i++)
        {
          string type = typeList4[i];

          filter = "F_Part = '土間床' AND F_Type = '" + type + "'";
          sort = "";
          partRowArray = partTable.Select(filter, sort, DataViewRowState.CurrentRows);
          for (int j = 0; j < partRowArray.Length; j++)
          {
            float length = 0;

            if (Microsoft.VisualBasic.Information.IsNumeric(partRowArray[j]["F_Length"]))
              length = System.Convert.ToSingle(partRowArray[j]["F_Length"]);

            float u = 0;
            if (Microsoft.VisualBasic.Information.IsNumeric(partRowArray[j]["F_U"]))
              u = System.Convert.ToSingle(partRowArray[j]["F_U"]);

            bool existsShade = System.Convert.ToBoolean(partRowArray[j]["F_IsShade"]);

            sheet4.Cell(rowIndex4, colIndex4).Value = length;
            sheet4.Cell(rowIndex4, colIndex4).Style.NumberFormat.Format = "0.000";
            sheet4.Cell(rowIndex4, colIndex4 + 3).Value = u;
            sheet4.Cell(rowIndex4, colIndex4 + 3).Style.NumberFormat.Format = "0.000";
            sheet4.Cell(rowIndex4, colIndex4 + 25).Value = existsShade;

            rowIndex4++;
          }
        }


        rowIndex4 = 35;
        colIndex4 = 2;

        // Foundation walls are written from row 35, looping over type and then direction. Each
        // matching row becomes its own line, unsummed.
        List<string> typeList42 = m_Esc.GetLineTypeList(m_Dp, "基礎壁");
        for (int i = 0; i < typeList42.Count; i++)
        {
          string type = typeList42[i];

          for (int j = 0; j < wayArray.Length; j++)
          {
            filter = "F_Part = '基礎壁' AND F_Type = '" + type + "' AND F_Kind = '" + wayArray[j] + "'";
            sort = "";
            partRowArray = partTable.Select(filter, sort, DataViewRowState.CurrentRows);
            for (int k = 0; k < partRowArray.Length; k++)
            {
              string way = partRowArray[k]["F_Kind"].ToString();
              float area = 0;
              if (Microsoft.VisualBasic.Information.IsNumeric(partRowArray[k]["F_AreaTotal"]))
                area = System.Convert.ToSingle(partRowArray[k]["F_AreaTotal"]);

              float u = 0;
              if (Microsoft.VisualBasic.Information.IsNumeric(partRowArray[k]["F_U"]))
                u = System.Convert.ToSingle(partRowArray[k]["F_U"]);

              bool existsShade = System.Convert.ToBoolean(partRowArray[k]["F_IsShade"]);

              sheet4.Cell(rowIndex4, colIndex4).Value = type;
              sheet4.Cell(rowIndex4, colIndex4 + 3).Value = way;
              sheet4.Cell(rowIndex4, colIndex4 + 6).Value = area;
              sheet4.Cell(rowIndex4, colIndex4 + 6).Style.NumberFormat.Format = "0.000";
              sheet4.Cell(rowIndex4, colIndex4 + 9).Value = u;
              sheet4.Cell(rowIndex4, colIndex4 + 9).Style.NumberFormat.Format = "0.000";
              sheet4.Cell(rowIndex4, colIndex4 + 31).Value = existsShade;

              rowIndex4++;
            }
          }
        }

        #endregion

        // The result path is recorded only after a successful save.
        workbook.Save();
        if (!m_OutputFiles.Contains(m_ResultFile))
          m_OutputFiles.Add(m_ResultFile);
      }
      catch (Exception e)
      {
        throw new ApplicationException(e.Message);
      }
      finally
      {
        if (workbook != null) workbook.Dispose();
        if (partTable != null) partTable.Dispose();
      }
    }

    /// <summary>
    /// エクセルシートの作成（結果表）
    /// </summary>
    private void CreateResultSheet_low()
    {
      // Writes the lowenergy result workbook. Wall, roof, ceiling and floor rows each get a W code
      // from their position in operationList, and that same list lays out one block per operation
      // on "①計算". For this reason the sections must run in this order.
      XLWorkbook workbook = null;
      DataTable partTable = null;

      try
      {
        if (!System.IO.File.Exists(m_ResultFileSource))
        {
          throw new System.IO.FileNotFoundException(m_ResultFileSource);
        }

        if (m_Esc.FixtureList == null)
        {
          throw new ApplicationException("建具ﾘｽﾄが無効です。");
        }

        System.IO.File.Copy(m_ResultFileSource, m_ResultFile, true);

        workbook = new XLWorkbook(m_ResultFile);
        partTable = m_Esc.GetOuterTable(m_Dp);

        //共通条件・結果
        #region シート「共通条件・結果」の作成

        string vSheetName = "ホーム";
        // Job title, region and address go to fixed cells of the "ホーム" sheet. The region is
        // written as stored.
        IXLWorksheet sheet = workbook.Worksheet(vSheetName);

        int rowIndex = 0;
        int colIndex = 0;
        rowIndex = 10;
        colIndex = 5;
        sheet.Cell(rowIndex, colIndex).Value = m_Esc.JobTitle;
        rowIndex = 12;
        colIndex = 5;
        sheet.Cell(rowIndex, colIndex).Value = m_Esc.Region;
        rowIndex = 14;
        colIndex = 5;
        sheet.Cell(rowIndex, colIndex).Value = m_Esc.BuildAddress;

        #endregion

        // operationList holds unique "part:type" keys in first-seen order. A key's index gives its
        // code: the first, "外壁:A", becomes W01 and the next new key W02. The same type in another
        // direction reuses its code.
        List<string> operationList = new List<string>();

        string filter = string.Empty;
        string sort = string.Empty;
        DataRow[] rowArray = null;

        //①壁等-木造
        #region シート「①壁等-木造」

        string vSheetName3 = "①壁等-木造";
        IXLWorksheet sheet3 = workbook.Worksheet(vSheetName3);

        rowIndex = 9;
        colIndex = 2;

        // This array holds directions. It is used again for the foundation walls below.
        string[] partArray = m_Esc.GetDirectionArray();
        for (int i = 0; i < partArray.Length; i++)
        {
          // One row is written for every direction and wall type pair, even with no matching rows.
          // The area written is net, total minus excepted; for example, 20.5 - 3.2 gives 17.3.
          List<string> typeList = m_Esc.GetLineTypeList(m_Dp, "外壁");
          for (int j = 0; j < typeList.Count; j++)
          {
            string type = typeList[j];
            string oper = "外壁" + ":" + type;
            if (!operationList.Contains(oper)) operationList.Add(oper);
            int operIndex = operationList.IndexOf(oper);

            float areaTotal = 0;
            float areaExcept = 0;

            filter = "F_Part = '外壁' AND F_Type = '" + type + "' AND F_Kind = '" + partArray[i] + "'";
            sort = "";
            rowArray = partTable.Select(filter, sort, DataViewRowState.CurrentRows);
            for (int k = 0; k < rowArray.Length; k++)
            {
              float area1 = 0;
              if (Microsoft.VisualBasic.Information.IsNumeric(rowArray[k]["F_AreaTotal"]))
                area1 = System.Convert.ToSingle(rowArray[k]["F_AreaTotal"]);

              float area2 = 0;
              if (Microsoft.VisualBasic.Information.IsNumeric(rowArray[k]["F_AreaExcept"]))
                area2 = System.Convert.ToSingle(rowArray[k]["F_AreaExcept"]);

              areaTotal += area1;
              areaExcept += area2;
            }

            float u = 0;
            if (rowArray.Length != 0 && Microsoft.VisualBasic.Information.IsNumeric(rowArray[0]["F_U"]))
              u = System.Convert.ToSingle(rowArray[0]["F_U"]);

            sheet3.Cell(rowIndex, colIndex).Value = "外壁" + ":" + partArray[i];
            sheet3.Cell(rowIndex, colIndex + 1).Value = "外壁";
            sheet3.Cell(rowIndex, colIndex + 2).Value = "外気";
            sheet3.Cell(rowIndex, colIndex + 3).Value = partArray[i];
            sheet3.Cell(rowIndex, colIndex + 4).Value = areaTotal - areaExcept;
            sheet3.Cell(rowIndex, colIndex + 5).Value = "W" + (operIndex + 1).ToString("00");
            sheet3.Cell(rowIndex, colIndex + 6).Value = 1;
            sheet3.Cell(rowIndex, colIndex + 7).Value = 1;

            rowIndex++;
          }
        }
        #endregion

        //②屋根等
        #region シート「②屋根等-木造」

        string[] partArray2 = new string[] { "屋根", "天井", "床" };
        // These rows continue on the same worksheet directly below the wall rows, because rowIndex
        // is not reset. The end face is "屋根上面" for roof and ceiling and "下面" for floor. Columns +6
        // and +7 are set to 1 only for roof and ceiling.
        for (int i = 0; i < partArray2.Length; i++)
        {
          string part = partArray2[i];

          List<string> typeList = m_Esc.GetPolygonTypeList(m_Dp, part);
          for (int j = 0; j < typeList.Count; j++)
          {
            string type = typeList[j];
            string oper = part + ":" + type;
            if (!operationList.Contains(oper)) operationList.Add(oper);
            int operIndex = operationList.IndexOf(oper);

            string end = "屋根上面";
            if (part == "床") end = "下面";

            float areaTotal = 0;
            float areaExcept = 0;

            filter = "F_Part = '" + part + "' AND F_Type = '" + type + "'";
            sort = "";
            rowArray = partTable.Select(filter, sort, DataViewRowState.CurrentRows);

            for (int k = 0; k < rowArray.Length; k++)
            {
              float area1 = 0;
              if (Microsoft.VisualBasic.Information.IsNumeric(rowArray[k]["F_AreaTotal"]))
                area1 = System.Convert.ToSingle(rowArray[k]["F_AreaTotal"]);

              float area2 = 0;
              if (Microsoft.VisualBasic.Information.IsNumeric(rowArray[k]["F_AreaExcept"]))
                area2 = System.Convert.ToSingle(rowArray[k]["F_AreaExcept"]);

              areaTotal += area1;
              areaExcept += area2;
            }

            sheet3.Cell(rowIndex, colIndex).Value = part + ":" + type;
            sheet3.Cell(rowIndex, colIndex + 1).Value = part;
            sheet3.Cell(rowIndex, colIndex + 2).Value = "外気";
            sheet3.Cell(rowIndex, colIndex + 3).Value = end;
            sheet3.Cell(rowIndex, colIndex + 4).Value = areaTotal - areaExcept;
            sheet3.Cell(rowIndex, colIndex + 5).Value = "W" + (operIndex + 1).ToString("00");
            if (part == "屋根" || part == "天井")
            {
              sheet3.Cell(rowIndex, colIndex + 6).Value = 1;
              sheet3.Cell(rowIndex, colIndex + 7).Value = 1;
            }
            rowIndex++;

          }
        }

        #endregion



        //⑦基礎
        #region シート「⑦基礎」

        string vSheetName32 = "⑦基礎";
        IXLWorksheet sheet32 = workbook.Worksheet(vSheetName32);

        // The foundation sheet starts at row 9. Earth-floor rows sum length and area per type, and
        // one row is written per type even when nothing matches, with U left at 0.
        rowIndex = 9;
        colIndex = 2;

        string pType = "土間床";

        List<string> typeList4 = m_Esc.GetEarthTypeList(m_Dp);
        for (int i = 0; i < typeList4.Count; i++)
        {
          string type = typeList4[i];

          float length = 0;
          float area = 0;
          float u = 0;

          filter = "F_Part = '" + pType + "' AND F_Type = '" + type + "'";
          sort = "";
          rowArray = partTable.Select(filter, sort, DataViewRowState.CurrentRows);
          for (int j = 0; j < rowArray.Length; j++)
          {
            float length1 = 0;
            if (Microsoft.VisualBasic.Information.IsNumeric(rowArray[j]["F_Length"]))
              length1 = System.Convert.ToSingle(rowArray[j]["F_Length"]);
            length += length1;

            float area1 = 0;
            if (Microsoft.VisualBasic.Information.IsNumeric(rowArray[j]["F_AreaTotal"]))
              area1 = System.Convert.ToSingle(rowArray[j]["F_AreaTotal"]);
            area += area1;

            u = System.Convert.ToSingle(rowArray[0]["F_U"]);
          }

          sheet32.Cell(rowIndex, colIndex).Value = pType + ":" + type;
          // Only a type containing "外気側" is marked as outside air. Every other type gets the
          // enclosed or underfloor text.
          if (type.IndexOf("外気側") != -1)
            sheet32.Cell(rowIndex, colIndex + 1).Value = "外気";
          else
            sheet32.Cell(rowIndex, colIndex + 1).Value = "外気に通じていない空間又は外気に通じる床裏";
          sheet32.Cell(rowIndex, colIndex + 2).Value = length;
          sheet32.Cell(rowIndex, colIndex + 3).Value = area;
          sheet32.Cell(rowIndex, colIndex + 4).Value = u;
          rowIndex++;
        }


        // Unlike earth floors, a foundation wall line is written only when rows match. Its label
        // pairs the part with the direction, and any type containing "外気" counts as outside air.
        string pType2 = "基礎壁";
        for (int i = 0; i < partArray.Length; i++)
        {
          List<string> typeList2 = m_Esc.GetLineTypeList(m_Dp, "基礎壁");
          for (int j = 0; j < typeList2.Count; j++)
          {
            string type = typeList2[j];

            float length = 0;
            float area = 0;
            float u = 0;

            filter = "F_Part = '" + pType2 + "' AND F_Type = '" + type + "' AND F_Kind = '" + partArray[i] + "'";
            sort = "";
            rowArray = partTable.Select(filter, sort, DataViewRowState.CurrentRows);
            if (rowArray.Length != 0)
            {
              for (int k = 0; k < rowArray.Length; k++)
              {
                float length1 = 0;
                if (Microsoft.VisualBasic.Information.IsNumeric(rowArray[k]["F_Length"]))
                  length1 = System.Convert.ToSingle(rowArray[k]["F_Length"]);
                length += length1;

                float area1 = 0;
                if (Microsoft.VisualBasic.Information.IsNumeric(rowArray[k]["F_AreaTotal"]))
                  area1 = System.Convert.ToSingle(rowArray[k]["F_AreaTotal"]);
                area += area1;

                u = System.Convert.ToSingle(rowArray[0]["F_U"]);
              }

              sheet32.Cell(rowIndex, colIndex).Value = pType2 + ":" + partArray[i];
              if (type.IndexOf("外気") != -1)
                sheet32.Cell(rowIndex, colIndex + 1).Value = "外気";
              else
                sheet32.Cell(rowIndex, colIndex + 1).Value = "外気に通じていない空間又は外気に通じる床裏";
              sheet32.Cell(rowIndex, colIndex + 2).Value = length;
              sheet32.Cell(rowIndex, colIndex + 3).Value = area;
              sheet32.Cell(rowIndex, colIndex + 4).Value = u;
              rowIndex++;
            }
          }
        }

        #endregion

        //シート「①計算」の作成
        #region シート「①計算」の作成

        string vSheetName31 = "①計算";
        // Each operation gets a 26-column block starting at column 5 + i * 26. For example, i = 2
        // starts at column 57.
        IXLWorksheet sheet31 = workbook.Worksheet(vSheetName31);

        for (int i = 0; i < operationList.Count; i++)
        {
          string[] operArray = operationList[i].Split(':');
          string oper = operArray[0];
          string type = operArray[1];

          // Ceiling and floor face a non-outside space; walls and roofs face outside air.
          string part1 = "外気・外気に通じる空間";
          if (oper == "天井" || oper == "床")
            part1 = "外気以外（通気層、小屋裏、床裏等）";

          string part2 = string.Empty;
          string part3 = string.Empty;
          // The construction method must equal "木造軸組工法" exactly; any other value takes the frame
          // branch. For floors, the floor insulation text is tested for substrings in order, and
          // the first match wins. If none match, part2 and part3 stay empty.
          if (oper == "外壁")
          {
            if (m_Esc.Construction == "木造軸組工法")
            {
              part2 = "軸組構法（外壁）";
              part3 = "柱・間柱間";
            }
            else
            {
              part2 = "枠組構法（外壁）";
              part3 = "たて枠間";
            }
          }
          else if (oper == "屋根")
          {
            part2 = "無し（屋根）";
            part3 = "たるき間";
          }
          else if (oper == "天井")
          {
            part2 = "無し（天井）";
            part3 = "桁・梁間";
          }
          else if (oper == "床")
          {
            if (m_Esc.Construction == "木造軸組工法")
            {
              if (m_Esc.FloorInsulation.IndexOf("床梁工法") != -1)
              {
                part2 = "軸組構法（床梁工法）";
                part3 = "根太間";
              }
              else if (m_Esc.FloorInsulation.IndexOf("束立大引工法") != -1)
              {
                part2 = "軸組構法（束立大引工法）";
                if (m_Esc.FloorInsulation.IndexOf("根太間") != -1)
                  part3 = "根太間";
                else
                  part3 = "大引間";
              }
              else if (m_Esc.FloorInsulation.IndexOf("剛床工法") != -1)
              {
                part2 = "軸組構法（剛床工法）";
                part3 = "";
              }
              else if (m_Esc.FloorInsulation.IndexOf("床梁土台同面工法") != -1)
              {
                part2 = "軸組構法（床梁土台同面工法）";
                part3 = "根太間";
              }
            }
            else
            {
              part2 = "枠組構法（床）";
              part3 = "根太間";
            }
          }


          rowIndex = 3;
          colIndex = 5 + i * 26;

          sheet31.Cell(rowIndex, colIndex).Value = oper;
          sheet31.Cell(rowIndex + 1, colIndex).Value = "簡略計算方法";
          sheet31.Cell(rowIndex + 1, colIndex + 5).Value = part1;
          sheet31.Cell(rowIndex + 3, colIndex).Value = part2;
          sheet31.Cell(rowIndex + 3, colIndex + 5).Value = part3;

          // Two filtered lists are written, both leaving out items whose name contains "熱伝導抵抗".
          // Rows with a nonzero F_Insulation are written from row 10, and rows with a nonzero
          // F_HeatBridge from row 20. A row can appear in both lists.
          List<DataRow> skinRowList = m_Esc.GetSkinData(oper, type);

          List<DataRow> skinRowList1 = skinRowList.FindAll(r => r["F_Item"].ToString().IndexOf("熱伝導抵抗") == -1 && System.Convert.ToSingle(r["F_Insulation"]) != 0);
          rowIndex = 10;
          for (int j = 0; j < skinRowList1.Count; j++)
          {
            DataRow r = skinRowList1[j];
            string item = r["F_Item"].ToString();
            float depth = System.Convert.ToSingle(r["F_Depth"]);

            sheet31.Cell(rowIndex, colIndex).Value = "固体層";
            sheet31.Cell(rowIndex, colIndex + 1).Value = depth;
            sheet31.Cell(rowIndex, colIndex + 2).Value = "熱抵抗に低減率を乗じない";
            sheet31.Cell(rowIndex, colIndex + 4).Value = item;

            rowIndex++;
          }

          List<DataRow> skinRowList2 = skinRowList.FindAll(r => r["F_Item"].ToString().IndexOf("熱伝導抵抗") == -1 && System.Convert.ToSingle(r["F_HeatBridge"]) != 0);
          rowIndex = 20;
          for (int j = 0; j < skinRowList2.Count; j++)
          {
            DataRow r = skinRowList2[j];
            string item = r["F_Item"].ToString();
            float depth = System.Convert.ToSingle(r["F_Depth"]);

            sheet31.Cell(rowIndex, colIndex).Value = "固体層";
            sheet31.Cell(rowIndex, colIndex + 1).Value = depth;
            sheet31.Cell(rowIndex, colIndex + 2).Value = "熱抵抗に低減率を乗じない";
            sheet31.Cell(rowIndex, colIndex + 4).Value = item;

            rowIndex++;
          }

        }

        #endregion

        // The save happens only after every section above has written, and the path is recorded
        // once.
        workbook.Save();
        if (!m_OutputFiles.Contains(m_ResultFile))
          m_OutputFiles.Add(m_ResultFile);
      }
      catch (Exception e)
      {
        throw new ApplicationException(e.Message);
      }
      finally
      {
        if (workbook != null) workbook.Dispose();
        if (partTable != null) partTable.Dispose();
      }
    }


    /// <summary>
    /// 外皮入力の値を取得する
    /// </summary>
    /// <param name="part"></param>
    /// <param name="type"></param>
    /// <param name="item"></param>
    /// <returns></returns>
    string[] GetPartUiValue(string part, string type, string item)
    {
      try
      {
        // The six slots are insulation ratio, heat bridge ratio, lambda, depth, insulation and
        // heat bridge. A slot stays null when no row matches or its value is DBNull or
        // non-numeric. When several rows match, the last row's valid value wins for each slot.
        string[] values = new string[6];

        string filter = "F_Part = '" + part + "' AND F_Type = '" + type + "' AND F_Item = '" + item + "'";
        DataRow[] rowArray = m_Esc.SkinList.Select(filter, string.Empty, DataViewRowState.CurrentRows);
        for (int i = 0; i < rowArray.Length; i++)
        {
          DataRow row = rowArray[i];

          if (row["F_InsulationRatio"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(row["F_InsulationRatio"])) values[0] = row["F_InsulationRatio"].ToString();
          if (row["F_HeatBridgeRatio"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(row["F_HeatBridgeRatio"])) values[1] = row["F_HeatBridgeRatio"].ToString();
          if (row["F_Lambda"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(row["F_Lambda"])) values[2] = row["F_Lambda"].ToString();
          if (row["F_Depth"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(row["F_Depth"])) values[3] = row["F_Depth"].ToString();
          if (row["F_Insulation"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(row["F_Insulation"])) values[4] = row["F_Insulation"].ToString();
          if (row["F_HeatBridge"] != System.DBNull.Value && Microsoft.VisualBasic.Information.IsNumeric(row["F_HeatBridge"])) values[5] = row["F_HeatBridge"].ToString();
        }

        return values;
      }
      catch (Exception e)
      {
        throw new ApplicationException(e.Message);
      }
    }

    /// <summary>
    /// 外皮入力時の分類の位置を計算する
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    int[] GetPartIndex(int index)
    {
      // The eight slots form a two-by-four grid. Even slots use row 5 and odd slots row 28, and
      // the column steps 3, 11, 19, 27 by pairs. The other helpers keep fixed offsets from these
      // cells. A negative index gives a negative remainder and returns null.
      if (index % 8 == 0) return new int[] { 5, 3 };
      if (index % 8 == 1) return new int[] { 28, 3 };
      if (index % 8 == 2) return new int[] { 5, 11 };
      if (index % 8 == 3) return new int[] { 28, 11 };
      if (index % 8 == 4) return new int[] { 5, 19 };
      if (index % 8 == 5) return new int[] { 28, 19 };
      if (index % 8 == 6) return new int[] { 5, 27 };
      if (index % 8 == 7) return new int[] { 28, 27 };
      return null;
    }

    /// <summary>
    /// 外皮入力時の種類の位置を計算する
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    int[] GetTypeIndex(int index)
    {
      // Type labels sit three rows below and one column left of the slot's category cell. For
      // example, slot 0 maps to (8, 2) against (5, 3).
      if (index % 8 == 0) return new int[] { 8, 2 };
      if (index % 8 == 1) return new int[] { 31, 2 };
      if (index % 8 == 2) return new int[] { 8, 10 };
      if (index % 8 == 3) return new int[] { 31, 10 };
      if (index % 8 == 4) return new int[] { 8, 18 };
      if (index % 8 == 5) return new int[] { 31, 18 };
      if (index % 8 == 6) return new int[] { 8, 26 };
      if (index % 8 == 7) return new int[] { 31, 26 };
      return null;
    }

    /// <summary>
    /// 外皮入力時の面積比率の位置を計算する
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    int[] GetAreaRatioIndex(int index)
    {
      // Ratio cells sit two rows below and three columns right of the category cell. Slot 0 maps
      // to (7, 6), and the second ratio goes in column 7.
      if (index % 8 == 0) return new int[] { 7, 6 };
      if (index % 8 == 1) return new int[] { 30, 6 };
      if (index % 8 == 2) return new int[] { 7, 14 };
      if (index % 8 == 3) return new int[] { 30, 14 };
      if (index % 8 == 4) return new int[] { 7, 22 };
      if (index % 8 == 5) return new int[] { 30, 22 };
      if (index % 8 == 6) return new int[] { 7, 30 };
      if (index % 8 == 7) return new int[] { 30, 30 };
      return null;
    }

    /// <summary>
    /// 外皮入力時の性能の位置を計算する
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    int[] GetPartUiIndex(int index)
    {
      // The Ui block starts four rows below and one column left of the category cell. Its last
      // item is placed ten rows further down, for example rows 9 to 19 for slot 0 and rows 32 to
      // 42 for slot 1.
      if (index % 8 == 0) return new int[] { 9, 2 };
      if (index % 8 == 1) return new int[] { 32, 2 };
      if (index % 8 == 2) return new int[] { 9, 10 };
      if (index % 8 == 3) return new int[] { 32, 10 };
      if (index % 8 == 4) return new int[] { 9, 18 };
      if (index % 8 == 5) return new int[] { 32, 18 };
      if (index % 8 == 6) return new int[] { 9, 26 };
      if (index % 8 == 7) return new int[] { 32, 26 };
      return null;

    }



  }
}
