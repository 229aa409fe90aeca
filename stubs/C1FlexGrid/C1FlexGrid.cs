// ComponentOne FlexGrid (C1.Win.FlexGrid.C1FlexGrid) の代替。
// 製品版は入手できないため、Escape の呼び出し側が使うメンバーだけを、その使い方から書いたもの。
// 表示・スクロール・選択は内部の DataGridView (仮想モード、セルは全て自前で描画) が受け持ち、
// 行・列・セルの値はこのクラスが持つ。行 0 (Rows.Fixed が 2 なら 1 も) は見出しの固定行、列 0 は行見出し。
// DataSource に DataView を渡すと、データ行は Rows.Fixed 行目から、データ列は 1 列目から並び、
// セルへの書き込みは DataView の行へそのまま入る。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Media;
using System.Text;
using System.Windows.Forms;

namespace C1.Win.FlexGrid
{
    public class C1FlexGrid : UserControl, ISupportInitialize
    {
        #region メンバ変数
        private DataGridView m_Grid;
        private TextBox m_Editor;
        private ComboBox m_Combo;
        private ColumnCollection m_Cols;
        private RowCollection m_Rows;
        private DataView m_DataSource = null;
        private string m_ColumnInfo = string.Empty;
        private string m_StyleInfo = string.Empty;
        private int m_InfoCols = 10;
        private int m_InfoFixedCols = 1;
        private int m_FixedRows = 1;
        private int m_FrozenRows = 0;
        private int m_RowHeight = 18;
        private bool m_Redraw = true;
        private bool m_LayoutPending = false;
        private int m_InitCount = 0;
        private bool m_Syncing = false;
        private int m_Row = -1;
        private int m_Col = -1;
        private int m_MouseRow = -1;
        private int m_MouseCol = -1;
        private int m_EditRow = -1;
        private int m_EditCol = -1;
        private string m_EditText = string.Empty;
        private bool m_AllowAddNew = false;
        private bool m_AllowDelete = false;
        private bool m_AllowEditing = true;
        private AllowSortingEnum m_AllowSorting = AllowSortingEnum.None;
        private AllowMergingEnum m_AllowMerging = AllowMergingEnum.None;
        private HighLightEnum m_HighLight = HighLightEnum.Always;
        private ShowButtonsEnum m_ShowButtons = ShowButtonsEnum.WithFocus;
        private bool m_ShowCursor = false;
        private bool m_ShowErrors = false;
        private SubtotalPositionEnum m_SubtotalPosition = SubtotalPositionEnum.BelowData;
        private GridPrinter m_PrintParameters;
        private Font m_BoldFont = null;
        // 印刷中の状態
        private List<int> m_PrintCols;
        private List<int> m_PrintFixedRows;
        private List<int> m_PrintDataRows;
        private int m_PrintPage;
        private int m_PrintPageCount;
        private int m_PrintRowsPerPage;
        private string m_PrintHeader = string.Empty;
        private string m_PrintFooter = string.Empty;
        #endregion

        #region イベント
        /// <summary>セルの編集を終えた後</summary>
        public event RowColEventHandler AfterEdit;
        /// <summary>セルの編集を始める前 (ComboList をここで差し替えられる)</summary>
        public event RowColEventHandler BeforeEdit;
        /// <summary>ComboList が "..." の列のボタンが押された</summary>
        public event RowColEventHandler CellButtonClick;
        /// <summary>データ部のセルの値が変わった (編集・コードからの書き込みの両方)</summary>
        public event RowColEventHandler CellChanged;
        /// <summary>カーソルの行または列が変わった</summary>
        public event EventHandler RowColChange;
        #endregion

        #region コンストラクタ
        public C1FlexGrid()
        {
            m_Cols = new ColumnCollection();
            m_Rows = new RowCollection(this);

            m_Grid = new DataGridView();
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.VirtualMode = true;
            m_Grid.ReadOnly = true;
            m_Grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            m_Grid.AllowUserToAddRows = false;
            m_Grid.AllowUserToDeleteRows = false;
            m_Grid.AllowUserToResizeRows = false;
            m_Grid.AllowUserToOrderColumns = false;
            m_Grid.ColumnHeadersVisible = false;
            m_Grid.RowHeadersVisible = false;
            m_Grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            m_Grid.MultiSelect = true;
            m_Grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            m_Grid.BackgroundColor = SystemColors.Window;
            m_Grid.BorderStyle = BorderStyle.FixedSingle;
            m_Grid.StandardTab = true;

            m_Editor = new TextBox();
            m_Editor.BorderStyle = BorderStyle.None;
            m_Editor.Visible = false;
            m_Combo = new ComboBox();
            m_Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            m_Combo.Visible = false;
            m_Grid.Controls.Add(m_Editor);
            m_Grid.Controls.Add(m_Combo);
            Controls.Add(m_Grid);

            m_Grid.CellValueNeeded += m_Grid_CellValueNeeded;
            m_Grid.CellPainting += m_Grid_CellPainting;
            m_Grid.CellToolTipTextNeeded += m_Grid_CellToolTipTextNeeded;
            m_Grid.CurrentCellChanged += m_Grid_CurrentCellChanged;
            m_Grid.CellMouseClick += m_Grid_CellMouseClick;
            m_Grid.CellDoubleClick += m_Grid_CellDoubleClick;
            m_Grid.KeyDown += m_Grid_KeyDown;
            m_Grid.KeyPress += m_Grid_KeyPress;
            m_Grid.Scroll += m_Grid_Scroll;
            m_Grid.MouseMove += m_Grid_MouseMove;
            m_Grid.MouseLeave += m_Grid_MouseLeave;
            m_Editor.KeyDown += Editor_KeyDown;
            m_Editor.Leave += Editor_Leave;
            m_Combo.KeyDown += Editor_KeyDown;
            m_Combo.Leave += Editor_Leave;
            m_Combo.SelectionChangeCommitted += m_Combo_SelectionChangeCommitted;

            m_PrintParameters = new GridPrinter(Font);
            ResetUnbound();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_DataSource != null) m_DataSource.ListChanged -= m_DataSource_ListChanged;
                if (m_BoldFont != null) m_BoldFont.Dispose();
                m_PrintParameters.PrintDocument.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region プロパティ
        public ColumnCollection Cols
        {
            get { return m_Cols; }
        }

        public RowCollection Rows
        {
            get { return m_Rows; }
        }

        /// <summary>セルの値 (データ行のデータ列は DataView の値、それ以外はグリッドが持つ値)</summary>
        public object this[int row, int col]
        {
            get { return GetData(row, col); }
            set { SetData(row, col, value); }
        }

        /// <summary>列名で指定したセルの値</summary>
        public object this[int row, string colName]
        {
            get { return GetData(row, ColumnIndex(colName)); }
            set { SetData(row, ColumnIndex(colName), value); }
        }

        /// <summary>カーソルの行 (-1: なし)</summary>
        public int Row
        {
            get { return m_Row; }
            set
            {
                if (value < -1 || value >= m_Rows.Count) throw new ArgumentOutOfRangeException("Row");
                if (value == m_Row) return;
                if (!EndEdit(true)) EndEdit(false);
                m_Row = value;
                if (m_Row >= 0 && m_Col < 0) m_Col = FirstDataCol();
                SyncCurrentCell();
                InvalidateGrid();
                OnRowColChange(EventArgs.Empty);
            }
        }

