/*
 * Turns a collection of TableObjects into DataTables for saving: table properties, column
 * settings, header text, cell text, merged cells and extra info. GetEntries lists the base tables
 * first and then the AddedTables of each one, and the properties, column and cell-text tables all
 * use that order and numbering. Header text and merge info are written for base tables only, keyed
 * by collection position. Enums and font styles are written as their ToString names, and colours
 * go through ToWin32. The protected overrides connect TableObject's layer, info, visibility,
 * enabled state and cloning to the ObjectCollection base.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace SYRALIO
{
    #region 表
    /// <summary>
    /// 表コレクション
    /// 保存用の表では、親の表の Index はコレクション内の位置、追加の表（AddedTables）の Index は
    /// 親の表の数から順に振り、ParentIndex に親の Index を入れる（親の表は -1）。
    /// </summary>
    public class Tables : ObjectCollection<TableObject>
    {
        /// <summary>
        /// Sets the class name kept by the base collection.
        /// </summary>
        public Tables() { m_ClassName = "Tables"; }

        protected override string LayerOf(TableObject obj) => obj.Layer;
        protected override HashtableEx InfoOf(TableObject obj) => obj.Info;
        protected override void SetObjectVisible(TableObject obj, bool visible) => obj.Visible = visible;
        protected override void SetObjectEnabled(TableObject obj, bool enabled) => obj.Enabled = enabled;
        protected override TableObject CloneObject(TableObject obj) => obj.Clone();

        /// <summary>
        /// CloneTo fills the new, empty Tables, using CloneObject for each table.
        /// </summary>
        public Tables Clone() => CloneTo(new Tables());

        // 保存する表の並び（親の表、続いて追加の表）
        private class Entry
        {
            /// <summary>
            /// Either a base table or an AddedTable; both are written through the same TableObject
            /// members.
            /// </summary>
            public TableObject Table;
            public int Index;
            /// <summary>
            /// -1 for a base table; for an added table, the collection position of its base table.
            /// </summary>
            public int ParentIndex;
        }
        /// <summary>
        /// Example: two base tables, where the first has two added tables and the second has one,
        /// give (Index, ParentIndex) pairs (0,-1), (1,-1), (2,0), (3,0), (4,1).
        /// </summary>
        private List<Entry> GetEntries()
        {
            List<Entry> lst = new List<Entry>();
            for (int i = 0; i < Count; i++)
                lst.Add(new Entry { Table = this[i], Index = i, ParentIndex = -1 });
            // Added tables are numbered on from Count, so their Index never collides with a base
            // table's position.
            int index = Count;
            for (int i = 0; i < Count; i++)
                foreach (AddedTable t in this[i].AddedTables)
                    lst.Add(new Entry { Table = t, Index = index++, ParentIndex = i });
            return lst;
        }

        public DataTable GetProperties()
        {
            // One row per entry from GetEntries; the column list here and the assignments below
            // must be kept in step, since each cell is set by column name.
            DataTable dt = NewTable("Table",
                "Index", typeof(int), "ParentIndex", typeof(int), "Id", typeof(int), "Name", typeof(string),
                "Tag", typeof(string), "Layer", typeof(string), "Locked", typeof(bool),
                "NofDivide", typeof(int), "NofHeader", typeof(int), "NofRow", typeof(int), "NofCol", typeof(int),
                "StartRow", typeof(int), "StartCol", typeof(int), "X", typeof(float), "Y", typeof(float),
                "HeaderHeight", typeof(float), "RowHeight", typeof(float), "SpaceW", typeof(float), "SpaceT", typeof(float),
                "OuterStyle", typeof(string), "InnerStyle", typeof(string),
                "HeaderHorizontalStyle", typeof(string), "HeaderVerticalStyle", typeof(string),
                "OuterWidth", typeof(float), "InnerWidth", typeof(float),
                "HeaderHorizontalWidth", typeof(float), "HeaderVerticalWidth", typeof(float),
                "OuterColor", typeof(int), "InnerColor", typeof(int), "HeaderTextColor", typeof(int), "TextColor", typeof(int),
                "HeaderTextWidth", typeof(float), "HeaderTextHeight", typeof(float), "TextWidth", typeof(float), "TextHeight", typeof(float),
                "HeaderFontName", typeof(string), "HeaderFontSize", typeof(float), "HeaderFontStyle", typeof(string), "HeaderFontUnit", typeof(string),
                "FontName", typeof(string), "FontSize", typeof(float), "FontStyle", typeof(string), "FontUnit", typeof(string));
            foreach (Entry e in GetEntries())
            {
                TableObject t = e.Table;
                DataRow dr = dt.NewRow();
                dr["Index"] = e.Index;
                dr["ParentIndex"] = e.ParentIndex;
                dr["Id"] = t.Id;
                dr["Name"] = t.Name;
                dr["Tag"] = t.Tag;
                dr["Layer"] = t.Layer;
                dr["Locked"] = t.Locked;
                dr["NofDivide"] = t.NofDivide;
                dr["NofHeader"] = t.NofHeader;
                dr["NofRow"] = t.NofRow;
                dr["NofCol"] = t.NofCol;
                dr["StartRow"] = t.StartRow;
                dr["StartCol"] = t.StartCol;
                // LeftTop is split into two float columns.
                dr["X"] = t.LeftTop.X;
                dr["Y"] = t.LeftTop.Y;
                dr["HeaderHeight"] = t.HeaderHeight;
                dr["RowHeight"] = t.RowHeight;
                dr["SpaceW"] = t.SpaceW;
                dr["SpaceT"] = t.SpaceT;
                // Line styles are stored by enum name, so renaming an enum member changes the
                // saved text.
                dr["OuterStyle"] = t.OuterStyle.ToString();
                dr["InnerStyle"] = t.InnerStyle.ToString();
                dr["HeaderHorizontalStyle"] = t.HeaderHorizontalStyle.ToString();
                dr["HeaderVerticalStyle"] = t.HeaderVerticalStyle.ToString();
                dr["OuterWidth"] = t.OuterWidth;
                dr["InnerWidth"] = t.InnerWidth;
                dr["HeaderHorizontalWidth"] = t.HeaderHorizontalWidth;
                dr["HeaderVerticalWidth"] = t.HeaderVerticalWidth;
                // Colours are converted with ToWin32 before they are stored in the int columns.
                dr["OuterColor"] = ToWin32(t.OuterColor);
                dr["InnerColor"] = ToWin32(t.InnerColor);
                dr["HeaderTextColor"] = ToWin32(t.HeaderTextColor);
                dr["TextColor"] = ToWin32(t.TextColor);
                // Both stored text sizes are split into width and height columns.
                dr["HeaderTextWidth"] = t.HeaderTextSize.Width;
                dr["HeaderTextHeight"] = t.HeaderTextSize.Height;
                dr["TextWidth"] = t.TextSize.Width;
                dr["TextHeight"] = t.TextSize.Height;
                // 書体がない表は空欄のまま（読込み時は表の既定の書体になる）
                if (t.HeaderFont != null)
                {
                    dr["HeaderFontName"] = t.HeaderFont.Name;
                    dr["HeaderFontSize"] = t.HeaderFont.Size;
                    dr["HeaderFontStyle"] = t.HeaderFont.Style.ToString();
                    dr["HeaderFontUnit"] = t.HeaderFont.Unit.ToString();
                }
                if (t.Font != null)
                {
                    dr["FontName"] = t.Font.Name;
                    dr["FontSize"] = t.Font.Size;
                    dr["FontStyle"] = t.Font.Style.ToString();
                    dr["FontUnit"] = t.Font.Unit.ToString();
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        // 列情報（幅・文字位置・書式）
        public DataTable GetColInfo()
        {
            // One row per column of each table, keyed by the entry Index from GetEntries, so added
            // tables get rows too.
            DataTable dt = NewTable("TableCols",
                "Index", typeof(int), "ColIndex", typeof(int), "Width", typeof(float),
                "HeaderTextAlign", typeof(string), "TextAlign", typeof(string), "Format", typeof(string));
            foreach (Entry e in GetEntries())
            {
                TableObject t = e.Table;
                // A table without column widths writes no column rows at all, even if it has
                // alignments or formats.
                if (t.ColWidth == null) continue;
                for (int c = 0; c < t.ColWidth.Length; c++)
                {
                    // The alignment and format arrays may be null or shorter than ColWidth. For
                    // example, with 3 widths and a 2-item TextAlign, column 2 gets MiddleLeft,
                    // header cells fall back to MiddleCenter, and a missing format is written as
                    // an empty string.
                    dt.Rows.Add(e.Index, c, t.ColWidth[c],
                        ItemOf(t.HeaderTextAlign, c, ContentAlignment.MiddleCenter).ToString(),
                        ItemOf(t.TextAlign, c, ContentAlignment.MiddleLeft).ToString(),
                        ItemOf(t.ColFormat, c, null) ?? string.Empty);
                }
            }
            return dt;
        }

        // 項目（親の表のみ。列ごとにヘッダの各行を '|' で区切る）
        public DataTable GetHeaderText()
        {
            // Index here is the collection position, which equals the entry Index of a base table.
            DataTable dt = NewTable("TableHeaderText", "Index", typeof(int), "ColIndex", typeof(int), "Text", typeof(string));
            for (int i = 0; i < Count; i++)
            {
                string[,] txt = this[i].HeaderText;
                if (txt == null) continue;
                // Dimension 1 is the column and dimension 0 the header row. For example, a column
                // with header rows "A" and "B" is saved as "A|B", and a null in the second row
                // gives "A|".
                for (int c = 0; c < txt.GetLength(1); c++)
                {
                    string[] items = new string[txt.GetLength(0)];
                    for (int r = 0; r < items.Length; r++) items[r] = txt[r, c] ?? string.Empty;
                    dt.Rows.Add(i, c, string.Join("|", items));
                }
            }
            return dt;
        }

        // 値（すべてのセル）
        public DataTable GetText()
        {
            // One row per cell, including empty ones (null is written as an empty string), for
            // base tables and added tables alike.
            DataTable dt = NewTable("TableText",
                "Index", typeof(int), "RowIndex", typeof(int), "ColIndex", typeof(int), "Text", typeof(string));
            foreach (Entry e in GetEntries())
            {
                string[,] txt = e.Table.Text;
                if (txt == null) continue;
                for (int r = 0; r < txt.GetLength(0); r++)
                    for (int c = 0; c < txt.GetLength(1); c++)
                        dt.Rows.Add(e.Index, r, c, txt[r, c] ?? string.Empty);
            }
            return dt;
        }

        // 結合セル（親の表のみ）
        public DataTable GetMergeInfo()
        {
            // Merged areas of the header and the body go into the same table; IsHeader tells them
            // apart.
            DataTable dt = NewTable("TableMergeInfo",
                "Index", typeof(int), "IsHeader", typeof(bool),
                "RowStart", typeof(int), "RowEnd", typeof(int), "ColStart", typeof(int), "ColEnd", typeof(int),
                "TextAlign", typeof(string), "Text", typeof(string));
            for (int i = 0; i < Count; i++)
            {
                // The header merges of each table come before its body merges.
                AddMergeRows(dt, i, true, this[i].HeaderMergeCells);
                AddMergeRows(dt, i, false, this[i].MergeCells);
            }
            return dt;
        }
        private static void AddMergeRows(DataTable dt, int index, bool isHeader, List<MergeCell> cells)
        {
            // A null list adds nothing; an empty list also adds nothing.
            if (cells == null) return;
            foreach (MergeCell mc in cells)
                dt.Rows.Add(index, isHeader, mc.RowStart, mc.RowEnd, mc.ColStart, mc.ColEnd,
                    mc.TextAlign.ToString(), mc.Text ?? string.Empty);
        }

        /// <summary>
        /// Delegates to the base class, which builds the table from each table's Info.
        /// </summary>
        public DataTable GetInfo() => GetInfoTable("TableInfo");

        /// <summary>
        /// Returns defaultValue when the array is null or too short for the index. Every caller
        /// passes a column number of zero or more.
        /// </summary>
        private static TV ItemOf<TV>(TV[] array, int index, TV defaultValue)
        {
            return array != null && index < array.Length ? array[index] : defaultValue;
        }
    }
    #endregion
}
