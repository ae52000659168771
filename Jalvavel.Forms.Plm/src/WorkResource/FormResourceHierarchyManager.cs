/*
 * Lets the user arrange resources into a parent/child tree by dragging workstations, sites,
 * departments, vehicles and employees from side-panel lists onto an AdvTree, or by converting
 * whole lists at once. AfterOpenAndNew loads the source tables, the resource hierarchy and the
 * company's schedules, then registers the tables with SpDatabase. ResetData rebuilds the panel
 * lists and the tree from those tables. The drag handlers wrap a panel item in a ResourceNode.
 * BeforeNodeDrop writes the new row and its parent id into orig_hierarchy, while DeleteNode
 * removes rows and unlinks their source entity. Double-click and the new-resource button open a
 * modal resource editor, after which the whole view is rebuilt.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ElnoRa.Data;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WorkResource;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.WorkResource.Schedule;
using ElnoRa.Data.Alridex.Plan;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NormeLin.Base.Resource;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using NormeLin.Plm.WorkResource.ResourceCategory;

namespace Jalvavel.Forms.Plm.WorkResource
{
    public class FormResourceHierarchyManager : FormStandardManager<FormResourceHierarchy>
    {
        /// <summary>
        /// Single resource table behind the tree. The converters, the resource dialog and
        /// SpDatabase all receive this same instance; drops add rows to it and DeleteNode removes
        /// them.
        /// </summary>
        private Resource_Table orig_hierarchy;
        private Ws_Table orig_ws;
        private Vehicle_Table orig_veh;
        private Employee_Table orig_emp;
        /// <summary>
        /// Schedules of the current company. Each time a ResourceNode is built, its rows are
        /// filtered by RSC_ID.
        /// </summary>
        private SP_DataTable orig_schedule;
		/// <summary>
		/// Stays -1 until AfterOpenAndNew reads the company key from ecCle0; the schedule and
		/// employee queries depend on it.
		/// </summary>
		private int cpy_id = -1;
        /// <summary>
        /// Carries the row to edit from OpenManagedForm to OnOpenFormShown; null there means a new
        /// resource is being created.
        /// </summary>
        private Resource_Row res_row;
        /// <summary>
        /// Passed to every ResourceNode. It is reloaded after each resource dialog closes, so the
        /// following ResetData builds nodes with the current category list.
        /// </summary>
        private ResourceCategory_Table resource_category;

        public FormResourceHierarchyManager() : base()
        {
            // Only the lock's name is set here; AfterOpenAndNew assigns its key once a record is
            // opened.
            this.LockStandard = new NormeLin.Base.Lock.LockStandard(this.Name, "Hierarchy");
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // The standard delete button stays off; resources are removed one subtree at a time
            // through biDeleteResource and DeleteNode.
            base.DisableBtnDelete = true;

            // Matches FillWorkstationsSubItems, which also hides the site and department lists
            // when site/department management is off.
            if (!ValvoNia.Base.Param.GestionSiteDept)
            {
                this.Form.biConvertDep.Visible = false;
                this.Form.biConvertSite.Visible = false;
            }

            // When the lock is write-blocked, the side panel and bar2 are disabled, so no drag
            // source or conversion button can change the hierarchy.
            if (this.Verrou == ValvoNia.Base.Enums.Verrou.BloqueEnEcriture)
            {
                this.Form.toolBarSidePanel.Enabled = false;
                this.Form.bar2.Enabled = false;
            }
        }

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // The company id must be read first, because the schedule and employee queries below
            // are scoped to it.
            this.cpy_id = this.Form.ecCle0.ValeurCleInt.ToInt32();
            this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key();
            orig_ws = Ws_Factory.GetAll();
            orig_veh = Vehicle_Factory.GetAll();
            orig_hierarchy = Resource_Factory.GetHierarchy();
            orig_schedule = Schedule_Factory.GetSchedules4CpyByRsc(this.cpy_id);
            orig_emp = Employee_Factory.GetByCpyId(this.cpy_id);
            // Links the freshly loaded tables before they are registered; the drop and delete
            // handlers later reach source rows through each resource row's LinkedEntity.
            NormeLin.Plm.WorkResource.ResourceConverter.LinkDepends(orig_hierarchy, orig_ws, orig_veh, orig_emp);

            // Only these four tables go to SpDatabase; orig_schedule and resource_category are
            // held for display only.
            this.SpDatabase.Add(orig_hierarchy);
            this.SpDatabase.Add(orig_ws);
            this.SpDatabase.Add(orig_veh);
            this.SpDatabase.Add(orig_emp);
            // Declares the hierarchy table as depending on itself through PARENT_KEY and
            // CHILD_KEY, relating a resource row to its parent row in the same table.
            this.SpDatabase.AddDependency(orig_hierarchy, new string[] { "PARENT_KEY" }, orig_hierarchy, new string[] { "CHILD_KEY" }, "");

            resource_category = NormeLin.Plm.WorkResource.ResourceCategory.ResourceCategory_Factory.GetAll();
            // Every table and the category list is loaded by this point, which ResetData needs
            // before it builds any node.
            this.ResetData();
        }

        protected override void Cancel()
        {
            base.Cancel();

            // After the base cancel, the lists and the tree are rebuilt from the tables so the
            // view matches the restored data.
            this.ResetData();
        }

        protected override void HandleEvents()
        {
            // Each subscription here has a matching removal in UnhandleEvents; removing through a
            // new delegate works because delegates compare equal by target and method.
            this.Form.atvResourceHierarchy.DragEnter += new DragEventHandler(OnResourceHierarchyDragEnter);
            this.Form.atvResourceHierarchy.DragOver += new DragEventHandler(OnResourceHierarchyDragOver);
            this.Form.atvResourceHierarchy.GiveFeedback += new GiveFeedbackEventHandler(OnResourceHierarchyGiveFeedback);
            this.Form.atvResourceHierarchy.NodeDragFeedback += new TreeDragFeedbackEventHander(OnResourceHierarchyNodeDragFeedback);
            this.Form.atvResourceHierarchy.BeforeNodeDrop += new TreeDragDropEventHandler(OnResourceHierarchyBeforeNodeDrop);
            this.Form.atvResourceHierarchy.NodeDoubleClick += new TreeNodeMouseEventHandler(OnResourceHierarchyNodeDoubleClick);

            this.Form.biConvertWs.Click += new EventHandler(OnBiConvertWsClick);
            this.Form.biConvertVhc.Click += new EventHandler(OnBiConvertVhcClick);
            this.Form.biConvertEmploye.Click += new EventHandler(OnBiConvertEmplyClick);
            this.Form.biConvertAll.Click += new EventHandler(OnBiConvertAllClick);
            this.Form.biDeleteResource.Click += new EventHandler(OnBiDeleteResourceClick);
            this.Form.biNewResource.Click += new EventHandler(OnBiNewResourceClick);
            this.Form.biConvertDep.Click += new EventHandler(OnBiConvertDepClick);
            this.Form.biConvertSite.Click += new EventHandler(OnBiConvertSiteClick);

            this.Form.ecCle1.Enter += new EventHandler(OnEcCle1Enter);

            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            this.Form.atvResourceHierarchy.DragEnter -= new DragEventHandler(OnResourceHierarchyDragEnter);
            this.Form.atvResourceHierarchy.DragOver -= new DragEventHandler(OnResourceHierarchyDragOver);
            this.Form.atvResourceHierarchy.GiveFeedback -= new GiveFeedbackEventHandler(OnResourceHierarchyGiveFeedback);
            this.Form.atvResourceHierarchy.NodeDragFeedback -= new TreeDragFeedbackEventHander(OnResourceHierarchyNodeDragFeedback);
            this.Form.atvResourceHierarchy.BeforeNodeDrop -= new TreeDragDropEventHandler(OnResourceHierarchyBeforeNodeDrop);
            this.Form.atvResourceHierarchy.NodeDoubleClick -= new TreeNodeMouseEventHandler(OnResourceHierarchyNodeDoubleClick);

            this.Form.biConvertWs.Click -= new EventHandler(OnBiConvertWsClick);
            this.Form.biConvertVhc.Click -= new EventHandler(OnBiConvertVhcClick);
            this.Form.biConvertEmploye.Click -= new EventHandler(OnBiConvertEmplyClick);
            this.Form.biConvertAll.Click -= new EventHandler(OnBiConvertAllClick);
            this.Form.biDeleteResource.Click -= new EventHandler(OnBiDeleteResourceClick);
            this.Form.biNewResource.Click -= new EventHandler(OnBiNewResourceClick);
            this.Form.biConvertDep.Click -= new EventHandler(OnBiConvertDepClick);
            this.Form.biConvertSite.Click -= new EventHandler(OnBiConvertSiteClick);

            this.Form.ecCle1.Enter -= new EventHandler(OnEcCle1Enter);

            base.UnhandleEvents();
        }

        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);

            // Only the resource dialog is handled. res_row was set by OpenManagedForm before the
            // modal call; when it is null the dialog opens without a key, as for a new row.
            if (managedForm is FormResourceManager)
            {
                FormResourceManager formResourceManager = (FormResourceManager)managedForm;
                if (this.res_row != null)
                {
                    // In technical debug mode the resource id is shown in the dialog title.
                    if (ValvoNia.Base.Variables.IsModeDebugTech)
                    {
                        formManager.SetTitleExtension("(" + this.res_row.RSC_ID.ToString() + ")");
                    }
                    formResourceManager.SetCle0(this.res_row.RSC_NAM.ToString(), this.res_row.RSC_ID.ToInt32());
                }
            }
        }

        private void OnEcCle1Enter(object sender, EventArgs e)
        {
            // The lookup query is rebuilt on every entry into ecCle1, so it always uses the
            // company currently in ecCle0.
            this.Form.ecCle1.Requete = Schedule_Factory.ScheduleForCompanyQry(Convert.ToInt32(this.Form.ecCle0.ValeurCle));
        }

        private void OnBiConvertSiteClick(object sender, EventArgs e)
        {
            Update_Patern_Site();
        }

        private void OnBiConvertDepClick(object sender, EventArgs e)
        {
            Update_Patern_Departement();
        }

        private void OnBiConvertWsClick(object sender, EventArgs e)
        {
            Update_Patern_Workstation();
        }

        private void OnBiConvertVhcClick(object sender, EventArgs e)
        {
            Update_Patern_Vehicles();
        }

        private void OnBiConvertEmplyClick(object sender, EventArgs e)
        {
            Update_Patern_Employes();
        }

        private void OnBiConvertAllClick(object sender, EventArgs e)
        {
            // Sites and departments are converted only when site/department management is on. The
            // call order sets the order in which root nodes are appended: sites, departments,
            // workstations, vehicles, employees.
            if (ValvoNia.Base.Param.GestionSiteDept)
            {
                Update_Patern_Site();
                Update_Patern_Departement();
            }
            Update_Patern_Workstation();
            Update_Patern_Vehicles();
            Update_Patern_Employes();
        }

        private void OnBiDeleteResourceClick(object sender, EventArgs e)
        {
            // Ignored when nothing is selected or the selection is not a ResourceNode.
            ElnoRa.Data.Alridex.Plan.ResourceNode node = this.Form.atvResourceHierarchy.SelectedNode as ElnoRa.Data.Alridex.Plan.ResourceNode;
            if (node != null)
            {
                DeleteNode(node);
            }
        }

        private void OnBiNewResourceClick(object sender, EventArgs e)
        {
            // Passes no row, so res_row becomes null and the dialog starts a new resource.
            OpenManagedForm(true);
        }

        private void OnResourceHierarchyNodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            ElnoRa.Data.Alridex.Plan.ResourceNode node = e.Node as ElnoRa.Data.Alridex.Plan.ResourceNode;
            if (node != null)
            {
                OpenManagedForm(false, node.UnderlyingResource);
            }
        }

        private void OnResourceHierarchyDragOver(object sender, DragEventArgs e)
        {
            // Handles drags that do not yet carry a tree Node, i.e. items from the side panel. The
            // item is converted into a ResourceNode and stored in the data object as a Node array,
            // which the tree's own drop handling then works with.
            if (!e.Data.GetDataPresent(typeof(DevComponents.AdvTree.Node)))
            {
                DevComponents.AdvTree.Node resourceNode = null;

                // The three item types are tried in order: workstation, then vehicle, then
                // employee. An item whose Available is false yields no node, and the drag carries
                // nothing droppable.
                ElnoRa.Data.Alridex.Plan.WorkstationItem workstationItem = (ElnoRa.Data.Alridex.Plan.WorkstationItem)e.Data.GetData(typeof(ElnoRa.Data.Alridex.Plan.WorkstationItem));
                if (workstationItem != null)
                {
                    if (workstationItem.Available)
                    {
                        // Converted with false as the last argument, whereas the conversion
                        // buttons in Update_Feedbacks pass true.
                        Resource_Row resource = NormeLin.Plm.WorkResource.ResourceConverter.FromWorkstation(workstationItem.WsRow, this.orig_hierarchy, false);
                        // Only Unchanged schedule rows match, so schedule rows added or edited
                        // since loading are left out of the node.
                        DataRow[] schedules = this.orig_schedule.Select(String.Format("RSC_ID = '{0}'", resource.RSC_ID.ToInt32()),
                                                            String.Empty, DataViewRowState.Unchanged);
                        resourceNode = new ElnoRa.Data.Alridex.Plan.ResourceNode(resource, schedules, this.resource_category, workstationItem, null);
                        e.Data.SetData(new DevComponents.AdvTree.Node[] { resourceNode });
                        // Tag is set to 1 on the node built here; no other code in this class
                        // reads it.
                        resourceNode.Tag = 1;

                    }
                }
                else
                {

                    ElnoRa.Data.Alridex.Plan.VehicleItem vehicleItem = (ElnoRa.Data.Alridex.Plan.VehicleItem)e.Data.GetData(typeof(ElnoRa.Data.Alridex.Plan.VehicleItem));
                    if (vehicleItem != null)
                    {
                        if (vehicleItem.Available)
                        {
                            Resource_Row resource = NormeLin.Plm.WorkResource.ResourceConverter.FromVehicle(vehicleItem.VhcRow, this.orig_hierarchy, false);
                            DataRow[] schedules = this.orig_schedule.Select(String.Format("RSC_ID = '{0}'", resource.RSC_ID.ToInt32()),
                                                                String.Empty, DataViewRowState.Unchanged);
                            resourceNode = new ElnoRa.Data.Alridex.Plan.ResourceNode(resource, schedules, this.resource_category, vehicleItem, null);
                            e.Data.SetData(new DevComponents.AdvTree.Node[] { resourceNode });
                            resourceNode.Tag = 1;
                        }
                    }
                    else
                    {
                        ElnoRa.Data.Alridex.Plan.EmployeeItem employeeItem = (ElnoRa.Data.Alridex.Plan.EmployeeItem)e.Data.GetData(typeof(ElnoRa.Data.Alridex.Plan.EmployeeItem));
                        if (employeeItem != null)
                        {
                            if (employeeItem.Available)
                            {
                                Resource_Row resource = NormeLin.Plm.WorkResource.ResourceConverter.FromEmploye(employeeItem.EmployeeRow, this.orig_hierarchy, false);
                                DataRow[] schedules = this.orig_schedule.Select(String.Format("RSC_ID = '{0}'", resource.RSC_ID.ToInt32()),
                                                                    String.Empty, DataViewRowState.Unchanged);
                                resourceNode = new ElnoRa.Data.Alridex.Plan.ResourceNode(resource, schedules, this.resource_category, employeeItem, null);
                                e.Data.SetData(new DevComponents.AdvTree.Node[] { resourceNode });
                                resourceNode.Tag = 1;
                            }
                        }
                    }
                }
                // The arrow cursor is forced only when a node was actually produced for the
                // dragged item.
                if (resourceNode != null)
                {
                    this.Form.Cursor = Cursors.Arrow;
                }
            }
        }

        private void OnResourceHierarchyDragEnter(object sender, DragEventArgs e)
        {
            // Move is offered only when a tree Node is already in the data; anything else gets
            // None at entry.
            if (e.Data.GetDataPresent(typeof(DevComponents.AdvTree.Node)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void OnResourceHierarchyGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Default cursors are used only while the effect includes Move.
            if ((e.Effect & DragDropEffects.Move) == DragDropEffects.Move)
            {
                e.UseDefaultCursors = true;
            }
        }

        private void OnResourceHierarchyNodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            // Checked only when the target parent is a ResourceNode; for a drop at root level
            // AllowDrop is left as it is. The parent's ancestor types are compared with the
            // dragged node's child types.
            if (e.ParentNode is ElnoRa.Data.Alridex.Plan.ResourceNode)
            {
                ElnoRa.Data.Alridex.Plan.ResourceNode ndle_prn = ((ElnoRa.Data.Alridex.Plan.ResourceNode)e.ParentNode);
                ElnoRa.Data.Alridex.Plan.ResourceNode ndle_drg = ((ElnoRa.Data.Alridex.Plan.ResourceNode)e.DragNode);
                e.AllowDrop = ElnoRa.Data.Alridex.Plan.ResourceNode.AreCompatible(ndle_prn.AncestorsTypes, ndle_drg.ChildrenTypes);
            }
        }

        private void OnResourceHierarchyBeforeNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            // GetResourceRow2Add returns a row only for a node whose resource is not yet in the
            // table, such as one built in the DragOver handler. A node already in the tree returns
            // null and is simply re-parented.
            if (e.Node is ElnoRa.Data.Alridex.Plan.ResourceNode)
            {
                ElnoRa.Data.Alridex.Plan.ResourceNode ndle_drg = (ElnoRa.Data.Alridex.Plan.ResourceNode)e.Node;
                Resource_Row row_res = ndle_drg.GetResourceRow2Add();
                if (row_res != null)
                {
                    ((Resource_Table)this.orig_hierarchy).NewRow(row_res);
                    // Writes the new resource id back to the source entity, which links it to the
                    // resource; DeleteNode reverses this by setting DBNull.
                    if (row_res.LinkedEntity is IRowHasLinkedResource)
                    {
                        ((IRowHasLinkedResource)row_res.LinkedEntity).RSC_ID = row_res.RSC_ID.ToInt32();
                    }
                }
                else
                {
                    row_res = ((NormeLin.Plm.WorkResource.Resource.Resource_Row)ndle_drg.UnderlyingResource);
                }

                // The parent id comes from the new parent node, and is DBNull at root level.
                // BindUnderlyingDataTreeview uses the same convention to recognise roots.
                ElnoRa.Data.Alridex.Plan.ResourceNode ndle_prn = e.NewParentNode as ElnoRa.Data.Alridex.Plan.ResourceNode;
                if (ndle_prn != null)
                {
                    row_res.RSC_PID = ndle_prn.UnderlyingResource.RSC_ID.ToInt32();
                }
                else
                {
                    row_res.RSC_PID = DBNull.Value;
                }
            }
        }

        private void FillWorkstationsSubItems()
        {
            ValvoNia.Base.WorkstationType.WsType ws_typ;
            foreach (NormeLin.Plm.Ws.Ws_Row ws_row in this.orig_ws)
            {
                // The stored integer type picks the list: Site goes to sbpiSite, Department to
                // sbpiDepartement, Access, None and External are left out, and any other value
                // goes to sbpiWorkstation.
                ws_typ = (ValvoNia.Base.WorkstationType.WsType)( ws_row.WS_TYPint);
                switch (ws_typ)
                {
                    case ValvoNia.Base.WorkstationType.WsType.Site:
                        this.Form.sbpiSite.SubItems.Add(new ElnoRa.Data.Alridex.Plan.WorkstationItem(ws_row));
                        break;
                    case ValvoNia.Base.WorkstationType.WsType.Department:
                        this.Form.sbpiDepartement.SubItems.Add(new ElnoRa.Data.Alridex.Plan.WorkstationItem(ws_row));
                        break;
                    case ValvoNia.Base.WorkstationType.WsType.Access:
                    case ValvoNia.Base.WorkstationType.WsType.None:
                    case ValvoNia.Base.WorkstationType.WsType.External:
                        break;
                    default:
                        this.Form.sbpiWorkstation.SubItems.Add(new ElnoRa.Data.Alridex.Plan.WorkstationItem(ws_row));
                        break;
                }
            }
            // sbpiWorkstation is always refreshed; the site and department lists are refreshed
            // only when they are shown.
            this.Form.sbpiWorkstation.Refresh();
            if (ValvoNia.Base.Param.GestionSiteDept)
            {
                this.Form.sbpiDepartement.Visible = true;
                this.Form.sbpiDepartement.Refresh();
                this.Form.sbpiSite.Visible = true;
                this.Form.sbpiSite.Refresh();
            }
            else
            {
                this.Form.sbpiDepartement.Visible = false;
                this.Form.sbpiSite.Visible = false;
            }
        }

        private void ResetWorkstationsSubItems()
        {
            // All three lists are cleared because FillWorkstationsSubItems refills all three from
            // the same table.
            this.Form.sbpiWorkstation.SubItems.Clear();
            this.Form.sbpiWorkstation.Refresh();
            this.Form.sbpiSite.SubItems.Clear();
            this.Form.sbpiSite.Refresh();
            this.Form.sbpiDepartement.SubItems.Clear();
            this.Form.sbpiDepartement.Refresh();
        }

        private void FillVehiclesSubItems()
        {
            // Every vehicle row gets an item whatever its state; Available decides later whether
            // it can be dropped or converted.
            foreach (NormeLin.Plm.Ship.Vehicle.Vehicle_Row vhc_row in this.orig_veh)
            {
                this.Form.sbpiVehicles.SubItems.Add(new ElnoRa.Data.Alridex.Plan.VehicleItem(vhc_row));
            }
            this.Form.sbpiVehicles.Refresh();
        }

        private void ResetVehiclesSubItems()
        {
            this.Form.sbpiVehicles.SubItems.Clear();
            this.Form.sbpiVehicles.Refresh();
        }

        private void FillEmployeesSubItems()
        {
            foreach (NormeLin.Base.Employee.Employee_Row emp_row in this.orig_emp)
            {
                this.Form.sbpiEmploye.SubItems.Add(new ElnoRa.Data.Alridex.Plan.EmployeeItem(emp_row));
            }
            this.Form.sbpiEmploye.Refresh();
        }

        private void ResetEmployeesSubItems()
        {
            this.Form.sbpiEmploye.SubItems.Clear();
            this.Form.sbpiEmploye.Refresh();
        }

        private void BindUnderlyingDataTreeview()
        {
            DataRow[] schedules;
            ElnoRa.Data.Alridex.Plan.ResourceNode nde_rsc = null;
            List<ElnoRa.Data.Alridex.Plan.ResourceNode> bradavan_nde = new List<ElnoRa.Data.Alridex.Plan.ResourceNode>();

            // Rows are placed in table order, so a child is nested only if its parent row comes
            // earlier. Example: A(1, no parent), B(2, parent 1), C(3, parent 2) gives A > B > C,
            // but if C came before B, C would become a root.
            foreach (NormeLin.Plm.WorkResource.Resource.Resource_Row row_res in orig_hierarchy)
            {
                schedules = this.orig_schedule.Select(String.Format("RSC_ID = '{0}'", row_res.RSC_ID.ToInt32()),
                                                        String.Empty, DataViewRowState.Unchanged);

                // A DBNull parent id marks a root, which is added straight to the tree.
                if (row_res.RSC_PID == DBNull.Value)
                {
                    nde_rsc = new ElnoRa.Data.Alridex.Plan.ResourceNode(row_res, schedules, this.resource_category, null, null);
                    this.Form.atvResourceHierarchy.Nodes.Add(nde_rsc);
                    bradavan_nde.Add(nde_rsc);
                }
                else
                {
                    ElnoRa.Data.Alridex.Plan.ResourceNode prn = null;
                    foreach (ElnoRa.Data.Alridex.Plan.ResourceNode e in bradavan_nde)
                    {
                        // bradavan_nde holds every node placed so far, roots and children, so a parent
                        // can be found at any depth.
                        if ((e is ElnoRa.Data.Alridex.Plan.ResourceNode) && (((ElnoRa.Data.Alridex.Plan.ResourceNode)e).ResourceId == row_res.RSC_PID.ToInt32()))
                        {
                            prn = (ElnoRa.Data.Alridex.Plan.ResourceNode)e;
                            break;
                        }
                    }

                    if (prn != null)
                    {
                        ElnoRa.Data.Alridex.Plan.ResourceNode nde_rsc_old = new ElnoRa.Data.Alridex.Plan.ResourceNode(row_res, schedules, this.resource_category, null, prn);
                        prn.Nodes.Add(nde_rsc_old);
                        bradavan_nde.Add(nde_rsc_old);
                    }
                    else
                    {
                        // No parent was placed yet, because it comes later or does not exist. The
                        // row's own RSC_PID is cleared, which changes the data, and the node
                        // becomes a root.
                        row_res.RSC_PID = DBNull.Value;
                        ElnoRa.Data.Alridex.Plan.ResourceNode nde_rsc_new = new ElnoRa.Data.Alridex.Plan.ResourceNode(row_res, schedules, this.resource_category, null, null);
                        this.Form.atvResourceHierarchy.Nodes.Add(nde_rsc_new);
                        bradavan_nde.Add(nde_rsc_new);
                    }
                }
            }
            // Expanded fully so every level is visible after each rebuild.
            this.Form.atvResourceHierarchy.ExpandAll();
        }

        private void ClearTreeview()
        {
            // Always takes index 0 until the collection is empty, first emptying that node's
            // subtree depth-first. Each top-level node is cast to ResourceNode.
            while (this.Form.atvResourceHierarchy.Nodes.Count > 0)
            {
                ClearNodesRecursive ((ElnoRa.Data.Alridex.Plan.ResourceNode)this.Form.atvResourceHierarchy.Nodes[0]);
                this.Form.atvResourceHierarchy.Nodes.RemoveAt(0);
            }
        }

        private void ClearNodesRecursive(ElnoRa.Data.Alridex.Plan.ResourceNode node)
        {
            // Removes children deepest-first before the caller detaches this node.
            while (node.Nodes.Count > 0)
            {
                ClearNodesRecursive((ElnoRa.Data.Alridex.Plan.ResourceNode)node.Nodes[0]);
                node.Nodes.RemoveAt(0);
            }
        }

        /// <summary>
        /// Clears everything before refilling, so repeated calls (cancel, delete, after the dialog)
        /// never duplicate items. The tree is bound last, once the lists are filled.
        /// </summary>
        private void ResetData()
        {
            this.ResetWorkstationsSubItems();

            this.ResetVehiclesSubItems();

            this.ResetEmployeesSubItems();

            this.ClearTreeview();

            this.FillWorkstationsSubItems();

            this.FillVehiclesSubItems();

            this.FillEmployeesSubItems();

            this.BindUnderlyingDataTreeview();
        }

        private void Update_Patern_Workstation()
        {
            // The Update_Feedbacks overload is chosen by the item type; the tree is refreshed once
            // after the loop rather than per item.
            foreach (ElnoRa.Data.Alridex.Plan.WorkstationItem depItem in this.Form.sbpiWorkstation.SubItems)
            {
                this.Update_Feedbacks(depItem);
            }
            this.Form.atvResourceHierarchy.Refresh();
        }

        private void Update_Patern_Departement()
        {
            foreach (ElnoRa.Data.Alridex.Plan.WorkstationItem depItem in this.Form.sbpiDepartement.SubItems)
            {
                this.Update_Feedbacks(depItem);
            }
            this.Form.atvResourceHierarchy.Refresh();
        }

        private void Update_Patern_Site()
        {
            foreach (ElnoRa.Data.Alridex.Plan.WorkstationItem depItem in this.Form.sbpiSite.SubItems)
            {
                this.Update_Feedbacks(depItem);
            }
            this.Form.atvResourceHierarchy.Refresh();
        }

        /// <summary>
        /// Null and unavailable items are skipped. An available item is converted with true as the
        /// last argument, added as a parentless root node, and then disabled in the panel.
        /// </summary>
        private void Update_Feedbacks(ElnoRa.Data.Alridex.Plan.WorkstationItem depItem)
        {
            DataRow[] schedules;
            if (depItem == null) return;

            if (depItem.Available)
            {
                Resource_Row resource = NormeLin.Plm.WorkResource.ResourceConverter.FromWorkstation(depItem.WsRow, this.orig_hierarchy, true);
                schedules = this.orig_schedule.Select(String.Format("RSC_ID = '{0}'", resource.RSC_ID.ToInt32()),
                                                        String.Empty, DataViewRowState.Unchanged);
                this.Form.atvResourceHierarchy.Nodes.Add(
                    new ElnoRa.Data.Alridex.Plan.ResourceNode(resource, schedules, this.resource_category, null, null));
                depItem.Enabled = false;
            }
        }

        private void Update_Patern_Vehicles()
        {
            foreach (ElnoRa.Data.Alridex.Plan.VehicleItem vhcItem in this.Form.sbpiVehicles.SubItems)
            {
                this.Update_Feedbacks(vhcItem);
            }
            this.Form.atvResourceHierarchy.Refresh();
        }

        /// <summary>
        /// Same steps as the workstation overload, using the vehicle converter and row.
        /// </summary>
        private void Update_Feedbacks(ElnoRa.Data.Alridex.Plan.VehicleItem vhcItem)
        {
            DataRow[] schedules;
            if (vhcItem == null) return;

            if (vhcItem.Available)
            {
                Resource_Row resource = NormeLin.Plm.WorkResource.ResourceConverter.FromVehicle(vhcItem.VhcRow, this.orig_hierarchy, true);
                schedules = this.orig_schedule.Select(String.Format("RSC_ID = '{0}'", resource.RSC_ID.ToInt32()),
                                                        String.Empty, DataViewRowState.Unchanged);
                this.Form.atvResourceHierarchy.Nodes.Add(
                    new ElnoRa.Data.Alridex.Plan.ResourceNode(resource, schedules, this.resource_category, null, null));
                vhcItem.Enabled = false;
            }
        }

        private void Update_Patern_Employes()
        {
            foreach (ElnoRa.Data.Alridex.Plan.EmployeeItem empItem in this.Form.sbpiEmploye.SubItems)
            {
                this.Update_Feedbacks(empItem);
            }
            this.Form.atvResourceHierarchy.Refresh();
        }

        /// <summary>
        /// Same steps as the workstation overload, using the employee converter and row.
        /// </summary>
        private void Update_Feedbacks(ElnoRa.Data.Alridex.Plan.EmployeeItem empItem)
        {
            DataRow[] schedules;
            if (empItem == null) return;

            if (empItem.Available)
            {
                Resource_Row resource = NormeLin.Plm.WorkResource.ResourceConverter.FromEmploye(empItem.EmployeeRow, this.orig_hierarchy, true);
                schedules = this.orig_schedule.Select(String.Format("RSC_ID = '{0}'", resource.RSC_ID.ToInt32()),
                                                        String.Empty, DataViewRowState.Unchanged);
                this.Form.atvResourceHierarchy.Nodes.Add(
                    new ElnoRa.Data.Alridex.Plan.ResourceNode(resource, schedules, this.resource_category, null, null));
                empItem.Enabled = false;
            }
        }

        /// <summary>
        /// Deletes the subtree bottom-up. Each recursive call detaches the child from node.Nodes,
        /// which shrinks the count and ends the loop.
        /// </summary>
        private void DeleteNode(ElnoRa.Data.Alridex.Plan.ResourceNode node)
        {
            while (node.Nodes.Count > 0)
            {
                ElnoRa.Data.Alridex.Plan.ResourceNode cld = node.Nodes[0] as ElnoRa.Data.Alridex.Plan.ResourceNode;
                if (cld != null)
                {
                    DeleteNode(cld);
                }
            }

            // Clears the source entity's RSC_ID so it is no longer linked to the resource being
            // deleted.
            IRowHasLinkedResource lom = node.UnderlyingResource.LinkedEntity as IRowHasLinkedResource;
            if (lom != null)
            {
                lom.RSC_ID = DBNull.Value;
            }

            // Rebuilds the matching panel list from its table so the source item is offered again;
            // Workstation rebuilds the site and department lists too. Other resource types trigger
            // no rebuild.
            switch ((ResourceType)node.UnderlyingResource.RSC_TYP)
            {
                case ResourceType.Workstation:
                    this.ResetWorkstationsSubItems();
                    this.FillWorkstationsSubItems();
                    break;
                case ResourceType.Vehicle:
                    this.ResetVehiclesSubItems();
                    this.FillVehiclesSubItems();
                    break;
                case ResourceType.Employe:
                    this.ResetEmployeesSubItems();
                    this.FillEmployeesSubItems();
                    break;
            }

            // A child is removed from its parent's collection, a root from the tree's top-level
            // collection.
            if (node.Parent != null)
            {
                node.Parent.Nodes.Remove(node);
            }
            else
            {
                this.Form.atvResourceHierarchy.Nodes.Remove(node);
            }
            // The row leaves orig_hierarchy only after its node is out of the tree.
            this.orig_hierarchy.Remove(node.UnderlyingResource);
            node = null;
        }

        private void OpenManagedForm(bool newRow, Resource_Row row_res = null)
        {
            // If ForceUserToSave returns false, the dialog is not opened and nothing else changes.
            if (!this.ForceUserToSave()) return;

            FormResourceManager fer;
            this.SuspendBindingNormeLinBase = true;

            fer = new FormResourceManager();
            fer.SetDroits(this.Function);
            fer.FermetureSurAutreSaisie = true;
            // The dialog works on the same hierarchy table that this form displays.
            fer.OrigResTable = orig_hierarchy;
            fer.Load();
            // res_row must be set before OpenModalManagedForm, because OnOpenFormShown reads it
            // when the dialog is shown.
            if (newRow)
            {
                this.res_row = null;
            }
            else
            {
                this.res_row = row_res;
            }
            // Runs modally; once it returns, the categories are reloaded and the lists and tree
            // rebuilt so any edits made in the dialog appear.
            this.OpenModalManagedForm(fer, true);

            resource_category = NormeLin.Plm.WorkResource.ResourceCategory.ResourceCategory_Factory.GetAll();
            this.ResetData();
        }

    }
}
