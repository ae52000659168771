using Core = ValvoNia;
namespace QuavoRio.ExportCAM3D
{
    public class FormExportCAM3DOptions : QuavoRio.Forms.FormOptions
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.BindingSource bsUserOptions;
        internal System.Windows.Forms.BindingSource bsCodePageCollection;
        private DevComponents.DotNetBar.PanelEx pnlGeneral;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        internal ElnoRa.RadioButtonPanel gbxDSTVExport;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX3;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxExportDstv;
        private ElnoRa.RadioButtonPanel gbxFile;
        private DevComponents.DotNetBar.Controls.CheckBoxX oneFilePerDwg;
        private DevComponents.DotNetBar.Controls.CheckBoxX oneFilePerProj;
        private DevComponents.DotNetBar.LabelX labelX1;
        private ElnoRa.RadioButtonPanel gbxDwgName;
        private DevComponents.DotNetBar.Controls.CheckBoxX description;
        private DevComponents.DotNetBar.Controls.CheckBoxX number;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxFinishPainting;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxFinishTreatment;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxExport;
        private DevComponents.DotNetBar.LabelX lblPageCode;
        internal ElnoRa.SpComboBox cbCodePage;
        private DevComponents.DotNetBar.PanelEx pnlUDA;
        internal DevComponents.DotNetBar.TabStrip OptionsTabs;
        internal DevComponents.DotNetBar.TabItem tiOptions;
        internal DevComponents.DotNetBar.TabItem tiUDA;
        internal ElnoRa.SP_DataGridView dgvUDA;
        internal System.Windows.Forms.BindingSource bsUda;
        private ElnoRa.RadioButtonPanel gbxPartFinish;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxProducts;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxBoltsExport;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbxWeldsExport;
        private DevComponents.DotNetBar.LabelX lblMaxBoltAngle;
        private Core.UI.SpDoubleInput spdiSlopeTolerance;
        private DevComponents.DotNetBar.LabelX labelX2;
        private Core.UI.SpDoubleInput spDoubleInput1;

