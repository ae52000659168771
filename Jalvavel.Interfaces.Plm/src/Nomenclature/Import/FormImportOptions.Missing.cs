using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Data.Alridex.Cad.Autocad;
using ElnoRa.Data.Cad;
using ElnoRa.Data.Cad.Autocad;
using ElnoRa.Data.Cad.Step.Import;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Plm.Autocad2D.Import.FormOptions;
using Jalvavel.Interfaces.Plm.Tecnometal.Import;

namespace Jalvavel.Interfaces.Plm.Nomenclature.Import
{
    /// <summary>
    /// The BOM imports' options screen, which did not come with the commit; written from FormImportOptionsManager and the
    /// Excel screen that derives from it (FormImportExcelOptions, whose designer styles and fills these controls): one tab
    /// strip (the one CadParamsHelper adds its CAD tabs to) with a general tab (the general group, where the Excel screen
    /// puts its format and CSV separator, holding the error management; the geometries group: which of the DSTV, AutoCAD,
    /// STEP and Tecnometal geometries the import takes) and one tab for each of those formats' own options, shown when the
    /// options show them and their geometries are taken. The controls are bound to the options when the screen loads.
    /// </summary>
    public class FormImportOptions : FormBaseOptions
    {
        internal TabStrip ts;
        internal TabItem tiGeneral;
        internal TabItem tiDstv;
        internal TabItem tiAutocad;
        internal TabItem tiStep;
        internal TabItem tiTecnometal;
        internal PanelEx pnlGeneral;
        internal GroupPanel General;
        internal CheckBoxX cbErrorManagement;
        internal GroupPanel gpGeometries;
        internal LabelX lblDstvOpt;
        internal CheckBoxX cbDstvGeom;
        internal LabelX lblAutocadOpt;
        internal CheckBoxX cbAutocadGeom;
        internal LabelX lblStepOpt;
        internal CheckBoxX cbStepGeom;
        internal LabelX lblTecnometalOpt;
        internal CheckBoxX cbTecnometalGeom;
        internal PanelEx pnlDstv;
        internal DstvOptionsControl dstvOptionsControl;
        internal PanelEx pnlAutocad;
        internal SuperTabControl superTabControl;
        internal SuperTabControlPanel superTabControlPanel1;
        internal SuperTabControlPanel superTabControlPanel2;
        internal SuperTabControlPanel superTabControlPanel3;
        internal AutocadOptionControl autocadOptionControl;
        internal AutocadDrillingOptionControl autocadDrillingOptionsControl;
        internal AutocadLayerOptionControl autocadToolingOptionControl;
        internal PanelEx pnlStep;
        internal SuperTabControl stcStep;
        internal SuperTabControlPanel superTabControlPanel4;
        internal SuperTabControlPanel superTabControlPanel5;
        internal GroupPanel gpGeneral;
        internal CheckBoxX cbShowFormImport;
        internal StepImportOptionsControl stepImportOptionsControl;
        internal IgnoredBlockControl ignoredBlockControl;
        internal TecnometalOptionControl tecnometalOptionControl;
        internal ErrorProvider errorProvider;
        internal BindingSource bsOptions;
        internal BindingSource bsStepOptions;

        /// <summary>The model the screen last read from its file (the Excel screen's preview sets it).</summary>
        protected ValvoNia.Cad.Cam3D.Cam3D cam3D;

        /// <summary>The Excel screen's preview window of its file, built when first shown.</summary>
        protected FormBaseDialog excelPreviewDialog;

        protected BomImportOptions importOptions;

        public BomImportOptions ImportOptions
        {
            get { return importOptions; }
            set { importOptions = value; }
        }