        /// <summary>マウスの下の行 (-1: セルの上にない)</summary>
        public int MouseRow
        {
            get { return m_MouseRow; }
        }

        /// <summary>マウスの下の列 (-1: セルの上にない)</summary>
        public int MouseCol
        {
            get { return m_MouseCol; }
        }

        /// <summary>表示する DataView (DataTable はその DefaultView)。null で連結を外す。</summary>
        public object DataSource
        {
            get { return m_DataSource; }
            set
            {
                DataView view = value as DataView;
                if (view == null && value is DataTable) view = ((DataTable)value).DefaultView;
                // Anything other than a DataView or a DataTable throws here. C1FlexGrid, by
                // contrast, also binds other list sources, such as IList and IListSource objects.
                if (view == null && value != null) throw new ArgumentException("DataSource には DataView を指定して下さい。");
                Bind(view);
            }
        }

        /// <summary>false の間は表示を更新しない (true に戻すとまとめて反映する)</summary>
        public bool Redraw
        {
            get { return m_Redraw; }
            set
            {
                m_Redraw = value;
                if (!value) return;
                if (m_LayoutPending)
                    UpdateLayout();
                else
                    m_Grid.Invalidate();
            }
        }

        /// <summary>デザイナの列情報 ("列数,固定列数,...")。連結していない時の列数と固定列数になる。</summary>
        public string ColumnInfo
        {
            get { return m_ColumnInfo; }
            set
            {
                m_ColumnInfo = value ?? string.Empty;
                string[] a = m_ColumnInfo.Split(',');
                int n;
                if (a.Length > 0 && int.TryParse(a[0], out n) && n >= 0) m_InfoCols = n;
                if (a.Length > 1 && int.TryParse(a[1], out n) && n >= 0) m_InfoFixedCols = n;
                if (m_DataSource == null) ResetUnbound();
            }
        }

        /// <summary>デザイナのスタイル文字列 (保持するだけで、表示は既定のスタイルで行う)</summary>
        public string StyleInfo
        {
            get { return m_StyleInfo; }
            set { m_StyleInfo = value ?? string.Empty; }
        }

        /// <summary>連結時、末尾の空行に入力して行を追加できるか</summary>
        public bool AllowAddNew
        {
            get { return m_AllowAddNew; }
            set
            {
                if (m_AllowAddNew == value) return;
                m_AllowAddNew = value;
                if (m_DataSource != null) KeepCursor(RebuildDataRows);
            }
        }

        /// <summary>Delete キーでカーソル行を削除できるか</summary>
        public bool AllowDelete
        {
            get { return m_AllowDelete; }
            set { m_AllowDelete = value; }
        }

        /// <summary>セルを編集できるか (列ごとの AllowEditing と両方が true のとき編集できる)</summary>
        public bool AllowEditing
        {
            get { return m_AllowEditing; }
            set { m_AllowEditing = value; }
        }

        /// <summary>
        /// The value is only stored. Nothing in this stub reads it, and UpdateLayout makes every
        /// inner column NotSortable, so header clicks never sort. C1FlexGrid sorts by column header
        /// clicks when AllowSorting is not None.
        /// </summary>
        public AllowSortingEnum AllowSorting
        {
            get { return m_AllowSorting; }
            set { m_AllowSorting = value; }
        }

        /// <summary>同じ文字列の隣接セルを結合する範囲</summary>
        public AllowMergingEnum AllowMerging
        {
            get { return m_AllowMerging; }
            set { m_AllowMerging = value; InvalidateGrid(); }
        }

        public HighLightEnum HighLight
        {
            get { return m_HighLight; }
            set { m_HighLight = value; InvalidateGrid(); }
        }

        /// <summary>カーソルのセルを枠で示すか</summary>
        public bool ShowCursor
        {
            get { return m_ShowCursor; }
            set { m_ShowCursor = value; InvalidateGrid(); }
        }

        /// <summary>DataRow の列エラーをセルに示すか</summary>
        public bool ShowErrors
        {
            get { return m_ShowErrors; }
            set { m_ShowErrors = value; InvalidateGrid(); }
        }

        public ShowButtonsEnum ShowButtons
        {
            get { return m_ShowButtons; }
            set { m_ShowButtons = value; InvalidateGrid(); }
        }

        /// <summary>次の Subtotal で作る小計行の位置</summary>
        public SubtotalPositionEnum SubtotalPosition
        {
            get { return m_SubtotalPosition; }
            set { m_SubtotalPosition = value; }
        }

        public GridPrinter PrintParameters
        {
            get { return m_PrintParameters; }
        }
        #endregion

        #region 行・列の設定 (コレクションから呼ばれる)
        internal int FixedRows
        {
            get { return m_FixedRows; }
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException("Fixed");
                if (value == m_FixedRows) return;
                KeepCursor(delegate
                {
                    // データ行は常に Fixed 行目から始まるので、固定行は先頭で増減する
                    while (m_FixedRows < value)
                    {
                        m_Rows.m_List.Insert(m_FixedRows, new Row(this, -1));
                        m_FixedRows++;
                    }
                    while (m_FixedRows > value)
                    {
                        m_Rows.m_List.RemoveAt(m_FixedRows - 1);
                        m_FixedRows--;
                    }
                });
            }
        }

        internal int FrozenRows
        {
            get { return m_FrozenRows; }
            set
            {
                m_FrozenRows = Math.Max(0, value);
                UpdateLayout();
            }
        }

        internal int RowHeight
        {
            get { return m_RowHeight; }
            set
            {
                m_RowHeight = Math.Max(3, value);
                UpdateLayout();
            }
        }

        internal int DefaultColumnWidth(Column col)
        {
            return m_Cols.m_List.IndexOf(col) < m_Cols.m_Fixed ? 17 : 60;
        }

        internal void InvalidateGrid()
        {
            if (m_Redraw && m_InitCount == 0) m_Grid.Invalidate();
        }
        #endregion

        #region メソッド
        /// <summary>連結を外し、セルを全て消して ColumnInfo の列だけの空のグリッドに戻す</summary>
        public void Clear()
        {
            Bind(null);
        }

        /// <summary>小計行を全て削除する (AggregateEnum.Clear)、または数値の列を全データ行で合計する</summary>
        public void Subtotal(AggregateEnum function)
        {
            if (function == AggregateEnum.Clear)
            {
                RemoveSubtotals();
                return;
            }
            for (int c = m_Cols.m_Fixed; c < m_Cols.Count; c++)
            {
                if (IsNumericType(m_Cols.m_List[c].m_DataType)) Subtotal(function, 0, -1, -1, c, string.Empty);
            }
        }

