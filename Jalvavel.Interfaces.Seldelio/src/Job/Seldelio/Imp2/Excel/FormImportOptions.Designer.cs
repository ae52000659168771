using DevComponents.Editors;
using Jalvavel.Forms.Data.Link;
namespace Jalvavel.Interfaces.Job.Seldelio.Imp2.Excel
{
    public class FormImportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components;

        private DevComponents.DotNetBar.LabelX lblFirstRowIndex;
        private DevComponents.DotNetBar.LabelX lblMEF;
        private DevComponents.DotNetBar.LabelX lblContrat;
        private DevComponents.DotNetBar.LabelX lblAssembly;
        private DevComponents.DotNetBar.LabelX lblPartName;
        private DevComponents.DotNetBar.LabelX lblQuantity;
        private DevComponents.DotNetBar.LabelX lblNestingScope;
        public System.Windows.Forms.BindingSource bsOptions;
        private DevComponents.DotNetBar.LabelX lblLoadingGroup;
        internal ElnoRa.SpIntegerInput iiLigne;
        internal ElnoRa.UnitPicker upImportUnit;
        internal DevComponents.DotNetBar.Controls.GroupPanel grpColumnIndex;
        private ElnoRa.SpIntegerInput iiMEF;
        private ElnoRa.SpIntegerInput iiContrat;
        private ElnoRa.SpIntegerInput iiAssembly;
        private ElnoRa.SpIntegerInput iiPartName;
        private ElnoRa.SpIntegerInput iiQuantity;
        private ElnoRa.SpIntegerInput iiNestingScope;
        private ElnoRa.SpIntegerInput iiLoadingGroup;
        private DevComponents.DotNetBar.LabelX lblFormat;
        private DevComponents.DotNetBar.LabelX lblCSVSeparator;
        internal ElnoRa.SpComboBox cbFormat;
        internal ElnoRa.SPTextBox tbCSVSeparator;
        private ElnoRa.SpIntegerInput iiProductionDate;
        private DevComponents.DotNetBar.LabelX lblProductionDate;
        private ElnoRa.SpIntegerInput iiDeliveryDate;
        private DevComponents.DotNetBar.LabelX lblDeliveryDate;
        private ElnoRa.SpIntegerInput iiDwg;
        private DevComponents.DotNetBar.LabelX lblDwg;
        internal System.Windows.Forms.ToolTip toolTipMgr;
        private ElnoRa.SpIntegerInput iiSequenceOfLoad;
        private DevComponents.DotNetBar.LabelX lblSequenceOfLoad;
        private DevComponents.DotNetBar.PanelEx pnlTabControl;
        internal DevComponents.DotNetBar.TabStrip tsPrincipal;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiBackup;
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        private DevComponents.DotNetBar.PanelEx pnlBackup;
        internal ElnoRa.PathTextBox tbBackupPath;
        internal DevComponents.DotNetBar.LabelX lblBackupPath;

