namespace SYRALIO
{
    #region 作図出力用の列挙体
    // 出力先のCADの種類
    public enum CadEnum
    {
        AutoCad,        // AutoCAD
        Jw_cad,         // Jw_cad
        Shimasen,       // しまセン
    }
    // 矩形・多角形の対角線の種類
    public enum RectangleDiagonalEnum
    {
        Fill,                   // 塗りつぶし（対角線なし）
        Diagonal,               // 対角線
        XV,                     // 対角線なし
        LeftTopToRightBottom,   // 左上から右下へ
        RightBottomToLeftTop,   // 右下から左上へ
        LeftBottomToRightTop,   // 左下から右上へ
    }
    // ハッチングの種類
    public enum HatchingEnum
    {
        Oblique,        // 斜線
        Cross,          // 交差斜線
    }
    // 寸法線を引く側
    public enum DimensionSideEnum
    {
        Positive,           // 正の側
        Negative,           // 負の側
        PositiveVertical,   // 垂直方向の正の側
        NegativeVertical,   // 垂直方向の負の側
        Bottom,             // 下側
        Left,               // 左側
    }
    // 寸法文字列の位置
    public enum DimensionTextLocationEnum
    {
        Center,         // 中央
        TopLeft,        // 左上
        TopRight,       // 右上
        BottomLeft,     // 左下
        BottomRight,    // 右下
    }
    // 色（CADの色番号と同じ値。名前は Color.FromName に渡せる色名）
    public enum ColorEnum
    {
        Red = 1,        // 赤
        Yellow = 2,     // 黄
        Lime = 3,       // 緑
        Cyan = 4,       // 水色
        Blue = 5,       // 青
        Magenta = 6,    // 紫
        Black = 7,      // 白／黒
        Gray = 8,       // 灰
        Silver = 9,     // 明るい灰
    }
    // 線種
    public enum LineTypeEnum
    {
        Continuous,     // 実線
        Dashed2,        // 破線
        Dot,            // 点線
        ChainLine2,     // 一点鎖線
    }
    #endregion
}
