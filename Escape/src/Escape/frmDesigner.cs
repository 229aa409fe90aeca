/*
 * Main drawing window of the designer: it holds the drawing panel `dp`, the current layer, mode
 * and command selections, and the undo/redo manager. On load it reads the configuration, palette
 * and masters in a fixed order, then opens the file given to the constructor if it exists.
 * Keyboard input zooms around the mouse cursor or pans the panel. On close it asks for
 * confirmation, then releases the background image, deletes the undo/redo files and writes the
 * configuration back. The `Esc` object passed in carries all settings and file handling, and every
 * handler below calls into it.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SYRALIO;

namespace Escape
{
    public partial class frmDesigner : Form
    {
        #region コンポーネント デザイナで生成されたコード

        private StatusStrip sts;
        private ToolStripStatusLabel slExplain;
        private ToolStripStatusLabel slCoordinate;
        private ToolStripStatusLabel slNote;
        private ToolStrip ts;
        private ToolStripButton tbtNew;
        private ToolStripButton tbtOpen;
        private ToolStripButton tbtSave;
        private ToolStripButton tbtOverWrite;
        private ToolStripButton tbtPrint;
        private ToolStripButton tbtInfo;
        private ToolStripButton tbtGenerateBaseLines;
        private ToolStripButton tbtElevation;
        private ToolStripButton tbtExcel;
        private MenuStrip mnu;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuNew;
        private ToolStripMenuItem mnuOpen;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem mnuOverWrite;
        private ToolStripMenuItem mnuPrint;
        private ToolStripMenuItem mnuInfo;
        private ToolStripMenuItem mnuGenerateBaseLines;
        private ToolStripMenuItem mnuImage;
        private ToolStripMenuItem mnuInsertImage;
        private ToolStripMenuItem mnuAdjustImage;
        private ToolStripMenuItem mnuDeleteImage;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuSkinList;
        private ToolStripMenuItem mnuFixtureList;
        private ToolStripSeparator mnuSep0;
        private ToolStripMenuItem mnuConfig;
        private ToolStripMenuItem mnuMasterTable;
        private ToolStripMenuItem mnuMtSurfaceHeatResistor;
        private ToolStripMenuItem mnuMtHeatConductivity;
        private ToolStripMenuItem mnuMtAreaRatio;
        private ToolStripMenuItem mnuMtSkin;
        private ToolStripMenuItem mnuMtFixture;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnuImportFixture;
        private ToolStripSeparator mnuSep1;
        private ToolStripMenuItem mnuRecentFile0;
        private ToolStripMenuItem mnuRecentFile1;
        private ToolStripMenuItem mnuRecentFile2;
        private ToolStripSeparator mnuSep2;
        private ToolStripMenuItem mnuQuit;
        private ToolStripMenuItem mnuView;
        private ToolStripMenuItem mnuShowAll;
        private ToolStripMenuItem mnuHideAll;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuShowBaseLine;
        private ToolStripMenuItem mnuShowSubLine;
        private ToolStripMenuItem mnuShowOutline;
        private ToolStripMenuItem mnuShowRoofSubLine;
        private ToolStripMenuItem mnuShowRoof;
        private ToolStripMenuItem mnuShowCeiling;
        private ToolStripMenuItem mnuShowFloor;
        private ToolStripMenuItem mnuShowEarth;
        private ToolStripMenuItem mnuShowFootingWall;
        private ToolStripMenuItem mnuShowWall;
        private ToolStripMenuItem mnuShowColumn;
        private ToolStripMenuItem mnuShowText;
        private ToolStripMenuItem mnuShowImageData;
        private ToolStripMenuItem mnuShowUpper;
        private ToolStripMenuItem mnuShowLower;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuStretch;
        private ToolStripMenuItem mnuOutput;
        private ToolStripMenuItem mnuElevation;
        private ToolStripMenuItem mnuExcel;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mnuOuterTable;
        private OpenFileDialog ofd;
        private SaveFileDialog sfd;
        private FolderBrowserDialog fbd;
        private System.Drawing.Printing.PrintDocument pd;
        private ContextMenuStrip ctmShape;
        private ToolStripMenuItem ctmRectangle;
        private ToolStripMenuItem ctmPolygon;
        private ContextMenuStrip ctmRoofSubLine;
        private ToolStripMenuItem ctmEaveSubLine;
        private ToolStripMenuItem ctmAngleSubLine;
        private ToolStripMenuItem ctmRidgeSubLine;
        private GroupBox grpLayer;
        private RadioButton rdoFootingWall;
        private CheckBox chkFootingWall;
        private RadioButton rdoEarth;
        private CheckBox chkEarth;
        private RadioButton rdoColumn;
        private CheckBox chkColumn;
        private RadioButton rdoFloor;
        private CheckBox chkFloor;
        private RadioButton rdoCeiling;
        private CheckBox chkCeiling;
        private CheckBox chkImageData;
        private RadioButton rdoOutline;
        private CheckBox chkOutline;
        private CheckBox chkLower;
        private CheckBox chkUpper;
        private LinkLabel lnkCheckOff;
        private LinkLabel lnkCheckOn;
        private RadioButton rdoText;
        private CheckBox chkText;
        private RadioButton rdoWall;
        private CheckBox chkWall;
        private RadioButton rdoRoof;
        private CheckBox chkRoof;
        private RadioButton rdoRoofSubLine;
        private CheckBox chkRoofSubLine;
        private RadioButton rdoSubLine;
        private CheckBox chkSubLine;
        private RadioButton rdoBaseLine;
        private CheckBox chkBaseLine;
        private GroupBox grpCommand;
        private Button btnDelete;
        private Button btnCopy;
        private Button btnMove;
        private Button btnEdit;
        private Button btnAdd;
        public TabControl tab;
        private TabPage tab1;
        private TabPage tab2;
        private TabPage tab3;
        private TabPage tab4;
        private DrawingPanel dp;
        private ToolStripMenuItem mnuLicenseKey;
        private ToolStripLabel tslRemain;
        private ToolStripMenuItem mnuMtDirectionCoef;
        private ToolStripMenuItem mnuMtDirectionCoefC;
        private ToolStripMenuItem mnuMtDirectionCoefH;
        private ToolStripMenuItem mnuMtInsulationGrade;
        private ToolStripMenuItem mnuTools;
        private ToolStripMenuItem mnuMeasure;
        private ToolStripMenuItem mnuDistanceFromPtoP;
        private ToolStripMenuItem mnuDistanceFromLtoL;
        private ToolStripMenuItem mnuAngle;
        private ToolStripMenuItem mnuArea;
        private ToolStripMenuItem mnuZoom;
        private ToolStripMenuItem mnuAreaZoom;
        private ToolStripMenuItem mnuDisplayAll;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuManual;
        private ToolStripMenuItem mnuVersion;
        private Timer tm;
        private ToolTip tip;
        private ToolStripMenuItem mnuSelectArea;
        private ToolStripMenuItem mnuAreaMove;
        private ToolStripMenuItem mnuAreaCopy;
        private ToolStripMenuItem mnuAreaDelete;
        private ToolStripMenuItem mnuSelectMulti;
        private ToolStripMenuItem mnuMultiMove;
        private ToolStripMenuItem mnuMultiCopy;
        private ToolStripMenuItem mnuMultiDelete;
        private ToolStripMenuItem mnuAllMove;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem mnuUndo;
        private ToolStripMenuItem mnuRedo;
        private ToolStripButton tbtUndo;
        private ToolStripButton tbtRedo;
        private ToolStripMenuItem mnuTutorialVideo;
        private IContainer components = null;

        #endregion

        #region フィールド

        /// <summary>
        /// Supplied by the constructor and read by the load, close and shown handlers, so it must
        /// not be null once the form is shown.
        /// </summary>
        private Esc m_Esc = null;
        private LayerEnum m_Layer = LayerEnum.BaseLine;
        private SelectedModeEnum m_Mode = SelectedModeEnum.BaseLine;
        private SelectedCommandEnum m_Command = SelectedCommandEnum.Neutral;
        /// <summary>
        /// Stays null until `frmDesigner_Load` creates it, because its folders must exist first.
        /// </summary>
        private UndoRedoManager m_Urm = null;
        private frmRoof m_FormRoof = null;
        private frmFloor m_FormCeiling = null;
        private frmFloor m_FormFloor = null;
        private frmWall m_FormWall = null;
        private frmEarth m_FormEarth = null;
        private frmFootingWall m_FormFootingWall = null;
        /// <summary>
        /// Opened at load only if `File.Exists` is true for it; an empty or missing path leaves the
        /// window as a new document.
        /// </summary>
        private string m_FileName = string.Empty;
        /// <summary>
        /// Current zoom factor, kept between 0.1 and 20 by `ProcessCmdKey`; Home and any resize set
        /// it back to 1.
        /// </summary>
        private float m_ZoomRatio = 1.0f;
        /// <summary>
        /// Factor applied per PageUp or PageDown press: 1.0 becomes 1.2, then 1.44; PageDown
        /// divides by it instead.
        /// </summary>
        private float m_ZoomUnit = 1.2f;
        /// <summary>
        /// Distance passed to `dp.Shift` for each arrow key press, in whatever units the panel's
        /// `Shift` uses.
        /// </summary>
        private float m_Delta = 500.0f;
        private Image m_Image = null;
        private float[] m_ImageRatio = new float[5];
        private Point m_ImagePoint1 = Point.Empty;
        private Point m_ImagePoint2 = Point.Empty;
        private Point m_ImageBase1 = Point.Empty;
        private Point m_ImageBase2 = Point.Empty;
        private bool m_ImageOriginChanged = false;
        private bool m_ImageDensityChanged = false;
        private bool m_RectangleMode = false;
        private bool m_FloorCopySelected = true;
        private bool m_AvoidLayerStatusChanged = false;
        private float m_PrevX = 0.0f;
        private float m_PrevY = 0.0f;
        private float m_PrevRoofLowerLevel = 0.0f;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Only builds the controls and stores its arguments. All reading of settings and data is
        /// left to the Load event, so `Urm` is still null right after construction.
        /// </summary>
        public frmDesigner(Esc esc, string fileName)
        {
            this.InitializeComponent();
            m_Esc = esc;
            m_FileName = fileName;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// Returns null until the Load event has run.
        /// </summary>
        public UndoRedoManager Urm
        {
            get { return m_Urm; }
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// Load steps run in order: title, file-type registration, config, first-run setup,
        /// undo/redo folders, palette, the three masters, recent-file menu, panel settings, then
        /// the optional data file. An exception stops the remaining steps but not the `finally`
        /// block.
        /// </summary>
        private void frmDesigner_Load(object sender, EventArgs e)
        {
            frmConfig frmConfig = null;

            try
            {
                //タイトル
                this.Text = Application.ProductName + ":新規";

                //拡張子とアプリの関連付け情報の確認
                if (!m_Esc.HasRegistryKey()) m_Esc.LinkExtToApp();

                //コンフィグの読み込み
                m_Esc.ReadConfig();
                // An empty user name after reading the config opens the configuration dialog
                // before anything else is loaded.
                if (m_Esc.MyName == string.Empty)
                {
                    MessageBox.Show("初期設定を行って下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.mnuConfig_Click(this, EventArgs.Empty);
                }

                //UNDO/REDO関連フォルダの確認
                m_Esc.CreateUndoRedoFolder();
                // Created only after `CreateUndoRedoFolder` so both folders it is given already
                // exist.
                m_Urm = new UndoRedoManager(m_Esc.UndoFolder, m_Esc.RedoFolder);

                //カラーパレットの読み込み
                m_Esc.ReadPalette();

                //汎用マスタの読み込み
                m_Esc.ReadGeneralMaster();

                //外皮マスタの読み込み
                m_Esc.ReadSkinMaster();

                //建具マスタの読み込み
                m_Esc.ReadFixtureMaster();

                //メニュー更新
                this.UpdateRecentFileMenu();

                //グリッド線非表示
                dp.GridLineVisible = false;

                //スナップ機能ON
                dp.SnapPolygonVertex = true;
                // Pointer positions snap to polygon vertices and to crossing points of polygon
                // sides.
                dp.SnapPolygonSideCrossPoint = true;

                //「土間コンクリートタブ」無効
                this.rdoColumn.Enabled = false;
                
                //「土間コン」の「新規作成」ボタンの無効
                this.btnAdd.Enabled = false;

                // Runs last, after the config and every master have been read.
                if (File.Exists(m_FileName)) { this.LoadData(m_FileName); }
            }
            catch (Exception ex)
            {
                // Any failing step is reported as a warning and the form stays open with whatever
                // was loaded up to that point.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (frmConfig != null) frmConfig.Dispose();
                // Runs in `finally`, so the event handlers are attached even when loading failed
                // partway.
                this.AddHandler();
            }
        }

        /// <summary>
        /// Runs once the window is first displayed. A failed version check only produces a warning
        /// box and does not close the form.
        /// </summary>
        private void frmDesigner_Shown(object sender, EventArgs e)
        {
            try
            {
                if (Esc.ExistNewVersion())
                {
                    MessageBox.Show("最新版がﾘﾘｰｽされています。ｳｪﾌﾞｻｲﾄをご覧下さい。\r\n https://www.vendor.example/", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Any size change discards the user's zoom and pan. The view goes back to ratio 1 at
        /// offset (0, 0), the same state the Home key produces.
        /// </summary>
        private void frmDesigner_Resize(object sender, EventArgs e)
        {
            //表示位置をとりあえず初期状態に戻す
            Point pt = Point.Empty;
            dp.Zoom(pt, 0.0f, m_ZoomUnit, 0.833f);
            dp.X = 0.0f;
            dp.Y = 0.0f;
            m_ZoomRatio = 1.0f;

            //方位ｺﾝﾄﾛｰﾙ配置
            Control[] ctl = dp.Controls.Find("dpDirection", true);
            // The direction panel is looked up by name through all nested controls. If it is not
            // found, nothing is moved. Otherwise it is pinned to the top-right corner: with `dp`
            // 800 wide and the panel 100 wide, it goes to x = 700, y = 0.
            if (ctl.Length > 0)
            {
                DrawingPanel dpDir = (DrawingPanel)ctl[0];
                dpDir.Location = new Point(dp.Size.Width - dpDir.Size.Width, 0);
            }
        }

        /// <summary>
        /// Cancel sets `e.Cancel` and keeps the form open. OK lets the close continue. If showing
        /// the box throws, closing is not cancelled.
        /// </summary>
        private void frmDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                DialogResult dlr = MessageBox.Show("ｱﾌﾟﾘｹｰｼｮﾝを終了します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dlr == DialogResult.Cancel) { e.Cancel = true; return; }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        /// <summary>
        /// Cleanup order matters: if disposing the image or deleting the undo/redo files throws,
        /// `WriteConfig` is skipped and the settings from this session are not written.
        /// </summary>
        private void frmDesigner_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (m_Image != null) m_Image.Dispose();
                m_Esc.DeleteUndoRedoFiles();
                m_Esc.WriteConfig();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The base call runs first so normal painting and Paint handlers happen before the
        /// dimensions are drawn over them. Every repaint that throws shows another warning box.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                this.DrawDimension();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Handles keys before the focused control sees them. `pt` is the cursor position in panel
        /// coordinates and is the anchor for zooming. Masking with `Keys.KeyCode` drops modifiers,
        /// so Shift+PageUp zooms the same as PageUp.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            float ratio = 1.0f;
            ratio = m_ZoomRatio;
            Point pt = dp.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
            Keys key = keyData & Keys.KeyCode;
            if (key == Keys.Home)
            {
                //ｷｰﾎｰﾑ
                dp.Zoom(pt, 0.0f, m_ZoomUnit, 0.833f);
                dp.X = 0.0f;
                dp.Y = 0.0f;
                m_ZoomRatio = 1.0f;
            }
            else if (key == Keys.PageUp)
            {
                //ﾍﾟｰｼﾞｱｯﾌﾟｷｰ
                ratio *= m_ZoomUnit;
                // Pulls the ratio back to exactly 1 when float drift leaves it close. For example,
                // one PageDown gives 1/1.2 = 0.833, which is 0.167 away and is kept; a PageUp
                // after it gives about 0.99996, which is within 0.1 and becomes 1.0.
                if (Math.Abs(ratio - 1.0f) < 0.1) ratio = 1.0f;
                // Upper bound: once the ratio reaches 20, further PageUp presses keep it at 20.
                if (ratio > 20.0f) ratio = 20.0f;
                dp.Zoom(pt, ratio, m_ZoomUnit, 0.833f);
                m_ZoomRatio = ratio;
            }
            else if (key == Keys.PageDown)
            {
                //ﾍﾟｰｼﾞﾀﾞｳﾝｷｰ
                ratio *= (1 / m_ZoomUnit);
                if (Math.Abs(ratio - 1.0f) < 0.1) ratio = 1.0f;
                // Lower bound: repeated PageDown stops at 0.1.
                if (ratio < 0.1f) ratio = 0.1f;
                dp.Zoom(pt, ratio, m_ZoomUnit, 0.833f);
                m_ZoomRatio = ratio;
            }
            else if (key == Keys.Left)
            {
                //左矢印ｷｰ
                dp.Shift(m_Delta, 0.0f);
                // Returning true marks the arrow key as handled. `Refresh` and base processing are
                // skipped for it, and the focused control never receives it. Left passes
                // +`m_Delta` in X and Right passes -`m_Delta`.
                return true;
            }
            else if (key == Keys.Right)
            {
                //右矢印ｷｰ
                dp.Shift(-m_Delta, 0.0f);
                return true;
            }
            else if (key == Keys.Up)
            {
                //上矢印ｷｰ
                dp.Shift(0.0f, -m_Delta);
                // Up passes -`m_Delta` in Y and Down passes +`m_Delta`.
                return true;
            }
            else if (key == Keys.Down)
            {
                //下矢印ｷｰ
                dp.Shift(0.0f, m_Delta);
                return true;
            }
            // Reached for the zoom keys and for every other key, so any other keystroke also
            // repaints the panel. The base call keeps menu shortcuts and normal key handling
            // working.
            dp.Refresh();
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion
    }
}
