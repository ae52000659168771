// The workflow screens' base form, which no part holds: written from its manager (FormWorkflowBaseManager*.cs), with
// only the controls the manager reads (and the side panel pnlSide the derived designers lay out): the layout tabs (the
// company tab holding the main layout in its container), the side panel with the drag bar and its workstation, site,
// department, stock, tooling and profile-group panels and their add/delete buttons, the workflow tree, the zoom slider
// and button, the connection and item context menus, the print preview.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.LayoutGamme;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormWorkflowBase : FormStandard
    {
        /// <summary>The screen's workflow mode; the derived screens set it.</summary>
        internal WorkflowMode mode;
        public WorkflowMode Mode { get { return mode; } set { mode = value; } }

        internal SuperTabControl stcLayout;
        internal SuperTabItem stiCompany;
        internal LayoutContainer layoutContainer;
        internal Layout layout;
        internal PanelEx pnlSide;
        internal SideBar sbItemDrag;
        internal SideBarPanelItem sbpiWorkstation;
        internal SideBarPanelItem sbpiSite;
        internal SideBarPanelItem sbpiDepartement;
        internal SideBarPanelItem sbpiStock;
        internal SideBarPanelItem sbpiTooling;
        internal SideBarPanelItem sbpiGrpProfil;
        internal ButtonItem btnAdd;
        internal ButtonItem btnAddWorkstation;
        internal ButtonItem btnAddSite;
        internal ButtonItem btnAddDepartement;
        internal ButtonItem btnAddStock;
        internal ButtonItem btnAddTooling;
        internal ButtonItem btnAddGrpFab;
        internal ButtonItem btnDeleteItem;
        internal TvProductionWorkflow tvProductionWorkflow;
        internal SliderItem zoomSlider;
        internal ButtonItem btnZoom;
        internal ContextMenuBar contextMenuBar1;
        internal ButtonItem cmlayout;
        internal ButtonItem btnEditConnection;
        internal ButtonItem btnDeleteConnection;
        internal ButtonItem btnNeededConnection;
        internal ButtonItem btnStartLoop;
        internal ButtonItem btnEndLoop;
        internal ButtonItem btnUsi;
        internal ButtonItem btnUsiFirst;
        internal ButtonItem btnUsiSecond;
        internal ButtonItem btnUsiNever;
        internal ButtonItem btnUsiAlways;
        internal ButtonItem btnAddFormula;
        internal ButtonItem btnEditFormula;
        internal ButtonItem btnDeleteFormula;
        internal ButtonItem cmItem;
        internal PrintPreviewDialog printPreviewDialog1;

        public FormWorkflowBase()
        {
            stcLayout = new SuperTabControl { Dock = DockStyle.Fill };
            layout = new Layout();
            layoutContainer = new LayoutContainer { Dock = DockStyle.Fill };
            layoutContainer.Controls.Add(layout);
            SuperTabControlPanel companyPanel = new SuperTabControlPanel { Dock = DockStyle.Fill };
            companyPanel.Controls.Add(layoutContainer);
            stiCompany = new SuperTabItem { AttachedControl = companyPanel };
            stcLayout.Controls.Add(companyPanel);
            stcLayout.Tabs.Add(stiCompany);
            stcLayout.SelectedTab = stiCompany;

            pnlSide = new PanelEx { Dock = DockStyle.Left };
            sbItemDrag = new SideBar { Dock = DockStyle.Fill };
            pnlSide.Controls.Add(sbItemDrag);
            sbpiWorkstation = new SideBarPanelItem();
            sbpiSite = new SideBarPanelItem();
            sbpiDepartement = new SideBarPanelItem();
            sbpiStock = new SideBarPanelItem();
            sbpiTooling = new SideBarPanelItem();
            sbpiGrpProfil = new SideBarPanelItem();
            sbItemDrag.Panels.AddRange(new BaseItem[] { sbpiWorkstation, sbpiSite, sbpiDepartement, sbpiStock, sbpiTooling, sbpiGrpProfil });
            btnAdd = new ButtonItem();
            btnAddWorkstation = new ButtonItem();
            btnAddSite = new ButtonItem();
            btnAddDepartement = new ButtonItem();
            btnAddStock = new ButtonItem();
            btnAddTooling = new ButtonItem();
            btnAddGrpFab = new ButtonItem();
            btnDeleteItem = new ButtonItem();
            btnAdd.SubItems.AddRange(new BaseItem[] { btnAddWorkstation, btnAddSite, btnAddDepartement, btnAddStock, btnAddTooling, btnAddGrpFab });
            tsBtnTools.SubItems.AddRange(new BaseItem[] { btnAdd, btnDeleteItem });

            tvProductionWorkflow = new TvProductionWorkflow { Dock = DockStyle.Left };
            zoomSlider = new SliderItem { Minimum = 10, Maximum = 200, Step = 10, Value = 100 };
            btnZoom = new ButtonItem();

            contextMenuBar1 = new ContextMenuBar();
            cmlayout = new ButtonItem();
            btnEditConnection = new ButtonItem();
            btnDeleteConnection = new ButtonItem();
            btnNeededConnection = new ButtonItem { AutoCheckOnClick = true };
            btnStartLoop = new ButtonItem { AutoCheckOnClick = true };
            btnEndLoop = new ButtonItem { AutoCheckOnClick = true };
            btnUsi = new ButtonItem();
            btnUsiFirst = new ButtonItem();
            btnUsiSecond = new ButtonItem();
            btnUsiNever = new ButtonItem();
            btnUsiAlways = new ButtonItem();
            btnUsi.SubItems.AddRange(new BaseItem[] { btnUsiFirst, btnUsiSecond, btnUsiNever, btnUsiAlways });
            btnAddFormula = new ButtonItem();
            btnEditFormula = new ButtonItem();
            btnDeleteFormula = new ButtonItem();
            cmlayout.SubItems.AddRange(new BaseItem[] { btnEditConnection, btnDeleteConnection, btnNeededConnection, btnStartLoop, btnEndLoop, btnUsi, btnAddFormula, btnEditFormula, btnDeleteFormula });
            cmItem = new ButtonItem();
            contextMenuBar1.Items.AddRange(new BaseItem[] { cmlayout, cmItem });
            printPreviewDialog1 = new PrintPreviewDialog();

            pnlPrincipal.Controls.Add(stcLayout);
            pnlPrincipal.Controls.Add(tvProductionWorkflow);
            pnlPrincipal.Controls.Add(pnlSide);
        }
    }
}
