// DXF 部品 (Dxf.dll, 製品コード DXFPRO) の代替: 作者の別売部品で、その実装はここに無い。
// Escape の SYRALIO.Drawing.WriteDxf が呼ぶメンバーだけを持ち、ASCII DXF (R12, AC1009) を書く。
// Read で読んだテンプレートの HEADER・TABLES・BLOCKS・ENTITIES はそのまま残し、
// 線・円・円弧・文字は ENTITIES に、寸法は無名ブロック *D と DIMENSION に、
// ハッチングは無名ブロック *X と INSERT に書き足す。使われた画層・線種・文字スタイル・
// 寸法スタイルが表に無ければ追加する。文字コードは Shift_JIS、テンプレートは R12 の ASCII DXF。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SYRALIO
{
    public class Dxf
    {
        #region フィールド

        private float m_Scale = 1;
        private string m_DimensionStyle = string.Empty;
        private float m_DimensionOffset = 0;
        private float m_DimensionExtLength = 0;
        private bool m_DimensionUseText = false;

        private DxfEntities m_Entities = new DxfEntities();
        private DxfBlocks m_Blocks = new DxfBlocks();

        // テンプレートのセクション (HEADER・TABLES 以外はグループの並びのまま)
        private List<DxfPair> m_Header = new List<DxfPair>();
        private List<DxfTable> m_Tables = new List<DxfTable>();
        private List<DxfSection> m_Sections = new List<DxfSection>();

        // 表の並び順 (LAYER より前に LTYPE が要る)
        private static readonly string[] m_TableOrder = { "VPORT", "LTYPE", "LAYER", "STYLE", "VIEW", "UCS", "APPID", "DIMSTYLE", "BLOCK_RECORD" };

        internal static readonly Encoding ShiftJis = Encoding.GetEncoding(932);

        #endregion

        #region プロパティ

        /// <summary>
        /// 縮尺: 文字高・寸法の離れ・補助線長・ハッチングのピッチ (用紙上の mm) に掛けて図面の長さにする
        /// </summary>
        public float Scale
        {
            get { return m_Scale; }
            set { m_Scale = value; }
        }
        public string DimensionStyle
        {
            get { return m_DimensionStyle; }
            set { m_DimensionStyle = value; }
        }
        /// <summary>
        /// 測点から寸法線までの離れ (用紙上の mm)
        /// </summary>
        public float DimensionOffset
        {
            get { return m_DimensionOffset; }
            set { m_DimensionOffset = value; }
        }
        /// <summary>
        /// 補助線の長さ (用紙上の mm)。寸法ごとの比率を掛けて寸法線から測点側へ引く
        /// </summary>
        public float DimensionExtLength
        {
            get { return m_DimensionExtLength; }
            set { m_DimensionExtLength = value; }
        }
        /// <summary>
        /// true: 寸法値に渡された文字列を使う、false: 測った長さを書く
        /// </summary>
        public bool DimensionUseText
        {
            get { return m_DimensionUseText; }
            set { m_DimensionUseText = value; }
        }
        public DxfEntities Entities
        {
            get { return m_Entities; }
        }
        public DxfBlocks Blocks
        {
            get { return m_Blocks; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 図形とテンプレートを消し、既定のヘッダーにする
        /// </summary>
        public void Initialize()
        {
            m_Entities = new DxfEntities();
            m_Blocks = new DxfBlocks();
            m_Tables = new List<DxfTable>();
            m_Sections = new List<DxfSection>();
            m_Header = new List<DxfPair>();
            m_Header.Add(new DxfPair(9, "$ACADVER"));
            m_Header.Add(new DxfPair(1, "AC1009"));
            m_Header.Add(new DxfPair(9, "$DWGCODEPAGE"));
            m_Header.Add(new DxfPair(3, "ANSI_932"));
        }

        /// <summary>
        /// テンプレートを読む。そのヘッダー・表・ブロック・図形は書き出すときに残る
        /// </summary>
        public void Read(string fileName)
        {
            string[] lines = File.ReadAllLines(fileName, ShiftJis);
            List<DxfPair> pairs = new List<DxfPair>();
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code;
                if (!int.TryParse(lines[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
                    throw new InvalidDataException("DXFﾌｧｲﾙのｸﾞﾙｰﾌﾟｺｰﾄﾞが不正です。(" + (i + 1).ToString() + "行)");
                pairs.Add(new DxfPair(code, lines[i + 1]));
            }

            List<DxfSection> sections = new List<DxfSection>();
            DxfSection section = null;
            for (int i = 0; i < pairs.Count; i++)
            {
                DxfPair p = pairs[i];
                if (section == null)
                {
                    if (p.Is(0, "EOF")) break;
                    if (p.Is(0, "SECTION") && i + 1 < pairs.Count && pairs[i + 1].Code == 2)
                    {
                        section = new DxfSection(pairs[i + 1].Value.Trim().ToUpperInvariant());
                        i++;
                    }
                }
                else if (p.Is(0, "ENDSEC"))
                {
                    sections.Add(section);
                    section = null;
                }
                else section.Pairs.Add(p);
            }
            if (section != null || sections.Count == 0)
                throw new InvalidDataException("DXFﾌｧｲﾙのｾｸｼｮﾝが不正です。");

            m_Sections = new List<DxfSection>();
            foreach (DxfSection s in sections)
            {
                if (s.Name == "HEADER") m_Header = s.Pairs;
                else if (s.Name == "TABLES") m_Tables = DxfTable.Parse(s.Pairs);
                else m_Sections.Add(s);
            }
        }

        /// <summary>
        /// DXFファイルを書く
        /// </summary>
        /// <returns>書き足した図形の数</returns>
        public int Write(string fileName)
        {
            // ブロックと図形を先に書き、使われた画層などと範囲を集める
            DxfWriter body = new DxfWriter(new StringWriter(CultureInfo.InvariantCulture));
            HashSet<string> blockNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            DxfSection blocks = FindSection("BLOCKS");
            if (blocks != null)
            {
                for (int i = 0; i + 1 < blocks.Pairs.Count; i++)
                    if (blocks.Pairs[i].Is(0, "BLOCK"))
                        for (int j = i + 1; j < blocks.Pairs.Count && blocks.Pairs[j].Code != 0; j++)
                            if (blocks.Pairs[j].Code == 2) blockNames.Add(blocks.Pairs[j].Value.Trim());
            }
            string[] dimensionBlocks = NewBlockNames("*D", m_Blocks.Dimensions.Items.Count, blockNames);
            string[] hatchingBlocks = NewBlockNames("*X", m_Blocks.Hatchings.Items.Count, blockNames);

            body.Pair(0, "SECTION");
            body.Pair(2, "BLOCKS");
            if (blocks != null) body.Pairs(blocks.Pairs);
            for (int i = 0; i < dimensionBlocks.Length; i++)
                WriteBlock(body, dimensionBlocks[i], m_Blocks.Dimensions.Items[i]);
            for (int i = 0; i < hatchingBlocks.Length; i++)
                WriteBlock(body, hatchingBlocks[i], m_Blocks.Hatchings.Items[i]);
            body.Pair(0, "ENDSEC");

            int count = 0;
            body.Pair(0, "SECTION");
            body.Pair(2, "ENTITIES");
            DxfSection entities = FindSection("ENTITIES");
            if (entities != null) body.Pairs(entities.Pairs);
            foreach (DxfEntityCollection c in new DxfEntityCollection[] { m_Entities.Lines, m_Entities.Circles, m_Entities.Arcs, m_Entities.Texts })
            {
                foreach (DxfEntity e in c.Items)
                {
                    e.Write(body, this);
                    count++;
                }
            }
            for (int i = 0; i < dimensionBlocks.Length; i++)
            {
                m_Blocks.Dimensions.Items[i].WriteReference(body, this, dimensionBlocks[i]);
                count++;
            }
            for (int i = 0; i < hatchingBlocks.Length; i++)
            {
                m_Blocks.Hatchings.Items[i].WriteReference(body, this, hatchingBlocks[i]);
                count++;
            }
            body.Pair(0, "ENDSEC");

            // 表に無い画層・線種・文字スタイル・寸法スタイルを足す
            foreach (string layer in body.Layers)
                if (AddTableEntry("LAYER", layer, false)) body.LineTypes.Add("CONTINUOUS");
            foreach (string lineType in body.LineTypes) AddTableEntry("LTYPE", lineType, false);
            foreach (string style in body.Styles) AddTableEntry("STYLE", style, true);
            if (m_Blocks.Dimensions.Items.Count > 0 && !string.IsNullOrEmpty(m_DimensionStyle))
                AddTableEntry("DIMSTYLE", m_DimensionStyle, true);

            // 縮尺と図形の範囲をヘッダーに入れる
            SetVariable("$LTSCALE", new DxfPair(40, DxfWriter.Format(m_Scale)));
            SetVariable("$DIMSCALE", new DxfPair(40, DxfWriter.Format(m_Scale)));
            if (body.HasExtents)
            {
                SetVariable("$EXTMIN", new DxfPair(10, DxfWriter.Format(body.MinX)), new DxfPair(20, DxfWriter.Format(body.MinY)), new DxfPair(30, "0.0"));
                SetVariable("$EXTMAX", new DxfPair(10, DxfWriter.Format(body.MaxX)), new DxfPair(20, DxfWriter.Format(body.MaxY)), new DxfPair(30, "0.0"));
            }

            using (StreamWriter sw = new StreamWriter(fileName, false, ShiftJis))
            {
                DxfWriter w = new DxfWriter(sw);
                w.Pair(0, "SECTION");
                w.Pair(2, "HEADER");
                w.Pairs(m_Header);
                w.Pair(0, "ENDSEC");
                WriteSections(w, "CLASSES");
                w.Pair(0, "SECTION");
                w.Pair(2, "TABLES");
                foreach (DxfTable t in m_Tables)
                {
                    w.Pairs(t.Head);
                    foreach (List<DxfPair> entry in t.Entries) w.Pairs(entry);
                    w.Pair(0, "ENDTAB");
                }
                w.Pair(0, "ENDSEC");
                sw.Write(body.Text);
                WriteSections(w, null);
                w.Pair(0, "EOF");
            }
            return count;
        }

        #endregion

        #region 内部処理

        private DxfSection FindSection(string name)
        {
            return m_Sections.Find(s => s.Name == name);
        }

        /// <summary>
        /// テンプレートの CLASSES (name) または BLOCKS・ENTITIES・CLASSES 以外のセクション (null) を書く
        /// </summary>
        private void WriteSections(DxfWriter w, string name)
        {
            foreach (DxfSection s in m_Sections)
            {
                bool written = s.Name == "BLOCKS" || s.Name == "ENTITIES" || s.Name == "CLASSES";
                if (name == null ? written : s.Name != name) continue;
                w.Pair(0, "SECTION");
                w.Pair(2, s.Name);
                w.Pairs(s.Pairs);
                w.Pair(0, "ENDSEC");
            }
        }

        private static string[] NewBlockNames(string prefix, int count, HashSet<string> used)
        {
            string[] names = new string[count];
            int n = 1;
            for (int i = 0; i < count; i++)
            {
                while (used.Contains(prefix + n.ToString())) n++;
                names[i] = prefix + n.ToString();
                used.Add(names[i]);
            }
            return names;
        }

        private void WriteBlock(DxfWriter w, string name, DxfBlockEntity entity)
        {
            w.Pair(0, "BLOCK");
            w.Pair(8, "0");
            w.Pair(2, name);
            w.Pair(70, 1);
            w.Pair(10, 0.0);
            w.Pair(20, 0.0);
            w.Pair(30, 0.0);
            w.Pair(3, name);
            entity.Write(w, this);
            w.Pair(0, "ENDBLK");
            w.Pair(8, "0");
        }

        /// <summary>
        /// 表に name の項目が無ければ足す。copyFirst なら表の先頭の項目 (テンプレートのもの) を写して名前を替える
        /// </summary>
        /// <returns>足したか</returns>
        private bool AddTableEntry(string tableName, string name, bool copyFirst)
        {
            if (string.Equals(name, "BYLAYER", StringComparison.OrdinalIgnoreCase)
             || string.Equals(name, "BYBLOCK", StringComparison.OrdinalIgnoreCase)) return false;

            DxfTable table = m_Tables.Find(t => t.Name == tableName);
            if (table == null)
            {
                table = new DxfTable(tableName);
                int order = Array.IndexOf(m_TableOrder, tableName);
                int index = m_Tables.FindIndex(t => Array.IndexOf(m_TableOrder, t.Name) > order);
                m_Tables.Insert(index < 0 ? m_Tables.Count : index, table);
            }
            if (table.Contains(name)) return false;

            List<DxfPair> entry = new List<DxfPair>();
            if (copyFirst && table.Entries.Count > 0)
            {
                foreach (DxfPair p in table.Entries[0])
                    entry.Add(p.Code == 2 ? new DxfPair(2, name) : p);
            }
            else
            {
                entry.Add(new DxfPair(0, tableName));
                entry.Add(new DxfPair(2, name));
                entry.Add(new DxfPair(70, "0"));
                if (tableName == "LAYER")
                {
                    entry.Add(new DxfPair(62, "7"));
                    entry.Add(new DxfPair(6, "CONTINUOUS"));
                }
                else if (tableName == "LTYPE")
                {
                    entry.Add(new DxfPair(3, name));
                    entry.Add(new DxfPair(72, "65"));
                    entry.Add(new DxfPair(73, "0"));
                    entry.Add(new DxfPair(40, "0.0"));
                }
                else if (tableName == "STYLE")
                {
                    entry.Add(new DxfPair(40, "0.0"));
                    entry.Add(new DxfPair(41, "1.0"));
                    entry.Add(new DxfPair(50, "0.0"));
                    entry.Add(new DxfPair(71, "0"));
                    entry.Add(new DxfPair(42, "2.5"));
                    entry.Add(new DxfPair(3, "txt"));
                }
            }
            table.Add(entry);
            return true;
        }

        /// <summary>
        /// ヘッダー変数の値を置き換える (無ければ末尾に足す)
        /// </summary>
        private void SetVariable(string name, params DxfPair[] values)
        {
            int i = m_Header.FindIndex(p => p.Is(9, name));
            if (i < 0)
            {
                m_Header.Add(new DxfPair(9, name));
                m_Header.AddRange(values);
                return;
            }
            int j = i + 1;
            while (j < m_Header.Count && m_Header[j].Code != 9) j++;
            m_Header.RemoveRange(i + 1, j - i - 1);
            m_Header.InsertRange(i + 1, values);
        }

        #endregion
    }

    #region DXF の読み書き

    internal class DxfPair
    {
        public readonly int Code;
        public readonly string Value;

        public DxfPair(int code, string value)
        {
            Code = code;
            Value = value;
        }
        public bool Is(int code, string value)
        {
            return Code == code && string.Equals(Value.Trim(), value, StringComparison.OrdinalIgnoreCase);
        }
    }

    internal class DxfSection
    {
        public readonly string Name;
        public readonly List<DxfPair> Pairs = new List<DxfPair>();

        public DxfSection(string name) { Name = name; }
    }

    /// <summary>
    /// TABLES の表ひとつ: 頭 (0 TABLE ～ 最初の項目の前) と項目の並び
    /// </summary>
    internal class DxfTable
    {
        public readonly List<DxfPair> Head = new List<DxfPair>();
        public readonly List<List<DxfPair>> Entries = new List<List<DxfPair>>();

        public DxfTable() { }
        public DxfTable(string name)
        {
            Head.Add(new DxfPair(0, "TABLE"));
            Head.Add(new DxfPair(2, name));
            Head.Add(new DxfPair(70, "0"));
        }

        public string Name
        {
            get
            {
                DxfPair p = Head.Find(h => h.Code == 2);
                return p == null ? string.Empty : p.Value.Trim().ToUpperInvariant();
            }
        }
        public bool Contains(string name)
        {
            return Entries.Exists(e => e.Exists(p => p.Is(2, name)));
        }
        public void Add(List<DxfPair> entry)
        {
            Entries.Add(entry);
            // 70 は項目数の上限
            int i = Head.FindIndex(p => p.Code == 70);
            int max;
            if (i < 0) Head.Add(new DxfPair(70, Entries.Count.ToString()));
            else if (!int.TryParse(Head[i].Value.Trim(), out max) || max < Entries.Count)
                Head[i] = new DxfPair(70, Entries.Count.ToString());
        }

        public static List<DxfTable> Parse(List<DxfPair> pairs)
        {
            List<DxfTable> tables = new List<DxfTable>();
            DxfTable table = null;
            List<DxfPair> entry = null;
            foreach (DxfPair p in pairs)
            {
                if (p.Is(0, "TABLE"))
                {
                    table = new DxfTable();
                    tables.Add(table);
                    entry = table.Head;
                }
                else if (p.Is(0, "ENDTAB"))
                {
                    table = null;
                    entry = null;
                    continue;
                }
                else if (p.Code == 0 && table != null)
                {
                    entry = new List<DxfPair>();
                    table.Entries.Add(entry);
                }
                if (entry == null)
                    throw new InvalidDataException("DXFﾌｧｲﾙの表が不正です。");
                entry.Add(p);
            }
            return tables;
        }
    }

    /// <summary>
    /// グループコードと値を 1 行ずつ書く。画層 (8)・線種 (6)・文字スタイル (7) と座標の範囲を集める
    /// </summary>
    internal class DxfWriter
    {
        private TextWriter m_Writer;

        public readonly HashSet<string> Layers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public readonly HashSet<string> LineTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public readonly HashSet<string> Styles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public bool HasExtents;
        public double MinX, MinY, MaxX, MaxY;

        public DxfWriter(TextWriter writer) { m_Writer = writer; }

        public string Text
        {
            get { return m_Writer.ToString(); }
        }

        public static string Format(double value)
        {
            return value.ToString("0.0#####", CultureInfo.InvariantCulture);
        }

        public void Pair(int code, string value)
        {
            string v = value.Trim();
            if (code == 8) Layers.Add(v.Length == 0 ? "0" : v);
            else if (code == 6 && v.Length > 0) LineTypes.Add(v);
            else if (code == 7 && v.Length > 0) Styles.Add(v);
            m_Writer.Write(code.ToString(CultureInfo.InvariantCulture).PadLeft(3));
            m_Writer.Write("\r\n");
            m_Writer.Write(value);
            m_Writer.Write("\r\n");
        }
        public void Pair(int code, int value)
        {
            Pair(code, value.ToString(CultureInfo.InvariantCulture));
        }
        public void Pair(int code, double value)
        {
            Pair(code, Format(value));
        }
        public void Pairs(List<DxfPair> pairs)
        {
            foreach (DxfPair p in pairs) Pair(p.Code, p.Value);
        }
        /// <summary>
        /// 座標 (code, code+10, code+20) を書き、範囲に入れる
        /// </summary>
        public void Point(int code, double x, double y)
        {
            Pair(code, x);
            Pair(code + 10, y);
            Pair(code + 20, 0.0);
            Extend(x, y);
        }
        public void Extend(double x, double y)
        {
            if (!HasExtents)
            {
                MinX = MaxX = x;
                MinY = MaxY = y;
                HasExtents = true;
                return;
            }
            MinX = Math.Min(MinX, x);
            MinY = Math.Min(MinY, y);
            MaxX = Math.Max(MaxX, x);
            MaxY = Math.Max(MaxY, y);
        }
        /// <summary>
        /// 図形の共通部分: 画層・線種・色 (負の値は BYLAYER)
        /// </summary>
        public void Common(string type, string layer, string lineType, int color)
        {
            Pair(0, type);
            Pair(8, string.IsNullOrEmpty(layer) ? "0" : layer);
            if (!string.IsNullOrEmpty(lineType)) Pair(6, lineType);
            if (color >= 0) Pair(62, color);
        }
        public void Line(string layer, string lineType, int color, double x1, double y1, double x2, double y2)
        {
            Common("LINE", layer, lineType, color);
            Point(10, x1, y1);
            Point(11, x2, y2);
        }
    }

    #endregion
}