        /// <summary>
        /// groupFrom～groupTo 列の値が同じ連続したデータ行をグループにし、totalOn 列を集計した小計行を
        /// SubtotalPosition の位置に置く。固定列だけでグループにすると全データ行が 1 グループになる。
        /// 同じレベル・同じグループの小計行が既にあれば、その行に totalOn 列の集計を書き足す。
        /// caption は小計行の行見出しに入る。
        /// </summary>
        public void Subtotal(AggregateEnum function, int level, int groupFrom, int groupTo, int totalOn, string caption)
        {
            if (function == AggregateEnum.Clear)
            {
                RemoveSubtotals();
                return;
            }
            if (totalOn < 0 || totalOn >= m_Cols.Count) throw new ArgumentOutOfRangeException("totalOn");

            // データ行をグループに分ける (DataView の行番号で持つ)
            List<int[]> groups = new List<int[]>();
            int first = -1;
            int last = -1;
            string key = null;
            for (int r = m_FixedRows; r < m_Rows.Count; r++)
            {
                if (m_Rows.m_List[r].m_DataIndex < 0) continue;
                string k = GroupKey(r, groupFrom, groupTo);
                if (first >= 0 && k == key)
                {
                    last = r;
                    continue;
                }
                if (first >= 0) groups.Add(new int[] { m_Rows.m_List[first].m_DataIndex, m_Rows.m_List[last].m_DataIndex });
                first = r;
                last = r;
                key = k;
            }
            if (first >= 0)
                groups.Add(new int[] { m_Rows.m_List[first].m_DataIndex, m_Rows.m_List[last].m_DataIndex });
            else if (groupTo < m_Cols.m_Fixed)
                groups.Add(new int[] { -1, -1 });

            KeepCursor(delegate
            {
                foreach (int[] g in groups)
                {
                    int dataFirst = g[0];
                    int dataLast = g[1];

                    // 合計はデータ行だけから取る (小計行は含めない)
                    double sum = 0.0;
                    for (int r = 0; r < m_Rows.Count; r++)
                    {
                        int d = m_Rows.m_List[r].m_DataIndex;
                        if (d < 0 || d < dataFirst || d > dataLast) continue;
                        double v;
                        if (TryGetNumber(GetData(r, totalOn), out v)) sum += v;
                    }

                    Row node = FindSubtotal(level, dataFirst, dataLast);
                    if (node == null)
                    {
                        node = new Row(this, -1);
                        node.m_Level = level;
                        node.m_GroupFirst = dataFirst;
                        node.m_GroupLast = dataLast;
                        if (m_Cols.m_Fixed > 0) node.SetCell(0, caption);
                        m_Rows.m_List.Insert(SubtotalInsertIndex(level, dataFirst, dataLast), node);
                    }
                    node.SetCell(totalOn, sum);
                }
            });
        }

        /// <summary>
        /// グリッドを印刷する。列幅が用紙に収まらなければ縮小し、固定行は各ページに繰り返す。
        /// header と footer はタブで 左\t中央\t右 に分け、{0} にページ番号、{1} に総ページ数が入る。
        /// </summary>
        public void PrintGrid(string docName, PrintGridFlags flags, string header, string footer)
        {
            if (!EndEdit(true)) EndEdit(false);
            PrintDocument doc = m_PrintParameters.PrintDocument;
            doc.DocumentName = docName ?? string.Empty;
            m_PrintHeader = header ?? string.Empty;
            m_PrintFooter = footer ?? string.Empty;
            doc.BeginPrint += PrintDocument_BeginPrint;
            doc.PrintPage += PrintDocument_PrintPage;
            try
            {
                // Only ShowPreviewDialog is tested here, and other flags such as ShowPrintDialog
                // are ignored. Columns are also always shrunk to the page width in
                // PrintDocument_PrintPage. C1FlexGrid shows a print dialog for ShowPrintDialog and
                // scales to the page only when FitToPageWidth is given.
                if ((flags & PrintGridFlags.ShowPreviewDialog) != 0)
                {
                    using (PrintPreviewDialog dlg = new PrintPreviewDialog())
                    {
                        dlg.Document = doc;
                        dlg.ShowDialog(FindForm());
                    }
                }
                else
                {
                    doc.Print();
                }
            }
            finally
            {
                doc.BeginPrint -= PrintDocument_BeginPrint;
                doc.PrintPage -= PrintDocument_PrintPage;
            }
        }
        #endregion

        #region イベント発生
        protected virtual void OnAfterEdit(RowColEventArgs e)
        {
            if (AfterEdit != null) AfterEdit(this, e);
        }

        protected virtual void OnBeforeEdit(RowColEventArgs e)
        {
            if (BeforeEdit != null) BeforeEdit(this, e);
        }

        protected virtual void OnCellButtonClick(RowColEventArgs e)
        {
            if (CellButtonClick != null) CellButtonClick(this, e);
        }

        protected virtual void OnCellChanged(RowColEventArgs e)
        {
            if (CellChanged != null) CellChanged(this, e);
        }

        protected virtual void OnRowColChange(EventArgs e)
        {
            if (RowColChange != null) RowColChange(this, e);
        }
        #endregion

        #region 派生クラス (FlexGridEx) 向けの操作
        /// <summary>選択されているデータ部の表示中のセル (X: 列, Y: 行)。選択が無ければカーソルのセル。</summary>
        internal List<Point> GetSelectedCells()
        {
            List<Point> cells = new List<Point>();
            if (m_Grid.RowCount == m_Rows.Count && m_Grid.ColumnCount == m_Cols.Count)
            {
                foreach (DataGridViewCell cell in m_Grid.SelectedCells)
                {
                    int r = cell.RowIndex;
                    int c = cell.ColumnIndex;
                    if (r < m_FixedRows || c < m_Cols.m_Fixed || !IsRowShown(r) || !IsColShown(c)) continue;
                    cells.Add(new Point(c, r));
                }
            }
            if (cells.Count == 0 && m_Row >= m_FixedRows && m_Col >= m_Cols.m_Fixed && IsRowShown(m_Row) && IsColShown(m_Col))
                cells.Add(new Point(m_Col, m_Row));
            return cells;
        }

        /// <summary>データ部の全セルを選択する</summary>
        internal void SelectAllCells()
        {
            if (!EndEdit(true)) EndEdit(false);
            if (m_LayoutPending) UpdateLayout();
            m_Grid.SelectAll();
        }

        /// <summary>行を削除する (データ行は DataView から削除)</summary>
        internal void RemoveRow(int row)
        {
            if (!EndEdit(true)) EndEdit(false);
            Row r = m_Rows.m_List[row];
            if (r.m_DataIndex >= 0 && m_DataSource != null)
            {
                m_DataSource[r.m_DataIndex].Delete();
                return;
            }
            KeepCursor(delegate { m_Rows.m_List.RemoveAt(row); });
        }

        internal bool IsRowShown(int r)
        {
            return m_Rows.m_List[r].Visible;
        }

        internal bool IsColShown(int c)
        {
            Column col = m_Cols.m_List[c];
            return col.Visible && col.Width > 0;
        }

        /// <summary>セルを編集できるか (固定部・小計行は不可)</summary>
        internal bool CanEdit(int r, int c)
        {
            if (r < m_FixedRows || c < m_Cols.m_Fixed || r >= m_Rows.Count || c >= m_Cols.Count) return false;
            Row row = m_Rows.m_List[r];
            return m_AllowEditing && m_Cols.m_List[c].AllowEditing && !row.IsNode;
        }