        public FormImportOptions()
        {
            InitializeComponent();
        }
       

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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.iiLigne = new ElnoRa.SpIntegerInput();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.iiMEF = new ElnoRa.SpIntegerInput();
            this.iiContrat = new ElnoRa.SpIntegerInput();
            this.iiAssembly = new ElnoRa.SpIntegerInput();
            this.iiPartName = new ElnoRa.SpIntegerInput();
            this.iiQuantity = new ElnoRa.SpIntegerInput();
            this.lblFirstRowIndex = new DevComponents.DotNetBar.LabelX();
            this.lblMEF = new DevComponents.DotNetBar.LabelX();
            this.lblContrat = new DevComponents.DotNetBar.LabelX();
            this.lblAssembly = new DevComponents.DotNetBar.LabelX();
            this.lblPartName = new DevComponents.DotNetBar.LabelX();
            this.lblQuantity = new DevComponents.DotNetBar.LabelX();
            this.grpColumnIndex = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.iiSequenceOfLoad = new ElnoRa.SpIntegerInput();
            this.lblSequenceOfLoad = new DevComponents.DotNetBar.LabelX();
            this.iiDwg = new ElnoRa.SpIntegerInput();
            this.lblDwg = new DevComponents.DotNetBar.LabelX();
            this.iiProductionDate = new ElnoRa.SpIntegerInput();
            this.lblProductionDate = new DevComponents.DotNetBar.LabelX();
            this.iiDeliveryDate = new ElnoRa.SpIntegerInput();
            this.lblDeliveryDate = new DevComponents.DotNetBar.LabelX();
            this.iiLoadingGroup = new ElnoRa.SpIntegerInput();
            this.lblLoadingGroup = new DevComponents.DotNetBar.LabelX();
            this.lblNestingScope = new DevComponents.DotNetBar.LabelX();
            this.iiNestingScope = new ElnoRa.SpIntegerInput();
            this.pnlTabControl = new DevComponents.DotNetBar.PanelEx();
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.pnlBackup = new DevComponents.DotNetBar.PanelEx();
            this.tbBackupPath = new ElnoRa.PathTextBox();
            this.lblBackupPath = new DevComponents.DotNetBar.LabelX();
            this.tsPrincipal = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiBackup = new DevComponents.DotNetBar.TabItem(this.components);
            this.lblCSVSeparator = new DevComponents.DotNetBar.LabelX();
            this.tbCSVSeparator = new ElnoRa.SPTextBox();
            this.lblFormat = new DevComponents.DotNetBar.LabelX();
            this.cbFormat = new ElnoRa.SpComboBox();
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.toolTipMgr = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLigne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiMEF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiContrat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiAssembly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPartName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).BeginInit();
            this.grpColumnIndex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiSequenceOfLoad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiDwg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiProductionDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiDeliveryDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLoadingGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiNestingScope)).BeginInit();
            this.pnlTabControl.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlBackup.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 315);
            this.stateBar.Size = new System.Drawing.Size(712, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlTabControl);
            this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.lblFormat);
            this.pnlPrincipal.Controls.Add(this.cbFormat);
            this.pnlPrincipal.Controls.Add(this.upImportUnit);
            this.pnlPrincipal.Controls.Add(this.lblFirstRowIndex);
            this.pnlPrincipal.Controls.Add(this.iiLigne);
            this.pnlPrincipal.Size = new System.Drawing.Size(712, 315);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // iiLigne
            // 
            this.iiLigne.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLigne.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLigne.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLigne.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "StartRowIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiLigne.Location = new System.Drawing.Point(160, 14);
            this.iiLigne.MinValue = 0;
            this.iiLigne.Name = "iiLigne";
            this.iiLigne.ShowUpDown = true;
            this.iiLigne.Size = new System.Drawing.Size(56, 20);
            this.iiLigne.TabIndex = 1;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // iiMEF
            // 
            this.iiMEF.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiMEF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiMEF.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiMEF.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "FabricationJobColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiMEF.Location = new System.Drawing.Point(122, 13);
            this.iiMEF.MinValue = -1;
            this.iiMEF.Name = "iiMEF";
            this.iiMEF.ShowUpDown = true;
            this.iiMEF.Size = new System.Drawing.Size(56, 20);
            this.iiMEF.TabIndex = 1;
            // 
            // iiContrat
            // 
            this.iiContrat.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiContrat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiContrat.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiContrat.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ContractColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiContrat.Location = new System.Drawing.Point(122, 39);
            this.iiContrat.MinValue = -1;
            this.iiContrat.Name = "iiContrat";
            this.iiContrat.ShowUpDown = true;
            this.iiContrat.Size = new System.Drawing.Size(56, 20);
            this.iiContrat.TabIndex = 3;
            // 
            // iiAssembly
            // 
            this.iiAssembly.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiAssembly.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiAssembly.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "AssemblyColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiAssembly.Location = new System.Drawing.Point(122, 65);
            this.iiAssembly.MinValue = -1;
            this.iiAssembly.Name = "iiAssembly";
            this.iiAssembly.ShowUpDown = true;
            this.iiAssembly.Size = new System.Drawing.Size(56, 20);
            this.iiAssembly.TabIndex = 5;
            // 
            // iiPartName
            // 
            this.iiPartName.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiPartName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPartName.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPartName.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "PartNameColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiPartName.Location = new System.Drawing.Point(122, 94);
            this.iiPartName.MinValue = -1;
            this.iiPartName.Name = "iiPartName";
            this.iiPartName.ShowUpDown = true;
            this.iiPartName.Size = new System.Drawing.Size(56, 20);
            this.iiPartName.TabIndex = 7;
            // 
            // iiQuantity
            // 
            this.iiQuantity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "PartQtyColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiQuantity.Location = new System.Drawing.Point(326, 13);
            this.iiQuantity.MinValue = -1;
            this.iiQuantity.Name = "iiQuantity";
            this.iiQuantity.ShowUpDown = true;
            this.iiQuantity.Size = new System.Drawing.Size(56, 20);
            this.iiQuantity.TabIndex = 9;
            // 
            // lblFirstRowIndex
            // 
            this.lblFirstRowIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFirstRowIndex.Location = new System.Drawing.Point(30, 11);
            this.lblFirstRowIndex.Name = "lblFirstRowIndex";
            this.lblFirstRowIndex.Size = new System.Drawing.Size(100, 23);
            this.lblFirstRowIndex.TabIndex = 0;
            this.lblFirstRowIndex.Text = "Ligne importation";
            // 
            // lblMEF
            // 
            this.lblMEF.BackColor = System.Drawing.Color.Transparent;
            this.lblMEF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMEF.Location = new System.Drawing.Point(15, 14);
            this.lblMEF.Name = "lblMEF";
            this.lblMEF.Size = new System.Drawing.Size(100, 18);
            this.lblMEF.TabIndex = 0;
            this.lblMEF.Text = "Affaire :";
            // 
            // lblContrat
            // 
            this.lblContrat.BackColor = System.Drawing.Color.Transparent;
            this.lblContrat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContrat.Location = new System.Drawing.Point(15, 40);
            this.lblContrat.Name = "lblContrat";
            this.lblContrat.Size = new System.Drawing.Size(90, 18);
            this.lblContrat.TabIndex = 2;
            this.lblContrat.Text = "Contrat :";
            // 
            // lblAssembly
            // 
            this.lblAssembly.BackColor = System.Drawing.Color.Transparent;
            this.lblAssembly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAssembly.Location = new System.Drawing.Point(15, 66);
            this.lblAssembly.Name = "lblAssembly";
            this.lblAssembly.Size = new System.Drawing.Size(90, 18);
            this.lblAssembly.TabIndex = 4;
            this.lblAssembly.Text = "Assemblage :";
            // 
            // lblPartName
            // 
            this.lblPartName.BackColor = System.Drawing.Color.Transparent;
            this.lblPartName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPartName.Location = new System.Drawing.Point(15, 95);
            this.lblPartName.Name = "lblPartName";
            this.lblPartName.Size = new System.Drawing.Size(90, 18);
            this.lblPartName.TabIndex = 6;
            this.lblPartName.Text = "Composant :";
            // 
            // lblQuantity
            // 
            this.lblQuantity.BackColor = System.Drawing.Color.Transparent;
            this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblQuantity.Location = new System.Drawing.Point(190, 14);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(90, 18);
            this.lblQuantity.TabIndex = 8;
            this.lblQuantity.Text = "Quantité :";
            // 
            // grpColumnIndex
            // 
            this.grpColumnIndex.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpColumnIndex.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpColumnIndex.Controls.Add(this.iiSequenceOfLoad);
            this.grpColumnIndex.Controls.Add(this.lblSequenceOfLoad);
            this.grpColumnIndex.Controls.Add(this.iiDwg);
            this.grpColumnIndex.Controls.Add(this.lblDwg);
            this.grpColumnIndex.Controls.Add(this.iiProductionDate);
            this.grpColumnIndex.Controls.Add(this.lblProductionDate);
            this.grpColumnIndex.Controls.Add(this.iiDeliveryDate);
            this.grpColumnIndex.Controls.Add(this.lblDeliveryDate);
            this.grpColumnIndex.Controls.Add(this.iiLoadingGroup);
            this.grpColumnIndex.Controls.Add(this.lblLoadingGroup);
            this.grpColumnIndex.Controls.Add(this.lblNestingScope);
            this.grpColumnIndex.Controls.Add(this.iiNestingScope);
            this.grpColumnIndex.Controls.Add(this.lblMEF);
            this.grpColumnIndex.Controls.Add(this.lblQuantity);
            this.grpColumnIndex.Controls.Add(this.iiMEF);
            this.grpColumnIndex.Controls.Add(this.lblPartName);
            this.grpColumnIndex.Controls.Add(this.iiContrat);
            this.grpColumnIndex.Controls.Add(this.lblAssembly);
            this.grpColumnIndex.Controls.Add(this.iiAssembly);
            this.grpColumnIndex.Controls.Add(this.lblContrat);
            this.grpColumnIndex.Controls.Add(this.iiPartName);
            this.grpColumnIndex.Controls.Add(this.iiQuantity);
            this.grpColumnIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpColumnIndex.Location = new System.Drawing.Point(20, 20);
            this.grpColumnIndex.Name = "grpColumnIndex";
            this.grpColumnIndex.Size = new System.Drawing.Size(609, 155);
            this.grpColumnIndex.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpColumnIndex.Style.BackColorGradientAngle = 90;
            this.grpColumnIndex.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpColumnIndex.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpColumnIndex.Style.BorderBottomWidth = 1;
            this.grpColumnIndex.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpColumnIndex.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpColumnIndex.Style.BorderLeftWidth = 1;
            this.grpColumnIndex.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpColumnIndex.Style.BorderRightWidth = 1;
            this.grpColumnIndex.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpColumnIndex.Style.BorderTopWidth = 1;
            this.grpColumnIndex.Style.CornerDiameter = 4;
            this.grpColumnIndex.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpColumnIndex.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpColumnIndex.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpColumnIndex.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpColumnIndex.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpColumnIndex.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpColumnIndex.TabIndex = 0;
            this.grpColumnIndex.Text = "Index des colonnes";
            // 
            // iiSequenceOfLoad
            // 
            this.iiSequenceOfLoad.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiSequenceOfLoad.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiSequenceOfLoad.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiSequenceOfLoad.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "SequenceOfLoadColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiSequenceOfLoad.Location = new System.Drawing.Point(505, 66);
            this.iiSequenceOfLoad.MinValue = -1;
            this.iiSequenceOfLoad.Name = "iiSequenceOfLoad";
            this.iiSequenceOfLoad.ShowUpDown = true;
            this.iiSequenceOfLoad.Size = new System.Drawing.Size(56, 20);
            this.iiSequenceOfLoad.TabIndex = 20;
            // 
            // lblSequenceOfLoad
            // 
            this.lblSequenceOfLoad.BackColor = System.Drawing.Color.Transparent;
            this.lblSequenceOfLoad.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSequenceOfLoad.Location = new System.Drawing.Point(397, 67);
            this.lblSequenceOfLoad.Name = "lblSequenceOfLoad";
            this.lblSequenceOfLoad.Size = new System.Drawing.Size(90, 18);
            this.lblSequenceOfLoad.TabIndex = 20;
            this.lblSequenceOfLoad.Text = "Sq. chargement :";
            // 
            // iiDwg
            // 
            this.iiDwg.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiDwg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiDwg.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiDwg.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "DrawingColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiDwg.Location = new System.Drawing.Point(505, 39);
            this.iiDwg.MinValue = -1;
            this.iiDwg.Name = "iiDwg";
            this.iiDwg.ShowUpDown = true;
            this.iiDwg.Size = new System.Drawing.Size(56, 20);
            this.iiDwg.TabIndex = 19;
            // 
            // lblDwg
            // 
            this.lblDwg.BackColor = System.Drawing.Color.Transparent;
            this.lblDwg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDwg.Location = new System.Drawing.Point(397, 40);
            this.lblDwg.Name = "lblDwg";
            this.lblDwg.Size = new System.Drawing.Size(100, 18);
            this.lblDwg.TabIndex = 18;
            this.lblDwg.Text = "Dwg :";
            // 
            // iiProductionDate
            // 
            this.iiProductionDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiProductionDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiProductionDate.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiProductionDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ProductionDateColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiProductionDate.Location = new System.Drawing.Point(505, 13);
            this.iiProductionDate.MinValue = -1;
            this.iiProductionDate.Name = "iiProductionDate";
            this.iiProductionDate.ShowUpDown = true;
            this.iiProductionDate.Size = new System.Drawing.Size(56, 20);
            this.iiProductionDate.TabIndex = 17;
            // 
            // lblProductionDate
            // 
            this.lblProductionDate.BackColor = System.Drawing.Color.Transparent;
            this.lblProductionDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProductionDate.Location = new System.Drawing.Point(397, 14);
            this.lblProductionDate.Name = "lblProductionDate";
            this.lblProductionDate.Size = new System.Drawing.Size(100, 18);
            this.lblProductionDate.TabIndex = 16;
            this.lblProductionDate.Text = "Date production :";
            // 
            // iiDeliveryDate
            // 
            this.iiDeliveryDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiDeliveryDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiDeliveryDate.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiDeliveryDate.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "DeliveryDateColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiDeliveryDate.Location = new System.Drawing.Point(326, 93);
            this.iiDeliveryDate.MinValue = -1;
            this.iiDeliveryDate.Name = "iiDeliveryDate";
            this.iiDeliveryDate.ShowUpDown = true;
            this.iiDeliveryDate.Size = new System.Drawing.Size(56, 20);
            this.iiDeliveryDate.TabIndex = 15;
            // 
            // lblDeliveryDate
            // 
            this.lblDeliveryDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDeliveryDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDeliveryDate.Location = new System.Drawing.Point(190, 94);
            this.lblDeliveryDate.Name = "lblDeliveryDate";
            this.lblDeliveryDate.Size = new System.Drawing.Size(90, 18);
            this.lblDeliveryDate.TabIndex = 14;
            this.lblDeliveryDate.Text = "Date livraison :";
            // 
            // iiLoadingGroup
            // 
            this.iiLoadingGroup.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLoadingGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLoadingGroup.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLoadingGroup.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "LoadingGroupColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiLoadingGroup.Location = new System.Drawing.Point(326, 67);
            this.iiLoadingGroup.MinValue = -1;
            this.iiLoadingGroup.Name = "iiLoadingGroup";
            this.iiLoadingGroup.ShowUpDown = true;
            this.iiLoadingGroup.Size = new System.Drawing.Size(56, 20);
            this.iiLoadingGroup.TabIndex = 13;
            // 
            // lblLoadingGroup
            // 
            this.lblLoadingGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblLoadingGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLoadingGroup.Location = new System.Drawing.Point(190, 68);
            this.lblLoadingGroup.Name = "lblLoadingGroup";
            this.lblLoadingGroup.Size = new System.Drawing.Size(90, 18);
            this.lblLoadingGroup.TabIndex = 12;
            this.lblLoadingGroup.Text = "Lot de chargement :";
            // 
            // lblNestingScope
            // 
            this.lblNestingScope.BackColor = System.Drawing.Color.Transparent;
            this.lblNestingScope.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNestingScope.Location = new System.Drawing.Point(190, 40);
            this.lblNestingScope.Name = "lblNestingScope";
            this.lblNestingScope.Size = new System.Drawing.Size(90, 18);
            this.lblNestingScope.TabIndex = 10;
            this.lblNestingScope.Text = "Micro-phase :";
            // 
            // iiNestingScope
            // 
            this.iiNestingScope.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiNestingScope.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiNestingScope.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiNestingScope.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "NestingScopeColumnIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiNestingScope.Location = new System.Drawing.Point(326, 39);
            this.iiNestingScope.MinValue = -1;
            this.iiNestingScope.Name = "iiNestingScope";
            this.iiNestingScope.ShowUpDown = true;
            this.iiNestingScope.Size = new System.Drawing.Size(56, 20);
            this.iiNestingScope.TabIndex = 11;
            // 
            // pnlTabControl
            // 
            this.pnlTabControl.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlTabControl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTabControl.Controls.Add(this.pnlGeneral);
            this.pnlTabControl.Controls.Add(this.pnlBackup);
            this.pnlTabControl.Controls.Add(this.tsPrincipal);
            this.pnlTabControl.Location = new System.Drawing.Point(30, 79);
            this.pnlTabControl.Name = "pnlTabControl";
            this.pnlTabControl.Size = new System.Drawing.Size(649, 217);
            this.pnlTabControl.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTabControl.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTabControl.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlTabControl.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTabControl.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTabControl.Style.GradientAngle = 90;
            this.pnlTabControl.TabIndex = 10;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.grpColumnIndex);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 22);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Padding = new System.Windows.Forms.Padding(20);
            this.pnlGeneral.Size = new System.Drawing.Size(649, 195);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 31;
            // 
            // pnlBackup
            // 
            this.pnlBackup.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBackup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBackup.Controls.Add(this.tbBackupPath);
            this.pnlBackup.Controls.Add(this.lblBackupPath);
            this.pnlBackup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackup.Location = new System.Drawing.Point(0, 22);
            this.pnlBackup.Name = "pnlBackup";
            this.pnlBackup.Size = new System.Drawing.Size(649, 195);
            this.pnlBackup.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBackup.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBackup.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlBackup.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.pnlBackup.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBackup.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBackup.Style.GradientAngle = 90;
            this.pnlBackup.TabIndex = 30;
            // 
            // tbBackupPath
            // 
            this.tbBackupPath.BackgroundStyle.Class = "TextBoxBorder";
            this.tbBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbBackupPath.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbBackupPath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "BackupFolderPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbBackupPath.Location = new System.Drawing.Point(21, 40);
            this.tbBackupPath.Name = "tbBackupPath";
            this.tbBackupPath.Size = new System.Drawing.Size(514, 20);
            this.tbBackupPath.TabIndex = 0;
            this.tbBackupPath.Text = "";
            this.tbBackupPath.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbBackupPath.ValidateOnValidPath = true;
            this.tbBackupPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.tbBackupPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            // 
            // lblBackupPath
            // 
            this.lblBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBackupPath.Location = new System.Drawing.Point(21, 19);
            this.lblBackupPath.Name = "lblBackupPath";
            this.lblBackupPath.Size = new System.Drawing.Size(200, 15);
            this.lblBackupPath.TabIndex = 9;
            this.lblBackupPath.Text = "Emplacement local sauvegarde";
            // 
            // tsPrincipal
            // 
            this.tsPrincipal.AutoSelectAttachedControl = true;
            this.tsPrincipal.CanReorderTabs = false;
            this.tsPrincipal.CloseButtonVisible = false;
            this.tsPrincipal.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tsPrincipal.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tsPrincipal.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tsPrincipal.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tsPrincipal.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tsPrincipal.Cursor = System.Windows.Forms.Cursors.Default;
            this.tsPrincipal.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsPrincipal.Location = new System.Drawing.Point(0, 0);
            this.tsPrincipal.Name = "tsPrincipal";
            this.tsPrincipal.SelectedTab = this.tiGeneral;
            this.tsPrincipal.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsPrincipal.Size = new System.Drawing.Size(649, 22);
            this.tsPrincipal.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tsPrincipal.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsPrincipal.TabIndex = 8;
            this.tsPrincipal.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsPrincipal.Tabs.Add(this.tiGeneral);
            this.tsPrincipal.Tabs.Add(this.tiBackup);
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Général";
            // 
            // tiBackup
            // 
            this.tiBackup.AttachedControl = this.pnlBackup;
            this.tiBackup.Name = "tiBackup";
            this.tiBackup.Text = "Sauvegarde";
            // 
            // lblCSVSeparator
            // 
            this.lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
            this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCSVSeparator.Location = new System.Drawing.Point(353, 41);
            this.lblCSVSeparator.Name = "lblCSVSeparator";
            this.lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
            this.lblCSVSeparator.TabIndex = 7;
            this.lblCSVSeparator.Text = "Séparateur csv :";
            // 
            // tbCSVSeparator
            // 
            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CSVSeparator", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCSVSeparator.Enabled = false;
            this.tbCSVSeparator.Location = new System.Drawing.Point(459, 40);
            this.tbCSVSeparator.MaxLength = 1;
            this.tbCSVSeparator.Name = "tbCSVSeparator";
            this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
            this.tbCSVSeparator.TabIndex = 8;
            this.tbCSVSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblFormat
            // 
            this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFormat.Location = new System.Drawing.Point(30, 39);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(100, 23);
            this.lblFormat.TabIndex = 2;
            this.lblFormat.Text = "Format du fichier";
            // 
            // cbFormat
            // 
            this.cbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.ItemHeight = 14;
            this.cbFormat.Location = new System.Drawing.Point(160, 40);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new System.Drawing.Size(130, 20);
            this.cbFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFormat.TabIndex = 3;
            // 
            // upImportUnit
            // 
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_Unite", this.bsOptions, "Unit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(348, 14);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Distance;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Metrique;
            this.upImportUnit.SP_UniteObject = 1;
            this.upImportUnit.TabIndex = 6;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(712, 357);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiLigne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiMEF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiContrat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiAssembly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPartName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).EndInit();
            this.grpColumnIndex.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiSequenceOfLoad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiDwg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiProductionDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiDeliveryDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLoadingGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiNestingScope)).EndInit();
            this.pnlTabControl.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlBackup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
