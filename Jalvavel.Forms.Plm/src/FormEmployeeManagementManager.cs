/*
 * Drives a form that links employees to workstations through four trees. Two trees are drag
 * sources: a site, department, cell and workstation hierarchy, and a flat employee list. Two edit
 * trees show the same links, grouped by workstation or by employee. AfterOpenAndNew loads the
 * company, employee, workstation and link tables, joins them with the relations DPD_WS, DPD_EMPWS
 * and DPD_EMPWS_WORKSTATION, and builds every tree. Drops and deletes change only the link table,
 * and its ListChanged handler then adds or removes the matching nodes. The bModification and
 * bCreation flags of formEmployeeManagerFunction gate the edits, and OpenEmployee hands an
 * employee filter to OnOpenFormShown through a shared field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa.Data.Nodes;
using ElnoRa.Data.Alridex.Employee;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Employee;
using NormeLin.Base.Lock;
using NormeLin.Base.Properties;
using NormeLin.Plm.EmpWs;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using ZalneBex.Enums;

namespace Jalvavel.Forms.Plm {
    /// <summary>
    /// The manager keeps no tree state of its own beyond these tables; each tree is rebuilt from
    /// them or patched by the ListChanged handlers.
    /// </summary>
    public sealed class FormEmployeeManagementManager
        : FormStandardManager<FormEmployeeManagement> {

        #region Fields

        /// <summary>
        /// Companies in scope: every company for the user in multi-company mode, else only the
        /// current one. Parent of wsTable through DPD_WS.
        /// </summary>
        Company_Table cpyTable;
        /// <summary>
        /// Every employee, loaded the same way in both company modes. Parent of the link rows
        /// through DPD_EMPWS.
        /// </summary>
        Employee_Table empTable;
        /// <summary>
        /// Employee-to-workstation link rows, keyed by the pair EMP_ID and WS_ID. Drops add rows
        /// here and delete actions remove them; the edit trees follow through
        /// EmpWsTable_ListChanged.
        /// </summary>
        EmpWs_Table empWsTable;
        /// <summary>
        /// Untyped rows carrying SITE_ID, DEPT_ID, CELL_ID and WS_ID columns, read only by
        /// BindWsTree to lay out the workstation hierarchy.
        /// </summary>
        DataTable siteDeptInfoTable;
        /// <summary>
        /// Workstation rows, found by id in BindWsTree and reached through DPD_WS and
        /// DPD_EMPWS_WORKSTATION in the edit trees.
        /// </summary>
        Ws_Table wsTable;

        /// <summary>
        /// The current user's function for FormEmployeeManager, or null. When it is null, or its
        /// bModification is false, every drag start, drop and Delete-key removal in this manager is
        /// refused. The context-menu delete buttons take their Enabled state from it when their
        /// popup opens.
        /// </summary>
        Function formEmployeeManagerFunction;

        /// <summary>
        /// Filter for the next employee form, set by OpenEmployee just before the modal form opens,
        /// read in OnOpenFormShown and reset to null in OnOpenFormClosed. A null value means no
        /// employee is preselected.
        /// </summary>
        Element empManagementFunctionsFilter;

        #endregion

        #region Constructors

        /// <summary>
        /// Starts in Workstations mode with the matching edit tab selected, and attaches a context
        /// menu bar to tvEmployee and to both edit trees.
        /// </summary>
        public FormEmployeeManagementManager() {
            this.Form.tsEdit.SelectedTab = this.Form.tiEditWorkstation;
            this.Form.employeesManagementModeSelector.Value = EmployeesManagementMode.Workstations;
            this.Form.tvEmployee.ContextMenuBar = this.Form.cmbEmployeeList;
            this.Form.tvEditWorkstation.ContextMenuBar = this.Form.cmbEditWorkstationList;
            this.Form.tvEditEmployee.ContextMenuBar = this.Form.cmbEditEmployeeList;

            // Looks up the function by form type; the result decides below which open and add
            // buttons are usable.
            this.formEmployeeManagerFunction = CurrentUser.GetFunctionByType(typeof(FormEmployeeManager));

            this.Form.btnEditEmployeeListOpenEmployee.Enabled = (this.formEmployeeManagerFunction != null);
            this.Form.btnEditWorkstationListOpenEmployee.Enabled = (this.formEmployeeManagerFunction != null);
            this.Form.btnEmployeeListOpenEmployee.Enabled = (this.formEmployeeManagerFunction != null);

            // Adding needs the bCreation flag as well, because OpenEmployee(null) opens the
            // employee form for creation.
            this.Form.btnEmployeeListAddEmployee.Enabled = (this.formEmployeeManagerFunction != null && this.formEmployeeManagerFunction.bCreation);

            this.LockStandard = new LockStandard(this.Name, Properties_SpForms.XmlEmployeesManagement);
        }

        #endregion

        #region Public Methods

        public override void Load() {
            base.Load();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Every subscription added here has a matching removal in UnhandleEvents; a handler added
        /// to one method must be added to the other.
        /// </summary>
        protected override void HandleEvents() {
            base.HandleEvents();

            this.Form.btnEmployeeListAddEmployee.Click += new EventHandler(this.Form_btnEmployeeListAddEmployee_Click);
            this.Form.btnEmployeeListOpenEmployee.Click += new EventHandler(this.Form_btnEmployeeListOpenEmployee_Click);
            this.Form.btnEditEmployeeListOpenEmployee.Click += new EventHandler(this.Form_btnEditEmployeeListOpenEmployee_Click);
            this.Form.btnEditEmployeeListDeleteWorkstation.Click += new EventHandler(this.Form_btnEditEmployeeListDeleteWorkstation_Click);
            this.Form.btnEditWorkstationListOpenEmployee.Click += new EventHandler(this.Form_btnEditWorkstationListOpenEmployee_Click);
            this.Form.btnEditWorkstationListDeleteEmployee.Click += new EventHandler(this.Form_btnEditWorkstationListDeleteEmployee_Click);
            this.Form.btnEditEmployeeListDeleteCompany.Click += new EventHandler(this.Form_btnEditEmployeeListDeleteCompany_Click);
            // These popups re-evaluate the delete buttons each time they open, so a change to
            // bModification shows on the next right-click.
            this.Form.cmEditEmployeeListCompanyNode.PopupOpen += new DotNetBarPopupEventHandler(this.Form_pnEditEmployeeListCompanyNode_PopupOpen);
            this.Form.cmEditEmployeeListWorkstationNode.PopupOpen += new DotNetBarPopupEventHandler(this.Form_pnEditEmployeeListWorkstationNode_PopupOpen);
            this.Form.cmEditWorkstationListEmployeeNode.PopupOpen += new DotNetBarPopupEventHandler(this.Form_pnEditWorkstationListEmployeeNode_PopupOpen);
            this.Form.btnCollapse.Click += new EventHandler(this.Form_btnCollapse_Click);
            this.Form.btnExpand.Click += new EventHandler(this.Form_btnExpand_Click);

            // The source trees, tvWorkstation and tvEmployee, only start drags and refuse drops.
            // The edit trees only receive drags, through DragOver and DragDrop.
            this.Form.tvWorkstation.BeforeNodeDragStart += new AdvTreeNodeCancelEventHandler(this.Form_tvWorkstation_BeforeNodeDragStart);
            this.Form.tvWorkstation.NodeDragFeedback += new TreeDragFeedbackEventHander(this.Form_tvWorkstation_NodeDragFeedback);
            this.Form.tvWorkstation.NodeDoubleClick += new TreeNodeMouseEventHandler(this.Form_tvWorkstation_NodeDoubleClick);
            this.Form.tvEditEmployee.DragOver += new DragEventHandler(this.Form_tvEditEmployee_DragOver);
            this.Form.tvEditEmployee.DragDrop += new DragEventHandler(this.Form_tvEditEmployee_DragDrop);
            this.Form.tvEditEmployee.KeyDown += new KeyEventHandler(this.Form_tvEditEmployee_KeyDown);
            this.Form.tvEditEmployee.NodeDoubleClick += new TreeNodeMouseEventHandler(this.Form_tvEditEmployee_NodeDoubleClick);

            this.Form.tvEmployee.BeforeNodeDragStart += new AdvTreeNodeCancelEventHandler(this.Form_tvEmployee_BeforeNodeDragStart);
            this.Form.tvEmployee.NodeDragFeedback += new TreeDragFeedbackEventHander(this.Form_tvEmployee_NodeDragFeedback);
            this.Form.tvEmployee.NodeDoubleClick += new TreeNodeMouseEventHandler(this.Form_tvEmployee_NodeDoubleClick);
            this.Form.tvEditWorkstation.DragOver += new DragEventHandler(this.Form_tvEditWorkstation_DragOver);
            this.Form.tvEditWorkstation.DragDrop += new DragEventHandler(this.Form_tvEditWorkstation_DragDrop);
            this.Form.tvEditWorkstation.KeyDown += new KeyEventHandler(this.Form_tvEditWorkstation_KeyDown);
            this.Form.tvEditWorkstation.NodeDoubleClick += new TreeNodeMouseEventHandler(this.Form_tvEditWorkstation_NodeDoubleClick);

            this.Form.employeesManagementModeSelector.ValueChanged += new EventHandler(this.Form_employeesManagementModeSelector_ValueChanged);
        }

        /// <summary>
        /// A new delegate to the same method on the same instance compares equal to the one added,
        /// so -= detaches the handler added in HandleEvents.
        /// </summary>
        protected override void UnhandleEvents() {
            base.UnhandleEvents();

            this.Form.btnEmployeeListAddEmployee.Click -= new EventHandler(this.Form_btnEmployeeListAddEmployee_Click);
            this.Form.btnEmployeeListOpenEmployee.Click -= new EventHandler(this.Form_btnEmployeeListOpenEmployee_Click);
            this.Form.btnEditEmployeeListOpenEmployee.Click -= new EventHandler(this.Form_btnEditEmployeeListOpenEmployee_Click);
            this.Form.btnEditEmployeeListDeleteWorkstation.Click -= new EventHandler(this.Form_btnEditEmployeeListDeleteWorkstation_Click);
            this.Form.btnEditWorkstationListOpenEmployee.Click -= new EventHandler(this.Form_btnEditWorkstationListOpenEmployee_Click);
            this.Form.btnEditWorkstationListDeleteEmployee.Click -= new EventHandler(this.Form_btnEditWorkstationListDeleteEmployee_Click);
            this.Form.btnEditEmployeeListDeleteCompany.Click -= new EventHandler(this.Form_btnEditEmployeeListDeleteCompany_Click);
            this.Form.cmEditEmployeeListCompanyNode.PopupOpen -= new DotNetBarPopupEventHandler(this.Form_pnEditEmployeeListCompanyNode_PopupOpen);
            this.Form.cmEditEmployeeListWorkstationNode.PopupOpen -= new DotNetBarPopupEventHandler(this.Form_pnEditEmployeeListWorkstationNode_PopupOpen);
            this.Form.cmEditWorkstationListEmployeeNode.PopupOpen -= new DotNetBarPopupEventHandler(this.Form_pnEditWorkstationListEmployeeNode_PopupOpen);
            this.Form.btnCollapse.Click -= new EventHandler(this.Form_btnCollapse_Click);
            this.Form.btnExpand.Click -= new EventHandler(this.Form_btnExpand_Click);

            this.Form.tvWorkstation.BeforeNodeDragStart -= new AdvTreeNodeCancelEventHandler(this.Form_tvWorkstation_BeforeNodeDragStart);
            this.Form.tvWorkstation.NodeDragFeedback -= new TreeDragFeedbackEventHander(this.Form_tvWorkstation_NodeDragFeedback);
            this.Form.tvWorkstation.NodeDoubleClick -= new TreeNodeMouseEventHandler(this.Form_tvWorkstation_NodeDoubleClick);
            this.Form.tvEditEmployee.DragOver -= new DragEventHandler(this.Form_tvEditEmployee_DragOver);
            this.Form.tvEditEmployee.DragDrop -= new DragEventHandler(this.Form_tvEditEmployee_DragDrop);
            this.Form.tvEditEmployee.KeyDown -= new KeyEventHandler(this.Form_tvEditEmployee_KeyDown);
            this.Form.tvEditEmployee.NodeDoubleClick -= new TreeNodeMouseEventHandler(this.Form_tvEditEmployee_NodeDoubleClick);

            this.Form.tvEmployee.BeforeNodeDragStart -= new AdvTreeNodeCancelEventHandler(this.Form_tvEmployee_BeforeNodeDragStart);
            this.Form.tvEmployee.NodeDragFeedback -= new TreeDragFeedbackEventHander(this.Form_tvEmployee_NodeDragFeedback);
            this.Form.tvEmployee.NodeDoubleClick -= new TreeNodeMouseEventHandler(this.Form_tvEmployee_NodeDoubleClick);
            this.Form.tvEditWorkstation.DragOver -= new DragEventHandler(this.Form_tvEditWorkstation_DragOver);
            this.Form.tvEditWorkstation.DragDrop -= new DragEventHandler(this.Form_tvEditWorkstation_DragDrop);
            this.Form.tvEditWorkstation.KeyDown -= new KeyEventHandler(this.Form_tvEditWorkstation_KeyDown);
            this.Form.tvEditWorkstation.NodeDoubleClick -= new TreeNodeMouseEventHandler(this.Form_tvEditWorkstation_NodeDoubleClick);

            this.Form.employeesManagementModeSelector.ValueChanged -= new EventHandler(this.Form_employeesManagementModeSelector_ValueChanged);
        }

        /// <summary>
        /// Hides the dock tab of each Bar docked in the fill dock site, updating it inside
        /// InvokeMethod, before the base logic runs.
        /// </summary>
        protected override void FormVisible() {
            if (this.GetBarManager().FillDockSite != null) {
                foreach (Control c in this.GetBarManager().FillDockSite.Controls) {
                    Bar bar = c as Bar;
                    if (bar != null) {
                        this.InvokeMethod(delegate {
                            bar.AlwaysDisplayDockTab = false;
                        });
                    }
                }
            }
            base.FormVisible();

            // The standard New and Delete commands are turned off once base.FormVisible has run.
            // This manager changes link rows only through its tree handlers.
            this.DisableBtnNew = true;
            this.DisableBtnDelete = true;
        }

        /// <summary>
        /// Loads the tables, declares the relations and builds the trees. In multi-company mode the
        /// loaders get -1 where the single-company branch passes CurrentCompany.ID.
        /// </summary>
        protected override void AfterOpenAndNew() {
            base.AfterOpenAndNew();

            this.empTable = Employee_Factory.GetAll();

            if (CurrentCompany.Multi) {
                this.wsTable = Ws_Factory.GetAll();
                this.cpyTable = Company_Factory.GetAllCompanyForCurrentUser();
                this.empWsTable = EmpWs_Factory.GetByCpyIdForVisibleUser(-1);
                this.siteDeptInfoTable = Ws_Factory.GetSiteDeptInfo(-1, true);
            } else {
                this.wsTable = Ws_Factory.GetByCpyId(CurrentCompany.ID, false, false, false, false);
                this.cpyTable = Company_Factory.GetById(CurrentCompany.ID);
                this.empWsTable = EmpWs_Factory.GetByCpyIdForVisibleUser(CurrentCompany.ID);
                this.siteDeptInfoTable = Ws_Factory.GetSiteDeptInfo(CurrentCompany.ID, true);
            }

            // Tables are registered with SpDatabase before AddDependency names them, and
            // empWsTable is registered after both of its relations are declared.
            this.SpDatabase.Add(this.cpyTable);

            this.SpDatabase.Add(this.empTable);

            this.SpDatabase.Add(this.wsTable);

            // The arguments run child table and columns, then parent table and columns, then
            // relation name. Here a workstation row's parent row through DPD_WS is its company,
            // matching the GetParentRow and GetChildRows calls in the Bind methods and handlers.
            this.SpDatabase.AddDependency(this.wsTable, new string[] {"CPY_ID"}, this.cpyTable, new string[] {"CPY_ID"}, "DPD_WS");
            this.SpDatabase.AddDependency(this.empWsTable, new string[] {"EMP_ID"}, this.empTable, new string[] {"EMP_ID"}, "DPD_EMPWS");

            // Together with DPD_EMPWS, this lets a link row reach both its employee and its
            // workstation. Every edit-tree builder and the ItemAdded handler depend on these two
            // names.
            this.SpDatabase.AddDependency(this.empWsTable, new string[] {"WS_ID"}, this.wsTable, new string[] {"WS_ID"}, "DPD_EMPWS_WORKSTATION");

            this.SpDatabase.Add(this.empWsTable);

            // The handlers are attached after the tables are filled, so they react only to later
            // changes. The initial trees come from the four Bind calls below.
            this.empTable.ListChanged += new ListChangedEventHandler(this.EmployeeTable_ListChanged);
            this.empWsTable.ListChanged += new ListChangedEventHandler(this.EmpWsTable_ListChanged);

            // BindWsTree needs siteDeptInfoTable, cpyTable and wsTable. The two edit-tree builders
            // need the relations declared above.
            this.BindWsTree();
            this.BindEmployeeTree();
            this.BindEditWorkstationTree();
            this.BindEditEmployeeTree();
        }

        /// <summary>
        /// When the employee form opens, it receives this manager's employee and link table
        /// instances. If OpenEmployee set a filter, its name and ID are passed to SetCle0.
        /// </summary>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm) {
            base.OnOpenFormShown(formManager, managedForm);

            if (managedForm != null) {
                managedForm.GetUserControl().Focus();
                FormEmployeeManager employeeForm = managedForm as FormEmployeeManager;
                if (employeeForm != null) {
                    employeeForm.EmpWsTable = this.empWsTable;
                    employeeForm.EmployeeTableEnter = this.empTable;
                    employeeForm.FermetureSurAutreSaisie = true;
                    if (this.empManagementFunctionsFilter != null) {
                        employeeForm.SetCle0(this.empManagementFunctionsFilter.Name, this.empManagementFunctionsFilter.ID, false);
                    }
                }
            }
        }

        /// <summary>
        /// Clearing the filter keeps a later open from reusing the previous employee.
        /// </summary>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm) {
            base.OnOpenFormClosed(formManager, managedForm);
            this.empManagementFunctionsFilter = null;
        }

        #endregion

        #region Events handling

        #region Events buttons

        /// <summary>
        /// A selected node that is not an EmployeeNode becomes null, and OpenEmployee then takes
        /// its creation path if bCreation is set.
        /// </summary>
        private void Form_btnEmployeeListOpenEmployee_Click(object sender, EventArgs e) {
            this.OpenEmployee(this.Form.tvEmployee.SelectedNode as EmployeeNode);
        }

        /// <summary>
        /// Only acts when the root node of tvEmployee is selected; the null argument opens the
        /// employee form with no filter.
        /// </summary>
        private void Form_btnEmployeeListAddEmployee_Click(object sender, EventArgs e) {
            if (this.Form.tvEmployee.SelectedNode == this.Form.SpNode) {
                this.OpenEmployee(null);
            }
        }

        private void Form_btnEditEmployeeListOpenEmployee_Click(object sender, EventArgs e) {
            this.OpenEmployee(this.Form.tvEditEmployee.SelectedNode as EmployeeNode);
        }

        /// <summary>
        /// Only the link row is removed. The node leaves the tree when EmpWsTable_ListChanged
        /// handles ItemDeleted.
        /// </summary>
        private void Form_btnEditEmployeeListDeleteWorkstation_Click(object sender, EventArgs e) {
            if (this.Form.tvEditEmployee.SelectedNode is WorkstationNode) {
                this.empWsTable.Remove((this.Form.tvEditEmployee.SelectedNode as WorkstationNode).LinkRow);
            }
        }

        /// <summary>
        /// Removes every link the employee has to workstations of the selected company. The rows
        /// are collected before any removal, because each Remove raises ItemDeleted. That handler
        /// takes the WorkstationNode out of this CompanyNode, and takes the CompanyNode out once it
        /// is empty, so looping over the live Nodes collection would skip entries.
        /// </summary>
        private void Form_btnEditEmployeeListDeleteCompany_Click(object sender, EventArgs e) {
            if (this.Form.tvEditEmployee.SelectedNode is CompanyNode) {
                List<EmpWs_Row> rows = new List<EmpWs_Row>();
                int i;
                CompanyNode cn = this.Form.tvEditEmployee.SelectedNode as CompanyNode;
                WorkstationNode wsNode;
                for (i = cn.Nodes.Count - 1; i >= 0; i--) {
                    wsNode = cn.Nodes[i] as WorkstationNode;
                    if (wsNode != null) {
                        rows.Add(wsNode.LinkRow);
                    }
                }

                foreach (EmpWs_Row row in rows) {
                    this.empWsTable.Remove(row);
                }
            }
        }

        /// <summary>
        /// Non-employee selections become null, which opens the form for creation when bCreation
        /// allows it.
        /// </summary>
        private void Form_btnEditWorkstationListOpenEmployee_Click(object sender, EventArgs e) {
            this.OpenEmployee(this.Form.tvEditWorkstation.SelectedNode as EmployeeNode);
        }

        /// <summary>
        /// In tvEditWorkstation an EmployeeNode carries the link row it was built from, so only
        /// that one assignment is removed and the employee row stays.
        /// </summary>
        private void Form_btnEditWorkstationListDeleteEmployee_Click(object sender, EventArgs e) {
            if (this.Form.tvEditWorkstation.SelectedNode is EmployeeNode) {
                this.empWsTable.Remove((this.Form.tvEditWorkstation.SelectedNode as EmployeeNode).LinkRow);
            }
        }

        /// <summary>
        /// The delete button is enabled only when the function exists and grants bModification.
        /// </summary>
        private void Form_pnEditEmployeeListWorkstationNode_PopupOpen(object sender, PopupOpenEventArgs e) {
            this.Form.btnEditEmployeeListDeleteWorkstation.Enabled = (this.formEmployeeManagerFunction != null && this.formEmployeeManagerFunction.bModification);
        }

        private void Form_pnEditEmployeeListCompanyNode_PopupOpen(object sender, PopupOpenEventArgs e) {
            this.Form.btnEditEmployeeListDeleteCompany.Enabled = (this.formEmployeeManagerFunction != null && this.formEmployeeManagerFunction.bModification);
        }

        private void Form_pnEditWorkstationListEmployeeNode_PopupOpen(object sender, PopupOpenEventArgs e) {
            this.Form.btnEditWorkstationListDeleteEmployee.Enabled = (this.formEmployeeManagerFunction != null && this.formEmployeeManagerFunction.bModification);
        }

        /// <summary>
        /// Acts on both edit trees at once, including the tab that is not shown.
        /// </summary>
        private void Form_btnCollapse_Click(object sender, EventArgs e) {
            this.Form.tvEditEmployee.CollapseAll();
            this.Form.tvEditWorkstation.CollapseAll();
        }

        private void Form_btnExpand_Click(object sender, EventArgs e) {
            this.Form.tvEditEmployee.ExpandAll();
            this.Form.tvEditWorkstation.ExpandAll();
        }

        #endregion

        #region Events tvEmployee

        /// <summary>
        /// Only employee nodes can be dragged, and only with bModification. The root node and any
        /// other node cancel the drag.
        /// </summary>
        private void Form_tvEmployee_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e) {
            if (this.formEmployeeManagerFunction == null || !this.formEmployeeManagerFunction.bModification) {
                e.Cancel = true;
            } else {
                e.Cancel = !(e.Node is EmployeeNode);
            }
        }

        /// <summary>
        /// Refusing every drop stops nodes from being moved or reordered inside this source tree.
        /// </summary>
        private void Form_tvEmployee_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e) {
            e.AllowDrop = false;
        }

        /// <summary>
        /// Switching the mode to Employees selects the employee edit tab through the mode
        /// selector's ValueChanged handler. The node is then located by the same row object; if
        /// none matches, the selection is left as it was.
        /// </summary>
        private void Form_tvEmployee_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                BaseNode baseNode = e.Node as BaseNode;
                this.Form.employeesManagementModeSelector.Value = EmployeesManagementMode.Employees;
                if (baseNode != null) {
                    Node selNode = this.Form.tvEditEmployee.FindNodeByDataKey(baseNode.Row);
                    if (selNode != null) {
                        this.Form.tvEditEmployee.SelectedNode = selNode;
                    }
                }
            }
        }

        #endregion

        #region Events tvEditEmployee

        /// <summary>
        /// Shows a drop as allowed only when every dragged node is exactly a WorkstationNode, the
        /// user has bModification, and the pointer is over an EmployeeNode. Dropping onto the
        /// employee whose USR_ID equals the current user's ID is refused. An empty or unconvertible
        /// USR_ID becomes -1 and is accepted unless CurrentUser.ID is -1.
        /// </summary>
        private void Form_tvEditEmployee_DragOver(object sender, DragEventArgs e) {
            Point cp;

            Node[] nodes;
            Type allNodeType;

            // DragEventArgs gives screen coordinates, so the point is converted with PointToClient
            // before GetNodeAt. A drop onto a company or workstation child of an employee does not
            // hit an EmployeeNode and is refused.
            cp = new Point(e.X, e.Y);
            nodes = GetDataNodes(e);
            allNodeType = GetAllNodeType(nodes);

            if (allNodeType != null && allNodeType == typeof(WorkstationNode)) {
                if (this.formEmployeeManagerFunction != null && this.formEmployeeManagerFunction.bModification) {
                    EmployeeNode ne = this.Form.tvEditEmployee.GetNodeAt(this.Form.tvEditEmployee.PointToClient(cp)) as EmployeeNode;
                    if (ne != null) {
                        e.Effect = DragDropEffects.All;
                        if (ne.Row.USR_ID.ToInt32(-1) == CurrentUser.ID) {
                            e.Effect = DragDropEffects.None;
                        }
                        return;
                    }
                }
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Repeats the DragOver checks rather than relying on the effect shown earlier. It then
        /// adds a link for each dropped workstation not already linked. For example, dropping
        /// workstations A and B onto employee E, where the link E to A already exists, adds only
        /// the row E to B.
        /// </summary>
        private void Form_tvEditEmployee_DragDrop(object sender, DragEventArgs e) {
            Point cp;

            Node[] nodes;
            Type allNodeType;

            if (this.formEmployeeManagerFunction != null && this.formEmployeeManagerFunction.bModification) {
                cp = new Point(e.X, e.Y);
                nodes = GetDataNodes(e);
                allNodeType = GetAllNodeType(nodes);

                if (allNodeType != null && allNodeType == typeof(WorkstationNode)) {
                    EmployeeNode ne = this.Form.tvEditEmployee.GetNodeAt(this.Form.tvEditEmployee.PointToClient(cp)) as EmployeeNode;
                    if (ne != null && ne.Row.USR_ID.ToInt32(-1) != CurrentUser.ID) {
                        foreach (WorkstationNode n in nodes) {
                            // FindPrimaryKey on the pair EMP_ID and WS_ID keeps a second link for
                            // the same pair from being created.
                            if (this.empWsTable.FindPrimaryKey(ne.Row.EMP_ID, n.Row.WS_ID) == null) {
                                EmpWs_Row empWsRow = new EmpWs_Row(this.empWsTable.GetTable());

                                empWsRow.EMP_ID = ne.Row.EMP_ID;
                                empWsRow.WS_ID = n.Row.WS_ID;

                                // NewRow raises ItemAdded on empWsTable, and
                                // EmpWsTable_ListChanged then adds the new nodes to both edit
                                // trees.
                                this.empWsTable.NewRow(empWsRow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delete on a workstation node removes that one link. Delete on a company node removes all
        /// of this employee's links in that company, collected first for the same reason as in the
        /// delete-company button. Any other selection removes nothing.
        /// </summary>
        private void Form_tvEditEmployee_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Delete) {
                if (this.formEmployeeManagerFunction != null && this.formEmployeeManagerFunction.bModification) {
                    List<EmpWs_Row> rows = new List<EmpWs_Row>();
                    if (this.Form.tvEditEmployee.SelectedNode is WorkstationNode) {
                        rows.Add((this.Form.tvEditEmployee.SelectedNode as WorkstationNode).LinkRow);
                    } else if (this.Form.tvEditEmployee.SelectedNode is CompanyNode) {
                        int i;
                        CompanyNode cn = this.Form.tvEditEmployee.SelectedNode as CompanyNode;
                        WorkstationNode wsNode;
                        for (i = cn.Nodes.Count - 1; i >= 0; i--) {
                            wsNode = cn.Nodes[i] as WorkstationNode;
                            if (wsNode != null) {
                                rows.Add(wsNode.LinkRow);
                            }
                        }
                    }

                    foreach (EmpWs_Row row in rows) {
                        this.empWsTable.Remove(row);
                    }
                }
            }
        }

        /// <summary>
        /// Only employee nodes open the employee form; company and workstation nodes under an
        /// employee are ignored.
        /// </summary>
        private void Form_tvEditEmployee_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                if (!(e.Node is WorkstationNode) && e.Node is EmployeeNode) {
                    this.OpenEmployee(e.Node as EmployeeNode);
                }
            }
        }

        #endregion

        #region Events tvWorkstation

        /// <summary>
        /// Site nodes are CompanyNode instances and cannot be dragged. Department and cell nodes
        /// are built as WorkstationNode in BindWsTree, so they can be dragged like workstations.
        /// </summary>
        private void Form_tvWorkstation_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e) {
            if (this.formEmployeeManagerFunction == null || !this.formEmployeeManagerFunction.bModification) {
                e.Cancel = true;
            } else {
                e.Cancel = !(e.Node is WorkstationNode);
            }
        }

        private void Form_tvWorkstation_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e) {
            e.AllowDrop = false;
        }

        /// <summary>
        /// Selects the matching node in tvEditWorkstation after switching to Workstations mode.
        /// BindEditWorkstationTree skips some workstation types, and for those rows no node is
        /// found, so the selection does not change.
        /// </summary>
        private void Form_tvWorkstation_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                BaseNode baseNode = e.Node as BaseNode;
                this.Form.employeesManagementModeSelector.Value = EmployeesManagementMode.Workstations;
                if (baseNode != null) {
                    Node selNode = this.Form.tvEditWorkstation.FindNodeByDataKey(baseNode.Row);
                    if (selNode != null) {
                        this.Form.tvEditWorkstation.SelectedNode = selNode;
                    }
                }
            }
        }

        #endregion

        #region Events tvEditWorkstation

        /// <summary>
        /// The mirror of tvEditEmployee's DragOver: every dragged node must be exactly an
        /// EmployeeNode, and the pointer must be over a WorkstationNode.
        /// </summary>
        private void Form_tvEditWorkstation_DragOver(object sender, DragEventArgs e) {
            Point cp;

            Node[] nodes;
            Type allNodeType;

            cp = new Point(e.X, e.Y);
            nodes = GetDataNodes(e);
            allNodeType = GetAllNodeType(nodes);

            if (allNodeType != null && allNodeType == typeof(EmployeeNode)) {
                if (this.formEmployeeManagerFunction != null && this.formEmployeeManagerFunction.bModification) {
                    WorkstationNode ne = this.Form.tvEditWorkstation.GetNodeAt(this.Form.tvEditWorkstation.PointToClient(cp)) as WorkstationNode;
                    if (ne != null) {
                        e.Effect = DragDropEffects.All;
                        return;
                    }
                }
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Adds one link per dropped employee to the target workstation, skipping pairs already
        /// present. The new rows reach both edit trees through ItemAdded.
        /// </summary>
        private void Form_tvEditWorkstation_DragDrop(object sender, DragEventArgs e) {
            Point cp;

            Node[] nodes;
            Type allNodeType;

            if (this.formEmployeeManagerFunction != null && this.formEmployeeManagerFunction.bModification) {
                cp = new Point(e.X, e.Y);
                nodes = GetDataNodes(e);
                allNodeType = GetAllNodeType(nodes);

                if (allNodeType != null && allNodeType == typeof(EmployeeNode)) {
                    WorkstationNode ne = this.Form.tvEditWorkstation.GetNodeAt(this.Form.tvEditWorkstation.PointToClient(cp)) as WorkstationNode;
                    if (ne != null) {
                        // The cast is safe here only because GetAllNodeType returned exactly
                        // EmployeeNode for the whole array.
                        foreach (EmployeeNode n in nodes) {
                            if (this.empWsTable.FindPrimaryKey(n.Row.EMP_ID, ne.Row.WS_ID) == null) {
                                EmpWs_Row empWsRow = new EmpWs_Row(this.empWsTable.GetTable());

                                empWsRow.EMP_ID = n.Row.EMP_ID;
                                empWsRow.WS_ID = ne.Row.WS_ID;

                                this.empWsTable.NewRow(empWsRow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only employee nodes under a workstation carry a link row in this tree. Company and
        /// workstation nodes are ignored.
        /// </summary>
        private void Form_tvEditWorkstation_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Delete) {
                if (this.Form.tvEditWorkstation.SelectedNode is EmployeeNode) {
                    if (this.formEmployeeManagerFunction != null && this.formEmployeeManagerFunction.bModification) {
                        this.empWsTable.Remove((this.Form.tvEditWorkstation.SelectedNode as EmployeeNode).LinkRow);
                    }
                }
            }
        }

        private void Form_tvEditWorkstation_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                if (!(e.Node is WorkstationNode) && e.Node is EmployeeNode) {
                    this.OpenEmployee(e.Node as EmployeeNode);
                }
            }
        }

        #endregion

        #region Events employeeTable

        /// <summary>
        /// Keeps the two trees built straight from empTable in step with it. ItemAdded appends a
        /// node under the tvEmployee root and a top-level node in tvEditEmployee, without
        /// re-sorting. ItemDeleted removes both nodes. Reset rebuilds the employee tree and both
        /// edit trees. Other change types are ignored.
        /// </summary>
        private void EmployeeTable_ListChanged(object sender, ListChangedEventArgs e) {
            EmployeeNode en, en2;
            if (e.ListChangedType == ListChangedType.ItemAdded) {
                en = null;
                // The new employee has no links yet, so it gets no node in tvEditWorkstation; it
                // appears there only after a link row is added.
                en = new EmployeeNode(this.empTable.AddedItem, null, this.Form.cmEmployeeListEmployeeNode, false, false);
                this.Form.SpNode.Nodes.Add(en);
                en2 = new EmployeeNode(this.empTable.AddedItem, null, this.Form.cmEditEmployeeListEmployeeNode, true, false);
                this.Form.tvEditEmployee.Nodes.Add(en2);
            } else if (e.ListChangedType == ListChangedType.ItemDeleted) {
                en2 = null;
                // The node is found by the removed row object, so this relies on RemovedItem being
                // the same instance the node was built with.
                en2 = this.Form.tvEmployee.FindNodeByDataKey(this.empTable.RemovedItem) as EmployeeNode;
                if (en2 != null) {
                    if (en2.Parent != null) {
                        en2.Parent.Nodes.Remove(en2);
                    }
                }
                en2 = null;
                en2 = this.Form.tvEditEmployee.FindNodeByDataKey(this.empTable.RemovedItem) as EmployeeNode;
                if (en2 != null) {
                    this.Form.tvEditEmployee.Nodes.Remove(en2);
                }
            } else if (e.ListChangedType == ListChangedType.Reset) {
                this.BindEmployeeTree();
                this.BindEditWorkstationTree();
                this.BindEditEmployeeTree();
            }
        }

        #endregion

        #region Events empWsTable

        /// <summary>
        /// Patches both edit trees for one link row at a time. ItemAdded places an employee under
        /// its workstation in tvEditWorkstation, and a workstation under its company inside the
        /// employee in tvEditEmployee. A missing parent row or node skips that part without error.
        /// ItemDeleted removes both nodes. Reset rebuilds the two edit trees.
        /// </summary>
        private void EmpWsTable_ListChanged(object sender, ListChangedEventArgs e) {
            Company_Row cpyRow;
            EmpWs_Row empWsRow;
            Ws_Row wsRow;
            Employee_Row empRow;

            DataRow dataWsRow, dataEmpRow;

            EmployeeNode en;
            Ws_Row wr;
            WorkstationNode wn;
            DataRow dcRow;
            Employee_Row er;
            EmployeeNode er2;
            CompanyNode cn;
            WorkstationNode wn2;
            EmployeeNode en3;
            WorkstationNode wn3;
            CompanyNode cn3;

            if (e.ListChangedType == ListChangedType.ItemAdded) {
                // Related rows are reached through the relation names and turned into typed rows
                // with ToSpRow. A null row or failed cast stops that branch.
                empRow = this.empWsTable.AddedItem.DataRow.GetParentRow("DPD_EMPWS").ToSpRow() as Employee_Row;
                if (empRow != null) {
                    en = new EmployeeNode(empRow, this.empWsTable.AddedItem, this.Form.cmEditWorkstationListEmployeeNode, true, false);
                    wr = this.empWsTable.AddedItem.DataRow.GetParentRow("DPD_EMPWS_WORKSTATION").ToSpRow() as Ws_Row;
                    if (wr != null) {
                        // A workstation of a type skipped by BindEditWorkstationTree has no node
                        // here, so the new link shows only in tvEditEmployee.
                        wn = this.Form.tvEditWorkstation.FindNodeByDataKey(wr) as WorkstationNode;
                        if (wn != null) {
                            wn.Nodes.Add(en);
                        }
                    }
                }

                dataWsRow = this.empWsTable.AddedItem.DataRow.GetParentRow("DPD_EMPWS_WORKSTATION");
                dataEmpRow = this.empWsTable.AddedItem.DataRow.GetParentRow("DPD_EMPWS");

                if (dataWsRow != null) {
                    if (dataEmpRow != null) {
                        // The company is reached through the workstation's DPD_WS parent row, so
                        // the link is grouped under the workstation's company.
                        dcRow = dataWsRow.GetParentRow("DPD_WS");
                        if (dcRow != null) {
                            wsRow = dataWsRow.ToSpRow() as Ws_Row;
                            empWsRow = this.empWsTable.AddedItem.DataRow.ToSpRow() as EmpWs_Row;
                            cpyRow = dcRow.ToSpRow() as Company_Row;
                            if (cpyRow != null) {
                                if (wsRow != null) {
                                    if (empWsRow != null) {
                                        er = dataEmpRow.ToSpRow() as Employee_Row;
                                        if (er != null) {
                                            er2 = this.Form.tvEditEmployee.FindNodeByDataKey(er) as EmployeeNode;
                                            if (er2 != null) {
                                                // Reuses the employee's existing node for this
                                                // company, or creates one on the first link into
                                                // that company.
                                                cn = FindNode(er2.Nodes, cpyRow) as CompanyNode;
                                                if (cn == null) {
                                                    if (er2 != null) {
                                                        cn = new CompanyNode(cpyRow, this.Form.cmEditEmployeeListCompanyNode);
                                                        er2.Nodes.Add(cn);
                                                    }
                                                }

                                                wn2 = new WorkstationNode(wsRow, this.Form.cmEditEmployeeListWorkstationNode, empWsRow, true);
                                                cn.Nodes.Add(wn2);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } else if (e.ListChangedType == ListChangedType.ItemDeleted) {
                // The node is found by the removed link row, since nodes under a workstation are
                // built with their link row.
                en3 = this.Form.tvEditWorkstation.FindNodeByDataKey(this.empWsTable.RemovedItem) as EmployeeNode;
                if (en3 != null) {
                    en3.Parent.Nodes.Remove(en3);
                }

                wn3 = this.Form.tvEditEmployee.FindNodeByDataKey(this.empWsTable.RemovedItem) as WorkstationNode;
                if (wn3 != null) {
                    cn3 = wn3.Parent as CompanyNode;
                    if (cn3 != null) {
                        cn3.Nodes.Remove(wn3);
                    }
                    // Removing the last workstation under a company also removes the company node,
                    // so an employee lists a company only while it has a link there.
                    if (cn3.Nodes.Count == 0) {
                        cn3.Parent.Nodes.Remove(cn3);
                    }
                }
            } else if (e.ListChangedType == ListChangedType.Reset) {
                this.BindEditWorkstationTree();
                this.BindEditEmployeeTree();
            }
        }

        #endregion

        #region Events mode

        /// <summary>
        /// Maps each mode to its edit tab; only Workstations and Employees are handled, and any
        /// other value throws InvalidOperationException.
        /// </summary>
        private void Form_employeesManagementModeSelector_ValueChanged(object sender, EventArgs e) {
            if (this.Form.employeesManagementModeSelector.Value == EmployeesManagementMode.Workstations) {
                this.Form.tsEdit.SelectedTab = this.Form.tiEditWorkstation;
            } else if (this.Form.employeesManagementModeSelector.Value == EmployeesManagementMode.Employees) {
                this.Form.tsEdit.SelectedTab = this.Form.tiEditEmployee;
            } else {
                throw new InvalidOperationException();
            }
        }

        #endregion

        #endregion

        #region Non-event methods

        /// <summary>
        /// Rebuilds the employee list under the root node. The root node itself stays in place.
        /// </summary>
        private void BindEmployeeTree() {
            // Existing child nodes are disposed before Clear, which only takes them out of the
            // collection.
            IEnumerator e = this.Form.SpNode.Nodes.GetEnumerator();
            while (e.MoveNext()) {
                ((Node)e.Current).Dispose();
            }
            this.Form.SpNode.Nodes.Clear();

            foreach (Employee_Row empRow in this.empTable) {
                EmployeeNode en = new EmployeeNode(empRow, null, this.Form.cmEmployeeListEmployeeNode, false, false);
                this.Form.SpNode.Nodes.Add(en);
            }

            // DeepSort makes the sort apply to every level of the tree, not just the top one.
            this.Form.tvEmployee.DeepSort = true;
            this.Form.tvEmployee.Nodes.Sort();
        }

        /// <summary>
        /// Rebuilds the source hierarchy from siteDeptInfoTable. Each row describes the path site,
        /// department, cell, workstation, and any level whose id is not positive is left out.
        /// Deeper levels then attach to the nearest level present. For example, SITE_ID 3, DEPT_ID
        /// 0, CELL_ID 7 and WS_ID 12 put cell 7 directly under company 3, with workstation 12 under
        /// it.
        /// </summary>
        private void BindWsTree() {
            IEnumerator e = this.Form.tvWorkstation.Nodes.GetEnumerator();
            while (e.MoveNext()) {
                ((Node)e.Current).Dispose();
            }
            this.Form.tvWorkstation.Nodes.Clear();

            int siteId, deptId, cellId, wsId;

            Node siteNode, deptNode, cellNode, wsNode;
            Company_Row cpyRow;
            Ws_Row wRow;
            foreach (DataRow row in siteDeptInfoTable.Rows) {
                // ToInt32(-1) turns empty or unconvertible values into -1, which the checks below
                // treat as an absent level.
                siteId = row["SITE_ID"].ToInt32(-1);
                deptId = row["DEPT_ID"].ToInt32(-1);
                cellId = row["CELL_ID"].ToInt32(-1);
                wsId = row["WS_ID"].ToInt32(-1);

                // The site id is looked up in the company table, so site nodes are company rows.
                cpyRow = this.cpyTable.FindPrimaryKey(siteId);

                // Site, department and cell nodes are reused across rows through FindNode, which
                // matches by row instance. That is how several workstations share one parent.
                siteNode = FindNode(this.Form.tvWorkstation.Nodes, cpyRow);
                if (siteNode == null) {
                    siteNode = new CompanyNode(cpyRow, null);
                    this.Form.tvWorkstation.Nodes.Add(siteNode);
                }

                deptNode = siteNode;
                if (deptId > 0) {
                    wRow = this.wsTable.FindPrimaryKey(deptId);
                    wsNode = FindNode(deptNode.Nodes, wRow);
                    if (wsNode == null) {
                        wsNode = new WorkstationNode(wRow, null, null, false);
                        deptNode.Nodes.Add(wsNode);
                    }
                    deptNode = wsNode;
                }

                cellNode = deptNode;
                if (cellId > 0) {
                    wRow = this.wsTable.FindPrimaryKey(cellId);
                    wsNode = FindNode(cellNode.Nodes, wRow);
                    if (wsNode == null) {
                        wsNode = new WorkstationNode(wRow, null, null, false);
                        cellNode.Nodes.Add(wsNode);
                    }
                    cellNode = wsNode;
                }

                wsNode = cellNode;
                // Leaf nodes are added without a lookup, one for each info row that has a positive
                // WS_ID.
                if (wsId > 0) {
                    WorkstationNode wn = new WorkstationNode(this.wsTable.FindPrimaryKey(wsId), null, null, false);
                    wsNode.Nodes.Add(wn);
                }
            }

            this.Form.tvWorkstation.DeepSort = true;
            this.Form.tvWorkstation.Nodes.Sort();
        }

        /// <summary>
        /// Rebuilds the workstation edit tree. Each company becomes an expanded top-level node. Its
        /// workstations, reached through DPD_WS, get one child per linked employee, reached through
        /// DPD_EMPWS_WORKSTATION. Each employee node carries its link row, which the Delete
        /// handlers and ItemDeleted lookups use.
        /// </summary>
        private void BindEditWorkstationTree() {
            EmpWs_Row linkRow;

            IEnumerator e = this.Form.tvEditWorkstation.Nodes.GetEnumerator();
            while (e.MoveNext()) {
                ((Node)e.Current).Dispose();
            }
            this.Form.tvEditWorkstation.Nodes.Clear();

            foreach (Company_Row cpyRow in this.cpyTable) {
                CompanyNode cn = new CompanyNode(cpyRow, null);
                cn.Expanded = true;
                this.Form.tvEditWorkstation.Nodes.Add(cn);

                DataRow[] dcRows = cpyRow.DataRow.GetChildRows("DPD_WS");
                if (dcRows != null) {
                    foreach (DataRow dcRow in dcRows) {
                        Ws_Row wsRow = dcRow.ToSpRow() as Ws_Row;
                        if (wsRow != null) {
                            // The WS_TYP value is converted to WsType. Machine, Tools,
                            // NotValutable and Department rows are skipped, and every other type
                            // becomes a node.
                            WsType type = wsRow.WS_TYP.ToEnumType<WsType>();
                            switch (type) {
                            case WsType.Machine:
                            case WsType.Tools:
                                continue;
                            }
                            if (type == WsType.NotValutable || type == WsType.Department) {
                                continue;
                            }
                            WorkstationNode wn = new WorkstationNode(wsRow, null, null, false);
                            DataRow[] emWsRows = dcRow.GetChildRows("DPD_EMPWS_WORKSTATION");
                            if (emWsRows != null) {
                                for (int i = 0; i < emWsRows.Length; i++) {
                                    linkRow = emWsRows[i].ToSpRow() as EmpWs_Row;
                                    if (linkRow != null) {
                                        Employee_Row emRow = emWsRows[i].GetParentRow("DPD_EMPWS").ToSpRow() as Employee_Row;
                                        if (emRow != null) {
                                            EmployeeNode en = new EmployeeNode(emRow, linkRow, this.Form.cmEditWorkstationListEmployeeNode, true, false);
                                            wn.Nodes.Add(en);
                                        }
                                    }
                                }
                            }
                            // A workstation with no links is still added, so it stays available as
                            // a drop target.
                            cn.Nodes.Add(wn);
                        }
                    }
                }
            }

            this.Form.tvEditWorkstation.DeepSort = true;
            this.Form.tvEditWorkstation.Nodes.Sort();
        }

        /// <summary>
        /// Rebuilds the employee edit tree. Each employee is a top-level node, with one CompanyNode
        /// per company it has links in and one WorkstationNode per link. For example, links to
        /// workstations 1 and 2 of company A and 5 of company B give A with 1 and 2, and B with 5.
        /// </summary>
        private void BindEditEmployeeTree() {
            EmpWs_Row linkRow;
            Node cn;

            IEnumerator e = this.Form.tvEditEmployee.Nodes.GetEnumerator();
            while (e.MoveNext()) {
                ((Node)e.Current).Dispose();
            }
            this.Form.tvEditEmployee.Nodes.Clear();

            foreach (Employee_Row empRow in this.empTable) {
                EmployeeNode en = new EmployeeNode(empRow, null, this.Form.cmEditEmployeeListEmployeeNode, true, false);
                this.Form.tvEditEmployee.Nodes.Add(en);

                DataRow[] emWsRows = empRow.DataRow.GetChildRows("DPD_EMPWS");
                if (emWsRows != null) {
                    foreach (DataRow emWsRow in emWsRows) {
                        // Walks from the link row up to its workstation and then the workstation's
                        // company. A link whose workstation or company row is not loaded is
                        // skipped.
                        DataRow dcRow = emWsRow.GetParentRow("DPD_EMPWS_WORKSTATION");
                        if (dcRow != null) {
                            DataRow cpyRow = dcRow.GetParentRow("DPD_WS");
                            if (cpyRow != null) {
                                Company_Row cRow = cpyRow.ToSpRow() as Company_Row;
                                linkRow = emWsRow.ToSpRow() as EmpWs_Row;
                                Ws_Row wsRow = dcRow.ToSpRow() as Ws_Row;
                                if (linkRow != null) {
                                    if (wsRow != null) {
                                        if (cRow != null) {
                                            // The company node is found among this employee's
                                            // children only, so the same company appears once
                                            // under each employee that has links there.
                                            cn = FindNode(en.Nodes, cRow);
                                            if (cn == null) {
                                                cn = new CompanyNode(cRow, this.Form.cmEditEmployeeListCompanyNode);
                                                en.Nodes.Add(cn);
                                            }
                                            WorkstationNode wn = new WorkstationNode(wsRow, this.Form.cmEditEmployeeListWorkstationNode, linkRow, true);
                                            cn.Nodes.Add(wn);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            this.Form.tvEditEmployee.DeepSort = true;
            this.Form.tvEditEmployee.Nodes.Sort();
        }

        /// <summary>
        /// Does nothing without the function. With a node, it builds the filter from the trimmed
        /// EMP_REG_NUM and EMP_ID, with -1 when EMP_ID does not convert, then opens the modal
        /// employee form. With no node, it opens the form unfiltered, but only when bCreation is
        /// set.
        /// </summary>
        private void OpenEmployee(EmployeeNode en) {
            if (this.formEmployeeManagerFunction != null) {
                if (en != null) {
                    this.empManagementFunctionsFilter = new Element(en.Row.EMP_REG_NUM.ToString().Trim(), en.Row.EMP_ID.ToInt32(-1));
                    this.OpenModalFunction(this.formEmployeeManagerFunction, true);
                    return;
                }
                if (this.formEmployeeManagerFunction.bCreation) {
                    this.empManagementFunctionsFilter = null;
                    this.OpenModalFunction(this.formEmployeeManagerFunction, true);
                }
            }
        }

        /// <summary>
        /// Scans only the direct children of the collection and returns the first node whose
        /// DataKey is the given object, or null. The comparison is == on object, which is reference
        /// identity, so the key must be the very row instance the node was built with.
        /// </summary>
        private static Node FindNode(DevComponents.AdvTree.NodeCollection nodes, object dataKey) {
            Node retNode = null;
            IEnumerator nodeEnum = nodes.GetEnumerator();
            Node node;
            while (nodeEnum.MoveNext()) {
                node = (Node)nodeEnum.Current;
                if (node.DataKey == dataKey) {
                    retNode = node;
                    break;
                }
            }
            return retNode;
        }

        /// <summary>
        /// Returns the common runtime type of the dragged nodes, or null for a null array, an empty
        /// array or mixed types. For example, two WorkstationNode entries give
        /// typeof(WorkstationNode), while a WorkstationNode and a CompanyNode give null. Types are
        /// compared exactly, so a subclass counts as a different type.
        /// </summary>
        private static Type GetAllNodeType(Node[] nodes) {
            if (nodes == null || nodes.Length == 0) {
                return null;
            }
            Type type = null;
            foreach (Node node in nodes) {
                if (type == null) {
                    type = node.GetType();
                }                
                if (node.GetType() != type) {
                    return null;
                }
            }
            return type;
        }
        
        /// <summary>
        /// Reads the dragged nodes from the drag data, trying in order a Node array, a single Node,
        /// a WorkstationNode and an EmployeeNode. A single node is wrapped in a one-element array,
        /// and null comes back when no format matches, which GetAllNodeType then rejects.
        /// </summary>
        private static Node[] GetDataNodes(DragEventArgs e) {
            Node[] nodes = null;
            if (e.Data.GetDataPresent(typeof(Node[]))) {
                nodes = e.Data.GetData(typeof(Node[])) as Node[];
            } else if (e.Data.GetDataPresent(typeof(Node))) {
                nodes = new Node[1];
                nodes[0] = e.Data.GetData(typeof(Node)) as Node;
            } else if (e.Data.GetDataPresent(typeof(WorkstationNode))) {
                nodes = new Node[1];
                nodes[0] = e.Data.GetData(typeof(WorkstationNode)) as WorkstationNode;
            } else if (e.Data.GetDataPresent(typeof(EmployeeNode))) {
                nodes = new Node[1];
                nodes[0] = e.Data.GetData(typeof(EmployeeNode)) as EmployeeNode;
            }
            return nodes;
        }

        #endregion
    }
}