        public FormExportCAM3DOptions()
        {
            InitializeComponent();
        }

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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bsUserOptions = new System.Windows.Forms.BindingSource(this.components);
            this.bsCodePageCollection = new System.Windows.Forms.BindingSource(this.components);
            this.OptionsTabs = new DevComponents.DotNetBar.TabStrip();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.gbxProducts = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.spDoubleInput1 = new ValvoNia.UI.SpDoubleInput();
            this.lblMaxBoltAngle = new DevComponents.DotNetBar.LabelX();
            this.spdiSlopeTolerance = new ValvoNia.UI.SpDoubleInput();
            this.cbxWeldsExport = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxBoltsExport = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbxPartFinish = new ElnoRa.RadioButtonPanel();
            this.cbxFinishPainting = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxFinishTreatment = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbxDSTVExport = new ElnoRa.RadioButtonPanel();
            this.checkBoxX2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxExportDstv = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbxFile = new ElnoRa.RadioButtonPanel();
            this.oneFilePerDwg = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.oneFilePerProj = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.gbxDwgName = new ElnoRa.RadioButtonPanel();
            this.description = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.number = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbxExport = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblPageCode = new DevComponents.DotNetBar.LabelX();
            this.cbCodePage = new ElnoRa.SpComboBox();
            this.tiUDA = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlUDA = new DevComponents.DotNetBar.PanelEx();
            this.dgvUDA = new ElnoRa.SP_DataGridView();
            this.bsUda = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCodePageCollection)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.gbxProducts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDoubleInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spdiSlopeTolerance)).BeginInit();
            this.gbxPartFinish.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.gbxDSTVExport.SuspendLayout();
            this.gbxFile.SuspendLayout();
            this.gbxDwgName.SuspendLayout();
            this.gbxExport.SuspendLayout();
            this.pnlUDA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUDA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUda)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOptions
            // 
            this.pnlOptions.Size = new System.Drawing.Size(578, 478);
            this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOptions.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 436);
            this.stateBar.Size = new System.Drawing.Size(578, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlUDA);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.OptionsTabs);
            this.pnlPrincipal.Size = new System.Drawing.Size(578, 436);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bsUserOptions
            // 
            this.bsUserOptions.DataSource = typeof(QuavoRio.ExportCAM3D.ExportCAM3DUserOptions);
            // 
            // bsCodePageCollection
            // 
            this.bsCodePageCollection.DataSource = typeof(Core.Base.TradCombos.CodePageCollection);
            // 
            // OptionsTabs
            // 
            this.OptionsTabs.AutoSelectAttachedControl = true;
            this.OptionsTabs.CanReorderTabs = false;
            this.OptionsTabs.CloseButtonVisible = false;
            this.OptionsTabs.Dock = System.Windows.Forms.DockStyle.Top;
            this.OptionsTabs.ForeColor = System.Drawing.Color.Black;
            this.OptionsTabs.Location = new System.Drawing.Point(0, 0);
            this.OptionsTabs.Name = "ts";
            this.OptionsTabs.SelectedTab = this.tiOptions;
            this.OptionsTabs.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.OptionsTabs.Size = new System.Drawing.Size(578, 27);
            this.OptionsTabs.Style = DevComponents.DotNetBar.eTabStripStyle.Office2010BackstageBlue;
            this.OptionsTabs.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.OptionsTabs.TabIndex = 11;
            this.OptionsTabs.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.OptionsTabs.Tabs.Add(this.tiOptions);
            this.OptionsTabs.Tabs.Add(this.tiUDA);
            // 
            // tiOptions
            // 
            this.tiOptions.AttachedControl = this.pnlGeneral;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Options";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlGeneral.Controls.Add(this.gbxProducts);
            this.pnlGeneral.Controls.Add(this.gbxPartFinish);
            this.pnlGeneral.Controls.Add(this.groupPanel1);
            this.pnlGeneral.Controls.Add(this.gbxFile);
            this.pnlGeneral.Controls.Add(this.gbxExport);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 27);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(578, 409);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 12;
            // 
            // gbxProducts
            // 
            this.gbxProducts.BackColor = System.Drawing.Color.White;
            this.gbxProducts.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbxProducts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbxProducts.Controls.Add(this.labelX2);
            this.gbxProducts.Controls.Add(this.spDoubleInput1);
            this.gbxProducts.Controls.Add(this.lblMaxBoltAngle);
            this.gbxProducts.Controls.Add(this.spdiSlopeTolerance);
            this.gbxProducts.Controls.Add(this.cbxWeldsExport);
            this.gbxProducts.Controls.Add(this.cbxBoltsExport);
            this.gbxProducts.DisabledBackColor = System.Drawing.Color.Empty;
            this.gbxProducts.Location = new System.Drawing.Point(4, 241);
            this.gbxProducts.Name = "gbxProducts";
            this.gbxProducts.Size = new System.Drawing.Size(285, 162);
            this.gbxProducts.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbxProducts.Style.BackColorGradientAngle = 90;
            this.gbxProducts.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbxProducts.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxProducts.Style.BorderBottomWidth = 1;
            this.gbxProducts.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbxProducts.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxProducts.Style.BorderLeftWidth = 1;
            this.gbxProducts.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxProducts.Style.BorderRightWidth = 1;
            this.gbxProducts.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxProducts.Style.BorderTopWidth = 1;
            this.gbxProducts.Style.CornerDiameter = 4;
            this.gbxProducts.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbxProducts.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbxProducts.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbxProducts.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbxProducts.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxProducts.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxProducts.TabIndex = 10;
            this.gbxProducts.Text = "Type of part";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(3, 3);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(132, 23);
            this.labelX2.TabIndex = 6;
            this.labelX2.Text = "Round value";
            // 
            // spDoubleInput1
            // 
            this.spDoubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spDoubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDoubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spDoubleInput1.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsUserOptions, "RoundUserAngle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spDoubleInput1.Increment = 1D;
            this.spDoubleInput1.Location = new System.Drawing.Point(141, 6);
            this.spDoubleInput1.MinValue = 0D;
            this.spDoubleInput1.Name = "spDoubleInput1";
            this.spDoubleInput1.ShowUpDown = true;
            this.spDoubleInput1.Size = new System.Drawing.Size(80, 20);
            this.spDoubleInput1.TabIndex = 5;
            // 
            // lblMaxBoltAngle
            // 
            this.lblMaxBoltAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaxBoltAngle.Location = new System.Drawing.Point(3, 32);
            this.lblMaxBoltAngle.Name = "lblMaxBoltAngle";
            this.lblMaxBoltAngle.Size = new System.Drawing.Size(132, 23);
            this.lblMaxBoltAngle.TabIndex = 4;
            this.lblMaxBoltAngle.Text = "Slope tolerance";
            // 
            // spdiSlopeTolerance
            // 
            this.spdiSlopeTolerance.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spdiSlopeTolerance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spdiSlopeTolerance.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spdiSlopeTolerance.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsUserOptions, "SlopeTolerance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.spdiSlopeTolerance.Increment = 1D;
            this.spdiSlopeTolerance.Location = new System.Drawing.Point(141, 35);
            this.spdiSlopeTolerance.MinValue = 0D;
            this.spdiSlopeTolerance.Name = "spdiSlopeTolerance";
            this.spdiSlopeTolerance.ShowUpDown = true;
            this.spdiSlopeTolerance.Size = new System.Drawing.Size(80, 20);
            this.spdiSlopeTolerance.TabIndex = 3;
            // 
            // cbxWeldsExport
            // 
            this.cbxWeldsExport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxWeldsExport.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsUserOptions, "IsWeldsExportingEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxWeldsExport.Location = new System.Drawing.Point(3, 90);
            this.cbxWeldsExport.Name = "cbxWeldsExport";
            this.cbxWeldsExport.Size = new System.Drawing.Size(159, 23);
            this.cbxWeldsExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbxWeldsExport.TabIndex = 2;
            this.cbxWeldsExport.Text = "Welds";
            // 
            // cbxBoltsExport
            // 
            this.cbxBoltsExport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxBoltsExport.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsUserOptions, "IsBoltsExportingEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxBoltsExport.Location = new System.Drawing.Point(3, 61);
            this.cbxBoltsExport.Name = "cbxBoltsExport";
            this.cbxBoltsExport.Size = new System.Drawing.Size(159, 23);
            this.cbxBoltsExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbxBoltsExport.TabIndex = 1;
            this.cbxBoltsExport.Text = "Drilling, Bolts";
            // 
            // gbxPartFinish
            // 
            this.gbxPartFinish.BackColor = System.Drawing.Color.White;
            this.gbxPartFinish.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbxPartFinish.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.gbxPartFinish.Controls.Add(this.cbxFinishPainting);
            this.gbxPartFinish.Controls.Add(this.cbxFinishTreatment);
            this.gbxPartFinish.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsUserOptions, "FinishForAllPartsInProject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.gbxPartFinish.DisabledBackColor = System.Drawing.Color.Empty;
            this.gbxPartFinish.Location = new System.Drawing.Point(295, 241);
            this.gbxPartFinish.Name = "gbxPartFinish";
            this.gbxPartFinish.Size = new System.Drawing.Size(280, 162);
            this.gbxPartFinish.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbxPartFinish.Style.BackColorGradientAngle = 90;
            this.gbxPartFinish.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbxPartFinish.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxPartFinish.Style.BorderBottomWidth = 1;
            this.gbxPartFinish.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbxPartFinish.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxPartFinish.Style.BorderLeftWidth = 1;
            this.gbxPartFinish.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxPartFinish.Style.BorderRightWidth = 1;
            this.gbxPartFinish.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxPartFinish.Style.BorderTopWidth = 1;
            this.gbxPartFinish.Style.CornerDiameter = 4;
            this.gbxPartFinish.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbxPartFinish.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbxPartFinish.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbxPartFinish.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbxPartFinish.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxPartFinish.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxPartFinish.TabIndex = 4;
            this.gbxPartFinish.Text = "Finish and treatment";
            this.gbxPartFinish.Value = 0;
            this.gbxPartFinish.ValueObject = ((object)(0));
            // 
            // cbxFinishPainting
            // 
            this.cbxFinishPainting.BackColor = System.Drawing.Color.Transparent;
            this.cbxFinishPainting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxFinishPainting.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbxFinishPainting.Location = new System.Drawing.Point(3, 32);
            this.cbxFinishPainting.Name = "cbxFinishPainting";
            this.cbxFinishPainting.Size = new System.Drawing.Size(199, 23);
            this.cbxFinishPainting.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbxFinishPainting.TabIndex = 1;
            this.cbxFinishPainting.TabStop = false;
            this.cbxFinishPainting.Text = "Painted";
            // 
            // cbxFinishTreatment
            // 
            this.cbxFinishTreatment.BackColor = System.Drawing.Color.Transparent;
            this.cbxFinishTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxFinishTreatment.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbxFinishTreatment.Checked = true;
            this.cbxFinishTreatment.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxFinishTreatment.CheckValue = "Y";
            this.cbxFinishTreatment.Location = new System.Drawing.Point(3, 3);
            this.cbxFinishTreatment.Name = "cbxFinishTreatment";
            this.cbxFinishTreatment.Size = new System.Drawing.Size(199, 23);
            this.cbxFinishTreatment.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbxFinishTreatment.TabIndex = 0;
            this.cbxFinishTreatment.Text = "Galvanized";
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.White;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.checkBoxX1);
            this.groupPanel1.Controls.Add(this.gbxDSTVExport);
            this.groupPanel1.Controls.Add(this.cbxExportDstv);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(295, 83);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(280, 152);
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
            this.groupPanel1.TabIndex = 9;
            this.groupPanel1.Text = "Other";
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.Checked = true;
            this.checkBoxX1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX1.CheckValue = "Y";
            this.checkBoxX1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsUserOptions, "BatchMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxX1.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsUserOptions, "TsmPipeline", true));
            this.checkBoxX1.Enabled = false;
            this.checkBoxX1.Location = new System.Drawing.Point(21, 84);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(87, 23);
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxX1.TabIndex = 2;
            this.checkBoxX1.Text = "BatchMode";
            // 
            // gbxDSTVExport
            // 
            this.gbxDSTVExport.BackColor = System.Drawing.Color.Transparent;
            this.gbxDSTVExport.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbxDSTVExport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.gbxDSTVExport.Controls.Add(this.checkBoxX2);
            this.gbxDSTVExport.Controls.Add(this.checkBoxX3);
            this.gbxDSTVExport.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsUserOptions, "TsmPipeline", true));
            this.gbxDSTVExport.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsUserOptions, "DstvOutputFormat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.gbxDSTVExport.DisabledBackColor = System.Drawing.Color.Empty;
            this.gbxDSTVExport.Enabled = false;
            this.gbxDSTVExport.Location = new System.Drawing.Point(-3, 46);
            this.gbxDSTVExport.Name = "gbxDSTVExport";
            this.gbxDSTVExport.Size = new System.Drawing.Size(255, 32);
            this.gbxDSTVExport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbxDSTVExport.Style.BackColorGradientAngle = 90;
            this.gbxDSTVExport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbxDSTVExport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbxDSTVExport.Style.BorderLeftWidth = 1;
            this.gbxDSTVExport.Style.BorderRightWidth = 1;
            this.gbxDSTVExport.Style.BorderTopWidth = 1;
            this.gbxDSTVExport.Style.CornerDiameter = 4;
            this.gbxDSTVExport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbxDSTVExport.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbxDSTVExport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbxDSTVExport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbxDSTVExport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxDSTVExport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxDSTVExport.TabIndex = 3;
            this.gbxDSTVExport.Value = 0;
            this.gbxDSTVExport.ValueObject = ((object)(0));
            // 
            // checkBoxX2
            // 
            this.checkBoxX2.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX2.Location = new System.Drawing.Point(137, 3);
            this.checkBoxX2.Name = "checkBoxX2";
            this.checkBoxX2.Size = new System.Drawing.Size(107, 23);
            this.checkBoxX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxX2.TabIndex = 1;
            this.checkBoxX2.TabStop = false;
            this.checkBoxX2.Text = "BTL";
            // 
            // checkBoxX3
            // 
            this.checkBoxX3.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX3.Checked = true;
            this.checkBoxX3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX3.CheckValue = "Y";
            this.checkBoxX3.Location = new System.Drawing.Point(24, 3);
            this.checkBoxX3.Name = "checkBoxX3";
            this.checkBoxX3.Size = new System.Drawing.Size(107, 23);
            this.checkBoxX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxX3.TabIndex = 0;
            this.checkBoxX3.Text = "NC";
            // 
            // cbxExportDstv
            // 
            this.cbxExportDstv.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxExportDstv.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsUserOptions, "TsmPipeline", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxExportDstv.Location = new System.Drawing.Point(3, 17);
            this.cbxExportDstv.Name = "cbxExportDstv";
            this.cbxExportDstv.Size = new System.Drawing.Size(87, 23);
            this.cbxExportDstv.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbxExportDstv.TabIndex = 1;
            this.cbxExportDstv.Text = "DSTV Pipeline";
            // 
            // gbxFile
            // 
            this.gbxFile.BackColor = System.Drawing.Color.White;
            this.gbxFile.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbxFile.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.gbxFile.Controls.Add(this.oneFilePerDwg);
            this.gbxFile.Controls.Add(this.oneFilePerProj);
            this.gbxFile.Controls.Add(this.labelX1);
            this.gbxFile.Controls.Add(this.gbxDwgName);
            this.gbxFile.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsUserOptions, "ModelExportScope", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.gbxFile.DisabledBackColor = System.Drawing.Color.Empty;
            this.gbxFile.Location = new System.Drawing.Point(4, 83);
            this.gbxFile.Name = "gbxFile";
            this.gbxFile.Size = new System.Drawing.Size(285, 152);
            this.gbxFile.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbxFile.Style.BackColorGradientAngle = 90;
            this.gbxFile.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbxFile.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxFile.Style.BorderBottomWidth = 1;
            this.gbxFile.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbxFile.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxFile.Style.BorderLeftWidth = 1;
            this.gbxFile.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxFile.Style.BorderRightWidth = 1;
            this.gbxFile.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxFile.Style.BorderTopWidth = 1;
            this.gbxFile.Style.CornerDiameter = 4;
            this.gbxFile.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbxFile.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbxFile.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbxFile.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbxFile.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxFile.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxFile.TabIndex = 8;
            this.gbxFile.Text = "Output format";
            this.gbxFile.Value = 0;
            this.gbxFile.ValueObject = ((object)(0));
            // 
            // oneFilePerDwg
            // 
            this.oneFilePerDwg.BackColor = System.Drawing.Color.Transparent;
            this.oneFilePerDwg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.oneFilePerDwg.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.oneFilePerDwg.Location = new System.Drawing.Point(3, 46);
            this.oneFilePerDwg.Name = "oneFilePerDwg";
            this.oneFilePerDwg.Size = new System.Drawing.Size(195, 23);
            this.oneFilePerDwg.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.oneFilePerDwg.TabIndex = 1;
            this.oneFilePerDwg.TabStop = false;
            this.oneFilePerDwg.Text = "One file per template";
            // 
            // oneFilePerProj
            // 
            this.oneFilePerProj.BackColor = System.Drawing.Color.Transparent;
            this.oneFilePerProj.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.oneFilePerProj.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.oneFilePerProj.Checked = true;
            this.oneFilePerProj.CheckState = System.Windows.Forms.CheckState.Checked;
            this.oneFilePerProj.CheckValue = "Y";
            this.oneFilePerProj.Location = new System.Drawing.Point(3, 17);
            this.oneFilePerProj.Name = "oneFilePerProj";
            this.oneFilePerProj.Size = new System.Drawing.Size(195, 23);
            this.oneFilePerProj.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.oneFilePerProj.TabIndex = 0;
            this.oneFilePerProj.Text = "One file per project";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(5, 75);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 3;
            this.labelX1.Text = "Naming rule";
            // 
            // gbxDwgName
            // 
            this.gbxDwgName.BackColor = System.Drawing.Color.White;
            this.gbxDwgName.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbxDwgName.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.gbxDwgName.Controls.Add(this.description);
            this.gbxDwgName.Controls.Add(this.number);
            this.gbxDwgName.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsUserOptions, "IsTemplateAddInProfileName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.gbxDwgName.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsUserOptions, "TemplateRenamingMode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.gbxDwgName.DisabledBackColor = System.Drawing.Color.Empty;
            this.gbxDwgName.Enabled = false;
            this.gbxDwgName.Location = new System.Drawing.Point(21, 100);
            this.gbxDwgName.Name = "gbxDwgName";
            this.gbxDwgName.Size = new System.Drawing.Size(255, 34);
            this.gbxDwgName.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbxDwgName.Style.BackColorGradientAngle = 90;
            this.gbxDwgName.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbxDwgName.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbxDwgName.Style.BorderLeftWidth = 1;
            this.gbxDwgName.Style.BorderRightWidth = 1;
            this.gbxDwgName.Style.BorderTopWidth = 1;
            this.gbxDwgName.Style.CornerDiameter = 4;
            this.gbxDwgName.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbxDwgName.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbxDwgName.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbxDwgName.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbxDwgName.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxDwgName.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxDwgName.TabIndex = 2;
            this.gbxDwgName.Value = 0;
            this.gbxDwgName.ValueObject = ((object)(0));
            // 
            // description
            // 
            this.description.BackColor = System.Drawing.Color.Transparent;
            this.description.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.description.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.description.Location = new System.Drawing.Point(120, 3);
            this.description.Name = "description";
            this.description.Size = new System.Drawing.Size(90, 23);
            this.description.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.description.TabIndex = 1;
            this.description.TabStop = false;
            this.description.Text = "Description";
            // 
            // number
            // 
            this.number.BackColor = System.Drawing.Color.Transparent;
            this.number.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.number.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.number.Checked = true;
            this.number.CheckState = System.Windows.Forms.CheckState.Checked;
            this.number.CheckValue = "Y";
            this.number.Location = new System.Drawing.Point(24, 3);
            this.number.Name = "number";
            this.number.Size = new System.Drawing.Size(90, 23);
            this.number.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.number.TabIndex = 0;
            this.number.Text = "Number";
            // 
            // gbxExport
            // 
            this.gbxExport.BackColor = System.Drawing.Color.White;
            this.gbxExport.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbxExport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbxExport.Controls.Add(this.lblPageCode);
            this.gbxExport.Controls.Add(this.cbCodePage);
            this.gbxExport.DisabledBackColor = System.Drawing.Color.Empty;
            this.gbxExport.Location = new System.Drawing.Point(4, 6);
            this.gbxExport.Name = "gbxExport";
            this.gbxExport.Size = new System.Drawing.Size(571, 71);
            this.gbxExport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbxExport.Style.BackColorGradientAngle = 90;
            this.gbxExport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbxExport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxExport.Style.BorderBottomWidth = 1;
            this.gbxExport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbxExport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxExport.Style.BorderLeftWidth = 1;
            this.gbxExport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxExport.Style.BorderRightWidth = 1;
            this.gbxExport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbxExport.Style.BorderTopWidth = 1;
            this.gbxExport.Style.CornerDiameter = 4;
            this.gbxExport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbxExport.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbxExport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbxExport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbxExport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxExport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbxExport.TabIndex = 6;
            this.gbxExport.Text = "Export";
            // 
            // lblPageCode
            // 
            this.lblPageCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPageCode.Location = new System.Drawing.Point(94, 12);
            this.lblPageCode.Name = "lblPageCode";
            this.lblPageCode.Size = new System.Drawing.Size(108, 23);
            this.lblPageCode.TabIndex = 2;
            this.lblPageCode.Text = "Page code";
            // 
            // cbCodePage
            // 
            this.cbCodePage.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsUserOptions, "Cp", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbCodePage.DataSource = this.bsCodePageCollection;
            this.cbCodePage.DisplayMember = "Label";
            this.cbCodePage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCodePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCodePage.ForeColor = System.Drawing.Color.Black;
            this.cbCodePage.FormattingEnabled = true;
            this.cbCodePage.ItemHeight = 14;
            this.cbCodePage.Location = new System.Drawing.Point(208, 15);
            this.cbCodePage.Name = "cbCodePage";
            this.cbCodePage.Size = new System.Drawing.Size(252, 20);
            this.cbCodePage.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbCodePage.TabIndex = 1;
            this.cbCodePage.ValueMember = "Value";
            // 
            // tiUDA
            // 
            this.tiUDA.AttachedControl = this.pnlUDA;
            this.tiUDA.Name = "tiUDA";
            this.tiUDA.Text = "UDA";
            // 
            // pnlUDA
            // 
            this.pnlUDA.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlUDA.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlUDA.Controls.Add(this.dgvUDA);
            this.pnlUDA.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlUDA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUDA.Location = new System.Drawing.Point(0, 27);
            this.pnlUDA.Name = "pnlUDA";
            this.pnlUDA.Size = new System.Drawing.Size(578, 409);
            this.pnlUDA.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlUDA.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlUDA.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlUDA.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlUDA.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlUDA.Style.GradientAngle = 90;
            this.pnlUDA.TabIndex = 16;
            // 
            // dgvUDA
            // 
            this.dgvUDA.AllowExpandButtons = false;
            this.dgvUDA.AllowUserToAddRows = true;
            this.dgvUDA.AllowUserToChangeEditGrid = true;
            this.dgvUDA.AllowUserToDeleteRows = true;
            this.dgvUDA.AllowUserToResizeColumns = true;
            this.dgvUDA.AllowUserToResizeRows = true;
            this.dgvUDA.AutoGenerateColumns = false;
            this.dgvUDA.BackgroundColor = System.Drawing.Color.White;
            this.dgvUDA.CanEditGrid = true;
            this.dgvUDA.CanShowToolBar = true;
            this.dgvUDA.ColumnHeaderVisible = true;
            this.dgvUDA.DataMember = "";
            this.dgvUDA.DataSource = this.bsUda;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUDA.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUDA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUDA.EditGrid = true;
            this.dgvUDA.EnableButtonNewInBar = true;
            this.dgvUDA.EnableButtonSupprInBar = true;
            this.dgvUDA.EnableWaitAnim = false;
            this.dgvUDA.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvUDA.Location = new System.Drawing.Point(0, 0);
            this.dgvUDA.ManualConfigMode = false;
            this.dgvUDA.Margin = new System.Windows.Forms.Padding(4);
            this.dgvUDA.MultiSelect = false;
            this.dgvUDA.Name = "dgvUDA";
            this.dgvUDA.OverridedParent = null;
            this.dgvUDA.RowHeadersVisible = true;
            this.dgvUDA.SaveConfig = false;
            this.dgvUDA.ShowColumnContextMenu = true;
            this.dgvUDA.ShowToolBar = true;
            this.dgvUDA.Size = new System.Drawing.Size(578, 409);
            this.dgvUDA.SortString = null;
            this.dgvUDA.StringAlphaNumeric = true;
            this.dgvUDA.SupportFiltering = false;
            this.dgvUDA.SupportMove = false;
            this.dgvUDA.TabIndex = 0;
            this.dgvUDA.TradContext = 0;
            this.dgvUDA.VirtualMode = false;
            // 
            // bsUda
            // 
            this.bsUda.DataMember = "NativityUDAs";
            this.bsUda.DataSource = this.bsUserOptions;
            // 
            // FormExportCAM3DOptions
            // 
            this.ClientSize = new System.Drawing.Size(578, 478);
            this.DoubleBuffered = true;
            this.Name = "FormExportCAM3DOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.pnlOptions, 0);
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsUserOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCodePageCollection)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.gbxProducts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spDoubleInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spdiSlopeTolerance)).EndInit();
            this.gbxPartFinish.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.gbxDSTVExport.ResumeLayout(false);
            this.gbxFile.ResumeLayout(false);
            this.gbxDwgName.ResumeLayout(false);
            this.gbxExport.ResumeLayout(false);
            this.pnlUDA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUDA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUda)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