        public FormImportOptions()
        {
            errorProvider = new ErrorProvider();
            errorProvider.ContainerControl = this;
            bsOptions = new BindingSource();
            bsOptions.DataSource = typeof(BomImportOptions);
            bsStepOptions = new BindingSource();
            bsStepOptions.DataSource = typeof(Step.ImportOptions);

            ts = new TabStrip();
            ts.Dock = DockStyle.Top;
            ts.Height = 26;

            General = new GroupPanel { Text = "Général", Location = new Point(6, 6), Size = new Size(400, 120) };
            cbErrorManagement = new CheckBoxX { Text = "Gestion des erreurs", Location = new Point(6, 6), Size = new Size(250, 23) };
            cbErrorManagement.DataBindings.Add(new Binding("Checked", bsOptions, "ErrorManagement", true, DataSourceUpdateMode.OnPropertyChanged));
            General.Controls.Add(cbErrorManagement);

            gpGeometries = new GroupPanel { Text = "Géométries", Location = new Point(6, 132), Size = new Size(400, 150) };
            AddGeometry(out lblDstvOpt, out cbDstvGeom, "DSTV", "AllowDstvGeometries", 0);
            AddGeometry(out lblAutocadOpt, out cbAutocadGeom, "AutoCAD", "AllowAutocadGeometries", 1);
            AddGeometry(out lblStepOpt, out cbStepGeom, "STEP", "AllowStepGeometries", 2);
            AddGeometry(out lblTecnometalOpt, out cbTecnometalGeom, "Tecnometal", "AllowTecnometalGeometries", 3);

            pnlGeneral = NewTabPanel("pnlGeneral");
            pnlGeneral.Controls.Add(General);
            pnlGeneral.Controls.Add(gpGeometries);
            tiGeneral = AddTab("tiGeneral", "General", pnlGeneral);

            dstvOptionsControl = new DstvOptionsControl { Dock = DockStyle.Fill };
            pnlDstv = NewTabPanel("pnlDstv");
            pnlDstv.Controls.Add(dstvOptionsControl);
            tiDstv = AddTab("tiDstv", "DSTV", pnlDstv);

            superTabControl = new SuperTabControl { Dock = DockStyle.Fill };
            autocadOptionControl = new AutocadOptionControl { Dock = DockStyle.Fill };
            autocadDrillingOptionsControl = new AutocadDrillingOptionControl { Dock = DockStyle.Fill };
            autocadToolingOptionControl = new AutocadLayerOptionControl { Dock = DockStyle.Fill };
            superTabControlPanel1 = AddSuperTab(superTabControl, "Options", autocadOptionControl);
            superTabControlPanel2 = AddSuperTab(superTabControl, "Perçages", autocadDrillingOptionsControl);
            superTabControlPanel3 = AddSuperTab(superTabControl, "Usinages", autocadToolingOptionControl);
            pnlAutocad = NewTabPanel("pnlAutocad");
            pnlAutocad.Controls.Add(superTabControl);
            tiAutocad = AddTab("tiAutocad", "AutoCAD", pnlAutocad);

            stcStep = new SuperTabControl { Dock = DockStyle.Fill };
            gpGeneral = new GroupPanel { Text = "Général", Location = new Point(6, 6), Size = new Size(400, 60) };
            cbShowFormImport = new CheckBoxX { Text = "Afficher les options à l'import", Location = new Point(6, 6), Size = new Size(300, 23) };
            cbShowFormImport.DataBindings.Add(new Binding("Checked", bsStepOptions, "ShowOptionsOnImport", true, DataSourceUpdateMode.OnPropertyChanged));
            gpGeneral.Controls.Add(cbShowFormImport);
            stepImportOptionsControl = new StepImportOptionsControl { Location = new Point(6, 72), Size = new Size(400, 280) };
            ignoredBlockControl = new IgnoredBlockControl { Dock = DockStyle.Fill };
            superTabControlPanel4 = AddSuperTab(stcStep, "Général", gpGeneral);
            superTabControlPanel4.Controls.Add(stepImportOptionsControl);
            superTabControlPanel5 = AddSuperTab(stcStep, "Ignorer ces blocs à l'import", ignoredBlockControl);
            pnlStep = NewTabPanel("pnlStep");
            pnlStep.Controls.Add(stcStep);
            tiStep = AddTab("tiStep", "STEP", pnlStep);

            tecnometalOptionControl = new TecnometalOptionControl { Dock = DockStyle.Fill, Visible = false };
            pnlPrincipal.Controls.Add(tecnometalOptionControl);
            tiTecnometal = AddTab("tiTecnometal", "Tecnometal", tecnometalOptionControl);

            pnlPrincipal.Controls.Add(ts);
            ts.SelectedTab = tiGeneral;
        }

