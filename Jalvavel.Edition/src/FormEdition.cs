/*
 * Designer-built form, derived from FormStandard, that shows two grids. dgvReport is bound through
 * bsReport to ReportCRFull_Row items and fills the main panel. dgvUserGroup is bound through
 * bsUserGroup to UserGroup_Row items and sits in a panel docked at the bottom. InitializeComponent
 * also adds an "Installer CR" item under tsBtnTools and points key field ecCle0 at the UserGroup
 * table's Nom and IdUserGroup columns.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar; 
using Jalvavel.Forms; 
using Jalvavel.Forms.Data; 
using ElnoRa.Data; 
using NormeLin.Plm; 
using NormeLin.Base.UserGroup;
using System.Resources; 
using ValvoNia.Base;
using ValvoNia.UI;
using ElnoRa;
using System.Diagnostics;
using NormeLin;
using VelviLor;

namespace Jalvavel.Edition
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormEdition : FormStandard
    { 
        /// <summary>
        /// Owns bsReport and bsUserGroup, created with it as container, so disposing it releases
        /// both.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its DataSource is the ReportCRFull_Row type, which gives dgvReport its schema but holds
        /// no rows.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsReport;
        internal SP_DataGridView dgvReport;
        /// <summary>
        /// Unlike dgvReport, opens in edit mode; docked at the bottom.
        /// </summary>
        internal SP_DataGridView dgvUserGroup;
        /// <summary>
        /// Its DataSource is the UserGroup_Row type, so dgvUserGroup starts empty.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsUserGroup;
        /// <summary>
        /// Set to manual docking mode, so the DockSite values (Fill for pnlReport, Bottom for
        /// pnlUserGroup) place the panels.
        /// </summary>
        internal ElnoRa.SpDockingExtender spDockingExtender;
        internal PanelEx pnlReport;
        internal PanelEx pnlUserGroup;
        internal ButtonItem btnInstallCR; 

        public FormEdition()
        {
            //This call is required by the Designer.
            InitializeComponent();
        } 
        
        //Form remplace la méthode Dispose pour nettoyer la liste des composants.
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, never from the finalizer path.
            if (disposing)
            {
                // Null only if Dispose runs before InitializeComponent has assigned it.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs last so the base form is torn down after this form's components.
            base.Dispose(disposing);
        } 

        //REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
        //Elle peut être modifiée en utilisant le Concepteur Windows Form.  
        //Ne la modifiez pas en utilisant l'éditeur de code.
        [System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEdition));
            this.pnlUserGroup = new DevComponents.DotNetBar.PanelEx();
            this.dgvUserGroup = new ElnoRa.SP_DataGridView();
            this.bsUserGroup = new System.Windows.Forms.BindingSource(this.components);
            this.pnlReport = new DevComponents.DotNetBar.PanelEx();
            this.dgvReport = new ElnoRa.SP_DataGridView();
            this.bsReport = new System.Windows.Forms.BindingSource(this.components);
            this.spDockingExtender = new ElnoRa.SpDockingExtender();
            this.btnInstallCR = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlUserGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserGroup)).BeginInit();
            this.pnlReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsReport)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnInstallCR});
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle1).StateButton = null;
            // 
            // ecCle1
            // 
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle1).StateButton = null;
            //  
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlReport);
            this.pnlPrincipal.Controls.Add(this.pnlUserGroup);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90; 
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            // 
            // FormEdition
            // 
            this.ActiveKey2 = false;
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            this.HelpId = 233;
            this.Name = "FormEdition";
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "FormEdition";
            // 
            // dockSiteTop
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop)
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null; 
            // 
            // spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom)
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // toolBarDockSiteLeft
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null; 
            // 
            // dockSiteRight
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null; 
            // 
            // toolBarDockSiteRight
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null; 
            // 
            // ecCle0
            // 
            this.ecCle0.AutoCreation = true;
            this.ecCle0.Champ = "Nom";
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            this.ecCle0.Table = "UserGroup";
            this.ecCle0.Titre = "User Group";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null; 
            this.ecCle0.ChampCle = "IdUserGroup";
            // 
            // dgvUserGroup
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUserGroup.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUserGroup.AllowExpandButtons = false;
            this.dgvUserGroup.AllowUserToAddRows = true;
            this.dgvUserGroup.AllowUserToChangeEditGrid = false;
            this.dgvUserGroup.AllowUserToDeleteRows = true;
            this.dgvUserGroup.AllowUserToResizeColumns = true;
            this.dgvUserGroup.AllowUserToResizeRows = false;
            this.dgvUserGroup.AutoGenerateColumns = false; 
            this.dgvUserGroup.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvUserGroup.CanEditGrid = false;
            this.dgvUserGroup.CanShowToolBar = true;
            this.dgvUserGroup.ColumnHeaderVisible = true;
            this.dgvUserGroup.DataMember = ""; 
            this.dgvUserGroup.DataSource = this.bsUserGroup;
            this.dgvUserGroup.Dock = DockStyle.Fill;
            this.dgvUserGroup.EditGrid = true;
            this.dgvUserGroup.EnableButtonNewInBar = true;
            this.dgvUserGroup.EnableButtonSupprInBar = true;
            this.dgvUserGroup.EnableWaitAnim = false; 
            this.dgvUserGroup.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200))))); 
            this.dgvUserGroup.Location = new System.Drawing.Point(0, 0); 
            this.dgvUserGroup.Margin = new System.Windows.Forms.Padding(4); 
            this.spDockingExtender.GetSpDockProperties(this.dgvUserGroup).StateButton = null;
            this.dgvUserGroup.StringAlphaNumeric = true;
            this.dgvUserGroup.SupportFiltering = false;
            this.dgvUserGroup.TabIndex = 28;
            this.dgvUserGroup.TradContext = 0;
            this.dgvUserGroup.VirtualMode = false;
            this.dgvUserGroup.MultiSelect = true;
            this.dgvUserGroup.Name = "dgvUserGroup";
            this.dgvUserGroup.RowHeadersVisible = true;
            this.dgvUserGroup.SaveConfig = true;
            this.dgvUserGroup.ShowColumnContextMenu = true;
            this.dgvUserGroup.ShowToolBar = false;
            this.dgvUserGroup.Size = new System.Drawing.Size(803, 101);
            this.dgvUserGroup.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvUserGroup).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvUserGroup).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvUserGroup).ImageIndex = -1; 
            //
            // bsUserGroup
            this.bsUserGroup.DataSource = typeof(NormeLin.Base.UserGroup.UserGroup_Row); 
            // 
            // pnlUserGroup
            // 
            this.pnlUserGroup.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlUserGroup.ColorSchemeStyle = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.pnlUserGroup.Controls.Add(this.dgvUserGroup);
            this.pnlUserGroup.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlUserGroup.Location = new System.Drawing.Point(38, 173);
            this.pnlUserGroup.Name = "pnlUserGroup";
            this.pnlUserGroup.Size = new System.Drawing.Size(803, 101);
            this.pnlUserGroup.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlUserGroup.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlUserGroup.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlUserGroup.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlUserGroup.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlUserGroup.Style.GradientAngle = 90;
            this.pnlUserGroup.TabIndex = 0;
            this.spDockingExtender.GetSpDockProperties(this.pnlUserGroup).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlUserGroup).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlUserGroup).DockSite = System.Windows.Forms.DockStyle.Bottom;
            this.spDockingExtender.GetSpDockProperties(this.pnlUserGroup).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlUserGroup).StateButton = null; 
            // 
            // dgvReport
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvReport.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvReport.AllowExpandButtons = false;
            this.dgvReport.AllowUserToAddRows = true;
            this.dgvReport.AllowUserToChangeEditGrid = true;
            this.dgvReport.AllowUserToDeleteRows = true;
            this.dgvReport.AllowUserToResizeColumns = true;
            this.dgvReport.AllowUserToResizeRows = false;
            this.dgvReport.AutoGenerateColumns = false; 
            this.dgvReport.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvReport.CanEditGrid = false;
            this.dgvReport.CanShowToolBar = true;
            this.dgvReport.ColumnHeaderVisible = true;
            this.dgvReport.DataMember = "";
            this.dgvReport.DataSource = this.bsReport;
            this.dgvReport.Dock = DockStyle.Fill;
            this.dgvReport.EditGrid = false;
            this.dgvReport.EnableButtonNewInBar = true;
            this.dgvReport.EnableButtonSupprInBar = true;
            this.dgvReport.EnableWaitAnim = false; 
            this.dgvReport.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200))))); 
            this.dgvReport.Location = new System.Drawing.Point(0, 0); 
            this.dgvReport.Margin = new System.Windows.Forms.Padding(4); 
            this.spDockingExtender.GetSpDockProperties(this.dgvReport).StateButton = null;
            this.dgvReport.StringAlphaNumeric = true;
            this.dgvReport.SupportFiltering = false;
            this.dgvReport.TabIndex = 28;
            this.dgvReport.TradContext = 0;
            this.dgvReport.VirtualMode = false;
            this.dgvReport.MultiSelect = true;
            this.dgvReport.Name = "dgvReport";
            this.dgvReport.RowHeadersVisible = true;
            this.dgvReport.SaveConfig = false;
            this.dgvReport.ShowColumnContextMenu = true;
            this.dgvReport.ShowToolBar = false;
            this.dgvReport.Size = new System.Drawing.Size(727, 116);
            this.dgvReport.SortString = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvReport).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvReport).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvReport).ImageIndex = -1;
            //
            // bsReport
            this.bsReport.DataSource = typeof(Jalvavel.Edition.ReportCRFull_Row); 

            // 
            // pnlReport
            // 
            this.pnlReport.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlReport.ColorSchemeStyle = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.pnlReport.Controls.Add(this.dgvReport);
            this.pnlReport.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlReport.Location = new System.Drawing.Point(98, 24);
            this.pnlReport.Name = "pnlReport";
            this.pnlReport.Size = new System.Drawing.Size(727, 116);
            this.pnlReport.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlReport.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlReport.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlReport.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlReport.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlReport.Style.GradientAngle = 90;
            this.pnlReport.TabIndex = 1;
            this.spDockingExtender.GetSpDockProperties(this.pnlReport).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlReport).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlReport).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender.GetSpDockProperties(this.pnlReport).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlReport).StateButton = null; 
            // 
            // spDockingExtender
            // 
            this.spDockingExtender.FormDockingMode = ElnoRa.DockingMode.Manual;
            // 
            // btnInstallCR
            // 
            this.btnInstallCR.Image = ((System.Drawing.Image)(resources.GetObject("btnInstallCR.Image")));
            this.btnInstallCR.Name = "btnInstallCR";
            this.btnInstallCR.Text = "Installer CR";
            // 
            // FormEdition
            // 
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.pnlUserGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserGroup)).EndInit();
            this.pnlReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsReport)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
