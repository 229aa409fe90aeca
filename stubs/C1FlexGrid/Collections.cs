// ComponentOne FlexGrid (C1.Win.FlexGrid) の代替: 行と列のコレクション。
// 製品版は入手できないため、Escape の呼び出し側が使うメンバーだけを、その使い方から書いたもの。
using System;
using System.Collections.Generic;

namespace C1.Win.FlexGrid
{
    /// <summary>
    /// グリッドの列。固定列 (行見出し) の後ろに、DataSource の列が同じ順で並ぶ。
    /// </summary>
    public class Column
    {
        #region メンバ変数
        private C1FlexGrid m_Owner;
        private string m_Name = string.Empty;
        private int m_Width = -1;
        private bool m_Visible = true;
        private TextAlignEnum m_TextAlign = TextAlignEnum.LeftCenter;
        private TextAlignEnum m_TextAlignFixed = TextAlignEnum.LeftCenter;
        private string m_Format = string.Empty;
        private string m_ComboList = string.Empty;
        private bool m_AllowEditing = true;
        private bool m_AllowMerging = false;
        internal Type m_DataType = typeof(object);
        #endregion

        internal Column(C1FlexGrid owner, string name, Type dataType)
        {
            m_Owner = owner;
            m_Name = name ?? string.Empty;
            if (dataType != null)
            {
                m_DataType = dataType;
                // 数値の列は右寄せ、それ以外は左寄せで始める
                if (dataType != typeof(string) && dataType != typeof(bool) && dataType != typeof(object) && dataType != typeof(DateTime))
                    m_TextAlign = TextAlignEnum.RightCenter;
            }
        }

        #region プロパティ
        /// <summary>バインドされた列の名前 (固定列は空)</summary>
        public string Name
        {
            // This is read-only in this stub, while the library's Column.Name can also be set.
            get { return m_Name; }
        }

        /// <summary>列幅 (ピクセル)</summary>
        public int Width
        {
            get { return m_Width < 0 ? m_Owner.DefaultColumnWidth(this) : m_Width; }
            set { m_Width = value; m_Owner.UpdateLayout(); }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; m_Owner.UpdateLayout(); }
        }

        /// <summary>データ行の文字位置</summary>
        public TextAlignEnum TextAlign
        {
            get { return m_TextAlign; }
            set { m_TextAlign = value; m_Owner.InvalidateGrid(); }
        }

        /// <summary>固定行の文字位置</summary>
        public TextAlignEnum TextAlignFixed
        {
            get { return m_TextAlignFixed; }
            set { m_TextAlignFixed = value; m_Owner.InvalidateGrid(); }
        }

        /// <summary>数値・日付の表示書式 (例: "0.000")</summary>
        public string Format
        {
            get { return m_Format; }
            set { m_Format = value ?? string.Empty; m_Owner.InvalidateGrid(); }
        }

        /// <summary>
        /// 編集時のリスト ("A|B|C": ドロップダウンから選ぶ、先頭の "|" は空の項目)。
        /// "..." はセルにボタンを付け、押すと CellButtonClick が起きる。
        /// </summary>
        public string ComboList
        {
            get { return m_ComboList; }
            set { m_ComboList = value ?? string.Empty; m_Owner.InvalidateGrid(); }
        }

        public bool AllowEditing
        {
            get { return m_AllowEditing; }
            set { m_AllowEditing = value; }
        }

