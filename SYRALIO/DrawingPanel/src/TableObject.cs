/*
 * Builds and lays out a drawn table whose geometry is computed in drawing units with Y decreasing
 * down the page. Cell text comes either from a DataTable or from the HeaderText/Text arrays.
 * Calling SetSize (which runs Initialize) sizes columns and rows. The table can then be turned
 * into LineObject and StringObject collections through the property getters or the Get* methods.
 * The Get* methods take a piece index once Divide has split the rows into side-by-side pieces, and
 * a child table (ParentTable) places itself at its parent's NextPoint. Text widths are estimated
 * from Shift_JIS byte counts: each byte is half the text size wide, so full-width characters count
 * double.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
    /// <summary>
    /// TableObjectクラス
    /// <para>表描画クラス</para>
    /// </summary>
    public class TableObject
    {
        /// <summary>
        /// テーブル注入前に発生します
        /// </summary>
        public event EventHandler BeforeDataChange;
        /// <summary>
        /// テーブル注入後に発生します
        /// </summary>
        public event EventHandler DataChanged;

        #region "メンバ変数", "プロパティ", "コンストラクタ"

        /// <summary>
        /// 注記ID
        /// </summary>
        private int m_Id = -1;
        /// <summary>
        /// 注記ID
        /// </summary>
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// 注記名称
        /// </summary>
        private string m_Name = string.Empty;
        /// <summary>
        /// 注記名称
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// テーブル
        /// </summary>
        private DataTable m_DataTable = null;
        /// <summary>
        /// テーブル
        /// </summary>
        public DataTable DataTable
        {
            // Builds a DataTable from the Text and HeaderText arrays on first read when none is
            // held, so reading this before those arrays hold NofRow by NofCol (and NofHeader by
            // NofCol) strings fails.
            get
            {
                if (m_DataTable == null) CreateDataTable();
                return m_DataTable;
            }
            set
            {
                // Only the reference is stored; row and column counts, widths and texts are not
                // recomputed, so SetSize must be called to reflect the new table.
                m_DataTable = value;
            }
        }

        /// <summary>
        /// 抽出条件
        /// </summary>
        private string m_Filter = string.Empty;

        /// <summary>
        /// 並び順
        /// </summary>
        private string m_Sort = string.Empty;

        /// <summary>
        /// 列表示設定
        /// </summary>
        private bool[] m_ColVisible = null;

        /// <summary>
        /// 左上座標
        /// </summary>
        private PointF m_LeftTop = PointF.Empty;
        /// <summary>
        /// 左上座標
        /// </summary>
        public PointF LeftTop
        {
            get { return m_LeftTop; }
            set { m_LeftTop = value; }
        }

        /// <summary>
        /// ヘッダ側行数
        /// </summary>
        private int m_NofHeader = 1;
        /// <summary>
        /// ヘッダ側行数
        /// </summary>
        public int NofHeader
        {
            get { return m_NofHeader; }
            set { m_NofHeader = value; }
        }

        /// <summary>
        /// 行数
        /// </summary>
        private int m_NofRow = 0;
        /// <summary>
        /// 行数
        /// </summary>
        public int NofRow
        {
            get { return m_NofRow; }
            set { m_NofRow = value; }
        }

        /// <summary>
        /// 列数
        /// </summary>
        private int m_NofCol = 0;
        /// <summary>
        /// 列数
        /// </summary>
        public int NofCol
        {
            get { return m_NofCol; }
            set { m_NofCol = value; }
        }

        /// <summary>
        /// ヘッダ部高さ
        /// </summary>
        private float m_HeaderHeight = 0;
        /// <summary>
        /// ヘッダ部高さ
        /// </summary>
        public float HeaderHeight
        {
            get { return m_HeaderHeight; }
            set { m_HeaderHeight = value; }
        }

        /// <summary>
        /// テーブル行高さ
        /// </summary>
        private float m_DefaultRowHeight = 5;
        /// <summary>
        /// テーブル行高さ
        /// </summary>
        public float DefaultRowHeight
        {
            get { return m_DefaultRowHeight; }
            set { m_DefaultRowHeight = value; }
        }

        /// <summary>
        /// テーブル行高さ
        /// </summary>
        private float m_RowHeight = 0;
        /// <summary>
        /// テーブル行高さ
        /// </summary>
        public float RowHeight
        {
            get
            {
                // A value of 0 is filled from DefaultRowHeight by SetSize; a non-zero value set
                // beforehand is kept as the height of every detail row.
                return m_RowHeight;
            }
            set
            {
                m_RowHeight = value;
            }
        }

        /// <summary>
        /// テーブル列幅
        /// </summary>
        private float[] m_ColWidth = null;
        /// <summary>
        /// テーブル列幅
        /// </summary>
        public float[] ColWidth
        {
            // Zero entries are auto-fitted by SetSize from the widest text in the column plus
            // SpaceW on both sides; entries that are already non-zero are left as they are.
            get { return m_ColWidth; }
            set { m_ColWidth = value; }
        }

        /// <summary>
        /// 列書式
        /// </summary>
        private string[] m_ColFormat = null;
        /// <summary>
        /// 列書式
        /// </summary>
        public string[] ColFormat
        {
            // Each entry is a .NET numeric format string applied to a cell only when the cell text
            // parses as a float; a null or empty entry leaves the text unchanged.
            get { return m_ColFormat; }
            set { m_ColFormat = value; }
        }

        /// <summary>
        /// テーブル文字前後余白（メートル）
        /// </summary>
        private float m_SpaceW = 2.5f;
        /// <summary>
        /// テーブル文字前後余白（メートル）
        /// </summary>
        public float SpaceW
        {
            // Initialize overwrites this with the text width, so a value set before SetSize does
            // not survive it.
            get { return m_SpaceW; }
            set { m_SpaceW = value; }
        }

        /// <summary>
        /// テーブル文字上下余白（メートル）
        /// </summary>
        private static float m_SpaceH = 2f;
        /// <summary>
        /// テーブル文字上下余白（メートル）
        /// </summary>
        public static float SpaceH
        {
            // This is static, so changing it alters the default row height and the auto header
            // height of every table the next time it is initialized.
            get { return m_SpaceH; }
            set { m_SpaceH = value; }
        }

        /// <summary>
        /// テーブル間余白（メートル）
        /// </summary>
        private float m_SpaceT = 1f;
        /// <summary>
        /// テーブル間余白（メートル）
        /// </summary>
        public float SpaceT
        {
            // This is the horizontal gap between divided pieces. TotalWidth, NextPoint and the
            // piece offsets in the Get* methods all add it once per piece boundary.
            get { return m_SpaceT; }
            set { m_SpaceT = value; }
        }

        /// <summary>
        /// ヘッダテキスト
        /// </summary>
        private string[,] m_HeaderText = null;
        /// <summary>
        /// ヘッダテキスト
        /// </summary>
        public string[,] HeaderText
        {
            // Indexed [header row, column]; Initialize allocates it as NofHeader by NofCol when
            // clearing text, and SetSize fills it from DataTable captions.
            get { return m_HeaderText; }
            set { m_HeaderText = value; }
        }

        /// <summary>
        /// テキスト
        /// </summary>
        private string[,] m_Text = null;
        /// <summary>
        /// テキスト
        /// </summary>
        public string[,] Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        /// <summary>
        /// 文字数
        /// </summary>
        private float[] m_TextMax = null;
        /// <summary>
        /// 文字数
        /// </summary>
        public float[] TextMax
        {
            // Holds the estimated widest cell text per column, computed by SetSize. A child table
            // without its own DataTable copies these values from its parent, offset by StartCol.
            get { return m_TextMax; }
        }

        /// <summary>
        /// ヘッダテキスト文字位置
        /// </summary>
        private ContentAlignment[] m_HeaderTextAlign = null;
        /// <summary>
        /// ヘッダテキスト文字位置
        /// </summary>
        public ContentAlignment[] HeaderTextAlign
        {
            // Only the enum name matters horizontally: a name containing "Left" or "Right" anchors
            // text to that side with SpaceW padding, and any other name centers it.
            get { return m_HeaderTextAlign; }
            set { m_HeaderTextAlign = value; }
        }

        /// <summary>
        /// テキスト文字位置
        /// </summary>
        private ContentAlignment[] m_TextAlign = null;
        /// <summary>
        /// テキスト文字位置
        /// </summary>
        public ContentAlignment[] TextAlign
        {
            get { return m_TextAlign; }
            set { m_TextAlign = value; }
        }

        /// <summary>
        /// 内部縦線表示設定
        /// </summary>
        private bool[] m_InnerVerticalLineVisible = null;
        /// <summary>
        /// 内部縦線表示設定
        /// </summary>
        public bool[] InnerVerticalLineVisible
        {
            // Must hold NofCol - 1 entries, one per boundary between adjacent columns;
            // GetInnerLines reads it for every such boundary and skips the detail-part line where
            // it is false.
            get { return m_InnerVerticalLineVisible; }
            set { m_InnerVerticalLineVisible = value; }
        }

        /// <summary>
        /// 内部横線表示設定
        /// </summary>
        private bool m_InnerHorizontalLineVisible = true;
        /// <summary>
        /// 内部横線表示設定
        /// </summary>
        public bool InnerHorizontalLineVisible
        {
            // Only GetInnerLines consults this flag; the InnerLines property draws detail
            // horizontals regardless.
            get { return m_InnerHorizontalLineVisible; }
            set { m_InnerHorizontalLineVisible = value; }
        }

        /// <summary>
        /// 外部線ダッシュスタイル
        /// </summary>
        private DashStyle m_OuterStyle = DashStyle.Solid;
        /// <summary>
        /// 外部線ダッシュスタイル
        /// </summary>
        public DashStyle OuterStyle
        {
            get
            {
                return m_OuterStyle;
            }
            set
            {
                m_OuterStyle = value;
            }
        }

        /// <summary>
        /// 内部線ダッシュスタイル
        /// </summary>
        private DashStyle m_InnerStyle = DashStyle.Solid;
        /// <summary>
        /// 内部線ダッシュスタイル
        /// </summary>
        public DashStyle InnerStyle
        {
            get
            {
                return m_InnerStyle;
            }
            set
            {
                m_InnerStyle = value;
            }
        }

        /// <summary>
        /// ヘッダ部横線ダッシュスタイル
        /// </summary>
        private DashStyle m_HeaderHorizontalStyle = DashStyle.Solid;
        /// <summary>
        /// ヘッダ部横線ダッシュスタイル
        /// </summary>
        public DashStyle HeaderHorizontalStyle
        {
            get
            {
                return m_HeaderHorizontalStyle;
            }
            set
            {
                m_HeaderHorizontalStyle = value;
            }
        }

        /// <summary>
        /// ヘッダ部縦線ダッシュスタイル
        /// </summary>
        private DashStyle m_HeaderVerticalStyle = DashStyle.Solid;
        /// <summary>
        /// ヘッダ部縦線ダッシュスタイル
        /// </summary>
        public DashStyle HeaderVerticalStyle
        {
            get
            {
                return m_HeaderVerticalStyle;
            }
            set
            {
                m_HeaderVerticalStyle = value;
            }
        }

        /// <summary>
        /// 外部線幅
        /// </summary>
        private float m_OuterWidth = 1f;
        /// <summary>
        /// 外部線幅
        /// </summary>
        public float OuterWidth
        {
            get
            {
                return m_OuterWidth;
            }
            set
            {
                m_OuterWidth = value;
            }
        }

        /// <summary>
        /// 内部線幅
        /// </summary>
        private float m_InnerWidth = 1f;
        /// <summary>
        /// 内部線幅
        /// </summary>
        public float InnerWidth
        {
            get
            {
                return m_InnerWidth;
            }
            set
            {
                m_InnerWidth = value;
            }
        }

        /// <summary>
        /// ヘッダ部横線幅
        /// </summary>
        private float m_HeaderHorizontalWidth = 1f;
        /// <summary>
        /// ヘッダ部横線幅
        /// </summary>
        public float HeaderHorizontalWidth
        {
            get
            {
                return m_HeaderHorizontalWidth;
            }
            set
            {
                m_HeaderHorizontalWidth = value;
            }
        }

        /// <summary>
        /// ヘッダ部縦線幅
        /// </summary>
        private float m_HeaderVerticalWidth = 1f;
        /// <summary>
        /// ヘッダ部縦線幅
        /// </summary>
        public float HeaderVerticalWidth
        {
            get
            {
                return m_HeaderVerticalWidth;
            }
            set
            {
                m_HeaderVerticalWidth = value;
            }
        }

        /// <summary>
        /// 外部線色
        /// </summary>
        private Color m_OuterColor = Color.Black;
        /// <summary>
        /// 外部線色
        /// </summary>
        public Color OuterColor
        {
            get
            {
                return m_OuterColor;
            }
            set
            {
                m_OuterColor = value;
            }
        }

        /// <summary>
        /// 内部線色
        /// </summary>
        private Color m_InnerColor = Color.Black;
        /// <summary>
        /// 内部線色
        /// </summary>
        public Color InnerColor
        {
            get
            {
                return m_InnerColor;
            }
            set
            {
                m_InnerColor = value;
            }
        }

        /// <summary>
        /// ヘッダテキストサイズ
        /// </summary>
        private SizeF m_HeaderTextSize = new SizeF(2.5f, 2.5f);
        /// <summary>
        /// ヘッダテキストサイズ
        /// </summary>
        public SizeF HeaderTextSize
        {
            get
            {
                return m_HeaderTextSize;
            }
            set
            {
                m_HeaderTextSize = value;
                // Rebuilds the header font with the new width as its size, keeping family and
                // unit, so the font and the size used for width estimates stay in step.
                m_HeaderFont = new Font(m_HeaderFont.FontFamily.Name, m_HeaderTextSize.Width, m_HeaderFont.Unit);
            }
        }

        /// <summary>
        /// テキストサイズ
        /// </summary>
        private SizeF m_TextSize = new SizeF(2.5f, 2.5f);
        /// <summary>
        /// テキストサイズ
        /// </summary>
        public SizeF TextSize
        {
            get
            {
                return m_TextSize;
            }
            set
            {
                m_TextSize = value;
                // Rebuilds the body font from the new width, keeping family and unit; the height
                // is used only for vertical placement of text.
                m_Font = new Font(m_Font.FontFamily.Name, m_TextSize.Width, m_Font.Unit);
            }
        }

        /// <summary>
        /// ヘッダフォント
        /// </summary>
        private Font m_HeaderFont = new Font("ＭＳ ゴシック", 9, GraphicsUnit.Point);
        /// <summary>
        /// ヘッダフォント
        /// </summary>
        public Font HeaderFont
        {
            get
            {
                return m_HeaderFont;
            }
            set
            {
                m_HeaderFont = value;
                // Sets the header text size to a square of the font's Size, in the font's own
                // unit, so a 9 point font gives 9 by 9.
                m_HeaderTextSize = new SizeF(m_HeaderFont.Size, m_HeaderFont.Size);
            }
        }

        /// <summary>
        /// フォント
        /// </summary>
        private Font m_Font = new Font("ＭＳ ゴシック", 9, GraphicsUnit.Point);
        /// <summary>
        /// フォント
        /// </summary>
        public Font Font
        {
            get
            {
                return m_Font;
            }
            set
            {
                m_Font = value;
                // Sets the text size to a square of the font's Size, which then feeds width
                // estimates and the default row height on the next Initialize.
                m_TextSize = new SizeF(m_Font.Size, m_Font.Size);
            }
        }

        /// <summary>
        /// ヘッダテキスト色
        /// </summary>
        private Color m_HeaderTextColor = Color.Black;
        /// <summary>
        /// ヘッダテキスト色
        /// </summary>
        public Color HeaderTextColor
        {
            get
            {
                return m_HeaderTextColor;
            }
            set
            {
                m_HeaderTextColor = value;
            }
        }

        /// <summary>
        /// テキスト色
        /// </summary>
        private Color m_TextColor = Color.Black;
        /// <summary>
        /// テキスト色
        /// </summary>
        public Color TextColor
        {
            get
            {
                return m_TextColor;
            }
            set
            {
                m_TextColor = value;
            }
        }

        /// <summary>
        /// セルカラー
        /// </summary>
        private Color[,] m_CellColor = null;
        /// <summary>
        /// セルカラー
        /// </summary>
        public Color[,] CellColor
        {
            get
            {
                return m_CellColor;
            }
            set
            {
                m_CellColor = value;
                // Every cell of the assigned array is overwritten with the current TextColor, so
                // per-cell colors must be written into the array after assigning it; Clone relies
                // on this order.
                for (int row = 0; row < m_CellColor.GetLongLength(0); row++)
                {
                    for (int col = 0; col < m_CellColor.GetLength(1); col++)
                    {
                        m_CellColor[row, col] = m_TextColor;
                    }
                }
            }
        }

        /// <summary>
        /// 色
        /// </summary>
        public Color Color
        {
            set
            {
                // Write-only shortcut that sets outer line, inner line, header text and body text
                // colors together; CellColor is not touched.
                m_OuterColor = value;
                m_InnerColor = value;
                m_HeaderTextColor = value;
                m_TextColor = value;
            }
        }

        /// <summary>
        /// セル結合情報
        /// </summary>
        private List<MergeCell> m_HeaderMergeCells = new List<MergeCell>();
        /// <summary>
        /// セル結合情報
        /// </summary>
        public List<MergeCell> HeaderMergeCells
        {
            get
            {
                // Each MergeCell spans RowStart..RowEnd and ColStart..ColEnd inclusive, counted in
                // header rows; lines inside the span are suppressed and its Text is drawn once at
                // the span's top-left cell.
                return m_HeaderMergeCells;
            }
            set
            {
                m_HeaderMergeCells = value;
            }
        }

        /// <summary>
        /// セル結合情報
        /// </summary>
        private List<MergeCell> m_MergeCells = new List<MergeCell>();
        /// <summary>
        /// セル結合情報
        /// </summary>
        public List<MergeCell> MergeCells
        {
            get
            {
                return m_MergeCells;
            }
            set
            {
                m_MergeCells = value;
            }
        }

        /// <summary>
        /// 追加テーブル情報
        /// </summary>
        private List<AddedTable> m_AddedTables = new List<AddedTable>();
        /// <summary>
        /// 追加テーブル情報
        /// </summary>
        public List<AddedTable> AddedTables
        {
            get
            {
                // Divide adds the first entry's NofRow to the row count it splits and pushes the
                // piece count to each entry.
                return m_AddedTables;
            }
            set
            {
                m_AddedTables = value;
            }
        }

        /// <summary>
        /// 外部Line（分割なし）
        /// </summary>
        public Lines OuterLines
        {
            get
            {
                // Uses Width and Height as set by SetSize, so before SetSize all four edges
                // collapse onto LeftTop.
                Lines lines = new Lines();

                PointF[] corners = new PointF[]
                {
                    m_LeftTop,
                    new PointF(m_LeftTop.X + m_Width, m_LeftTop.Y),
                    new PointF(m_LeftTop.X + m_Width, m_LeftTop.Y - m_Height),
                    new PointF(m_LeftTop.X, m_LeftTop.Y - m_Height)
                };

                // The modulo wraps the last corner back to the first, closing the rectangle with
                // four edges: top, right, bottom, left.
                for (int i = 0; i < corners.Length; i++)
                {
                    PointF sp = corners[i];
                    PointF ep = corners[(i + 1) % corners.Length];
                    lines.Add(new LineObject(sp, ep, m_Name, m_OuterColor, m_OuterWidth, m_OuterStyle, m_Layer));
                }

                return lines;
            }
        }

        /// <summary>
        /// 内部Line（分割なし）
        /// </summary>
        public Lines InnerLines
        {
            get
            {
                Lines lines = new Lines();
                // Returns inner lines for the undivided table, ignoring InnerHorizontalLineVisible
                // and InnerVerticalLineVisible, unlike GetInnerLines.
                float headerTotal = m_NofHeader * m_HeaderHeight;

                // ヘッダ部横線
                for (int r = 0; r < m_NofHeader; r++)
                {
                    // The line under the last header row (r = NofHeader - 1) is the boundary
                    // between header and detail rows.
                    float y = m_LeftTop.Y - ((r + 1) * m_HeaderHeight);
                    if (m_HeaderMergeCells.Count == 0)
                    {
                        lines.Add(new LineObject(new PointF(m_LeftTop.X, y), new PointF(m_LeftTop.X + m_Width, y), m_Name, m_InnerColor, m_HeaderHorizontalWidth, m_HeaderHorizontalStyle, m_Layer));
                        continue;
                    }

                    float x = m_LeftTop.X;
                    for (int c = 0; c < m_NofCol; c++)
                    {
                        // A segment under row r is hidden when a merge covers r and r < RowEnd,
                        // meaning the line lies inside the block; for a merge of rows 0..1 the
                        // line under row 1 is still drawn.
                        MergeCell mc = m_HeaderMergeCells.Find(delegate(MergeCell p) { return (p.RowStart <= r && r < p.RowEnd) && (p.ColStart <= c && c <= p.ColEnd); });
                        if (mc == null)
                        {
                            lines.Add(new LineObject(new PointF(x, y), new PointF(x + m_ColWidth[c], y), m_Name, m_InnerColor, m_HeaderHorizontalWidth, m_HeaderHorizontalStyle, m_Layer));
                        }
                        x += m_ColWidth[c];
                    }
                }

                // ヘッダ部縦線
                float hx = m_LeftTop.X;
                // Only boundaries between columns are drawn, NofCol - 1 of them; the outer edges
                // come from OuterLines.
                for (int col = 0; col < m_NofCol - 1; col++)
                {
                    hx += m_ColWidth[col];
                    if (m_HeaderMergeCells.Count == 0)
                    {
                        lines.Add(new LineObject(new PointF(hx, m_LeftTop.Y), new PointF(hx, m_LeftTop.Y - headerTotal), m_Name, m_InnerColor, m_HeaderHorizontalWidth, m_HeaderHorizontalStyle, m_Layer));
                        continue;
                    }

                    float y = m_LeftTop.Y;
                    for (int row = 0; row < m_NofHeader; row++)
                    {
                        // A segment right of column col is hidden when ColStart <= col < ColEnd;
                        // for a merge of columns 1..3 the lines after columns 1 and 2 are hidden
                        // and the one after 3 is drawn.
                        MergeCell mc = m_HeaderMergeCells.Find(delegate(MergeCell p) { return (p.ColStart <= col && col < p.ColEnd) && (p.RowStart <= row && row <= p.RowEnd); });
                        if (mc == null)
                        {
                            lines.Add(new LineObject(new PointF(hx, y), new PointF(hx, y - m_HeaderHeight), m_Name, m_InnerColor, m_HeaderHorizontalWidth, m_HeaderHorizontalStyle, m_Layer));
                        }
                        y -= m_HeaderHeight;
                    }
                }

                // 明細部横線
                if (m_NofRow > 0)
                {
                    float y = m_LeftTop.Y - headerTotal;
                    // With merges present the loop starts at StartRow rather than 0; y still
                    // starts at the top of the detail part.
                    int startRow = (m_MergeCells.Count == 0) ? 0 : m_StartRow;
                    for (int row = startRow; row < m_NofRow - 1; row++)
                    {
                        y -= m_RowHeight;
                        if (m_MergeCells.Count == 0)
                        {
                            lines.Add(new LineObject(new PointF(m_LeftTop.X, y), new PointF(m_LeftTop.X + m_Width, y), m_Name, m_InnerColor, m_InnerWidth, m_InnerStyle, m_Layer));
                            continue;
                        }

                        float x = m_LeftTop.X;
                        for (int c = 0; c < m_NofCol; c++)
                        {
                            MergeCell mc = m_MergeCells.Find(delegate(MergeCell p) { return (p.RowStart <= row && row < p.RowEnd) && (p.ColStart <= c && c <= p.ColEnd); });
                            if (mc == null)
                            {
                                lines.Add(new LineObject(new PointF(x, y), new PointF(x + m_ColWidth[c], y), m_Name, m_InnerColor, m_InnerWidth, m_InnerStyle, m_Layer));
                            }
                            x += m_ColWidth[c];
                        }
                    }
                }

                // 明細部縦線
                if (m_NofCol > 0)
                {
                    float x = m_LeftTop.X;
                    float top = m_LeftTop.Y - headerTotal;
                    for (int col = 0; col < m_NofCol - 1; col++)
                    {
                        x += m_ColWidth[col];
                        if (m_MergeCells.Count == 0)
                        {
                            // Without merges each column boundary is one segment running from the
                            // bottom of the header to the bottom of the table, covering Height
                            // minus the header height.
                            lines.Add(new LineObject(new PointF(x, top), new PointF(x, top - (m_Height - headerTotal)), m_Name, m_InnerColor, m_InnerWidth, m_InnerStyle, m_Layer));
                            continue;
                        }

                        float y = top;
                        for (int row = 0; row < m_NofRow; row++)
                        {
                            // Detail merge lookups use the same rule as the header: the segment
                            // right of col is hidden for ColStart <= col < ColEnd within the
                            // merged rows.
                            MergeCell mc = m_MergeCells.Find(delegate(MergeCell p) { return (p.RowStart <= row && row <= p.RowEnd) && (p.ColStart <= col && col < p.ColEnd); });
                            if (mc == null)
                            {
                                lines.Add(new LineObject(new PointF(x, y), new PointF(x, y - m_RowHeight), m_Name, m_InnerColor, m_InnerWidth, m_InnerStyle, m_Layer));
                            }
                            y -= m_RowHeight;
                        }
                    }
                }

                return lines;
            }
        }

        /// <summary>
        /// ヘッダ文字列（分割なし）
        /// </summary>
        public Strings HeaderTexts
        {
            get
            {
                // Header strings for the undivided table. Merge cells are looked up per cell only
                // when any exist, and only the top-left cell of a merge emits text.
                Strings strings = new Strings();

                for (int r = 0; r < m_NofHeader; r++)
                {
                    float width = 0;
                    for (int c = 0; c < m_NofCol; c++)
                    {
                        bool flag = true;
                        string s = m_HeaderText[r, c];
                        // Estimated text width: half the header text width per Shift_JIS byte, so
                        // "ABC" at size 2.5 measures 0.5 * 2.5 * 3 = 3.75.
                        float len = 0.5f * m_HeaderTextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);

                        // Centered by default: column left edge plus half the column width, minus
                        // half the text width.
                        float x = m_LeftTop.X + width + (m_ColWidth[c] / 2) - (len / 2);
                        if (m_HeaderTextAlign[c].ToString().IndexOf("Left") != -1)
                            x = m_LeftTop.X + width + m_SpaceW;
                        else if (m_HeaderTextAlign[c].ToString().IndexOf("Right") != -1)
                            x = m_LeftTop.X + width + m_ColWidth[c] - len - m_SpaceW;

                        // The anchor is half the text height above the row's midline. With Top
                        // 100, header height 4.5, text height 2.5 and r = 0, this is 100 - 2.25 +
                        // 1.25 = 99.
                        float y = m_LeftTop.Y - (m_HeaderHeight / 2) - (r * m_HeaderHeight) + (m_HeaderTextSize.Height / 2);

                        if (m_HeaderMergeCells.Count > 0)
                        {
                            MergeCell mc = m_HeaderMergeCells.Find(delegate(MergeCell p) { return (p.RowStart <= r && r <= p.RowEnd) && (p.ColStart <= c && c <= p.ColEnd); });
                            if (mc != null)
                            {
                                // Only the merge's top-left cell keeps flag true, so the merged
                                // text is emitted once; at that cell width is already the merge's
                                // left edge.
                                flag = (r == mc.RowStart && c == mc.ColStart);
                                s = mc.Text;
                                len = 0.5f * m_HeaderTextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);

                                // The horizontal layout spans the summed width of all merged
                                // columns instead of the single cell.
                                float hw = 0;
                                for (int i = mc.ColStart; i <= mc.ColEnd; i++) hw += m_ColWidth[i];

                                string align = mc.TextAlign.ToString();
                                if (align.IndexOf("Left") != -1)
                                    x = m_LeftTop.X + width + m_SpaceW;
                                else if (align.IndexOf("Right") != -1)
                                    x = m_LeftTop.X + width + hw - len - m_SpaceW;
                                else
                                    x = m_LeftTop.X + width + (hw / 2) - (len / 2);

                                float hh = 0;
                                // The merged height adds RowHeight, not HeaderHeight, once per
                                // spanned row. For Top alignment y keeps the single-row value
                                // computed above.
                                for (int i = mc.RowStart; i <= mc.RowEnd; i++) hh += m_RowHeight;

                                if (align.IndexOf("Middle") != -1)
                                    y = m_LeftTop.Y - (r * m_HeaderHeight) - (hh / 2) + (m_HeaderTextSize.Height / 2);
                                else if (align.IndexOf("Bottom") != -1)
                                    y = m_LeftTop.Y - (r * m_HeaderHeight) - hh + m_HeaderTextSize.Height;
                            }
                        }

                        if (flag)
                        {
                            strings.Add(new StringObject(s, new PointF(x, y), 0, m_HeaderFont, m_HeaderTextColor, m_Layer));
                        }
                        width += m_ColWidth[c];
                    }
                }

                return strings;
            }
        }

        /// <summary>
        /// 文字列（分割なし）
        /// </summary>
        public Strings Texts
        {
            get
            {
                Strings strings = new Strings();

                // The text height used for vertical centering is TextSize with merges and
                // HeaderTextSize without; the merge branches below recompute y with TextSize.
                bool merged = m_MergeCells.Count > 0;
                float textHeight = merged ? m_TextSize.Height : m_HeaderTextSize.Height;
                float height = 0;

                for (int row = 0; row < m_NofRow; row++)
                {
                    float width = 0;
                    for (int col = 0; col < m_NofCol; col++)
                    {
                        bool flag = true;
                        string s = m_Text[row, col];
                        string f = m_ColFormat[col];

                        float d;
                        // Numeric text is reformatted only when the column has a format, e.g.
                        // "3.14159" with "0.00" becomes "3.14"; non-numeric text is kept as is.
                        if (float.TryParse(s, out d) && f != null && f != string.Empty)
                        {
                            s = d.ToString(f);
                        }

                        float len = 0.5f * m_TextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);
                        float x = m_LeftTop.X + width + (m_ColWidth[col] / 2) - (len / 2);
                        if (m_TextAlign[col].ToString().IndexOf("Left") != -1)
                            x = m_LeftTop.X + width + m_SpaceW;
                        else if (m_TextAlign[col].ToString().IndexOf("Right") != -1)
                            x = m_LeftTop.X + width + m_ColWidth[col] - len - m_SpaceW;

                        // Detail rows start below all header rows; height accumulates RowHeight
                        // for the rows already passed.
                        float y = m_LeftTop.Y - (m_NofHeader * m_HeaderHeight) - height - (m_RowHeight / 2) + (textHeight / 2);

                        if (merged)
                        {
                            // Merge spans in the detail part use detail row indices, with RowEnd
                            // and ColEnd inclusive as for the header.
                            MergeCell mc = m_MergeCells.Find(delegate(MergeCell p) { return (p.RowStart <= row && row <= p.RowEnd) && (p.ColStart <= col && col <= p.ColEnd); });
                            if (mc != null)
                            {
                                flag = (row == mc.RowStart && col == mc.ColStart);
                                s = mc.Text;
                                len = 0.5f * m_TextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);

                                float hw = 0;
                                for (int i = mc.ColStart; i <= mc.ColEnd; i++) hw += m_ColWidth[i];

                                string align = mc.TextAlign.ToString();
                                if (align.IndexOf("Left") != -1)
                                    x = m_LeftTop.X + width + m_SpaceW;
                                else if (align.IndexOf("Right") != -1)
                                    x = m_LeftTop.X + width + hw - len - m_SpaceW;
                                else
                                    x = m_LeftTop.X + width + (hw / 2) - (len / 2);

                                float hh = 0;
                                for (int i = mc.RowStart; i <= mc.RowEnd; i++) hh += m_RowHeight;

                                if (align.IndexOf("Middle") != -1)
                                    y = m_LeftTop.Y - (m_NofHeader * m_HeaderHeight) - height - (hh / 2) + (m_TextSize.Height / 2);
                                else if (align.IndexOf("Bottom") != -1)
                                    y = m_LeftTop.Y - (m_NofHeader * m_HeaderHeight) - height - hh + m_TextSize.Height;
                            }
                        }

                        if (flag)
                        {
                            strings.Add(new StringObject(s, new PointF(x, y), 0, m_Font, m_TextColor, m_Layer));
                        }
                        width += m_ColWidth[col];
                    }
                    height += m_RowHeight;
                }

                return strings;
            }
        }

        /// <summary>
        /// 分割数
        /// </summary>
        private int m_NofDivide = 1;
        /// <summary>
        /// 分割数
        /// </summary>
        public int NofDivide
        {
            // Number of side-by-side pieces; 1 means undivided. It is normally set through Divide,
            // which also fills NofDividedRow and DivideRow.
            get { return m_NofDivide; }
            set { m_NofDivide = value; }
        }

        /// <summary>
        /// 分割行数
        /// </summary>
        private int m_NofDividedRow = 0;
        /// <summary>
        /// 分割行数
        /// </summary>
        public int NofDividedRow
        {
            // Rows per piece, rounded up by Divide; 0 until Divide runs.
            get { return m_NofDividedRow; }
            set { m_NofDividedRow = value; }
        }

        /// <summary>
        /// 分割時行位置
        /// </summary>
        private int[] m_DivideRow = null;
        /// <summary>
        /// 分割時行位置
        /// </summary>
        public int[] DivideRow
        {
            // First table row index of each piece, as filled by Divide.
            get { return m_DivideRow; }
            set { m_DivideRow = value; }
        }

        /// <summary>
        /// 親テーブル
        /// </summary>
        private TableObject m_ParentTable = null;
        /// <summary>
        /// 親テーブル
        /// </summary>
        public TableObject ParentTable
        {
            // A child table with no DataTable inherits column widths and TextMax from this table
            // in SetSize and is drawn starting at this table's NextPoint.
            get { return m_ParentTable; }
            set { m_ParentTable = value; }
        }

        /// <summary>
        /// 開始行
        /// </summary>
        private int m_StartRow = 0;
        /// <summary>
        /// 開始行
        /// </summary>
        public int StartRow
        {
            // Used by the merge-aware horizontal line loops as the first detail row.
            get { return m_StartRow; }
            set { m_StartRow = value; }
        }

        /// <summary>
        /// 開始列
        /// </summary>
        private int m_StartCol = 0;
        /// <summary>
        /// 開始列
        /// </summary>
        public int StartCol
        {
            // Offset into the parent's columns: widths and TextMax are read from parent column
            // StartCol + col, and drawing shifts right by the parent's widths before StartCol.
            get { return m_StartCol; }
            set { m_StartCol = value; }
        }

        /// <summary>
        /// 左上座標
        /// </summary>
        public PointF NextPoint
        {
            get
            {
                // Returns the bottom-left corner of the last piece, where a child table continues
                // below it.
                var next = m_LeftTop;

                // The X offset is one piece width plus SpaceT per preceding piece.
                var l = m_LeftTop.X + ((m_NofDivide - 1) * (m_Width + m_SpaceT));

                // The last piece holds the remainder; with 10 rows, 3 pieces and 4 rows per piece
                // this is 10 - 2 * 4 = 2, so t is Top minus the header minus 2 rows.
                var nofRow = m_NofRow - (m_NofDivide - 1) * m_NofDividedRow;
                var t = m_LeftTop.Y - (m_NofHeader * m_HeaderHeight) - (nofRow * m_RowHeight);

                next = new PointF(l, t);

                return next;
            }
        }

        /// <summary>
        /// Left座標
        /// </summary>
        public float Left
        {
            get
            {
                return m_LeftTop.X;
            }
        }
        /// <summary>
        /// Top座標
        /// </summary>
        public float Top
        {
            get
            {
                return m_LeftTop.Y;
            }
        }
        /// <summary>
        /// Right座標
        /// </summary>
        public float Right
        {
            get
            {
                // Right edge over all pieces, via TotalWidth.
                return Left + TotalWidth;
            }
        }
        /// <summary>
        /// Bottom座標
        /// </summary>
        public float Bottom
        {
            get
            {
                // Bottom edge of the tallest piece, via TotalHeight.
                return Top - TotalHeight;
            }
        }

        /// <summary>
        /// 幅
        /// </summary>
        private float m_Width = 0f;
        /// <summary>
        /// 幅
        /// </summary>
        public float Width
        {
            get
            {
                // Width of one piece as summed by SetSize, excluding any SpaceT gaps.
                return m_Width;
            }
        }

        /// <summary>
        /// 高さ
        /// </summary>
        private float m_Height = 0f;
        /// <summary>
        /// 高さ
        /// </summary>
        public float Height
        {
            get
            {
                // Height of the undivided table: header rows plus all detail rows, as summed by
                // SetSize.
                return m_Height;
            }
        }

        /// <summary>
        /// 全幅
        /// </summary>
        public float TotalWidth
        {
            get
            {
                // With Width 50, SpaceT 1 and 3 pieces this is 3 * 50 + 2 * 1 = 152; with one
                // piece it equals Width.
                var totalWidth = (m_NofDivide * m_Width) + ((m_NofDivide - 1) * m_SpaceT);
                return totalWidth;
            }
        }

        /// <summary>
        /// 全高さ
        /// </summary>
        public float TotalHeight
        {
            get
            {
                // Counts NofDividedRow rows, which stays 0 until Divide runs, so before that the
                // result is the header height alone.
                var totalHeight = m_NofHeader * m_HeaderHeight;
                totalHeight += m_NofDividedRow * m_RowHeight;
                return totalHeight;
            }
        }

        /// <summary>
        /// Size
        /// </summary>
        public SizeF Size
        {
            get
            {
                // Single-piece size from SetSize; divided layouts need TotalWidth and TotalHeight
                // instead.
                return new SizeF(m_Width, m_Height);
            }
        }
        /// <summary>
        /// Rectangle
        /// </summary>
        public RectangleF Rectangle
        {
            get
            {
                return new RectangleF(LeftTop, Size);
            }
        }

        /// <summary>
        /// タグ
        /// </summary>
        private string m_Tag = string.Empty;
        /// <summary>
        /// タグ
        /// </summary>
        public string Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        /// <summary>
        /// レイヤー
        /// </summary>
        private string m_Layer = string.Empty;
        /// <summary>
        /// レイヤー
        /// </summary>
        public string Layer
        {
            // Copied onto each LineObject and StringObject this table produces.
            get { return m_Layer; }
            set { m_Layer = value; }
        }

        /// <summary>
        /// アイテム操作制限
        /// </summary>
        private bool m_Locked = false;
        /// <summary>
        /// アイテム操作制限
        /// </summary>
        public bool Locked
        {
            get { return m_Locked; }
            set { m_Locked = value; }
        }

        /// <summary>
        /// テーブル情報
        /// </summary>
        private HashtableEx m_Info = new HashtableEx();
        /// <summary>
        /// テーブル情報
        /// </summary>
        public HashtableEx Info
        {
            get
            {
                // Clone copies this through HashtableEx.Clone rather than sharing the reference.
                return m_Info;
            }
            set
            {
                m_Info = value;
            }
        }

        /// <summary>
        /// ハイライト
        /// </summary>
        private bool m_HighLight = false;
        /// <summary>
        /// ハイライト
        /// </summary>
        public bool HighLight
        {
            get
            {
                return m_HighLight;
            }
            set
            {
                m_HighLight = value;
            }
        }

        /// <summary>
        /// 表示
        /// </summary>
        private bool m_Visible = true;
        /// <summary>
        /// 表示
        /// </summary>
        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        /// <summary>
        /// 使用可
        /// </summary>
        private bool m_Enabled = true;
        /// <summary>
        /// 使用可
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
        #endregion

        #region "コンストラクタ"
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TableObject()
        {
        }
        /// <summary>
        /// TableObject
        /// </summary>
        /// <param name="dt">テーブル</param>
        /// <param name="leftTop">左上座標</param>
        /// <param name="nofHeader">ヘッダ行数</param>
        public TableObject(DataTable dt, PointF leftTop, int nofHeader = 1)
        {
            // The given DataTable is held by reference, and Initialize(true) allocates text and
            // alignment arrays sized from it; SetSize must still be called to fill texts and
            // sizes.
            m_DataTable = dt;
            m_LeftTop = leftTop;
            m_NofHeader = nofHeader;

            // Row and column counts come straight from the table, so a later change to the
            // DataTable is not reflected until these are reassigned.
            m_NofRow = m_DataTable.Rows.Count;
            m_NofCol = m_DataTable.Columns.Count;

            Initialize(true);
        }

        /// <summary>
        /// TableObject
        /// </summary>
        public TableObject(DataTable dt, PointF leftTop, int nofHeader, string filter, string sort, bool[] colVisible, string[] colFormat)
        {
            // colFormat must have at least as many entries as colVisible when colVisible is given,
            // because Modified reads a format for each visible column.
            m_DataTable = dt;
            m_LeftTop = leftTop;
            m_NofHeader = nofHeader;
            m_Filter = filter;
            m_Sort = sort;
            m_ColVisible = colVisible;
            m_ColFormat = colFormat;

            // Modified runs before the counts are read, so NofRow and NofCol describe the
            // filtered, sorted and column-trimmed table.
            if ((m_Filter != string.Empty || m_Sort != string.Empty) || m_ColVisible != null) Modified();

            m_NofRow = m_DataTable.Rows.Count;
            m_NofCol = m_DataTable.Columns.Count;

            Initialize(true);
        }

        /// <summary>
        /// 変更
        /// </summary>
        private void Modified()
        {
            // Replaces m_DataTable with a filtered, sorted and column-reduced version. Any
            // exception is rethrown as ApplicationException carrying only the message.
            try
            {
                DataTable dt = m_DataTable;

                if (m_Filter != string.Empty || m_Sort != string.Empty)
                {
                    // Clone copies the schema without rows; the matching rows are then imported in
                    // sort order.
                    dt = m_DataTable.Clone();
                    // Select applies the filter expression and sort string to current rows only;
                    // an empty filter or sort string means no filter or no sort.
                    DataRow[] drs = m_DataTable.Select(m_Filter, m_Sort, DataViewRowState.CurrentRows);

                    for (int i = 0; i < drs.Length; i++)
                    {
                        dt.ImportRow(drs[i]);
                    }
                }

                if (m_ColVisible != null)
                {
                    // When no filtering happened dt still points at the caller's table, so it is
                    // copied first to keep column removal off that table.
                    if (dt == m_DataTable) dt = m_DataTable.Copy();
                    List<bool> vlist = new List<bool>();
                    List<string> flist = new List<string>();
                    // Walking backward means removing column i never shifts the indices of columns
                    // not yet visited.
                    for (int i = m_ColVisible.Length - 1; i >= 0; i--)
                    {
                        if (!m_ColVisible[i])
                        {
                            DataColumn dc = dt.Columns[i];
                            dt.Columns.Remove(dc);
                        }
                        else
                        {
                            // Inserting at the front keeps the surviving flags and formats in the
                            // original column order, matching the columns left in dt.
                            vlist.Insert(0, m_ColVisible[i]);
                            flist.Insert(0, m_ColFormat[i]);
                        }
                    }
                    m_ColVisible = vlist.ToArray();
                    m_ColFormat = flist.ToArray();
                }

                // The original table is replaced only after all steps succeed.
                m_DataTable = dt;
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack are dropped, so
                // callers see ApplicationException.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(bool clearText)
        {
            // Resets per-layout state so that SetSize can recompute it. With clearText false,
            // existing header and body texts and alignments are kept, while widths, heights and
            // TextMax are still rebuilt.
            if (clearText)
            {
                m_HeaderTextAlign = new ContentAlignment[m_NofCol];
                m_TextAlign = new ContentAlignment[m_NofCol];
            }

            // Existing column widths and formats are kept, so fixed widths survive repeated
            // SetSize calls; only a missing array is created, zeroed.
            if (m_ColWidth == null) m_ColWidth = new float[m_NofCol];
            if (m_ColFormat == null) m_ColFormat = new string[m_NofCol];

            if (m_InnerVerticalLineVisible == null)
            {
                // One flag per boundary between columns, all visible by default; NofCol must be at
                // least 1 here, or the array size is negative and allocation throws.
                m_InnerVerticalLineVisible = new bool[m_NofCol - 1];
                for (int i = 0; i < m_InnerVerticalLineVisible.Length; i++)
                {
                    m_InnerVerticalLineVisible[i] = true;
                }
            }

            // Horizontal padding is tied to the current text width, replacing any SpaceW set
            // earlier.
            m_SpaceW = m_TextSize.Width;
            // With the default text height 2.5 and SpaceH 2 the default row height is 4.5.
            m_DefaultRowHeight = m_TextSize.Height + m_SpaceH;

            // The header height is computed only when still 0, so an explicitly set HeaderHeight
            // is kept.
            if (m_HeaderHeight == 0) m_HeaderHeight = m_HeaderTextSize.Height + m_SpaceH;
            // Height restarts at the header part; SetSize adds detail rows to it.
            m_Height = m_NofHeader * m_HeaderHeight;

            // Width restarts at 0 because SetSize adds every column width to it again.
            m_Width = 0;

            m_TextMax = new float[m_NofCol];

            if (clearText)
            {
                // Header texts start empty and header alignment defaults to MiddleCenter for each
                // column.
                m_HeaderText = new string[m_NofHeader, m_NofCol];
                for (int row = 0; row < m_NofHeader; row++)
                {
                    for (int col = 0; col < m_NofCol; col++)
                    {
                        m_HeaderText[row, col] = string.Empty;

                        if (clearText) m_HeaderTextAlign[col] = ContentAlignment.MiddleCenter;
                    }
                }

                // Body texts start empty, sized NofRow by NofCol, and body alignment defaults to
                // MiddleCenter.
                m_Text = new string[m_NofRow, m_NofCol];
                for (int row = 0; row < m_NofRow; row++)
                {
                    for (int col = 0; col < m_NofCol; col++)
                    {
                        m_Text[row, col] = string.Empty;

                        if (clearText) m_TextAlign[col] = ContentAlignment.MiddleCenter;
                    }
                }
            }
        }

        /// <summary>
        /// サイズを決定
        /// </summary>
        public void SetSize(bool clearText = true)
        {
            // Computes column widths, Width, Height, RowHeight, TextMax and, from a DataTable, the
            // header and body texts. Initialize must run first because it resets the totals this
            // method adds to.
            Initialize(clearText);
            // Raw content widths per column are measured before padding; zero ColWidth entries
            // become SpaceW + content + SpaceW, e.g. 2.5 + 6.25 + 2.5 = 11.25 for "12345" at size
            // 2.5.
            float[] colWidth = GetColWidth();

            // The field, not the lazy DataTable property, is tested, so a table built only from
            // Text arrays stays in this branch.
            if (m_DataTable == null)
            {
                for (int col = 0; col < m_NofCol; col++)
                {
                    if (m_ParentTable == null)
                    {
                        if (m_ColWidth[col] == 0) m_ColWidth[col] = (m_SpaceW + colWidth[col] + m_SpaceW);
                    }
                    else
                    {
                        // A child table takes the parent's width for parent column StartCol + col,
                        // so its columns line up under the parent's.
                        if (m_ColWidth[col] == 0) m_ColWidth[col] = m_ParentTable.ColWidth[m_StartCol + col];
                        // TextMax is copied from the parent when it has one; the child's own texts
                        // are then not measured below.
                        if (m_ParentTable.TextMax != null) m_TextMax[col] = m_ParentTable.TextMax[m_StartCol + col];
                    }

                    m_Width += m_ColWidth[col];
                }

                // Row height is fixed once here when not set; every detail row uses the same
                // height.
                if (m_RowHeight == 0) m_RowHeight = m_DefaultRowHeight;
                for (int row = 0; row < m_NofRow; row++)
                {
                    m_Height += m_RowHeight;

                    if (m_ParentTable == null)
                    {
                        for (int col = 0; col < m_NofCol; col++)
                        {
                            // Tracks the widest estimated text per column across all rows, using
                            // the same half-size-per-byte rule as drawing.
                            float max = 0.5f * m_TextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(m_Text[row, col]);
                            if (max > m_TextMax[col]) m_TextMax[col] = max;
                        }
                    }
                }
            }
            else
            {
                // In the DataTable branch the row height and detail height are settled before the
                // texts are read.
                if (m_RowHeight == 0) m_RowHeight = m_DefaultRowHeight;
                for (int row = 0; row < m_NofRow; row++)
                {
                    m_Height += m_RowHeight;
                }

                // Header rows are filled from each column's Caption split on '|', one part per
                // header row.
                for (int row = 0; row < m_NofHeader; row++)
                {
                    for (int col = 0; col < m_NofCol; col++)
                    {
                        string[] caption = m_DataTable.Columns[col].Caption.Split('|');
                        // When a caption has fewer parts than there are header rows, the row
                        // repeats the last part. For example, "Name" with 2 header rows fills
                        // both rows with "Name".
                        if (caption.Length > row)
                            m_HeaderText[row, col] = caption[row];
                        else
                            m_HeaderText[row, col] = caption[caption.Length - 1];
                    }
                }

                for (int col = 0; col < m_NofCol; col++)
                {
                    // Zero widths are auto-fitted the same way as in the array branch; fixed
                    // widths are kept and still added to Width.
                    if (m_ColWidth[col] == 0) m_ColWidth[col] = (m_SpaceW + colWidth[col] + m_SpaceW);
                    m_Width += m_ColWidth[col];
                }

                for (int row = 0; row < m_NofRow; row++)
                {
                    DataRow dr = m_DataTable.Rows[row];
                    for (int col = 0; col < m_NofCol; col++)
                    {
                        DataColumn dc = m_DataTable.Columns[col];
                        // DBNull cells are skipped, so they keep their previous text, empty after
                        // a clearing Initialize, and do not count toward TextMax.
                        if (dr[dc] != System.DBNull.Value)
                        {
                            m_Text[row, col] = dr[dc].ToString();

                            float max = 0.5f * m_TextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(m_Text[row, col]);
                            if (max > m_TextMax[col]) m_TextMax[col] = max;
                        }
                    }
                }
            }
        }
        #endregion

        #region "Lineの取得"
        /// <summary>
        /// 外部Lineの取得
        /// </summary>
        /// <param name="index">分割位置</param>
        public Lines GetOuterLines(int index = 0)
        {
            // Returns the four outer edges of one piece. For an undivided table this is the whole
            // table, for a divided one the piece at index, and for a child table the block below
            // its parent's last piece.
            try
            {
                Lines lines = new Lines();

                PointF leftTop = m_LeftTop;
                float total = m_Width;
                float total2 = m_Height;
                PointF sp;
                PointF ep;
                LineObject li;

                // With one piece, LeftTop, Width and Height are used directly and index is
                // ignored.
                if (m_NofDivide > 1)
                {
                    if (m_ParentTable == null)
                    {
                        // Piece index is shifted right by one piece width plus SpaceT per earlier
                        // piece; e.g. index 2 with Width 50 and SpaceT 1 starts 102 units right.
                        leftTop = new PointF(m_LeftTop.X + index * (m_Width + m_SpaceT), m_LeftTop.Y);

                        float height = m_NofHeader * m_HeaderHeight;
                        // Counts the rows this piece actually holds, stopping at the last table
                        // row. With 10 rows, 4 per piece and index 2, DivideRow[2] = 8 gives rows
                        // 8 and 9, so the piece is 2 rows tall.
                        for (int i = 0; i < m_NofDividedRow; i++)
                        {
                            if (m_DivideRow[index] + i > m_NofRow - 1)
                            {
                                break;
                            }
                            height += m_RowHeight;
                        }
                        total2 = height;
                    }
                    else
                    {
                        // A child table starts at the parent's NextPoint, the bottom-left of the
                        // parent's last piece.
                        leftTop = m_ParentTable.NextPoint;

                        // Shifts right by the parent's widths of the columns before StartCol so
                        // the child sits under its matching parent columns.
                        if (m_StartCol > 0)
                        {
                            float x = 0;
                            for (int c = 0; c < m_StartCol; c++)
                            {
                                x += m_ParentTable.ColWidth[c];
                            }
                            leftTop = new PointF(leftTop.X + x, leftTop.Y);
                        }

                        // A child's height is its header plus the parent's rows per piece,
                        // independent of index.
                        float y = m_NofHeader * m_HeaderHeight;
                        for (int i = 0; i < m_ParentTable.NofDividedRow; i++)
                        {
                            y += m_RowHeight;
                        }
                        total2 = y;
                    }
                }

                // The edges are emitted in order top, right, bottom, left, each starting where the
                // previous one ended.
                sp = leftTop;
                ep = new PointF(leftTop.X + total, leftTop.Y);
                li = new LineObject(sp, ep, m_Name, m_OuterColor, m_OuterWidth, m_OuterStyle, m_Layer);
                lines.Add(li);

                sp = ep;
                ep = new PointF(leftTop.X + total, leftTop.Y - total2);
                li = new LineObject(sp, ep, m_Name, m_OuterColor, m_OuterWidth, m_OuterStyle, m_Layer);
                lines.Add(li);

                sp = ep;
                ep = new PointF(leftTop.X, leftTop.Y - total2);
                li = new LineObject(sp, ep, m_Name, m_OuterColor, m_OuterWidth, m_OuterStyle, m_Layer);
                lines.Add(li);

                sp = ep;
                ep = leftTop;
                li = new LineObject(sp, ep, m_Name, m_OuterColor, m_OuterWidth, m_OuterStyle, m_Layer);
                lines.Add(li);

                return lines;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 内部Lineの取得
        /// </summary>
        /// <param name="index">分割位置</param>
        public Lines GetInnerLines(int index = 0)
        {
            // Returns the inner grid lines of one piece, honoring merge cells and the visibility
            // flags. The origin and piece height follow the same rules as GetOuterLines.
            try
            {
                Lines lines = new Lines();

                PointF sp = PointF.Empty;
                PointF ep = PointF.Empty;
                LineObject li = null;

                PointF leftTop = m_LeftTop;
                float total = m_Width;
                float total2 = m_Height;

                // This origin and height logic matches GetOuterLines so inner lines stay inside
                // that piece's border.
                if (m_NofDivide > 1)
                {
                    if (m_ParentTable == null)
                    {
                        leftTop = new PointF(m_LeftTop.X + index * (m_Width + m_SpaceT), m_LeftTop.Y);

                        float height = m_NofHeader * m_HeaderHeight;
                        for (int i = 0; i < m_NofDividedRow; i++)
                        {
                            if (m_DivideRow[index] + i > m_NofRow - 1)
                            {
                                break;
                            }
                            height += m_RowHeight;
                        }
                        total2 = height;
                    }
                    else
                    {
                        leftTop = m_ParentTable.NextPoint;

                        if (m_StartCol > 0)
                        {
                            float x = 0;
                            for (int c = 0; c < m_StartCol; c++)
                            {
                                x += m_ParentTable.ColWidth[c];
                            }
                            leftTop = new PointF(leftTop.X + x, leftTop.Y);
                        }

                        float y = m_NofHeader * m_HeaderHeight;
                        for (int i = 0; i < m_ParentTable.NofDividedRow; i++)
                        {
                            y += m_RowHeight;
                        }
                        total2 = y;
                    }
                }

                // Every piece repeats the full header, so header lines are drawn at the same
                // relative rows for each index.
                for (int r = 0; r < m_NofHeader; r++)
                {
                    if (m_HeaderMergeCells.Count == 0)
                    {
                        sp = new PointF(leftTop.X, leftTop.Y - ((r + 1) * m_HeaderHeight));
                        ep = new PointF(leftTop.X + total, leftTop.Y - ((r + 1) * m_HeaderHeight));
                        li = new LineObject(sp, ep, m_Name, m_InnerColor, m_HeaderHorizontalWidth, m_HeaderHorizontalStyle, m_Layer);
                        lines.Add(li);
                    }
                    else
                    {
                        float x = leftTop.X;
                        float y = leftTop.Y - ((r + 1) * m_HeaderHeight);
                        for (int c = 0; c < m_NofCol; c++)
                        {
                            // Header rows are not split across pieces, so r and c index the merge
                            // list directly; lines inside a merged block are hidden as in
                            // InnerLines.
                            MergeCell mc = m_HeaderMergeCells.Find(delegate(MergeCell p) { return (p.RowStart <= r && r < p.RowEnd) && (p.ColStart <= c && c <= p.ColEnd); });

                            if (mc == null)
                            {
                                sp = new PointF(x, y);
                                ep = new PointF(x + m_ColWidth[c], y);
                                li = new LineObject(sp, ep, m_Name, m_InnerColor, m_HeaderHorizontalWidth, m_HeaderHorizontalStyle, m_Layer);
                                lines.Add(li);
                            }

                            x += m_ColWidth[c];
                        }
                    }
                }
                // Header verticals are drawn at each column boundary over all header rows when
                // there are no header merges, otherwise one header row at a time.
                if (m_HeaderMergeCells.Count == 0)
                {
                    float x = leftTop.X;
                    for (int col = 0; col < m_NofCol - 1; col++)
                    {
                        x += m_ColWidth[col];
                        sp = new PointF(x, leftTop.Y);
                        ep = new PointF(x, leftTop.Y - (m_NofHeader * m_HeaderHeight));
                        li = new LineObject(sp, ep, m_Name, m_InnerColor, m_HeaderHorizontalWidth, m_HeaderHorizontalStyle, m_Layer);
                        lines.Add(li);
                    }
                }
                else
                {
                    float x = leftTop.X;
                    for (int col = 0; col < m_NofCol - 1; col++)
                    {
                        float y = leftTop.Y;
                        x += m_ColWidth[col];
                        for (int row = 0; row < m_NofHeader; row++)
                        {
                            // A segment right of col in header row row is hidden when ColStart <=
                            // col < ColEnd.
                            MergeCell mc = m_HeaderMergeCells.Find(delegate(MergeCell p) { return (p.ColStart <= col && col < p.ColEnd) && (p.RowStart <= row && row <= p.RowEnd); });

                            if (mc == null)
                            {
                                sp = new PointF(x, y);
                                ep = new PointF(x, y - m_HeaderHeight);
                                li = new LineObject(sp, ep, m_Name, m_InnerColor, m_HeaderHorizontalWidth, m_HeaderHorizontalStyle, m_Layer);
                                lines.Add(li);
                            }
                            y -= m_HeaderHeight;
                        }
                    }
                }
                // Rows in this piece: every piece but the last gets the full rows per piece and
                // the last gets the rest; with 10 rows and 4 per piece, index 2 gets 10 - 8 = 2.
                int nofRow = m_NofRow;
                if (m_NofDivide>1)
                {
                    int nofDividedRow = m_NofDividedRow;
                    if (m_ParentTable != null) nofDividedRow = m_ParentTable.NofDividedRow;

                    // A child table uses its parent's rows per piece so that its pieces match the
                    // parent's.
                    if (index < m_NofDivide - 1)
                        nofRow = nofDividedRow;
                    else
                        nofRow = m_NofRow - index * nofDividedRow;
                }

                if (nofRow > 0)
                {
                    float y = leftTop.Y - (m_NofHeader * m_HeaderHeight);
                    if (m_MergeCells.Count == 0)
                    {
                        for (int row = 0; row < nofRow - 1; row++)
                        {
                            y -= m_RowHeight;
                            if (m_InnerHorizontalLineVisible)
                            {
                                sp = new PointF(leftTop.X, y);
                                ep = new PointF(leftTop.X + total, y);
                                li = new LineObject(sp, ep, m_Name, m_InnerColor, m_InnerWidth, m_InnerStyle, m_Layer);
                                lines.Add(li);
                            }
                        }
                    }
                    else
                    {
                        // Horizontals are drawn between rows only, so a piece of n rows gets n - 1
                        // lines; the bottom edge comes from the outer lines.
                        for (int row = m_StartRow; row < nofRow - 1; row++)
                        {
                            // Converts the piece-local row to a table row so merge spans, which
                            // use table rows, match; with 4 rows per piece, local row 1 of index 2
                            // is table row 9.
                            int r = row + index * m_NofDividedRow;

                            float x = leftTop.X;
                            y -= m_RowHeight;
                            if (m_InnerHorizontalLineVisible)
                            {
                                for (int c = 0; c < m_NofCol; c++)
                                {
                                    MergeCell mc = m_MergeCells.Find(delegate(MergeCell p)
                                    { return (p.RowStart <= r && r < p.RowEnd) && (p.ColStart <= c && c <= p.ColEnd); });

                                    if (mc == null)
                                    {
                                        sp = new PointF(x, y);
                                        ep = new PointF(x + m_ColWidth[c], y);
                                        li = new LineObject(sp, ep, m_Name, m_InnerColor, m_InnerWidth, m_InnerStyle, m_Layer);
                                        lines.Add(li);
                                    }

                                    x += m_ColWidth[c];
                                }
                            }
                        }
                    }
                }

                if (m_NofCol > 0)
                {
                    float x = leftTop.X;
                    float height = m_NofHeader * m_HeaderHeight;

                    if (m_MergeCells.Count == 0)
                    {
                        float y = leftTop.Y - height;
                        for (int col = 0; col < m_NofCol - 1; col++)
                        {
                            x += m_ColWidth[col];
                            // Without merges each visible boundary is one segment from the header
                            // bottom down to the piece's computed bottom.
                            if (m_InnerVerticalLineVisible[col])
                            {
                                sp = new PointF(x, y);
                                ep = new PointF(x, y - (total2 - height));
                                li = new LineObject(sp, ep, m_Name, m_InnerColor, m_InnerWidth, m_InnerStyle, m_Layer);
                                lines.Add(li);
                            }
                        }
                    }
                    else
                    {
                        for (int col = 0; col < m_NofCol - 1; col++)
                        {
                            x += m_ColWidth[col];

                            if (m_InnerVerticalLineVisible[col])
                            {
                                float y = leftTop.Y - height;
                                for (int row = 0; row < nofRow; row++)
                                {
                                    int r = row + index * m_NofDividedRow;

                                    // The vertical after col is hidden for rows inside a merge
                                    // where ColStart <= col < ColEnd; other rows get a one-row
                                    // segment.
                                    MergeCell mc = m_MergeCells.Find(delegate(MergeCell p) { return (p.RowStart <= r && r <= p.RowEnd) && (p.ColStart <= col && col < p.ColEnd); });

                                    if (mc == null)
                                    {
                                        sp = new PointF(x, y);
                                        ep = new PointF(x, y - m_RowHeight);
                                        li = new LineObject(sp, ep, m_Name, m_InnerColor, m_InnerWidth, m_InnerStyle, m_Layer);
                                        lines.Add(li);
                                    }

                                    y -= m_RowHeight;
                                }
                            }
                        }
                    }
                }

                return lines;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region "文字列の取得"
        /// <summary>
        /// ヘッダ文字列の取得
        /// </summary>
        /// <param name="index">分割位置</param>
        public Strings GetHeaderTexts(int index = 0)
        {
            // Returns header strings for the piece at index, repeating the same header on every
            // piece. Only the X origin moves with index, and ParentTable is not consulted here.
            try
            {
                Strings strings = new Strings();

                PointF leftTop = m_LeftTop;
                // Index 0 uses LeftTop unchanged; later pieces shift right by one piece width plus
                // SpaceT each.
                if (index > 0)
                {
                    leftTop = new PointF(m_LeftTop.X + index * (m_Width + m_SpaceT), m_LeftTop.Y);
                }

                if (m_HeaderMergeCells.Count == 0)
                {
                    for (int r = 0; r < m_NofHeader; r++)
                    {
                        float width = 0;
                        // The Y origin is taken from LeftTop directly, since every piece shares
                        // the same top.
                        float y = m_LeftTop.Y - (m_HeaderHeight / 2) - (r * m_HeaderHeight) + (m_HeaderTextSize.Height / 2);
                        for (int c = 0; c < m_NofCol; c++)
                        {
                            string s = m_HeaderText[r, c];
                            float len = 0.5f * m_HeaderTextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);

                            float x = leftTop.X + width + (m_ColWidth[c] / 2) - (len / 2);
                            if (m_HeaderTextAlign[c].ToString().IndexOf("Left") != -1)
                                x = leftTop.X + width + m_SpaceW;
                            else if (m_HeaderTextAlign[c].ToString().IndexOf("Right") != -1)
                                x = leftTop.X + width + m_ColWidth[c] - len - m_SpaceW;

                            PointF point = new PointF(x, y);
                            StringObject so = new StringObject(s, point, 0, m_HeaderFont, m_HeaderTextColor, m_Layer);

                            strings.Add(so);

                            width += m_ColWidth[c];
                        }
                    }
                }
                else
                {
                    for (int r = 0; r < m_NofHeader; r++)
                    {
                        float width = 0;
                        for (int c = 0; c < m_NofCol; c++)
                        {
                            bool flag = true;
                            string s = m_HeaderText[r, c];
                            float len = 0.5f * m_HeaderTextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);
                            float x = leftTop.X + width + (m_ColWidth[c] / 2) - (len / 2);
                            if (m_HeaderTextAlign[c].ToString().IndexOf("Left") != -1)
                                x = leftTop.X + width + m_SpaceW;
                            else if (m_HeaderTextAlign[c].ToString().IndexOf("Right") != -1)
                                x = leftTop.X + width + m_ColWidth[c] - len - m_SpaceW;
                            
                            float y = m_LeftTop.Y - (m_HeaderHeight / 2) - (r * m_HeaderHeight) + (m_HeaderTextSize.Height / 2);
                            MergeCell mc = m_HeaderMergeCells.Find(delegate(MergeCell p) { return (p.RowStart <= r && r <= p.RowEnd) && (p.ColStart <= c && c <= p.ColEnd); });

                            if (mc != null)
                            {
                                // Only the top-left cell of a merge emits text, and the merge's
                                // own Text replaces the cell text.
                                flag = (r == mc.RowStart && c == mc.ColStart);
                                s = mc.Text;
                                len = 0.5f * m_HeaderTextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);
                                
                                float hw = 0;
                                for (int i = mc.ColStart; i <= mc.ColEnd; i++)
                                {
                                    hw += m_ColWidth[i];
                                }

                                if (mc.TextAlign.ToString().IndexOf("Left") != -1)
                                    x = leftTop.X + width + m_SpaceW;
                                else if (mc.TextAlign.ToString().IndexOf("Right") != -1)
                                    x = leftTop.X + width + hw - len - m_SpaceW;
                                else
                                    x = leftTop.X + width + (hw / 2) - (len / 2);

                                // The merged height sums RowHeight per spanned row; Top alignment
                                // keeps the single-row y computed above.
                                float hh = 0;
                                for (int i = mc.RowStart; i <= mc.RowEnd; i++)
                                {
                                    hh += m_RowHeight;
                                }

                                if (mc.TextAlign.ToString().IndexOf("Middle") != -1)
                                    y = m_LeftTop.Y - (r * m_HeaderHeight) - (hh / 2) + (m_HeaderTextSize.Height / 2);
                                else if (mc.TextAlign.ToString().IndexOf("Bottom") != -1)
                                    y = m_LeftTop.Y - (r * m_HeaderHeight) - hh + (m_HeaderTextSize.Height);
                            }
                            if (flag)
                            {
                                PointF point = new PointF(x, y);
                                StringObject so = new StringObject(s, point, 0, m_HeaderFont, m_HeaderTextColor, m_Layer);
                                strings.Add(so);
                            }
                            width += m_ColWidth[c];
                        }
                    }
                }

                return strings;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// 文字列の取得
        /// </summary>
        /// <param name="index">分割位置</param>
        public Strings GetTexts(int index = 0)
        {
            // Returns body strings for the piece at index. Text, format and alignment are read per
            // table row, and merges are matched on table rows.
            try
            {
                Strings strings = new Strings();

                PointF leftTop = m_LeftTop;
                int nofRow = m_NofRow;
                int nofDividedRow = m_NofDividedRow;

                if (m_NofDivide > 1)
                {
                    if (m_ParentTable == null)
                    {
                        leftTop = new PointF(m_LeftTop.X + index * (m_Width + m_SpaceT), m_LeftTop.Y);

                        // The last piece gets the remaining rows, e.g. 10 rows with 4 per piece
                        // leaves 2 for index 2.
                        if (index < m_NofDivide - 1)
                            nofRow = nofDividedRow;
                        else
                            nofRow = m_NofRow - index * nofDividedRow;
                    }
                    else
                    {
                        // A child table starts at the parent's NextPoint shifted by the parent's
                        // widths before StartCol, the same as in the line methods; nofRow stays at
                        // all of its own rows.
                        leftTop = m_ParentTable.NextPoint;

                        if (m_StartCol > 0)
                        {
                            float x = 0;
                            for (int c = 0; c < m_StartCol; c++)
                            {
                                x += m_ParentTable.ColWidth[c];
                            }
                            leftTop = new PointF(leftTop.X + x, leftTop.Y);
                        }
                    }
                }

                float height = 0;

                if (m_MergeCells.Count == 0)
                {
                    for (int row = 0; row < nofRow; row++)
                    {
                        float width = 0;
                        // Without merges the vertical centering uses HeaderTextSize height. With
                        // Top 100, one header of 4.5, row height 4.5 and text height 2.5, row 0
                        // sits at 100 - 4.5 - 2.25 + 1.25 = 94.5.
                        float y = leftTop.Y - (m_NofHeader * m_HeaderHeight) - height - (m_RowHeight / 2) + (m_HeaderTextSize.Height / 2);
                        for (int col = 0; col < m_NofCol; col++)
                        {
                            // Piece-local row plus index times rows per piece selects the table
                            // row; with 4 per piece, local row 0 of index 1 reads table row 4.
                            string s = m_Text[row + index * nofDividedRow, col];
                            string f = m_ColFormat[col];

                            float d;
                            // Only text that parses as a float is formatted, and only when the
                            // column has a non-empty format.
                            if (float.TryParse(s, out d))
                            {
                                if (f != null && f != string.Empty)
                                {
                                    s = d.ToString(f);
                                }
                            }

                            float len = 0.5f * m_TextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);

                            float x = leftTop.X + width + (m_ColWidth[col] / 2) - (len / 2);
                            if (m_TextAlign[col].ToString().IndexOf("Left") != -1)
                                x = leftTop.X + width + m_SpaceW;
                            else if (m_TextAlign[col].ToString().IndexOf("Right") != -1)
                                x = leftTop.X + width + m_ColWidth[col] - len - m_SpaceW;

                            PointF point = new PointF(x, y);
                            Color color = m_TextColor;
                            // CellColor is indexed with the piece-local row, not the table row
                            // used for the text.
                            if (m_CellColor != null) color = m_CellColor[row, col];
                            StringObject so = new StringObject(s, point, 0, m_Font, color, m_Layer);
                            strings.Add(so);

                            width += m_ColWidth[col];
                        }
                        height += m_RowHeight;
                    }
                }
                else
                {
                    for (int row = 0; row < nofRow; row++)
                    {
                        float width = 0;
                        
                        // r is the table row used for the merge lookup, the text and the merge
                        // anchor test.
                        int r = row + index * nofDividedRow;
                        for (int col = 0; col < m_NofCol; col++)
                        {
                            MergeCell mc = m_MergeCells.Find(delegate(MergeCell p) { return (p.RowStart <= r && r <= p.RowEnd) && (p.ColStart <= col && col <= p.ColEnd); });

                            bool flag = true;
                            string s = m_Text[r, col];
                            string f = m_ColFormat[col];

                            float d;
                            if (float.TryParse(s, out d))
                            {
                                if (f != null && f != string.Empty)
                                {
                                    s = d.ToString(f);
                                }
                            }

                            float len = 0.5f * m_TextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);
                            float x = leftTop.X + width + (m_ColWidth[col] / 2) - (len / 2);
                            if (m_TextAlign[col].ToString().IndexOf("Left") != -1)
                                x = leftTop.X + width + m_SpaceW;
                            else if (m_TextAlign[col].ToString().IndexOf("Right") != -1)
                                x = leftTop.X + width + m_ColWidth[col] - len - m_SpaceW;
                            
                            float y = leftTop.Y - (m_NofHeader * m_HeaderHeight) - height - (m_RowHeight / 2) + (m_TextSize.Height / 2);

                            if (mc != null)
                            {
                                // The merged text is emitted once at the merge's top-left table
                                // cell, aligned across the summed width and height of the span.
                                flag = (r == mc.RowStart && col == mc.ColStart);
                                s = mc.Text;

                                len = 0.5f * m_TextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);

                                float hw = 0;
                                for (int i = mc.ColStart; i <= mc.ColEnd; i++)
                                {
                                    hw += m_ColWidth[i];
                                }

                                if (mc.TextAlign.ToString().IndexOf("Left") != -1)
                                    x = leftTop.X + width + m_SpaceW;
                                else if (mc.TextAlign.ToString().IndexOf("Right") != -1)
                                    x = leftTop.X + width + hw - len - m_SpaceW;
                                else
                                    x = leftTop.X + width + (hw / 2) - (len / 2);

                                float hh = 0;
                                for (int i = mc.RowStart; i <= mc.RowEnd; i++)
                                {
                                    hh += m_RowHeight;
                                }

                                if (mc.TextAlign.ToString().IndexOf("Middle") != -1)
                                    y = leftTop.Y - (m_NofHeader * m_HeaderHeight) - height - (hh / 2) + (m_TextSize.Height / 2);
                                else if (mc.TextAlign.ToString().IndexOf("Bottom") != -1)
                                    y = leftTop.Y - (m_NofHeader * m_HeaderHeight) - height - hh + (m_TextSize.Height);
                            }
                            if (flag)
                            {
                                PointF point = new PointF(x, y);
                                Color color = m_TextColor;
                                if (m_CellColor != null) color = m_CellColor[row, col];
                                StringObject so = new StringObject(s, point, 0, m_Font, color, m_Layer);
                                strings.Add(so);
                            }
                            width += m_ColWidth[col];
                        }
                        height += m_RowHeight;
                    }
                }

                return strings;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 文字列の長さの取得
        /// </summary>
        public int[] GetTextLength(bool usePipe = false)
        {
            // Returns, per column, the largest Shift_JIS byte count among the bottom header row
            // and all body cells.
            try
            {
                int[] len = new int[m_NofCol];

                if (m_NofHeader > 0 && m_HeaderText != null)
                {
                    for (int c = 0; c < m_NofCol; c++)
                    {
                        // Only the bottom header row is measured, since upper rows may hold group
                        // labels spanning several columns.
                        string s = m_HeaderText[m_NofHeader - 1, c];
                        int plen = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);

                        if (plen > len[c]) len[c] = plen;
                    }
                }

                if (m_Text != null)
                {
                    for (int c = 0; c < m_NofCol; c++)
                    {
                        for (int r = 0; r < m_NofRow; r++)
                        {
                            string s = m_Text[r, c];
                            // With usePipe, a cell is measured by its longest '|' part, so
                            // "AB|CDEF" counts 4 instead of 7.
                            if (usePipe && s.IndexOf("|") != -1)
                            {
                                string[] p = s.Split('|');
                                for (int i = 0; i < p.Length; i++)
                                {
                                    int plen = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(p[i]);
                                    if (plen > len[c]) len[c] = plen;
                                }
                            }
                            else
                            {
                                int plen = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);
                                if (plen > len[c]) len[c] = plen;
                            }
                        }
                    }
                }

                return len;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 列幅を求める
        /// </summary>
        private float[] GetColWidth()
        {
            // Returns raw estimated content widths per column without padding; SetSize adds SpaceW
            // on both sides.
            float[] width = new float[m_NofCol];

            if (m_DataTable == null)
            {
                for (int r = 0; r < m_NofHeader; r++)
                {
                    for (int c = 0; c < m_NofCol; c++)
                    {
                        // Only the bottom header row is measured, matching GetTextLength.
                        if (r == m_NofHeader - 1)
                        {
                            string s = m_HeaderText[r, c];
                            float len = 0.5f * m_HeaderTextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);
                            if (len > width[c]) width[c] = len;
                        }
                    }
                }
                for (int c = 0; c < m_NofCol; c++)
                {
                    for (int r = 0; r < m_NofRow; r++)
                    {
                        if (m_Text != null)
                        {
                            float len = 0.5f * m_TextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(m_Text[r, c]);
                            if (len > width[c]) width[c] = len;
                        }
                    }
                }
            }
            else
            {
                for (int r = 0; r < m_DataTable.Rows.Count; r++)
                {
                    DataRow dr = m_DataTable.Rows[r];
                    for (int c = 0; c < m_DataTable.Columns.Count; c++)
                    {
                        DataColumn dc = m_DataTable.Columns[c];
                        // Only the last '|' part of a caption, the bottom header row, is measured,
                        // and it is checked once per data row.
                        if (dc.Caption != string.Empty)
                        {
                            string[] caption = dc.Caption.Split('|');
                            string s = caption[caption.Length-1];
                            float len = 0.5f * m_HeaderTextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);
                            if (len > width[c]) width[c] = len;
                        }

                        // DBNull cells contribute nothing; other values are measured through
                        // ToString with the body text size.
                        if (dr[dc] != System.DBNull.Value)
                        {
                            string s = dr[dc].ToString();
                            float len = 0.5f * m_TextSize.Width * System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(s);
                            if (len > width[c]) width[c] = len;
                        }
                    }
                }
            }

            return width;
        }
        /// <summary>
        /// 指定区間の幅
        /// </summary>
        public float GetWidth(int startCol, int endCol)
        {
            // Equal indices give 0; otherwise columns sc through ec inclusive are summed, so with
            // widths {10, 20, 30} GetWidth(2, 0) returns 60.
            if (startCol == endCol) return 0;

            float width = 0;
            int sc = startCol;
            int ec = endCol;

            // Reversed arguments are swapped, so the result does not depend on argument order.
            if (startCol > endCol)
            {
                sc = endCol;
                ec = startCol;
            }

            // An index outside 0..NofCol - 1 at either end returns 0 rather than a partial sum.
            if (0 <= sc && sc < m_NofCol && 0 <= ec && ec < m_NofCol)
            {
                for (int c = sc; c <= ec; c++)
                {
                    width += m_ColWidth[c];
                }
            }

            return width;
        }
        /// <summary>
        /// テーブルセルY座標を取得
        /// </summary>
        public float GetYofText(int row)
        {
            // Returns the text anchor Y for a detail row, the same formula GetTexts uses with
            // merges; row 0 with Top 100, header 4.5, row height 4.5 and text height 2.5 gives
            // 94.5.
            float height = m_NofHeader * m_HeaderHeight;
            for (int i = 0; i < row; i++)
            {
                height += m_RowHeight;
            }
            float y = m_LeftTop.Y - height - (m_RowHeight / 2) + (m_TextSize.Height / 2);

            return y;
        }

        /// <summary>
        /// 分割
        /// </summary>
        /// <param name="n">分割数</param>
        public void Divide(int n)
        {
            // Splits rows into n side-by-side pieces by filling NofDivide, NofDividedRow and
            // DivideRow; n below 1 leaves everything unchanged.
            if (n < 1) return;

            m_NofDivide = n;
            m_DivideRow = new int[m_NofDivide];

            m_DivideRow[0] = 0;

            int nofRow = m_NofRow;
            // Rows of the first added table are counted into the split so the added rows are
            // distributed along with this table's.
            if (m_AddedTables.Count > 0) nofRow += m_AddedTables[0].NofRow;

            // Rows per piece are rounded up: 10 rows into 3 pieces gives 10 / 3 = 3, remainder 1,
            // so 4 per piece.
            m_NofDividedRow = nofRow / m_NofDivide;
            if (nofRow % m_NofDivide != 0) m_NofDividedRow++;

            // Piece start rows step by rows per piece, so 4 per piece gives {0, 4, 8}; the last
            // piece may hold fewer rows.
            for (int i = 1; i < m_NofDivide; i++)
            {
                m_DivideRow[i] = m_DivideRow[i - 1] + m_NofDividedRow;
            }

            // Each added table gets the same piece count so its layout splits alongside this one.
            for (int i = 0; i < m_AddedTables.Count; i++)
            {
                m_AddedTables[i].NofDivide = m_NofDivide;
            }
        }

        /// <summary>
        /// テーブルを作成
        /// </summary>
        public void CreateDataTable()
        {
            // Rebuilds m_DataTable from the Text and HeaderText arrays, creating a column per
            // table column and a row per text row. Errors are rethrown as ApplicationException
            // with the message only.
            DataColumn dc = null;

            try
            {
                m_DataTable = new DataTable();

                List<int> boolCol = new List<int>();

                // A column becomes Boolean only if every row reads "TRUE" or "FALSE" ignoring
                // case; the first other value breaks out, and with no rows no column is Boolean.
                for (int col = 0; col < m_NofCol; col++)
                {
                    for (int row = 0; row < m_NofRow; row++)
                    {
                        if (m_Text[row, col].ToUpper() != "TRUE" &&
                            m_Text[row, col].ToUpper() != "FALSE") break;
                        if (row == m_NofRow - 1) boolCol.Add(col);
                    }
                }

                for (int col = 0; col < m_NofCol; col++)
                {
                    // Column names are "Col" plus the column index; all non-Boolean columns are
                    // typed as strings.
                    if (!boolCol.Contains(col))
                        dc = new DataColumn("Col" + col.ToString(), Type.GetType("System.String"));
                    else
                        dc = new DataColumn("Col" + col.ToString(), Type.GetType("System.Boolean"));

                    dc.Caption = string.Empty;

                    // Header rows are joined with '|' into the caption, the form that SetSize and
                    // GetColWidth split apart again.
                    for (int row = 0; row < m_NofHeader; row++)
                    {
                        dc.Caption += m_HeaderText[row, col];
                        if (row < m_NofHeader - 1) dc.Caption += "|";
                    }
                    m_DataTable.Columns.Add(dc);
                }

                for (int row = 0; row < m_NofRow; row++)
                {
                    DataRow dr = m_DataTable.NewRow();

                    for (int col = 0; col < m_NofCol; col++)
                    {
                        dc = m_DataTable.Columns[col];
                        // Each text cell is stored as its string, including empty strings.
                        dr[dc] = m_Text[row, col];
                    }

                    m_DataTable.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (dc != null) dc.Dispose();
            }
        }

        /// <summary>
        /// 複製
        /// </summary>
        public TableObject Clone()
        {
            // Returns a copy sharing the DataTable, ColWidth, text and alignment arrays by
            // reference; merge lists, added tables, division settings, column formats, Width and
            // Height are not copied, so SetSize and Divide must run on the copy before drawing.
            TableObject ncp = new TableObject();

            ncp.DataTable = m_DataTable;
            ncp.LeftTop = m_LeftTop;
            ncp.Name = m_Name;
            ncp.Tag = m_Tag;
            ncp.Layer = m_Layer;
            ncp.Locked = m_Locked;
            ncp.NofHeader = m_NofHeader;
            ncp.NofRow = m_NofRow;
            ncp.NofCol = m_NofCol;

            ncp.LeftTop = m_LeftTop;
            ncp.HeaderHeight = m_HeaderHeight;
            ncp.RowHeight = m_RowHeight;
            ncp.ColWidth = m_ColWidth;

            ncp.HeaderText = m_HeaderText;
            ncp.Text = m_Text;
            ncp.HeaderTextAlign = m_HeaderTextAlign;
            ncp.TextAlign = m_TextAlign;

            ncp.OuterStyle = m_OuterStyle;
            ncp.InnerStyle = m_InnerStyle;
            ncp.HeaderHorizontalStyle = m_HeaderHorizontalStyle;
            ncp.HeaderVerticalStyle = m_HeaderVerticalStyle;

            ncp.OuterWidth = m_OuterWidth;
            ncp.InnerWidth = m_InnerWidth;
            ncp.HeaderHorizontalWidth = m_HeaderHorizontalWidth;
            ncp.HeaderVerticalWidth = m_HeaderVerticalWidth;

            ncp.OuterColor = m_OuterColor;
            ncp.InnerColor = m_InnerColor;
            ncp.HeaderTextColor = m_HeaderTextColor;
            ncp.TextColor = m_TextColor;
            if (m_CellColor != null)
            {
                ncp.CellColor = new Color[m_CellColor.GetLength(0), m_CellColor.GetLength(1)];
                // The CellColor setter fills the new array with TextColor, so the copy must come
                // after it to carry the per-cell colors over.
                Array.Copy(m_CellColor, ncp.CellColor, m_CellColor.Length);
            }

            // Sizes and fonts are assigned to fields directly because the property setters rebuild
            // one from the other and could change the copied values.
            ncp.m_HeaderTextSize = m_HeaderTextSize;
            ncp.m_TextSize = m_TextSize;
            ncp.m_HeaderFont = m_HeaderFont;
            ncp.m_Font = m_Font;

            // Info is copied through HashtableEx.Clone instead of sharing the instance.
            ncp.Info = m_Info.Clone();

            return ncp;
        }
    }
}
