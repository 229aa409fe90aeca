/*
 * Defines the shared vocabulary of the drawing panel: enumerations for drawing and editing modes,
 * selection styles, shape and layout kinds, and snap settings; event-argument classes that carry
 * an index, points, lines or a result from the panel to handlers; a size-limited undo stack and an
 * unlimited redo stack; table helpers; a Hashtable that reports changes; comparers for sorting
 * points and lines; and three exception types. The stacks hold collection objects or file-name
 * strings and can classify any entry back into ObjectCollectionEnum. UndoStack, RedoStack and
 * HashtableEx raise a change event after adding, removing or clearing so listeners can refresh.
 * The stacks signal a bad index with InvalidIndexException. The types keep no state in common.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;

#pragma warning disable  4014

namespace SYRALIO
{
    #region 列挙体
    // 画法の種類
    public enum DrawingModeEnum
    {
        Default,				// 標準の描画法
        HighQuality,			// 高精度な描画法
        /// <summary>
        /// Default and HighQuality are the only distinct values. Normal, Viewing and Dim reuse
        /// those numbers, so code that switches on this enum cannot tell an alias from the member
        /// it names.
        /// </summary>
        Normal = Default,		// 標準の描画法（Default と同じ）
        Viewing = HighQuality,	// 表示専用の描画（高精度な描画法と同じ）
        Dim = HighQuality		// 寸法図の描画（高精度な描画法と同じ）
    }
    // 描画モード
    public enum ModeEnum
    {
        /// <summary>
        /// Neutral is 0, so a ModeEnum field that is never assigned starts in this waiting state.
        /// The aliases None, Normal, Drawing, DrawingOnly, Redraw and Scroll below all compare
        /// equal to it.
        /// </summary>
        Neutral,			// 何もせず待機中
        //---------------------
        AssignBaseLine,		// 基準線を指定
        //---------------------
        DrawBaseLine,		// 基準線を描く
        /// <summary>
        /// Members take consecutive implicit numbers in declaration order. Inserting one anywhere
        /// above the alias block shifts the value of every later member. The aliases follow by
        /// name, but any raw number stored or compared elsewhere would then mean a different mode.
        /// </summary>
        DrawPoint,          // 点を描く
        DrawFreePoint,      // 点を自由位置に描く
        DrawLine,		    // 線分を描く
        DrawLineWithLength,	// 線分を長さ指定で描く
        DrawCrossLine,      // 十字線を引く
        DrawPolyline,	    // 折れ線を描く
        DrawCircle,		    // 円を描く
        DrawArc,			// 円弧を描く
        DrawRectangle,	    // 矩形を描く
        DrawPolygon,		// 多角形を描く
        DrawString,		    // 文字列を記入する
        DrawDimension,		// 寸法線を引く
        DrawTable,			// 表を作成する
        //---------------------
        SelectBaseLine,		// 基準線を選択
        SelectPoint,		// 点を選択
        SelectLine,			// 線分を選択
        SelectPolyline,		// 折れ線を選択
        SelectCircle,		// 円を選択
        SelectArc,			// 円弧を選択
        SelectRectangle,	// 矩形を選択
        SelectPolygon,		// 多角形を選択
        SelectString,		// 文字列を選択
        SelectDimension,    // 寸法線を選択
        SelectTable,		// 表を選択
        SelectObjectLine,	// 指定オブジェクトの線分を選択
        SelectArea,			// エリアを囲んで選択
        SelectEntities,		// オブジェクトを指定して選択
        //---------------------
        MoveGridLine,		// 基準線を移動
        MoveBaseLine,		// 基準線を移動
        MovePoint,		    // 点を移動
        MoveLine,		    // 線分を移動
        MovePolyline,	    // 折れ線を移動
        MoveCircle,		    // 円を移動
        MoveArc,			// 円弧を移動
        MoveRectangle,	    // 矩形を移動
        MovePolygon,		// 多角形を移動
        MoveString,		    // 文字列を移動
        MoveTable,			// 表を移動
        MoveArea,			// エリアを移動
        MoveEntities,		// オブジェクトを移動

        PMovePoint,			// 点を距離を指定して移動
        PMoveLine,		    // 線分を距離を指定して移動

        DMovePoint,		    // 点を位置を指定して移動		
        DMoveLine,		    // 線分を位置を指定して移動		

        DMoveRectangle,	    // 矩形を位置を指定して移動				
        DMovePolygon,		// 多角形を位置を指定して移動				

        DCopyPoint,			// 点を位置を指定して複写
        DCopyLine,		    // 線分を位置を指定して複写

        DCopyRectangle,	    // 矩形を位置を指定して複写				
        DCopyPolygon,		// 多角形を位置を指定して複写				

        MirrorMovePoint,	// 点をミラー反転して移動
        //---------------------
        CopyGridLine,		// 基準線を複写
        CopyBaseLine,		// 基準線を複写
        CopyPoint,		    // 点を複写
        CopyLine,		    // 線分を複写
        CopyPolyline,	    // 折れ線を複写
        CopyCircle,		    // 円を複写
        CopyArc,			// 円弧を複写
        CopyRectangle,	    // 矩形を複写
        CopyPolygon,		// 多角形を複写
        CopyString,		    // 文字列を複写
        CopyTable,			// 表を複写
        CopyArea,			// エリアを複写
        CopyEntities,		// オブジェクトを複写
        PCopyPoint,			// 点を距離を指定して複写
        PCopyLine,		    // 線分を距離を指定して複写

        MirrorCopyPoint,	// 点をミラー反転して複写
        //---------------------
        RemoveGridLine,		// 基準線を削除
        RemoveBaseLine,		// 基準線を削除
        RemovePoint,		// 点を削除
        RemoveLine,		    // 線分を削除
        RemovePolyline,	    // 折れ線を削除
        RemoveCircle,		// 円を削除
        RemoveArc,			// 円弧を削除
        RemoveRectangle,	// 矩形を削除
        RemovePolygon,		// 多角形を削除
        RemoveString,		    // 文字列を削除
        RemoveDimension,	// 寸法線を削除
        RemoveTable,		// 表を削除
        RemoveArea,			// エリアを削除
        RemoveEntities,		// オブジェクトを削除
        //---------------------
        LTrim,				// 左クリックで選んだ側を切る
        RTrim,				// 右クリックで選んだ側を切る
        MTrim,				// 左～右クリックの間を切る
        Stretch,			// 線分を伸縮する
        //---------------------
        MeasuringPtoP,		// 点と点の距離
        MeasuringLtoL,		// 線と線の距離
        MeasuringAngle,		// 線と線の角度
        MeasuringArea,		// 囲まれた領域の面積
        MeasuringSlope,		// 勾配
        //---------------------
        // 汎用の選択モード：SelectMode が Single なら指示した図形の選択イベント、
        // Area/AreaTouch なら2点で囲んだ範囲、Multi なら1つずつ指示して右クリックで
        // ObjectSelected イベントを発生させる
        Select,				// オブジェクトを選択
        Move,				// 選択したオブジェクトを移動
        Copy,				// 選択したオブジェクトを複写
        Remove,				// 選択したオブジェクトを削除
        MultiSelect1,		// 複数選択（1）
        MultiSelect2,		// 複数選択（2）
        //---------------------
        // 同じ処理の別名
        None = Neutral,						// 何もせず待機中
        Normal = Neutral,					// 何もせず待機中
        Drawing = Neutral,					// 作図待機中
        DrawingOnly = Neutral,				// 表示のみ
        Redraw = Neutral,					// 再描画のみ
        Scroll = Neutral,					// 表示のみ（スクロール）
        Objects = SelectEntities,			// オブジェクトを指定して選択
        Delete = Remove,					// 選択したオブジェクトを削除
        ParallelLine = DrawLine,			// 壁線を描く
        Rectangle = DrawRectangle,			// 矩形を描く
        Polygon = DrawPolygon,				// 多角形を描く
        Text = SelectBaseLine,				// 基準線の名称を編集
        DrawLineWithDistance = SelectBaseLine,	// 基準線の名称を編集
        Erase = RemoveBaseLine,				// 基準線を削除
        DeleteBaseLine = RemoveBaseLine,	// 基準線を削除
        LineProperty = SelectLine,			// 線分の属性を編集
        EditParallelLine = SelectLine,		// 壁線の属性を編集
        EditLine = SelectLine,				// 線分を編集
        LineEraser = RemoveLine,			// 線分を削除
        DeleteWall = RemoveLine,			// 壁線を削除
        MoveParallelLine = PMoveLine,		// 壁線を位置を指定して移動
        CopyWall = PCopyLine,				// 壁線を位置を指定して複写
        CopyColumn = CopyPoint,				// 柱を複写
        DeleteColumn = RemovePoint,			// 柱を削除
        PolygonProperty = SelectPolygon,	// 多角形の属性を編集
        EditPolygon = SelectPolygon,		// 多角形を編集
        EditRectangle = SelectPolygon,		// 矩形を編集（描いた矩形は多角形として保持される）
        Modify = SelectPolygon,				// 多角形を編集
        PolygonEraser = RemovePolygon,		// 多角形を削除
        DeleteOutline = RemovePolygon,		// 外周線を削除
        StringProperty = SelectString,		// 文字列の属性を編集
        EditString = SelectString,			// 文字列を編集
        StringEraser = RemoveString,		// 文字列を削除
        DeleteText = RemoveString,			// 文字列を削除
        Cut = MoveString,					// 文字列を切り取って移動
        MoveEach = MoveString,				// 文字列を1つずつ移動
        Duplicate = CopyString,				// 文字列を複写
        CopyText = CopyString,				// 文字列を複写
        MoveByDrag = DMovePolygon,			// 多角形をドラッグして移動
        CopyByDrag = DCopyPolygon,			// 多角形をドラッグして複写
        Between2Points = MeasuringPtoP,		// 点と点の距離
        DistanceFromPtoP = MeasuringPtoP,	// 点と点の距離
        Between2Lines = MeasuringLtoL,		// 線と線の距離
        DistanceFromLtoL = MeasuringLtoL,	// 線と線の距離
        AngleBetween2Lines = MeasuringAngle,	// 線と線の角度
        Angle = MeasuringAngle,				// 線と線の角度
        Area = MeasuringArea,				// 囲まれた領域の面積
    }
    // 選択の種類
    public enum SelectModeEnum
    {
        /// <summary>
        /// Single is 0 and is also reached through Normal and Zero, so an unassigned SelectModeEnum
        /// means single selection.
        /// </summary>
        Single,				// 単一選択のみ
        Multi,				// 複数選択も可能
        Area,				// エリア選択
        AreaTouch,			// エリアタッチも含まれる
        Normal = Single,		// 単一選択
        Zero = Single,		// 範囲を持たない単一選択
        MultiSelect = Multi,	// 1つずつ指示して複数選択
        Rectangle = Area,		// 2点で囲んだエリア選択
        LargeArea = AreaTouch,	// エリアタッチも含めたエリア選択
    }
    // 構成要素の種類
    public enum ObjectCollectionEnum
    {
        Points,
        GridLines,
        BaseLines,
        Lines,
        Polylines,
        Circles,
        Arcs,
        Rectangles,
        Polygons,
        Strings,
        Dimensions,
        Tables,
        FileName,
        /// <summary>
        /// Nothing is what UndoStack.GetType and RedoStack.GetType return for a null entry, or for
        /// one that is neither a listed collection type nor a string. The members above it are
        /// listed in the same order those methods test an entry.
        /// </summary>
        Nothing
    }
    // オブジェクトの種類
    public enum ObjectEnum
    {
        PointObject,
        LineObject,
        PolylineObject,
        CircleObject,
        ArcObject,
        RectangleObject,
        PolygonObject,
        StringObject,
        DimensionObject,
        TableObject,
        Nothing
    }
    // 点の種類
    public enum PointShapeEnum
    {
        /// <summary>
        /// Shapes are numbered in declaration order from Circle = 0. None and Cross come after the
        /// steel-section and arrow shapes, so adding a shape before them changes their numbers.
        /// Rectangle is only a second name for Square.
        /// </summary>
        Circle,        // 円
        Square,        // 四角
        TriangleUp,    // 三角 上向き
        TriangleDown,  // 三角 下向き
        TriangleLeft,  // 三角 左向き
        TriangleRight, // 三角 右向き
        PinUp,         // ピン 上向き
        PinDown,       // ピン 下向き
        PinLeft,       // ピン 左向き
        PinRight,      // ピン 右向き
        RollerUp,      // ローラー 上向き
        RollerDown,    // ローラー 下向き
        RollerLeft,    // ローラー 左向き
        RollerRight,   // ローラー 右向き
        H,             // H形鋼
        CT,            // CT形鋼
        MizoRight,     // 溝形鋼
        MizoLeft,      // 溝形鋼
        LipRight,      // リップ溝形鋼
        LipLeft,       // リップ溝形鋼
        LipDouble,     // リップ溝形鋼 向かい
        SquareDouble,  // 2重四角
        UpArrow,       // 上向き矢印
        DownArrow,     // 下向き矢印
        LeftArrow,     // 左向き矢印
        RightArrow,    // 右向き矢印
        DoubleCircle,  // 2重円
        X,             // X線
        CircleX,       // X線入り円
        CircleCross,   // 十字線入り円
        DoubleCircleX, // 2重円入りX線
        SquareX,       // X線入り四角
        SquareCross,   // 十字線入り四角
        AngleLeftBottom, // Ｌ形鋼左下
        AngleRightBottom, // Ｌ形鋼右下
        AngleLeftTop, // Ｌ形鋼左上
        AngleRightTop,// Ｌ形鋼右上
        Phi,            // 丸鋼記号
        None,          // 無印
        Cross,         // 十字線
        Rectangle = Square, // 四角
    }
    // 寸法線の配置
    public enum DimLayoutEnum
    {
        Above,        // 上
        Below,        // 下
        Left,         // 左
        Right,        // 右
        Horizontal,   // 水平（測る線に沿って下側）
        Vertical,     // 垂直（測る線に沿って下側）
        UD,           // 上下方向（測る線に沿って下側）
        LR,           // 左右方向（測る線に沿って下側）
        Top = Above,  // 上
    }
    // 寸法線文字列の水平垂直位置
    public enum DimTextLocationEnum
    {
        Above,   // 上
        Below,   // 下
        Left,    // 左
        Right,   // 右
        BelowLeft,   // 左下
        BelowRight,  // 右下
        Middle_Center,  // 寸法線の中央
        InOutside,      // 寸法線の内側、入らない場合は外側
        UpperCenter = Above, // 上
    }
    // 線の分割位置の種類
    public enum PointLocationEnum
    {
        LeftTop,      // 左上
        LeftCenter,   // 左中
        LeftBottom,   // 左下
        CenterTop,    // 中上
        CenterCenter, // 中央
        CenterBottom, // 中下
        RightTop,     // 右上
        RightCenter,  // 右中
        RightBottom,  // 右下
    }
    // 文字列ポイントの位置の種類
    public enum TextLocationEnum
    {
        /// <summary>
        /// None is 0 here, whereas PointLocationEnum's 0 is LeftTop. An unassigned TextLocationEnum
        /// therefore means no reference point, while an unassigned PointLocationEnum means
        /// top-left.
        /// </summary>
        None,         // 基準点なし
        LeftBottom,   // 左下
        CenterBottom, // 中下
        RightBottom,  // 右下
        LeftMiddle,   // 左中
        CenterMiddle, // 中央
        RightMiddle,  // 右中
        LeftTop,      // 左上
        CenterTop,    // 中上
        RightTop      // 右上
    }
    // 折れ線の位置の種類
    public enum LineLocationEnum
    {
        Center,       // 中央
        Top,          // 上側
        Bottom        // 下側
    }
    // ポリゴンオブジェクトの分割位置の種類
    public enum PolygonLocationEnum
    {
        BottomSide,   // 多角形の下辺
        TopSide,      // 多角形の上辺
        LeftSide,     // 多角形の左辺
        RightSide,    // 多角形の右辺
        ExtLeftTop,   // 外側左上（多角形の外側）
        ExtRightTop,  // 外側右上（多角形の外側）
        ExtLeftBottom,// 外側左下（多角形の外側）
        ExtRightBottom,// 外側右下（多角形の外側）
        IntLeftTop,   // 内側左上（多角形の内側）
        IntRightTop,  // 内側右上（多角形の内側）
        IntLeftBottom,// 内側左下（多角形の内側）
        IntRightBottom,// 内側右下（多角形の内側）
        OnLine,   // 線上
        NotOnLine,   // 線上以外
        Default,      // 特に指定しない
        LeftTop,      // 左辺側の領域の上半分
        LeftBottom,   // 左辺側の領域の下半分
        RightTop,     // 右辺側の領域の上半分
        RightBottom,  // 右辺側の領域の下半分
        TopLeft,      // 上辺側の領域の左半分
        TopRight,     // 上辺側の領域の右半分
        BottomLeft,   // 下辺側の領域の左半分
        BottomRight,  // 下辺側の領域の右半分
        /// <summary>
        /// The short names Top, Bottom, Left and Right alias the *Side members, not the half-region
        /// members such as TopLeft or LeftTop. Other and Undefined alias NotOnLine and Default, so
        /// they compare equal to those.
        /// </summary>
        Top = TopSide,       // 上辺
        Bottom = BottomSide, // 下辺
        Left = LeftSide,     // 左辺
        Right = RightSide,   // 右辺
        Other = NotOnLine,   // どの辺にも重ならない
        Undefined = Default, // 未定
    }
    // 角の位置の種類
    public enum CornerPositionEnum
    {
        LeftTop,      // 左上
        RightTop,     // 右上
        LeftBottom,   // 左下
        RightBottom,  // 右下
        NotCorner     // 角以外
    }
    // 線の終端の種類
    public enum LineEndShapeEnum
    {
        /// <summary>
        /// Nothing is 0, so a line end that is never assigned gets no end mark.
        /// </summary>
        Nothing,      // なし
        Circle,       // 円
        Arrow,        // 矢印
        WArrow,       // 矢印（やや細長）
        Line,         // 線
        Square,       // 四角
        SquareX,      // X線入り
        UpperAcute,   // 鋭角細線
        LowerAcute,   // 鋭角細線
        GKupper,     // 規矩線
        GKlower,     // 規矩線
        JTupper,     // 継手線
        JTlower      // 継手線
    }
    // スナップ距離設定モード列挙体
    public enum SnapModeEnum
    {
        Default, // デフォルト（自動設定）
        div2,    // 2つに分割した場合
        div3,    // 3つに分割した場合
        div4,    // 4つに分割した場合
        None,    // スナップしない
        /// <summary>
        /// On, GridOrPoint and Permanent all equal Default (0), and OFF equals None, so there are
        /// only five distinct snap settings. A field left at its default value uses the automatic
        /// setting.
        /// </summary>
        On = Default,          // スナップする（自動設定）
        GridOrPoint = Default, // グリッドか点にスナップする（自動設定）
        Permanent = Default,   // 常にスナップする（自動設定）
        OFF = None,            // スナップしない
    }
    #endregion

    #region イベント用のクラス
    /// <summary>
    /// 図形が描き終わった時のイベント引数
    /// </summary>
    public class ObjectDrawnEventArgs : EventArgs
    {
        // フィールド
        int m_Index = 0;
        /// <summary>
        /// Both fields start at 0 and false. Args built with the parameterless constructor, or read
        /// from Empty, report index 0 and not a right click, and that index 0 cannot be told apart
        /// from a real first index.
        /// </summary>
        bool m_RightClick = false;
        // コンストラクタ
        public ObjectDrawnEventArgs()
        {
        }
        /// <summary>
        /// rightClick is optional, so callers passing only an index get RightClick false.
        /// </summary>
        public ObjectDrawnEventArgs(int index, bool rightClick = false)
        {
            this.m_Index = index;
            this.m_RightClick = rightClick;
        }
        // プロパティ
        public static ObjectDrawnEventArgs Empty => new ObjectDrawnEventArgs();
        /// <summary>
        /// Empty, above, builds a new instance on every read, unlike EventArgs.Empty. A handler
        /// that changes Index or RightClick on it affects no other caller.
        /// </summary>
        public int Index
        {
            get => this.m_Index;
            set => this.m_Index = value;
        }
        public bool RightClick
        {
            get => this.m_RightClick;
            set => this.m_RightClick = value;
        }
    }
    /// <summary>
    /// 図形が指定された時のイベント引数
    /// </summary>
    public class ObjectSelectedEventArgs : EventArgs
    {
        // フィールド
        int m_Index = 0;
        /// <summary>
        /// Each constructor sets only one of index and line, leaving Index at 0 or Line at null. A
        /// handler has to check which one was supplied.
        /// </summary>
        LineObject m_Line = null;
        /// <summary>
        /// Cancel starts false and has a public setter, so a handler can set it. It changes nothing
        /// unless the code that raised the event reads it after the handlers return.
        /// </summary>
        bool m_Cancel = false;
        // コンストラクタ
        public ObjectSelectedEventArgs()
        {
        }
        public ObjectSelectedEventArgs(int index)
        {
            this.m_Index = index;
        }
        public ObjectSelectedEventArgs(LineObject line)
        {
            this.m_Line = line;
        }
        // プロパティ
        public static ObjectSelectedEventArgs Empty => new ObjectSelectedEventArgs();
        public int Index
        {
            get => this.m_Index;
            set => this.m_Index = value;
        }
        public LineObject Line
        {
            get => this.m_Line;
            set => this.m_Line = value;
        }
        public bool Cancel
        {
            get => this.m_Cancel;
            set => this.m_Cancel = value;
        }
    }
    /// <summary>
    /// 寸法線が引かれる前のイベント引数
    /// </summary>
    public class DimensionBeforeDrawnEventArgs : EventArgs
    {
        // フィールド
        int m_Index = 0;
        /// <summary>
        /// Value has no constructor parameter. It stays 0 until assigned through the property.
        /// </summary>
        float m_Value = 0;
        bool m_Cancel = false;
        // コンストラクタ
        public DimensionBeforeDrawnEventArgs()
        {
        }
        public DimensionBeforeDrawnEventArgs(int index)
        {
            this.m_Index = index;
        }
        // プロパティ
        public static DimensionBeforeDrawnEventArgs Empty => new DimensionBeforeDrawnEventArgs();
        public int Index
        {
            get => this.m_Index;
            set => this.m_Index = value;
        }
        public float Value
        {
            get => this.m_Value;
            set => this.m_Value = value;
        }
        /// <summary>
        /// Cancel behaves as in ObjectSelectedEventArgs: it is writable by handlers and matters
        /// only if the raiser reads it back.
        /// </summary>
        public bool Cancel
        {
            get => this.m_Cancel;
            set => this.m_Cancel = value;
        }
    }
    /// <summary>
    /// 頂点が指定された時のイベント引数
    /// </summary>
    public class VertexPointedEventArgs : EventArgs
    {
        // フィールド
        PointF m_Point = PointF.Empty;
        // コンストラクタ
        public VertexPointedEventArgs()
        {
        }
        /// <summary>
        /// PointF is a struct, so the point is copied. Later changes to the caller's variable do
        /// not reach these args.
        /// </summary>
        public VertexPointedEventArgs(PointF point)
        {
            this.m_Point = point;
        }
        // プロパティ
        public static VertexPointedEventArgs Empty => new VertexPointedEventArgs();
        public PointF Point
        {
            get => this.m_Point;
            set => this.m_Point = value;
        }
    }
    /// <summary>
    /// 図形が移動された時のイベント引数
    /// </summary>
    public class ObjectMovedEventArgs : EventArgs
    {
        // フィールド
        int m_Index = 0;
        /// <summary>
        /// PrevPoints stays null unless the two- or three-argument constructor or the setter
        /// supplies it, so a handler reading it must allow for null.
        /// </summary>
        PointF[] m_PrevPoints = null;
        /// <summary>
        /// Reversed is true only when the three-argument constructor or the setter makes it so.
        /// </summary>
        bool m_Reversed = false;
        // コンストラクタ
        public ObjectMovedEventArgs()
        {
        }
        public ObjectMovedEventArgs(int index)
        {
            this.m_Index = index;
        }
        public ObjectMovedEventArgs(int index, PointF[] prevPoints)
        {
            this.m_Index = index;
            // The array reference is stored, not copied. The raiser and every handler share the
            // same elements, and a change made by one is seen by all.
            this.m_PrevPoints = prevPoints;
        }
        public ObjectMovedEventArgs(int index, PointF[] prevPoints, bool reversed)
        {
            this.m_Index = index;
            this.m_PrevPoints = prevPoints;
            this.m_Reversed = reversed;
        }
        // プロパティ
        public static ObjectMovedEventArgs Empty => new ObjectMovedEventArgs();
        public int Index
        {
            get => this.m_Index;
            set => this.m_Index = value;
        }
        public PointF[] PrevPoints
        {
            get => this.m_PrevPoints;
            set => this.m_PrevPoints = value;

        }
        public bool Reversed
        {
            get => this.m_Reversed;
            set => this.m_Reversed = value;
        }
    }
    /// <summary>
    /// 図形が写された時のイベント引数
    /// </summary>
    public class ObjectCopiedEventArgs : EventArgs
    {
        // フィールド
        int m_Index = 0;
        bool m_Reversed = false;
        // コンストラクタ
        public ObjectCopiedEventArgs()
        {
        }
        public ObjectCopiedEventArgs(int index)
        {
            this.m_Index = index;
        }
        /// <summary>
        /// Reversed is set only by this constructor or the setter; the one-argument form leaves it
        /// false.
        /// </summary>
        public ObjectCopiedEventArgs(int index, bool reversed)
        {
            this.m_Index = index;
            this.m_Reversed = reversed;
        }
        // プロパティ
        public static ObjectCopiedEventArgs Empty => new ObjectCopiedEventArgs();
        public int Index
        {
            get => this.m_Index;
            set => this.m_Index = value;
        }
        public bool Reversed
        {
            get => this.m_Reversed;
            set => this.m_Reversed = value;
        }
    }
    /// <summary>
    /// トリミングが終了した時のイベント引数
    /// </summary>
    public class FinishTrimmingEventArgs : EventArgs
    {
        // フィールド
        LineObject m_Line1 = null;
        LineObject m_Line2 = null;
        /// <summary>
        /// Arc is non-null only when the three-argument constructor received a non-null arc. The
        /// two-line constructor always leaves it null.
        /// </summary>
        ArcObject m_Arc = null;
        // コンストラクタ
        public FinishTrimmingEventArgs()
        {
        }
        public FinishTrimmingEventArgs(LineObject line1, LineObject line2)
        {
            this.m_Line1 = line1;
            this.m_Line2 = line2;
        }
        public FinishTrimmingEventArgs(LineObject line1, LineObject line2, ArcObject arc)
        {
            this.m_Line1 = line1;
            this.m_Line2 = line2;
            this.m_Arc = arc;
        }
        // プロパティ
        public static FinishTrimmingEventArgs Empty => new FinishTrimmingEventArgs();
        /// <summary>
        /// These properties have no setters, so the trimmed lines and arc cannot be replaced once
        /// the args are built.
        /// </summary>
        public LineObject Line1 => this.m_Line1;
        public LineObject Line2 => this.m_Line2;
        public ArcObject Arc => this.m_Arc;
    }
    /// <summary>
    /// 寸法測定が終了した時のイベント引数
    /// </summary>
    public class FinishMeasuringEventArgs : EventArgs
    {
        // フィールド
        float m_Result = 0;
        // コンストラクタ
        public FinishMeasuringEventArgs()
        {
        }
        public FinishMeasuringEventArgs(float result)
        {
            this.m_Result = result;
        }
        // プロパティ
        public static FinishMeasuringEventArgs Empty => new FinishMeasuringEventArgs();
        /// <summary>
        /// Result is read-only. It is 0 for Empty or the parameterless constructor, the same as a
        /// real zero measurement.
        /// </summary>
        public float Result => this.m_Result;
    }
    /// <summary>
    /// パネルサイズが確定的に指定された時のイベント引数
    /// </summary>
    public class PanelFixedEventArgs : EventArgs
    {
        // フィールド
        Point m_Location = Point.Empty;
        Size m_Size = Size.Empty;
        // コンストラクタ
        public PanelFixedEventArgs()
        {
        }
        /// <summary>
        /// Each constructor sets only one of Location and Size; the other stays at Point.Empty or
        /// Size.Empty, which are all zeros. A handler cannot tell an unset value from a zero one.
        /// </summary>
        public PanelFixedEventArgs(Point location)
        {
            this.m_Location = location;
        }
        public PanelFixedEventArgs(Size size)
        {
            this.m_Size = size;
        }
        // プロパティ
        public static PanelFixedEventArgs Empty => new PanelFixedEventArgs();
        public Point Location => this.m_Location;
        public Size Size => this.m_Size;
    }
    #endregion

    #region 選択オブジェクトのクラス
    /// <summary>
    /// 選択されたオブジェクト
    /// </summary>
    public class SelectedObject
    {
        /// <summary>
        /// Type starts null and Index 0 until the two-argument constructor or the setters fill
        /// them.
        /// </summary>
        Type m_Type = null;
        int m_Index = 0;
        /// <summary>
        /// ClassName has no setter, so every instance reports the same fixed text.
        /// </summary>
        string m_ClassName = "SelectedObject";
        public SelectedObject() { }
        public SelectedObject(Type type , int index)
        {
            m_Type = type;
            m_Index = index;
        }
        // プロパティ
        public string ClassName => m_ClassName;
        public Type Type
        {
            get => this.m_Type;
            set => this.m_Type = value;
        }
        public int Index
        {
            get => this.m_Index;
            set => this.m_Index = value;
        }
    }
    #endregion

    #region アンドゥ/リドゥ用のクラス
    /// <summary>
    /// アンドゥ操作用スタック
    /// </summary>
    public class UndoStack : CollectionBase
    {
        #region フィールド
        const string m_ClassName = "UndoStack";
        /// <summary>
        /// m_MaxUndo is the most entries kept. The constructor stores it unchecked, but the MaxUndo
        /// setter never lets it drop below the current Count.
        /// </summary>
        int m_MaxUndo;
        #endregion

        #region メソッド
        // コンストラクタ
        public UndoStack(int max)
        {
            // With max 0 or less, every Add at once removes the entry it just appended, leaving
            // the stack empty.
            this.m_MaxUndo = max;
        }
        // インデックス
        public object this[int index]
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException from List. Assigning
            // through the indexer replaces an entry without raising Changed.
            get => List[index];
            set => List[index] = value;
        }
        // プロパティ
        public string ClassName => m_ClassName;
        public int MaxUndo
        {
            get => this.m_MaxUndo;
            set
            {
                // Shrinking is clamped rather than trimming entries. With 5 entries, setting 3
                // leaves MaxUndo at 5, while setting 10 stores 10.
                if (Count <= value)
                    this.m_MaxUndo = value;
                else
                    this.m_MaxUndo = Count;
            }
        }
        // イベント
        public event EventHandler Changed;
        protected virtual void OnChanged()
        {
            // Listeners receive EventArgs.Empty and must read the stack itself to learn what
            // changed.
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
        // 追加
        public void Add(object obj)
        {
            // New entries go to the end, so index 0 is the oldest and Count - 1 the newest. Since
            // MaxUndo is never below Count, appending can exceed the limit by at most one, and
            // removing a single oldest entry restores it. When that trim happens, Remove raises
            // Changed and then this method raises it again, so listeners see two notifications for
            // one Add.
            List.Add(obj);
            // オブジェクトの数がデータ数の上限を超えた場合
            if (Count > this.m_MaxUndo)
            {
                // 最古のオブジェクトを削除
                Remove(0);   
            }
            // イベント発生
            OnChanged();

        }
        // 削除
        public void Remove(int index)
        {
            // ｲﾝﾃﾞｯｸｽが妥当であるとき
            if (0 <= index && index < Count)
            {
                // RemoveAt shifts later entries down, so each index held from before the removal
                // and greater than the removed one now points one place too far.
                List.RemoveAt(index);
                // Changed fires only after a successful removal. An index below 0, or at or past
                // Count, throws InvalidIndexException with Source set to the class name and leaves
                // the stack unchanged.
                OnChanged();
            }
            else
            {
                // 無効なｲﾝﾃﾞｯｸｽ例外
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }
        // クリア
        protected override void OnClearComplete()
        {
            // CollectionBase.Clear calls this hook after emptying the list, so Clear raises
            // Changed once. The base call comes first so the inherited hook still runs.
            base.OnClearComplete();
            OnChanged();
        }
        // 順番で指定したオブジェクトの種類を取得する
        public ObjectCollectionEnum GetType(int index)
        {
            // 下階層から調べる

            // 基本点オブジェクト
            Points p0 = List[index] as Points;
            // This overload takes an index, so it sits beside object.GetType() rather than hiding
            // it. The entry is read once per test, and List throws for an index outside 0..Count-1
            // before any cast happens. Each as-cast either matches or yields null, and the first
            // match in this fixed order decides. A null entry fails every cast and ends at
            // Nothing.
            if (p0 != null)
                return ObjectCollectionEnum.Points;
            // 自由点の基準となる線
            GridLines l0 = List[index] as GridLines;
            if (l0 != null)
                return ObjectCollectionEnum.GridLines;
            // 点と点とを結ぶ基準線
            BaseLines l1 = List[index] as BaseLines;
            if (l1 != null)
                return ObjectCollectionEnum.BaseLines;
            // 線分オブジェクト
            Lines l2 = List[index] as Lines;
            if (l2 != null)
                return ObjectCollectionEnum.Lines;
            // 折れ線オブジェクト
            Polylines l3 = List[index] as Polylines;
            if (l3 != null)
                return ObjectCollectionEnum.Polylines;
            // 円オブジェクト
            Circles c = List[index] as Circles;
            if (c != null)
                return ObjectCollectionEnum.Circles;
            // 円弧オブジェクト
            Arcs a = List[index] as Arcs;
            if (a != null)
                return ObjectCollectionEnum.Arcs;
            // 矩形オブジェクト
            Rectangles r = List[index] as Rectangles;
            if (r != null)
                return ObjectCollectionEnum.Rectangles;
            // 多角形オブジェクト
            Polygons g0 = List[index] as Polygons;
            if (g0 != null)
                return ObjectCollectionEnum.Polygons;
            // 文字列オブジェクト
            Strings s = List[index] as Strings;
            if (s != null)
                return ObjectCollectionEnum.Strings;
            // 寸法線オブジェクト
            Dimensions d = List[index] as Dimensions;
            if (d != null)
                return ObjectCollectionEnum.Dimensions;
            // 表オブジェクト
            Tables t = List[index] as Tables;
            if (t != null)
                return ObjectCollectionEnum.Tables;
            // ファイル名
            string fileName = List[index] as string;
            // Any string entry counts as a file name, whatever text it holds.
            if (fileName != null)
                return ObjectCollectionEnum.FileName;

            return ObjectCollectionEnum.Nothing;

        }
        #endregion
    }
    /// <summary>
    /// リドゥ操作用スタック
    /// </summary>
    public class RedoStack : CollectionBase
    {
        #region フィールド
        const string m_ClassName = "RedoStack";
        #endregion

        #region メソッド
        // コンストラクタ
        public RedoStack()
        {
        }
        // インデックス
        public object this[int index]
        {
            get => List[index];
            set => List[index] = value;
        }
        // プロパティ
        public string ClassName => m_ClassName;

        // イベント
        public event EventHandler Changed;
        protected virtual void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
        // 追加
        public void Add(object obj)
        {
            // Unlike UndoStack there is no size limit: every Add appends at the end and raises
            // Changed exactly once.
            List.Add(obj);
            OnChanged();
        }
        // 削除
        public void Remove(int index)
        {
            // ｲﾝﾃﾞｯｸｽが妥当であるとき
            if (0 <= index && index < Count)
            {
                List.RemoveAt(index);
                // Removal and Clear behave as in UndoStack, including InvalidIndexException for an
                // index outside 0..Count-1.
                OnChanged();
            }
            else
            {
                // 無効なｲﾝﾃﾞｯｸｽ例外
                throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。", m_ClassName);
            }
        }
        // クリア
        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            OnChanged();
        }
        // 順番で指定したオブジェクトの種類を取得する
        public ObjectCollectionEnum GetType(int index)
        {
            // 下階層から調べる

            // 基本点オブジェクト
            Points p0 = List[index] as Points;
            // Classification repeats UndoStack.GetType test for test, so both stacks give the same
            // answer for the same entry. An entry can therefore move from one stack to the other
            // and keep its kind.
            if (p0 != null)
                return ObjectCollectionEnum.Points;
            // 自由点の基準となる線
            GridLines l0 = List[index] as GridLines;
            if (l0 != null)
                return ObjectCollectionEnum.GridLines;
            // 点と点とを結ぶ基準線
            BaseLines l1 = List[index] as BaseLines;
            if (l1 != null)
                return ObjectCollectionEnum.BaseLines;
            // 線分オブジェクト
            Lines l2 = List[index] as Lines;
            if (l2 != null)
                return ObjectCollectionEnum.Lines;
            // 折れ線オブジェクト
            Polylines l3 = List[index] as Polylines;
            if (l3 != null)
                return ObjectCollectionEnum.Polylines;
            // 円オブジェクト
            Circles c = List[index] as Circles;
            if (c != null)
                return ObjectCollectionEnum.Circles;
            // 円弧オブジェクト
            Arcs a = List[index] as Arcs;
            if (a != null)
                return ObjectCollectionEnum.Arcs;
            // 矩形オブジェクト
            Rectangles r = List[index] as Rectangles;
            if (r != null)
                return ObjectCollectionEnum.Rectangles;
            // 多角形オブジェクト
            Polygons g0 = List[index] as Polygons;
            if (g0 != null)
                return ObjectCollectionEnum.Polygons;
            // 文字列オブジェクト
            Strings s = List[index] as Strings;
            if (s != null)
                return ObjectCollectionEnum.Strings;
            // 寸法線オブジェクト
            Dimensions d = List[index] as Dimensions;
            if (d != null)
                return ObjectCollectionEnum.Dimensions;
            // 表オブジェクト
            Tables t = List[index] as Tables;
            if (t != null)
                return ObjectCollectionEnum.Tables;
            // ファイル名
            string fileName = List[index] as string;
            if (fileName != null)
                return ObjectCollectionEnum.FileName;

            return ObjectCollectionEnum.Nothing;
        }
        #endregion
    }
    #endregion

    #region 表の作成用クラス
    // 追加の表
    public class AddedTable : TableObject
    {
        /// <summary>
        /// The parameterless TableObject constructor runs first. This one then records the parent
        /// and the starting row and column, sets NofHeader to 0 and copies NofDivide from the
        /// parent. A null parent throws when NofDivide is read, after ParentTable has already been
        /// assigned.
        /// </summary>
        public AddedTable(TableObject parent, int startRow, int startCol)
        {
            ParentTable = parent;
            StartRow = startRow;
            StartCol = startCol;
            NofHeader = 0;
            NofDivide = parent.NofDivide;
        }
    }
    /// <summary>
    /// 結合セル
    /// </summary>
    public class MergeCell
    {
        // フィールド
        int[] m_Range = null;
        string m_Text = null;
        ContentAlignment m_TextAlign = ContentAlignment.TopCenter;
        /// <summary>
        /// Each MergeCell creates its own 9-point Font at construction, even if the Font property
        /// is replaced straight away. Text starts null and alignment starts TopCenter.
        /// </summary>
        Font m_Font = new Font("ＭＳ ゴシック", 9);

        // コンストラクタ
        public MergeCell(int[] range)
        {
            // The array is stored by reference. Index 0 feeds RowStart, 1 RowEnd, 2 ColStart and 3
            // ColEnd, so changing the caller's array later changes the merged area. For example,
            // {2, 3, 0, 1} gives rows 2 to 3 and columns 0 to 1.
            this.m_Range = range;
        }
        // プロパティ
        public int[] Range
        {
            get => this.m_Range;
            set => this.m_Range = value;
        }
        public int RowStart
        {
            get
            {
                // A null Range makes all four accessors return -1. An array shorter than four
                // throws IndexOutOfRangeException from whichever accessor reads past its end.
                if (this.m_Range != null)
                    return this.m_Range[0];
                else
                    return -1;
            }
        }
        public int RowEnd
        {
            get
            {
                if (this.m_Range != null)
                    return this.m_Range[1];
                else
                    return -1;
            }
        }
        public int ColStart
        {
            get
            {
                if (this.m_Range != null)
                    return this.m_Range[2];
                else
                    return -1;
            }
        }
        public int ColEnd
        {
            get
            {
                if (this.m_Range != null)
                    return this.m_Range[3];
                else
                    return -1;
            }
        }
        public string Text
        {
            get => this.m_Text;
            set => this.m_Text = value;
        }
        public ContentAlignment TextAlign
        {
            get => this.m_TextAlign;
            set => this.m_TextAlign = value;
        }
        public Font Font
        {
            get => this.m_Font;
            set => this.m_Font = value;
        }
    }
    #endregion
}

#region ハッシュテーブルの拡張
namespace SYRALIO
{
    /// <summary>
    /// ハッシュテーブルを拡張するクラス
    /// </summary>
    public class HashtableEx : Hashtable
    {
        /// <summary>
        /// DataChanged is raised after the base operation succeeds, so a base.Add that throws for a
        /// duplicate or null key raises nothing. Assigning through the inherited indexer is not
        /// overridden and raises no event.
        /// </summary>
        public event EventHandler DataChanged;
        public HashtableEx() { }
        // オーバーライド
        public override void Add(object key, object value)
        {
            base.Add(key, value);
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Remove raises DataChanged even when the key was absent, because the base call then
        /// changes nothing but does not fail.
        /// </summary>
        public override void Remove(object key)
        {
            base.Remove(key);
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Clear raises one event for the whole table, not one per entry.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }
        // オブジェクトの複製
        public HashtableEx Clone()
        {
            // This Clone has the same signature as Hashtable.Clone with a narrower return type, so
            // it hides rather than overrides it. Through a Hashtable or ICloneable reference the
            // base Clone runs instead. Keys are cast to string, so a non-string key throws
            // InvalidCastException. Values are passed by reference, so both tables share the same
            // value objects. The new table has no handlers yet, so its Add calls notify nobody.
            HashtableEx newTable = new HashtableEx();
            // すべてのキーについて
            foreach (string key in this.Keys)
            {
                newTable.Add(key, this[key]);
            }
            return newTable;
        }
        // セットメソッド
        public void Set(object key, object value)
        {
            // Existing keys are replaced through the indexer and new ones through base.Add, which
            // bypasses this class's Add override. Either way DataChanged fires exactly once per
            // Set. A null key throws from ContainsKey before anything changes.
            if (ContainsKey(key))
                this[key] = value;
            else
                base.Add(key, value);

            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }
    }
}
#endregion

#region 点リストのソート
namespace SYRALIO
{
    /// <summary>
    /// 点リストをソートするためのクラス
    /// </summary>
    public class PointFSort : IComparer<PointF>
    {
        // フィールド
        bool m_CompareY = true; // y成分優先比較
        /// <summary>
        /// This is the Windows Forms SortOrder. Any value other than Ascending, including None,
        /// takes the negated branch at the end and sorts descending.
        /// </summary>
        SortOrder m_SortOrder = SortOrder.Ascending;

        // コンストラクタ
        public PointFSort() { }
        public PointFSort(SortOrder sortOrder)
        {
            this.m_SortOrder = sortOrder;
        }
        public PointFSort(bool compareY,SortOrder sortOrder)
        {
            this.m_CompareY = compareY;
            this.m_SortOrder = sortOrder;
        }
        // プロパティ
        public SortOrder SortOrder
        {
            get => this.m_SortOrder;
            set => this.m_SortOrder = value;
        }
        public bool CompareY
        {
            get => this.m_CompareY;
            set => this.m_CompareY = value;
        }
        #region メソッド
        /// <summary>
        /// The primary axis is Y unless CompareY is false, and a tie on it falls through to the
        /// other axis using exact float equality. Only the sign of the difference is kept, so -1, 0
        /// or 1 comes back before any reversal. Example with CompareY true and Ascending: (5,2)
        /// against (3,2) gives 0 on Y, then 5 - 3 = 2 on X, so the result is 1 and (3,2) sorts
        /// first. A NaN difference fails both tests and the points compare equal.
        /// </summary>
        public int Compare(PointF p1, PointF p2)
        {
            int result = 0;

            // y成分優先比較
            if (this.m_CompareY)
            {
                float sa = p1.Y - p2.Y;
                // y成分が等しければx成分で比較
                if (sa == 0)
                    sa = p1.X - p2.X;
                
                if(0 < sa)
                    result = 1;
                else if(sa < 0)
                    result = -1;
            }
            else
            {
                float sa = p1.X - p2.X;
                // x成分が等しければy成分で比較
                if (sa == 0)
                    sa = p1.Y - p2.Y;

                if (0 < sa)
                    result = 1;
                else if (sa < 0)
                    result = -1;
            }

            if (m_SortOrder == SortOrder.Ascending)
                return result;
            else
                return -result;
        }
        #endregion
    }

}
#endregion

#region 線リストのソート
namespace SYRALIO
{
    /// <summary>
    /// 線リストをソートするためのクラス
    /// </summary>
    public class LineSort : IComparer<LineObject>
    {
        // フィールド
        bool m_CompareY = true; // y成分優先比較
        /// <summary>
        /// When CompareLength is true it overrides CompareY entirely. Lines are then ordered by
        /// GetLength alone, and equal lengths compare as 0.
        /// </summary>
        bool m_CompareLength = false; // 線長優先比較
        SortOrder m_SortOrder = SortOrder.Ascending;

        // コンストラクタ
        public LineSort() { }
        public LineSort(SortOrder sortOrder)
        {
            this.m_SortOrder = sortOrder;
        }
        public LineSort(bool compareY, SortOrder sortOrder)
        {
            this.m_CompareY = compareY;
            this.m_SortOrder = sortOrder;
        }
        // プロパティ
        public SortOrder SortOrder
        {
            get => this.m_SortOrder;
            set => this.m_SortOrder = value;
        }
        public bool CompareY
        {
            get => this.m_CompareY;
            set => this.m_CompareY = value;
        }
        public bool CompareLength
        {
            get => this.m_CompareLength;
            set => this.m_CompareLength = value;
        }
        // IComparerメソッドの実体
        public int Compare(LineObject line1, LineObject line2)
        {
            int result = 0;

            // 線長優先比較
            if (!this.m_CompareLength)
            {
                // y成分優先比較
                if (this.m_CompareY)
                {
                    // In position mode the primary key is the midpoint on the chosen axis, but a
                    // tie is broken by the Left point's other coordinate, not the midpoint's.
                    // Example with CompareY true: both midpoints at y = 4 and Left.X of 1 and 6
                    // give sa = -5 and result -1, so the first line comes first in Ascending. A
                    // null line throws NullReferenceException.
                    float sa = line1.MidPoint.Y - line2.MidPoint.Y;
                    // y成分が等しければx成分で比較
                    if (sa == 0)
                        sa = line1.Left.X - line2.Left.X;

                    if (0 < sa)
                        result = 1;
                    else if (sa < 0)
                        result = -1;
                }
                else
                {
                    float sa = line1.MidPoint.X - line2.MidPoint.X;
                    // x成分が等しければy成分で比較
                    if (sa == 0)
                        sa = line1.Left.Y - line2.Left.Y;

                    if (0 < sa)
                        result = 1;
                    else if (sa < 0)
                        result = -1;
                }
            }
            else
            {
                // GetLength can be called up to four times per comparison, once per operand in
                // each test. As with points, any SortOrder other than Ascending reverses the final
                // sign.
                if (line1.GetLength() > line2.GetLength())
                    result = 1;
                else if (line1.GetLength() < line2.GetLength())
                    result = -1;
            }

            if (m_SortOrder ==SortOrder.Ascending)
                return result;
            else
                return -result;
        }
    }
}
#endregion

#region ユーザー定義の例外クラス
namespace SYRALIO
{
    // ｲﾝﾃﾞｯｸｽが無効であることを知らせる例外クラスの定義
    class InvalidIndexException : Exception
    {
        // コンストラクタ
        public InvalidIndexException(string message, string source) : base(message)
        {
            // These exception classes have no access modifier and are therefore internal. Code
            // outside this assembly cannot name them in a catch clause and must catch a base type
            // such as Exception. The second argument becomes Source, which the stacks fill with
            // their class name.
            this.Source = source;
        }
    }
    // プロパティ要素の変換に失敗したことを知らせる例外
    class ConvertDataTableException : Exception
    {
        // コンストラクタ
        public ConvertDataTableException(string message, string source) : base(message)
        {
            this.Source = source;
        }
    }
    // 座標指定に不備があることを知らせる例外
    class InvalidCoordinateException : Exception
    {
        // コンストラクタ
        public InvalidCoordinateException(string message, string source) : base(message)
        {
            this.Source = source;
        }
    }
}
#endregion
