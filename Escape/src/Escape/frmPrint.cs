/*
 * Lets the user pick drawings in frmDrawing, then gives each picked row its own tab, built from a
 * Layout, a SYRALIO.Drawing made at the layout's scale, and one display panel. m_Layouts and
 * m_Drawings are parallel lists: index i of one always belongs with index i of the other, and the
 * tab order, the print order and the DXF loop all use that index. For printing, BeginPrint resets
 * m_PageIndex, QueryPageSettings reads it to choose the paper, and PrintPage draws that page and
 * then advances it. The static helpers that lay out and scale a sheet are internal, so other code
 * can reuse them. Event handlers are wired only once Load has finished.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using SYRALIO;

namespace Escape;

/// <summary>
/// 図面印刷クラス（図面ﾒﾆｭｰで選んだ図面を用紙ごとのﾀﾌﾞに割り付け、印刷・DXF出力する）
/// </summary>
public partial class frmPrint : Form
{
    #region 定数
    /// <summary>
    /// 作図範囲の右端（用紙中心からの用紙上のmm）。Plan と Elevation はこれより右に部位の表を描く。
    /// </summary>
    private const float TABLE_LEFT = 85f;
    /// <summary>
    /// 作図範囲の下端（用紙中心からの用紙上のmm）。Plan と Elevation はこれより下に表題欄を描く。
    /// </summary>
    private const float TITLE_TOP = -122f;
    /// <summary>
    /// ﾀﾌﾞの中で用紙の周りに空ける余白（ﾋﾟｸｾﾙ）
    /// </summary>
    private const int SHEET_MARGIN = 10;
    /// <summary>
    /// 図面表の方向（frmDrawing の F_Direction）。並びは DirectionEnum の値の順。
    /// </summary>
    internal static readonly string[] DIRECTIONS = { "北", "東", "南", "西" };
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
    /// 図面タイプ（null なら平面図・立面図とも）
    /// </summary>
    private string m_Type = null;
    /// <summary>
    /// 用紙ごとのレイアウト（ﾀﾌﾞの並び順）
    /// </summary>
    private List<Layout> m_Layouts = new List<Layout>();
    /// <summary>
    /// レイアウトごとの図面
    /// </summary>
    private List<SYRALIO.Drawing> m_Drawings = new List<SYRALIO.Drawing>();
    /// <summary>
    /// 印刷中のページ
    /// </summary>
    private int m_PageIndex = 0;
    #endregion
    #region フォームイベント
    /// <summary>
    /// 図面印刷クラスのコンストラクター
    /// </summary>
    /// <param name="esc">親クラス</param>
    /// <param name="dp">プランの描画クラス</param>
    /// <param name="type">図面ﾒﾆｭｰに並べる図面（"平面"、"立面"、null なら両方）</param>
    public frmPrint(Esc esc, SYRALIO.DrawingPanel dp, string type)
    {
        // デザイナーのサポートに必要なメソッド呼び出し
        InitializeComponent();
        // メンバー変数へ代入
        m_Esc = esc;
        m_Dp = dp;
        m_Type = type;
    }
    /// <summary>
    /// フォームロードイベント ハンドラ
    /// </summary>
    private void frmPrint_Load(object sender, EventArgs e)
    {
        // Starts as true so that every early return (the menu is cancelled or returns no rows) and
        // every exception lets the finally block close the form; it becomes false only when at
        // least one tab was built.
        bool _cancel = true;
        try
        {
            this.Text = Application.ProductName + ":図面印刷";
            if (this.Owner != null) this.Icon = this.Owner.Icon;
            // 図面ﾒﾆｭｰで出力する図面を選ぶ
            DataRow[] _rows = null;
            // With no type, frmDrawing is opened with its two-argument constructor, which is the
            // null case that shows both plans and elevations.
            using (var _frm = m_Type == null ? new frmDrawing(m_Esc, m_Dp) : new frmDrawing(m_Esc, m_Dp, m_Type))
            {
                _frm.ShowDialog(this.Owner);
                if (_frm.Cancel) return;
                _rows = _frm.SelectedRows;
            }
            if (_rows.Length == 0)
            {
                MessageBox.Show("出力する図面がありません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            // 図面ごとにﾀﾌﾞを作って割り付ける（作図できない図面は飛ばして、まとめて知らせる）
            var _errors = new System.Text.StringBuilder();
            for (int _i = 0; _i < _rows.Length; _i++)
            {
                // Each row has its own try, so a row that cannot be drawn is reported and skipped
                // while the others are still laid out.
                try
                {
                    var _layout = CreateLayout(_rows[_i]);
                    var _dwg = DrawSheet(m_Esc, m_Dp, _layout, _rows[_i], out _);
                    _layout.Panels.Add(CreateSheetPanel(_dwg));
                    _layout.TabPage.Controls.Add(_layout.Panels[0]);
                    tab.TabPages.Add(_layout.TabPage);
                    // The layout and drawing are added to their lists only after every earlier
                    // step has succeeded, which keeps the two lists aligned index by index.
                    m_Layouts.Add(_layout);
                    m_Drawings.Add(_dwg);
                }
                catch (Exception ex)
                {
                    _errors.AppendLine(_rows[_i]["F_Title"].ToString() + ":" + ex.Message);
                }
            }
            if (_errors.Length > 0)
                MessageBox.Show(_errors.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            _cancel = m_Layouts.Count == 0;
            // Runs once by hand here because tab.Resize is not yet wired; AddHandler runs later,
            // in the finally block.
            FitSheets();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        finally
        {
            this.Cursor = Cursors.Default;
            // 出力する図面が無ければ、表示を終えてから閉じる
            if (_cancel) this.BeginInvoke(new MethodInvoker(this.Close));
            // イベント追加
            AddHandler();
        }
    }
    /// <summary>
    /// マウスエンターハンドラ
    /// </summary>
    private void Control_MouseEnter(object sender, EventArgs e)
    {
        // The cast holds because these handlers are wired only to the two ToolStripButtons.
        var _item = (ToolStripItem)sender;
        switch (_item.Name)
        {
            case "tbtPrint":
                sl.Text = "図面を印刷します(印刷ﾌﾟﾚﾋﾞｭｰを表示します)。";
                break;
            case "tbtDxf":
                sl.Text = "図面をDXF形式で出力します。";
                break;
            default:
                sl.Text = string.Empty; break;
        }
    }
    /// <summary>
    /// マウスリーブハンドラ
    /// </summary>
    private void Control_MouseLeave(object sender, EventArgs e)
    {
        sl.Text = string.Empty;
    }
    /// <summary>
    /// ﾀﾌﾞのサイズ変更ハンドラ
    /// </summary>
    private void tab_Resize(object sender, EventArgs e)
    {
        FitSheets();
    }
    /// <summary>
    /// 印刷ボタンハンドラ
    /// </summary>
    private void tbtPrint_Click(object sender, EventArgs e)
    {
        try
        {
            // 印刷はﾌﾟﾚﾋﾞｭｰの印刷ボタンから行う
            ppd.ShowDialog(this);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
    /// <summary>
    /// DXF出力ボタンハンドラ
    /// </summary>
    private void tbtDxf_Click(object sender, EventArgs e)
    {
        try
        {
            // The dialog opens at the last folder used, and that folder is stored back only when
            // the user presses OK.
            fbd.SelectedPath = m_Esc.RecentOutputFolder;
            if (fbd.ShowDialog(this) != DialogResult.OK) return;
            m_Esc.RecentOutputFolder = fbd.SelectedPath;
            this.Cursor = Cursors.WaitCursor;
            string _template = Application.StartupPath + "\\Template\\Template.dxf";
            string _name = Path.GetFileNameWithoutExtension(m_Esc.FileName);
            // 図面ごとに「ﾌﾟﾗﾝ名_図面ﾀｲﾄﾙ.dxf」を書く
            for (int _i = 0; _i < m_Layouts.Count; _i++)
            {
                // For example, a plan file named "House" with a drawing titled "1階床伏図" gives
                // House_1階床伏図.dxf. Two tabs with the same title write to the same file.
                string _file = Path.Combine(fbd.SelectedPath, _name + "_" + m_Layouts[_i].Title + ".dxf");
                // If one write throws, the loop stops: files already written stay, and the catch
                // shows the error instead of the count.
                m_Drawings[_i].WriteDxf(_template, _file);
            }
            this.Cursor = Cursors.Default;
            MessageBox.Show(m_Layouts.Count.ToString() + "枚の図面をDXFﾌｧｲﾙに出力しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception ex)
        {
            this.Cursor = Cursors.Default;
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
    /// <summary>
    /// 印刷開始ハンドラ
    /// </summary>
    private void pd_BeginPrint(object sender, PrintEventArgs e)
    {
        // The preview renders the whole document, and printing from it runs the document again, so
        // each run must start at page 0.
        m_PageIndex = 0;
    }
    /// <summary>
    /// ページ設定ハンドラ（図面の用紙を横向きで使う）
    /// </summary>
    private void pd_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
    {
        e.PageSettings.Landscape = true;
        // プリンターが図面の用紙を持っていればそれを使い、無ければ今の用紙に縮めて印刷する
        var _settings = e.PageSettings.PrinterSettings;
        // When no PaperKind name matches Layout.Paper (for example "A3"), the printer's current
        // paper is kept and PrintPage shrinks the sheet to fit it.
        if (!_settings.IsValid || _settings.PaperSizes == null) return;
        foreach (PaperSize _size in _settings.PaperSizes)
        {
            if (_size.Kind.ToString() == m_Layouts[m_PageIndex].Paper)
            {
                e.PageSettings.PaperSize = _size;
                break;
            }
        }
    }
    /// <summary>
    /// ページ印刷ハンドラ（1ページに1図面）
    /// </summary>
    private void pd_PrintPage(object sender, PrintPageEventArgs e)
    {
        var _layout = m_Layouts[m_PageIndex];
        // PageBounds is in 1/100 inch, so 100/25.4 ≈ 3.94 units per mm gives full size. For
        // example, if GetPaperSize gives 420×297 and the page is A4 landscape (1169×827), the
        // scale is min(3.94, 2.78, 2.78) = 2.78, about 71%.
        SizeF _paper = Esc.GetPaperSize(_layout.Paper);
        // 印刷の単位は 1/100 ｲﾝﾁ。用紙に収まれば原寸、収まらなければ縮小する。
        float _unit = Math.Min(100f / 25.4f, Math.Min(e.PageBounds.Width / _paper.Width, e.PageBounds.Height / _paper.Height));
        // A new panel is made for each page and disposed after it, so the panels shown on screen
        // keep their own settings.
        using (var _sheet = CreateSheetPanel(m_Drawings[m_PageIndex]))
        {
            _sheet.Size = e.PageBounds.Size;
            // ページの中央に置く
            _sheet.LeftMargin = (int)(0.5f * (e.PageBounds.Width - _paper.Width * _unit));
            _sheet.BottomMargin = (int)(0.5f * (e.PageBounds.Height - _paper.Height * _unit));
            // dpi is 100 here because the print Graphics counts in 1/100 inch, not in screen
            // pixels.
            SetSheet(_sheet, _layout, 100f, _unit);
            _sheet.Print(e.Graphics);
        }
        m_PageIndex++;
        e.HasMorePages = m_PageIndex < m_Layouts.Count;
    }
    #endregion
    #region メソッド
    /// <summary>
    /// コントロールのイベントを追加します。
    /// </summary>
    private void AddHandler()
    {
        // Called once, from Load's finally block, so handlers are never attached twice.
        tbtPrint.MouseEnter += Control_MouseEnter;
        tbtDxf.MouseEnter += Control_MouseEnter;
        tbtPrint.MouseLeave += Control_MouseLeave;
        tbtDxf.MouseLeave += Control_MouseLeave;
        tbtPrint.Click += tbtPrint_Click;
        tbtDxf.Click += tbtDxf_Click;
        tab.Resize += tab_Resize;
        pd.BeginPrint += pd_BeginPrint;
        pd.QueryPageSettings += pd_QueryPageSettings;
        pd.PrintPage += pd_PrintPage;
    }
    /// <summary>
    /// 全ての用紙をﾀﾌﾞの大きさに合わせます。
    /// </summary>
    private void FitSheets()
    {
        float _dpi = GetDpi(this);
        for (int _i = 0; _i < m_Layouts.Count; _i++)
        {
            FitSheet(m_Layouts[_i], tab.DisplayRectangle.Size, _dpi);
        }
    }
    /// <summary>
    /// 画面の1ｲﾝﾁあたりのﾋﾟｸｾﾙ数を返します。
    /// </summary>
    internal static float GetDpi(Control control)
    {
        // Only the horizontal DPI is read; it is used for both axes.
        using (var _g = control.CreateGraphics())
        {
            return _g.DpiX;
        }
    }
    /// <summary>
    /// 図面表の行から、ﾀﾌﾞと用紙・縮尺を持つレイアウトを作ります。
    /// </summary>
    internal static Layout CreateLayout(DataRow row)
    {
        string _title = row["F_Title"].ToString();
        var _tabPage = new TabPage(_title);
        _tabPage.Name = "tp" + row["F_Number"].ToString();
        _tabPage.AutoScroll = true;
        _tabPage.BackColor = SystemColors.AppWorkspace;
        // 縮尺は "1/100" の形
        string _scale = row["F_Scale"].ToString();
        // "1/100" becomes "100" and then 100f. With no '/', IndexOf returns -1 and the whole text
        // is parsed, so "50" gives 50.
        return new Layout(_tabPage, _title, row["F_Paper"].ToString(), Convert.ToSingle(_scale.Substring(_scale.IndexOf('/') + 1)));
    }
    /// <summary>
    /// 図面表の行の図面（平面図または立面図）をレイアウトの縮尺で作図します。
    /// 実座標は用紙の中心を原点とし、用紙上の長さに縮尺を掛けたもの。
    /// </summary>
    /// <param name="origin">プランの座標（立面図は左下を原点とした座標）を図面に移すずれ</param>
    internal static SYRALIO.Drawing DrawSheet(Esc esc, SYRALIO.DrawingPanel dp, Layout layout, DataRow row, out PointF origin)
    {
        var _dwg = new SYRALIO.Drawing();
        _dwg.Scale = layout.Scale;
        // 建物は右の表と下の表題欄を除いた範囲の中央に置く
        SizeF _paper = Esc.GetPaperSize(layout.Paper);
        // With a 420×297 paper at scale 100, X = 0.5 × (85 − 210) × 100 = −6250 and Y = 0.5 ×
        // (−122 + 148.5) × 100 = 1325, which is the midpoint of the area left of the table and
        // above the title block.
        var _center = new PointF(0.5f * (TABLE_LEFT - 0.5f * _paper.Width) * layout.Scale, 0.5f * (TITLE_TOP + 0.5f * _paper.Height) * layout.Scale);
        var _da = new DrawingArea(esc, dp);
        string _title = row["F_Title"].ToString();
        string _direction = row["F_Direction"].ToString();
        // An empty F_Direction marks a plan row; any other value is treated as an elevation.
        if (_direction == string.Empty)
        {
            // 平面図（ﾀｲﾄﾙは「n階床伏図」）
            _da.SetPlan();
            // Moves the DrawingArea centre onto _center.
            origin = new PointF(_center.X - _da.Center.X, _center.Y - _da.Center.Y);
            var _plan = new Plan(esc, dp, _dwg);
            _plan.Paper = layout.Paper;
            // "2階床伏図" gives 2. A title without "階" makes Substring throw, and Load reports that
            // row and skips it.
            _plan.Floor = Convert.ToInt32(_title.Substring(0, _title.IndexOf("階")));
            _plan.DrawingNumber = row["F_Number"].ToString();
            _plan.DrawingTitle = _title;
            _plan.Origin = origin;
            _plan.Draw();
        }
        else
        {
            // 立面図（左下が Origin）
            var _dir = (DirectionEnum)Array.IndexOf(DIRECTIONS, _direction);
            // _dir is the position of F_Direction in DIRECTIONS, so "南" gives 2; a value not in
            // the array gives −1 cast to the enum.
            _da.SetElevation(_dir);
            // The origin is the lower-left corner, placed so that the area's middle falls on
            // _center.
            origin = new PointF(_center.X - 0.5f * _da.Area.Width, _center.Y - 0.5f * _da.Area.Height);
            var _elevation = new Elevation(esc, dp, _dwg);
            _elevation.Paper = layout.Paper;
            _elevation.Direction = _dir;
            _elevation.DrawingNumber = row["F_Number"].ToString();
            _elevation.DrawingTitle = _title;
            _elevation.Origin = origin;
            _elevation.Draw();
        }
        return _dwg;
    }
    /// <summary>
    /// 図面を表示するだけの描画クラスを作ります。
    /// </summary>
    internal static SYRALIO.DrawingPanel CreateSheetPanel(SYRALIO.Drawing dwg)
    {
        var _sheet = new SYRALIO.DrawingPanel();
        _sheet.AddGridLine = false;
        _sheet.Mode = ModeEnum.DrawingOnly;
        _sheet.BackColor = Color.White;
        dwg.AddDrawingPanel(_sheet);
        // 図面の文字の位置は左下、描画クラスの文字の位置は左上なので、文字の高さだけ上げる
        for (int _i = 0; _i < _sheet.Strings.Count; _i++)
        {
            var _s = _sheet.Strings[_i];
            // For example, a 3 mm font at scale 100 moves the string up by 300 real units.
            _s.LeftTop = new PointF(_s.LeftTop.X, _s.LeftTop.Y + _s.Font.Size * dwg.Scale);
        }
        return _sheet;
    }
    /// <summary>
    /// 用紙を表示領域の大きさに合わせて、ﾀﾌﾞの左上に置きます。
    /// </summary>
    internal static void FitSheet(Layout layout, Size area, float dpi)
    {
        SizeF _paper = Esc.GetPaperSize(layout.Paper);
        // 用紙1mmあたりのﾋﾟｸｾﾙ数（1未満にはしない）
        float _unit = Math.Max(1f, Math.Min((area.Width - 2 * SHEET_MARGIN) / _paper.Width, (area.Height - 2 * SHEET_MARGIN) / _paper.Height));
        for (int _i = 0; _i < layout.Panels.Count; _i++)
        {
            layout.Panels[_i].SetBounds(SHEET_MARGIN, SHEET_MARGIN, (int)(_paper.Width * _unit), (int)(_paper.Height * _unit));
            SetSheet(layout.Panels[_i], layout, dpi, _unit);
        }
    }
    /// <summary>
    /// 用紙の中心を原点に、用紙1mmを unit 単位で描くように描画クラスを設定します。
    /// </summary>
    /// <param name="dpi">描く先の1ｲﾝﾁあたりの単位数</param>
    /// <param name="unit">用紙1mmあたりの単位数</param>
    private static void SetSheet(SYRALIO.DrawingPanel sheet, Layout layout, float dpi, float unit)
    {
        SizeF _paper = Esc.GetPaperSize(layout.Paper);
        // 用紙の左下を描画クラスの左下に合わせる
        sheet.OffsetX = 0.5f * _paper.Width * layout.Scale;
        sheet.OffsetY = 0.5f * _paper.Height * layout.Scale;
        sheet.X = sheet.OffsetX;
        sheet.Y = sheet.OffsetY;
        // 文字の大きさはﾎﾟｲﾝﾄで、用紙上のmmと同じ数。表示倍率で用紙上の大きさに合わせ、
        // 図形の倍率（DrawingRatio × ZoomingRatio）は用紙1mm = unit になるようにする。
        sheet.ZoomingRatio = unit * 72f / dpi;
        sheet.DrawingRatio = dpi / 72f / layout.Scale;
    }
    #endregion
}
