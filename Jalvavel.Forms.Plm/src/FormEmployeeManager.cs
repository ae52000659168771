/*
 * Lets a user assign the employee being edited to departments, workstation groups and
 * workstations, and set three per-assignment flags. The tvWorkstation tree lists every site, with
 * departments, groups and workstations below it, built from siteDeptInfo. The
 * tvSelectedWorkstation tree holds copies of the assigned nodes, each tied to an EmpWs_Row in
 * empWsTable2. New or Open first picks empWsTable2, then AfterOpenAndNew loads siteDeptInfo and
 * fills both trees from it. Adding by button or drag disables the source node and places a copy
 * under its site in the selected tree; removing reverses this and drops the row. The three
 * checkboxes read and write EMW_FBK, EMW_OPE and EMW_ALR on the selected assigned nodes.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using NormeLin;
using NormeLin.Base.EmpCpy;
using NormeLin.Plm;
using NormeLin.Plm.EmpWs;
using NormeLin.Plm.Ws;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
  public sealed class FormEmployeeManager : FormEmployeeBaseManager<FormEmployee>
  {
    /// <summary>
    /// Table supplied from outside through EmpWsTable. When set, New and Open reuse it instead of
    /// loading one, and Delete only removes its rows in Deleted state rather than calling Delete on
    /// the table.
    /// </summary>
    private EmpWs_Table empWsTable1;
    /// <summary>
    /// Table the form actually edits, either the same instance as empWsTable1 or one loaded by
    /// EmpWs_Factory. Rows attached to tree nodes belong to it, keyed by (EMP_ID, id).
    /// </summary>
    private EmpWs_Table empWsTable2;
    /// <summary>
    /// One row per site/department/group/workstation path, with ids and names. It is loaded in
    /// AfterOpenAndNew and read by FillWorkstationTrees.
    /// </summary>
    private DataTable siteDeptInfo;
    /// <summary>
    /// Fetched in Load and used only for the 16-pixel icons of department, group and workstation
    /// nodes.
    /// </summary>
    private WorkstationTypeCollection workstationTypes;

    public EmpWs_Table EmpWsTable
    {
      get
      {
        return this.empWsTable1;
      }
      set
      {
        this.empWsTable1 = value;
      }
    }

    /// <summary>
    /// With nothing selected yet, UpdateCheckBoxes leaves all three checkboxes unchecked and
    /// disabled.
    /// </summary>
    public FormEmployeeManager()
    {
      this.UpdateCheckBoxes();
    }

    /// <summary>
    /// After the base cancel, both trees are rebuilt from siteDeptInfo and empWsTable2, so the
    /// displayed assignments match the table again. Tab visibility is then recomputed from the new
    /// site nodes.
    /// </summary>
    protected override void Cancel()
    {
      base.Cancel();
      this.FillWorkstationTrees();
      this.UpdateWorkstationTabVisibility();
    }

    /// <summary>
    /// With no shared table, empWsTable2 is deleted through Table.Delete(false). With a shared
    /// table, only its rows already marked Deleted are taken out of the list.
    /// </summary>
    protected override void Delete(CancelEventArgs e)
    {
      base.Delete(e);
      if (this.empWsTable1 == null)
      {
        ((Table<EmpWs_Row>) this.empWsTable2).Delete(false);
      }
      else
      {
        // Rows are collected first and removed afterwards, because removing them from the binding
        // list while the foreach enumerates it would invalidate the enumerator.
        List<EmpWs_Row> empWsRowList = new List<EmpWs_Row>();
        foreach (EmpWs_Row empWsRow in (SortableBindingList<EmpWs_Row>) this.empWsTable2)
        {
          if (empWsRow.State == DataRowState.Deleted)
            empWsRowList.Add(empWsRow);
        }
        foreach (EmpWs_Row row in empWsRowList)
          this.empWsTable2.Remove(row);
      }
    }

    /// <summary>
    /// The workstation types are fetched ahead of base.Load; FillWorkstationTrees reads their icons
    /// whenever it builds nodes.
    /// </summary>
    public override void Load()
    {
      this.workstationTypes = WorkstationTypeCollection.GetAll();
      base.Load();
    }

    /// <summary>
    /// Each subscription here has a matching unsubscription in UnhandleEvents; a handler added to
    /// one list must be added to the other as well.
    /// </summary>
    protected override void HandleEvents()
    {
      base.HandleEvents();
      this.Form.tvWorkstation.DragOver += new DragEventHandler(this.TvWorkstation_DragOver);
      this.Form.tvWorkstation.BeforeNodeDrop += new TreeDragDropEventHandler(this.TvWorkstation_BeforeNodeDrop);
      this.Form.tvWorkstation.BeforeNodeDragStart += new AdvTreeNodeCancelEventHandler(this.TvWorkstation_BeforeNodeDragStart);
      this.Form.tvWorkstation.DragDrop += new DragEventHandler(this.TvWorkstation_DragDrop);
      this.Form.tvWorkstation.NodeDragFeedback += new TreeDragFeedbackEventHander(this.TvWorkstation_NodeDragFeedback);
      this.Form.tvSelectedWorkstation.DragOver += new DragEventHandler(this.TvSelectedWorkstation_DragOver);
      this.Form.tvSelectedWorkstation.BeforeNodeDrop += new TreeDragDropEventHandler(this.TvSelectedWorkstation_BeforeNodeDrop);
      this.Form.tvSelectedWorkstation.NodeDragFeedback += new TreeDragFeedbackEventHander(this.TvSelectedWorkstation_NodeDragFeedback);
      this.Form.tvSelectedWorkstation.DragDrop += new DragEventHandler(this.TvSelectedWorkstation_DragDrop);
      this.Form.tvSelectedWorkstation.SelectionChanged += new EventHandler(this.TvSelectedWorkstation_SelectionChanged);
      this.Form.chbOperations.CheckValueChanged += new EventHandler(this.ChbOperations_CheckValueChanged);
      this.Form.chbFeedback.CheckValueChanged += new EventHandler(this.ChbFeedback_CheckValueChanged);
      this.Form.chbAlert.CheckValueChanged += new EventHandler(this.ChbAlert_CheckValueChanged);
      this.Form.btnRemoveWorkstation.Click += new EventHandler(this.BtnRemoveWorkstation_Click);
      this.Form.btnAddWorkstation.Click += new EventHandler(this.BtnAddWorkstation_Click);
    }

    /// <summary>
    /// Detaching with a freshly created delegate works because delegates with the same target and
    /// method compare equal.
    /// </summary>
    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
      this.Form.tvWorkstation.DragOver -= new DragEventHandler(this.TvWorkstation_DragOver);
      this.Form.tvWorkstation.BeforeNodeDrop -= new TreeDragDropEventHandler(this.TvWorkstation_BeforeNodeDrop);
      this.Form.tvWorkstation.BeforeNodeDragStart -= new AdvTreeNodeCancelEventHandler(this.TvWorkstation_BeforeNodeDragStart);
      this.Form.tvWorkstation.DragDrop -= new DragEventHandler(this.TvWorkstation_DragDrop);
      this.Form.tvWorkstation.NodeDragFeedback -= new TreeDragFeedbackEventHander(this.TvWorkstation_NodeDragFeedback);
      this.Form.tvSelectedWorkstation.DragOver -= new DragEventHandler(this.TvSelectedWorkstation_DragOver);
      this.Form.tvSelectedWorkstation.BeforeNodeDrop -= new TreeDragDropEventHandler(this.TvSelectedWorkstation_BeforeNodeDrop);
      this.Form.tvSelectedWorkstation.NodeDragFeedback -= new TreeDragFeedbackEventHander(this.TvSelectedWorkstation_NodeDragFeedback);
      this.Form.tvSelectedWorkstation.DragDrop -= new DragEventHandler(this.TvSelectedWorkstation_DragDrop);
      this.Form.tvSelectedWorkstation.SelectionChanged -= new EventHandler(this.TvSelectedWorkstation_SelectionChanged);
      this.Form.chbOperations.CheckValueChanged -= new EventHandler(this.ChbOperations_CheckValueChanged);
      this.Form.chbFeedback.CheckValueChanged -= new EventHandler(this.ChbFeedback_CheckValueChanged);
      this.Form.chbAlert.CheckValueChanged -= new EventHandler(this.ChbAlert_CheckValueChanged);
      this.Form.btnRemoveWorkstation.Click -= new EventHandler(this.BtnRemoveWorkstation_Click);
      this.Form.btnAddWorkstation.Click -= new EventHandler(this.BtnAddWorkstation_Click);
    }

    /// <summary>
    /// With no shared table, the table is fetched for employee id -1. Rows added later whose EMP_ID
    /// is not positive get the real id in UsersTableOnAfterInsertRowInDatabase.
    /// </summary>
    protected override void New(string regNum)
    {
      base.New(regNum);
      if (this.empWsTable1 != null)
        this.empWsTable2 = this.empWsTable1;
      else
        this.empWsTable2 = EmpWs_Factory.GetByEmpId(-1, (ConnectionFlavorBase) null);
    }

    /// <summary>
    /// The key is converted with Convert.ToInt32, so a key that is not numeric throws
    /// FormatException before any table is loaded.
    /// </summary>
    protected override void Open(string key)
    {
      base.Open(key);
      if (this.empWsTable1 != null)
        this.empWsTable2 = this.empWsTable1;
      else
        this.empWsTable2 = EmpWs_Factory.GetByEmpId(Convert.ToInt32(key), (ConnectionFlavorBase) null);
    }

    /// <summary>
    /// Runs after New or Open, so empWsTable2 is already chosen when it is added to SpDatabase.
    /// Site/department info is fetched for id -1 when CurrentCompany.Multi is true, otherwise for
    /// the current company. The trees are filled only after both siteDeptInfo and empWsTable2
    /// exist.
    /// </summary>
    protected override void AfterOpenAndNew()
    {
      base.AfterOpenAndNew();
      this.SpDatabase.Add((SOLVEVAN_Table) this.empWsTable2);
      if (CurrentCompany.Multi)
        this.siteDeptInfo = Ws_Factory.GetSiteDeptInfo(-1, true);
      else
        this.siteDeptInfo = Ws_Factory.GetSiteDeptInfo(CurrentCompany.ID, true);
      this.FillWorkstationTrees();
      this.UpdateWorkstationTabVisibility();
    }

    /// <summary>
    /// Site nodes are named by their id and looked up here by the company's CPY_ID. Adding a
    /// company therefore reveals the site branch with that id and can make the workstation tab
    /// visible again.
    /// </summary>
    protected override void OnEmployeeCompanyAdded(EmpCpy_Row empCpyRow)
    {
      base.OnEmployeeCompanyAdded(empCpyRow);
      Node[] nodeArray = this.Form.tvWorkstation.Nodes.Find(empCpyRow.CPY_ID.ToString(), false);
      if (nodeArray.Length != 0)
        nodeArray[0].Visible = true;
      this.UpdateWorkstationTabVisibility();
    }

    /// <summary>
    /// Hides the matching site in the available tree and removes every assigned node under that
    /// site from the selected tree, deleting their rows.
    /// </summary>
    protected override void OnEmployeeCompanyRemoved(EmpCpy_Row empCpyRow, int cpyId)
    {
      base.OnEmployeeCompanyRemoved(empCpyRow, cpyId);
      Node[] nodeArray1 = this.Form.tvWorkstation.Nodes.Find(cpyId.ToString(), false);
      if (nodeArray1.Length != 0)
        nodeArray1[0].Visible = false;
      Node[] nodeArray2 = this.Form.tvSelectedWorkstation.Nodes.Find(cpyId.ToString(), false);
      if (nodeArray2.Length != 0)
      {
        // The children are copied to an array first, because RemoveWorkstation removes nodes from
        // this collection, or removes the whole site node when the last child goes.
        Node[] objArray = new Node[nodeArray2[0].Nodes.Count];
        nodeArray2[0].Nodes.CopyTo(objArray, 0);
        foreach (Node node in objArray)
          this.RemoveWorkstation(node, true);
      }
      this.UpdateWorkstationTabVisibility();
    }

    /// <summary>
    /// After the employee row is inserted, each assignment row whose EMP_ID converts to 0 or less
    /// (0 when it cannot be converted) receives EmployeeRow.EMP_ID. Rows that already hold a
    /// positive id are left unchanged.
    /// </summary>
    protected override void UsersTableOnAfterInsertRowInDatabase(
      object sender,
      EventArgs e)
    {
      base.UsersTableOnAfterInsertRowInDatabase(sender, e);
      if (this.empWsTable2.Count > 0)
      {
        EmpWs_Row first = this.empWsTable2.GetFirst();
        while (first != null)
        {
          if (first.EMP_ID.ToInt32(0) <= 0)
            first.EMP_ID = EmployeeRow.EMP_ID;
          first = this.empWsTable2.GetNext();
        }
      }
    }

    /// <summary>
    /// Only top-level site nodes are checked. For example, if the employee belongs to no company,
    /// every site is hidden and the tab is hidden too.
    /// </summary>
    private void UpdateWorkstationTabVisibility()
    {
      bool flag = false;
      foreach (Node node in (CollectionBase) this.Form.tvWorkstation.Nodes)
      {
        if (node.Visible)
        {
          flag = true;
          break;
        }
      }
      this.Form.tiWorkstation.Visible = flag;
    }

    /// <summary>
    /// Rebuilds both trees from scratch. Each siteDeptInfo row describes one path, and a level
    /// whose id is not positive is skipped, so its children attach one level higher. Site,
    /// department and group nodes are reused through a non-recursive Find on their id. For example,
    /// rows (site 1, dept 5, group 0, ws 10) and (1, 5, 0, 11) give one site 1, one department 5
    /// and two workstations directly under it. Existing assignments are restored by calling
    /// AddWorkstation with the found row.
    /// </summary>
    private void FillWorkstationTrees()
    {
      this.Form.tvWorkstation.Nodes.Clear();
      this.Form.tvSelectedWorkstation.Nodes.Clear();
      foreach (DataRow row in (InternalDataCollectionBase) this.siteDeptInfo.Rows)
      {
        // A null or unconvertible value becomes -1, which the checks below treat as an absent
        // level.
        int siteId = ((object) row[SiteRow.SE_ID]).ToInt32(-1);
        int deptId = ((object) row[DeptRow.DE_ID]).ToInt32(-1);
        int groupId = ((object) row[WsGroupRow.WSG_ID]).ToInt32(-1);
        int wsId = ((object) row[WsRow.WS_ID]).ToInt32(-1);
        Node[] nodeArray = this.Form.tvWorkstation.Nodes.Find(siteId.ToString(), false);
        Node node;
        if (nodeArray.Length != 0)
        {
          node = nodeArray[0];
        }
        else
        {
          node = (Node) new FormEmployeeManager.TreeNodeSite(siteId, row[SiteRow.SE_NAME].ToString());
          // A site is visible only when EmpCpyTable has a row keyed (siteId, EMP_ID), so the site
          // id is matched against the employee's company ids.
          node.Visible = ((Table<EmpCpy_Row>) EmpCpyTable).FindPrimaryKey(new object[2]
          {
            (object) siteId,
            (object) EmployeeRow.EMP_ID
          }) != null;
          this.Form.tvWorkstation.Nodes.Add(node);
        }
        Node nodes1 = node;
        if (deptId > 0)
        {
          Node node1 = (Node) null;
          Node[] nodes2 = nodes1.Nodes.Find(deptId.ToString(), false);
          if (nodes2.Length != 0)
          {
            node1 = nodes2[0];
          }
          else
          {
            node1 = (Node) new FormEmployeeManager.TreeNodeDepartment(deptId, row[DeptRow.DE_NAME].ToString());
            node1.Image = (Image) this.workstationTypes.GetByWsType(WsType.Department).Icon16.ToBitmap();
            nodes1.Nodes.Add(node1);
            // The lookup uses the same (EMP_ID, id) key that AddWorkstation writes, with the
            // entity id in WS_ID. An assignment is restored only when its department node is first
            // created.
            EmpWs_Row empWsRow = ((Table<EmpWs_Row>) this.empWsTable2).FindPrimaryKey(new object[2]
            {
              (object) EmployeeRow.EMP_ID,
              (object) deptId
            });
            if (empWsRow != null)
              this.AddWorkstation(node1, empWsRow);
          }
          // The next level hangs below this department; without a department, a group attaches
          // directly to the site.
          nodes1 = node1;
        }
        if (groupId > 0)
        {
          Node node1 = (Node) null;
          Node[] nodes2 = nodes1.Nodes.Find(groupId.ToString(), false);
          if (nodes2.Length != 0)
          {
            node1 = nodes2[0];
          }
          else
          {
            node1 = (Node) new FormEmployeeManager.TreeNodeWorkstationGroup(groupId, row[WsGroupRow.WSG_NAME].ToString());
            node1.Image = (Image) this.workstationTypes.GetByWsType(WsType.Group).Icon16.ToBitmap();
            nodes1.Nodes.Add(node1);
            EmpWs_Row empWsRow = ((Table<EmpWs_Row>) this.empWsTable2).FindPrimaryKey(new object[2]
            {
              (object) EmployeeRow.EMP_ID,
              (object) groupId
            });
            if (empWsRow != null)
              this.AddWorkstation(node1, empWsRow);
          }
          nodes1 = node1;
        }
        if (wsId > 0)
        {
          // Workstation nodes are not looked up first, so each row with a positive WS_ID adds a
          // new node.
          FormEmployeeManager.TreeNodeWorkstation treeNodeWorkstation = new FormEmployeeManager.TreeNodeWorkstation(wsId, row[WsRow.WS_NAME].ToString());
          // The icon comes from the row's WST_ID converted to WsType, so each workstation shows
          // its own type's icon.
          treeNodeWorkstation.Image = (Image) this.workstationTypes.GetByWsType(row[WsRow.WST_ID].ToEnumType<WsType>()).Icon16.ToBitmap();
          nodes1.Nodes.Add((Node) treeNodeWorkstation);
          EmpWs_Row empWsRow = ((Table<EmpWs_Row>) this.empWsTable2).FindPrimaryKey(new object[2]
          {
            (object) EmployeeRow.EMP_ID,
            (object) wsId
          });
          if (empWsRow != null)
            this.AddWorkstation((Node) treeNodeWorkstation, empWsRow);
        }
      }
    }

    /// <summary>
    /// Combines the flags of all selected assigned nodes into one tri-state per checkbox. A missing
    /// EMW_FBK or EMW_OPE counts as 1 (checked) and a missing EMW_ALR as 0 (unchecked). For
    /// example, two selected rows with EMW_FBK 1 and 0 give Indeterminate. A box stays disabled and
    /// unchecked when no assigned node is selected.
    /// </summary>
    private void UpdateCheckBoxes()
    {
      CheckState? feedbackState = new CheckState?();
      CheckState? operationsState = new CheckState?();
      CheckState? alertState = new CheckState?();
      foreach (Node selectedNode in (CollectionBase) this.Form.tvSelectedWorkstation.SelectedNodes)
      {
        if (selectedNode is FormEmployeeManager.TreeNodeEmpWs)
        {
          EmpWs_Row empWsRow = ((FormEmployeeManager.TreeNodeEmpWs) selectedNode).EmpWsRow;
          CheckState feedback = CheckState.Checked;
          CheckState operations = CheckState.Checked;
          CheckState alert = CheckState.Checked;
          if (empWsRow.EMW_FBK.ToInt32(1) != 1)
            feedback = CheckState.Unchecked;
          if (empWsRow.EMW_OPE.ToInt32(1) != 1)
            operations = CheckState.Unchecked;
          if (empWsRow.EMW_ALR.ToInt32(0) != 1)
            alert = CheckState.Unchecked;
          // The first node seeds the state; any later mismatch turns it Indeterminate, and no
          // later node can change it back.
          if (!feedbackState.HasValue)
            feedbackState = new CheckState?(feedback);
          else if (feedbackState.Value != feedback)
            feedbackState = new CheckState?(CheckState.Indeterminate);
          if (!operationsState.HasValue)
            operationsState = new CheckState?(operations);
          else if (operationsState.Value != operations)
            operationsState = new CheckState?(CheckState.Indeterminate);
          if (!alertState.HasValue)
            alertState = new CheckState?(alert);
          else if (alertState.Value != alert)
            alertState = new CheckState?(CheckState.Indeterminate);
        }
      }
      // CheckState is written only when it differs. Setting Indeterminate fires
      // ChbFeedback_CheckValueChanged, whose default branch leaves the rows untouched.
      if (feedbackState.HasValue)
      {
        if (!this.Form.chbFeedback.Enabled)
          this.Form.chbFeedback.Enabled = true;
        if (feedbackState.Value != this.Form.chbFeedback.CheckState)
          this.Form.chbFeedback.CheckState = feedbackState.Value;
      }
      else
      {
        // Unchecking here runs the change handler, but the selection holds no assigned node, so no
        // row is modified.
        this.Form.chbFeedback.CheckState = CheckState.Unchecked;
        this.Form.chbFeedback.Enabled = false;
      }
      if (operationsState.HasValue)
      {
        if (!this.Form.chbOperations.Enabled)
          this.Form.chbOperations.Enabled = true;
        if (operationsState.Value != this.Form.chbOperations.CheckState)
          this.Form.chbOperations.CheckState = operationsState.Value;
      }
      else
      {
        this.Form.chbOperations.CheckState = CheckState.Unchecked;
        this.Form.chbOperations.Enabled = false;
      }
      if (alertState.HasValue)
      {
        if (!this.Form.chbAlert.Enabled)
          this.Form.chbAlert.Enabled = true;
        if (alertState.Value != this.Form.chbAlert.CheckState)
        {
          this.Form.chbAlert.CheckState = alertState.Value;
          return;
        }
      }
      else
      {
        this.Form.chbAlert.CheckState = CheckState.Unchecked;
        this.Form.chbAlert.Enabled = false;
      }
    }

    /// <summary>
    /// Dropping onto the available tree unassigns whatever is selected in the selected tree, not
    /// only the dragged node.
    /// </summary>
    private void TvWorkstation_DragDrop(object sender, DragEventArgs e)
    {
      this.RemoveSelectedWorkstations();
    }

    /// <summary>
    /// Move is allowed only for department, group or workstation nodes that come from the selected
    /// tree. Sites are not in the type list, so dragging a site is refused.
    /// </summary>
    private void TvWorkstation_DragOver(object sender, DragEventArgs e)
    {
      Type[] types = new Type[3]
      {
        typeof (FormEmployeeManager.TreeNodeDepartment),
        typeof (FormEmployeeManager.TreeNodeWorkstationGroup),
        typeof (FormEmployeeManager.TreeNodeWorkstation)
      };
      Node node = (Node) null;
      foreach (Type type in types)
      {
        node = e.Data.GetData(type) as Node;
        if (node != null)
          break;
      }
      if (node != null && node.TreeControl == this.Form.tvSelectedWorkstation)
        e.Effect = DragDropEffects.Move;
      else
        e.Effect = DragDropEffects.None;
    }

    /// <summary>
    /// Disabled nodes are already assigned, so they cannot be dragged again.
    /// </summary>
    private void TvWorkstation_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e)
    {
      e.Cancel = !e.Node.Enabled;
    }

    /// <summary>
    /// Drags within the same tree are refused; for nodes coming from the other tree, feedback is
    /// shown at top level, position 0.
    /// </summary>
    private void TvWorkstation_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
    {
      if (e.DragNode.TreeControl == this.Form.tvWorkstation)
      {
        e.AllowDrop = false;
      }
      else
      {
        e.ParentNode = (Node) null;
        e.InsertPosition = 0;
      }
    }

    /// <summary>
    /// The control's own drop is always cancelled, so it never moves nodes itself; DragDrop
    /// performs the actual change.
    /// </summary>
    private void TvWorkstation_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
    {
      e.Cancel = true;
    }

    /// <summary>
    /// Move is offered when the drag carries an assignable node type and at least one node selected
    /// in the available tree is still enabled, that is, not yet assigned.
    /// </summary>
    private void TvSelectedWorkstation_DragOver(object sender, DragEventArgs e)
    {
      Type[] types = new Type[3]
      {
        typeof (FormEmployeeManager.TreeNodeDepartment),
        typeof (FormEmployeeManager.TreeNodeWorkstationGroup),
        typeof (FormEmployeeManager.TreeNodeWorkstation)
      };
      Node node = (Node) null;
      foreach (Type type in types)
      {
        node = e.Data.GetData(type) as Node;
        if (node != null)
          break;
      }
      if (node != null)
      {
        e.Effect = DragDropEffects.None;
        foreach (Node selectedNode in (CollectionBase) this.Form.tvWorkstation.SelectedNodes)
        {
          if (selectedNode.Enabled)
          {
            e.Effect = DragDropEffects.Move;
            break;
          }
        }
      }
      else
      {
        e.Effect = DragDropEffects.None;
      }
    }

    /// <summary>
    /// Assigns every node selected in the available tree; AddWorkstation skips ones already
    /// assigned.
    /// </summary>
    private void TvSelectedWorkstation_DragDrop(object sender, DragEventArgs e)
    {
      this.AddSelectedWorkstations();
    }

    private void TvSelectedWorkstation_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
    {
      if (e.DragNode.TreeControl == this.Form.tvSelectedWorkstation)
      {
        e.AllowDrop = false;
      }
      else
      {
        e.ParentNode = (Node) null;
        e.InsertPosition = 0;
      }
    }

    private void TvSelectedWorkstation_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
    {
      e.Cancel = true;
    }

    private void TvSelectedWorkstation_SelectionChanged(object sender, EventArgs e)
    {
      this.UpdateCheckBoxes();
    }

    /// <summary>
    /// Only assigned nodes are changed. Indeterminate falls to the default branch and keeps each
    /// row's own value, so mixed selections are not overwritten.
    /// </summary>
    private void ChbOperations_CheckValueChanged(object sender, EventArgs e)
    {
      foreach (Node node in (CollectionBase) this.Form.tvSelectedWorkstation.SelectedNodes)
      {
        if (node is FormEmployeeManager.TreeNodeEmpWs)
        {
          switch (this.Form.chbOperations.CheckState)
          {
            case CheckState.Unchecked:
              ((FormEmployeeManager.TreeNodeEmpWs) node).EmpWsRow.EMW_OPE = (object) 0;
              continue;
            case CheckState.Checked:
              ((FormEmployeeManager.TreeNodeEmpWs) node).EmpWsRow.EMW_OPE = (object) 1;
              continue;
            default:
              continue;
          }
        }
      }
    }

    /// <summary>
    /// Same pattern as ChbOperations_CheckValueChanged, writing 0 or 1 into EMW_FBK.
    /// </summary>
    private void ChbFeedback_CheckValueChanged(object sender, EventArgs e)
    {
      foreach (Node node in (CollectionBase) this.Form.tvSelectedWorkstation.SelectedNodes)
      {
        if (node is FormEmployeeManager.TreeNodeEmpWs)
        {
          switch (this.Form.chbFeedback.CheckState)
          {
            case CheckState.Unchecked:
              ((FormEmployeeManager.TreeNodeEmpWs) node).EmpWsRow.EMW_FBK = (object) 0;
              continue;
            case CheckState.Checked:
              ((FormEmployeeManager.TreeNodeEmpWs) node).EmpWsRow.EMW_FBK = (object) 1;
              continue;
            default:
              continue;
          }
        }
      }
    }

    /// <summary>
    /// Same pattern, writing 0 or 1 into EMW_ALR.
    /// </summary>
    private void ChbAlert_CheckValueChanged(object sender, EventArgs e)
    {
      foreach (Node node in (CollectionBase) this.Form.tvSelectedWorkstation.SelectedNodes)
      {
        if (node is FormEmployeeManager.TreeNodeEmpWs)
        {
          switch (this.Form.chbAlert.CheckState)
          {
            case CheckState.Unchecked:
              ((FormEmployeeManager.TreeNodeEmpWs) node).EmpWsRow.EMW_ALR = (object) 0;
              continue;
            case CheckState.Checked:
              ((FormEmployeeManager.TreeNodeEmpWs) node).EmpWsRow.EMW_ALR = (object) 1;
              continue;
            default:
              continue;
          }
        }
      }
    }

    private void BtnRemoveWorkstation_Click(object sender, EventArgs e)
    {
      this.RemoveSelectedWorkstations();
    }

    private void BtnAddWorkstation_Click(object sender, EventArgs e)
    {
      this.AddSelectedWorkstations();
    }

    /// <summary>
    /// Passing null makes AddWorkstation create a new row for each newly assigned node.
    /// </summary>
    private void AddSelectedWorkstations()
    {
      foreach (Node selectedNode in (CollectionBase) this.Form.tvWorkstation.SelectedNodes)
        this.AddWorkstation(selectedNode, (EmpWs_Row) null);
    }

    /// <summary>
    /// A snapshot of the selection is taken first, so removing nodes does not alter a collection
    /// while it is being enumerated.
    /// </summary>
    private void RemoveSelectedWorkstations()
    {
      Node[] objArray = new Node[this.Form.tvSelectedWorkstation.SelectedNodes.Count];
      this.Form.tvSelectedWorkstation.SelectedNodes.CopyTo(objArray, 0);
      foreach (Node node in objArray)
        this.RemoveWorkstation(node, true);
    }

    /// <summary>
    /// Disabling the source node marks it as assigned, and the enabled check makes a repeat call do
    /// nothing. The copy holds only id, name, image and row, not child nodes, so assigning a
    /// department adds just that node. It goes under a copy of its root site, which is found by id
    /// or created. A null empWsRow creates a new row with EMP_ID and WS_ID = EntityId; otherwise
    /// the given row is attached.
    /// </summary>
    private bool AddWorkstation(Node nodeAdded, EmpWs_Row empWsRow = null)
    {
      if (nodeAdded.Enabled)
      {
        nodeAdded.Enabled = false;
        Node node = nodeAdded.Copy();
        FormEmployeeManager.TreeNodeSite siteNode = FormEmployeeManager.GetRootNode(nodeAdded) as FormEmployeeManager.TreeNodeSite;
        if (siteNode != null)
        {
          Node node1 = (Node) null;
          Node[] nodes = this.Form.tvSelectedWorkstation.Nodes.Find(siteNode.EntityId.ToString(), false);
          if (nodes.Length != 0)
          {
            node1 = nodes[0];
          }
          else
          {
            node1 = siteNode.Copy();
            this.Form.tvSelectedWorkstation.Nodes.Add(node1);
          }
          node1.Nodes.Add(node);
          nodeAdded.Enabled = false;
          FormEmployeeManager.TreeNodeEmpWs treeNodeEmpWs = node as FormEmployeeManager.TreeNodeEmpWs;
          if (treeNodeEmpWs != null)
          {
            if (empWsRow == null)
            {
              treeNodeEmpWs.EmpWsRow = new EmpWs_Row((DataTable) ((Table<EmpWs_Row>) this.empWsTable2).GetTable());
              treeNodeEmpWs.EmpWsRow.EMP_ID = EmployeeRow.EMP_ID;
              treeNodeEmpWs.EmpWsRow.WS_ID = (object) treeNodeEmpWs.EntityId;
              ((Table<EmpWs_Row>) this.empWsTable2).NewRow((Row) treeNodeEmpWs.EmpWsRow);
            }
            else
              treeNodeEmpWs.EmpWsRow = empWsRow;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Ids at different levels can coincide (department 7 and workstation 7 are both named "7"), so
    /// the recursive search keeps only nodes of the same type. For each match, the selected node is
    /// removed, or its whole site when it is the last child, and the source node is re-enabled.
    /// With removeFromDatabase, the row keyed (EMP_ID, EntityId) is also removed from empWsTable2.
    /// </summary>
    private bool RemoveWorkstation(Node treeNodeSelectedWorkstationAdded, bool removeFromDatabase = false)
    {
      FormEmployeeManager.TreeNodeEntity entityNode = treeNodeSelectedWorkstationAdded as FormEmployeeManager.TreeNodeEntity;
      if (entityNode != null)
      {
        Node[] nodes = this.Form.tvWorkstation.Nodes.Find(entityNode.EntityId.ToString(), true);
        for (int index = 0; index < nodes.Length; ++index)
        {
          Node node = nodes[index];
          if (node.GetType() == entityNode.GetType())
          {
            // Removing the parent when this is its only child leaves no empty site copy in the
            // selected tree.
            if (entityNode.Parent.Nodes.Count == 1)
              this.Form.tvSelectedWorkstation.Nodes.Remove(entityNode.Parent);
            else
              entityNode.Parent.Nodes.Remove((Node) entityNode);
            node.Enabled = true;
            if (removeFromDatabase)
            {
              if (entityNode is FormEmployeeManager.TreeNodeEmpWs)
                ((FormEmployeeManager.TreeNodeEmpWs) entityNode).EmpWsRow = (EmpWs_Row) null;
              EmpWs_Row empWsRow = ((Table<EmpWs_Row>) this.empWsTable2).FindPrimaryKey(new object[2]
              {
                (object) EmployeeRow.EMP_ID,
                (object) entityNode.EntityId
              });
              if (empWsRow != null)
                this.empWsTable2.Remove(empWsRow);
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Walks up through Parent; a top-level node returns itself.
    /// </summary>
    private static Node GetRootNode(Node nodeParent)
    {
      Node node = nodeParent;
      while (node.Parent != null)
        node = node.Parent;
      return node;
    }

    /// <summary>
    /// Base for nodes that stand for a database entity. Name is set to the id string so
    /// Nodes.Find(id) locates the node, and Text shows the trimmed name.
    /// </summary>
    private abstract class TreeNodeEntity : Node
    {
      private int entityId = -1;
      private string entityName = string.Empty;

      public int EntityId
      {
        get
        {
          return this.entityId;
        }
      }

      public string EntityName
      {
        get
        {
          return this.entityName;
        }
      }

      public TreeNodeEntity(int id, string name)
      {
        this.entityId = id;
        this.entityName = name;
        this.Name = this.entityId.ToString();
        this.Text = StringFunctions.ToTrimmedString((object) this.entityName);
      }

      /// <summary>
      /// Activator creates the same runtime type through its (int, string) constructor, so every
      /// subclass must keep a public constructor with that signature. Only the image is carried
      /// over besides id and name.
      /// </summary>
      public override Node Copy()
      {
        FormEmployeeManager.TreeNodeEntity instance = (FormEmployeeManager.TreeNodeEntity) Activator.CreateInstance(this.GetType(), (object) this.entityId, (object) this.entityName);
        instance.Image = this.Image;
        return (Node) instance;
      }
    }

    /// <summary>
    /// Sites are not selectable, so selections and the checkbox handlers contain only department,
    /// group or workstation nodes; they start expanded.
    /// </summary>
    private class TreeNodeSite : FormEmployeeManager.TreeNodeEntity
    {
      public TreeNodeSite(int id, string name)
        : base(id, name)
      {
        this.ImageIndex = 0;
        this.Selectable = false;
        this.Expanded = true;
      }
    }

    /// <summary>
    /// Node that can carry an assignment row. Nodes in the available tree keep a null row, while
    /// their copies in the selected tree hold it.
    /// </summary>
    private abstract class TreeNodeEmpWs : FormEmployeeManager.TreeNodeEntity
    {
      private EmpWs_Row empWsRow;

      public EmpWs_Row EmpWsRow
      {
        get
        {
          return this.empWsRow;
        }
        set
        {
          this.empWsRow = value;
        }
      }

      public TreeNodeEmpWs(int id, string name)
        : base(id, name)
      {
      }

      /// <summary>
      /// The copy shares the same row reference, so edits through either node affect one row.
      /// </summary>
      public override Node Copy()
      {
        FormEmployeeManager.TreeNodeEmpWs treeNodeEmpWs = (FormEmployeeManager.TreeNodeEmpWs) base.Copy();
        treeNodeEmpWs.empWsRow = this.empWsRow;
        return (Node) treeNodeEmpWs;
      }
    }

    /// <summary>
    /// Separate subclasses give RemoveWorkstation's type match and the drag handlers' GetData a
    /// distinct type per level; their content is otherwise identical.
    /// </summary>
    private class TreeNodeDepartment : FormEmployeeManager.TreeNodeEmpWs
    {
      public TreeNodeDepartment(int id, string name)
        : base(id, name)
      {
      }
    }

    private class TreeNodeWorkstationGroup : FormEmployeeManager.TreeNodeEmpWs
    {
      public TreeNodeWorkstationGroup(int id, string name)
        : base(id, name)
      {
      }
    }

    private class TreeNodeWorkstation : FormEmployeeManager.TreeNodeEmpWs
    {
      public TreeNodeWorkstation(int id, string name)
        : base(id, name)
      {
      }
    }
  }
}
