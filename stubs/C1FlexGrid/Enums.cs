// ComponentOne FlexGrid (C1.Win.FlexGrid) の代替: 列挙型・イベント引数・印刷設定。
// 製品版は入手できないため、Escape の呼び出し側が使う値とメンバーだけを、その使い方から書いたもの。
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace C1.Win.FlexGrid
{
    /// <summary>セルの文字位置</summary>
    public enum TextAlignEnum
    {
        /// <summary>
        /// This stub defines only three alignments, while the library's TextAlignEnum also has top,
        /// bottom and General alignments.
        /// </summary>
        LeftCenter,
        CenterCenter,
        RightCenter,
    }

    /// <summary>選択範囲を強調表示する条件</summary>
    public enum HighLightEnum
    {
        /// <summary>常に強調表示</summary>
        Always,
        /// <summary>グリッドがフォーカスを持つ間だけ強調表示</summary>
        WithFocus,
    }

    /// <summary>見出しクリックによる並べ替え (Escape は常に None)</summary>
    public enum AllowSortingEnum
    {
        /// <summary>
        /// None is the only value in this stub, while the library's AllowSortingEnum also has
        /// sorting modes such as Free and SingleColumn, so a header click cannot be set to sort
        /// here.
        /// </summary>
        None,
    }

    /// <summary>同じ文字列の隣接セルを結合して表示する範囲</summary>
    public enum AllowMergingEnum
    {
        /// <summary>結合しない</summary>
        None,
        /// <summary>固定行・固定列だけ結合</summary>
        FixedOnly,
        /// <summary>AllowMerging の列 (縦) と行 (横) でデータ部も結合</summary>
        RestrictCols,
        /// <summary>固定部は FixedOnly と同じく結合する</summary>
        Spill,
    }

    /// <summary>ComboList を持つ列のボタンを表示する条件</summary>
    public enum ShowButtonsEnum
    {
        /// <summary>カーソルのあるセルだけ</summary>
        WithFocus,
        /// <summary>全てのデータ行</summary>
        Always,
    }

    /// <summary>小計の集計関数</summary>
    public enum AggregateEnum
    {
        /// <summary>小計行を全て削除</summary>
        Clear,
        /// <summary>合計</summary>
        Sum,
    }

    /// <summary>小計行の位置</summary>
    public enum SubtotalPositionEnum
    {
        /// <summary>グループの下</summary>
        BelowData,
        /// <summary>グループの上</summary>
        AboveData,
    }

    /// <summary>PrintGrid の動作</summary>
    [Flags]
    public enum PrintGridFlags
    {
        /// <summary>そのままプリンタへ出力</summary>
        None = 0,
        /// <summary>印刷プレビューを表示してから出力</summary>
        ShowPreviewDialog = 1,
    }

    /// <summary>行・列を示すイベント引数</summary>
    public class RowColEventArgs : EventArgs
    {
        private int m_Row;
        private int m_Col;

        /// <summary>
        /// This stub carries only the row and column, while the library's RowColEventArgs also has
        /// a Cancel property, so a handler cannot stop the action through these arguments.
        /// </summary>
        public RowColEventArgs(int row, int col)
        {
            m_Row = row;
            m_Col = col;
        }

        /// <summary>行番号 (固定行を含む)</summary>
        public int Row
        {
            get { return m_Row; }
        }

        /// <summary>列番号 (固定列を含む)</summary>
        public int Col
        {
            get { return m_Col; }
        }
    }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    /// <summary>PrintGrid の印刷設定</summary>
    public class GridPrinter
    {
        private PrintDocument m_PrintDocument = new PrintDocument();
        private Font m_HeaderFont;

        internal GridPrinter(Font font)
        {
            m_HeaderFont = font;
        }

        /// <summary>印刷に使うドキュメント (余白などは DefaultPageSettings で設定)</summary>
        public PrintDocument PrintDocument
        {
            get { return m_PrintDocument; }
        }

        /// <summary>ページ上部の見出しのフォント</summary>
        public Font HeaderFont
        {
            get { return m_HeaderFont; }
            set { m_HeaderFont = value; }
        }
    }
}
