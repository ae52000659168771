/*
 * Presents drawing/assembly data as a sortable, filterable binding list with one row per key
 * drawing row, each paired with its assembly row and holding child rows built from its item rows
 * and matching GUID rows. The constructor registers the underlying tables with a database and then
 * builds the list through FillList. FillList also runs again whenever the filter changes or a
 * database cancel completes. Expand and Collapse show or hide GUID part children inline under
 * their parent without touching the data tables. Removing a parent or item row through the list
 * deletes the matching rows from the item, GUID and key drawing tables before the row is dropped.
 */
using Core = ValvoNia;
using Data = NormeLin;
namespace NormeLin.Plm.AssemblyView
{
    using System.Collections.Generic;
    using ValvoNia.Base.Collections;
    using NormeLin.Base.EventClass;
    using System;
    using System.Data;
    using Core.Base;
    using Core.Base.Enums;
    using Data.Plm.Assembly;
    using Data.Plm.Assembly_Rev;
    using Data.Plm.KeyDwg;
    using Data.Plm.KeyDwg_Guid;
    using Data.Plm.KeyDwg_Item;
    using Data.Plm.KeyDwg_Rev;
    using Data.Plm.PartView;
    using Data.Base.Project;
    using ValvoNia.Base.Extensions;

    /// <summary>
    /// Only the inherited list holds the rows shown in a grid; the table fields below own the data
    /// those rows edit.
    /// </summary>
    public class AssemblyView_Table : SortableBindingList<AssemblyView_Row>
    {
        /// <summary>
        /// Passed in by the constructor and exposed through DefaultValues.
        /// </summary>
        private AssemblyView_DefaultValues _defaultValues;
        /// <summary>
        /// Holds the row most recently created by NewRow or OnAddingNew, or null when NewRow had to
        /// discard or failed to create its row.
        /// </summary>
        private AssemblyView_Row _newRow;
        private Assembly.Assembly_Table _assemblyTable;
        private KeyDwg.KeyDwg_Table _keyDwgTable;
        private KeyDwg_Item.KeyDwg_Item_Table _keyDwgItemTable;
        private KeyDwg_Guid.KeyDwg_Guid_Table _keyDwgGuidTable;
        private Assembly_Rev_Table _assemblyRevTable;
        private KeyDwg_Rev_Table _keyDwgRevTable;
        /// <summary>
        /// Read only when _withProductManagementInfo is set: FillList looks up each assembly id in
        /// it through Rows.Find, so it needs a primary key on that id.
        /// </summary>
        private DataTable _productManagementDetailDataTable;
        private SP_Database _database;
        private int _comId;
        private int _dwgId;
        /// <summary>
        /// Counter for rows added to the list. It starts at -1 and each new row lowers it by one
        /// (-2, -3, …), and it returns to -1 after a successful save or a cancel.
        /// </summary>
        private int _idAdd;
        /// <summary>
        /// -1 means the revision number has not been read yet; see ComNbRev.
        /// </summary>
        private int _comNbRev = -1;
        private bool _bPart;
        private bool _withPhaseQuantity;
        private bool _withProductManagementInfo;
        /// <summary>
        /// Every database this table is registered with; AddToDatabase adds to it and
        /// RemoveFromDataBase removes from it.
        /// </summary>
        private List<SP_Database> _databases;
        private bool _renameAssemblyMode;
        private List<AssemblyView_Row> _rowLastAssGuidLoaded = new List<AssemblyView_Row>();
        private NeedSelectionUpdateHandler _needUpdateSelection;
        private List<int> _idList;
        /// <summary>
        /// An empty string means FillList shows every key drawing row.
        /// </summary>
        private string _filter = string.Empty;

        public string DebugQuery { get; set; }

        // Propriété public variable

        public AssemblyView_DefaultValues DefaultValues
        {
            get => _defaultValues;
            set => _defaultValues = value;
        }

        public bool bPart => _bPart;

        public bool WithPhaseQuantity => _withPhaseQuantity;

        public bool RenameAssemblyMode
        { 
            get => _renameAssemblyMode;
            internal set 
            { 
                if (_renameAssemblyMode != value) 
                {
                    _renameAssemblyMode = value;
                }
            }
        }

