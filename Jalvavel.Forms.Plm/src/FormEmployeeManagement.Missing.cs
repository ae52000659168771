// The employees management form, which no part holds: written from its manager (FormEmployeeManagementManager.cs),
// with only the controls the manager reads: the mode selector (employees or workstations) over the tab strip of the
// two edit trees (the employees with their workstations, the workstations with their employees), the employee list
// (its root node SpNode) and the workstation tree that employees and workstations are dragged from, the collapse and
// expand buttons, and the context menus of the trees' nodes with their open/add/delete items.
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormEmployeeManagement : FormStandard
    {
        internal Bar barMode;
        internal EmployeesManagementModeSelector employeesManagementModeSelector;
        internal ButtonItem btnCollapse;
        internal ButtonItem btnExpand;
        internal TabStrip tsEdit;
        internal TabItem tiEditEmployee;
        internal TabItem tiEditWorkstation;
        internal SpTreeView tvEditEmployee;
        internal SpTreeView tvEditWorkstation;
        internal SpTreeView tvEmployee;
        internal SpTreeView tvWorkstation;
        internal Node SpNode;
        internal ContextMenuBar cmbEmployeeList;
        internal ButtonItem cmEmployeeListEmployeeNode;
        internal ButtonItem btnEmployeeListOpenEmployee;
        internal ButtonItem btnEmployeeListAddEmployee;
        internal ContextMenuBar cmbEditEmployeeList;
        internal ButtonItem cmEditEmployeeListEmployeeNode;
        internal ButtonItem btnEditEmployeeListOpenEmployee;
        internal ButtonItem cmEditEmployeeListWorkstationNode;
        internal ButtonItem btnEditEmployeeListDeleteWorkstation;
        internal ButtonItem cmEditEmployeeListCompanyNode;
        internal ButtonItem btnEditEmployeeListDeleteCompany;
        internal ContextMenuBar cmbEditWorkstationList;
        internal ButtonItem cmEditWorkstationListEmployeeNode;
        internal ButtonItem btnEditWorkstationListOpenEmployee;
        internal ButtonItem btnEditWorkstationListDeleteEmployee;
        internal SplitContainer splitLists;
        internal SplitContainer splitMain;
        private System.ComponentModel.IContainer components;

        public FormEmployeeManagement()
        {
            InitializeComponent();
        }

        private static ButtonItem NewItem(string name, string text)
        {
            return new ButtonItem { Name = name, Text = text };
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            barMode = new Bar();
            employeesManagementModeSelector = new EmployeesManagementModeSelector();
            btnCollapse = NewItem("btnCollapse", "Collapse");
            btnExpand = NewItem("btnExpand", "Expand");
            tsEdit = new TabStrip();
            tiEditEmployee = new TabItem(components);
            tiEditWorkstation = new TabItem(components);
            tvEditEmployee = new SpTreeView();
            tvEditWorkstation = new SpTreeView();
            tvEmployee = new SpTreeView();
            tvWorkstation = new SpTreeView();
            SpNode = new Node();
            cmbEmployeeList = new ContextMenuBar();
            cmEmployeeListEmployeeNode = NewItem("cmEmployeeListEmployeeNode", "");
            btnEmployeeListOpenEmployee = NewItem("btnEmployeeListOpenEmployee", "Open");
            btnEmployeeListAddEmployee = NewItem("btnEmployeeListAddEmployee", "Add");
            cmbEditEmployeeList = new ContextMenuBar();
            cmEditEmployeeListEmployeeNode = NewItem("cmEditEmployeeListEmployeeNode", "");
            btnEditEmployeeListOpenEmployee = NewItem("btnEditEmployeeListOpenEmployee", "Open");
            cmEditEmployeeListWorkstationNode = NewItem("cmEditEmployeeListWorkstationNode", "");
            btnEditEmployeeListDeleteWorkstation = NewItem("btnEditEmployeeListDeleteWorkstation", "Delete");
            cmEditEmployeeListCompanyNode = NewItem("cmEditEmployeeListCompanyNode", "");
            btnEditEmployeeListDeleteCompany = NewItem("btnEditEmployeeListDeleteCompany", "Delete");
            cmbEditWorkstationList = new ContextMenuBar();
            cmEditWorkstationListEmployeeNode = NewItem("cmEditWorkstationListEmployeeNode", "");
            btnEditWorkstationListOpenEmployee = NewItem("btnEditWorkstationListOpenEmployee", "Open");
            btnEditWorkstationListDeleteEmployee = NewItem("btnEditWorkstationListDeleteEmployee", "Delete");
            splitLists = new SplitContainer();
            splitMain = new SplitContainer();
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // barMode: the mode selector and the collapse/expand buttons of the edit trees
            //
            barMode.Dock = DockStyle.Top;
            barMode.Name = "barMode";
            barMode.Items.AddRange(new BaseItem[] { employeesManagementModeSelector, btnCollapse, btnExpand });
            //
            // the context menus: one popup item per node kind, each with its items
            //
            cmEmployeeListEmployeeNode.SubItems.AddRange(new BaseItem[] { btnEmployeeListOpenEmployee, btnEmployeeListAddEmployee });
            cmbEmployeeList.Items.Add(cmEmployeeListEmployeeNode);
            cmEditEmployeeListEmployeeNode.SubItems.Add(btnEditEmployeeListOpenEmployee);
            cmEditEmployeeListWorkstationNode.SubItems.Add(btnEditEmployeeListDeleteWorkstation);
            cmEditEmployeeListCompanyNode.SubItems.Add(btnEditEmployeeListDeleteCompany);
            cmbEditEmployeeList.Items.AddRange(new BaseItem[] { cmEditEmployeeListEmployeeNode, cmEditEmployeeListWorkstationNode, cmEditEmployeeListCompanyNode });
            cmEditWorkstationListEmployeeNode.SubItems.AddRange(new BaseItem[] { btnEditWorkstationListOpenEmployee, btnEditWorkstationListDeleteEmployee });
            cmbEditWorkstationList.Items.Add(cmEditWorkstationListEmployeeNode);
            //
            // tvEmployee: the employee list, under its root node
            //
            SpNode.Name = "SpNode";
            SpNode.Text = "Employees";
            SpNode.Expanded = true;
            SpNode.ContextMenu = cmEmployeeListEmployeeNode;
            tvEmployee.Name = "tvEmployee";
            tvEmployee.Dock = DockStyle.Fill;
            tvEmployee.Nodes.Add(SpNode);
            //
            // tvWorkstation: sites, departments, cells and workstations
            //
            tvWorkstation.Name = "tvWorkstation";
            tvWorkstation.Dock = DockStyle.Fill;
            //
            // tsEdit: the two edit trees
            //
            tvEditEmployee.Name = "tvEditEmployee";
            tvEditEmployee.Dock = DockStyle.Fill;
            tvEditEmployee.AllowDrop = true;
            tvEditWorkstation.Name = "tvEditWorkstation";
            tvEditWorkstation.Dock = DockStyle.Fill;
            tvEditWorkstation.AllowDrop = true;
            tiEditEmployee.Name = "tiEditEmployee";
            tiEditEmployee.Text = "Employees";
            tiEditEmployee.AttachedControl = tvEditEmployee;
            tiEditWorkstation.Name = "tiEditWorkstation";
            tiEditWorkstation.Text = "Workstations";
            tiEditWorkstation.AttachedControl = tvEditWorkstation;
            tsEdit.Name = "tsEdit";
            tsEdit.Dock = DockStyle.Top;
            tsEdit.Tabs.Add(tiEditEmployee);
            tsEdit.Tabs.Add(tiEditWorkstation);
            //
            // splitLists: the employee list above the workstation tree; splitMain: the lists beside the edit trees
            //
            splitLists.Dock = DockStyle.Fill;
            splitLists.Orientation = Orientation.Horizontal;
            splitLists.Panel1.Controls.Add(tvEmployee);
            splitLists.Panel2.Controls.Add(tvWorkstation);
            splitMain.Dock = DockStyle.Fill;
            splitMain.Panel1.Controls.Add(splitLists);
            splitMain.Panel2.Controls.Add(tvEditEmployee);
            splitMain.Panel2.Controls.Add(tvEditWorkstation);
            splitMain.Panel2.Controls.Add(tsEdit);
            //
            // pnlPrincipal
            //
            pnlPrincipal.Controls.Add(splitMain);
            pnlPrincipal.Controls.Add(barMode);
            pnlPrincipal.Controls.Add(cmbEmployeeList);
            pnlPrincipal.Controls.Add(cmbEditEmployeeList);
            pnlPrincipal.Controls.Add(cmbEditWorkstationList);
            //
            // FormEmployeeManagement
            //
            Name = "FormEmployeeManagement";
            Text = "Employees management";
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
