/*
 * Dialog that collects building-project data: a date, company and staff text, construction method,
 * region, grade, spreadsheet choice, story count, roof shape, heights, a true-north angle and
 * three editable grids. Each grid is bound through a DataView to a private DataTable built in the
 * constructor, so the public properties read and write those tables rather than the grids, and can
 * be set before the form is shown. Event handlers are attached only at the end of Load, so values
 * assigned before that do not trigger the row-syncing and clearing logic. After Load, changing the
 * story count or the penthouse box adds or removes floor rows, and changing the construction
 * method blanks every insulation choice. The OK button runs Check, which marks each bad field or
 * cell and clears the Cancel flag only when every input passes.
 */
namespace Escape {
  /// <summary>
  /// 物件情報入力
  /// </summary>
  public partial class frmInfo : System.Windows.Forms.Form {
    #region Field
    private System.Windows.Forms.StatusStrip sts;
    private System.Windows.Forms.ToolStripStatusLabel sl;
    private System.Windows.Forms.MenuStrip mnu;
    private System.Windows.Forms.ToolStripMenuItem ﾌｧｲﾙFToolStripMenuItem;
    private System.Windows.Forms.ErrorProvider err;
    private System.Windows.Forms.ComboBox cboConstruction;
    private System.Windows.Forms.Label lblConstruction;
    private System.Windows.Forms.ComboBox cboGrade;
    private System.Windows.Forms.Label lblGrade;
    private System.Windows.Forms.ComboBox cboRegion;
    private System.Windows.Forms.Label lblRegion;
    private System.Windows.Forms.ComboBox cboRoofType;
    private System.Windows.Forms.Label lblRoofType;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox chkHasPentHouse;
    private System.Windows.Forms.ComboBox cboBuildSize;
    private System.Windows.Forms.Label lblBuildSize;
    private System.Windows.Forms.TextBox txtMemo;
    private System.Windows.Forms.Label lblMemo;
    private System.Windows.Forms.Label lblStaff;
    private System.Windows.Forms.TextBox txtStaff;
    private System.Windows.Forms.Label lblCompany;
    private System.Windows.Forms.TextBox txtCompany;
    private System.Windows.Forms.TextBox txtBuildAddress;
    private System.Windows.Forms.Label lblJobTitle;
    private System.Windows.Forms.TextBox txtJobTitle;
    private System.Windows.Forms.Label lblDate;
    private System.Windows.Forms.DateTimePicker dtpDate;
    private System.Windows.Forms.Label lblBuildAddress;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Label lblArchitectInfo;
    private System.Windows.Forms.TextBox txtArchitectInfo;
    private System.Windows.Forms.Label lblOfficeInfo;
    private System.Windows.Forms.TextBox txtOfficeInfo;
    private System.Windows.Forms.TextBox txtMaxHeight;
    private System.Windows.Forms.Label lblMaxHeight;
    private System.Windows.Forms.ComboBox cboExcel;
    private System.Windows.Forms.Label lblExcel;
    private System.Windows.Forms.TextBox txtFloorLevel;
    private System.Windows.Forms.Label lblFloorLevel;
    private System.Windows.Forms.TextBox txtEaveHeight;
    private System.Windows.Forms.Label lblEaveHeight;
    private SYRALIO.DrawingPanel dp;
    private System.Windows.Forms.NumericUpDown nudAngle;
    private SYRALIO.FlexGridEx fgRoof;
    private SYRALIO.FlexGridEx fgFloor;
    private System.Windows.Forms.Label lblRoof;
    private System.Windows.Forms.Label lblFloorInfo;
    private SYRALIO.FlexGridEx fgInsulation;
    private System.Windows.Forms.Label label2;
    /// <summary>
    /// Supplies the insulation choices for each part and construction method, and the shapes of the
    /// direction mark drawn in dp.
    /// </summary>
    private Esc m_Esc = null;                             //Escクラス
    /// <summary>
    /// One row per part (外壁, 屋根, 天井, 床) holding the chosen method; bound to fgInsulation, so grid
    /// edits land here and the four insulation properties read them back.
    /// </summary>
    private System.Data.DataTable m_InsulationTable = null;   //断熱工法用データテーブル
    /// <summary>
    /// One row per floor keyed by F_Floor ("1", "2", "3" or "PH"); starts empty and gets rows from
    /// SetFloorTableValue or from the story-count and penthouse handlers.
    /// </summary>
    private System.Data.DataTable m_FloorTable = null;    //階高・天井高・床面積用データテーブル
    /// <summary>
    /// Two fixed rows, 軒出(mm) and 屋根勾配(/10), each with an X and a Y value kept as strings, so any
    /// text typed into the grid is stored and only validated in Check.
    /// </summary>
    private System.Data.DataTable m_RoofTable = null;     //軒出・屋根勾配用データテーブル
    /// <summary>
    /// Starts true and becomes false only in btnOk_Click after Check passes, so closing by the
    /// Cancel button, the title-bar close box or any other route reports a cancel.
    /// </summary>
    private bool m_Cancel = true;     //キャンセルしたかどうか
    #endregion

    #region Constructor
    /// <summary>
    /// The tables are built here rather than in Load so a caller can assign the table-backed
    /// properties right after construction, before the form is displayed.
    /// </summary>
    public frmInfo(Esc esc) {
      InitializeComponent();

      m_Esc = esc;

      //DataTableを作成
      CreateTable();
    }
    #endregion

    #region Property
    /// <summary>
    /// 作成年月日
    /// </summary>
    public System.DateTime CreationDate {
      get { return this.dtpDate.Value; }
      set { this.dtpDate.Value = value; }
    }

    /// <summary>
    /// 会社名
    /// </summary>
    public string Company {
      get { return this.txtCompany.Text; }
      set { this.txtCompany.Text = value; }
    }

    /// <summary>
    /// 担当者
    /// </summary>
    public string Staff {
      get { return this.txtStaff.Text; }
      set { this.txtStaff.Text = value; }
    }

    /// <summary>
    /// 事務所登録情報
    /// </summary>
    public string OfficeInfo {
      get { return this.txtOfficeInfo.Text; }
      set { this.txtOfficeInfo.Text = value; }
    }

    /// <summary>
    /// 管理建築士情報
    /// </summary>
    public string ArchitectInfo {
      get { return this.txtArchitectInfo.Text; }
      set { this.txtArchitectInfo.Text = value; }
    }

    /// <summary>
    /// 物件名
    /// </summary>
    public string JobTitle {
      get { return this.txtJobTitle.Text; }
      set { this.txtJobTitle.Text = value; }
    }

    /// <summary>
    /// 建設地住所
    /// </summary>
    public string BuildAddress {
      get { return this.txtBuildAddress.Text; }
      set { this.txtBuildAddress.Text = value; }
    }

    /// <summary>
    /// 備考
    /// </summary>
    public string Memo {
      get { return this.txtMemo.Text; }
      set { this.txtMemo.Text = value; }
    }

    /// <summary>
    /// 工法
    /// </summary>
    public string Construction {
      get { return this.cboConstruction.Text; }
      set { this.cboConstruction.Text = value; }
    }

    /// <summary>
    /// 地域
    /// </summary>
    public string Region {
      get { return this.cboRegion.Text; }
      set { this.cboRegion.Text = value; }
    }

    /// <summary>
    /// 等級
    /// </summary>
    public string Grade {
      get { return this.cboGrade.Text; }
      set { this.cboGrade.Text = value; }
    }

