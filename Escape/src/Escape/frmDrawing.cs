/*
 * Builds an in-memory table of drawings to print, shows it in an editable grid, and lets the user
 * choose which drawings to output. The constructors fill m_Table first: CreateTable defines the
 * columns, then AddRecord adds floor-plan rows and four elevation rows. AddRecord calls GetScale
 * for the scale it writes into each row. When the form loads, ShowTable binds the grid to that
 * table through a DataView, and AddHandler attaches the event handlers. After the dialog closes,
 * the caller reads Cancel, Selected and SelectedRows; edits made in the grid and by the link
 * labels all land in m_Table, which is the state these members share.
 */
using C1.Win.FlexGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Escape;

/// <summary>
/// 図面印刷制御パネルクラス
/// </summary>
public class frmDrawing : Form
{
    #region プロパティー
    /// <summary>
    /// 選択されたタイトルの文字列配列を返します。
    /// </summary>
    public string[] Selected
    {
        get
        {
            var _list = new List<string>();
            // Keeps only rows that have a non-empty title and a checked output flag, ordered by
            // F_Number, so unchecked drawings never reach the caller.
            var _foundRows = m_Table.Select("F_Title <> '' AND F_Output = TRUE", "F_Number", DataViewRowState.CurrentRows);
            for (int _i = 0; _i < _foundRows.Length; _i++)
            {
                string _title = _foundRows[_i]["F_Title"].ToString();
                _list.Add(_title);
            }
            return _list.ToArray();
        }
    }
    /// <summary>
    /// 選択された図面の行（番号・ﾀｲﾄﾙ・用紙・ｽｹｰﾙ・方向）を Selected と同じ順で返します。
    /// </summary>
    public DataRow[] SelectedRows
    {
        // Uses the same filter and sort as Selected, so index i here matches Selected[i];
        // floor-plan rows carry no F_Direction value, only elevation rows do.
        get { return m_Table.Select("F_Title <> '' AND F_Output = TRUE", "F_Number", DataViewRowState.CurrentRows); }
    }
    /// <summary>
    /// キャンセル扱いかどうか
    /// </summary>
    public bool Cancel
    {
        // Starts true and only btnOk_Click clears it, so closing the form any other way reports a
        // cancel.
        get { return m_Cancel; }
    }
    #endregion
    #region コントロール
    private Label lblPrompt;
    private FolderBrowserDialog fbd;
    private StatusStrip sts;
    private ToolStripStatusLabel sl;
    private SYRALIO.FlexGridEx fg;
    private Button btnCancel;
    private Button btnOk;
    private LinkLabel lnkCheckOff;
    private LinkLabel lnkCheckOn;
    private System.ComponentModel.IContainer components = null;
    #endregion
    #region メンバー変数
    /// <summary>
    /// 親クラス
    /// </summary>
    private Esc m_Esc = null;
    /// <summary>
    /// 描画クラス
    /// </summary>
    private SYRALIO.DrawingPanel m_Dp = null;
    /// <summary>
    /// 図面タイプ
    /// </summary>
    private string m_Type = string.Empty;
    /// <summary>
    /// 図面テーブル
    /// </summary>
    private DataTable? m_Table = null;
    /// <summary>
    /// 図面テーブルをキャンセルにするフラグ
    /// </summary>
    private bool m_Cancel = true;
    #endregion
    #region フォームイベント
    /// <summary>
    /// 入力フォームクラスのコンストラクター
    /// </summary>
    public frmDrawing(Esc esc, SYRALIO.DrawingPanel dp)
    {
        // デザイナーのサポートに必要なメソッド呼び出し
        InitializeComponent();
        // メンバー変数へ代入
        m_Esc = esc;
        // m_Type stays empty here, so AddRecord adds both floor plans and elevations, and
        // ShowTable keeps the scale column visible.
        m_Dp = dp;
        // 図面表を作成
        CreateTable();
        // 図面を入力
        AddRecord();
    }
    /// <summary>
    /// 入力フォームクラスのコンストラクター
    /// </summary>
    public frmDrawing(Esc esc, SYRALIO.DrawingPanel dp, string type)
    {
        // デザイナーのサポートに必要なメソッド呼び出し
        InitializeComponent();
        // メンバー変数へ代入
        m_Esc = esc;
        m_Dp = dp;
        // The type must be set before AddRecord runs: "平面" adds only floor plans, "立面" adds only
        // elevations, and it also hides the scale column in ShowTable.
        m_Type = type;
        // 図面表を作成
        CreateTable();
        // 図面を入力
        AddRecord();
    }
    /// <summary>
    /// フォームロードイベント ハンドラ
    /// </summary>
    private void frmDrawing_Load(object? sender, EventArgs e)
    {
        try
        {
            this.Text = Application.ProductName + ":図面印刷";
            // 表を表示
            ShowTable();
        }
        catch (Exception ex)
        {
            // A failure while building the grid is shown as a warning instead of being thrown; the
            // finally block still wires the handlers so the buttons work.
            MessageBox.Show(ex.Message, Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        finally
        {
            // イベント追加
            AddHandler();
        }
    }
    /// <summary>
    /// マウスエンターハンドラ
    /// </summary>
    private void Control_MouseEnter(object? sender, EventArgs e)
    {
        // Tells controls apart by the Name values set in InitializeComponent, so renaming a
        // control there silently drops its status hint.
        var _control = (Control)sender;
        switch (_control.Name)
        {
            case "lnkCheckOn":
                sl.Text = "全出力列をﾁｪｯｸします。";
                break;
            case "lnkCheckOff":
                sl.Text = "全出力列のﾁｪｯｸをはずします。";
                break;
            case "btnOk":
                sl.Text = "図面出力を実行します。";
                break;
            case "btnCancel":
                sl.Text = "ｷｬﾝｾﾙしてﾒﾆｭｰを閉じます。";
                break;
            default:
                sl.Text = string.Empty; break;
        }
    }
    /// <summary>
    /// マウスリーブハンドラ
    /// </summary>
    private void Control_MouseLeave(object? sender, EventArgs e)
    {
        sl.Text = string.Empty;
    }
    /// <summary>
    /// 全て印刷するにチェック ハンドラ
    /// </summary>
    private void lnkCheckOn_Click(object? sender, EventArgs e)
    {
        // レコード数回す
        for (int _i = 0; _i < m_Table.Rows.Count; _i++)
        {
            var _row = m_Table.Rows[_i];
            // Writes straight into the table; the grid is bound to it through a DataView and shows
            // the change without a manual refresh.
            _row["F_Output"] = true;
        }
    }
    /// <summary>
    /// 全て印刷するのチェックを外す ハンドラ
    /// </summary>
    private void lnkCheckOff_Click(object? sender, EventArgs e)
    {
        // レコード数回す
        for (int _i = 0; _i < m_Table.Rows.Count; _i++)
        {
            var _row = m_Table.Rows[_i];
            _row["F_Output"] = false;
        }
    }
    /// <summary>
    /// OKボタンハンドラ
    /// </summary>
    private void btnOk_Click(object? sender, EventArgs e)
    {
        // The flag is cleared before Close so the caller reading Cancel after the dialog returns
        // sees the OK choice.
        m_Cancel = false;
        this.Close();
    }
    /// <summary>
    /// グリッドマウスムーブ ハンドラ
    /// </summary>
    private void fg_MouseMove(object? sender, MouseEventArgs e)
    {
        int _row = fg.MouseRow;
        int _col = fg.MouseCol;
        // Row 0 is the header and column 0 the fixed column, so hovering them leaves the status
        // text unchanged; column 6 (direction) is hidden and falls to default.
        if (_row > 0 && _col > 0)
        {
            switch (_col)
            {
                case 1: sl.Text = "図面番号を示します。"; break;
                case 2: sl.Text = "図面ﾀｲﾄﾙを示します。"; break;
                case 3: sl.Text = "用紙ｻｲｽﾞを示します。"; break;
                case 4: sl.Text = "ｽｹｰﾙを示します。"; break;
                case 5: sl.Text = "図面を出力する場合、ﾁｪｯｸします。"; break;
                default: sl.Text = string.Empty; break;
            }
        }
    }
    /// <summary>
    /// グリッドマウスリーブ ハンドラ
    /// </summary>
    private void Fg_MouseLeave(object? sender, EventArgs e)
    {
        sl.Text = string.Empty;
    }
    #endregion
    #region メソッド
    /// <summary>
    /// コントロールのイベントを追加します。
    /// </summary>
    private void AddHandler()
    {
        // There is no Click handler for btnCancel: its DialogResult closes the form and m_Cancel
        // keeps its initial true.
        lnkCheckOn.MouseEnter += Control_MouseEnter;
        lnkCheckOff.MouseEnter += Control_MouseEnter;
        btnOk.MouseEnter += Control_MouseEnter;
        btnCancel.MouseEnter += Control_MouseEnter;
        lnkCheckOn.MouseLeave += Control_MouseLeave;
        lnkCheckOff.MouseLeave += Control_MouseLeave;
        btnOk.MouseLeave += Control_MouseLeave;
        btnCancel.MouseLeave += Control_MouseLeave;
        lnkCheckOn.Click += lnkCheckOn_Click;
        lnkCheckOff.Click += lnkCheckOff_Click;
        btnOk.Click += btnOk_Click;
        fg.MouseMove += fg_MouseMove;
        fg.MouseLeave += Fg_MouseLeave;
    }



    /// <summary>
    /// 図面テーブルを作成します。
    /// </summary>
    private void CreateTable()
    {
        DataColumn _col = new DataColumn();
        try
        {
            // テーブルの作成
            m_Table = new DataTable();
            // 列作成
            _col = new DataColumn("F_Number", typeof(string));
            // The order of these columns fixes the grid's bound column indices 1 to 6, which
            // ShowTable and fg_MouseMove address by number.
            m_Table.Columns.Add(_col);
            _col = new DataColumn("F_Title", typeof(string));
            m_Table.Columns.Add(_col);
            _col = new DataColumn("F_Paper", typeof(string));
            m_Table.Columns.Add(_col);
            _col = new DataColumn("F_Scale", typeof(string));
            m_Table.Columns.Add(_col);
            _col = new DataColumn("F_Output", typeof(bool));
            m_Table.Columns.Add(_col);
            _col = new DataColumn("F_Direction", typeof(string));
            m_Table.Columns.Add(_col);
        }
        catch (System.Exception ex)
        {
            // Only the message is carried over into the new exception; the inner exception and its
            // stack trace are not attached.
            throw new ApplicationException(ex.Message);
        }
        finally
        {
            _col?.Dispose();
        }
    }
    /// <summary>
    /// 図面テーブルにレコードを追加します。
    /// </summary>
    private void AddRecord()
    {
        try
        {
            // 階数プラスゼロ階をもらう
            int _num = m_Esc.NofStories;
            if (m_Esc.HasPentHouse) _num++;
            // 方向取得
            string[] _dir = m_Esc.GetDirectionArray();
            // 図面番号用にレコードの初期化
            int _count = 0;
            // プラン図の作成
            string _paper = "A3";   // 用紙
            // The scale is worked out once for A3 and the same value goes into every row, plan and
            // elevation alike.
            string _scale = GetScale(_paper, false); // スケール
            if (m_Type == string.Empty || m_Type == "平面")
            {
                // The loop runs _num + 1 times. For example, 3 stories plus a penthouse gives _num
                // 4 and five rows titled "1階床伏図" to "5階床伏図"; without the penthouse it gives four
                // rows.
                for (int _i = 0; _i < _num + 1; _i++)
                {
                    // 何階かカウント
                    int _floor = _i + 1;
                    // 行数を増やす
                    _count++;
                    var _row = m_Table.NewRow();
                    // _count carries on from the plan rows, so after five plan rows the elevations
                    // are numbered 6 to 9; with type "立面" they start at 1.
                    _row["F_Number"] = _count.ToString();
                    _row["F_Title"] = _floor.ToString() + "階床伏図";
                    _row["F_Paper"] = _paper;
                    _row["F_Scale"] = _scale;
                    _row["F_Output"] = true;
                    m_Table.Rows.Add(_row);
                }
            }
            // 立面図の作成
            if (m_Type == string.Empty || m_Type == "立面")
            {
                // 行数を増やす
                _count++;
                var _row = m_Table.NewRow();
                _row["F_Number"] = _count.ToString();
                // _dir must hold at least four entries; indices 0 to 3 are paired in order with
                // the fixed direction labels 北, 東, 南, 西.
                _row["F_Title"] = _dir[0] + "立面図";
                _row["F_Paper"] = _paper;
                _row["F_Scale"] = _scale;
                _row["F_Output"] = true;
                // F_Direction stores a fixed compass label independent of the title text taken
                // from _dir, so callers can identify the face whatever the title says.
                _row["F_Direction"] = "北";
                m_Table.Rows.Add(_row);
                // 行数を増やす
                _count++;
                _row = m_Table.NewRow();
                _row["F_Number"] = _count.ToString();
                _row["F_Title"] = _dir[1] + "立面図";
                _row["F_Paper"] = _paper;
                _row["F_Scale"] = _scale;
                _row["F_Output"] = true;
                _row["F_Direction"] = "東";
                m_Table.Rows.Add(_row);
                // 行数を増やす
                _count++;
                _row = m_Table.NewRow();
                _row["F_Number"] = _count.ToString();
                _row["F_Title"] = _dir[2] + "立面図";
                _row["F_Paper"] = _paper;
                _row["F_Scale"] = _scale;
                _row["F_Output"] = true;
                _row["F_Direction"] = "南";
                m_Table.Rows.Add(_row);
                // 行数を増やす
                _count++;
                _row = m_Table.NewRow();
                _row["F_Number"] = _count.ToString();
                _row["F_Title"] = _dir[3] + "立面図";
                _row["F_Paper"] = _paper;
                _row["F_Scale"] = _scale;
                _row["F_Output"] = true;
                _row["F_Direction"] = "西";
                m_Table.Rows.Add(_row);
            }
        }
        catch (System.Exception ex)
        {
            throw new ApplicationException(ex.Message);
        }
    }
    /// <summary>
    /// 建物に適したスケールを取得します。
    /// </summary>
    private string GetScale(string paper, bool is1Page)
    {
        try
        {
            // 1ページ指定なら
            if (is1Page)
            {
                // AddRecord always passes false, so this empty-string branch is not reached from
                // this form.
                return String.Empty;
            }
            // 描画クラスの作成
            var _da = new DrawingArea(m_Esc, m_Dp);
            // 1Fプランの作成
            _da.SetPlan();
            // スケールを決める
            float _w = _da.Area.Width;
            // The width and height come from the first-floor plan that SetPlan lays out in the
            // DrawingArea.
            float _h = _da.Area.Height;
            // スケールで用いる用紙の長さ
            float _wide = 240;
            // 240 by 220 is the A3 sheet size used for the scale; A1 and A2 replace it with larger
            // pairs.
            float _deep = 220;
            if (paper == "A1")
            {
                _wide = 680;
                _deep = 440;
            }
            else if (paper == "A2")
            {
                _wide = 480;
                _deep = 310;
            }
            // スケール計算
            float _scale = _w / _wide;
            // The larger of the two ratios wins, so the drawing fits in both directions. For
            // example, an area of 12000 by 6000 on A3 gives 50 and about 27.3, so the scale is 50.
            if (_h / _deep > _w / _wide)
                _scale = _h / _deep;
            // 判定して文字列で返す。
            if (_scale < 50.0) return "1/50";
            if (_scale < 60.0) return "1/60";
            if (_scale < 100.0) return "1/100";
            if (_scale < 150.0) return "1/150";
            if (_scale < 200.0) return "1/200";
            if (_scale < 250.0) return "1/250";
            return "1/300";
        }
        catch (System.Exception ex)
        {
            throw new ApplicationException(ex.Message);
        }
    }
    /// <summary>
    /// 入力テーブルをコントロール化して表示します。
    /// </summary>
    private void ShowTable()
    {
        try
        {
            // 描画停止
            fg.Redraw = false;
            // 表示テーブルの作成
            string _filter = string.Empty;
            string _sort = "F_Number";
            // Binding through a DataView over m_Table means grid edits write back to the table
            // rows that Selected and SelectedRows read.
            var _dv = new DataView(m_Table, _filter, _sort, DataViewRowState.CurrentRows);
            fg.DataSource = _dv;
            // グリッドのプロパティー
            fg.ShowCursor = true;
            fg.ShowErrors = true;
            fg.HighLight = HighLightEnum.Always;
            fg.AllowAddNew = false;
            fg.AllowEditing = true;
            fg.AllowDelete = false;
            fg.AllowSorting = AllowSortingEnum.None;
            // グリッドのカラム名コントロール
            fg[0, 1] = "No";
            fg[0, 2] = "図面ﾀｲﾄﾙ";
            fg[0, 3] = "用紙";
            fg[0, 4] = "ｽｹｰﾙ";
            fg[0, 5] = "出力";
            fg[0, 6] = "方向";
            // タイトル行を中央寄せにする
            for (int _i = 1; _i < fg.Cols.Count; _i++)
            {
                // The loop starts at 1, skipping the fixed column; column 1 is then switched to
                // left alignment on the next line.
                fg.Cols[_i].TextAlignFixed = TextAlignEnum.CenterCenter;
                fg.Cols[_i].TextAlign = TextAlignEnum.CenterCenter;
            }
            // 文字列の列を左寄せにする。
            fg.Cols[1].TextAlign = TextAlignEnum.LeftCenter;
            // 用紙サイズはコンボ化する
            fg.Cols[3].ComboList = "A1|A2|A3";
            // スケールはコンボ化する。
            fg.Cols[4].ComboList = "1/50|1/60|1/100|1/150|1/200|1/250|1/300";
            // 列の幅
            fg.Cols[0].Width = 20;
            fg.Cols[1].Width = 50;
            fg.Cols[2].Width = 120;
            fg.Cols[3].Width = 60;
            // The scale column is shown only when both drawing kinds are listed; with a type set,
            // it is hidden but its value stays in the rows.
            if (m_Type == string.Empty)
                fg.Cols[4].Width = 60;
            else
                fg.Cols[4].Visible = false;
            fg.Cols[5].Width = 60;
            // The direction column stays hidden, yet its value remains in the table and is
            // returned through SelectedRows.
            fg.Cols[6].Visible = false;
            // 行の高さ
            fg.Rows.DefaultSize = 20;
        }
        catch (Exception ex)
        {
            throw new ApplicationException(ex.Message);
        }
        finally
        {
            // Redraw is turned back on in finally, so a failure while setting up the grid does not
            // leave it frozen.
            fg.Redraw = true;
        }
    }
    #endregion
    #region デザイナー
    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            // Disposes the components the designer registered in components, then lets the base
            // form release its own controls.
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// デザイナー サポートに必要なメソッドです。
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDrawing));
        lblPrompt = new Label();
        fbd = new FolderBrowserDialog();
        sts = new StatusStrip();
        sl = new ToolStripStatusLabel();
        fg = new SYRALIO.FlexGridEx();
        btnCancel = new Button();
        btnOk = new Button();
        lnkCheckOff = new LinkLabel();
        lnkCheckOn = new LinkLabel();
        sts.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)fg).BeginInit();
        this.SuspendLayout();
        // 
        // lblPrompt
        // 
        lblPrompt.AutoSize = true;
        lblPrompt.Location = new Point(10, 10);
        lblPrompt.Name = "lblPrompt";
        lblPrompt.Size = new Size(293, 12);
        lblPrompt.TabIndex = 7;
        lblPrompt.Text = "出力したい図面をﾁｪｯｸし、OKﾎﾞﾀﾝをｸﾘｯｸして下さい。";
        // 
        // sts
        // 
        sts.Items.AddRange(new ToolStripItem[] { sl });
        sts.Location = new Point(0, 299);
        sts.Name = "sts";
        sts.Size = new Size(364, 22);
        sts.SizingGrip = false;
        sts.TabIndex = 10;
        // 
        // sl
        // 
        sl.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
        sl.Name = "sl";
        sl.Size = new Size(0, 17);
        sl.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // fg
        // 
        fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
        fg.Location = new Point(5, 30);
        fg.Name = "fg";
        fg.Size = new Size(355, 205);
        fg.StyleInfo = resources.GetString("fg.StyleInfo");
        fg.TabIndex = 0;
        // 
        // btnCancel
        // 
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.CausesValidation = false;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.FlatStyle = FlatStyle.System;
        btnCancel.Location = new Point(295, 270);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(60, 25);
        btnCancel.TabIndex = 4;
        btnCancel.Text = "ｷｬﾝｾﾙ";
        // 
        // btnOk
        // 
        btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnOk.FlatStyle = FlatStyle.System;
        btnOk.Location = new Point(230, 270);
        btnOk.Name = "btnOk";
        btnOk.Size = new Size(60, 25);
        btnOk.TabIndex = 3;
        btnOk.Text = "OK";
        // 
        // lnkCheckOff
        // 
        lnkCheckOff.AutoSize = true;
        lnkCheckOff.Location = new Point(295, 250);
        lnkCheckOff.Name = "lnkCheckOff";
        lnkCheckOff.Size = new Size(65, 12);
        lnkCheckOff.TabIndex = 6;
        lnkCheckOff.TabStop = true;
        lnkCheckOff.Text = "全てﾁｪｯｸｵﾌ";
        // 
        // lnkCheckOn
        // 
        lnkCheckOn.AutoSize = true;
        lnkCheckOn.Location = new Point(230, 250);
        lnkCheckOn.Name = "lnkCheckOn";
        lnkCheckOn.Size = new Size(53, 12);
        lnkCheckOn.TabIndex = 5;
        lnkCheckOn.TabStop = true;
        lnkCheckOn.Text = "全てﾁｪｯｸ";
        // 
        // frmDrawing
        // 
        this.AcceptButton = btnOk;
        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.CancelButton = btnCancel;
        this.ClientSize = new Size(364, 321);
        this.Controls.Add(lnkCheckOff);
        this.Controls.Add(lnkCheckOn);
        this.Controls.Add(btnCancel);
        this.Controls.Add(btnOk);
        this.Controls.Add(fg);
        this.Controls.Add(sts);
        this.Controls.Add(lblPrompt);
        this.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (Icon)resources.GetObject("$this.Icon");
        this.Margin = new Padding(3, 2, 3, 2);
        this.MinimizeBox = false;
        this.Name = "frmDrawing";
        this.StartPosition = FormStartPosition.Manual;
        this.Load += frmDrawing_Load;
        sts.ResumeLayout(false);
        sts.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)fg).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
}
