/*
 * Links the table's typed Row objects to the underlying data table: it keeps the list of standard
 * column names, reads column values by name and row version, and fills the list by wrapping each
 * data row and hooking the data table's column-changed, row-changed and row-deleted events. Those
 * handlers keep each wrapper's internal state and values in step with its data row, including
 * taking back an add that was rolled back. DoFilterAndSort rebuilds the visible list from a
 * DataView using the stored filter, numbers sort groups and reapplies the single or multi-property
 * sort; both fill methods end by calling it. Insert, delete and update notifications reach
 * subscribers only when a handler is attached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Reflection;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using NormeLin.MetaData;

namespace NormeLin
{
    /// <summary>
    /// Represents a strongly typed in-memory cache of data.
    /// </summary>
    public partial class Table<T> : SortableBindingList<T>, IMetaDataTable, SOLVEVAN_Table, GridTable where T : Row
    {
        /// <summary>
        ///Obtient l'ensemble des colonnes gérées pour les standards Science+
        /// </summary>
        /// <param name="BradavanStandard">liste de colonnes </param>
        protected void CreateStandardColumn(params string[] BradavanStandard)
        {
            // Each call replaces the whole list, so columns from an earlier call are dropped;
            // calling with no arguments leaves an empty list.
            bradavanStandardColumn = new List<string>();
            foreach (string p in BradavanStandard)
            {
                bradavanStandardColumn.Add(p);
            }
        }
        /// <summary>
        /// Adds one standard column in the form other table versions write it (programmer id, SQL name,
        /// type, null permission), one call per column; the list keeps the SQL name.
        /// </summary>
        protected void CreateStandardColumn(string id, string sqlName, System.Type type, bool allowNull)
        {
            // Unlike the other overloads this one appends, creating the list only on first use, so
            // repeated calls build the list one column at a time.
            if (bradavanStandardColumn == null)
                bradavanStandardColumn = new List<string>();
            bradavanStandardColumn.Add(sqlName);
        }
        protected void CreateStandardColumn(bool userIdCreat, bool dateCreat, bool userIdMod = false, bool dateMod = false)
        {
            // Replaces any earlier list; the chosen columns are added in a fixed order: creation
            // user, creation date, modification user, modification date.
            bradavanStandardColumn = new List<string>();
            if (userIdCreat == true)
            {
                bradavanStandardColumn.Add(FactoryStandardColumn.UserIdCreatColumn);
            }
            if (dateCreat == true)
            {
                bradavanStandardColumn.Add(FactoryStandardColumn.DateCreatColumn);
            }
            if (userIdMod == true)
            {
                bradavanStandardColumn.Add(FactoryStandardColumn.UserModifyColumn);
            }
            if (dateMod == true)
            {
                bradavanStandardColumn.Add(FactoryStandardColumn.DateModifyColumn);
            }
        }
        protected void CreateAllStandardColumn()
        {
            // Same as passing true for all four flags, so the list ends up holding all four
            // standard columns.
            CreateStandardColumn(true, true, true, true);
        }
        /// <summary>The form other table versions call: the row's default version of the column.</summary>
        protected object GetColumnValue(DataRow row, string columnName)
        {
            return GetColumnValue(row, columnName, DataRowVersion.Default);
        }
        protected object GetColumnValue(DataRow row, string columnName, DataRowVersion version)
        {
            // DBNull is the fallback, so an empty column name or a name the row's table doesn't
            // have yields DBNull instead of an exception.
            object value = DBNull.Value;
            if (columnName != string.Empty)
            {
                if (row.Table.Columns.Contains(columnName) == true)
                {
                    // Asking for a version the row doesn't have (for example Original on a newly
                    // added row) is left to DataRow to handle.
                    value = row[columnName, version];
                }
            }
            return value;
        }
        /// <summary>
        /// vérifie si un champ de la table est différent en remplaçant dbnull par string.empty
        /// </summary>
        protected virtual bool IsRowReallyUpdate(DataRow row)
        {
            bool find = false;
            int n = 0;

            // Stops at the first column that IsFieldUpdate reports as changed, so later columns
            // are not checked; an empty column list returns false.
            while (find == false && n < bradavanColumn.Count)
            {
                find = IsFieldUpdate(row, bradavanColumn[n]);
                n++;
            }

            return find;
        }
        private void onBindingListeChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // The handler reads the collection's AddedItem, the command just added, and tells
                // its row that something changed with empty column name and value.
                DbRowCommand dbRow = dbRowCommandExecAfterCollection.AddedItem;
                if (dbRow.Row != null)
                {
                    dbRow.Row.NotifyDataColumnChanged("", "");
                }
            }
        }
        private void onBindingListeBeforeChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                DbRowCommand dbRow = dbRowCommandExecBeforeCollection.AddedItem;
                if (dbRow.Row != null)
                {
                    // Same as the after-command handler, but the row is told "Trigger" and
                    // "Before" so it can tell the two collections apart.
                    dbRow.Row.NotifyDataColumnChanged("Trigger", "Before");
                }
            }
        }
        private void AddRowAt(DataRow row, int pos = -1)
        {
            // A negative position, including the default -1, appends at the end; zero or more
            // inserts at that index.
            if (pos >= 0)
            {
                _DataTableForFilterColumn.Rows.InsertAt(row, pos);
            }
            else
            {
                _DataTableForFilterColumn.Rows.Add(row);
            }
        }

        protected void NotifyAfterInsertRowInDatabase(RowUpdatedEventArgs e)
        {
            T row = default(T);
            SP_DataRow dataRow;
            // The event arguments are built only when someone subscribes; the typed row stays
            // default(T) when the updated row is not an SP_DataRow.
            if (OnAfterInsertRowInDatabase != null)
            {
                row = default(T);
                dataRow = e.Row as SP_DataRow;
                if (dataRow != null)
                {
                    row = (T)dataRow.Row;
                }

                OnAfterInsertRowInDatabase(this, new SPRowInsertInDatabaseEventArgs(row, e.Row));
            }
        }

        protected virtual void NotifyBeforeDeleteRow(SPDeleteRowEventArgs e)
        {
            if (OnBeforeDeleteRow != null)
            {
                OnBeforeDeleteRow(this, e);
            }
        }

        protected void OnRowUpdated()
        {
            if (RowUpdated != null)
            {
                // A fresh EventArgs is passed on each call; nothing is raised when no handler is
                // attached.
                RowUpdated.Invoke(this, new EventArgs());
            }
        }
        private void FillFromDataTable(SP_DataTable dataTable)
        {
            // Refilling an already-filled table first empties the typed list so old wrappers don't
            // stay next to the new ones.
            if (_DataTableForFilterColumn != null)
            {
                Clear();
            }
            _DataTableForFilterColumn = dataTable;
            connectionObject = dataTable.ConnectionObject;
            // The id column is turned into a unique auto-increment column only when it exists,
            // isn't auto-increment yet and the table is not a schema-only load.
            if (sChampId != string.Empty)
            {
                if (_DataTableForFilterColumn.Columns.Contains(sChampId) == true)
                {
                    if (_DataTableForFilterColumn.Columns[sChampId].AutoIncrement == false)
                    {
                        if (dataTable.Schema == false)//pas en mode getschema 
                        {
                            _DataTableForFilterColumn.Columns[sChampId].Unique = true;
                            // Only SQL Server sets the seed to 1 and only FireBird sets the step
                            // to 1; MySQL and other flavors keep the DataColumn defaults.
                            switch (this.connectionObject.FlavorMode)
                            {
                                case FlavorType.MsSQLServer:
                                    _DataTableForFilterColumn.Columns[sChampId].AutoIncrementSeed = 1;
                                    break;
                                case FlavorType.MySQL:
                                    break;
                                case FlavorType.FireBird:
                                    _DataTableForFilterColumn.Columns[sChampId].AutoIncrementStep = 1;
                                    break;
                                default:
                                    break;
                            }
                            _DataTableForFilterColumn.Columns[sChampId].AutoIncrement = true;
                        }
                    }
                }
            }
            // The handlers are attached before the rows are wrapped and before AcceptChanges, so
            // the Commit notifications AcceptChanges raises reach onTableBaseRowChanged.
            _DataTableForFilterColumn.ColumnChanged += onTableBaseColumnChanged;
            _DataTableForFilterColumn.RowDeleted += OnTableBaseRowDeleted;
            _DataTableForFilterColumn.RowChanged += onTableBaseRowChanged;
            try
            {
                //les colonnes sql server attendent des valeurs et pas de null comme l'option dw studio en utilisation ODBC (Microsoft SQL Server Driver Version 03.86.3684)
                if (_DataTableForFilterColumn.Columns.Contains("s_UserCreat"))
                {
                    _DataTableForFilterColumn.Columns["s_UserCreat"].AllowDBNull = true;
                }
                if (_DataTableForFilterColumn.Columns.Contains("s_DateCreatTable"))
                {
                    _DataTableForFilterColumn.Columns["s_DateCreatTable"].AllowDBNull = true;
                }
            }
            catch
            {
            }
            // List notifications are muted while each data row is wrapped, so binding sees one
            // Reset afterwards instead of one event per row.
            RaiseListChangedEvents = false;
            foreach (DataRow row in _DataTableForFilterColumn.Rows)
            {
                CreerRowTable(row);
            }
            RaiseListChangedEvents = true;
            PendingChanges = false;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            // AcceptChanges marks every loaded row as unchanged, so freshly filled data doesn't
            // count as pending edits.
            _DataTableForFilterColumn.AcceptChanges();

            DoFilterAndSort();
        }
        public string DebugQuery
        {
            get
            {
                // Reading with no data table loaded gives an empty string; the setter ignores null
                // values and does nothing when no table is loaded.
                if (_DataTableForFilterColumn == null)
                {
                    return string.Empty;
                }
                return _DataTableForFilterColumn.DebugQuery;
            }
            set
            {
                if (value != null)
                {
                    if (_DataTableForFilterColumn != null)
                    {
                        _DataTableForFilterColumn.DebugQuery = value;
                    }
                }
            }
        }
        private void FillFromList()
        {
            RaiseListChangedEvents = false;
            foreach (SP_DataRow row in _DataTableForFilterColumn.Rows)
            {
                // Only data rows that have no wrapper yet get one, so rows already wrapped keep
                // their existing Row objects.
                if (row.Row == null)
                {
                    CreerRowTable(row);
                }
            }
            RaiseListChangedEvents = true;
            DoFilterAndSort();
        }
        void onTableBaseColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // The cast assumes every row in the data table is an SP_DataRow; a row without a
            // wrapper is ignored.
            Row row = ((SP_DataRow)e.Row).Row;
            if (row != null)
            {
                // The proposed value is passed on, so the wrapper sees the new value while the
                // data row's change is still being applied.
                row.NotifyDataColumnChanged(e.Column.ColumnName, e.ProposedValue);
            }
        }
        void OnTableBaseRowDeleted(object sender, DataRowChangeEventArgs e)
        {
            Row row = ((SP_DataRow)e.Row).Row;
            if (row != null)
            {
                // Only the wrapper's state changes here; the row stays in the typed list until the
                // list is rebuilt.
                row.RowInternalState = DataRowState.Deleted;
            }
        }
        void onTableBaseRowChanged(object sender, DataRowChangeEventArgs e)
        {
            SP_DataRow file = (SP_DataRow)e.Row;
            Row row = file.Row;
            if (row != null)
            {
                switch (e.Action)
                {
                    // Commit comes from AcceptChanges and Change from editing a row; both only
                    // update the wrapper's state.
                    case DataRowAction.Commit:
                        row.RowInternalState = DataRowState.Unchanged;
                        break;
                    case DataRowAction.Change:
                        row.RowInternalState = DataRowState.Modified;
                        break;
                    case DataRowAction.Rollback:
                        //cas ajout rejetté
                        if (file.RowState == DataRowState.Detached && row.RowInternalState != DataRowState.Deleted && row.RowInternalState != DataRowState.Detached)
                        {
                            //on a ajouté à tord dans la collection
                            int index = IndexOf((T)row);
                            // The wrapper is dropped through the base list's RemoveItem only when
                            // it is still in the list; it is marked Detached either way, and the
                            // break leaves the switch.
                            if (index >= 0)
                            {
                                base.RemoveItem(index);
                            }
                            row.RowInternalState = DataRowState.Detached;
                            break;
                        }
                        // After a rollback of an edit the data row holds the restored values, so
                        // each column is pushed back to the wrapper; a wrapper marked Deleted gets
                        // no values but is still set to Unchanged.
                        if (row.RowInternalState != DataRowState.Deleted)
                        {
                            for (int i = 0; i < _DataTableForFilterColumn.Columns.Count; i++)
                            {
                                row.NotifyDataColumnChanged(_DataTableForFilterColumn.Columns[i].ColumnName, e.Row[_DataTableForFilterColumn.Columns[i]]);
                            }
                        }
                        row.RowInternalState = DataRowState.Unchanged;
                        break;
                    default:
                        break;
                }
            }
        }

        #region sort / filter

        public void DoFilterAndSort()
        {
            if (_DataTableForFilterColumn != null)
            {
                using (var dataview = new DataView(_DataTableForFilterColumn))
                {
                    try
                    {
                        // An invalid filter expression throws; the filter is then cleared for good
                        // and the view shows every row.
                        dataview.RowFilter = _filter;
                    }
                    catch
                    {
                        _filter = null;
                        dataview.RowFilter = null;
                    }

                    RaiseListChangedEvents = false;
                    object group = null;
                    int nGroup = -1;
                    // The typed list is emptied and refilled in view order, skipping hidden rows
                    // and rows that aren't SP_DataRow, with notifications muted during the
                    // rebuild.
                    ClearItems();
                    foreach (DataRowView rowView in dataview)
                    {
                        if (rowView.Row is SP_DataRow file)
                        {
                            T row = (T)file.Row;
                            if (row.IsHiddenRow == false)
                            {
                                base.InsertItem(Count, row);
                                // Grouping runs only when T implements ISortGroup and a single
                                // sort property is set. Consecutive rows whose values match by
                                // type and Comparer<T>.Default share a number, otherwise the
                                // number goes up by one, starting at 0. For values A, A, B the
                                // groups are 0, 0, 1; a null value always starts a new group.
                                if (typeof(ValvoNia.Base.Collections.ISortGroup).IsAssignableFrom(typeof(T)))
                                {
                                    if (_sortProperty != null)
                                    {
                                        object currentGroup = _sortProperty.GetValue(row);
                                        if (currentGroup != null)
                                        {
                                            if (group != null)
                                            {
                                                if (currentGroup.GetType() == group.GetType())
                                                {
                                                    var comparer = typeof(Comparer<>).MakeGenericType(_sortProperty.PropertyType).InvokeMember("Default", BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty, null, null, null) as IComparer;
                                                    if (comparer.Compare(currentGroup, group) == 0)
                                                    {
                                                        (row as ValvoNia.Base.Collections.ISortGroup).SortGroup = nGroup;
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                        (row as ValvoNia.Base.Collections.ISortGroup).SortGroup= nGroup = nGroup+1;
                                        group = currentGroup;
                                    }
                                }
                            }
                        }
                    }
                    RaiseListChangedEvents = true;
                }
            }
            // This part also runs when no data table is loaded, applying the sort to the items
            // already in the list.
            isSorted = (_sort != null);

            BuildFilter();
            if (_sortProperty != null)
            {
                // A single sort property wins over sort descriptions; when neither is set, the
                // Reset below tells bound controls about the rebuilt list, since the rebuild
                // raised no events.
                base.ApplySortCore(_sortProperty, _sortDirection);
                sortType = SortType.Single;
            }
            else if (_sortDescriptions != null && _sortDescriptions.Count > 0)
            {
                // Apply sort from property descriptors.
                base.ApplySort(_sortDescriptions);
                sortType = SortType.Multi;
            }
            else
            {
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }
        public void RecycleDeletedRow(T row)
        {
            // Only a row owned by this table and currently Deleted is restored; any other row is
            // ignored.
            if (row.Table == this)
            {
                if (row.State == DataRowState.Deleted)
                {
                    // RejectChanges raises a Rollback change that onTableBaseRowChanged sets to
                    // Unchanged; the row is then put back at the end of the list, not at its old
                    // place.
                    row.DataRow.RejectChanges();
                    base.InsertItem(Count, row);
                }
            }
        }
        public void SetFilteredPropertyList(params string[] filteredProperty)
        {
            // The array passed in is kept as it is, so later changes the caller makes to that same
            // array are seen here.
            _columnListNotToSpoolKey = filteredProperty;
        }

        public void SetIgnoreDelete(bool value)
        {
            _IgnoreDeleteRows = value;
        }

        #endregion
    }
}
