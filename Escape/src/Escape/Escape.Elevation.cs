/*
 * Builds an elevation sheet for one compass direction. Plan data held by Esc and the DrawingPanel
 * is projected onto a vertical plane, and the result is written into a Drawing as text, lines,
 * circles, polygons and dimensions. Draw runs the steps in a fixed order: title block, grid and
 * level lines, walls with their openings, roof faces and verges, a wall list, then a fixture list
 * placed below it. Plan coordinates are offset by the DrawingArea bounds and the Origin property:
 * South and East views run left to right from da.Sx, while North and West views are mirrored about
 * da.Ex. Title block and tables use sheet millimetres multiplied by the scale. The property
 * setters take effect only if called before Draw, because each step reads the fields when it runs.
 */
namespace Escape
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using SYRALIO;

    /// <summary>
    /// 意匠図立面図クラス
    /// </summary>
    public class Elevation
    {
        #region メンバ変数

        /// <summary>
        /// 仕様
        /// </summary>
        private Esc m_Esc = null;

        /// <summary>
        /// 作図環境
        /// </summary>
        private DrawingPanel m_Dp = null;

        /// <summary>
        /// 図面
        /// </summary>
        private Drawing m_Drawing = null;

        /// <summary>
        /// 図紙
        /// </summary>
        private string m_Paper = "A3";

        /// <summary>
        /// 左下原点
        /// </summary>
        private PointF m_Origin = PointF.Empty;

        /// <summary>
        /// 立面方向
        /// </summary>
        private DirectionEnum m_Direction = DirectionEnum.South;

        /// <summary>
        /// 図面番号
        /// </summary>
        private string m_DrawingNumber = string.Empty;

        /// <summary>
        /// 図面タイトル
        /// </summary>
        private string m_DrawingTitle = string.Empty;

        /// <summary>
        /// 図面尺度
        /// </summary>
        private float m_Scale = 1;

        /// <summary>
        /// 文字様式
        /// </summary>
        private string m_TextStyle = "2.5x2.5";

        /// <summary>
        /// 文字高さmm
        /// </summary>
        private float m_TextHeight = 2.5f;

        /// <summary>
        /// 寸法文字高さ
        /// </summary>
        private float m_DimensionTextHeight = 2.5f;

        /// <summary>
        /// 寸法線ピッチ
        /// </summary>
        private float m_DimensionPitch = 6.0f;

        /// <summary>
        /// 外部尺
        /// </summary>
        private float m_ExtRatio = 22.0f;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Elevation(Esc esc, DrawingPanel dp, Drawing dwg)
        {
            // Keeps the three references; esc and dp are read by every drawing step and dwg
            // receives every entity. dwg is dereferenced on the next lines, so a null drawing
            // fails here.
            m_Esc = esc;
            m_Dp = dp;
            m_Drawing = dwg;
            // Scale, text style and the two text heights start from the drawing's own settings and
            // replace the field initialisers; the setters below can override them afterwards.
            m_Scale = m_Drawing.Scale;
            m_TextStyle = m_Drawing.TextStyle;
            m_TextHeight = m_Drawing.TextHeight;
            m_DimensionTextHeight = m_Drawing.DimensionTextHeight;
            // Spacing between stacked dimension lines in sheet units, truncated by the int cast: a
            // dimension text height of 2.5 gives 6.25, stored as 6. Every use multiplies it by
            // m_Scale.
            m_DimensionPitch = (int)(2.5f * m_DimensionTextHeight);
            // Offset that pushes grid ends, bubbles, dimension chains and level-line starts left
            // of and below the building, also truncated: a text height of 2.5 gives 17.5, stored
            // as 17. The TextHeight setter recomputes it with factor 9 instead, so the value
            // depends on whether that setter ran.
            m_ExtRatio = (int)(7 * m_TextHeight);
        }

        /// <summary>
        /// 作図対象図面
        /// </summary>
        public Drawing Drawing
        {
            // Gives callers the drawing that Draw fills.
            get { return m_Drawing; }
        }

        /// <summary>
        /// 図紙
        /// </summary>
        public string Paper
        {
            set { m_Paper = value; }
        }

        /// <summary>
        /// 原点
        /// </summary>
        public PointF Origin
        {
            // Lower-left point of the elevation in drawing units; every projected X and Y is an
            // offset from it, and the GL line is drawn at Origin.Y.
            set { m_Origin = value; }
        }

        /// <summary>
        /// 立面方向
        /// </summary>
        public DirectionEnum Direction
        {
            // Selects the grid lines fetched, the outline side treated as facade, which roof faces
            // are drawn whole, and whether the horizontal axis is mirrored.
            set { m_Direction = value; }
        }

        /// <summary>
        /// 図面番号
        /// </summary>
        public string DrawingNumber
        {
            // Printed centred in the drawing-number box, and only when non-empty.
            set { m_DrawingNumber = value; }
        }

        /// <summary>
        /// 図面タイトル
        /// </summary>
        public string DrawingTitle
        {
            // Printed left-aligned in the drawing-title box, and only when non-empty.
            set { m_DrawingTitle = value; }
        }

        /// <summary>
        /// 図面尺度
        /// </summary>
        public float Scale
        {
            // Overrides the drawing's scale for title-block and table positions, dimension offsets
            // and text widths; the label spacing in DrawWall still reads m_Drawing.Scale directly.
            set { m_Scale = value; }
        }

        /// <summary>
        /// 文字様式
        /// </summary>
        public string TextStyle
        {
            // Style used for grid names, level labels, wall and opening labels and dimensions; the
            // title block and the tables use their own fixed styles.
            set { m_TextStyle = value; }
        }

        /// <summary>
        /// 文字高さ
        /// </summary>
        public float TextHeight
        {
            set
            {
                // Setting the height also rederives m_ExtRatio, here with factor 9: 2.5 gives
                // 22.5, stored as 22 after the cast.
                m_TextHeight = value;
                m_ExtRatio = (int)(9 * m_TextHeight);
            }
        }

        /// <summary>
        /// 寸法文字高さ
        /// </summary>
        public float DimensionTextHeight
        {
            set
            {
                // Keeps dimension spacing tied to the text size: height 3 gives 7.5, stored as 7.
                m_DimensionTextHeight = value;
                m_DimensionPitch = (int)(2.5f * m_DimensionTextHeight);
            }
        }

        #region メソッド

        /// <summary>
        /// 図面に作図する
        /// </summary>
        public void Draw()
        {
            // DrawWall must run before DrawWallTable, and DrawWallTable before DrawWindowTable,
            // because each later step consumes the list returned by the earlier one.
            try
            {
                // A new DrawingArea is made on each call and set to the elevation direction. Its
                // Sx, Ex, Sy, Ey bounds and start/end base lines are what every projection below
                // subtracts from or mirrors about.
                DrawingArea da = new DrawingArea(m_Esc, m_Dp);
                da.SetElevation(m_Direction);
                // Part numbering is applied to the panel before any step reads walls, openings or
                // fixtures.
                m_Esc.SetPartNumber(m_Dp);
                DrawInfo();
                DrawBaseLine(da);
                // Holds the name of every wall drawn, repeats included; its count also fixes the
                // height of the wall table.
                List<string> lstWall = DrawWall(da);
                DrawRoof(da);
                // Returns the sorted, distinct fixture names met while listing the walls; the
                // fixture table needs this list and the wall list, because the wall row count
                // decides where the fixture table starts.
                List<string> lstWindow = DrawWallTable(lstWall);
                DrawWindowTable(lstWall, lstWindow);
            }
            catch (Exception ex)
            {
                // Every failure, including those already wrapped by the individual steps, is
                // rethrown as an ApplicationException that carries only the message text, so
                // callers never see the original exception type.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// タイトル廻りを作図する
        /// </summary>
        private void DrawInfo()
        {
            try
            {
                // Returns without drawing when no drawing is attached. Every item is placed at a
                // fixed sheet position in millimetres times m_Scale, and negative Y puts the title
                // block below the sheet origin.
                if (m_Drawing == null) return;
                string layer = DxfLayerEnum.BORDER.ToString();
                string textStyle;
                float textHeight;
                float fx, fy;
                PointF point;

                // 項目名
                textStyle = "2x2";
                // Cell captions use fixed 2x2 text; at scale 100 the first caption lands at (1500,
                // -12600).
                textHeight = 2;
                string strText = "作成年月日";
                point = new PointF(15 * m_Scale, -126 * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "担当";
                point = new PointF(15 * m_Scale, -133.5f * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "縮  尺";
                point = new PointF(37 * m_Scale, -126 * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "工事名称";
                point = new PointF(59 * m_Scale, -126 * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "図面名称";
                point = new PointF(119 * m_Scale, -126 * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "図面番号";
                point = new PointF(187 * m_Scale, -126 * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);

                // 会社名
                if (m_Esc.MyCompanyName != string.Empty)
                {
                    // Each contact line is written with the extra argument 7, and only when its
                    // Esc property is non-empty. The name starts at sheet X -100 and the following
                    // lines start at -98, each 3 mm below the previous one.
                    textStyle = "3x3";
                    textHeight = 3;
                    point = new PointF(-100 * m_Scale, -128 * m_Scale);
                    m_Drawing.AddText(layer, 7, m_Esc.MyCompanyName, textHeight, point, textStyle, 0);                    
                }
                if (m_Esc.MyCompanyAddress != string.Empty)
                {
                    textStyle = "2x2";
                    textHeight = 2;
                    point = new PointF(-98 * m_Scale, -131 * m_Scale);
                    m_Drawing.AddText(layer, 7, m_Esc.MyCompanyAddress, textHeight, point, textStyle, 0);
                }
                if (m_Esc.MyCompanyPhone != string.Empty)
                {
                    textStyle = "2x2";
                    textHeight = 2;
                    point = new PointF(-98 * m_Scale, -134 * m_Scale);
                    m_Drawing.AddText(layer, 7, m_Esc.MyCompanyPhone, textHeight, point, textStyle, 0);
                }
                if (m_Esc.MyCompanyUrl != string.Empty)
                {
                    textStyle = "2x2";
                    textHeight = 2;
                    point = new PointF(-98 * m_Scale, -137 * m_Scale);
                    m_Drawing.AddText(layer, 7, m_Esc.MyCompanyUrl, textHeight, point, textStyle, 0);
                }

                // 作成年月日
                string strDate = DateTime.Today.ToString("yyyy/MM/dd");
                // The date and staff lines reuse the textStyle and textHeight left by the last
                // block that ran. That is 3x3 if only the company-name block ran, and 2x2 if an
                // address, phone or URL block ran or none of them did. The date is formatted
                // yyyy/MM/dd.
                point = new PointF(15 * m_Scale, -130 * m_Scale);
                m_Drawing.AddText(layer, 7, strDate, textHeight, point, textStyle, 0);
                if (m_Esc.Staff != string.Empty)
                {
                    point = new PointF(15 * m_Scale, -137.5f * m_Scale);
                    m_Drawing.AddText(layer, 7, m_Esc.Staff, textHeight, point, textStyle, 0);
                }

                // 縮尺
                string strScale = "1/" + m_Scale.ToString();
                // Text width is estimated from the code page 932 byte count, where a half-width
                // character counts 1 and a full-width one 2. Each byte is taken as half the text
                // height wide.
                fx = Encoding.GetEncoding(932).GetByteCount(strScale);
                textStyle = "3x3";
                textHeight = 3;
                // Worked example at scale 100: "1/100" is 5 bytes, so fy = 0.5 × 3 × 5 × 100 = 750
                // and the text starts at 4600 - 375 = 4225, centring it on sheet X 46.
                fy = 0.5f * textHeight * fx * m_Scale;
                point = new PointF(46 * m_Scale - 0.5f * fy, -133.5f * m_Scale);
                m_Drawing.AddText(layer, 7, strScale, textHeight, point, textStyle, 0);

                // 工事名称
                if (m_Esc.JobTitle != string.Empty)
                {
                    // Job title and drawing title are left-aligned at the start of their boxes, so
                    // their width is not measured.
                    textStyle = "3x3";
                    textHeight = 3;
                    point = new PointF(59 * m_Scale, -133.5f * m_Scale);
                    m_Drawing.AddText(layer, m_Esc.JobTitle, textHeight, point, textStyle, 0);
                }

                // 図面名称
                if (m_DrawingTitle != string.Empty)
                {
                    textStyle = "3x3";
                    textHeight = 3;
                    point = new PointF(119 * m_Scale, -133.5f * m_Scale);
                    m_Drawing.AddText(layer, m_DrawingTitle, textHeight, point, textStyle, 0);
                }

                // 図面番号
                if (m_DrawingNumber != string.Empty)
                {
                    textStyle = "3x3";
                    textHeight = 3;
                    // Same centring as the scale text, about sheet X 192.5: a 6-byte number at
                    // scale 50 gives fy = 0.5 × 3 × 6 × 50 = 450, so the text starts at 9625 - 225
                    // = 9400.
                    fx = Encoding.GetEncoding(932).GetByteCount(m_DrawingNumber);
                    fy = 0.5f * textHeight * fx * m_Scale;
                    point = new PointF(192.5f * m_Scale - 0.5f * fy, -133.5f * m_Scale);
                    m_Drawing.AddText(layer, m_DrawingNumber, textHeight, point, textStyle, 0);
                }
            }
            catch (Exception ex)
            {
                // Wrapped with the message only; Draw wraps it a second time.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 基準線を作図する
        /// </summary>
        /// <param name="da"></param>
        private void DrawBaseLine(DrawingArea da)
        {
            try
            {
                // Grid and level lines go on the BASELINE layer with the Dot line type; grid
                // bubbles on the same layer use Continuous.
                string layer = DxfLayerEnum.BASELINE.ToString();
                string lineType = LineTypeEnum.Dot.ToString();
                PointF start = PointF.Empty;
                PointF end = PointF.Empty;
                string strText = string.Empty;
                float fx = 0;
                PointF point = PointF.Empty;
                // Bubble radius is computed by Esc from the panel, scale and text height; each
                // bubble hangs one radius below the lower end of its grid line.
                float radius = m_Esc.GetCircleRadiusOfBaseLine(m_Dp, m_Scale, m_TextHeight);
                // Collects the projected X of every drawn grid line, for the spacing dimension
                // chain further down.
                List<float> lstX = new List<float>();

                // 基準線を作図する
                List<LineObject> list = m_Esc.GetBaseLines(m_Dp, m_Direction);
                // Grid lines for the chosen direction come from Esc. They are visited in the order
                // returned, and drawing order does not matter because the X positions are sorted
                // later.
                for (int i = 0; i < list.Count; i++)
                {
                    LineObject l = list[i];

                    // A line is drawn only if it has a name and an empty Tag, and only if it lies
                    // between the DrawingArea's start and end base lines, bounds included.
                    // Horizontal lines are tested on Sy and all others on Sx.
                    if ((l.Name != string.Empty) && (l.Tag == string.Empty))
                    {
                        bool IsExist = false;
                        if (l.IsHorizontal)
                        {
                            if (da.StartBaseLine.Sy <= l.Sy && l.Sy <= da.EndBaseLine.Sy) IsExist = true;
                        }
                        else
                        {
                            if (da.StartBaseLine.Sx <= l.Sx && l.Sx <= da.EndBaseLine.Sx) IsExist = true;
                        }
                        if (IsExist)
                        {
                            // Vertical extent of each grid line: it starts m_ExtRatio sheet units
                            // below the origin and ends the area height, plus one dimension pitch,
                            // plus a fixed 1000 drawing units above it. With ExtRatio 17, scale
                            // 100, pitch 6 and an area 9000 high, it runs from Origin.Y - 1700 to
                            // Origin.Y + 9000 + 600 + 1000.
                            float fDistanceFL = -1 * m_ExtRatio * m_Scale;
                            float fDistanceCL = da.Ey - da.Sy + m_DimensionPitch * m_Scale + 1000;
                            // South uses plan X measured from da.Sx, and North mirrors that about
                            // da.Ex. East and West use plan Y in the same two ways. A plan X of
                            // 3640 with da.Sx 0 lands at Origin.X + 3640 in South, and at Origin.X
                            // + da.Ex - 3640 in North.
                            if (m_Direction == DirectionEnum.South)
                            {
                                start = new PointF(m_Origin.X - da.Sx + l.Start.X, m_Origin.Y + fDistanceFL);
                                end = new PointF(m_Origin.X - da.Sx + l.End.X, m_Origin.Y + fDistanceCL);
                            }
                            else if (m_Direction == DirectionEnum.North)
                            {
                                start = new PointF(m_Origin.X + da.Ex - l.Start.X, m_Origin.Y + fDistanceFL);
                                end = new PointF(m_Origin.X + da.Ex - l.End.X, m_Origin.Y + fDistanceCL);
                            }
                            else if (m_Direction == DirectionEnum.East)
                            {
                                start = new PointF(m_Origin.X - da.Sx + l.Start.Y, m_Origin.Y + fDistanceFL);
                                end = new PointF(m_Origin.X - da.Sx + l.End.Y, m_Origin.Y + fDistanceCL);
                            }
                            else if (m_Direction == DirectionEnum.West)
                            {
                                start = new PointF(m_Origin.X + da.Ex - l.Start.Y, m_Origin.Y + fDistanceFL);
                                end = new PointF(m_Origin.X + da.Ex - l.End.Y, m_Origin.Y + fDistanceCL);
                            }

                            // The grid line is added with the Dot type, from its lower end to its
                            // upper end.
                            m_Drawing.AddLine(layer, lineType, start, end);
                            // The dimension chain below uses only the X of the lower end.
                            lstX.Add(start.X);
                            if (l.Name != string.Empty)
                            {
                                // The bubble centre sits one radius below the lower end, so the
                                // circle touches it. The name is centred by Shift_JIS byte count ×
                                // half the text height × scale: "X1" at height 2.5 and scale 100
                                // is 250 wide, so it starts 125 left of the centre and half a text
                                // height below it.
                                PointF center = new PointF(start.X, start.Y - radius);
                                m_Drawing.AddCircle(layer, LineTypeEnum.Continuous.ToString(), center, radius);
                                strText = l.Name;
                                fx = 0.5f * m_TextHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                                point = new PointF(center.X - fx / 2, center.Y - m_TextHeight * m_Scale / 2);
                                m_Drawing.AddText(layer, strText, m_TextHeight, point, m_TextStyle, 0);
                            }
                        }
                    }
                }

                // 心々寸法
                string layerDimension = DxfLayerEnum.DIMENSION.ToString();
                DimensionSideEnum direction = DimensionSideEnum.Bottom;
                DimensionTextLocationEnum location = DimensionTextLocationEnum.Center;
                // Sorting restores left-to-right order, which North and West views reverse, and
                // consecutive differences become the dimensions. Positions 0, 3640, 7280 give two
                // dimensions of 3640. Fewer than two positions give none, and a repeated position
                // gives a 0 dimension.
                lstX.Sort();
                for (int i = 0; i < lstX.Count - 1; i++)
                {
                    // The spacing chain sits 0.6 × ExtRatio sheet units below the ground line,
                    // above the lower grid ends at 1 × ExtRatio and the bubbles under them.
                    start = new PointF(lstX[i], m_Origin.Y - 0.6f * m_ExtRatio * m_Scale);
                    end = new PointF(lstX[i + 1], m_Origin.Y - 0.6f * m_ExtRatio * m_Scale);
                    strText = (lstX[i + 1] - lstX[i]).ToString();
                    m_Drawing.AddDimension(layerDimension, direction, 0, 0, start, end, strText, m_TextStyle, m_TextHeight, location);
                }

                // FLの作図
                List<float> lstYFL = new List<float>();
                List<float> lstYCL = new List<float>();
                // GL
                start = new PointF(m_Origin.X - 1.5f * m_ExtRatio * m_Scale, m_Origin.Y);
                end = new PointF(m_Origin.X + da.Ex + m_DimensionPitch * m_Scale, m_Origin.Y);
                m_Drawing.AddLine(layer, lineType, start, end);
                fx = 0.5f * m_TextHeight * m_Scale * 10;
                strText = "▽GL";
                point = new PointF(start.X, m_Origin.Y);
                m_Drawing.AddText(layer, strText, m_TextHeight, point, m_TextStyle, 0);
                lstYFL.Add(m_Origin.Y);
                // 1FL
                float fLevelFL = m_Esc.FloorLevel;
                start = new PointF(m_Origin.X - 1.5f * m_ExtRatio * m_Scale, m_Origin.Y + fLevelFL);
                end = new PointF(m_Origin.X + da.Ex + m_DimensionPitch * m_Scale, m_Origin.Y + fLevelFL);
                m_Drawing.AddLine(layer, lineType, start, end);
                strText = "▽1FL";
                point = new PointF(start.X, m_Origin.Y + fLevelFL);
                m_Drawing.AddText(layer, strText, m_TextHeight, point, m_TextStyle, 0);
                lstYFL.Add(m_Origin.Y + fLevelFL);
                lstYCL.Add(m_Origin.Y + fLevelFL);
                // 2FL以降
                int count = m_Esc.NofStories;
                if (m_Esc.HasPentHouse) count++;
                for (int i = 0; i < count; i++)
                {
                    // 各階CL
                    float fLevelCL = m_Esc.CeilingHeight[i];
                    // The ceiling level is measured up from the current FL. Its line is short,
                    // running from 0.6 × ExtRatio left of the origin to 500 units right of it, and
                    // the label starts 100 units in.
                    lstYCL.Add(m_Origin.Y + fLevelFL + fLevelCL);
                    start = new PointF(m_Origin.X - 0.6f * m_ExtRatio * m_Scale, m_Origin.Y + fLevelFL + fLevelCL);
                    end = new PointF(m_Origin.X + 500, m_Origin.Y + fLevelFL + fLevelCL);
                    m_Drawing.AddLine(layer, lineType, start, end);
                    strText = "▽CL";
                    point = new PointF(start.X + 100, m_Origin.Y + fLevelFL + fLevelCL);
                    m_Drawing.AddText(layer, strText, m_TextHeight, point, m_TextStyle, 0);
                    // 各階FL
                    fLevelFL += m_Esc.FloorHeight[i];
                    // After adding the story height, fLevelFL is the next floor. Labels run 2FL,
                    // 3FL and onward, and the last pass is relabelled RFL.
                    start = new PointF(m_Origin.X - 1.5f * m_ExtRatio * m_Scale, m_Origin.Y + fLevelFL);
                    end = new PointF(m_Origin.X + da.Ex + m_DimensionPitch * m_Scale, m_Origin.Y + fLevelFL);
                    m_Drawing.AddLine(layer, lineType, start, end);
                    strText = "▽" + (i + 2).ToString() + "FL";
                    // With two stories and no penthouse the passes label 2FL and then RFL; a
                    // penthouse adds one more pass before RFL.
                    if (i == count - 1) strText = "▽RFL"; // 最上階
                    point = new PointF(start.X, m_Origin.Y + fLevelFL);
                    m_Drawing.AddText(layer, strText, m_TextHeight, point, m_TextStyle, 0);
                    lstYFL.Add(m_Origin.Y + fLevelFL);
                    lstYCL.Add(m_Origin.Y + fLevelFL);
                }
                // 最高高さ
                fLevelFL = m_Esc.MaxHeight;
                // MaxHeight is measured from GL, not from the last FL. It gets its own full-width
                // line and is added to the FL chain only.
                start = new PointF(m_Origin.X - 1.5f * m_ExtRatio * m_Scale, m_Origin.Y + fLevelFL);
                end = new PointF(m_Origin.X + da.Ex + m_DimensionPitch * m_Scale, m_Origin.Y + fLevelFL);
                m_Drawing.AddLine(layer, lineType, start, end);
                strText = "▽最高高さ";
                point = new PointF(start.X, m_Origin.Y + fLevelFL);
                m_Drawing.AddText(layer, strText, m_TextHeight, point, m_TextStyle, 0);
                lstYFL.Add(m_Origin.Y + fLevelFL);

                // FL間寸法
                direction = DimensionSideEnum.Left;
                location = DimensionTextLocationEnum.Center;
                // Worked example: FloorLevel 500, two stories of 3000 with 2400 ceilings,
                // MaxHeight 7000. The FL chain 0, 500, 3500, 6500, 7000 gives 500, 3000, 3000,
                // 500; the CL chain 500, 2900, 3500, 5900, 6500 gives 2400, 600, 2400, 600.
                // Sorting also places MaxHeight correctly if it is below RFL.
                lstYFL.Sort();
                lstYCL.Sort();
                for (int i = 0; i < lstYFL.Count - 1; i++)
                {
                    // FL dimensions sit 1 × ExtRatio left of the origin, and CL dimensions nearer
                    // the building at 0.6 × ExtRatio; both use the Left side with centred text.
                    start = new PointF(m_Origin.X - 1 * m_ExtRatio * m_Scale, lstYFL[i]);
                    end = new PointF(m_Origin.X - 1 * m_ExtRatio * m_Scale, lstYFL[i + 1]);
                    strText = (lstYFL[i + 1] - lstYFL[i]).ToString();
                    m_Drawing.AddDimension(layerDimension, direction, 0, 0, start, end, strText, m_TextStyle, m_TextHeight, location);
                }
                // CL間寸法
                for (int i = 0; i < lstYCL.Count - 1; i++)
                {
                    start = new PointF(m_Origin.X - 0.6f * m_ExtRatio * m_Scale, lstYCL[i]);
                    end = new PointF(m_Origin.X - 0.6f * m_ExtRatio * m_Scale, lstYCL[i + 1]);
                    strText = (lstYCL[i + 1] - lstYCL[i]).ToString();
                    m_Drawing.AddDimension(layerDimension, direction, 0, 0, start, end, strText, m_TextStyle, m_TextHeight, location);
                }
            }
            catch (Exception ex)
            {
                // Wrapped with the message only; Draw wraps it again.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 壁を作図する
        /// </summary>
        private List<string> DrawWall(DrawingArea da)
        {
            try
            {
                // Names of every wall drawn, in drawing order and with repeats, handed to the wall
                // table.
                List<string> lstName = new List<string>();

                string layer = DxfLayerEnum.WALL.ToString();
                string lineType = LineTypeEnum.Continuous.ToString();
                // Label spacing is one text height in drawing units, using the drawing's own scale
                // rather than m_Scale.
                float fWindowHtextPitch = m_TextHeight * m_Drawing.Scale;
                string strDir = m_Direction.ToString().Substring(0, 1);

                // Loops over the same story count as the level lines. Each wall reads FloorTop[i +
                // 1], so FloorTop needs count + 1 entries.
                int count = m_Esc.NofStories;
                if (m_Esc.HasPentHouse) count++;

                // 各階の壁を作図する
                for (int i = 0; i < count; i++)
                {
                    int floorNo = i + 1;
                    float floorLevel = m_Esc.FloorTop[i];
                    // Floor numbers are 1-based; each pass fetches that floor's outline polygon
                    // and matches walls only on that floor's own Wall layer.
                    PolygonObject poly = m_Esc.GetOutline(m_Dp, floorNo);

                    string[] layers = new string[] { "Wall" + floorNo.ToString() };

                    // 当該方向の外壁
                    PolygonLocationEnum loc = m_Esc.GetOutlineLocation(m_Direction);
                    // Exterior walls are the lines on this floor's Wall layer that coincide with
                    // the outline side chosen by GetOutlineLocation for this direction; one side
                    // segment can match several wall lines.
                    List<LineObject> lstWall = new List<LineObject>();
                    Lines lines = poly.GetSide(loc);
                    for (int j = 0; j < lines.Count; j++)
                    {
                        List<LineObject> lstLine = m_Dp.Lines.SearchDuplicatedLines(layers, lines[j]).ToList();
                        lstWall.AddRange(lstLine);
                    }

                    // 内壁を追加する
                    lstWall.AddRange(m_Esc.GetInnerWalls(m_Dp, floorNo, loc));

                    // Inner walls from GetInnerWalls for the same side are appended after the
                    // exterior ones and drawn the same way.
                    for (int j = 0; j < lstWall.Count; j++)
                    {
                        LineObject wall = lstWall[j];
                        // Every drawn wall's name is recorded, so the same name can appear more
                        // than once.
                        lstName.Add(wall.Name);

                        // 壁底面レベル・天端レベル
                        float fLevelBottom = m_Esc.FloorTop[i];
                        // By default the wall spans from this floor's top to the next one's. If
                        // either BottomLevel or TopLevel is in Info, both are read and added to
                        // this floor's level: floor 3500 with BottomLevel 0 and TopLevel 1200
                        // gives a band from 3500 to 4700.
                        float fLevelTop = m_Esc.FloorTop[i + 1];
                        if (wall.Info.ContainsKey("BottomLevel") || wall.Info.ContainsKey("TopLevel"))
                        {
                            fLevelBottom = floorLevel + Convert.ToSingle(wall.Info["BottomLevel"]);
                            fLevelTop = floorLevel + Convert.ToSingle(wall.Info["TopLevel"]);
                        }

                        // Position along the facade: plan X of the Left and Right ends for walls
                        // that are not vertical, plan Y for vertical ones.
                        float x1 = wall.Left.X;
                        float x2 = wall.Right.X;
                        if (wall.IsVertical)
                        {
                            x1 = wall.Left.Y;
                            x2 = wall.Right.Y;
                        }

                        // 壁を作図する
                        PointF[] points = new PointF[4];
                        // South and East are measured from da.Sx, left to right. North and West
                        // are mirrored about da.Ex, so x1 ends up on the right-hand side.
                        if (m_Direction == DirectionEnum.South || m_Direction == DirectionEnum.East)
                        {
                            points[0] = new PointF(m_Origin.X - da.Sx + x1, m_Origin.Y + fLevelBottom);
                            points[1] = new PointF(m_Origin.X - da.Sx + x2, m_Origin.Y + fLevelBottom);
                            points[2] = new PointF(m_Origin.X - da.Sx + x2, m_Origin.Y + fLevelTop);
                            points[3] = new PointF(m_Origin.X - da.Sx + x1, m_Origin.Y + fLevelTop);
                        }
                        else
                        {
                            points[0] = new PointF(m_Origin.X + da.Ex - x1, m_Origin.Y + fLevelBottom);
                            points[1] = new PointF(m_Origin.X + da.Ex - x2, m_Origin.Y + fLevelBottom);
                            points[2] = new PointF(m_Origin.X + da.Ex - x2, m_Origin.Y + fLevelTop);
                            points[3] = new PointF(m_Origin.X + da.Ex - x1, m_Origin.Y + fLevelTop);
                        }
                        // The wall face is added as a closed four-point polygon in drawing units.
                        m_Drawing.AddPolygon(layer, lineType, points, -1);

                        // 壁名称の作図
                        PolygonObject p = new PolygonObject(points);
                        // The wall name is placed one label pitch in from the polygon's left edge
                        // and two pitches below its top. Only the bounds are used, so placement
                        // does not depend on mirroring.
                        string strText = wall.Name;
                        float fHalfWidth = Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                        float fWindowHTextWidth = 0.5f * fWindowHtextPitch * fHalfWidth;
                        PointF point = new PointF(p.Left + fWindowHtextPitch, p.Top - 2f * fWindowHtextPitch);
                        m_Drawing.AddText(layer, strText, m_TextHeight, point, m_TextStyle, 0);

                        // 開口を作図する
                        for (int k = 0; k < wall.Opens.Count; k++)
                        {
                            // Tag holds the opening's lower-left offset as "x,y" from the wall's
                            // lower-left end, and parts after the second are ignored. A Tag with
                            // fewer than two parts, or with non-numeric parts, throws, and Draw
                            // reports it.
                            OpenObject o = wall.Opens[k];
                            string[] tags = o.Tag.Split(new char[] { ',' });
                            // 建具もしくは開口の左下モデルの原点Ｇ１からの位置から左下展開図
                            float fx = Convert.ToSingle(tags[0]);
                            float fy = Convert.ToSingle(tags[1]);
                            // Opening width and height come from the fixture named by the opening,
                            // Row and Roh respectively.
                            Fixture fixture = m_Esc.GetFixture(o.Name);
                            float fWidth = fixture.Row;
                            float fHeight = fixture.Roh;

                            PointF[] fClosure = new PointF[4];
                            // In South and East the offset is added from x1. In mirrored views it
                            // is added from x2, which is now the left end, so the opening keeps
                            // its distance from the visible left edge. North with da.Ex 10000, x2
                            // 4000 and fx 600 puts the left side at Origin.X + 6600.
                            if (m_Direction == DirectionEnum.South || m_Direction == DirectionEnum.East)
                            {
                                fClosure[0] = new PointF(m_Origin.X - da.Sx + x1 + fx, m_Origin.Y + fLevelBottom + fy);
                                fClosure[1] = new PointF(m_Origin.X - da.Sx + x1 + fx + fWidth, m_Origin.Y + fLevelBottom + fy);
                                fClosure[2] = new PointF(m_Origin.X - da.Sx + x1 + fx + fWidth, m_Origin.Y + fLevelBottom + fy + fHeight);
                                fClosure[3] = new PointF(m_Origin.X - da.Sx + x1 + fx, m_Origin.Y + fLevelBottom + fy + fHeight);
                            }
                            else
                            {
                                fClosure[0] = new PointF(m_Origin.X + da.Ex - x2 + fx, m_Origin.Y + fLevelBottom + fy);
                                fClosure[1] = new PointF(m_Origin.X + da.Ex - x2 + fx + fWidth, m_Origin.Y + fLevelBottom + fy);
                                fClosure[2] = new PointF(m_Origin.X + da.Ex - x2 + fx + fWidth, m_Origin.Y + fLevelBottom + fy + fHeight);
                                fClosure[3] = new PointF(m_Origin.X + da.Ex - x2 + fx, m_Origin.Y + fLevelBottom + fy + fHeight);
                            }
                            m_Drawing.AddPolygon(layer, lineType, fClosure, -1);
                            // The fixture name is centred in the opening using the Shift_JIS width
                            // estimate: "W1" at height 2.5 and scale 100 is 0.5 × 250 × 2 = 250
                            // wide, so it starts 125 left of the centre.
                            if (o.Name != string.Empty)
                            {
                                // 建具記号の作図
                                PolygonObject p3 = new PolygonObject(fClosure);
                                strText = o.Name;
                                fHalfWidth = Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                                fWindowHTextWidth = 0.5f * fWindowHtextPitch * fHalfWidth;
                                point = new PointF(p3.Cx - fWindowHTextWidth / 2, p3.Cy - fWindowHtextPitch / 2);
                                m_Drawing.AddText(layer, strText, m_TextHeight, point, m_TextStyle, 0);
                            }
                        }
                    }
                }
                // Returned only if every floor, wall and opening was processed without an
                // exception.
                return lstName;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 屋根図を作図する
        /// </summary>
        private void DrawRoof(DrawingArea da)
        {
            try
            {
                // Roof faces and verge lines go on the ROOF layer, drawn continuous.
                string layer = DxfLayerEnum.ROOF.ToString();
                string lineType = LineTypeEnum.Continuous.ToString();

                // 屋根伏図
                int count = m_Esc.NofStories;
                if (m_Esc.HasPentHouse) count++;
                // The pass count matches the stories, plus one for a penthouse. Pass 0 reads layer
                // Roof2, pass 1 reads Roof3, and so on.
                for (int i = 0; i < count; i++)
                {
                    string[] layers = new string[] { "Roof" + (i + 2).ToString() };
                    Polygons polys = m_Dp.Polygons.SearchByLayer(layers);

                    // 切妻の1,2番目等をチェックする
                    PolygonObject maxPoly = null;
                    // For the 切妻 roof type, a first pass finds, among sloped faces whose raw Tag
                    // direction differs from the view, the one whose top is highest. That face,
                    // maxPoly, decides which verge lines are drawn later. Faces without both Slope
                    // and LowerLevel are skipped.
                    float maxCeiling = 0; // 一つ上のパラペット天端高さ
                    if (m_Esc.RoofType == "切妻")
                    {
                        for (int j = 0; j < polys.Count; j++)
                        {
                            PolygonObject p = polys[j];
                            if (p.Info.ContainsKey("Slope") && p.Info.ContainsKey("LowerLevel"))
                            {
                                // Tag must hold a DirectionEnum name; otherwise Enum.Parse throws
                                // and Draw reports it.
                                DirectionEnum roofDir = (DirectionEnum)Enum.Parse(typeof(DirectionEnum), p.Tag);
                                // Slope is stored in tenths, so "4" means 0.4 rise per unit run.
                                // The top is LowerLevel + (Right - Left) × slope: 6000 + 5000 ×
                                // 0.4 = 8000.
                                float slope = Convert.ToSingle(p.Info["Slope"]) / 10;
                                float level = Convert.ToSingle(p.Info["LowerLevel"]);

                                if (slope > 0 && roofDir != m_Direction)
                                {
                                    float h = Math.Abs(p.Right - p.Left);
                                    float top = level + h * slope;
                                    // The comparison is strict, so the first face reaching a given
                                    // top wins a tie. Because maxCeiling starts at 0, a face whose
                                    // top is not above 0 never becomes maxPoly.
                                    if (top > maxCeiling)
                                    {
                                        maxPoly = p;
                                        maxCeiling = top;
                                    }
                                }
                            }
                        }
                    }

                    for (int j = 0; j < polys.Count; j++)
                    {
                        PolygonObject poly = polys[j];
                        // Second pass: only faces with both Slope and LowerLevel are considered,
                        // and only those with a positive slope are drawn.
                        if (poly.Info.ContainsKey("Slope") && poly.Info.ContainsKey("LowerLevel"))
                        {
                            // 屋根仕上の勾配
                            float slope = Convert.ToSingle(poly.Info["Slope"]) / 10;
                            // 下端レベル
                            float level = Convert.ToSingle(poly.Info["LowerLevel"]);
                            if (slope > 0) // 屋根以外
                            {
                                DirectionEnum polyDir = (DirectionEnum)Enum.Parse(typeof(DirectionEnum), poly.Tag);// 屋根勾配方向
                                // Unlike the first pass, the face's direction is translated by
                                // GetRoofDirection before it is compared with the view direction.
                                polyDir = m_Esc.GetRoofDirection(polyDir);// 外側から見た屋根勾配方向
                                // A face whose translated direction equals the view is drawn as a
                                // whole polygon. Otherwise, for the 切妻 type only, a single verge
                                // line may be drawn.
                                if (polyDir == m_Direction) // 当該断面方向
                                {
                                    // 一番先端にある辺Ｃｙを求める
                                    float cy = 0;
                                    // cy is the plan coordinate of the face's edge on the viewed
                                    // side: the Y of the top or bottom side for North and South,
                                    // and the X of the right or left side for East and West.
                                    if (m_Direction == DirectionEnum.North)
                                    {
                                        cy = poly.TopSide.Sy; // 上辺に接する
                                    }
                                    else if (m_Direction == DirectionEnum.South)
                                    {
                                        cy = poly.BottomSide.Sy; // 下辺に接する
                                    }
                                    else if (m_Direction == DirectionEnum.East)
                                    {
                                        cy = poly.RightSide.Sx; // 右辺に接する
                                    }
                                    else
                                    {
                                        cy = poly.LeftSide.Sx; // 左辺に接する
                                    }

                                    // 当該立面方向に平行な屋根伏図の屋根の頂点の高さを配列に格納する
                                    PointF[] pts = new PointF[poly.Points.Length];
                                    // Each vertex becomes (position along the facade, height).
                                    // Vertices exactly on the cy edge sit at LowerLevel; the
                                    // others rise by their distance from that edge times the
                                    // slope. LowerLevel 6000, slope 0.4 and a vertex 2500 from the
                                    // edge give 7000.
                                    for (int k = 0; k < poly.Points.Length; k++)
                                    {
                                        PointF pt = poly.Points[k];
                                        if (m_Direction == DirectionEnum.North || m_Direction == DirectionEnum.South)
                                        {
                                            if (pt.Y == cy) // 一番先端にある辺の端点の高さを取得する
                                            {
                                                pts[k] = new PointF(pt.X, level);
                                            }
                                            else // 上記以外は勾配を与えて高さを調整する
                                            {
                                                float fLen = Math.Abs(pt.Y - cy);
                                                float z = level + fLen * slope;
                                                pts[k] = new PointF(pt.X, z);
                                            }
                                        }
                                        else
                                        {
                                            if (pt.X == cy) // 一番先端にある辺の端点の高さを取得する
                                            {
                                                pts[k] = new PointF(pt.Y, level);
                                            }
                                            else // 上記以外は勾配を与えて高さを調整する
                                            {
                                                float fLen = Math.Abs(pt.X - cy);
                                                float z = level + fLen * slope;
                                                pts[k] = new PointF(pt.Y, z);
                                            }
                                        }
                                    }

                                    // 当該断立面方向に射影する
                                    for (int k = 0; k < pts.Length; k++)
                                    {
                                        // Projection follows the same rule as the walls: offset
                                        // from da.Sx in South and East, mirrored about da.Ex in
                                        // North and West.
                                        if (m_Direction == DirectionEnum.South || m_Direction == DirectionEnum.East) pts[k] = new PointF(m_Origin.X - da.Sx + pts[k].X, m_Origin.Y + pts[k].Y);
                                        else pts[k] = new PointF(m_Origin.X + da.Ex - pts[k].X, m_Origin.Y + pts[k].Y);
                                    }

                                    // XVは除外する
                                    m_Drawing.AddPolygon(layer, lineType, pts, RectangleDiagonalEnum.XV, string.Empty);
                                }
                                else if (m_Esc.RoofType == "切妻") // 当該断面方向でない場合は屋根図のケラバを作図する
                                {
                                    // The verge runs from the face's low edge at LowerLevel to its
                                    // opposite edge at fz; in every branch fz uses the face's
                                    // Right - Left extent.
                                    float fLen = Math.Abs(poly.Right - poly.Left);
                                    float fz = level + fLen * slope;
                                    PointF pt1 = PointF.Empty;
                                    PointF pt2 = PointF.Empty;
                                    // The line is added only when maxPoly exists and this face
                                    // meets one of three conditions: it is maxPoly, its matching
                                    // side duplicates maxPoly's opposite side, or its centre
                                    // passes the comparison with maxPoly in its branch. A
                                    // direction not handled below leaves the flag false and draws
                                    // nothing.
                                    bool ifAddLine = false;
                                    if (m_Direction == DirectionEnum.North)
                                    {
                                        if (polyDir == DirectionEnum.East)
                                        {
                                            // North view, face translated to East: the low point
                                            // is at the mirrored Right edge and the high point at
                                            // the mirrored Left edge. The fallback accepts faces
                                            // whose centre Y exceeds maxPoly's.
                                            pt1 = new PointF(m_Origin.X + da.Ex - poly.Right, m_Origin.Y + level);
                                            pt2 = new PointF(m_Origin.X + da.Ex - poly.Left, m_Origin.Y + fz);
                                            if (maxPoly != null)
                                            {
                                                if (poly == maxPoly || poly.LeftSide.IsDuplicate(maxPoly.RightSide)) ifAddLine = true;
                                                else if (poly.Cy > maxPoly.Cy) ifAddLine = true;
                                            }
                                        }
                                        else if (polyDir == DirectionEnum.West)
                                        {
                                            pt1 = new PointF(m_Origin.X + da.Ex - poly.Left, m_Origin.Y + level);
                                            pt2 = new PointF(m_Origin.X + da.Ex - poly.Right, m_Origin.Y + fz);
                                            if (maxPoly != null)
                                            {
                                                if (poly == maxPoly || poly.RightSide.IsDuplicate(maxPoly.LeftSide)) ifAddLine = true;
                                                else if (poly.Cy > maxPoly.Cy) ifAddLine = true;
                                            }
                                        }
                                    }
                                    else if (m_Direction == DirectionEnum.South)
                                    {
                                        if (polyDir == DirectionEnum.East)
                                        {
                                            // The South view uses the same edges as North but
                                            // unmirrored, from da.Sx. Its fallback test is
                                            // reversed and accepts a smaller centre Y than
                                            // maxPoly's.
                                            pt1 = new PointF(m_Origin.X - da.Sx + poly.Right, m_Origin.Y + level);
                                            pt2 = new PointF(m_Origin.X - da.Sx + poly.Left, m_Origin.Y + fz);
                                            if (maxPoly != null)
                                            {
                                                if (poly == maxPoly || poly.LeftSide.IsDuplicate(maxPoly.RightSide)) ifAddLine = true;
                                                else if (poly.Cy < maxPoly.Cy) ifAddLine = true;
                                            }
                                        }
                                        else if (polyDir == DirectionEnum.West)
                                        {
                                            pt1 = new PointF(m_Origin.X - da.Sx + poly.Left, m_Origin.Y + level);
                                            pt2 = new PointF(m_Origin.X - da.Sx + poly.Right, m_Origin.Y + fz);
                                            if (maxPoly != null)
                                            {
                                                if (poly == maxPoly || poly.RightSide.IsDuplicate(maxPoly.LeftSide)) ifAddLine = true;
                                                else if (poly.Cy < maxPoly.Cy) ifAddLine = true;
                                            }
                                        }
                                    }
                                    else if (m_Direction == DirectionEnum.East)
                                    {
                                        if (polyDir == DirectionEnum.North)
                                        {
                                            // The East view maps the plan Top and Bottom values
                                            // onto the facade axis from da.Sx. North-sloping faces
                                            // start low at Top, South-sloping faces at Bottom, and
                                            // the fallback compares centre X, accepting larger
                                            // values.
                                            pt1 = new PointF(m_Origin.X - da.Sx + poly.Top, m_Origin.Y + level);
                                            pt2 = new PointF(m_Origin.X - da.Sx + poly.Bottom, m_Origin.Y + fz);
                                            if (maxPoly != null)
                                            {
                                                if (poly == maxPoly || poly.BottomSide.IsDuplicate(maxPoly.TopSide)) ifAddLine = true;
                                                else if (poly.Cx > maxPoly.Cx) ifAddLine = true;
                                            }
                                        }
                                        else if (polyDir == DirectionEnum.South)
                                        {
                                            pt1 = new PointF(m_Origin.X - da.Sx + poly.Bottom, m_Origin.Y + level);
                                            pt2 = new PointF(m_Origin.X - da.Sx + poly.Top, m_Origin.Y + fz);
                                            if (maxPoly != null)
                                            {
                                                if (poly == maxPoly || poly.TopSide.IsDuplicate(maxPoly.BottomSide)) ifAddLine = true;
                                                else if (poly.Cx > maxPoly.Cx) ifAddLine = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (polyDir == DirectionEnum.North)
                                        {
                                            // The West view mirrors the East case about da.Ex and
                                            // reverses the centre-X comparison.
                                            pt1 = new PointF(m_Origin.X + da.Ex - poly.Top, m_Origin.Y + level);
                                            pt2 = new PointF(m_Origin.X + da.Ex - poly.Bottom, m_Origin.Y + fz);
                                            if (maxPoly != null)
                                            {
                                                if (poly == maxPoly || poly.BottomSide.IsDuplicate(maxPoly.TopSide)) ifAddLine = true;
                                                else if (poly.Cx < maxPoly.Cx) ifAddLine = true;
                                            }
                                        }
                                        else if (polyDir == DirectionEnum.South)
                                        {
                                            pt1 = new PointF(m_Origin.X + da.Ex - poly.Bottom, m_Origin.Y + level);
                                            pt2 = new PointF(m_Origin.X + da.Ex - poly.Top, m_Origin.Y + fz);
                                            if (maxPoly != null)
                                            {
                                                if (poly == maxPoly || poly.TopSide.IsDuplicate(maxPoly.BottomSide)) ifAddLine = true;
                                                else if (poly.Cx < maxPoly.Cx) ifAddLine = true;
                                            }
                                        }
                                    }
                                    if(ifAddLine)
                                    {
                                        m_Drawing.AddLine(layer, lineType, pt1, pt2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Wrapped with the message only; Draw wraps it again.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 壁・床リストを作図する
        /// </summary>
        private List<string> DrawWallTable(List<string> lstWall)
        {
            try
            {
                // Distinct fixture names met while listing the walls, sorted before they are
                // returned.
                List<string> lstWindow = new List<string>();
                string layer = DxfLayerEnum.TABLE.ToString();
                string lineType = LineTypeEnum.Continuous.ToString();
                string textStyle = "2.5x2.5";
                float textHeight = 2.5f;
                PointF start = PointF.Empty;
                PointF end = PointF.Empty;
                PointF point = PointF.Empty;
                string strText = string.Empty;
                float fWindowHTextWidth = 0;
                // Table origin in sheet millimetres, top-left at (85, 133.5), with 5 mm rows.
                // Every coordinate is multiplied by m_Scale, so at scale 100 the top edge lies at
                // 13350.
                float x = 85f;
                float y = 133.5f;
                float s = 5f;

                strText = "壁リスト";
                // The caption sits 1 mm above the table's top edge.
                point = new PointF(x * m_Scale, (y + 1) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                // Header rules span two rows (10 mm). Columns: No 0–8, spec 8–38, width 38–50,
                // height 50–62, area 62–98 (split at 74 and 86 in the lower row only), U 98–110.
                start = new PointF(x * m_Scale, y * m_Scale);
                end = new PointF(x * m_Scale, (y - 2 * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 8) * m_Scale, y * m_Scale);
                end = new PointF((x + 8) * m_Scale, (y - 2 * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 38) * m_Scale, y * m_Scale);
                end = new PointF((x + 38) * m_Scale, (y - 2 * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 50) * m_Scale, y * m_Scale);
                end = new PointF((x + 50) * m_Scale, (y - 2 * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 62) * m_Scale, y * m_Scale);
                end = new PointF((x + 62) * m_Scale, (y - 2 * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 74) * m_Scale, (y - s) * m_Scale);
                end = new PointF((x + 74) * m_Scale, (y - 2 * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 86) * m_Scale, (y - s) * m_Scale);
                end = new PointF((x + 86) * m_Scale, (y - 2 * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 98) * m_Scale, y * m_Scale);
                end = new PointF((x + 98) * m_Scale, (y - 2 * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 110) * m_Scale, y * m_Scale);
                end = new PointF((x + 110) * m_Scale, (y - 2 * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                strText = "No";
                // Header texts use fixed offsets within their cells, 4 mm below the row top.
                point = new PointF((x + 2.75f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "仕様";
                point = new PointF((x + 20.5f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "幅";
                point = new PointF((x + 42.75f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "高さ";
                point = new PointF((x + 53.5f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "面積";
                point = new PointF((x + 77.5f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "Ｕ";
                point = new PointF((x + 102.75f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "全体";
                // 全体, 除外 and 対象 sit in the second header row under the 面積 heading, 9 mm below the
                // top.
                point = new PointF((x + 65.5f) * m_Scale, (y - 9) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "除外";
                point = new PointF((x + 77.5f) * m_Scale, (y - 9) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "対象";
                point = new PointF((x + 89.5f) * m_Scale, (y - 9) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                start = new PointF(x * m_Scale, y * m_Scale);
                end = new PointF((x + 110) * m_Scale, y * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                y -= s;
                // The rule under the first header row spans only the area columns, so the other
                // headings sit in merged two-row cells.
                start = new PointF((x + 62) * m_Scale, y * m_Scale);
                end = new PointF((x + 98) * m_Scale, y * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                y -= s;
                start = new PointF(x * m_Scale, y * m_Scale);
                end = new PointF((x + 110) * m_Scale, y * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                // Body rules are drawn for lstWall.Count rows, repeats included, before any row is
                // filled.
                start = new PointF(x * m_Scale, y * m_Scale);
                end = new PointF(x * m_Scale, (y - lstWall.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 8) * m_Scale, y * m_Scale);
                end = new PointF((x + 8) * m_Scale, (y - lstWall.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 38) * m_Scale, y * m_Scale);
                end = new PointF((x + 38) * m_Scale, (y - lstWall.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 50) * m_Scale, y * m_Scale);
                end = new PointF((x + 50) * m_Scale, (y - lstWall.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 62) * m_Scale, y * m_Scale);
                end = new PointF((x + 62) * m_Scale, (y - lstWall.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 74) * m_Scale, y * m_Scale);
                end = new PointF((x + 74) * m_Scale, (y - lstWall.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 86) * m_Scale, y * m_Scale);
                end = new PointF((x + 86) * m_Scale, (y - lstWall.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 98) * m_Scale, y * m_Scale);
                end = new PointF((x + 98) * m_Scale, (y - lstWall.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 110) * m_Scale, y * m_Scale);
                end = new PointF((x + 110) * m_Scale, (y - lstWall.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);

                float sumW = 0;
                float sumHole = 0;
                float sumNet = 0;

                // Walls are looked up by name on layers Wall1 to Wall4 only; a name with no match
                // there adds no row, though the rules above already reserve space for it.
                string[] layers = new string[] { "Wall1", "Wall2", "Wall3", "Wall4" };
                // Rows are sorted by name with the default string comparison, so "W10" comes
                // before "W2".
                lstWall.Sort();
                for (int i = 0; i < lstWall.Count; i++)
                {
                    string name = lstWall[i];
                    Lines lines = m_Dp.Lines.SearchByName(layers, name);
                    if (lines.Count > 0)
                    {
                        // The first match stands for the name. Its floor number is parsed from the
                        // layer name, so Wall3 gives 3, and FloorHeight[2] becomes the default
                        // height.
                        LineObject wall = lines[0];
                        int level = Convert.ToInt32(wall.Layer.Replace("Wall", ""));
                        // The Type entry becomes the text of the specification column.
                        string row = wall.Info["Type"].ToString();
                        // Length comes from GetLength. Height defaults to the floor height, or is
                        // TopLevel - BottomLevel when either key is present.
                        float rx = wall.GetLength();
                        float ry = m_Esc.FloorHeight[level - 1];
                        if (wall.Info.ContainsKey("BottomLevel") || wall.Info.ContainsKey("TopLevel"))
                        {
                            float fLevelBottom = Convert.ToSingle(wall.Info["BottomLevel"]);
                            float fLevelTop = Convert.ToSingle(wall.Info["TopLevel"]);
                            ry = fLevelTop - fLevelBottom;
                        }
                        // Millimetre lengths become square metres after dividing by 1,000,000:
                        // 3640 × 2800 gives 10.192.
                        float wholeArea = rx * ry / 1000000.0f;
                        float holeArea = 0;
                        float netPartArea, wu;

                        // Each opening subtracts its fixture area, Row × Roh / 1,000,000: 1690 ×
                        // 1170 gives 1.977 m².
                        for (int k = 0; k < wall.Opens.Count; k++)
                        {
                            OpenObject o = wall.Opens[k];
                            Fixture fixture = m_Esc.GetFixture(o.Name);
                            float openW = fixture.Row;
                            float openH = fixture.Roh;
                            float fUi = fixture.Ui;
                            float fEta = fixture.Eta;
                            float Area = openW * openH / 1000000.0f;
                            holeArea += Area;

                            // Each fixture name is kept once, in first-seen order until the final
                            // sort.
                            if (!lstWindow.Contains(o.Name)) lstWindow.Add(o.Name);
                        }

                        // Net area is the whole area minus the openings, with no clamping.
                        netPartArea = wholeArea - holeArea;
                        wu = Convert.ToSingle(wall.Info["Ui"]);

                        // Running totals for the final row accumulate the unrounded values.
                        sumW += wholeArea;
                        sumHole += holeArea;
                        sumNet += netPartArea;

                        // 横線
                        y -= s;
                        // Each row first moves y down 5 mm and draws its bottom rule; its texts
                        // sit 1.25 mm above that rule.
                        start = new PointF(x * m_Scale, y * m_Scale);
                        end = new PointF((x + 110) * m_Scale, y * m_Scale);
                        m_Drawing.AddLine(layer, lineType, start, end);

                        // 各行の文字列挿入
                        strText = name;
                        point = new PointF((x + 2.75f) * m_Scale, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        strText = row;
                        point = new PointF((x + 9) * m_Scale, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        // Numbers are shown in metres to three decimals and right-aligned 2.25 mm
                        // inside the column's right rule by subtracting the estimated width. At
                        // scale 100, "3.640" is 5 bytes, so 0.5 × 2.5 × 100 × 5 = 625.
                        strText = (rx / 1000).ToString("0.000");
                        fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                        point = new PointF((x + 47.75f) * m_Scale - fWindowHTextWidth, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        strText = (ry / 1000).ToString("0.000");
                        fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                        point = new PointF((x + 59.75f) * m_Scale - fWindowHTextWidth, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        strText = wholeArea.ToString("0.000");
                        fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                        point = new PointF((x + 71.75f) * m_Scale - fWindowHTextWidth, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        strText = holeArea.ToString("0.000");
                        fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                        point = new PointF((x + 83.75f) * m_Scale - fWindowHTextWidth, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        strText = netPartArea.ToString("0.000");
                        fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                        point = new PointF((x + 95.75f) * m_Scale - fWindowHTextWidth, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        strText = wu.ToString("0.000");
                        fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                        point = new PointF((x + 107.75f) * m_Scale - fWindowHTextWidth, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                    }
                }
                // After the loop y is the last row's bottom. The totals row adds cells only from
                // 50 to 98, covering height and the three area columns, with its own bottom rule.
                start = new PointF((x + 50) * m_Scale, y * m_Scale);
                end = new PointF((x + 50) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 62) * m_Scale, y * m_Scale);
                end = new PointF((x + 62) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 74) * m_Scale, y * m_Scale);
                end = new PointF((x + 74) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 86) * m_Scale, y * m_Scale);
                end = new PointF((x + 86) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 98) * m_Scale, y * m_Scale);
                end = new PointF((x + 98) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 50) * m_Scale, (y - s) * m_Scale);
                end = new PointF((x + 98) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                strText = "合計";
                // The total label sits in the height cell.
                point = new PointF((x + 53.5f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                // Totals are sums of unrounded floats, so they can differ in the last digit from a
                // sum of the printed figures.
                strText = sumW.ToString("0.000");
                fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                point = new PointF((x + 71.75f) * m_Scale - fWindowHTextWidth, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = sumHole.ToString("0.000");
                fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                point = new PointF((x + 83.75f) * m_Scale - fWindowHTextWidth, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = sumNet.ToString("0.000");
                fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                point = new PointF((x + 95.75f) * m_Scale - fWindowHTextWidth, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);

                // Sorted with the same default comparison as the wall names before it is passed to
                // the fixture table.
                lstWindow.Sort();
                return lstWindow;
            }
            catch (Exception ex)
            {
                // Wrapped with the message only; Draw wraps it again.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 窓リストを作図する
        /// </summary>
        private void DrawWindowTable(List<string> lstWall, List<string> lstWindow)
        {
            try
            {
                string layer = DxfLayerEnum.TABLE.ToString();
                string lineType = LineTypeEnum.Continuous.ToString();
                string textStyle = "2.5x2.5";
                float textHeight = 2.5f;
                PointF start = PointF.Empty;
                PointF end = PointF.Empty;
                PointF point = PointF.Empty;
                string strText = string.Empty;
                float fWindowHTextWidth = 0;
                // Same sheet origin and row height as the wall table.
                float x = 85f;
                float y = 133.5f;
                float s = 5f;
                // The fixture table starts below the wall table, allowing for two header rows, one
                // row per listed wall name, the totals row and a 5 mm gap. Three walls give y =
                // 133.5 - 7 × 5 = 98.5.
                y -= (lstWall.Count + 4) * s;

                // 窓リスト
                strText = "建具リスト";
                point = new PointF(x * m_Scale, (y + 1) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                // Single 5 mm header row. Columns: number 0–10, door 10–16, width 16–26, height
                // 26–36, area 36–46, U 46–56, η 56–66, accessories 66–76, maker and series 76–110.
                start = new PointF(x * m_Scale, y * m_Scale);
                end = new PointF(x * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 10) * m_Scale, y * m_Scale);
                end = new PointF((x + 10) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 16) * m_Scale, y * m_Scale);
                end = new PointF((x + 16) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 26) * m_Scale, y * m_Scale);
                end = new PointF((x + 26) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 36) * m_Scale, y * m_Scale);
                end = new PointF((x + 36) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 46) * m_Scale, y * m_Scale);
                end = new PointF((x + 46) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 56) * m_Scale, y * m_Scale);
                end = new PointF((x + 56) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 66) * m_Scale, y * m_Scale);
                end = new PointF((x + 66) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 76) * m_Scale, y * m_Scale);
                end = new PointF((x + 76) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 110) * m_Scale, y * m_Scale);
                end = new PointF((x + 110) * m_Scale, (y - s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                strText = "窓番";
                point = new PointF((x + 2.5f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "扉";
                point = new PointF((x + 11.75f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "幅";
                point = new PointF((x + 19.75f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "高さ";
                point = new PointF((x + 28.5f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "面積";
                point = new PointF((x + 38.5f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "Ｕ";
                point = new PointF((x + 49.75f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "η";
                point = new PointF((x + 59.75f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "付属品";
                point = new PointF((x + 67.25f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                strText = "メーカー･シリーズ";
                point = new PointF((x + 84.5f) * m_Scale, (y - 4) * m_Scale);
                m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                start = new PointF(x * m_Scale, y * m_Scale);
                end = new PointF((x + 110) * m_Scale, y * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                y -= s;
                start = new PointF(x * m_Scale, y * m_Scale);
                end = new PointF((x + 110) * m_Scale, y * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                // Body rules are sized for every listed fixture name before the rows are filled.
                start = new PointF(x * m_Scale, y * m_Scale);
                end = new PointF(x * m_Scale, (y - lstWindow.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 10) * m_Scale, y * m_Scale);
                end = new PointF((x + 10) * m_Scale, (y - lstWindow.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 16) * m_Scale, y * m_Scale);
                end = new PointF((x + 16) * m_Scale, (y - lstWindow.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 26) * m_Scale, y * m_Scale);
                end = new PointF((x + 26) * m_Scale, (y - lstWindow.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 36) * m_Scale, y * m_Scale);
                end = new PointF((x + 36) * m_Scale, (y - lstWindow.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 46) * m_Scale, y * m_Scale);
                end = new PointF((x + 46) * m_Scale, (y - lstWindow.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 56) * m_Scale, y * m_Scale);
                end = new PointF((x + 56) * m_Scale, (y - lstWindow.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 66) * m_Scale, y * m_Scale);
                end = new PointF((x + 66) * m_Scale, (y - lstWindow.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 76) * m_Scale, y * m_Scale);
                end = new PointF((x + 76) * m_Scale, (y - lstWindow.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);
                start = new PointF((x + 110) * m_Scale, y * m_Scale);
                end = new PointF((x + 110) * m_Scale, (y - lstWindow.Count * s) * m_Scale);
                m_Drawing.AddLine(layer, lineType, start, end);

                for (int i = 0; i < lstWindow.Count; i++)
                {
                    string name = lstWindow[i];
                    // The name is quoted for a DataTable filter expression, with embedded single
                    // quotes doubled, so W'1 becomes 'W''1'. A null name becomes an empty literal.
                    string filter = "F_Name = '" + (name ?? string.Empty).Replace("'", "''") + "'";
                    // Only current rows are searched. With no match the fixture gets no row, and
                    // with several matches the first one is used.
                    DataRow[] rows = m_Esc.FixtureList.Select(filter, "", DataViewRowState.CurrentRows);
                    if (rows.Length > 0)
                    {
                        // Values come from the fixture table rather than from GetFixture: F_Row
                        // and F_Roh are in millimetres, and the area is in square metres as in the
                        // wall table.
                        float row = Convert.ToSingle(rows[0]["F_Row"]);
                        float roh = Convert.ToSingle(rows[0]["F_Roh"]);
                        float area = row * roh / 1000000.0f;
                        float ui = Convert.ToSingle(rows[0]["F_Ui"]);
                        float eta = Convert.ToSingle(rows[0]["F_Eta"]);
                        string note = rows[0]["F_Accessory"].ToString();
                        // F_IsDoor is converted to a boolean; true puts a 〇 mark in the door
                        // column.
                        bool ifDoor = Convert.ToBoolean(rows[0]["F_IsDoor"]);
                        string maker = rows[0]["F_Maker"].ToString();
                        string series = rows[0]["F_Series"].ToString();

                        // Row layout matches the wall table: y steps down 5 mm, a bottom rule is
                        // drawn, and the text sits 1.25 mm above it.
                        y -= s;
                        start = new PointF(x * m_Scale, y * m_Scale);
                        end = new PointF((x + 110) * m_Scale, y * m_Scale);
                        m_Drawing.AddLine(layer, lineType, start, end);
                        strText = name;
                        point = new PointF((x + 1) * m_Scale, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        if (ifDoor)
                        {
                            strText = "〇";
                            point = new PointF((x + 11.75f) * m_Scale, (y + 1.25f) * m_Scale);
                            m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        }
                        // Numeric cells are right-aligned by estimated width, against points 2.5
                        // mm inside the right rule for width and height and 2 mm inside for area,
                        // U and η.
                        strText = (row / 1000).ToString("0.000");
                        fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                        point = new PointF((x + 23.5f) * m_Scale - fWindowHTextWidth, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        strText = (roh / 1000).ToString("0.000");
                        fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                        point = new PointF((x + 33.5f) * m_Scale - fWindowHTextWidth, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        strText = area.ToString("0.000");
                        fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                        point = new PointF((x + 44f) * m_Scale - fWindowHTextWidth, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        strText = ui.ToString("0.000");
                        fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                        point = new PointF((x + 54f) * m_Scale - fWindowHTextWidth, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        strText = eta.ToString("0.000");
                        fWindowHTextWidth = 0.5f * textHeight * m_Scale * Encoding.GetEncoding("Shift_JIS").GetByteCount(strText);
                        point = new PointF((x + 64f) * m_Scale - fWindowHTextWidth, (y + 1.25f) * m_Scale);
                        m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        // Accessories and the maker:series pair are left-aligned. Accessories
                        // appear only when non-empty, and maker and series only when both are set.
                        if (note != string.Empty)
                        {
                            strText = note;
                            point = new PointF((x + 67) * m_Scale, (y + 1.25f) * m_Scale);
                            m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        }
                        if (maker != string.Empty && series != string.Empty)
                        {
                            strText = maker + ":" + series;
                            point = new PointF((x + 77f) * m_Scale, (y + 1.25f) * m_Scale);
                            m_Drawing.AddText(layer, strText, textHeight, point, textStyle, 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Wrapped with the message only; Draw wraps it again.
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion
    }
}
