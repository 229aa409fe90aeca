/*
 * Keeps one job's settings and lookup tables for building-envelope (外皮) calculations, and turns
 * the tagged walls, openings, roofs, ceilings, floors, earth floors and footings of a DrawingPanel
 * into calculation and summary DataTables. The Read* methods fill the master tables from XML in
 * the per-user ApplicationData\Esc folder, first seeding or refreshing that copy from the install
 * folder. GetOuterTable runs SetPartNumber to rename the parts, then asks the Calc* methods for
 * each row's cooling, heating and loss values. Every orientation answer derives from
 * m_DirectionAngle in degrees. Static members hold setup, profile and paper data plus parsing,
 * rounding and formatting helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Xml;

using Microsoft.VisualBasic;
using SYRALIO;

namespace Escape
{
    /// <summary>
    /// Each new instance appends the eleven paper sizes to the shared static paper list and sets
    /// every plan and elevation image density slot to 1, before any job data is read.
    /// </summary>
    public class Esc : IDisposable 
    {
        // special folder
        private string m_AppDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc";
        /// <summary>
        /// Every path is the roaming ApplicationData folder plus the fixed Esc subfolder, so the
        /// per-user files and the undo/redo folders sit side by side. ReadGeneralMaster,
        /// ReadSkinMaster, ReadFixtureMaster, ReadPalette, ReadConfig and ReadSetup create that
        /// folder and copy a seed file from Application.StartupPath when theirs is absent. The skin
        /// list, fixture list and image info paths are the targets of WriteSkinList,
        /// WriteFixtureList and WriteImageInfo.
        /// </summary>
        private string m_ConfigFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc\Config.xml";
        private string m_PaletteFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc\Palette.xml";
        private string m_GeneralMasterFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc\GeneralMaster.xml";
        private string m_SkinMasterFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc\SkinMaster.xml";
        private string m_FixtureMasterFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc\FixtureMaster.xml";
        private string m_SkinListFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc\Skin.xml";
        private string m_FixtureListFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc\Fixture.xml";
        private string m_ImageInfoFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc\ImageInfo.xml";
        /// <summary>
        /// CreateUndoRedoFolder creates these two folders or empties them, and DeleteUndoRedoFiles
        /// empties them. Both delete only the files directly inside a folder, never its subfolders.
        /// </summary>
        private string m_UndoFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc\Undo";
        private string m_RedoFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc\Redo";

        // config
        private string m_CurrentJobFolder = string.Empty;
        /// <summary>
        /// Starts at the desktop. ReadConfig replaces it only with a saved folder that still
        /// exists, and WriteConfig stores an empty string when the folder has since disappeared.
        /// </summary>
        private string m_RecentOutputFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
        /// <summary>
        /// The newest entry is kept last: ReadConfig adds F_RecentFile2, then 1, then 0, and
        /// WriteConfig writes the last element as F_RecentFile0. At most three entries survive a
        /// save and load, and entries whose file no longer exists are dropped on load.
        /// </summary>
        private List<string> m_RecentFiles = new List<string>();

        // table
        private DataTable m_MtRs = null;
        /// <summary>
        /// The master and list tables stay null until the matching Read* method finds its table in
        /// the XML. GetRs and GetAreaRatio call Select without a null check, so the general master
        /// must be loaded before either is used. Most other lookups return empty or zero results
        /// while their table is null.
        /// </summary>
        private DataTable m_MtHeatConductivity = null;
        private DataTable m_MtAreaRatio = null;
        private DataTable m_MtDirectionCoef = null;
        private DataTable m_MtInsulationGrade = null;
        private DataTable m_MtSkin = null;
        private DataTable m_MtFixture = null;
        private DataTable m_SkinList = null;
        private DataTable m_FixtureList = null;

        private const float fixtureEtaCCoef = 0.93f;
        private const float fixtureEtaHCoef = 0.51f;

        // My Company
        private string m_MyCompanyName = string.Empty;
        private string m_MyCompanyAddress = string.Empty;
        private string m_MyCompanyPhone = string.Empty;
        private string m_MyCompanyUrl = string.Empty;
        private string m_MyName = string.Empty; 
        private string m_MyOfficeInfo = string.Empty;
        private string m_MyArchitectInfo = string.Empty;

        // Job information 
        private string m_JobFolder = string.Empty;
        private DateTime m_CreationDate = DateTime.Today;
        private string m_Company = string.Empty;
        private string m_Staff = string.Empty;
        private string m_OfficeInfo = string.Empty;
        private string m_ArchitectInfo = string.Empty;
        private string m_JobTitle = string.Empty;
        private string m_BuildAddress = string.Empty;
        private string m_Memo = string.Empty;
        /// <summary>
        /// These job defaults are plain strings that lookups paste verbatim into DataTable filters.
        /// m_Construction narrows GetAreaRatio, m_Region narrows GetDirectionCoef and
        /// GetInsulationValue, and m_Grade narrows GetInsulationValue, so each must match the
        /// master text exactly.
        /// </summary>
        private string m_Construction = "木造軸組工法";
        private string m_Region = "6";
        private string m_Grade = "4";
        private string m_ExcelSheet = "buiuchi_ver2.2_20240318.xlsx＋mokuzou_kodate_ver2.5_20250401.xlsx";
        private OrganizationEnum m_Organization = OrganizationEnum.hyoukakyoukai;

        // Building sketch
        private int m_NofSpanX = 10;
        private int m_NofSpanY = 8;
        /// <summary>
        /// NofStories reads this text. Only the exact one-storey and two-storey strings give 1 and
        /// 2; any other text, including this default, gives 3.
        /// </summary>
        private string m_BuildSize = "３階建て";
        private bool m_HasPentHouse = false;
        private string m_RoofType = "陸屋根";
        private float m_MaxHeight = 10400f;
        private float m_EaveHeight = 8750f;
        /// <summary>
        /// FloorTop starts from this value, so every storey level in it is offset by the floor
        /// level. With the default 400 the top of the ground storey is 400 + 2850 = 3250.
        /// </summary>
        private float m_FloorLevel = 400f;

        // Construction
        private string m_WallInsulation = "柱間断熱";
        private string m_RoofInsulation = "垂木間断熱";
        private string m_CeilingInsulation = "桁梁間断熱";
        private string m_FloorInsulation = "束立大引工法・大引間断熱";
        private float m_SillLevel = 0f;
        private float m_GL = 0f;

        // Building data
        private float[] m_EaveLength = new float[2] { 500f, 500f };
        private float[] m_RoofSlope = new float[2] { 4f, 4f };
        /// <summary>
        /// FloorTop reads one m_FloorHeight entry per storey, plus one more when there is a
        /// penthouse, so this array must be at least that long. The eave and slope arrays above
        /// hold two entries each.
        /// </summary>
        private float[] m_FloorHeight = new float[3] { 2850f, 2750f, 2750f };
        private float[] m_CeilingHeight = new float[3] { 2400f, 2400f, 2400f };
        private float[] m_FloorArea = new float[3];
        /// <summary>
        /// Building rotation in degrees, read by every orientation method. GetDirectionArray,
        /// GetDirectionOrder and GetDirection split it at odd multiples of 22.5; GetOutlineLocation
        /// and GetRoofDirection split it at ±45 and ±135.
        /// </summary>
        private float m_DirectionAngle = 0f;

        // image info
        private string[] m_PlanImageFile = new string[5];
        private PointF[] m_PlanImageOrigin = new PointF[5];
        private Size[] m_PlanImageSize = new Size[5];
        private float[] m_PlanImageDensity = new float[5];
        private float[] m_PlanInitialDpRatio = new float[5];
        private SizeF[] m_PlanInitialDpSize = new SizeF[5];
        private PointF[] m_PlanInitialOrigin = new PointF[5];
        private Point[] m_PlanInitialOriginPx = new Point[5];
        private Size[] m_PlanInitialSizePx = new Size[5];
        private string[] m_ElvImageFile = new string[4];
        private PointF[] m_ElvImageOrigin = new PointF[4];
        private Size[] m_ElvImageSize = new Size[4];
        private float[] m_ElvImageDensity = new float[4];
        private float[] m_ElvInitialDpRatio = new float[4];
        private SizeF[] m_ElvInitialDpSize = new SizeF[4];
        private PointF[] m_ElvInitialOrigin = new PointF[4];
        private Point[] m_ElvInitialOriginPx = new Point[4];
        private Size[] m_ElvInitialSizePx = new Size[4];


        // file name
        private string m_FileName = string.Empty;
        private string m_PrintFileName = string.Empty;

        // font
        private Font m_DisplayFont = new Font("ＭＳ ゴシック", 8.0f);
        /// <summary>
        /// DrawingFont is sized in millimetres. ReadConfig replaces it with a new font of the saved
        /// F_TextSize, and WriteConfig saves its Size back as text.
        /// </summary>
        private Font m_DrawingFont = new Font("ＭＳ ゴシック", 3.0f, GraphicsUnit.Millimeter);

        // pallette
        private List<Palette> m_Palettes = new List<Palette>();

        // setup
        private static string m_SetupFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc\Setup.xml";
        private static string m_ProfileFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Esc\Profile.xml";
        private static string m_SetupDate = string.Empty;
        private static string m_SetupPath = string.Empty;
        private static string m_SerialCode = string.Empty;
        private static string m_LicenseKey = string.Empty;
        private static DateTime m_ExpirationDate = new DateTime(2000, 1, 1);
        private static string m_OfflineCode = string.Empty;

        // paper
        private static List<Paper> m_PaperList = new List<Paper>();

        /// <summary>
        /// construct
        /// </summary>
        public Esc()
        {
            // SetPaper runs first, so GetPaperSize can answer as soon as one Esc exists.
            SetPaper();

            // Density slots start at 1 instead of the array default of 0. ReadImageInfo later
            // overwrites only the slots that have a saved row, so the others keep 1.
            for ( int i = 0; i < m_PlanImageDensity.Length; i++)
            {
                m_PlanImageDensity[i] = 1f;
            }

            for( int i = 0; i < m_ElvImageDensity.Length; i++)
            {
                m_ElvImageDensity[i] = 1f;
            }

        }

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            // Each table is tested for null because any of them may never have been loaded, for
            // example when a Read* method found no file or no table of the expected name.
            if (m_MtRs != null) m_MtRs.Dispose();
            if (m_MtHeatConductivity != null) m_MtHeatConductivity.Dispose();
            if (m_MtAreaRatio != null) m_MtAreaRatio.Dispose();
            if (m_MtSkin != null) m_MtSkin.Dispose();
            if (m_MtFixture != null) m_MtFixture.Dispose();
            if (m_SkinList != null) m_SkinList.Dispose();
            if (m_FixtureList != null) m_FixtureList.Dispose();
        }

        // 共通 ========================================================================================
        public static string ProductsCode // 製品ｺｰﾄﾞ
        {
            // Edition derives its text from this code, and WriteSetup stores that Edition in
            // F_Edition.
            get { return "ESCSTD"; }
        }

        public static string Edition // エディション
        {
            get
            {
                // Substring(3) takes the code after its first three characters. "ESCSTD" leaves
                // "STD", so Edition returns "Standard"; "BTA" would give "Beta", and any other
                // suffix gives "Trial".
                if (ProductsCode.Substring(3) == "STD") return "Standard";
                else if (ProductsCode.Substring(3) == "BTA") return "Beta";
                else return "Trial";
            }
        }

        /// <summary>
        /// シフトコード：キー表示用変数
        /// </summary>
        public static int Shift
        {
            get { return 27; }
        }

        /// <summary>
        /// セットアップ日付
        /// </summary>
        public static string SetupDate // セットアップ日付
        {
            get { return m_SetupDate; }
            set { m_SetupDate = value; }
        }

        /// <summary>
        /// セットアップパス
        /// </summary>
        public static string SetupPath  // セットアップパス
        {
            get { return m_SetupPath; }
            set { m_SetupPath = value; }
        }

        /// <summary>
        /// シリアルコード
        /// </summary>
        public static string SerialCode // シリアルコード
        {
            get { return m_SerialCode; }
            set { m_SerialCode = value; }
        }

        /// <summary>
        /// ライセンスキー
        /// </summary>
        public static string LicenseKey // ライセンスキー
        {
            get { return m_LicenseKey; }
            set { m_LicenseKey = value; }
        }

        /// <summary>
        /// 有効期限
        /// </summary>
        public static DateTime ExpirationDate // 有効期限
        {
            get { return m_ExpirationDate; }
            set { m_ExpirationDate = value; }
        }

        /// <summary>
        /// オフラインコード
        /// </summary>
        public static string OfflineCode
        {
            get { return m_OfflineCode; }
            set { m_OfflineCode = value; }
        }


        /// <summary>
        /// サポート用メールアドレス
        /// </summary>
        public static string MailAddress // サポート用メールアドレス
        {
            get { return "license@vendor.example"; } //ライセンス購入先
        }

        /// <summary>
        /// ダッシュ、ドット、間隔1.5mmu破線パターン
        /// </summary>
        public static float[] DotPattern // ダッシュ、ドット、間隔1.5mmu破線パターン
        {
            // Both entries evaluate to 1.5 / 0.5 = 3, so dashes and gaps are equal. Like the other
            // pattern getters, this returns a new array on every read, so a caller may change it
            // freely.
            get { return new float[] { 1.5f / 0.5f, 1.5f / 0.5f }; }
        }

        /// <summary>
        /// 破線パターン
        /// </summary>
        public static float[] DashPattern // 破線パターン
        {
            get { return new float[] { 8, 2 }; }
        }

        /// <summary>
        /// 一点鎖線パターン
        /// </summary>
        public static float[] DashDotPattern // 一点鎖線パターン
        {
            get { return new float[] { 15, 2, 3, 2 }; }
        }

        /// <summary>
        /// 冷房期開口比率
        /// </summary>
        public static float FixtureEtaCCoef
        {
            // Returns the constant 0.93 held in fixtureEtaCCoef; FixtureEtaHCoef below returns
            // 0.51 in the same way.
            get { return fixtureEtaCCoef; }
        }

        /// <summary>
        /// 暖房期開口比率
        /// </summary>
        public static float FixtureEtaHCoef
        {
            get { return fixtureEtaHCoef;}
        }

        /// <summary>
        /// 基準線線色
        /// </summary>
        public static Color ColorBaseLine
        {
            // The colour, dash style and width getters that follow return fixed values on every
            // call. They are not read from Palette.xml, which feeds only m_Palettes.
            get { return Color.SkyBlue; }
        }

        /// <summary>
        /// 外周線線色
        /// </summary>
        public static Color ColorFloorLine
        {
            get { return Color.Black; }
        }

        /// <summary>
        /// 階高補助線線色
        /// </summary>
        public static Color ColorSubLine
        {
            get { return Color.Black; }
        }

        /// <summary>
        /// 外周線色
        /// </summary>
        public static Color ColorOutline
        {
            get { return Color.DimGray; }
        }

        /// <summary>
        /// 小屋組補助線線色
        /// </summary>
        public static Color ColorRoofSubLine
        {
            get { return Color.Gray; }
        }

        /// <summary>
        /// 屋根線色
        /// </summary>
        public static Color ColorRoof
        {
            get { return Color.Orange; }
        }

        /// <summary>
        /// 天井線色
        /// </summary>
        public static Color ColorCeiling
        {
            get { return Color.Chocolate; }
        }

        /// <summary>
        /// 床線色
        /// </summary>
        public static Color ColorFloor
        {
            get { return Color.Green; }
        }

        /// <summary>
        /// 外周線線色(グランドライン)
        /// </summary>
        public static Color ColorEarth
        {
            get { return Color.Brown; }
        }

        /// <summary>
        /// 基礎壁線色
        /// </summary>
        public static Color ColorFootingWall
        {
            get { return Color.Gray; }
        }

        /// <summary>
        /// 外壁線色
        /// </summary>
        public static Color ColorWall
        {
            get { return Color.Blue; }
        }

        /// <summary>
        /// 柱線色
        /// </summary>
        public static Color ColorColumn
        {
            get { return Color.Aqua; }
        }

        /// <summary>
        /// 方位マーク色
        /// </summary>
        public static Color ColorDirectionMark
        {
            get { return Color.Navy; }
        }

        /// <summary>
        /// 基準線線種
        /// </summary>
        public static DashStyle StyleBaseLine
        {
            get { return DashStyle.DashDotDot; }
        }

        /// <summary>
        /// 外周線線種
        /// </summary>
        public static DashStyle StyleFloorLine
        {
            get { return DashStyle.DashDotDot; }
        }

        /// <summary>
        /// 階高補助線線種
        /// </summary>
        public static DashStyle StyleSubLine
        {
            get { return DashStyle.Dash; }
        }

        /// <summary>
        /// 外周線線種
        /// </summary>
        public static DashStyle StyleOutline
        {
            get { return DashStyle.Dash; }
        }

        /// <summary>
        /// 小屋組補助線線種
        /// </summary>
        public static DashStyle StyleRoofSubLine
        {
            get { return DashStyle.Dash; }
        }

        /// <summary>
        /// 屋根線種
        /// </summary>
        public static DashStyle StyleRoof
        {
            get { return DashStyle.Solid; }
        }

        /// <summary>
        /// 天井線種
        /// </summary>
        public static DashStyle StyleCeiling
        {
            get { return DashStyle.Solid; }
        }

        /// <summary>
        /// 床線種
        /// </summary>
        public static DashStyle StyleFloor
        {
            get { return DashStyle.Solid; }
        }

        /// <summary>
        /// 外周線線種(グランドライン)
        /// </summary>
        public static DashStyle StyleEarth
        {
            get { return DashStyle.Dash; }
        }

        /// <summary>
        /// 基礎壁線種
        /// </summary>
        public static DashStyle StyleFootingWall
        {
            get { return DashStyle.Dash; }
        }

        /// <summary>
        /// 外壁線種
        /// </summary>
        public static DashStyle StyleWall
        {
            get { return DashStyle.Solid; }
        }

        /// <summary>
        /// 柱線種
        /// </summary>
        public static DashStyle StyleColumn
        {
            get { return DashStyle.Solid; }
        }

        /// <summary>
        /// 基準線線幅
        /// </summary>
        public static float WidthBaseLine
        {
            get { return 0.5f; }
        }

        /// <summary>
        /// 外周線線幅
        /// </summary>
        public static float WidthFloorLine
        {
            get { return 0.5f; }
        }

        /// <summary>
        /// 階高補助線線幅
        /// </summary>
        public static float WidthSubLine
        {
            get { return 0.5f; }
        }

        /// <summary>
        /// 外周線線幅
        /// </summary>
        public static float WidthOutline
        {
            get { return 3f; }
        }

        /// <summary>
        /// 小屋組補助線線幅
        /// </summary>
        public static float WidthRoofSubLine
        {
            get { return 0.5f; }
        }

        /// <summary>
        /// 屋根線幅
        /// </summary>
        public static float WidthRoof
        {
            get { return 2f; }
        }

        /// <summary>
        /// 天井線幅
        /// </summary>
        public static float WidthCeiling
        {
            get { return 2f; }
        }

        /// <summary>
        /// 床線幅
        /// </summary>
        public static float WidthFloor
        {
            get { return 2f; }
        }

        /// <summary>
        /// 外周線線幅(グランドライン)
        /// </summary>
        public static float WidthEarth
        {
            get { return 1f; }
        }

        /// <summary>
        /// 基礎壁線幅
        /// </summary>
        public static float WidthFootingWall
        {
            get { return 5f; }
        }

        /// <summary>
        /// 外壁線幅
        /// </summary>
        public static float WidthWall
        {
            get { return 1f; }
        }

        /// <summary>
        /// 柱線幅
        /// </summary>
        public static float WidthColumn
        {
            get { return 1f; }
        }

        /// <summary>
        /// 外壁厚さ
        /// </summary>
        public static float ThicknessWall // 外壁厚さ
        {
            // ThicknessWall, ShapeColumn and SizeColumn are likewise constants. SizeColumn builds
            // a new SizeF(100, 100) on each read.
            get { return 100f; }
        }

        /// <summary>
        /// 柱形状
        /// </summary>
        public static PointShapeEnum ShapeColumn // 柱形状
        {
            get { return PointShapeEnum.Rectangle; }
        }

        /// <summary>
        /// 柱サイズ
        /// </summary>
        public static SizeF SizeColumn // 柱サイズ
        {
            get { return new SizeF(100, 100); }
        }

        // プロパティ =================================================================================

        /// <summary>
        /// 表1-1 放射熱伝達抵抗（平成29年経産省、国交省、環境省告示第1号より）
        /// </summary>
        public DataTable MtRs
        {
            // The table properties hand out and replace the field references directly. Assigning
            // one neither disposes the previous table nor copies the new one.
            get { return m_MtRs; }
            set { m_MtRs = value; }
        }

        /// <summary>
        /// 建材の熱伝導率・熱伝導抵抗マスタ
        /// </summary>
        public DataTable MtHeatConductivity
        {
            get { return m_MtHeatConductivity; }
            set { m_MtHeatConductivity = value; }
        }

        /// <summary>
        /// 内外面積比率マスタ
        /// </summary>
        public DataTable MtAreaRatio
        {
            get { return m_MtAreaRatio; }
            set { m_MtAreaRatio = value; }
        }

        /// <summary>
        /// 方位係数マスタ
        /// </summary>
        public DataTable MtDirectionCoef
        {
            get { return m_MtDirectionCoef; }
            set { m_MtDirectionCoef = value; }
        }

        /// <summary>
        /// 断熱等級マスタ
        /// </summary>
        public DataTable MtInsulationGrade
        {
            get { return m_MtInsulationGrade; }
            set { m_MtInsulationGrade = value; }
        }

        /// <summary>
        /// 外皮マスタ
        /// </summary>
        public DataTable MtSkin
        {
            get { return m_MtSkin; }
            set { m_MtSkin = value; }
        }

        /// <summary>
        /// 開口部マスタ
        /// </summary>
        public DataTable MtFixture
        {
            get { return m_MtFixture; }
            set { m_MtFixture = value; }
        }

        /// <summary>
        /// ユーザー立面図外皮テーブル
        /// </summary>
        public DataTable SkinList
        {
            get { return m_SkinList; }
            set { m_SkinList = value; }
        }

        /// <summary>
        /// ユーザーテーブル
        /// </summary>
        public DataTable FixtureList
        {
            get { return m_FixtureList; }
            set { m_FixtureList = value; }
        }

        /// <summary>
        /// 設定フォルダ
        /// </summary>
        public string AppDataFolder
        {
            // Read-only, like the file name and undo/redo folder properties after it, because the
            // paths are fixed at construction from the ApplicationData folder.
            get { return m_AppDataFolder; }
        }

        /// <summary>
        /// 立面図パーツリストファイル名
        /// </summary>
        public string SkinListFileName
        {
            get { return m_SkinListFileName; }
        }

        /// <summary>
        /// 立面図建具リストファイル名
        /// </summary>
        public string FixtureListFileName
        {
            get { return m_FixtureListFileName; }
        }

        /// <summary>
        /// 画像情報ファイル名
        /// </summary>
        public string ImageInfoFileName
        {
            get { return m_ImageInfoFileName; }
        }

        /// <summary>
        /// アンドゥフォルダ
        /// </summary>
        public string UndoFolder
        {
            get { return m_UndoFolder; }
        }

        /// <summary>
        /// リドゥフォルダ
        /// </summary>
        public string RedoFolder
        {
            get { return m_RedoFolder; }
        }

        /// <summary>
        /// 現在仕事フォルダ
        /// </summary>
        public string CurrentJobFolder
        {
            get { return m_CurrentJobFolder; }
            set { m_CurrentJobFolder = value; }
        }

        /// <summary>
        /// 最近出力フォルダ
        /// </summary>
        public string RecentOutputFolder
        {
            get { return m_RecentOutputFolder; }
            set { m_RecentOutputFolder = value; }
        }

        /// <summary>
        /// 最近の履歴
        /// </summary>
        public List<string> RecentFiles
        {
            // The setter replaces the list object itself, so ReadConfig appends to, and
            // WriteConfig reads from, whatever list was last assigned.
            get { return m_RecentFiles; }
            set { m_RecentFiles = value; }
        }

        /// <summary>
        /// 会社名
        /// </summary>
        public string MyCompanyName
        {
            get { return m_MyCompanyName; }
            set { m_MyCompanyName = value; }
        }

        /// <summary>
        /// 会社住所
        /// </summary>
        public string MyCompanyAddress
        {
            get { return m_MyCompanyAddress; }
            set { m_MyCompanyAddress = value; }
        }

        /// <summary>
        /// 会社電話番号
        /// </summary>
        public string MyCompanyPhone
        {
            get { return m_MyCompanyPhone; }
            set { m_MyCompanyPhone = value; }
        }

        /// <summary>
        /// 会社URL
        /// </summary>
        public string MyCompanyUrl
        {
            get { return m_MyCompanyUrl; }
            set { m_MyCompanyUrl = value; }
        }

        /// <summary>
        /// 名前
        /// </summary>
        public string MyName
        {
            get { return m_MyName; }
            set { m_MyName = value; }
        }

        /// <summary>
        /// 住宅事務所情報
        /// </summary>
        public string MyOfficeInfo
        {
            get { return m_MyOfficeInfo; }
            set { m_MyOfficeInfo = value; }
        }

        /// <summary>
        /// 建築士事務所情報
        /// </summary>
        public string MyArchitectInfo
        {
            get { return m_MyArchitectInfo; }
            set { m_MyArchitectInfo = value; }
        }

        /// <summary>
        /// 仕事フォルダー
        /// </summary>
        public string JobFolder
        {
            get { return m_JobFolder; }
            set { m_JobFolder = value; }
        }

        /// <summary>
        /// 作成年月日
        /// </summary>
        public DateTime CreationDate
        {
            get { return m_CreationDate; }
            set { m_CreationDate = value; }
        }

        /// <summary>
        /// 会社名
        /// </summary>
        public string Company
        {
            get { return m_Company; }
            set { m_Company = value; }
        }

        /// <summary>
        /// 担当者
        /// </summary>
        public string Staff
        {
            get { return m_Staff; }
            set { m_Staff = value; }
        }

        /// <summary>
        /// 住宅事務所情報
        /// </summary>
        public string OfficeInfo
        {
            get { return m_OfficeInfo; }
            set { m_OfficeInfo = value; }
        }

        /// <summary>
        /// 建築士事務所情報
        /// </summary>
        public string ArchitectInfo
        {
            get { return m_ArchitectInfo; }
            set { m_ArchitectInfo = value; }
        }

        /// <summary>
        /// 計画名称
        /// </summary>
        public string JobTitle
        {
            get { return m_JobTitle; }
            set { m_JobTitle = value; }
        }


        /// <summary>
        /// 建設地住所
        /// </summary>
        public string BuildAddress
        {
            get { return m_BuildAddress; }
            set { m_BuildAddress = value; }
        }

        /// <summary>
        /// 構法
        /// </summary>
        public string Construction
        {
            get { return m_Construction; }
            set { m_Construction = value; }
        }

        /// <summary>
        /// 地方
        /// </summary>
        public string Region
        {
            // Region and Grade are strings, not numbers, because they are pasted into DataTable
            // filters. Region "6" matches only rows whose F_Region text is exactly "6".
            get { return m_Region; }
            set { m_Region = value; }
        }

        /// <summary>
        /// 地域区分番号
        /// </summary>
        public string Grade
        {
            get { return m_Grade; }
            set { m_Grade = value; }
        }

        public int GradeIndex
        {
            get
            {
                // Maps grade text to a descending index: "2" gives 6, "3" gives 5, the default "4"
                // gives 4, "5" gives 3 and "6" gives 2. For those five values the index is 8 minus
                // the grade. Any other text, such as "1" or "7", gives 1.
                if (m_Grade == "2") return 6;
                else if (m_Grade == "3") return 5;
                else if (m_Grade == "4") return 4;
                else if (m_Grade == "5") return 3;
                else if (m_Grade == "6") return 2;
                else return 1;
            }
        }

        /// <summary>
        /// 仕様・備考
        /// </summary>
        public string Memo
        {
            get { return m_Memo; }
            set { m_Memo = value; }
        }

        /// <summary>
        /// 工務店向けEXCELシート
        /// </summary>
        public string ExcelSheet
        {
            get { return m_ExcelSheet; }
            set { m_ExcelSheet = value; }
        }

        /// <summary>
        /// 基準
        /// </summary>
        public OrganizationEnum Organization
        {
            get { return m_Organization; }
            set { m_Organization = value; }
        }
        
        /// <summary>
        /// X方向スパン数
        /// </summary>
        public int NofSpanX
        {
            get { return m_NofSpanX; }
            set { m_NofSpanX = value; }
        }

        /// <summary>
        /// Y方向スパン数
        /// </summary>
        public int NofSpanY
        {
            get { return m_NofSpanY; }
            set { m_NofSpanY = value; }
        }

        /// <summary>
        /// 通り名、X方向
        /// </summary>
        public string[] XName
        {
            get
            {
                // Builds 2 × m_NofSpanX + 1 names in steps of 5, zero-padded to two digits below
                // 100. With the default 10 spans that is X00, X05, X10 … X95, X100; from 100 up
                // the number is written unpadded.
                List<string> lst = new List<string>();
                for (int i = 0; i < 2 * m_NofSpanX + 1; i++)
                {
                    int t = 5 * i;
                    if (t < 100) lst.Add("X" + t.ToString("00"));
                    else lst.Add("X" + t.ToString());
                }
                return lst.ToArray();
            }
        }

        /// <summary>
        /// 通り名、Y方向
        /// </summary>
        public string[] YName
        {
            get
            {
                List<string> lst = new List<string>();
                // Same scheme as XName, driven by m_NofSpanY. The default 8 spans give Y00 to Y80,
                // 17 names in all.
                for (int i = 0; i < 2 * m_NofSpanY + 1; i++)
                {
                    int t = 5 * i;
                    if (t < 100) lst.Add("Y" + t.ToString("00"));
                    else lst.Add("Y" + t.ToString());
                }
                return lst.ToArray();
            }
        }

        /// <summary>
        /// 建物規模区分
        /// </summary>
        public string BuildSize
        {
            get { return m_BuildSize; }
            set { m_BuildSize = value; }
        }

        /// <summary>
        /// 階数
        /// </summary>
        public int NofStories // floor
        {
            get
            {
                // Uses exact string comparison: the one-storey text gives 1, the two-storey text
                // gives 2, and anything else gives 3. An unexpected BuildSize is therefore treated
                // as three storeys rather than rejected.
                if (m_BuildSize == "平屋建て") return 1;
                else if (m_BuildSize == "２階建て") return 2;
                else return 3;
            }
        }

        /// <summary>
        /// 小屋裏物置
        /// </summary>
        public bool HasPentHouse
        {
            // A penthouse adds one storey in FloorTop, GetOuterTable, GetRoofFloorTable,
            // SetPartNumber and GetWallList.
            get { return m_HasPentHouse; }
            set { m_HasPentHouse = value; }
        }

        /// <summary>
        /// 屋根形状
        /// </summary>
        public string RoofType
        {
            get { return m_RoofType; }
            set { m_RoofType = value; }
        }

        /// <summary>
        /// 最高高さ
        /// </summary>
        public float MaxHeight
        {
            get { return m_MaxHeight; }
            set { m_MaxHeight = value; }
        }

        /// <summary>
        /// 軒高
        /// </summary>
        public float EaveHeight
        {
            get { return m_EaveHeight; }
            set { m_EaveHeight = value; }
        }

        /// <summary>
        /// FL+
        /// </summary>
        public float FloorLevel
        {
            get { return m_FloorLevel; }
            set { m_FloorLevel = value; }
        }

        /// <summary>
        /// GL-
        /// </summary>
        public float GL
        {
            get { return m_GL; }
            set { m_GL = value; }
        }

        /// <summary>
        /// SL+
        /// </summary>
        public float SillLevel
        {
            get { return m_SillLevel; }
            set { m_SillLevel = value; }
        }

        /// <summary>
        /// 外壁断熱
        /// </summary>
        public string WallInsulation
        {
            get { return m_WallInsulation; }
            set { m_WallInsulation = value; }
        }

        /// <summary>
        /// 屋根断熱
        /// </summary>
        public string RoofInsulation
        {
            get { return m_RoofInsulation; }
            set { m_RoofInsulation = value; }
        }

        /// <summary>
        /// 天井断熱
        /// </summary>
        public string CeilingInsulation
        {
            get { return m_CeilingInsulation; }
            set { m_CeilingInsulation = value; }
        }

        /// <summary>
        /// 床断熱
        /// </summary>
        public string FloorInsulation
        {
            get { return m_FloorInsulation; }
            set { m_FloorInsulation = value; }
        }

        /// <summary>
        /// 軒の出
        /// </summary>
        public float[] EaveLength
        {
            get { return m_EaveLength; }
            set { m_EaveLength = value; }
        }

        /// <summary>
        /// 勾配
        /// </summary>
        public float[] RoofSlope
        {
            get { return m_RoofSlope; }
            set { m_RoofSlope = value; }
        }

        /// <summary>
        /// 階高
        /// </summary>
        public float[] FloorHeight
        {
            get { return m_FloorHeight; }
            set { m_FloorHeight = value; }
        }

        /// <summary>
        /// 階高配列
        /// </summary>
        public float[] FloorTop // floor top
        {
            get
            {
                // Builds NofStories + 1 levels, one more with a penthouse, as running sums of
                // m_FloorHeight starting from m_FloorLevel. With the defaults this gives 400, then
                // 400 + 2850 = 3250, 3250 + 2750 = 6000 and 6000 + 2750 = 8750. Entry i is the
                // bottom of storey i + 1, and the last entry is the top of the highest storey.
                int num = NofStories;
                if (m_HasPentHouse) num++;
                float[] floorTop = new float[num + 1];
                floorTop[0] = m_FloorLevel;
                for (int i = 1; i <= num; i++)
                {
                    // Each level adds the height of the storey below it, so m_FloorHeight needs
                    // one entry per level after the first. A three-storey job with a penthouse
                    // reads index 3 and needs a four-entry array.
                    floorTop[i] = floorTop[i - 1] + m_FloorHeight[i - 1];
                }
                return floorTop;
            }
        }

        /// <summary>
        /// 天井高さ
        /// </summary>
        public float[] CeilingHeight
        {
            get { return m_CeilingHeight; }
            set { m_CeilingHeight = value; }
        }

        /// <summary>
        /// 床面積
        /// </summary>
        public float[] FloorArea
        {
            get { return m_FloorArea; }
            set { m_FloorArea = value; }
        }

        /// <summary>
        /// 建物向き
        /// </summary>
        public float DirectionAngle
        {
            // Setting the angle changes the answers of every orientation method at once; nothing
            // derived from it is cached.
            get { return m_DirectionAngle; }
            set { m_DirectionAngle = value; }
        }

        /// <summary>
        /// 平面イメージファイル
        /// </summary>
        public string[] PlanImageFile
        {
            // The image arrays are exposed by reference. An array set through a setter must have
            // enough slots for every F_Order value that ReadImageInfo will read into it.
            get { return m_PlanImageFile; }
            set { m_PlanImageFile = value; }
        }

        /// <summary>
        /// 平面イメージ配置位置
        /// </summary>
        public PointF[] PlanImageOrigin
        {
            get { return m_PlanImageOrigin; }
            set { m_PlanImageOrigin = value; }
        }

        /// <summary>
        /// 平面イメージサイズ
        /// </summary>
        public Size[] PlanImageSize
        {
            get { return m_PlanImageSize; }
            set { m_PlanImageSize = value; }
        }

        /// <summary>
        /// 平面背景図形の密度
        /// </summary>
        public float[] PlanImageDensity
        {
            get { return m_PlanImageDensity; }
            set { m_PlanImageDensity = value; }
        }

        /// <summary>
        /// 平面操作パネルの初期化時の表示比率
        /// </summary>
        public float[] PlanInitialDpRatio
        {
            get { return m_PlanInitialDpRatio; }
            set { m_PlanInitialDpRatio = value; }
        }

        /// <summary>
        /// 平面操作パネルの初期化時のワールド座標サイズ
        /// </summary>
        public SizeF[] PlanInitialDpSize
        {
            get { return m_PlanInitialDpSize; }
            set { m_PlanInitialDpSize = value; }
        }

        /// <summary>
        ///平面操作パネルの初期化時の原点座標
        /// </summary>
        public PointF[] PlanInitialOrigin
        {
            get { return m_PlanInitialOrigin; }
            set { m_PlanInitialOrigin = value; }
        }

        /// <summary>
        ///平面操作パネルの初期化時の原点ピクセル座標
        /// </summary>
        public Point[] PlanInitialOriginPx
        {
            get { return m_PlanInitialOriginPx; }
            set { m_PlanInitialOriginPx = value; }
        }

        /// <summary>
        ///平面画像初期化時の表示サイズ
        /// </summary>
        public Size[] PlanInitialSizePx
        {
            get { return m_PlanInitialSizePx; }
            set { m_PlanInitialSizePx = value; }
        }

        /// <summary>
        /// 立面イメージファイル
        /// </summary>
        public string[] ElvImageFile
        {
            get { return m_ElvImageFile; }
            set { m_ElvImageFile = value; }
        }

        /// <summary>
        ///立面イメージ配置座標
        /// </summary>
        public PointF[] ElvImageOrigin
        {
            get { return m_ElvImageOrigin; }
            set { m_ElvImageOrigin = value; }
        }

        /// <summary>
        ///立面イメージサイズ
        /// </summary>
        public Size[] ElvImageSize
        {
            get { return m_ElvImageSize; }
            set { m_ElvImageSize = value; }
        }

        /// <summary>
        ///立面背景図形の密度
        /// </summary>
        public float[] ElvImageDensity
        {
            get { return m_ElvImageDensity; }
            set { m_ElvImageDensity = value; }
        }

        /// <summary>
        ///立面操作パネルの初期化時の表示比率
        /// </summary>
        public float[] ElvInitialDpRatio
        {
            get { return m_ElvInitialDpRatio; }
            set { m_ElvInitialDpRatio = value; }
        }

        /// <summary>
        ///立面操作パネルの初期化時のワールド座標サイズ
        /// </summary>
        public SizeF[] ElvInitialDpSize
        {
            get { return m_ElvInitialDpSize; }
            set { m_ElvInitialDpSize = value; }
        }

        /// <summary>
        ///立面操作パネルの初期化時の原点座標
        /// </summary>
        public PointF[] ElvInitialOrigin
        {
            get { return m_ElvInitialOrigin; }
            set { m_ElvInitialOrigin = value; }
        }

        /// <summary>
        ///立面操作パネルの初期化時の原点ピクセル座標
        /// </summary>
        public Point[] ElvInitialOriginPx
        {
            get { return m_ElvInitialOriginPx; }
            set { m_ElvInitialOriginPx = value; }
        }

        /// <summary>
        ///立面操作パネルの初期化時の表示サイズ
        /// </summary>
        public Size[] ElvInitialSizePx
        {
            get { return m_ElvInitialSizePx; }
            set { m_ElvInitialSizePx = value; }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        /// <summary>
        /// プリント用ファイル名
        /// </summary>
        public string PrintFileName
        {
            get { return m_PrintFileName; }
            set { m_PrintFileName = value; }
        }

        /// <summary>
        /// パレットリスト
        /// </summary>
        public List<Palette> Palettes
        {
            // There is only a getter, but the list itself can be changed: ReadPalette fills it,
            // and callers may add or remove entries directly.
            get { return m_Palettes; }
        }

        /// <summary>
        /// 表示用フォント
        /// </summary>
        public Font DisplayFont
        {
            get { return m_DisplayFont; }
            set { m_DisplayFont = value; }
        }

        /// <summary>
        /// 描画用フォント
        /// </summary>
        public Font DrawingFont
        {
            get { return m_DrawingFont; }
            set { m_DrawingFont = value; }
        }




        // その他 ================================================================
        private float m_FootingHeight = 0; // 基礎高さ mm
        private int m_MaxStories = 3;
        private float m_WallExtWidth = 100f;
        /// <summary>
        /// Half of m_RoofBeamWidth and the full m_RoofThickness feed GetRoofLowerLevel. Neither has
        /// a public accessor, so both stay at 100.
        /// </summary>
        private float m_RoofBeamWidth = 100f;
        private float m_RoofThickness = 100f;

        /// <summary>
        /// 基礎高さ
        /// </summary>
        public float FootingHeight
        {
            get { return m_FootingHeight; }
            set { m_FootingHeight = value; }
        }

        /// <summary>
        /// 用紙設定
        /// </summary>
        private void SetPaper()
        {
            // Sizes are the ISO A and JIS B sheet dimensions in millimetres, long side first, so
            // every entry is landscape. GetPaperSize looks them up by the exact names "A0" to "A4"
            // and "B0" to "B5".
            Paper paperA0 = new Paper("A0", new SizeF(1189, 841));
            m_PaperList.Add(paperA0);

            Paper paperA1 = new Paper("A1", new SizeF(841, 594));
            m_PaperList.Add(paperA1);

            Paper paperA2 = new Paper("A2", new SizeF(594, 420));
            m_PaperList.Add(paperA2);

            Paper paperA3 = new Paper("A3", new SizeF(420, 297));
            m_PaperList.Add(paperA3);

            Paper paperA4 = new Paper("A4", new SizeF(297, 210));
            m_PaperList.Add(paperA4);

            Paper paperB0 = new Paper("B0", new SizeF(1456, 1030));
            m_PaperList.Add(paperB0);

            Paper paperB1 = new Paper("B1", new SizeF(1030, 728));
            m_PaperList.Add(paperB1);

            Paper paperB2 = new Paper("B2", new SizeF(728, 515));
            m_PaperList.Add(paperB2);

            Paper paperB3 = new Paper("B3", new SizeF(515, 364));
            m_PaperList.Add(paperB3);

            Paper paperB4 = new Paper("B4", new SizeF(364, 257));
            m_PaperList.Add(paperB4);

            Paper paperB5 = new Paper("B5", new SizeF(257, 182));
            m_PaperList.Add(paperB5);

        }


        /// <summary>
        /// 開口部マスタテーブル作成
        /// </summary>
        public void CreateFixtureTable()
        {
            // Builds an empty fixture master schema in m_MtFixture, replacing any table already
            // there. The columns are five text columns, F_Ui, six F_Eta columns and a text
            // F_Order. No rows are added here, and ReadFixtureMaster can also replace the table
            // with one read from XML.
            DataColumn myColumn = null;

            try
            {
                // 開口部テーブル
                m_MtFixture = new DataTable();

                // メーカー名
                myColumn = new DataColumn();
                // System.Type.GetType("System.String") resolves to the string type; the same
                // pattern sets every column type in this class.
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Maker";
                m_MtFixture.Columns.Add(myColumn);

                // シリーズ名
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Series";
                m_MtFixture.Columns.Add(myColumn);

                // タイプ名
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Type";
                m_MtFixture.Columns.Add(myColumn);

                // スタイル名
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Style";
                m_MtFixture.Columns.Add(myColumn);

                // 材料名
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Material";
                m_MtFixture.Columns.Add(myColumn);

                // Ui値
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Ui";
                m_MtFixture.Columns.Add(myColumn);

                // η値 00:南 01:東 02:北 10:南東 11:北東 12:北西
                for (int i = 0; i <= 1; i++)
                {
                    // The nested loops build the six column names from the two digits i and j, in
                    // this order: F_Eta00, F_Eta01, F_Eta02, F_Eta10, F_Eta11, F_Eta12.
                    for (int j = 0; j <= 2; j++)
                    {
                        myColumn = new DataColumn();
                        myColumn.DataType = System.Type.GetType("System.Single");
                        myColumn.ColumnName = "F_Eta" + i.ToString() + j.ToString();
                        m_MtFixture.Columns.Add(myColumn);
                        
                    }
                }

                // 表示順
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Order";
                m_MtFixture.Columns.Add(myColumn);
            }
            catch (Exception ex)
            {
                // Most catches in this class rethrow this way: a new ApplicationException carries
                // only ex.Message, so callers see the text but lose the original exception type
                // and stack.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (myColumn != null) myColumn.Dispose();
            }
        }

        /// <summary>
        /// 立面配置図外周線取得
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="floor"></param>
        /// <returns></returns>
        public PolygonObject GetOutline(DrawingPanel dp, int floor)
        {
            // Outlines are found by the layer name "Outline" plus the floor number, such as
            // "Outline2", and the first polygon on that layer is used. Null means the floor has no
            // outline; GetWallDirection, SetPartNumber and GetWallList test for this before using
            // it.
            string layer = "Outline" + floor.ToString();
            Polygons polygons = dp.Polygons.SearchByLayer(layer);
            if (polygons.Count > 0) return polygons[0];
            else return null;
        }

        /// <summary>
        /// 基準線取得
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public List<LineObject> GetBaseLines(DrawingPanel dp, DirectionEnum direction = DirectionEnum.None)
        {
            List<LineObject> bls = new List<LineObject>();

            // Only named base lines count. An East or West request keeps horizontal lines; North,
            // South and the default None keep vertical lines. The result is sorted with a
            // LineSortComparer left at its default settings.
            for (int i = 0; i < dp.BaseLines.Count; i++)
            {
                LineObject bl = dp.BaseLines[i];
                if (bl.Name != string.Empty)
                {
                    //dpNorthElv,dpWestElv,dpSouthElv,dpWestElvの基準線を設定する
                    if (direction == DirectionEnum.East || direction == DirectionEnum.West)
                    {
                        if (bl.IsHorizontal) bls.Add(bl);
                    }
                    else
                    {
                        if (bl.IsVertical) bls.Add(bl);
                    }
                }
            }

            LineSortComparer lsc = new LineSortComparer();
            bls.Sort(lsc);

            return bls;
        }

        /// <summary>
        /// 方位対応表作成
        /// </summary>
        /// <returns></returns>
        public string[] GetDirectionArray()
        {
            try
            {
                string[] directions = new string[4];
                // Picks one of three label sets from m_DirectionAngle. Angles in [-67.5, -22.5) or
                // [-157.5, -112.5) give 北西, 北東, 南東, 南西. Angles in (22.5, 67.5] or (112.5, 157.5]
                // give 北東, 南東, 南西, 北西. Every other angle gives 北, 東, 南, 西. For example 30 gives
                // the set starting 北東, while 90 and 180 both give 北, 東, 南, 西.
                if ((-67.5 <= m_DirectionAngle && m_DirectionAngle < -22.5) || 
                    (-157.5 <= m_DirectionAngle && m_DirectionAngle < -112.5))
                {
                    directions[0] = "北西"; directions[1] = "北東"; directions[2] = "南東"; directions[3] = "南西";
                }
                else if ((22.5 < m_DirectionAngle && m_DirectionAngle <= 67.5) || 
                         (112.5 < m_DirectionAngle && m_DirectionAngle <= 157.5))
                {
                    directions[0] = "北東"; directions[1] = "南東"; directions[2] = "南西"; directions[3] = "北西";
                }
                else
                {
                    directions[0] = "北"; directions[1] = "東"; directions[2] = "南"; directions[3] = "西";
                }

                // GetWallTable and GetFixtureTable pair element i with the DirectionEnum whose
                // value is i, so the order of this array decides which label each side gets.
                return directions;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 外周線の配置場所取得
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public PolygonLocationEnum GetOutlineLocation(DirectionEnum direction)
        {
            try
            {
                // Maps a building direction to the outline side it lies on, by quadrant of
                // m_DirectionAngle. In [-45, 45] North stays on Top, South on Bottom, East on
                // Right and West on Left. In (-135, -45) North moves to Right; in (45, 135) it
                // moves to Left. Everything else, including exactly ±135 and 180, puts North on
                // Bottom.
                if (direction == DirectionEnum.North)
                {
                    if (-45f <= m_DirectionAngle && m_DirectionAngle <= 45f) return PolygonLocationEnum.Top;
                    else if (-135f < m_DirectionAngle && m_DirectionAngle < -45.0f) return PolygonLocationEnum.Right;
                    else if (45f < m_DirectionAngle && m_DirectionAngle < 135f) return PolygonLocationEnum.Left;
                    else return PolygonLocationEnum.Bottom;
                }
                else if (direction == DirectionEnum.South)
                {
                    if (-45f <= m_DirectionAngle && m_DirectionAngle <= 45f) return PolygonLocationEnum.Bottom;
                    else if (-135f < m_DirectionAngle && m_DirectionAngle < -45.0f) return PolygonLocationEnum.Left;
                    else if (45f < m_DirectionAngle && m_DirectionAngle < 135f ) return PolygonLocationEnum.Right;
                    else  return PolygonLocationEnum.Top;
                }
                else if (direction == DirectionEnum.East)
                {
                    if (-45f <= m_DirectionAngle && m_DirectionAngle <= 45f) return PolygonLocationEnum.Right;
                    else if (-135f < m_DirectionAngle && m_DirectionAngle < -45.0f) return PolygonLocationEnum.Bottom;
                    else if (45f < m_DirectionAngle && m_DirectionAngle < 135f) return PolygonLocationEnum.Top;
                    else return PolygonLocationEnum.Left;
                }
                else
                {
                    // Any direction that is not North, South or East, including None, is handled
                    // as West here.
                    if (-45f <= m_DirectionAngle && m_DirectionAngle <= 45f) return PolygonLocationEnum.Left;
                    else if (-135f < m_DirectionAngle && m_DirectionAngle < -45.0f) return PolygonLocationEnum.Top;
                    else if (45f < m_DirectionAngle && m_DirectionAngle < 135f) return PolygonLocationEnum.Bottom;
                    else return PolygonLocationEnum.Right;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 位置からその壁体の方位取得
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public string GetDirection(PolygonLocationEnum location)
        {
            try
            {
                // Uses eight 45-degree sectors centred on multiples of 45. At 0, Top is 北, Bottom
                // 南, Left 西 and Right 東. At 30, in (22.5, 67.5], Top is 北東; at -90, in [-112.5,
                // -67.5), Top is 西. Angles below -157.5 or above 157.5 reach the final branch,
                // where Top is 南.
                if (-22.5 <= m_DirectionAngle && m_DirectionAngle <= 22.5)
                {
                    if (location == PolygonLocationEnum.Top) return "北";
                    else if (location == PolygonLocationEnum.Bottom) return "南";
                    else if (location == PolygonLocationEnum.Left) return "西";
                    else if (location == PolygonLocationEnum.Right) return "東";
                }
                else if (-67.5 <= m_DirectionAngle && m_DirectionAngle < -22.5)
                {
                    if (location == PolygonLocationEnum.Top) return "北西";
                    else if (location == PolygonLocationEnum.Bottom) return "南東";
                    else if (location == PolygonLocationEnum.Left) return "南西";
                    else if (location == PolygonLocationEnum.Right) return "北東";
                }
                else if (22.5 < m_DirectionAngle && m_DirectionAngle <= 67.5)
                {
                    if (location == PolygonLocationEnum.Top) return "北東";
                    else if (location == PolygonLocationEnum.Bottom) return "南西";
                    else if (location == PolygonLocationEnum.Left) return "北西";
                    else if (location == PolygonLocationEnum.Right) return "南東";
                }
                else if (-112.5 <= m_DirectionAngle && m_DirectionAngle < -67.5)
                {
                    if (location == PolygonLocationEnum.Top) return "西";
                    else if (location == PolygonLocationEnum.Bottom) return "東";
                    else if (location == PolygonLocationEnum.Left) return "南";
                    else if (location == PolygonLocationEnum.Right) return "北";
                }
                else if (67.5 < m_DirectionAngle && m_DirectionAngle <= 112.5)
                {
                    if (location == PolygonLocationEnum.Top) return "東";
                    else if (location == PolygonLocationEnum.Bottom) return "西";
                    else if (location == PolygonLocationEnum.Left) return "北";
                    else if (location == PolygonLocationEnum.Right) return "南";
                }
                else if (-157.5 <= m_DirectionAngle && m_DirectionAngle < -112.5)
                {
                    if (location == PolygonLocationEnum.Top) return "南西";
                    else if (location == PolygonLocationEnum.Bottom) return "北東";
                    else if (location == PolygonLocationEnum.Left) return "南東";
                    else if (location == PolygonLocationEnum.Right) return "北西";
                }
                else if (112.5 < m_DirectionAngle && m_DirectionAngle <= 157.5)
                {
                    if (location == PolygonLocationEnum.Top) return "南東";
                    else if (location == PolygonLocationEnum.Bottom) return "北西";
                    else if (location == PolygonLocationEnum.Left) return "北東";
                    else if (location == PolygonLocationEnum.Right) return "南西";
                }
                else
                {
                    if (location == PolygonLocationEnum.Top) return "南";
                    else if (location == PolygonLocationEnum.Bottom) return "北";
                    else if (location == PolygonLocationEnum.Left) return "東";
                    else if (location == PolygonLocationEnum.Right) return "西";
                }

                // Reached only for a location other than the four sides. GetWallDirection then
                // returns empty, and its callers fall back on a Direction stored on the wall.
                return string.Empty;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 方位係数取得
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public string[] GetDirectionCoef(string direction)
        {
            try
            {
                // Returns {cooling, heating} coefficient text for the job's region and the given
                // direction label. Rows whose F_Type is "冷房期" fill index 0 and every other row
                // fills index 1; a later row overwrites an earlier one. With no table or no match
                // both entries stay null, which fails the IsNumeric checks in the Calc* methods,
                // so those terms stay 0.
                string[] coefs = new string[2];
                if (m_MtDirectionCoef != null)
                {
                    string filter = "F_Region = '" + m_Region + "' AND F_Direction = '" + direction + "'";
                    // Both the region and the direction label must match the table text exactly.
                    // The empty sort leaves rows in table order, and that order decides which row
                    // wins when several share a period.
                    DataRow[] drArray = m_MtDirectionCoef.Select(filter, "", DataViewRowState.CurrentRows);
                    for (int i = 0; i < drArray.Length; i++)
                    {
                        string type = drArray[i]["F_Type"].ToString();
                        string coef = drArray[i]["F_Coef"].ToString();
                        if (type == "冷房期") coefs[0] = coef;
                        else coefs[1] = coef;
                    }
                }
                return coefs;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 方位マーク作成
        /// </summary>
        /// <param name="size"></param>
        /// <param name="angle"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public DrawingPanel GetDirectionMark(float size, float angle, float ratio)
        {
            try
            {
                // The mark is sized from size in drawing units: radius = size / 2 − 2, so size 20
                // gives 8. The circle and the arrow are then divided by ratio, so size 20 with
                // ratio 2 draws a circle of radius 4.
                float trim = 2;
                float radius = (size / 2f - trim);

                DrawingPanel dpMark = new DrawingPanel();
                dpMark.GridLineVisible = false;
                dpMark.BackColor = Color.White;
                dpMark.BorderStyle = BorderStyle.None;
                dpMark.Anchor = AnchorStyles.None;
                dpMark.DrawingRatio = ratio;
                dpMark.DrawingScale = 1f;
                // The panel is sized by converting the size × size square through ConvertToUcs,
                // after DrawingRatio and DrawingScale were set, so those two assignments must come
                // first.
                dpMark.Size = dpMark.ConvertToUcs(new SizeF(size, size));
                // Left and bottom margins are half the panel and top and right margins are zero.
                // Every shape below is built around PointF.Empty.
                dpMark.LeftMargin = dpMark.Size.Width / 2;
                dpMark.BottomMargin = dpMark.Size.Height / 2;
                dpMark.RightMargin = 0;
                dpMark.TopMargin = 0;
                dpMark.AllowMove = true;
                dpMark.AllowResize = false;

                Color markColor = Color.Black;
                float markWidth = 1.0f;
                // A palette entry named "方位マーク", if ReadPalette loaded one, overrides the black,
                // width-1 defaults. Its DisplayWidth is used, not its Width.
                Palette pl = m_Palettes.Find(p => p.Object == "方位マーク");
                if( pl != null )
                {
                    markColor = pl.Color;
                    markWidth = pl.DisplayWidth;
                }

                // 丸
                CircleObject cl0 = new CircleObject(PointF.Empty, radius / ratio);
                cl0.Layer = LayerEnum.DirectionMark.ToString();
                cl0.Color = markColor;
                cl0.Width = markWidth;
                dpMark.Circles.Add(cl0);

                // ベクトル
                PointF[] pts = new PointF[4];
                // The four arrow points are scaled by the radius: the tip at (0, 0.96r), tail
                // corners at (±0.4r, −0.87r) and an inner notch at (0, −0.6r). All of them lie
                // inside the circle of radius r before the division by ratio.
                pts[0] = new PointF(0f, 0.96f * radius / ratio);
                pts[1] = new PointF(-0.4f * radius / ratio, -0.87f * radius / ratio);
                pts[2] = new PointF(0, -0.6f * radius / ratio);
                pts[3] = new PointF(0.4f * radius / ratio, -0.87f * radius / ratio);
                // The arrow is rotated about PointF.Empty, the circle's centre, and only when
                // angle is non-zero; the circle itself needs no rotation.
                if (angle != 0.0f) pts = DrawingPanel.GetRotatedPoint(pts, PointF.Empty, angle);

                PolygonObject pg = new PolygonObject(pts);
                pg.Layer = LayerEnum.DirectionMark.ToString();
                // The arrow is a filled polygon in the same colour as the circle.
                pg.IsFill = true;
                pg.FillColor = markColor;
                dpMark.Polygons.Add(pg);

                return dpMark;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// 方位マーク作成
        /// </summary>
        /// <param name="size"></param>
        /// <param name="center"></param>
        /// <param name="diameter"></param>
        /// <param name="angle"></param>
        /// <param name="font"></param>
        /// <param name="layer"></param>
        /// <returns></returns>
        public DrawingPanel GetDirectionMark(Size size, PointF center, float diameter, float angle, Font font, string layer = "")
        {
            // A Graphics is taken from the new panel only to measure the angle label. It is
            // disposed in finally, whether or not building the panel succeeds.
            Graphics g = null;

            try
            {
                DrawingPanel dp = new DrawingPanel();
                g = dp.CreateGraphics();

                // 方位マークパネル
                dp.Name = "dpDirection";
                dp.GridLineVisible = false;
                dp.BorderStyle = BorderStyle.None;
                dp.Size = size;
                dp.LeftMargin = dp.Size.Width / 2;
                dp.BottomMargin = dp.Size.Height / 2;
                dp.RightMargin = 0;
                dp.TopMargin = 0;
                dp.Anchor = AnchorStyles.None;
                dp.XPitch = 10f;
                dp.YPitch = 10f;
                // The grid count covers the radius in 10-unit pitches, plus two. Diameter 100
                // gives (int)(50 / 10) + 2 = 7, and YGrid copies it so the grid is square.
                dp.XGrid = (int)((diameter / 2f) / dp.XPitch) + 2;
                dp.YGrid = dp.XGrid;
                dp.AllowMove = true;
                dp.AllowResize = false;

                // 方位マーク(Object)作成
                List<object> marks = GetDirectionMark(PointF.Empty, diameter, angle, layer);
                // The helper returns the circle first and the arrow second. Each item is routed by
                // its runtime type, so an item of any other type would be ignored.
                for (int i = 0; i < marks.Count; i++)
                {
                    // 丸
                    CircleObject cl = marks[i] as CircleObject;
                    if (cl != null )
                    {
                        dp.Circles.Add(cl);
                    }
                    else
                    {
                        // ベクトル
                        PolygonObject pg = marks[i] as PolygonObject;
                        if(pg != null )
                        {
                            dp.Polygons.Add(pg);
                        }
                    }
                }

                // 方位マーク角度
                string text = angle.ToString( "0.0000°");
                // The label shows the angle to four decimals with a degree sign; for example 12.5
                // becomes "12.5000°". Its size is measured in pixels and converted to drawing
                // units with ConvertToWcs.
                SizeF size2 = g.MeasureString(text, font);
                Size size3 = new Size((int)size2.Width,(int)size2.Height);
                size2 = dp.ConvertToWcs(size3);
                // The label anchor is x = −(half the panel width), y = (half the panel height) −
                // 3, with both halves converted from pixels by ConvertToWcs, to match the centred
                // margins set above.
                PointF p10 = new PointF(-dp.ConvertToWcs( dp.Width / 2), dp.ConvertToWcs(dp.Height / 2) - 3);
                StringObject st = new StringObject( text, p10, 0, font, ColorDirectionMark, layer );
                dp.Strings.Add(st);


                return dp;

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (g != null) g.Dispose();
            }
        }

        /// <summary>
        /// 方位マーク(Object)作成
        /// </summary>
        /// <param name="center"></param>
        /// <param name="diameter"></param>
        /// <param name="angle"></param>
        /// <param name="layer"></param>
        /// <returns></returns>

        public List<object> GetDirectionMark(PointF center, float diameter, float angle, string layer = "")
        {
            try
            {
                // Builds the mark as plain objects so a caller can place it on any panel: a circle
                // of radius diameter / 2 at center, then a filled four-point arrow, both on the
                // given layer and in ColorDirectionMark.
                List<object> lst = new List<object>();
                float radius = diameter / 2f;

                // 丸
                CircleObject cl = new CircleObject(center, radius);
                cl.Layer = layer;
                cl.Color = ColorDirectionMark;
                cl.Width = 1.0f;
                lst.Add(cl);

                // ベクトル
                PointF[] pts = new PointF[4];
                pts[0] = new PointF(0f, 0.96f * radius);
                pts[1] = new PointF(-0.4f * radius, -0.87f * radius);
                pts[2] = new PointF(0, -0.6f * radius);
                pts[3] = new PointF(0.4f * radius, -0.87f * radius);
                // Rotation is applied about the origin before the points are shifted to center, so
                // the arrow turns about its own centre wherever center is.
                if (angle != 0.0f) pts = DrawingPanel.GetRotatedPoint(pts, PointF.Empty, angle);


                // center変換
                if (center != PointF.Empty)
                {
                    // The shift is skipped for PointF.Empty because adding (0, 0) changes nothing.
                    for (int i = 0; i < pts.Length; i++)
                    {
                        pts[i] =new PointF(center.X + pts[i].X, center.Y + pts[i].Y);
                    }
                }

                PolygonObject pg = new PolygonObject(pts);
                pg.Layer = layer;
                pg.IsFill = true;
                pg.FillColor = ColorDirectionMark;
                lst.Add(pg);

                return lst;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// 外周線の方位取得
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public string GetDirectionOrder(string direction)
        {
            // Gives the two-digit order of a direction label within the same rotation sets as
            // GetDirectionArray, so walls sort clockwise from the first label. At angle 0, 北 is
            // "01", 東 "02", 南 "03" and 西 "04". A label from another set, or an empty label, gets
            // "05" and sorts last. GetOuterTable prefixes "01", giving for example "0103".
            if ((-67.5 <= m_DirectionAngle && m_DirectionAngle < -22.5) || 
                (-157.5 <= m_DirectionAngle && m_DirectionAngle < -112.5))
            {
                if (direction == "北西") return "01";
                else if (direction == "北東") return "02";
                else if (direction == "南東") return "03";
                else if (direction == "南西") return "04";
            }
            else if ((22.5 < m_DirectionAngle && m_DirectionAngle <= 67.5) ||
                     (112.5 < m_DirectionAngle && m_DirectionAngle <= 157.5))
            {
                if (direction == "北東") return "01";
                else if (direction == "南東") return "02";
                else if (direction == "南西") return "03";
                else if (direction == "北西") return "04";
            }
            else
            {
                if (direction == "北") return "01";
                else if (direction == "東") return "02";
                else if (direction == "南") return "03";
                else if (direction == "西") return "04";
            }

            return "05";
        }

        /// <summary>
        /// 壁体の方位取得
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="wall"></param>
        /// <returns></returns>
        public string GetWallDirection(DrawingPanel dp, LineObject wall)
        {
            try
            {
                string direction = string.Empty;
                int floor = 0;
                // The floor comes from the layer name. "Footing" counts as floor 1; otherwise
                // "Wall" is stripped and the rest parsed, so "Wall3" gives 3. A layer of any other
                // form fails to parse and surfaces as an ApplicationException.
                if (wall.Layer == LayerEnum.Footing.ToString()) floor = 1;
                else floor = Convert.ToInt32(wall.Layer.Replace("Wall", ""));

                PolygonObject outline = GetOutline(dp, floor);
                if (outline != null)
                {
                    // The outline side the wall coincides with is turned into a compass label by
                    // GetDirection. With no outline the label stays empty, and callers then use a
                    // Direction stored on the wall.
                    PolygonLocationEnum location = outline.GetDuplicatedLocation(wall);
                    direction = GetDirection(location);
                }

                return direction;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 小屋組の方位
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public DirectionEnum GetRoofDirection(DirectionEnum direction)
        {
            try
            {
                // Uses the same quadrants as GetOutlineLocation, but answers with a compass
                // DirectionEnum. At m_DirectionAngle 90, for example, North becomes West, South
                // becomes East, East becomes South and West becomes North. Anything that is not
                // North, South or East is treated as West.
                if (direction == DirectionEnum.North)
                {
                    if (-45.0f <= m_DirectionAngle && m_DirectionAngle <= 45.0f) return DirectionEnum.North; //"北";
                    else if (-135.0f < m_DirectionAngle && m_DirectionAngle < -45.0f) return DirectionEnum.East; //"東";
                    else if (45.0f < m_DirectionAngle && m_DirectionAngle < 135.0f) return DirectionEnum.West; //"西";
                    else return DirectionEnum.South; //"南";
                }
                else if (direction == DirectionEnum.South)
                {
                    if (-45.0f <= m_DirectionAngle && m_DirectionAngle <= 45.0f) return DirectionEnum.South; //"南";
                    else if (-135.0f < m_DirectionAngle && m_DirectionAngle < -45.0f) return DirectionEnum.West; //"西";
                    else if (45.0f < m_DirectionAngle && m_DirectionAngle < 135.0f) return DirectionEnum.East; //"東";
                    else return DirectionEnum.North; //"北";
                }
                else if (direction == DirectionEnum.East)
                {
                    if (-45.0f <= m_DirectionAngle && m_DirectionAngle <= 45.0f) return DirectionEnum.East;  //"東";
                    else if (-135.0f < m_DirectionAngle && m_DirectionAngle < -45.0f) return DirectionEnum.North; //"北";
                    else if (45.0f < m_DirectionAngle && m_DirectionAngle < 135.0f) return DirectionEnum.South; //"南";
                    else return DirectionEnum.West; //"西";
                }
                else
                {
                    if (-45.0f <= m_DirectionAngle && m_DirectionAngle <= 45.0f) return DirectionEnum.West; //"西";
                    else if (-135.0f < m_DirectionAngle && m_DirectionAngle < -45.0f) return DirectionEnum.South; //"南";
                    else if (45.0f < m_DirectionAngle && m_DirectionAngle < 135.0f) return DirectionEnum.North; //"北";
                    else return DirectionEnum.East; //"東";
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 小屋組の高さ
        /// </summary>
        /// <param name="floor"></param>
        /// <param name="d"></param>
        /// <param name="slope"></param>
        /// <returns></returns>
        public float GetRoofLowerLevel(int floor, float d, float slope)
        {
            // Computes the lower roof level from the floor − 1 entry of FloorTop: k + t /
            // cos(atan(slope)) − (d − w) × slope, where w is half of m_RoofBeamWidth and t is
            // m_RoofThickness. With the defaults and floor 3, k = 6000. Slope 0.4 gives cos ≈
            // 0.9285 and t / cos ≈ 107.7. With d = 1000 the subtraction is (1000 − 50) × 0.4 =
            // 380, so the result is about 5727.7.
            float w = m_RoofBeamWidth / 2f;
            float t = m_RoofThickness;
            // floor must be at least 1 and no larger than the number of FloorTop entries, because
            // index floor − 1 is read.
            float k = FloorTop[floor - 1];
            // Math.Atan treats slope as rise over run and returns an angle in radians. Dividing t
            // by its cosine gives the vertical depth of a sloped layer of thickness t.
            float a = (float)Math.Atan(slope);
            float n = (float)Math.Cos(a);

            return k + (t / n) - ((d - w) * slope);
        }


        /// <summary>
        /// 表面熱伝達抵抗
        /// </summary>
        /// <param name="part"></param>
        /// <returns>Rsi, Rse</returns>
        public float[] GetRs( string part)
        {
            try
            {
                // Returns {Rsi, Rse} from the first row whose F_Part equals part, or zeros when no
                // row matches. m_MtRs must already be loaded, because Select on a null table
                // fails.
                float[] rs = new float[2];

                string filter = "F_Part = '" + part + "'";
                string sort = string.Empty;
                DataRow[] drArray = m_MtRs.Select(filter, sort, DataViewRowState.CurrentRows);
                if (drArray.Length != 0)
                {
                    rs[0] = Convert.ToSingle(drArray[0]["F_Rsi"]); //内表面熱伝達抵抗
                    rs[1] = Convert.ToSingle(drArray[0]["F_Rse"]); //外表面熱伝達抵抗
                }

                return rs;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 面積比率取得
        /// </summary>
        /// <param name="part">屋根,天井,床,壁,基礎壁,土間床</param>
        /// <param name="method"></param>
        /// <returns>熱橋面積比率,断熱面積比率</returns>
        public float[] GetAreaRatio( string part, string method)
        {
            try
            {
                float[] areaRatios = new float[2];

                // A row must match the part and the method type, and be either common ("共通") or
                // for the job's current m_Construction. With no sort the first matching row is
                // taken. The result order is {heat bridge, insulation}, the reverse of
                // GetPartAreaRatio.
                string filter = "F_Part = '" + part + "' AND (F_Construction = '共通' OR F_Construction = '" + m_Construction + "') AND F_Type = '" + method + "'";
                string sort = string.Empty;
                DataRow[] drArray = m_MtAreaRatio.Select(filter, sort, DataViewRowState.CurrentRows);
                if (drArray.Length != 0)
                {
                    areaRatios[0] = Convert.ToSingle(drArray[0]["F_HeatBridge"]); //熱橋面積比率
                    areaRatios[1] = Convert.ToSingle(drArray[0]["F_Insulation"]); //断熱面積比率
                }

                return areaRatios;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// 部位別の断熱工法選択リスト取得
        /// </summary>
        /// <param name="part"></param>
        /// <param name="construction"></param>
        /// <returns></returns>
        public List<string> GetInsulationList(string part, string construction)
        {
            try
            {
                List<string> lst = new List<string>();
                if (m_MtAreaRatio != null)
                {
                    // Uses the construction argument, not m_Construction, so callers can list
                    // methods for a construction that is not yet chosen. Rows come in F_Order
                    // order, and a type repeated across rows is kept only once, at its first
                    // position.
                    string filter = "F_Part = '" + part + "' AND (F_Construction = '共通' OR F_Construction = '" + construction + "')";
                    string sort = "F_Order";
                    DataRow[] drArray = m_MtAreaRatio.Select(filter, sort, DataViewRowState.CurrentRows);
                    for (int i = 0; i < drArray.Length; i++)
                    {
                        string type = drArray[i]["F_Type"].ToString();
                        if (!lst.Contains(type)) lst.Add(type);
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 部位により外皮テーブルのタイプリストの取得
        /// </summary>
        /// <param name="part"></param>
        /// <param name="isMaster"></param>
        /// <returns></returns>
        public List<string> GetPartTypeList(string part, bool isMaster)
        {
            try
            {
                List<string> lst = new List<string>();
                System.Data.DataTable dt = m_SkinList;
                // isMaster picks the master m_MtSkin instead of the job's m_SkinList; whichever
                // table is picked, null yields an empty list.
                if (isMaster) dt = m_MtSkin;
                if (dt != null)
                {
                    string filter = "F_Part = '" + part + "'";
                    string sort = "F_Order";
                    DataRow[] drArray = dt.Select(filter, sort, DataViewRowState.CurrentRows);
                    for (int i = 0; i < drArray.Length; i++)
                    {
                        string type = drArray[i]["F_Type"].ToString();
                        if (!lst.Contains(type)) lst.Add(type);
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// 部位により外皮テーブルのタイプリストの取得
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="part"></param>
        /// <returns></returns>
        public List<string> GetPartTypeList(DrawingPanel dp, string part)
        {
            try
            {
                List<string> lst = new List<string>();
                // Returns the skin types of part that are both used in the drawing and listed in
                // m_SkinList, in the list's F_Order order. Types found in the drawing but absent
                // from m_SkinList are dropped, and parts other than the five handled below give an
                // empty result.
                if (m_SkinList != null)
                {
                    // 対象レイヤにあって、追加するタイプを確定する
                    List<string> addTypeList = new List<string>();

                    string[] layers = null;
                    // Roof and ceiling polygons are searched on layers numbered 2 to 5 and floor
                    // polygons on 1 to 4. Walls are lines on Wall1 to Wall4, and footings are
                    // lines on Footing.
                    if (part == "屋根" || part == "天井" || part == "床")
                    {
                        if (part == "屋根") layers = new string[] { "Roof2", "Roof3", "Roof4", "Roof5" };
                        else if (part == "天井") layers = new string[] { "Ceiling2", "Ceiling3", "Ceiling4", "Ceiling5" };
                        else layers = new string[] { "Floor1", "Floor2", "Floor3", "Floor4" };

                        // SearchByLayer receives all candidate layers at once, so types are
                        // gathered across every storey. Only objects with a "Type" entry in Info
                        // count.
                        Polygons pls = dp.Polygons.SearchByLayer(layers);
                        for (int i = 0; i < pls.Count; i++)
                        {
                            if (pls[i].Info.ContainsKey("Type"))
                            {
                                string type = pls[i].Info["Type"].ToString();
                                if (!addTypeList.Contains(type)) addTypeList.Add(type);
                            }
                        }
                    }
                    else if (part == "外壁" || part == "基礎壁")
                    {
                        if (part == "外壁") layers = new string[] { "Wall1", "Wall2", "Wall3", "Wall4" };
                        else layers = new string[] { "Footing" };

                        Lines lns = dp.Lines.SearchByLayer(layers);
                        for (int i = 0; i < lns.Count; i++)
                        {
                            if (lns[i].Info.ContainsKey("Type"))
                            {
                                string type = lns[i].Info["Type"].ToString();
                                if (!addTypeList.Contains(type)) addTypeList.Add(type);
                            }
                        }
                    }

                    // 部位別リストから整列を保ったままタイプを抽出する
                    string filter = "F_Part = '" + part + "'";
                    string sort = "F_Order";
                    DataRow[] drs = m_SkinList.Select(filter, sort, DataViewRowState.CurrentRows);
                    for (int i = 0; i < drs.Length; i++)
                    {
                        string skinType = drs[i]["F_Type"].ToString();
                        // Walking m_SkinList, rather than the collected types, keeps the list's
                        // F_Order sequence in the result.
                        if (addTypeList.Contains(skinType))
                        {
                            if (!lst.Contains(skinType)) lst.Add(skinType);
                        }
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 部位でソートした外皮テーブルのデータの取得
        /// </summary>
        /// <param name="part"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<DataRow> GetSkinData(string part, string type)
        {
            try
            {
                List<DataRow> drList = new List<DataRow>();
                if ( m_SkinList != null)
                {
                    string filter = "F_Part = '" + part + "' AND F_Type = '" + type + "'";
                    string sort = "F_Order";
                    // Returns the m_SkinList rows for one part and type in F_Order order, or an
                    // empty list when the list is not loaded. Select returns the table's own rows,
                    // so edits to them change m_SkinList.
                    drList = m_SkinList.Select(filter, sort, DataViewRowState.CurrentRows).ToList();
                }
                return drList;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// 部位のObject取得
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="part"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<object> GetPartObject(DrawingPanel dp, string part, string type)
        {
            try
            {
                List<object> objects = new List<object>();

                string[] layers = null;
                // An unrecognised part leaves layers null and matches neither branch below, so the
                // result is an empty list rather than an error.
                if (part == "外壁") layers = new string[] { "Wall1", "Wall2", "Wall3", "Wall4" };
                else if (part == "屋根") layers = new string[] { "Roof2", "Roof3", "Roof4", "Roof5" };
                else if (part == "天井") layers = new string[] { "Ceiling2", "Ceiling3", "Ceiling4", "Ceiling5" };
                else if (part == "床") layers = new string[] { "Floor1", "Floor2", "Floor3", "Floor4" };
                else if (part == "基礎壁") layers = new string[] { "Footing"};

                if (part == "外壁" || part == "基礎壁")
                {
                    Lines lines = dp.Lines.SearchByLayer(layers);
                    for (int i = 0; i < lines.Count; i++)
                    {
                        LineObject line = lines[i];
                        // A line is returned only when its Info "Type" text equals type exactly.
                        if (line.Info.ContainsKey("Type"))
                        {
                            if (line.Info["Type"].ToString() == type) objects.Add(line);
                        }
                    }
                }
                else if (part == "屋根" || part == "天井" || part == "床")
                {
                    Polygons polygons =dp.Polygons.SearchByLayer(layers);
                    for (int i = 0; i < polygons.Count; i++)
                    {
                        PolygonObject polygon = polygons[i];
                        if (polygon.Info.ContainsKey("Type"))
                        {
                            if (polygon.Info["Type"].ToString() == type) objects.Add(polygon);
                        }
                    }
                }

                return objects;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// 線分のタイプリストの取得
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="part"></param>
        /// <returns></returns>
        public List<string> GetLineTypeList(DrawingPanel dp , string part)
        {
            try
            {
                List<string> lst = new List<string>();

                string name = string.Empty;
                // The part picks a substring that a layer name must contain, so "Wall" matches
                // Wall1 to Wall4. For any other part the substring stays empty, and IndexOf("")
                // returns 0 for every string, so every line in the panel is scanned.
                if (part == "外壁") name = "Wall";
                else if (part == "基礎壁") name = "Footing";
                for (int i = 0; i < dp.Lines.Count; i++)
                {
                    if (dp.Lines[i].Layer.IndexOf(name) != -1)
                    {
                        LineObject ln = dp.Lines[i];
                        if (ln.Info.ContainsKey("Type"))
                        {
                            string type = ln.Info["Type"].ToString();
                            if (!lst.Contains(type)) lst.Add(type);
                        }
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 多角形のタイプリスト取得
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="part"></param>
        /// <returns></returns>
        public List<string> GetPolygonTypeList(DrawingPanel dp, string part)
        {
            try
            {
                List<string> lst = new List<string>();

                string name = string.Empty;
                // Uses the same substring test as GetLineTypeList, with "Roof", "Ceiling" or
                // "Floor". Any other part leaves the substring empty, which matches every polygon.
                if (part == "屋根") name = "Roof";
                else if (part == "天井") name = "Ceiling";
                else if (part == "床") name = "Floor";
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer.IndexOf(name) != -1)
                    {
                        PolygonObject pl = dp.Polygons[i];
                        if (pl.Info.ContainsKey("Type"))
                        {
                            string type = pl.Info["Type"].ToString();
                            if (!lst.Contains(type)) lst.Add(type);
                        }
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 土間床のタイプリスト取得
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public List<string> GetEarthTypeList(DrawingPanel dp)
        {
            try
            {
                List<string> lst = new List<string>();

                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    // Every polygon whose layer name contains "Earth" is included.
                    if (dp.Polygons[i].Layer.IndexOf(LayerEnum.Earth.ToString()) != -1)
                    {
                        PolygonObject pl = dp.Polygons[i];
                        if (pl.Info.ContainsKey("TableInfo"))
                        {
                            // Earth polygons store one entry per construction in
                            // Info["TableInfo"], separated by '|'. Each entry has the comma fields
                            // construction, length, upUi and shade flag, as GetOuterTable reads
                            // them. Only the first field is collected here, so
                            // "A,3.6,0.8,False|B,2.0,0.6,True" gives A and B.
                            string[] datas = pl.Info["TableInfo"].ToString().Split( '|' );
                            for( int j = 0; j < datas.Length; j++ )
                            {
                                string[] data = datas[j].Split(',');
                                // Only data[0] is read, so a segment without commas still
                                // contributes its whole text as a type.
                                string type = data[0];
                                if (!lst.Contains(type)) lst.Add(type);
                            }
                        }
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }



        /// <summary>
        /// 部位テーブルの面積比率取得
        /// </summary>
        /// <param name="part"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public float[] GetPartAreaRatio(string part, string type)
        {
            try
            {
                float[] ary = new float[2];

                if (m_SkinList != null)
                {
                    // Returns {insulation ratio, heat bridge ratio} from the first m_SkinList row
                    // for this part and type.
                    string filter = "F_Part = '" + part + "' AND F_Type = '" + type + "'";
                    string sort = "";
                    DataRow[] drArray = m_SkinList.Select(filter, sort, DataViewRowState.CurrentRows);
                    if (drArray.Length != 0)
                    {
                        // IsNumeric guards each cell, so DBNull or text leaves that entry at 0
                        // instead of throwing.
                        if (Information.IsNumeric(drArray[0]["F_InsulationRatio"])) ary[0] = Convert.ToSingle(drArray[0]["F_InsulationRatio"]);
                        if (Information.IsNumeric(drArray[0]["F_HeatBridgeRatio"])) ary[1] = Convert.ToSingle(drArray[0]["F_HeatBridgeRatio"]);
                    }
                }

                return ary;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 部位テーブルのItemリスト取得
        /// </summary>
        /// <param name="part"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<string> GetPartItemList(string part, string type )
        {
            try
            {
                List<string> lst = new List<string>();

                if (m_SkinList != null)
                {
                    string filter = "F_Part = '" + part + "' AND F_Type = '" + type + "'";
                    string sort = "F_Order";
                    DataRow[] drArray = m_SkinList.Select(filter, sort, DataViewRowState.CurrentRows);
                    for (int i = 0; i < drArray.Length; i++)
                    {
                        string item = drArray[i]["F_Item"].ToString();
                        if (!lst.Contains(item)) lst.Add(item);
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 外皮U値取得
        /// </summary>
        /// <param name="part"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public float GetPartUi(string part, string type)
        {
            try
            {
                // Computes Ui from the master skin table. The two area ratios come from the first
                // matching row, while F_Insulation and F_HeatBridge are summed over all matching
                // rows. Ui = insulation ratio / insulation total + heat bridge ratio / heat bridge
                // total. For ratios 0.83 and 0.17 with totals 2.5 and 0.5, Ui = 0.332 + 0.34 =
                // 0.672.
                float ui = 0f;
                if (m_MtSkin != null)
                {
                    float insulationRatio = 0f;
                    float heatBridgeRatio = 0f;
                    float totalInsulation = 0f;
                    float totalHeatBridge = 0f;

                    string filter = "F_Part = '" + part + "' AND F_Type = '" + type + "'";
                    string sort = "";
                    DataRow[] drArray = m_MtSkin.Select(filter, sort, DataViewRowState.CurrentRows);
                    for (int i = 0; i < drArray.Length; i++)
                    {
                        // The i == 0 tests take the ratios from the first row only, even when
                        // later rows also carry them.
                        if( i == 0 && Information.IsNumeric(drArray[i]["F_InsulationRatio"]) ) insulationRatio = Convert.ToSingle(drArray[i]["F_InsulationRatio"]);
                        if( i == 0 && Information.IsNumeric(drArray[i]["F_HeatBridgeRatio"]) ) heatBridgeRatio = Convert.ToSingle(drArray[i]["F_HeatBridgeRatio"]);
                        if( Information.IsNumeric(drArray[i]["F_Insulation"])) totalInsulation += Convert.ToSingle(drArray[i]["F_Insulation"]);
                        if( Information.IsNumeric(drArray[i]["F_HeatBridge"])) totalHeatBridge += Convert.ToSingle(drArray[i]["F_HeatBridge"]);
                    }
                    float coefInsulation = 0f;
                    float coefHeatBridge = 0f;
                    // A zero total leaves its coefficient at 0, so a path with no numeric values
                    // adds nothing instead of dividing by zero.
                    if (totalInsulation != 0) coefInsulation = 1f / totalInsulation;
                    if (totalHeatBridge != 0) coefHeatBridge = 1f / totalHeatBridge;
                    ui = insulationRatio * coefInsulation + heatBridgeRatio * coefHeatBridge;
                }

                return ui;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 建具リストの取得
        /// </summary>
        /// <returns></returns>
        public List<string> GetFixtureNameList()
        {
            try
            {
                List<string> names = new List<string>();
                if (m_FixtureList != null)
                {
                    string filter = "";
                    string sort = "F_Order";
                    // The empty filter selects every row. Names come out in F_Order order, each
                    // only once.
                    DataRow[] drArray = m_FixtureList.Select(filter, sort, DataViewRowState.CurrentRows);
                    for (int i = 0; i < drArray.Length; i++)
                    {
                        string name =drArray[i]["F_Name"].ToString();
                        if (!names.Contains(name)) names.Add(name);
                    }
                }
                return names;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 建具の取得
        /// </summary>
        /// <returns></returns>
        public Fixture GetFixture(string name)
        {
            try
            {
                // A new Fixture is always returned, so callers need not test for null. With no
                // list, or no row named name, it keeps whatever its constructor set. Each call
                // returns a separate object.
                Fixture fixture = new Fixture();

                if (m_FixtureList != null)
                {
                    // The name is compared exactly, and the first matching row wins because the
                    // sort is empty.
                    string filter = "F_Name = '" + name + "'";
                    string sort = "";
                    DataRow[] drArray = m_FixtureList.Select(filter, sort, DataViewRowState.CurrentRows);
                    if (drArray.Length != 0)
                    {
                        fixture.Name = drArray[0]["F_Name"].ToString();
                        // Every column read below must hold a value. An empty F_Row, F_Ui or
                        // F_IsDoor cell fails in Convert and is rethrown as an
                        // ApplicationException.
                        fixture.Row = Convert.ToSingle(drArray[0]["F_Row"]);
                        fixture.Roh = Convert.ToSingle(drArray[0]["F_Roh"]);
                        fixture.UiOrigin = Convert.ToSingle(drArray[0]["F_UiOrigin"]);
                        fixture.Ui = Convert.ToSingle(drArray[0]["F_Ui"]);
                        fixture.Eta = Convert.ToSingle(drArray[0]["F_Eta"]);
                        fixture.Accessory = drArray[0]["F_Accessory"].ToString();
                        // F_IsDoor must convert to a Boolean, such as "true" or "false" text or a
                        // Boolean column.
                        fixture.IsDoor = Convert.ToBoolean(drArray[0]["F_IsDoor"]);
                    }
                }
                return fixture;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 耐力壁リスト取得
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="floor"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public List<LineObject> GetInnerWalls(DrawingPanel dp, int floor, PolygonLocationEnum location)
        {
            try
            {
                // Collects walls on layer Wall + floor that touch the inside of the floor's
                // outline, then keeps those whose nearest outline side lies at location. The
                // outline must exist: GetWallList and SetPartNumber call this only after
                // GetOutline returned non-null.
                List<LineObject> bearingWalls = new List<LineObject>();
                PolygonObject outlineOuter = GetOutline(dp, floor);

                // Inner Walls
                string wallLayer = "Wall" + floor.ToString();
                Lines outerWalls = dp.Lines.SearchByLayer(wallLayer);
                for (int i = 0; i < outerWalls.Count; i++)
                {
                    LineObject wall = outerWalls[i];
                    // A wall is a candidate only if IsInside accepts its start or its end.
                    if (outlineOuter.IsInside(wall.Start) || outlineOuter.IsInside(wall.End))
                    {
                        // GetNearSide finds the outline side nearest to the wall; when it returns
                        // null, the wall is left out.
                        LineObject line = outlineOuter.GetNearSide(wall, false);
                        if (line != null)
                        {
                            // GetLocation names the side that segment is on, and only walls
                            // nearest the requested side are kept.
                            if (outlineOuter.GetLocation(line) == location) bearingWalls.Add(wall);
                        }
                    }
                }
                return bearingWalls;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// 外皮計算表データ作成
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public DataTable GetOuterTable(DrawingPanel dp)
        {
            // Builds the full calculation table: a fixed column set, then one row per typed wall,
            // opening, roof, ceiling and floor from the top storey down, and on floor 1 rows for
            // earth-floor constructions and footings. F_Order groups the rows: "01" plus a
            // direction order for walls and openings, "0200" roofs, "0300" ceilings, "0400"
            // floors, "0500" earth floors, "0600" footings.
            DataColumn myColumn = null;

            try
            {
                // 外皮計算書
                DataTable dt = new DataTable("OuterTable");

                /// 部位
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Part";
                dt.Columns.Add(myColumn);

                /// 番号
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Name";
                dt.Columns.Add(myColumn);

                /// タイプ
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Type";
                dt.Columns.Add(myColumn);

                /// 種類
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Kind";
                dt.Columns.Add(myColumn);

                /// 面積合計
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_AreaTotal";
                dt.Columns.Add(myColumn);

                /// 面積除外
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_AreaExcept";
                dt.Columns.Add(myColumn);

                /// 面積対象
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Area";
                dt.Columns.Add(myColumn);


                /// 外周
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Length";
                dt.Columns.Add(myColumn);

                /// 日かげ
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Boolean");
                myColumn.ColumnName = "F_IsShade";
                // F_IsShade defaults to false, so rows other than earth floors and footings need
                // not set it.
                myColumn.DefaultValue = false;
                dt.Columns.Add(myColumn);


                /// U
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_U";
                dt.Columns.Add(myColumn);

                /// H
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_H";
                dt.Columns.Add(myColumn);

                /// 冷房
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_EtaAC";
                dt.Columns.Add(myColumn);

                /// 暖房
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_EtaAH";
                dt.Columns.Add(myColumn);

                /// 熱損失量
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_HeatLoss";
                dt.Columns.Add(myColumn);

                /// ボタン列
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Button";
                dt.Columns.Add(myColumn);

                /// 順序
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Order";
                dt.Columns.Add(myColumn);

                /// 追加情報
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Info";
                dt.Columns.Add(myColumn);

                // 番号付け ================================================================================================
                SetPartNumber(dp);


                // 部位情報
                int nofStories = NofStories;
                // SetPartNumber, called just above, has renamed the walls, roofs, ceilings,
                // floors, earth floors and footings in the panel, so the F_Name values read below
                // are the fresh numbers. The renaming stays on the panel after this method
                // returns.
                if (HasPentHouse) nofStories++;

                // Counting starts one above the highest storey, so layers numbered one higher are
                // included, such as Roof3 and Ceiling3 over a two-storey job. The loop then visits
                // 3, 2, 1 and searches every layer kind with each number.
                for (int floor = nofStories + 1; floor >= 1; floor--)
                {
                    // Wall 外壁
                    string wallLayer = "Wall" + floor.ToString();
                    Lines wls = dp.Lines.SearchByLayer(wallLayer);
                    for (int i = 0; i < wls.Count; i++)
                    {
                        LineObject wall = wls[i];
                        // Only walls with an Info "Type" become rows; untyped lines on the layer
                        // are ignored.
                        if (wall.Info.ContainsKey("Type"))
                        {
                            // 部位情報
                            string part = "外壁";
                            string name = wall.Name;
                            // F_Name is the number SetPartNumber just wrote, and F_Type is the
                            // wall's skin type.
                            string type = wall.Info["Type"].ToString(); // TypeWall

                            // 方位
                            string direction = GetWallDirection(dp, wall);
                            // When no outline side gives a label, a Direction stored on the wall
                            // is used. Without either, F_Kind is empty and GetDirectionOrder gives
                            // "05".
                            if (direction == string.Empty && wall.Info.ContainsKey("Direction")) direction = wall.Info["Direction"].ToString();


                            // 面積 =================================================================================
                            // 面積合計
                            float areaTotal = 0f;
                            // Areas are taken from the wall's Info as stored, not recomputed from
                            // its geometry. A missing key counts as 0, and F_Area = total −
                            // excluded is not clamped, so a larger exclusion gives a negative
                            // area.
                            if (wall.Info.ContainsKey("TotalArea")) areaTotal = Convert.ToSingle(wall.Info["TotalArea"]);

                            // 面積除外
                            float areaExcept = 0f;
                            if (wall.Info.ContainsKey("ExceptArea")) areaExcept = Convert.ToSingle(wall.Info["ExceptArea"]);

                            // 面積対象
                            float area = areaTotal - areaExcept;

                            // Ui
                            float ui = 0;
                            // Ui is the value stored on the wall, not recomputed from the skin
                            // tables.
                            if (wall.Info.ContainsKey("Ui")) ui = Convert.ToSingle(wall.Info["Ui"]);

                            // Eta Heat
                            float[] eta = CalcWall(dp, wall);

                            DataRow dr = dt.NewRow();
                            dr["F_Part"] = part;
                            dr["F_Name"] = name;
                            dr["F_Type"] = type;
                            dr["F_Kind"] = direction;
                            dr["F_AreaTotal"] = areaTotal;
                            dr["F_AreaExcept"] = areaExcept;
                            dr["F_Area"] = area;
                            dr["F_U"] = ui;
                            dr["F_EtaAC"] = eta[0];
                            dr["F_EtaAH"] = eta[1];
                            dr["F_HeatLoss"] = eta[2];
                            // The prefix "01" plus the direction order groups all wall rows first
                            // and then by side, for example "0103" for a 南 wall at angle 0.
                            dr["F_Order"] = "01" + GetDirectionOrder(direction);
                            dt.Rows.Add(dr);

                            // Fixture 開口部
                            for (int j = 0; j < wall.Opens.Count; j++)
                            {
                                // Each opening becomes its own row after its wall's row, with the
                                // fixture looked up by the opening's name. An unknown name yields
                                // a default Fixture.
                                OpenObject open = wall.Opens[j];
                                Fixture fixture = GetFixture(open.Name);
                                float row = fixture.Row;
                                float roh = fixture.Roh;
                                // Row × Roh / 1 000 000 equals the product of the two values after
                                // each is divided by 1000, as GetFixtureTable shows them; 1690 ×
                                // 1170 gives 1.9773.
                                float fixtureArea = row * roh / 1000000;

                                // The opening's cooling, heating and loss values come from
                                // CalcWallFixture, which repeats the direction lookup for its
                                // wall.
                                float[] etaFixture = CalcWallFixture(dp, wall, open);

                                // Tag 情報追加
                                string[] tagPairs = open.Tag.Split( '|' );

                                // open.Tag holds comma fields, optionally followed by '|' and
                                // extra text. That text becomes F_Info only when the tag splits
                                // into exactly two parts; CalcWallFixture reads the comma fields
                                // from the first part.
                                dr = dt.NewRow();
                                dr["F_Part"] = "外壁";
                                dr["F_Name"] = open.Name;
                                // F_Type is "窓" or "扉" from the fixture's IsDoor flag, replacing
                                // the wall's skin type.
                                if(!fixture.IsDoor) dr["F_Type"] = "窓";
                                else dr["F_Type"] = "扉";
                                dr["F_Kind"] = direction;
                                dr["F_AreaTotal"] = fixtureArea;
                                dr["F_AreaExcept"] = 0;
                                dr["F_Area"] = fixtureArea;
                                dr["F_U"] = fixture.Ui;
                                dr["F_EtaAC"] = etaFixture[0];
                                dr["F_EtaAH"] = etaFixture[1];
                                dr["F_HeatLoss"] = etaFixture[2];
                                // The opening name is appended to its wall's order, so each
                                // opening row sorts after the bare wall order and openings sort
                                // among themselves by name.
                                dr["F_Order"] = "01" + GetDirectionOrder(direction) + open.Name;
                                if( tagPairs.Length == 2 ) dr["F_Info"] = tagPairs[1];
                                dt.Rows.Add(dr);

                            }
                        }
                    }

                    // Roof 屋根
                    string roofLayer = "Roof" + floor.ToString();
                    // Roof, ceiling and floor rows follow the same pattern. Values come from Info
                    // with 0 or empty defaults, and the three computed values come from
                    // CalcFloorRoof. Unlike walls, these rows also fill F_H from "TempCoef" and
                    // F_Kind from "Kind".
                    Polygons rfs = dp.Polygons.SearchByLayer(roofLayer);
                    for (int i = 0; i < rfs.Count; i++)
                    {
                        PolygonObject roof = rfs[i];
                        if (roof.Info.ContainsKey("Type"))
                        {
                            // 部位情報
                            string part = "屋根";
                            string name = roof.Name;
                            string type = roof.Info["Type"].ToString();

                            // 種類
                            string kind = string.Empty;
                            if (roof.Info.ContainsKey("Kind")) kind = roof.Info["Kind"].ToString();

                            // 面積合計
                            float areaTotal = 0f;
                            if (roof.Info.ContainsKey("TotalArea")) areaTotal = Convert.ToSingle(roof.Info["TotalArea"]);

                            // 面積除外
                            float areaExcept = 0f;
                            if (roof.Info.ContainsKey("ExceptArea")) areaExcept = Convert.ToSingle(roof.Info["ExceptArea"]);

                            // 面積対象
                            float area = areaTotal - areaExcept;

                            // Ui
                            float ui = 0;
                            if (roof.Info.ContainsKey("Ui")) ui = Convert.ToSingle(roof.Info["Ui"]);

                            // 温度差係数H
                            float h = 0;
                            // H, stored as "TempCoef", goes into F_H and also multiplies the loss
                            // in CalcFloorRoof, so a missing key gives a zero loss.
                            if (roof.Info.ContainsKey("TempCoef")) h = Convert.ToSingle(roof.Info["TempCoef"]);

                            // Eta Heat
                            float[] eta = CalcFloorRoof(dp, roof);

                            DataRow dr = dt.NewRow();
                            dr["F_Part"] = part;
                            dr["F_Name"] = name;
                            dr["F_Type"] = type;
                            dr["F_Kind"] = kind;
                            dr["F_AreaTotal"] = areaTotal;
                            dr["F_AreaExcept"] = areaExcept;
                            dr["F_Area"] = area;
                            dr["F_U"] = ui;
                            dr["F_H"] = h;
                            dr["F_EtaAC"] = eta[0];
                            dr["F_EtaAH"] = eta[1];
                            dr["F_HeatLoss"] = eta[2];
                            // Each part kind has one fixed order, so all roofs share "0200"
                            // whatever their storey.
                            dr["F_Order"] = "0200";
                            dt.Rows.Add(dr);
                        }
                    }

                    // Ceiling 天井
                    string ceilingLayer = "Ceiling" + floor.ToString();
                    Polygons cls = dp.Polygons.SearchByLayer(ceilingLayer);
                    for (int i = 0; i < cls.Count; i++)
                    {
                        PolygonObject ceiling = cls[i];
                        if (ceiling.Info.ContainsKey("Type"))
                        {
                            // 部位情報
                            string part = "天井"; 
                            string name = ceiling.Name;
                            string type = ceiling.Info["Type"].ToString();

                            // 種類
                            string kind = string.Empty;
                            if (ceiling.Info.ContainsKey("Kind")) kind = ceiling.Info["Kind"].ToString();

                            // 面積合計
                            float areaTotal = 0f;
                            if (ceiling.Info.ContainsKey("TotalArea")) areaTotal = Convert.ToSingle(ceiling.Info["TotalArea"]);

                            // 面積除外
                            float areaExcept = 0f;
                            if (ceiling.Info.ContainsKey("ExceptArea")) areaExcept = Convert.ToSingle(ceiling.Info["ExceptArea"]);

                            // 面積対象
                            float area = areaTotal - areaExcept;

                            // Ui
                            float ui = 0;
                            if (ceiling.Info.ContainsKey("Ui")) ui = Convert.ToSingle(ceiling.Info["Ui"]);

                            // 温度差係数H
                            float h = 0;
                            if (ceiling.Info.ContainsKey("TempCoef")) h = Convert.ToSingle(ceiling.Info["TempCoef"]);

                            // Eta Heat
                            float[] eta = CalcFloorRoof(dp, ceiling);

                            DataRow dr = dt.NewRow();
                            dr["F_Part"] = part;
                            dr["F_Name"] = name;
                            dr["F_Type"] = type;
                            dr["F_Kind"] = kind;
                            dr["F_AreaTotal"] = areaTotal;
                            dr["F_AreaExcept"] = areaExcept;
                            dr["F_Area"] = area;
                            dr["F_U"] = ui;
                            dr["F_H"] = h;
                            dr["F_EtaAC"] = eta[0];
                            dr["F_EtaAH"] = eta[1];
                            dr["F_HeatLoss"] = eta[2];
                            dr["F_Order"] = "0300";
                            dt.Rows.Add(dr);
                        }
                    }

                    // Floor 床
                    string floorLayer = "Floor" + floor.ToString();
                    Polygons fls = dp.Polygons.SearchByLayer(floorLayer);
                    for (int i = 0; i < fls.Count; i++)
                    {
 
                        PolygonObject floorObject = fls[i];
                        if (floorObject.Info.ContainsKey("Type"))
                        {
                            // 部位情報
                            string part = "床";
                            string name = floorObject.Name;
                            string type = floorObject.Info["Type"].ToString();

                            // 種類
                            string kind = string.Empty;
                            if (floorObject.Info.ContainsKey("Kind")) kind = floorObject.Info["Kind"].ToString();

                            // 面積合計
                            float areaTotal = 0f;
                            if (floorObject.Info.ContainsKey("TotalArea")) areaTotal = Convert.ToSingle(floorObject.Info["TotalArea"]);

                            // 面積除外
                            float areaExcept = 0f;
                            if (floorObject.Info.ContainsKey("ExceptArea")) areaExcept = Convert.ToSingle(floorObject.Info["ExceptArea"]);

                            // 面積対象
                            float area = areaTotal - areaExcept;

                            // Ui
                            float ui = 0;
                            if (floorObject.Info.ContainsKey("Ui")) ui = Convert.ToSingle(floorObject.Info["Ui"]);

                            // 温度差係数H
                            float h = 0;
                            if (floorObject.Info.ContainsKey("TempCoef")) h = Convert.ToSingle(floorObject.Info["TempCoef"]);

                            // Eta Heat
                            float[] eta = CalcFloorRoof(dp, floorObject);

                            DataRow dr = dt.NewRow();
                            dr["F_Part"] = part;
                            dr["F_Name"] = name;
                            dr["F_Type"] = type;
                            dr["F_Kind"] = kind;
                            dr["F_AreaTotal"] = areaTotal;
                            dr["F_AreaExcept"] = areaExcept;
                            dr["F_Area"] = area;
                            dr["F_U"] = ui;
                            dr["F_H"] = h;
                            dr["F_EtaAC"] = eta[0];
                            dr["F_EtaAH"] = eta[1];
                            dr["F_HeatLoss"] = eta[2];
                            dr["F_Order"] = "0400";
                            dt.Rows.Add(dr);
                        }

                    }

                    // Earth floors and footings live on unnumbered layers, so they are read only
                    // once, when the loop reaches floor 1.
                    if (floor == 1)
                    {
                        // Earth 土間床 ====================================================================
                        string earthLayer = LayerEnum.Earth.ToString();
                        // Earth polygons are read from the whole Earth layer, regardless of
                        // storey.
                        Polygons exs = dp.Polygons.SearchByLayer(earthLayer);
                        for (int i = 0; i < exs.Count; i++)
                        {
                            PolygonObject earth = exs[i];
                            if (earth.Info.ContainsKey("Type"))
                            {
                                // 部位情報
                                string part = "土間床";
                                string name = earth.Name;
                     
                                // 種類
                                string kind = string.Empty;
                                if (earth.Info.ContainsKey("Kind")) kind = earth.Info["Kind"].ToString();

                                // 面積合計
                                float areaTotal = 0f;
                                if (earth.Info.ContainsKey("TotalArea")) areaTotal = Convert.ToSingle(earth.Info["TotalArea"]);

                                // Each '|' segment of TableInfo becomes one row. Only the first
                                // row keeps the polygon's TotalArea; later rows set it to 0, so
                                // the area is counted once while every construction's length and
                                // loss still appear. An earth polygon without TableInfo yields no
                                // row at all.
                                if (earth.Info.ContainsKey("TableInfo"))
                                {
                                    string[] strs = earth.Info["TableInfo"].ToString().Split('|');
                                    for (int j = 0; j < strs.Length; j++)
                                    {
                                        if (j != 0) areaTotal = 0f;
                                        // Each segment must have at least four comma fields:
                                        // numbers in the second and third, and True or False in
                                        // the fourth. Anything else fails in Convert and aborts
                                        // the whole table.
                                        string[] cons = strs[j].Split(',');
                                        string construction = cons[0];
                                        float length = Convert.ToSingle(cons[1]);
                                        float upUi = Convert.ToSingle(cons[2]);
                                        bool isShade = Convert.ToBoolean(cons[3]);

                                        // Loss = upUi × length, reduced to 70 % when the shade
                                        // flag is true. upUi 0.8 over length 5 gives 4.0, or 2.8
                                        // in shade.
                                        float heatLoss = upUi * length;
                                        if (isShade) heatLoss *= 0.7f;

                                        DataRow dr = dt.NewRow();
                                        dr["F_Part"] = part;
                                        dr["F_Name"] = name;
                                        dr["F_Type"] = construction;
                                        dr["F_Kind"] = kind;
                                        dr["F_AreaTotal"] = areaTotal;
                                        dr["F_AreaExcept"] = 0;
                                        dr["F_Area"] = areaTotal;
                                        dr["F_Length"] = length;
                                        dr["F_IsShade"] = isShade;
                                        dr["F_U"] = upUi;
                                        dr["F_HeatLoss"] = heatLoss;
                                        // Every earth row, whether the polygon was split or not,
                                        // shares order "0500" and the polygon's name.
                                        dr["F_Order"] = "0500";
                                        dt.Rows.Add(dr);

                                    }
                                }

                            }
                        }

                        // 基礎壁 ====================================
                        string footingLayer = LayerEnum.Footing.ToString();
                        // Footings are lines on the Footing layer, and only those with an Info
                        // "Type" produce rows.
                        Lines fts = dp.Lines.SearchByLayer(footingLayer);
                        for (int i = 0; i < fts.Count; i++)
                        {
                            LineObject footing = fts[i];
                            if (footing.Info.ContainsKey("Type"))
                            {
                                // 部位情報
                                string part = "基礎壁";
                                string name = footing.Name;
                                string type = footing.Info["Type"].ToString();

                                // 種類
                                string kind = string.Empty;
                                // For footings the stored Direction is used directly as F_Kind;
                                // the outline lookup happens only inside CalcFootingWall.
                                if (footing.Info.ContainsKey("Direction")) kind = footing.Info["Direction"].ToString();

                                // 長さ
                                float length = footing.GetLength() / 1000f;

                                // 高さ
                                float height = 0;
                                // F_Length is the drawn length divided by 1000, while F_Area uses
                                // the stored TotalArea rather than length × height.
                                if (footing.Info.ContainsKey("Height")) height = Convert.ToSingle(footing.Info["Height"]);

                                // 面積合計
                                float areaTotal = 0f;
                                if (footing.Info.ContainsKey("TotalArea")) areaTotal = Convert.ToSingle(footing.Info["TotalArea"]);

                                // Ui
                                float ui = 0;
                                if (footing.Info.ContainsKey("Ui")) ui = Convert.ToSingle(footing.Info["Ui"]);

                                // IsShade
                                bool isShade = footing.Info.ContainsKey("IsShade");

                                // Eta Heat
                                float[] eta = CalcFootingWall(dp, footing);

                                // Shade here, as in CalcFootingWall and GetFootingWallTable, means
                                // that an "IsShade" key is present in Info, whatever its value; a
                                // stored false still counts as shaded.
                                DataRow dr = dt.NewRow();
                                dr["F_Part"] = part;
                                dr["F_Name"] = name;
                                dr["F_Type"] = type;
                                dr["F_Kind"] = kind;
                                dr["F_AreaTotal"] = areaTotal;
                                dr["F_AreaExcept"] = 0;
                                dr["F_Area"] = areaTotal;
                                dr["F_Length"] = length;
                                dr["F_IsShade"] = isShade;
                                dr["F_U"] = ui;
                                dr["F_EtaAC"] = eta[0];
                                dr["F_EtaAH"] = eta[1];
                                dr["F_HeatLoss"] = eta[2];
                                dr["F_Order"] = "0600";
                                dt.Rows.Add(dr);
                            }
                        }
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (myColumn != null) myColumn.Dispose();
            }
        }

        /// <summary>
        /// 壁体の外皮計算
        /// </summary>
        /// <param name="wall"></param>
        /// <returns></returns>
        public float[] CalcWall(DrawingPanel dp, LineObject wall)
        {
            try
            {
                // Returns {cooling, heating, loss} for one wall. Loss is Ui × area; cooling and
                // heating are 0.034 × Ui × direction coefficient × area. For Ui 0.5, area 10 and
                // cooling coefficient 0.9, loss is 5 and cooling 0.153. When region and direction
                // give no numeric coefficients, cooling and heating stay 0 but loss is still
                // returned.
                float[] eta = new float[3];

                // Area 面積
                float areaTotal = 0f;
                float areaExcept = 0;
                if (wall.Info.ContainsKey("TotalArea")) areaTotal = Convert.ToSingle(wall.Info["TotalArea"]);
                if (wall.Info.ContainsKey("ExceptArea")) areaExcept = Convert.ToSingle(wall.Info["ExceptArea"]);
                float area = areaTotal - areaExcept;

                // Ui
                float ui = 0;
                // Ui and both areas are read from Info; a missing key counts as 0.
                if (wall.Info.ContainsKey("Ui")) ui = Convert.ToSingle(wall.Info["Ui"]);

                // Heat斜線
                float upUi = ui * area;


                // Heat方位
                string direction = GetWallDirection(dp, wall);
                // The direction resolves first from the outline and then from a stored Direction,
                // exactly as in GetOuterTable, so a wall's row and its values use the same
                // coefficient row.
                if (direction == string.Empty && wall.Info.ContainsKey("Direction")) direction = wall.Info["Direction"].ToString();

                float cl = 0f;
                float ht = 0f;
                string[] coefs = GetDirectionCoef(direction);
                if (Information.IsNumeric(coefs[0]) && Information.IsNumeric(coefs[1]))
                {
                    float coefCooling = Convert.ToSingle(coefs[0]);
                    float coefHeating = Convert.ToSingle(coefs[1]);
                    cl = 0.034f * ui * coefCooling * area;
                    ht = 0.034f * ui * coefHeating * area;
                }

                eta[0] = cl;
                eta[1] = ht;
                eta[2] = upUi;

                return eta;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 開口部の外皮計算
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="open"></param>
        /// <returns></returns>
        public float[] CalcWallFixture(DrawingPanel dp, LineObject wall, OpenObject open)
        {
            try
            {
                // Returns {cooling, heating, loss} for one opening. All three values, loss
                // included, are computed only when both direction coefficients are numeric;
                // otherwise all stay 0.
                float[] eta = new float[3];

                // Fixture
                float upUi = 0f;
                float clFixt = 0f;
                float htFixt = 0f;
                string direction = GetWallDirection(dp, wall);
                // As in CalcWall, this fallback reads Direction only when the key exists.
                if (direction == string.Empty && wall.Info.ContainsKey("Direction")) direction = wall.Info["Direction"].ToString();
                string[] coefs = GetDirectionCoef(direction);
                if (Information.IsNumeric(coefs[0]) && Information.IsNumeric(coefs[1]))
                {
                    float coefCooling = Convert.ToSingle(coefs[0]);
                    float coefHeating = Convert.ToSingle(coefs[1]);

                    // The fixture is fetched by the opening's name, so its Ui, η and size come
                    // from the fixture list, not from the opening.
                    Fixture fixture = GetFixture(open.Name);
                    float ui = fixture.Ui;
                    float row = fixture.Row;
                    float roh = fixture.Roh;
                    // The opening area uses the same scale as GetOuterTable: Row × Roh / 1 000
                    // 000.
                    float openArea = row * roh / 1000000;

                    // cooling
                    upUi = ui * openArea;
                    // Windows multiply the fixture's F_Eta by factors from the opening tag: η ×
                    // etaC × cooling coefficient × area, and the same with etaH for heating. For η
                    // 0.5, etaC 0.8, coefficient 0.9 and area 2, cooling is 0.72. Doors use the
                    // wall formula 0.034 × Ui × area × coefficient.
                    if (!fixture.IsDoor)
                    {
                        float fixtureEta = fixture.Eta;
                        string[] tagValues = open.Tag.Split('|');
                        // The first '|' part of the tag must hold at least four comma fields.
                        // Fields 2 and 3 are etaC and etaH; GetFixtureList reads fields 0 and 1.
                        string[] values = tagValues[0].Split(',');
                        float etaC = Convert.ToSingle(values[2]);
                        float etaH = Convert.ToSingle(values[3]);

                        clFixt = fixtureEta * etaC * coefCooling * openArea;
                        htFixt = fixtureEta * etaH * coefHeating * openArea;
                    }
                    else
                    {
                        clFixt = 0.034f * ui * openArea * coefCooling;
                        htFixt = 0.034f * ui * openArea * coefHeating;
                    }
                }

                eta[0] = clFixt;
                eta[1] = htFixt;
                eta[2] = upUi;

                return eta;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 小屋裏断熱
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="roof"></param>
        /// <returns></returns>
        public float[] CalcFloorRoof(DrawingPanel dp, PolygonObject roof)
        {
            try
            {
                // For roof, ceiling and floor polygons, loss = Ui × H × area, where H is
                // "TempCoef" (0 when absent, which zeroes the loss). Cooling and heating are both
                // 0.034 × Ui × area, unless Kind contains "床", in which case both are 0. For Ui
                // 0.2, area 50 and H 1, loss is 10 and cooling and heating are 0.34.
                float[] eta = new float[3];

                // Area 面積
                float areaTotal = 0f;
                float areaExcept = 0;
                if (roof.Info.ContainsKey("TotalArea")) areaTotal = Convert.ToSingle(roof.Info["TotalArea"]);
                if (roof.Info.ContainsKey("ExceptArea")) areaExcept = Convert.ToSingle(roof.Info["ExceptArea"]);
                float area = areaTotal - areaExcept;

                // Ui
                float ui = 0;
                if (roof.Info.ContainsKey("Ui")) ui = Convert.ToSingle(roof.Info["Ui"]);

                // 温度差係数H
                float h = 0;
                if (roof.Info.ContainsKey("TempCoef")) h = Convert.ToSingle(roof.Info["TempCoef"]);

                // Heat斜線
                float upUi = ui * h * area;

                // Heat方位
                string kind = string.Empty;
                if (roof.Info.ContainsKey("Kind")) kind = roof.Info["Kind"].ToString();
                float cl = 0f;
                // "床" anywhere in the Kind text switches cooling and heating off.
                if( !kind.Contains("床") ) cl = 0.034f * ui * area;

                eta[0] = cl;
                eta[1] = cl;
                eta[2] = upUi;

                return eta;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 基礎壁の外皮計算
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="footing"></param>
        /// <returns></returns>
        public float[] CalcFootingWall(DrawingPanel dp, LineObject footing)
        {
            try
            {
                // For footings, loss = Ui × stored TotalArea, cut to 70 % when an "IsShade" key
                // exists. Shaded footings get no cooling or heating value; unshaded ones use the
                // wall formula 0.034 × Ui × coefficient × area, with the outline direction or the
                // stored one.
                float[] eta = new float[3];

                // Area 面積
                float areaTotal = 0f;
                if (footing.Info.ContainsKey("TotalArea")) areaTotal = Convert.ToSingle(footing.Info["TotalArea"]);
                 
                float ui = 0f;
                if (footing.Info.ContainsKey("Ui")) ui = Convert.ToSingle(footing.Info["Ui"]);

                // Isshade　日陰に面する場合
                bool isShade = footing.Info.ContainsKey("IsShade");

                // Heat斜線
                float upUi = ui * areaTotal;
                // The 0.7 factor applies after Ui × area: Ui 0.6 over area 2 gives 1.2, or 0.84
                // when shaded.
                if (isShade) upUi *= 0.7f;

                // Heat方位
                float cl = 0f;
                float ht = 0f;

                // Shaded footings skip the direction lookup entirely.
                if (!isShade)
                {
                    string direction = GetWallDirection(dp, footing);
                    if (direction == string.Empty && footing.Info.ContainsKey("Direction")) direction = footing.Info["Direction"].ToString();

                    string[] coefs = GetDirectionCoef(direction);
                    if (Information.IsNumeric(coefs[0]) && Information.IsNumeric(coefs[1]))
                    {
                        float coefCooling = Convert.ToSingle(coefs[0]);
                        float coefHeating = Convert.ToSingle(coefs[1]);
                        cl = 0.034f * ui * coefCooling * areaTotal;
                        ht = 0.034f * ui * coefHeating * areaTotal;
                    }
                }

                eta[0] = cl;
                eta[1] = ht;
                eta[2] = upUi;

                return eta;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 外皮性能等級取得
        /// </summary>
        /// <returns></returns>
        public float[] GetInsulationValue()
        {
            try
            {
                // Returns {F_UA, F_EtaAC} for the job's m_Grade and m_Region from the first
                // matching row. It gives zeros when the table, the row or a numeric value is
                // missing.
                float[] ary = new float[2];

                if (m_MtInsulationGrade != null)
                {
                    // Grade and region are both matched as text.
                    string filter = "F_Grade = '" + m_Grade + "' AND F_Region = '" + m_Region + "'";
                    DataRow[] drArray = m_MtInsulationGrade.Select(filter, "", DataViewRowState.CurrentRows);
                    if (drArray.Length != 0)
                    {
                        string uaText = drArray[0]["F_UA"].ToString();
                        string etaText = drArray[0]["F_EtaAC"].ToString();
                        if( Information.IsNumeric(uaText)) ary[0] = Convert.ToSingle(uaText);
                        if (Information.IsNumeric(etaText)) ary[1] = Convert.ToSingle(etaText);
                    }
                }

                return ary;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        // 集計表 ============================================================================================
        /// <summary>
        /// 外壁集計表の取得
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public DataTable GetWallTable(DrawingPanel dp, DirectionEnum direction = DirectionEnum.None)
        {
            // Builds the wall summary. When direction is None, every side is listed and an
            // F_Direction column is added; otherwise that column is not created and only the
            // requested side is listed. On output, lengths and heights are divided by 1000 and
            // areas by 1 000 000.
            DataColumn myColumn = null;

            try
            {
                // 計算表
                DataTable dt = new DataTable("WallTable");

                // 方位
                if (direction == DirectionEnum.None)
                {
                    // The direction column exists only in the all-sides form, and the row write to
                    // it is guarded by the same test.
                    myColumn = new DataColumn();
                    myColumn.DataType = System.Type.GetType("System.String");
                    myColumn.ColumnName = "F_Direction";
                    myColumn.Caption = "方向|方向";
                    dt.Columns.Add(myColumn);
                }

                // 番号   
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Number";
                myColumn.Caption = "No|No";
                dt.Columns.Add(myColumn);

                /// タイプ
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Type";
                myColumn.Caption = "外皮名|外皮名";
                dt.Columns.Add(myColumn);

                /// 壁長
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Length";
                myColumn.Caption = "壁長|壁長";
                dt.Columns.Add(myColumn);

                /// 壁高
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Height";
                myColumn.Caption = "壁高|壁高";
                dt.Columns.Add(myColumn);

                /// 面積合計
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_AreaTotal";
                myColumn.Caption = "面積|合計";
                dt.Columns.Add(myColumn);

                /// 面積除外
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_AreaExcept";
                myColumn.Caption = "面積|除外";
                dt.Columns.Add(myColumn);

                /// 面積対象
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Area";
                myColumn.Caption = "面積|対象";
                dt.Columns.Add(myColumn);

                // Ui
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Ui";
                myColumn.Caption = "Ui|Ui";
                dt.Columns.Add(myColumn);

                /// ボタン列
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Button";
                dt.Columns.Add(myColumn);

                /// 順序
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Order";
                myColumn.Caption = "表示順|表示順";
                dt.Columns.Add(myColumn);


                // 部位情報
                string[] directions = GetDirectionArray();
                // The loop index doubles as the DirectionEnum value, so side i gets label
                // directions[i] and order text i. GetWallList then gives that side's walls floor
                // by floor.
                for (int i = 0; i < directions.Length; i++)
                {
                    DirectionEnum bldgDir = (DirectionEnum)Enum.ToObject(typeof(DirectionEnum), i);
                    if( direction == DirectionEnum.None || direction == bldgDir )
                    {
                        List<LineObject> lns = GetWallList(dp, bldgDir);
                        for (int j = 0; j < lns.Count; j++)
                        {
                            LineObject wall = lns[j];
                            // Walls come from Wall layers only, so stripping "Wall" leaves the
                            // floor number, which picks the default height m_FloorHeight[floor −
                            // 1].
                            int floor = Convert.ToInt32(wall.Layer.Replace("Wall", ""));

                            // 情報
                            string number = wall.Name;
                            string type = wall.Info["Type"].ToString();
                            float length = wall.GetLength();
                            // m_FloorHeight needs an entry for every storey that has walls,
                            // penthouse included.
                            float height = m_FloorHeight[floor - 1];

                            // 壁高
                            if (wall.Info.ContainsKey("BottomLevel") || wall.Info.ContainsKey("TopLevel"))
                            {
                                // If either level key exists, both are read, so both must be
                                // present. The height then becomes TopLevel − BottomLevel instead
                                // of the storey height.
                                float bottomLevel = Convert.ToSingle(wall.Info["BottomLevel"]);
                                float topLevel = Convert.ToSingle(wall.Info["TopLevel"]);
                                height = topLevel - bottomLevel;
                            }

                            // 面積合計
                            float areaTotal = length * height;

                            // 面積除外
                            float areaExcept = 0f;
                            // The excluded area sums each opening's Row × Roh in raw units and is
                            // divided together with the total at output. A 3640-long wall of
                            // height 2850 gives 10.374; one 1690 × 1170 opening excludes 1.9773,
                            // leaving 8.3967.
                            for (int k = 0; k < wall.Opens.Count; k++)
                            {
                                OpenObject open = wall.Opens[k];
                                Fixture fixture = GetFixture(open.Name);
                                float row = fixture.Row;
                                float roh = fixture.Roh;
                                float ui = fixture.Ui;
                                float eta = fixture.Eta;

                                // 開口部の面積を加算する
                                float fixtureArea = row * roh;
                                areaExcept += fixtureArea;
                            }

                            // 面積対象
                            float area = areaTotal - areaExcept;

                            // Ui
                            float ui2 = Convert.ToSingle(wall.Info["Ui"]);

                            // F_Ui comes from the wall's Info "Ui", which every listed wall must
                            // carry.
                            DataRow dr = dt.NewRow();
                            if( direction == DirectionEnum.None ) dr["F_Direction"] = directions[i];
                            dr["F_Number"] = number;
                            dr["F_Type"] = type;
                            dr["F_Length"] = length / 1000f;
                            dr["F_Height"] = height / 1000f;
                            dr["F_AreaTotal"] = areaTotal / 1000000;
                            dr["F_AreaExcept"] = areaExcept / 1000000;
                            dr["F_Area"] = area  / 1000000;
                            dr["F_Ui"] = ui2;
                            dr["F_Order"] = i.ToString();
                            dt.Rows.Add(dr);
                        }
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (myColumn != null) myColumn.Dispose();
            }
        }

        /// <summary>
        /// 建具集計表の取得
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public DataTable GetFixtureTable(DrawingPanel dp, DirectionEnum direction = DirectionEnum.None)
        {
            // Handles direction the same way as GetWallTable. The rows are the openings
            // GetFixtureList returns for each side, one per opening.
            DataColumn myColumn = null;

            try
            {
                // 計算表
                DataTable dt = new DataTable("FixtureTable");

                // 方位
                if (direction == DirectionEnum.None)
                {
                    myColumn = new DataColumn();
                    myColumn.DataType = System.Type.GetType("System.String");
                    myColumn.ColumnName = "F_Direction";
                    myColumn.Caption = "方向|方向";
                    dt.Columns.Add(myColumn);
                }

                // 窓番
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Name";
                myColumn.Caption = "窓番";
                dt.Columns.Add(myColumn);

                // 扉か窓か
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_IsDoor";
                myColumn.Caption = "扉";
                dt.Columns.Add(myColumn);

                // 幅
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Row";
                myColumn.Caption = "幅";
                dt.Columns.Add(myColumn);

                // 高さ
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Roh";
                myColumn.Caption = "高さ";
                dt.Columns.Add(myColumn);

                // 面積
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Area";
                myColumn.Caption = "面積";
                dt.Columns.Add(myColumn);

                // Ui
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Ui";
                myColumn.Caption = "Ui";
                dt.Columns.Add(myColumn);

                // Eta
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Eta";
                myColumn.Caption = "η";
                dt.Columns.Add(myColumn);

                // Accessory
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Accessory";
                myColumn.Caption = "付属品";
                dt.Columns.Add(myColumn);

                // MakerSeries
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_MakerSeries";
                myColumn.Caption = "ﾒｰｶｰ･ｼﾘｰｽﾞ";
                dt.Columns.Add(myColumn);

                // ボタン列
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Button";
                dt.Columns.Add(myColumn);

                // 順序
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Order";
                myColumn.Caption = "表示順";
                dt.Columns.Add(myColumn);


                // 部位情報
                string[] directions = GetDirectionArray();
                for (int i = 0; i < directions.Length; i++)
                {
                    DirectionEnum bldgDir = (DirectionEnum)Enum.ToObject(typeof(DirectionEnum), i);
                    if (direction == DirectionEnum.None || direction == bldgDir)
                    {
                        // GetFixtureList returns the openings on that side's walls, with A and H
                        // filled from each opening's tag.
                        List<Fixture> fixtures = GetFixtureList(dp, bldgDir);
                        for (int j = 0; j < fixtures.Count; j++)
                        {
                            Fixture fixture = fixtures[j];

                            // 情報
                            DataRow dr = dt.NewRow();
                            if( direction == DirectionEnum.None ) dr["F_Direction"] = directions[i];
                            dr["F_Name"] = fixture.Name;
                            // Doors get "〇" in F_IsDoor; windows leave it empty.
                            if (fixture.IsDoor) dr["F_IsDoor"] = "〇";
                            // Width and height are shown divided by 1000 and the area as Row × Roh
                            // / 1 000 000, so 1690 × 1170 shows 1.69, 1.17 and 1.9773.
                            dr["F_Row"] = fixture.Row / 1000f;
                            dr["F_Roh"] = fixture.Roh / 1000f;
                            dr["F_Area"] = fixture.Row * fixture.Roh / 1000000;
                            dr["F_Ui"] = fixture.Ui;
                            dr["F_Eta"] = fixture.Eta;
                            if (fixture.Accessory != string.Empty) dr["F_Accessory"] = fixture.Accessory;
                            if (fixture.MakerSeries != string.Empty) dr["F_MakerSeries"] = fixture.MakerSeries;
                            // The order text is the side index, then "0" for windows or "1" for
                            // doors, then the fixture Number. Sorting by F_Order therefore puts
                            // windows before doors within a side.
                            if (!fixture.IsDoor) dr["F_Order"] = i.ToString() + "0" + fixture.Number;
                            else dr["F_Order"] = i.ToString() + "1" + fixture.Number;
                            dt.Rows.Add(dr);
                        }
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (myColumn != null) myColumn.Dispose();
            }
        }

        /// <summary>
        /// 屋根裏、床集計表の取得
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public DataTable GetRoofFloorTable(DrawingPanel dp ,int floor = 0 )
        {
            // floor 0 lists floor and earth polygons with an F_Part column. floor 1 lists the same
            // polygons without F_Part. Any floor above 1 lists roof and ceiling polygons on layers
            // 2 to 4, without F_Part. Areas come from each polygon's geometry divided by 1 000
            // 000, not from its stored TotalArea.
            DataColumn myColumn = null;

            try
            {
                // 計算表
                DataTable dt = new DataTable("RoofFloorTable");

                // 部位
                if( floor == 0 )
                {
                    myColumn = new DataColumn();
                    myColumn.DataType = System.Type.GetType("System.String");
                    myColumn.ColumnName = "F_Part";
                    myColumn.Caption = "部位|部位";
                    dt.Columns.Add(myColumn);
                }

                // 番号   
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Number";
                myColumn.Caption = "No|No";
                dt.Columns.Add(myColumn);

                /// タイプ
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Type";
                myColumn.Caption = "外皮名|外皮名";
                dt.Columns.Add(myColumn);

                /// 部位名
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Kind";
                myColumn.Caption = "部位名|部位名";
                dt.Columns.Add(myColumn);

                /// 面積合計
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_AreaTotal";
                myColumn.Caption = "面積|合計";
                dt.Columns.Add(myColumn);

                /// 面積除外
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_AreaExcept";
                myColumn.Caption = "面積|除外";
                dt.Columns.Add(myColumn);

                /// 面積対象
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Area";
                myColumn.Caption = "面積|対象";
                dt.Columns.Add(myColumn);

                /// Ui
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Ui";
                myColumn.Caption = "Ui|Ui";
                dt.Columns.Add(myColumn);

                /// H
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_H";
                myColumn.Caption = "H|H";
                dt.Columns.Add(myColumn);

                /// 順序
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Order";
                myColumn.Caption = "表示順";
                dt.Columns.Add(myColumn);

                // 部位情報
                string[] layers = new string[] { "Floor1", "Earth" };
                if ( floor > 1) layers = new string[] { "Roof2", "Roof3", "Roof4", "Ceiling2", "Ceiling3", "Ceiling4" };
                int stories = NofStories;
                if (HasPentHouse) stories++;
                // The loop only decides whether the scan runs: once when floor is 0 (at i = 0), or
                // when floor − 1 is a valid index. The scan itself ignores i. With two storeys and
                // no penthouse, floor 3 still scans all of Roof2 to Roof4 and Ceiling2 to
                // Ceiling4, while floor 4 lists nothing.
                for(int i = 0; i < stories + 1;i++)
                {
                    if ((floor == 0 && i == 0) || floor == i + 1)
                    {
                        for (int j = 0; j < dp.Polygons.Count; j++)
                        {
                            // The layer must equal one of the names exactly, so Roof5 and Ceiling5
                            // polygons never appear here.
                            if (layers.Contains(dp.Polygons[j].Layer))
                            {
                                PolygonObject polygon = dp.Polygons[j];
                                // A polygon needs both "Type" and "Kind" in Info to be listed.
                                if (polygon.Info.ContainsKey("Type") && polygon.Info.ContainsKey("Kind"))
                                {
                                    // 部位
                                    string part = "屋根";
                                    // The part is deduced from the layer name and defaults to
                                    // roof; Earth layers give "土間床".
                                    if (polygon.Layer.IndexOf("Ceiling") != -1) part = "天井";
                                    else if (polygon.Layer.IndexOf("Floor") != -1) part = "床";
                                    else if (polygon.Layer.IndexOf("Earth") != -1) part = "土間床";

                                    string type = polygon.Info["Type"].ToString();
                                    string kind = polygon.Info["Kind"].ToString();
                                    float areaTotal = polygon.GetArea() / 1000000;
                                    float areaExcept = 0;
                                    // Only the exclusion comes from Info; no stored TotalArea is
                                    // consulted.
                                    if (polygon.Info.ContainsKey("ExceptArea")) areaExcept = Convert.ToSingle(polygon.Info["ExceptArea"]);
                                    float area = areaTotal - areaExcept;

                                    float ui = 0;
                                    if (part != "土間床")
                                    {
                                        if (polygon.Info.ContainsKey("Ui")) ui = Convert.ToSingle(polygon.Info["Ui"]);
                                    }
                                    else
                                    {
                                        // Earth floors have no single Ui, so the third field of
                                        // the first TableInfo segment is shown instead;
                                        // "A,3.6,0.8,False|…" shows 0.8.
                                        if (polygon.Info.ContainsKey("TableInfo"))
                                        {
                                            string[] consUpUis = polygon.Info["TableInfo"].ToString().Split('|');
                                            string[] consUpUi = consUpUis[0].Split(',');

                                            if (Information.IsNumeric(consUpUi[2])) ui = Convert.ToSingle(consUpUi[2]);
                                        }
                                    }

                                    float h = 0;
                                    if (polygon.Info.ContainsKey("TempCoef")) h = Convert.ToSingle(polygon.Info["TempCoef"]);

                                    DataRow dr = dt.NewRow();
                                    if (floor == 0) dr["F_Part"] = part;
                                    dr["F_Number"] = polygon.Name;
                                    dr["F_Type"] = type;
                                    dr["F_Kind"] = kind;
                                    dr["F_AreaTotal"] = areaTotal;
                                    dr["F_AreaExcept"] = areaExcept;
                                    dr["F_Area"] = area;
                                    dr["F_Ui"] = ui;
                                    dr["F_H"] = h;
                                    dt.Rows.Add(dr);
                                }
                            }
                        }
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (myColumn != null) myColumn.Dispose();
            }
        }

        /// <summary>
        /// 基礎壁集計表の取得
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public DataTable GetFootingWallTable(DrawingPanel dp)
        {
            DataColumn myColumn = null;
            
            try
            {
                // Lists footings by name. Duplicate names collapse into one row, taken from the
                // first footing with that name. Names are sorted as text, so the zero padding
                // SetPartNumber applies keeps them in number order.
                DataTable dt = new DataTable("FootingWallTable");

                // Name
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Number";
                myColumn.Caption = "No";
                dt.Columns.Add(myColumn);

                // Type
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Type";
                myColumn.Caption = "外皮名";
                dt.Columns.Add(myColumn);

                // Direction
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Direction";
                myColumn.Caption = "方位";
                dt.Columns.Add(myColumn);

                // 壁長
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Length";
                myColumn.Caption = "長さ";
                dt.Columns.Add(myColumn);

                // 壁高
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Height";
                myColumn.Caption = "高さ";
                dt.Columns.Add(myColumn);

                // 面積合計
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Area";
                myColumn.Caption = "面積";
                dt.Columns.Add(myColumn);

                // Ui
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Ui";
                myColumn.Caption = "Ui";
                dt.Columns.Add(myColumn);

                // IsShade
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_IsShade";
                myColumn.Caption = "日かげ";
                dt.Columns.Add(myColumn);

                //　基礎壁一覧を基礎名でソートするリストを求める
                List<string> lstName = new List<string>();
                // The footings are read once into a list, so the name collection and the Find
                // below work on the same objects.
                List<LineObject> lstLine = dp.Lines.SearchByLayer(LayerEnum.Footing.ToString()).ToList();
                for (int i = 0; i < lstLine.Count; i++)
                {
                    if (!lstName.Contains(lstLine[i].Name)) lstName.Add(lstLine[i].Name);
                }
                // List<string>.Sort compares names as text using the current culture.
                lstName.Sort();


                // 名前順にリストに入れる
                for (int i = 0; i < lstName.Count; i++)
                {
                    // 部位情報
                    LineObject footing = lstLine.Find(f => f.Name == lstName[i]);
                    // Type, Direction and Height are read without checks, so all three must be
                    // present in Info.
                    string type = footing.Info["Type"].ToString();
                    string direction = footing.Info["Direction"].ToString(); //F_Kind
                    float length = footing.GetLength() / 1000f;
                    // Height is divided by 1000 like length. length × height is used as the area
                    // only when no TotalArea is stored; 3.64 × 0.4 gives 1.456.
                    float height = Convert.ToSingle(footing.Info["Height"]) / 1000;
                    float area = length * height;
                    if (footing.Info.ContainsKey("TotalArea")) area = Convert.ToSingle(footing.Info["TotalArea"]);
     
                    // Ui
                    float ui = 0;
                    if (footing.Info.ContainsKey("Ui")) ui = Convert.ToSingle(footing.Info["Ui"]);

                    // IsShade
                    bool isShade = footing.Info.ContainsKey("IsShade");

                    DataRow dr = dt.NewRow();
                    dr["F_Number"] = footing.Name;
                    dr["F_Type"] = type;
                    dr["F_Direction"] = direction;
                    dr["F_Length"] = length;
                    dr["F_Height"] = height;
                    dr["F_Area"] = area;
                    dr["F_Ui"] = ui;
                    // Shade is shown as "〇" and left empty otherwise.
                    if (isShade) dr["F_IsShade"] = "〇"; 
                    dt.Rows.Add(dr);

                }
       
                return dt;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (myColumn != null) myColumn.Dispose();
            }

        }

        /// <summary>
        /// ロフト部分に項目があるため、外皮計算書のデータ取得前に設定する 番号表記法 01-05
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public List<string> SetPartNumber(DrawingPanel dp)
        {
            // Renames the parts in the panel and returns the new names in the order they were
            // given. Each counter starts as a list holding 0, so the first number is 1. Counters
            // run on across floors from the top down. Walls get their direction's initial letter
            // and a number; roofs get R, ceilings C, floors F, earth floors D and footings K.
            // GetOuterTable calls this itself before reading names.
            try
            {
                // WorkingSheetでの番号付けのための補助処理
                List<string> newList = new List<string>();

                // The fixed order North, East, South, West sets the order in which sides are
                // numbered on each floor.
                DirectionEnum[] directions = new DirectionEnum[]
                { DirectionEnum.North, DirectionEnum.East, DirectionEnum.South, DirectionEnum.West };

                // ソート後の数値の初期化
                List<int> lstN = new List<int> { 0 };
                List<int> lstE = new List<int> { 0 };
                List<int> lstS = new List<int> { 0 };
                List<int> lstW = new List<int> { 0 };
                List<int> lstR = new List<int> { 0 };
                List<int> lstC = new List<int> { 0 };
                List<int> lstF = new List<int> { 0 };
                List<int> lstD = new List<int> { 0 };
                List<int> lstK = new List<int> { 0 };

                // 部位情報
                int nofStories = NofStories;
                if (HasPentHouse) nofStories++;
                // Going from the top floor down gives the highest storey's parts the lowest
                // numbers, and each iteration continues the same counters.
                for (int floor = nofStories + 1; floor >= 1; floor--)
                {
                    PolygonObject outline = GetOutline(dp, floor);
                    if (outline != null)
                    {
                        // Wall
                        for (int i=0; i< directions.Length; i++)
                        {
                            // There is one counter per compass direction. The initial letter comes
                            // from the enum name, so North gives "N".
                            List<int> lstText = lstN;
                            if (directions[i] == DirectionEnum.East) lstText = lstE;
                            else if (directions[i] == DirectionEnum.South) lstText = lstS;
                            else if (directions[i] == DirectionEnum.West) lstText = lstW;

                            string name = directions[i].ToString().Substring(0, 1);
                            string[] layerWall = new string[] { "Wall" + floor.ToString() };
                            // The comparer is set from the side. For Top and Bottom, CompareY is
                            // false, and the order is descending for Top and ascending for Bottom.
                            // For Left and Right, CompareY is true, and the order is ascending for
                            // Right and descending for Left.
                            PolygonLocationEnum location = GetOutlineLocation(directions[i]);
                            LineSortComparer lsc = new LineSortComparer();
                            if (location == PolygonLocationEnum.Top || location == PolygonLocationEnum.Bottom)
                            {
                                lsc.CompareY = false;
                                if(location == PolygonLocationEnum.Bottom) lsc.SortOrder = SortOrder.Ascending;
                                else lsc.SortOrder = SortOrder.Descending;
                            }
                            else
                            {
                                lsc.CompareY = true;
                                if( location == PolygonLocationEnum.Right ) lsc.SortOrder = SortOrder.Ascending;
                                else lsc.SortOrder = SortOrder.Descending;
                            }


                            // 外周線を利用して並べる
                            List<LineObject> sortedWalls = new List<LineObject>();
                            // Walls lying on the outline's side segments are gathered first, then
                            // inner walls facing that side. The combined list is sorted before
                            // numbering.
                            Lines lines = outline.GetSide(location);
                            for (int j = 0; j < lines.Count; j++)
                            {
                                // SearchDuplicatedLines returns the walls on this floor's Wall
                                // layer that lie over each side segment.
                                List<LineObject> walls = dp.Lines.SearchDuplicatedLines(layerWall, lines[j]).ToList();
                                sortedWalls.AddRange(walls);
                            }
                            sortedWalls.AddRange(GetInnerWalls(dp, floor, location));
                            sortedWalls.Sort(lsc);

                            for (int j = 0; j < sortedWalls.Count; j++)
                            {
                                LineObject wall = sortedWalls[j];
                                // Max() + 1 on the counter list gives the next number, and the
                                // number is then added so the following part gets one more.
                                int n = lstText.Max() + 1;
                                wall.Name = name + n.ToString();
                                lstText.Add(n);
                                newList.Add(wall.Name);
                            }

                        }
                    }


                    // Roof
                    string roofLayer = "Roof" + (floor + 1).ToString();
                    // Roofs and ceilings are taken from the layer one above the current floor, so
                    // on floor 1 the Roof2 and Ceiling2 polygons are named.
                    Polygons roofs = dp.Polygons.SearchByLayer(roofLayer);
                    for (int i = 0; i < roofs.Count; i++)
                    {
                        PolygonObject roof = roofs[i];
                        if (roof.Info.ContainsKey("Type"))
                        {
                            // Only typed roofs, ceilings, floors, earth floors and footings are
                            // numbered; untyped ones keep their old names.
                            int n = lstR.Max() + 1;
                            roof.Name = "R" + n.ToString();
                            lstR.Add(n);
                            newList.Add(roof.Name);
                        }
                    }

                    // Ceiling
                    string ceilingLayer = "Ceiling" + (floor + 1).ToString();
                    Polygons ceilings = dp.Polygons.SearchByLayer(ceilingLayer);
                    for (int i = 0; i < ceilings.Count; i++)
                    {
                        PolygonObject ceiling = ceilings[i];
                        if (ceiling.Info.ContainsKey("Type"))
                        {
                            int n = lstC.Max() + 1;
                            ceiling.Name = "C" + n.ToString();
                            lstC.Add(n);
                            newList.Add(ceiling.Name);
                        }
                    }

                    // Floor
                    string floorLayer = "Floor" + floor.ToString();
                    Polygons floors = dp.Polygons.SearchByLayer(floorLayer);
                    for (int i = 0; i < floors.Count; i++)
                    {
                        PolygonObject floorObject = floors[i];
                        if (floorObject.Info.ContainsKey("Type"))
                        {
                            int n = lstF.Max() + 1;
                            floorObject.Name = "F" + n.ToString();
                            lstF.Add(n);
                            newList.Add(floorObject.Name);
                        }
                    }


                    // Earth floors and footings are numbered once, on the last iteration.
                    if (floor == 1)
                    {
                        // Earth
                        string earthLayer = LayerEnum.Earth.ToString();
                        Polygons earths = dp.Polygons.SearchByLayer(earthLayer);
                        for (int i = 0; i < earths.Count; i++)
                        {
                            PolygonObject earth = earths[i];
                            if (earth.Info.ContainsKey("Type"))
                            {
                                int n = lstD.Max() + 1;
                                earth.Name = "D" + n.ToString();
                                lstD.Add(n);
                                newList.Add(earth.Name);
                            }
                        }

                        // Footing
                        string footingLayer = LayerEnum.Footing.ToString();
                        List<LineObject> footings = dp.Lines.SearchByLayer(footingLayer).ToList();
         
                        LineSortComparer lsc = new LineSortComparer();
                        lsc.CompareY = true;
                        // Footings are sorted with CompareY on before numbering.
                        footings.Sort(lsc);

                        // 基礎を下から名前付けするための桁数
                        string keta = "0";
                        // The padding width follows the total footing count: under 10 there is no
                        // padding (K1); from 10 to 99 two digits (K01 to K12 for twelve); from 100
                        // three digits. Names then sort as text in number order. The count
                        // includes untyped footings, which are skipped below.
                        if (footings.Count >= 100) keta = "000";
                        else if (footings.Count >= 10) keta = "00";
                        for (int j = 0; j < footings.Count; j++)
                        {
                            LineObject footing = footings[j];
                            if (footing.Info.ContainsKey("Type"))
                            {
                                int n = lstK.Max() + 1;
                                footing.Name = "K" + n.ToString(keta);
                                lstK.Add(n);
                                newList.Add(footing.Name);
                            }
                        }
                    }
                }

                // The returned list is in numbering order, the same order in which the names were
                // given.
                return newList;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 配置方位毎の外壁取得
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public List<LineObject> GetWallList(DrawingPanel dp, DirectionEnum direction)
        {
            try
            {
                // Returns the walls of one compass direction for every storey from 1 up, penthouse
                // included: those coinciding with the outline side at that direction's location,
                // plus inner walls facing it. Floors without an outline are skipped. Unlike
                // GetOuterTable, this does not visit the extra level above the top storey.
                List<LineObject> walls = new List<LineObject>();

                // 部位情報
                int nofStories = NofStories;
                if (HasPentHouse) nofStories++;
                for (int floor = 1; floor <= nofStories; floor++)
                {
                    PolygonObject outline = GetOutline(dp, floor);
                    if (outline != null)
                    {
                        // Wall
                        string layer = "Wall" + floor.ToString();
                        // The walls are read into a list once per floor, so FindAll can test each
                        // of them against every side segment.
                        List<LineObject> lns = dp.Lines.SearchByLayer(layer).ToList();
                        PolygonLocationEnum location = GetOutlineLocation(direction);
                        Lines sides =  outline.GetSide( location );
                        for(int i = 0; i < sides.Count; i++)
                        {
                            // IsDuplicate matches each wall against the current side segment.
                            List<LineObject> sameLines = lns.FindAll(w => sides[i].IsDuplicate(w) );
                            walls.AddRange(sameLines);
                        }

                        List<LineObject> innerWalls = GetInnerWalls(dp, floor, location);
                        walls.AddRange(innerWalls);
                    }
                }

                return walls;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 配置方位毎の建具取得
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public List<Fixture> GetFixtureList(DrawingPanel dp, DirectionEnum direction)
        {
            try
            {
                // Returns the fixtures for one direction, one per opening on the walls from
                // GetWallList. Each opening's tag supplies A and H from its first two comma
                // fields. Each entry is a separate Fixture, so setting A and H affects only that
                // opening.
                List<Fixture> fixtures = new List<Fixture>();

                List<LineObject> walls = GetWallList(dp, direction);
                for (int i = 0; i < walls.Count; i++)
                {
                    LineObject wall = walls[i];
                    for (int j = 0; j < wall.Opens.Count; j++)
                    {
                        OpenObject open = wall.Opens[j];
                        // Splitting the whole tag on ',' is enough here, because only fields 0 and
                        // 1 are read and they come before any '|' part.
                        string[] tagValues = open.Tag.Split(',');
                        Fixture fixture = GetFixture(open.Name);
                        // Tag fields 0 and 1 must be numeric; otherwise Convert fails and the
                        // whole list fails with an ApplicationException.
                        fixture.A = Convert.ToSingle(tagValues[0]);
                        fixture.H = Convert.ToSingle(tagValues[1]);
                        fixtures.Add(fixture);
                    }
                }

                return fixtures;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 建材種類リスト取得
        /// </summary>
        /// <param name="valueType"></param>
        /// <returns></returns>
        public List<string> GetBuildingMaterialTypeList(string valueType)
        {
            try
            {
                List<string> lst = new List<string>();
                if (m_MtHeatConductivity != null)
                {
                    // "JIS値" keeps JIS rows, "非JIS値" keeps non-JIS rows, and any other value keeps
                    // every shown row. Rows with F_Show false never appear.
                    string filter = "F_Show = true";
                    if (valueType == "JIS値") filter = "F_Jis = true AND F_Show = true";
                    else if (valueType == "非JIS値") filter = "F_Jis = false AND F_Show = true";
                    string sort = "F_Order";
                    // Rows come in F_Order order, and each type is kept once.
                    DataRow[] drArray = m_MtHeatConductivity.Select(filter, sort, DataViewRowState.CurrentRows);
                    for (int i = 0; i < drArray.Length; i++)
                    {
                        string type = drArray[i]["F_Type"].ToString();
                        if (!lst.Contains(type)) lst.Add(type);
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 建材名リスト取得
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<string> GetBuildingMaterialNameList(string type)
        {
            List<string> lst = new List<string>();
            if (m_MtHeatConductivity != null)
            {

                // This method has no try block, so a failure in Select reaches the caller as the
                // original exception rather than as an ApplicationException.
                string filter = "F_Type = '" + type + "' AND F_Show = true";
                string sort = "F_Order";
                DataRow[] drArray = m_MtHeatConductivity.Select(filter, sort, DataViewRowState.CurrentRows);
                for (int i = 0; i < drArray.Length; i++)
                {
                    string name = drArray[i]["F_Name"].ToString();
                    if (!lst.Contains(name)) lst.Add(name);
                }
            }
            return lst;
        }

        /// <summary>
        /// 建材の種別の取得
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetBuildingMaterialType(string name)
        {
            // Returns the F_Type of the first shown row named name, or an empty string.
            if (m_MtHeatConductivity != null)
            {
                string filter = "F_Name = '" + name + "' AND F_Show = true";
                string sort = String.Empty;
                DataRow[] drArray = m_MtHeatConductivity.Select(filter, sort, DataViewRowState.CurrentRows);
                if (drArray.Length != 0) return drArray[0]["F_Type"].ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// 熱伝導率取得
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public float GetBuildingMaterialLambda(string type, string name)
        {
            // Unlike the list methods, a missing table is an error here. A missing row or a
            // non-numeric F_Value gives 0. F_Show is not part of this filter, so hidden materials
            // still resolve.
            if (m_MtHeatConductivity == null)
            {
                throw new ApplicationException("建材の熱伝導率ﾏｽﾀｰが無効です。");
            }

            string filter = "F_Type = '" + type + "' AND F_Name = '" + name + "'";
            string sort = string.Empty;
            DataRow[] foundRows = m_MtHeatConductivity.Select(filter, sort, DataViewRowState.CurrentRows);
            if (foundRows.Length != 0 && Information.IsNumeric(foundRows[0]["F_Value"])) return Convert.ToSingle(foundRows[0]["F_Value"]);
            else return 0f;
        }


        /// <summary>
        /// 基準線の円表示径
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="scale"></param>
        /// <param name="textHeight"></param>
        /// <returns></returns>
        public float GetCircleRadiusOfBaseLine(DrawingPanel dp, float scale, float textHeight)
        {
            // Computes the circle size for base-line labels. Each named line's Shift_JIS byte
            // count, capped at 3, is multiplied by half the text height and by the scale. The
            // largest result wins, raised to at least one text height, and 0.75 of it is returned.
            // Text height 3, scale 100 and "X10" give 0.5 × 3 × 100 × 3 = 450, above 300, so the
            // result is 337.5.
            float maxLength = 1f;
            for (int i = 0; i < dp.BaseLines.Count; i++)
            {
                LineObject bl = dp.BaseLines[i];
                if (bl.Name != string.Empty)
                {

                    // Shift_JIS counts full-width characters as two bytes, so a two-character
                    // full-width name already reaches the cap of 3, like a three-character ASCII
                    // name.
                    int byteCnt = Encoding.GetEncoding("Shift_JIS").GetByteCount(bl.Name);
                    if (byteCnt > 3) byteCnt = 3;
                    float length = 0.5f * textHeight * scale * byteCnt;
                    if (length > maxLength) maxLength = length;
                }
            }

            // Raising the result to one text height keeps the circle from shrinking below a single
            // character, even when no base line is named.
            if (maxLength < textHeight * scale) maxLength = textHeight * scale;

            return 1.5f * maxLength / 2;
        }

        // その他処理 ================================================================

        /// <summary>
        /// レジストリキーの有無
        /// </summary>
        /// <returns></returns>
        public bool HasRegistryKey()
        {
            try
            {
                // Checks only that HKEY_CURRENT_USER\Software\Classes\.esc exists, not which
                // program the key names.
                string extension = ".esc";

                string subKey = @"Software\Classes\" + extension;
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subKey, false);
                return rk != null;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 拡張子をアプリケーションに関連付け
        /// </summary>
        public void LinkExtToApp()
        {
            // Registers .esc for the current user only, under HKEY_CURRENT_USER\Software\Classes.
            // The extension points to the ProgID ProductName + ".0". That ProgID gets a
            // description, an open verb with its menu text, a command that passes the clicked file
            // as "%1", and the executable's first icon.
            try
            {
                // 関連付ける拡張子
                string extension = ".esc";

                // 開く時のコマンド
                string command = "\"" + Application.ExecutablePath + "\" \"%1\"";

                // 関連付けるソフトを示す名前
                string progId = Application.ProductName + ".0";
                // ファイルの種類の説明
                string fileTypeName = "Escape File";
                // 右クリックメニューの種類（「開く」)
                string openVerb = "open";
                // 右クリックメニューの文字列
                string openMenu = "Escapeで開く(&O)";

                // アイコンファイル
                string pthIco = Application.ExecutablePath;
                // アイコン番号
                int icoInd = 0;

                // 拡張子をプログラムIDに関連づけ
                Microsoft.Win32.RegistryKey rkRoot = Microsoft.Win32.Registry.CurrentUser;
                // CreateSubKey opens the key if it already exists, so running this again
                // overwrites the same default values.
                Microsoft.Win32.RegistryKey rk1 = rkRoot.CreateSubKey(@"Software\Classes\" + extension);
                // The extension key's default value, the one with an empty name, holds the ProgID.
                rk1.SetValue("", progId);
                rk1.Close();

                // プログラムIDの作成
                Microsoft.Win32.RegistryKey rk2 = rkRoot.CreateSubKey(@"Software\Classes\" + progId);
                rk2.SetValue("", fileTypeName);
                rk2.Close();

                // open時の動作
                Microsoft.Win32.RegistryKey rk4 = rkRoot.CreateSubKey(@"Software\Classes\" + progId +@"\shell\" + openVerb);
                rk4.SetValue("", openMenu);
                rk4.Close();

                // コマンド
                Microsoft.Win32.RegistryKey rk5 = rkRoot.CreateSubKey(@"Software\Classes\" + progId + @"\shell\" + openVerb + @"\command");
                // The command quotes both the executable path and %1, so paths with spaces reach
                // the program as single arguments.
                rk5.SetValue("", command);
                rk5.Close();

                // アイコン
                Microsoft.Win32.RegistryKey rk6 = rkRoot.CreateSubKey(@"Software\Classes\" + progId + @"\DefaultIcon");
                // The icon is written as path,index, here index 0 of the executable.
                rk6.SetValue("", pthIco + "," + icoInd.ToString());
                rk6.Close();

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// アンドゥリドゥフォルダ作成
        /// </summary>
        public void CreateUndoRedoFolder()
        {
            try
            {
                // Each folder is created if absent and otherwise cleared of its files, so both
                // start empty either way.
                if (!Directory.Exists(m_UndoFolder))
                {
                    // フォルダが存在しない場合
                    Directory.CreateDirectory(m_UndoFolder);
                }
                else
                {
                    // Only the files directly inside the folder are deleted.
                    string[] fileNames = Directory.GetFiles(m_UndoFolder);
                    foreach (string name in fileNames)
                    {
                        File.Delete(name);
                    }
                }

                if (!Directory.Exists(m_RedoFolder))
                {
                    // フォルダが存在しない場合
                    Directory.CreateDirectory(m_RedoFolder);
                }
                else
                {
                    string[] fileNames = Directory.GetFiles(m_RedoFolder);
                    foreach (string name in fileNames)
                    {
                        File.Delete(name);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// アンドゥリドゥファイル削除
        /// </summary>
        public void DeleteUndoRedoFiles()
        {
            try
            {
                // Unlike CreateUndoRedoFolder, this never creates the folders; absent folders are
                // skipped.
                if (Directory.Exists(m_UndoFolder))
                {
                    string[] fileNames = Directory.GetFiles(m_UndoFolder);
                    foreach (string name in fileNames)
                    {
                        File.Delete(name);
                    }
                }

                if (Directory.Exists(m_RedoFolder))
                {
                    string[] fileNames = Directory.GetFiles(m_RedoFolder);
                    foreach (string name in fileNames)
                    {
                        File.Delete(name);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// スキンリストの読込
        /// </summary>
        /// <param name="fileName"></param>
        public void ReadSkinList(string fileName)
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xr = null;

            try
            {
                // Nothing happens when the file is absent, and m_SkinList keeps its previous
                // table. It is replaced only when the XML holds a table named SkinList.
                if (File.Exists(fileName))
                {
                    ds = new DataSet("Esc");
                    fs = new FileStream(fileName, FileMode.Open);
                    xr = new XmlTextReader(fs);
                    // XmlResolver is null, so the reader does not resolve external references such
                    // as a DTD.
                    xr.XmlResolver = null;
                    // When SkinMaster.xsd sits beside the executable, its schema is loaded first,
                    // so column types come from it; without it, ReadXml infers the columns from
                    // the data as text.
                    string schemaName = Application.StartupPath + "\\SkinMaster.xsd";
                    if (File.Exists(schemaName)) ds.ReadXmlSchema(schemaName);
                    ds.ReadXml(xr);
                    xr.Close();
                    fs.Close();

                    if (ds.Tables.Contains("SkinList")) m_SkinList = ds.Tables["SkinList"];
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xr != null && xr.ReadState != ReadState.Closed) xr.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// スキンリストの書込
        /// </summary>
        public void WriteSkinList()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextWriter xw = null;

            try
            {
                ds = new DataSet("Esc");
                // A copy of m_SkinList is added because a DataTable can belong to only one
                // DataSet. The target is always m_SkinListFileName, whatever file ReadSkinList was
                // given, and FileMode.Create replaces it.
                ds.Tables.Add(m_SkinList.Copy());

                // ファイルに書きだす
                fs = new FileStream(m_SkinListFileName, FileMode.Create);
                // Written as indented Shift-JIS XML, the same encoding every file writer in this
                // class uses.
                xw = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));

                // 見やすいようにインデントを付ける
                xw.Formatting = Formatting.Indented;
                // ドキュメントのスタート
                xw.WriteStartDocument();
                // WriteXml writes the DataSet named Esc as the root element with the table rows
                // beneath it, the layout the readers load back.
                ds.WriteXml(xw);
                xw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xw != null && xw.WriteState != WriteState.Closed) xw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 建具リストの読込
        /// </summary>
        /// <param name="fileName"></param>
        public void ReadFixtureList(string fileName)
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xr = null;

            try
            {
                if (File.Exists(fileName))
                {
                    ds = new DataSet("Esc");
                    fs = new FileStream(fileName, FileMode.Open);
                    xr = new XmlTextReader(fs);
                    xr.XmlResolver = null;
                    // Same flow as ReadSkinList, with FixtureList.xsd and the FixtureList table.
                    string schemaName = Application.StartupPath + "\\FixtureList.xsd";
                    if (File.Exists(schemaName)) ds.ReadXmlSchema(schemaName);
                    ds.ReadXml(xr);
                    xr.Close();
                    fs.Close();

                    if (ds.Tables.Contains("FixtureList")) m_FixtureList = ds.Tables["FixtureList"];
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xr != null && xr.ReadState != ReadState.Closed) xr.Close();
                if (fs != null) fs.Close();
            }
        }


        /// <summary>
        /// 建具リストの書込
        /// </summary>
        public void WriteFixtureList()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextWriter xw = null;

            try
            {
                ds = new DataSet("Esc");
                // Copies m_FixtureList into a DataSet named Esc and writes it to
                // m_FixtureListFileName; a null list fails at Copy and is rethrown.
                ds.Tables.Add(m_FixtureList.Copy());

                // ファイルに書きだす
                fs = new FileStream(m_FixtureListFileName, FileMode.Create);
                xw = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));

                // 見やすいようにインデントを付ける
                xw.Formatting = Formatting.Indented;
                // ドキュメントのスタート
                xw.WriteStartDocument();
                ds.WriteXml(xw);
                xw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xw != null && xw.WriteState != WriteState.Closed) xw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 画像情報読込
        /// </summary>
        /// <param name="fileName"></param>
        public void ReadImageInfo(string fileName)
        {
            DataSet ds = null;
            DataTable dt = null;
            FileStream fs = null;
            XmlTextReader xr = null;

            try
            {
                // Unlike the list readers, this has no existence test, so a missing file is
                // reported as an ApplicationException.
                ds = new DataSet("Esc");
                fs = new FileStream(fileName, FileMode.Open);
                xr = new XmlTextReader(fs);
                xr.XmlResolver = null;
                ds.ReadXml(xr);
                xr.Close();
                fs.Close();

                // Image file names in the XML are relative to the folder holding it, so the images
                // must sit beside the info file.
                string directoryName = Path.GetDirectoryName(fileName);

                if (ds.Tables.Contains("ImageInfo"))
                {
                    dt = ds.Tables["ImageInfo"];

                    // 平面
                    string filter = "F_Type = '平面'";
                    // F_Order is text, so the sort is textual; with single-digit slots this
                    // matches numeric order.
                    string sort = "F_Order";
                    // Plan rows are selected by F_Type "平面" and elevation rows by "立面", the same
                    // texts WriteImageInfo writes.
                    DataRow[] drArray = dt.Select(filter, sort, DataViewRowState.CurrentRows);
                    for (int i = 0; i < drArray.Length; i++)
                    {
                        string fn = directoryName + "\\" + drArray[i]["F_FileName"].ToString();
                        float ox = Convert.ToSingle(drArray[i]["F_Ox"]);
                        float oy = Convert.ToSingle(drArray[i]["F_Oy"]);
                        float w = Convert.ToSingle(drArray[i]["F_Width"]);
                        float h = Convert.ToSingle(drArray[i]["F_Height"]);
                        float density = Convert.ToSingle(drArray[i]["F_Density"]);
                        float ratio = Convert.ToSingle(drArray[i]["F_InitDpRatio"]);
                        float dpWidth = Convert.ToSingle(drArray[i]["F_InitDpWidth"]);
                        float dpHeight = Convert.ToSingle(drArray[i]["F_InitDpHeight"]);
                        float initOx = Convert.ToSingle(drArray[i]["F_InitOx"]);
                        float initOy = Convert.ToSingle(drArray[i]["F_InitOy"]);
                        float initOxPx = Convert.ToSingle(drArray[i]["F_InitOxPx"]);
                        float initOyPx = Convert.ToSingle(drArray[i]["F_InitOyPx"]);
                        float initWdPx = Convert.ToSingle(drArray[i]["F_InitWidthPx"]);
                        float initHtPx = Convert.ToSingle(drArray[i]["F_InitHeightPx"]);


                        // Each row goes to the slot its F_Order names (floors without an image
                        // have no row).
                        int n = Convert.ToInt32(drArray[i]["F_Order"]);
                        m_PlanImageFile[n] = fn;
                        m_PlanImageOrigin[n] = new PointF(ox, oy);
                        // Width and height are stored as floats and truncated to int, so 120.9
                        // becomes 120.
                        m_PlanImageSize[n] = new Size((int)w, (int)h);
                        m_PlanImageDensity[n] = density;
                        m_PlanInitialDpRatio[n] = ratio;
                        m_PlanInitialDpSize[n] = new SizeF(dpWidth, dpHeight);
                        m_PlanInitialOrigin[n] = new PointF(initOx, initOy);
                        m_PlanInitialOriginPx[n] = new Point((int)initOxPx, (int)initOyPx);
                        m_PlanInitialSizePx[n] = new Size((int)initWdPx, (int)initHtPx);
                    }

                    // 立面
                    filter = "F_Type = '立面'";
                    sort = "F_Order";
                    drArray = dt.Select(filter, sort, DataViewRowState.CurrentRows);
                    for (int i = 0; i < drArray.Length; i++)
                    {
                        string fn = directoryName + "\\" + drArray[i]["F_FileName"].ToString();
                        float ox = Convert.ToSingle(drArray[i]["F_Ox"]);
                        float oy = Convert.ToSingle(drArray[i]["F_Oy"]);
                        float w = Convert.ToSingle(drArray[i]["F_Width"]);
                        float h = Convert.ToSingle(drArray[i]["F_Height"]);
                        float density = Convert.ToSingle(drArray[i]["F_Density"]);
                        float ratio = Convert.ToSingle(drArray[i]["F_InitDpRatio"]);
                        float dpWidth = Convert.ToSingle(drArray[i]["F_InitDpWidth"]);
                        float dpHeight = Convert.ToSingle(drArray[i]["F_InitDpHeight"]);
                        float initOx = Convert.ToSingle(drArray[i]["F_InitOx"]);
                        float initOy = Convert.ToSingle(drArray[i]["F_InitOy"]);
                        float initOxPx = Convert.ToSingle(drArray[i]["F_InitOxPx"]);
                        float initOyPx = Convert.ToSingle(drArray[i]["F_InitOyPx"]);
                        float initWdPx = Convert.ToSingle(drArray[i]["F_InitWidthPx"]);
                        float initHtPx = Convert.ToSingle(drArray[i]["F_InitHeightPx"]);

                        // Elevation slots run from 0 to 3. A row with F_Order outside the slot
                        // range fails and aborts the read, while the slots already filled keep
                        // their new values.
                        int n = Convert.ToInt32(drArray[i]["F_Order"]);
                        m_ElvImageFile[n] = fn;
                        m_ElvImageOrigin[n] = new PointF(ox, oy);
                        m_ElvImageSize[n] = new Size((int)w, (int)h);
                        m_ElvImageDensity[n] = density;
                        m_ElvInitialDpRatio[n] = ratio;
                        m_ElvInitialDpSize[n] = new SizeF(dpWidth, dpHeight);
                        m_ElvInitialOrigin[n] = new PointF(initOx, initOy);
                        m_ElvInitialOriginPx[n] = new Point((int)initOxPx, (int)initOyPx);
                        m_ElvInitialSizePx[n] = new Size((int)initWdPx, (int)initHtPx);
                    }
                }

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dt != null) dt.Dispose();
                if (xr != null && xr.ReadState != ReadState.Closed) xr.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 画像情報書込
        /// </summary>
        public void WriteImageInfo()
        {
            DataSet ds = null;
            DataTable dt = null;
            DataColumn myColumn = null;
            FileStream fs = null;
            XmlTextWriter xw = null;

            try
            {
                // Rebuilds ImageInfo from the in-memory slots: one row per slot whose image file
                // exists, holding only its file name, with the slot index as F_Order.
                // ReadImageInfo can then rebuild full paths from its own folder.
                ds = new DataSet("Esc");

                dt = new DataTable("ImageInfo");

                /// Type
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Type";
                dt.Columns.Add(myColumn);

                /// FileName
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_FileName";
                dt.Columns.Add(myColumn);

                /// Ox
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Ox";
                dt.Columns.Add(myColumn);

                /// Oy
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Oy";
                dt.Columns.Add(myColumn);

                /// Width
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Width";
                dt.Columns.Add(myColumn);

                /// Height
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Height";
                dt.Columns.Add(myColumn);

                /// Density
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_Density";
                dt.Columns.Add(myColumn);

                /// DP Ratio
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_InitDpRatio";
                dt.Columns.Add(myColumn);

                /// DP Width
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_InitDpWidth";
                dt.Columns.Add(myColumn);

                /// DP Height
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_InitDpHeight";
                dt.Columns.Add(myColumn);

                /// Origin X
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_InitOx";
                dt.Columns.Add(myColumn);

                /// Origin Y
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_InitOy";
                dt.Columns.Add(myColumn);

                /// Origin X Px 
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_InitOxPx";
                dt.Columns.Add(myColumn);

                /// Origin Y Px
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_InitOyPx";
                dt.Columns.Add(myColumn);

                /// Width Px
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_InitWidthPx";
                dt.Columns.Add(myColumn);

                /// Height Px
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.Single");
                myColumn.ColumnName = "F_InitHeightPx";
                dt.Columns.Add(myColumn);


                /// Order
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Order";
                dt.Columns.Add(myColumn);

                /// 平面
                for (int i = 0; i < m_PlanImageFile.Length; i++)
                {
                    // File.Exists returns false for null or empty names, so unused slots write no
                    // row.
                    if (File.Exists(m_PlanImageFile[i]))
                    {
                        DataRow dr = dt.NewRow();
                        dr["F_Type"] = "平面";
                        // Only the file name is stored, not its folder.
                        dr["F_FileName"] = Path.GetFileName(m_PlanImageFile[i]);
                        dr["F_Ox"] = m_PlanImageOrigin[i].X;
                        dr["F_Oy"] = m_PlanImageOrigin[i].Y;
                        dr["F_Width"] = m_PlanImageSize[i].Width;
                        dr["F_Height"] = m_PlanImageSize[i].Height;
                        dr["F_Density"] = m_PlanImageDensity[i];
                        dr["F_InitDpRatio"] = m_PlanInitialDpRatio[i];
                        dr["F_InitDpWidth"] = m_PlanInitialDpSize[i].Width;
                        dr["F_InitDpHeight"] = m_PlanInitialDpSize[i].Height;
                        dr["F_InitOx"] = m_PlanInitialOrigin[i].X;
                        dr["F_InitOy"] = m_PlanInitialOrigin[i].Y;
                        dr["F_InitOxPx"] = m_PlanInitialOriginPx[i].X;
                        dr["F_InitOyPx"] = m_PlanInitialOriginPx[i].Y;
                        dr["F_InitWidthPx"] = m_PlanInitialSizePx[i].Width;
                        dr["F_InitHeightPx"] = m_PlanInitialSizePx[i].Height;
                        // F_Order holds the slot index, which ReadImageInfo uses to put the row
                        // back into the same slot.
                        dr["F_Order"] = i.ToString();
                        dt.Rows.Add(dr);

                    }
                }

                /// 立面
                for (int i = 0; i < m_ElvImageFile.Length; i++)
                {
                    if (File.Exists(m_ElvImageFile[i]))
                    {
                        DataRow dr = dt.NewRow();
                        dr["F_Type"] = "立面";
                        dr["F_FileName"] = Path.GetFileName(m_ElvImageFile[i]);
                        dr["F_Ox"] = m_ElvImageOrigin[i].X;
                        dr["F_Oy"] = m_ElvImageOrigin[i].Y;
                        dr["F_Width"] = m_ElvImageSize[i].Width;
                        dr["F_Height"] = m_ElvImageSize[i].Height;
                        dr["F_Density"] = m_ElvImageDensity[i];
                        dr["F_InitDpRatio"] = m_ElvInitialDpRatio[i];
                        dr["F_InitDpWidth"] = m_ElvInitialDpSize[i].Width;
                        dr["F_InitDpHeight"] = m_ElvInitialDpSize[i].Height;
                        dr["F_InitOx"] = m_ElvInitialOrigin[i].X;
                        dr["F_InitOy"] = m_ElvInitialOrigin[i].Y;
                        dr["F_InitOxPx"] = m_ElvInitialOriginPx[i].X;
                        dr["F_InitOyPx"] = m_ElvInitialOriginPx[i].Y;
                        dr["F_InitWidthPx"] = m_ElvInitialSizePx[i].Width;
                        dr["F_InitHeightPx"] = m_ElvInitialSizePx[i].Height;
                        dr["F_Order"] = i.ToString();
                        dt.Rows.Add(dr);
                    }
                }

                ds.Tables.Add(dt);

                // ファイルに書きだす
                fs = new FileStream(m_ImageInfoFileName, FileMode.Create);
                xw = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));

                // 見やすいようにインデントを付ける
                xw.Formatting = Formatting.Indented;
                // ドキュメントのスタート
                xw.WriteStartDocument();
                ds.WriteXml(xw);
                xw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dt != null) dt.Dispose();
                if (myColumn != null) myColumn.Dispose();
                if (xw != null && xw.WriteState != WriteState.Closed) xw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 共通マスター読込
        /// </summary>
        public void ReadGeneralMaster()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xr = null;

            try
            {
                // アプリケーションフォルダのGeneralMaster.xmlが新しい場合は更新する
                string directoryName = Path.GetDirectoryName(m_GeneralMasterFileName);
                // Keeps the per-user copy current. When it is older than the one installed with
                // the program, it is renamed to a backup named after its own last-write date
                // (GeneralMaster_yyMMdd.xml) and the installed copy is copied over it. A missing
                // copy or folder is created from the installed file.
                string masterName = Application.StartupPath + "\\GeneralMaster.xml";
                if (Directory.Exists(directoryName))
                {
                    if (File.Exists(m_GeneralMasterFileName))
                    {
                        // ローミングのマスターと比較して、設定フォルダにコピーする
                        DateTime lastTime = File.GetLastWriteTime(m_GeneralMasterFileName);
                        // If the installed master is absent, File.GetLastWriteTime returns the
                        // earliest file time, so the per-user copy is not replaced.
                        DateTime lastTime2 = File.GetLastWriteTime(masterName);
                        if (lastTime < lastTime2)
                        {
                            // 現在のマスターファイルを日付付の名前にルネームする
                            string baseName = GetFileNameWithoutExt(m_GeneralMasterFileName);
                            string backName = baseName + "_" + lastTime.ToString("yyMMdd");
                            // The backup path replaces the base name inside the full path, so
                            // every occurrence of "GeneralMaster" in the path gets the date
                            // suffix. An existing backup with the same date is deleted first,
                            // because File.Move does not overwrite.
                            string bakFileName = m_GeneralMasterFileName.Replace(baseName, backName);
                            if (File.Exists(bakFileName)) File.Delete(bakFileName);
                            // The current copy is renamed before the installed file is copied in,
                            // so the older data survives as the backup.
                            File.Move(m_GeneralMasterFileName, bakFileName);

                            // インストールしたマスターファイルをコピーする
                            File.Copy(masterName, m_GeneralMasterFileName, true);
                        }
                    }
                    else
                    {
                        File.Copy(masterName, m_GeneralMasterFileName, true);
                    }
                }
                else
                {
                    // When the Esc folder itself is missing, it is created and the installed
                    // master copied into it.
                    Directory.CreateDirectory(directoryName);
                    File.Copy(masterName, m_GeneralMasterFileName, true);
                }

                ds = new DataSet("Esc");
                fs = new FileStream(m_GeneralMasterFileName, FileMode.Open);
                xr = new XmlTextReader(fs);
                xr.XmlResolver = null;
                string schemaName = Application.StartupPath + "\\GeneralMaster.xsd";
                if (File.Exists(schemaName)) ds.ReadXmlSchema(schemaName);
                ds.ReadXml(xr);
                xr.Close();
                fs.Close();

                // Only the tables present are assigned; a table absent from the file leaves its
                // field unchanged.
                if (ds.Tables.Contains("InsulationGrade")) m_MtInsulationGrade = ds.Tables["InsulationGrade"];
                if (ds.Tables.Contains("Rs")) m_MtRs = ds.Tables["Rs"];
                if (ds.Tables.Contains("Lambda")) m_MtHeatConductivity = ds.Tables["Lambda"];
                if (ds.Tables.Contains("AreaRatio")) m_MtAreaRatio = ds.Tables["AreaRatio"];
                if (ds.Tables.Contains("DirectionCoef")) m_MtDirectionCoef = ds.Tables["DirectionCoef"];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xr != null && xr.ReadState != ReadState.Closed) xr.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 共通マスター書込
        /// </summary>
        public void WriteGeneralMaster()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextWriter xw = null;

            try
            {
                // Writes copies of the five general tables. Any failure is swallowed, including a
                // table that was never loaded. With a null table, Copy fails before the file is
                // opened, so the old file stays as it was.
                ds = new DataSet("Esc");

                // Common
                ds.Tables.Add(m_MtInsulationGrade.Copy());
                ds.Tables.Add(m_MtRs.Copy());
                ds.Tables.Add(m_MtHeatConductivity.Copy());
                ds.Tables.Add(m_MtAreaRatio.Copy());
                ds.Tables.Add(m_MtDirectionCoef.Copy());

                // ファイルに書きだす
                fs = new FileStream(m_GeneralMasterFileName, FileMode.Create);
                xw = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));

                // 見やすいようにインデントを付ける
                xw.Formatting = Formatting.Indented;
                // ドキュメントのスタート
                xw.WriteStartDocument();
                ds.WriteXml(xw);
                xw.Close();
                fs.Close();
            }
            catch
            {
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xw != null && xw.WriteState != WriteState.Closed) xw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 部位マスター読込
        /// </summary>
        public void ReadSkinMaster()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xr = null;

            try
            {
                // アプリケーションフォルダのSkinMaster.xmlが新しい場合は更新する
                string directoryName = Path.GetDirectoryName(m_SkinMasterFileName);
                // Same refresh-and-backup scheme as ReadGeneralMaster, with SkinMaster.xml and the
                // Skin table.
                string masterName = Application.StartupPath + "\\SkinMaster.xml";
                if (Directory.Exists(directoryName))
                {
                    if (File.Exists(m_SkinMasterFileName))
                    {
                        // ローミングのマスターと比較して、設定フォルダにコピーする
                        DateTime lastTime = File.GetLastWriteTime(m_SkinMasterFileName);
                        DateTime lastTime2 = File.GetLastWriteTime(masterName);
                        if (lastTime < lastTime2)
                        {
                            // 現在のマスターファイルを日付付の名前にルネームする
                            string baseName = GetFileNameWithoutExt(m_SkinMasterFileName);
                            string backName = baseName + "_" + lastTime.ToString("yyMMdd");
                            string bakFileName = m_SkinMasterFileName.Replace(baseName, backName);
                            if (File.Exists(bakFileName)) File.Delete(bakFileName);
                            File.Move(m_SkinMasterFileName, bakFileName);

                            // インストールしたマスターファイルをコピーする
                            File.Copy(masterName, m_SkinMasterFileName, true);
                        }
                    }
                    else
                    {
                        File.Copy(masterName, m_SkinMasterFileName, true);
                    }
                }
                else
                {
                    Directory.CreateDirectory(directoryName);
                    File.Copy(masterName, m_SkinMasterFileName, true);
                }

                ds = new DataSet("Esc");
                fs = new FileStream(m_SkinMasterFileName, FileMode.Open);
                xr = new XmlTextReader(fs);
                xr.XmlResolver = null;
                string schemaName = Application.StartupPath + "\\SkinMaster.xsd";
                if (File.Exists(schemaName)) ds.ReadXmlSchema(schemaName);
                ds.ReadXml(xr);
                xr.Close();
                fs.Close();

                // Only the Skin table is taken; m_MtSkin keeps its old value if the file has none.
                if (ds.Tables.Contains("Skin")) m_MtSkin = ds.Tables["Skin"];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xr != null && xr.ReadState != ReadState.Closed) xr.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// スキンマスター書込
        /// </summary>
        public void WriteSkinMaster()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextWriter xw = null;

            try
            {
                ds = new DataSet("Esc");
                // Errors are swallowed as in WriteGeneralMaster; a null m_MtSkin fails before the
                // file is opened, leaving the old file untouched.
                ds.Tables.Add(m_MtSkin.Copy());

                // ファイルに書きだす
                fs = new FileStream(m_SkinMasterFileName, FileMode.Create);
                xw = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));

                // 見やすいようにインデントを付ける
                xw.Formatting = Formatting.Indented;
                // ドキュメントのスタート
                xw.WriteStartDocument();
                ds.WriteXml(xw);
                xw.Close();
                fs.Close();
            }
            catch
            {
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xw != null && xw.WriteState != WriteState.Closed) xw.Close();
                if (fs != null) fs.Close();
            }
        }


        /// <summary>
        /// 開口部マスター読込
        /// </summary>
        public void ReadFixtureMaster()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xr = null;

            try
            {
                // アプリケーションフォルダのFixtureMaster.xmlが新しい場合は更新する
                string directoryName = Path.GetDirectoryName(m_FixtureMasterFileName);
                // Same refresh-and-backup scheme, with FixtureMaster.xml and the Fixture table.
                string masterName = Application.StartupPath + "\\FixtureMaster.xml";
                if (Directory.Exists(directoryName))
                {
                    if (File.Exists(m_FixtureMasterFileName))
                    {
                        // ローミングのマスターと比較して、設定フォルダにコピーする
                        DateTime lastTime = File.GetLastWriteTime(m_FixtureMasterFileName);
                        DateTime lastTime2 = File.GetLastWriteTime(masterName);
                        if (lastTime < lastTime2)
                        {
                            // 現在のマスターファイルを日付付の名前にルネームする
                            string baseName = GetFileNameWithoutExt(m_FixtureMasterFileName);
                            string backName = baseName + "_" + lastTime.ToString("yyMMdd");
                            string bakFileName = m_FixtureMasterFileName.Replace(baseName, backName);
                            if (File.Exists(bakFileName)) File.Delete(bakFileName);
                            File.Move(m_FixtureMasterFileName, bakFileName);

                            // インストールしたマスターファイルをコピーする
                            File.Copy(masterName, m_FixtureMasterFileName, true);
                        }
                    }
                    else
                    {
                        File.Copy(masterName, m_FixtureMasterFileName, true);
                    }
                }
                else
                {
                    Directory.CreateDirectory(directoryName);
                    File.Copy(masterName, m_FixtureMasterFileName, true);
                }

                ds = new DataSet("Esc");
                fs = new FileStream(m_FixtureMasterFileName, FileMode.Open);
                xr = new XmlTextReader(fs);
                xr.XmlResolver = null;
                string schemaName = Application.StartupPath + "\\FixtureMaster.xsd";
                if (File.Exists(schemaName)) ds.ReadXmlSchema(schemaName);
                ds.ReadXml(xr);
                xr.Close();
                fs.Close();

                // Only the Fixture table is taken; m_MtFixture keeps its old value if the file has
                // none.
                if (ds.Tables.Contains("Fixture")) m_MtFixture = ds.Tables["Fixture"];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xr != null && xr.ReadState != ReadState.Closed) xr.Close();
                if (fs != null) fs.Close();
            }
        }


        /// <summary>
        /// 開口部マスター書込
        /// </summary>
        public void WriteFixtureMaster()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextWriter xw = null;

            try
            {
                ds = new DataSet("Esc");
                // Unlike the skin and general masters, failures here are rethrown as
                // ApplicationException.
                ds.Tables.Add(m_MtFixture.Copy());

                // ファイルに書きだす
                fs = new FileStream(m_FixtureMasterFileName, FileMode.Create);
                xw = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));

                // 見やすいようにインデントを付ける
                xw.Formatting = Formatting.Indented;
                // ドキュメントのスタート
                xw.WriteStartDocument();
                ds.WriteXml(xw);
                xw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xw != null && xw.WriteState != WriteState.Closed) xw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// パレット読込
        /// </summary>
        public void ReadPalette()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xr = null;

            try
            {
                ds = new DataSet("Esc");

                // ファイルの存在判定
                string directoryName = Path.GetDirectoryName(m_PaletteFileName);
                string masterName = Application.StartupPath + "\\Palette.xml";
                // Palette.xml is copied from the install folder only when the per-user copy is
                // missing; unlike the masters, it is never refreshed by date.
                if (Directory.Exists(directoryName))
                {
                    if (!File.Exists(m_PaletteFileName))
                    {
                        File.Copy(masterName, m_PaletteFileName, true);
                    }
                }
                else
                {
                    Directory.CreateDirectory(directoryName);
                    File.Copy(masterName, m_PaletteFileName, true);
                }


                fs = new FileStream(m_PaletteFileName, FileMode.Open);
                xr = new XmlTextReader(fs);
                xr.XmlResolver = null;
                ds.ReadXml(xr);
                xr.Close();
                fs.Close();

                // The file must contain a Palette table whose rows carry F_Object, the three
                // colour bytes, an F_Style DashStyle name, F_Width and F_DisplayWidth. One bad row
                // stops the read after the earlier rows were appended.
                DataTable dt = ds.Tables["Palette"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    string layer = dr["F_Object"].ToString();
                    string color = dr["F_Color"].ToString();
                    byte r = Convert.ToByte(dr["F_R"]);
                    byte g = Convert.ToByte(dr["F_G"]);
                    byte b = Convert.ToByte(dr["F_B"]);
                    // F_Style is parsed by enum name, so it expects text such as "Dash" or
                    // "Solid".
                    DashStyle style = (DashStyle)Enum.Parse(typeof(DashStyle), dr["F_Style"].ToString());
                    float width = Convert.ToSingle(dr["F_Width"]);
                    float dispWd = Convert.ToSingle(dr["F_DisplayWidth"]);

                    // Each row becomes a Palette. Duplicates are not checked, so reading twice
                    // doubles the list.
                    Palette pl = new Palette(layer, r, g, b, style, width, dispWd);
                    m_Palettes.Add(pl);
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xr != null && xr.ReadState != ReadState.Closed) xr.Close();
                if (fs != null) fs.Close();
            }
        }


        // 個人設定 =======================================================================

        /// <summary>
        /// 個人設定読込
        /// </summary>
        public void ReadConfig()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xr = null;

            try
            {
                ds = new DataSet("Esc");

                // ファイルの存在判定
                string fileName = m_ConfigFileName;
                string directoryName = Path.GetDirectoryName(fileName);
                string masterName = Application.StartupPath + "\\Config.xml";
                // Config.xml is seeded from the install folder when missing and then read. The
                // file must contain a Config table, or the read fails.
                if (Directory.Exists(directoryName))
                {
                    if (!File.Exists(fileName))
                    {
                        File.Copy(masterName, fileName, true);
                    }
                }
                else
                {
                    Directory.CreateDirectory(directoryName);
                    File.Copy(masterName, fileName, true);
                }


                fs = new FileStream(fileName, FileMode.Open);
                xr = new XmlTextReader(fs);
                xr.XmlResolver = null;
                ds.ReadXml(xr);
                xr.Close();
                fs.Close();

                // Only the first row is used, and each column is optional: a missing column or a
                // DBNull cell keeps the field's current value.
                if (ds.Tables["Config"].Rows.Count > 0)
                {
                    // 会社・住宅事務所
                    if (ds.Tables["Config"].Columns.Contains("F_CompanyName"))
                    {
                        if (ds.Tables["Config"].Rows[0]["F_CompanyName"] != System.DBNull.Value)
                            // 会社名が未入力の場合は、会社名をNullにしてからファイルにアップするのでシステム的にはDBNullを判定する
                            m_MyCompanyName = ds.Tables["Config"].Rows[0]["F_CompanyName"].ToString();
                    }
                    if (ds.Tables["Config"].Columns.Contains("F_CompanyAddress"))
                    {
                        if (ds.Tables["Config"].Rows[0]["F_CompanyAddress"] != System.DBNull.Value)
                            m_MyCompanyAddress = ds.Tables["Config"].Rows[0]["F_CompanyAddress"].ToString();
                    }
                    if (ds.Tables["Config"].Columns.Contains("F_CompanyPhone"))
                    {
                        if (ds.Tables["Config"].Rows[0]["F_CompanyPhone"] != System.DBNull.Value)
                            m_MyCompanyPhone = ds.Tables["Config"].Rows[0]["F_CompanyPhone"].ToString();
                    }
                    if (ds.Tables["Config"].Columns.Contains("F_CompanyUrl"))
                    {
                        if (ds.Tables["Config"].Rows[0]["F_CompanyUrl"] != System.DBNull.Value)
                            m_MyCompanyUrl = ds.Tables["Config"].Rows[0]["F_CompanyUrl"].ToString();
                    }

                    if (ds.Tables["Config"].Columns.Contains("F_User"))
                    {
                        if (ds.Tables["Config"].Rows[0]["F_User"] != System.DBNull.Value)
                            m_MyName = ds.Tables["Config"].Rows[0]["F_User"].ToString();
                    }
                    if (ds.Tables["Config"].Columns.Contains("F_OfficeInfo"))
                    {
                        if (ds.Tables["Config"].Rows[0]["F_OfficeInfo"] != System.DBNull.Value)
                            m_MyOfficeInfo = ds.Tables["Config"].Rows[0]["F_OfficeInfo"].ToString();
                    }
                    if (ds.Tables["Config"].Columns.Contains("F_ArchitectInfo"))
                    {
                        if (ds.Tables["Config"].Rows[0]["F_ArchitectInfo"] != System.DBNull.Value)
                            m_MyArchitectInfo = ds.Tables["Config"].Rows[0]["F_ArchitectInfo"].ToString();
                    }

                    // 設計情報
                    if (ds.Tables["Config"].Columns.Contains("F_JobFolder"))
                    {
                        if (ds.Tables["Config"].Rows[0]["F_JobFolder"] != System.DBNull.Value)
                        {
                            m_JobFolder = ds.Tables["Config"].Rows[0]["F_JobFolder"].ToString();
                        }
                    }


                    // フォント
                    if (ds.Tables["Config"].Columns.Contains("F_TextSize"))
                    {

                        // A numeric text size replaces DrawingFont with a new font of that many
                        // millimetres; non-numeric text keeps the current font.
                        if (ds.Tables["Config"].Rows[0]["F_TextSize"] != System.DBNull.Value)
                            if (Information.IsNumeric(ds.Tables["Config"].Rows[0]["F_TextSize"]))
                                m_DrawingFont = new Font("ＭＳ ゴシック", Convert.ToSingle(ds.Tables["Config"].Rows[0]["F_TextSize"]), GraphicsUnit.Millimeter);
                    }

                    // 最近使ったファイル
                    if (ds.Tables["Config"].Columns.Contains("F_RecentFile2"))
                    {
                        // Recent files are read oldest first (2, 1, 0), so the newest ends up last
                        // in m_RecentFiles. Files that no longer exist, or are already listed, are
                        // skipped.
                        if (ds.Tables["Config"].Rows[0]["F_RecentFile2"] != System.DBNull.Value)
                        {
                            string f = ds.Tables["Config"].Rows[0]["F_RecentFile2"].ToString();
                            if (File.Exists(f) && !m_RecentFiles.Contains(f)) m_RecentFiles.Add(f);
                        }
                    }

                    if (ds.Tables["Config"].Columns.Contains("F_RecentFile1"))
                    {
                        if (ds.Tables["Config"].Rows[0]["F_RecentFile1"] != System.DBNull.Value)
                        {
                            string f = ds.Tables["Config"].Rows[0]["F_RecentFile1"].ToString();
                            if (File.Exists(f) && !m_RecentFiles.Contains(f)) m_RecentFiles.Add(f);
                        }
                    }

                    if (ds.Tables["Config"].Columns.Contains("F_RecentFile0"))
                    {
                        if (ds.Tables["Config"].Rows[0]["F_RecentFile0"] != System.DBNull.Value)
                        {
                            string f = ds.Tables["Config"].Rows[0]["F_RecentFile0"].ToString();
                            if (File.Exists(f) && !m_RecentFiles.Contains(f)) m_RecentFiles.Add(f);
                        }
                    }

                    // 最近使った出力フォルダ
                    if (ds.Tables["Config"].Columns.Contains("F_RecentOutputFolder"))
                    {
                        if (ds.Tables["Config"].Rows[0]["F_RecentOutputFolder"] != System.DBNull.Value)
                        {
                            string folder = ds.Tables["Config"].Rows[0]["F_RecentOutputFolder"].ToString();
                            // A saved output folder is used only if it still exists; otherwise the
                            // desktop default stays.
                            if (Directory.Exists(folder)) m_RecentOutputFolder = folder;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xr != null && xr.ReadState != ReadState.Closed) xr.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// 個人設定保存
        /// </summary>
        public void WriteConfig()
        {
            DataSet ds = null;
            DataTable dt = null;
            DataColumn myColumn = null;
            DataRow dr = null;
            FileStream fs = null;
            XmlTextWriter xw = null;

            try
            {
                ds = new DataSet("Esc");
                dt = new DataTable("Config");

                // 会社・住宅事務所
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_CompanyName";
                dt.Columns.Add(myColumn);

                // 会社・住宅事務所
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_CompanyAddress";
                dt.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_CompanyPhone";
                dt.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_CompanyUrl";
                dt.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_User";
                dt.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_OfficeInfo";
                dt.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_ArchitectInfo";
                dt.Columns.Add(myColumn);

                // 設計情報
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_JobFolder";
                dt.Columns.Add(myColumn);

                // フォント
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_TextSize";
                dt.Columns.Add(myColumn);

                // 最近使ったファイル
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_RecentFile0";
                dt.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_RecentFile1";
                dt.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_RecentFile2";
                dt.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_RecentOutputFolder";
                dt.Columns.Add(myColumn);

                // Empty job fields are written as empty strings. ReadConfig ignores only DBNull,
                // so an empty string is read back as empty.
                dr = dt.NewRow();
                dr["F_CompanyName"] = m_MyCompanyName;
                dr["F_CompanyAddress"] = m_MyCompanyAddress;
                dr["F_CompanyPhone"] = m_MyCompanyPhone;
                dr["F_CompanyUrl"] = m_MyCompanyUrl;
                dr["F_User"] = m_MyName;
                dr["F_OfficeInfo"] = m_MyOfficeInfo;
                dr["F_ArchitectInfo"] = m_MyArchitectInfo;
                dr["F_JobFolder"] = m_JobFolder;
                // The font size is saved as text in the font's own unit, which is millimetres for
                // the fonts this class creates.
                dr["F_TextSize"] = m_DrawingFont.Size.ToString();
                // The newest three recent files, taken from the end of the list, become
                // F_RecentFile0 to F_RecentFile2. With fewer files, the later columns stay DBNull.
                if (m_RecentFiles.Count > 0) dr["F_RecentFile0"] = m_RecentFiles[m_RecentFiles.Count - 1];
                if (m_RecentFiles.Count > 1) dr["F_RecentFile1"] = m_RecentFiles[m_RecentFiles.Count - 2];
                if (m_RecentFiles.Count > 2) dr["F_RecentFile2"] = m_RecentFiles[m_RecentFiles.Count - 3];
                if (Directory.Exists(m_RecentOutputFolder)) dr["F_RecentOutputFolder"] = m_RecentOutputFolder;
                else dr["F_RecentOutputFolder"] = string.Empty;
                dt.Rows.Add(dr);

                ds.Tables.Add(dt);
                // ファイルに書きだす
                fs = new FileStream(m_ConfigFileName, FileMode.Create);
                xw = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));

                // 見やすいようにインデントを付ける
                xw.Formatting = Formatting.Indented;
                // ドキュメントのスタート
                xw.WriteStartDocument();
                ds.WriteXml(xw);
                xw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dt != null) dt.Dispose();
                if (myColumn != null) myColumn.Dispose();
                if (xw != null && xw.WriteState != WriteState.Closed) xw.Close();
                if (fs != null) fs.Close();
            }
        }


        /// <summary>
        /// セットアップ読込
        /// </summary>
        public static void ReadSetup()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xr = null;

            try
            {
                ds = new DataSet("Esc");

                // ファイルの存在判定
                string fileName = m_SetupFileName;
                string directoryName = Path.GetDirectoryName(fileName);
                string masterName = Application.StartupPath + "\\Setup.xml";
                // If Setup.xml exists, it is read. If not, it is copied from the install folder
                // but not read on this call, so the static values stay as they are until the next
                // call. Every failure is swallowed.
                if (Directory.Exists(directoryName))
                {
                    if (File.Exists(fileName))
                    {
                        fs = new FileStream(fileName, FileMode.Open);
                        xr = new XmlTextReader(fs);
                        xr.XmlResolver = null;
                        ds.ReadXml(xr);
                        xr.Close();
                        fs.Close();

                        // F_Edition is written by WriteSetup but not read here; Edition always
                        // comes from ProductsCode.
                        if (ds.Tables.Contains("Setup"))
                        {
                            if (ds.Tables["Setup"].Rows.Count > 0)
                            {
                                if (ds.Tables["Setup"].Columns.Contains("F_SetupDate"))
                                {
                                    if (ds.Tables["Setup"].Rows[0]["F_SetupDate"] != System.DBNull.Value)
                                        m_SetupDate = ds.Tables["Setup"].Rows[0]["F_SetupDate"].ToString();
                                }

                                if (ds.Tables["Setup"].Columns.Contains("F_SetupPath"))
                                {
                                    if (ds.Tables["Setup"].Rows[0]["F_SetupPath"] != System.DBNull.Value)
                                        m_SetupPath = ds.Tables["Setup"].Rows[0]["F_SetupPath"].ToString();
                                }

                                if (ds.Tables["Setup"].Columns.Contains("F_SerialCode"))
                                {
                                    if (ds.Tables["Setup"].Rows[0]["F_SerialCode"] != System.DBNull.Value)
                                        m_SerialCode = ds.Tables["Setup"].Rows[0]["F_SerialCode"].ToString();
                                }

                                if (ds.Tables["Setup"].Columns.Contains("F_LicenseKey"))
                                {
                                    if (ds.Tables["Setup"].Rows[0]["F_LicenseKey"] != System.DBNull.Value)
                                        m_LicenseKey = ds.Tables["Setup"].Rows[0]["F_LicenseKey"].ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        File.Copy(masterName, fileName, true);
                    }
                }
                else
                {
                    Directory.CreateDirectory(directoryName);
                    File.Copy(masterName, fileName, true);
                }
            }
            catch
            {
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xr != null && xr.ReadState != ReadState.Closed) xr.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// セットアップ保存
        /// </summary>
        public static void WriteSetup()
        {
            // Any failure while writing is swallowed, so callers get no signal that the save did
            // not happen.
            DataSet ds = new DataSet("Esc");
            DataTable dt = new DataTable("Setup");
            DataColumn myColumn = null;
            DataRow dr = null;
            FileStream fs = null;
            XmlTextWriter xw = null;

            try
            {

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_SetupDate";
                dt.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_SetupPath";
                dt.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_Edition";
                dt.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_SerialCode";
                dt.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_LicenseKey";
                dt.Columns.Add(myColumn);

                dr = dt.NewRow();
                dr["F_SetupDate"] = m_SetupDate;
                dr["F_SetupPath"] = m_SetupPath;
                // Edition is derived from ProductsCode at write time. m_ExpirationDate and
                // m_OfflineCode are not part of this file.
                dr["F_Edition"] = Edition;
                dr["F_SerialCode"] = m_SerialCode;
                dr["F_LicenseKey"] = m_LicenseKey;
                dt.Rows.Add(dr);

                ds.Tables.Add(dt);
                // ファイルに書きだす
                fs = new FileStream(m_SetupFileName, FileMode.Create);
                xw = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));

                // 見やすいようにインデントを付ける
                xw.Formatting = Formatting.Indented;
                // ドキュメントのスタート
                xw.WriteStartDocument();
                ds.WriteXml(xw);
                xw.Close();
                fs.Close();
            }
            catch
            {
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dt != null) dt.Dispose();
                if (myColumn != null) myColumn.Dispose();
                if (xw != null && xw.WriteState != WriteState.Closed) xw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// セットアップ情報削除
        /// </summary>
        public static void DeleteSetup()
        {
            try
            {
                // Removes only the setup file; the static values in memory are not cleared.
                if (File.Exists(m_SetupFileName)) File.Delete(m_SetupFileName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// プロファイル読込
        /// </summary>
        public static void ReadProfile()
        {
            DataSet ds = null;
            FileStream fs = null;
            XmlTextReader xr = null;

            try
            {
                ds = new DataSet("Esc");

                // ファイルの存在判定
                if (File.Exists(m_ProfileFileName))
                {
                    fs = new FileStream(m_ProfileFileName, FileMode.Open);
                    xr = new XmlTextReader(fs);
                    xr.XmlResolver = null;
                    ds.ReadXml(xr);
                    xr.Close();
                    fs.Close();

                    // Reads F_OfflineCode from the first Profile row when the file exists. No seed
                    // file is copied, and every failure is swallowed, leaving m_OfflineCode
                    // unchanged.
                    if (ds.Tables["Profile"].Rows.Count > 0)
                    {
                        if (ds.Tables["Profile"].Columns.Contains("F_OfflineCode"))
                        {
                            if (ds.Tables["Profile"].Rows[0]["F_OfflineCode"] != System.DBNull.Value)
                                m_OfflineCode = ds.Tables["Profile"].Rows[0]["F_OfflineCode"].ToString();
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (xr != null && xr.ReadState != ReadState.Closed) xr.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// プロファイル保存
        /// </summary>
        public static void WriteProfile()
        {
            DataSet ds = new DataSet("Esc");
            DataTable dt = new DataTable("Profile");
            DataColumn myColumn = null;
            DataRow dr = null;
            FileStream fs = null;
            XmlTextWriter xw = null;

            try
            {
                myColumn = new DataColumn();
                myColumn.DataType = System.Type.GetType("System.String");
                myColumn.ColumnName = "F_OfflineCode";
                dt.Columns.Add(myColumn);

                dr = dt.NewRow();
                dr["F_OfflineCode"] = m_OfflineCode;
                dt.Rows.Add(dr);

                ds.Tables.Add(dt);
                // ファイルに書きだす
                string directoryName = Path.GetDirectoryName(m_ProfileFileName);
                // The folder is created here if missing, because no read step seeds Profile.xml.
                if (!Directory.Exists(directoryName)) Directory.CreateDirectory(directoryName);

                fs = new FileStream(m_ProfileFileName, FileMode.Create);
                xw = new XmlTextWriter(fs, Encoding.GetEncoding("Shift-JIS"));

                // 見やすいようにインデントを付ける
                xw.Formatting = Formatting.Indented;
                // ドキュメントのスタート
                xw.WriteStartDocument();
                ds.WriteXml(xw);
                xw.Close();
                fs.Close();
            }
            catch
            {
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dt != null) dt.Dispose();
                if (myColumn != null) myColumn.Dispose();
                if (xw != null && xw.WriteState != WriteState.Closed) xw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// プロファイル削除
        /// </summary>
        public static void DeleteProfile()
        {
            try
            {
                // Removes Profile.xml only; m_OfflineCode in memory keeps its value.
                if (File.Exists(m_ProfileFileName)) File.Delete(m_ProfileFileName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// アップデータの有無
        /// </summary>
        /// <returns></returns>
        public static bool ExistNewVersion()
        {
            Stream stream = null;
            StreamReader sr = null;

            try
            {
                // Returns false at once when no network is available. Otherwise the executable's
                // last write time in UTC, plus nine hours, stands for the running build, and the
                // fetched page is compared with it.
                if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()) return false;

                // EXE最終更新日付
                DateTime serverTime = File.GetLastWriteTimeUtc(System.Reflection.Assembly.GetExecutingAssembly().Location);
                // UTC時刻に9時間を足す
                serverTime = serverTime + new TimeSpan(9,0,0);


                string installerURL = "https://update.example/";

                // ページの取得
                WebClient wc = new WebClient();
                stream = wc.OpenRead(installerURL);
                sr = new StreamReader(stream, Encoding.UTF8);

                // Reads the page line by line, looking for the first line that contains "Escape_"
                // followed by at least six characters, taken as yyMMdd with the year 2000 + yy.
                while (!(sr.Peek() == -1))
                {
                    // Each line is trimmed before it is searched.
                    string s = sr.ReadLine().Trim();
                    int ind = s.IndexOf("Escape_");
                    if (ind != -1)
                    {
                        // The date starts 7 characters after the match, because "Escape_" is 7
                        // characters long.
                        string s2 = s.Substring(ind + 7);
                        if (s2.Length >= 6)
                        {
                            string str = s.Substring(ind + 7, 6);
                            int yr = Convert.ToInt32("20" + str.Substring(0, 2));
                            int mo = Convert.ToInt32(str.Substring(2, 2));
                            int dy = Convert.ToInt32(str.Substring(4, 2));
                            // Only the first such date is compared: a later date returns true;
                            // otherwise the loop stops and false is returned. A malformed date
                            // throws, and the catch then returns false.
                            DateTime netTime = new DateTime(yr, mo, dy);

                            // 現行バージョンより大きい場合
                            if (netTime > serverTime) return true;
                            break;

                        }

                    }
                }

                return false;
            }
            catch
            {
                // Every failure, from the network or from parsing, is treated as no update being
                // available.
                return false;
            }
            finally
            {
                if (stream != null) stream.Close();
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// 用紙サイズを返す
        /// </summary>
        /// <param name="paper"></param>
        /// <returns></returns>
        public static SizeF GetPaperSize(string paper)
        {
            // Find returns null for a name not in the list, and reading Size from null then throws
            // a NullReferenceException. paper must therefore be one of A0 to A4 or B0 to B5.
            Paper pr = m_PaperList.Find(pp => pp.Name == paper);
            return pr.Size;
        }

        /// <summary>
        /// ファイルより画像イメージを取得
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static Image GetImageFromFile(string fileName)
        {
            try
            {
                // Returns null for a missing file; otherwise the image is built from a read-only
                // stream, which is then closed.
                if (!File.Exists(fileName)) return null;

                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                Image image = Image.FromStream(fs);
                fs.Close();
                return image;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 並べ替えリスト
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="separator"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public static List<string> GetSortedList(List<string> lst, char separator, SortOrder sortOrder = SortOrder.Ascending)
        {
            // Sorts items that end in a numeric suffix after separator by number rather than by
            // text. The suffix is padded to four digits for the sort and restored afterwards. With
            // '-' and {"N-10", "N-2"}, the padded "N-0010" and "N-0002" sort to give {"N-2",
            // "N-10"}. Items that do not split into exactly two parts, or whose suffix is not
            // numeric, are sorted as they are.
            List<string> list = new List<string>();
            for (int i = 0; i < lst.Count; i++)
            {
                string[] s = lst[i].Split(separator);
                if (s.Length == 2 && Information.IsNumeric(s[1]))
                {
                    int cnt = Convert.ToInt32(s[1]);
                    list.Add(s[0] + separator + cnt.ToString("0000"));
                }
                else
                {
                    list.Add(lst[i]);
                }
            }

            // The padded strings are sorted with the default string comparer.
            list.Sort();

            // Descending order is the ascending result reversed.
            if (sortOrder == SortOrder.Descending) list.Reverse();

            for (int i = 0; i < list.Count; i++)
            {
                string[] s = list[i].Split(separator);
                if (s.Length == 2 && Information.IsNumeric(s[1]))
                {
                    int cnt = Convert.ToInt32(s[1]);
                    // The suffix is restored as a plain number, so an input of "N-007" comes back
                    // as "N-7".
                    list[i] = s[0] + separator + cnt.ToString();
                }
            }

            return list;
        }

        /// <summary>
        ///　位置を返す
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="pointObj"></param>
        /// <returns></returns>
        public static string GetPointLocation(DrawingPanel dp, PointObject pointObj, bool isReverse = false)
        {
            // Delegates to the PointF overload with the object's Point.
            return GetPointLocation(dp, pointObj.Point, isReverse);
        }

        /// <summary>
        /// 位置を返す
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static string GetPointLocation(DrawingPanel dp, PointF point, bool isReverse = false)
        {
            // Returns "X label,Y label", each being the nearest named base line plus any offset.
            string[] bs = GetNearBaseLine(dp, point, isReverse);
            return bs[0] + "," + bs[1];
        }

        /// <summary>
        /// 線分の基準線表記
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="line"></param>
        /// <param name="isReverse"></param>
        /// <returns></returns>
        public static string GetLineLocation(DrawingPanel dp, LineObject line, bool isReverse = false)
        {
            // Joins the line's position and its range with '-', for example "Y05-X00～X10" for a
            // horizontal line on Y05 running between X00 and X10.
            string s1 = GetLinePosition(dp, line, isReverse);
            string s2 = GetLineRange(dp, line, isReverse);
            return s1 + "-" + s2;
        }

        /// <summary>
        /// 線分の位置
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="line"></param>
        /// <param name="isReverse"></param>
        /// <returns></returns>
        public static string GetLinePosition(DrawingPanel dp, LineObject line, bool isReverse)
        {
            string[] bs = GetNearBaseLine(dp, line.Start, isReverse);
            // A horizontal line is located by its Y label and any other line by its X label, both
            // taken from its start point.
            if (line.IsHorizontal) return bs[1];
            else return bs[0];
        }

        /// <summary>
        /// 線分の範囲
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="line"></param>
        /// <param name="isReverse"></param>
        /// <returns></returns>
        public static string GetLineRange(DrawingPanel dp, LineObject line, bool isReverse)
        {
            // The range runs from the label at the left end to the label at the right end: X
            // labels for horizontal lines, Y labels otherwise. isReverse swaps the two ends.
            string[] bs1 = GetNearBaseLine(dp, line.Left, isReverse);
            string[] bs2 = GetNearBaseLine(dp, line.Right, isReverse);

            if (!isReverse)
            {
                if (line.IsHorizontal) return bs1[0] + "～" + bs2[0];
                else return bs1[1] + "～" + bs2[1];
            }
            else
            {
                if (line.IsHorizontal) return bs2[0] + "～" + bs1[0];
                else return bs2[1] + "～" + bs1[1];
            }
        }

        /// <summary>
        /// 基準線位置の取得、isReverseで並び順を逆にする
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="point"></param>
        /// <param name="isReverse"></param>
        /// <returns></returns>
        public static string[] GetNearBaseLine(DrawingPanel dp, PointF point, bool isReverse = false)
        {
            // Horizontal named base lines supply the Y label through their Sy; all other named
            // lines supply the X label through their Sx. The nearest line wins, and on a tie the
            // first in sort order is kept because the test is strictly less. A point off the line
            // gets a signed offset rounded to whole units: 90 past line Y05 at 910 gives "Y05+90",
            // or "Y05-90" with isReverse. With no named lines, both labels are empty.
            List<LineObject> xbls = new List<LineObject>();
            List<LineObject> ybls = new List<LineObject>();

            for (int i = 0; i < dp.BaseLines.Count; i++)
            {
                if (dp.BaseLines[i].Name != string.Empty)
                {
                    LineObject bl = dp.BaseLines[i];
                    // Every named line that is not horizontal goes to the X-label list, whatever
                    // its direction.
                    if (bl.IsHorizontal) xbls.Add(bl);
                    else ybls.Add(bl);
                }
            }

            LineSortComparer lsc = new LineSortComparer();
            // isReverse both sorts the lines in descending order and flips the sign of the offset.
            if (isReverse) lsc.SortOrder = SortOrder.Descending;

            xbls.Sort(lsc);
            ybls.Sort(lsc);

            string sX = string.Empty;
            string sY = string.Empty;
            float distX = float.MaxValue;
            float distY = float.MaxValue;

            for (int i = 0; i < xbls.Count; i++)
            {
                if (Math.Abs(point.Y - xbls[i].Sy) < distY)
                {
                    distY = Math.Abs(point.Y - xbls[i].Sy);
                    // A point exactly on the line gets the bare name with no offset.
                    if (point.Y == xbls[i].Sy) sY = xbls[i].Name;
                    else if (point.Y > xbls[i].Sy)
                    {
                        if (!isReverse) sY = xbls[i].Name + "+" + (point.Y - xbls[i].Sy).ToString("0");
                        else sY = xbls[i].Name + "-" + (point.Y - xbls[i].Sy).ToString("0");
                    }
                    else
                    {
                        if (!isReverse) sY = xbls[i].Name + "-" + (xbls[i].Sy - point.Y).ToString("0");
                        else sY = xbls[i].Name + "+" + (xbls[i].Sy - point.Y).ToString("0");
                    }
                }
            }

            // The X label is found by the same scan against each line's Sx.
            for (int i = 0; i < ybls.Count; i++)
            {
                if (Math.Abs(point.X - ybls[i].Sx) < distX)
                {
                    distX = Math.Abs(point.X - ybls[i].Sx);
                    if (point.X == ybls[i].Sx) sX = ybls[i].Name;
                    else if (point.X > ybls[i].Sx)
                    {
                        if (!isReverse) sX = ybls[i].Name + "+" + (point.X - ybls[i].Sx).ToString("0");
                        else sX = ybls[i].Name + "-" + (point.X - ybls[i].Sx).ToString("0");
                    }
                    else
                    {
                        if (!isReverse) sX = ybls[i].Name + "-" + (ybls[i].Sx - point.X).ToString("0");
                        else sX = ybls[i].Name + "+" + (ybls[i].Sx - point.X).ToString("0");
                    }
                }
            }

            // The X label comes first, then the Y label.
            return new string[] { sX, sY };
        }

        /// <summary>
        /// 図心の位置取得
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="polygon"></param>
        /// <returns></returns>
        public static string GetPolygonLocation(DrawingPanel dp, PolygonObject polygon)
        {
            string location = string.Empty;
            // Needs all four sides, otherwise it returns an empty string. The bottom edge and the
            // left edge are rebuilt as straight lines from the side positions, and their ranges
            // are joined with "間", such as "X00～X10間, Y00～Y05間".
            if (polygon.LeftSide != null && polygon.RightSide != null && polygon.BottomSide != null && polygon.TopSide != null)
            {
                LineObject ln1 = new LineObject(new PointF(polygon.LeftSide.Sx, polygon.BottomSide.Sy),
                    new PointF(polygon.RightSide.Sx, polygon.BottomSide.Sy));
                LineObject ln2 = new LineObject(new PointF(polygon.LeftSide.Sx, polygon.BottomSide.Sy),
                    new PointF(polygon.LeftSide.Sx, polygon.TopSide.Sy));
                string str1 = GetLineRange(dp, ln1, false);
                string str2 = GetLineRange(dp, ln2, false);
                location = str1 + "間, " + str2 + "間";
            }

            return location;
        }


        /// <summary>
        /// コンボリスト
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="isDropDownList"></param>
        /// <returns></returns>
        public static string GetFgComboList(List<string> lst, bool isDropDownList)
        {
            StringBuilder sb = new StringBuilder();
            // A list that is not a drop-down list starts with an empty choice, written as a
            // leading '|'. {"A", "B"} gives "|A|B", or "A|B" as a drop-down list.
            if (!isDropDownList) sb.Append("|");

            for (int i = 0; i < lst.Count; i++)
            {
                sb.Append(lst[i]);
                if (i < lst.Count - 1) sb.Append("|");
            }

            return sb.ToString();
        }

        /// <summary>
        /// コンボボックス項目設定
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="field"></param>
        /// <param name="filter"></param>
        /// <param name="sort"></param>
        /// <param name="isDropDownList"></param>
        public static string GetFgComboList(DataTable dt, string field, string filter, string sort, bool isDropDownList)
        {
            // Builds the same '|' format from the distinct values of field in the selected rows,
            // in sort order; with no table the result is empty. Three distinct rows A, B, C give
            // "|A|B|C" when isDropDownList is false.
            StringBuilder sb = new StringBuilder();
            if (dt != null)
            {
                List<string> lst = new List<string>();
                if (!isDropDownList) lst.Add("|");
                DataRow[] drs = dt.Select(filter, sort, DataViewRowState.CurrentRows);
                for (int i = 0; i < drs.Length; i++)
                {
                    string s = drs[i][field].ToString();
                    if (!lst.Contains(s))
                    {
                        lst.Add(s);
                        if (i < drs.Length - 1) lst.Add("|");
                    }
                }

                for (int i = 0; i < lst.Count; i++)
                {
                    sb.Append(lst[i]);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 数値の丸め（10進数で）10進数で各位以下を指定し、符号付き数値の四捨五入を行う
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimals"></param>
        /// <returns></returns>
        public static decimal RoundValue(decimal value, int decimals)
        {
            if (decimals >= 0)
            {
                // Rounds halves away from zero: 2.345 to two places gives 2.35, and −2.5 to no
                // places gives −3. The default banker's rounding would give 2.34 and −2.
                return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
            }
            else
            {
                int wkDec = -decimals;
                // With negative decimals the value is scaled down by 10^-decimals and rounded to
                // a whole number. For example, 1234.5 with -2 gives 12.345 → 12 → 1200.
                decimal wkValue = value / (decimal)(Math.Pow(10, wkDec));
                return Math.Round(wkValue, 0, MidpointRounding.AwayFromZero) * (decimal)(Math.Pow(10, wkDec));
            }
        }

        /// <summary>
        /// 数値の丸め（10進数で）10進数で各位以下を指定し、符号付き数値の四捨五入を行う
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimals"></param>
        /// <returns></returns>
        public static float RoundValue(float value, int decimals)
        {
            if (decimals >= 0)
            {
                return (float)Math.Round(value, decimals, MidpointRounding.AwayFromZero);
            }
            else
            {
                int wkDec = -decimals;
                // Negative decimals convert the value to decimal before scaling, exactly as in the
                // decimal overload, so 1234.5 with −2 gives 1200.
                decimal wkValue = (decimal)value / (decimal)(Math.Pow(10, wkDec));
                return (float)(Math.Round(wkValue, 0, MidpointRounding.AwayFromZero) * (decimal)Math.Pow(10, wkDec));
            }
        }

        /// <summary>
        /// 数値の繰り上げ
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimals"></param>
        /// <returns></returns>
        public static decimal CeilingValue(decimal value, int decimals)
        {
            // Rounds up toward positive infinity at the given number of decimals. 1.231 with 2
            // gives 123.1 → 124 → 1.24, and −1.239 gives −1.23. A negative count works on tens, so
            // 1234 with −2 gives 1300.
            decimal cf = (decimal)Math.Pow(10, decimals);
            decimal v = value * cf;
            return Math.Ceiling(v) / cf;
        }

        /// <summary>
        /// 数値の繰り上げ
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimals"></param>
        /// <returns></returns>
        public static float CeilingValue(float value, int decimals)
        {
            decimal cf = (decimal)Math.Pow(10, decimals);
            decimal v = (decimal)value * cf;
            return (float)(Math.Ceiling(v) / cf);
        }

        /// <summary>
        /// 実数配列に変換
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static float[] ConvertToSingleArray(string[] s)
        {
            // The result has the same length as the input; entries that are not numeric stay 0
            // instead of failing.
            float[] ary = new float[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                if (Information.IsNumeric(s[i])) ary[i] = Convert.ToSingle(s[i]);
            }

            return ary;
        }

        /// <summary>
        /// 整数配列に変換
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static int[] ConvertToIntArray(string[] s)
        {
            // Entries that are not numeric stay 0.
            int[] ary = new int[s.Length];
            for (int i = 0; i < s.Length; i++)
            {
                if (Information.IsNumeric(s[i])) ary[i] = Convert.ToInt32(s[i]);
            }

            return ary;
        }

        /// <summary>
        /// フルパス名からフォルダ名を取得
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetFolderName(string fileName)
        {
            string folder = string.Empty;
            // Returns everything before the last backslash, so "dir\sub\a.esc" gives "dir\sub"; a
            // name with no backslash gives an empty string.
            int ind = fileName.LastIndexOf("\\");
            if (ind != -1)
                folder = fileName.Substring(0, ind);
            return folder;
        }

        /// <summary>
        /// フルパスファイル名から拡張子を除く
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetFileNameWithoutExt(string fileName)
        {
            fileName = Path.GetFileName(fileName);
            // Only the file name is examined, cut at its first dot, so "a.b.xml" gives "a". The
            // master backups use this to build names such as "GeneralMaster_yyMMdd.xml".
            int ind = fileName.IndexOf(".");
            if (ind != -1)
                return fileName.Substring(0, ind);
            else
                return fileName;
        }

        /// <summary>
        /// フルパスファイル名から拡張子のみを取得
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetFileExtension(string fileName)
        {
            // Returns the text after the last dot anywhere in the string, without the dot; with no
            // dot it returns an empty string.
            int ind = fileName.LastIndexOf(".");
            if (ind != -1)
                return fileName.Substring(ind + 1);
            else
                return string.Empty;
        }

        /// <summary>
        /// 上層フォルダ名の取得
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetUpperDirectory(string path)
        {
            // A last segment without a dot is taken as a folder, and its parent is returned; one
            // with a dot is taken as a file, and its grandparent is returned. "dir\sub\a.esc"
            // gives "dir", and "dir\sub\folder" gives "dir\sub". The result is returned only if
            // that folder exists; otherwise the result is empty.
            int ind = path.LastIndexOf("\\");
            if (ind != -1)
            {
                string s1 = path.Substring(0, ind);
                string s2 = path.Substring(ind + 1);
                if (s2.IndexOf(".") == -1)
                {
                    // ファイルでは無い場合
                    if (Directory.Exists(s1)) return s1;
                }
                else
                {
                    // ファイルの場合
                    ind = s1.LastIndexOf("\\");
                    if (ind != -1)
                    {
                        string s3 = s1.Substring(0, ind);
                        if (Directory.Exists(s3)) return s3;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 配列を文字列に変換
        /// </summary>
        /// <param name="array"></param>
        /// データ部区切り文字列="|"、座標の区切り文字列="," の重複は使用できない
        /// <returns></returns>
        public static string ArrayToString(string[] array)
        {
            // Joins with '|' and no trailing separator; a null array gives an empty string. The
            // point and size overloads write each element as "x,y" between the '|' separators.
            StringBuilder sb = new StringBuilder();
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    sb.Append(array[i]);
                    if (i < array.Length - 1) sb.Append("|");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 配列を文字列に変換
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static string ArrayToString(float[] array)
        {
            StringBuilder sb = new StringBuilder();
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    sb.Append(array[i].ToString());
                    if (i < array.Length - 1) sb.Append("|");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 配列を文字列に変換
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static string ArrayToString(PointF[] array)
        {
            StringBuilder sb = new StringBuilder();
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    // Each point is written as X,Y using default number formatting.
                    sb.Append(array[i].X.ToString() + "," + array[i].Y.ToString());
                    if (i < array.Length - 1) sb.Append("|");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 配列を文字列に変換
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static string ArrayToString(Size[] array)
        {
            StringBuilder sb = new StringBuilder();
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    sb.Append(array[i].Width.ToString() + "," + array[i].Height.ToString());
                    if (i < array.Length - 1) sb.Append("|");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        ///SizeFを文字列に変換
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string SizeToString(SizeF size)
        {
            // Writes "width|height". StringToSizeF reads it back, because it splits on '|'
            // whenever one is present.
            return size.Width.ToString() + "|" + size.Height.ToString();
        }

        /// <summary>
        /// 文字列をstring配列に変換
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string[] StringToArray(string s)
        {
            string[] values = null;
            // Splits on '|' when the text contains one, otherwise on ','. "1,2,3" and "1|2|3" both
            // give three items, but "1,2|3" gives "1,2" and "3".
            if (s.IndexOf('|') != -1) values = s.Split('|');
            else values = s.Split(',');

            return values;
        }

        /// <summary>
        /// 文字列をint配列に変換
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static int[] StringToIntArray(string s)
        {
            string[] values = null;
            if (s.IndexOf('|') != -1) values = s.Split('|');
            else values = s.Split(',');

            int[] intValues = new int[values.Length];
            for (int i = 0; i < intValues.Length; i++)
            {
                // int.Parse throws on an empty or non-numeric item, and no catch wraps it here.
                intValues[i] = int.Parse(values[i]);
            }

            return intValues;
        }

        /// <summary>
        /// 文字列をfloat配列に変換
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static float[] StringToSingleArray(string s)
        {
            string[] values = null;
            // Splits the same way as StringToArray; each item must parse as a float, or the
            // exception reaches the caller.
            if (s.IndexOf('|') != -1) values = s.Split('|');
            else values = s.Split(',');

            float[] floatValues = new float[values.Length];
            for (int i = 0; i < floatValues.Length; i++)
            {
                floatValues[i] = float.Parse(values[i]);
            }

            return floatValues;
        }

        /// <summary>
        /// 文字列をPointF配列に変換
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static PointF[] StringToPointfArray(string s)
        {
            // Points are '|'-separated "x,y" pairs, the format ArrayToString(PointF[]) writes, and
            // each pair needs both values.
            string[] values = s.Split('|');
            PointF[] pts = new PointF[values.Length];
            for (int i = 0; i < pts.Length; i++)
            {
                string[] xy = values[i].Split(',');
                float x = float.Parse(xy[0]);
                float y = float.Parse(xy[1]);
                pts[i] = new PointF(x, y);
            }

            return pts;
        }

        /// <summary>
        /// 文字列をSize配列に変換
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static Size[] StringToSizeArray(string s)
        {
            string[] values = s.Split('|');
            Size[] sizes = new Size[values.Length];
            for (int i = 0; i < sizes.Length; i++)
            {
                // Uses the same "w,h|w,h" format as ArrayToString(Size[]), with integer values.
                string[] xy = values[i].Split(',');
                int wd = int.Parse(xy[0]);
                int ht = int.Parse(xy[1]);
                sizes[i] = new Size(wd, ht);
            }

            return sizes;
        }

        /// <summary>
        /// 文字列をSizeF配列に変換
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static SizeF[] StringToSizefArray(string s)
        {
            string[] values = s.Split('|');
            SizeF[] sizes = new SizeF[values.Length];
            for (int i = 0; i < sizes.Length; i++)
            {
                string[] xy = values[i].Split(',');
                float wd = float.Parse(xy[0]);
                float ht = float.Parse(xy[1]);
                sizes[i] = new SizeF(wd, ht);
            }

            return sizes;
        }

        /// <summary>
        /// 文字列をSizeF型に変換
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static SizeF StringToSizeF(string s)
        {
            string[] values = null;
            // Accepts either "w|h" or "w,h"; only the first two values are used.
            if (s.IndexOf('|') != -1) values = s.Split('|');
            else values = s.Split(',');

            float wd = float.Parse(values[0]);
            float ht = float.Parse(values[1]);
            return new SizeF(wd, ht);
        }

        /// <summary>
        /// 帳票表示文字列フォーマット
        /// </summary>
        /// <param name="data"></param>
        /// <param name="totalBytes"></param>
        /// <param name="postSpace"></param>
        /// <returns></returns>
        public static string ToFormatString(string data, int totalBytes, int postSpace)
        {
            //  文字列をShift_JISエンコードにして実際に使用するbyte数を取得
            int dataBytes = Encoding.GetEncoding("Shift_JIS").GetByteCount(data);

            // 指定する前部の空白数を求める
            int preSpace = totalBytes - dataBytes - postSpace;

            // 前部空白と後部空白を使い出力
            StringBuilder sb1 = new StringBuilder();
            // Right-aligns data in a field measured in Shift_JIS bytes: preSpace = totalBytes −
            // data bytes − postSpace. "外壁" (4 bytes) in a 10-byte field with postSpace 1 gets 5
            // leading spaces and 1 trailing space. When data is too long, preSpace is negative,
            // the loop does not run, and no leading spaces are added.
            for (int i = 0; i < preSpace; i++)
            {
                sb1.Append(" ");
            }

            StringBuilder sb2 = new StringBuilder();
            for (int i = 0; i < postSpace; i++)
            {
                sb2.Append(" ");
            }

            return sb1.ToString() + data + sb2.ToString();
        }

        /// <summary>
        /// 帳票表示用フォーマット(数字変換)
        /// </summary>
        /// <param name="data">値</param>
        /// <param name="format">数値変換フォーマット名</param>
        /// <param name="totalBytes">バイト数</param>
        /// <param name="postSpace">空白数</param>
        /// <returns></returns>
        public static string ToFormatString(Int32 data, string format, int totalBytes, int postSpace)
        {
            // Formats the number first and then pads it exactly like the string overload. 1234
            // with "#,##0" is "1,234", 5 bytes, so a 10-byte field with postSpace 0 gets 5 leading
            // spaces.
            string dataText = data.ToString(format);

            //  文字列をShift_JISエンコードにして実際に使用するbyte数を取得
            int dataBytes = Encoding.GetEncoding("Shift_JIS").GetByteCount(dataText);

            // 指定する前部の空白数を求める
            int preSpace = totalBytes - dataBytes - postSpace;

            // 前部空白と後部空白を使い出力
            StringBuilder sb1 = new StringBuilder();
            for (int i = 0; i < preSpace; i++)
            {
                sb1.Append(" ");
            }

            StringBuilder sb2 = new StringBuilder();
            for (int i = 0; i < postSpace; i++)
            {
                sb2.Append(" ");
            }

            return sb1.ToString() + dataText + sb2.ToString();
        }

        /// <summary>
        /// 帳票表示用フォーマット(数字変換)
        /// </summary>
        /// <param name="data">値</param>
        /// <param name="format">数値変換フォーマット名</param>
        /// <param name="totalBytes">バイト数</param>
        /// <param name="postSpace">空白数</param>
        /// <returns></returns>
        public static string ToFormatString(float data, string format, int totalBytes, int postSpace)
        {
            // Same as the integer overload, for floats: 12.5 with "0.00" is "12.50", 5 bytes.
            string dataText = data.ToString(format);

            //  文字列をShift_JISエンコードにして実際に使用するbyte数を取得
            int dataBytes = Encoding.GetEncoding("Shift_JIS").GetByteCount(dataText);

            // 指定する前部の空白数を求める
            int preSpace = totalBytes - dataBytes - postSpace;

            // 前部空白と後部空白を使い出力
            StringBuilder sb1 = new StringBuilder();
            for (int i = 0; i < preSpace; i++)
            {
                sb1.Append(" ");
            }

            StringBuilder sb2 = new StringBuilder();
            for (int i = 0; i < postSpace; i++)
            {
                sb2.Append(" ");
            }

            return sb1.ToString() + dataText + sb2.ToString();
        }

        /// <summary>
        /// ファイルまたはフォルダ名に使用できない文字（挿入文字含む）
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string IsValidString(string s)
        {
            // Checks each forbidden character in turn and returns the Japanese message at the
            // first one found; an empty result means the text is acceptable.
            string error = "\\'/:,;*?\"'<>|";
            char[] cs = error.ToCharArray();
            for (int i = 0; i < cs.Length; i++)
            {
                // IndexOf with a one-character string finds that character anywhere in s.
                if (s.IndexOf(cs[i].ToString()) != -1)
                    return "「\\」「'」「/」「:」「,」「;」「*」「?」「\"」「'」「<」「>」「|」は使用できません。";
            }

            return string.Empty;
        }

        /// <summary>
        /// 全角文字のみの判定
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public static bool IsAllZenkaku(string word)
        {
            // True when every character takes two Shift_JIS bytes: "ＡＢ" is 4 bytes for 2
            // characters, while "Aあ" is 3 bytes and fails. An empty string gives false.
            if (word == string.Empty) return false;
            else return Encoding.GetEncoding("Shift_JIS").GetByteCount(word) == 2 * word.Length;
        }

        /// <summary>
        /// 半角文字のみの判定
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public static bool IsAllHankaku(string word)
        {
            // True when every character takes one Shift_JIS byte, which includes ASCII and
            // half-width katakana; an empty string gives false.
            if (word == string.Empty) return false;
            else return Encoding.GetEncoding("Shift_JIS").GetByteCount(word) == word.Length;
        }

        /// <summary>
        /// エラーアイコンの消去
        /// </summary>
        /// <param name="err"></param>
        /// <param name="ctl"></param>
        public static void ClearErrIcon(ErrorProvider err, Control ctl)
        {
            // SetError がｱｲｺﾝを子ｺﾝﾄﾛｰﾙとして加える実装 (Mono) もあるので、写しを回す
            foreach (Control c in ctl.Controls.Cast<Control>().ToArray())
            {
                // Clears the error on each child and then recurses into it, so every nested
                // control is cleared; the control passed in is not cleared itself.
                err.SetError(c, "");
                ClearErrIcon(err, c);
            }
        }

        /// <summary>
        /// Grid内のエラー情報消去
        /// </summary>
        /// <param name="dt"></param>
        public static void ClearGridErr(DataTable dt)
        {
            // GetErrors returns only the rows that currently have errors, and each of them has its
            // row error and every column error cleared.
            foreach (DataRow dr in dt.GetErrors())
            {
                dr.RowError = string.Empty;
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.SetColumnError(dc, string.Empty);
                }
            }
        }
    }
}
