namespace Jalvavel.Interfaces.Plm.Dstv.Export
{
    partial class FormExportOptions
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var symmetriesControlRow1 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            var symmetriesControlRow2 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            var symmetriesControlRow3 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            var symmetriesControlRow4 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            var symmetriesControlRow5 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            var symmetriesControlRow6 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            var symmetriesControlRow7 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            var symmetriesControlRow8 = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalvavel.Interfaces.Plm.Dstv.Export.FormExportOptions));
            this.pnlToolings = new DevComponents.DotNetBar.PanelEx();
            this.dstvToolingsOptions = new ElnoRa.Data.Cad.Dstv.Export.DstvToolingsExportOptionsControl();
            this.tsOptions = new DevComponents.DotNetBar.TabStrip();
            this.tiTapping = new DevComponents.DotNetBar.TabItem(this.components);
            this.tappingOptionControl = new ValvoNia.UI.Cad.Controls.Tapping.TappingOptionControl();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlOptions = new DevComponents.DotNetBar.PanelEx();
            this.dstvHeaderOptions = new ElnoRa.Data.Cad.Dstv.Export.DstvHeaderExportOptionsControl();
            this.dstvFileOptions = new ElnoRa.Data.Cad.Dstv.Export.DstvFileExportOptionsControl();
            this.tiToolings = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiDrillings = new DevComponents.DotNetBar.TabItem(this.components);
            this.dstvDrillingsExportOptionsControl = new ElnoRa.Data.Cad.Dstv.Export.DstvDrillingsExportOptionsControl();
            this.tiNibbling = new DevComponents.DotNetBar.TabItem(this.components);
            this.nibblingOptionControl = new ValvoNia.UI.Cad.Controls.NibblingOptionControl();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.tiReferences = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlReferences = new DevComponents.DotNetBar.PanelEx();
            this.dstvReferenceOptions = new ElnoRa.Data.Cad.Dstv.Export.DstvReferenceExportOptionsControl();
            this.tiSymmetries = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlSymmetries = new DevComponents.DotNetBar.PanelEx();
            this.dstvSymmetriesExportOptions = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl();
            this.tiBars = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlBars = new DevComponents.DotNetBar.PanelEx();
            this.dstvBarHeaderExportOptionsControl = new ElnoRa.Data.Cad.Dstv.Export.DstvBarHeaderExportOptionsControl();
            this.dstvBarNestingExportOptions = new ElnoRa.Data.Cad.Dstv.Export.DstvBarNestingExportOptionsControl();
            this.dstvBarFileExportOptions = new ElnoRa.Data.Cad.Dstv.Export.DstvBarFileExportOptionsControl();
            this.tiAutoMark = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlAutoMark = new DevComponents.DotNetBar.PanelEx();
            this.autoMarkProfileOptions = new ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlToolings.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlReferences.SuspendLayout();
            this.pnlSymmetries.SuspendLayout();
            this.pnlBars.SuspendLayout();
            this.pnlAutoMark.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 455);
            this.stateBar.Size = new System.Drawing.Size(724, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tappingOptionControl);
            this.pnlPrincipal.Controls.Add(this.nibblingOptionControl);
            this.pnlPrincipal.Controls.Add(this.pnlAutoMark);
            this.pnlPrincipal.Controls.Add(this.dstvDrillingsExportOptionsControl);
            this.pnlPrincipal.Controls.Add(this.pnlSymmetries);
            this.pnlPrincipal.Controls.Add(this.pnlReferences);
            this.pnlPrincipal.Controls.Add(this.pnlToolings);
            this.pnlPrincipal.Controls.Add(this.pnlBars);
            this.pnlPrincipal.Controls.Add(this.pnlOptions);
            this.pnlPrincipal.Controls.Add(this.tsOptions);
            this.pnlPrincipal.Size = new System.Drawing.Size(724, 455);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // pnlToolings
            // 
            this.pnlToolings.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlToolings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlToolings.Controls.Add(this.dstvToolingsOptions);
            this.pnlToolings.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlToolings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlToolings.Location = new System.Drawing.Point(0, 27);
            this.pnlToolings.Name = "pnlToolings";
            this.pnlToolings.Size = new System.Drawing.Size(724, 428);
            this.pnlToolings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlToolings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlToolings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlToolings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlToolings.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlToolings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlToolings.Style.GradientAngle = 90;
            this.pnlToolings.TabIndex = 2;
            // 
            // dstvToolingsOptions
            // 
            this.dstvToolingsOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dstvToolingsOptions.Location = new System.Drawing.Point(0, 0);
            this.dstvToolingsOptions.Name = "dstvToolingsOptions";
            this.dstvToolingsOptions.Size = new System.Drawing.Size(724, 428);
            this.dstvToolingsOptions.TabIndex = 0;
            // 
            // tsOptions
            // 
            this.tsOptions.AutoSelectAttachedControl = true;
            this.tsOptions.CanReorderTabs = false;
            this.tsOptions.CloseButtonVisible = false;
            this.tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsOptions.ForeColor = System.Drawing.Color.Black;
            this.tsOptions.Location = new System.Drawing.Point(0, 0);
            this.tsOptions.Name = "tsOptions";
            this.tsOptions.SelectedTab = this.tiBars;
            this.tsOptions.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsOptions.Size = new System.Drawing.Size(724, 27);
            this.tsOptions.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tsOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsOptions.TabIndex = 6;
            this.tsOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsOptions.Tabs.Add(this.tiOptions);
            this.tsOptions.Tabs.Add(this.tiToolings);
            this.tsOptions.Tabs.Add(this.tiDrillings);
            this.tsOptions.Tabs.Add(this.tiNibbling);
            this.tsOptions.Tabs.Add(this.tiTapping);
            this.tsOptions.Tabs.Add(this.tiReferences);
            this.tsOptions.Tabs.Add(this.tiSymmetries);
            this.tsOptions.Tabs.Add(this.tiBars);
            this.tsOptions.Tabs.Add(this.tiAutoMark);
            this.tsOptions.Text = "tabStrip1";
            // 
            // tiTapping
            // 
            this.tiTapping.AttachedControl = this.tappingOptionControl;
            this.tiTapping.Name = "tiTapping";
            this.tiTapping.Text = "Tapping";
            // 
            // tappingOptionControl
            // 
            this.tappingOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tappingOptionControl.Location = new System.Drawing.Point(0, 27);
            this.tappingOptionControl.Name = "tappingOptionControl";
            this.tappingOptionControl.Size = new System.Drawing.Size(724, 428);
            this.tappingOptionControl.TabIndex = 104;
            // 
            // tiOptions
            // 
            this.tiOptions.AttachedControl = this.pnlOptions;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Options";
            // 
            // pnlOptions
            // 
            this.pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlOptions.Controls.Add(this.dstvHeaderOptions);
            this.pnlOptions.Controls.Add(this.dstvFileOptions);
            this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 27);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(724, 428);
            this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOptions.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlOptions.Style.GradientAngle = 90;
            this.pnlOptions.TabIndex = 7;
            // 
            // dstvHeaderOptions
            // 
            this.dstvHeaderOptions.Location = new System.Drawing.Point(363, 3);
            this.dstvHeaderOptions.Name = "dstvHeaderOptions";
            this.dstvHeaderOptions.Size = new System.Drawing.Size(357, 384);
            this.dstvHeaderOptions.TabIndex = 1;
            // 
            // dstvFileOptions
            // 
            this.dstvFileOptions.Location = new System.Drawing.Point(3, 6);
            this.dstvFileOptions.Name = "dstvFileOptions";
            this.dstvFileOptions.Size = new System.Drawing.Size(354, 381);
            this.dstvFileOptions.TabIndex = 0;
            // 
            // tiToolings
            // 
            this.tiToolings.AttachedControl = this.pnlToolings;
            this.tiToolings.Name = "tiToolings";
            this.tiToolings.Text = "tiToolings";
            // 
            // tiDrillings
            // 
            this.tiDrillings.AttachedControl = this.dstvDrillingsExportOptionsControl;
            this.tiDrillings.Name = "tiDrillings";
            this.tiDrillings.Text = "tiDrillings";
            // 
            // dstvDrillingsExportOptionsControl
            // 
            this.dstvDrillingsExportOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dstvDrillingsExportOptionsControl.Location = new System.Drawing.Point(0, 27);
            this.dstvDrillingsExportOptionsControl.Name = "dstvDrillingsExportOptionsControl";
            this.dstvDrillingsExportOptionsControl.Size = new System.Drawing.Size(724, 428);
            this.dstvDrillingsExportOptionsControl.TabIndex = 50;
            // 
            // tiNibbling
            // 
            this.tiNibbling.AttachedControl = this.nibblingOptionControl;
            this.tiNibbling.Name = "tiNibbling";
            this.tiNibbling.Text = "tiNibbling";
            // 
            // nibblingOptionControl
            // 
            this.nibblingOptionControl.DataBindings.Add(new System.Windows.Forms.Binding("Options", this.bsOptions, "NibblingOptions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.nibblingOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nibblingOptionControl.Location = new System.Drawing.Point(0, 27);
            this.nibblingOptionControl.Name = "nibblingOptionControl";
            this.nibblingOptionControl.Size = new System.Drawing.Size(724, 428);
            this.nibblingOptionControl.TabIndex = 85;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Dstv.Export.ExportOptions);
            // 
            // tiReferences
            // 
            this.tiReferences.AttachedControl = this.pnlReferences;
            this.tiReferences.Name = "tiReferences";
            this.tiReferences.Text = "tiReferences";
            // 
            // pnlReferences
            // 
            this.pnlReferences.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlReferences.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlReferences.Controls.Add(this.dstvReferenceOptions);
            this.pnlReferences.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlReferences.Location = new System.Drawing.Point(0, 27);
            this.pnlReferences.Name = "pnlReferences";
            this.pnlReferences.Size = new System.Drawing.Size(724, 334);
            this.pnlReferences.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlReferences.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlReferences.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlReferences.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlReferences.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlReferences.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlReferences.Style.GradientAngle = 90;
            this.pnlReferences.TabIndex = 21;
            // 
            // dstvReferenceOptions
            // 
            this.dstvReferenceOptions.Location = new System.Drawing.Point(0, 0);
            this.dstvReferenceOptions.Name = "dstvReferenceOptions";
            this.dstvReferenceOptions.Size = new System.Drawing.Size(365, 328);
            this.dstvReferenceOptions.TabIndex = 0;
            // 
            // tiSymmetries
            // 
            this.tiSymmetries.AttachedControl = this.pnlSymmetries;
            this.tiSymmetries.Name = "tiSymmetries";
            this.tiSymmetries.Text = "tiSymmetries";
            // 
            // pnlSymmetries
            // 
            this.pnlSymmetries.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSymmetries.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlSymmetries.Controls.Add(this.dstvSymmetriesExportOptions);
            this.pnlSymmetries.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlSymmetries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSymmetries.Location = new System.Drawing.Point(0, 27);
            this.pnlSymmetries.Name = "pnlSymmetries";
            this.pnlSymmetries.Size = new System.Drawing.Size(724, 428);
            this.pnlSymmetries.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSymmetries.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSymmetries.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSymmetries.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSymmetries.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSymmetries.Style.GradientAngle = 90;
            this.pnlSymmetries.TabIndex = 34;
            // 
            // dstvSymmetriesExportOptions
            // 
            this.dstvSymmetriesExportOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dstvSymmetriesExportOptions.Location = new System.Drawing.Point(0, 0);
            this.dstvSymmetriesExportOptions.Name = "dstvSymmetriesExportOptions";
            this.dstvSymmetriesExportOptions.Options = null;
            symmetriesControlRow1.AuthorizeNone = true;
            symmetriesControlRow1.AuthorizeRotation = true;
            symmetriesControlRow1.AuthorizeSymmetryX = true;
            symmetriesControlRow1.AuthorizeSymmetryY = true;
            symmetriesControlRow1.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Right;
            symmetriesControlRow2.AuthorizeNone = false;
            symmetriesControlRow2.AuthorizeRotation = true;
            symmetriesControlRow2.AuthorizeSymmetryX = true;
            symmetriesControlRow2.AuthorizeSymmetryY = false;
            symmetriesControlRow2.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Top;
            symmetriesControlRow3.AuthorizeNone = false;
            symmetriesControlRow3.AuthorizeRotation = true;
            symmetriesControlRow3.AuthorizeSymmetryX = true;
            symmetriesControlRow3.AuthorizeSymmetryY = false;
            symmetriesControlRow3.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Left;
            symmetriesControlRow4.AuthorizeNone = true;
            symmetriesControlRow4.AuthorizeRotation = true;
            symmetriesControlRow4.AuthorizeSymmetryX = true;
            symmetriesControlRow4.AuthorizeSymmetryY = true;
            symmetriesControlRow4.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Bottom;
            symmetriesControlRow5.AuthorizeNone = true;
            symmetriesControlRow5.AuthorizeRotation = true;
            symmetriesControlRow5.AuthorizeSymmetryX = true;
            symmetriesControlRow5.AuthorizeSymmetryY = true;
            symmetriesControlRow5.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Web;
            symmetriesControlRow6.AuthorizeNone = true;
            symmetriesControlRow6.AuthorizeRotation = true;
            symmetriesControlRow6.AuthorizeSymmetryX = true;
            symmetriesControlRow6.AuthorizeSymmetryY = true;
            symmetriesControlRow6.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Flange;
            symmetriesControlRow7.AuthorizeNone = false;
            symmetriesControlRow7.AuthorizeRotation = false;
            symmetriesControlRow7.AuthorizeSymmetryX = true;
            symmetriesControlRow7.AuthorizeSymmetryY = true;
            symmetriesControlRow7.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Plate;
            symmetriesControlRow8.AuthorizeNone = false;
            symmetriesControlRow8.AuthorizeRotation = true;
            symmetriesControlRow8.AuthorizeSymmetryX = true;
            symmetriesControlRow8.AuthorizeSymmetryY = false;
            symmetriesControlRow8.ProfileType = ValvoNia.Cad.Cam3D.SectionType.Svg;
            this.dstvSymmetriesExportOptions.Profiles = new ValvoNia.UI.Cad.Controls.SymmetriesExportControl.SymmetriesControlRow[] {
        symmetriesControlRow1,
        symmetriesControlRow2,
        symmetriesControlRow3,
        symmetriesControlRow4,
        symmetriesControlRow5,
        symmetriesControlRow6,
        symmetriesControlRow7,
        symmetriesControlRow8};
            this.dstvSymmetriesExportOptions.Size = new System.Drawing.Size(724, 428);
            this.dstvSymmetriesExportOptions.TabIndex = 0;
            // 
            // tiBars
            // 
            this.tiBars.AttachedControl = this.pnlBars;
            this.tiBars.Name = "tiBars";
            this.tiBars.Text = "tiBars";
            // 
            // pnlBars
            // 
            this.pnlBars.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBars.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlBars.Controls.Add(this.dstvBarHeaderExportOptionsControl);
            this.pnlBars.Controls.Add(this.dstvBarNestingExportOptions);
            this.pnlBars.Controls.Add(this.dstvBarFileExportOptions);
            this.pnlBars.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBars.Location = new System.Drawing.Point(0, 27);
            this.pnlBars.Name = "pnlBars";
            this.pnlBars.Size = new System.Drawing.Size(724, 428);
            this.pnlBars.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBars.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBars.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBars.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBars.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlBars.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBars.Style.GradientAngle = 90;
            this.pnlBars.TabIndex = 14;
            // 
            // dstvBarHeaderExportOptionsControl
            // 
            this.dstvBarHeaderExportOptionsControl.Location = new System.Drawing.Point(359, 239);
            this.dstvBarHeaderExportOptionsControl.Name = "dstvBarHeaderExportOptionsControl";
            this.dstvBarHeaderExportOptionsControl.Size = new System.Drawing.Size(353, 183);
            this.dstvBarHeaderExportOptionsControl.TabIndex = 2;
            // 
            // dstvBarNestingExportOptions
            // 
            this.dstvBarNestingExportOptions.Location = new System.Drawing.Point(363, 6);
            this.dstvBarNestingExportOptions.Name = "dstvBarNestingExportOptions";
            this.dstvBarNestingExportOptions.Size = new System.Drawing.Size(354, 227);
            this.dstvBarNestingExportOptions.TabIndex = 1;
            // 
            // dstvBarFileExportOptions
            // 
            this.dstvBarFileExportOptions.Location = new System.Drawing.Point(3, 6);
            this.dstvBarFileExportOptions.Name = "dstvBarFileExportOptions";
            this.dstvBarFileExportOptions.Size = new System.Drawing.Size(354, 417);
            this.dstvBarFileExportOptions.TabIndex = 0;
            // 
            // tiAutoMark
            // 
            this.tiAutoMark.AttachedControl = this.pnlAutoMark;
            this.tiAutoMark.Name = "tiAutoMark";
            this.tiAutoMark.Text = "tiAutoMark";
            // 
            // pnlAutoMark
            // 
            this.pnlAutoMark.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlAutoMark.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlAutoMark.Controls.Add(this.autoMarkProfileOptions);
            this.pnlAutoMark.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlAutoMark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAutoMark.Location = new System.Drawing.Point(0, 27);
            this.pnlAutoMark.Name = "pnlAutoMark";
            this.pnlAutoMark.Padding = new System.Windows.Forms.Padding(10);
            this.pnlAutoMark.Size = new System.Drawing.Size(724, 428);
            this.pnlAutoMark.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlAutoMark.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlAutoMark.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlAutoMark.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlAutoMark.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlAutoMark.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlAutoMark.Style.GradientAngle = 90;
            this.pnlAutoMark.TabIndex = 66;
            // 
            // autoMarkProfileOptions
            // 
            this.autoMarkProfileOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoMarkProfileOptions.Location = new System.Drawing.Point(10, 10);
            this.autoMarkProfileOptions.Name = "autoMarkProfileOptions";
            this.autoMarkProfileOptions.Size = new System.Drawing.Size(704, 408);
            this.autoMarkProfileOptions.TabIndex = 0;
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(724, 497);
            this.HelpId = 156;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlToolings.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlReferences.ResumeLayout(false);
            this.pnlSymmetries.ResumeLayout(false);
            this.pnlBars.ResumeLayout(false);
            this.pnlAutoMark.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        internal System.Windows.Forms.BindingSource bsOptions;
        internal ValvoNia.UI.Cad.Controls.SymmetriesExportControl dstvSymmetriesExportOptions;
        internal DevComponents.DotNetBar.TabStrip tsOptions;
        internal DevComponents.DotNetBar.TabItem tiOptions;
        internal DevComponents.DotNetBar.PanelEx pnlToolings;
        internal DevComponents.DotNetBar.PanelEx pnlOptions;
        internal DevComponents.DotNetBar.TabItem tiToolings;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvFileExportOptionsControl dstvFileOptions;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvHeaderExportOptionsControl dstvHeaderOptions;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvToolingsExportOptionsControl dstvToolingsOptions;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvBarFileExportOptionsControl dstvBarFileExportOptions;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvReferenceExportOptionsControl dstvReferenceOptions;
        internal DevComponents.DotNetBar.PanelEx pnlBars;
        internal DevComponents.DotNetBar.TabItem tiBars;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvBarNestingExportOptionsControl dstvBarNestingExportOptions;
        internal DevComponents.DotNetBar.PanelEx pnlReferences;
        internal DevComponents.DotNetBar.TabItem tiReferences;
        internal DevComponents.DotNetBar.PanelEx pnlSymmetries;
        internal DevComponents.DotNetBar.TabItem tiSymmetries;
        internal DevComponents.DotNetBar.TabItem tiDrillings;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvDrillingsExportOptionsControl dstvDrillingsExportOptionsControl;
        internal DevComponents.DotNetBar.PanelEx pnlAutoMark;
        internal DevComponents.DotNetBar.TabItem tiAutoMark;
        internal ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions autoMarkProfileOptions;
        internal ElnoRa.Data.Cad.Dstv.Export.DstvBarHeaderExportOptionsControl dstvBarHeaderExportOptionsControl;
        internal ValvoNia.UI.Cad.Controls.NibblingOptionControl nibblingOptionControl;
        internal DevComponents.DotNetBar.TabItem tiNibbling;
        internal ValvoNia.UI.Cad.Controls.Tapping.TappingOptionControl tappingOptionControl;
        internal DevComponents.DotNetBar.TabItem tiTapping;

        #endregion
    }
}
