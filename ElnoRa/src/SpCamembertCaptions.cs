/*
 * A legend control that shows pie images with captions beside them, all held in one bordered panel
 * that fills the control. The constructor must run InitializeComponent first, because every
 * caption and visibility property reads or writes a label that this method creates. Four captions
 * and two row visibilities are exposed to the designer, and each one maps straight onto one label.
 */
#region Using Directives

using DevComponents.DotNetBar;
using ElnoRa.Properties;
using ValvoNia.UI;
using System.ComponentModel;
using System.Windows.Forms;


#endregion

namespace ElnoRa;

/// <summary>
/// Legend with one row per pie fill level: empty, greyed, full, two thirds, one-and-one-third. Rows
/// are docked to the top, so the reverse of the order in which they are added to the panel sets the
/// top-to-bottom order.
/// </summary>
public class SpCamembertCaptions : SpUserControl, ICamembertCaptions
{
    #region Fields

    /// <summary>
    /// These constants feed the DefaultValue attributes and the initial label texts. The designer compares the label text
    /// against them to decide whether a caption is serialized.
    /// </summary>
    private const string NoRangeDefaultCaption = "Aucune dimension";
    private const string FullRangeDefaultCaption = "Toutes les dimensions";
    private const string PartRangeDefaultCaption = "Une gamme dim";
    private const string SeveralRangesDefaultCaption = "Plusieurs gammes dim";

    private IContainer components;

    #endregion

    #region Constructors

    public SpCamembertCaptions()
    {
        this.InitializeComponent();
    }

    #endregion

    #region Other Methods

