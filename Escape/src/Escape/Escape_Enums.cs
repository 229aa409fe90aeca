/*
 * Declares the fixed numeric codes used for compass direction, DXF layers, drawing layers,
 * organizations, overwrite answers, commands and selection modes. Each member carries an explicit
 * int value. Any code that stores or compares these as integers therefore depends on the numbers
 * written here, not on member order, and renumbering a member changes what such stored values
 * mean.
 */
namespace Escape
{
    // 方位
    public enum DirectionEnum : int
    {
        North = 0,
        East = 1,
        South = 2,
        West = 3,
        /// <summary>
        /// None takes the next value after the four directions, 4, so values 0 to 3 are exactly the
        /// directions.
        /// </summary>
        None = 4,
    }
    // DXFレイヤー
    public enum DxfLayerEnum : int
    {
        BORDER = 0,
        BASELINE = 1,
        ROOF = 2,
        CEILING = 3,
        FLOOR = 4,
        EARTH = 5,
        WALL = 6,
        FOOTINGWALL = 7,
        TABLE = 8,
        TEXT = 9,
        DIMENSION = 10,
    }
    // レイヤー
    public enum LayerEnum : int
    {
        /// <summary>
        /// Values run without gaps from 0 to 54. Families with a digit suffix, such as Wall1 to
        /// Wall3 or Roof2 to Roof4, occupy consecutive numbers, so Wall1 + 1 is Wall2.
        /// </summary>
        Deafult = 0,
        BaseLine = 1,
        SubLine = 2,
        Outline1 = 3,
        Outline2 = 4,
        Outline3 = 5,
        Wall1 = 6,
        Wall2 = 7,
        Wall3 = 8,
        Column1 = 9,
        Column2 = 10,
        Column3 = 11,
        Fixture = 12,
        EaveSubLine2 = 13,
        EaveSubLine3 = 14,
        EaveSubLine4 = 15,
        AngleSubLine2 = 16,
        AngleSubLine3 = 17,
        AngleSubLine4 = 18,
        RidgeSubLine2 = 19,
        RidgeSubLine3 = 20,
        RidgeSubLine4 = 21,
        EaveHeightLine2 = 22,
        EaveHeightLine3 = 23,
        EaveHeightLine4 = 24,
        Roof2 = 25,
        Roof3 = 26,
        Roof4 = 27,
        Ceiling2 = 28,
        Ceiling3 = 29,
        Ceiling4 = 30,
        Floor1 = 31,
        Floor2 = 32,
        Floor3 = 33,
        Earth = 34,
        Footing = 35,
        Table = 36,
        Eaves2 = 37,
        Eaves3 = 38,
        Eaves4 = 39,
        Balcony2 = 40,
        Balcony3 = 41,
        Rail2 = 42,
        Rail3 = 43,
        Text = 44,
        Text1 = 45,
        Text2 = 46,
        Text3 = 47,
        Text4 = 48,
        Dimension = 49,
        DirectionMark = 50,
        North = 51,
        East = 52,
        South = 53,
        West = 54,
    }
    // 機関
    public enum OrganizationEnum : int
    {
        lowenergy = 0,
        hyoukakyoukai = 1,
    }
    // 上書き確認
    public enum OverWriteEnum : int
    {
        Yes = 0,
        No = 1,
        AllYes = 2,
        AllNo = 3,
        Cancel = 4,
    }
    // 選択コマンド
    public enum SelectedCommandEnum : int
    {
        Add = 0,
        Edit = 1,
        Delete = 2,
        Move = 3,
        Copy = 4,
        Neutral = 5,
    }
    // 選択モード
    public enum SelectedModeEnum : int
    {
        BaseLine = 0,
        SubLine = 1,
        Outline = 2,
        Wall = 3,
        Column = 4,
        EaveSubLine = 5,
        AngleSubLine = 6,
        RidgeSubLine = 7,
        Roof = 8,
        Ceiling = 9,
        Floor = 10,
        Earth = 11,
        FootingWall = 12,
        Eaves = 13,
        Balcony = 14,
        Rail = 15,
        Text = 16,
        /// <summary>
        /// None is the last value, 17, after the seventeen modes numbered 0 to 16.
        /// </summary>
        None = 17,
    }
}