    /// <summary>
    /// Excelｼｰﾄ
    /// </summary>
    public string ExcelSheet {
      get { return this.cboExcel.Text; }
      set { this.cboExcel.Text = value; }
    }
    /// <summary>
    /// Excelｼｰﾄ
    /// </summary>
    public OrganizationEnum Organization {
      // Maps the spreadsheet combo's position to the OrganizationEnum member with that number, so
      // the order of cboExcel's items must match the enum's values; with nothing selected the
      // index is -1 and that number is converted as it is.
      get { return (OrganizationEnum)System.Enum.ToObject(typeof(OrganizationEnum), this.cboExcel.SelectedIndex); }
    }

    /// <summary>
    /// 建物規模
    /// </summary>
    public string BuildSize {
      get { return this.cboBuildSize.Text; }
      set { this.cboBuildSize.Text = value; }
    }

    /// <summary>
    /// 建物階数
    /// </summary>
    public int NofStories {
      get {
        // Counts stories from the combo position plus one for a penthouse; for example "２階建て" is
        // index 1, giving 2, and with the penthouse box checked the result is 3.
        int nStories = this.cboBuildSize.SelectedIndex + 1;

        //ﾍﾟﾝﾄﾊｳｽ在り
        if (this.chkHasPentHouse.Checked) nStories++;

        return nStories;
      }
    }

    /// <summary>
    /// 建物階数のString型1次元配列
    /// </summary>
    public string[] FloorArray {
      get {
        // Builds the floor keys used by the floor table: "２階建て" with a penthouse gives {"1", "2",
        // "PH"}. The list has the same length as NofStories, and SetFloorTableValue relies on that
        // order to pair its values with floors.
        System.Collections.Generic.List<string> sa = new System.Collections.Generic.List<string>();
        int nStories = this.cboBuildSize.SelectedIndex + 1;

        for (int i = 1; i <= nStories; i++) {
          sa.Add(i.ToString());
        }

        //ﾍﾟﾝﾄﾊｳｽ在り
        if (this.chkHasPentHouse.Checked) sa.Add("PH");

        return sa.ToArray();
      }
    }

    /// <summary>
    /// ﾍﾟﾝﾄﾊｳｽの有無
    /// </summary>
    public bool HasPentHouse {
      get { return this.chkHasPentHouse.Checked; }
      set { this.chkHasPentHouse.Checked = value; }
    }

    /// <summary>
    /// 屋根形式
    /// </summary>
    public string RoofType {
      get { return this.cboRoofType.Text; }
      set { this.cboRoofType.Text = value; }
    }

    /// <summary>
    /// 最高高さ
    /// </summary>
    public float MaxHeight {
      // Convert.ToSingle throws a FormatException for empty or non-numeric text, so this is meant
      // to be read after Check has accepted the box; the setter writes the value with the current
      // culture's ToString.
      get { return System.Convert.ToSingle(this.txtMaxHeight.Text); }
      set { this.txtMaxHeight.Text = value.ToString(); }
    }

    /// <summary>
    /// 軒高
    /// </summary>
    public float EaveHeight {
      get { return System.Convert.ToSingle(this.txtEaveHeight.Text); }
      set { this.txtEaveHeight.Text = value.ToString(); }
    }

    /// <summary>
    /// 1階床高
    /// </summary>
    public float FloorLevel {
      get { return System.Convert.ToSingle(this.txtFloorLevel.Text); }
      set { this.txtFloorLevel.Text = value.ToString(); }
    }

    /// <summary>
    /// 外壁断熱方法
    /// </summary>
    public string WallInsulation {
      // Each insulation property is a view onto the row of m_InsulationTable whose F_Part equals
      // the given label, so the labels here must match those created in CreateTable.
      get { return this.GetInsulationTableValue("外壁"); }
      set { this.SetInsulationTableValue("外壁", value); }
    }

    /// <summary>
    /// 屋根断熱方法
    /// </summary>
    public string RoofInsulation {
      get { return this.GetInsulationTableValue("屋根"); }
      set { this.SetInsulationTableValue("屋根", value); }
    }

    /// <summary>
    /// 天井断熱方法
    /// </summary>
    public string CeilingInsulation {
      get { return this.GetInsulationTableValue("天井"); }
      set { this.SetInsulationTableValue("天井", value); }
    }

    /// <summary>
    /// 床断熱方法
    /// </summary>
    public string FloorInsulation {
      get { return this.GetInsulationTableValue("床"); }
      set { this.SetInsulationTableValue("床", value); }
    }

    /// <summary>
    /// 軒出寸法
    /// </summary>
    public float[] EaveLength {
      get {
        // Reads X and Y as strings from the 軒出 row. Only when both are numeric are they parsed;
        // otherwise the result is {0, 0}, so a half-filled row reads as zeros rather than
        // throwing.
        string[] sa = this.GetRoofTableValue("軒出(mm)");

        if (Microsoft.VisualBasic.Information.IsNumeric(sa[0]) && Microsoft.VisualBasic.Information.IsNumeric(sa[1])) {
          return new float[] {float.Parse(sa[0]), float.Parse(sa[1])};
        }

        return new float[2];
      }
      // The array must have at least two elements, since SetRoofTableValue indexes [0] and [1];
      // the floats are stored in the string columns as text.
      set { this.SetRoofTableValue("軒出(mm)", value); }
    }

    /// <summary>
    /// 屋根勾配
    /// </summary>
    public float[] RoofSlope {
      get {
        string[] sa = this.GetRoofTableValue("屋根勾配(/10)");

        if (Microsoft.VisualBasic.Information.IsNumeric(sa[0]) && Microsoft.VisualBasic.Information.IsNumeric(sa[1])) {
          return new float[] {float.Parse(sa[0]), float.Parse(sa[1])};
        }

        return new float[2];
      }
      set { this.SetRoofTableValue("屋根勾配(/10)", value); }
    }

    /// <summary>
    /// 階高
    /// </summary>
    public float[] FloorHeight {
      get {
        // One entry per floor row in ascending F_Floor order ("1", "2", "3", "PH"); float.Parse
        // throws on an empty cell, so every row is expected to be filled, as Check requires before
        // OK succeeds.
        string[] sa = this.GetFloorTableValue("階高");
        float[] fa = new float[sa.Length];
        for (int i = 0; i < sa.Length; i++) {
          fa[i] = float.Parse(sa[i]);
        }

        return fa;
      }
      set {
        // Converts to strings and hands off to SetFloorTableValue, which ignores the whole
        // assignment unless the length equals the current FloorArray. BuildSize and HasPentHouse
        // must therefore be set first; for example, two stories need exactly two values.
        string[] sa = new string[value.Length];
        for (int i = 0; i < value.Length; i++) {
          sa[i] = value[i].ToString();
        }

        this.SetFloorTableValue("階高", sa);
      }
    }

    /// <summary>
    /// 天井高
    /// </summary>
    public float[] CeilingHeight {
      get {
        string[] sa = this.GetFloorTableValue("天井高");
        float[] fa = new float[sa.Length];
        for (int i = 0; i < sa.Length; i++) {
          fa[i] = float.Parse(sa[i]);
        }

        return fa;
      }
      set {
        string[] sa = new string[value.Length];
        for (int i = 0; i < value.Length; i++) {
          sa[i] = value[i].ToString();
        }

        this.SetFloorTableValue("天井高", sa);
      }
    }

