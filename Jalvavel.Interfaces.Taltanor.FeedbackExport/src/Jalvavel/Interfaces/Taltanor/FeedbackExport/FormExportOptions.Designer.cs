using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Jalvavel.Interfaces.Taltanor.FeedbackExport
{
    public class FormExportOptions : Jalvavel.Forms.Data.Link.FormBaseFeedbackExportOptions
    {
        private IContainer components;
        #region Windows Form Designer generated code

        internal ElnoRa.Data.DBSearchTextBox dbstbShippingWs;
        internal ElnoRa.Data.DBSearchTextBox dbstbTaltanorCpyId;
        internal DevComponents.DotNetBar.LabelX labelX2;
        internal GroupPanel grpTaltanor;
        public BindingSource bsOptions;
        internal LabelX lblShippingWs;
        internal GroupPanel grpVelberex;
        internal ElnoRa.Data.DBSearchTextBox dbstbVelberexCpyId;
        internal LabelX lblVelberexCpyId;
        internal ElnoRa.Data.DBSearchTextBox dbstbProductionWs;
        internal LabelX lblProductionWs;
        protected internal ElnoRa.ErrorProvider errorProviderForm;

        /// <summary>
        /// Constructeur
        /// </summary>
        public FormExportOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialise le composant graphique
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpTaltanor = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbstbShippingWs = new ElnoRa.Data.DBSearchTextBox();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.dbstbTaltanorCpyId = new ElnoRa.Data.DBSearchTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.lblShippingWs = new DevComponents.DotNetBar.LabelX();
            this.grpVelberex = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbstbVelberexCpyId = new ElnoRa.Data.DBSearchTextBox();
            this.lblVelberexCpyId = new DevComponents.DotNetBar.LabelX();
            this.dbstbProductionWs = new ElnoRa.Data.DBSearchTextBox();
            this.lblProductionWs = new DevComponents.DotNetBar.LabelX();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
            this.groupPanel1.SuspendLayout();
            this.grpPanelFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.grpTaltanor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.grpVelberex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.Location = new System.Drawing.Point(10, 20);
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
            // 
            // grpPanelFormat
            // 
            this.grpPanelFormat.Location = new System.Drawing.Point(10, 20);
            this.grpPanelFormat.Size = new System.Drawing.Size(543, 0);
            this.grpPanelFormat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPanelFormat.Style.BackColorGradientAngle = 90;
            this.grpPanelFormat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPanelFormat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderBottomWidth = 1;
            this.grpPanelFormat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPanelFormat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderLeftWidth = 1;
            this.grpPanelFormat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderRightWidth = 1;
            this.grpPanelFormat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPanelFormat.Style.BorderTopWidth = 1;
            this.grpPanelFormat.Style.CornerDiameter = 4;
            this.grpPanelFormat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPanelFormat.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPanelFormat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPanelFormat.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPanelFormat.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelFormat.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPanelFormat.Visible = false;
            // 
            // lblFormat
            // 
            this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblLastId
            // 
            this.lblLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLastId.Location = new System.Drawing.Point(22, 28);
            // 
            // iiLastId
            // 
            this.iiLastId.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLastId.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLastId.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.GetString(27059), this.bsOptions, ResourceStrings.GetString(27055), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiLastId.Location = new System.Drawing.Point(149, 29);
            // 
            // tbCSVSeparator
            // 
            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCSVSeparator
            // 
            this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 419);
            // 
            // btnEditLastId
            // 
            this.btnEditLastId.Location = new System.Drawing.Point(286, 28);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.grpTaltanor);
            this.pnlPrincipal.Controls.Add(this.grpVelberex);
            this.pnlPrincipal.Size = new System.Drawing.Size(563, 419);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.SetChildIndex(this.grpPanelFormat, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.groupPanel1, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.grpVelberex, 0);
            this.pnlPrincipal.Controls.SetChildIndex(this.grpTaltanor, 0);
            // 
            // grpTaltanor
            // 
            this.grpTaltanor.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpTaltanor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpTaltanor.Controls.Add(this.dbstbShippingWs);
            this.grpTaltanor.Controls.Add(this.dbstbTaltanorCpyId);
            this.grpTaltanor.Controls.Add(this.labelX2);
            this.grpTaltanor.Controls.Add(this.lblShippingWs);
            this.grpTaltanor.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpTaltanor.Location = new System.Drawing.Point(10, 120);
            this.grpTaltanor.Name = ResourceStrings.GetString(26975);
            this.grpTaltanor.Size = new System.Drawing.Size(543, 134);
            this.grpTaltanor.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpTaltanor.Style.BackColorGradientAngle = 90;
            this.grpTaltanor.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpTaltanor.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTaltanor.Style.BorderBottomWidth = 1;
            this.grpTaltanor.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpTaltanor.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTaltanor.Style.BorderLeftWidth = 1;
            this.grpTaltanor.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTaltanor.Style.BorderRightWidth = 1;
            this.grpTaltanor.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTaltanor.Style.BorderTopWidth = 1;
            this.grpTaltanor.Style.CornerDiameter = 4;
            this.grpTaltanor.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpTaltanor.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpTaltanor.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpTaltanor.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpTaltanor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpTaltanor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpTaltanor.TabIndex = 3;
            this.grpTaltanor.Text = "Envoi à TALTANOR";
            // 
            // dbstbShippingWs
            // 
            this.dbstbShippingWs.DataBindings.Add(new System.Windows.Forms.Binding("ValeurCleInt", this.bsOptions, "ShippingWsId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbShippingWs.Location = new System.Drawing.Point(149, 66);
            this.dbstbShippingWs.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbShippingWs.Name = "dbstbShippingWs";
            this.dbstbShippingWs.SelectionStart = 0;
            this.dbstbShippingWs.Size = new System.Drawing.Size(309, 20);
            this.dbstbShippingWs.TabIndex = 3;
            this.dbstbShippingWs.Table = "PLMWorkshop";
            this.dbstbShippingWs.Titre = "Atelier expédition";
            this.dbstbShippingWs.AffichageIcone = true;
            this.dbstbShippingWs.AllowDBNull = true;
            this.dbstbShippingWs.AllowManualBackColor = false;
            this.dbstbShippingWs.AutoCreation = false;
            this.dbstbShippingWs.bConfirmeCreation = true;
            this.dbstbShippingWs.Champ = "WkFullDescription";
            this.dbstbShippingWs.ChampCle = "WKCBMARQ";
            this.dbstbShippingWs.ChampDefaultSort = null;
            this.dbstbShippingWs.ForbiddenChar = null;
            this.dbstbShippingWs.HasEmptyRow = false;
            this.dbstbShippingWs.MandatoryField = true;
            this.dbstbShippingWs.MaxLength = 32767;
            this.dbstbShippingWs.ModeRequete = true;
            this.dbstbShippingWs.ReadOnly = false;
            this.dbstbShippingWs.Requete = null;
            this.dbstbShippingWs.SelectionLength = 0;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ExportOptions);
            // 
            // dbstbTaltanorCpyId
            // 
            this.dbstbTaltanorCpyId.DataBindings.Add(new System.Windows.Forms.Binding("ValeurCleInt", this.bsOptions, "TaltanorCpyId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbTaltanorCpyId.Location = new System.Drawing.Point(149, 22);
            this.dbstbTaltanorCpyId.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbTaltanorCpyId.Name = "dbstbTaltanorCpyId";
            this.dbstbTaltanorCpyId.SelectionStart = 0;
            this.dbstbTaltanorCpyId.Size = new System.Drawing.Size(309, 20);
            this.dbstbTaltanorCpyId.TabIndex = 1;
            this.dbstbTaltanorCpyId.Table = "PLMCompany";
            this.dbstbTaltanorCpyId.Titre = "Société";
            this.dbstbTaltanorCpyId.AffichageIcone = true;
            this.dbstbTaltanorCpyId.AllowDBNull = true;
            this.dbstbTaltanorCpyId.AllowManualBackColor = false;
            this.dbstbTaltanorCpyId.AutoCreation = false;
            this.dbstbTaltanorCpyId.bConfirmeCreation = true;
            this.dbstbTaltanorCpyId.Champ = "CpyName";
            this.dbstbTaltanorCpyId.ChampCle = "CPYCBMARQ";
            this.dbstbTaltanorCpyId.ChampDefaultSort = null;
            this.dbstbTaltanorCpyId.ForbiddenChar = null;
            this.dbstbTaltanorCpyId.HasEmptyRow = false;
            this.dbstbTaltanorCpyId.MandatoryField = true;
            this.dbstbTaltanorCpyId.MaxLength = 32767;
            this.dbstbTaltanorCpyId.ModeRequete = false;
            this.dbstbTaltanorCpyId.ReadOnly = false;
            this.dbstbTaltanorCpyId.Requete = null;
            this.dbstbTaltanorCpyId.SelectionLength = 0;
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(22, 25);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(39, 15);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = "Société";
            // 
            // lblShippingWs
            // 
            this.lblShippingWs.BackColor = System.Drawing.Color.Transparent;
            this.lblShippingWs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblShippingWs.Location = new System.Drawing.Point(22, 67);
            this.lblShippingWs.Name = "lblShippingWs";
            this.lblShippingWs.Size = new System.Drawing.Size(100, 18);
            this.lblShippingWs.TabIndex = 2;
            this.lblShippingWs.Text = "Atelier expédition";
            // 
            // grpVelberex
            // 
            this.grpVelberex.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpVelberex.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpVelberex.Controls.Add(this.dbstbVelberexCpyId);
            this.grpVelberex.Controls.Add(this.lblVelberexCpyId);
            this.grpVelberex.Controls.Add(this.dbstbProductionWs);
            this.grpVelberex.Controls.Add(this.lblProductionWs);
            this.grpVelberex.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpVelberex.Location = new System.Drawing.Point(10, 270);
            this.grpVelberex.Name = ResourceStrings.GetString(26964);
            this.grpVelberex.Size = new System.Drawing.Size(540, 134);
            this.grpVelberex.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpVelberex.Style.BackColorGradientAngle = 90;
            this.grpVelberex.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpVelberex.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpVelberex.Style.BorderBottomWidth = 1;
            this.grpVelberex.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpVelberex.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpVelberex.Style.BorderLeftWidth = 1;
            this.grpVelberex.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpVelberex.Style.BorderRightWidth = 1;
            this.grpVelberex.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpVelberex.Style.BorderTopWidth = 1;
            this.grpVelberex.Style.CornerDiameter = 4;
            this.grpVelberex.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpVelberex.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpVelberex.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpVelberex.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpVelberex.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpVelberex.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpVelberex.TabIndex = 4;
            this.grpVelberex.Text = "Envoi à metéKo";
            // 
            // dbstbVelberexCpyId
            // 
            this.dbstbVelberexCpyId.DataBindings.Add(new System.Windows.Forms.Binding("ValeurCleInt", this.bsOptions, "VelberexCpyId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbVelberexCpyId.Location = new System.Drawing.Point(149, 22);
            this.dbstbVelberexCpyId.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbVelberexCpyId.MaxLength = 32767;
            this.dbstbVelberexCpyId.ModeRequete = false;
            this.dbstbVelberexCpyId.Name = "dbstbVelberexCpyId";
            this.dbstbVelberexCpyId.ReadOnly = false;
            this.dbstbVelberexCpyId.Requete = null;
            this.dbstbVelberexCpyId.SelectionLength = 0;
            this.dbstbVelberexCpyId.SelectionStart = 0;
            this.dbstbVelberexCpyId.Size = new System.Drawing.Size(309, 20);
            this.dbstbVelberexCpyId.TabIndex = 1;
            this.dbstbVelberexCpyId.Table = "PLMCompany";
            this.dbstbVelberexCpyId.Titre = "Société";
            this.dbstbVelberexCpyId.AffichageIcone = true;
            this.dbstbVelberexCpyId.AllowDBNull = true;
            this.dbstbVelberexCpyId.AllowManualBackColor = false;
            this.dbstbVelberexCpyId.AutoCreation = false;
            this.dbstbVelberexCpyId.bConfirmeCreation = true;
            this.dbstbVelberexCpyId.Champ = "CpyName";
            this.dbstbVelberexCpyId.ChampCle = "CPYCBMARQ";
            this.dbstbVelberexCpyId.ChampDefaultSort = null;
            this.dbstbVelberexCpyId.ForbiddenChar = null;
            this.dbstbVelberexCpyId.HasEmptyRow = false;
            this.dbstbVelberexCpyId.MandatoryField = true;
            // 
            // lblVelberexCpyId
            // 
            this.lblVelberexCpyId.AutoSize = true;
            this.lblVelberexCpyId.BackColor = System.Drawing.Color.Transparent;
            this.lblVelberexCpyId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVelberexCpyId.Location = new System.Drawing.Point(22, 25);
            this.lblVelberexCpyId.Name = "lblVelberexCpyId";
            this.lblVelberexCpyId.Size = new System.Drawing.Size(39, 15);
            this.lblVelberexCpyId.TabIndex = 0;
            this.lblVelberexCpyId.Text = "Société";
            // 
            // dbstbProductionWs
            // 
            this.dbstbProductionWs.DataBindings.Add(new System.Windows.Forms.Binding("ValeurCleInt", this.bsOptions, "ProductionWsId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.dbstbProductionWs.Location = new System.Drawing.Point(149, 66);
            this.dbstbProductionWs.Margin = new System.Windows.Forms.Padding(0);
            this.dbstbProductionWs.MaxLength = 32767;
            this.dbstbProductionWs.ModeRequete = true;
            this.dbstbProductionWs.Name = "dbstbProductionWs";
            this.dbstbProductionWs.ReadOnly = false;
            this.dbstbProductionWs.Requete = null;
            this.dbstbProductionWs.SelectionLength = 0;
            this.dbstbProductionWs.SelectionStart = 0;
            this.dbstbProductionWs.Size = new System.Drawing.Size(309, 20);
            this.dbstbProductionWs.TabIndex = 3;
            this.dbstbProductionWs.Table = "PLMWorkshop";
            this.dbstbProductionWs.Titre = "Atelier production";
            this.dbstbProductionWs.AffichageIcone = true;
            this.dbstbProductionWs.AllowDBNull = true;
            this.dbstbProductionWs.AllowManualBackColor = false;
            this.dbstbProductionWs.AutoCreation = false;
            this.dbstbProductionWs.bConfirmeCreation = true;
            this.dbstbProductionWs.Champ = "WkFullDescription";
            this.dbstbProductionWs.ChampCle = "WKCBMARQ";
            this.dbstbProductionWs.ChampDefaultSort = null;
            this.dbstbProductionWs.ForbiddenChar = null;
            this.dbstbProductionWs.HasEmptyRow = false;
            this.dbstbProductionWs.MandatoryField = true;
            // 
            // lblProductionWs
            // 
            this.lblProductionWs.BackColor = System.Drawing.Color.Transparent;
            this.lblProductionWs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProductionWs.Location = new System.Drawing.Point(22, 67);
            this.lblProductionWs.Name = "lblProductionWs";
            this.lblProductionWs.Size = new System.Drawing.Size(100, 18);
            this.lblProductionWs.TabIndex = 2;
            this.lblProductionWs.Text = "Atelier production";
            // 
            // errorProviderForm
            // 
            this.errorProviderForm.ContainerControl = this;
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(563, 461);
            this.DoubleBuffered = true;
            this.Name = "FormExportOptions";
            this.groupPanel1.ResumeLayout(false);
            this.grpPanelFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.grpTaltanor.ResumeLayout(false);
            this.grpTaltanor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.grpVelberex.ResumeLayout(false);
            this.grpVelberex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
