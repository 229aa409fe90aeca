/*
 * Implements a PictureBox-based drawing surface that holds one collection per kind of drawing
 * object (grid lines, base lines, points, lines, polylines, circles, arcs, rectangles, polygons,
 * strings, dimensions, tables), plus guide copies, selected copies, input buffers and undo/redo
 * stacks. The constructor builds every collection from the style fields, adds the default grid,
 * clears the undo stack, and only then subscribes to the collections' BeforeChange, Changed and
 * LayerStatusChanged events. A license check runs on each Resize. In design mode it can prompt for
 * a serial code and a key. At run time it caches a stored flag in the static m_IsInvalid, so every
 * panel in the process shares it. The margin setters store the value and call Invalidate so the
 * control repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Microsoft.VisualBasic;

namespace SYRALIO
{
	[ToolboxItem(true)]
	public partial class DrawingPanel : PictureBox
	{
		#region [Member variable]

		/// <summary>
		/// Returned by ClassName and used as the caption of the edition notice shown on resize at
		/// run time.
		/// </summary>
		private const string m_ClassName = "DrawingPanel";
		private const string m_Version = "4.0";
		private const int N_OF_GRID = 24;
		private const float GRID_PITCH = 455f;
		/// <summary>
		/// Static, so one result is shared by every DrawingPanel instance in the process. In the
		/// shown code it is assigned only in the run-time branch of DrawingPanel_Resize and exposed
		/// through the static IsInvalid property.
		/// </summary>
		private static bool m_IsInvalid;
		private LinerRubberBand m_LineRubberBand;
		private RectangularRubberBand m_RectRubberBand;
		private GridLines m_GridLines;
		private BaseLines m_BaseLines;
		private Points m_Points;
		private Points m_GuidePoints;
		private Lines m_Lines;
		private Lines m_GuideLines;
		private Polylines m_Polylines;
		private Circles m_Circles;
		private Arcs m_Arcs;
		private Rectangles m_Rectangles;
		private Rectangles m_GuideRectangles;
		private Polygons m_Polygons;
		private Polygons m_GuidePolygons;
		private Strings m_Strings;
		private Strings m_GuideStrings;
		private Dimensions m_Dimensions;
		private Tables m_Tables;
		/// <summary>
		/// The Selected collections are built with m_SelectedColor and m_SelectedWidth but with
		/// each kind's own dash style, so a highlighted object keeps its line pattern.
		/// </summary>
		private Points m_SelectedPoints;
		private Lines m_SelectedGridLines;
		private Lines m_SelectedBaseLines;
		private Lines m_SelectedLines;
		private Polylines m_SelectedPolylines;
		private Circles m_SelectedCircles;
		private Arcs m_SelectedArcs;
		private Rectangles m_SelectedRectangles;
		private Polygons m_SelectedPolygons;
		private Strings m_SelectedStrings;
		private Dimensions m_SelectedDimensions;
		private Tables m_SelectedTables;
		/// <summary>
		/// Gates the run-time license read in DrawingPanel_Resize; it starts as true, so the read
		/// is attempted by default.
		/// </summary>
		private bool m_ChkK = true;
		private string m_K = string.Empty;
		private string m_SerialCode = string.Empty;
		private string m_OfflineCode = string.Empty;
		private string m_OsVersion = string.Empty;
		private string m_FrameworkVersion = string.Empty;
		private string m_Resolution = string.Empty;
		private int m_LeftMargin = 0;
		private int m_RightMargin = 0;
		private int m_TopMargin = 0;
		private int m_BottomMargin = 0;
		private float m_Ratio = 1.0f;
		private float m_OffsetX = 0.0f;
		private float m_OffsetY = 0.0f;
		private float m_X = 0.0f;
		private float m_Y = 0.0f;
		private bool m_AreaZoom = false;
		private bool m_DragZoom = false;
		private float m_ZoomingRatio = 1.0f;
		private float m_TextRatio = 0.75f;
		private ModeEnum m_Mode = ModeEnum.Neutral;
		private SelectModeEnum m_SelectMode = SelectModeEnum.Single;
		private DrawingModeEnum m_DrawingMode = DrawingModeEnum.HighQuality;
		private SnapModeEnum m_SnapMode = SnapModeEnum.Default;
		private string m_Object = string.Empty;
		private bool m_UseRightClick = false;
		private List<PointF> m_StretchPoints;
		private bool m_IsSnapFree = false;
		private Points m_PointBuffer;
		private Lines m_LineBuffer;
		private Strings m_StringBuffer;
		private Points m_AreaZoomBuffer;
		private TableObject m_TableTemp;
		private HashtableEx m_JobInfo;
		private UndoStack m_UndoStack;
		private RedoStack m_RedoStack;
		private string m_UndoFileName = string.Empty;
		private string m_RedoFileName = string.Empty;
		/// <summary>
		/// m_MaxUndo is read once, when the constructor builds m_UndoStack.
		/// </summary>
		private int m_MaxVertex = 100;
		private int m_MaxUndo = 100;
		private Color m_SelectedColor = Color.Yellow;
		private float m_SelectedWidth = 2.0f;
		private PointF m_ClickPoint = PointF.Empty;
		private PointF[] m_PrevPoints = null;
		private bool m_AvoidUndo = false;
		private bool m_RightAngle = false;
		private bool m_Changed = false;
		private bool m_IgnoreChangeEvent = false;
		private bool m_HighSpeedSnap = true;
		private bool m_SnapPointObject = false;
		private bool m_SnapLineEnd = false;
		private bool m_SnapCrossPoint = false;
		private bool m_SnapRectangleVertex = false;
		private bool m_SnapPolygonVertex = false;
		private bool m_SnapPolygonSideCrossPoint = false;
		private bool m_SnapDimensionEnd = false;
		private bool m_SnapGuideRectangleVertex = false;
		private string[] m_LastDrawBaseLineLayers;
		private string[] m_LastDrawPointLayers;
		private string[] m_LastDrawLineLayers;
		private string[] m_LastDrawPolylineLayers;
		private string[] m_LastDrawCircleLayers;
		private string[] m_LastDrawArcLayers;
		private string[] m_LastDrawRectangleLayers;
		private string[] m_LastDrawPolygonLayers;
		private string[] m_LastDrawStringLayers;
		private string[] m_LastDrawDimensionLayers;
		private string[] m_LastDrawTableLayers;
		private bool m_CheckApplicationName = false;
		private float m_DrawingScale = 0.0f;
		private float m_DrawingRatio = 0.0f;
		private bool m_ShowCenterMarker = false;
		private bool m_ShowCornerMarker = false;
		private bool m_ShowMidMarker = false;
		private bool m_MarkerFill = true;
		private PointShapeEnum m_MarkerShape = PointShapeEnum.Square;
		private Size m_MarkerSize = new Size(10, 10);
		private Color m_MarkerColor = Color.Black;
		private float m_MarkerWidth = 1.0f;
		private DashStyle m_MarkerStyle = DashStyle.Solid;
		/// <summary>
		/// Allocated in the constructor as nine slots, each set to Rectangle.Empty.
		/// </summary>
		private Rectangle[] m_MarkerRect = null;
		private bool m_AllowMove = false;
		private bool m_AllowResize = false;
		private bool m_AllowObjectMove = false;
		private Point m_Point = Point.Empty;
		private string m_MousePos = string.Empty;
		private Cursor m_Cursor = Cursors.Default;
		private bool m_IsMoving = false;
		private bool m_IsResizing = false;
		private bool m_IsDraggable = false;
		private bool m_IsResizable = false;
		private Point m_PrevLocation = Point.Empty;
		private Size m_PrevSize = Size.Empty;
		/// <summary>
		/// Passed to both rubber bands when they are built in the constructor.
		/// </summary>
		private Color m_RubberBandColor = SystemColors.Control;
		private FrameStyle m_RubberBandStyle = FrameStyle.Dashed;
		private bool m_AddGridLine = true;
		/// <summary>
		/// Grid count and pitch default to N_OF_GRID and GRID_PITCH, matching the default extent in
		/// m_XMax and m_YMax.
		/// </summary>
		private int m_XGrid = N_OF_GRID;
		private int m_YGrid = N_OF_GRID;
		private float m_XPitch = GRID_PITCH;
		private float m_YPitch = GRID_PITCH;
		/// <summary>
		/// N_OF_GRID * GRID_PITCH = 10920, so the default extent covers the
		/// full default grid.
		/// </summary>
		private float m_XMax = N_OF_GRID * GRID_PITCH;
		private float m_YMax = N_OF_GRID * GRID_PITCH;
		/// <summary>
		/// Starts equal to m_XMax (10920 with the default grid).
		/// </summary>
		private float m_XMaxNormal = N_OF_GRID * GRID_PITCH;
		private float m_YMaxNormal = N_OF_GRID * GRID_PITCH;
		private Color m_GridLineColor = Color.White;
		private Color m_GridShadowColor = Color.DarkGray;
		private float m_GridLineWidth = 1.0f;
		private DashStyle m_GridLineStyle = DashStyle.Solid;
		/// <summary>
		/// Initial value equals one default grid pitch (455).
		/// </summary>
		private float m_MaxDistance = 455;
		private int m_MinusXGrid = 0;
		private int m_MinusYGrid = 0;
		private Color m_BaseLineColor = Color.Black;
		private float m_BaseLineWidth = 1.0f;
		private DashStyle m_BaseLineStyle = DashStyle.DashDot;
		private Font m_BaseLineFont = new Font("ＭＳ ゴシック", 9);
		private Color m_BaseLineFontColor = Color.Black;
		private PointShapeEnum m_PointShape = PointShapeEnum.Circle;
		private SizeF m_PointSize = new SizeF(100, 100);
		private Color m_PointColor = Color.Blue;
		private float m_PointWidth = 1.0f;
		private DashStyle m_PointStyle = DashStyle.Solid;
		private Color m_LineColor = Color.Blue;
		private float m_LineWidth = 2.0f;
		private DashStyle m_LineStyle = DashStyle.Solid;
		private Color m_PolylineColor = Color.Blue;
		private float m_PolylineWidth = 2.0f;
		private DashStyle m_PolylineStyle = DashStyle.Solid;
		private Color m_CircleColor = Color.Blue;
		private float m_CircleWidth = 2.0f;
		private DashStyle m_CircleStyle = DashStyle.Solid;
		private Color m_ArcColor = Color.Blue;
		private float m_ArcWidth = 2.0f;
		private DashStyle m_ArcStyle = DashStyle.Solid;
		private Color m_RectColor = Color.Orange;
		private float m_RectWidth = 2.0f;
		private DashStyle m_RectStyle = DashStyle.Solid;
		private Color m_PolygonColor = Color.Orange;
		private float m_PolygonWidth = 2.0f;
		private DashStyle m_PolygonStyle = DashStyle.Solid;
		private Color m_GuideColor = Color.Gray;
		private float m_GuideWidth = 2.0f;
		private DashStyle m_GuideStyle = DashStyle.Solid;
		private float[] m_DotPattern = null;
		private float[] m_DashPattern = null;
		private float[] m_DashDotPattern = null;
		private float[] m_DashDotDotPattern = null;
		private Image m_ImageData = null;
		private PointF m_ImageOrigin = PointF.Empty;
		private Size m_ImageSize = Size.Empty;
		private float m_ImageInitialRatio = 1.0f;
		private float m_ImageDensity = 1.0f;
		private bool m_ImageVisible = true;
		private SizeF m_StretchPointSize = new SizeF(50, 50);
		private RectangleObject m_StretchRect = null;
		/// <summary>
		/// Both coordinates start as NaN instead of PointF.Empty's (0,0), so the real origin stays
		/// a valid point. NaN compares unequal to everything, itself included, so any test for this
		/// unset state must use float.IsNaN, not ==.
		/// </summary>
		private PointF m_DimPoint = new PointF(float.NaN, float.NaN);
		private float m_TrimR = 500;
		private bool m_IsImageLast = false;
		private bool m_ExistLastDraw = false;

		#endregion

		#region [Event]

		/// <summary>
		/// One ObjectDrawn event per object kind; all share this delegate and ObjectDrawnEventArgs.
		/// </summary>
		public delegate void ObjectDrawnEventHandler(object sender, ObjectDrawnEventArgs e);
		public event ObjectDrawnEventHandler BaseLineDrawn;
		public event ObjectDrawnEventHandler PointDrawn;
		public event ObjectDrawnEventHandler LineDrawn;
		public event ObjectDrawnEventHandler PolylineDrawn;
		public event ObjectDrawnEventHandler CircleDrawn;
		public event ObjectDrawnEventHandler ArcDrawn;
		public event ObjectDrawnEventHandler RectangleDrawn;
		public event ObjectDrawnEventHandler PolygonDrawn;
		public event ObjectDrawnEventHandler StringDrawn;
		public event ObjectDrawnEventHandler DimensionDrawn;
		public event ObjectDrawnEventHandler TableDrawn;

		/// <summary>
		/// The BeforeAdd events carry plain EventArgs, so handlers get no data about the object
		/// being added.
		/// </summary>
		public delegate void ObjectBeforeAddEventHandler(object sender, EventArgs e);
		public event ObjectBeforeAddEventHandler BaseLinesBeforeAdd;
		public event ObjectBeforeAddEventHandler PointsBeforeAdd;
		public event ObjectBeforeAddEventHandler LinesBeforeAdd;
		public event ObjectBeforeAddEventHandler PolylinesBeforeAdd;
		public event ObjectBeforeAddEventHandler CirclesBeforeAdd;
		public event ObjectBeforeAddEventHandler ArcsBeforeAdd;
		public event ObjectBeforeAddEventHandler RectanglesBeforeAdd;
		public event ObjectBeforeAddEventHandler PolygonsBeforeAdd;
		public event ObjectBeforeAddEventHandler StringsBeforeAdd;
		public event ObjectBeforeAddEventHandler DimensionsBeforeAdd;
		public event ObjectBeforeAddEventHandler TablesBeforeAdd;

		public delegate void VertexPointedEventHandler(object sender, VertexPointedEventArgs e);
		public event VertexPointedEventHandler LineStartPointed;

		public delegate void ObjectMovedEventHandler(object sender, ObjectMovedEventArgs e);
		public event ObjectMovedEventHandler PointMoved;
		public event ObjectMovedEventHandler LineMoved;
		public event ObjectMovedEventHandler RectangleMoved;
		public event ObjectMovedEventHandler PolygonMoved;

		public delegate void ObjectCopiedEventHandler(object sender, ObjectCopiedEventArgs e);
		public event ObjectCopiedEventHandler PointCopied;
		public event ObjectCopiedEventHandler LineCopied;
		public event ObjectCopiedEventHandler RectangleCopied;
		public event ObjectCopiedEventHandler PolygonCopied;

		public delegate void ObjectSelectedEventHandler(object sender, ObjectSelectedEventArgs e);
		public event ObjectSelectedEventHandler ObjectSelected;
		public event ObjectSelectedEventHandler ObjectLineSelected;
		public event ObjectSelectedEventHandler GridLineSelected;
		public event ObjectSelectedEventHandler BaseLineSelected;
		public event ObjectSelectedEventHandler PointSelected;
		public event ObjectSelectedEventHandler LineSelected;
		public event ObjectSelectedEventHandler PolylineSelected;
		public event ObjectSelectedEventHandler CircleSelected;
		public event ObjectSelectedEventHandler ArcSelected;
		public event ObjectSelectedEventHandler RectangleSelected;
		public event ObjectSelectedEventHandler PolygonSelected;
		public event ObjectSelectedEventHandler StringSelected;
		public event ObjectSelectedEventHandler DimensionSelected;
		public event ObjectSelectedEventHandler TableSelected;

		public delegate void ZoomedEventHandler(object sender, EventArgs e);
		public event ZoomedEventHandler Zoomed;

		public delegate void FinishTrimmingEventHandler(object sender, FinishTrimmingEventArgs e);
		public event FinishTrimmingEventHandler FinishTrimming;

		public delegate void FinishMeasuringEventHandler(object sender, FinishMeasuringEventArgs e);
		public event FinishMeasuringEventHandler FinishMeasuring;

		public delegate void PanelFixedEventHandler(object sender, PanelFixedEventArgs e);
		public event PanelFixedEventHandler LocationFixed;
		public event PanelFixedEventHandler SizeFixed;

		/// <summary>
		/// The constructor subscribes m_UndoStack.Changed and m_RedoStack.Changed to m_Undo_Changed
		/// and m_Redo_Changed.
		/// </summary>
		public event EventHandler UndoStackChanged;
		public event EventHandler RedoStackChanged;

		#endregion

		#region [Constructor]

		/// <summary>
		/// Order matters here. The collections must exist before AddGridLines fills m_GridLines and
		/// before handlers are attached. Because the grid is added and the undo stack cleared
		/// before the Changed and BeforeChange subscriptions, building the default grid does not
		/// reach m_GridLines_Changed or m_GridLines_BeforeChange.
		/// </summary>
		public DrawingPanel()
		{
			// RubberBandの色を設定
			m_LineRubberBand = new LinerRubberBand(this, m_RubberBandColor);
			// Both rubber bands receive this control plus m_RubberBandColor. Only the rectangular
			// one also takes m_RubberBandStyle, which defaults to dashed.
			m_RectRubberBand = new RectangularRubberBand(this, m_RubberBandColor, m_RubberBandStyle);

			// 各オブジェクトに初期値を設定
			m_GridLines = new GridLines(m_GridLineColor, m_GridShadowColor, m_GridLineWidth, m_GridLineStyle);
			// Points, lines, rectangles and polygons each get a second guide collection styled
			// with m_GuideColor, m_GuideWidth and m_GuideStyle. Strings, dimensions and tables use
			// parameterless constructors instead.
			m_BaseLines = new BaseLines(m_BaseLineColor, m_BaseLineWidth, m_BaseLineStyle);
			m_Points = new Points(m_PointShape, m_PointSize, m_PointColor, m_PointWidth, m_PointStyle);
			m_GuidePoints = new Points(m_PointShape, m_PointSize, m_GuideColor, m_GuideWidth, m_GuideStyle);
			m_Lines = new Lines(m_LineColor, m_LineWidth, m_LineStyle);
			m_Polylines = new Polylines(m_PolylineColor, m_PolylineWidth, m_PolylineStyle);
			m_GuideLines = new Lines(m_GuideColor, m_GuideWidth, m_GuideStyle);
			m_Circles = new Circles(m_CircleColor, m_CircleWidth, m_CircleStyle);
			m_Arcs = new Arcs(m_ArcColor, m_ArcWidth, m_ArcStyle);
			m_Rectangles = new Rectangles(m_RectColor, m_RectWidth, m_RectStyle);
			m_GuideRectangles = new Rectangles(m_GuideColor, m_GuideWidth, m_GuideStyle);
			m_Polygons = new Polygons(m_PolygonColor, m_PolygonWidth, m_PolygonStyle);
			m_GuidePolygons = new Polygons(m_GuideColor, m_GuideWidth, m_GuideStyle);
			m_Strings = new Strings();
			m_GuideStrings = new Strings();
			m_Dimensions = new Dimensions();
			m_Tables = new Tables();
			// Unlike the other selected collections, this one uses the parameterless constructor
			// and then sets only Color and Width, so its shape, size and style are whatever Points
			// defaults to.
			m_SelectedPoints = new Points();
			m_SelectedPoints.Color = m_SelectedColor;
			m_SelectedPoints.Width = m_SelectedWidth;
			m_SelectedGridLines = new Lines(m_SelectedColor, m_SelectedWidth, m_GridLineStyle);
			m_SelectedBaseLines = new Lines(m_SelectedColor, m_SelectedWidth, m_BaseLineStyle);
			m_SelectedLines = new Lines(m_SelectedColor, m_SelectedWidth, m_LineStyle);
			m_SelectedPolylines = new Polylines(m_SelectedColor, m_SelectedWidth, m_PolylineStyle);
			m_SelectedCircles = new Circles(m_SelectedColor, m_SelectedWidth, m_CircleStyle);
			m_SelectedArcs = new Arcs(m_SelectedColor, m_SelectedWidth, m_ArcStyle);
			m_SelectedRectangles = new Rectangles(m_SelectedColor, m_SelectedWidth, m_RectStyle);
			m_SelectedPolygons = new Polygons(m_SelectedColor, m_SelectedWidth, m_PolygonStyle);
			m_SelectedStrings = new Strings();
			m_SelectedDimensions = new Dimensions();
			m_SelectedTables = new Tables();
			m_StretchPoints = new List<PointF>();
			m_PointBuffer = new Points();
			m_LineBuffer = new Lines();
			m_StringBuffer = new Strings();
			m_AreaZoomBuffer = new Points();
			// The undo stack gets its capacity from m_MaxUndo (100 by default). The redo stack
			// takes no capacity argument.
			m_UndoStack = new UndoStack(m_MaxUndo);
			m_RedoStack = new RedoStack();
			m_JobInfo = new HashtableEx();

			// グリッドを設定
			if(m_AddGridLine)AddGridLines();

			// スタックの初期化
			m_UndoStack.Clear();

			// アンカーマーカーの確保
			m_MarkerRect = new Rectangle[9];
			// Each of the nine marker slots starts as Rectangle.Empty, with zero location and
			// size.
			for(int i=0; i<m_MarkerRect.Length; i++){
				m_MarkerRect[i] = Rectangle.Empty;
			}

			// 各イベント処理の設定
			m_GridLines.BeforeChange += new EventHandler(m_GridLines_BeforeChange);
			// Only the twelve main collections get BeforeChange handlers. The guide and selected
			// collections are not subscribed, so changes to them raise nothing here.
			m_BaseLines.BeforeChange += new EventHandler(m_BaseLines_BeforeChange);
			m_Points.BeforeChange += new EventHandler(m_Points_BeforeChange);
			m_Lines.BeforeChange += new EventHandler(m_Lines_BeforeChange);
			m_Polylines.BeforeChange += new EventHandler(m_Polylines_BeforeChange);
			m_Circles.BeforeChange += new EventHandler(m_Circles_BeforeChange);
			m_Arcs.BeforeChange += new EventHandler(m_Arcs_BeforeChange);
			m_Rectangles.BeforeChange += new EventHandler(m_Rectangles_BeforeChange);
			m_Polygons.BeforeChange += new EventHandler(m_Polygons_BeforeChange);
			m_Strings.BeforeChange += new EventHandler(m_Strings_BeforeChange);
			m_Dimensions.BeforeChange += new EventHandler(m_Dimensions_BeforeChange);
			m_Tables.BeforeChange += new EventHandler(m_Tables_BeforeChange);
			// Changed handlers follow the same pattern, one per main collection.
			m_GridLines.Changed += new EventHandler(m_GridLines_Changed);
			m_BaseLines.Changed += new EventHandler(m_BaseLines_Changed);
			m_Points.Changed += new EventHandler(m_Points_Changed);
			m_Lines.Changed += new EventHandler(m_Lines_Changed);
			m_Polylines.Changed += new EventHandler(m_Polylines_Changed);
			m_Circles.Changed += new EventHandler(m_Circles_Changed);
			m_Arcs.Changed += new EventHandler(m_Arcs_Changed);
			m_Rectangles.Changed += new EventHandler(m_Rectangles_Changed);
			m_Polygons.Changed += new EventHandler(m_Polygons_Changed);
			m_Strings.Changed += new EventHandler(m_Strings_Changed);
			m_Dimensions.Changed += new EventHandler(m_Dimensions_Changed);
			m_Tables.Changed += new EventHandler(m_Tables_Changed);
			// m_PointBuffer is the only buffer with a Changed handler; the line, string and
			// area-zoom buffers have none.
			m_PointBuffer.Changed += new EventHandler(m_PointBuffer_Changed);
			m_UndoStack.Changed += new EventHandler(m_Undo_Changed);
			m_RedoStack.Changed += new EventHandler(m_Redo_Changed);
			// All twelve main collections share the single LayerStatusChanged handler, so that
			// handler cannot tell from the method alone which collection raised it.
			m_GridLines.LayerStatusChanged += new EventHandler(LayerStatusChanged);
			m_BaseLines.LayerStatusChanged += new EventHandler(LayerStatusChanged);
			m_Points.LayerStatusChanged += new EventHandler(LayerStatusChanged);
			m_Lines.LayerStatusChanged += new EventHandler(LayerStatusChanged);
			m_Polylines.LayerStatusChanged += new EventHandler(LayerStatusChanged);
			m_Circles.LayerStatusChanged += new EventHandler(LayerStatusChanged);
			m_Arcs.LayerStatusChanged += new EventHandler(LayerStatusChanged);
			m_Rectangles.LayerStatusChanged += new EventHandler(LayerStatusChanged);
			m_Polygons.LayerStatusChanged += new EventHandler(LayerStatusChanged);
			m_Strings.LayerStatusChanged += new EventHandler(LayerStatusChanged);
			m_Dimensions.LayerStatusChanged += new EventHandler(LayerStatusChanged);
			m_Tables.LayerStatusChanged += new EventHandler(LayerStatusChanged);
			// The license check lives in this Resize handler; see the comment inside it.
			this.Resize += new EventHandler(DrawingPanel_Resize);

			// ちらつき防止の設定
			this.DoubleBuffered = true;

			// アンカーの設定
			this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		}

		/// <summary>
		/// Calls base.Dispose, then drops the references to every collection, buffer and stack. The
		/// image is the only field explicitly disposed here, because an Image holds GDI+ resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			m_LineRubberBand = null;
			m_RectRubberBand = null;
			m_GridLines = null;
			m_BaseLines = null;
			m_Points = null;
			m_Lines = null;
			m_Polylines = null;
			m_Circles = null;
			m_Arcs = null;
			m_Rectangles = null;
			m_Polygons = null;
			m_Strings = null;
			m_Dimensions = null;
			m_Tables = null;
			m_GuidePoints = null;
			m_GuideLines = null;
			m_GuideRectangles = null;
			m_GuidePolygons = null;
			m_GuideStrings = null;
			m_SelectedGridLines = null;
			m_SelectedBaseLines = null;
			m_SelectedPoints = null;
			m_SelectedLines = null;
			m_SelectedPolylines = null;
			m_SelectedCircles = null;
			m_SelectedArcs = null;
			m_SelectedRectangles = null;
			m_SelectedPolygons = null;
			m_SelectedStrings = null;
			m_SelectedDimensions = null;
			m_SelectedTables = null;
			m_StretchPoints = null;
			m_PointBuffer = null;
			m_LineBuffer = null;
			m_StringBuffer = null;
			m_AreaZoomBuffer = null;
			m_TableTemp = null;
			m_UndoStack = null;
			m_RedoStack = null;
			if(m_ImageData != null)m_ImageData.Dispose();
		}


		private void DrawingPanel_Resize(object sender, EventArgs e)
		{
			// Runs on every size change, not once. In design mode, whenever the stored key cannot
			// be read, the prompts appear again on the next resize.
			if(this.DesignMode){
				// Edition is a fixed "Standard", so this comparison picks the license path.
				// ToUpper makes the match case-insensitive.
				if(Edition.ToUpper() == "STANDARD"){
					// ﾗｲｾﾝｽｷｰを入力
					LicenseKey lk = new LicenseKey();
					// The LicenseKey object is keyed by ProductsCode and given Sft as its Shift
					// before Read, so reads, writes and Delete all apply to this product's stored
					// values.
					lk.ProductsCode = ProductsCode;
					lk.Shift = Sft;
					if(!lk.Read()){
						// ｼﾘｱﾙｺｰﾄﾞを取得
						string serial_code = lk.GetSerialCode();

						// ｼﾘｱﾙｺｰﾄﾞを入力
						string result = Interaction.InputBox("下記ｼﾘｱﾙｺｰﾄﾞを販売元に送付して下さい。",
							"ｼﾘｱﾙｺｰﾄﾞ",
							serial_code, -1, -1);
						// Interaction.InputBox returns an empty string when the user cancels or
						// enters nothing. That case marks the product invalid and leaves without
						// asking for a key.
						if(result == ""){
							// Fully qualified because, inside this class, the simple name
							// LicenseKey in an expression binds to the string property declared
							// below, which has no Write method. The `new LicenseKey()` above is a
							// type context, so it resolves to the class.
							SYRALIO.LicenseKey.Write(ProductsCode, "IsInvalid", "true");
							return;
						}
						lk.SerialCode = result;

						// ﾗｲｾﾝｽｷｰを入力
						string zr1Message = "ｼﾘｱﾙｺｰﾄﾞ送付後、販売元から送られてくるﾗｲｾﾝｽｷｰを次のｽﾃｯﾌﾟで入力します。";
						MessageBox.Show(zr1Message);
						string key = Interaction.InputBox("ﾗｲｾﾝｽｷｰを入力して下さい。",
							"ﾗｲｾﾝｽｷｰ",
							string.Empty, -1, -1);
						// The offline code, the typed key and the serial code entered above are
						// stored together by the single Write call that follows.
						lk.OfflineCode = lk.GetOfflineCode();
						lk.Key = key;
						lk.Write();
					}
					// Reads again so the check below uses the stored values whether they were just
					// written or already present.
					lk.Read();
					if(lk.CheckKey(lk.Key)){
						DateTime result = lk.ExpirationDate;
						// DateTime.Today is midnight of the current day. Example: an expiration of
						// today at midnight is not greater-than, so it falls to the else branch
						// with 0 days left.
						if(DateTime.Today > result){
							// 使用不可
							SYRALIO.LicenseKey.Write(ProductsCode, "IsInvalid", "true");
							// Expired keys are deleted after the invalid flag is written, so the
							// next Read fails and the design-time prompts start over.
							lk.Delete();
							string message = "ﾗｲｾﾝｽｷｰ有効期限 " + lk.ExpirationDate.ToString("yyyy/MM/dd") + " を過ぎています。" +
								"\n" + "継続してご利用の場合は、新しいﾗｲｾﾝｽｷｰをご購入下さい。";
							MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else{
							TimeSpan ts = result - DateTime.Today;
							// The cast truncates toward zero. Example: expiration 10 days and 6
							// hours after today gives TotalDays 10.25, which becomes 10.
							int days = (int)ts.TotalDays;
							// Warns only in the last month. Example: 0 to 30 days left shows the
							// remaining count; 31 or more shows nothing. In both cases the flag is
							// written as false.
							if(0 <= days && days < 31){
								string message = "ﾗｲｾﾝｽｷｰ有効期限まで残り" + days.ToString() + "日です。";
								MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							SYRALIO.LicenseKey.Write(ProductsCode, "IsInvalid", "false");
						}
					}
					else{
						// ﾗｲｾﾝｽｷｰが不正
						SYRALIO.LicenseKey.Write(ProductsCode, "IsInvalid", "true");
						// A key that fails CheckKey is treated like an expired one: the product is
						// marked invalid and the stored key is deleted.
						lk.Delete();
						string message = "ﾗｲｾﾝｽｷｰが不正です。";
						MessageBox.Show(message, "DrawingPnael", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}
			else{
				// このタイミングでﾗｲｾﾝｽｷｰをﾁｪｯｸしないとﾗｲｾﾝｽｷｰが取得できずに実行時エラーが起きてしまうので
				//   Initialize イベントではなくコントロールのサイズ変更イベントでチェックします。

				if(Edition.ToUpper() == "STANDARD"){
					// The stored flag is read only while m_ChkK is true and the shared flag is
					// still false. Once any panel sets m_IsInvalid to true, later resizes of any
					// panel skip the read.
					if(m_ChkK && !m_IsInvalid){
						m_IsInvalid = IsInValid();
					}
				}
				else{
					string message = "This is Sample Edition.\r\n\r\nCopyright(C) Sample Vendor All Rights Reserved. \r\n\r\nhttps://drawing-vendor.example/";
					MessageBox.Show(message, m_ClassName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		/// <summary>
		/// Reads the "IsInvalid" value stored for ProductsCode. An empty string means nothing is
		/// stored and counts as valid. Otherwise Convert.ToBoolean parses it, accepting "true" or
		/// "false" in any case.
		/// </summary>
		private bool IsInValid()
		{
			try{
				string ret = SYRALIO.LicenseKey.Read(ProductsCode, "IsInvalid");
				if(ret != string.Empty)return Convert.ToBoolean(ret);
				else return false;
			}
			catch(Exception ex){
				// Any failure is rethrown as ApplicationException carrying only the message text;
				// the original exception is not attached as an inner exception. This covers a read
				// error, or a stored value that is not a boolean, which makes Convert.ToBoolean
				// throw FormatException.
				throw new ApplicationException(ex.Message);
			}
		}

		#endregion

		#region [Property]

		public string ClassName
		{
			get { return m_ClassName; }
		}

		/// <summary>
		/// Static and fixed. DrawingPanel_Resize compares it, upper-cased, with "STANDARD" to
		/// choose the license path.
		/// </summary>
		[Browsable(false)]
		public static string Edition
		{
			get { return "Standard";  }
		}

		/// <summary>
		/// Key under which the license values and the "IsInvalid" flag are stored and read.
		/// </summary>
		[Browsable(false)]
		public string ProductsCode
		{
			get { return "DRPSTD"; }
		}

		[Browsable(false)]
		public string SerialCode
		{
			get { return m_SerialCode; }
			set { m_SerialCode = value; }
		}

		[Browsable(false)]
		public string OfflineCode
		{
			get { return m_OfflineCode; }
			set { m_OfflineCode = value; }
		}

		/// <summary>
		/// Holds the string in m_K. The license check in DrawingPanel_Resize uses the LicenseKey
		/// class directly and does not read this property.
		/// </summary>
		[Category("Design")]
		[Description("ﾗｲｾﾝｽｷｰを取得・設定します。")]
		[Localizable(true)]
		[Browsable(true)]
		public string LicenseKey
		{
			get { return m_K; }
			set { m_K = value; }
		}

		[Category("Design")]
		[Description("ﾊﾞｰｼﾞｮﾝ番号を取得します。")]
		[ReadOnly(true)]
		[Browsable(true)]
		public string Version
		{
			get { return m_Version; }
		}

		/// <summary>
		/// Constant passed to LicenseKey.Shift in the design-time check.
		/// </summary>
		[Browsable(false)]
		public int Sft
		{
			get { return 2 + 11; }
		}

		[Browsable(false)]
		public string OsVersion
		{
			get { return m_OsVersion; }
		}

		[Browsable(false)]
		public string FrameworkVersion
		{
			get { return m_FrameworkVersion; }
		}

		[Browsable(false)]
		public string Resolution
		{
			get { return m_Resolution; }
		}

		[Browsable(false)]
		public static int MaxObject
		{
			get { return 100; }
		}

		/// <summary>
		/// Static read-only view of the shared m_IsInvalid, so one answer holds for every panel in
		/// the process.
		/// </summary>
		[Browsable(false)]
		public static bool IsInvalid
		{
			get { return m_IsInvalid; }
		}

		[Browsable(false)]
		public DrawingModeEnum DrawingMode
		{
			get { return m_DrawingMode; }
			set { m_DrawingMode = value; }
		}

		[Browsable(false)]
		public SnapModeEnum SnapMode
		{
			get { return m_SnapMode; }
			set { m_SnapMode = value; }
		}

		[Browsable(false)]
		public string Object
		{
			get { return m_Object; }
			set { m_Object = value; }
		}

		[Browsable(false)]
		public bool UseRightClick
		{
			get { return m_UseRightClick; }
			set { m_UseRightClick = value; }
		}

		[Category("ｸﾞﾘｯﾄﾞ")]
		[Description("ｸﾞﾘｯﾄﾞの左ﾏｰｼﾞﾝをﾋﾟｸｾﾙ単位で設定します。")]
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(true)]
		public int LeftMargin
		{
			// The margin setters do no range check, so negative values are stored as given. Each
			// assignment calls Invalidate, so the next paint uses the new value.
			get { return m_LeftMargin; }
			set {
				m_LeftMargin = value;
				this.Invalidate();
			}
		}

		[Category("ｸﾞﾘｯﾄﾞ")]
		[Description("ｸﾞﾘｯﾄﾞの右ﾏｰｼﾞﾝをﾋﾟｸｾﾙ単位で設定します。")]
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(true)]
		public int RightMargin
		{
			// Same pattern as LeftMargin: store the value, then Invalidate to repaint.
			get { return m_RightMargin; }
			set {
				m_RightMargin = value;
				this.Invalidate();
			}
		}

		[Category("ｸﾞﾘｯﾄﾞ")]
		[Description("ｸﾞﾘｯﾄﾞの上ﾏｰｼﾞﾝをﾋﾟｸｾﾙ単位で設定します。")]
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(true)]
		public int TopMargin
		{
			// Same pattern as LeftMargin: store the value, then Invalidate to repaint.
			get { return m_TopMargin; }
			set {
				m_TopMargin = value;
				this.Invalidate();
			}
		}

		#endregion
	}
}
