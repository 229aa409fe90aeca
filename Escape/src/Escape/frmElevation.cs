/*
 * Opens one tab per elevation direction, drawn on the paper sizes and scales that frmDrawing
 * returns for "立面". For each selected row, Load builds a layout through frmPrint, draws the sheet,
 * wraps it in a panel, and lays the background image for that direction under it. Every tab is
 * then sized to the tab control. After loading, each resize of the tab control refits all sheets.
 * m_Layouts keeps the layouts that FitSheets works through.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Escape;

/// <summary>
/// 立面表示クラス（各方向の立面図をﾀﾌﾞに並べ、立面の下絵を重ねる）
/// </summary>
public partial class frmElevation : Form
{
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
    /// 方向ごとのレイアウト
    /// </summary>
    private List<Layout> m_Layouts = new List<Layout>();
    #endregion
    #region フォームイベント
    /// <summary>
    /// 立面表示クラスのコンストラクター
    /// </summary>
    public frmElevation(Esc esc, SYRALIO.DrawingPanel dp)
    {
        // デザイナーのサポートに必要なメソッド呼び出し
        InitializeComponent();
        // メンバー変数へ代入
        m_Esc = esc;
        // Both are kept for Load, which passes them to frmDrawing and frmPrint.
        m_Dp = dp;
    }
    /// <summary>
    /// フォームロードイベント ハンドラ
    /// </summary>
    private void frmElevation_Load(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.Text = Application.ProductName + ":立面";
            if (this.Owner != null) this.Icon = this.Owner.Icon;
            // 立面図の用紙と縮尺は図面ﾒﾆｭｰと同じものを使う
            DataRow[] _rows = null;
            // frmDrawing is only used here to read SelectedRows. The rows are copied out before
            // the using block disposes the form.
            using (var _frm = new frmDrawing(m_Esc, m_Dp, "立面"))
            {
                _rows = _frm.SelectedRows;
            }
            for (int _i = 0; _i < _rows.Length; _i++)
            {
                var _layout = frmPrint.CreateLayout(_rows[_i]);
                var _dwg = frmPrint.DrawSheet(m_Esc, m_Dp, _layout, _rows[_i], out PointF _origin);
                var _sheet = frmPrint.CreateSheetPanel(_dwg);
                // The drawing is disposed as soon as the sheet panel has been built from it.
                _dwg.Dispose();
                // 立面の下絵（座標は立面の左下が原点）
                int _index = Array.IndexOf(frmPrint.DIRECTIONS, _rows[_i]["F_Direction"].ToString());
                // The direction's position in frmPrint.DIRECTIONS indexes the parallel
                // ElvImageFile, ElvImageOrigin, ElvImageSize and ElvImageDensity arrays. An
                // unknown direction gives -1, which throws. The catch then shows the error, and
                // the tabs added before it stay.
                var _image = Esc.GetImageFromFile(m_Esc.ElvImageFile[_index]);
                // With no image, the sheet is shown without a background.
                if (_image != null)
                {
                    _sheet.ImageData = _image;
                    // The stored image origin is relative to the lower left of the elevation, so
                    // it is shifted by the sheet origin from DrawSheet. For example, (20,30) plus
                    // (5,-2) gives (25,28).
                    _sheet.ImageOrigin = new PointF(_origin.X + m_Esc.ElvImageOrigin[_index].X, _origin.Y + m_Esc.ElvImageOrigin[_index].Y);
                    _sheet.ImageSize = m_Esc.ElvImageSize[_index];
                    _sheet.ImageDensity = m_Esc.ElvImageDensity[_index];
                }
                _layout.Panels.Add(_sheet);
                _layout.TabPage.Controls.Add(_sheet);
                tab.TabPages.Add(_layout.TabPage);
                m_Layouts.Add(_layout);
            }
            // One fit after every tab is added, because the resize handler is not attached yet.
            FitSheets();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        finally
        {
            this.Cursor = Cursors.Default;
            // イベント追加
            AddHandler();
        }
    }
    /// <summary>
    /// ﾀﾌﾞのサイズ変更ハンドラ
    /// </summary>
    private void tab_Resize(object sender, EventArgs e)
    {
        FitSheets();
    }
    #endregion
    #region メソッド
    /// <summary>
    /// コントロールのイベントを追加します。
    /// </summary>
    private void AddHandler()
    {
        tab.Resize += tab_Resize;
    }
    /// <summary>
    /// 全ての用紙をﾀﾌﾞの大きさに合わせます。
    /// </summary>
    private void FitSheets()
    {
        // The DPI is read once and used for every layout in this pass.
        float _dpi = frmPrint.GetDpi(this);
        for (int _i = 0; _i < m_Layouts.Count; _i++)
        {
            // Hidden tabs are fitted too, so switching tabs shows a sheet that is already sized.
            frmPrint.FitSheet(m_Layouts[_i], tab.DisplayRectangle.Size, _dpi);
        }
    }
    #endregion
}