    /// <summary>
    /// 床面積
    /// </summary>
    public float[] FloorArea {
      get {
        string[] sa = this.GetFloorTableValue("床面積");
        float[] fa = new float[sa.Length];
        for (int i = 0; i < sa.Length; i++) {
          fa[i] = float.Parse(sa[i]);
        }

        return fa;
      }
      set {
        string[] sa = new string[value.Length];
        for (int i = 0; i < value.Length; i++) {
          sa[i] = value[i].ToString();
        }

        this.SetFloorTableValue("床面積", sa);
      }
    }

    /// <summary>
    /// 真方位角度
    /// </summary>
    public float DirectionAngle {
      // nudAngle accepts -180 to 180 with four decimals; NumericUpDown throws
      // ArgumentOutOfRangeException for a value outside that range, so the caller must pass an
      // angle already normalised into it.
      get { return (float)this.nudAngle.Value; }
      set { this.nudAngle.Value = (decimal)value; }
    }

    /// <summary>
    /// キャンセルしたかどうか
    /// </summary>
    public bool Cancel {
      // Read after the form closes: false means the user pressed OK and every input passed Check.
      get { return m_Cancel; }
    }
    #endregion

    #region Event
    /// <summary>
    /// Load時の処理
    /// </summary>
    private void frmInfo_Load(object sender, System.EventArgs e) {
      // Builds the title from the product name, draws the direction mark from the angle already
      // set, and binds the three tables to their grids.
      try {
        this.Text = System.Windows.Forms.Application.ProductName + ":物件情報";

        //DrawingPanelを描く
        this.DrawDirectionMark();

        //断熱工法テーブルを表示
        this.ShowInsulationTable();

        //軒出・屋根勾配テーブルを表示
        this.ShowRoofTable();

        //階高・天井高・床面積テーブルを表示
        this.ShowFloorTable();

      } catch (System.Exception ex) {
        // A failure in any display step is shown as a warning instead of closing the form; the
        // finally block still wires the handlers, so the dialog stays usable.
        System.Windows.Forms.MessageBox.Show(
          ex.Message,
          System.Windows.Forms.Application.ProductName,
          System.Windows.Forms.MessageBoxButtons.OK,
          System.Windows.Forms.MessageBoxIcon.Warning
        );
      } finally {
        //Addhandler
        this.AddHandler();
      }
    }

    /// <summary>
    /// Control.MouseEnterの処理
    /// </summary>
    private void Control_MouseEnter(object sender, System.EventArgs e) {
      // Chooses the status-bar hint by the control's Name as set in the designer, so renaming a
      // control drops it into the default case, which blanks the hint.
      System.Windows.Forms.Control ctl = (System.Windows.Forms.Control)sender;

      switch (ctl.Name) {
        case "dtpDate":
          this.sl.Text = "作成日を入力します。";
          break;
        case "txtCompany":
          this.sl.Text = "会社名を入力します。";
          break;
        case "txtStaff":
          this.sl.Text = "担当者名を入力します。";
          break;
        case "txtOfficeInfo":
          this.sl.Text = "事務所登録Noを入力します。";
          break;
        case "txtArchitectInfo":
          this.sl.Text = "管理建築士登録Noを入力します。";
          break;
        case "txtJobTitle":
          this.sl.Text = "物件名を入力します。";
          break;
        case "txtBuildAddress":
          this.sl.Text = "建設地住所を入力します。";
          break;
        case "txtMemo":
          this.sl.Text = "備考を入力します。";
          break;
        case "cboConstruction":
          this.sl.Text = "工法を選択します。";
          break;
        case "cboRegion":
          this.sl.Text = "地域を選択します。";
          break;
        case "cboGrade":
          this.sl.Text = "等級を選択します。";
          break;
        case "cboExcel":
          this.sl.Text = "使用するExcelｼｰﾄを選択します。";
          break;
        case "cboBuildSize":
          this.sl.Text = "建物階数を選択します。";
          break;
        case "chkHasPentHouse":
          this.sl.Text = "ﾍﾟﾝﾄﾊｳｽがある場合、ﾁｪｯｸします。";
          break;
        case "cboRoofType":
          this.sl.Text = "屋根形式を選択します。";
          break;
        case "txtMaxHeight":
          this.sl.Text = "最高高さ(mm)を入力します。";
          break;
        case "txtEaveHeight":
          this.sl.Text = "軒高(mm)を入力します。";
          break;
        case "txtFloorLevel":
          this.sl.Text = "1階床高(mm)を入力します。";
          break;
        // The angle box and the picture it drives share one hint, because both concern the
        // true-north angle.
        case "dp":
        case "nudAngle":
          this.sl.Text = "上を0°、反時計回りを正とした場合の真北の角度(deg)を入力します。";
          break;
        case "btnOk":
          this.sl.Text = "設定を保存してﾒﾆｭｰを閉じます。";
          break;
        case "btnCancel":
          this.sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";
          break;
        default:
          this.sl.Text = System.String.Empty;
          break;
      }
    }

    /// <summary>
    /// Control.MouseLeaveの処理
    /// </summary>
    private void Control_MouseLeave(object sender, System.EventArgs e) {
      // Blanks the hint as soon as the pointer leaves a control, so no stale text remains over
      // empty areas of the form.
      this.sl.Text = System.String.Empty;
    }

    /// <summary>
    /// 工法が変更された時の処理
    /// </summary>
    private void cboConstruction_SelectedIndexChanged(object sender, System.EventArgs e) {
      // The insulation methods offered depend on the construction method (see
      // fgInsulation_BeforeEdit), so every earlier choice is blanked to stop a method from the old
      // list surviving; Check will then flag the empty cells.
      try {
        //断熱工法の選択値をクリア
        for (int i = 0; i < this.m_InsulationTable.Rows.Count; i++) {
          System.Data.DataRow dr = this.m_InsulationTable.Rows[i];
          dr["F_Method"] = "";
        }
      } catch (System.Exception ex) {
        System.Windows.Forms.MessageBox.Show(
          ex.Message,
          System.Windows.Forms.Application.ProductName,
          System.Windows.Forms.MessageBoxButtons.OK,
          System.Windows.Forms.MessageBoxIcon.Warning
        );
      }
    }

