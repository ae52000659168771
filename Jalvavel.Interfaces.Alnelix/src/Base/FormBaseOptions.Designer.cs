namespace Jalvavel.Interfaces.Alnelix.Base
{
    partial class FormBaseOptions
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        protected internal System.Windows.Forms.BindingSource bsOptions;
        internal ElnoRa.ErrorProvider errorProviderForm;
        protected internal DevComponents.DotNetBar.TabItem tiConnection;
        protected internal DevComponents.DotNetBar.TabItem tiNibbling;
        protected internal DevComponents.DotNetBar.Controls.GroupPanel grpNibbling;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbRectangularTool2;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbRectangularTool1;
        internal DevComponents.DotNetBar.LabelX lblRectangular;
        internal DevComponents.DotNetBar.LabelX lblLength;
        internal DevComponents.DotNetBar.LabelX lblCode;
        internal ElnoRa.TexteBoxMesure tbmLength2;
        internal ElnoRa.TexteBoxMesure tbmLength1;
        internal ElnoRa.SPTextBox tbCode2;
        internal DevComponents.DotNetBar.LabelX lblTool2;
        internal ElnoRa.SPTextBox tbCode1;
        internal DevComponents.DotNetBar.LabelX lblTool1;
        internal ElnoRa.TexteBoxMesure tbmToolOverlap;
        internal DevComponents.DotNetBar.LabelX lblToolOverlap;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpPiece;
        internal ElnoRa.SPTextBox txtPartRight;
        internal ElnoRa.SPTextBox txtPartLeft;
        internal DevComponents.DotNetBar.LabelX lblDroite;
        internal DevComponents.DotNetBar.LabelX lblGauche;
        protected internal DevComponents.DotNetBar.TabStrip tsGeneral;
        protected internal ConnectionOptionsControl connectionOptionsControl1;
        protected internal DevComponents.DotNetBar.PanelEx pnlNibbling;

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.connectionOptionsControl1 = new ConnectionOptionsControl();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiConnection = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiNibbling = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlNibbling = new DevComponents.DotNetBar.PanelEx();
            this.grpNibbling = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbRectangularTool2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbRectangularTool1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblRectangular = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.lblCode = new DevComponents.DotNetBar.LabelX();
            this.tbmLength2 = new ElnoRa.TexteBoxMesure();
            this.tbmLength1 = new ElnoRa.TexteBoxMesure();
            this.tbCode2 = new ElnoRa.SPTextBox();
            this.lblTool2 = new DevComponents.DotNetBar.LabelX();
            this.tbCode1 = new ElnoRa.SPTextBox();
            this.lblTool1 = new DevComponents.DotNetBar.LabelX();
            this.tbmToolOverlap = new ElnoRa.TexteBoxMesure();
            this.lblToolOverlap = new DevComponents.DotNetBar.LabelX();
            this.grpPiece = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.txtPartRight = new ElnoRa.SPTextBox();
            this.txtPartLeft = new ElnoRa.SPTextBox();
            this.lblDroite = new DevComponents.DotNetBar.LabelX();
            this.lblGauche = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlNibbling.SuspendLayout();
            this.grpNibbling.SuspendLayout();
            this.grpPiece.SuspendLayout();
            this.SuspendLayout();
            // stateBar
            this.stateBar.Location = new System.Drawing.Point(0, 364);
            this.stateBar.Size = new System.Drawing.Size(511, 42);
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.pnlNibbling);
            this.pnlPrincipal.Controls.Add(this.connectionOptionsControl1);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(511, 364);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // connectionOptionsControl1
            this.connectionOptionsControl1.ConnectionOptions = null;
            this.connectionOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectionOptionsControl1.Location = new System.Drawing.Point(20, 47);
            this.connectionOptionsControl1.MinimumSize = new System.Drawing.Size(400, 200);
            this.connectionOptionsControl1.Name = "connectionOptionsControl1";
            this.connectionOptionsControl1.Size = new System.Drawing.Size(471, 297);
            this.connectionOptionsControl1.TabIndex = 0;
            // errorProviderForm
            this.errorProviderForm.ContainerControl = this;
            // bsOptions
            this.bsOptions.DataSource = typeof(BaseOptions);
            // tsGeneral
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = true;
            this.tsGeneral.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiNibbling;
            this.tsGeneral.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsGeneral.Size = new System.Drawing.Size(471, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsGeneral.TabIndex = 2;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineNoNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiConnection);
            this.tsGeneral.Tabs.Add(this.tiNibbling);
            // tiConnection
            this.tiConnection.AttachedControl = this.connectionOptionsControl1;
            this.tiConnection.Name = "tiConnection";
            this.tiConnection.Text = "Connexion";
            // tiNibbling
            this.tiNibbling.AttachedControl = this.pnlNibbling;
            this.tiNibbling.Name = "tiNibbling";
            this.tiNibbling.Text = "Grignotage";
            // pnlNibbling
            this.pnlNibbling.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlNibbling.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlNibbling.Controls.Add(this.grpNibbling);
            this.pnlNibbling.Controls.Add(this.grpPiece);
            this.pnlNibbling.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlNibbling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNibbling.Location = new System.Drawing.Point(20, 47);
            this.pnlNibbling.Name = "pnlNibbling";
            this.pnlNibbling.Size = new System.Drawing.Size(471, 297);
            this.pnlNibbling.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlNibbling.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlNibbling.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlNibbling.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlNibbling.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlNibbling.Style.GradientAngle = 90;
            this.pnlNibbling.TabIndex = 3;
            // grpNibbling
            this.grpNibbling.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpNibbling.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpNibbling.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpNibbling.Controls.Add(this.chbRectangularTool2);
            this.grpNibbling.Controls.Add(this.chbRectangularTool1);
            this.grpNibbling.Controls.Add(this.lblRectangular);
            this.grpNibbling.Controls.Add(this.lblLength);
            this.grpNibbling.Controls.Add(this.lblCode);
            this.grpNibbling.Controls.Add(this.tbmLength2);
            this.grpNibbling.Controls.Add(this.tbmLength1);
            this.grpNibbling.Controls.Add(this.tbCode2);
            this.grpNibbling.Controls.Add(this.lblTool2);
            this.grpNibbling.Controls.Add(this.tbCode1);
            this.grpNibbling.Controls.Add(this.lblTool1);
            this.grpNibbling.Controls.Add(this.tbmToolOverlap);
            this.grpNibbling.Controls.Add(this.lblToolOverlap);
            this.grpNibbling.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpNibbling.Location = new System.Drawing.Point(18, 129);
            this.grpNibbling.Name = "grpNibbling";
            this.grpNibbling.Size = new System.Drawing.Size(419, 141);
            this.grpNibbling.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpNibbling.Style.BackColorGradientAngle = 90;
            this.grpNibbling.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpNibbling.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpNibbling.Style.BorderBottomWidth = 1;
            this.grpNibbling.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpNibbling.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpNibbling.Style.BorderLeftWidth = 1;
            this.grpNibbling.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpNibbling.Style.BorderRightWidth = 1;
            this.grpNibbling.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpNibbling.Style.BorderTopWidth = 1;
            this.grpNibbling.Style.CornerDiameter = 4;
            this.grpNibbling.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpNibbling.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpNibbling.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpNibbling.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpNibbling.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpNibbling.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpNibbling.TabIndex = 7;
            this.grpNibbling.Text = "Grignotage";
            // chbRectangularTool2
            this.chbRectangularTool2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbRectangularTool2.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "RectangularShapeTool2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbRectangularTool2.Location = new System.Drawing.Point(326, 90);
            this.chbRectangularTool2.Name = "chbRectangularTool2";
            this.chbRectangularTool2.Size = new System.Drawing.Size(13, 23);
            this.chbRectangularTool2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbRectangularTool2.TabIndex = 15;
            // chbRectangularTool1
            this.chbRectangularTool1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbRectangularTool1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "RectangularShapeTool1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbRectangularTool1.Location = new System.Drawing.Point(326, 64);
            this.chbRectangularTool1.Name = "chbRectangularTool1";
            this.chbRectangularTool1.Size = new System.Drawing.Size(13, 23);
            this.chbRectangularTool1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbRectangularTool1.TabIndex = 14;
            // lblRectangular
            this.lblRectangular.BackColor = System.Drawing.Color.Transparent;
            this.lblRectangular.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRectangular.Location = new System.Drawing.Point(326, 46);
            this.lblRectangular.Name = "lblRectangular";
            this.lblRectangular.Size = new System.Drawing.Size(79, 18);
            this.lblRectangular.TabIndex = 12;
            this.lblRectangular.Text = "Rectangulaire";
            // lblLength
            this.lblLength.BackColor = System.Drawing.Color.Transparent;
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLength.Location = new System.Drawing.Point(211, 46);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(90, 18);
            this.lblLength.TabIndex = 11;
            this.lblLength.Text = "Longueur";
            // lblCode
            this.lblCode.BackColor = System.Drawing.Color.Transparent;
            this.lblCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCode.Location = new System.Drawing.Point(102, 46);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(90, 18);
            this.lblCode.TabIndex = 11;
            this.lblCode.Text = "Code";
            // tbmLength2
            this.tbmLength2.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength2.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "NotchLength2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmLength2.Location = new System.Drawing.Point(211, 93);
            this.tbmLength2.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLength2.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmLength2.MaximumValue = 99D;
            this.tbmLength2.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLength2.MinimumValue = 0D;
            this.tbmLength2.Name = "tbmLength2";
            this.tbmLength2.Size = new System.Drawing.Size(107, 20);
            this.tbmLength2.TabIndex = 4;
            this.tbmLength2.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength2.TextBoxForeColor = System.Drawing.Color.Black;
            // tbmLength1
            this.tbmLength1.BackColor = System.Drawing.Color.Transparent;
            this.tbmLength1.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "NotchLength1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmLength1.Location = new System.Drawing.Point(211, 67);
            this.tbmLength1.Margin = new System.Windows.Forms.Padding(0);
            this.tbmLength1.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmLength1.MaximumValue = 99D;
            this.tbmLength1.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmLength1.MinimumValue = 0D;
            this.tbmLength1.Name = "tbmLength1";
            this.tbmLength1.Size = new System.Drawing.Size(107, 20);
            this.tbmLength1.TabIndex = 2;
            this.tbmLength1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmLength1.TextBoxForeColor = System.Drawing.Color.Black;
            // tbCode2
            this.tbCode2.Border.Class = "TextBoxBorder";
            this.tbCode2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCode2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "NotchCode2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCode2.DisabledBackColor = System.Drawing.Color.White;
            this.tbCode2.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCode2.FocusHighlightEnabled = true;
            this.tbCode2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbCode2.Location = new System.Drawing.Point(102, 92);
            this.tbCode2.MaxLength = 5;
            this.tbCode2.Name = "tbCode2";
            this.tbCode2.Size = new System.Drawing.Size(100, 20);
            this.tbCode2.TabIndex = 3;
            // lblTool2
            this.lblTool2.BackColor = System.Drawing.Color.Transparent;
            this.lblTool2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTool2.Location = new System.Drawing.Point(12, 93);
            this.lblTool2.Name = "lblTool2";
            this.lblTool2.Size = new System.Drawing.Size(90, 18);
            this.lblTool2.TabIndex = 8;
            this.lblTool2.Text = "Outil 2";
            // tbCode1
            this.tbCode1.Border.Class = "TextBoxBorder";
            this.tbCode1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCode1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "NotchCode1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCode1.DisabledBackColor = System.Drawing.Color.White;
            this.tbCode1.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCode1.FocusHighlightEnabled = true;
            this.tbCode1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbCode1.Location = new System.Drawing.Point(102, 67);
            this.tbCode1.MaxLength = 5;
            this.tbCode1.Name = "tbCode1";
            this.tbCode1.Size = new System.Drawing.Size(100, 20);
            this.tbCode1.TabIndex = 1;
            // lblTool1
            this.lblTool1.BackColor = System.Drawing.Color.Transparent;
            this.lblTool1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTool1.Location = new System.Drawing.Point(12, 67);
            this.lblTool1.Name = "lblTool1";
            this.lblTool1.Size = new System.Drawing.Size(90, 18);
            this.lblTool1.TabIndex = 8;
            this.lblTool1.Text = "Outil 1";
            // tbmToolOverlap
            this.tbmToolOverlap.BackColor = System.Drawing.Color.Transparent;
            this.tbmToolOverlap.DataBindings.Add(new System.Windows.Forms.Binding("SP_Val", this.bsOptions, "ToolOverlap", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbmToolOverlap.Location = new System.Drawing.Point(102, 14);
            this.tbmToolOverlap.Margin = new System.Windows.Forms.Padding(0);
            this.tbmToolOverlap.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbmToolOverlap.MaximumValue = 99D;
            this.tbmToolOverlap.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbmToolOverlap.MinimumValue = 0D;
            this.tbmToolOverlap.Name = "tbmToolOverlap";
            this.tbmToolOverlap.Size = new System.Drawing.Size(107, 20);
            this.tbmToolOverlap.TabIndex = 0;
            this.tbmToolOverlap.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbmToolOverlap.TextBoxForeColor = System.Drawing.Color.Black;
            // lblToolOverlap
            this.lblToolOverlap.BackColor = System.Drawing.Color.Transparent;
            this.lblToolOverlap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblToolOverlap.Location = new System.Drawing.Point(12, 15);
            this.lblToolOverlap.Name = "lblToolOverlap";
            this.lblToolOverlap.Size = new System.Drawing.Size(90, 18);
            this.lblToolOverlap.TabIndex = 0;
            this.lblToolOverlap.Text = "Chevauchement";
            // grpPiece
            this.grpPiece.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpPiece.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPiece.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpPiece.Controls.Add(this.txtPartRight);
            this.grpPiece.Controls.Add(this.txtPartLeft);
            this.grpPiece.Controls.Add(this.lblDroite);
            this.grpPiece.Controls.Add(this.lblGauche);
            this.grpPiece.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPiece.Location = new System.Drawing.Point(18, 16);
            this.grpPiece.Name = "grpPiece";
            this.grpPiece.Size = new System.Drawing.Size(419, 90);
            this.grpPiece.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPiece.Style.BackColorGradientAngle = 90;
            this.grpPiece.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPiece.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPiece.Style.BorderBottomWidth = 1;
            this.grpPiece.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPiece.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPiece.Style.BorderLeftWidth = 1;
            this.grpPiece.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPiece.Style.BorderRightWidth = 1;
            this.grpPiece.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPiece.Style.BorderTopWidth = 1;
            this.grpPiece.Style.CornerDiameter = 4;
            this.grpPiece.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPiece.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPiece.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPiece.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpPiece.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPiece.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPiece.TabIndex = 6;
            this.grpPiece.Text = "Pièce";
            // txtPartRight
            this.txtPartRight.Border.Class = "TextBoxBorder";
            this.txtPartRight.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtPartRight.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PartRight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtPartRight.DisabledBackColor = System.Drawing.Color.White;
            this.txtPartRight.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txtPartRight.FocusHighlightEnabled = true;
            this.txtPartRight.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtPartRight.Location = new System.Drawing.Point(102, 41);
            this.txtPartRight.MaxLength = 5;
            this.txtPartRight.Name = "txtPartRight";
            this.txtPartRight.Size = new System.Drawing.Size(100, 20);
            this.txtPartRight.TabIndex = 1;
            // txtPartLeft
            this.txtPartLeft.Border.Class = "TextBoxBorder";
            this.txtPartLeft.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtPartLeft.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "PartLeft", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtPartLeft.DisabledBackColor = System.Drawing.Color.White;
            this.txtPartLeft.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.txtPartLeft.FocusHighlightEnabled = true;
            this.txtPartLeft.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtPartLeft.Location = new System.Drawing.Point(102, 14);
            this.txtPartLeft.MaxLength = 5;
            this.txtPartLeft.Name = "txtPartLeft";
            this.txtPartLeft.Size = new System.Drawing.Size(100, 20);
            this.txtPartLeft.TabIndex = 0;
            // lblDroite
            this.lblDroite.BackColor = System.Drawing.Color.Transparent;
            this.lblDroite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDroite.Location = new System.Drawing.Point(12, 42);
            this.lblDroite.Name = "lblDroite";
            this.lblDroite.Size = new System.Drawing.Size(90, 18);
            this.lblDroite.TabIndex = 2;
            this.lblDroite.Text = "Droite";
            // lblGauche
            this.lblGauche.BackColor = System.Drawing.Color.Transparent;
            this.lblGauche.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGauche.Location = new System.Drawing.Point(12, 15);
            this.lblGauche.Name = "lblGauche";
            this.lblGauche.Size = new System.Drawing.Size(90, 18);
            this.lblGauche.TabIndex = 0;
            this.lblGauche.Text = "Gauche";
            // FormBaseOptions
            this.ClientSize = new System.Drawing.Size(511, 406);
            this.MinimumSize = new System.Drawing.Size(445, 310);
            this.Name = "FormBaseOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlNibbling.ResumeLayout(false);
            this.grpNibbling.ResumeLayout(false);
            this.grpPiece.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