        private PanelEx NewTabPanel(string name)
        {
            PanelEx panel = new PanelEx { Name = name, Dock = DockStyle.Fill, Visible = false };
            pnlPrincipal.Controls.Add(panel);
            return panel;
        }

        private TabItem AddTab(string name, string text, Control attached)
        {
            TabItem tab = new TabItem { Name = name, Text = text, AttachedControl = attached };
            ts.Tabs.Add(tab);
            return tab;
        }

        private static SuperTabControlPanel AddSuperTab(SuperTabControl tabControl, string text, Control control)
        {
            SuperTabControlPanel panel = (SuperTabControlPanel)tabControl.CreateTab(text).AttachedControl;
            panel.Controls.Add(control);
            return panel;
        }

        private void AddGeometry(out LabelX label, out CheckBoxX checkBox, string text, string property, int row)
        {
            label = new LabelX { Text = text, Location = new Point(6, 6 + row * 29), Size = new Size(150, 23) };
            checkBox = new CheckBoxX { Location = new Point(160, 6 + row * 29), Size = new Size(23, 23) };
            checkBox.DataBindings.Add(new Binding("Checked", bsOptions, property, true, DataSourceUpdateMode.OnPropertyChanged));
            gpGeometries.Controls.Add(label);
            gpGeometries.Controls.Add(checkBox);
        }

        /// <summary>
        /// Shows the geometry choices the options offer, and the tab of each format whose geometries are taken.
        /// </summary>
        public virtual void UpdateForm()
        {
            if (importOptions == null)
                return;
            lblDstvOpt.Visible = cbDstvGeom.Visible = importOptions.ShowDSTVOptions;
            lblAutocadOpt.Visible = cbAutocadGeom.Visible = importOptions.ShowAutocadOptions;
            lblStepOpt.Visible = cbStepGeom.Visible = importOptions.ShowStepOptions;
            lblTecnometalOpt.Visible = cbTecnometalGeom.Visible = importOptions.ShowTecnometalOptions;
            tiDstv.Visible = importOptions.AllowDstvGeometries;
            tiAutocad.Visible = importOptions.AllowAutocadGeometries;
            tiStep.Visible = importOptions.AllowStepGeometries;
            tiTecnometal.Visible = importOptions.AllowTecnometalGeometries;
        }

        public virtual void HandleEvents()
        {
            if (importOptions != null)
                importOptions.PropertyChanged += OptionsChanged;
        }

        public virtual void UnhandleEvents()
        {
            if (importOptions != null)
                importOptions.PropertyChanged -= OptionsChanged;
        }

        /// <summary>
        /// The geometry options' own controls check their fields as they are edited, so the options are always accepted.
        /// </summary>
        public virtual bool Verify() => true;

        /// <summary>
        /// Points the controls at the current options and their DSTV, AutoCAD, STEP and Tecnometal parts.
        /// </summary>
        protected virtual void UpdateBinding()
        {
            bsOptions.DataSource = importOptions;
            tecnometalOptionControl.bsOptions.DataSource = importOptions.TecnometalOptions;
            dstvOptionsControl.DstvOptions = importOptions.DstvOptions;
            bsStepOptions.DataSource = importOptions.StepImportOptions;
            stepImportOptionsControl.bsOptions.DataSource = importOptions.StepImportOptions.StepOptions;
            autocadToolingOptionControl.Toolings = importOptions.AutocadOptions.Toolings;
            autocadDrillingOptionsControl.DrillingsBindingSource.DataSource = importOptions.AutocadOptions.Drillings;
            autocadOptionControl.bsOptions.DataSource = importOptions.AutocadOptions;
        }

        protected override void OnLoad(EventArgs e)
        {
            if (importOptions != null)
            {
                UpdateBinding();
                ignoredBlockControl.BlockOptions = importOptions.StepImportOptions.StepOptions.BlockFilters;
            }
            base.OnLoad(e);
        }

        /// <summary>An option changed: the screen shows what the options now offer.</summary>
        protected virtual void ImportOptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateForm();
        }

        private void OptionsChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateForm();
        }
    }
}
