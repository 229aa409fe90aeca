/*
 * Edits the earth-floor data of one PolygonObject: its kind, level in mm, area in m² and a two-row
 * table of perimeter length, linear heat transmittance and shade flag. The constructor builds the
 * empty DataTable, the Object setter clones the given polygon and fills the controls and table
 * from its Info entries or from computed defaults, and Load binds the table to the grid and then
 * attaches the event handlers. On update, Check validates everything, the Object getter writes the
 * control values back into the clone's Info, and CopyData moves them into the source polygon
 * before the designer redraws it. Index must be set before Object for the title to show it, and
 * Object must be set before GetOuterLength can run.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;

namespace Escape
{
    public partial class frmEarth : Form
    {
        #region メンバ変数
        /// <summary>
        /// Used for GetOutline when working out which floor sides touch the outline.
        /// </summary>
        private Esc m_Esc = null;
        private DrawingPanel m_Dp = null;
        /// <summary>
        /// May be null, and the form then runs read-only: Load disables the level, area and grid
        /// inputs, and no undo entry or redraw is made on update.
        /// </summary>
        private frmDesigner m_FormDesigner = null;
        private DataTable m_Table = null;	// テーブル
        /// <summary>
        /// The polygon the caller passed in, which only changes when btnUpdate_Click copies the
        /// edited clone into it.
        /// </summary>
        private PolygonObject m_Source = null;
        /// <summary>
        /// A clone of m_Source that holds the edits until the update, so closing without updating
        /// leaves the source untouched.
        /// </summary>
        private PolygonObject m_Object = null;	// 情報
        /// <summary>
        /// Only used in the window title built by the Object setter.
        /// </summary>
        private int m_Index = -1;
        /// <summary>
        /// Stays true until an update passes Check, so a caller can tell whether the data was
        /// applied.
        /// </summary>
        private bool m_Cancel = true;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Handlers are not attached here; Load attaches them, so the table exists before any level
        /// change can reach it.
        /// </summary>
        public frmEarth(Esc esc, DrawingPanel dp, frmDesigner frm)
        {
            InitializeComponent();
            // 所属エスケープ取得
            m_Esc = esc;
            // 作業領域取得
            m_Dp = dp;
            m_FormDesigner = frm;
            // テーブルの作成
            CreateTable();
        }
        #endregion

        #region プロパティ
        public int Index
        {
            set { m_Index = value; }
        }

        /// <summary>
        /// When shown, the update button moves left to sit beside cancel and reads "OK", and an
        /// update closes the form. When hidden, the button takes cancel's place as "更新" and the
        /// form stays open after each update.
        /// </summary>
        public bool ShowCancelButton
        {
            set
            {
                btnCancel.Visible = value;
                if (value)
                {
                    btnUpdate.Location = new System.Drawing.Point(210, 160);
                    btnUpdate.Text = "OK";
                }
                else
                {
                    btnUpdate.Location = new System.Drawing.Point(275, 160);
                    btnUpdate.Text = "更新";
                }
            }
        }

        /// <summary>
        /// Each read writes the current control text and the serialized table into the clone's
        /// Info, so the returned object always reflects what is on screen, even if invalid.
        /// </summary>
        public PolygonObject Object
        {
            get
            {
                m_Object.Info.Set("Type", "土間床");
                m_Object.Info.Set("Kind", this.cboKind.Text);
                m_Object.Info.Set("Level", this.txtLevel.Text);
                m_Object.Info.Set("TotalArea", this.txtTotalArea.Text);
                m_Object.Info.Set("TableInfo", this.GetTableInfo());
                return m_Object;
            }
            set
            {
                // A null value throws here before any control is reset.
                m_Source = value;
                m_Object = value.Clone();
                // 部位名
                this.cboKind.SelectedIndex = -1;
                // ﾚﾍﾞﾙ
                this.txtLevel.Text = string.Empty;
                // 面積
                this.txtTotalArea.Text = string.Empty;
                // テーブル
                m_Table.Clear();

                // 表示
                if (m_Object.Info.ContainsKey("Kind"))
                    this.cboKind.Text = m_Object.Info["Kind"].ToString();
                else
                    this.cboKind.Text = "玄関土間";
                // Missing entries fall back to defaults: the kind "玄関土間" and the level "0".
                if (m_Object.Info.ContainsKey("Level"))
                    this.txtLevel.Text = m_Object.Info["Level"].ToString();
                else	// ﾚﾍﾞﾙは0で初期化
                    this.txtLevel.Text = "0";
                // GetArea is taken as mm², so dividing by 1,000,000 gives m². For example, 3640 ×
                // 1820 mm = 6,624,800 mm², which shows as "6.625".
                if (m_Object.Info.ContainsKey("TotalArea"))
                    this.txtTotalArea.Text = m_Object.Info["TotalArea"].ToString();
                else	// 面積は床の面積で初期化
                    this.txtTotalArea.Text = (m_Object.GetArea() / 1000000.0f).ToString("0.000");
                // Saved TableInfo is restored as it was. Otherwise two default rows are built from
                // the polygon's sides.
                if (m_Object.Info.ContainsKey("TableInfo"))
                    this.AddRecord(m_Object.Info["TableInfo"].ToString());
                else
                {
                    this.AddRecord(string.Empty);
                    // Handlers are not yet attached when the setter runs before Load, so the new
                    // rows' Ul, left at 0, is filled by calling the level handler directly with
                    // the current level.
                    this.txtLevel_TextChanged(this, EventArgs.Empty);
                }
                // ｳｨﾝﾄﾞｳのﾀｲﾄﾙ
                this.Text = Application.ProductName + ":土間床 (Index = " + m_Index.ToString() + ")";
            }
        }

        /// <summary>
        /// Read after the dialog closes. It is false only if btnUpdate_Click passed validation.
        /// </summary>
        public bool Cancel
        {
            get { return m_Cancel; }
        }
        #endregion

        #region 内部関数
        /// <summary>
        /// DataTableを作成
        /// </summary>
        private void CreateTable()
        {
            DataColumn col = null;
            try
            {
                m_Table = new DataTable();
                // 部位
                col = new DataColumn("F_Type", typeof(string));
                m_Table.Columns.Add(col);
                // 外周長(m)
                col = new DataColumn("F_Length", typeof(float));
                // The defaults let a new row leave Ul and length unset without being DBNull, which
                // Check would reject as non-numeric.
                col.DefaultValue = 0;
                m_Table.Columns.Add(col);
                // 線熱貫流率
                col = new DataColumn("F_Ul", typeof(float));
                col.DefaultValue = 0;
                m_Table.Columns.Add(col);
                // 日かげ
                col = new DataColumn("F_IsShade", typeof(bool));
                col.DefaultValue = false;
                m_Table.Columns.Add(col);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (col != null) col.Dispose();
            }
        }

        /// <summary>
        /// 部位ﾃｰﾌﾞﾙに新規ﾚｺｰﾄﾞを追加
        /// </summary>
        private void AddRecord(string tableInfo)
        {
            try
            {
                // データクリア
                m_Table.Clear();
                // An empty string means no saved table. The first row takes the perimeter that
                // lies on the outline and the second takes the rest, with shade fixed to true for
                // the under-floor side.
                if (tableInfo == string.Empty)
                {
                    DataRow tmp = null;
                    // 部位(空気)
                    tmp = m_Table.NewRow();
                    tmp["F_Type"] = "土間床(外気側)";
                    tmp["F_Length"] = this.GetOuterLength(true);
                    tmp["F_IsShade"] = false;
                    m_Table.Rows.Add(tmp);
                    // 部位(地下)
                    tmp = m_Table.NewRow();
                    tmp["F_Type"] = "土間床(床裏側)";
                    tmp["F_Length"] = this.GetOuterLength(false);
                    tmp["F_IsShade"] = true;
                    m_Table.Rows.Add(tmp);
                }
                else
                {
                    // Parses the GetTableInfo format: rows split on '|', fields on ','. At least
                    // two rows of four fields in column order are required, and anything shorter
                    // or unparsable throws, which is rethrown as ApplicationException.
                    string[] lineArray = tableInfo.Split('|');
                    string[] item1 = lineArray[0].Split(',');
                    string[] item2 = lineArray[1].Split(',');
                    DataRow tmp = null;
                    // 部位(空気)
                    tmp = m_Table.NewRow();
                    tmp["F_Type"] = item1[0];
                    tmp["F_Length"] = Convert.ToSingle(item1[1]);
                    tmp["F_Ul"] = Convert.ToSingle(item1[2]);
                    tmp["F_IsShade"] = Convert.ToBoolean(item1[3]);
                    m_Table.Rows.Add(tmp);
                    // 部位(地下)
                    tmp = m_Table.NewRow();
                    tmp["F_Type"] = item2[0];
                    tmp["F_Length"] = Convert.ToSingle(item2[1]);
                    tmp["F_Ul"] = Convert.ToSingle(item2[2]);
                    tmp["F_IsShade"] = Convert.ToBoolean(item2[3]);
                    m_Table.Rows.Add(tmp);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// DataTableの値を文字列にして返す
        /// </summary>
        /// <returns>文字列</returns>
        private string GetTableInfo()
        {
            try
            {
                System.Text.StringBuilder buff = new System.Text.StringBuilder();
                // Rows come out sorted by the F_Type text, so a restored table takes its row order
                // from that sort, not from insertion order.
                DataRow[] drows = m_Table.Select(string.Empty, "F_Type",
                    DataViewRowState.CurrentRows);
                for (int i = 0; i < drows.Length; i++)
                {
                    for (int j = 0; j < m_Table.Columns.Count; j++)
                    {
                        // Each value is written with ToString, so booleans appear as
                        // "True"/"False" and floats in the current culture. AddRecord reads them
                        // back with Convert in the same culture. Example:
                        // "土間床(外気側),5,1.57,False|土間床(床裏側),3.2,1.57,True".
                        buff.Append(drows[i][j].ToString());
                        if (j < m_Table.Columns.Count - 1)
                            buff.Append(',');
                    }
                    if (i < drows.Length - 1)
                        buff.Append("|");
                }
                return buff.ToString();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 土間の外周長を求める
        /// </summary>
        /// <param name="isAir">true:空気,false:地下</param>
        private float GetOuterLength(bool isAir)
        {
            // Sums, in metres, the lengths of the floor's sides that match (isAir) or do not match
            // (!isAir) a side of the outline. For example, sides of 3000 and 2000 mm on the
            // outline give 5.0 for isAir. If GetOutline returns null, both cases give 0.
            float ret = 0;
            try
            {
                PolygonObject o = m_Esc.GetOutline(m_Dp, 1);
                if (o != null)
                {
                    for (int i = 0; i < m_Object.Side.Length; i++)
                    {
                        LineObject side = m_Object.Side[i];
                        #region 土間が外壁ﾌﾞﾛｯｸに接していない場合、地下とみなす
                        // A side counts as exposed to outside air only if IsDuplicate finds a
                        // matching outline side. Every other side is treated as below ground.
                        LineObject ol = o.SideList.Find(s => s.IsDuplicate(side));
                        if (isAir)
                        {
                            if (ol != null)
                                ret += side.GetLength();
                        }
                        else
                        {
                            if (ol == null)
                                ret += side.GetLength();
                        }
                        #endregion
                    }
                }
                // ﾐﾘからﾒｰﾄﾙに変更
                ret = ret / 1000.0f;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// 土間の線熱貫流率を求める
        /// </summary>
        /// <param name="earthLevel">土間床ﾚﾍﾞﾙ</param>
        private float GetUl(float earthLevel)
        {
            float ret = 0;
            try
            {
                // Maps the level in mm to a transmittance band. Each lower bound is inclusive, so
                // -50 gives 1.57, -300 and -500 give 2.11, -501 gives 2.37, -5000 gives 3.04, and
                // anything below -5000 gives 3.50.
                if (earthLevel >= 0)
                {
                    ret = 1.57f;
                }
                else
                {
                    if (-50 <= earthLevel && earthLevel < 0)
                        ret = 1.57f;
                    else if (-500 <= earthLevel && earthLevel < -50)
                        ret = 2.11f;
                    else if (-1000 <= earthLevel && earthLevel < -500)
                        ret = 2.37f;
                    else if (-2000 <= earthLevel && earthLevel < -1000)
                        ret = 2.65f;
                    else if (-5000 <= earthLevel && earthLevel < -2000)
                        ret = 3.04f;
                    else
                        ret = 3.50f;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// 表ｺﾝﾄﾛｰﾙに表示する
        /// </summary>
        private void ShowTable()
        {
            try
            {
                // ﾘﾄﾞﾛｰ
                fg.Redraw = false;
                // ﾃﾞｰﾀｿｰｽ
                string filter = string.Empty;
                string sort = string.Empty;
                // The empty filter and sort show the table rows in their current order. The view
                // is bound directly to m_Table, so grid edits write straight into the rows that
                // Check and GetTableInfo read.
                DataView dv = new DataView(m_Table, filter, sort, DataViewRowState.CurrentRows);
                fg.DataSource = dv;
                // ｶｰｿﾙ表示
                fg.ShowCursor = true;
                // ｴﾗｰ表示
                fg.ShowErrors = true;
                // ﾊｲﾗｲﾄする行
                fg.HighLight = C1.Win.FlexGrid.HighLightEnum.WithFocus;
                // 追加ｵﾌﾟｼｮﾝ
                fg.AllowAddNew = false;
                // 編集可能
                fg.AllowEditing = true;
                // 削除可能
                fg.AllowDelete = false;
                // ｿｰﾄ
                fg.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;

                // ｸﾞﾘｯﾄﾞの初期化
                fg[0, 1] = "部位";
                // Column 0 of the grid is its fixed row-header column, so grid columns 1–4 show
                // F_Type, F_Length, F_Ul and F_IsShade, and row 0 holds the captions.
                fg[0, 2] = "外周長";
                fg[0, 3] = "線熱貫流率";
                fg[0, 4] = "日かげ";

                for (int i = 1; i < fg.Cols.Count; i++)
                {
                    fg.Cols[i].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
                    fg.Cols[i].TextAlign = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
                }
                // After every column is centred, the type and shade columns are set back to left
                // alignment.
                fg.Cols[1].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
                fg.Cols[4].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;

                fg.Cols[0].Width = 20;
                fg.Cols[1].Width = 115;
                fg.Cols[2].Width = 70;
                fg.Cols[3].Width = 70;
                fg.Cols[4].Width = 50;

                fg.Rows.DefaultSize = 20;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // ﾘﾄﾞﾛｰ
                fg.Redraw = true;
            }
        }
        #endregion

        #region フォームコントロールのイベント
        private void frmEarth_Load(object sender, EventArgs e)
        {
            try
            {
                // Load runs when the form is first shown, so this replaces any title the Object
                // setter wrote before then.
                this.Text = Application.ProductName + ":土間床";
                // The kind combo box stays enabled here, and the update button is still handled,
                // so only the level, area and grid inputs are locked.
                if (m_FormDesigner == null)
                {
                    // ﾚﾍﾞﾙ
                    this.txtLevel.Enabled = false;
                    // 床面積
                    this.txtTotalArea.Enabled = false;
                    // 表
                    this.fg.Enabled = false;
                }
                // 表をFlexGridExで表示する
                ShowTable();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Handlers are added in finally so the dialog still responds if the grid setup
                // fails. Because they are added at load, level changes made by the Object setter
                // before then do not recompute Ul through the handler; the setter fills Ul itself
                // for a new table.
                this.AddHandler();
            }
        }

        private void frmEarth_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Passing null is how the designer's selection is cleared once the dialog closes.
            if (m_FormDesigner != null)
                m_FormDesigner.ClearSelectedObjects(null);
        }

        private void Control_MouseEnter(object sender, EventArgs e)
        {
            Control cnt = (Control)sender;
            // Matches on the control Name values set by the designer, so renaming a control leaves
            // it showing the empty default text.
            switch (cnt.Name)
            {
                case "cboKind":
                    sl.Text = "部位名を選択します。";
                    break;
                case "txtLevel":
                    sl.Text = "ﾚﾍﾞﾙ(mm)を入力します。";
                    break;
                case "txtTotalArea":
                    sl.Text = "面積(mm2)を入力します。";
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

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            sl.Text = string.Empty;
        }

        /// <summary>
        /// ﾚﾍﾞﾙを変更すると線熱貫流率が変わるので再計算
        /// </summary>
        private void txtLevel_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Text that is not numeric, such as an empty string or a lone "-", is ignored and
                // the previous Ul values stay.
                if (Microsoft.VisualBasic.Information.IsNumeric(this.txtLevel.Text))
                {
                    float level = Convert.ToSingle(this.txtLevel.Text);
                    float u = this.GetUl(level);
                    // Every row gets the same value, which overwrites any Ul the user typed into
                    // the grid.
                    for (int i = 0; i < m_Table.Rows.Count; i++)
                    {
                        DataRow row = m_Table.Rows[i];
                        row["F_Ul"] = u;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Check marks every invalid field before returning, so the user sees all the
                // errors at once, and nothing is changed when it fails.
                if (!Check())
                {
                    MessageBox.Show("入力に不備があります。", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Set before the undo push and the copy, so an exception after this point still
                // leaves Cancel false.
                m_Cancel = false;

                // The undo entry is pushed before m_Source changes, so it is recorded while the
                // drawing still holds the old data.
                if (m_FormDesigner != null)
                {
                    // 元に戻す
                    UndoRedo u = new UndoRedo(m_Dp.Name, "FileName");
                    m_FormDesigner.Urm.PushUndo(u, m_Dp);
                }
                // 土間床取得
                PolygonObject obj = this.Object;
                // Reading Object first writes the control values into the clone, and CopyData then
                // moves that data into the polygon the designer holds.
                m_Source.CopyData(obj);

                // 図に表示
                if (m_FormDesigner != null)
                {
                    // A new edit makes any pending redo history invalid, so the redo stack is
                    // cleared when the last action was an undo or a redo.
                    m_FormDesigner.DrawFloorInfo(m_Source);
                    // 元に戻す、やり直しの後なら、古いｽﾀｯｸは正しくないのでｸﾘｱ
                    if (m_FormDesigner.Urm.AfterUndo || m_FormDesigner.Urm.AfterRedo)
                        m_FormDesigner.Urm.ClearRedoStack();
                }

                // A visible cancel button means OK mode (see ShowCancelButton), which closes the
                // form. In update mode it stays open for further edits.
                if (btnCancel.Visible)
                    this.Close();	// OKボタン
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void fg_MouseMove(object sender, MouseEventArgs e)
        {
            int row = fg.MouseRow;
            int col = fg.MouseCol;
            // Row 0 holds the captions and column 0 is the fixed column, so the hints show only
            // over data cells.
            if (row > 0 && col > 0)
            {
                switch (col)
                {
                    case 1:
                        sl.Text = "部位を示します。";
                        break;
                    case 2:
                        sl.Text = "外周長(m)を入力します。";
                        break;
                    case 3:
                        sl.Text = "線熱貫流率を入力します。";
                        break;
                    case 4:
                        sl.Text = "日かげの場合、ﾁｪｯｸします。";
                        break;
                    default:
                        sl.Text = string.Empty;
                        break;
                }
            }
        }

        private void fg_MouseLeave(object sender, EventArgs e)
        {
            sl.Text = string.Empty;
        }
        #endregion

        #region ユーザ関数
        /// <summary>
        /// ｲﾍﾞﾝﾄﾊﾝﾄﾞﾗを登録する
        /// </summary>
        private void AddHandler()
        {
            this.cboKind.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtLevel.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.txtTotalArea.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.btnUpdate.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.btnCancel.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.cboKind.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtLevel.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtTotalArea.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.btnUpdate.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.btnCancel.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.txtLevel.TextChanged += new EventHandler(this.txtLevel_TextChanged);
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.fg.MouseMove += new MouseEventHandler(fg_MouseMove);
            this.fg.MouseLeave += new EventHandler(fg_MouseLeave);
        }

        /// <summary>
        /// 数値ﾁｪｯｸ
        /// </summary>
        private bool Check()
        {
            bool ret = true;

            // Each test runs on its own and sets its own ErrorProvider message, so several fields
            // can be marked in one pass.
            if (this.cboKind.SelectedIndex == -1)
            {
                ret = false;
                this.err.SetError(this.cboKind, "選択して下さい。");
            }
            if (!Microsoft.VisualBasic.Information.IsNumeric(this.txtLevel.Text))
            {
                ret = false;
                this.err.SetError(this.txtLevel, "数値を入力して下さい。");
            }
            if (Microsoft.VisualBasic.Information.IsNumeric(this.txtTotalArea.Text))
            {
                float totalArea = Convert.ToSingle(this.txtTotalArea.Text);
                if (totalArea < 0)
                {
                    ret = false;
                    this.err.SetError(this.txtTotalArea, "0以上の数値を入力して下さい。");
                }
            }
            else
            {
                ret = false;
                this.err.SetError(this.txtTotalArea, "0以上の数値を入力して下さい。");
            }
            // Row errors set here show in the grid because ShowTable turned on ShowErrors. A
            // negative or non-numeric length or Ul fails the whole check.
            for (int i = 0; i < m_Table.Rows.Count; i++)
            {
                DataRow row = m_Table.Rows[i];
                string outerLength = row["F_Length"].ToString();
                string ul = row["F_Ul"].ToString();
                if (Microsoft.VisualBasic.Information.IsNumeric(outerLength))
                {
                    float length = Convert.ToSingle(outerLength);
                    if (length < 0)
                    {
                        ret = false;
                        row.SetColumnError("F_Length", "0以上の数値を入力して下さい。");
                    }
                }
                else
                {
                    ret = false;
                    row.SetColumnError("F_Length", "0以上の数値を入力して下さい。");
                }
                if (Microsoft.VisualBasic.Information.IsNumeric(ul))
                {
                    float u = Convert.ToSingle(ul);
                    if (u < 0)
                    {
                        ret = false;
                        row.SetColumnError("F_Ul", "0以上の数値を入力して下さい。");
                    }
                }
                else
                {
                    ret = false;
                    row.SetColumnError("F_Ul", "0以上の数値を入力して下さい。");
                }
            }
            return ret;
        }
        #endregion
    }
}
