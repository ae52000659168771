/*
 * Lets the user edit an import-options object in a dialog. The form lays out controls bound
 * through bsOptions, and the manager points that source at the given instance. The format combo is
 * not bound: the manager fills it with the InterfaceFileFormat values and writes the user's choice
 * back from its selection handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NormeLin;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.BundleStock.Excel.Import
{
    /// <summary>
    /// Formulaire permettant la saisie de paramètres d'import
    /// </summary>
    public class FormImportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components;

        #region MethodsOverride

        /// <summary>
        /// Disposing the container also disposes bsOptions, which was created inside it, before the
        /// base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        /// <summary>
        /// Constructeur
        /// </summary>
        public FormImportOptions():base()
        {
            InitializeComponent();
        }

        #region Controls declarationHelper

        internal ElnoRa.UnitPicker upImportUnit;
        internal BindingSource bsOptions;
        private LabelX lblTitle;
        internal SpComboBox cbFormat;
        private LabelX lblColumn;
        private ExcelColumnSetting excelParamsCtl;
        private LabelX lblCSVSeparator;
        internal ElnoRa.SPTextBox tbCSVSeparator;
        private LabelX lblfirstRowIndex;
        private SpIntegerInput tbFirstRowIndex;

        #endregion


        /// <summary>
        /// Unit and start row write to the options on every change, while the separator and the
        /// column settings write on validation. The separator box starts disabled and takes one
        /// character. The start row cannot go below 0 or be left empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.cbFormat = new ElnoRa.SpComboBox();
            this.lblColumn = new DevComponents.DotNetBar.LabelX();
            this.excelParamsCtl = new ElnoRa.ExcelColumnSetting();
            this.lblCSVSeparator = new DevComponents.DotNetBar.LabelX();
            this.tbCSVSeparator = new ElnoRa.SPTextBox();
            this.lblfirstRowIndex = new DevComponents.DotNetBar.LabelX();
            this.tbFirstRowIndex = new ElnoRa.SpIntegerInput();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFirstRowIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 338);
            this.stateBar.Size = new System.Drawing.Size(391, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tbFirstRowIndex);
            this.pnlPrincipal.Controls.Add(this.lblfirstRowIndex);
            this.pnlPrincipal.Controls.Add(this.tbCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.lblCSVSeparator);
            this.pnlPrincipal.Controls.Add(this.excelParamsCtl);
            this.pnlPrincipal.Controls.Add(this.lblColumn);
            this.pnlPrincipal.Controls.Add(this.lblTitle);
            this.pnlPrincipal.Controls.Add(this.cbFormat);
            this.pnlPrincipal.Controls.Add(this.upImportUnit);
            this.pnlPrincipal.Size = new System.Drawing.Size(391, 338);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // upImportUnit
            // 
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_Unite", this.bsOptions, "Unit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.upImportUnit.Location = new System.Drawing.Point(12, 38);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.NoDimension;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Null;
            this.upImportUnit.SP_UniteObject = 0;
            this.upImportUnit.TabIndex = 1;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.BundleStock.Excel.Import.ImportOptions);
            // 
            // lblTitle
            // 
            // 
            // 
            // 
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(100, 23);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "Format Fichier";
            // 
            // cbFormat
            // 
            this.cbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.FormattingEnabled = true;
            this.cbFormat.ItemHeight = 14;
            this.cbFormat.Location = new System.Drawing.Point(118, 9);
            this.cbFormat.Name = "cbInterfaceLex";
            this.cbFormat.Size = new System.Drawing.Size(130, 20);
            this.cbFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbFormat.TabIndex = 0;
            // 
            // lblColumn
            // 
            // 
            // 
            // 
            this.lblColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblColumn.Location = new System.Drawing.Point(12, 117);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(103, 23);
            this.lblColumn.TabIndex = 7;
            this.lblColumn.Text = "Excelèles à importer";
            // 
            // excelParams
            // 
            this.excelParamsCtl.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "ColumnSettings", true));
            this.excelParamsCtl.Location = new System.Drawing.Point(37, 146);
            this.excelParamsCtl.Name = "excelParams";
            this.excelParamsCtl.Size = new System.Drawing.Size(313, 155);
            this.excelParamsCtl.TabIndex = 4;
            this.excelParamsCtl.Value = null;
            // 
            // lblCSVSeparator
            // 
            this.lblCSVSeparator.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblCSVSeparator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCSVSeparator.Location = new System.Drawing.Point(12, 64);
            this.lblCSVSeparator.Name = "lblCSVSeparator";
            this.lblCSVSeparator.Size = new System.Drawing.Size(90, 18);
            this.lblCSVSeparator.TabIndex = 19;
            this.lblCSVSeparator.Text = "Separateur";
            // 
            // tbCSVSeparator
            // 
            // 
            // 
            // 
            this.tbCSVSeparator.Border.Class = "TextBoxBorder";
            this.tbCSVSeparator.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCSVSeparator.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "CSVSeparator", true));
            this.tbCSVSeparator.Enabled = false;
            this.tbCSVSeparator.Location = new System.Drawing.Point(118, 63);
            this.tbCSVSeparator.MaxLength = 1;
            this.tbCSVSeparator.Name = "tbCSVSeparator";
            this.tbCSVSeparator.Size = new System.Drawing.Size(25, 20);
            this.tbCSVSeparator.TabIndex = 2;
            this.tbCSVSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblfirstRowIndex
            // 
            this.lblfirstRowIndex.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblfirstRowIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblfirstRowIndex.Location = new System.Drawing.Point(12, 88);
            this.lblfirstRowIndex.Name = "lblfirstRowIndex";
            this.lblfirstRowIndex.Size = new System.Drawing.Size(103, 23);
            this.lblfirstRowIndex.TabIndex = 20;
            this.lblfirstRowIndex.Text = "Ligne de départ";
            // 
            // tbFirstRowIndex
            // 
            // 
            // 
            // 
            this.tbFirstRowIndex.BackgroundStyle.Class = "DateTimeInputBackground";
            this.tbFirstRowIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFirstRowIndex.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tbFirstRowIndex.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsOptions, "StartRowIndex", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbFirstRowIndex.Location = new System.Drawing.Point(118, 91);
            this.tbFirstRowIndex.Name = "tbFirstRowIndex";
            this.tbFirstRowIndex.AllowEmptyState = false;
            this.tbFirstRowIndex.MinValue = 0;
            this.tbFirstRowIndex.ShowUpDown = true;
            this.tbFirstRowIndex.Size = new System.Drawing.Size(67, 20);
            this.tbFirstRowIndex.TabIndex = 3;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(391, 380);
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFirstRowIndex)).EndInit();
            this.ResumeLayout(false);

        }

    }
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {

        #region Properties
        private ImportOptions options;
        #endregion

        public FormImportOptionsManager(ImportOptions options, bool isReadOnly)
            : base( isReadOnly)
        {
            this.options= options;

            #region Datasoucres

            this.form.bsOptions.DataSource = this.options;
            // The unit can be changed only while the UniteDefaut parameter is false.
            this.form.upImportUnit.Enabled = !ValvoNia.Base.Param.UniteDefaut;
            this.form.cbFormat.DataSource = Enum.GetValues(typeof(InterfaceFileFormat));
            // The handler is attached before SelectedItem is set, so the initial selection of
            // options.Format can reach it and set the separator box's state.
            this.form.cbFormat.SelectedIndexChanged += new EventHandler(cbInterfaceLex_SelectedIndexChanged);
            this.form.cbFormat.SelectedItem = options.Format;
            #endregion
        }

        void cbInterfaceLex_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEx c = (ComboBoxEx)sender;
            if(c.SelectedItem != null)
                if (c.SelectedItem is InterfaceFileFormat)
                {
                    options.Format = (InterfaceFileFormat)c.SelectedItem;
                    // For any format other than CSV the separator box is disabled, but its text is
                    // left as it is.
                    form.tbCSVSeparator.Enabled = (InterfaceFileFormat)c.SelectedItem == InterfaceFileFormat.CSV;
                }
        }
    }
}