        /// <summary>同じ文字列の縦に隣接するセルを結合するか</summary>
        public bool AllowMerging
        {
            get { return m_AllowMerging; }
            set { m_AllowMerging = value; m_Owner.InvalidateGrid(); }
        }
        #endregion
    }

    /// <summary>列のコレクション</summary>
    public class ColumnCollection
    {
        internal List<Column> m_List = new List<Column>();
        internal int m_Fixed = 1;

        internal ColumnCollection()
        {
        }

        public int Count
        {
            get { return m_List.Count; }
        }

        public Column this[int index]
        {
            get { return m_List[index]; }
        }

        /// <summary>その名前の列があるか</summary>
        public bool Contains(string name)
        {
            return IndexOf(name) >= 0;
        }

        internal int IndexOf(string name)
        {
            for (int i = m_Fixed; i < m_List.Count; i++)
            {
                if (string.Equals(m_List[i].Name, name, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }
    }

    /// <summary>
    /// グリッドの行。固定行・小計行は自分のセルを持ち、データ行は DataView の行を表示する。
    /// </summary>
    public class Row
    {
        #region メンバ変数
        private C1FlexGrid m_Owner;
        private bool m_AllowMerging = false;
        private bool m_Visible = true;
        internal bool m_Selected = false;
        /// <summary>DataView の行番号 (-1: 自分のセルだけの行)</summary>
        internal int m_DataIndex = -1;
        /// <summary>自分のセル (固定行・小計行の全セルと、データ行の固定列)</summary>
        internal List<object> m_Cells = new List<object>();
        /// <summary>小計行のレベル (-1: 小計行でない)</summary>
        internal int m_Level = -1;
        /// <summary>小計行が集計するデータ行の範囲 (DataView の行番号)</summary>
        internal int m_GroupFirst = -1;
        internal int m_GroupLast = -1;
        #endregion

        internal Row(C1FlexGrid owner, int dataIndex)
        {
            m_Owner = owner;
            m_DataIndex = dataIndex;
        }

        /// <summary>同じ文字列の横に隣接するセルを結合するか</summary>
        public bool AllowMerging
        {
            get { return m_AllowMerging; }
            set { m_AllowMerging = value; m_Owner.InvalidateGrid(); }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; m_Owner.UpdateLayout(); }
        }

        /// <summary>行が選択されているか (設定した行と、選択範囲にセルを持つ行)</summary>
        public bool Selected
        {
            get { return m_Selected || m_Owner.GetSelectedRowIndexes().Contains(m_Owner.Rows.IndexOf(this)); }
            set
            {
                m_Selected = value;
                m_Owner.SelectRow(this, value);
            }
        }

        internal bool IsNode
        {
            get { return m_Level >= 0; }
        }

        internal object GetCell(int col)
        {
            return col < m_Cells.Count ? m_Cells[col] : null;
        }

        internal void SetCell(int col, object value)
        {
            while (m_Cells.Count <= col) m_Cells.Add(null);
            m_Cells[col] = value;
        }
    }

    /// <summary>行のコレクション</summary>
    public class RowCollection
    {
        private C1FlexGrid m_Owner;
        internal List<Row> m_List = new List<Row>();

        internal RowCollection(C1FlexGrid owner)
        {
            m_Owner = owner;
        }

        public int Count
        {
            get { return m_List.Count; }
        }

        public Row this[int index]
        {
            get { return m_List[index]; }
        }

        /// <summary>固定行の数。データ行はこの番号から始まる。</summary>
        public int Fixed
        {
            get { return m_Owner.FixedRows; }
            set { m_Owner.FixedRows = value; }
        }

        /// <summary>固定行の下でスクロールしない行の数</summary>
        public int Frozen
        {
            get { return m_Owner.FrozenRows; }
            set { m_Owner.FrozenRows = value; }
        }

        /// <summary>行の高さ (ピクセル)</summary>
        public int DefaultSize
        {
            get { return m_Owner.RowHeight; }
            set { m_Owner.RowHeight = value; }
        }

        /// <summary>選択されている行</summary>
        public RowCollection Selected
        {
            get
            {
                RowCollection rows = new RowCollection(m_Owner);
                HashSet<int> selected = m_Owner.GetSelectedRowIndexes();
                List<Row> all = m_Owner.Rows.m_List;
                for (int i = 0; i < all.Count; i++)
                {
                    if (all[i].m_Selected || selected.Contains(i)) rows.m_List.Add(all[i]);
                }
                return rows;
            }
        }

        internal int IndexOf(Row row)
        {
            return m_List.IndexOf(row);
        }
    }
}
