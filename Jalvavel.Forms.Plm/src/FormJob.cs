/*
 * Builds a job editing form on top of the standard form, with a tab strip that switches among four
 * pages: general fields, extra info, a composition grid and a planning grid. Most editors bind to
 * one job row through bsJobRow, so edits land directly in that row. The composition grid reads a
 * separate detail list through bsJobDetTable. The constructor runs InitializeComponent once, and
 * Dispose releases the component container before the base form's cleanup.
 */
#region UsingDirectives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Forms.Data;

#endregion

namespace Jalvavel.Forms.Plm;

/// <summary>
///     formulaire Job
/// </summary>
[DesignTimeVisible(false)]
public class FormJob : FormStandard
{
    /// <summary>
    /// </summary>
    private IContainer components;
    private DevComponents.DotNetBar.LabelX labelX2;
    private DevComponents.DotNetBar.LabelX labelX1;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
    /// <summary>
    /// Upper casing converts typed letters, so JobCode is stored upper case whatever the user
    /// types.
    /// </summary>
    internal ElnoRa.SPTextBox tbLancement;
    internal ElnoRa.SPTextBox tbDescription;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel5;
    private DevComponents.DotNetBar.LabelX labelX7;
    /// <summary>
    /// Read-only and upper case, bound to PhaseNum of the job row.
    /// </summary>
    private ElnoRa.SPTextBox tbPhase;
    private DevComponents.DotNetBar.LabelX labelX3;
    /// <summary>
    /// Read-only, so the Num field is shown but never edited from this form.
    /// </summary>
    private ElnoRa.SPTextBox tbLens;
    private DevComponents.DotNetBar.LabelX labelX11;
    /// <summary>
    /// Read-only; CustomerCode reaches it through CodeDefValue rather than Text, against the same
    /// SOCIETE table that dbLfCommercialSignature uses for LFCommercialSignature.
    /// </summary>
    private ElnoRa.Data.DBSearchTextBox dbCodeCustomerJob;
    private DevComponents.DotNetBar.LabelX labelX10;
    private ElnoRa.Data.DBSearchTextBox dbLfCommercialSignature;
    /// <summary>
    /// Created and initialised but bound to no control here.
    /// </summary>
    private BindingSource bsPhase;
    /// <summary>
    /// Most editors bind to this source with OnPropertyChanged, so each keystroke or date pick is
    /// written straight into the current row.
    /// </summary>
    internal BindingSource bsJobRow;
    /// <summary>
    /// Bound through Text with formatting enabled, so the binding converts between the row's
    /// LaunchingDate and the displayed text.
    /// </summary>
    private ValvoNia.UI.SpDateTimeInput dtiLancement;
    private DevComponents.DotNetBar.LabelX labelX5;
    private DevComponents.DotNetBar.PanelEx pnlInfo;
    private DevComponents.DotNetBar.PanelEx pnlGeneral;
    /// <summary>
    /// SelectedTab is set to tiPlanification, so the form opens on the planning page, which is the
    /// last of the four tabs added.
    /// </summary>
    internal DevComponents.DotNetBar.TabStrip tsGeneral;
    internal DevComponents.DotNetBar.TabItem tiGeneral;
    /// <summary>
    /// AutoGenerateColumns is off, so no columns come from JobDet_Table on their own; users may add
    /// and delete rows.
    /// </summary>
    internal ElnoRa.SP_DataGridView dgvComposition;
    internal DevComponents.DotNetBar.TabItem tiComposition;
    /// <summary>
    /// Data source of the composition grid; it is a separate list from bsJobRow and must be filled
    /// on its own.
    /// </summary>
    internal BindingSource bsJobDetTable;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
    private DevComponents.DotNetBar.LabelX labelX13;
    private DevComponents.DotNetBar.LabelX lblWeight;
    internal DevComponents.DotNetBar.TabItem tiInfo;
    /// <summary>
    /// tbmWeight and tbmArea are read-only, typed Weight and Area, and get no data binding in this
    /// form.
    /// </summary>
    internal ElnoRa.TexteBoxMesure tbmWeight;
    internal ElnoRa.TexteBoxMesure tbmArea;
    internal DevComponents.DotNetBar.LabelX lblExpedition;
    internal DevComponents.DotNetBar.LabelX lblNumExp;
    internal ValvoNia.UI.SpDateTimeInput dtiExpedition;
    internal ElnoRa.SPTextBox tbPreparateur;
    internal DevComponents.DotNetBar.LabelX lblPreparateur;
    internal ElnoRa.SPTextBox tbNumExpedition;
    /// <summary>
    /// Binds its JobStatus property, not Text, to the row's JobStatus.
    /// </summary>
    internal ElnoRa.SpComboboxEnumBinded cbJobStatus;
    internal DevComponents.DotNetBar.LabelX lblStatus;
    internal DevComponents.DotNetBar.PanelEx pnllRight;
    internal DevComponents.DotNetBar.PanelEx pnlLeft;
    internal DevComponents.DotNetBar.PanelEx pnlStatut;
    internal DevComponents.DotNetBar.PanelEx pnlExpedition;
    internal DevComponents.DotNetBar.PanelEx pnlLancement;
    /// <summary>
    /// Holds the row's EndDate, in the launching panel above the launching date.
    /// </summary>
    private ValvoNia.UI.SpDateTimeInput dtiEnd;
    private DevComponents.DotNetBar.LabelX labelX4;
    /// <summary>
    /// Shows Comment_1 to Comment_3 of the row; the fourth comment box is hidden.
    /// </summary>
    private ElnoRa.CommentControl commentControl1;
    private DevComponents.DotNetBar.PanelEx pnlPlanification;
    /// <summary>
    /// Its DataSource is null at design time, so the planning grid shows no rows until one is set.
    /// </summary>
    internal ElnoRa.SP_DataGridView dgvFbkJob;
    internal DevComponents.DotNetBar.TabItem tiPlanification;

    /// <summary>
    ///     constructeur
    /// </summary>
    public FormJob()
    {
        // Creates and wires every control and binding; the bound fields stay empty until a Job_Row
        // is given to bsJobRow as its current item.
        InitializeComponent();
    }