    protected override void Dispose(bool disposing)
    {
        // The components container is released only on an explicit dispose, and base.Dispose then
        // runs in both cases.
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    #endregion

    /// <summary>
    /// Layout is suspended on both the panel and the control while the rows are built, so docking
    /// is worked out once at ResumeLayout. As an example, the 23-pixel header plus five 35-pixel
    /// rows give tops of 0, 23, 58, 93, 128 and 163, which makes 198 of the panel's 208 pixels.
    /// </summary>
    private void InitializeComponent()
    {
        this.panelEx1 = new PanelEx();
        this.labelX1 = new LabelX();
        this.labelX2 = new LabelX();
        this.labelX6 = new LabelX();
        this.labelX5 = new LabelX();
        this.lblCaptionDisponible = new LabelX();
        this.labelX3 = new LabelX();
        this.panelEx1.SuspendLayout();
        this.SuspendLayout();

        //
        // panelEx1
        //
        this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
        this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        this.panelEx1.Controls.Add(this.labelX5);
        this.panelEx1.Controls.Add(this.labelX3);
        this.panelEx1.Controls.Add(this.labelX6);
        this.panelEx1.Controls.Add(this.lblCaptionDisponible);
        this.panelEx1.Controls.Add(this.labelX2);
        this.panelEx1.Controls.Add(this.labelX1);
        this.panelEx1.Dock = DockStyle.Fill;
        this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
        this.panelEx1.Location = new System.Drawing.Point(0, 0);
        this.panelEx1.Name = "panelEx1";
        this.panelEx1.Size = new System.Drawing.Size(332, 208);
        this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.panelEx1.Style.Border = eBorderType.SingleLine;
        this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.panelEx1.Style.GradientAngle = 90;
        this.panelEx1.TabIndex = 0;
        //
        // labelX6
        //
        this.labelX6.BackgroundStyle.CornerType = eCornerType.Square;
        this.labelX6.Dock = DockStyle.Top;
        this.labelX6.Image = Resources.Camembert_30plein;
        this.labelX6.Location = new System.Drawing.Point(0, 93);
        this.labelX6.Name = "labelX6";
        this.labelX6.Size = new System.Drawing.Size(332, 35);
        this.labelX6.TabIndex = 6;
        this.labelX6.Text = FullRangeDefaultCaption;

        //
        // labelX3
        //
        this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
        this.labelX3.Dock = DockStyle.Top;
        this.labelX3.Image = Resources.Camembert_30_2tiers;
        this.labelX3.Location = new System.Drawing.Point(0, 128);
        this.labelX3.Name = "labelX3";
        this.labelX3.Size = new System.Drawing.Size(332, 35);
        this.labelX3.TabIndex = 7;
        this.labelX3.Text = PartRangeDefaultCaption;

        //
        // labelX5
        //
        this.labelX5.BackgroundStyle.BorderColorSchemePart = eColorSchemePart.BarBackground2;
        this.labelX5.BackgroundStyle.CornerType = eCornerType.Square;
        this.labelX5.Dock = DockStyle.Top;
        this.labelX5.Image = Resources.Camembert_30_1_1tier;
        this.labelX5.Location = new System.Drawing.Point(0, 163);
        this.labelX5.Name = "labelX5";
        this.labelX5.Size = new System.Drawing.Size(332, 35);
        this.labelX5.TabIndex = 8;
        this.labelX5.Text = SeveralRangesDefaultCaption;

        //
        // labelX1
        //
        this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
        this.labelX1.Dock = DockStyle.Top;
        this.labelX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
        this.labelX1.Location = new System.Drawing.Point(0, 0);
        this.labelX1.Name = "labelX1";
        this.labelX1.PaddingLeft = 5;
        this.labelX1.Size = new System.Drawing.Size(332, 23);
        this.labelX1.TabIndex = 0;
        this.labelX1.Text = "Légendes :";

        //
        // labelX2
        //
        this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
        this.labelX2.Dock = DockStyle.Top;
        this.labelX2.Image = Resources.Camembert_30vide;
        this.labelX2.Location = new System.Drawing.Point(0, 23);
        this.labelX2.Name = "labelX2";
        this.labelX2.Size = new System.Drawing.Size(332, 35);
        this.labelX2.TabIndex = 1;
        this.labelX2.Text = NoRangeDefaultCaption;

        //
        // lblCaptionDisponible
        //
        this.lblCaptionDisponible.BackgroundStyle.CornerType = eCornerType.Square;
        this.lblCaptionDisponible.Dock = DockStyle.Top;
        this.lblCaptionDisponible.Image = Resources.Camembert_30grise;
        this.lblCaptionDisponible.Location = new System.Drawing.Point(0, 58);
        this.lblCaptionDisponible.Name = "lblCaptionDisponible";
        this.lblCaptionDisponible.Size = new System.Drawing.Size(332, 35);
        this.lblCaptionDisponible.TabIndex = 2;
        this.lblCaptionDisponible.Text = "Camembert gray";

        //
        // SpCamembertCaptions
        //
        this.Controls.Add(this.panelEx1);
        this.Name = "SpCamembertCaptions";
        this.Size = new System.Drawing.Size(332, 208);
        this.panelEx1.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    private LabelX labelX2;
    private PanelEx panelEx1;
    private LabelX labelX1;

    #region Text

    /// <summary>
    /// The row with the two-thirds image, driven by PartRangeCaption and PartRangeVisible.
    /// </summary>
    private LabelX labelX3;

    /// <summary>
    /// The row with the one-and-one-third image, which is the bottom row.
    /// </summary>
    private LabelX labelX5;

    /// <summary>
    /// The row with the full pie image.
    /// </summary>
    private LabelX labelX6;
    /// <summary>
    /// Public, unlike the other rows, so the greyed row can be reached directly from outside. No
    /// caption property is exposed for it.
    /// </summary>
    public LabelX lblCaptionDisponible;

    [Category("Contoso-Tools")]
    [Browsable(true)]
    [DefaultValue(NoRangeDefaultCaption)]
    [Description("Légende \"Aucune dimension\".")]
    public string NoRangeCaption
    {
        // Each caption property reads and writes the label text directly, so the designer value
        // and the displayed text never differ.
        get => this.labelX2.Text;
        set => this.labelX2.Text = value;
    }

    /// <summary>
    /// Backs the full pie row, which is the fourth row down after the header, the empty row and the
    /// greyed row.
    /// </summary>
    [Category("Contoso-Tools")]
    [Browsable(true)]
    [DefaultValue(FullRangeDefaultCaption)]
    [Description("Légende \"Toutes les dimensions\".")]
    public string FullRangeCaption
    {
        get => this.labelX6.Text;
        set => this.labelX6.Text = value;
    }

    [Category("Contoso-Tools")]
    [Browsable(true)]
    [DefaultValue(PartRangeDefaultCaption)]
    [Description("Légende \"Une gamme dim\".")]
    public string PartRangeCaption
    {
        get => this.labelX3.Text;
        set => this.labelX3.Text = value;
    }

    [Category("Contoso-Tools")]
    [Browsable(true)]
    [DefaultValue(SeveralRangesDefaultCaption)]
    [Description("Légende \"Plusieurs gammes dim\".")]
    public string SeveralRangesCaption
    {
        get => this.labelX5.Text;
        set => this.labelX5.Text = value;
    }

    #endregion

    #region Visibility

    /// <summary>
    /// Only the two range rows can be hidden. A hidden docked row frees its space and the rows
    /// below move up.
    /// </summary>
    [Category("Contoso-Tools")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("\"Une gamme dim\" visible.")]
    public bool PartRangeVisible
    {
        get => this.labelX3.Visible;
        set => this.labelX3.Visible = value;
    }

    /// <summary>
    /// Hiding a row does not resize the control, so the freed height stays as blank space at the
    /// bottom of the panel.
    /// </summary>
    [Category("Contoso-Tools")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("\"Plusieurs gammes dim\" visible.")]
    public bool SeveralRangesVisible
    {
        get => this.labelX5.Visible;
        set => this.labelX5.Visible = value;
    }

    #endregion

    
}
