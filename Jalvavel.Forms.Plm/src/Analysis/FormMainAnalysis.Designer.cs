using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Analysis
{
    [DesignTimeVisible(false)]
    public class FormMainAnalysis : Jalvavel.Forms.Data.FormStandard
    {
        internal DevComponents.DotNetBar.ButtonItem btnAddDefaultDashboard;
        internal DevComponents.DotNetBar.ButtonItem btnExport;
        internal DevComponents.DotNetBar.ButtonItem btnImport;
        internal DevComponents.DotNetBar.ButtonItem btnEdition;
        internal DevComponents.DotNetBar.ButtonItem btnRefresh;
        internal DevComponents.DotNetBar.ButtonItem btnAlarms;
        internal DevComponents.DotNetBar.ButtonItem btnWorkstationsFbk;
        internal ElnoRa.Data.Alridex.Dashboard.DashboardManagerControl dashboardManagerControl;
        internal DevComponents.DotNetBar.ButtonItem btnWorkstationLoad;
        internal DevComponents.DotNetBar.ButtonItem btnStockTracking;
        internal DevComponents.DotNetBar.ButtonItem btnProductionFeedback;
        internal DevComponents.DotNetBar.ButtonItem btnProjectAnalysis;
        internal DevComponents.DotNetBar.ButtonItem btnSuiviStock;
        internal DevComponents.DotNetBar.ButtonItem btnEmployeeFbk;
        internal DevComponents.DotNetBar.ButtonItem btnEmployeeGantt;
        internal DevComponents.DotNetBar.ButtonItem btnExpeditions;
        internal DevComponents.DotNetBar.ButtonItem btnBundleTracking;
        internal DevComponents.DotNetBar.ButtonItem btnWorkshopBackup;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormMainAnalysis()
        {
            InitializeComponent();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainAnalysis));
            this.btnExport = new DevComponents.DotNetBar.ButtonItem();
            this.btnImport = new DevComponents.DotNetBar.ButtonItem();
            this.btnEdition = new DevComponents.DotNetBar.ButtonItem();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.btnAlarms = new DevComponents.DotNetBar.ButtonItem();
            this.btnWorkstationsFbk = new DevComponents.DotNetBar.ButtonItem();
            this.dashboardManagerControl = new ElnoRa.Data.Alridex.Dashboard.DashboardManagerControl();
            this.btnWorkstationLoad = new DevComponents.DotNetBar.ButtonItem();
            this.btnStockTracking = new DevComponents.DotNetBar.ButtonItem();
            this.btnProductionFeedback = new DevComponents.DotNetBar.ButtonItem();
            this.btnProjectAnalysis = new DevComponents.DotNetBar.ButtonItem();
            this.btnSuiviStock = new DevComponents.DotNetBar.ButtonItem();
            this.btnEmployeeFbk = new DevComponents.DotNetBar.ButtonItem();
            this.btnEmployeeGantt = new DevComponents.DotNetBar.ButtonItem();
            this.btnExpeditions = new DevComponents.DotNetBar.ButtonItem();
            this.btnBundleTracking = new DevComponents.DotNetBar.ButtonItem();
            this.btnWorkshopBackup = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(928, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 452);
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(928, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 452);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 452);
            this.dockSiteBottom.Size = new System.Drawing.Size(928, 0);
            // 
            // tsButtonBar
            // 
           
            this.tsButtonBar.Size = new System.Drawing.Size(928, 43);
          
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.dashboardManagerControl);
         
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(928, 409);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            
            // 
            // lblCle0
            // 
            
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblCle1
            // 
         
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tsBtnTools
            // 
         
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnProjectAnalysis,
            this.btnAlarms,
            this.btnWorkstationLoad,
            this.btnWorkstationsFbk,
            this.btnProductionFeedback,
            this.btnStockTracking,
            this.btnSuiviStock,
            this.btnBundleTracking,
            this.btnEmployeeFbk,
            this.btnEmployeeGantt,
            this.btnExpeditions,
            this.btnExport,
            this.btnImport,
            this.btnEdition,
            this.btnRefresh,
            this.btnWorkshopBackup});
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 452);
            // 
            // toolBarDockSiteRight
            // 
           
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(928, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 452);
            // 
            // toolBarDockSiteTop
            // 
           
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(928, 0);
            // 
            // toolBarDockSiteBottom
            // 
         
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 452);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(928, 0);
      
            // 
            // dashboardManagerControl
            // 
            this.dashboardManagerControl.Dock = System.Windows.Forms.DockStyle.Fill;
          
            this.dashboardManagerControl.Location = new System.Drawing.Point(1, 1);
            this.dashboardManagerControl.Name = "dashboardManagerControl";
            this.dashboardManagerControl.Size = new System.Drawing.Size(926, 407);
            this.dashboardManagerControl.TabIndex = 1;
            // 
            // btnExport
            // 
            this.btnExport.Category = "Tools";
            this.btnExport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExport.Icon")));
            this.btnExport.Name = "btnExport";
            this.btnExport.Text = "Export";
            this.btnExport.BeginGroup = true;
         
            // 
            // btnImport
            // 
            this.btnImport.Category = "Tools";
            this.btnImport.Icon = ((System.Drawing.Icon)(resources.GetObject("btnImport.Icon")));
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = "Import";
         
            // 
            // btnEdition
            // 
            this.btnEdition.Category = "Tools";
            this.btnEdition.GlobalItem = false;
            this.btnEdition.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEdition.Icon")));
            this.btnEdition.Name = "btnEdition";
            this.btnEdition.Text = "Edition";
           
            // 
            // btnRefresh
            // 
            this.btnRefresh.Category = "Tools";
            this.btnRefresh.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRefresh.Icon")));
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
           
            this.btnRefresh.Text = "Refresh";
        
            // 
            // btnAlarms
            // 
            this.btnAlarms.BeginGroup = true;
            this.btnAlarms.Category = "GanttChart";
            this.btnAlarms.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAlarms.Icon")));
            this.btnAlarms.Name = "btnAlarms";

            this.btnAlarms.Text = "Alarms";
            // 
            // btnWorkstationsFbk
            // 
            this.btnWorkstationsFbk.Category = "GanttChart";
            this.btnWorkstationsFbk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnWorkstationsFbk.Icon")));
            this.btnWorkstationsFbk.Name = "btnWorkstationsFbk";

            this.btnWorkstationsFbk.Text = "W/St Feedback";
            // 
            // btnWorkstationLoad
            // 
            this.btnWorkstationLoad.BeginGroup = true;
            this.btnWorkstationLoad.Category = "GanttChart";
            this.btnWorkstationLoad.Icon = ((System.Drawing.Icon)(resources.GetObject("btnWorkstationLoad.Icon")));
            this.btnWorkstationLoad.Name = "btnWorkstationLoad";
          
            this.btnWorkstationLoad.Text = "W/St Load";
            // 
            // btnStockTracking
            // 
            this.btnStockTracking.BeginGroup = true;
            this.btnStockTracking.Category = "Sheet";
            this.btnStockTracking.Icon = ((System.Drawing.Icon)(resources.GetObject("btnStockTracking.Icon")));
            this.btnStockTracking.Name = "btnStockTracking";

            this.btnStockTracking.Text = "Sheet Tracking";
            // 
            // btnProductionFeedback
            // 
            this.btnProductionFeedback.Category = "GanttChart";
            this.btnProductionFeedback.Icon = ((System.Drawing.Icon)(resources.GetObject("btnProductionFeedback.Icon")));
            this.btnProductionFeedback.Name = "btnProductionFeedback";
           
            this.btnProductionFeedback.Text = "Gantt Feedback";
            // 
            // btnProjectAnalysis
            // 
            this.btnProjectAnalysis.Category = "GanttChart";
            this.btnProjectAnalysis.Icon = ((System.Drawing.Icon)(resources.GetObject("btnProjectAnalysis.Icon")));
            this.btnProjectAnalysis.Name = "btnProjectAnalysis";
            
            this.btnProjectAnalysis.Text = "Gantt Code review";
            // 
            // btnSuiviStock
            // 
            this.btnSuiviStock.Category = "Sheet";
            this.btnSuiviStock.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSuiviStock.Icon")));
            this.btnSuiviStock.Name = "btnSuiviStock";
           
            this.btnSuiviStock.Text = "Sheet Monitoring";
            // 
            // btnEmployeeFbk
            // 
            this.btnEmployeeFbk.BeginGroup = true;
            this.btnEmployeeFbk.Category = "Employee";
            this.btnEmployeeFbk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEmployeeFbk.Icon")));
            this.btnEmployeeFbk.Name = "btnEmployeeFbk";
           
            this.btnEmployeeFbk.Text = "Feedback";
            // 
            // btnEmployeeGantt
            // 
            this.btnEmployeeGantt.Category = "Employee";
            this.btnEmployeeGantt.Icon = ((System.Drawing.Icon)(resources.GetObject("btnEmployeeGantt.Icon")));
            this.btnEmployeeGantt.Name = "btnEmployeeGantt";
            this.btnEmployeeGantt.Text = "Planning";
            // 
            // btnExpeditions
            // 
            this.btnExpeditions.BeginGroup = true;
            this.btnExpeditions.Category = "GanttChart";
            this.btnExpeditions.Icon = ((System.Drawing.Icon)(resources.GetObject("btnExpeditions.Icon")));
            this.btnExpeditions.Name = "btnExpeditions";
            this.btnExpeditions.Text = "Expeditions";
         
            // 
            // btnBundleTracking
            // 
            this.btnBundleTracking.Category = "Sheet";
            this.btnBundleTracking.Icon = ((System.Drawing.Icon)(resources.GetObject("btnBundleTracking.Icon")));
            this.btnBundleTracking.Name = "btnBundleTracking";
            this.btnBundleTracking.Text = "Bundle Tracking";
    
            // 
            // btnWorkshopBackup
            // 
            this.btnWorkshopBackup.BeginGroup = true;
            this.btnWorkshopBackup.Category = "Tools";
            this.btnWorkshopBackup.Icon = ((System.Drawing.Icon)(resources.GetObject("btnWorkshopBackup.Icon")));
            this.btnWorkshopBackup.Name = "btnWorkshopBackup";
            this.btnWorkshopBackup.Text = "Workshop Backup";
         
            // 
            // FormMainAnalysis
            // 
            this.ActiveKey2 = false;
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.HelpId = 41;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(730, 417);
            this.Name = "FormMainAnalysis";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Visible;
            this.Size = new System.Drawing.Size(928, 452);
            this.Titre = "Analysis";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
