// The resource hierarchy form, which no part holds: written from its manager (FormResourceHierarchyManager.cs), with only
// the controls the manager reads beside FormStandard's own (the company and schedule key boxes ecCle0/ecCle1): the
// resource tree, which takes nodes dragged from the side bar, the side bar toolBarSidePanel with its site, department,
// workstation, vehicle and employee panels, and the tool bar bar2 with the convert, new and delete buttons.
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.WorkResource
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormResourceHierarchy : FormStandard
    {
        internal AdvTree atvResourceHierarchy;
        internal SideBar toolBarSidePanel;
        internal SideBarPanelItem sbpiSite;
        internal SideBarPanelItem sbpiDepartement;
        internal SideBarPanelItem sbpiWorkstation;
        internal SideBarPanelItem sbpiVehicles;
        internal SideBarPanelItem sbpiEmploye;
        internal Bar bar2;
        internal ButtonItem biConvertSite;
        internal ButtonItem biConvertDep;
        internal ButtonItem biConvertWs;
        internal ButtonItem biConvertVhc;
        internal ButtonItem biConvertEmploye;
        internal ButtonItem biConvertAll;
        internal ButtonItem biNewResource;
        internal ButtonItem biDeleteResource;

        public FormResourceHierarchy()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            atvResourceHierarchy = new AdvTree();
            toolBarSidePanel = new SideBar();
            sbpiSite = new SideBarPanelItem();
            sbpiDepartement = new SideBarPanelItem();
            sbpiWorkstation = new SideBarPanelItem();
            sbpiVehicles = new SideBarPanelItem();
            sbpiEmploye = new SideBarPanelItem();
            bar2 = new Bar();
            biConvertSite = new ButtonItem();
            biConvertDep = new ButtonItem();
            biConvertWs = new ButtonItem();
            biConvertVhc = new ButtonItem();
            biConvertEmploye = new ButtonItem();
            biConvertAll = new ButtonItem();
            biNewResource = new ButtonItem();
            biDeleteResource = new ButtonItem();
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // atvResourceHierarchy: the resources, each under its parent; side-bar items and nodes are dropped on it
            //
            atvResourceHierarchy.Name = "atvResourceHierarchy";
            atvResourceHierarchy.Dock = DockStyle.Fill;
            atvResourceHierarchy.AllowDrop = true;
            atvResourceHierarchy.DragDropEnabled = true;
            //
            // toolBarSidePanel: the entities that can become resources
            //
            sbpiSite.Name = "sbpiSite";
            sbpiDepartement.Name = "sbpiDepartement";
            sbpiWorkstation.Name = "sbpiWorkstation";
            sbpiVehicles.Name = "sbpiVehicles";
            sbpiEmploye.Name = "sbpiEmploye";
            toolBarSidePanel.Name = "toolBarSidePanel";
            toolBarSidePanel.Dock = DockStyle.Left;
            toolBarSidePanel.Panels.AddRange(new BaseItem[] { sbpiSite, sbpiDepartement, sbpiWorkstation, sbpiVehicles, sbpiEmploye });
            //
            // bar2: convert each kind (or all) to resources, new and delete a resource
            //
            biConvertSite.Name = "biConvertSite";
            biConvertDep.Name = "biConvertDep";
            biConvertWs.Name = "biConvertWs";
            biConvertVhc.Name = "biConvertVhc";
            biConvertEmploye.Name = "biConvertEmploye";
            biConvertAll.Name = "biConvertAll";
            biNewResource.Name = "biNewResource";
            biDeleteResource.Name = "biDeleteResource";
            bar2.Name = "bar2";
            bar2.Dock = DockStyle.Top;
            bar2.Items.AddRange(new BaseItem[] { biConvertSite, biConvertDep, biConvertWs, biConvertVhc, biConvertEmploye, biConvertAll, biNewResource, biDeleteResource });
            //
            // pnlPrincipal
            //
            pnlPrincipal.Controls.Add(atvResourceHierarchy);
            pnlPrincipal.Controls.Add(bar2);
            pnlPrincipal.Controls.Add(toolBarSidePanel);
            //
            // FormResourceHierarchy
            //
            Name = "FormResourceHierarchy";
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
