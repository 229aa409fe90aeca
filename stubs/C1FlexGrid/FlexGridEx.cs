// SYRALIO.FlexGridEx (作者のグリッド部品、ソースはここに無い) の代替。
// C1FlexGrid の代替を継承し、Escape の frmMaster・frmSkinList・frmFixtureList・frmGrid が呼ぶ
// ClearEx・RemoveItemEx・SelectAllEx・SetClipEx・PasteClip を、その使い方から書いたもの。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SYRALIO
{
    public class FlexGridEx : C1.Win.FlexGrid.C1FlexGrid
    {
        /// <summary>
        /// 選択されたセル (選択が無ければカーソルのセル) を空にする。
        /// </summary>
        /// <param name="editableOnly">true なら編集できないセルは残す</param>
        public void ClearEx(bool editableOnly)
        {
            foreach (Point p in GetSelectedCells())
            {
                if (editableOnly && !CanEdit(p.Y, p.X)) continue;
                try
                {
                    this[p.Y, p.X] = DBNull.Value;
                }
                catch (Exception)
                {
                    // 空にできない列 (AllowDBNull = false) のセルはそのまま
                }
            }
        }

        /// <summary>カーソルの行を削除する (データ行は DataView から削除)</summary>
        public void RemoveItemEx()
        {
            if (Row < Rows.Fixed) return;
            RemoveRow(Row);
        }

        /// <summary>データ部の全セルを選択する</summary>
        public void SelectAllEx()
        {
            SelectAllCells();
        }

        /// <summary>
        /// 選択されたセルの表示文字列を、列はタブ (separator が空でなければ separator)、行は改行で区切った
        /// クリップボード用の文字列にして返す。表示していない行・列は含めない。
        /// </summary>
        /// <param name="withCaption">true なら先頭に固定行 (見出し) の文字列を付ける</param>
        /// <param name="separator">列の区切り (空ならタブ)</param>
        public string SetClipEx(bool withCaption, string separator)
        {
            string sep = string.IsNullOrEmpty(separator) ? "\t" : separator;
            List<Point> cells = GetSelectedCells();
            if (cells.Count == 0) return string.Empty;

            HashSet<Point> selected = new HashSet<Point>(cells);
            SortedSet<int> rows = new SortedSet<int>();
            SortedSet<int> cols = new SortedSet<int>();
            foreach (Point p in cells)
            {
                rows.Add(p.Y);
                cols.Add(p.X);
            }

            StringBuilder sb = new StringBuilder();
            if (withCaption)
            {
                for (int r = 0; r < Rows.Fixed; r++)
                {
                    if (!IsRowShown(r)) continue;
                    AppendLine(sb, r, cols, sep, null);
                }
            }
            foreach (int r in rows) AppendLine(sb, r, cols, sep, selected);
            return sb.ToString();
        }

        /// <summary>
        /// クリップボードのタブ区切りの文字列を、選択範囲の左上 (無ければカーソル) のセルから貼り付ける。
        /// 表示していない行・列と編集できないセルは飛ばし、列の型に合わない値は貼らない。
        /// </summary>
        public void PasteClip()
        {
            if (!Clipboard.ContainsText()) return;
            List<Point> cells = GetSelectedCells();
            if (cells.Count == 0) return;
            int top = int.MaxValue;
            int left = int.MaxValue;
            foreach (Point p in cells)
            {
                top = Math.Min(top, p.Y);
                left = Math.Min(left, p.X);
            }

            string[] lines = Clipboard.GetText().Replace("\r\n", "\n").Split('\n');
            int count = lines.Length;
            if (count > 0 && lines[count - 1].Length == 0) count--;
            int r = top;
            for (int i = 0; i < count; i++)
            {
                while (r < Rows.Count && !IsRowShown(r)) r++;
                if (r >= Rows.Count) break;
                int c = left;
                foreach (string field in lines[i].Split('\t'))
                {
                    while (c < Cols.Count && !IsColShown(c)) c++;
                    if (c >= Cols.Count) break;
                    if (CanEdit(r, c))
                    {
                        try
                        {
                            this[r, c] = field;
                        }
                        catch (Exception)
                        {
                            // 列の型に変換できない値は貼り付けない
                        }
                    }
                    c++;
                }
                r++;
            }
        }

        private void AppendLine(StringBuilder sb, int r, IEnumerable<int> cols, string sep, HashSet<Point> selected)
        {
            bool first = true;
            foreach (int c in cols)
            {
                if (!first) sb.Append(sep);
                first = false;
                if (selected == null || selected.Contains(new Point(c, r))) sb.Append(GetDisplayText(r, c));
            }
            sb.Append("\r\n");
        }
    }
}
