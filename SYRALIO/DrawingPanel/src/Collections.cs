/*
 * Keeps typed lists of drawing shapes and turns them into DataTables for saving. A generic base
 * over CollectionBase raises BeforeChange before and Changed after each insert, remove, replace
 * and non-empty clear. Change folds a batch of edits into one such pair by setting RestrainChange
 * while the batch runs. Each derived collection supplies how to read a shape's layer and info, set
 * its visible and enabled flags and clone it, and holds the defaults used by its own Add
 * overloads. Search returns a new collection sharing the same shapes, while CloneTo copies every
 * shape.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
    #region 図形コレクションの基底クラス
    /// <summary>
    /// 図形コレクションの基底クラス
    /// 追加・削除・置換・クリアの前後に BeforeChange / Changed を発生させる（RestrainChange 中は発生させない）。
    /// 表示・使用可の切替では LayerStatusChanged を発生させる。
    /// </summary>
    public abstract class ObjectCollection<T> : CollectionBase, IEnumerable<T> where T : class
    {
        #region フィールド
        /// <summary>
        /// Derived constructors overwrite this with their own name, and Remove(int) passes it to
        /// InvalidIndexException when the index is bad.
        /// </summary>
        protected string m_ClassName = "ObjectCollection";
        private Color m_Color = Color.Black;
        private float m_Width = 1;
        private DashStyle m_Style = DashStyle.Solid;
        private string m_Layer = string.Empty;
        private bool m_Visible = true;
        private bool m_Enabled = true;
        /// <summary>
        /// While this is true, OnBeforeChange and OnChanged do nothing; OnLayerStatusChanged is not
        /// affected.
        /// </summary>
        private bool m_RestrainChange = false;
        // クリア前の数（空のコレクションのクリアは変更としない）
        private int m_CountBeforeClear = 0;
        #endregion

        #region コンストラクタ
        protected ObjectCollection() { }
        /// <summary>
        /// Only color, width and style are taken here; layer, visibility and enabled keep their
        /// defaults.
        /// </summary>
        protected ObjectCollection(Color color, float width, DashStyle style)
        {
            m_Color = color;
            m_Width = width;
            m_Style = style;
        }
        #endregion

        #region イベント
        public event EventHandler BeforeChange;
        public event EventHandler Changed;
        public event EventHandler LayerStatusChanged;

        protected void OnBeforeChange()
        {
            if (!m_RestrainChange && BeforeChange != null) BeforeChange(this, EventArgs.Empty);
        }
        protected void OnChanged()
        {
            if (!m_RestrainChange && Changed != null) Changed(this, EventArgs.Empty);
        }
        /// <summary>
        /// Layer status notices ignore RestrainChange, so Visible, Enabled, ShowLayer and
        /// SetEnabled raise this even inside a Change batch.
        /// </summary>
        protected void OnLayerStatusChanged()
        {
            if (LayerStatusChanged != null) LayerStatusChanged(this, EventArgs.Empty);
        }

        // CollectionBase の各操作の前後
        protected override void OnInsert(int index, object value) { OnBeforeChange(); }
        /// <summary>
        /// CollectionBase calls OnInsert and the other On hooks before the list operation and the
        /// Complete hooks after it. So every single Add, Remove or indexer set made through List
        /// yields one BeforeChange and one Changed, while items added straight to InnerList skip
        /// these hooks.
        /// </summary>
        protected override void OnInsertComplete(int index, object value) { OnChanged(); }
        protected override void OnRemove(int index, object value) { OnBeforeChange(); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
        protected override void OnSet(int index, object oldValue, object newValue) { OnBeforeChange(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { OnChanged(); }
        /// <summary>
        /// Count is read here, before CollectionBase empties the inner list, because
        /// OnClearComplete runs afterwards and would only see zero.
        /// </summary>
        protected override void OnClear()
        {
            m_CountBeforeClear = Count;
            if (m_CountBeforeClear > 0) OnBeforeChange();
        }
        protected override void OnClearComplete()
        {
            if (m_CountBeforeClear > 0) OnChanged();
        }
        #endregion

        #region プロパティ
        public string ClassName => m_ClassName;

        /// <summary>
        /// The setter goes through List, so replacing a shape raises BeforeChange and Changed via
        /// OnSet and OnSetComplete. The getter casts the stored object back to T.
        /// </summary>
        public T this[int index]
        {
            get => (T)List[index];
            set => List[index] = value;
        }

        // 新しく作る図形の既定の色・太さ・線種・レイヤ
        public Color Color { get => m_Color; set => m_Color = value; }
        public float Width { get => m_Width; set => m_Width = value; }
        public DashStyle Style { get => m_Style; set => m_Style = value; }
        public string Layer { get => m_Layer; set => m_Layer = value; }

        // コレクション全体の表示・使用可
        public bool Visible
        {
            get => m_Visible;
            // Only the collection's own flag changes here; the Visible values of the shapes are
            // left as they are.
            set { m_Visible = value; OnLayerStatusChanged(); }
        }
        public bool Enabled
        {
            get => m_Enabled;
            set { m_Enabled = value; OnLayerStatusChanged(); }
        }

        // True の間は BeforeChange / Changed を発生させない
        public bool RestrainChange { get => m_RestrainChange; set => m_RestrainChange = value; }
        #endregion

        #region 図形ごとの値（派生クラスで図形の型に合わせて実装）
        protected abstract string LayerOf(T obj);
        protected abstract HashtableEx InfoOf(T obj);
        protected abstract void SetObjectVisible(T obj, bool visible);
        protected abstract void SetObjectEnabled(T obj, bool enabled);
        protected abstract T CloneObject(T obj);
        #endregion

        #region メソッド
        // 追加（追加した位置を返す）
        public int Add(T obj)
        {
            // List.Add returns the zero-based index where the shape landed, which is Count minus
            // one after the call.
            return List.Add(obj);
        }
        // 削除（含まれていない図形は何もしない）
        public void Remove(T obj)
        {
            // Contains and Remove compare with Equals. Only the first matching occurrence is
            // removed, so a shape that was added twice stays in the list once.
            if (List.Contains(obj)) List.Remove(obj);
        }
        public void Remove(int index)
        {
            // An index outside 0 to Count-1 throws InvalidIndexException carrying the class name.
            // For a collection of 3 shapes, index 3 throws.
            if (0 <= index && index < Count)
                List.RemoveAt(index);
            else
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
        }
        /// <summary>
        /// Both use Equals through the inner list, so IndexOf gives the position of the first
        /// match, or -1 when the shape is absent.
        /// </summary>
        public int IndexOf(T obj) => List.IndexOf(obj);
        public bool Contains(T obj) => List.Contains(obj);

        /// <summary>
        /// This hides the untyped CollectionBase enumerator with a typed one that walks InnerList
        /// and casts each item. Adding or removing shapes while a foreach is running makes the
        /// ArrayList enumerator throw.
        /// </summary>
        public new IEnumerator<T> GetEnumerator()
        {
            foreach (object obj in InnerList) yield return (T)obj;
        }
        /// <summary>
        /// The explicit interface member forwards to the typed enumerator, so code that sees the
        /// collection as IEnumerable&lt;T&gt;, such as ToList, walks it the same way.
        /// </summary>
        IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetEnumerator();
        // 同じ図形を並べたリスト
        public List<T> ToList() => new List<T>(this);

        // すべての図形を表示する
        public void ShowLayer()
        {
            // Sets every shape visible but leaves the collection's own Visible flag as it was,
            // then raises one LayerStatusChanged.
            foreach (T obj in this) SetObjectVisible(obj, true);
            OnLayerStatusChanged();
        }
        // すべての図形の使用可を設定する
        public void SetEnabled(bool enabled)
        {
            // Like ShowLayer, this changes only the flags of the shapes, not the collection's
            // Enabled property.
            foreach (T obj in this) SetObjectEnabled(obj, enabled);
            OnLayerStatusChanged();
        }
        // 指定レイヤの図形の使用可を設定する。others が True なら他のレイヤの図形は逆にする
        public void SetEnabled(string layer, bool enabled, bool others)
        {
            // Shapes whose layer equals the given name are set to enabled, and with others true,
            // every other shape gets the opposite value. For layers A and B, SetEnabled("A",
            // false, true) disables the A shapes and enables the B shapes; with others false, the
            // B shapes are left untouched.
            foreach (T obj in this)
            {
                if (LayerOf(obj) == layer) SetObjectEnabled(obj, enabled);
                else if (others) SetObjectEnabled(obj, !enabled);
            }
            OnLayerStatusChanged();
        }

        // 複数の変更をまとめて1回の BeforeChange / Changed にする
        protected void Change(Action action)
        {
            // BeforeChange fires once here, before the flag is raised, so it still obeys any
            // RestrainChange set by the caller.
            OnBeforeChange();
            // The previous value is saved and restored rather than reset to false. A Change nested
            // in another batch, or called while the caller holds events back, therefore does not
            // switch events on early.
            bool restrain = m_RestrainChange;
            m_RestrainChange = true;
            try { action(); }
            finally { m_RestrainChange = restrain; }
            // Changed is raised only when the action returns normally; if it throws, the flag is
            // restored and the exception leaves before this line. Adding three shapes through
            // AddRange yields one BeforeChange and one Changed instead of three of each.
            OnChanged();
        }
        // まとめて追加
        protected void AddRange(IEnumerable<T> objects)
        {
            // List.Add still runs the insert hooks, which Polygons uses to subscribe to
            // DataChanged, but their events are held back by Change.
            Change(() => { foreach (T obj in objects) List.Add(obj); });
        }
        // 条件に合う図形（複製ではなく同じ図形）を集める
        protected TC Search<TC>(TC result, Predicate<T> match) where TC : ObjectCollection<T>
        {
            ObjectCollection<T> r = result;
            // The result takes this collection's default style. Matching shapes go straight into
            // InnerList, so no change events fire, the insert hooks do not run, and the same shape
            // objects end up in both collections.
            r.CopyStyle(this);
            foreach (T obj in this) if (match(obj)) r.InnerList.Add(obj);
            return result;
        }
        /// <summary>
        /// This is an exact, case-sensitive match of the shape's layer against the array; an empty
        /// array matches nothing.
        /// </summary>
        protected bool IsInLayers(T obj, string[] layers) => Array.IndexOf(layers, LayerOf(obj)) >= 0;
        // 複製（図形も複製する）
        protected TC CloneTo<TC>(TC result) where TC : ObjectCollection<T>
        {
            // Unlike Search, the copy also takes the Visible and Enabled flags. They are set on
            // the fields, so no LayerStatusChanged fires. Each shape is cloned fresh and added
            // through InnerList, without change events or insert hooks.
            ObjectCollection<T> r = result;
            r.CopyStyle(this);
            r.m_Visible = m_Visible;
            r.m_Enabled = m_Enabled;
            foreach (T obj in this) r.InnerList.Add(CloneObject(obj));
            return result;
        }
        /// <summary>
        /// Copies the default color, width, style and layer. Derived classes extend it with their
        /// own defaults, and several of them cast source to their own type, so source must be the
        /// same collection type.
        /// </summary>
        protected virtual void CopyStyle(ObjectCollection<T> source)
        {
            m_Color = source.m_Color;
            m_Width = source.m_Width;
            m_Style = source.m_Style;
            m_Layer = source.m_Layer;
        }

        // 図形のプロパティ（Key/Value）を表にする
        protected DataTable GetInfoTable(string tableName)
        {
            // Writes one row per key/value pair of each shape's info, where Index is the shape's
            // position in the collection. Shapes with null info add no rows, and a null value is
            // written as an empty string.
            DataTable dt = NewTable(tableName, "Index", typeof(int), "Key", typeof(string), "Value", typeof(string));
            for (int i = 0; i < Count; i++)
            {
                HashtableEx info = InfoOf(this[i]);
                if (info == null) continue;
                foreach (DictionaryEntry de in info)
                    dt.Rows.Add(i, de.Key.ToString(), de.Value == null ? string.Empty : de.Value.ToString());
            }
            return dt;
        }
        // 列名と型を交互に並べて表を作る
        protected static DataTable NewTable(string tableName, params object[] columns)
        {
            DataTable dt = new DataTable(tableName);
            // Arguments are read as name/type pairs, and the test i + 1 < Length drops a trailing
            // name that has no type. For ("Index", typeof(int), "Key", typeof(string)), two
            // columns are made in that order.
            for (int i = 0; i + 1 < columns.Length; i += 2)
                dt.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            return dt;
        }
        // 色は Win32 の COLORREF 値で保存する
        protected static int ToWin32(Color c) => ColorTranslator.ToWin32(c);
        // 平行移動した点
        protected static PointF Moved(PointF p, float x, float y) => new PointF(p.X + x, p.Y + y);
        #endregion
    }
    #endregion

    #region 線分
    /// <summary>
    /// 線分コレクション
    /// </summary>
    public class Lines : ObjectCollection<LineObject>
    {
        /// <summary>
        /// The allowed length range is carried to copies and search results by CopyStyle.
        /// </summary>
        private float m_MaxLength = float.MaxValue;
        private float m_MinLength = 0;

        public Lines() { m_ClassName = "Lines"; }
        public Lines(Color color, float width, DashStyle style) : base(color, width, style) { m_ClassName = "Lines"; }

        // 描ける線分の長さの範囲
        public float MaxLength { get => m_MaxLength; set => m_MaxLength = value; }
        public float MinLength { get => m_MinLength; set => m_MinLength = value; }

        protected override string LayerOf(LineObject obj) => obj.Layer;
        protected override HashtableEx InfoOf(LineObject obj) => obj.Info;
        protected override void SetObjectVisible(LineObject obj, bool visible) => obj.Visible = visible;
        protected override void SetObjectEnabled(LineObject obj, bool enabled) => obj.Enabled = enabled;
        protected override LineObject CloneObject(LineObject obj) => obj.Clone();
        protected override void CopyStyle(ObjectCollection<LineObject> source)
        {
            base.CopyStyle(source);
            // The as cast lets a source of another line collection still copy the base style.
            // MaxLength and MinLength are copied only from a Lines source, which includes
            // GridLines and BaseLines.
            Lines lines = source as Lines;
            if (lines == null) return;
            m_MaxLength = lines.m_MaxLength;
            m_MinLength = lines.m_MinLength;
        }

        // 2点を結ぶ線分をコレクションの色・太さ・線種・レイヤで追加
        public int Add(PointF start, PointF end)
        {
            // The new line has an empty name and takes the collection's current Color, Width,
            // Style and Layer; the returned value is its index.
            return Add(new LineObject(start, end, string.Empty, Color, Width, Style, Layer));
        }
        public void AddLines(Lines lines)
        {
            // The given line objects themselves are appended, not copies, so both collections hold
            // them afterwards. The whole range raises one BeforeChange/Changed pair.
            AddRange(lines);
        }

        /// <summary>
        /// CloneTo fills a new Lines, so the copy is a plain Lines; BaseLines hides this method to
        /// get its own type back.
        /// </summary>
        public Lines Clone() => CloneTo(new Lines());

        /// <summary>
        /// All three searches return new collections holding the same line objects. For the name
        /// search, a line must be in one of the layers and have exactly that name.
        /// </summary>
        public Lines SearchByLayer(string layer) => Search(new Lines(), o => o.Layer == layer);
        public Lines SearchByLayer(string[] layers) => Search(new Lines(), o => IsInLayers(o, layers));
        public Lines SearchByName(string[] layers, string name) => Search(new Lines(), o => IsInLayers(o, layers) && o.Name == name);

        // 指定レイヤにあって、指定した線と同一直線上で重なる線分
        public Lines SearchDuplicatedLines(string[] layers, LineObject line) => Search(new Lines(), o => IsInLayers(o, layers) && line.IsDuplicate(o));

        // すべての線分を平行移動（onlyVisible が True なら表示中の線分のみ）
        public void MoveAll(float x, float y, bool onlyVisible)
        {
            // One event pair covers the whole move, and hidden lines are skipped only when
            // onlyVisible is true. Moving by (10, -5) turns a line from (0, 0)-(100, 0) into (10,
            // -5)-(110, -5).
            Change(() =>
            {
                foreach (LineObject o in this)
                {
                    if (onlyVisible && !o.Visible) continue;
                    o.Start = Moved(o.Start, x, y);
                    o.End = Moved(o.End, x, y);
                }
            });
        }

        #region 保存用の表
        public virtual DataTable GetProperties()
        {
            // Column names and the value order in Rows.Add must stay in step, because
            // DataRowCollection.Add fills columns by position. Colors are written as Win32 values
            // and enums by name, and Index is the position in the collection, not Id.
            DataTable dt = NewTable("Line",
                "Index", typeof(int), "Id", typeof(int), "Name", typeof(string),
                "SX", typeof(float), "SY", typeof(float), "EX", typeof(float), "EY", typeof(float),
                "Color", typeof(int), "LineWidth", typeof(float), "LineStyle", typeof(string), "Layer", typeof(string),
                "RealWidth", typeof(float), "Tag", typeof(string), "SubLayer", typeof(string), "Location", typeof(string),
                "Thickness", typeof(float), "IsFill", typeof(bool), "FillColor", typeof(int),
                "ExtLeftTopLength", typeof(float), "ExtRightBottomLength", typeof(float),
                "ExtLeftLength", typeof(float), "ExtRightLength", typeof(float),
                "StartShape", typeof(string), "EndShape", typeof(string),
                "StartWidth", typeof(float), "StartHeight", typeof(float), "EndWidth", typeof(float), "EndHeight", typeof(float),
                "StartColor", typeof(int), "EndColor", typeof(int), "StartFill", typeof(bool), "EndFill", typeof(bool),
                "StartLineWidth", typeof(float), "EndLineWidth", typeof(float),
                "ShowMarker", typeof(bool), "LeftTopMarker", typeof(bool), "MarkerColor", typeof(int), "MarkerWidth", typeof(float),
                "Locked", typeof(bool));
            for (int i = 0; i < Count; i++)
            {
                LineObject o = this[i];
                // The StartWidth and EndWidth columns take the sizes of the end shapes, while
                // StartLineWidth and EndLineWidth take the StartWidth and EndWidth properties.
                dt.Rows.Add(i, o.Id, o.Name, o.Sx, o.Sy, o.Ex, o.Ey,
                    ToWin32(o.Color), o.Width, o.Style.ToString(), o.Layer,
                    o.RealWidth, o.Tag, o.SubLayer, o.Location.ToString(),
                    o.Thickness, o.IsFill, ToWin32(o.FillColor),
                    o.ExtLeftTopLength, o.ExtRightBottomLength, o.ExtLeftLength, o.ExtRightLength,
                    o.StartShape.ToString(), o.EndShape.ToString(),
                    o.StartSize.Width, o.StartSize.Height, o.EndSize.Width, o.EndSize.Height,
                    ToWin32(o.StartColor), ToWin32(o.EndColor), o.StartFill, o.EndFill,
                    o.StartWidth, o.EndWidth,
                    o.ShowMarker, o.LeftTopMarker, ToWin32(o.MarkerColor), o.MarkerWidth,
                    o.Locked);
            }
            return dt;
        }
        // 間長線（開口）
        public DataTable GetOpens()
        {
            // Adds one row per opening on each line. Index is the line's position and OpenIndex is
            // the opening's position in that line's Opens list, so lines without openings add no
            // rows.
            DataTable dt = NewTable("LineOpens",
                "Index", typeof(int), "OpenIndex", typeof(int), "Name", typeof(string), "Tag", typeof(string),
                "Start", typeof(float), "Length", typeof(float), "Thickness", typeof(float),
                "ShowCrossLine", typeof(bool), "IsFill", typeof(bool), "Color", typeof(int), "FillColor", typeof(int));
            for (int i = 0; i < Count; i++)
            {
                List<OpenObject> opens = this[i].Opens;
                for (int j = 0; j < opens.Count; j++)
                {
                    OpenObject op = opens[j];
                    dt.Rows.Add(i, j, op.Name, op.Tag, op.Start, op.Length, op.Thickness,
                        op.ShowCrossLine, op.IsFill, ToWin32(op.Color), ToWin32(op.FillColor));
                }
            }
            return dt;
        }
        /// <summary>
        /// InfoTableName is virtual, so GridLines and BaseLines write their info under their own
        /// table names through this same method.
        /// </summary>
        public DataTable GetInfo() => GetInfoTable(InfoTableName);
        protected virtual string InfoTableName => "LineInfo";
        #endregion
    }

    /// <summary>
    /// グリッド線コレクション
    /// </summary>
    public class GridLines : Lines
    {
        /// <summary>
        /// The default is DarkGray; it is set through the four-argument constructor or through the
        /// property.
        /// </summary>
        private Color m_ShadowColor = Color.DarkGray;

        public GridLines() { m_ClassName = "GridLines"; }
        public GridLines(Color color, Color shadowColor, float width, DashStyle style) : base(color, width, style)
        {
            m_ClassName = "GridLines";
            m_ShadowColor = shadowColor;
        }

        // 影の色
        public Color ShadowColor { get => m_ShadowColor; set => m_ShadowColor = value; }

        /// <summary>
        /// Writes only the basic line columns under the table name GridLine. The extra Lines
        /// columns, such as openings, markers and end shapes, are left out.
        /// </summary>
        public override DataTable GetProperties()
        {
            DataTable dt = NewTable("GridLine",
                "Index", typeof(int), "Id", typeof(int), "Name", typeof(string),
                "SX", typeof(float), "SY", typeof(float), "EX", typeof(float), "EY", typeof(float),
                "Color", typeof(int), "LineWidth", typeof(float), "LineStyle", typeof(string), "Layer", typeof(string),
                "Locked", typeof(bool));
            for (int i = 0; i < Count; i++)
            {
                LineObject o = this[i];
                dt.Rows.Add(i, o.Id, o.Name, o.Sx, o.Sy, o.Ex, o.Ey,
                    ToWin32(o.Color), o.Width, o.Style.ToString(), o.Layer, o.Locked);
            }
            return dt;
        }
        protected override string InfoTableName => "GridLineInfo";
    }

    /// <summary>
    /// 基準線コレクション
    /// </summary>
    public class BaseLines : Lines
    {
        /// <summary>
        /// This is the default font for base line names. CopyStyle passes the same Font object on
        /// to copies instead of creating a new one.
        /// </summary>
        private Font m_Font = new Font("ＭＳ ゴシック", 9);

        public BaseLines() { m_ClassName = "BaseLines"; }
        public BaseLines(Color color, float width, DashStyle style) : base(color, width, style) { m_ClassName = "BaseLines"; }

        // 基準線名の文字
        public Font Font { get => m_Font; set => m_Font = value; }

        protected override void CopyStyle(ObjectCollection<LineObject> source)
        {
            base.CopyStyle(source);
            BaseLines bls = source as BaseLines;
            if (bls != null) m_Font = bls.m_Font;
        }

        /// <summary>
        /// Hides Lines.Clone, so that cloning base lines gives a BaseLines that keeps the font and
        /// line defaults.
        /// </summary>
        public new BaseLines Clone() => CloneTo(new BaseLines());

        // 指定した基準線を平行移動
        public void Move(int index, float x, float y)
        {
            // The line is fetched before Change, so a bad index throws from the indexer before any
            // BeforeChange is raised. The line that moves is the same object held by the
            // collection.
            LineObject o = this[index];
            Change(() =>
            {
                o.Start = Moved(o.Start, x, y);
                o.End = Moved(o.End, x, y);
            });
        }
        // 指定した基準線を平行移動した複製を名前を付けて追加
        public void Copy(int index, float x, float y, string name)
        {
            // The original stays where it is; the moved and renamed clone is appended with an
            // ordinary Add, which raises one BeforeChange/Changed pair.
            LineObject o = this[index].Clone();
            o.Start = Moved(o.Start, x, y);
            o.End = Moved(o.End, x, y);
            o.Name = name;
            Add(o);
        }

        // 指定した線と交わる基準線（isExtended が True なら基準線を延長点まで伸ばして判定）
        public BaseLines GetCrossed(LineObject line, bool isExtended)
        {
            return Search(new BaseLines(), o =>
            {
                LineObject bl = o;
                // With isExtended, the test uses a temporary line between the two extended end
                // points instead of the stored line. The collection still returns the original
                // base line.
                if (isExtended) bl = new LineObject(o.GetExtendedPoint(o.Start), o.GetExtendedPoint(o.End));
                // A NaN X from GetCrossPoint means the lines do not cross, so any other value
                // counts as a hit.
                return !float.IsNaN(bl.GetCrossPoint(line, false).X);
            });
        }

        // 座標が最小・最大の基準線（vertical が True なら垂直線の X、False なら水平線の Y で比べる。
        // namedOnly が True なら名前のある線のみ）。該当がなければ null
        public LineObject GetMinLine(bool vertical, bool namedOnly) => GetEdgeLine(vertical, namedOnly, -1);
        public LineObject GetMaxLine(bool vertical, bool namedOnly) => GetEdgeLine(vertical, namedOnly, 1);
        /// <summary>
        /// sign is -1 for the minimum and 1 for the maximum. A candidate replaces the current line
        /// only when sign times the difference is positive, so on a tie the first line is kept. For
        /// vertical lines at X 5, 2 and 8 with sign -1: 5 is taken first, 2 gives 3 and replaces
        /// it, and 8 gives -6 and is passed over, so the line at 2 is returned.
        /// </summary>
        private LineObject GetEdgeLine(bool vertical, bool namedOnly, int sign)
        {
            LineObject found = null;
            foreach (LineObject o in this)
            {
                // Lines that are not vertical, or not horizontal, as asked are skipped, and only
                // the start point's coordinate is compared.
                if (vertical ? !o.IsVertical : !o.IsHorizontal) continue;
                if (namedOnly && o.Name == string.Empty) continue;
                float v = vertical ? o.Sx : o.Sy;
                if (found == null || sign * (v - (vertical ? found.Sx : found.Sy)) > 0) found = o;
            }
            return found;
        }

        /// <summary>
        /// Adds Tag and ShowName to the basic columns; as in the other overrides, the Rows.Add
        /// order must follow the column list.
        /// </summary>
        public override DataTable GetProperties()
        {
            DataTable dt = NewTable("BaseLine",
                "Index", typeof(int), "Id", typeof(int), "Name", typeof(string),
                "SX", typeof(float), "SY", typeof(float), "EX", typeof(float), "EY", typeof(float),
                "Color", typeof(int), "LineWidth", typeof(float), "LineStyle", typeof(string), "Layer", typeof(string),
                "Tag", typeof(string), "ShowName", typeof(bool), "Locked", typeof(bool));
            for (int i = 0; i < Count; i++)
            {
                LineObject o = this[i];
                dt.Rows.Add(i, o.Id, o.Name, o.Sx, o.Sy, o.Ex, o.Ey,
                    ToWin32(o.Color), o.Width, o.Style.ToString(), o.Layer, o.Tag, o.ShowName, o.Locked);
            }
            return dt;
        }
        protected override string InfoTableName => "BaseLineInfo";
    }
    #endregion

    #region 点
    /// <summary>
    /// 点コレクション
    /// </summary>
    public class Points : ObjectCollection<PointObject>
    {
        private PointShapeEnum m_Shape = PointShapeEnum.Circle;
        private SizeF m_Size = new SizeF(100, 100);

        public Points() { m_ClassName = "Points"; }
        public Points(PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style) : base(color, width, style)
        {
            m_ClassName = "Points";
            m_Shape = shape;
            m_Size = size;
        }

        // 新しく作る点の形と大きさ
        public PointShapeEnum Shape { get => m_Shape; set => m_Shape = value; }
        public SizeF Size { get => m_Size; set => m_Size = value; }

        protected override string LayerOf(PointObject obj) => obj.Layer;
        protected override HashtableEx InfoOf(PointObject obj) => obj.Info;
        protected override void SetObjectVisible(PointObject obj, bool visible) => obj.Visible = visible;
        protected override void SetObjectEnabled(PointObject obj, bool enabled) => obj.Enabled = enabled;
        protected override PointObject CloneObject(PointObject obj) => obj.Clone();
        protected override void CopyStyle(ObjectCollection<PointObject> source)
        {
            base.CopyStyle(source);
            // The direct cast throws InvalidCastException if source is not a Points; Search and
            // CloneTo pass this collection, which is a Points.
            Points pts = (Points)source;
            m_Shape = pts.m_Shape;
            m_Size = pts.m_Size;
        }

        // 点をコレクションの形・大きさ・色・太さ・線種・レイヤで追加
        public int Add(PointF point)
        {
            // The new point uses the collection's shape, size, color, width, style and layer, an
            // empty name and the CenterCenter location; the index is returned.
            return Add(new PointObject(point, 0, string.Empty, PointLocationEnum.CenterCenter,
                m_Shape, m_Size, Color, Width, Style, false, Layer));
        }

        public Points Clone() => CloneTo(new Points());

        public PointF[] GetPointArray()
        {
            // The array follows collection order, so element i is the point at index i, and an
            // empty collection gives an empty array.
            PointF[] pts = new PointF[Count];
            for (int i = 0; i < Count; i++) pts[i] = this[i].Point;
            return pts;
        }

        public void MoveAll(float x, float y, bool onlyVisible)
        {
            // Moves each point, or only the visible ones when onlyVisible is true, inside one
            // Change batch.
            Change(() =>
            {
                foreach (PointObject o in this)
                    if (!onlyVisible || o.Visible) o.Point = Moved(o.Point, x, y);
            });
        }

        public DataTable GetProperties()
        {
            // Column order and the Rows.Add values must match one for one. Width and Height take
            // the point's size, while LineWidth takes its line width.
            DataTable dt = NewTable("Point",
                "Index", typeof(int), "Id", typeof(int), "Name", typeof(string), "X", typeof(float), "Y", typeof(float),
                "Angle", typeof(float), "Location", typeof(string), "Shape", typeof(string),
                "Width", typeof(float), "Height", typeof(float),
                "Color", typeof(int), "LineWidth", typeof(float), "LineStyle", typeof(string), "IsFill", typeof(bool),
                "Layer", typeof(string), "SubLayer", typeof(string), "Tag", typeof(string), "Locked", typeof(bool));
            for (int i = 0; i < Count; i++)
            {
                PointObject o = this[i];
                dt.Rows.Add(i, o.Id, o.Name, o.X, o.Y, o.Angle, o.Location.ToString(), o.Shape.ToString(),
                    o.Size.Width, o.Size.Height, ToWin32(o.Color), o.Width, o.Style.ToString(), o.IsFill,
                    o.Layer, o.SubLayer, o.Tag, o.Locked);
            }
            return dt;
        }
        public DataTable GetInfo() => GetInfoTable("PointInfo");
    }
    #endregion

    #region 折れ線
    /// <summary>
    /// 折れ線コレクション
    /// </summary>
    public class Polylines : ObjectCollection<PolylineObject>
    {
        public Polylines() { m_ClassName = "Polylines"; }
        public Polylines(Color color, float width, DashStyle style) : base(color, width, style) { m_ClassName = "Polylines"; }

        protected override string LayerOf(PolylineObject obj) => obj.Layer;
        protected override HashtableEx InfoOf(PolylineObject obj) => obj.Info;
        protected override void SetObjectVisible(PolylineObject obj, bool visible) => obj.Visible = visible;
        protected override void SetObjectEnabled(PolylineObject obj, bool enabled) => obj.Enabled = enabled;
        protected override PolylineObject CloneObject(PolylineObject obj) => obj.Clone();

        // 頂点の配列から折れ線をコレクションの色・太さ・線種・レイヤで追加
        public int Add(PointF[] points)
        {
            PolylineObject o = new PolylineObject(points, string.Empty, Color, Width, Style, Layer);
            // このコンストラクタは線種を保持しないので、ここで設定する
            o.Style = Style;
            return Add(o);
        }

        public Polylines Clone() => CloneTo(new Polylines());

        /// <summary>
        /// Vertices are not part of this table; GetPoints writes them to a separate table, linked
        /// by Index.
        /// </summary>
        public DataTable GetProperties()
        {
            DataTable dt = NewTable("Polyline",
                "Index", typeof(int), "Id", typeof(int), "Name", typeof(string),
                "Color", typeof(int), "LineWidth", typeof(float), "LineStyle", typeof(string), "Layer", typeof(string),
                "RealWidth", typeof(float), "Tag", typeof(string), "Thickness", typeof(float),
                "IsFill", typeof(bool), "FillColor", typeof(int),
                "StartShape", typeof(string), "EndShape", typeof(string),
                "StartWidth", typeof(float), "StartHeight", typeof(float), "EndWidth", typeof(float), "EndHeight", typeof(float),
                "StartColor", typeof(int), "EndColor", typeof(int), "StartFill", typeof(bool), "EndFill", typeof(bool),
                "StartLineWidth", typeof(float), "EndLineWidth", typeof(float), "Locked", typeof(bool));
            for (int i = 0; i < Count; i++)
            {
                PolylineObject o = this[i];
                // Unlike Lines, no coordinates are written here. As in Lines, StartWidth and
                // EndWidth take the end shape sizes, while StartLineWidth and EndLineWidth take
                // the line widths.
                dt.Rows.Add(i, o.Id, o.Name, ToWin32(o.Color), o.Width, o.Style.ToString(), o.Layer,
                    o.RealWidth, o.Tag, o.Thickness, o.IsFill, ToWin32(o.FillColor),
                    o.StartShape.ToString(), o.EndShape.ToString(),
                    o.StartSize.Width, o.StartSize.Height, o.EndSize.Width, o.EndSize.Height,
                    ToWin32(o.StartColor), ToWin32(o.EndColor), o.StartFill, o.EndFill,
                    o.StartWidth, o.EndWidth, o.Locked);
            }
            return dt;
        }
        public DataTable GetPoints() => GetPointTable("PolylinePoints", this, o => o.Points);
        public DataTable GetInfo() => GetInfoTable("PolylineInfo");

        // 頂点の表（Index, PointIndex, X, Y）
        internal static DataTable GetPointTable<TO>(string tableName, IEnumerable<TO> objects, Func<TO, PointF[]> points)
        {
            // This helper is internal and generic so that Polygons can build its vertex table the
            // same way.
            DataTable dt = NewTable(tableName, "Index", typeof(int), "PointIndex", typeof(int), "X", typeof(float), "Y", typeof(float));
            // i counts every object, including those whose points are null, so Index equals the
            // position in the collection. Two polylines with 3 and 2 vertices give
            // Index/PointIndex rows (0,0), (0,1), (0,2), (1,0), (1,1).
            int i = 0;
            foreach (TO o in objects)
            {
                PointF[] pts = points(o);
                for (int j = 0; pts != null && j < pts.Length; j++) dt.Rows.Add(i, j, pts[j].X, pts[j].Y);
                i++;
            }
            return dt;
        }
    }
    #endregion

    #region 円・円弧
    /// <summary>
    /// 円コレクション
    /// </summary>
    public class Circles : ObjectCollection<CircleObject>
    {
        public Circles() { m_ClassName = "Circles"; }
        public Circles(Color color, float width, DashStyle style) : base(color, width, style) { m_ClassName = "Circles"; }

        protected override string LayerOf(CircleObject obj) => obj.Layer;
        protected override HashtableEx InfoOf(CircleObject obj) => obj.Info;
        protected override void SetObjectVisible(CircleObject obj, bool visible) => obj.Visible = visible;
        protected override void SetObjectEnabled(CircleObject obj, bool enabled) => obj.Enabled = enabled;
        protected override CircleObject CloneObject(CircleObject obj) => obj.Clone();

        /// <summary>
        /// The given circles themselves are appended, in one change batch.
        /// </summary>
        public void AddCircles(Circles circles) => AddRange(circles);
        public Circles Clone() => CloneTo(new Circles());

        public DataTable GetProperties()
        {
            DataTable dt = NewTable("Circle",
                "Index", typeof(int), "Id", typeof(int), "Name", typeof(string),
                "X", typeof(float), "Y", typeof(float), "Radius", typeof(float),
                "Color", typeof(int), "LineWidth", typeof(float), "LineStyle", typeof(string), "Layer", typeof(string),
                "RealWidth", typeof(float), "Tag", typeof(string), "Locked", typeof(bool));
            for (int i = 0; i < Count; i++)
            {
                CircleObject o = this[i];
                // The center is written as X and Y from Cx and Cy, and RealWidth is stored
                // alongside the drawn line width.
                dt.Rows.Add(i, o.Id, o.Name, o.Cx, o.Cy, o.Radius,
                    ToWin32(o.Color), o.Width, o.Style.ToString(), o.Layer, o.RealWidth, o.Tag, o.Locked);
            }
            return dt;
        }
        public DataTable GetInfo() => GetInfoTable("CircleInfo");
    }

    /// <summary>
    /// 円弧コレクション
    /// </summary>
    public class Arcs : ObjectCollection<ArcObject>
    {
        public Arcs() { m_ClassName = "Arcs"; }
        public Arcs(Color color, float width, DashStyle style) : base(color, width, style) { m_ClassName = "Arcs"; }

        protected override string LayerOf(ArcObject obj) => obj.Layer;
        protected override HashtableEx InfoOf(ArcObject obj) => obj.Info;
        protected override void SetObjectVisible(ArcObject obj, bool visible) => obj.Visible = visible;
        protected override void SetObjectEnabled(ArcObject obj, bool enabled) => obj.Enabled = enabled;
        protected override ArcObject CloneObject(ArcObject obj) => obj.Clone();

        public void AddArcs(Arcs arcs) => AddRange(arcs);
        public Arcs Clone() => CloneTo(new Arcs());

        public DataTable GetProperties()
        {
            DataTable dt = NewTable("Arc",
                "Index", typeof(int), "Id", typeof(int), "Name", typeof(string),
                "X", typeof(float), "Y", typeof(float), "Radius", typeof(float),
                "StartAngle", typeof(float), "EndAngle", typeof(float),
                "SX", typeof(float), "SY", typeof(float), "EX", typeof(float), "EY", typeof(float),
                "Color", typeof(int), "LineWidth", typeof(float), "LineStyle", typeof(string), "Layer", typeof(string),
                "RealWidth", typeof(float), "Tag", typeof(string), "Locked", typeof(bool));
            for (int i = 0; i < Count; i++)
            {
                ArcObject o = this[i];
                // Both the angles and the stored start and end points are written, so a reader
                // gets the points as they were held, not recomputed from the angles.
                dt.Rows.Add(i, o.Id, o.Name, o.Center.X, o.Center.Y, o.Radius, o.StartAngle, o.EndAngle,
                    o.Sx, o.Sy, o.Ex, o.Ey,
                    ToWin32(o.Color), o.Width, o.Style.ToString(), o.Layer, o.RealWidth, o.Tag, o.Locked);
            }
            return dt;
        }
        public DataTable GetInfo() => GetInfoTable("ArcInfo");
    }
    #endregion

    #region 矩形
    /// <summary>
    /// 矩形コレクション
    /// </summary>
    public class Rectangles : ObjectCollection<RectangleObject>
    {
        /// <summary>
        /// These defaults are copied onto each rectangle made by Add(RectangleF), and carried into
        /// clones and search results by CopyStyle.
        /// </summary>
        private Color m_FillColor = Color.White;
        private Color m_CrossColor = Color.Black;
        private float m_CrossWidth = 1;
        private DashStyle m_CrossStyle = DashStyle.Solid;
        private Color m_TestudinalColor = Color.Black;
        private float m_TestudinalWidth = 1;
        private DashStyle m_TestudinalStyle = DashStyle.Solid;
        private SizeF m_MaxSize = new SizeF(float.MaxValue, float.MaxValue);
        private SizeF m_MinSize = SizeF.Empty;

        public Rectangles() { m_ClassName = "Rectangles"; }
        public Rectangles(Color color, float width, DashStyle style) : base(color, width, style) { m_ClassName = "Rectangles"; }

        // 新しく作る矩形の塗り・対角線・棟線の既定値
        public Color FillColor { get => m_FillColor; set => m_FillColor = value; }
        public Color CrossColor { get => m_CrossColor; set => m_CrossColor = value; }
        public float CrossWidth { get => m_CrossWidth; set => m_CrossWidth = value; }
        public DashStyle CrossStyle { get => m_CrossStyle; set => m_CrossStyle = value; }
        public Color TestudinalColor { get => m_TestudinalColor; set => m_TestudinalColor = value; }
        public float TestudinalWidth { get => m_TestudinalWidth; set => m_TestudinalWidth = value; }
        public DashStyle TestudinalStyle { get => m_TestudinalStyle; set => m_TestudinalStyle = value; }
        // 描ける矩形の大きさの範囲
        public SizeF MaxSize { get => m_MaxSize; set => m_MaxSize = value; }
        public SizeF MinSize { get => m_MinSize; set => m_MinSize = value; }

        protected override string LayerOf(RectangleObject obj) => obj.Layer;
        protected override HashtableEx InfoOf(RectangleObject obj) => obj.Info;
        protected override void SetObjectVisible(RectangleObject obj, bool visible) => obj.Visible = visible;
        protected override void SetObjectEnabled(RectangleObject obj, bool enabled) => obj.Enabled = enabled;
        protected override RectangleObject CloneObject(RectangleObject obj) => obj.Clone();
        protected override void CopyStyle(ObjectCollection<RectangleObject> source)
        {
            base.CopyStyle(source);
            Rectangles r = (Rectangles)source;
            // This is a direct cast, as in Points; every default above, plus MaxSize and MinSize,
            // is carried over.
            m_FillColor = r.m_FillColor;
            m_CrossColor = r.m_CrossColor;
            m_CrossWidth = r.m_CrossWidth;
            m_CrossStyle = r.m_CrossStyle;
            m_TestudinalColor = r.m_TestudinalColor;
            m_TestudinalWidth = r.m_TestudinalWidth;
            m_TestudinalStyle = r.m_TestudinalStyle;
            m_MaxSize = r.m_MaxSize;
            m_MinSize = r.m_MinSize;
        }

        // 矩形をコレクションの既定値で追加
        public int Add(RectangleF rect)
        {
            // Apart from the base style, only the fill color and the cross and testudinal line
            // settings come from the collection; other settings, such as hatching, are not touched
            // here.
            RectangleObject o = new RectangleObject(rect.Location, rect.Size, string.Empty, Color, Width, Style, Layer);
            o.FillColor = m_FillColor;
            o.CrossColor = m_CrossColor;
            o.CrossWidth = m_CrossWidth;
            o.CrossStyle = m_CrossStyle;
            o.TestudinalColor = m_TestudinalColor;
            o.TestudinalWidth = m_TestudinalWidth;
            o.TestudinalStyle = m_TestudinalStyle;
            return Add(o);
        }

        public Rectangles Clone() => CloneTo(new Rectangles());

        public DataTable GetProperties()
        {
            DataTable dt = NewTable("Rectangle",
                "Index", typeof(int), "Id", typeof(int), "Name", typeof(string),
                "X", typeof(float), "Y", typeof(float), "Width", typeof(float), "Height", typeof(float),
                "Color", typeof(int), "LineWidth", typeof(float), "LineStyle", typeof(string), "Layer", typeof(string),
                "Tag", typeof(string), "IsFill", typeof(bool), "FillColor", typeof(int),
                "IsHatching", typeof(bool), "HatchingStyle", typeof(string), "HatchingForeColor", typeof(int), "HatchingBackColor", typeof(int),
                "ShowCrossLine", typeof(bool), "ShowUpwardLine", typeof(bool), "ShowDownwardLine", typeof(bool),
                "CrossColor", typeof(int), "CrossWidth", typeof(float), "CrossStyle", typeof(string),
                "ShowTestudinal", typeof(bool), "TestudinalColor", typeof(int), "TestudinalWidth", typeof(float), "TestudinalStyle", typeof(string),
                "Locked", typeof(bool));
            for (int i = 0; i < Count; i++)
            {
                RectangleObject o = this[i];
                // Position is saved from LeftTop and size from Size; colors go through ToWin32,
                // and enum settings are written by name.
                dt.Rows.Add(i, o.Id, o.Name, o.LeftTop.X, o.LeftTop.Y, o.Size.Width, o.Size.Height,
                    ToWin32(o.Color), o.Width, o.Style.ToString(), o.Layer,
                    o.Tag, o.IsFill, ToWin32(o.FillColor),
                    o.IsHatching, o.HatchingStyle.ToString(), ToWin32(o.HatchingForeColor), ToWin32(o.HatchingBackColor),
                    o.ShowCrossLine, o.ShowUpwardLine, o.ShowDownwardLine,
                    ToWin32(o.CrossColor), o.CrossWidth, o.CrossStyle.ToString(),
                    o.ShowTestudinal, ToWin32(o.TestudinalColor), o.TestudinalWidth, o.TestudinalStyle.ToString(),
                    o.Locked);
            }
            return dt;
        }
        public DataTable GetInfo() => GetInfoTable("RectangleInfo");
    }
    #endregion

    #region 多角形
    /// <summary>
    /// 多角形コレクション
    /// </summary>
    public class Polygons : ObjectCollection<PolygonObject>
    {
        private Color m_FillColor = Color.White;
        private Color m_CrossColor = Color.Black;
        private float m_CrossWidth = 1;
        private DashStyle m_CrossStyle = DashStyle.Solid;

        public Polygons() { m_ClassName = "Polygons"; }
        public Polygons(Color color, float width, DashStyle style) : base(color, width, style) { m_ClassName = "Polygons"; }

        // 新しく作る多角形の塗り・対角線の既定値
        public Color FillColor { get => m_FillColor; set => m_FillColor = value; }
        public Color CrossColor { get => m_CrossColor; set => m_CrossColor = value; }
        public float CrossWidth { get => m_CrossWidth; set => m_CrossWidth = value; }
        public DashStyle CrossStyle { get => m_CrossStyle; set => m_CrossStyle = value; }

        protected override string LayerOf(PolygonObject obj) => obj.Layer;
        protected override HashtableEx InfoOf(PolygonObject obj) => obj.Info;
        protected override void SetObjectVisible(PolygonObject obj, bool visible) => obj.Visible = visible;
        protected override void SetObjectEnabled(PolygonObject obj, bool enabled) => obj.Enabled = enabled;
        protected override PolygonObject CloneObject(PolygonObject obj) => obj.Clone();
        // 入っている多角形の頂点が変わったら、コレクションの変更として知らせる（パネルが描き直す）
        protected override void OnInsertComplete(int index, object value)
        {
            ((PolygonObject)value).DataChanged += Polygon_DataChanged;
            // Subscribing before the base call means the polygon is already watched when Changed
            // fires. Only inserts made through List reach this hook, so polygons placed in a
            // collection by Search or CloneTo through InnerList are not subscribed by that
            // collection.
            base.OnInsertComplete(index, value);
        }
        protected override void OnRemoveComplete(int index, object value)
        {
            ((PolygonObject)value).DataChanged -= Polygon_DataChanged;
            // The handler is detached after removal, so a removed polygon no longer raises Changed
            // on this collection.
            base.OnRemoveComplete(index, value);
        }
        /// <summary>
        /// Raises only Changed, without a BeforeChange first, and nothing while RestrainChange is
        /// true. So if Move raises DataChanged inside MoveAll, the batch still ends with one
        /// Changed.
        /// </summary>
        private void Polygon_DataChanged(object sender, EventArgs e) { OnChanged(); }
        protected override void CopyStyle(ObjectCollection<PolygonObject> source)
        {
            base.CopyStyle(source);
            Polygons p = (Polygons)source;
            m_FillColor = p.m_FillColor;
            m_CrossColor = p.m_CrossColor;
            m_CrossWidth = p.m_CrossWidth;
            m_CrossStyle = p.m_CrossStyle;
        }

        // 頂点の配列から多角形をコレクションの既定値で追加
        public int Add(PointF[] points)
        {
            // Apart from the base style, only the fill color and the cross line settings come from
            // the collection.
            PolygonObject o = new PolygonObject(points, string.Empty, Color, Width, Style, Layer);
            o.FillColor = m_FillColor;
            o.CrossColor = m_CrossColor;
            o.CrossWidth = m_CrossWidth;
            o.CrossStyle = m_CrossStyle;
            return Add(o);
        }

        public Polygons Clone() => CloneTo(new Polygons());

        public Polygons SearchByLayer(string layer) => Search(new Polygons(), o => o.Layer == layer);
        public Polygons SearchByLayer(string[] layers) => Search(new Polygons(), o => IsInLayers(o, layers));
        public Polygons SearchByName(string[] layers, string name) => Search(new Polygons(), o => IsInLayers(o, layers) && o.Name == name);

        public void MoveAll(float x, float y, bool onlyVisible)
        {
            // Each polygon moves itself through Move, and the batch raises one BeforeChange and
            // one Changed.
            Change(() =>
            {
                foreach (PolygonObject o in this)
                    if (!onlyVisible || o.Visible) o.Move(x, y);
            });
        }

        // 指定レイヤの多角形のうち、辺が点に最も近い多角形とその辺
        public PolygonObject GetNearPolygon(string[] layers, PointF point)
        {
            // Both lookups run the same full scan, so calling GetNearPolygon and GetNearSide for
            // one point does the work twice.
            PolygonObject polygon;
            LineObject side;
            GetNearest(layers, point, out polygon, out side);
            return polygon;
        }
        public LineObject GetNearSide(string[] layers, PointF point)
        {
            PolygonObject polygon;
            LineObject side;
            GetNearest(layers, point, out polygon, out side);
            return side;
        }
        /// <summary>
        /// Scans every side of every polygon in the given layers and keeps the closest one. It uses
        /// a strict less-than, so the first side found wins a tie, and if no polygon is in the
        /// layers both outputs stay null.
        /// </summary>
        private void GetNearest(string[] layers, PointF point, out PolygonObject polygon, out LineObject side)
        {
            polygon = null;
            side = null;
            float min = float.MaxValue;
            foreach (PolygonObject o in this)
            {
                if (!IsInLayers(o, layers)) continue;
                foreach (LineObject s in o.Side)
                {
                    float d = GetDistance(point, s);
                    if (d < min)
                    {
                        min = d;
                        polygon = o;
                        side = s;
                    }
                }
            }
        }
        // 点から線分までの距離
        private static float GetDistance(PointF p, LineObject line)
        {
            // Projects the point onto the segment, clamps the parameter t to the range 0 to 1, and
            // measures the distance to that point. For segment (0, 0)-(10, 0) and point (5, 3), t
            // is 0.5 and the distance is 3. For point (15, 4), t is 1.5, clamped to 1, giving
            // sqrt(25 + 16), about 6.40.
            double dx = line.Ex - line.Sx, dy = line.Ey - line.Sy;
            double len2 = dx * dx + dy * dy;
            // A zero-length segment gives t = 0, so the distance is measured to its start point.
            double t = len2 == 0 ? 0 : ((p.X - line.Sx) * dx + (p.Y - line.Sy) * dy) / len2;
            t = Math.Max(0, Math.Min(1, t));
            double x = line.Sx + t * dx - p.X, y = line.Sy + t * dy - p.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }

        public DataTable GetProperties()
        {
            // As with Polylines, vertices go to the separate PolygonPoints table, and the same
            // column-order rule applies.
            DataTable dt = NewTable("Polygon",
                "Index", typeof(int), "Id", typeof(int), "Name", typeof(string),
                "Color", typeof(int), "LineWidth", typeof(float), "LineStyle", typeof(string), "Layer", typeof(string),
                "Tag", typeof(string), "IsFill", typeof(bool), "FillColor", typeof(int),
                "IsHatching", typeof(bool), "HatchingStyle", typeof(string), "HatchingForeColor", typeof(int), "HatchingBackColor", typeof(int),
                "ShowCrossLine", typeof(bool), "CrossColor", typeof(int), "CrossWidth", typeof(float), "CrossStyle", typeof(string),
                "Locked", typeof(bool));
            for (int i = 0; i < Count; i++)
            {
                PolygonObject o = this[i];
                dt.Rows.Add(i, o.Id, o.Name, ToWin32(o.Color), o.Width, o.Style.ToString(), o.Layer,
                    o.Tag, o.IsFill, ToWin32(o.FillColor),
                    o.IsHatching, o.HatchingStyle.ToString(), ToWin32(o.HatchingForeColor), ToWin32(o.HatchingBackColor),
                    o.ShowCrossLine, ToWin32(o.CrossColor), o.CrossWidth, o.CrossStyle.ToString(),
                    o.Locked);
            }
            return dt;
        }
        /// <summary>
        /// Reuses the Polylines vertex table builder, so polygon vertices are laid out the same way
        /// under PolygonPoints.
        /// </summary>
        public DataTable GetPoints() => Polylines.GetPointTable("PolygonPoints", this, o => o.Points);
        public DataTable GetInfo() => GetInfoTable("PolygonInfo");
    }
    #endregion

    #region 文字列
    /// <summary>
    /// 文字列コレクション
    /// </summary>
    public class Strings : ObjectCollection<StringObject>
    {
        /// <summary>
        /// This is the default font, and GetProperties also uses it for any string whose own Font
        /// is null.
        /// </summary>
        private Font m_Font = new Font("ＭＳ ゴシック", 9);

        public Strings() { m_ClassName = "Strings"; }

        // 新しく作る文字列の書体
        public Font Font { get => m_Font; set => m_Font = value; }

        protected override string LayerOf(StringObject obj) => obj.Layer;
        protected override HashtableEx InfoOf(StringObject obj) => obj.Info;
        protected override void SetObjectVisible(StringObject obj, bool visible) => obj.Visible = visible;
        protected override void SetObjectEnabled(StringObject obj, bool enabled) => obj.Enabled = enabled;
        protected override StringObject CloneObject(StringObject obj) => obj.Clone();
        protected override void CopyStyle(ObjectCollection<StringObject> source)
        {
            base.CopyStyle(source);
            // The font is shared by reference, not copied.
            m_Font = ((Strings)source).m_Font;
        }

        public void AddStrings(Strings strings) => AddRange(strings);
        public Strings Clone() => CloneTo(new Strings());

        /// <summary>
        /// This is an exact tag match; the result holds the same string objects and shares the font
        /// by reference.
        /// </summary>
        public Strings SearchByTag(string tag) => Search(new Strings(), o => o.Tag == tag);

        public void MoveAll(float x, float y, bool onlyVisible)
        {
            // Strings are placed by LeftTop, so only that point is shifted.
            Change(() =>
            {
                foreach (StringObject o in this)
                    if (!onlyVisible || o.Visible) o.LeftTop = Moved(o.LeftTop, x, y);
            });
        }

        public DataTable GetProperties()
        {
            DataTable dt = NewTable("String",
                "Index", typeof(int), "Id", typeof(int), "Text", typeof(string),
                "X", typeof(float), "Y", typeof(float), "Angle", typeof(float),
                "FontName", typeof(string), "FontSize", typeof(float), "FontStyle", typeof(string), "FontUnit", typeof(string),
                "TextWidth", typeof(float), "TextHeight", typeof(float),
                "Color", typeof(int), "Layer", typeof(string), "Tag", typeof(string), "Locked", typeof(bool));
            for (int i = 0; i < Count; i++)
            {
                StringObject o = this[i];
                // A string without its own font is saved with the collection's font, so every row
                // has a font name, size, style and unit.
                Font f = o.Font ?? m_Font;
                dt.Rows.Add(i, o.Id, o.Text, o.LeftTop.X, o.LeftTop.Y, o.Angle,
                    f.Name, f.Size, f.Style.ToString(), f.Unit.ToString(),
                    o.TextSize.Width, o.TextSize.Height,
                    ToWin32(o.Color), o.Layer, o.Tag, o.Locked);
            }
            return dt;
        }
        public DataTable GetInfo() => GetInfoTable("StringInfo");
    }
    #endregion

    #region 寸法線
    /// <summary>
    /// 寸法線コレクション
    /// </summary>
    public class Dimensions : ObjectCollection<DimensionObject>
    {
        private Font m_Font = new Font("ＭＳ ゴシック", 9);
        /// <summary>
        /// Both ends default to arrow heads of 150 by 150, and CopyStyle carries these and the font
        /// on to copies.
        /// </summary>
        private LineEndShapeEnum m_StartShape = LineEndShapeEnum.Arrow;
        private LineEndShapeEnum m_EndShape = LineEndShapeEnum.Arrow;
        private SizeF m_StartSize = new SizeF(150, 150);
        private SizeF m_EndSize = new SizeF(150, 150);

        public Dimensions() { m_ClassName = "Dimensions"; }

        // 新しく作る寸法線の書体と端部の形・大きさ
        public Font Font { get => m_Font; set => m_Font = value; }
        public LineEndShapeEnum StartShape { get => m_StartShape; set => m_StartShape = value; }
        public LineEndShapeEnum EndShape { get => m_EndShape; set => m_EndShape = value; }
        public SizeF StartSize { get => m_StartSize; set => m_StartSize = value; }
        public SizeF EndSize { get => m_EndSize; set => m_EndSize = value; }

        protected override string LayerOf(DimensionObject obj) => obj.Layer;
        protected override HashtableEx InfoOf(DimensionObject obj) => obj.Info;
        protected override void SetObjectVisible(DimensionObject obj, bool visible) => obj.Visible = visible;
        protected override void SetObjectEnabled(DimensionObject obj, bool enabled) => obj.Enabled = enabled;
        protected override DimensionObject CloneObject(DimensionObject obj) => obj.Clone();
        protected override void CopyStyle(ObjectCollection<DimensionObject> source)
        {
            base.CopyStyle(source);
            Dimensions d = (Dimensions)source;
            m_Font = d.m_Font;
            m_StartShape = d.m_StartShape;
            m_EndShape = d.m_EndShape;
            m_StartSize = d.m_StartSize;
            m_EndSize = d.m_EndSize;
        }

        public Dimensions Clone() => CloneTo(new Dimensions());

        public void MoveAll(float x, float y, bool onlyVisible)
        {
            Change(() =>
            {
                foreach (DimensionObject o in this)
                {
                    // Both measured points move by the same offset, so the measured length is
                    // unchanged.
                    if (onlyVisible && !o.Visible) continue;
                    o.Start = Moved(o.Start, x, y);
                    o.End = Moved(o.End, x, y);
                }
            });
        }

        public DataTable GetProperties()
        {
            // Layout and TextLocation are written by name and Format as it is stored, while
            // FontName through FontUnit come from the fallback font chosen below.
            DataTable dt = NewTable("Dimension",
                "Index", typeof(int), "Id", typeof(int), "Name", typeof(string),
                "SX", typeof(float), "SY", typeof(float), "EX", typeof(float), "EY", typeof(float),
                "Text", typeof(string), "Layout", typeof(string), "TextLocation", typeof(string),
                "Offset", typeof(float), "ExtLength", typeof(float), "Layer", typeof(string),
                "FontName", typeof(string), "FontSize", typeof(float), "FontStyle", typeof(string), "FontUnit", typeof(string),
                "Color", typeof(int), "Width", typeof(float), "Style", typeof(string),
                "StartShape", typeof(string), "EndShape", typeof(string),
                "StartWidth", typeof(float), "StartHeight", typeof(float), "EndWidth", typeof(float), "EndHeight", typeof(float),
                "Format", typeof(string), "Tag", typeof(string), "Locked", typeof(bool));
            for (int i = 0; i < Count; i++)
            {
                DimensionObject o = this[i];
                // Falls back to the collection font as Strings does; the Width and Style columns
                // here hold the line width and the dash style.
                Font f = o.Font ?? m_Font;
                dt.Rows.Add(i, o.Id, o.Name, o.Start.X, o.Start.Y, o.End.X, o.End.Y,
                    o.Text, o.Layout.ToString(), o.TextLocation.ToString(), o.Offset, o.ExtLength, o.Layer,
                    f.Name, f.Size, f.Style.ToString(), f.Unit.ToString(),
                    ToWin32(o.Color), o.Width, o.Style.ToString(),
                    o.StartShape.ToString(), o.EndShape.ToString(),
                    o.StartSize.Width, o.StartSize.Height, o.EndSize.Width, o.EndSize.Height,
                    o.Format, o.Tag, o.Locked);
            }
            return dt;
        }
        public DataTable GetInfo() => GetInfoTable("DimensionInfo");
    }
    #endregion
}
