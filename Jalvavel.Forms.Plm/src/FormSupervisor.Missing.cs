// The supervisor's form, which no part holds: written from its manager (FormSupervisorManager's pieces, its Extensions
// piece and ZentavelWorkflowManager), with only the controls the manager reads: the main tab strip (workload and bookmark
// tabs) with the workflow buttons, the bookmark grid and its image list, the entity tabs (parts, bars, bundles) with the
// part grid and the two nesting trees, the process and workstation-info panels, the 2D preview, the dock layout
// SupervisorLayout, the workload grid, the load worker and the binding sources.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Production;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Production;

namespace Jalvavel.Forms.Plm
{
    [DesignTimeVisible(false)]
    public class FormSupervisor : FormWorkflowBase
    {
        internal SupervisorLayout supervisorLayout;
        internal SpTabStrip tsMain;
        internal ButtonLevel btnWorkload;
        internal ButtonLevel btnBookmark;
        internal SuperGridControl sgBookmark;
        internal ImageList ilBookmarkGrid;
        internal ButtonItem cmBtnBookmark;
        internal ButtonItem btnRefresh;
        internal ButtonItem btnUnlock;
        internal ButtonItem btnSupervisorWeb;
        internal SupervisorGridControl supervisorGridControl1;
        internal ButtonItem btnShowPreview;
        internal ButtonItem btnFabError;
        internal ButtonItem btnLinearNesting;
        internal ButtonItem btnPlateNesting;
        internal ButtonItem btnSimulation;
        internal ButtonItem btnExport;
        internal ButtonItem btnAction;
        internal ButtonItem btnOpenMef;
        internal ButtonItem btnMefShipping;
        internal ButtonItem btnMefPlan;
        internal ButtonItem btnEdition;
        internal ButtonItem btnTools;
        internal PanelEx pnlEntity;
        internal TabStrip tabStripEntity;
        internal TabItem tiPart;
        internal TabItem tiBar;
        internal TabItem tiBundle;
        internal SP_DataGridView dgvPart;
        internal TvMef tvOptimizeCutting;
        internal TvMef tvBundle;
        internal PanelEx pnlProcess;
        internal ProcessProductionTreeView processProductionTreeView;
        internal PanelEx pnlSupervisorWsInfoControl;
        internal SupervisorWsInfoControl supervisorWsInfoControl1;
        internal ElnoRa.Graphics.Preview.PreviewControl previewControl;
        internal DbSearchButtonItemManager dbSearchButtonItemManager;
        internal BackgroundWorker bgwfLoad;
        internal BindingSource bsNestdetViewTable;
        internal BindingSource bsWsTable;

        public FormSupervisor()
        {
            supervisorLayout = new SupervisorLayout { Dock = DockStyle.Fill };
            tsMain = new SpTabStrip();
            btnWorkload = new ButtonLevel();
            btnBookmark = new ButtonLevel();
            tsMain.Items.AddRange(new BaseItem[] { btnWorkload, btnBookmark });
            sgBookmark = new SuperGridControl { Dock = DockStyle.Fill };
            ilBookmarkGrid = new ImageList();
            cmBtnBookmark = new ButtonItem();
            btnRefresh = new ButtonItem();
            btnUnlock = new ButtonItem();
            btnSupervisorWeb = new ButtonItem();
            supervisorGridControl1 = new SupervisorGridControl { Dock = DockStyle.Fill };
            btnShowPreview = new ButtonItem { AutoCheckOnClick = true, Checked = true };
            btnFabError = new ButtonItem();
            btnLinearNesting = new ButtonItem();
            btnPlateNesting = new ButtonItem();
            btnSimulation = new ButtonItem();
            btnExport = new ButtonItem();
            btnAction = new ButtonItem();
            btnOpenMef = new ButtonItem();
            btnMefShipping = new ButtonItem();
            btnMefPlan = new ButtonItem();
            btnEdition = new ButtonItem();
            btnTools = new ButtonItem();
            tsBtnTools.SubItems.AddRange(new BaseItem[] { btnRefresh, btnUnlock, btnSupervisorWeb, btnShowPreview, btnFabError, btnLinearNesting, btnPlateNesting, btnSimulation, btnExport, btnAction, btnOpenMef, btnMefShipping, btnMefPlan, btnEdition, btnTools });

            pnlEntity = new PanelEx { Dock = DockStyle.Left };
            tabStripEntity = new TabStrip { Dock = DockStyle.Top };
            tiPart = new TabItem();
            tiBar = new TabItem();
            tiBundle = new TabItem();
            tabStripEntity.Tabs.Add(tiPart);
            tabStripEntity.Tabs.Add(tiBar);
            tabStripEntity.Tabs.Add(tiBundle);
            tabStripEntity.SelectedTab = tiPart;
            dgvPart = new SP_DataGridView { Dock = DockStyle.Fill };
            tvOptimizeCutting = new TvMef { Dock = DockStyle.Fill };
            tvBundle = new TvMef { Dock = DockStyle.Fill };
            pnlEntity.Controls.Add(dgvPart);
            pnlEntity.Controls.Add(tvOptimizeCutting);
            pnlEntity.Controls.Add(tvBundle);
            pnlEntity.Controls.Add(tabStripEntity);

            pnlProcess = new PanelEx { Dock = DockStyle.Bottom };
            processProductionTreeView = new ProcessProductionTreeView { Dock = DockStyle.Fill };
            pnlProcess.Controls.Add(processProductionTreeView);
            pnlSupervisorWsInfoControl = new PanelEx { Dock = DockStyle.Right };
            supervisorWsInfoControl1 = new SupervisorWsInfoControl { Dock = DockStyle.Fill };
            pnlSupervisorWsInfoControl.Controls.Add(supervisorWsInfoControl1);
            previewControl = new ElnoRa.Graphics.Preview.PreviewControl { Dock = DockStyle.Right };

            dbSearchButtonItemManager = new DbSearchButtonItemManager();
            bgwfLoad = new BackgroundWorker();
            bsNestdetViewTable = new BindingSource();
            bsWsTable = new BindingSource();

            pnlPrincipal.Controls.Add(pnlEntity);
            pnlPrincipal.Controls.Add(pnlProcess);
            pnlPrincipal.Controls.Add(pnlSupervisorWsInfoControl);
            pnlPrincipal.Controls.Add(previewControl);
            pnlPrincipal.Controls.Add(sgBookmark);
            pnlPrincipal.Controls.Add(supervisorGridControl1);
            pnlPrincipal.Controls.Add(supervisorLayout);
            pnlPrincipal.Controls.Add(tsMain);
        }
    }
}
