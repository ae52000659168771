/*
 * Defines a WinForms options dialog whose controls are data-bound to properties of an
 * ImportOptions object held by bsOptions, so editing a control writes into that object.
 * InitializeComponent builds the layout. On top sit a first-row number, a file format list, a CSV
 * separator, a unit picker and an error-log check box. Below, a tab strip switches among three
 * panels stacked at one spot: column indexes, bar-type filters with a grid, and a backup path. The
 * constructor runs InitializeComponent before filling the format list.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Interfaces.Stock.Excel.Import
{
    using DevComponents.DotNetBar;
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Xls;
    using Jalvavel.Forms.Data.Link;
    using System;
    using System.Windows.Forms;

    public class FormImportOptions : FormBaseImportOptions
    {

        private System.ComponentModel.IContainer components;
        private LabelX lblLigne;
        private LabelX lblProfile;
        private LabelX lblMaterial;
        private LabelX lblTreatment;
        private LabelX lblLongueur;
        private LabelX lblWidth;
        /// <summary>
        /// Binding source shared by every bound control; it is only typed to ImportOptions at
        /// design time, so values appear once an object is set as its data source.
        /// </summary>
        public BindingSource bsOptions;
        private LabelX lblComment2;
        private LabelX lblComment1;
        private LabelX lblCasting;
        private LabelX lblWarehouse;
        private LabelX lblCurrentStockQuantity;


        /// <summary>
        /// Bound row number; its minimum is 0, while the column-index inputs go down to -1.
        /// </summary>
        internal SpIntegerInput iiLigne;


        internal UnitPicker upImportUnit;

        internal DevComponents.DotNetBar.Controls.GroupPanel grpColumnIndex;


        private SpIntegerInput iiProfile;

        private SpIntegerInput iiMaterial;

        private SpIntegerInput iiTreatment;

        private SpIntegerInput iiLongueur;

        private SpIntegerInput iiWidth;

        private SpIntegerInput iiCasting;

        private SpIntegerInput iiWarehouse;

        private SpIntegerInput iiCurrentStockQuantity;

        private SpIntegerInput iiComment2;

        private SpIntegerInput iiComment1;

        private SpIntegerInput iiFabricationJob;

        private LabelX lblFabricationJob;

        private LabelX lblFormat;
        
        private LabelX lblCSVSeparator;

        internal SpComboBox cbFormat;

        /// <summary>
        /// Single-character separator box bound to bsOptions; it is created disabled.
        /// </summary>
        internal SPTextBox tbCSVSeparator;

        internal ToolTip toolTipMgr;

        /// <summary>
        /// Each of the three tabs attaches one of grpColumnIndex, grpBar and pnlBackup, which all
        /// sit at the same location, so the selected tab decides which panel shows.
        /// </summary>
        internal TabStrip tsPrincipal;

        internal TabItem tiGeneral;

        internal TabItem tiBarType;

        internal DevComponents.DotNetBar.Controls.GroupPanel grpBar;

        private LabelX lblBarTyp;

        internal SpIntegerInput iiBarType;

        internal SP_DataGridView dgvStockTypes;

        private LabelX lblTitleFilters;

        internal TabItem tiBackup;

        private PanelEx pnlBackup;

        internal PathTextBox tbBackupPath;

        internal LabelX lblBackupPath;

        internal DevComponents.DotNetBar.Controls.CheckBoxX chkShowErrorLog;
        private LabelX lblNextDeliveryDate;
        private LabelX labelX1;
        private SpIntegerInput iiNextDeliveryDate;
        private SpIntegerInput iiSumLengths;
        /// <summary>
        /// Holds cbQuantity and cbTon, drawn as radio buttons, next to their index inputs
        /// iiQuantity and iiTon; cbQuantity starts checked.
        /// </summary>
        private ElnoRa.RadioButtonPanel radioButtonPanel2;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbTon;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbQuantity;
        internal SpIntegerInput iiQuantity;
        internal SpIntegerInput iiTon;
        /// <summary>
        /// Like iiStorageLocation, its binding uses the default update mode, so the value reaches
        /// bsOptions when the control validates rather than on each change.
        /// </summary>
        private SpIntegerInput iiExtraColumn;
        private LabelX lblExtraColumn;
        private SpIntegerInput iiProject;
        private LabelX labelX3;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbFilterByProject;
        private DevComponents.DotNetBar.Controls.GroupPanel grpFilterByProject;
        private LabelX labelX4;
        /// <summary>
        /// Text input limited to 100 characters that starts disabled.
        /// </summary>
        internal SPTextBox tbStorageLocation;
        private SpIntegerInput iiPurchaseHeader;
        private LabelX labelX8;
        private SpIntegerInput iiContract;
        private LabelX labelX7;
        private SpIntegerInput iiClient;
        private LabelX labelX6;
        private SpIntegerInput iiStorageLocation;
        private LabelX lblStorageLocation;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbFilterByLocation;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbFilterByContrat;
        internal LabelX lblDrawing;
        internal SpIntegerInput iiDrawing;

        public FormImportOptions()
        {
            this.InitializeComponent();

            // Runs after InitializeComponent because cbFormat exists only then; the list holds
            // every InterfaceFileFormat value.
            cbFormat.DataSource = System.Enum.GetValues(typeof(InterfaceFileFormat));
        }

        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                // The container owns bsOptions, the tab items and the tooltip, so disposing it
                // releases them before the base form disposes its controls.
                if (!(components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and suspends layout and initialization of the bound inputs. It
        /// then sets positions, bindings and styles, and ends initialization and resumes layout.
        /// Names and texts come from ResourceStrings.LookupString by number.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.iiLigne = new ElnoRa.SpIntegerInput();
            this.bsOptions = new System.Windows.Forms.BindingSource(components);
            this.iiProfile = new ElnoRa.SpIntegerInput();
            this.iiMaterial = new ElnoRa.SpIntegerInput();
            this.iiTreatment = new ElnoRa.SpIntegerInput();
            this.iiQuantity = new ElnoRa.SpIntegerInput();
            this.iiLongueur = new ElnoRa.SpIntegerInput();
            this.lblLigne = new DevComponents.DotNetBar.LabelX();
            this.lblProfile = new DevComponents.DotNetBar.LabelX();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.lblTreatment = new DevComponents.DotNetBar.LabelX();
            this.lblLongueur = new DevComponents.DotNetBar.LabelX();
            this.grpColumnIndex = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.iiDrawing = new ElnoRa.SpIntegerInput();
            this.lblDrawing = new DevComponents.DotNetBar.LabelX();
            this.iiPurchaseHeader = new ElnoRa.SpIntegerInput();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.iiContract = new ElnoRa.SpIntegerInput();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.iiClient = new ElnoRa.SpIntegerInput();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.iiStorageLocation = new ElnoRa.SpIntegerInput();
            this.lblStorageLocation = new DevComponents.DotNetBar.LabelX();
            this.grpFilterByProject = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.tbStorageLocation = new ElnoRa.SPTextBox();
            this.cbFilterByContrat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbFilterByLocation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbFilterByProject = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.iiProject = new ElnoRa.SpIntegerInput();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.iiExtraColumn = new ElnoRa.SpIntegerInput();
            this.lblExtraColumn = new DevComponents.DotNetBar.LabelX();
            this.radioButtonPanel2 = new ElnoRa.RadioButtonPanel();
            this.iiTon = new ElnoRa.SpIntegerInput();
            this.cbTon = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbQuantity = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.iiNextDeliveryDate = new ElnoRa.SpIntegerInput();
            this.iiSumLengths = new ElnoRa.SpIntegerInput();
            this.lblNextDeliveryDate = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.iiFabricationJob = new ElnoRa.SpIntegerInput();
            this.lblFabricationJob = new DevComponents.DotNetBar.LabelX();
            this.iiComment2 = new ElnoRa.SpIntegerInput();
            this.iiComment1 = new ElnoRa.SpIntegerInput();
            this.iiCasting = new ElnoRa.SpIntegerInput();
            this.iiWarehouse = new ElnoRa.SpIntegerInput();
            this.iiCurrentStockQuantity = new ElnoRa.SpIntegerInput();
            this.lblComment2 = new DevComponents.DotNetBar.LabelX();
            this.lblComment1 = new DevComponents.DotNetBar.LabelX();
            this.lblCasting = new DevComponents.DotNetBar.LabelX();
            this.lblWarehouse = new DevComponents.DotNetBar.LabelX();
            this.lblCurrentStockQuantity = new DevComponents.DotNetBar.LabelX();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.iiWidth = new ElnoRa.SpIntegerInput();
            this.pnlBackup = new DevComponents.DotNetBar.PanelEx();
            this.tbBackupPath = new ElnoRa.PathTextBox();
            this.lblBackupPath = new DevComponents.DotNetBar.LabelX();
            this.grpBar = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblTitleFilters = new DevComponents.DotNetBar.LabelX();
            this.dgvStockTypes = new ElnoRa.SP_DataGridView();
            this.lblBarTyp = new DevComponents.DotNetBar.LabelX();
            this.iiBarType = new ElnoRa.SpIntegerInput();
            this.tsPrincipal = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(components);
            this.tiBarType = new DevComponents.DotNetBar.TabItem(components);
            this.tiBackup = new DevComponents.DotNetBar.TabItem(components);
            this.lblCSVSeparator = new DevComponents.DotNetBar.LabelX();
            this.tbCSVSeparator = new ElnoRa.SPTextBox();
            this.lblFormat = new DevComponents.DotNetBar.LabelX();
            this.cbFormat = new ElnoRa.SpComboBox();
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.toolTipMgr = new System.Windows.Forms.ToolTip(components);
            this.chkShowErrorLog = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLigne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiMaterial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiTreatment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLongueur)).BeginInit();
            this.grpColumnIndex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiDrawing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPurchaseHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiStorageLocation)).BeginInit();
            this.grpFilterByProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiExtraColumn)).BeginInit();
            this.radioButtonPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiTon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiNextDeliveryDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiSumLengths)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFabricationJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiComment2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiComment1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiCasting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiWarehouse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiCurrentStockQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiWidth)).BeginInit();
            this.pnlBackup.SuspendLayout();
            this.grpBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStockTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiBarType)).BeginInit();
            this.SuspendLayout();
            // stateBar
            this.stateBar.Location = new System.Drawing.Point(0, 490);
            this.stateBar.Size = new System.Drawing.Size(643, 42);
            // pnlPrincipal
            this.pnlPrincipal.Controls.Add(this.chkShowErrorLog);
            this.pnlPrincipal.Controls.Add(this.pnlBackup);
            this.pnlPrincipal.Controls.Add(this.grpBar);
            this.pnlPrincipal.Controls.Add(this.tsPrincipal);
            this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.lblFormat);
            this.pnlPrincipal.Controls.Add(this.cbFormat);
            this.pnlPrincipal.Controls.Add(this.upImportUnit);
            this.pnlPrincipal.Controls.Add(this.grpColumnIndex);
            this.pnlPrincipal.Controls.Add(this.lblLigne);
            this.pnlPrincipal.Controls.Add(this.iiLigne);
            this.pnlPrincipal.Size = new System.Drawing.Size(643, 490);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // iiLigne
            this.iiLigne.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiLigne.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLigne.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLigne.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(30293), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiLigne.Location = new System.Drawing.Point(137, 14);
            this.iiLigne.MinValue = 0;
            this.iiLigne.Name = ResourceStrings.LookupString(30282);
            this.iiLigne.ShowUpDown = true;
            this.iiLigne.Size = new System.Drawing.Size(56, 20);
            this.iiLigne.TabIndex = 1;
            // bsOptions
            this.bsOptions.DataSource = typeof(ImportOptions);
            // iiProfile
            this.iiProfile.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiProfile.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiProfile.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(30309), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiProfile.Location = new System.Drawing.Point(122, 13);
            this.iiProfile.MinValue = -1;
            this.iiProfile.Name = ResourceStrings.LookupString(31113);
            this.iiProfile.ShowUpDown = true;
            this.iiProfile.Size = new System.Drawing.Size(56, 20);
            this.iiProfile.TabIndex = 0;
            // iiMaterial
            this.iiMaterial.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiMaterial.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiMaterial.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(25091), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiMaterial.Location = new System.Drawing.Point(122, 40);
            this.iiMaterial.MinValue = -1;
            this.iiMaterial.Name = ResourceStrings.LookupString(25123);
            this.iiMaterial.ShowUpDown = true;
            this.iiMaterial.Size = new System.Drawing.Size(56, 20);
            this.iiMaterial.TabIndex = 1;
            // iiTreatment
            this.iiTreatment.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiTreatment.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiTreatment.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(25194), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiTreatment.Location = new System.Drawing.Point(122, 65);
            this.iiTreatment.MinValue = -1;
            this.iiTreatment.Name = ResourceStrings.LookupString(26045);
            this.iiTreatment.ShowUpDown = true;
            this.iiTreatment.Size = new System.Drawing.Size(56, 20);
            this.iiTreatment.TabIndex = 2;
            // iiQuantity
            this.iiQuantity.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiQuantity.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(26109), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiQuantity.Location = new System.Drawing.Point(134, 4);
            this.iiQuantity.MinValue = -1;
            this.iiQuantity.Name = ResourceStrings.LookupString(25909);
            this.iiQuantity.ShowUpDown = true;
            this.iiQuantity.Size = new System.Drawing.Size(56, 20);
            this.iiQuantity.TabIndex = 0;
            // iiLongueur
            this.iiLongueur.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiLongueur.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLongueur.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLongueur.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(25936), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiLongueur.Location = new System.Drawing.Point(122, 94);
            this.iiLongueur.MinValue = -1;
            this.iiLongueur.Name = ResourceStrings.LookupString(25928);
            this.iiLongueur.ShowUpDown = true;
            this.iiLongueur.Size = new System.Drawing.Size(56, 20);
            this.iiLongueur.TabIndex = 3;
            // lblLigne
            this.lblLigne.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLigne.Location = new System.Drawing.Point(30, 11);
            this.lblLigne.Name = ResourceStrings.LookupString(24921);
            this.lblLigne.Size = new System.Drawing.Size(100, 23);
            this.lblLigne.TabIndex = 7;
            this.lblLigne.Text = ResourceStrings.LookupString(24939);
            // lblProfile
            this.lblProfile.BackColor = System.Drawing.Color.Transparent;
            this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProfile.Location = new System.Drawing.Point(15, 14);
            this.lblProfile.Name = ResourceStrings.LookupString(24772);
            this.lblProfile.Size = new System.Drawing.Size(90, 18);
            this.lblProfile.TabIndex = 8;
            this.lblProfile.Text = ResourceStrings.LookupString(24816);
            // lblMaterial
            this.lblMaterial.BackColor = System.Drawing.Color.Transparent;
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaterial.Location = new System.Drawing.Point(15, 41);
            this.lblMaterial.Name = ResourceStrings.LookupString(24599);
            this.lblMaterial.Size = new System.Drawing.Size(90, 18);
            this.lblMaterial.TabIndex = 9;
            this.lblMaterial.Text = ResourceStrings.LookupString(24591);
            // lblTreatment
            this.lblTreatment.BackColor = System.Drawing.Color.Transparent;
            this.lblTreatment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTreatment.Location = new System.Drawing.Point(15, 66);
            this.lblTreatment.Name = ResourceStrings.LookupString(24639);
            this.lblTreatment.Size = new System.Drawing.Size(90, 18);
            this.lblTreatment.TabIndex = 10;
            this.lblTreatment.Text = ResourceStrings.LookupString(24663);
            // lblLongueur
            this.lblLongueur.BackColor = System.Drawing.Color.Transparent;
            this.lblLongueur.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLongueur.Location = new System.Drawing.Point(15, 95);
            this.lblLongueur.Name = ResourceStrings.LookupString(24648);
            this.lblLongueur.Size = new System.Drawing.Size(90, 18);
            this.lblLongueur.TabIndex = 12;
            this.lblLongueur.Text = ResourceStrings.LookupString(25476);
            // grpColumnIndex
            this.grpColumnIndex.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpColumnIndex.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpColumnIndex.Controls.Add(this.iiDrawing);
            this.grpColumnIndex.Controls.Add(this.lblDrawing);
            this.grpColumnIndex.Controls.Add(this.iiPurchaseHeader);
            this.grpColumnIndex.Controls.Add(this.labelX8);
            this.grpColumnIndex.Controls.Add(this.iiContract);
            this.grpColumnIndex.Controls.Add(this.labelX7);
            this.grpColumnIndex.Controls.Add(this.iiClient);
            this.grpColumnIndex.Controls.Add(this.labelX6);
            this.grpColumnIndex.Controls.Add(this.iiStorageLocation);
            this.grpColumnIndex.Controls.Add(this.lblStorageLocation);
            this.grpColumnIndex.Controls.Add(this.grpFilterByProject);
            this.grpColumnIndex.Controls.Add(this.iiProject);
            this.grpColumnIndex.Controls.Add(this.labelX3);
            this.grpColumnIndex.Controls.Add(this.iiExtraColumn);
            this.grpColumnIndex.Controls.Add(this.lblExtraColumn);
            this.grpColumnIndex.Controls.Add(this.radioButtonPanel2);
            this.grpColumnIndex.Controls.Add(this.iiNextDeliveryDate);
            this.grpColumnIndex.Controls.Add(this.iiSumLengths);
            this.grpColumnIndex.Controls.Add(this.lblNextDeliveryDate);
            this.grpColumnIndex.Controls.Add(this.labelX1);
            this.grpColumnIndex.Controls.Add(this.iiFabricationJob);
            this.grpColumnIndex.Controls.Add(this.lblFabricationJob);
            this.grpColumnIndex.Controls.Add(this.iiComment2);
            this.grpColumnIndex.Controls.Add(this.iiComment1);
            this.grpColumnIndex.Controls.Add(this.iiCasting);
            this.grpColumnIndex.Controls.Add(this.iiWarehouse);
            this.grpColumnIndex.Controls.Add(this.iiCurrentStockQuantity);
            this.grpColumnIndex.Controls.Add(this.lblComment2);
            this.grpColumnIndex.Controls.Add(this.lblComment1);
            this.grpColumnIndex.Controls.Add(this.lblCasting);
            this.grpColumnIndex.Controls.Add(this.lblWarehouse);
            this.grpColumnIndex.Controls.Add(this.lblCurrentStockQuantity);
            this.grpColumnIndex.Controls.Add(this.lblWidth);
            this.grpColumnIndex.Controls.Add(this.iiWidth);
            this.grpColumnIndex.Controls.Add(this.lblProfile);
            this.grpColumnIndex.Controls.Add(this.lblLongueur);
            this.grpColumnIndex.Controls.Add(this.iiProfile);
            this.grpColumnIndex.Controls.Add(this.iiMaterial);
            this.grpColumnIndex.Controls.Add(this.lblTreatment);
            this.grpColumnIndex.Controls.Add(this.iiTreatment);
            this.grpColumnIndex.Controls.Add(this.lblMaterial);
            this.grpColumnIndex.Controls.Add(this.iiLongueur);
            this.grpColumnIndex.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpColumnIndex.Location = new System.Drawing.Point(30, 111);
            this.grpColumnIndex.Name = ResourceStrings.LookupString(30193);
            this.grpColumnIndex.Size = new System.Drawing.Size(586, 373);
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
            this.grpColumnIndex.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpColumnIndex.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpColumnIndex.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpColumnIndex.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpColumnIndex.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpColumnIndex.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpColumnIndex.TabIndex = 3;
            // iiDrawing
            this.iiDrawing.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiDrawing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiDrawing.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(30029), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiDrawing.Location = new System.Drawing.Point(512, 150);
            this.iiDrawing.MinValue = -1;
            this.iiDrawing.Name = ResourceStrings.LookupString(29857);
            this.iiDrawing.ShowUpDown = true;
            this.iiDrawing.Size = new System.Drawing.Size(56, 20);
            this.iiDrawing.TabIndex = 53;
            // lblDrawing
            this.lblDrawing.BackColor = System.Drawing.Color.Transparent;
            this.lblDrawing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDrawing.Location = new System.Drawing.Point(387, 150);
            this.lblDrawing.Name = ResourceStrings.LookupString(29894);
            this.lblDrawing.Size = new System.Drawing.Size(119, 18);
            this.lblDrawing.TabIndex = 52;
            this.lblDrawing.Text = ResourceStrings.LookupString(29947);
            // iiPurchaseHeader
            this.iiPurchaseHeader.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiPurchaseHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiPurchaseHeader.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiPurchaseHeader.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(32463), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiPurchaseHeader.Location = new System.Drawing.Point(512, 120);
            this.iiPurchaseHeader.MinValue = -1;
            this.iiPurchaseHeader.Name = ResourceStrings.LookupString(32492);
            this.iiPurchaseHeader.ShowUpDown = true;
            this.iiPurchaseHeader.Size = new System.Drawing.Size(56, 20);
            this.iiPurchaseHeader.TabIndex = 50;
            // labelX8
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(387, 122);
            this.labelX8.Name = ResourceStrings.LookupString(32265);
            this.labelX8.Size = new System.Drawing.Size(119, 18);
            this.labelX8.TabIndex = 51;
            this.labelX8.Text = ResourceStrings.LookupString(32293);
            // iiContract
            this.iiContract.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiContract.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiContract.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiContract.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(32382), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiContract.Location = new System.Drawing.Point(512, 94);
            this.iiContract.MinValue = -1;
            this.iiContract.Name = ResourceStrings.LookupString(24964);
            this.iiContract.ShowUpDown = true;
            this.iiContract.Size = new System.Drawing.Size(56, 20);
            this.iiContract.TabIndex = 48;
            // labelX7
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(387, 96);
            this.labelX7.Name = ResourceStrings.LookupString(24994);
            this.labelX7.Size = new System.Drawing.Size(119, 18);
            this.labelX7.TabIndex = 49;
            this.labelX7.Text = ResourceStrings.LookupString(25002);
            // iiClient
            this.iiClient.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiClient.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiClient.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiClient.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(25041), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiClient.Location = new System.Drawing.Point(512, 68);
            this.iiClient.MinValue = -1;
            this.iiClient.Name = ResourceStrings.LookupString(30882);
            this.iiClient.ShowUpDown = true;
            this.iiClient.Size = new System.Drawing.Size(56, 20);
            this.iiClient.TabIndex = 46;
            // labelX6
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(387, 70);
            this.labelX6.Name = ResourceStrings.LookupString(30889);
            this.labelX6.Size = new System.Drawing.Size(119, 18);
            this.labelX6.TabIndex = 47;
            this.labelX6.Text = ResourceStrings.LookupString(30929);
            // iiStorageLocation
            this.iiStorageLocation.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiStorageLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiStorageLocation.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiStorageLocation.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(30917), true));
            this.iiStorageLocation.Location = new System.Drawing.Point(512, 40);
            this.iiStorageLocation.MinValue = -1;
            this.iiStorageLocation.Name = ResourceStrings.LookupString(30920);
            this.iiStorageLocation.ShowUpDown = true;
            this.iiStorageLocation.Size = new System.Drawing.Size(56, 20);
            this.iiStorageLocation.TabIndex = 44;
            // lblStorageLocation
            this.lblStorageLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblStorageLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStorageLocation.Location = new System.Drawing.Point(387, 42);
            this.lblStorageLocation.Name = ResourceStrings.LookupString(30957);
            this.lblStorageLocation.Size = new System.Drawing.Size(119, 18);
            this.lblStorageLocation.TabIndex = 45;
            this.lblStorageLocation.Text = ResourceStrings.LookupString(30726);
            // grpFilterByProject
            this.grpFilterByProject.AccessibleDescription = "";
            this.grpFilterByProject.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpFilterByProject.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpFilterByProject.Controls.Add(this.labelX4);
            this.grpFilterByProject.Controls.Add(this.tbStorageLocation);
            this.grpFilterByProject.Controls.Add(this.cbFilterByContrat);
            this.grpFilterByProject.Controls.Add(this.cbFilterByLocation);
            this.grpFilterByProject.Controls.Add(this.cbFilterByProject);
            this.grpFilterByProject.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpFilterByProject.Location = new System.Drawing.Point(15, 284);
            this.grpFilterByProject.Name = ResourceStrings.LookupString(25550);
            this.grpFilterByProject.Size = new System.Drawing.Size(552, 84);
            this.grpFilterByProject.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpFilterByProject.Style.BackColorGradientAngle = 90;
            this.grpFilterByProject.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpFilterByProject.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFilterByProject.Style.BorderBottomWidth = 1;
            this.grpFilterByProject.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpFilterByProject.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFilterByProject.Style.BorderLeftWidth = 1;
            this.grpFilterByProject.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFilterByProject.Style.BorderRightWidth = 1;
            this.grpFilterByProject.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFilterByProject.Style.BorderTopWidth = 1;
            this.grpFilterByProject.Style.CornerDiameter = 4;
            this.grpFilterByProject.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpFilterByProject.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpFilterByProject.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpFilterByProject.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpFilterByProject.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpFilterByProject.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpFilterByProject.TabIndex = 43;
            this.grpFilterByProject.Text = ResourceStrings.LookupString(25568);
            // labelX4
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(8, 33);
            this.labelX4.Name = ResourceStrings.LookupString(25370);
            this.labelX4.Size = new System.Drawing.Size(121, 18);
            this.labelX4.TabIndex = 2;
            this.labelX4.Text = ResourceStrings.LookupString(31397);
            // tbStorageLocation
            this.tbStorageLocation.Border.Class = ResourceStrings.LookupString(31075);
            this.tbStorageLocation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbStorageLocation.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(30869), this.bsOptions, ResourceStrings.LookupString(25409), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbStorageLocation.Enabled = false;
            this.tbStorageLocation.Location = new System.Drawing.Point(135, 33);
            this.tbStorageLocation.MaxLength = 100;
            this.tbStorageLocation.Name = ResourceStrings.LookupString(25455);
            this.tbStorageLocation.Size = new System.Drawing.Size(408, 20);
            this.tbStorageLocation.TabIndex = 3;
            // cbFilterByContrat
            this.cbFilterByContrat.BackColor = System.Drawing.Color.Transparent;
            this.cbFilterByContrat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbFilterByContrat.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(30719), this.bsOptions, ResourceStrings.LookupString(30774), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFilterByContrat.Location = new System.Drawing.Point(299, 3);
            this.cbFilterByContrat.Name = ResourceStrings.LookupString(31603);
            this.cbFilterByContrat.Size = new System.Drawing.Size(121, 23);
            this.cbFilterByContrat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFilterByContrat.TabIndex = 2;
            this.cbFilterByContrat.TabStop = false;
            this.cbFilterByContrat.Text = ResourceStrings.LookupString(31585);
            // cbFilterByLocation
            this.cbFilterByLocation.BackColor = System.Drawing.Color.Transparent;
            this.cbFilterByLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbFilterByLocation.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(30719), this.bsOptions, ResourceStrings.LookupString(31378), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFilterByLocation.Location = new System.Drawing.Point(135, 4);
            this.cbFilterByLocation.Name = ResourceStrings.LookupString(31372);
            this.cbFilterByLocation.Size = new System.Drawing.Size(121, 23);
            this.cbFilterByLocation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFilterByLocation.TabIndex = 1;
            this.cbFilterByLocation.TabStop = false;
            this.cbFilterByLocation.Text = ResourceStrings.LookupString(31397);
            // cbFilterByProject
            this.cbFilterByProject.BackColor = System.Drawing.Color.Transparent;
            this.cbFilterByProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbFilterByProject.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(30719), this.bsOptions, ResourceStrings.LookupString(31435), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbFilterByProject.Location = new System.Drawing.Point(8, 3);
            this.cbFilterByProject.Name = ResourceStrings.LookupString(31255);
            this.cbFilterByProject.Size = new System.Drawing.Size(121, 23);
            this.cbFilterByProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFilterByProject.TabIndex = 0;
            this.cbFilterByProject.TabStop = false;
            this.cbFilterByProject.Text = ResourceStrings.LookupString(31179);
            // iiProject
            this.iiProject.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiProject.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiProject.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(31270), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiProject.Location = new System.Drawing.Point(512, 14);
            this.iiProject.MinValue = -1;
            this.iiProject.Name = ResourceStrings.LookupString(31315);
            this.iiProject.ShowUpDown = true;
            this.iiProject.Size = new System.Drawing.Size(56, 20);
            this.iiProject.TabIndex = 14;
            // labelX3
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(387, 16);
            this.labelX3.Name = ResourceStrings.LookupString(31192);
            this.labelX3.Size = new System.Drawing.Size(119, 18);
            this.labelX3.TabIndex = 34;
            this.labelX3.Text = ResourceStrings.LookupString(31179);
            // iiExtraColumn
            this.iiExtraColumn.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiExtraColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiExtraColumn.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiExtraColumn.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(31225), true));
            this.iiExtraColumn.Location = new System.Drawing.Point(318, 94);
            this.iiExtraColumn.MinValue = -1;
            this.iiExtraColumn.Name = ResourceStrings.LookupString(30993);
            this.iiExtraColumn.ShowUpDown = true;
            this.iiExtraColumn.Size = new System.Drawing.Size(56, 20);
            this.iiExtraColumn.TabIndex = 10;
            // lblExtraColumn
            this.lblExtraColumn.BackColor = System.Drawing.Color.Transparent;
            this.lblExtraColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExtraColumn.Location = new System.Drawing.Point(193, 96);
            this.lblExtraColumn.Name = ResourceStrings.LookupString(30987);
            this.lblExtraColumn.Size = new System.Drawing.Size(90, 18);
            this.lblExtraColumn.TabIndex = 32;
            this.lblExtraColumn.Text = ResourceStrings.LookupString(31012);
            // radioButtonPanel2
            this.radioButtonPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.radioButtonPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.radioButtonPanel2.Controls.Add(this.iiTon);
            this.radioButtonPanel2.Controls.Add(this.iiQuantity);
            this.radioButtonPanel2.Controls.Add(this.cbTon);
            this.radioButtonPanel2.Controls.Add(this.cbQuantity);
            this.radioButtonPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.radioButtonPanel2.Location = new System.Drawing.Point(15, 208);
            this.radioButtonPanel2.Name = ResourceStrings.LookupString(31062);
            this.radioButtonPanel2.Size = new System.Drawing.Size(277, 70);
            this.radioButtonPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.radioButtonPanel2.Style.BackColorGradientAngle = 90;
            this.radioButtonPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.radioButtonPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanel2.Style.BorderBottomWidth = 1;
            this.radioButtonPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.radioButtonPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanel2.Style.BorderLeftWidth = 1;
            this.radioButtonPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanel2.Style.BorderRightWidth = 1;
            this.radioButtonPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.radioButtonPanel2.Style.BorderTopWidth = 1;
            this.radioButtonPanel2.Style.CornerDiameter = 4;
            this.radioButtonPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.radioButtonPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.radioButtonPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.radioButtonPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.radioButtonPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonPanel2.TabIndex = 14;
            this.radioButtonPanel2.Value = 0;
            this.radioButtonPanel2.ValueObject = 0;
            // iiTon
            this.iiTon.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiTon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiTon.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiTon.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(25269), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiTon.Location = new System.Drawing.Point(135, 37);
            this.iiTon.MinValue = -1;
            this.iiTon.Name = ResourceStrings.LookupString(25302);
            this.iiTon.ShowUpDown = true;
            this.iiTon.Size = new System.Drawing.Size(56, 20);
            this.iiTon.TabIndex = 1;
            // cbTon
            this.cbTon.BackColor = System.Drawing.Color.Transparent;
            this.cbTon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbTon.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbTon.Location = new System.Drawing.Point(4, 34);
            this.cbTon.Name = ResourceStrings.LookupString(25285);
            this.cbTon.Size = new System.Drawing.Size(100, 23);
            this.cbTon.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbTon.TabIndex = 1;
            this.cbTon.TabStop = false;
            this.cbTon.Text = ResourceStrings.LookupString(25342);
            // cbQuantity
            this.cbQuantity.BackColor = System.Drawing.Color.Transparent;
            this.cbQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbQuantity.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbQuantity.Checked = true;
            this.cbQuantity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbQuantity.CheckValue = ResourceStrings.LookupString(32182);
            this.cbQuantity.Location = new System.Drawing.Point(4, 4);
            this.cbQuantity.Name = ResourceStrings.LookupString(32162);
            this.cbQuantity.Size = new System.Drawing.Size(100, 23);
            this.cbQuantity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbQuantity.TabIndex = 0;
            this.cbQuantity.Text = ResourceStrings.LookupString(32220);
            // iiNextDeliveryDate
            this.iiNextDeliveryDate.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiNextDeliveryDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiNextDeliveryDate.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiNextDeliveryDate.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(32251), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiNextDeliveryDate.Location = new System.Drawing.Point(318, 175);
            this.iiNextDeliveryDate.MinValue = -1;
            this.iiNextDeliveryDate.Name = ResourceStrings.LookupString(32007);
            this.iiNextDeliveryDate.ShowUpDown = true;
            this.iiNextDeliveryDate.Size = new System.Drawing.Size(56, 20);
            this.iiNextDeliveryDate.TabIndex = 13;
            // iiSumLengths
            this.iiSumLengths.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiSumLengths.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiSumLengths.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiSumLengths.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(32083), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiSumLengths.Location = new System.Drawing.Point(318, 148);
            this.iiSumLengths.MinValue = -1;
            this.iiSumLengths.Name = ResourceStrings.LookupString(32112);
            this.iiSumLengths.ShowUpDown = true;
            this.iiSumLengths.Size = new System.Drawing.Size(56, 20);
            this.iiSumLengths.TabIndex = 12;
            // lblNextDeliveryDate
            this.lblNextDeliveryDate.BackColor = System.Drawing.Color.Transparent;
            this.lblNextDeliveryDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNextDeliveryDate.Location = new System.Drawing.Point(193, 177);
            this.lblNextDeliveryDate.Name = ResourceStrings.LookupString(31889);
            this.lblNextDeliveryDate.Size = new System.Drawing.Size(119, 18);
            this.lblNextDeliveryDate.TabIndex = 27;
            this.lblNextDeliveryDate.Text = ResourceStrings.LookupString(31884);
            // labelX1
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(193, 150);
            this.labelX1.Name = ResourceStrings.LookupString(29573);
            this.labelX1.Size = new System.Drawing.Size(100, 18);
            this.labelX1.TabIndex = 26;
            this.labelX1.Text = ResourceStrings.LookupString(29621);
            // iiFabricationJob
            this.iiFabricationJob.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiFabricationJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiFabricationJob.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiFabricationJob.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(29682), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiFabricationJob.Location = new System.Drawing.Point(318, 121);
            this.iiFabricationJob.MinValue = -1;
            this.iiFabricationJob.Name = ResourceStrings.LookupString(29672);
            this.iiFabricationJob.ShowUpDown = true;
            this.iiFabricationJob.Size = new System.Drawing.Size(56, 20);
            this.iiFabricationJob.TabIndex = 11;
            // lblFabricationJob
            this.lblFabricationJob.BackColor = System.Drawing.Color.Transparent;
            this.lblFabricationJob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFabricationJob.Location = new System.Drawing.Point(193, 123);
            this.lblFabricationJob.Name = ResourceStrings.LookupString(29245);
            this.lblFabricationJob.Size = new System.Drawing.Size(100, 18);
            this.lblFabricationJob.TabIndex = 25;
            this.lblFabricationJob.Text = ResourceStrings.LookupString(29227);
            // iiComment2
            this.iiComment2.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiComment2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiComment2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiComment2.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(29255), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiComment2.Location = new System.Drawing.Point(317, 68);
            this.iiComment2.MinValue = -1;
            this.iiComment2.Name = ResourceStrings.LookupString(29309);
            this.iiComment2.ShowUpDown = true;
            this.iiComment2.Size = new System.Drawing.Size(56, 20);
            this.iiComment2.TabIndex = 9;
            // iiComment1
            this.iiComment1.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiComment1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiComment1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiComment1.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(30170), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiComment1.Location = new System.Drawing.Point(318, 40);
            this.iiComment1.MinValue = -1;
            this.iiComment1.Name = ResourceStrings.LookupString(25027);
            this.iiComment1.ShowUpDown = true;
            this.iiComment1.Size = new System.Drawing.Size(56, 20);
            this.iiComment1.TabIndex = 8;
            // iiCasting
            this.iiCasting.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiCasting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiCasting.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiCasting.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(25078), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiCasting.Location = new System.Drawing.Point(317, 13);
            this.iiCasting.MinValue = -1;
            this.iiCasting.Name = ResourceStrings.LookupString(25083);
            this.iiCasting.ShowUpDown = true;
            this.iiCasting.Size = new System.Drawing.Size(56, 20);
            this.iiCasting.TabIndex = 7;
            // iiWarehouse
            this.iiWarehouse.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiWarehouse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiWarehouse.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiWarehouse.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(25057), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiWarehouse.Location = new System.Drawing.Point(122, 175);
            this.iiWarehouse.MinValue = -1;
            this.iiWarehouse.Name = ResourceStrings.LookupString(24848);
            this.iiWarehouse.ShowUpDown = true;
            this.iiWarehouse.Size = new System.Drawing.Size(56, 20);
            this.iiWarehouse.TabIndex = 6;
            // iiCurrentStockQuantity
            this.iiCurrentStockQuantity.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiCurrentStockQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiCurrentStockQuantity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiCurrentStockQuantity.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(24836), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiCurrentStockQuantity.Location = new System.Drawing.Point(122, 148);
            this.iiCurrentStockQuantity.MinValue = -1;
            this.iiCurrentStockQuantity.Name = ResourceStrings.LookupString(24881);
            this.iiCurrentStockQuantity.ShowUpDown = true;
            this.iiCurrentStockQuantity.Size = new System.Drawing.Size(56, 20);
            this.iiCurrentStockQuantity.TabIndex = 5;
            // lblComment2
            this.lblComment2.BackColor = System.Drawing.Color.Transparent;
            this.lblComment2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment2.Location = new System.Drawing.Point(193, 69);
            this.lblComment2.Name = ResourceStrings.LookupString(24879);
            this.lblComment2.Size = new System.Drawing.Size(90, 18);
            this.lblComment2.TabIndex = 19;
            this.lblComment2.Text = ResourceStrings.LookupString(25960);
            // lblComment1
            this.lblComment1.BackColor = System.Drawing.Color.Transparent;
            this.lblComment1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment1.Location = new System.Drawing.Point(193, 41);
            this.lblComment1.Name = ResourceStrings.LookupString(25729);
            this.lblComment1.Size = new System.Drawing.Size(90, 18);
            this.lblComment1.TabIndex = 18;
            this.lblComment1.Text = ResourceStrings.LookupString(25763);
            // lblCasting
            this.lblCasting.BackColor = System.Drawing.Color.Transparent;
            this.lblCasting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCasting.Location = new System.Drawing.Point(193, 15);
            this.lblCasting.Name = ResourceStrings.LookupString(25816);
            this.lblCasting.Size = new System.Drawing.Size(90, 18);
            this.lblCasting.TabIndex = 17;
            this.lblCasting.Text = ResourceStrings.LookupString(25843);
            // lblWarehouse
            this.lblWarehouse.BackColor = System.Drawing.Color.Transparent;
            this.lblWarehouse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWarehouse.Location = new System.Drawing.Point(15, 177);
            this.lblWarehouse.Name = ResourceStrings.LookupString(25829);
            this.lblWarehouse.Size = new System.Drawing.Size(90, 18);
            this.lblWarehouse.TabIndex = 16;
            this.lblWarehouse.Text = ResourceStrings.LookupString(25622);
            // lblCurrentStockQuantity
            this.lblCurrentStockQuantity.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentStockQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrentStockQuantity.Location = new System.Drawing.Point(15, 150);
            this.lblCurrentStockQuantity.Name = ResourceStrings.LookupString(25631);
            this.lblCurrentStockQuantity.Size = new System.Drawing.Size(90, 18);
            this.lblCurrentStockQuantity.TabIndex = 15;
            this.lblCurrentStockQuantity.Text = ResourceStrings.LookupString(31397);
            // lblWidth
            this.lblWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.Location = new System.Drawing.Point(15, 121);
            this.lblWidth.Name = ResourceStrings.LookupString(25610);
            this.lblWidth.Size = new System.Drawing.Size(90, 18);
            this.lblWidth.TabIndex = 14;
            this.lblWidth.Text = ResourceStrings.LookupString(25651);
            // iiWidth
            this.iiWidth.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiWidth.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(31044), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiWidth.Location = new System.Drawing.Point(122, 120);
            this.iiWidth.MinValue = -1;
            this.iiWidth.Name = ResourceStrings.LookupString(31093);
            this.iiWidth.ShowUpDown = true;
            this.iiWidth.Size = new System.Drawing.Size(56, 20);
            this.iiWidth.TabIndex = 4;
            // pnlBackup
            this.pnlBackup.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBackup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBackup.Controls.Add(this.tbBackupPath);
            this.pnlBackup.Controls.Add(this.lblBackupPath);
            this.pnlBackup.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBackup.Location = new System.Drawing.Point(30, 111);
            this.pnlBackup.Name = ResourceStrings.LookupString(31101);
            this.pnlBackup.Size = new System.Drawing.Size(586, 321);
            this.pnlBackup.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBackup.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBackup.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlBackup.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBackup.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBackup.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBackup.Style.GradientAngle = 90;
            this.pnlBackup.TabIndex = 31;
            // tbBackupPath
            this.tbBackupPath.BackgroundStyle.Class = ResourceStrings.LookupString(31075);
            this.tbBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbBackupPath.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(30869), this.bsOptions, ResourceStrings.LookupString(30878), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbBackupPath.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbBackupPath.Location = new System.Drawing.Point(21, 40);
            this.tbBackupPath.MandatoryField = false;
            this.tbBackupPath.Name = ResourceStrings.LookupString(30863);
            this.tbBackupPath.ShowNewFolderButton = false;
            this.tbBackupPath.Size = new System.Drawing.Size(514, 20);
            this.tbBackupPath.TabIndex = 0;
            this.tbBackupPath.Text = "";
            this.tbBackupPath.ValidateOnValidPath = true;
            // lblBackupPath
            this.lblBackupPath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBackupPath.Location = new System.Drawing.Point(21, 19);
            this.lblBackupPath.Name = ResourceStrings.LookupString(30896);
            this.lblBackupPath.Size = new System.Drawing.Size(200, 15);
            this.lblBackupPath.TabIndex = 9;
            this.lblBackupPath.Text = ResourceStrings.LookupString(31304);
            // grpBar
            this.grpBar.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpBar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpBar.Controls.Add(this.lblTitleFilters);
            this.grpBar.Controls.Add(this.dgvStockTypes);
            this.grpBar.Controls.Add(this.lblBarTyp);
            this.grpBar.Controls.Add(this.iiBarType);
            this.grpBar.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpBar.Location = new System.Drawing.Point(30, 111);
            this.grpBar.Name = ResourceStrings.LookupString(31341);
            this.grpBar.Size = new System.Drawing.Size(586, 321);
            this.grpBar.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpBar.Style.BackColorGradientAngle = 90;
            this.grpBar.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpBar.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBar.Style.BorderBottomWidth = 1;
            this.grpBar.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpBar.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBar.Style.BorderLeftWidth = 1;
            this.grpBar.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBar.Style.BorderRightWidth = 1;
            this.grpBar.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpBar.Style.BorderTopWidth = 1;
            this.grpBar.Style.CornerDiameter = 4;
            this.grpBar.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpBar.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpBar.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpBar.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpBar.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpBar.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpBar.TabIndex = 20;
            // lblTitleFilters
            this.lblTitleFilters.BackColor = System.Drawing.Color.Transparent;
            this.lblTitleFilters.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitleFilters.Location = new System.Drawing.Point(15, 45);
            this.lblTitleFilters.Name = ResourceStrings.LookupString(32156);
            this.lblTitleFilters.Size = new System.Drawing.Size(145, 18);
            this.lblTitleFilters.TabIndex = 10;
            this.lblTitleFilters.Text = ResourceStrings.LookupString(29924);
            // dgvStockTypes
            dgvStockTypes.AllowExpandButtons = false;
            dgvStockTypes.AllowUserToAddRows = false;
            dgvStockTypes.AllowUserToChangeEditGrid = true;
            dgvStockTypes.AllowUserToDeleteRows = false;
            dgvStockTypes.AllowUserToResizeColumns = true;
            dgvStockTypes.AllowUserToResizeRows = false;
            dgvStockTypes.AutoGenerateColumns = false;
            dgvStockTypes.BackgroundColor = System.Drawing.SystemColors.AppWorkspace;
            dgvStockTypes.CanEditGrid = true;
            dgvStockTypes.CanShowToolBar = false;
            dgvStockTypes.ColumnHeaderVisible = true;
            this.dgvStockTypes.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29721), this.bsOptions, ResourceStrings.LookupString(29743), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            dgvStockTypes.DataMember = "";
            dgvStockTypes.DataSource = null;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(ResourceStrings.LookupString(29785), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvStockTypes.DefaultCellStyle = dataGridViewCellStyle2;
            dgvStockTypes.EditGrid = false;
            dgvStockTypes.EnableButtonNewInBar = true;
            dgvStockTypes.EnableButtonSupprInBar = true;
            dgvStockTypes.EnableWaitAnim = false;
            dgvStockTypes.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            dgvStockTypes.Location = new System.Drawing.Point(15, 68);
            dgvStockTypes.Margin = new System.Windows.Forms.Padding(4);
            dgvStockTypes.MultiSelect = true;
            dgvStockTypes.Name = ResourceStrings.LookupString(29810);
            dgvStockTypes.RowHeadersVisible = true;
            dgvStockTypes.SaveConfig = false;
            dgvStockTypes.ShowColumnContextMenu = true;
            dgvStockTypes.ShowToolBar = true;
            dgvStockTypes.Size = new System.Drawing.Size(550, 247);
            dgvStockTypes.SortString = null;
            dgvStockTypes.StringAlphaNumeric = true;
            dgvStockTypes.SupportFiltering = false;
            dgvStockTypes.TabIndex = 9;
            dgvStockTypes.VirtualMode = false;
            // lblBarTyp
            this.lblBarTyp.BackColor = System.Drawing.Color.Transparent;
            this.lblBarTyp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblBarTyp.Location = new System.Drawing.Point(15, 14);
            this.lblBarTyp.Name = ResourceStrings.LookupString(32624);
            this.lblBarTyp.Size = new System.Drawing.Size(90, 18);
            this.lblBarTyp.TabIndex = 8;
            this.lblBarTyp.Text = ResourceStrings.LookupString(32392);
            // iiBarType
            this.iiBarType.BackgroundStyle.Class = ResourceStrings.LookupString(29654);
            this.iiBarType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiBarType.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiBarType.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(29646), this.bsOptions, ResourceStrings.LookupString(32558), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.iiBarType.Location = new System.Drawing.Point(122, 13);
            this.iiBarType.MinValue = -1;
            this.iiBarType.Name = ResourceStrings.LookupString(32423);
            this.iiBarType.ShowUpDown = true;
            this.iiBarType.Size = new System.Drawing.Size(56, 20);
            this.iiBarType.TabIndex = 0;
            // tsPrincipal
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
            this.tsPrincipal.Location = new System.Drawing.Point(30, 87);
            this.tsPrincipal.Name = ResourceStrings.LookupString(32579);
            this.tsPrincipal.SelectedTab = this.tiGeneral;
            this.tsPrincipal.SelectedTabFont = new System.Drawing.Font(ResourceStrings.LookupString(29785), 8.25F, System.Drawing.FontStyle.Bold);
            this.tsPrincipal.Size = new System.Drawing.Size(586, 27);
            this.tsPrincipal.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tsPrincipal.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsPrincipal.TabIndex = 18;
            this.tsPrincipal.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultilineWithNavigationBox;
            this.tsPrincipal.Tabs.Add(this.tiGeneral);
            this.tsPrincipal.Tabs.Add(this.tiBarType);
            this.tsPrincipal.Tabs.Add(this.tiBackup);
            // tiGeneral
            this.tiGeneral.AttachedControl = this.grpColumnIndex;
            this.tiGeneral.Name = ResourceStrings.LookupString(31954);
            this.tiGeneral.Text = ResourceStrings.LookupString(31945);
            // tiBarType
            this.tiBarType.AttachedControl = this.grpBar;
            this.tiBarType.Name = ResourceStrings.LookupString(31969);
            this.tiBarType.Text = ResourceStrings.LookupString(31774);
            // tiBackup
            this.tiBackup.AttachedControl = this.pnlBackup;
            this.tiBackup.Name = ResourceStrings.LookupString(31752);
            this.tiBackup.Text = ResourceStrings.LookupString(31781);
            // lblCSVSeparator
            this.lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
            this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCSVSeparator.Location = new System.Drawing.Point(353, 41);
            this.lblCSVSeparator.Name = ResourceStrings.LookupString(31808);
            this.lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
            this.lblCSVSeparator.TabIndex = 17;
            this.lblCSVSeparator.Text = ResourceStrings.LookupString(31869);
            // tbCSVSeparator
            this.tbCSVSeparator.Border.Class = ResourceStrings.LookupString(31075);
            this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(30869), this.bsOptions, ResourceStrings.LookupString(32664), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbCSVSeparator.Enabled = false;
            this.tbCSVSeparator.Location = new System.Drawing.Point(459, 40);
            this.tbCSVSeparator.MaxLength = 1;
            this.tbCSVSeparator.Name = ResourceStrings.LookupString(32720);
            this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
            this.tbCSVSeparator.TabIndex = 3;
            this.tbCSVSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // lblFormat
            this.lblFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFormat.Location = new System.Drawing.Point(30, 39);
            this.lblFormat.Name = ResourceStrings.LookupString(32517);
            this.lblFormat.Size = new System.Drawing.Size(100, 23);
            this.lblFormat.TabIndex = 9;
            this.lblFormat.Text = ResourceStrings.LookupString(32523);
            // cbFormat
            this.cbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.ItemHeight = 14;
            this.cbFormat.Location = new System.Drawing.Point(137, 40);
            this.cbFormat.Name = ResourceStrings.LookupString(30613);
            this.cbFormat.Size = new System.Drawing.Size(130, 20);
            this.cbFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbFormat.TabIndex = 2;
            // upImportUnit
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(30606), this.bsOptions, ResourceStrings.LookupString(30636), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(348, 14);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = ResourceStrings.LookupString(30684);
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Length;
            upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.mm;
            upImportUnit.SP_UniteObject = 1;
            this.upImportUnit.TabIndex = 2;
            // chkShowErrorLog
            this.chkShowErrorLog.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkShowErrorLog.DataBindings.Add(new System.Windows.Forms.Binding(ResourceStrings.LookupString(30719), this.bsOptions, ResourceStrings.LookupString(30695), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkShowErrorLog.Location = new System.Drawing.Point(353, 65);
            this.chkShowErrorLog.Name = ResourceStrings.LookupString(30465);
            this.chkShowErrorLog.Size = new System.Drawing.Size(263, 20);
            this.chkShowErrorLog.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkShowErrorLog.TabIndex = 4;
            this.chkShowErrorLog.Text = ResourceStrings.LookupString(30432);
            // FormImportOptions
            this.ClientSize = new System.Drawing.Size(643, 532);
            this.HelpId = 165;
            this.Name = ResourceStrings.LookupString(30247);
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiLigne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiMaterial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiTreatment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLongueur)).EndInit();
            this.grpColumnIndex.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiDrawing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiPurchaseHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiStorageLocation)).EndInit();
            this.grpFilterByProject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiExtraColumn)).EndInit();
            this.radioButtonPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiTon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiNextDeliveryDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiSumLengths)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiFabricationJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiComment2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiComment1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiCasting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiWarehouse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiCurrentStockQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiWidth)).EndInit();
            this.pnlBackup.ResumeLayout(false);
            this.grpBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStockTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiBarType)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