    /// <summary>
    /// 建物規模が変更された時の処理
    /// </summary>
    private void cboBuildSize_SelectedIndexChanged(object sender, System.EventArgs e) {
      // Keeps the floor table in step with the story count and penthouse box: first the PH row is
      // added or removed to match the checkbox, then rows "1" to "3" are added or removed to match
      // the selection.
      try {
        //PHを取得
        string filter = "F_Floor = 'PH'";

        System.Data.DataRow[] drs = this.m_FloorTable.Select(filter, "", System.Data.DataViewRowState.CurrentRows);
        if (drs.Length == 0) {
          //PHが無くて
          if (this.chkHasPentHouse.Checked) {
            //あるにする場合PHを追加
            System.Data.DataRow ndr = this.m_FloorTable.NewRow();
            ndr["F_Floor"] = "PH";
            this.m_FloorTable.Rows.Add(ndr);
          }
        } else {
          //PHが在って
          if (!this.chkHasPentHouse.Checked) {
            //無いにする場合PHを削除
            this.m_FloorTable.Rows.Remove(drs[0]);
          }
        }

        // With no story count selected the index is -1, giving 0, so the loop below removes every
        // numbered floor row.
        int nStories = this.cboBuildSize.SelectedIndex + 1;

        //1～3階を取得
        for (int i = 1; i <= 3; i++) {
          // Tests each possible floor from 1 to 3; for example, going from "３階建て" (3) to "平屋建て"
          // (1) removes rows "2" and "3" and keeps row "1" with its values.
          filter = "F_Floor = '" + i.ToString() + "'";
          drs = this.m_FloorTable.Select(filter, "", System.Data.DataViewRowState.CurrentRows);
          if (drs.Length == 0) {
            //数値が無くて
            if (i <= nStories) {
              //あるにする場合数値を追加
              System.Data.DataRow ndr = this.m_FloorTable.NewRow();
              ndr["F_Floor"] = i.ToString();
              this.m_FloorTable.Rows.Add(ndr);
            }
          } else {
            //数値が在って
            if (i > nStories) {
              //無いにする場合数値を削除
              this.m_FloorTable.Rows.Remove(drs[0]);
            }
          }
        }
        // Commits the additions so the new rows count as unchanged; rows are only ever added or
        // removed, and Rows.Remove takes a row out at once, so the CurrentRows selects elsewhere
        // see just the live floors.
        this.m_FloorTable.AcceptChanges();

      } catch (System.Exception ex) {
        System.Windows.Forms.MessageBox.Show(
          ex.Message,
          System.Windows.Forms.Application.ProductName,
          System.Windows.Forms.MessageBoxButtons.OK,
          System.Windows.Forms.MessageBoxIcon.Warning
        );
      }
    }

    /// <summary>
    /// ﾍﾟﾝﾄﾊｳｽの有無が変更された時の処理
    /// </summary>
    private void chkHasPentHouse_CheckedChanged(object sender, System.EventArgs e) {
      // Adds or removes only the PH row; the numbered floors are left as they are, so their
      // entered values survive toggling the penthouse.
      try {
        //PHを取得
        string filter = "F_Floor = 'PH'";

        System.Data.DataRow[] drs = this.m_FloorTable.Select(filter, "", System.Data.DataViewRowState.CurrentRows);
        if (drs.Length == 0) {
          //PHが無くて
          if (this.chkHasPentHouse.Checked) {
            //あるにする場合PHを追加
            System.Data.DataRow ndr = this.m_FloorTable.NewRow();
            ndr["F_Floor"] = "PH";
            this.m_FloorTable.Rows.Add(ndr);
          }
        } else {
          //PHが在って
          if (!this.chkHasPentHouse.Checked) {
            //無いにする場合PHを削除
            this.m_FloorTable.Rows.Remove(drs[0]);
          }
        }
        this.m_FloorTable.AcceptChanges();

      } catch (System.Exception ex) {
        System.Windows.Forms.MessageBox.Show(
          ex.Message,
          System.Windows.Forms.Application.ProductName,
          System.Windows.Forms.MessageBoxButtons.OK,
          System.Windows.Forms.MessageBoxIcon.Warning
        );
      }
    }

    /// <summary>
    /// 角度が変更された時の処理
    /// </summary>
    private void nudAngle_ValueChanged(object sender, System.EventArgs e) {
      try {
        // Redraws the compass mark each time the angle changes, so the picture follows the number
        // box as it is typed or spun.
        this.DrawDirectionMark();

      } catch (System.Exception ex) {
        System.Windows.Forms.MessageBox.Show(
          ex.Message,
          System.Windows.Forms.Application.ProductName,
          System.Windows.Forms.MessageBoxButtons.OK,
          System.Windows.Forms.MessageBoxIcon.Warning
        );
      }
    }

    /// <summary>
    /// OKﾎﾞﾀﾝが押された時の処理
    /// </summary>
    private void btnOk_Click(object sender, System.EventArgs e) {
      //入力ﾁｪｯｸ
      if (!this.Check()) {
        System.Windows.Forms.MessageBox.Show("入力に不備があります。",
        System.Windows.Forms.Application.ProductName,
        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        return;
      }

      // Reached only when Check returns true; any failed check leaves the flag true and keeps the
      // form open with the error marks shown.
      this.m_Cancel = false;

      this.Close();
    }

    /// <summary>
    /// ｷｬﾝｾﾙﾎﾞﾀﾝが押された時の処理
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e) {
      // Closes without touching m_Cancel, which is still true, so the caller treats the dialog as
      // cancelled.
      this.Close();
    }

    /// <summary>
    /// 断熱工法FlexGridのMouse.Moveの処理
    /// </summary>
    private void fgInsulation_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
      // MouseRow and MouseCol give the cell under the pointer; the hint is chosen by column, and
      // each column of this grid has a single meaning.
      int row = this.fgInsulation.MouseRow;
      int col = this.fgInsulation.MouseCol;

      // Row 0 is the header row and column 0 the hidden fixed column, so the pointer over either
      // leaves the current hint unchanged.
      if (row > 0 && col > 0) {
        switch (col) {
          case 1:
            this.sl.Text = "部位を示します。";
            break;
          case 2:
            this.sl.Text = "断熱工法を選択します。";
            break;
          default:
            this.sl.Text = System.String.Empty;
            break;
        }
      }
    }

    /// <summary>
    /// 軒出・屋根勾配FlexGridのMouse.Moveの処理
    /// </summary>
    private void fgRoof_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
      int row = this.fgRoof.MouseRow;
      int col = this.fgRoof.MouseCol;