        /// <summary>セルの表示文字列 (列の Format を適用)</summary>
        internal string GetDisplayText(int r, int c)
        {
            object v = GetData(r, c);
            if (v == null || v is DBNull) return string.Empty;
            Column col = m_Cols.m_List[c];
            bool fixedCell = r < m_FixedRows || c < m_Cols.m_Fixed;
            if (!fixedCell && col.Format.Length > 0 && v is IFormattable && !(v is string))
                return ((IFormattable)v).ToString(col.Format, CultureInfo.CurrentCulture);
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        /// <summary>選択範囲にデータ部のセルを持つ行の番号</summary>
        internal HashSet<int> GetSelectedRowIndexes()
        {
            HashSet<int> rows = new HashSet<int>();
            if (m_Grid.RowCount != m_Rows.Count) return rows;
            foreach (DataGridViewCell cell in m_Grid.SelectedCells)
            {
                if (cell.RowIndex >= m_FixedRows && cell.ColumnIndex >= m_Cols.m_Fixed) rows.Add(cell.RowIndex);
            }
            return rows;
        }

        internal void SelectRow(Row row, bool selected)
        {
            if (m_LayoutPending) UpdateLayout();
            int r = m_Rows.IndexOf(row);
            if (r < m_FixedRows || r >= m_Grid.RowCount || m_Grid.ColumnCount != m_Cols.Count) return;
            for (int c = m_Cols.m_Fixed; c < m_Cols.Count; c++)
            {
                if (m_Grid.Columns[c].Visible) m_Grid.Rows[r].Cells[c].Selected = selected;
            }
        }
        #endregion

        #region セルの値
        private int ColumnIndex(string colName)
        {
            int c = m_Cols.IndexOf(colName);
            if (c < 0) throw new ArgumentException("列 " + colName + " がありません。");
            return c;
        }

        private bool IsDataCell(Row row, int c)
        {
            return m_DataSource != null && row.m_DataIndex >= 0 && c >= m_Cols.m_Fixed;
        }

        private object GetData(int r, int c)
        {
            if (c < 0 || c >= m_Cols.Count) throw new ArgumentOutOfRangeException("col");
            Row row = m_Rows.m_List[r];
            if (IsDataCell(row, c)) return m_DataSource[row.m_DataIndex][c - m_Cols.m_Fixed];
            return row.GetCell(c);
        }

        private void SetData(int r, int c, object value)
        {
            if (c < 0 || c >= m_Cols.Count) throw new ArgumentOutOfRangeException("col");
            Row row = m_Rows.m_List[r];
            if (IsDataCell(row, c))
            {
                // 書き込みは DataView の行へ入り、ListChanged で表示 (並べ替えによる移動も) に反映する
                DataRow dr = m_DataSource[row.m_DataIndex].Row;
                int dc = c - m_Cols.m_Fixed;
                dr[dc] = ToDataValue(dr.Table.Columns[dc], value);
            }
            else if (row.m_DataIndex < 0 && !row.IsNode && r >= m_FixedRows && c >= m_Cols.m_Fixed && m_DataSource != null)
            {
                // 追加用の空行への入力は DataView に新しい行を加える
                DataRowView drv = m_DataSource.AddNew();
                int dc = c - m_Cols.m_Fixed;
                drv[dc] = ToDataValue(m_DataSource.Table.Columns[dc], value);
                drv.EndEdit();
            }
            else
            {
                row.SetCell(c, value);
                InvalidateGrid();
            }
            if (r >= m_FixedRows && c >= m_Cols.m_Fixed) OnCellChanged(new RowColEventArgs(r, c));
        }

        private static object ToDataValue(DataColumn column, object value)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            if (column.DataType != typeof(string) && value is string && ((string)value).Trim().Length == 0) return DBNull.Value;
            return value;
        }

        private static bool IsNumericType(Type t)
        {
            return t == typeof(byte) || t == typeof(short) || t == typeof(int) || t == typeof(long) || t == typeof(float)
                || t == typeof(double) || t == typeof(decimal) || t == typeof(sbyte) || t == typeof(ushort) || t == typeof(uint)
                || t == typeof(ulong);
        }

        private static bool TryGetNumber(object v, out double d)
        {
            d = 0.0;
            if (v == null || v is DBNull || v is bool) return false;
            if (IsNumericType(v.GetType()))
            {
                d = Convert.ToDouble(v, CultureInfo.InvariantCulture);
                return true;
            }
            return double.TryParse(Convert.ToString(v, CultureInfo.CurrentCulture), NumberStyles.Any, CultureInfo.CurrentCulture, out d);
        }

        private bool IsBoolCell(int r, int c)
        {
            return c >= m_Cols.m_Fixed && r >= m_FixedRows && m_Cols.m_List[c].m_DataType == typeof(bool) && !m_Rows.m_List[r].IsNode;
        }

        private string GetErrorText(int r, int c)
        {
            Row row = m_Rows.m_List[r];
            if (!IsDataCell(row, c)) return string.Empty;
            return m_DataSource[row.m_DataIndex].Row.GetColumnError(c - m_Cols.m_Fixed);
        }
        #endregion

        #region 連結と行の組み立て
        private void Bind(DataView view)
        {
            EndEdit(false);
            if (m_DataSource != null) m_DataSource.ListChanged -= m_DataSource_ListChanged;
            m_DataSource = view;
            if (view == null)
            {
                ResetUnbound();
                return;
            }
            view.ListChanged += m_DataSource_ListChanged;

            // 固定列の後ろに DataView の列を同じ順で並べる
            m_Cols.m_List.Clear();
            m_Cols.m_Fixed = m_InfoFixedCols;
            for (int i = 0; i < m_InfoFixedCols; i++) m_Cols.m_List.Add(new Column(this, string.Empty, null));
            foreach (DataColumn dc in view.Table.Columns) m_Cols.m_List.Add(new Column(this, dc.ColumnName, dc.DataType));

            // 固定行は作り直し、行 0 には列名を入れておく (呼び出し側が見出しで上書きする)
            m_Rows.m_List.Clear();
            for (int i = 0; i < m_FixedRows; i++) m_Rows.m_List.Add(new Row(this, -1));
            if (m_FixedRows > 0)
            {
                for (int c = m_Cols.m_Fixed; c < m_Cols.Count; c++) m_Rows.m_List[0].SetCell(c, m_Cols.m_List[c].Name);
            }
            RebuildDataRows();

            int oldRow = m_Row;
            int oldCol = m_Col;
            m_Row = m_Rows.Count > m_FixedRows ? m_FixedRows : -1;
            m_Col = m_Row >= 0 ? FirstDataCol() : -1;
            UpdateLayout();
            if (oldRow != m_Row || oldCol != m_Col) OnRowColChange(EventArgs.Empty);
        }

        private void ResetUnbound()
        {
            EndEdit(false);
            m_Cols.m_List.Clear();
            m_Cols.m_Fixed = Math.Min(m_InfoFixedCols, m_InfoCols);
            for (int i = 0; i < m_InfoCols; i++) m_Cols.m_List.Add(new Column(this, string.Empty, null));
            m_Rows.m_List.Clear();
            for (int i = 0; i < m_FixedRows; i++) m_Rows.m_List.Add(new Row(this, -1));
            m_Row = -1;
            m_Col = -1;
            UpdateLayout();
        }

        /// <summary>固定行の後ろのデータ行を DataView の並びで作り直す (小計行は消える)</summary>
        private void RebuildDataRows()
        {
            m_Rows.m_List.RemoveRange(m_FixedRows, m_Rows.Count - m_FixedRows);
            if (m_DataSource == null) return;
            for (int i = 0; i < m_DataSource.Count; i++) m_Rows.m_List.Add(new Row(this, i));
            if (m_AllowAddNew) m_Rows.m_List.Add(new Row(this, -1));
        }

