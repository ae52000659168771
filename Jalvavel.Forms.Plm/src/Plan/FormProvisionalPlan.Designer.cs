namespace Jalvavel.Forms.Plm.Plan
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed partial class FormProvisionalPlan
    {
        internal DevComponents.DotNetBar.ButtonItem btnPlanningProjectBuilder;
        public DevComponents.DotNetBar.ButtonItem btnCopyPlP;
        internal DevComponents.DotNetBar.ButtonItem btnBuildScheduledTask;
        internal DevComponents.DotNetBar.ButtonItem btnDrawing;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProvisionalPlan));
            this.btnPlanningProjectBuilder = new DevComponents.DotNetBar.ButtonItem();
            this.btnCopyPlP = new DevComponents.DotNetBar.ButtonItem();
            this.btnBuildScheduledTask = new DevComponents.DotNetBar.ButtonItem();
            this.btnDrawing = new DevComponents.DotNetBar.ButtonItem();
            this.pnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProject)).BeginInit();
            this.pnlGant.SuspendLayout();
            this.pnlPert.SuspendLayout();
            this.pnlProjectList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPlanningProjectTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbPlP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).ShareMode = ElnoRa.AutoDocShareMode.ByName;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).StateButton = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlGeneral).Title = "Production planifiée";
            this.pnlGeneral.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGeneral.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlGeneral.Style.Border = DevComponents.DotNetBar.eBorderType.Single;
            this.pnlGeneral.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlGeneral.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlGeneral.Style.GradientAngle = 90;
            // 
            // timeLineViewToolBar
            // 
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.timeLineViewToolBar).StateButton = null;
            // 
            // dgvProject
            // 
            this.spDockingExtender.GetSpDockProperties(this.dgvProject).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dgvProject).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dgvProject).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dgvProject).StateButton = null;
            // 
            // pnlGant
            // 
            this.spDockingExtender.GetSpDockProperties(this.pnlGant).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlGant).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlGant).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlGant).StateButton = null;
            this.pnlGant.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGant.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlGant.Style.Border = DevComponents.DotNetBar.eBorderType.Single;
            this.pnlGant.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlGant.Style.GradientAngle = 90;
            // 
            // pnlPert
            // 
            this.spDockingExtender.GetSpDockProperties(this.pnlPert).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPert).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPert).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPert).StateButton = null;
            this.pnlPert.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPert.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlPert.Style.Border = DevComponents.DotNetBar.eBorderType.Single;
            this.pnlPert.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlPert.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlPert.Style.GradientAngle = 90;
            // 
            // pnlProjectList
            // 
            this.spDockingExtender.GetSpDockProperties(this.pnlProjectList).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlProjectList).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlProjectList).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlProjectList).StateButton = null;
            this.pnlProjectList.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlProjectList.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlProjectList.Style.Border = DevComponents.DotNetBar.eBorderType.Single;
            this.pnlProjectList.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.pnlProjectList.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlProjectList.Style.GradientAngle = 90;
            // 
            // tabStrip
            // 
            this.spDockingExtender.GetSpDockProperties(this.tabStrip).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tabStrip).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tabStrip).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tabStrip).StateButton = null;
            // 
            // taskEditor
            // 
            this.spDockingExtender.GetSpDockProperties(this.taskEditor).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.taskEditor).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.taskEditor).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.taskEditor).StateButton = null;
            // 
            // CmbPlP
            // 
            this.spDockingExtender.GetSpDockProperties(this.CmbPlP).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.CmbPlP).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.CmbPlP).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.CmbPlP).StateButton = null;
            // 
            // cmBtnPlP
            // 
            this.cmBtnPlP.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCopyPlP});
            // 
            // tsButtonBar
            // 
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(746, 30);
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.Single;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlRecherche.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.Single;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnPlanningProjectBuilder,
            this.btnBuildScheduledTask,
            this.btnDrawing});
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
            // dockSiteTop
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteLeft
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // ecCle0
            // 
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            // 
            // btnPlanningProjectBuilder
            // 
            this.btnPlanningProjectBuilder.Category = "Autre";
            this.btnPlanningProjectBuilder.Icon = ((System.Drawing.Icon)(resources.GetObject("btnPlanningProjectBuilder.Icon")));
            this.btnPlanningProjectBuilder.Name = "btnPlanningProjectBuilder";
            this.btnPlanningProjectBuilder.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlT);
            this.btnPlanningProjectBuilder.Text = "Planning projet";
            this.btnPlanningProjectBuilder.Tooltip = "Cliquer pour ouvrir le tableau du planning projet.";
            // 
            // btnCopyPlP
            // 
            this.btnCopyPlP.AlternateShortCutText = "Ctrl+C";
            this.btnCopyPlP.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCopyPlP.Icon")));
            this.btnCopyPlP.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnCopyPlP.Name = "btnCopyPlP";
            this.btnCopyPlP.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.btnCopyPlP.Text = "Copie planning projet";
            // 
            // btnBuildScheduledTask
            // 
            this.btnBuildScheduledTask.Category = "Autre";
            this.btnBuildScheduledTask.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBuildScheduledTask.Icon")));
            this.btnBuildScheduledTask.Name = "btnBuildScheduledTask";
            this.btnBuildScheduledTask.Text = "Création des tâches planifiées";
            // 
            // btnDrawing
            // 
            this.btnDrawing.Category = "Autre";
            this.btnDrawing.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDrawing.Icon")));
            this.btnDrawing.Name = "btnDrawing";
            this.btnDrawing.Text = "Dessin du planning";
            // 
            // FormProvisionalPlan
            // 
            this.HelpId = 134;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPlanned";
            this.spDockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.spDockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.spDockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.spDockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Planifié";
            this.pnlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeLineViewToolBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProject)).EndInit();
            this.pnlGant.ResumeLayout(false);
            this.pnlPert.ResumeLayout(false);
            this.pnlProjectList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPlanningProjectTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbPlP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
