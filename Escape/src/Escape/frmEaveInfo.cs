/*
 * A modal dialog that collects three eave dimensions, Z, y1 and y2, as text and shows a fixed
 * sketch in which each is labelled. The caller can fill the fields through EaveInfo or the Z/y1/y2
 * properties before showing the form, and read them back afterwards. On Load the form sets its
 * title, draws the sketch and only then wires the OK and Cancel handlers. OK runs Check and clears
 * the cancel flag only when the input passes. Cancel, the close box or Esc leave the flag set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYRALIO;
using Microsoft.VisualBasic;

namespace Escape;

public class frmEaveInfo : Form
{
    private Label lblPrompt;

    private Label lblZ;

    private TextBox txtZ;

    private Label lblY1;

    private Label lblY2;

    private TextBox txtY2;

    private TextBox txtY1;

    private DrawingPanel dp;

    private Button btnCancel;

    private Button btnOk;

    private ErrorProvider err;

    /// <summary>
    /// Starts true, so any way of closing other than a passing OK counts as a cancel.
    /// </summary>
    private bool m_Cancel = true;

    private IContainer components = null;

    /// <summary>
    /// Comma-joined form of the three fields in Z, y1, y2 order, for example "900,400,1100".
    /// </summary>
    public string EaveInfo
    {
        get
        {
            return txtZ.Text + "," + txtY1.Text + "," + txtY2.Text;
        }
        set
        {
            string[] parts = value.Split(',');
            // A string that does not split into exactly three parts is ignored and leaves the
            // fields unchanged.
            if (parts.Length == 3)
            {
                txtZ.Text = parts[0];
                txtY1.Text = parts[1];
                txtY2.Text = parts[2];
            }
        }
    }

    /// <summary>
    /// Parses the box text on every read, so reading it before Check has passed can throw on text
    /// that is not a number.
    /// </summary>
    public float Z
    {
        get
        {
            return Convert.ToSingle(txtZ.Text);
        }
        set
        {
            txtZ.Text = value.ToString();
        }
    }

    public float y1
    {
        get
        {
            return Convert.ToSingle(txtY1.Text);
        }
        set
        {
            txtY1.Text = value.ToString();
        }
    }

    public float y2
    {
        get
        {
            return Convert.ToSingle(txtY2.Text);
        }
        set
        {
            txtY2.Text = value.ToString();
        }
    }

    public bool Cancel => m_Cancel;

    public frmEaveInfo()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Handlers are added in the finally block, so OK and Cancel still work even if Draw throws and
    /// only its message is shown.
    /// </summary>
    private void frmEaveInfo_Load(object sender, EventArgs e)
    {
        try
        {
            this.Text = Application.ProductName + ":日除け寸法";
            Draw();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        finally
        {
            AddHandler();
        }
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
        if (!Check())
        {
            MessageBox.Show("入力したﾃﾞｰﾀに不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        // Cleared only after validation, which is how callers tell a confirmed entry apart from a
        // dismissal.
        m_Cancel = false;
        this.Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void AddHandler()
    {
        btnOk.Click += btnOk_Click;
        btnCancel.Click += btnCancel_Click;
    }

    /// <summary>
    /// Uses fixed drawing units that do not depend on the entered values. The sketch has a Navy
    /// post above and below, joined by a thin line at x=1900, and a slab from x=800 to 1800. Z
    /// spans the slab, 800 to 1800, which is 1000 units. y1 runs from 1400 to 1800, which is 400
    /// units, and y2 runs from 300 to 1400, which is 1100 units.
    /// </summary>
    private void Draw()
    {
        try
        {
            dp.GridLineVisible = false;
            dp.LeftMargin = 0;
            dp.BottomMargin = 0;
            dp.XPitch = 100f;
            dp.YPitch = 100f;
            dp.XGrid = 25;
            dp.YGrid = 25;
            PointF[] vertices = new PointF[4]
            {
                new PointF(1800f, 1400f),
                new PointF(2000f, 1400f),
                new PointF(2000f, 2550f),
                new PointF(1800f, 2550f)
            };
            PolygonObject polygonObject = new PolygonObject(vertices);
            polygonObject.IsFill = true;
            polygonObject.FillColor = Color.Navy;
            dp.Polygons.Add(polygonObject);
            vertices = new PointF[4]
            {
                new PointF(1800f, -50f),
                new PointF(2000f, -50f),
                new PointF(2000f, 300f),
                new PointF(1800f, 300f)
            };
            polygonObject = new PolygonObject(vertices);
            polygonObject.IsFill = true;
            polygonObject.FillColor = Color.Navy;
            dp.Polygons.Add(polygonObject);
            PointF start = new PointF(1900f, 250f);
            PointF end = new PointF(1900f, 1550f);
            LineObject lineObject = new LineObject(start, end);
            lineObject.Color = Color.Black;
            lineObject.Width = 1f;
            dp.Lines.Add(lineObject);
            vertices = new PointF[4]
            {
                new PointF(800f, 1800f),
                new PointF(1800f, 1800f),
                new PointF(1800f, 2000f),
                new PointF(800f, 2000f)
            };
            polygonObject = new PolygonObject(vertices);
            polygonObject.IsFill = true;
            polygonObject.FillColor = Color.Navy;
            dp.Polygons.Add(polygonObject);
            DimLayoutEnum layout = DimLayoutEnum.Horizontal;
            DimTextLocationEnum textLocation = DimTextLocationEnum.Middle_Center;
            float offset = 50f;
            float textSize = 150f;
            start = new PointF(800f, 2000f);
            end = new PointF(1800f, 2000f);
            string text = "Z";
            DimensionObject dimensionObject = new DimensionObject(start, end, text, layout, textLocation, offset, textSize);
            dp.Dimensions.Add(dimensionObject);
            layout = DimLayoutEnum.Vertical;
            start = new PointF(800f, 1400f);
            end = new PointF(800f, 1800f);
            text = "y1";
            dimensionObject = new DimensionObject(start, end, text, layout, textLocation, offset, textSize);
            dp.Dimensions.Add(dimensionObject);
            start = new PointF(800f, 300f);
            end = new PointF(800f, 1400f);
            text = "y2";
            dimensionObject = new DimensionObject(start, end, text, layout, textLocation, offset, textSize);
            dp.Dimensions.Add(dimensionObject);
        }
        catch (Exception ex)
        {
            // Rewrapping keeps only the message, which frmEaveInfo_Load then shows to the user.
            throw new ApplicationException(ex.Message);
        }
    }

    /// <summary>
    /// Every field is tested even after one has failed, so all faulty boxes get an error icon in a
    /// single pass. y2 is not validated; its box is read-only in the designer settings.
    /// </summary>
    private bool Check()
    {
        bool isValid = true;
        Esc.ClearErrIcon(err, this);
        if (Information.IsNumeric(txtZ.Text))
        {
            // Z must be strictly positive, so 0 is rejected here, while y1 below accepts 0.
            if (Convert.ToSingle(txtZ.Text) <= 0f)
            {
                isValid = false;
                err.SetError(txtZ, "0より大きい数値を入力して下さい。");
            }
        }
        else
        {
            isValid = false;
            err.SetError(txtZ, "0より大きい数値を入力して下さい。");
        }
        if (Information.IsNumeric(txtY1.Text))
        {
            if (Convert.ToSingle(txtY1.Text) < 0f)
            {
                isValid = false;
                err.SetError(txtY1, "0以上の数値を入力して下さい。");
            }
        }
        else
        {
            isValid = false;
            err.SetError(txtY1, "0以上の数値を入力して下さい。");
        }
        return isValid;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. Enter presses OK through AcceptButton and Esc presses Cancel through
    /// CancelButton. btnCancel has CausesValidation off, so it can close the form while the inputs
    /// are invalid.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmEaveInfo));
        lblPrompt = new Label();
        lblZ = new Label();
        txtZ = new TextBox();
        lblY1 = new Label();
        lblY2 = new Label();
        txtY2 = new TextBox();
        txtY1 = new TextBox();
        dp = new DrawingPanel();
        btnCancel = new Button();
        btnOk = new Button();
        err = new ErrorProvider(components);
        ((ISupportInitialize)dp).BeginInit();
        ((ISupportInitialize)err).BeginInit();
        ((Control)this).SuspendLayout();
        ((Control)lblPrompt).AutoSize = true;
        ((Control)lblPrompt).Location = new Point(10, 10);
        ((Control)lblPrompt).Name = "lblPrompt";
        ((Control)lblPrompt).Size = new Size(173, 12);
        ((Control)lblPrompt).TabIndex = 5;
        ((Control)lblPrompt).Text = "日除け形状を入力して下さい。";
        lblPrompt.TextAlign = ContentAlignment.MiddleLeft;
        ((Control)lblZ).Location = new Point(175, 35);
        ((Control)lblZ).Name = "lblZ";
        ((Control)lblZ).Size = new Size(50, 20);
        ((Control)lblZ).TabIndex = 6;
        ((Control)lblZ).Text = "Z(mm):";
        lblZ.TextAlign = ContentAlignment.MiddleRight;
        ((Control)txtZ).ImeMode = ImeMode.Off;
        ((Control)txtZ).Location = new Point(225, 35);
        ((Control)txtZ).Name = "txtZ";
        ((Control)txtZ).Size = new Size(60, 19);
        ((Control)txtZ).TabIndex = 0;
        txtZ.TextAlign = HorizontalAlignment.Right;
        ((Control)lblY1).Location = new Point(175, 60);
        ((Control)lblY1).Name = "lblY1";
        ((Control)lblY1).Size = new Size(50, 20);
        ((Control)lblY1).TabIndex = 7;
        ((Control)lblY1).Text = "y1(mm):";
        lblY1.TextAlign = ContentAlignment.MiddleRight;
        ((Control)lblY2).Location = new Point(175, 85);
        ((Control)lblY2).Name = "lblY2";
        ((Control)lblY2).Size = new Size(50, 20);
        ((Control)lblY2).TabIndex = 8;
        ((Control)lblY2).Text = "y2(mm):";
        lblY2.TextAlign = ContentAlignment.MiddleRight;
        ((Control)txtY2).ImeMode = ImeMode.Off;
        ((Control)txtY2).Location = new Point(225, 85);
        ((Control)txtY2).Name = "txtY2";
        txtY2.ReadOnly = true;
        ((Control)txtY2).Size = new Size(60, 19);
        ((Control)txtY2).TabIndex = 2;
        txtY2.TextAlign = HorizontalAlignment.Right;
        ((Control)txtY1).ImeMode = ImeMode.Off;
        ((Control)txtY1).Location = new Point(225, 60);
        ((Control)txtY1).Name = "txtY1";
        ((Control)txtY1).Size = new Size(60, 19);
        ((Control)txtY1).TabIndex = 1;
        txtY1.TextAlign = HorizontalAlignment.Right;
        dp.AddGridLine = true;
        dp.AllowMove = false;
        dp.AllowObjectMove = false;
        dp.AllowResize = false;
        ((Control)dp).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dp.AreaZoom = false;
        ((PictureBox)dp).BorderStyle = BorderStyle.FixedSingle;
        dp.BottomMargin = 0;
        dp.CheckApplicationName = false;
        dp.DashDotDotPattern = null;
        dp.DashDotPattern = null;
        dp.DashPattern = null;
        dp.DotPattern = null;
        dp.DrawingMode = DrawingModeEnum.Viewing;
        dp.DrawingRatio = 0f;
        dp.DrawingScale = 0f;
        dp.GridLineColor = Color.White;
        dp.GridLineStyle = DashStyle.Solid;
        dp.GridLineVisible = true;
        dp.GridLineWidth = 1f;
        dp.GridShadowColor = Color.DarkGray;
        dp.HighSpeedSnap = true;
        dp.ImageData = null;
        dp.ImageDensity = 1f;
        dp.ImageOrigin = (PointF)componentResourceManager.GetObject("dp.ImageOrigin");
        dp.ImageSize = new Size(0, 0);
        dp.ImageVisible = true;
        dp.IsImageLast = false;
        dp.IsMoving = false;
        dp.IsResizing = false;
        dp.IsSnapFree = false;
        dp.LastDrawArcLayers = null;
        dp.LastDrawBaseLineLayers = null;
        dp.LastDrawCircleLayers = null;
        dp.LastDrawDimensionLayers = null;
        dp.LastDrawLineLayers = null;
        dp.LastDrawPointLayers = null;
        dp.LastDrawPolygonLayers = null;
        dp.LastDrawPolylineLayers = null;
        dp.LastDrawRectangleLayers = null;
        dp.LastDrawStringLayers = null;
        dp.LastDrawTableLayers = null;
        dp.LeftMargin = 0;
        dp.LicenseKey = "";
        ((Control)dp).Location = new Point(5, 30);
        dp.MarkerColor = Color.Black;
        dp.MarkerFill = true;
        dp.MarkerRect = new Rectangle[9]
        {
            new Rectangle(0, 0, 0, 0),
            new Rectangle(0, 0, 0, 0),
            new Rectangle(0, 0, 0, 0),
            new Rectangle(0, 0, 0, 0),
            new Rectangle(0, 0, 0, 0),
            new Rectangle(0, 0, 0, 0),
            new Rectangle(0, 0, 0, 0),
            new Rectangle(0, 0, 0, 0),
            new Rectangle(0, 0, 0, 0)
        };
        dp.MarkerShape = PointShapeEnum.Cross;
        dp.MarkerSize = new Size(10, 10);
        dp.MarkerStyle = DashStyle.Solid;
        dp.MarkerWidth = 1f;
        dp.MaxUndo = 100;
        dp.MaxVertex = 100;
        dp.MinusXGrid = 0;
        dp.MinusYGrid = 0;
        dp.Mode = ModeEnum.Redraw;
        ((Control)dp).Name = "dp";
        dp.Object = "";
        dp.OfflineCode = "";
        dp.OffsetX = 0f;
        dp.OffsetY = 0f;
        dp.Ratio = 0.01373626f;
        dp.RedoFileName = "";
        dp.Redraw = true;
        dp.RightAngleOnly = false;
        dp.RightMargin = 0;
        dp.SelectMode = SelectModeEnum.LargeArea;
        dp.SerialCode = "";
        dp.ShowCenterMarker = false;
        dp.ShowConerMarker = false;
        dp.ShowMidMarker = false;
        ((Control)dp).Size = new Size(150, 150);
        dp.SnapCrossPoint = false;
        dp.SnapDimensionEnd = false;
        dp.SnapGuideRectangleVertex = false;
        dp.SnapLineEnd = false;
        dp.SnapMode = SnapModeEnum.OFF;
        dp.SnapPointObject = false;
        dp.SnapPolygonSideCrossPoint = false;
        dp.SnapPolygonVertex = false;
        dp.SnapRectangleVertex = false;
        dp.StretchPointSize = new SizeF(50f, 50f);
        dp.StretchRect = null;
        ((PictureBox)dp).TabIndex = 28;
        dp.TableTemp = null;
        ((PictureBox)dp).TabStop = false;
        dp.TextRatio = 0.75f;
        dp.TopMargin = 0;
        dp.TrimR = 500f;
        dp.UndoFileName = "";
        dp.UseRightClick = false;
        dp.X = 0f;
        dp.XGrid = 24;
        dp.XMax = 10920f;
        dp.XPitch = 455f;
        dp.Y = 0f;
        dp.YGrid = 24;
        dp.YMax = 10920f;
        dp.YPitch = 455f;
        dp.ZoomingRatio = 1f;
        ((Control)btnCancel).Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        ((Control)btnCancel).CausesValidation = false;
        btnCancel.DialogResult = DialogResult.Cancel;
        ((ButtonBase)btnCancel).FlatStyle = FlatStyle.System;
        ((Control)btnCancel).Location = new Point(235, 155);
        ((Control)btnCancel).Name = "btnCancel";
        ((Control)btnCancel).Size = new Size(60, 25);
        ((Control)btnCancel).TabIndex = 4;
        ((Control)btnCancel).Text = "ｷｬﾝｾﾙ";
        ((Control)btnOk).Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        ((ButtonBase)btnOk).FlatStyle = FlatStyle.System;
        ((Control)btnOk).Location = new Point(170, 155);
        ((Control)btnOk).Name = "btnOk";
        ((Control)btnOk).Size = new Size(60, 25);
        ((Control)btnOk).TabIndex = 3;
        ((Control)btnOk).Text = "OK";
        err.ContainerControl = (ContainerControl)(object)this;
        ((Form)this).AcceptButton = (IButtonControl)(object)btnOk;
        ((ContainerControl)this).AutoScaleDimensions = new SizeF(96f, 96f);
        ((ContainerControl)this).AutoScaleMode = AutoScaleMode.Dpi;
        ((Form)this).CancelButton = (IButtonControl)(object)btnCancel;
        ((Form)this).ClientSize = new Size(304, 191);
        ((Control)this).Controls.Add((Control)(object)btnCancel);
        ((Control)this).Controls.Add((Control)(object)btnOk);
        ((Control)this).Controls.Add((Control)(object)dp);
        ((Control)this).Controls.Add((Control)(object)txtY1);
        ((Control)this).Controls.Add((Control)(object)txtY2);
        ((Control)this).Controls.Add((Control)(object)lblY2);
        ((Control)this).Controls.Add((Control)(object)lblY1);
        ((Control)this).Controls.Add((Control)(object)lblZ);
        ((Control)this).Controls.Add((Control)(object)txtZ);
        ((Control)this).Controls.Add((Control)(object)lblPrompt);
        ((Control)this).Font = new Font("ＭＳ ゴシック", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
        ((Form)this).FormBorderStyle = FormBorderStyle.FixedSingle;
        ((Form)this).Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
        ((Form)this).MaximizeBox = false;
        ((Form)this).MinimizeBox = false;
        ((Control)this).Name = "frmEaveInfo";
        ((Form)this).StartPosition = FormStartPosition.Manual;
        ((Form)this).Load += frmEaveInfo_Load;
        ((ISupportInitialize)dp).EndInit();
        ((ISupportInitialize)err).EndInit();
        ((Control)this).ResumeLayout(false);
        ((Control)this).PerformLayout();
    }
}