        private void m_DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                    InvalidateGrid();
                    break;
                case ListChangedType.ItemMoved:
                    if (!HasSubtotals())
                    {
                        // 並べ替えで行が動いたら、カーソルはその行について行く
                        if (m_Row >= 0 && m_Rows.m_List[m_Row].m_DataIndex == e.OldIndex)
                        {
                            m_Row = e.NewIndex + m_FixedRows;
                            SyncCurrentCell();
                        }
                        InvalidateGrid();
                        break;
                    }
                    KeepCursor(RebuildDataRows);
                    break;
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorDeleted:
                case ListChangedType.PropertyDescriptorChanged:
                    Bind(m_DataSource);
                    break;
                default:
                    KeepCursor(RebuildDataRows);
                    break;
            }
        }

        private bool HasSubtotals()
        {
            foreach (Row r in m_Rows.m_List)
            {
                if (r.IsNode) return true;
            }
            return false;
        }

        private void RemoveSubtotals()
        {
            KeepCursor(delegate { m_Rows.m_List.RemoveAll(r => r.IsNode); });
        }

        private Row FindSubtotal(int level, int dataFirst, int dataLast)
        {
            foreach (Row r in m_Rows.m_List)
            {
                if (r.m_Level == level && r.m_GroupFirst == dataFirst && r.m_GroupLast == dataLast) return r;
            }
            return null;
        }

        private int SubtotalInsertIndex(int level, int dataFirst, int dataLast)
        {
            if (dataFirst < 0)
                return m_SubtotalPosition == SubtotalPositionEnum.AboveData ? m_FixedRows : m_Rows.Count;

            int i;
            if (m_SubtotalPosition == SubtotalPositionEnum.AboveData)
            {
                // グループ先頭のデータ行の上、そのグループ内の下位レベルの小計行よりさらに上
                i = m_Rows.m_List.FindIndex(r => r.m_DataIndex == dataFirst);
                while (i - 1 >= m_FixedRows && m_Rows.m_List[i - 1].IsNode && m_Rows.m_List[i - 1].m_Level > level
                    && m_Rows.m_List[i - 1].m_GroupFirst >= dataFirst) i--;
                return i;
            }
            // グループ末尾のデータ行の下、そのグループ内の下位レベルの小計行よりさらに下
            i = m_Rows.m_List.FindIndex(r => r.m_DataIndex == dataLast) + 1;
            while (i < m_Rows.Count && m_Rows.m_List[i].IsNode && m_Rows.m_List[i].m_Level > level
                && m_Rows.m_List[i].m_GroupLast <= dataLast) i++;
            return i;
        }

        private string GroupKey(int r, int groupFrom, int groupTo)
        {
            StringBuilder sb = new StringBuilder();
            for (int c = Math.Max(groupFrom, m_Cols.m_Fixed); c <= groupTo && c < m_Cols.Count; c++)
            {
                sb.Append(GetDisplayText(r, c)).Append('\u0001');
            }
            return sb.ToString();
        }

        /// <summary>行の増減の前後でカーソルを同じ行に保つ (その行が無くなれば最寄りのデータ行へ)</summary>
        private void KeepCursor(Action change)
        {
            Row cursor = m_Row >= 0 && m_Row < m_Rows.Count ? m_Rows.m_List[m_Row] : null;
            int oldRow = m_Row;
            change();
            int r = cursor != null ? m_Rows.IndexOf(cursor) : -1;
            if (r < 0 && oldRow >= 0) r = Math.Min(oldRow, m_Rows.Count - 1);
            if (r >= 0 && r < m_FixedRows) r = m_Rows.Count > m_FixedRows ? m_FixedRows : -1;
            m_Row = r;
            if (m_Row < 0) m_Col = -1;
            else if (m_Col < 0) m_Col = FirstDataCol();
            UpdateLayout();
            if (oldRow != m_Row) OnRowColChange(EventArgs.Empty);
        }

        private int FirstDataCol()
        {
            for (int c = m_Cols.m_Fixed; c < m_Cols.Count; c++)
            {
                if (IsColShown(c)) return c;
            }
            return m_Cols.Count > m_Cols.m_Fixed ? m_Cols.m_Fixed : -1;
        }
        #endregion

        #region 内部グリッドへの反映
        /// <summary>行・列の数、幅、高さ、表示、固定を内部グリッドへ反映する</summary>
        internal void UpdateLayout()
        {
            if (!m_Redraw || m_InitCount > 0)
            {
                m_LayoutPending = true;
                return;
            }
            m_LayoutPending = false;
            m_Syncing = true;
            try
            {
                int nc = m_Cols.Count;
                if (nc == 0) m_Grid.RowCount = 0;
                if (m_Grid.ColumnCount != nc) m_Grid.ColumnCount = nc;
                for (int c = 0; c < nc; c++)
                {
                    DataGridViewColumn gc = m_Grid.Columns[c];
                    gc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    bool visible = IsColShown(c);
                    if (visible && gc.Width != m_Cols.m_List[c].Width) gc.Width = Math.Max(gc.MinimumWidth, m_Cols.m_List[c].Width);
                    if (gc.Visible != visible) gc.Visible = visible;
                }
                for (int c = nc - 1; c >= 0; c--)
                {
                    bool frozen = c < m_Cols.m_Fixed;
                    if (m_Grid.Columns[c].Frozen != frozen) m_Grid.Columns[c].Frozen = frozen;
                }

                int nr = nc == 0 ? 0 : m_Rows.Count;
                m_Grid.RowTemplate.Height = m_RowHeight;
                if (m_Grid.RowCount != nr) m_Grid.RowCount = nr;
                int frozenRows = Math.Min(nr, m_FixedRows + m_FrozenRows);
                for (int r = nr - 1; r >= 0; r--)
                {
                    DataGridViewRow gr = m_Grid.Rows[r];
                    if (gr.Height != m_RowHeight) gr.Height = m_RowHeight;
                    bool frozen = r < frozenRows;
                    if (gr.Frozen != frozen) gr.Frozen = frozen;
                }
                for (int r = 0; r < nr; r++)
                {
                    DataGridViewRow gr = m_Grid.Rows[r];
                    bool visible = m_Rows.m_List[r].Visible;
                    if (gr.Visible != visible)
                    {
                        if (!visible && m_Grid.CurrentCell != null && m_Grid.CurrentCell.RowIndex == r) m_Grid.CurrentCell = null;
                        gr.Visible = visible;
                    }
                }
                SyncCurrentCell();
            }
            finally
            {
                m_Syncing = false;
            }
            m_Grid.Invalidate();
        }

        /// <summary>内部グリッドのカレントセルをカーソルに合わせる</summary>
        private void SyncCurrentCell()
        {
            if (m_LayoutPending || m_Grid.RowCount != m_Rows.Count || m_Grid.ColumnCount != m_Cols.Count) return;
            bool syncing = m_Syncing;
            m_Syncing = true;
            try
            {
                if (m_Row >= 0 && m_Col >= 0 && IsRowShown(m_Row) && IsColShown(m_Col))
                {
                    DataGridViewCell cell = m_Grid[m_Col, m_Row];
                    if (m_Grid.CurrentCell != cell) m_Grid.CurrentCell = cell;
                }
                else if (m_Row < 0 && m_Grid.CurrentCell != null)
                {
                    m_Grid.CurrentCell = null;
                }
            }
            finally
            {
                m_Syncing = syncing;
            }
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            m_Grid.ContextMenuStrip = ContextMenuStrip;
            base.OnContextMenuStripChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            if (m_BoldFont != null) m_BoldFont.Dispose();
            m_BoldFont = null;
            base.OnFontChanged(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (m_HighLight == HighLightEnum.WithFocus) InvalidateGrid();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (m_HighLight == HighLightEnum.WithFocus) InvalidateGrid();
        }

        void ISupportInitialize.BeginInit()
        {
            m_InitCount++;
        }

        void ISupportInitialize.EndInit()
        {
            if (m_InitCount > 0) m_InitCount--;
            if (m_InitCount == 0 && m_LayoutPending) UpdateLayout();
        }
        #endregion

        #region 内部グリッドのイベント
        private void m_Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= m_Rows.Count || e.ColumnIndex < 0 || e.ColumnIndex >= m_Cols.Count) return;
            e.Value = GetDisplayText(e.RowIndex, e.ColumnIndex);
        }

        private void m_Grid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (!m_ShowErrors || e.RowIndex < 0 || e.RowIndex >= m_Rows.Count || e.ColumnIndex < 0 || e.ColumnIndex >= m_Cols.Count) return;
            string err = GetErrorText(e.RowIndex, e.ColumnIndex);
            if (err.Length > 0) e.ToolTipText = err;
        }

        private void m_Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= m_Rows.Count || e.ColumnIndex >= m_Cols.Count) return;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            PaintCell(e.Graphics, e.CellBounds, e.RowIndex, e.ColumnIndex, selected, false);
            e.Handled = true;
        }

        private void m_Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (m_Syncing) return;
            DataGridViewCell cell = m_Grid.CurrentCell;
            if (cell == null) return;
            int r = cell.RowIndex;
            int c = cell.ColumnIndex;
            // 固定セルはカーソルにならない
            if (r < m_FixedRows || c < m_Cols.m_Fixed || r >= m_Rows.Count || c >= m_Cols.Count) return;
            if (r == m_Row && c == m_Col) return;
            if (!EndEdit(true)) EndEdit(false);
            m_Row = r;
            m_Col = c;
            m_Grid.Invalidate();
            OnRowColChange(EventArgs.Empty);
        }

        private void m_Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int r = e.RowIndex;
            int c = e.ColumnIndex;
            if (e.Button != MouseButtons.Left || r < m_FixedRows || c < m_Cols.m_Fixed || r >= m_Rows.Count || c >= m_Cols.Count) return;
            Column col = m_Cols.m_List[c];
            if (col.ComboList.Length > 0 && IsButtonShown(r, c))
            {
                Rectangle cellRect = m_Grid.GetCellDisplayRectangle(c, r, false);
                Rectangle button = ButtonBounds(new Rectangle(0, 0, cellRect.Width, cellRect.Height));
                if (button.Contains(e.X, e.Y))
                {
                    if (col.ComboList == "...")
                        OnCellButtonClick(new RowColEventArgs(r, c));
                    else
                        BeginEdit(r, c, null);
                    return;
                }
            }
            if (IsBoolCell(r, c) && CanEdit(r, c)) ToggleCheck(r, c);
        }

        private void m_Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || IsBoolCell(e.RowIndex, e.ColumnIndex)) return;
            BeginEdit(e.RowIndex, e.ColumnIndex, null);
        }

        private void m_Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_Row < 0 || m_Col < 0) return;
            if (e.KeyCode == Keys.F2)
            {
                BeginEdit(m_Row, m_Col, null);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Space && IsBoolCell(m_Row, m_Col) && CanEdit(m_Row, m_Col))
            {
                ToggleCheck(m_Row, m_Col);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete && m_AllowDelete && m_Row >= m_FixedRows && m_Rows.m_List[m_Row].m_DataIndex >= 0)
            {
                RemoveRow(m_Row);
                e.Handled = true;
            }
        }

        private void m_Grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (m_Row < 0 || m_Col < 0 || char.IsControl(e.KeyChar) || IsBoolCell(m_Row, m_Col)) return;
            string combo = m_Cols.m_List[m_Col].ComboList;
            BeginEdit(m_Row, m_Col, combo.Length > 0 && combo != "..." ? null : e.KeyChar.ToString());
            e.Handled = true;
        }

        private void m_Grid_Scroll(object sender, ScrollEventArgs e)
        {
            if (!EndEdit(true)) EndEdit(false);
        }

        private void m_Grid_MouseMove(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = m_Grid.HitTest(e.X, e.Y);
            m_MouseRow = hit.Type == DataGridViewHitTestType.Cell ? hit.RowIndex : -1;
            m_MouseCol = hit.Type == DataGridViewHitTestType.Cell ? hit.ColumnIndex : -1;
            OnMouseMove(e);
        }

        private void m_Grid_MouseLeave(object sender, EventArgs e)
        {
            m_MouseRow = -1;
            m_MouseCol = -1;
            OnMouseLeave(e);
        }
        #endregion

        #region 編集
        private void ToggleCheck(int r, int c)
        {
            RowColEventArgs e = new RowColEventArgs(r, c);
            OnBeforeEdit(e);
            object v = GetData(r, c);
            try
            {
                SetData(r, c, !(v is bool && (bool)v));
            }
            catch (Exception)
            {
                SystemSounds.Beep.Play();
                return;
            }
            OnAfterEdit(e);
        }

        /// <summary>セルの上にテキストボックスかドロップダウンを出して編集を始める</summary>
        private void BeginEdit(int r, int c, string initialText)
        {
            if (!CanEdit(r, c) || !IsRowShown(r) || !IsColShown(c)) return;
            if (!EndEdit(true)) return;
            if (r != m_Row || c != m_Col)
            {
                m_Row = r;
                m_Col = c;
                SyncCurrentCell();
                OnRowColChange(EventArgs.Empty);
            }
            OnBeforeEdit(new RowColEventArgs(r, c));

            Rectangle rect = m_Grid.GetCellDisplayRectangle(c, r, false);
            if (rect.Width <= 0 || rect.Height <= 0) return;
            object v = GetData(r, c);
            m_EditText = v == null || v is DBNull ? string.Empty : Convert.ToString(v, CultureInfo.CurrentCulture);
            m_EditRow = r;
            m_EditCol = c;
            string combo = m_Cols.m_List[c].ComboList;
            if (combo.Length > 0 && combo != "...")
            {
                m_Combo.Items.Clear();
                foreach (string item in combo.Split('|')) m_Combo.Items.Add(item);
                m_Combo.SelectedIndex = m_Combo.Items.IndexOf(m_EditText);
                m_Combo.Bounds = rect;
                m_Combo.Visible = true;
                m_Combo.Focus();
                m_Combo.DroppedDown = true;
            }
            else
            {
                m_Editor.Text = initialText ?? m_EditText;
                m_Editor.TextAlign = ToHorizontal(m_Cols.m_List[c].TextAlign);
                m_Editor.Bounds = new Rectangle(rect.X + 2, rect.Y + Math.Max(0, (rect.Height - m_Editor.PreferredHeight) / 2), Math.Max(1, rect.Width - 4), m_Editor.PreferredHeight);
                m_Editor.Visible = true;
                m_Editor.Focus();
                if (initialText != null)
                    m_Editor.SelectionStart = m_Editor.Text.Length;
                else
                    m_Editor.SelectAll();
            }
        }

        /// <summary>編集を終える。確定した値が列の型に合わなければ false を返し、編集を続ける。</summary>
        private bool EndEdit(bool commit)
        {
            if (m_EditRow < 0) return true;
            int r = m_EditRow;
            int c = m_EditCol;
            string text = m_Combo.Visible ? Convert.ToString(m_Combo.SelectedItem) ?? string.Empty : m_Editor.Text;
            if (commit && text != m_EditText)
            {
                try
                {
                    SetData(r, c, text);
                }
                catch (Exception)
                {
                    SystemSounds.Beep.Play();
                    return false;
                }
            }
            m_EditRow = -1;
            m_EditCol = -1;
            bool focused = m_Editor.Focused || m_Combo.Focused;
            m_Editor.Visible = false;
            m_Combo.Visible = false;
            if (focused) m_Grid.Focus();
            if (commit) OnAfterEdit(new RowColEventArgs(r, c));
            return true;
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                EndEdit(false);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                EndEdit(true);
                e.Handled = true;
            }
        }

        private void Editor_Leave(object sender, EventArgs e)
        {
            if (!EndEdit(true)) EndEdit(false);
        }

        private void m_Combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            EndEdit(true);
        }
        #endregion

        #region 描画
        private bool IsButtonShown(int r, int c)
        {
            if (!CanEdit(r, c) || m_Cols.m_List[c].ComboList.Length == 0) return false;
            return m_ShowButtons == ShowButtonsEnum.Always || (r == m_Row && c == m_Col);
        }

        private static Rectangle ButtonBounds(Rectangle cell)
        {
            int w = Math.Min(cell.Width, 17);
            return new Rectangle(cell.Right - w, cell.Y, w, cell.Height - 1);
        }

        private static HorizontalAlignment ToHorizontal(TextAlignEnum a)
        {
            if (a == TextAlignEnum.CenterCenter) return HorizontalAlignment.Center;
            if (a == TextAlignEnum.RightCenter) return HorizontalAlignment.Right;
            return HorizontalAlignment.Left;
        }

        private bool CanMerge(int r, int c)
        {
            bool fixedCell = r < m_FixedRows || c < m_Cols.m_Fixed;
            switch (m_AllowMerging)
            {
                case AllowMergingEnum.FixedOnly:
                // Spill is treated like FixedOnly here, so only fixed cells merge. In C1FlexGrid,
                // Spill instead lets long text run into empty neighbouring cells.
                case AllowMergingEnum.Spill:
                    return fixedCell;
                // RestrictCols allows merging anywhere here. C1FlexGrid additionally requires the
                // cells to the left to be merged as well.
                case AllowMergingEnum.RestrictCols:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 結合されたセルの範囲 (ピクセル)。行の AllowMerging で横に、列の AllowMerging で縦に、
        /// 同じ文字列の隣接セルを結合する。lastCol/lastRow は範囲の右端・下端のセルか。
        /// </summary>
        private Rectangle GetMergedBounds(Rectangle bounds, int r, int c, out bool lastCol, out bool lastRow)
        {
            lastCol = true;
            lastRow = true;
            if (!CanMerge(r, c)) return bounds;
            string text = GetDisplayText(r, c);
            if (text.Length == 0) return bounds;

            if (m_Rows.m_List[r].AllowMerging)
            {
                int c0 = c;
                int c1 = c;
                for (int p = c - 1; p >= 0; p--)
                {
                    if (!IsColShown(p)) continue;
                    if (!CanMerge(r, p) || GetDisplayText(r, p) != text) break;
                    c0 = p;
                }
                for (int n = c + 1; n < m_Cols.Count; n++)
                {
                    if (!IsColShown(n)) continue;
                    if (!CanMerge(r, n) || GetDisplayText(r, n) != text) break;
                    c1 = n;
                }
                if (c0 != c1)
                {
                    lastCol = c == c1;
                    int left = 0;
                    int width = 0;
                    for (int i = c0; i <= c1; i++)
                    {
                        if (!IsColShown(i)) continue;
                        if (i < c) left += m_Cols.m_List[i].Width;
                        width += m_Cols.m_List[i].Width;
                    }
                    return new Rectangle(bounds.X - left, bounds.Y, width, bounds.Height);
                }
            }

            if (m_Cols.m_List[c].AllowMerging)
            {
                bool fixedRow = r < m_FixedRows;
                int r0 = r;
                int r1 = r;
                for (int p = r - 1; p >= 0 && (p < m_FixedRows) == fixedRow; p--)
                {
                    if (!IsRowShown(p)) continue;
                    if (!CanMerge(p, c) || GetDisplayText(p, c) != text) break;
                    r0 = p;
                }
                for (int n = r + 1; n < m_Rows.Count && (n < m_FixedRows) == fixedRow; n++)
                {
                    if (!IsRowShown(n)) continue;
                    if (!CanMerge(n, c) || GetDisplayText(n, c) != text) break;
                    r1 = n;
                }
                if (r0 != r1)
                {
                    lastRow = r == r1;
                    int top = 0;
                    int height = 0;
                    for (int i = r0; i <= r1; i++)
                    {
                        if (!IsRowShown(i)) continue;
                        if (i < r) top += m_RowHeight;
                        height += m_RowHeight;
                    }
                    return new Rectangle(bounds.X, bounds.Y - top, bounds.Width, height);
                }
            }
            return bounds;
        }

        /// <summary>セルを 1 つ描く (画面と印刷で共通)</summary>
        private void PaintCell(Graphics g, Rectangle bounds, int r, int c, bool selected, bool print)
        {
            Row row = m_Rows.m_List[r];
            Column col = m_Cols.m_List[c];
            bool fixedCell = r < m_FixedRows || c < m_Cols.m_Fixed;
            // Only Always is tested, and every other value falls back to the focus check, so
            // HighLightEnum.Never still highlights while the grid has focus. C1FlexGrid shows no
            // selection highlight for Never.
            bool highlight = !print && selected && !fixedCell && (m_HighLight == HighLightEnum.Always || ContainsFocus);

            Color back = fixedCell ? SystemColors.Control : highlight ? SystemColors.Highlight : row.IsNode ? SystemColors.Info : SystemColors.Window;
            Color fore = highlight ? SystemColors.HighlightText : fixedCell ? SystemColors.ControlText : SystemColors.WindowText;
            if (print)
            {
                back = fixedCell ? Color.Gainsboro : Color.White;
                fore = Color.Black;
            }
            using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, bounds);

            bool lastCol;
            bool lastRow;
            Rectangle merged = GetMergedBounds(bounds, r, c, out lastCol, out lastRow);
            Color line = print ? Color.Gray : fixedCell ? SystemColors.ControlDark : SystemColors.ControlLight;
            using (Pen p = new Pen(line))
            {
                if (lastCol) g.DrawLine(p, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
                if (lastRow) g.DrawLine(p, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
            }

            if (IsBoolCell(r, c))
            {
                object v = GetData(r, c);
                int size = Math.Min(13, Math.Min(bounds.Width, bounds.Height) - 2);
                if (size > 2 && v is bool)
                {
                    Rectangle box = new Rectangle(bounds.X + (bounds.Width - size) / 2, bounds.Y + (bounds.Height - size) / 2, size, size);
                    ButtonState state = ButtonState.Flat | ((bool)v ? ButtonState.Checked : ButtonState.Normal);
                    if (!CanEdit(r, c)) state |= ButtonState.Inactive;
                    ControlPaint.DrawCheckBox(g, box, state);
                }
            }
            else
            {
                Rectangle content = merged;
                if (!print && IsButtonShown(r, c))
                {
                    Rectangle button = ButtonBounds(bounds);
                    content.Width -= button.Width;
                    if (col.ComboList == "...")
                    {
                        ControlPaint.DrawButton(g, button, ButtonState.Normal);
                        using (StringFormat sf = new StringFormat())
                        {
                            sf.Alignment = StringAlignment.Center;
                            sf.LineAlignment = StringAlignment.Center;
                            g.DrawString("...", Font, SystemBrushes.ControlText, button, sf);
                        }
                    }
                    else
                    {
                        ControlPaint.DrawComboButton(g, button, ButtonState.Normal);
                    }
                }
                if (!print && m_ShowCursor && c < m_Cols.m_Fixed && r == m_Row && c == m_Cols.m_Fixed - 1)
                {
                    // 行見出しにカーソル行の印
                    int h = Math.Min(8, bounds.Height / 2);
                    Point[] mark = { new Point(bounds.X + 3, bounds.Y + bounds.Height / 2 - h / 2), new Point(bounds.X + 3 + h / 2, bounds.Y + bounds.Height / 2), new Point(bounds.X + 3, bounds.Y + bounds.Height / 2 + h / 2) };
                    g.FillPolygon(SystemBrushes.ControlText, mark);
                }
                string text = GetDisplayText(r, c);
                if (text.Length > 0)
                {
                    TextAlignEnum align = fixedCell ? col.TextAlignFixed : col.TextAlign;
                    Font font = Font;
                    if (row.IsNode)
                    {
                        if (m_BoldFont == null) m_BoldFont = new Font(Font, FontStyle.Bold);
                        font = m_BoldFont;
                    }
                    using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
                    using (SolidBrush brush = new SolidBrush(fore))
                    {
                        sf.Alignment = align == TextAlignEnum.CenterCenter ? StringAlignment.Center : align == TextAlignEnum.RightCenter ? StringAlignment.Far : StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Center;
                        Region clip = g.Clip;
                        g.SetClip(new Rectangle(bounds.X, bounds.Y, Math.Max(0, content.Right - bounds.X), bounds.Height), System.Drawing.Drawing2D.CombineMode.Intersect);
                        g.DrawString(text, font, brush, new RectangleF(content.X + 2, content.Y, Math.Max(1, content.Width - 5), content.Height), sf);
                        g.Clip = clip;
                        clip.Dispose();
                    }
                }
            }

            if (m_ShowErrors && !fixedCell && GetErrorText(r, c).Length > 0)
            {
                Point[] mark = { new Point(bounds.X, bounds.Y), new Point(bounds.X + 7, bounds.Y), new Point(bounds.X, bounds.Y + 7) };
                g.FillPolygon(Brushes.Red, mark);
            }
            if (!print && m_ShowCursor && r == m_Row && c == m_Col)
            {
                using (Pen p = new Pen(SystemColors.ControlText))
                {
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    g.DrawRectangle(p, bounds.X, bounds.Y, bounds.Width - 2, bounds.Height - 2);
                }
            }
        }
        #endregion

        #region 印刷
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            m_PrintPage = 0;
            m_PrintCols = new List<int>();
            m_PrintFixedRows = new List<int>();
            m_PrintDataRows = new List<int>();
            for (int c = 0; c < m_Cols.Count; c++)
            {
                if (IsColShown(c)) m_PrintCols.Add(c);
            }
            for (int r = 0; r < m_Rows.Count; r++)
            {
                if (!IsRowShown(r)) continue;
                if (r < m_FixedRows)
                    m_PrintFixedRows.Add(r);
                else
                    m_PrintDataRows.Add(r);
            }
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle mb = e.MarginBounds;
            Font headerFont = m_PrintParameters.HeaderFont ?? Font;
            float headerHeight = m_PrintHeader.Length > 0 ? headerFont.GetHeight(g) * 1.5f : 0f;
            float footerHeight = m_PrintFooter.Length > 0 ? Font.GetHeight(g) * 1.5f : 0f;
            int totalWidth = 0;
            foreach (int c in m_PrintCols) totalWidth += m_Cols.m_List[c].Width;
            float scale = totalWidth > mb.Width ? mb.Width / (float)totalWidth : 1f;

            if (m_PrintPage == 0)
            {
                float rows = ((mb.Height - headerHeight - footerHeight) / scale - m_PrintFixedRows.Count * m_RowHeight) / m_RowHeight;
                m_PrintRowsPerPage = Math.Max(1, (int)rows);
                m_PrintPageCount = Math.Max(1, (m_PrintDataRows.Count + m_PrintRowsPerPage - 1) / m_PrintRowsPerPage);
            }

            if (headerHeight > 0)
                DrawSections(g, FormatPageText(m_PrintHeader), headerFont, new RectangleF(mb.Left, mb.Top, mb.Width, headerHeight));

            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            g.TranslateTransform(mb.Left, mb.Top + headerHeight);
            g.ScaleTransform(scale, scale);
            List<int> rowsOnPage = new List<int>(m_PrintFixedRows);
            int start = m_PrintPage * m_PrintRowsPerPage;
            for (int i = start; i < m_PrintDataRows.Count && i < start + m_PrintRowsPerPage; i++) rowsOnPage.Add(m_PrintDataRows[i]);
            int y = 0;
            foreach (int r in rowsOnPage)
            {
                int x = 0;
                foreach (int c in m_PrintCols)
                {
                    int w = m_Cols.m_List[c].Width;
                    PaintCell(g, new Rectangle(x, y, w, m_RowHeight), r, c, false, true);
                    x += w;
                }
                y += m_RowHeight;
            }
            g.DrawRectangle(Pens.Gray, 0, 0, totalWidth - 1, y - 1);
            g.Restore(state);

            if (footerHeight > 0)
                DrawSections(g, FormatPageText(m_PrintFooter), Font, new RectangleF(mb.Left, mb.Bottom - footerHeight, mb.Width, footerHeight));

            m_PrintPage++;
            e.HasMorePages = m_PrintPage < m_PrintPageCount;
        }

        private string FormatPageText(string text)
        {
            try
            {
                return string.Format(text, m_PrintPage + 1, m_PrintPageCount);
            }
            catch (FormatException)
            {
                return text;
            }
        }

        /// <summary>"左\t中央\t右" を 3 か所に描く</summary>
        private static void DrawSections(Graphics g, string text, Font font, RectangleF rect)
        {
            string[] parts = text.Split('\t');
            StringAlignment[] aligns = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int i = 0; i < parts.Length && i < 3; i++)
            {
                if (parts[i].Length == 0) continue;
                using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
                {
                    sf.Alignment = aligns[i];
                    sf.LineAlignment = StringAlignment.Center;
                    g.DrawString(parts[i], font, Brushes.Black, rect, sf);
                }
            }
        }
        #endregion
    }
}