        public int ComNbRev
        {
            get
            {
                // Lazy cache: the project revision is fetched once on first read and the cached
                // value is returned afterwards, so a revision change made later is not seen by
                // this instance.
                if (_comNbRev == -1)
                {
                    _comNbRev = Project_Factory.NumeroRevisionActuel(_comId);
                }

                return _comNbRev;
            }
        }

        public List<AssemblyView_Row> RowLastAssGuidLoaded => _rowLastAssGuidLoaded;

        public SP_Database CurrentDatabase => _database;

        // Méthode public Event

        public event NeedSelectionUpdateHandler NeedUpdateSelection
        {
            // Subscribers are stored here and called by the three raising and forwarding methods
            // below, always with this table as sender.
            add => _needUpdateSelection += value;
            remove => _needUpdateSelection -= value;
        }

        // Constructeur

        internal AssemblyView_Table(SP_Database dataBase, Assembly.Assembly_Table assemblyTable,
            KeyDwg_Table keyDwgTable, KeyDwg_Item.KeyDwg_Item_Table keyDwgItemTable, KeyDwg_Guid.KeyDwg_Guid_Table keyDwgGuidTable,
            int comId, int dwgId, bool bPart, AssemblyView_DefaultValues defaultValues, bool withPhaseQuantity, bool withProductManagementInfo = false, DataTable productManagementDetailDataTable = null)
        {
            // Plain field setup; AddToDatabase and FillList below both read these fields.
            _withPhaseQuantity = withPhaseQuantity;
            _withProductManagementInfo = withProductManagementInfo;
            _bPart = bPart;
            _defaultValues = defaultValues;
            _database = dataBase;
            _assemblyTable = assemblyTable;
            _keyDwgTable = keyDwgTable;
            _keyDwgItemTable = keyDwgItemTable;
            _keyDwgGuidTable = keyDwgGuidTable;
            _productManagementDetailDataTable = productManagementDetailDataTable;
            _newRow = null;
            _comId = comId;
            _dwgId = dwgId;
            // New rows get ids below this starting value; see _idAdd.
            _idAdd = -1;
            _databases = new List<SP_Database>();
            _idList = new List<int>();
            // Registration runs before FillList. FillList reads child items through the relation
            // name DWGI_RELATION_NAME, which is the same name AddToDatabase passes to
            // AddDependency.
            AddToDatabase(dataBase);

            FillList();
        }

        // Méthode

        public void RemoveFromAllDataBase()
        {
            // Iterates over a copy because RemoveFromDataBase removes each database from
            // _databases while the loop runs.
            foreach (SP_Database dataBase in _databases.ToArray())
            {
                RemoveFromDataBase(dataBase);
            }

            _databases.Clear();
        }

        // Méthode public variable

        public void RemoveFromDataBase(SP_Database dataBase)
        {
            if (dataBase != null)
            {
                // A database that was never registered, or was already removed, is ignored, so
                // calling this twice is harmless.
                if (_databases.Contains(dataBase))
                {
                    dataBase.Remove(_assemblyTable);
                    dataBase.Remove(_keyDwgTable);
                    dataBase.Remove(_keyDwgItemTable);

                    if (_keyDwgGuidTable != null)
                    {
                        dataBase.Remove(_keyDwgGuidTable);
                    }

                    // Mirrors AddToDatabase: the revision tables exist only when revision
                    // management is on, and the links set on the assembly and key drawing tables
                    // are cleared here as well.
                    if (Param.GestionRevision)
                    {
                        dataBase.Remove(_assemblyRevTable);
                        dataBase.Remove(_keyDwgRevTable);

                        _assemblyTable.AssemblyRevTable = null;
                        _keyDwgTable.KeyDwgRevTable = null;
                    }

                    dataBase.BeforeSave -= OnDatabaseBeforeSave;
                    dataBase.BeforeCancel -= OnDatabaseBeforeCancel;
                    dataBase.AfterCancel -= OnDatabaseAfterCancel;
                    dataBase.OnSaveOK -= OnDatabaseSaveOK;

                    // Drops any commands OnDatabaseBeforeSave queued on this database.
                    dataBase.dbcExecAfterLastTable.Clear();

                    _databases.Remove(dataBase);
                    dataBase.DataSetMode = false;
                }
            }
        }

