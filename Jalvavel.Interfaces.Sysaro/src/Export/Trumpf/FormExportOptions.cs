/*
 * Builds a Windows Forms export options dialog on top of FormBaseExportOptions, laid out as a
 * left-aligned tab strip whose six tabs each show one docked control inside the base form's main
 * panel. The Export tab holds three checkboxes, and the other tabs host the generation, tooling,
 * layer and header option controls and a correspondence grid. The constructor builds all of this
 * through InitializeComponent, and Dispose releases the component container.
 */
using Jalvavel.Forms.Data.Link;
using ElnoRa.Data.Cad.Autocad.Export;
using ValvoNia.Cad.Autocad;

namespace Jalvavel.Interfaces.Sysaro.Export.Trumpf
{
    public class FormExportOptions : FormBaseExportOptions
    {
        /// <summary>
        /// Owns the tab items and the binding source that are created with it, so disposing it also
        /// releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormExportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from the finalizer, so managed components are
            // left alone.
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
        /// The CAM, DXF and XML checkboxes bind their Checked state to these property names on
        /// whatever object this source is given.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsOptions;
        internal DevComponents.DotNetBar.TabStrip tabStrip1;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal DevComponents.DotNetBar.TabItem tiLayers;
        internal DevComponents.DotNetBar.TabItem tiToolings;
        internal ElnoRa.Data.Cad.Autocad.Export.AutocadExportOptionsControl autocadExportOptionsControl;
        internal ElnoRa.Data.Cad.Autocad.Export.AutocadExportToolingOptionsControl autocadExportToolingOptionsControl;
        internal ElnoRa.Data.Cad.Autocad.AutocadLayerOptionControl autocadLayerOptionControl;
        internal ElnoRa.Data.Cad.Autocad.AutocadHeaderOptionControl autocadHeaderOptionControl;
        private DevComponents.DotNetBar.TabItem tiHeaders;
        private DevComponents.DotNetBar.Controls.GroupPanel grpCodeGeneration;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chXml;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chDxf;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chCam;
        internal DevComponents.DotNetBar.TabItem tiExport;
        internal ElnoRa.SP_DataGridView dgvCorrespo;
        internal DevComponents.DotNetBar.TabItem tiCorrespondance;