      if (row > 0 && col > 0) {
        switch (col) {
          case 1:
            this.sl.Text = "項目を示します。";
            break;
          case 2:
            // Row 1 is the 軒出 row because the grid's view sorts by F_Order "01", "02"; any other
            // data row is the roof-slope row.
            if (row == 1)
              this.sl.Text = "X方向軒出寸法(mm)を入力します。";
            else
              this.sl.Text = "X方向屋根勾配(/10)を入力します。";
            break;
          case 3:
            if (row == 1)
              this.sl.Text = "Y方向軒出寸法(mm)を入力します。";
            else
              this.sl.Text = "Y方向屋根勾配(/10)を入力します。";
            break;
          default:
            this.sl.Text = System.String.Empty;
            break;
        }
      }
    }

    /// <summary>
    /// 階高・天井高・床面積FlexGridのMouse.Moveの処理
    /// </summary>
    private void fgFloor_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
      // Columns 1 to 4 are the floor, floor height, ceiling height and area columns bound from
      // m_FloorTable, so the hint follows the column only.
      int row = this.fgFloor.MouseRow;
      int col = this.fgFloor.MouseCol;

      if (row > 0 && col > 0) {
        switch (col) {
          case 1:
            this.sl.Text = "階を示します。";
            break;
          case 2:
            this.sl.Text = "階高(mm)を入力します。";
            break;
          case 3:
            this.sl.Text = "天井高(mm)を入力します。";
            break;
          case 4:
            this.sl.Text = "床面積(m2)を入力します。";
            break;
          default:
            this.sl.Text = System.String.Empty;
            break;
        }
      }
    }

    /// <summary>
    /// FlexGridのMouse.Leaveの処理
    /// </summary>
    private void fg_MouseLeave(object sender, System.EventArgs e) {
      // Shared by all three grids so the hint is cleared as the pointer leaves any of them.
      this.sl.Text = System.String.Empty;
    }

    /// <summary>
    /// 断熱工法が変更された場合の編集直前の処理
    /// </summary>
    private void fgInsulation_BeforeEdit(object sender, C1.Win.FlexGrid.RowColEventArgs e) {
      // Rebuilds the drop-down of the method column just before each edit, so the list matches
      // both the row's part and the construction method chosen at that moment.
      try {
        string part = this.fgInsulation[e.Row, "F_Part"].ToString();
        System.Collections.Generic.List<string> sa = this.m_Esc.GetInsulationList(part, this.cboConstruction.Text);
        // Column 2 is the F_Method column; its combo list is replaced for every edit, so a list
        // left from one row never applies to another.
        this.fgInsulation.Cols[2].ComboList = Esc.GetFgComboList(sa, true);
      } catch (System.Exception ex) {
        // Rewraps the error with its message only; nothing in this handler catches it, so it
        // propagates out of the grid's edit event.
        throw new System.ApplicationException(ex.Message);
      }
    }
    #endregion

    #region Method
    /// <summary>
    /// Handlerを追加
    /// </summary>
    private void AddHandler() {
      // Called once, from the finally block of Load. Attaching here rather than in the designer
      // means property setters used before the form is shown do not fire the sync, clear or redraw
      // handlers; calling this twice would attach every handler twice.
      this.dtpDate.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.txtCompany.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.txtStaff.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.txtOfficeInfo.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.txtArchitectInfo.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.txtJobTitle.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.txtBuildAddress.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.txtMemo.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.cboConstruction.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.cboRegion.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.cboGrade.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.cboExcel.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.cboBuildSize.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.chkHasPentHouse.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.cboRoofType.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.txtMaxHeight.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.txtEaveHeight.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.txtFloorLevel.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.nudAngle.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.dp.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.btnOk.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
      this.btnCancel.MouseEnter += new System.EventHandler(this.Control_MouseEnter);

      this.dtpDate.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.txtCompany.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.txtStaff.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.txtOfficeInfo.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.txtArchitectInfo.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.txtJobTitle.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.txtBuildAddress.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.txtMemo.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.cboConstruction.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.cboRegion.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.cboGrade.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.cboExcel.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.cboBuildSize.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.chkHasPentHouse.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.cboRoofType.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.txtMaxHeight.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.txtEaveHeight.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.txtFloorLevel.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.nudAngle.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.dp.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.btnOk.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
      this.btnCancel.MouseLeave += new System.EventHandler(this.Control_MouseLeave);

      // These change data: the construction and story-count handlers rewrite table rows, and the
      // angle handler redraws the mark.
      this.cboConstruction.SelectedIndexChanged += new System.EventHandler(this.cboConstruction_SelectedIndexChanged);
      this.cboBuildSize.SelectedIndexChanged += new System.EventHandler(this.cboBuildSize_SelectedIndexChanged);
      this.chkHasPentHouse.CheckedChanged += new System.EventHandler(this.chkHasPentHouse_CheckedChanged);
      this.nudAngle.ValueChanged += new System.EventHandler(this.nudAngle_ValueChanged);
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

      this.fgInsulation.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fgInsulation_MouseMove);
      this.fgRoof.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fgRoof_MouseMove);
      this.fgFloor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fgFloor_MouseMove);
      this.fgInsulation.MouseLeave += new System.EventHandler(this.fg_MouseLeave);
      this.fgRoof.MouseLeave += new System.EventHandler(this.fg_MouseLeave);
      this.fgFloor.MouseLeave += new System.EventHandler(this.fg_MouseLeave);
      // The insulation grid is the only one with a per-edit drop-down, so only it gets a
      // BeforeEdit handler.
      this.fgInsulation.BeforeEdit += new C1.Win.FlexGrid.RowColEventHandler(this.fgInsulation_BeforeEdit);
    }

    /// <summary>
    /// DataTableを作る
    /// </summary>
    private void CreateTable() {
      // Builds all three tables with their columns. The insulation and roof tables get their fixed
      // rows here; the floor table is left without rows until floors are known.
      System.Data.DataColumn dc = null;
      try {
        //***********************
        //断熱工法用テーブル
        //***********************
        this.m_InsulationTable = new System.Data.DataTable();
        //部位列
        dc = new System.Data.DataColumn("F_Part", typeof(string));
        this.m_InsulationTable.Columns.Add(dc);
        //断熱方法列
        dc = new System.Data.DataColumn("F_Method", typeof(string));
        this.m_InsulationTable.Columns.Add(dc);
        //表示順列
        dc = new System.Data.DataColumn("F_Order", typeof(string));
        this.m_InsulationTable.Columns.Add(dc);
        // F_Order is stored as a two-digit string ("01", "02", ...) so the DataView's text sort
        // matches the numeric order, up to 99 rows.
        int nOrder = 1;
        //外壁行
        System.Data.DataRow ndr = this.m_InsulationTable.NewRow();
        ndr["F_Part"] = "外壁";
        ndr["F_Order"] = nOrder.ToString("00");
        this.m_InsulationTable.Rows.Add(ndr);
        nOrder++;
        //屋根行
        ndr = this.m_InsulationTable.NewRow();
        ndr["F_Part"] = "屋根";
        ndr["F_Order"] = nOrder.ToString("00");
        this.m_InsulationTable.Rows.Add(ndr);
        nOrder++;
        //天井行
        ndr = this.m_InsulationTable.NewRow();
        ndr["F_Part"] = "天井";
        ndr["F_Order"] = nOrder.ToString("00");
        this.m_InsulationTable.Rows.Add(ndr);
        nOrder++;
        //床行
        ndr = this.m_InsulationTable.NewRow();
        ndr["F_Part"] = "床";
        ndr["F_Order"] = nOrder.ToString("00");
        this.m_InsulationTable.Rows.Add(ndr);

        //***********************
        //軒出・屋根勾配テーブル
        //***********************
        this.m_RoofTable = new System.Data.DataTable();
        //項目列
        dc = new System.Data.DataColumn("F_Item", typeof(string));
        this.m_RoofTable.Columns.Add(dc);
        //X方向列
        dc = new System.Data.DataColumn("F_X", typeof(string));
        this.m_RoofTable.Columns.Add(dc);
        //Y方向列
        dc = new System.Data.DataColumn("F_Y", typeof(string));
        this.m_RoofTable.Columns.Add(dc);
        //表示順列
        dc = new System.Data.DataColumn("F_Order", typeof(string));
        this.m_RoofTable.Columns.Add(dc);
        nOrder = 1;
        //軒出行
        ndr = this.m_RoofTable.NewRow();
        ndr["F_Item"] = "軒出(mm)";
        ndr["F_Order"] = nOrder.ToString("00");
        this.m_RoofTable.Rows.Add(ndr);
        nOrder++;
        //屋根勾配行
        ndr = this.m_RoofTable.NewRow();
        ndr["F_Item"] = "屋根勾配(/10)";
        ndr["F_Order"] = nOrder.ToString("00");
        this.m_RoofTable.Rows.Add(ndr);

        //***********************
        //階高・天井高・床面積用テーブル
        //***********************
        this.m_FloorTable = new System.Data.DataTable();
        //階列
        dc = new System.Data.DataColumn("F_Floor", typeof(string));
        this.m_FloorTable.Columns.Add(dc);
        //階高列
        dc = new System.Data.DataColumn("F_FloorHeight", typeof(System.Single));
        this.m_FloorTable.Columns.Add(dc);
        //天井高列
        dc = new System.Data.DataColumn("F_CeilingHeight", typeof(System.Single));
        this.m_FloorTable.Columns.Add(dc);
        //床面積列
        dc = new System.Data.DataColumn("F_Area", typeof(System.Single));
        this.m_FloorTable.Columns.Add(dc);
      } catch (System.Exception ex) {
        throw new System.ApplicationException(ex.Message);
      } finally {
        if (dc != null) dc.Dispose();
      }
    }

    /// <summary>
    /// 断熱工法用テーブルから部位に該当する値を取得します
    /// </summary>
    /// <param name="part">部位</param>
    /// <returns>断熱方法</returns>
    private string GetInsulationTableValue(string part) {
      // Looks up the part's row by exact label; an unknown label gives an empty string, and an
      // unset method, which is DBNull, also becomes an empty string through ToString.
      try {
        //部位を取得
        string filter = "F_Part = '" + part + "'", sort = "";
        System.Data.DataRow[] drs = this.m_InsulationTable.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);
        if (drs.Length != 0) return drs[0]["F_Method"].ToString();

        return string.Empty;
      } catch (System.Exception ex) {
        throw new System.ApplicationException(ex.Message);
      }
    }

    /// <summary>
    /// 断熱工法用テーブルに該当する部位に値をセットします
    /// </summary>
    /// <param name="part">部位</param>
    /// <param name="method">断熱方法</param>
    private void SetInsulationTableValue(string part, string method) {
      try {
        //部位を取得
        string filter = "F_Part = '" + part + "'", sort = "";
        System.Data.DataRow[] drs = this.m_InsulationTable.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);
        if (drs.Length != 0) {
          drs[0]["F_Method"] = method;
        }
      } catch (System.Exception ex) {
        throw new System.ApplicationException(ex.Message);
      }
    }

    /// <summary>
    /// 軒出・屋根勾配用テーブルから項目に該当する値を取得します
    /// </summary>
    /// <param name="item">項目</param>
    /// <returns>X方向,Y方向</returns>
    private string[] GetRoofTableValue(string item) {
      // Returns {"", ""} when the item label matches no row, so the numeric checks in EaveLength
      // and RoofSlope then fall back to zeros.
      try {
        //X方向,Y方向
        string[] sa = new string[2] {"", ""};

        //項目を取得
        string filter = "F_Item = '" + item + "'", sort = "";
        System.Data.DataRow[] drs = this.m_RoofTable.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);
        if (drs.Length != 0) {
          sa[0] = drs[0]["F_X"].ToString();
          sa[1] = drs[0]["F_Y"].ToString();
        }

        return sa;
      } catch (System.Exception ex) {
        throw new System.ApplicationException(ex.Message);
      }
    }

    /// <summary>
    /// 軒出・屋根勾配用テーブルに項目に該当する値をセットします
    /// </summary>
    /// <param name="item">項目</param>
    /// <param name="value">X方向,Y方向</param>
    private void SetRoofTableValue(string item, float[] value) {
      // An unknown item label changes nothing; a value array shorter than two throws
      // IndexOutOfRangeException, which is rewrapped as an ApplicationException.
      try {
        //項目を取得
        string filter = "F_Item = '" + item + "'", sort = "";
        System.Data.DataRow[] drs = this.m_RoofTable.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);
        if (drs.Length != 0) {
          drs[0]["F_X"] = value[0];
          drs[0]["F_Y"] = value[1];
        }
      } catch (System.Exception ex) {
        throw new System.ApplicationException(ex.Message);
      }
    }

    /// <summary>
    /// 階高・天井高・床面積用テーブルから項目に該当する値を取得します
    /// </summary>
    /// <param name="item">項目</param>
    /// <returns>値の配列</returns>
    private string[] GetFloorTableValue(string item) {
      // Returns one string per current floor row, sorted by F_Floor ascending, so the order is
      // "1", "2", "3", then "PH"; empty cells come back as empty strings, and an unknown item
      // label yields an empty array.
      try {
        System.Collections.Generic.List<string> sa = new System.Collections.Generic.List<string>();

        string filter = "", sort = "F_Floor";
        System.Data.DataRow[] drs = this.m_FloorTable.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);

        for (int i = 0; i < drs.Length; i++) {
          if (item == "階高")
            sa.Add(drs[i]["F_FloorHeight"].ToString());
          else if (item == "天井高")
            sa.Add(drs[i]["F_CeilingHeight"].ToString());
          else if (item == "床面積")
            sa.Add(drs[i]["F_Area"].ToString());
        }

        return sa.ToArray();
      } catch (System.Exception ex) {
        throw new System.ApplicationException(ex.Message);
      }
    }

    /// <summary>
    /// 階高・天井高・床面積用テーブルに項目に該当する値をセットします
    /// </summary>
    /// <param name="item">項目</param>
    /// <param name="value">値の配列</param>
    private void SetFloorTableValue(string item, string[] value) {
      // Pairs value[i] with the i-th entry of FloorArray, so the array order must be floor 1
      // upward with PH last.
      try {
        //階配列を取得
        string[] sa = this.FloorArray;
        // A count that does not match the current stories is dropped silently; for example, three
        // values while "２階建て" without a penthouse is selected write nothing.
        if (sa.Length != value.Length) return;

        //コレクションが空だったら作成
        if (this.m_FloorTable.Rows.Count == 0) {
          // When the table is still empty, one row per floor in FloorArray is created; this is how
          // rows first appear when the properties are set before Load, because the story-count
          // handlers are not yet attached then.
          for (int i = 0; i < sa.Length; i++) {
            System.Data.DataRow ndr = this.m_FloorTable.NewRow();
            ndr["F_Floor"] = sa[i];
            this.m_FloorTable.Rows.Add(ndr);
          }
        }

        // Each floor is located by key rather than by position, so rows added earlier in another
        // order are still matched correctly; a floor with no row is skipped.
        for (int i = 0; i < sa.Length; i++) {
          string floor = sa[i];
          string filter = "F_Floor = '" + floor + "'", sort = "";
          System.Data.DataRow[] drs = this.m_FloorTable.Select(filter, sort, System.Data.DataViewRowState.CurrentRows);
          if (drs.Length != 0) {
            if (item == "階高")
              drs[0]["F_FloorHeight"] = value[i];
            else if (item == "天井高")
              drs[0]["F_CeilingHeight"] = value[i];
            else if (item == "床面積")
              drs[0]["F_Area"] = value[i];
          }
        }
      } catch (System.Exception ex) {
        throw new System.ApplicationException(ex.Message);
      }
    }

    /// <summary>
    /// 真方位角のDrawingPanelを描く
    /// </summary>
    private void DrawDirectionMark() {
      // Clears the panel, hides its grid, then adds the shapes Esc builds for the current angle.
      try {
        this.dp.ClearAll(false);

        float angle = (float)this.nudAngle.Value;

        // Hides the grid on each redraw, so the picture shows only the mark.
        this.dp.GridLineVisible = false;

        System.Drawing.PointF org = System.Drawing.PointF.Empty;
        float diameter = 100f;
        // The mark is drawn around origin (0,0) with diameter 100 in panel units. Only circles and
        // polygons from the returned list are added, and any other object type is ignored.
        System.Collections.Generic.List<object> objs = this.m_Esc.GetDirectionMark(org, diameter, angle, "");
        for (int i = 0; i < objs.Count; i++) {
          if (objs[i] is SYRALIO.CircleObject co) {
            this.dp.Circles.Add(co);
          } else if (objs[i] is SYRALIO.PolygonObject po) {
            this.dp.Polygons.Add(po);
          }
        }

      } catch (System.Exception ex) {
        throw new System.ApplicationException(ex.Message);
      }
    }

    /// <summary>
    /// 断熱工法テーブルを表示する
    /// </summary>
    private void ShowInsulationTable() {
      // Binds the insulation table to its grid through a view sorted by F_Order, so the rows show
      // in the order 外壁, 屋根, 天井, 床.
      try {
        this.fgFloor.Redraw = false;

        //DataView設定
        string filter = System.String.Empty, sort = "F_Order";
        // The grid edits the rows through this view, so a change in a cell is a change in
        // m_InsulationTable, which the insulation properties and Check read.
        System.Data.DataView dv = new System.Data.DataView(this.m_InsulationTable, filter, sort, System.Data.DataViewRowState.CurrentRows);
        this.fgInsulation.DataSource = dv;

        //FlexGrid設定
        this.fgInsulation.ShowCursor = true;
        this.fgInsulation.ShowErrors = true;
        this.fgInsulation.HighLight = C1.Win.FlexGrid.HighLightEnum.Always;
        this.fgInsulation.AllowAddNew = false;
        this.fgInsulation.AllowEditing = true;
        this.fgInsulation.AllowDelete = false;
        this.fgInsulation.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;

        // Header text goes in row 0; columns 1 to 3 map to F_Part, F_Method and F_Order in the
        // order they were added in CreateTable.
        this.fgInsulation[0, 1] = "部位";
        this.fgInsulation[0, 2] = "断熱工法";
        this.fgInsulation[0, 3] = "表示順";

        //ｽﾀｲﾙ設定
        for (int i = 1; i < this.fgInsulation.Cols.Count; i++) {
          this.fgInsulation.Cols[i].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
          this.fgInsulation.Cols[i].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
        }

        //列幅と表示設定
        this.fgInsulation.Cols[0].Visible = false;
        // Only the part and method columns are shown; column 0 and the F_Order column are hidden.
        this.fgInsulation.Cols[1].Width = 40;
        this.fgInsulation.Cols[2].Width = 175;
        this.fgInsulation.Cols[3].Visible = false;

        //行高さ設定
        this.fgInsulation.Rows.DefaultSize = 20;

      } catch (System.Exception ex) {
        throw new System.ApplicationException(ex.Message);
      } finally {
        this.fgFloor.Redraw = true;
      }
    }

    /// <summary>
    /// 軒出・屋根勾配テーブルを表示する
    /// </summary>
    private void ShowRoofTable() {
      // Same binding pattern as the insulation grid: a view sorted by F_Order over m_RoofTable, so
      // row 1 is 軒出 and row 2 is the roof slope, as fgRoof_MouseMove assumes.
      try {
        this.fgRoof.Redraw = false;

        //DataView設定
        string filter = System.String.Empty, sort = "F_Order";
        System.Data.DataView dv = new System.Data.DataView(this.m_RoofTable, filter, sort, System.Data.DataViewRowState.CurrentRows);
        this.fgRoof.DataSource = dv;

        //FlexGrid設定
        this.fgRoof.ShowCursor = true;
        this.fgRoof.ShowErrors = true;
        this.fgRoof.HighLight = C1.Win.FlexGrid.HighLightEnum.Always;
        this.fgRoof.AllowAddNew = false;
        this.fgRoof.AllowEditing = true;
        this.fgRoof.AllowDelete = false;
        this.fgRoof.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;

        this.fgRoof[0, 1] = "項目";
        this.fgRoof[0, 2] = "X方向";
        this.fgRoof[0, 3] = "Y方向";
        this.fgRoof[0, 4] = "表示順";

        //ｽﾀｲﾙ設定
        for (int i = 1; i < this.fgRoof.Cols.Count; i++) {
          this.fgRoof.Cols[i].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
          this.fgRoof.Cols[i].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
        }
        // After right-aligning every column for numbers, the label column alone is set back to
        // left alignment.
        this.fgRoof.Cols[1].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;

        //列幅と表示設定
        this.fgRoof.Cols[0].Visible = false;
        this.fgRoof.Cols[1].Width = 95;
        this.fgRoof.Cols[2].Width = 60;
        this.fgRoof.Cols[3].Width = 60;
        this.fgRoof.Cols[4].Visible = false;

        //行高さ設定
        this.fgRoof.Rows.DefaultSize = 20;

      } catch (System.Exception ex) {
        throw new System.ApplicationException(ex.Message);
      } finally {
        this.fgRoof.Redraw = true;
      }
    }

    /// <summary>
    /// 階高・天井高・床面積テーブルを表示する
    /// </summary>
    private void ShowFloorTable() {
      // Binds the floor table to its grid; new rows from the story-count handlers appear in the
      // grid through this view.
      try {
        this.fgFloor.Redraw = false;

        //DataView設定
        string filter = System.String.Empty, sort = "F_Floor DESC";
        // Sorted descending, so the top floor is shown first: with a penthouse and two stories the
        // rows read PH, 2, 1, while the properties read them in ascending order.
        System.Data.DataView dv = new System.Data.DataView(this.m_FloorTable, filter, sort, System.Data.DataViewRowState.CurrentRows);
        this.fgFloor.DataSource = dv;

        //FlexGrid設定
        this.fgFloor.ShowCursor = true;
        this.fgFloor.ShowErrors = true;
        this.fgFloor.HighLight = C1.Win.FlexGrid.HighLightEnum.Always;
        this.fgFloor.AllowAddNew = false;
        this.fgFloor.AllowEditing = true;
        this.fgFloor.AllowDelete = false;
        this.fgFloor.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;

        this.fgFloor[0, 1] = "階";
        this.fgFloor[0, 2] = "階高(mm)";
        this.fgFloor[0, 3] = "天井高(mm)";
        this.fgFloor[0, 4] = "床面積(m2)";

        //ｽﾀｲﾙ設定
        for (int i = 1; i < this.fgFloor.Cols.Count; i++) {
          this.fgFloor.Cols[i].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
          this.fgFloor.Cols[i].TextAlign = C1.Win.FlexGrid.TextAlignEnum.RightCenter;
        }
        // The floor label column is centred; the three value columns keep the right alignment set
        // in the loop.
        this.fgFloor.Cols[1].TextAlign = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;

        //列幅と表示設定
        this.fgFloor.Cols[0].Visible = false;
        this.fgFloor.Cols[1].Width = 40;
        this.fgFloor.Cols[2].Width = 70;
        this.fgFloor.Cols[3].Width = 70;
        this.fgFloor.Cols[4].Width = 70;

        //行高さ設定
        this.fgFloor.Rows.DefaultSize = 20;

      } catch (System.Exception ex) {
        throw new System.ApplicationException(ex.Message);
      } finally {
        this.fgFloor.Redraw = true;
      }
    }

    /// <summary>
    /// 入力ﾁｪｯｸ
    /// </summary>
    /// <returns>True:エラー無し, False:エラー有り</returns>
    private bool Check() {
      //戻り値
      bool blnRet = true;

      //ｴﾗｰｱｲｺﾝをｸﾘｱ
      Escape.Esc.ClearErrIcon(this.err, this);

      //行単位のエラーをクリア
      Escape.Esc.ClearGridErr(this.m_InsulationTable);
      // Errors from a previous OK attempt are cleared first, so only the problems of this attempt
      // stay marked; every check then runs, so the user sees all problems at once rather than only
      // the first.
      Escape.Esc.ClearGridErr(this.m_RoofTable);
      Escape.Esc.ClearGridErr(this.m_FloorTable);

      //日付
      if (!Microsoft.VisualBasic.Information.IsDate(this.dtpDate.Value)) {
        blnRet = false;
        this.err.SetError(this.dtpDate, "選択して下さい。");
      }

      //会社名
      if (this.txtCompany.Text == System.String.Empty) {
        // The text fields are required only in their exact-empty form; the office, architect,
        // address and memo boxes are not checked at all.
        blnRet = false;
        this.err.SetError(this.txtCompany, "入力して下さい。");
      }

      //担当者
      if (this.txtStaff.Text == System.String.Empty) {
        blnRet = false;
        this.err.SetError(this.txtStaff, "入力して下さい。");
      }

      //物件名
      if (this.txtJobTitle.Text == System.String.Empty) {
        blnRet = false;
        this.err.SetError(this.txtJobTitle, "入力して下さい。");
      }

      //工法
      if (this.cboConstruction.SelectedIndex == -1) {
        blnRet = false;
        this.err.SetError(this.cboConstruction, "選択して下さい。");
      }

      //地域
      if (this.cboRegion.SelectedIndex == -1) {
        blnRet = false;
        this.err.SetError(this.cboRegion, "選択して下さい。");
      }

      //等級
      if (this.cboGrade.SelectedIndex == -1) {
        blnRet = false;
        this.err.SetError(this.cboGrade, "選択して下さい。");
      }

      //Excelｼｰﾄ
      if (this.cboExcel.SelectedIndex == -1) {
        blnRet = false;
        this.err.SetError(this.cboExcel, "選択して下さい。");
      }

      //建物規模
      if (this.cboBuildSize.SelectedIndex == -1) {
        blnRet = false;
        this.err.SetError(this.cboBuildSize, "選択して下さい。");
      }

      //屋根形式
      if (this.cboRoofType.SelectedIndex == -1) {
        blnRet = false;
        this.err.SetError(this.cboRoofType, "選択して下さい。");
      }

      //最高高さ
      if (Microsoft.VisualBasic.Information.IsNumeric(this.txtMaxHeight.Text)) {
        // The three heights must be numeric and strictly above zero: "0" and "abc" both fail with
        // the same message.
        float f = System.Convert.ToSingle(this.txtMaxHeight.Text);
        if (f <= 0) {
          blnRet = false;
          this.err.SetError(this.txtMaxHeight, "0より大きい数値を入力して下さい。");
        }
      } else {
        blnRet = false;
        this.err.SetError(this.txtMaxHeight, "0より大きい数値を入力して下さい。");
      }

      //軒高
      if (Microsoft.VisualBasic.Information.IsNumeric(this.txtEaveHeight.Text)) {
        float f = System.Convert.ToSingle(this.txtEaveHeight.Text);
        if (f <= 0) {
          blnRet = false;
          this.err.SetError(this.txtEaveHeight, "0より大きい数値を入力して下さい。");
        }
      } else {
        blnRet = false;
        this.err.SetError(this.txtEaveHeight, "0より大きい数値を入力して下さい。");
      }

      //1階床高
      if (Microsoft.VisualBasic.Information.IsNumeric(this.txtFloorLevel.Text)) {
        float f = System.Convert.ToSingle(this.txtFloorLevel.Text);
        if (f <= 0) {
          blnRet = false;
          this.err.SetError(this.txtFloorLevel, "0より大きい数値を入力して下さい。");
        }
      } else {
        blnRet = false;
        this.err.SetError(this.txtFloorLevel, "0より大きい数値を入力して下さい。");
      }

      //断熱工法
      for (int i = 0; i < this.m_InsulationTable.Rows.Count; i++) {
        System.Data.DataRow dr = this.m_InsulationTable.Rows[i];
        // Each of the four parts needs a method; the error is attached to the F_Method column of
        // the row, and the bound grid can show it.
        string method = dr["F_Method"].ToString();
        if (method == System.String.Empty) {
          blnRet = false;
          dr.SetColumnError("F_Method", "選択して下さい。");
        }
      }

      //屋根
      for (int i = 0; i < this.m_RoofTable.Rows.Count; i++) {
        System.Data.DataRow dr = this.m_RoofTable.Rows[i];
        // Only the two known items are checked. The roof values may be zero: "0" passes for both X
        // and Y, a negative number or empty text fails.
        string item = dr["F_Item"].ToString(), x = dr["F_X"].ToString(), y = dr["F_Y"].ToString();
        if (item == "軒出(mm)" || item == "屋根勾配(/10)") {
          //X方向
          if (Microsoft.VisualBasic.Information.IsNumeric(x)) {
            float f = System.Convert.ToSingle(x);
            if (f < 0) {
              blnRet = false;
              dr.SetColumnError("F_X", "0以上の数値を入力して下さい。");
            }
          } else {
            blnRet = false;
            dr.SetColumnError("F_X", "0以上の数値を入力して下さい。");
          }
          //Y方向
          if (Microsoft.VisualBasic.Information.IsNumeric(y)) {
            float f = System.Convert.ToSingle(y);
            if (f < 0) {
              blnRet = false;
              dr.SetColumnError("F_Y", "0以上の数値を入力して下さい。");
            }
          } else {
            blnRet = false;
            dr.SetColumnError("F_Y", "0以上の数値を入力して下さい。");
          }
        }
      }

      //階
      for (int i = 0; i < this.m_FloorTable.Rows.Count; i++) {
        System.Data.DataRow dr = this.m_FloorTable.Rows[i];
        // Floor and ceiling heights must be above zero while the area may be zero; for example,
        // 2800, 2400 and 0 pass, but an empty height fails.
        string floorHeight = dr["F_FloorHeight"].ToString(), ceilingHeight = dr["F_CeilingHeight"].ToString(), area = dr["F_Area"].ToString();
        //階高
        if (Microsoft.VisualBasic.Information.IsNumeric(floorHeight)) {
          float f = System.Convert.ToSingle(floorHeight);
          if (f <= 0) {
            blnRet = false;
            dr.SetColumnError("F_FloorHeight", "0より大きい数値を入力して下さい。");
          }
        } else {
          blnRet = false;
          dr.SetColumnError("F_FloorHeight", "0より大きい数値を入力して下さい。");
        }
        //天井高
        if (Microsoft.VisualBasic.Information.IsNumeric(ceilingHeight)) {
          float f = System.Convert.ToSingle(ceilingHeight);
          if (f <= 0) {
            blnRet = false;
            dr.SetColumnError("F_CeilingHeight", "0より大きい数値を入力して下さい。");
          }
        } else {
          blnRet = false;
          dr.SetColumnError("F_CeilingHeight", "0より大きい数値を入力して下さい。");
        }
        //床面積
        if (Microsoft.VisualBasic.Information.IsNumeric(area)) {
          float f = System.Convert.ToSingle(area);
          if (f < 0) {
            blnRet = false;
            dr.SetColumnError("F_Area", "0以上の数値を入力して下さい。");
          }
        } else {
          blnRet = false;
          dr.SetColumnError("F_Area", "0以上の数値を入力して下さい。");
        }
      }

      // True only when no check above set an error.
      return blnRet;
    }
    #endregion
  }
}