    /// <summary>
    ///     Nettoyage des ressources utilisées.
    /// </summary>
    /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Disposing the container also disposes the binding sources and tab items created with
            // it in InitializeComponent.
            components?.Dispose();
        }

        // The base form disposes the inherited toolbar, search panel and dock sites, so this call
        // must run even when disposing is false.
        base.Dispose(disposing);
    }

    #region Code généré par le Concepteur Windows Form

    /// <summary>
    ///     méthode pour la gestion de l initialisation
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Forms.Plm.FormJob));
        this.labelX1 = new DevComponents.DotNetBar.LabelX();
        this.labelX2 = new DevComponents.DotNetBar.LabelX();
        this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.pnllRight = new DevComponents.DotNetBar.PanelEx();
        this.commentControl1 = new ElnoRa.CommentControl();
        this.bsJobRow = new System.Windows.Forms.BindingSource(this.components);
        this.pnlLeft = new DevComponents.DotNetBar.PanelEx();
        this.pnlStatut = new DevComponents.DotNetBar.PanelEx();
        this.lblStatus = new DevComponents.DotNetBar.LabelX();
        this.cbJobStatus = new ElnoRa.SpComboboxEnumBinded();
        this.pnlExpedition = new DevComponents.DotNetBar.PanelEx();
        this.lblExpedition = new DevComponents.DotNetBar.LabelX();
        this.lblNumExp = new DevComponents.DotNetBar.LabelX();
        this.tbNumExpedition = new ElnoRa.SPTextBox();
        this.dtiExpedition = new ValvoNia.UI.SpDateTimeInput();
        this.lblPreparateur = new DevComponents.DotNetBar.LabelX();
        this.tbPreparateur = new ElnoRa.SPTextBox();
        this.pnlLancement = new DevComponents.DotNetBar.PanelEx();
        this.dtiEnd = new ValvoNia.UI.SpDateTimeInput();
        this.labelX4 = new DevComponents.DotNetBar.LabelX();
        this.dtiLancement = new ValvoNia.UI.SpDateTimeInput();
        this.labelX5 = new DevComponents.DotNetBar.LabelX();
        this.tbLancement = new ElnoRa.SPTextBox();
        this.tbDescription = new ElnoRa.SPTextBox();
        this.bsPhase = new System.Windows.Forms.BindingSource(this.components);
        this.groupPanel5 = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.labelX11 = new DevComponents.DotNetBar.LabelX();
        this.dbCodeCustomerJob = new ElnoRa.Data.DBSearchTextBox();
        this.labelX10 = new DevComponents.DotNetBar.LabelX();
        this.dbLfCommercialSignature = new ElnoRa.Data.DBSearchTextBox();
        this.labelX3 = new DevComponents.DotNetBar.LabelX();
        this.tbLens = new ElnoRa.SPTextBox();
        this.labelX7 = new DevComponents.DotNetBar.LabelX();
        this.tbPhase = new ElnoRa.SPTextBox();
        this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
        this.tiPlanification = new DevComponents.DotNetBar.TabItem(this.components);
        this.pnlPlanification = new DevComponents.DotNetBar.PanelEx();
        this.dgvFbkJob = new ElnoRa.SP_DataGridView();
        this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
        this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
        this.tiInfo = new DevComponents.DotNetBar.TabItem(this.components);
        this.pnlInfo = new DevComponents.DotNetBar.PanelEx();
        this.groupPanel3 = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.tbmWeight = new ElnoRa.TexteBoxMesure();
        this.tbmArea = new ElnoRa.TexteBoxMesure();
        this.labelX13 = new DevComponents.DotNetBar.LabelX();
        this.lblWeight = new DevComponents.DotNetBar.LabelX();
        this.tiComposition = new DevComponents.DotNetBar.TabItem(this.components);
        this.dgvComposition = new ElnoRa.SP_DataGridView();
        this.bsJobDetTable = new System.Windows.Forms.BindingSource(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
        this.pnlRecherche.SuspendLayout();
        this.pnlPrincipal.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
        this.groupPanel1.SuspendLayout();
        this.pnllRight.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.bsJobRow)).BeginInit();
        this.pnlLeft.SuspendLayout();
        this.pnlStatut.SuspendLayout();
        this.pnlExpedition.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dtiExpedition)).BeginInit();
        this.pnlLancement.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dtiEnd)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtiLancement)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bsPhase)).BeginInit();
        this.groupPanel5.SuspendLayout();
        this.pnlPlanification.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvFbkJob)).BeginInit();
        this.pnlGeneral.SuspendLayout();
        this.pnlInfo.SuspendLayout();
        this.groupPanel3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvComposition)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bsJobDetTable)).BeginInit();
        this.SuspendLayout();
        // 
        // tsButtonBar
        // 
        this.tsButtonBar.Size = new System.Drawing.Size(950, 43);
        // 
        // pnlRecherche
        // 
        this.pnlRecherche.Size = new System.Drawing.Size(950, 30);
        this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
        this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.pnlRecherche.Style.GradientAngle = 90;
        // 
        // pnlPrincipal
        // 
        this.pnlPrincipal.Controls.Add(this.pnlPlanification);
        this.pnlPrincipal.Controls.Add(this.dgvComposition);
        this.pnlPrincipal.Controls.Add(this.pnlInfo);
        this.pnlPrincipal.Controls.Add(this.pnlGeneral);
        this.pnlPrincipal.Controls.Add(this.tsGeneral);
        this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
        this.pnlPrincipal.Size = new System.Drawing.Size(950, 379);
        this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
        this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.pnlPrincipal.Style.GradientAngle = 90;
        // 
        // lblCle0
        // 
        this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblCle0.Location = new System.Drawing.Point(4, 3);
        this.lblCle0.Text = "Jot_lbl_jbCd";
        // 
        // lblCle1
        // 
        this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblCle1.Location = new System.Drawing.Point(351, 3);
        this.lblCle1.Text = "JOB.FormLaunching_JobDescri";
        // 
        // ecCle1
        // 
        this.ecCle1.AutoCreation = true;
        this.ecCle1.Champ = "JobCode";
        this.ecCle1.ChampCle = "";
        this.ecCle1.Location = new System.Drawing.Point(457, 5);
        this.ecCle1.ModeRequete = true;
        this.ecCle1.Table = "";
        this.ecCle1.Titre = "JOB.FormLaunching_JobDescri";
        // 
        // dockSiteTop
        // 
        this.dockSiteTop.Size = new System.Drawing.Size(950, 0);
        // 
        // dockSiteBottom
        // 
        this.dockSiteBottom.Location = new System.Drawing.Point(0, 452);
        this.dockSiteBottom.Size = new System.Drawing.Size(950, 0);
        // 
        // dockSiteLeft
        // 
        this.dockSiteLeft.Size = new System.Drawing.Size(0, 452);
        // 
        // dockSiteRight
        // 
        this.dockSiteRight.Location = new System.Drawing.Point(950, 0);
        this.dockSiteRight.Size = new System.Drawing.Size(0, 452);
        // 
        // toolBarDockSiteLeft
        // 
        this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 452);
        // 
        // toolBarDockSiteRight
        // 
        this.toolBarDockSiteRight.Location = new System.Drawing.Point(950, 0);
        this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 452);
        // 
        // toolBarDockSiteTop
        // 
        this.toolBarDockSiteTop.Size = new System.Drawing.Size(950, 0);
        // 
        // toolBarDockSiteBottom
        // 
        this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 452);
        this.toolBarDockSiteBottom.Size = new System.Drawing.Size(950, 0);
        // 
        // ecCle0
        // 
        this.ecCle0.Champ = "";
        this.ecCle0.ChampCle = "";
        this.ecCle0.ModeRequete = true;
        this.ecCle0.Table = "";
        this.ecCle0.Titre = "Jot_lbl_jbCd";
        // 
        // labelX1
        // 
        this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX1.Location = new System.Drawing.Point(23, 13);
        this.labelX1.Name = "labelX1";
        this.labelX1.Size = new System.Drawing.Size(118, 23);
        this.labelX1.TabIndex = 0;
        this.labelX1.Text = "JOB.FormLaunching_JobDescri";
        // 
        // labelX2
        // 
        this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX2.Location = new System.Drawing.Point(23, 42);
        this.labelX2.Name = "labelX2";
        this.labelX2.Size = new System.Drawing.Size(118, 23);
        this.labelX2.TabIndex = 2;
        this.labelX2.Text = "";
        // 
        // groupPanel1
        // 
        this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
        this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
        this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.groupPanel1.Controls.Add(this.pnllRight);
        this.groupPanel1.Controls.Add(this.pnlLeft);
        this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
        this.groupPanel1.Location = new System.Drawing.Point(15, 15);
        this.groupPanel1.Name = "groupPanel1";
        this.groupPanel1.Size = new System.Drawing.Size(892, 278);
        this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.groupPanel1.Style.BackColorGradientAngle = 90;
        this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel1.Style.BorderBottomWidth = 1;
        this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel1.Style.BorderLeftWidth = 1;
        this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel1.Style.BorderRightWidth = 1;
        this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel1.Style.BorderTopWidth = 1;
        this.groupPanel1.Style.CornerDiameter = 4;
        this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.groupPanel1.TabIndex = 1;
        // 
        // pnllRight
        // 
        this.pnllRight.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnllRight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.pnllRight.Controls.Add(this.commentControl1);
        this.pnllRight.DisabledBackColor = System.Drawing.Color.Empty;
        this.pnllRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.pnllRight.Location = new System.Drawing.Point(373, 0);
        this.pnllRight.Name = "pnllRight";
        this.pnllRight.Size = new System.Drawing.Size(513, 272);
        this.pnllRight.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnllRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnllRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnllRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.pnllRight.Style.GradientAngle = 90;
        this.pnllRight.TabIndex = 24;
        // 
        // commentControl1
        // 
        this.commentControl1.BackColor = System.Drawing.Color.White;
        this.commentControl1.Comment1Caption = "Comment_1";
        this.commentControl1.Comment2Caption = "Comment_2";
        this.commentControl1.Comment3Caption = "Comment_3";
        this.commentControl1.Comment4Visible = false;
        this.commentControl1.DataBindings.Add(new System.Windows.Forms.Binding("Comment1", this.bsJobRow, "Comment_1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.commentControl1.DataBindings.Add(new System.Windows.Forms.Binding("Comment2", this.bsJobRow, "Comment_2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.commentControl1.DataBindings.Add(new System.Windows.Forms.Binding("Comment3", this.bsJobRow, "Comment_3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.commentControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.commentControl1.Location = new System.Drawing.Point(0, 0);
        this.commentControl1.MinimumSize = new System.Drawing.Size(100, 52);
        this.commentControl1.Name = "commentControl1";
        this.commentControl1.Size = new System.Drawing.Size(513, 272);
        this.commentControl1.TabIndex = 2;
        // 
        // bsJobRow
        // 
        this.bsJobRow.DataSource = typeof(NormeLin.Plm.Job.Job_Row);
        // 
        // pnlLeft
        // 
        this.pnlLeft.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnlLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.pnlLeft.Controls.Add(this.pnlStatut);
        this.pnlLeft.Controls.Add(this.pnlExpedition);
        this.pnlLeft.Controls.Add(this.pnlLancement);
        this.pnlLeft.DisabledBackColor = System.Drawing.Color.Empty;
        this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.pnlLeft.Location = new System.Drawing.Point(0, 0);
        this.pnlLeft.Name = "pnlLeft";
        this.pnlLeft.Size = new System.Drawing.Size(367, 272);
        this.pnlLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.pnlLeft.Style.GradientAngle = 90;
        this.pnlLeft.TabIndex = 0;
        // 
        // pnlStatut
        // 
        this.pnlStatut.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnlStatut.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.pnlStatut.Controls.Add(this.lblStatus);
        this.pnlStatut.Controls.Add(this.cbJobStatus);
        this.pnlStatut.DisabledBackColor = System.Drawing.Color.Empty;
        this.pnlStatut.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlStatut.Location = new System.Drawing.Point(0, 210);
        this.pnlStatut.Name = "pnlStatut";
        this.pnlStatut.Size = new System.Drawing.Size(367, 34);
        this.pnlStatut.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlStatut.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlStatut.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlStatut.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.pnlStatut.Style.GradientAngle = 90;
        this.pnlStatut.TabIndex = 2;
        // 
        // lblStatus
        // 
        this.lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblStatus.Location = new System.Drawing.Point(23, 6);
        this.lblStatus.Name = "lblStatus";
        this.lblStatus.Size = new System.Drawing.Size(118, 23);
        this.lblStatus.TabIndex = 0;
        this.lblStatus.Text = "JOB.FormJob_lblStatus";
        // 
        // cbJobStatus
        // 
        this.cbJobStatus.DataBindings.Add(new System.Windows.Forms.Binding("JobStatus", this.bsJobRow, "JobStatus", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.cbJobStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbJobStatus.ForeColor = System.Drawing.Color.Black;
        this.cbJobStatus.FormattingEnabled = true;
        this.cbJobStatus.ItemHeight = 15;
        this.cbJobStatus.Location = new System.Drawing.Point(145, 9);
        this.cbJobStatus.Name = "cbJobStatus";
        this.cbJobStatus.Size = new System.Drawing.Size(121, 21);
        this.cbJobStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.cbJobStatus.TabIndex = 8;
        // 
        // pnlExpedition
        // 
        this.pnlExpedition.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnlExpedition.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.pnlExpedition.Controls.Add(this.lblExpedition);
        this.pnlExpedition.Controls.Add(this.lblNumExp);
        this.pnlExpedition.Controls.Add(this.tbNumExpedition);
        this.pnlExpedition.Controls.Add(this.dtiExpedition);
        this.pnlExpedition.Controls.Add(this.lblPreparateur);
        this.pnlExpedition.Controls.Add(this.tbPreparateur);
        this.pnlExpedition.DisabledBackColor = System.Drawing.Color.Empty;
        this.pnlExpedition.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlExpedition.Location = new System.Drawing.Point(0, 123);
        this.pnlExpedition.Name = "pnlExpedition";
        this.pnlExpedition.Size = new System.Drawing.Size(367, 87);
        this.pnlExpedition.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlExpedition.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlExpedition.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlExpedition.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlExpedition.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
        this.pnlExpedition.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.pnlExpedition.Style.GradientAngle = 90;
        this.pnlExpedition.TabIndex = 1;
        // 
        // lblExpedition
        // 
        this.lblExpedition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblExpedition.Location = new System.Drawing.Point(23, 4);
        this.lblExpedition.Name = "lblExpedition";
        this.lblExpedition.Size = new System.Drawing.Size(118, 23);
        this.lblExpedition.TabIndex = 0;
        this.lblExpedition.Text = "JOB.FormJob_lblExpedition";
        // 
        // lblNumExp
        // 
        this.lblNumExp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblNumExp.Location = new System.Drawing.Point(23, 35);
        this.lblNumExp.Name = "lblNumExp";
        this.lblNumExp.Size = new System.Drawing.Size(118, 23);
        this.lblNumExp.TabIndex = 2;
        this.lblNumExp.Text = "JOB.FormJob_lblNumExpedition";
        // 
        // tbNumExpedition
        // 
        this.tbNumExpedition.Border.Class = "TextBoxBorder";
        this.tbNumExpedition.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.tbNumExpedition.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsJobRow, "ShippingNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tbNumExpedition.DisabledBackColor = System.Drawing.Color.White;
        this.tbNumExpedition.FocusHighlightColor = System.Drawing.SystemColors.Window;
        this.tbNumExpedition.FocusHighlightEnabled = true;
        this.tbNumExpedition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbNumExpedition.Location = new System.Drawing.Point(145, 36);
        this.tbNumExpedition.Name = "tbNumExpedition";
        this.tbNumExpedition.Size = new System.Drawing.Size(207, 20);
        this.tbNumExpedition.TabIndex = 5;
        // 
        // dtiExpedition
        // 
        this.dtiExpedition.BackgroundStyle.Class = "DateTimeInputBackground";
        this.dtiExpedition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.dtiExpedition.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
        this.dtiExpedition.ButtonDropDown.Visible = true;
        this.dtiExpedition.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsJobRow, "ShippingDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.dtiExpedition.IsPopupCalendarOpen = false;
        this.dtiExpedition.Location = new System.Drawing.Point(145, 7);
        this.dtiExpedition.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
        this.dtiExpedition.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.dtiExpedition.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
        this.dtiExpedition.MonthCalendar.ClearButtonVisible = true;
        this.dtiExpedition.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
        this.dtiExpedition.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
        this.dtiExpedition.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
        this.dtiExpedition.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.dtiExpedition.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.dtiExpedition.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
        this.dtiExpedition.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.dtiExpedition.MonthCalendar.DisplayMonth = new System.DateTime(2010, 3, 1, 0, 0, 0, 0);
        this.dtiExpedition.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
        this.dtiExpedition.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.dtiExpedition.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
        this.dtiExpedition.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.dtiExpedition.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.dtiExpedition.MonthCalendar.TodayButtonVisible = true;
        this.dtiExpedition.Name = "dtiExpedition";
        this.dtiExpedition.Size = new System.Drawing.Size(207, 20);
        this.dtiExpedition.TabIndex = 4;
        // 
        // lblPreparateur
        // 
        this.lblPreparateur.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblPreparateur.Location = new System.Drawing.Point(23, 65);
        this.lblPreparateur.Name = "lblPreparateur";
        this.lblPreparateur.Size = new System.Drawing.Size(118, 23);
        this.lblPreparateur.TabIndex = 4;
        this.lblPreparateur.Text = "JOB.FormJob_lblPreparateur";
        // 
        // tbPreparateur
        // 
        this.tbPreparateur.Border.Class = "TextBoxBorder";
        this.tbPreparateur.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.tbPreparateur.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsJobRow, "Sender", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tbPreparateur.DisabledBackColor = System.Drawing.Color.White;
        this.tbPreparateur.FocusHighlightColor = System.Drawing.SystemColors.Window;
        this.tbPreparateur.FocusHighlightEnabled = true;
        this.tbPreparateur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbPreparateur.Location = new System.Drawing.Point(145, 66);
        this.tbPreparateur.Name = "tbPreparateur";
        this.tbPreparateur.Size = new System.Drawing.Size(207, 20);
        this.tbPreparateur.TabIndex = 7;
        // 
        // pnlLancement
        // 
        this.pnlLancement.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnlLancement.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.pnlLancement.Controls.Add(this.dtiEnd);
        this.pnlLancement.Controls.Add(this.labelX4);
        this.pnlLancement.Controls.Add(this.labelX1);
        this.pnlLancement.Controls.Add(this.labelX2);
        this.pnlLancement.Controls.Add(this.dtiLancement);
        this.pnlLancement.Controls.Add(this.labelX5);
        this.pnlLancement.Controls.Add(this.tbLancement);
        this.pnlLancement.Controls.Add(this.tbDescription);
        this.pnlLancement.DisabledBackColor = System.Drawing.Color.Empty;
        this.pnlLancement.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlLancement.Location = new System.Drawing.Point(0, 0);
        this.pnlLancement.Name = "pnlLancement";
        this.pnlLancement.Size = new System.Drawing.Size(367, 123);
        this.pnlLancement.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlLancement.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlLancement.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlLancement.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.pnlLancement.Style.GradientAngle = 90;
        this.pnlLancement.TabIndex = 0;
        // 
        // dtiEnd
        // 
        this.dtiEnd.BackgroundStyle.Class = "DateTimeInputBackground";
        this.dtiEnd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.dtiEnd.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
        this.dtiEnd.ButtonDropDown.Visible = true;
        this.dtiEnd.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsJobRow, "EndDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.dtiEnd.IsPopupCalendarOpen = false;
        this.dtiEnd.Location = new System.Drawing.Point(145, 72);
        this.dtiEnd.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
        this.dtiEnd.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.dtiEnd.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
        this.dtiEnd.MonthCalendar.ClearButtonVisible = true;
        this.dtiEnd.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
        this.dtiEnd.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
        this.dtiEnd.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
        this.dtiEnd.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.dtiEnd.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.dtiEnd.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
        this.dtiEnd.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.dtiEnd.MonthCalendar.DisplayMonth = new System.DateTime(2010, 3, 1, 0, 0, 0, 0);
        this.dtiEnd.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
        this.dtiEnd.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.dtiEnd.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
        this.dtiEnd.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.dtiEnd.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.dtiEnd.MonthCalendar.TodayButtonVisible = true;
        this.dtiEnd.Name = "dtiEnd";
        this.dtiEnd.Size = new System.Drawing.Size(207, 20);
        this.dtiEnd.TabIndex = 2;
        // 
        // labelX4
        // 
        this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX4.Location = new System.Drawing.Point(23, 71);
        this.labelX4.Name = "labelX4";
        this.labelX4.Size = new System.Drawing.Size(118, 23);
        this.labelX4.TabIndex = 4;
        this.labelX4.Text = "JOB.FormJob_lblExpedition";
        // 
        // dtiLancement
        // 
        this.dtiLancement.BackgroundStyle.Class = "DateTimeInputBackground";
        this.dtiLancement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.dtiLancement.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
        this.dtiLancement.ButtonDropDown.Visible = true;
        this.dtiLancement.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsJobRow, "LaunchingDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.dtiLancement.IsPopupCalendarOpen = false;
        this.dtiLancement.Location = new System.Drawing.Point(145, 101);
        this.dtiLancement.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
        this.dtiLancement.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.dtiLancement.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
        this.dtiLancement.MonthCalendar.ClearButtonVisible = true;
        this.dtiLancement.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
        this.dtiLancement.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
        this.dtiLancement.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
        this.dtiLancement.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.dtiLancement.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
        this.dtiLancement.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
        this.dtiLancement.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.dtiLancement.MonthCalendar.DisplayMonth = new System.DateTime(2010, 3, 1, 0, 0, 0, 0);
        this.dtiLancement.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
        this.dtiLancement.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.dtiLancement.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
        this.dtiLancement.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.dtiLancement.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.dtiLancement.MonthCalendar.TodayButtonVisible = true;
        this.dtiLancement.Name = "dtiLancement";
        this.dtiLancement.Size = new System.Drawing.Size(207, 20);
        this.dtiLancement.TabIndex = 3;
        // 
        // labelX5
        // 
        this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX5.Location = new System.Drawing.Point(23, 100);
        this.labelX5.Name = "labelX5";
        this.labelX5.Size = new System.Drawing.Size(118, 23);
        this.labelX5.TabIndex = 16;
        this.labelX5.Text = "JOB.FormJob_lblLaunchingDate";
        // 
        // tbLancement
        // 
        this.tbLancement.Border.Class = "TextBoxBorder";
        this.tbLancement.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.tbLancement.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.tbLancement.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsJobRow, "JobCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tbLancement.DisabledBackColor = System.Drawing.Color.White;
        this.tbLancement.FocusHighlightColor = System.Drawing.SystemColors.Window;
        this.tbLancement.FocusHighlightEnabled = true;
        this.tbLancement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbLancement.Location = new System.Drawing.Point(145, 14);
        this.tbLancement.Name = "tbLancement";
        this.tbLancement.Size = new System.Drawing.Size(207, 20);
        this.tbLancement.TabIndex = 0;
        // 
        // tbDescription
        // 
        this.tbDescription.Border.Class = "TextBoxBorder";
        this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.tbDescription.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsJobRow, "JobDescription", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tbDescription.DisabledBackColor = System.Drawing.Color.White;
        this.tbDescription.FocusHighlightColor = System.Drawing.SystemColors.Window;
        this.tbDescription.FocusHighlightEnabled = true;
        this.tbDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbDescription.Location = new System.Drawing.Point(145, 43);
        this.tbDescription.Name = "tbDescription";
        this.tbDescription.Size = new System.Drawing.Size(207, 20);
        this.tbDescription.TabIndex = 1;
        // 
        // bsPhase
        // 
        this.bsPhase.DataSource = typeof(NormeLin.Plm.Phase.Phase_Row);
        // 
        // groupPanel5
        // 
        this.groupPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.groupPanel5.CanvasColor = System.Drawing.SystemColors.Control;
        this.groupPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.groupPanel5.Controls.Add(this.labelX11);
        this.groupPanel5.Controls.Add(this.dbCodeCustomerJob);
        this.groupPanel5.Controls.Add(this.labelX10);
        this.groupPanel5.Controls.Add(this.dbLfCommercialSignature);
        this.groupPanel5.Controls.Add(this.labelX3);
        this.groupPanel5.Controls.Add(this.tbLens);
        this.groupPanel5.Controls.Add(this.labelX7);
        this.groupPanel5.Controls.Add(this.tbPhase);
        this.groupPanel5.DisabledBackColor = System.Drawing.Color.Empty;
        this.groupPanel5.Location = new System.Drawing.Point(15, 15);
        this.groupPanel5.Name = "groupPanel5";
        this.groupPanel5.Size = new System.Drawing.Size(672, 88);
        this.groupPanel5.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.groupPanel5.Style.BackColorGradientAngle = 90;
        this.groupPanel5.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.groupPanel5.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel5.Style.BorderBottomWidth = 1;
        this.groupPanel5.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.groupPanel5.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel5.Style.BorderLeftWidth = 1;
        this.groupPanel5.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel5.Style.BorderRightWidth = 1;
        this.groupPanel5.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel5.Style.BorderTopWidth = 1;
        this.groupPanel5.Style.CornerDiameter = 4;
        this.groupPanel5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.groupPanel5.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.groupPanel5.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.groupPanel5.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        this.groupPanel5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.groupPanel5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.groupPanel5.TabIndex = 1;
        // 
        // labelX11
        // 
        this.labelX11.BackColor = System.Drawing.Color.Transparent;
        this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX11.Location = new System.Drawing.Point(356, 46);
        this.labelX11.Name = "labelX11";
        this.labelX11.Size = new System.Drawing.Size(75, 23);
        this.labelX11.TabIndex = 51;
        this.labelX11.Text = "PHASE.Phase_CustomerSearch";
        // 
        // dbCodeCustomerJob
        // 
        this.dbCodeCustomerJob.AffichageIcone = true;
        this.dbCodeCustomerJob.AllowDBNull = true;
        this.dbCodeCustomerJob.AllowManualBackColor = false;
        this.dbCodeCustomerJob.AutoCreation = false;
        this.dbCodeCustomerJob.bConfirmeCreation = true;
        this.dbCodeCustomerJob.Champ = "SO_SocieteNom";
        this.dbCodeCustomerJob.ChampCle = "SO_SocieteCode";
        this.dbCodeCustomerJob.ChampDefaultSort = null;
        this.dbCodeCustomerJob.DataBindings.Add(new System.Windows.Forms.Binding("CodeDefValue", this.bsJobRow, "CustomerCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.dbCodeCustomerJob.ForbiddenChar = null;
        this.dbCodeCustomerJob.GetValRequete = false;
        this.dbCodeCustomerJob.HasEmptyRow = false;
        this.dbCodeCustomerJob.Location = new System.Drawing.Point(434, 49);
        this.dbCodeCustomerJob.MandatoryField = false;
        this.dbCodeCustomerJob.MaxLength = 32767;
        this.dbCodeCustomerJob.Margin = new System.Windows.Forms.Padding(0);
        this.dbCodeCustomerJob.ModeRequete = false;
        this.dbCodeCustomerJob.Name = "dbCodeCustomerJob";
        this.dbCodeCustomerJob.ReadOnly = true;
        this.dbCodeCustomerJob.Requete = null;
        this.dbCodeCustomerJob.SelectionLength = 0;
        this.dbCodeCustomerJob.SelectionStart = 0;
        this.dbCodeCustomerJob.SelectProfileAuto = false;
        this.dbCodeCustomerJob.Size = new System.Drawing.Size(181, 20);
        this.dbCodeCustomerJob.TabIndex = 4;
        this.dbCodeCustomerJob.Table = "SOCIETE";
        this.dbCodeCustomerJob.Titre = "SOCIETE";
        // 
        // labelX10
        // 
        this.labelX10.BackColor = System.Drawing.Color.Transparent;
        this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX10.Location = new System.Drawing.Point(356, 11);
        this.labelX10.Name = "labelX10";
        this.labelX10.Size = new System.Drawing.Size(75, 23);
        this.labelX10.TabIndex = 49;
        this.labelX10.Text = "PHASE.Phase_CustomerSearch";
        // 
        // dbLfCommercialSignature
        // 
        this.dbLfCommercialSignature.AffichageIcone = true;
        this.dbLfCommercialSignature.AllowDBNull = true;
        this.dbLfCommercialSignature.AllowManualBackColor = false;
        this.dbLfCommercialSignature.AutoCreation = false;
        this.dbLfCommercialSignature.bConfirmeCreation = true;
        this.dbLfCommercialSignature.Champ = "SO_SocieteNom";
        this.dbLfCommercialSignature.ChampCle = "SO_SocieteCode";
        this.dbLfCommercialSignature.ChampDefaultSort = null;
        this.dbLfCommercialSignature.DataBindings.Add(new System.Windows.Forms.Binding("CodeDefValue", this.bsJobRow, "LFCommercialSignature", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.dbLfCommercialSignature.ForbiddenChar = null;
        this.dbLfCommercialSignature.GetValRequete = false;
        this.dbLfCommercialSignature.HasEmptyRow = false;
        this.dbLfCommercialSignature.Location = new System.Drawing.Point(434, 14);
        this.dbLfCommercialSignature.MandatoryField = false;
        this.dbLfCommercialSignature.MaxLength = 32767;
        this.dbLfCommercialSignature.Margin = new System.Windows.Forms.Padding(0);
        this.dbLfCommercialSignature.ModeRequete = false;
        this.dbLfCommercialSignature.Name = "dbLfCommercialSignature";
        this.dbLfCommercialSignature.ReadOnly = true;
        this.dbLfCommercialSignature.Requete = null;
        this.dbLfCommercialSignature.SelectionLength = 0;
        this.dbLfCommercialSignature.SelectionStart = 0;
        this.dbLfCommercialSignature.SelectProfileAuto = false;
        this.dbLfCommercialSignature.Size = new System.Drawing.Size(181, 20);
        this.dbLfCommercialSignature.TabIndex = 2;
        this.dbLfCommercialSignature.Table = "SOCIETE";
        this.dbLfCommercialSignature.Titre = "SOCIETE";
        // 
        // labelX3
        // 
        this.labelX3.BackColor = System.Drawing.Color.Transparent;
        this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX3.Location = new System.Drawing.Point(13, 46);
        this.labelX3.Name = "labelX3";
        this.labelX3.Size = new System.Drawing.Size(118, 23);
        this.labelX3.TabIndex = 22;
        this.labelX3.Text = "JOB.FormTriplettes_Jbcs_Short";
        // 
        // tbLens
        // 
        this.tbLens.Border.Class = "TextBoxBorder";
        this.tbLens.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.tbLens.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.tbLens.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsJobRow, "Num", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tbLens.DisabledBackColor = System.Drawing.Color.White;
        this.tbLens.FocusHighlightColor = System.Drawing.SystemColors.Control;
        this.tbLens.FocusHighlightEnabled = true;
        this.tbLens.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbLens.Location = new System.Drawing.Point(135, 49);
        this.tbLens.Name = "tbLens";
        this.tbLens.ReadOnly = true;
        this.tbLens.Size = new System.Drawing.Size(207, 20);
        this.tbLens.TabIndex = 3;
        // 
        // labelX7
        // 
        this.labelX7.BackColor = System.Drawing.Color.Transparent;
        this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX7.Location = new System.Drawing.Point(13, 11);
        this.labelX7.Name = "labelX7";
        this.labelX7.Size = new System.Drawing.Size(118, 23);
        this.labelX7.TabIndex = 20;
        this.labelX7.Text = "JOB.FormTriplette_Code";
        // 
        // tbPhase
        // 
        this.tbPhase.Border.Class = "TextBoxBorder";
        this.tbPhase.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.tbPhase.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.tbPhase.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsJobRow, "PhaseNum", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        this.tbPhase.DisabledBackColor = System.Drawing.Color.White;
        this.tbPhase.FocusHighlightColor = System.Drawing.SystemColors.Control;
        this.tbPhase.FocusHighlightEnabled = true;
        this.tbPhase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbPhase.Location = new System.Drawing.Point(135, 14);
        this.tbPhase.Name = "tbPhase";
        this.tbPhase.ReadOnly = true;
        this.tbPhase.Size = new System.Drawing.Size(207, 20);
        this.tbPhase.TabIndex = 1;
        // 
        // tsGeneral
        // 
        this.tsGeneral.AutoSelectAttachedControl = true;
        this.tsGeneral.CanReorderTabs = true;
        this.tsGeneral.CloseButtonVisible = true;
        this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
        this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
        this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
        this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
        this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
        this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
        this.tsGeneral.ForeColor = System.Drawing.Color.Black;
        this.tsGeneral.Location = new System.Drawing.Point(20, 20);
        this.tsGeneral.Name = "tsGeneral";
        this.tsGeneral.SelectedTab = this.tiPlanification;
        this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
        this.tsGeneral.Size = new System.Drawing.Size(910, 27);
        this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
        this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Bottom;
        this.tsGeneral.TabIndex = 2;
        this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
        this.tsGeneral.Tabs.Add(this.tiGeneral);
        this.tsGeneral.Tabs.Add(this.tiInfo);
        this.tsGeneral.Tabs.Add(this.tiComposition);
        this.tsGeneral.Tabs.Add(this.tiPlanification);
        this.tsGeneral.Text = "Jot_lbl_jbCd";
        // 
        // tiPlanification
        // 
        this.tiPlanification.AttachedControl = this.pnlPlanification;
        this.tiPlanification.Name = "tiPlanification";
        this.tiPlanification.Text = "planification";
        // 
        // pnlPlanification
        // 
        this.pnlPlanification.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnlPlanification.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.pnlPlanification.Controls.Add(this.dgvFbkJob);
        this.pnlPlanification.DisabledBackColor = System.Drawing.Color.Empty;
        this.pnlPlanification.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlPlanification.Location = new System.Drawing.Point(20, 47);
        this.pnlPlanification.Name = "pnlPlanification";
        this.pnlPlanification.Size = new System.Drawing.Size(910, 312);
        this.pnlPlanification.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlPlanification.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlPlanification.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlPlanification.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlPlanification.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.pnlPlanification.Style.GradientAngle = 90;
        this.pnlPlanification.TabIndex = 12;
        // 
        // dgvFbkJob
        // 
        this.dgvFbkJob.AccessibleDescription = "";
        this.dgvFbkJob.AccessibleName = "";
        this.dgvFbkJob.AllowExpandButtons = false;
        this.dgvFbkJob.AllowUserToAddRows = false;
        this.dgvFbkJob.AllowUserToChangeEditGrid = true;
        this.dgvFbkJob.AllowUserToDeleteRows = false;
        this.dgvFbkJob.AllowUserToOrderColumns = false;
        this.dgvFbkJob.AllowUserToResizeColumns = true;
        this.dgvFbkJob.AllowUserToResizeRows = false;
        this.dgvFbkJob.AutoGenerateColumns = false;
        this.dgvFbkJob.AutoScroll = true;
        this.dgvFbkJob.BackgroundColor = System.Drawing.Color.White;
        this.dgvFbkJob.CanEditGrid = true;
        this.dgvFbkJob.CanShowToolBar = false;
        this.dgvFbkJob.ColumnHeaderVisible = true;
        this.dgvFbkJob.DataMember = "";
        this.dgvFbkJob.DataSource = null;
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgvFbkJob.DefaultCellStyle = dataGridViewCellStyle2;
        this.dgvFbkJob.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dgvFbkJob.EditGrid = true;
        this.dgvFbkJob.EnableButtonNewInBar = false;
        this.dgvFbkJob.EnableButtonSupprInBar = false;
        this.dgvFbkJob.EnableWaitAnim = false;
        this.dgvFbkJob.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
        this.dgvFbkJob.Location = new System.Drawing.Point(0, 0);
        this.dgvFbkJob.ManualConfigMode = false;
        this.dgvFbkJob.Margin = new System.Windows.Forms.Padding(4);
        this.dgvFbkJob.MultiSelect = false;
        this.dgvFbkJob.Name = "dgvFbkJob";
        this.dgvFbkJob.OverridedParent = null;
        this.dgvFbkJob.RowHeadersVisible = true;
        this.dgvFbkJob.SaveConfig = false;
        this.dgvFbkJob.ShowColumnContextMenu = true;
        this.dgvFbkJob.ShowToolBar = true;
        this.dgvFbkJob.Size = new System.Drawing.Size(910, 312);
        this.dgvFbkJob.SortString = null;
        this.dgvFbkJob.StringAlphaNumeric = true;
        this.dgvFbkJob.SupportFiltering = false;
        this.dgvFbkJob.SupportMove = false;
        this.dgvFbkJob.TabIndex = 9;
        this.dgvFbkJob.TradContext = 0;
        this.dgvFbkJob.VirtualMode = false;
        // 
        // tiGeneral
        // 
        this.tiGeneral.AttachedControl = this.pnlGeneral;
        this.tiGeneral.Name = "tiGeneral";
        this.tiGeneral.Text = "Jot_lbl_jbCd";
        // 
        // pnlGeneral
        // 
        this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.pnlGeneral.Controls.Add(this.groupPanel1);
        this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
        this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
        this.pnlGeneral.Name = "pnlGeneral";
        this.pnlGeneral.Size = new System.Drawing.Size(910, 312);
        this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.pnlGeneral.Style.GradientAngle = 90;
        this.pnlGeneral.TabIndex = 3;
        // 
        // tiInfo
        // 
        this.tiInfo.AttachedControl = this.pnlInfo;
        this.tiInfo.Name = "tiInfo";
        this.tiInfo.Text = "";
        // 
        // pnlInfo
        // 
        this.pnlInfo.CanvasColor = System.Drawing.SystemColors.Control;
        this.pnlInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.pnlInfo.Controls.Add(this.groupPanel3);
        this.pnlInfo.Controls.Add(this.groupPanel5);
        this.pnlInfo.DisabledBackColor = System.Drawing.Color.Empty;
        this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlInfo.Location = new System.Drawing.Point(20, 47);
        this.pnlInfo.Name = "pnlInfo";
        this.pnlInfo.Size = new System.Drawing.Size(910, 312);
        this.pnlInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.pnlInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.pnlInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.pnlInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.pnlInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.pnlInfo.Style.GradientAngle = 90;
        this.pnlInfo.TabIndex = 4;
        // 
        // groupPanel3
        // 
        this.groupPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
        this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.groupPanel3.Controls.Add(this.tbmWeight);
        this.groupPanel3.Controls.Add(this.tbmArea);
        this.groupPanel3.Controls.Add(this.labelX13);
        this.groupPanel3.Controls.Add(this.lblWeight);
        this.groupPanel3.DisabledBackColor = System.Drawing.Color.Empty;
        this.groupPanel3.Location = new System.Drawing.Point(15, 113);
        this.groupPanel3.Name = "groupPanel3";
        this.groupPanel3.Size = new System.Drawing.Size(672, 88);
        this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.groupPanel3.Style.BackColorGradientAngle = 90;
        this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel3.Style.BorderBottomWidth = 1;
        this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel3.Style.BorderLeftWidth = 1;
        this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel3.Style.BorderRightWidth = 1;
        this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.groupPanel3.Style.BorderTopWidth = 1;
        this.groupPanel3.Style.CornerDiameter = 4;
        this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.groupPanel3.TabIndex = 2;
        // 
        // tbmWeight
        // 
        this.tbmWeight.BackColor = System.Drawing.Color.Transparent;
        this.tbmWeight.Location = new System.Drawing.Point(135, 16);
        this.tbmWeight.Margin = new System.Windows.Forms.Padding(0);
        this.tbmWeight.MaximumSize = new System.Drawing.Size(1000, 100);
        this.tbmWeight.MinimumSize = new System.Drawing.Size(60, 20);
        this.tbmWeight.Name = "tbmWeight";
        this.tbmWeight.ReadOnly = true;
        this.tbmWeight.Size = new System.Drawing.Size(125, 20);
        this.tbmWeight.SP_Type = ValvoNia.Base.Enums.MeasurementType.Weight;
        this.tbmWeight.SP_Type_Int = 1;
        this.tbmWeight.TabIndex = 25;
        this.tbmWeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
        this.tbmWeight.TextBoxForeColor = System.Drawing.Color.Black;
        // 
        // tbmArea
        // 
        this.tbmArea.BackColor = System.Drawing.Color.Transparent;
        this.tbmArea.Location = new System.Drawing.Point(135, 47);
        this.tbmArea.Margin = new System.Windows.Forms.Padding(0);
        this.tbmArea.MaximumSize = new System.Drawing.Size(1000, 100);
        this.tbmArea.MinimumSize = new System.Drawing.Size(60, 20);
        this.tbmArea.Name = "tbmArea";
        this.tbmArea.ReadOnly = true;
        this.tbmArea.Size = new System.Drawing.Size(125, 20);
        this.tbmArea.SP_Type = ValvoNia.Base.Enums.MeasurementType.Area;
        this.tbmArea.SP_Type_Int = 2;
        this.tbmArea.TabIndex = 24;
        this.tbmArea.TextBoxBackColor = System.Drawing.SystemColors.Window;
        this.tbmArea.TextBoxForeColor = System.Drawing.Color.Black;
        // 
        // labelX13
        // 
        this.labelX13.BackColor = System.Drawing.Color.Transparent;
        this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelX13.Location = new System.Drawing.Point(13, 45);
        this.labelX13.Name = "labelX14";
        this.labelX13.Size = new System.Drawing.Size(118, 23);
        this.labelX13.TabIndex = 23;
        this.labelX13.Text = "COMMUN.Surface";
        // 
        // lblWeight
        // 
        this.lblWeight.BackColor = System.Drawing.Color.Transparent;
        this.lblWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.lblWeight.Location = new System.Drawing.Point(13, 14);
        this.lblWeight.Name = "lblWeight";
        this.lblWeight.Size = new System.Drawing.Size(118, 23);
        this.lblWeight.TabIndex = 21;
        this.lblWeight.Text = "COMMUN.Weight";
        // 
        // tiComposition
        // 
        this.tiComposition.AttachedControl = this.dgvComposition;
        this.tiComposition.Name = "tiComposition";
        this.tiComposition.Text = "Ball_composition";
        // 
        // dgvComposition
        // 
        this.dgvComposition.AllowExpandButtons = false;
        this.dgvComposition.AllowUserToAddRows = true;
        this.dgvComposition.AllowUserToChangeEditGrid = true;
        this.dgvComposition.AllowUserToDeleteRows = true;
        this.dgvComposition.AllowUserToResizeColumns = true;
        this.dgvComposition.AllowUserToResizeRows = true;
        this.dgvComposition.AutoGenerateColumns = false;
        this.dgvComposition.BackgroundColor = System.Drawing.Color.White;
        this.dgvComposition.CanEditGrid = true;
        this.dgvComposition.CanShowToolBar = true;
        this.dgvComposition.ColumnHeaderVisible = true;
        this.dgvComposition.DataMember = "";
        this.dgvComposition.DataSource = this.bsJobDetTable;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgvComposition.DefaultCellStyle = dataGridViewCellStyle1;
        this.dgvComposition.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dgvComposition.EditGrid = false;
        this.dgvComposition.EnableButtonNewInBar = true;
        this.dgvComposition.EnableButtonSupprInBar = true;
        this.dgvComposition.EnableWaitAnim = false;
        this.dgvComposition.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
        this.dgvComposition.Location = new System.Drawing.Point(20, 47);
        this.dgvComposition.ManualConfigMode = false;
        this.dgvComposition.Margin = new System.Windows.Forms.Padding(4);
        this.dgvComposition.MultiSelect = true;
        this.dgvComposition.Name = "dgvComposition";
        this.dgvComposition.OverridedParent = null;
        this.dgvComposition.RowHeadersVisible = true;
        this.dgvComposition.SaveConfig = false;
        this.dgvComposition.ShowColumnContextMenu = true;
        this.dgvComposition.ShowToolBar = false;
        this.dgvComposition.Size = new System.Drawing.Size(910, 312);
        this.dgvComposition.SortString = null;
        this.dgvComposition.StringAlphaNumeric = true;
        this.dgvComposition.SupportFiltering = false;
        this.dgvComposition.SupportMove = false;
        this.dgvComposition.TabIndex = 5;
        this.dgvComposition.TradContext = 0;
        this.dgvComposition.VirtualMode = false;
        // 
        // bsJobDetTable
        // 
        this.bsJobDetTable.DataSource = typeof(NormeLin.Plm.JobDet.JobDet_Table);
        // 
        // FormJob
        // 
        this.HelpId = 95;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.LabelKey1 = "Jot_lbl_jbCd";
        this.LabelKey2 = "JOB.FormLaunching_JobDescri";
        this.MinimumSize = new System.Drawing.Size(950, 452);
        this.Name = "FormJob";
        this.Size = new System.Drawing.Size(950, 452);
        this.Titre = "JOB.FormLaunching_JobDescri";
        this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
        this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
        this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
        this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
        this.Controls.SetChildIndex(this.dockSiteRight, 0);
        this.Controls.SetChildIndex(this.dockSiteLeft, 0);
        this.Controls.SetChildIndex(this.dockSiteBottom, 0);
        this.Controls.SetChildIndex(this.dockSiteTop, 0);
        this.Controls.SetChildIndex(this.tsButtonBar, 0);
        this.Controls.SetChildIndex(this.pnlRecherche, 0);
        this.Controls.SetChildIndex(this.pnlPrincipal, 0);
        ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
        this.pnlRecherche.ResumeLayout(false);
        this.pnlPrincipal.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
        this.groupPanel1.ResumeLayout(false);
        this.pnllRight.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.bsJobRow)).EndInit();
        this.pnlLeft.ResumeLayout(false);
        this.pnlStatut.ResumeLayout(false);
        this.pnlExpedition.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dtiExpedition)).EndInit();
        this.pnlLancement.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dtiEnd)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtiLancement)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bsPhase)).EndInit();
        this.groupPanel5.ResumeLayout(false);
        this.pnlPlanification.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvFbkJob)).EndInit();
        this.pnlGeneral.ResumeLayout(false);
        this.pnlInfo.ResumeLayout(false);
        this.groupPanel3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgvComposition)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bsJobDetTable)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion
}