        public void AddToDatabase(SP_Database dataBase)
        {
            if (dataBase != null)
            {
                // Set first, before any table is added. RemoveFromDataBase turns it back off after
                // unregistering.
                dataBase.DataSetMode = true;

                dataBase.Add(_assemblyTable);
                dataBase.Add(_keyDwgTable);
                dataBase.Add(_keyDwgItemTable);
                // Links key drawing rows to assembly rows by assembly id, then item rows to key
                // drawing rows by drawing id plus assembly id. The second link carries the
                // relation name that FillList uses in GetChildRows.
                dataBase.AddDependency(_keyDwgTable, new string[] { AssemblySqlTable.DWG_ASS_ID }, _assemblyTable, new string[] { AssemblySqlTable.DWG_ASS_ID }, "");
                dataBase.AddDependency(_keyDwgItemTable, new string[] { AssemblySqlTable.DWG_DWG_ID, AssemblySqlTable.DWG_ASS_ID }, _keyDwgTable, new string[] { AssemblySqlTable.DWG_DWG_ID, AssemblySqlTable.DWG_ASS_ID }, AssemblySqlTable.DWGI_RELATION_NAME);
                if (_keyDwgGuidTable != null)
                {
                    dataBase.Add(_keyDwgGuidTable);
                    // GUID rows are linked to item rows only when a GUID table was supplied.
                    dataBase.AddDependency(_keyDwgGuidTable, new string[] { AssemblySqlTable.DWG_GUID_ID }, _keyDwgItemTable, new string[] { AssemblySqlTable.DWG_GUID_ID }, "");
                }

                if (Param.GestionRevision)
                {
                    // Each call builds new empty revision tables and stores them in the fields,
                    // which replaces any held from an earlier call. RemoveFromDataBase later
                    // removes the tables held in these fields.
                    _assemblyRevTable = Assembly_Rev_Factory.GetAssemblyRevEmpty();
                    _assemblyTable.AssemblyRevTable = _assemblyRevTable;

                    _keyDwgRevTable = KeyDwg_Rev_Factory.GetKeyDwgRevEmpty();
                    _keyDwgTable.KeyDwgRevTable = _keyDwgRevTable;

                    dataBase.Add(_assemblyRevTable);
                    dataBase.Add(_keyDwgRevTable);
                }

                // The handlers rebuild the list on cancel and reset _idAdd and rename mode on save
                // or cancel.
                dataBase.BeforeSave += OnDatabaseBeforeSave;
                dataBase.BeforeCancel += OnDatabaseBeforeCancel;
                dataBase.AfterCancel += OnDatabaseAfterCancel;
                dataBase.OnSaveOK += OnDatabaseSaveOK;

                _databases.Add(dataBase);
            }
        }

        private void OnDatabaseBeforeCancel(object a, EventArgs b)
        {
            // Empties the displayed list before the database cancels its changes;
            // OnDatabaseAfterCancel rebuilds it afterwards.
            base.BeginProcess();
            this.Clear();
        }

        private void OnDatabaseAfterCancel(object a, EventArgs b)
        {
            // After a cancel, the counter restarts, the list is rebuilt from the reverted tables
            // and rename mode is left.
            this._idAdd = -1;

            FillList();

            this._renameAssemblyMode = false;
        }

        private void OnDatabaseSaveOK(object a, EventArgs b)
        {
            // A save keeps the list as it is and only resets the counter and rename mode.
            this._idAdd = -1;

            this._renameAssemblyMode = false;
        }

        private void OnDatabaseBeforeSave(object a, EventArgs b)
        {
            DataRow[] dataRows;

            // Undoes every pending deletion of an assembly row, so the save never deletes assembly
            // rows directly. Cleanup of those rows goes through the command queued below instead.
            dataRows = this.GetAssemblyTable().SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);

            for (int x = 0; x < dataRows.Length; x++)
            {
                dataRows[x].RejectChanges();
            }

            if (a is SP_Database dB)
            {
                // Cleared on every save so commands from an earlier save attempt are not queued
                // twice.
                dB.dbcExecAfterLastTable.Clear();

                // When any key drawing row is pending deletion, a command built for this project
                // id is queued to run after the last table is saved.
                if (this.GetKeyDwgTable().SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted).Length > 0)
                {
                    dB.dbcExecAfterLastTable.Add(Assembly_Factory.DeletePartAndAssemblyUnUsed(this._comId));
                }