        //REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        //Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabStrip1 = new DevComponents.DotNetBar.TabStrip();
            this.tiCorrespondance = new DevComponents.DotNetBar.TabItem(this.components);
            this.tiExport = new DevComponents.DotNetBar.TabItem(this.components);
            this.grpCodeGeneration = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chXml = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.chDxf = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chCam = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tiGeneral = new DevComponents.DotNetBar.TabItem(this.components);
            this.autocadExportOptionsControl = new ElnoRa.Data.Cad.Autocad.Export.AutocadExportOptionsControl();
            this.tiToolings = new DevComponents.DotNetBar.TabItem(this.components);
            this.autocadExportToolingOptionsControl = new ElnoRa.Data.Cad.Autocad.Export.AutocadExportToolingOptionsControl();
            this.tiLayers = new DevComponents.DotNetBar.TabItem(this.components);
            this.autocadLayerOptionControl = new ElnoRa.Data.Cad.Autocad.AutocadLayerOptionControl();
            this.tiHeaders = new DevComponents.DotNetBar.TabItem(this.components);
            this.autocadHeaderOptionControl = new ElnoRa.Data.Cad.Autocad.AutocadHeaderOptionControl();
            this.dgvCorrespo = new ElnoRa.SP_DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.grpCodeGeneration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCorrespo)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 407);
            this.stateBar.Size = new System.Drawing.Size(942, 42);
            // 
            // tabStrip1
            // 
            this.tabStrip1.AutoSelectAttachedControl = true;
            this.tabStrip1.CanReorderTabs = true;
            this.tabStrip1.CloseButtonVisible = true;
            this.tabStrip1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabStrip1.ForeColor = System.Drawing.Color.Black;
            this.tabStrip1.Location = new System.Drawing.Point(0, 0);
            this.tabStrip1.Name = "tabStrip1";
            this.tabStrip1.SelectedTab = this.tiCorrespondance;
            this.tabStrip1.Size = new System.Drawing.Size(942, 23);
            this.tabStrip1.Style = DevComponents.DotNetBar.eTabStripStyle.ScrollableOneNote;
            this.tabStrip1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabStrip1.TabIndex = 0;
            this.tabStrip1.Text = "tabStrip1";
            this.tabStrip1.Tabs.Add(this.tiExport);
            this.tabStrip1.Tabs.Add(this.tiGeneral);
            this.tabStrip1.Tabs.Add(this.tiToolings);
            this.tabStrip1.Tabs.Add(this.tiLayers);
            this.tabStrip1.Tabs.Add(this.tiHeaders);
            this.tabStrip1.Tabs.Add(this.tiCorrespondance);
            // 
            // tiCorrespondance
            // 
            this.tiCorrespondance.AttachedControl = this.dgvCorrespo;
            this.tiCorrespondance.Name = "tiCorrespondance";
            this.tiCorrespondance.Text = "Correspondance";
            this.dgvCorrespo.AllowExpandButtons = false;
            this.dgvCorrespo.AllowUserToAddRows = false;
            this.dgvCorrespo.AllowUserToChangeEditGrid = true;
            this.dgvCorrespo.AllowUserToDeleteRows = true;
            this.dgvCorrespo.AllowUserToResizeColumns = true;
            this.dgvCorrespo.AllowUserToResizeRows = false;
            this.dgvCorrespo.AutoGenerateColumns = false;
            this.dgvCorrespo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvCorrespo.CanEditGrid = true;
            this.dgvCorrespo.CanShowToolBar = true;
            this.dgvCorrespo.ColumnHeaderVisible = true;
            this.dgvCorrespo.DataMember = "";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCorrespo.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCorrespo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCorrespo.EditGrid = false;
            this.dgvCorrespo.EnableButtonNewInBar = true;
            this.dgvCorrespo.EnableButtonSupprInBar = true;
            this.dgvCorrespo.EnableWaitAnim = false;
            this.dgvCorrespo.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dgvCorrespo.Location = new System.Drawing.Point(0, 23);
            this.dgvCorrespo.Margin = new System.Windows.Forms.Padding(4);
            this.dgvCorrespo.MultiSelect = false;
            this.dgvCorrespo.Name = "dgvCorrespo";
            this.dgvCorrespo.RowHeadersVisible = true;
            this.dgvCorrespo.SaveConfig = true;
            this.dgvCorrespo.ShowColumnContextMenu = true;
            this.dgvCorrespo.ShowToolBar = false;
            this.dgvCorrespo.Size = new System.Drawing.Size(942, 384);
            this.dgvCorrespo.SortString = null;
            this.dgvCorrespo.StringAlphaNumeric = true;
            this.dgvCorrespo.SupportFiltering = false;
            this.dgvCorrespo.TabIndex = 24;
            this.dgvCorrespo.TradContext = 0;
            this.dgvCorrespo.VirtualMode = false;
            // 
            // tiExport
            // 
            this.tiExport.AttachedControl = this.grpCodeGeneration;
            this.tiExport.Name = "tiExport";
            this.tiExport.Text = "Export";
            // 
            // grpCodeGeneration
            // 
            this.grpCodeGeneration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpCodeGeneration.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpCodeGeneration.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpCodeGeneration.Controls.Add(this.chXml);
            this.grpCodeGeneration.Controls.Add(this.chDxf);
            this.grpCodeGeneration.Controls.Add(this.chCam);
            this.grpCodeGeneration.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpCodeGeneration.Location = new System.Drawing.Point(12, 29);
            this.grpCodeGeneration.Name = "grpCodeGeneration";
            this.grpCodeGeneration.Size = new System.Drawing.Size(200, 112);
            this.grpCodeGeneration.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpCodeGeneration.Style.BackColorGradientAngle = 90;
            this.grpCodeGeneration.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpCodeGeneration.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCodeGeneration.Style.BorderBottomWidth = 1;
            this.grpCodeGeneration.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpCodeGeneration.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCodeGeneration.Style.BorderLeftWidth = 1;
            this.grpCodeGeneration.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCodeGeneration.Style.BorderRightWidth = 1;
            this.grpCodeGeneration.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCodeGeneration.Style.BorderTopWidth = 1;
            this.grpCodeGeneration.Style.CornerDiameter = 4;
            this.grpCodeGeneration.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCodeGeneration.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpCodeGeneration.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpCodeGeneration.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpCodeGeneration.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCodeGeneration.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCodeGeneration.TabIndex = 23;
            this.grpCodeGeneration.Text = "Gestion des fichiers d\'export";
            // 
            // chXml
            // 
            this.chXml.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chXml.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "XML", true));
            this.chXml.Location = new System.Drawing.Point(4, 62);
            this.chXml.Name = "chXml";
            this.chXml.Size = new System.Drawing.Size(100, 23);
            this.chXml.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chXml.TabIndex = 2;
            this.chXml.Text = "Création XML";
            // 
            // chDxf
            // 
            this.chDxf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chDxf.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "DXF", true));
            this.chDxf.Location = new System.Drawing.Point(3, 33);
            this.chDxf.Name = "chDxf";
            this.chDxf.Size = new System.Drawing.Size(100, 23);
            this.chDxf.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chDxf.TabIndex = 1;
            this.chDxf.Text = "Création DXF";
            // 
            // chCam
            // 
            this.chCam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chCam.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "CAM", true));
            this.chCam.Location = new System.Drawing.Point(4, 4);
            this.chCam.Name = "chCam";
            this.chCam.Size = new System.Drawing.Size(100, 23);
            this.chCam.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chCam.TabIndex = 0;
            this.chCam.Text = "Création CAM";
            // 
            // tiGeneral
            // 
            this.tiGeneral.AttachedControl = this.autocadExportOptionsControl;
            this.tiGeneral.Name = "tiGeneral";
            this.tiGeneral.Text = "Génération";
            // 
            // autocadExportOptionsControl
            // 
            this.autocadExportOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autocadExportOptionsControl.Location = new System.Drawing.Point(0, 23);
            this.autocadExportOptionsControl.Name = "autocadExportOptionsControl";
            this.autocadExportOptionsControl.Size = new System.Drawing.Size(942, 384);
            this.autocadExportOptionsControl.TabIndex = 19;
            // 
            // tiToolings
            // 
            this.tiToolings.AttachedControl = this.autocadExportToolingOptionsControl;
            this.tiToolings.Name = "tiToolings";
            this.tiToolings.Text = "Outillage";
            // 
            // autocadExportToolingOptionsControl
            // 
            this.autocadExportToolingOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autocadExportToolingOptionsControl.Location = new System.Drawing.Point(0, 23);
            this.autocadExportToolingOptionsControl.Name = "autocadExportToolingOptionsControl";
            this.autocadExportToolingOptionsControl.Size = new System.Drawing.Size(942, 384);
            this.autocadExportToolingOptionsControl.TabIndex = 20;
            // 
            // tiLayers
            // 
            this.tiLayers.AttachedControl = this.autocadLayerOptionControl;
            this.tiLayers.Name = "tiLayers";
            this.tiLayers.Text = "Calques";
            // 
            // autocadLayerOptionControl
            // 
            this.autocadLayerOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autocadLayerOptionControl.ExportMode = true;
            this.autocadLayerOptionControl.Location = new System.Drawing.Point(0, 23);
            this.autocadLayerOptionControl.Name = "autocadLayerOptionControl";
            this.autocadLayerOptionControl.Size = new System.Drawing.Size(942, 384);
            this.autocadLayerOptionControl.TabIndex = 21;
            this.autocadLayerOptionControl.Toolings = null;
            // 
            // tiHeaders
            // 
            this.tiHeaders.AttachedControl = this.autocadHeaderOptionControl;
            this.tiHeaders.Name = "tiHeaders";
            this.tiHeaders.Text = "En-têtes";
            // 
            // autocadHeaderOptionControl
            // 
            this.autocadHeaderOptionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autocadHeaderOptionControl.Location = new System.Drawing.Point(0, 23);
            this.autocadHeaderOptionControl.Name = "autocadHeaderOptionControl";
            this.autocadHeaderOptionControl.Size = new System.Drawing.Size(942, 384);
            this.autocadHeaderOptionControl.TabIndex = 22;
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(942, 449);
            this.Name = "FormExportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.pnlPrincipal.Controls.Add(this.dgvCorrespo);
            this.pnlPrincipal.Controls.Add(this.grpCodeGeneration);
            this.pnlPrincipal.Controls.Add(this.autocadHeaderOptionControl);
            this.pnlPrincipal.Controls.Add(this.autocadLayerOptionControl);
            this.pnlPrincipal.Controls.Add(this.autocadExportToolingOptionsControl);
            this.pnlPrincipal.Controls.Add(this.autocadExportOptionsControl);
            this.pnlPrincipal.Controls.Add(this.tabStrip1);
            this.pnlPrincipal.Size = new System.Drawing.Size(942, 407);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top)
                        | DevComponents.DotNetBar.eBorderSide.Right)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.grpCodeGeneration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCorrespo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Code généré par le Concepteur Windows Form
    }
}
