/*
 * Builds an import options dialog whose four tab pages are switched by a tab strip inside the
 * inherited main panel. The option controls bind through bsOptions to properties of an
 * ImportOptions object. The attribute grid binds through bsUda to that object's Udas list, so both
 * follow whichever ImportOptions is current.
 */
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using Jalvavel.Forms.Data.Link;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Step
{
    public class FormImportOptions : FormBaseImportOptions
    {
        public FormImportOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposing the container also disposes the tab items and binding sources that were
        /// created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        //Remarque : la procédure suivante est requise par le Concepteur Windows Form
        //Elle1 peut être modifiée en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.TabStrip ts;
        internal DevComponents.DotNetBar.TabItem tiOptions;
        /// <summary>
        /// Starts hidden, so the debug page cannot be reached from the tab strip unless Visible is
        /// turned on.
        /// </summary>
        internal DevComponents.DotNetBar.TabItem tiDebug;
        internal DevComponents.DotNetBar.PanelEx pnlUDA;
        private DevComponents.DotNetBar.PanelEx pnlDebug;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        internal DevComponents.DotNetBar.Controls.CheckBoxX cbShowFormImport;
        internal DevComponents.DotNetBar.PanelEx pnlOptions;
        internal ElnoRa.UnitPicker upImportUnit;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxDebugMode;
        internal ElnoRa.Data.Cad.Step.Import.StepImportOptionsControl stepImportOptionsControl;
        internal BindingSource bsOptions;
        private DevComponents.DotNetBar.TabItem tabItem1;
        internal ElnoRa.Data.Cad.Step.Import.IgnoredBlockControl ignoredBlockControl;
        private DevComponents.DotNetBar.TabItem tiUda;
        internal ElnoRa.SP_DataGridView dgvUDA;
        /// <summary>
        /// Reads the Udas member of bsOptions, so changing the options object refreshes the grid.
        /// </summary>
        internal BindingSource bsUda;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.ts = new DevComponents.DotNetBar.TabStrip();
            this.tiOptions = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlOptions = new DevComponents.DotNetBar.PanelEx();
            this.stepImportOptionsControl = new ElnoRa.Data.Cad.Step.Import.StepImportOptionsControl();
            this.upImportUnit = new ElnoRa.UnitPicker();
            this.cbShowFormImport = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.ignoredBlockControl = new ElnoRa.Data.Cad.Step.Import.IgnoredBlockControl();
            this.tiUda = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlUDA = new DevComponents.DotNetBar.PanelEx();
            this.dgvUDA = new ElnoRa.SP_DataGridView();
            this.tiDebug = new DevComponents.DotNetBar.TabItem(this.components);
            this.pnlDebug = new DevComponents.DotNetBar.PanelEx();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbxDebugMode = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsUda = new System.Windows.Forms.BindingSource(this.components);
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.pnlUDA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUDA)).BeginInit();
            this.pnlDebug.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsUda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 381);
            this.stateBar.Size = new System.Drawing.Size(473, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlUDA);
            this.pnlPrincipal.Controls.Add(this.ignoredBlockControl);
            this.pnlPrincipal.Controls.Add(this.pnlOptions);
            this.pnlPrincipal.Controls.Add(this.pnlDebug);
            this.pnlPrincipal.Controls.Add(this.ts);
            this.pnlPrincipal.Size = new System.Drawing.Size(473, 381);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // ts
            // 
            this.ts.AutoSelectAttachedControl = true;
            this.ts.CanReorderTabs = false;
            this.ts.CloseButtonVisible = false;
            this.ts.Dock = System.Windows.Forms.DockStyle.Top;
            this.ts.ForeColor = System.Drawing.Color.Black;
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.SelectedTab = this.tiOptions;
            this.ts.Size = new System.Drawing.Size(473, 27);
            this.ts.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.ts.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.ts.TabIndex = 3;
            this.ts.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.ts.Tabs.Add(this.tiOptions);
            this.ts.Tabs.Add(this.tabItem1);
            this.ts.Tabs.Add(this.tiUda);
            this.ts.Tabs.Add(this.tiDebug);
            this.ts.Text = "reaTabStrip1";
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
            this.pnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlOptions.Controls.Add(this.stepImportOptionsControl);
            this.pnlOptions.Controls.Add(this.cbShowFormImport);
            this.pnlOptions.Controls.Add(this.upImportUnit);
            this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(0, 27);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(473, 354);
            this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlOptions.Style.GradientAngle = 90;
            this.pnlOptions.TabIndex = 29;
            // 
            // stepImportOptionsControl
            // 
            this.stepImportOptionsControl.DataBindings.Add(new System.Windows.Forms.Binding("StepImportControlOptions", this.bsOptions, "StepImportControlOptions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.stepImportOptionsControl.Location = new System.Drawing.Point(12, 75);
            this.stepImportOptionsControl.Name = "stepImportOptionsControl";
            this.stepImportOptionsControl.Size = new System.Drawing.Size(368, 273);
            this.stepImportOptionsControl.TabIndex = 5;
            this.stepImportOptionsControl.Unite = ValvoNia.Base.Enums.Unite.Unknown;
            // 
            // upImportUnit
            // 
            this.upImportUnit.Location = new System.Drawing.Point(196, 6);
            this.upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
            this.upImportUnit.Name = "upImportUnit";
            this.upImportUnit.SP_Type = ValvoNia.Base.Enums.MeasurementType.Undefined;
            this.upImportUnit.SP_Unite = ValvoNia.Base.Enums.Unite.Unknown;
            this.upImportUnit.SP_UniteObject = 0;
            this.upImportUnit.Size = new System.Drawing.Size(250, 20);
            this.upImportUnit.TabIndex = 1;
            this.upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_UniteObject", this.bsOptions, "ImportUnite", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // 
            // cbShowFormImport
            // 
            this.cbShowFormImport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbShowFormImport.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "ShowOptionsOnImport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbShowFormImport.Location = new System.Drawing.Point(12, 46);
            this.cbShowFormImport.Name = "cbShowFormImport";
            this.cbShowFormImport.Size = new System.Drawing.Size(244, 23);
            this.cbShowFormImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbShowFormImport.TabIndex = 2;
            this.cbShowFormImport.Text = "Afficher cette fenêtre à l\'import";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.ignoredBlockControl;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "Ignorer ces blocs à l\'import";
            // 
            // ignoredBlockControl
            // 
            this.ignoredBlockControl.BlockOptions = null;
            this.ignoredBlockControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ignoredBlockControl.Location = new System.Drawing.Point(0, 27);
            this.ignoredBlockControl.Name = "ignoredBlockControl";
            this.ignoredBlockControl.Size = new System.Drawing.Size(473, 354);
            this.ignoredBlockControl.TabIndex = 36;
            // 
            // tiUda
            // 
            this.tiUda.AttachedControl = this.pnlUDA;
            this.tiUda.Name = "tiUda";
            this.tiUda.Text = "Par défaut, choississez des attributs formateur à ajouter à votre objet importé";
            // 
            // pnlUDA
            // 
            this.pnlUDA.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlUDA.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlUDA.Controls.Add(this.dgvUDA);
            this.pnlUDA.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlUDA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUDA.Location = new System.Drawing.Point(0, 27);
            this.pnlUDA.Name = "pnlUDA";
            this.pnlUDA.Size = new System.Drawing.Size(473, 354);
            this.pnlUDA.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlUDA.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlUDA.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlUDA.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlUDA.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlUDA.Style.GradientAngle = 90;
            this.pnlUDA.TabIndex = 43;
            // 
            // dgvUDA
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.dgvUDA.Size = new System.Drawing.Size(473, 354);
            this.dgvUDA.SortString = null;
            this.dgvUDA.StringAlphaNumeric = true;
            this.dgvUDA.SupportFiltering = false;
            this.dgvUDA.SupportMove = false;
            this.dgvUDA.TabIndex = 1;
            this.dgvUDA.TradContext = 0;
            this.dgvUDA.CanShowToolBar = true;
            this.dgvUDA.VirtualMode = false;
            this.dgvUDA.AllowExpandButtons = false;
            this.dgvUDA.AllowUserToAddRows = true;
            this.dgvUDA.AllowUserToChangeEditGrid = true;
            this.dgvUDA.AllowUserToDeleteRows = true;
            this.dgvUDA.AllowUserToResizeColumns = true;
            this.dgvUDA.AllowUserToResizeRows = true;
            this.dgvUDA.AutoGenerateColumns = false;
            this.dgvUDA.BackgroundColor = System.Drawing.Color.White;
            this.dgvUDA.CanEditGrid = true;
            this.dgvUDA.ColumnHeaderVisible = true;
            this.dgvUDA.DataSource = this.bsUda;
            this.dgvUDA.DataMember = "";
            // 
            // tiDebug
            // 
            this.tiDebug.AttachedControl = this.pnlDebug;
            this.tiDebug.Name = "tiDebug";
            this.tiDebug.Text = "Debug";
            this.tiDebug.Visible = false;
            // 
            // pnlDebug
            // 
            this.pnlDebug.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDebug.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDebug.Controls.Add(this.groupPanel1);
            this.pnlDebug.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDebug.Location = new System.Drawing.Point(0, 27);
            this.pnlDebug.Name = "pnlDebug";
            this.pnlDebug.Size = new System.Drawing.Size(473, 354);
            this.pnlDebug.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDebug.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDebug.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDebug.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDebug.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlDebug.Style.GradientAngle = 90;
            this.pnlDebug.TabIndex = 25;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            // 
            // 
            // 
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
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.cbxDebugMode);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(12, 6);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(449, 124);
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 23;
            this.groupPanel1.Text = "Options";
            // 
            // cbxDebugMode
            // 
            this.cbxDebugMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxDebugMode.Location = new System.Drawing.Point(3, 23);
            this.cbxDebugMode.Name = "cbxDebugMode";
            this.cbxDebugMode.Size = new System.Drawing.Size(266, 23);
            this.cbxDebugMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxDebugMode.TabIndex = 22;
            this.cbxDebugMode.Text = "Enregistrer la solution pour deboger";
            // 
            // bsUda
            // 
            this.bsUda.DataMember = "Udas";
            this.bsUda.DataSource = this.bsOptions;
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Step.ImportOptions);
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(473, 423);
            this.Name = "FormImportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            this.pnlUDA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUDA)).EndInit();
            this.pnlDebug.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsUda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion
    }
}
