/*
 * Lets the application configure and drive the drawing panel: it swaps figure collections, sets
 * the mode, view, grid, snap, marker and background image settings, and runs operations such as
 * new drawing, printing, panning, zooming, stretching and area selection. Most setters store a
 * value and call Invalidate, so the next paint uses it. Grid settings go through ResetGridLines,
 * and the last-draw layer lists go through UpdateExistLastDraw. Zoom, Origin and Shift all work by
 * changing the display offsets m_X and m_Y together with m_ZoomingRatio. Stretch and
 * SetSelectedObject walk each figure collection in turn and use small private helpers to test or
 * move vertices.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace SYRALIO
{
	/// <summary>
	/// 図形表示パネル（アプリケーションから設定・参照するプロパティとメソッド）
	/// </summary>
	public partial class DrawingPanel : PictureBox
	{
		#region [Member variable]

		/// <summary>
		/// Starts true. The Redraw setter repaints only when the flag is switched on, so switching
		/// it off causes no paint by itself.
		/// </summary>
		private bool m_Redraw = true;
		/// <summary>
		/// The deformation amounts start at zero and the layer lists start null until the
		/// application sets them.
		/// </summary>
		private float m_DeformLine = 0.0f;
		private string[] m_DeformLineLayers = null;
		private float m_DeformPoint = 0.0f;
		private string[] m_DeformPointLayers = null;
		/// <summary>
		/// Only the direction of change against this value matters to the four-argument Zoom. For
		/// example, if the previous value is 1.0, passing 1.5 multiplies by zoomIn, passing 1.5
		/// again leaves the zoom unchanged, and passing 1.2 then multiplies by zoomOut. Resetting
		/// to full view puts it back to 1.
		/// </summary>
		private float m_CallerZoomRatio = 1.0f;		// 呼び出し側が前回 Zoom に渡した倍率

		#endregion

		#region [Property] 図形コレクション

		[Browsable(false)]
		public BaseLines BaseLines
		{
			get { return m_BaseLines; }
			// Handlers are removed from the old collection before the swap, so it no longer
			// reaches this panel, and are then added to the new one. The value must not be null:
			// adding handlers to a null collection throws after the field has already been
			// replaced.
			set {
				// 差し替えたコレクションにもパネルのイベント処理をつなぎ直す
				m_BaseLines.BeforeChange -= m_BaseLines_BeforeChange;
				m_BaseLines.Changed -= m_BaseLines_Changed;
				m_BaseLines.LayerStatusChanged -= LayerStatusChanged;
				m_BaseLines = value;
				m_BaseLines.BeforeChange += m_BaseLines_BeforeChange;
				m_BaseLines.Changed += m_BaseLines_Changed;
				m_BaseLines.LayerStatusChanged += LayerStatusChanged;
				CollectionReplaced();
			}
		}

		[Browsable(false)]
		public Points Points
		{
			get { return m_Points; }
			// Same rewiring as BaseLines. The one LayerStatusChanged handler is shared by every
			// collection property.
			set {
				m_Points.BeforeChange -= m_Points_BeforeChange;
				m_Points.Changed -= m_Points_Changed;
				m_Points.LayerStatusChanged -= LayerStatusChanged;
				m_Points = value;
				m_Points.BeforeChange += m_Points_BeforeChange;
				m_Points.Changed += m_Points_Changed;
				m_Points.LayerStatusChanged += LayerStatusChanged;
				CollectionReplaced();
			}
		}

		[Browsable(false)]
		public Lines Lines
		{
			get { return m_Lines; }
			set {
				m_Lines.BeforeChange -= m_Lines_BeforeChange;
				m_Lines.Changed -= m_Lines_Changed;
				m_Lines.LayerStatusChanged -= LayerStatusChanged;
				m_Lines = value;
				m_Lines.BeforeChange += m_Lines_BeforeChange;
				m_Lines.Changed += m_Lines_Changed;
				m_Lines.LayerStatusChanged += LayerStatusChanged;
				CollectionReplaced();
			}
		}

		[Browsable(false)]
		public Polylines Polylines
		{
			get { return m_Polylines; }
			set {
				m_Polylines.BeforeChange -= m_Polylines_BeforeChange;
				m_Polylines.Changed -= m_Polylines_Changed;
				m_Polylines.LayerStatusChanged -= LayerStatusChanged;
				m_Polylines = value;
				m_Polylines.BeforeChange += m_Polylines_BeforeChange;
				m_Polylines.Changed += m_Polylines_Changed;
				m_Polylines.LayerStatusChanged += LayerStatusChanged;
				CollectionReplaced();
			}
		}

		[Browsable(false)]
		public Circles Circles
		{
			get { return m_Circles; }
			set {
				m_Circles.BeforeChange -= m_Circles_BeforeChange;
				m_Circles.Changed -= m_Circles_Changed;
				m_Circles.LayerStatusChanged -= LayerStatusChanged;
				m_Circles = value;
				m_Circles.BeforeChange += m_Circles_BeforeChange;
				m_Circles.Changed += m_Circles_Changed;
				m_Circles.LayerStatusChanged += LayerStatusChanged;
				CollectionReplaced();
			}
		}

		[Browsable(false)]
		public Arcs Arcs
		{
			get { return m_Arcs; }
			set {
				m_Arcs.BeforeChange -= m_Arcs_BeforeChange;
				m_Arcs.Changed -= m_Arcs_Changed;
				m_Arcs.LayerStatusChanged -= LayerStatusChanged;
				m_Arcs = value;
				m_Arcs.BeforeChange += m_Arcs_BeforeChange;
				m_Arcs.Changed += m_Arcs_Changed;
				m_Arcs.LayerStatusChanged += LayerStatusChanged;
				CollectionReplaced();
			}
		}

		[Browsable(false)]
		public Rectangles Rectangles
		{
			get { return m_Rectangles; }
			set {
				m_Rectangles.BeforeChange -= m_Rectangles_BeforeChange;
				m_Rectangles.Changed -= m_Rectangles_Changed;
				m_Rectangles.LayerStatusChanged -= LayerStatusChanged;
				m_Rectangles = value;
				m_Rectangles.BeforeChange += m_Rectangles_BeforeChange;
				m_Rectangles.Changed += m_Rectangles_Changed;
				m_Rectangles.LayerStatusChanged += LayerStatusChanged;
				CollectionReplaced();
			}
		}

		[Browsable(false)]
		public Polygons Polygons
		{
			get { return m_Polygons; }
			set {
				m_Polygons.BeforeChange -= m_Polygons_BeforeChange;
				m_Polygons.Changed -= m_Polygons_Changed;
				m_Polygons.LayerStatusChanged -= LayerStatusChanged;
				m_Polygons = value;
				m_Polygons.BeforeChange += m_Polygons_BeforeChange;
				m_Polygons.Changed += m_Polygons_Changed;
				m_Polygons.LayerStatusChanged += LayerStatusChanged;
				CollectionReplaced();
			}
		}

		[Browsable(false)]
		public Strings Strings
		{
			get { return m_Strings; }
			set {
				m_Strings.BeforeChange -= m_Strings_BeforeChange;
				m_Strings.Changed -= m_Strings_Changed;
				m_Strings.LayerStatusChanged -= LayerStatusChanged;
				m_Strings = value;
				m_Strings.BeforeChange += m_Strings_BeforeChange;
				m_Strings.Changed += m_Strings_Changed;
				m_Strings.LayerStatusChanged += LayerStatusChanged;
				CollectionReplaced();
			}
		}

		[Browsable(false)]
		public Dimensions Dimensions
		{
			get { return m_Dimensions; }
			set {
				m_Dimensions.BeforeChange -= m_Dimensions_BeforeChange;
				m_Dimensions.Changed -= m_Dimensions_Changed;
				m_Dimensions.LayerStatusChanged -= LayerStatusChanged;
				m_Dimensions = value;
				m_Dimensions.BeforeChange += m_Dimensions_BeforeChange;
				m_Dimensions.Changed += m_Dimensions_Changed;
				m_Dimensions.LayerStatusChanged += LayerStatusChanged;
				CollectionReplaced();
			}
		}

		[Browsable(false)]
		public Tables Tables
		{
			get { return m_Tables; }
			set {
				m_Tables.BeforeChange -= m_Tables_BeforeChange;
				m_Tables.Changed -= m_Tables_Changed;
				m_Tables.LayerStatusChanged -= LayerStatusChanged;
				m_Tables = value;
				m_Tables.BeforeChange += m_Tables_BeforeChange;
				m_Tables.Changed += m_Tables_Changed;
				m_Tables.LayerStatusChanged += LayerStatusChanged;
				CollectionReplaced();
			}
		}

		/// <summary>
		/// 次のクリックで配置する文字列（DrawString, MoveString, CopyString）
		/// </summary>
		[Browsable(false)]
		public Strings StringBuffer
		{
			// There is no setter, so callers fill this same instance. The Mode setter empties it.
			get { return m_StringBuffer; }
		}

		[Browsable(false)]
		public Polygons SelectedPolygons
		{
			// Filled by SetSelectedObject and by clicks, and reset by ClearSelectedPolygons.
			get { return m_SelectedPolygons; }
		}

		/// <summary>
		/// 物件情報。Save で JobInfo として書き、Load で読み戻す。
		/// </summary>
		[Browsable(false)]
		public HashtableEx JobInfo
		{
			// New empties this table.
			get { return m_JobInfo; }
		}

		[Browsable(false)]
		public RectangularRubberBand RectRubberBand
		{
			get { return m_RectRubberBand; }
		}

		/// <summary>
		/// 最後に左クリックした位置（実座標、スナップ前）
		/// </summary>
		[Browsable(false)]
		public PointF ClickPoint
		{
			get { return m_ClickPoint; }
		}

		#endregion

		#region [Property] モード・状態

		[Browsable(false)]
		public ModeEnum Mode
		{
			get { return m_Mode; }
			// Any assignment, even of the current mode, first drops the selection, both rubber
			// bands, the point, line and string buffers, and the dimension point. The dimension
			// point is set to (NaN, NaN), the same value ClearPointBuffer uses. Only then does the
			// new mode take effect.
			set {
				// 前のモードの入力途中の点・線・文字列と選択は次のモードに持ち越さない
				ClearSelectedObject();
				m_LineRubberBand.Erase();
				m_RectRubberBand.Erase();
				m_PointBuffer.Clear();
				m_LineBuffer.Clear();
				m_StringBuffer.Clear();
				m_DimPoint = new PointF(float.NaN, float.NaN);
				m_Mode = value;
			}
		}

		[Browsable(false)]
		public SelectModeEnum SelectMode
		{
			get { return m_SelectMode; }
			// Read by IsInArea. AreaTouch accepts a figure with any vertex in the area; every
			// other value needs all of its vertices inside.
			set { m_SelectMode = value; }
		}

		[Browsable(false)]
		public bool Changed
		{
			// CollectionReplaced and Stretch set this to true; New sets it back to false.
			get { return m_Changed; }
			set { m_Changed = value; }
		}

		/// <summary>
		/// false の間は描き直さない
		/// </summary>
		public bool Redraw
		{
			get { return m_Redraw; }
			set {
				m_Redraw = value;
				if (value) this.Invalidate();
			}
		}

		public bool AreaZoom
		{
			get { return m_AreaZoom; }
			set {
				// Setting it to true keeps any corners already in the buffer.
				m_AreaZoom = value;
				// 範囲ズームを取りやめたときは指示済みの角を捨てる
				if (!value) m_AreaZoomBuffer.Clear();
			}
		}

		public bool AllowMove
		{
			get { return m_AllowMove; }
			set { m_AllowMove = value; }
		}

		public bool AllowResize
		{
			get { return m_AllowResize; }
			set { m_AllowResize = value; }
		}

		public bool AllowObjectMove
		{
			get { return m_AllowObjectMove; }
			set { m_AllowObjectMove = value; }
		}

		public bool IsMoving
		{
			get { return m_IsMoving; }
			set { m_IsMoving = value; }
		}

		public bool IsResizing
		{
			get { return m_IsResizing; }
			set { m_IsResizing = value; }
		}

		public bool CheckApplicationName
		{
			get { return m_CheckApplicationName; }
			set { m_CheckApplicationName = value; }
		}

		public int MaxUndo
		{
			get { return m_MaxUndo; }
			set {
				m_MaxUndo = value;
				// The limit is also pushed to the undo stack so it takes effect there straight
				// away.
				m_UndoStack.MaxUndo = value;
			}
		}

		public int MaxVertex
		{
			get { return m_MaxVertex; }
			set { m_MaxVertex = value; }
		}

		public string UndoFileName
		{
			get { return m_UndoFileName; }
			set { m_UndoFileName = value; }
		}

		public string RedoFileName
		{
			get { return m_RedoFileName; }
			set { m_RedoFileName = value; }
		}

		/// <summary>
		/// パネルの面積（ピクセル）。パネルを大きさ順に並べるときに使う。
		/// </summary>
		[Browsable(false)]
		public float Area
		{
			// Width is cast to float before multiplying, so a very large panel cannot overflow
			// int. For example, 2000 × 1500 gives 3000000.
			get { return (float)this.Width * this.Height; }
		}

		#endregion

		#region [Property] 座標・倍率

		/// <summary>
		/// The category and description are shown in the designer's property grid.
		/// </summary>
		[Category("ｸﾞﾘｯﾄﾞ")]
		[Description("ｸﾞﾘｯﾄﾞの下ﾏｰｼﾞﾝをﾋﾟｸｾﾙ単位で設定します。")]
		public int BottomMargin
		{
			get { return m_BottomMargin; }
			set {
				m_BottomMargin = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 実座標の原点 (0, 0) が表示される画面上の位置。設定すると表示位置をずらす。
		/// </summary>
		public Point Origin
		{
			// The getter converts the world origin to the screen. The setter measures how many
			// pixels the origin must move and converts that distance to world units. Y is
			// subtracted the other way because screen Y grows downward while world Y grows upward.
			// For example, moving the origin from (100, 400) to (150, 380) adds 50 pixels' worth
			// to X and 20 pixels' worth to Y.
			get { return ConvertToUcs(PointF.Empty); }
			set {
				Point o = ConvertToUcs(PointF.Empty);
				m_X += ConvertToWcs((float)(value.X - o.X));
				m_Y += ConvertToWcs((float)(o.Y - value.Y));
				this.Invalidate();
			}
		}

		/// <summary>
		/// 表示位置のずらし量（実座標）
		/// </summary>
		public float X
		{
			// Shift, Zoom and the Origin setter also change this offset.
			get { return m_X; }
			set {
				m_X = value;
				this.Invalidate();
			}
		}

		public float Y
		{
			get { return m_Y; }
			set {
				m_Y = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 初期表示（全体表示）のときの表示位置のずらし量
		/// </summary>
		public float OffsetX
		{
			// Setting an offset does not move the view. It is applied only by New and by the
			// four-argument Zoom when called with ratio 0.
			get { return m_OffsetX; }
			set { m_OffsetX = value; }
		}

		public float OffsetY
		{
			get { return m_OffsetY; }
			set { m_OffsetY = value; }
		}

		/// <summary>
		/// 実座標 1 あたりのピクセル数（描画のたびに UpdateRatio で計算し直す）
		/// </summary>
		public float Ratio
		{
			// A value set here lasts only until the next UpdateRatio call, such as in Print, Zoom
			// or the DrawingRatio and ZoomingRatio setters.
			get { return m_Ratio; }
			set { m_Ratio = value; }
		}

		/// <summary>
		/// 0 以外なら、グリッド全体に合わせずこの倍率で描く
		/// </summary>
		public float DrawingRatio
		{
			get { return m_DrawingRatio; }
			set {
				m_DrawingRatio = value;
				// 描く前に長さを換算する呼び出し側のために、倍率をすぐに計算し直す
				UpdateRatio();
				this.Invalidate();
			}
		}

		/// <summary>
		/// 図面の縮尺（寸法線の作成に使う。0 なら 1/100）
		/// </summary>
		public float DrawingScale
		{
			get { return m_DrawingScale; }
			set { m_DrawingScale = value; }
		}

		public float TextRatio
		{
			get { return m_TextRatio; }
			set {
				m_TextRatio = value;
				this.Invalidate();
			}
		}

		public float ZoomingRatio
		{
			get { return m_ZoomingRatio; }
			set {
				// Unlike Zoom, this setter does not adjust X or Y, so no chosen screen point is
				// held in place.
				m_ZoomingRatio = value;
				UpdateRatio();
				this.Invalidate();
			}
		}

		#endregion

		#region [Property] グリッド

		/// <summary>
		/// true ならグリッド線を作る
		/// </summary>
		public bool AddGridLine
		{
			get { return m_AddGridLine; }
			set {
				// Turning this on builds the grid lines now, and later grid setting changes
				// rebuild them through ResetGridLines. Turning it off empties the grid collection.
				m_AddGridLine = value;
				if (value) AddGridLines();
				else m_GridLines.Clear();
				this.Invalidate();
			}
		}

		public bool GridLineVisible
		{
			// The flag is stored on the grid line collection itself, not in a panel field.
			get { return m_GridLines.Visible; }
			set {
				m_GridLines.Visible = value;
				this.Invalidate();
			}
		}

		public Color GridLineColor
		{
			get { return m_GridLineColor; }
			set {
				// Each grid setting from here down to YPitch calls ResetGridLines, which rebuilds
				// the lines only while AddGridLine is true and otherwise just repaints.
				m_GridLineColor = value;
				ResetGridLines();
			}
		}

		public Color GridShadowColor
		{
			get { return m_GridShadowColor; }
			set {
				m_GridShadowColor = value;
				ResetGridLines();
			}
		}

		public float GridLineWidth
		{
			get { return m_GridLineWidth; }
			set {
				m_GridLineWidth = value;
				ResetGridLines();
			}
		}

		public DashStyle GridLineStyle
		{
			get { return m_GridLineStyle; }
			set {
				m_GridLineStyle = value;
				ResetGridLines();
			}
		}

		/// <summary>
		/// When grid lines are built, XMax becomes XGrid × XPitch. For example, 10 × 500 gives
		/// 5000.
		/// </summary>
		public int XGrid
		{
			get { return m_XGrid; }
			set {
				m_XGrid = value;
				ResetGridLines();
			}
		}

		public int YGrid
		{
			get { return m_YGrid; }
			set {
				m_YGrid = value;
				ResetGridLines();
			}
		}

		public int MinusXGrid
		{
			get { return m_MinusXGrid; }
			set {
				m_MinusXGrid = value;
				ResetGridLines();
			}
		}

		public int MinusYGrid
		{
			get { return m_MinusYGrid; }
			set {
				m_MinusYGrid = value;
				ResetGridLines();
			}
		}

		public float XPitch
		{
			get { return m_XPitch; }
			set {
				m_XPitch = value;
				ResetGridLines();
			}
		}

		public float YPitch
		{
			get { return m_YPitch; }
			set {
				m_YPitch = value;
				ResetGridLines();
			}
		}

		/// <summary>
		/// 表示する範囲（実座標）。グリッド線を作るときは XGrid × XPitch になる。
		/// </summary>
		public float XMax
		{
			// The value is also copied into m_XMaxNormal, so both fields hold what the application
			// set.
			get { return m_XMax; }
			set {
				m_XMax = value;
				m_XMaxNormal = value;
				this.Invalidate();
			}
		}

		public float YMax
		{
			get { return m_YMax; }
			set {
				m_YMax = value;
				m_YMaxNormal = value;
				this.Invalidate();
			}
		}

		#endregion

		#region [Property] 線種パターン

		public float[] DotPattern
		{
			// The array reference is stored as given, so later changes the caller makes to that
			// array are seen by the panel.
			get { return m_DotPattern; }
			set { m_DotPattern = value; }
		}

		public float[] DashPattern
		{
			get { return m_DashPattern; }
			set { m_DashPattern = value; }
		}

		public float[] DashDotPattern
		{
			get { return m_DashDotPattern; }
			set { m_DashDotPattern = value; }
		}

		public float[] DashDotDotPattern
		{
			get { return m_DashDotDotPattern; }
			set { m_DashDotDotPattern = value; }
		}

		#endregion

		#region [Property] 変形

		/// <summary>
		/// 線の変形量と、変形する線の画層
		/// </summary>
		public float DeformLine
		{
			get { return m_DeformLine; }
			set { m_DeformLine = value; }
		}

		public string[] DeformLineLayers
		{
			get { return m_DeformLineLayers; }
			set { m_DeformLineLayers = value; }
		}

		/// <summary>
		/// 点の変形量と、変形する点の画層
		/// </summary>
		public float DeformPoint
		{
			get { return m_DeformPoint; }
			set { m_DeformPoint = value; }
		}

		public string[] DeformPointLayers
		{
			get { return m_DeformPointLayers; }
			set { m_DeformPointLayers = value; }
		}

		#endregion

		#region [Property] 最後に描く画層

		public string[] LastDrawBaseLineLayers
		{
			get { return m_LastDrawBaseLineLayers; }
			// Each last-draw setter recomputes the single flag over all eleven lists, so the flag
			// stays in step whichever list changes.
			set { m_LastDrawBaseLineLayers = value; UpdateExistLastDraw(); }
		}

		public string[] LastDrawPointLayers
		{
			get { return m_LastDrawPointLayers; }
			set { m_LastDrawPointLayers = value; UpdateExistLastDraw(); }
		}

		public string[] LastDrawLineLayers
		{
			get { return m_LastDrawLineLayers; }
			set { m_LastDrawLineLayers = value; UpdateExistLastDraw(); }
		}

		public string[] LastDrawPolylineLayers
		{
			get { return m_LastDrawPolylineLayers; }
			set { m_LastDrawPolylineLayers = value; UpdateExistLastDraw(); }
		}

		public string[] LastDrawCircleLayers
		{
			get { return m_LastDrawCircleLayers; }
			set { m_LastDrawCircleLayers = value; UpdateExistLastDraw(); }
		}

		public string[] LastDrawArcLayers
		{
			get { return m_LastDrawArcLayers; }
			set { m_LastDrawArcLayers = value; UpdateExistLastDraw(); }
		}

		public string[] LastDrawRectangleLayers
		{
			get { return m_LastDrawRectangleLayers; }
			set { m_LastDrawRectangleLayers = value; UpdateExistLastDraw(); }
		}

		public string[] LastDrawPolygonLayers
		{
			get { return m_LastDrawPolygonLayers; }
			set { m_LastDrawPolygonLayers = value; UpdateExistLastDraw(); }
		}

		public string[] LastDrawStringLayers
		{
			get { return m_LastDrawStringLayers; }
			set { m_LastDrawStringLayers = value; UpdateExistLastDraw(); }
		}

		public string[] LastDrawDimensionLayers
		{
			get { return m_LastDrawDimensionLayers; }
			set { m_LastDrawDimensionLayers = value; UpdateExistLastDraw(); }
		}

		public string[] LastDrawTableLayers
		{
			get { return m_LastDrawTableLayers; }
			set { m_LastDrawTableLayers = value; UpdateExistLastDraw(); }
		}

		#endregion

		#region [Property] マーカー

		public bool ShowCenterMarker
		{
			get { return m_ShowCenterMarker; }
			set { m_ShowCenterMarker = value; this.Invalidate(); }
		}

		public bool ShowConerMarker
		{
			get { return m_ShowCornerMarker; }
			set { m_ShowCornerMarker = value; this.Invalidate(); }
		}

		public bool ShowMidMarker
		{
			get { return m_ShowMidMarker; }
			set { m_ShowMidMarker = value; this.Invalidate(); }
		}

		public bool MarkerFill
		{
			// The marker style setters from here down to MarkerRect do not repaint; their values
			// apply at the next paint.
			get { return m_MarkerFill; }
			set { m_MarkerFill = value; }
		}

		public PointShapeEnum MarkerShape
		{
			get { return m_MarkerShape; }
			set { m_MarkerShape = value; }
		}

		public Size MarkerSize
		{
			get { return m_MarkerSize; }
			set { m_MarkerSize = value; }
		}

		public Color MarkerColor
		{
			get { return m_MarkerColor; }
			set { m_MarkerColor = value; }
		}

		public float MarkerWidth
		{
			get { return m_MarkerWidth; }
			set { m_MarkerWidth = value; }
		}

		public DashStyle MarkerStyle
		{
			get { return m_MarkerStyle; }
			set { m_MarkerStyle = value; }
		}

		public Rectangle[] MarkerRect
		{
			get { return m_MarkerRect; }
			set { m_MarkerRect = value; }
		}

		#endregion

		#region [Property] スナップ

		public bool HighSpeedSnap
		{
			get { return m_HighSpeedSnap; }
			set { m_HighSpeedSnap = value; }
		}

		/// <summary>
		/// true ならスナップせずにクリック位置をそのまま使う
		/// </summary>
		public bool IsSnapFree
		{
			get { return m_IsSnapFree; }
			set { m_IsSnapFree = value; }
		}

		/// <summary>
		/// true なら線を水平か垂直にだけ引く
		/// </summary>
		public bool RightAngleOnly
		{
			get { return m_RightAngle; }
			set { m_RightAngle = value; }
		}

		public bool SnapPointObject
		{
			get { return m_SnapPointObject; }
			set { m_SnapPointObject = value; }
		}

		public bool SnapLineEnd
		{
			get { return m_SnapLineEnd; }
			set { m_SnapLineEnd = value; }
		}

		public bool SnapCrossPoint
		{
			get { return m_SnapCrossPoint; }
			set { m_SnapCrossPoint = value; }
		}

		public bool SnapRectangleVertex
		{
			get { return m_SnapRectangleVertex; }
			set { m_SnapRectangleVertex = value; }
		}

		public bool SnapPolygonVertex
		{
			get { return m_SnapPolygonVertex; }
			set { m_SnapPolygonVertex = value; }
		}

		public bool SnapPolygonSideCrossPoint
		{
			get { return m_SnapPolygonSideCrossPoint; }
			set { m_SnapPolygonSideCrossPoint = value; }
		}

		public bool SnapDimensionEnd
		{
			get { return m_SnapDimensionEnd; }
			set { m_SnapDimensionEnd = value; }
		}

		public bool SnapGuideRectangleVertex
		{
			get { return m_SnapGuideRectangleVertex; }
			set { m_SnapGuideRectangleVertex = value; }
		}

		#endregion

		#region [Property] ストレッチ・トリム・表

		public SizeF StretchPointSize
		{
			get { return m_StretchPointSize; }
			set { m_StretchPointSize = value; }
		}

		/// <summary>
		/// 直前のストレッチで囲んだ範囲
		/// </summary>
		public RectangleObject StretchRect
		{
			// ClearStretchPoints sets this to null.
			get { return m_StretchRect; }
			set { m_StretchRect = value; }
		}

		/// <summary>
		/// 角の丸めの半径（RTrim）
		/// </summary>
		public float TrimR
		{
			get { return m_TrimR; }
			set { m_TrimR = value; }
		}

		/// <summary>
		/// 次のクリックで配置する表（DrawTable）
		/// </summary>
		public TableObject TableTemp
		{
			get { return m_TableTemp; }
			set { m_TableTemp = value; }
		}

		#endregion

		#region [Property] 下絵イメージ

		public Image ImageData
		{
			get { return m_ImageData; }
			// Every background image setter repaints. Print draws the image before or after the
			// figures depending on IsImageLast.
			set {
				m_ImageData = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// イメージの左下の位置（実座標）
		/// </summary>
		public PointF ImageOrigin
		{
			get { return m_ImageOrigin; }
			set {
				m_ImageOrigin = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// イメージの表示サイズ（ピクセル）
		/// </summary>
		public Size ImageSize
		{
			get { return m_ImageSize; }
			set {
				m_ImageSize = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// イメージの濃さ（0～1）
		/// </summary>
		public float ImageDensity
		{
			get { return m_ImageDensity; }
			set {
				m_ImageDensity = value;
				this.Invalidate();
			}
		}

		public bool ImageVisible
		{
			get { return m_ImageVisible; }
			set {
				m_ImageVisible = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// true ならイメージを図形の上に描く
		/// </summary>
		public bool IsImageLast
		{
			get { return m_IsImageLast; }
			set {
				m_IsImageLast = value;
				this.Invalidate();
			}
		}

		#endregion

		#region [Method]

		/// <summary>
		/// 図形データ読込み（元に戻す・やり直しの履歴を消し、変更なしにする）
		/// </summary>
		/// <param name="fileName">ファイルのフルパス</param>
		/// <param name="isApend">追加モード Trueの場合はクリアしないで図形を追加</param>
		public void Load(string fileName, bool isApend = false)
		{
			Load(fileName, isApend, true);
		}

		/// <summary>
		/// 新規作成。物件情報・図形・下絵・元に戻す履歴を消し、全体表示に戻す。
		/// </summary>
		public void New()
		{
			// The flag is raised around the clearing and lowered in finally, so it is reset even
			// if ClearAll throws. ClearAll is given the current AddGridLine setting.
			m_IgnoreChangeEvent = true;
			try
			{
				m_JobInfo.Clear();
				ClearAll(m_AddGridLine);
			}
			finally
			{
				m_IgnoreChangeEvent = false;
			}
			// The view is reset through the fields rather than the setters, so only the single
			// Invalidate at the end repaints.
			m_ZoomingRatio = 1.0f;
			m_X = m_OffsetX;
			m_Y = m_OffsetY;
			// The history is emptied after the figures are cleared, and Changed is set false last,
			// so any change flagged during the clearing is discarded.
			m_UndoStack.Clear();
			m_RedoStack.Clear();
			m_Changed = false;
			this.Invalidate();
		}

		/// <summary>
		/// 図形を印刷用の Graphics に描く（選択・ガイド・マーカーは描かない）
		/// </summary>
		public void Print(Graphics g)
		{
			// The ratio is recomputed first so the drawing fits the target before any figure is
			// drawn. Each later call paints over the earlier ones, so this order sets the stacking
			// from grid to tables, with the image at the bottom or top.
			UpdateRatio();
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			if (!m_IsImageLast) DrawImage(g);
			DrawGridLines(g);
			DrawBaseLines(g);
			DrawPolylines(g, null);
			DrawPolygons(g, null);
			DrawRectangles(g, null);
			DrawCircles(g, null);
			DrawArcs(g, null);
			DrawLines(g, null);
			DrawPoints(g, null);
			DrawStrings(g, null);
			DrawDimensions(g, null);
			DrawTables(g, null);
			if (m_IsImageLast) DrawImage(g);
		}

		/// <summary>
		/// 表示位置を実座標で (x, y) だけずらす（図面が右・上へ動く）
		/// </summary>
		public void Shift(float x, float y)
		{
			// Because screen position is world value minus offset, raising X and Y moves the
			// drawing right and up on screen.
			m_X += x;
			m_Y += y;
			this.Invalidate();
		}

		/// <summary>
		/// 画面上の点 pt を中心に ratio 倍に拡大し、その点を画面の中央に移す（範囲ズーム）
		/// </summary>
		public void Zoom(Point pt, float ratio)
		{
			// A ratio of zero or below leaves the view unchanged. The world point under pt is read
			// before the zoom. After UpdateRatio, the world point now at the panel centre is read,
			// and the difference is added to the offsets. For example, with center (300, 200) and
			// now (450, 120), X grows by 150 and Y drops by 80, which brings (300, 200) to the
			// centre.
			if (ratio <= 0) return;
			PointF center = ConvertToWcs(pt);
			m_ZoomingRatio *= ratio;
			UpdateRatio();
			PointF now = ConvertToWcs(new Point(this.Width / 2, this.Height / 2));
			m_X += now.X - center.X;
			m_Y += now.Y - center.Y;
			this.Invalidate();
			OnZoomed();
		}

		/// <summary>
		/// 呼び出し側の倍率 ratio が前回より大きければ今の表示を zoomIn 倍、小さければ zoomOut 倍にする
		/// （エリアズームの後も今の表示から1段ずつ拡大・縮小する）。画面上の点 pt の位置はそのまま残る。
		/// ratio が 0 なら全体表示（倍率 1、表示位置は OffsetX, OffsetY）に戻す。
		/// </summary>
		public void Zoom(Point pt, float ratio, float zoomIn, float zoomOut)
		{
			// A ratio of zero or below restores full view. In that case both zoom values reset to
			// 1 and the offsets go back to OffsetX and OffsetY.
			if (ratio <= 0)
			{
				m_ZoomingRatio = 1.0f;
				m_CallerZoomRatio = 1.0f;
				m_X = m_OffsetX;
				m_Y = m_OffsetY;
				UpdateRatio();
			}
			else
			{
				// The world point under pt is taken before and after the zoom change. Adding the
				// difference to the offsets puts the same world point back under pt. If ratio
				// equals the last one, the zoom is unchanged and the shift is zero.
				PointF before = ConvertToWcs(pt);
				if (ratio > m_CallerZoomRatio) m_ZoomingRatio *= zoomIn;
				else if (ratio < m_CallerZoomRatio) m_ZoomingRatio *= zoomOut;
				m_CallerZoomRatio = ratio;
				UpdateRatio();
				PointF after = ConvertToWcs(pt);
				m_X += after.X - before.X;
				m_Y += after.Y - before.Y;
			}
			this.Invalidate();
			OnZoomed();
		}

		/// <summary>
		/// 画面上の点の実座標を表す文字列（ステータスバー用）
		/// </summary>
		public string GetWcsPointString(Point pt)
		{
			PointF p = ConvertToWcs(pt);
			// The "0" format rounds to whole units with no separators. For example, 1234.6 shows
			// as X=1235.
			return "X=" + p.X.ToString("0") + "  Y=" + p.Y.ToString("0");
		}

		/// <summary>
		/// 入力途中の点と線を捨てる
		/// </summary>
		public void ClearPointBuffer()
		{
			// Unlike the Mode setter, this keeps the selection, the string buffer and the
			// rectangle rubber band.
			m_PointBuffer.Clear();
			m_LineBuffer.Clear();
			m_DimPoint = new PointF(float.NaN, float.NaN);
			m_LineRubberBand.Erase();
			this.Invalidate();
		}

		/// <summary>
		/// 選択中の線を line だけにする
		/// </summary>
		public void ClearSelectedLines(LineObject line)
		{
			// Passing null empties the line selection. Other kinds of selection are untouched.
			m_SelectedLines.Clear();
			if (line != null) m_SelectedLines.Add(line);
			this.Invalidate();
		}

		/// <summary>
		/// 選択中の多角形を polygon だけにする
		/// </summary>
		public void ClearSelectedPolygons(PolygonObject polygon)
		{
			m_SelectedPolygons.Clear();
			if (polygon != null) m_SelectedPolygons.Add(polygon);
			this.Invalidate();
		}

		/// <summary>
		/// ストレッチの伸縮点と範囲を消す
		/// </summary>
		public void ClearStretchPoints()
		{
			m_StretchPoints.Clear();
			m_StretchRect = null;
			this.Invalidate();
		}

		/// <summary>
		/// 伸縮点（Stretch モードで囲んだ線・折れ線・矩形・多角形・寸法線・基準線の頂点）にある
		/// 頂点を (x, y) だけ動かす。頂点が全部入る図形は丸ごと動き、一部だけ入る図形は伸び縮みする。
		/// includeHidden が false なら表示中の図形だけを動かす。
		/// </summary>
		public void Stretch(float x, float y, bool includeHidden)
		{
			// With no stretch points the method returns before Changed is set. Otherwise Changed
			// becomes true even if no vertex matched. Points, circles, arcs, strings and tables
			// are never moved here.
			if (m_StretchPoints.Count == 0) return;

			for (int i = 0; i < m_BaseLines.Count; i++)
			{
				LineObject line = m_BaseLines[i];
				if (!IsStretchable(m_BaseLines.Visible, line.Visible, includeHidden)) continue;
				line.Start = GetStretchedPoint(line.Start, x, y);
				line.End = GetStretchedPoint(line.End, x, y);
			}
			for (int i = 0; i < m_Lines.Count; i++)
			{
				LineObject line = m_Lines[i];
				if (!IsStretchable(m_Lines.Visible, line.Visible, includeHidden)) continue;
				line.Start = GetStretchedPoint(line.Start, x, y);
				line.End = GetStretchedPoint(line.End, x, y);
			}
			for (int i = 0; i < m_Polylines.Count; i++)
			{
				PolylineObject polyline = m_Polylines[i];
				if (!IsStretchable(m_Polylines.Visible, polyline.Visible, includeHidden)) continue;
				polyline.Points = GetStretchedPoints(polyline.Points, x, y);
			}
			for (int i = 0; i < m_Rectangles.Count; i++)
			{
				RectangleObject rect = m_Rectangles[i];
				if (!IsStretchable(m_Rectangles.Visible, rect.Visible, includeHidden)) continue;
				// 矩形は動いた頂点を含む外接矩形にする
				PointF[] pts = GetStretchedPoints(rect.Points, x, y);
				float left = pts[0].X, right = pts[0].X, top = pts[0].Y, bottom = pts[0].Y;
				foreach (PointF p in pts)
				{
					left = Math.Min(left, p.X);
					right = Math.Max(right, p.X);
					top = Math.Max(top, p.Y);
					bottom = Math.Min(bottom, p.Y);
				}
				rect.LeftTop = new PointF(left, top);
				rect.Size = new SizeF(right - left, top - bottom);
			}
			for (int i = 0; i < m_Polygons.Count; i++)
			{
				PolygonObject polygon = m_Polygons[i];
				if (!IsStretchable(m_Polygons.Visible, polygon.Visible, includeHidden)) continue;
				polygon.Points = GetStretchedPoints(polygon.Points, x, y);
			}
			for (int i = 0; i < m_Dimensions.Count; i++)
			{
				DimensionObject dim = m_Dimensions[i];
				if (!IsStretchable(m_Dimensions.Visible, dim.Visible, includeHidden)) continue;
				dim.Start = GetStretchedPoint(dim.Start, x, y);
				dim.End = GetStretchedPoint(dim.End, x, y);
			}
			m_Changed = true;
			this.Invalidate();
		}

		/// <summary>
		/// 範囲の中にある図形を選択し、選択した数を返す。SelectMode が AreaTouch（LargeArea）なら
		/// 頂点が1つでも入る図形を、そうでなければ頂点が全部入る図形を選ぶ。
		/// グリッド線と、非表示・無効の図形は選ばない。
		/// </summary>
		public int SetSelectedObject(RectangleObject rect)
		{
			// Only Y is normalised, because IsInArea treats area.Top as the smaller Y. rect.Left
			// must not exceed rect.Right, or no point passes the X test. Found figures are added
			// to the existing selection. count counts only new ones, since ones already selected
			// are skipped. No repaint is requested here.
			RectangleF area = RectangleF.FromLTRB(rect.Left, Math.Min(rect.Top, rect.Bottom), rect.Right, Math.Max(rect.Top, rect.Bottom));
			int count = 0;

			if (m_BaseLines.Visible && m_BaseLines.Enabled)
				for (int i = 0; i < m_BaseLines.Count; i++)
				{
					LineObject line = m_BaseLines[i];
					if (line.Visible && line.Enabled && IsInArea(area, line.Start, line.End) && !m_SelectedBaseLines.Contains(line)) { m_SelectedBaseLines.Add(line); count++; }
				}
			if (m_Points.Visible && m_Points.Enabled)
				for (int i = 0; i < m_Points.Count; i++)
				{
					PointObject point = m_Points[i];
					if (point.Visible && point.Enabled && IsInArea(area, point.Point) && !m_SelectedPoints.Contains(point)) { m_SelectedPoints.Add(point); count++; }
				}
			if (m_Lines.Visible && m_Lines.Enabled)
				for (int i = 0; i < m_Lines.Count; i++)
				{
					LineObject line = m_Lines[i];
					if (line.Visible && line.Enabled && IsInArea(area, line.Start, line.End) && !m_SelectedLines.Contains(line)) { m_SelectedLines.Add(line); count++; }
				}
			if (m_Polylines.Visible && m_Polylines.Enabled)
				for (int i = 0; i < m_Polylines.Count; i++)
				{
					PolylineObject polyline = m_Polylines[i];
					if (polyline.Visible && polyline.Enabled && IsInArea(area, polyline.Points) && !m_SelectedPolylines.Contains(polyline)) { m_SelectedPolylines.Add(polyline); count++; }
				}
			if (m_Circles.Visible && m_Circles.Enabled)
				for (int i = 0; i < m_Circles.Count; i++)
				{
					CircleObject circle = m_Circles[i];
					// A circle is tested by the corners of its bounding square. For example,
					// centre (0, 0) with radius 10 gives (-10, -10) and (10, 10).
					PointF c = circle.Center;
					float r = circle.Radius;
					if (circle.Visible && circle.Enabled && IsInArea(area, new PointF(c.X - r, c.Y - r), new PointF(c.X + r, c.Y + r)) && !m_SelectedCircles.Contains(circle)) { m_SelectedCircles.Add(circle); count++; }
				}
			if (m_Arcs.Visible && m_Arcs.Enabled)
				for (int i = 0; i < m_Arcs.Count; i++)
				{
					ArcObject arc = m_Arcs[i];
					// Arcs are tested only by their start and end points, and strings only by
					// LeftTop.
					if (arc.Visible && arc.Enabled && IsInArea(area, arc.Start, arc.End) && !m_SelectedArcs.Contains(arc)) { m_SelectedArcs.Add(arc); count++; }
				}
			if (m_Rectangles.Visible && m_Rectangles.Enabled)
				for (int i = 0; i < m_Rectangles.Count; i++)
				{
					RectangleObject r = m_Rectangles[i];
					if (r.Visible && r.Enabled && IsInArea(area, r.Points) && !m_SelectedRectangles.Contains(r)) { m_SelectedRectangles.Add(r); count++; }
				}
			if (m_Polygons.Visible && m_Polygons.Enabled)
				for (int i = 0; i < m_Polygons.Count; i++)
				{
					PolygonObject polygon = m_Polygons[i];
					if (polygon.Visible && polygon.Enabled && IsInArea(area, polygon.Points) && !m_SelectedPolygons.Contains(polygon)) { m_SelectedPolygons.Add(polygon); count++; }
				}
			if (m_Strings.Visible && m_Strings.Enabled)
				for (int i = 0; i < m_Strings.Count; i++)
				{
					StringObject str = m_Strings[i];
					if (str.Visible && str.Enabled && IsInArea(area, str.LeftTop) && !m_SelectedStrings.Contains(str)) { m_SelectedStrings.Add(str); count++; }
				}
			if (m_Dimensions.Visible && m_Dimensions.Enabled)
				for (int i = 0; i < m_Dimensions.Count; i++)
				{
					DimensionObject dim = m_Dimensions[i];
					if (dim.Visible && dim.Enabled && IsInArea(area, dim.Start, dim.End) && !m_SelectedDimensions.Contains(dim)) { m_SelectedDimensions.Add(dim); count++; }
				}
			if (m_Tables.Visible && m_Tables.Enabled)
				for (int i = 0; i < m_Tables.Count; i++)
				{
					TableObject table = m_Tables[i];
					PointF lt = table.LeftTop;
					// Table height is subtracted because Y grows upward. For example, LeftTop
					// (100, 500) with size 300×200 gives a bottom-right of (400, 300).
					PointF rb = new PointF(lt.X + table.Size.Width, lt.Y - table.Size.Height);
					if (table.Visible && table.Enabled && IsInArea(area, lt, rb) && !m_SelectedTables.Contains(table)) { m_SelectedTables.Add(table); count++; }
				}
			return count;
		}

		/// <summary>
		/// 線 side の始点から、線 line を延長した直線までの距離。2本が平行でなければ -1。
		/// </summary>
		public static float GetDistanceFromLtoL(LineObject side, LineObject line)
		{
			double dx = line.End.X - line.Start.X;
			double dy = line.End.Y - line.Start.Y;
			double sx = side.End.X - side.Start.X;
			double sy = side.End.Y - side.Start.Y;
			double len = Math.Sqrt(dx * dx + dy * dy);
			double sideLen = Math.Sqrt(sx * sx + sy * sy);
			// A zero-length line has no direction, so -1 is returned. That cannot be confused with
			// a real distance, which is never negative.
			if (len == 0) return -1;
			// 外積が長さの積に比べて十分小さければ平行
			if (sideLen > 0 && Math.Abs(dx * sy - dy * sx) > 1e-4 * len * sideLen) return -1;
			// This is the perpendicular distance from side.Start to the line through line. For
			// example, line (0,0)–(10,0) and side (0,5)–(4,5) give |10 × 5| / 10 = 5.
			return (float)(Math.Abs(dx * (side.Start.Y - line.Start.Y) - dy * (side.Start.X - line.Start.X)) / len);
		}

		#endregion

		#region [Private method]

		/// <summary>
		/// 汎用の選択モード（Select, Move, Copy, Remove）で単一選択のとき、クリックした図形を
		/// 選択してその図形の選択イベントを発生させる
		/// </summary>
		private void SelectObjectByClick(PointF p)
		{
			// The found figure is added to its selection list, a repaint is requested, and the
			// matching event is raised with the figure's index in its collection. A TableObject,
			// or any type not listed here, gets no selection and no event.
			object o = GetSelectedObject(p);
			if (o == null) return;

			if (o is PointObject point)
			{
				m_SelectedPoints.Add(point);
				this.Invalidate();
				OnPointSelected(m_Points.IndexOf(point));
			}
			else if (o is LineObject line)
			{
				// Grid and base lines are LineObjects too, so their collections are checked before
				// falling back to ordinary lines.
				if (m_GridLines.Contains(line))
				{
					m_SelectedGridLines.Add(line);
					this.Invalidate();
					OnGridLineSelected(m_GridLines.IndexOf(line));
				}
				else if (m_BaseLines.Contains(line))
				{
					m_SelectedBaseLines.Add(line);
					this.Invalidate();
					OnBaseLineSelected(m_BaseLines.IndexOf(line));
				}
				else
				{
					m_SelectedLines.Add(line);
					this.Invalidate();
					OnLineSelected(m_Lines.IndexOf(line));
				}
			}
			else if (o is PolylineObject polyline)
			{
				m_SelectedPolylines.Add(polyline);
				this.Invalidate();
				OnPolylineSelected(m_Polylines.IndexOf(polyline));
			}
			else if (o is CircleObject circle)
			{
				m_SelectedCircles.Add(circle);
				this.Invalidate();
				OnCircleSelected(m_Circles.IndexOf(circle));
			}
			else if (o is ArcObject arc)
			{
				m_SelectedArcs.Add(arc);
				this.Invalidate();
				OnArcSelected(m_Arcs.IndexOf(arc));
			}
			else if (o is RectangleObject rect)
			{
				m_SelectedRectangles.Add(rect);
				this.Invalidate();
				OnRectangleSelected(m_Rectangles.IndexOf(rect));
			}
			else if (o is PolygonObject polygon)
			{
				m_SelectedPolygons.Add(polygon);
				this.Invalidate();
				OnPolygonSelected(m_Polygons.IndexOf(polygon));
			}
			else if (o is StringObject str)
			{
				m_SelectedStrings.Add(str);
				this.Invalidate();
				OnStringSelected(m_Strings.IndexOf(str));
			}
			else if (o is DimensionObject dim)
			{
				m_SelectedDimensions.Add(dim);
				this.Invalidate();
				OnDimensionSelected(m_Dimensions.IndexOf(dim));
			}
		}

		/// <summary>
		/// コレクションを差し替えたら選択を解き、変更ありにして描き直す
		/// </summary>
		private void CollectionReplaced()
		{
			// Selected figures may belong to the collection that was just replaced, so the
			// selection is cleared.
			ClearSelectedObject();
			m_Changed = true;
			this.Invalidate();
		}

		/// <summary>
		/// グリッドの設定が変わったらグリッド線を作り直す
		/// </summary>
		private void ResetGridLines()
		{
			if (m_AddGridLine) AddGridLines();
			this.Invalidate();
		}

		private void UpdateExistLastDraw()
		{
			// An empty array counts as set, because only null is tested.
			m_ExistLastDraw = m_LastDrawBaseLineLayers != null || m_LastDrawPointLayers != null || m_LastDrawLineLayers != null
				|| m_LastDrawPolylineLayers != null || m_LastDrawCircleLayers != null || m_LastDrawArcLayers != null
				|| m_LastDrawRectangleLayers != null || m_LastDrawPolygonLayers != null || m_LastDrawStringLayers != null
				|| m_LastDrawDimensionLayers != null || m_LastDrawTableLayers != null;
			this.Invalidate();
		}

		private static bool IsStretchable(bool layerVisible, bool visible, bool includeHidden)
		{
			// includeHidden overrides both flags. Otherwise the collection and the figure must
			// both be visible.
			return includeHidden || (layerVisible && visible);
		}

		private PointF GetStretchedPoint(PointF p, float x, float y)
		{
			// Matching uses exact PointF equality, so a vertex that differs from a stretch point
			// by any rounding stays put.
			if (m_StretchPoints.Contains(p)) return new PointF(p.X + x, p.Y + y);
			return p;
		}

		private PointF[] GetStretchedPoints(PointF[] points, float x, float y)
		{
			// A new array is returned and the input is left unchanged, so callers assign the
			// result back to the figure.
			PointF[] result = new PointF[points.Length];
			for (int i = 0; i < points.Length; i++) result[i] = GetStretchedPoint(points[i], x, y);
			return result;
		}

		/// <summary>
		/// 点が範囲に入るか。AreaTouch では1点でも、それ以外では全部の点が入れば true。
		/// </summary>
		private bool IsInArea(RectangleF area, params PointF[] points)
		{
			// A null or empty point list is never in the area.
			if (points == null || points.Length == 0) return false;
			bool touch = (m_SelectMode == SelectModeEnum.AreaTouch);
			foreach (PointF p in points)
			{
				// The edges count as inside.
				bool inside = p.X >= area.Left && p.X <= area.Right && p.Y >= area.Top && p.Y <= area.Bottom;
				// In touch mode the first point inside decides true. In every other mode the first
				// point outside decides false.
				if (touch && inside) return true;
				if (!touch && !inside) return false;
			}
			// Reaching the end means touch mode found no point inside, which gives false, or the
			// other modes found every point inside, which gives true.
			return !touch;
		}

		#endregion
	}
}
