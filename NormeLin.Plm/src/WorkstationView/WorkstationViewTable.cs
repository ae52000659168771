/*
 * A sortable, bindable list of WorkstationViewRow items that ties the workstation,
 * workstation-tool, tooling, parameter and removed-tool tables together. The constructor either
 * builds a new DataSet with three relations over those tables or reuses the DataSet and relations
 * already attached to the workstation table, then subscribes to the owning database's cancel
 * events. Around a cancel, list notifications and constraints are switched off; afterwards the
 * list is rebuilt from the workstation table and bindings are reset in one step. Removing an item
 * also deletes its tool links and workstation row from the underlying tables, and production
 * display state is pushed down to every row.
 */
using ValvoNia.Base;
using ValvoNia.Base.WorkstationType;
using NormeLin;
using NormeLin.Base.Tooling;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.GrpWstoolRemoved;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsTool;
using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm.WorkstationView
{
    public class WorkstationViewTable : ValvoNia.Base.Collections.SortableBindingList<WorkstationViewRow>
    {
        #region Variables
        /// <summary>
        /// Company id stamped on workstations created by AddNew and passed to the group update
        /// command; the constructor always overwrites the -1.
        /// </summary>
        private int m_CpyId = -1;

        private Ws_Table m_WsTable;

        private WsTool_Table m_WsToolTable;

        private Tooling_Table m_ToolingTable;

        private WSPARAM_Table m_WsParamTable;
        private NormeLin.Plm.Production.ProcessProductionData m_processProductionData;
        private GrpWstoolRemoved_Table m_GrpWstoolRemovedTable;

        private SP_DataTable m_GrpWsParamList;

        /// <summary>
        /// Loaded once per instance when the object is created, before the constructor body runs.
        /// </summary>
        private WorkstationTypeCollection m_WorkstationTypeCollection = WorkstationTypeCollection.GetAll();

        private DataTable m_DefaultTableDataTable;

        private DataTable m_ToolingTableDataTable;

        private DataTable m_WsToolTableDataTable;

        private DataTable m_GrpWsParamListDataTable;

        private DataTable m_GrpWstoolRemovedDataTable;

        private DataRelation m_DataRelationWsToolIt2Ws;

        private DataRelation m_DataRelationWsToolIt2Tooling;

        private DataRelation m_DataRelationGrpWstoolRemovedData;

        private DataSet m_DataSetMDSP;

        /// <summary>
        /// Databases this view is registered with, checked so that cancel handlers and tables are
        /// not added twice to the same database.
        /// </summary>
        private List<SP_Database> m_AssociedTo = new List<SP_Database>();

        private GrpFab_Row m_GrpFabFilter;

        private string displayedWayNedId = string.Empty;

        /// <summary>
        /// Raised by the database cancel handlers, before the rollback and after the list has been
        /// rebuilt.
        /// </summary>
        public event EventHandler BeforeCancel;
        public event EventHandler AfterCancel;
        #endregion

        #region Constructor
        /// <summary>
        /// The updateGrp flag only matters when the workstation table already belongs to a DataSet;
        /// it decides whether the group update command may be queued on that database.
        /// </summary>
        public WorkstationViewTable(int cpyId, Ws_Table wsTable, WsTool_Table wsToolTable, Tooling_Table toolingTable, WSPARAM_Table wsParamTable, GrpWstoolRemoved_Table grpWstoolRemovedTable, bool updateGrp = true) : base()
        {
            m_CpyId = cpyId;

            m_DefaultTableDataTable = wsTable.GetTable();

            // With no tool table, only the workstation table is kept; the other tables and all
            // three relations stay null, so the relation properties return null.
            if (wsToolTable == null)
            {
                m_WsTable = wsTable;
                Init();
                return;
            }

            m_ToolingTableDataTable = toolingTable.GetTable();
            m_WsToolTableDataTable = wsToolTable.GetTable();
            m_GrpWsParamListDataTable = wsParamTable.GetTable();
            m_GrpWstoolRemovedDataTable = grpWstoolRemovedTable.GetTable();

            // A table not yet in any DataSet gets a new one here; the five tables are added before
            // the relations, because a relation can only be added to the DataSet that holds its
            // columns.
            if (m_DefaultTableDataTable.DataSet == null)
            {
                m_DataSetMDSP = new DataSet();
                m_DataSetMDSP.Tables.Add(m_DefaultTableDataTable);
                m_DataSetMDSP.Tables.Add(m_ToolingTableDataTable);
                m_DataSetMDSP.Tables.Add(m_WsToolTableDataTable);
                m_DataSetMDSP.Tables.Add(m_GrpWsParamListDataTable);
                m_DataSetMDSP.Tables.Add(m_GrpWstoolRemovedDataTable);
                // Parent is the workstation WS_ID and child the tool-link WS_ID; once added, the
                // relation enforces a unique parent key and a foreign key on the child rows.
                m_DataRelationWsToolIt2Ws = new DataRelation("FkWstoolItWs", m_DefaultTableDataTable.Columns[Ws_Row.WS_ID_COL], m_WsToolTableDataTable.Columns[Ws_Row.WS_ID_COL]);
                m_DataRelationWsToolIt2Tooling = new DataRelation("FkWstoolItTooling", m_ToolingTableDataTable.Columns[Tooling_Row.CODE_COL], m_WsToolTableDataTable.Columns[Tooling_Row.CODE_COL]);
                // Composite key: a removed-tool row must match a tool-link row on both WS_ID and
                // tooling code.
                m_DataRelationGrpWstoolRemovedData = new DataRelation("FkGrpWstoolRemovedItWstool", new DataColumn[] {
                m_WsToolTableDataTable.Columns[Ws_Row.WS_ID_COL],
                m_WsToolTableDataTable.Columns[Tooling_Row.CODE_COL]
            }, new DataColumn[] {
                m_GrpWstoolRemovedDataTable.Columns[Ws_Row.WS_ID_COL],
                m_GrpWstoolRemovedDataTable.Columns[Tooling_Row.CODE_COL]
            });
                m_DataSetMDSP.Relations.Add(m_DataRelationWsToolIt2Ws);
                m_DataSetMDSP.Relations.Add(m_DataRelationWsToolIt2Tooling);
                m_DataSetMDSP.Relations.Add(m_DataRelationGrpWstoolRemovedData);
            }
            else
            {
                // Reuse path: the relations are looked up by name, so the existing DataSet must
                // have been built with these same three names, or the fields are left null.
                SP_Database tmpBase = wsTable.Database;
                if (tmpBase != null)
                {
                    m_DataSetMDSP = m_DefaultTableDataTable.DataSet;
                    m_DataRelationWsToolIt2Ws = m_DataSetMDSP.Relations["FkWstoolItWs"];
                    m_DataRelationWsToolIt2Tooling = m_DataSetMDSP.Relations["FkWstoolItTooling"];
                    m_DataRelationGrpWstoolRemovedData = m_DataSetMDSP.Relations["FkGrpWstoolRemovedItWstool"];
                    if (!m_AssociedTo.Contains(tmpBase))
                    {
                        tmpBase.BeforeCancel += TmpBase_BeforeCancel;
                        tmpBase.AfterCancel += TmpBase_AfterCancel;
                        // The company-wide group update is queued only when the database has no
                        // post-save command yet, so several views on one database queue it once.
                        if (tmpBase.dbcExecAfterLastTable.Count == 0 & updateGrp)
                        {
                            tmpBase.dbcExecAfterLastTable.Add(GrpFab_Factory.UpdateAllWsGrpFabForCompany(m_CpyId));
                        }

                        m_AssociedTo.Add(tmpBase);
                    }
                }
            }

            m_WsTable = wsTable;
            m_WsToolTable = wsToolTable;
            m_ToolingTable = toolingTable;
            m_WsParamTable = wsParamTable;
            m_GrpWstoolRemovedTable = grpWstoolRemovedTable;
            m_GrpWsParamList = WSPARAM_Factory.GetWsParamListTable();
            // Keying the parameter list on the name column lets rows be found by name through the
            // table's primary key.
            m_GrpWsParamList.PrimaryKey = new DataColumn[] { m_GrpWsParamList.Columns[NormeLin.Plm.Grp.Name_Col] };
            Init();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Clear goes through ClearItems, which disposes every existing view row before one new row
        /// is built per workstation row.
        /// </summary>
        private void Init()
        {
            Clear();
            foreach (Ws_Row r in m_WsTable)
            {
                // Add a new row of WorkstationView
                Add(new WorkstationViewRow(this, r));
            }
        }

        /// <summary>
        /// Turning off list events and constraints first keeps the half-rolled-back tables from
        /// firing binding updates or constraint exceptions while the database cancels.
        /// </summary>
        private void TmpBase_BeforeCancel(object sender, EventArgs e)
        {
            RaiseListChangedEvents = false;
            m_DataSetMDSP.EnforceConstraints = false;
            OnBeforeCancel();
        }

        /// <summary>
        /// Constraints are turned back on only after the removed-tool table has rejected its own
        /// changes; if the restored data still broke a relation, this assignment would throw a
        /// ConstraintException.
        /// </summary>
        private void TmpBase_AfterCancel(object sender, EventArgs e)
        {
            m_DataSetMDSP.Tables["GrpWstoolRemoved_Table"].RejectChanges();
            m_DataSetMDSP.EnforceConstraints = true;
            // The rows are rebuilt while events are still off, and ResetBindings then sends bound
            // controls a single reset instead of one change per row.
            Init();
            RaiseListChangedEvents = true;
            ResetBindings();
            OnAfterCancel();
        }

        /// <summary>
        /// True when both lists have the same count and every old element is found in the new list
        /// by Equals. Duplicates are not counted: old [a, a] and new [a, b] give true.
        /// </summary>
        private bool NestbarItemsEqual(List<ProductionEntity> bradavanOld, List<ProductionEntity> bradavan)
        {
            bool result = (bradavanOld.Count == bradavan.Count);
            if (result)
            {
                for (int i = 0; i < bradavanOld.Count; i++)
                {
                    if (bradavan.IndexOf(bradavanOld[i]) < 0)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// Each row is disposed before the base class drops it from the list.
        /// </summary>
        protected override void ClearItems()
        {
            for (int i = Count - 1; i >= 0; i--)
            {
                this[i].Dispose();
            }
            base.ClearItems();
        }

        /// <summary>
        /// Tool links are removed from the last one backwards, so the indexes still to be visited
        /// stay valid if a removal also drops the link from the collection. The workstation row is
        /// removed only after its child tool rows, as the foreign key needs.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            WorkstationViewRow item = this[index];
            for (int j = item.ToolingLinkCollection.Count - 1; j >= 0; j--)
            {
                m_WsToolTable.Remove(item.ToolingLinkCollection[j].WsToolRow);
            }

            m_WsTable.Remove(item.WsRow);
            base.RemoveItem(index);
            // The row is disposed only after it has left the list, so bound views no longer reach
            // it.
            item.Dispose();
            item = null;
        }

        protected virtual void OnBeforeCancel()
        {
            if (BeforeCancel != null)
            {
                BeforeCancel(this, new EventArgs());
            }
        }

        protected virtual void OnAfterCancel()
        {
            if (AfterCancel != null)
            {
                AfterCancel(this, new EventArgs());
            }
        }

        /// <summary>
        /// Registers this view's five tables with a database not in DataSet mode and hooks its
        /// cancel events; a database already in the list, or one in DataSet mode, is left
        /// unchanged.
        /// </summary>
        public void AddToDataBase(SP_Database dataBase)
        {
            if (!m_AssociedTo.Contains(dataBase))
            {
                if (!dataBase.DataSetMode)
                {
                    m_AssociedTo.Add(dataBase);
                    dataBase.Add(m_ToolingTable);
                    dataBase.Add(m_WsTable);
                    dataBase.Add(m_WsToolTable);
                    dataBase.Add(m_WsParamTable);
                    dataBase.Add(m_GrpWstoolRemovedTable);
                    dataBase.BeforeCancel += TmpBase_BeforeCancel;
                    dataBase.AfterCancel += TmpBase_AfterCancel;
                    // Unlike the constructor path, the group update is queued here whenever the
                    // database has no post-save command, regardless of updateGrp.
                    if (dataBase.dbcExecAfterLastTable.Count == 0)
                    {
                        dataBase.dbcExecAfterLastTable.Add(GrpFab_Factory.UpdateAllWsGrpFabForCompany(m_CpyId));
                    }
                }
            }
        }

        /// <summary>
        /// Undoes AddToDataBase: the five tables are removed and the cancel handlers unhooked, but
        /// only for a database this view is registered with.
        /// </summary>
        public void RemoveFromDataBase(SP_Database dataBase)
        {
            if (m_AssociedTo.Contains(dataBase))
            {
                m_AssociedTo.Remove(dataBase);
                dataBase.Remove(m_GrpWstoolRemovedTable);
                dataBase.Remove(m_ToolingTable);
                dataBase.Remove(m_WsParamTable);
                dataBase.Remove(m_WsToolTable);
                dataBase.Remove(m_WsTable);
                dataBase.BeforeCancel -= TmpBase_BeforeCancel;
                dataBase.AfterCancel -= TmpBase_AfterCancel;
            }
        }

        /// <summary>
        /// Linear search over all rows; WS_ID is converted to int before comparing, and null is
        /// returned when nothing matches.
        /// </summary>
        public WorkstationViewRow FindByWsId(int WS_ID)
        {
            foreach (WorkstationViewRow item in this)
            {
                if (Convert.ToInt32(item.WsRow.WS_ID) == WS_ID)
                {
                    return item;
                }
            }
            return null;
        }
        #endregion

        #region New Item
        public WorkstationViewRow AddNew(string nom)
        {
            return AddNew(nom, WsType.Workshop);
        }

        public WorkstationViewRow AddNew(string nom, WsType type)
        {
            WorkstationViewRow result;
            Ws_Row row = new Ws_Row(m_WsTable.GetTable());
            if ((nom != null) && (nom.Length > m_WsTable.WS_NAM_LENGTH))
                nom = nom.Substring(0, m_WsTable.WS_NAM_LENGTH);
            row.WS_NAM = nom;
            row.CPY_ID = m_CpyId;
            row.WS_TYP = (int)type;
            // The Ws_Row is registered with the workstation table before its view row is built and
            // added to this list.
            m_WsTable.NewRow(row);
            result = new WorkstationViewRow(this, row);
            Add(result);
            return result;
        }
        #endregion
        #region properties

        /// <summary>
        /// Both branches of the conditional yield the same field value, null included.
        /// </summary>
        internal DataRelation FkWstoolItWs
        {
            get
            {
                return ((m_DataRelationWsToolIt2Ws == null) ? null : m_DataRelationWsToolIt2Ws);
            }
        }
        internal DataRelation FkWstoolItTooling
        {
            get
            {
                return m_DataRelationWsToolIt2Tooling;
            }
        }

        internal DataRelation FkGrpWstoolRemovedItWstool
        {
            get
            {
                return m_DataRelationGrpWstoolRemovedData;
            }
        }

        public string DisplayedWayNedId
        {
            get { return displayedWayNedId; }
        }
        public Ws_Table WsTable
        {
            get { return m_WsTable; }
        }
        public WsTool_Table WsToolTable
        {
            get { return m_WsToolTable; }
        }
        public Tooling_Table ToolingTable
        {
            get { return m_ToolingTable; }
        }
        public WSPARAM_Table WsParamTable
        {
            get { return m_WsParamTable; }
            set
            {
                m_WsParamTable = value;
            }
        }

        public GrpWstoolRemoved_Table GrpWstoolRemovedTable
        {
            get { return m_GrpWstoolRemovedTable; }
        }
        public SP_DataTable WsParamList
        {
            get { return m_GrpWsParamList; }
        }
        public WorkstationTypeCollection WorkstationTypeCollection
        {
            get { return m_WorkstationTypeCollection; }
        }
        /// <summary>
        /// Matches by reference on the Ws_Row object, not by its id; returns null when no view row
        /// wraps that row.
        /// </summary>
        public WorkstationViewRow this[Ws_Row wsRow]
        {
            get
            {
                foreach (WorkstationViewRow workstationViewRow in this)
                {
                    if (workstationViewRow.WsRow == wsRow)
                        return workstationViewRow;
                }
                return null;
            }
        }

        /// <summary>
        /// Assignments are ignored unless Param.WsToolingForGrpFab is set; a changed filter is
        /// copied to every row, while setting the same value again does nothing.
        /// </summary>
        public GrpFab_Row GrpFabFilter
        {
            get { return m_GrpFabFilter; }
            set
            {
                if (Param.WsToolingForGrpFab)
                {
                    if (m_GrpFabFilter != value)
                    {
                        m_GrpFabFilter = value;
                        foreach (WorkstationViewRow row in this)
                        {
                            row.GrpFabFilter = m_GrpFabFilter;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SetInfoDisplay returns at once while the production data is null, so the display list
        /// only refreshes once this has been set.
        /// </summary>
        public void SetProcessTable(ProcessProductionData processProductionData)
        {
            SetInfoDisplay(m_ProductionEntityDisplay, false);
            this.m_processProductionData = processProductionData;
        }

        List<ProductionEntity> m_ProductionEntityDisplay = new List<ProductionEntity>();
        /// <summary>
        /// Returns the list held by this view; SetInfoDisplay swaps in a new copy rather than
        /// changing it in place.
        /// </summary>
        public List<ProductionEntity> BradavanProductionEntityDisplay
        {
            get
            {
                return m_ProductionEntityDisplay;
            }
        }

        public ProcessProductionData ProcessProductionData
        {
            get { return this.m_processProductionData; }
        }

        /// <summary>
        /// The single bar compares the lists even when update is true. The incoming list is copied,
        /// so changes the caller later makes to it do not affect the next comparison.
        /// </summary>
        public void SetInfoDisplay(List<ProductionEntity> bradavanProductionEntity, bool update = false)
        {
            if (this.m_processProductionData!=null)
            {
                if (!NestbarItemsEqual(m_ProductionEntityDisplay, bradavanProductionEntity) | update)                
                {
                    m_ProductionEntityDisplay = new List<ProductionEntity>(bradavanProductionEntity);
                    UpdateDisplayedWay();
                }
            }
        }
        /// <summary>
        /// Each row refreshes its displayed way on its own; this method only walks the list.
        /// </summary>
        public void UpdateDisplayedWay()
        {
            foreach (WorkstationViewRow item in this)
            {
                item.UpdateDisplayedWay();
            }
        }

        /// <summary>
        /// Asks every row to refresh its progress monitor, in list order.
        /// </summary>
        public void UpdateProgressMonitor()
        {
            foreach (WorkstationViewRow item in this)
            {
                item.UpdateProgressMonitor();
            }
        }
        #endregion
    }
}