                var modifiedRows = this.GetAssemblyTable().SelectDataRows(string.Empty, string.Empty, DataViewRowState.ModifiedCurrent);
                if (modifiedRows.Length > 0)
                {
                    // Collects the ids of modified assembly rows whose CHK_PROD field changed. A
                    // set keeps each id once. For example, with three modified rows where only ids
                    // 7 and 9 changed CHK_PROD, one command is queued for {7, 9}.
                    var lRowId = new HashSet<int>();
                    foreach (var row in modifiedRows)
                    {
                        if (row.RowState == DataRowState.Modified && this.GetAssemblyTable().IsFieldUpdate(row, AssemblyTable.CHK_PROD))
                        {
                            lRowId.Add(row[AssemblyBase.ASS_ID].ToInt32());
                        }
                    }

                    if (lRowId.Count > 0)
                    {
                        dB.dbcExecAfterLastTable.Add(Assembly_Factory.GetCommandToUpdateMefChkProd(lRowId));
                    }
                }
            }
        }

        private void RaiseNeedUpdateSelection(List<UpdateData> updateDatas)
        {
            // Raises the table's own selection update with the given data; nothing happens when
            // there are no subscribers.
            if (_needUpdateSelection != null)
            {
                this._needUpdateSelection.Invoke(this, new NeedSelectionUpdateEventArgs(updateDatas));
            }
        }

        /// <summary>
        /// Forwards the assembly table's event to this table's subscribers, keeping the original
        /// event args but with this table as sender.
        /// </summary>
        private void AssemblyTable_NeedUpdateSelection(object a, NeedSelectionUpdateEventArgs b)
        {
            if (_needUpdateSelection != null)
            {
                this._needUpdateSelection.Invoke(this, b);
            }
        }

        /// <summary>
        /// Same forwarding as for the assembly table, but for the key drawing table's event.
        /// </summary>
        private void KeyDwgTable_NeedUpdateSelection(object a, NeedSelectionUpdateEventArgs b)
        {
            if (_needUpdateSelection != null)
            {
                this._needUpdateSelection.Invoke(this, b);
            }
        }

        /// <summary>
        /// Subscribes the forwarders above. Each call adds one more subscription, so calling it
        /// twice without DeleteNeedUpdate makes subscribers receive each event twice.
        /// </summary>
        public void AddNeedUpdate()
        {
            if (_keyDwgTable != null)
            {
                this._keyDwgTable.NeedUpdateSelection += KeyDwgTable_NeedUpdateSelection;
            }
            if (_assemblyTable != null)
            {
                this._assemblyTable.NeedUpdateSelection += AssemblyTable_NeedUpdateSelection;
            }
        }

        /// <summary>
        /// Undoes AddNeedUpdate; detaching a handler that was never attached has no effect.
        /// </summary>
        public void DeleteNeedUpdate()
        {
            if (this._keyDwgTable != null)
            {
                this._keyDwgTable.NeedUpdateSelection -= KeyDwgTable_NeedUpdateSelection;
            }
            if (this._assemblyTable != null)
            {
                this._assemblyTable.NeedUpdateSelection -= AssemblyTable_NeedUpdateSelection;
            }
        }

        public Assembly.Assembly_Table GetAssemblyTable()
        {
            return this._assemblyTable;
        }

        public KeyDwg.KeyDwg_Table GetKeyDwgTable()
        {
            return this._keyDwgTable;
        }

        public KeyDwg_Item.KeyDwg_Item_Table GetKeyDwgItemTable()
        {
            return this._keyDwgItemTable;
        }

        public KeyDwg_Guid.KeyDwg_Guid_Table GetKeyDwgGuidTable()
        {
            return this._keyDwgGuidTable;
        }

        public int GetComId()
        {
            return this._comId;
        }

        public int GetDwgId()
        {
            return this._dwgId;
        }

        internal int GetID_ADD()
        {
            // Current value of the new-row counter; see _idAdd.
            return _idAdd;
        }

        internal void Expand(AssemblyView_Row Row)
        {
            // Looks up the row's current position; the row must be in the list.
            Expand(IndexOf(Row));
        }

        internal void Expand(int index)
        {
            // Only rows with GUID children that are in the "Collapse" state are affected; the
            // state is a string compared after trimming.
            if (this[index].RowHaveGUID)
            {
                if (this[index].Expand != DBNull.Value && this[index].Expand != null)
                {
                    if (this[index].Expand.ToString().Trim() == "Collapse")
                    {
                        for (int i = 0; i < this[index].AssemblyViewItemList.Count; i++)
                        {
                            if (this[index].AssemblyViewItemList[i].RowIsGUID_Part)
                            {
                                // When the parent is the last row, the first child is appended.
                                // After that the parent is no longer last, so every later child is
                                // inserted directly after the parent.
                                if (index + 1 > Count - 1)
                                {
                                    Add(this[index].AssemblyViewItemList[i]);
                                }
                                else
                                {
                                    // Inserting a child object into the view does not add anything
                                    // to the data tables.
                                    this.Insert(index + 1, this[index].AssemblyViewItemList[i]);
                                }
                            }
                        }
                    }
                }
            }
        }

        internal void Collapse(int index)
        {
            if (this[index].RowHaveGUID)
            {
                if (this[index].Expand != DBNull.Value && this[index].Expand != null)
                {
                    if (this[index].Expand.ToString().Trim() == "Expanded")
                    {
                        // Walks backwards through the children and removes only those currently
                        // shown.
                        for (int i = this[index].AssemblyViewItemList.Count - 1; i >= 0; i--)
                        {
                            if (this[index].AssemblyViewItemList[i].RowIsGUID_Part)
                            {
                                if (this.Contains(this[index].AssemblyViewItemList[i]))
                                {
                                    // Calls base.RemoveItem directly, skipping this class's
                                    // override, so hiding a child never deletes its item or GUID
                                    // row from the tables.
                                    base.RemoveItem(IndexOf(this[index].AssemblyViewItemList[i]));
                                }
                            }
                        }
                    }
                }
            }
        }

        internal void Collapse(AssemblyView_Row Row)
        {
            Collapse(IndexOf(Row));
        }

        internal List<AssemblyView_Row> CollapseAll()
        {
            // Starts from the rows that are currently "Expanded", adds the rows found by the loop
            // below and returns the combined list so the caller can later restore it with
            // SetExpandRow.
            List<AssemblyView_Row> ExpandRow = GetExpandRow();

            // Only the Expand value of each row is changed here; no rows are inserted or removed
            // by this loop itself.
            for (int i = Count - 1; i >= 0; i--)
            {
                if (this[i].Expand != DBNull.Value && this[i].Expand != null)
                {
                    if (this[i].Expand.ToString().Trim() == "Expanded")
                    {
                        ExpandRow.Add(this[i]);
                        this[i].Expand = "Collapse";
                    }
                }
            }

            return ExpandRow;
        }

        internal void ExpandAll()
        {
            // The mirror of CollapseAll: any row in the "Collapse" state gets "Expanded", and null
            // or DBNull states are skipped.
            for (int i = Count - 1; i >= 0; i--)
            {
                if (this[i].Expand != DBNull.Value && this[i].Expand != null)
                {
                    if (this[i].Expand.ToString().Trim() == "Collapse")
                    {
                        this[i].Expand = "Expanded";
                    }
                }
            }
        }

        internal List<AssemblyView_Row> GetExpandRow()
        {
            int i = 0;
            List<AssemblyView_Row> ExpandRow = new List<AssemblyView_Row>();

            for (i = 0; i < Count; i++)
            {
                // Rows whose Expand value is DBNull or null have no expand state and are skipped.
                if (this[i].Expand != DBNull.Value)
                {
                    if (this[i].Expand != null)
                    {
                        if (this[i].Expand.ToString().Trim() == "Expanded")
                        {
                            ExpandRow.Add(this[i]);
                        }
                    }
                }
            }

            return ExpandRow;
        }

        internal void SetExpandRow(List<AssemblyView_Row> ExpandRow)
        {
            if (ExpandRow != null)
            {
                for (int i = 0; i < ExpandRow.Count; i++)
                {
                    // Sets the state on the row objects themselves, so it works even after a sort
                    // has moved them to new positions.
                    ExpandRow[i].Expand = "Expanded";
                }
            }
        }

        // Propriété propriété public varibale
        public override string Filter
        {
            get { return this._filter; }
            set
            {
                // Setting the same value again does not rebuild the list.
                if (this._filter != value)
                {
                    // List change notifications are off while FillList clears and refills the
                    // list, so bound controls do not receive one event for each row.
                    this.RaiseListChangedEvents = false;

                    this._filter = value;
                    this.FillList();
                    this.RaiseListChangedEvents = true;
                }
            }
        }

        public override bool SupportsFiltering => true;

        private void FillList()
        {
            (string, string) blockfilter;
            DataTable dataTableAss = null;
            DataTable dataTableDwg = null;
            int assemblyId;

            Core.Base.Log.WriteLog(LogEventType.Routine, "FillList", "AssemblyView", "");

            try
            {
                // FillList calls FindPrimaryKey by assembly id below, so the primary key must be
                // set first.
                this._assemblyTable.SetPrimaryKey(AssemblyBase.ASS_ID);

                base.BeginProcess();

                this.Clear();
                // New rows can be added through the binding list only when _bPart is set.
                this.AllowNew = this._bPart;

                if (!string.IsNullOrEmpty(_filter))
                {
                    // The filter is split into a condition on the assembly table (Item1) and one
                    // on the key drawing table (Item2); either may be null, and a null part
                    // filters nothing.
                    blockfilter = PartView_Table.GetBlockStringFilter(_filter, AssemblyBase.ASS_ID);

                    if (blockfilter.Item1 != null)
                    {
                        using var dataView = new DataView(this._assemblyTable.GetDataTable());
                        dataView.RowFilter = blockfilter.Item1;

                        // The filtered copies get primary keys so Rows.Find can test membership
                        // below: the assembly copy by assembly id, and the drawing copy by drawing
                        // id plus assembly id.
                        dataTableAss = dataView.ToTable();
                        dataTableAss.PrimaryKey = new DataColumn[] { dataTableAss.Columns[AssemblyBase.ASS_ID] };
                    }
                    if (blockfilter.Item2 != null)
                    {
                        using var dataView = new DataView(this._keyDwgTable.GetDataTable());
                        dataView.RowFilter = blockfilter.Item2;

                        dataTableDwg = dataView.ToTable();
                        dataTableDwg.PrimaryKey = new DataColumn[] { dataTableDwg.Columns[AssemblyBase.DWG_DWG_ID], dataTableDwg.Columns[AssemblyBase.ASS_ID] };
                    }
                }

                foreach (var keyDwg_Row in _keyDwgTable)
                {
                    assemblyId = ObjectExtensions.ToInt32(keyDwg_Row.ASS_ID, -1);
                    var assemblyRow = _assemblyTable.FindPrimaryKey(assemblyId);
                    // A key drawing row is skipped when a drawing filter is set and its (drawing
                    // id, assembly id) pair is missing from the filtered copy, or when an assembly
                    // filter is set and its assembly id is missing.
                    if ((dataTableDwg is not null && dataTableDwg.Rows.Find(new object[] { (int)keyDwg_Row.DWG_ID, (int)keyDwg_Row.ASS_ID }) is null) ||
                        (dataTableAss is not null && dataTableAss.Rows.Find((int)keyDwg_Row.ASS_ID) is null))
                    {
                        continue;
                    }

                    var assViewList = new AssemblyViewItemList();

                    var row = new AssemblyView_Row(this, assemblyRow, keyDwg_Row, assViewList);

                    if (_withProductManagementInfo)
                    {
                        // Reads the extra dimension and family values for this assembly from the
                        // detail table, passing 0 as the fallback value for each.
                        var dataRow = this._productManagementDetailDataTable.Rows.Find(assemblyId);
                        row.SetDwgMajo(ObjectExtensions.ToDouble(dataRow[AssemblyBase.DWG_DIM_MAJO], 0));
                        row.SetDwgFamId(ObjectExtensions.ToInt32(dataRow[AssemblyBase.DWG_FAM_ID], 0));
                    }

                    // Item rows are reached through the relation named DWGI_RELATION_NAME, the
                    // name given to AddDependency in AddToDatabase.
                    var itemChildRow = keyDwg_Row.DataRow.GetChildRows(AssemblySqlTable.DWGI_RELATION_NAME);
                    int itemQuantityTotal = 0;
                    foreach (DataRow item in itemChildRow)
                    {
                        KeyDwg_Guid.KeyDwg_Guid_Row guidRow = null;
                        // Each item adds its DWGI_QTY, with 1 passed as the fallback value. For
                        // example, items with quantities 2, 1 and 1 give a total of 4.
                        itemQuantityTotal += ObjectExtensions.ToInt32(item[AssemblySqlTable.DWGI_QTY], 1);

                        var keyDwgItemRow = item.ToSpRow<KeyDwg_Item.KeyDwg_Item_Row>();
                        if (this._keyDwgGuidTable != null)
                        {
                            // The GUID row is looked up by the item's KEYDI_ID and stays null when
                            // no GUID table exists.
                            guidRow = this._keyDwgGuidTable.FindPrimaryKey(keyDwgItemRow.KEYDI_ID);
                        }

                        var itemRow = new AssemblyView_Row(this, row, keyDwgItemRow, guidRow);
                        assViewList.Add(itemRow);
                    }

                    // The item total must equal the key drawing quantity. In the example above, a
                    // KEYD_QTY of 5 against a total of 4 flags the row with an item quantity
                    // error.
                    if (itemQuantityTotal != ObjectExtensions.ToInt32(keyDwg_Row.KEYD_QTY))
                    {
                        row.SetItemQuantityError();
                    }

                    this.Add(row);
                }

                base.EndProcess();
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so callers still see the failure.
                Core.Base.Log.WriteLog(ex, "FillList.Filter", "AssemblyView", false);
                throw;
            }

            Core.Base.Log.WriteLog(LogEventType.Routine, "AssemblyView.FillList", "AssemblyView", "");
        }

        public bool NamExist(string nam)
        {
            int i;
            // Compared case-insensitively and with spaces trimmed, against the KEYD_PARTTYPE
            // column of every key drawing row rather than against the rows shown in the list.
            nam = nam.Trim().ToUpper();

            for (i = 0; i < _keyDwgTable.Count; i++)
            {
                if (_keyDwgTable[i].DataRow[AssemblyBase.KEYD_PARTTYPE].ToString().Trim().ToUpper() == nam)
                {
                    return true;
                }
            }

            return false;
        }

        public AssemblyView_Row NewRow(string assNam)
        {
            return NewRow(assNam, -1);
        }

        public AssemblyView_Row NewRow(string assNam, int index)
        {
            AssemblyView_Row CVM_1;

            // The blank row is placed in the list first and then named, because it has to be in
            // the list when ASS_NAM is assigned.
            _newRow = new AssemblyView_Row();
            _newRow.AssemblyView_Table = this;
            
            try
            {
                if (index != -1)
                {
                    this.Insert(index, _newRow);
                }
                else
                {
                    this.Add(_newRow);
                }

                _newRow.ASS_NAM = assNam.Trim();
                // If naming left the row virtual, it is discarded. RemoveItem then skips the table
                // deletions for a virtual row and only disposes it and drops it from the list.
                if (!_newRow.RowIsVirtuelle)
                {
                    // Only a kept row lowers the counter.
                    _idAdd -= 1;
                    CVM_1 = _newRow;
                }
                else
                {
                    this.Remove(_newRow);
                    _newRow = null;
                    CVM_1 = null;
                }
            }
            catch
            {
                // Any failure is swallowed and reported to the caller as a null row.
                _newRow = null;
                CVM_1 = null;
            }

            return CVM_1;
        }

        public AssemblyView_Row GetFirst()
        {
            if (Count > 0)
            {
                return this[0];
            }

            return null;
        }

        public AssemblyView_Row Find(string assNam)
        {
            int i;

            for (i = 0; i < Count; i++)
            {
                // The row's name is trimmed but the argument is not, and the comparison is
                // case-sensitive.
                if (this[i].ASS_NAM.ToString().Trim() == assNam)
                {
                    return this[i];
                }
            }

            return null;
        }

        public AssemblyView_Row Find(int assId)
        {
            int i;

            for (i = 0; i < Count; i++)
            {
                // -1 is passed as the fallback value when reading each row's id.
                if (this[i].ASS_ID.ToInt32(-1) == assId)
                {
                    return this[i];
                }
            }

            return null;
        }

        protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
        {
            // Runs when a bound control adds a row; like NewRow, it links the row to this table
            // and lowers the counter, but it does not set a name.
            _newRow = new AssemblyView_Row();

            base.OnAddingNew(e);

            _newRow.AssemblyView_Table = this;

            _idAdd -= 1;
            e.NewObject = _newRow;
        }

        protected override void RemoveItem(int index)
        {
            // GUID part rows are never removed here; hiding them goes through Collapse or
            // RemoveGuidRow, which call the base removal directly.
            if (!this[index].RowIsGUID_Part)
            {
                // A virtual row has no table rows to delete, so it skips straight to being
                // disposed and dropped.
                if (!this[index].RowIsVirtuelle)
                {
                    // Switches an expanded row to the "Collapse" state before it is deleted.
                    if (this[index].Expand.ToString() == "Expanded")
                    {
                        this[index].Expand = "Collapse";
                    }

                    // A row without a parent is a key drawing row: all of its item and GUID rows
                    // are removed from their tables, then its key drawing row.
                    if (this[index].AssemblyViewRowPere == null)
                    {
                        for (int i = this[index].AssemblyViewItemList.Count - 1; i >= 0; i--)
                        {
                            this._keyDwgItemTable.Remove(this[index].AssemblyViewItemList[i].GetKeyDwgItemRow());
                            if (this[index].AssemblyViewItemList[i].GetKeyDwgGuidRow() != null)
                            {
                                this._keyDwgGuidTable.Remove(this[index].AssemblyViewItemList[i].GetKeyDwgGuidRow());
                            }
                        }
                        this._keyDwgTable.Remove(this[index].GetKeyDwgRow());
                    }
                    else
                    {
                        // Removing the last child of a parent removes the parent instead, which
                        // deletes all of the parent's table rows through the branch above.
                        if (this[index].AssemblyViewRowPere.AssemblyViewItemList.Count == 1)
                        {
                            RemoveItem(IndexOf(this[index].AssemblyViewRowPere));
                            return;
                        }

                        // Otherwise only this item's own item and GUID rows are deleted, and the
                        // item is unlinked from its parent's list.
                        this.GetKeyDwgItemTable().Remove(this[index].GetKeyDwgItemRow());

                        if (this[index].GetKeyDwgGuidRow() != null)
                        {
                            this._keyDwgGuidTable.Remove(this[index].GetKeyDwgGuidRow());
                        }

                        if (this[index].AssemblyViewRowPere != null && this[index].AssemblyViewRowPere.AssemblyViewItemList != null)
                        {
                            this[index].AssemblyViewRowPere.AssemblyViewItemList.Remove(this[index]);
                        }
                        else
                        {
                            this.GetAssemblyTable().Remove(this[index].GetAssemblyRow());
                        }
                    }
                }

                // Marked virtual and disposed before it leaves the list.
                this[index].RowIsVirtuelle = true;

                this[index].Dispose();

                base.RemoveItem(index);
            }
        }

        internal void RemoveGuidRow(AssemblyView_Row item)
        {
            // Hides a GUID part row without deleting its data, because this calls the base removal
            // and skips the override; rows of any other kind are left in place.
            if (item.RowIsGUID_Part) 
            { 
                base.RemoveItem(IndexOf(item));
            }
        }

        protected override void ApplySortCore(System.ComponentModel.PropertyDescriptor property, System.ComponentModel.ListSortDirection direction)
        {
            int i;
            AssemblyView_Row row;
            List<AssemblyView_Row> ExpandRow;
            System.ComponentModel.ListSortDirection subListSortDirection;

            // The expanded state is saved and everything is collapsed before the parent rows are
            // sorted.
            ExpandRow = CollapseAll();

            base.ApplySortCore(property, direction);

            for (i = 0; i < Count; i++)
            {
                row = this[i];
                // Each parent's child list is sorted by the same property, and the saved expanded
                // state is then written back onto the row objects.
                if (row.RowHaveGUID)
                {
                    subListSortDirection = (direction == System.ComponentModel.ListSortDirection.Descending) ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending;
                    row.AssemblyViewItemList.Sort(property, subListSortDirection);
                }
            }

            SetExpandRow(ExpandRow);
        }

        public void ClearMetaData()
        {
            // Delegates to the assembly table.
            this._assemblyTable.ClearMetaData();
        }

    }
}
