/*
 * Drives a workflow form that shows one company's workstation layout, with every data load keyed
 * on cpyId. After a form is opened or created, it loads the company's workstation, tooling,
 * parameter, path and group tables and registers them with SpDatabase along with column links
 * between them. It then builds view tables over them and deserializes the company's stored layout
 * into an editor kept in edit mode. Cancel runs in two steps: BeforeCancel suspends layout and
 * records the selected tab, zoom and scroll position, and Cancel restores them after the base
 * cancel. Saving shrinks the layout to its minimum size first, and AfterSave commits the layout
 * edit and opens a new one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using DevComponents.DotNetBar;

using ValvoNia.Base;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using Jalvavel.Forms.Data;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Tooling;
using NormeLin.Base.Site_Usergroup;
using NormeLin.Base.Storage;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsPath;
using NormeLin.Plm.WsPathGrp;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsPathViewView;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsTool;
using NormeLin.Plm.GrpWstoolRemoved;
using NormeLin.Plm.GrpFab;

namespace Jalvavel.Forms.Plm
{
    public abstract partial class FormWorkflowBaseManager<T> : FormStandardManager<T> where T : FormWorkflowBase
    {
        /// <summary>
        /// Company id that every factory call in LoadAndCreateDependency filters on; it starts at
        /// -1.
        /// </summary>
        protected int cpyId = -1;
        protected NormeLin.Base.Company.Company_Table companyTable;
        protected WsPath_Table wsPathTable;
        protected WsPathGrp_Table wsPathGrpTable;
        protected GrpFab_Table grpFabTable;
        protected Ws_Table wsTable;
        protected WsTool_Table wsToolTable;
        protected Tooling_Table toolingTable;
        protected WSPARAM_Table wsParamTable;
        protected GrpWstoolRemoved_Table grpWstoolRemovedTable;
        protected WorkstationViewTable workstationViewTable;
        protected WsPathViewTable wsPathViewTable;
        private Company_Row companyRow;
        private Storage_Table storageTable;
        /// <summary>
        /// These four fields carry view state from BeforeCancel to Cancel: whether painting was
        /// suspended, which tab was selected, the zoom and the scroll position.
        /// </summary>
        private bool wasPaintingSuspended = false;
        private string selectedTabText = null;
        private int previousZoom = 100;
        private Point previousScrollPosition = Point.Empty;
        private Element firstElement;
        private Element secondElement;
        private ButtonItem firstButtonItem;
        private ButtonItem secondButtonItem;
        private Function workstationFunction;
        private Function toolingFunction;
        private Function grpFabFunction;
        private OpenType openType = OpenType.Connection;
        private Connection currentConnection;

        private LayoutXmlSerialize layoutSerializer;
        private const string ZoomLayoutKey = "ProductionManagerZoomLayout";

        private List<Layout> layouts;
        protected LayoutManager layoutManager;
        protected DataTable siteRight;
        protected GrpFabItem selectedGrpFabItem;
        private readonly bool isReadOnly;

        public FormWorkflowBaseManager()
        {
            // btnZoom is registered as an exception with the base class both on its own and
            // recursively.
            SetTradControlException(((FormWorkflowBase)Form).btnZoom);
            SetTradControlRecursifException(((FormWorkflowBase)Form).btnZoom);
            DisableBtnNew = true;
            DisableBtnDelete = true;

            // Looks up the current user's Function entries for the workstation, tooling and GrpFab
            // manager forms.
            workstationFunction = ValvoNia.Base.CurrentUser.GetFunctionByType(typeof(FormWorkstationManager));
            toolingFunction = ValvoNia.Base.CurrentUser.GetFunctionByType(typeof(FormToolingManager));
            grpFabFunction = ValvoNia.Base.CurrentUser.GetFunctionByType(typeof(FormGrpFabManager));

            ((FormWorkflowBase)Form).sbItemDrag.QueryContinueDrag += superTabControl_QueryContinueDrag;

            // Set here in the constructor, so it is in place before LoadAndCreateDependency adds
            // any table.
            SpDatabase.DataSetMode = true;

            layoutManager = new LayoutManager();
            layoutManager.ZoomSaveAttributeKey = "ProductionManagerZoomLayout";

            // The layout container is transparent in Edit mode and plain white in any other mode.
            if (((FormWorkflowBase)Form).mode == WorkflowMode.Edit)
            {
                ((FormWorkflowBase)Form).layoutContainer.Style.BackColor = Color.Transparent;
                ((FormWorkflowBase)Form).layoutContainer.Style.BackColor2 = Color.Transparent;
            }
            else
            {
                ((FormWorkflowBase)Form).layoutContainer.Style.BackColor = Color.White;
                ((FormWorkflowBase)Form).layoutContainer.Style.BackColor2 = Color.White;
            }
        }

        protected abstract void UpdateButtonAddRemoveGrpFab();

        public abstract bool ShowWorkload { get; }

        #region OPEN
        /// <summary>
        /// Layout of stcLayout stays suspended from here until the end of Cancel, which resumes it
        /// with ResumeLayout(false) and then refreshes.
        /// </summary>
        protected override void BeforeCancel()
        {
            ((FormWorkflowBase)Form).stcLayout.SuspendLayout();
            // Pending layout edits are discarded before the base cancel runs; Cancel opens a fresh
            // edit with BeginEdit.
            layoutSerializer.CancelEdit();
            base.BeforeCancel();
            selectedTabText = ((FormWorkflowBase)Form).stcLayout.SelectedTab.Text;
            wasPaintingSuspended = ((FormWorkflowBase)Form).layout.SuspendPainting;
            previousZoom = ((FormWorkflowBase)Form).layout.Zoom;
            // The scroll position is read from the first child control of the selected tab, which
            // must be a LayoutContainer or the cast throws.
            previousScrollPosition = ((LayoutContainer)((FormWorkflowBase)Form).stcLayout.SelectedTab.AttachedControl.Controls[0]).AutoScrollPosition;
            en_maj();
            PrepareDataCancel();
        }
        protected override void Cancel()
        {
            base.Cancel();
            // If the base cancel changed the selected tab, the tab whose text matches the recorded
            // one is selected again; when several tabs share that text, the loop leaves the last
            // match selected.
            if(selectedTabText != ((FormWorkflowBase)Form).stcLayout.SelectedTab.Text)
            {
                if(selectedTabText != null)
                {
                    for(int i = 0; i < ((FormWorkflowBase)Form).stcLayout.Tabs.Count; i++)
                    {
                        if(((FormWorkflowBase)Form).stcLayout.Tabs[i].Text == selectedTabText)
                        {
                            ((FormWorkflowBase)Form).stcLayout.SelectedTab = (SuperTabItem)((FormWorkflowBase)Form).stcLayout.Tabs[i];
                        }
                    }
                    ((FormWorkflowBase)Form).stcLayout.RecalcLayout();
                    selectedTabText = null;
                }
            }

            LayoutContainer selectedLayoutContainer = (LayoutContainer)((FormWorkflowBase)Form).stcLayout.SelectedTab.AttachedControl.Controls[0];
            selectedLayoutContainer.LayoutItem.Focus();

            // AutoScrollPosition reads back as negative offsets but is set with positive ones. For
            // example, if the view was scrolled down 200 pixels before cancel (previous Y = -200)
            // and the cancel reset it to 0, the difference is 0 - (-200) = 200, and setting Y =
            // 200 scrolls back down 200 pixels.
            Point relatifChangePos = new Point(selectedLayoutContainer.AutoScrollPosition.X - previousScrollPosition.X,
                                               selectedLayoutContainer.AutoScrollPosition.Y - previousScrollPosition.Y);

            // No change in scroll position gives Point.Empty, and then the position is left as it
            // is.
            if(relatifChangePos != Point.Empty)
            {
                selectedLayoutContainer.AutoScrollPosition = relatifChangePos;
            }
            CreateConnection();

            // Reopens the layout edit session that BeforeCancel closed with CancelEdit.
            layoutSerializer.BeginEdit();
            ((FormWorkflowBase)Form).stcLayout.ResumeLayout(false);
            ((FormWorkflowBase)Form).stcLayout.Refresh();
            // The second collection can reclaim objects whose finalizers ran during the first.
            GC.Collect();
            GC.Collect();
        }
        protected override void FormVisible()
        {
            base.FormVisible();
            // ChangeModeWorkflow runs through InvokeMethod only once the base has made the form
            // visible.
            InvokeMethod(ChangeModeWorkflow);
        }
        /// <summary>
        /// Opening by key only refreshes the controls; data loading happens later in
        /// AfterOpenAndNew.
        /// </summary>
        protected override void Open(string Key) => InvokeMethod(() => RefreshControls(Key));
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            LoadAndCreateDependency();
        }
        internal void LoadAndCreateDependency()
        {
            // Administrators and users for whom IsUserSelbeRel is true get a null siteRight; all
            // other users get the rights loaded for cpyId and their own ID.
            siteRight = (CurrentUser.IsAdministrator || CurrentUser.IsUserSelbeRel) ?
                        null : Site_Usergroup_Factory.GetRightForUser(cpyId, CurrentUser.ID);
            // Controls are refreshed before any of the tables below are loaded.
            InvokeMethod(RefreshControls);


            companyTable = Company_Factory.GetById(cpyId);

            wsTable = Ws_Factory.GetByCpyId(cpyId, OnlyUsedWs(), false, true, true);

            wsParamTable = WSPARAM_Factory.GetByCpyId(cpyId);

            // The workload tables are loaded only when ShowWorkload is true; otherwise they are
            // not assigned here, and the registration block below, including the view tables and
            // layoutSerializer, is skipped.
            if(ShowWorkload)
            {
                grpWstoolRemovedTable = GrpWstoolRemoved_Factory.GetByCpyId(cpyId, OnlyUsedWs());
                wsToolTable = WsTool_Factory.GetByCpyId(cpyId, OnlyUsedWs());
                toolingTable = Tooling_Factory.GetToolingForCompany(cpyId);
                wsPathTable = WsPath_Factory.GetByCpyId(cpyId, false);
                wsPathGrpTable = WsPathGrp_Factory.GetByCpyId(cpyId, false);
                grpFabTable = GrpFab_Factory.GetForCompany(cpyId);
            }

            if(((FormWorkflowBase)Form).Mode == WorkflowMode.Edit)
            {
                // The storage table is loaded only in Edit mode.
                storageTable = Storage_Factory.GetForCompany(cpyId);
            }

            if(ShowWorkload)
            {
                // Each table is added to SpDatabase before any AddDependency call refers to it.
                SpDatabase.Add(wsTable);

                SpDatabase.Add(wsToolTable);

                SpDatabase.Add(toolingTable);

                SpDatabase.Add(wsParamTable);

                SpDatabase.Add(wsPathTable);

                SpDatabase.Add(wsPathGrpTable);

                SpDatabase.Add(grpFabTable);

                SpDatabase.Add(companyTable);

                SpDatabase.Add(grpWstoolRemovedTable);

                // Each AddDependency call links key columns of the first table to columns of the
                // second table and names one more column as its last argument.
                SpDatabase.AddDependency(wsToolTable, new[] { nameof(WsTool_Row.WS_ID) },
                                         wsTable, new[] { nameof(WsTool_Row.WS_ID) },
                                         WsTool_Row.WS_PATH_IDColumn.ColumnName);

                SpDatabase.AddDependency(wsToolTable, new[] { nameof(Tooling_Row.TOL_ID) },
                                         toolingTable, new[] { nameof(Tooling_Row.TOL_ID) },
                                         WsTool_Row.NAME_WS_TLColumn.ColumnName);

                SpDatabase.AddDependency(wsPathGrpTable, new[] { WsPathGrp_Row.WS_PATH_GRP_IDColumn.ColumnName },
                                         wsPathTable, new[] { WsPathGrp_Row.WS_PATH_GRP_IDColumn.ColumnName },
                                         WsPath_Row.WS_PATH_GRP_IDColumn.ColumnName);

                SpDatabase.AddDependency(wsPathGrpTable, new[] { nameof(WSPARAM_Row.WS_ID) },
                                         grpFabTable, new[] { nameof(WSPARAM_Row.WS_ID) },
                                         nameof(Ws_Row.WS_ID));

                SpDatabase.AddDependency(wsPathTable, new[] { WsPath_Row.WS_IFCOLUMN.ColumnName },
                                         wsTable, new[] { nameof(Ws_Row.WS_ID) },
                                         nameof(Ws_Row.WS_ID));

                SpDatabase.AddDependency(wsPathTable, new[] { WsPath_Row.ORDER_COLUMN.ColumnName },
                                         wsTable, new[] { nameof(WsTool_Row.WS_ID) },
                                         WsPath_Row.WS_PATH_ID_NEXTColumn.ColumnName);

                SpDatabase.AddDependency(grpWstoolRemovedTable, new[] { nameof(WSPARAM_Row.WS_ID) },
                                         grpFabTable, new[] { nameof(WSPARAM_Row.WS_ID) },
                                         GrpFabContainer_Row.GRPFAB_GRP_FAB_IDColumn.ColumnName);

                SpDatabase.AddDependency(grpWstoolRemovedTable, new[] { nameof(WsTool_Row.WS_ID), nameof(WsTool_Row.TOL_ID) },
                                         wsToolTable, new[] { nameof(WsTool_Row.WS_ID), nameof(WsTool_Row.TOL_ID) },
                                         GrpWstoolRemoved_Row.NAME_WS_TL_RColumn.ColumnName);

                // The list is cleared before anything is added, so loading again does not queue
                // the same command twice; only Edit mode queues the command built by
                // GrpFab_Factory.UpdateAllWsGrpFabForCompany for this company.
                SpDatabase.dbcExecAfterLastTable.Clear();
                if(((FormWorkflowBase)Form).Mode == WorkflowMode.Edit)
                {
                    SpDatabase.dbcExecAfterLastTable.Add(GrpFab_Factory.UpdateAllWsGrpFabForCompany(cpyId));
                }

                // The view tables wrap the tables loaded above, and wsPathViewTable gets wsTable
                // after it is built.
                workstationViewTable = new WorkstationViewTable(cpyId, wsTable, wsToolTable, toolingTable, wsParamTable, grpWstoolRemovedTable, false);
                wsPathViewTable = new WsPathViewTable(wsPathTable, wsPathGrpTable, grpFabTable, true);
                wsPathViewTable.WsTable = wsTable;
                // The stored layout text comes from the first company row and is turned into the
                // serializer that BeforeCancel, Cancel and AfterSave work with.
                companyRow = companyTable.GetFirst();
                layoutSerializer = LayoutXmlSerialize.Deserialize(((object)companyRow.CPY_LAYOUT).ToString());

                // Data sources are bound only after the view tables and layout serializer exist.
                InvokeMethod(SetDataSource);
            }
        }
        #endregion

        #region CLOSE
        protected override void BeforeClose()
        {
            // Removes the layoutValidated handler from companyTable.BeforeSave and puts the drag
            // bar back on the workstation panel before the base close runs.
            companyTable.BeforeSave -= layoutValidated;
            ((FormWorkflowBase)Form).sbItemDrag.ExpandedPanel = ((FormWorkflowBase)Form).sbpiWorkstation;
            base.BeforeClose();
        }
        #endregion

        #region SAVE
        protected override void BeforeSave(CancelEventArgs e)
        {
            // The layout is shrunk to the smallest size layoutManager reports before the selected
            // layout is refreshed and the base save runs.
            Size minSizeLayout = layoutManager.GetMinSizeLayout();
            ((FormWorkflowBase)Form).layout.LayoutWidth = minSizeLayout.Width;
            ((FormWorkflowBase)Form).layout.LayoutHeight = minSizeLayout.Height;

            GetSelectedLayout().Refresh();
            base.BeforeSave(e);
        }
        protected override void AfterSave()
        {
            base.AfterSave();
            // Commits the layout edit and opens a new one at once, so the serializer stays in edit
            // mode after each save.
            layoutSerializer.EndEdit();
            layoutSerializer.BeginEdit();
        }
        #endregion
    }
}
