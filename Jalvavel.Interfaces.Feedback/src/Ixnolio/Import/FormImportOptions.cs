/*
 * Builds an options dialog whose General tab edits database, workstation and DSTV folder settings
 * through one BindingSource, and whose Options tab hosts a DSTV options control. The binding
 * source is typed to ImportOptions at design time, so the bound fields hold values only after an
 * ImportOptions instance is assigned to it.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data.Cad;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using System.Drawing;
using Binding = System.Windows.Forms.Binding;
using BindingSource = System.Windows.Forms.BindingSource;
using Cursor = System.Windows.Forms.Cursor;
using DataGridViewCellStyle = System.Windows.Forms.DataGridViewCellStyle;
using DataGridViewContentAlignment = System.Windows.Forms.DataGridViewContentAlignment;
using DataGridViewSelectionMode = System.Windows.Forms.DataGridViewSelectionMode;
using DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode;
using DialogResult = System.Windows.Forms.DialogResult;
using DockStyle = System.Windows.Forms.DockStyle;
using Timer = System.Windows.Forms.Timer;

namespace Jalvavel.Interfaces.Feedback.Ixnolio.Import
{
    public class FormImportOptions : FormBaseImportOptions
    {
        #region diaextesta

        public FormImportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Controls

        private IContainer components;
        /// <summary>
        /// Internal so the owning manager can replace the design-time type with a live
        /// ImportOptions instance; each bound control uses OnPropertyChanged, so edits reach that
        /// object as they are made.
        /// </summary>
        internal BindingSource bsOptions;
        private SPTextBox tbWorkstation;
        private LabelX lblWorkstation;
        private SPTextBox tbDatabase;
        private LabelX lblDataBase;
        private PanelEx pnlGeneral;
        private TabItem tiOptions;
        internal DstvOptionsControl dstvOptionsControl;
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        private LabelX lblDstvFolders;
        private PathTextBox ptbDtsvFolders;
        /// <summary>
        /// Bound to MultipleFolders, the same property the folder path box binds, so ticking it
        /// switches that box to multiple-folder mode.
        /// </summary>
        private CheckBoxX cbRecursiveSearch;
        private LabelX lblRecursiceSearch;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.lblDataBase = new DevComponents.DotNetBar.LabelX();
            this.tbDatabase = new ElnoRa.SPTextBox();
            this.lblWorkstation = new DevComponents.DotNetBar.LabelX();
            this.tbWorkstation = new ElnoRa.SPTextBox();
            this.tsGeneral = new DevComponents.DotNetBar.TabStrip();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlGeneral = new DevComponents.DotNetBar.PanelEx();
            this.lblDstvFolders = new DevComponents.DotNetBar.LabelX();
            this.ptbDtsvFolders = new ElnoRa.PathTextBox();
            this.cbRecursiveSearch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblRecursiceSearch = new DevComponents.DotNetBar.LabelX();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.dstvOptionsControl = new ElnoRa.Data.Cad.DstvOptionsControl();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.pnlGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 359);
            this.stateBar.Size = new System.Drawing.Size(586, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dstvOptionsControl);
            this.pnlPrincipal.Controls.Add(this.pnlGeneral);
            this.pnlPrincipal.Controls.Add(this.tsGeneral);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.pnlPrincipal.Size = new System.Drawing.Size(586, 359);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Feedback.Ixnolio.Import.ImportOptions);
            // 
            // lblDataBase
            // 
            this.lblDataBase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDataBase.Location = new System.Drawing.Point(18, 16);
            this.lblDataBase.Name = "lblDataBase";
            this.lblDataBase.Size = new System.Drawing.Size(88, 23);
            this.lblDataBase.TabIndex = 0;
            this.lblDataBase.Text = "Database";
            // 
            // tbDatabase
            // 
            this.tbDatabase.Border.Class = "TextBoxBorder";
            this.tbDatabase.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDatabase.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Database", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbDatabase.DisabledBackColor = System.Drawing.Color.White;
            this.tbDatabase.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbDatabase.FocusHighlightEnabled = true;
            this.tbDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDatabase.Location = new System.Drawing.Point(140, 19);
            this.tbDatabase.Name = "tbDatabase";
            this.tbDatabase.PreventEnterBeep = true;
            this.tbDatabase.Size = new System.Drawing.Size(190, 20);
            this.tbDatabase.TabIndex = 1;
            // 
            // lblWorkstation
            // 
            this.lblWorkstation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWorkstation.Location = new System.Drawing.Point(18, 47);
            this.lblWorkstation.Name = "lblWorkstation";
            this.lblWorkstation.Size = new System.Drawing.Size(88, 23);
            this.lblWorkstation.TabIndex = 2;
            this.lblWorkstation.Text = "Workstation";
            // 
            // tbWorkstation
            // 
            this.tbWorkstation.Border.Class = "TextBoxBorder";
            this.tbWorkstation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbWorkstation.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Workstation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbWorkstation.DisabledBackColor = System.Drawing.Color.White;
            this.tbWorkstation.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbWorkstation.FocusHighlightEnabled = true;
            this.tbWorkstation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWorkstation.Location = new System.Drawing.Point(140, 50);
            this.tbWorkstation.Name = "tbWorkstation";
            this.tbWorkstation.PreventEnterBeep = true;
            this.tbWorkstation.Size = new System.Drawing.Size(190, 20);
            this.tbWorkstation.TabIndex = 3;
            // 
            // tsGeneral
            // 
            this.tsGeneral.AutoSelectAttachedControl = true;
            this.tsGeneral.CanReorderTabs = true;
            this.tsGeneral.CloseButtonVisible = true;
            this.tsGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsGeneral.ForeColor = System.Drawing.Color.Black;
            this.tsGeneral.Location = new System.Drawing.Point(20, 20);
            this.tsGeneral.Name = "tsGeneral";
            this.tsGeneral.SelectedTab = this.tiGeneral;
            this.tsGeneral.Size = new System.Drawing.Size(546, 27);
            this.tsGeneral.Style = DevComponents.DotNetBar.eTabStripStyle.Office2010Backstage;
            this.tsGeneral.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tsGeneral.TabIndex = 4;
            this.tsGeneral.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsGeneral.Tabs.Add(this.tiGeneral);
            this.tsGeneral.Tabs.Add(this.tiOptions);
            this.tsGeneral.Text = "tabStrip1";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.pnlGeneral;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "General";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGeneral.Controls.Add(this.lblDstvFolders);
            this.pnlGeneral.Controls.Add(this.ptbDtsvFolders);
            this.pnlGeneral.Controls.Add(this.cbRecursiveSearch);
            this.pnlGeneral.Controls.Add(this.lblRecursiceSearch);
            this.pnlGeneral.Controls.Add(this.lblDataBase);
            this.pnlGeneral.Controls.Add(this.tbDatabase);
            this.pnlGeneral.Controls.Add(this.tbWorkstation);
            this.pnlGeneral.Controls.Add(this.lblWorkstation);
            this.pnlGeneral.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(20, 47);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(546, 292);
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGeneral.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlGeneral.Style.GradientAngle = 90;
            this.pnlGeneral.TabIndex = 5;
            // 
            // lblDstvFolders
            // 
            this.lblDstvFolders.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDstvFolders.Location = new System.Drawing.Point(18, 112);
            this.lblDstvFolders.Name = "lblDstvFolders";
            this.lblDstvFolders.Size = new System.Drawing.Size(88, 23);
            this.lblDstvFolders.TabIndex = 7;
            this.lblDstvFolders.Text = "DSTV Folders";
            // 
            // ptbDtsvFolders
            // 
            this.ptbDtsvFolders.BackgroundStyle.Class = "TextBoxBorder";
            this.ptbDtsvFolders.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ptbDtsvFolders.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "DstvFolders", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ptbDtsvFolders.DataBindings.Add(new System.Windows.Forms.Binding("MultipleFolders", this.bsOptions, "MultipleFolders", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ptbDtsvFolders.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ptbDtsvFolders.Location = new System.Drawing.Point(140, 115);
            this.ptbDtsvFolders.MandatoryField = false;
            this.ptbDtsvFolders.Name = "ptbDtsvFolders";
            this.ptbDtsvFolders.ShowNewFolderButton = false;
            this.ptbDtsvFolders.Size = new System.Drawing.Size(331, 19);
            this.ptbDtsvFolders.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ptbDtsvFolders.TabIndex = 6;
            this.ptbDtsvFolders.Text = "";
            // 
            // cbRecursiveSearch
            // 
            this.cbRecursiveSearch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRecursiveSearch.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "MultipleFolders", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbRecursiveSearch.Location = new System.Drawing.Point(140, 81);
            this.cbRecursiveSearch.Name = "cbRecursiveSearch";
            this.cbRecursiveSearch.Size = new System.Drawing.Size(13, 23);
            this.cbRecursiveSearch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbRecursiveSearch.TabIndex = 5;
            // 
            // lblRecursiceSearch
            // 
            this.lblRecursiceSearch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRecursiceSearch.Location = new System.Drawing.Point(18, 80);
            this.lblRecursiceSearch.Name = "lblRecursiceSearch";
            this.lblRecursiceSearch.Size = new System.Drawing.Size(88, 23);
            this.lblRecursiceSearch.TabIndex = 4;
            this.lblRecursiceSearch.Text = "Recursice Search";
            // 
            // tiOptions
            // 
            this.tiOptions.AttachedControl = this.dstvOptionsControl;
            this.tiOptions.Name = "tiOptions";
            this.tiOptions.Text = "Options";
            // 
            // dstvOptionsControl
            // 
            this.dstvOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dstvOptionsControl.IsTransparent = true;
            this.dstvOptionsControl.Location = new System.Drawing.Point(20, 47);
            this.dstvOptionsControl.MinimumSize = new System.Drawing.Size(270, 70);
            this.dstvOptionsControl.Name = "dstvOptionsControl";
            this.dstvOptionsControl.Size = new System.Drawing.Size(546, 292);
            this.dstvOptionsControl.TabIndex = 13;
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(586, 401);
            this.HelpId = 149;
            this.Name = "FormImportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.pnlGeneral.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Controls

    }
}
