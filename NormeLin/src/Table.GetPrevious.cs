/*
 * Keeps a bindable list of `Row` objects tied to a data table. It provides backward cursor
 * navigation, sorting and filtering that rerun through `DoFilterAndSort`, change tracking through
 * `PendingChanges`, and event raisers for rows, saves and cancels. Deletion asks handlers first
 * and may remove extra rows. `GetLast` and `GetPrevious` share the `_originalCount` cursor, and
 * `RemoveItem` sets `_bState` while extra rows are removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using ValvoNia.Single;
using NormeLin.MetaData;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes;

namespace NormeLin
{
    public partial class Table<T> : SortableBindingList<T>, IMetaDataTable, SOLVEVAN_Table, GridTable where T : Row
    {
        #region Method

        /// <summary>
        /// Moves the shared cursor back one and returns the row there, so after `GetLast` on three
        /// rows, calls return indexes 1, then 0, then null. At zero it returns null and leaves the
        /// cursor where it is.
        /// </summary>
        public T GetPrevious()
        {
            T row = default(T);

            if (_originalCount > 0)
            {
                _originalCount--;
                row = Items[_originalCount];
            }
            return row;
        }
        public T GetLast()
        {
            T row = default(T);

            // An empty list returns null and leaves the cursor unchanged; otherwise the cursor is
            // set to the last index, ready for `GetPrevious`.
            if (Items.Count > 0)
            {
                _originalCount = Items.Count - 1;
                row = Items[_originalCount];
            }
            return row;
        }
        public override void ApplySort(ListSortDescriptionCollection sorts)
        {
            // The single-property sort is dropped on every call, but the list is resorted only
            // when a different collection object is passed, since `!=` compares references here.
            _sortProperty = null;
            if (_sortDescriptions != sorts)
            {
                _sortDescriptions = sorts;
                DoFilterAndSort();
            }
        }
        public override void RemoveFilter()
        {
            // The filter is cleared, then sorting and filtering rerun on what remains.
            _filter = null;
            DoFilterAndSort();
        }

        /// <summary>
        /// Test si une colonne d'une ligne à été modifiée
        /// </summary>
        /// <param name="row">Ligne à tester</param>
        /// <param name="columnName">Colonne à tester</param>
        /// <returns>Resultat </returns>
        public bool IsFieldUpdate(DataRow row, string columnName)
        {
            object valueOriginal;
            object valueCurrent;

            // Only rows in the Modified state can report a changed column; Added, Unchanged and
            // Deleted rows return false.
            if (row.RowState != DataRowState.Modified)
                return false;

            valueCurrent = GetColumnValue(row, columnName, DataRowVersion.Current);
            valueOriginal = GetColumnValue(row, columnName, DataRowVersion.Original);

            // Boxed values are distinct objects, so this catches only the same reference, such as
            // two `DBNull.Value`; other pairs fall through to a value comparison.
            if (valueCurrent == valueOriginal)
                return false;
            // When the original is null or DBNull, any current value that was not caught above
            // counts as an update.
            if (!CompareFunctions.NullOrDbNull(valueOriginal))
            {
                // Byte arrays are compared by content, because `Equals` on arrays would compare
                // references; a null or DBNull current value with a non-null original counts as
                // changed.
                if (GetTable().Columns[columnName].DataType == typeof(Byte[]))
                    return CompareFunctions.NullOrDbNull(valueCurrent) || !CompareFunctions.CompareByte((byte[])valueCurrent, (byte[])valueOriginal); //Comparaison de tableau
                else
                    return !valueOriginal.Equals(valueCurrent);
            }
            else
                return true;
        }
        public virtual void IntegrityCheck(TableListByConnection bradavan)
        {
        }
        /// <summary>
        /// Scans linearly using the property's trimmed display name, not its `Name`, and returns
        /// the first match or -1. `object.Equals` lets a null key match null values.
        /// </summary>
        protected override int FindCore(PropertyDescriptor property, object key)
        {
            for (int i = 0; i < Count; i++)
            {

                if (object.Equals(((Row)this[i])[property.DisplayName.Trim()], key))
                    return i;
            }
            return -1;
        }
        protected virtual Row CreerRowTable(DataRow row)
        {
            SP_DataRow spRow;

            // T needs a public constructor that takes the `DataRow`; otherwise `Activator` throws.
            // The new row starts Unchanged, and an `SP_DataRow` is linked back to it.
            Row clsRow = (Row)Activator.CreateInstance(typeof(T), row);
            clsRow.RowInternalState = DataRowState.Unchanged;

            spRow = row as SP_DataRow;
            if (spRow != null) spRow.Row = clsRow;

            return CreerRowTable(clsRow, -1);
        }
        /// <summary>
        /// Hooks the row's column-change event and sets its owner before it enters the list. An
        /// index of -1 or beyond `Count` appends, any other index inserts, and `RowAdded` is raised
        /// only after the row is in the list.
        /// </summary>
        protected Row CreerRowTable(Row row, int index)
        {

            row.DataColumnChange += OnRowDataColumnChanged;
            row.Table = this;

            if (index < 0 || index >= this.Count)
                Add((T)(object)row);
            else
                Insert(index, (T)(object)row);

            OnRowAdded((T)(object)row);
            return row;
        }
        protected virtual void OnPendingChangesChanged()
        {
            if (pendingChangesChanged != null)
                pendingChangesChanged(this, new EventArgs());
        }
        protected virtual void GoFactorySave()
        {
        }
        protected virtual void OnAfterCancel()
        {
            if (AfterCancel != null)
                AfterCancel(this, new EventArgs());
        }
        protected virtual void OnBeforeCancel()
        {
            if (BeforeCancel != null)
                BeforeCancel(this, new EventArgs());
        }
        protected virtual void OnRowAdded(T Row)
        {
            if (RowAdded != null)
                RowAdded(this, new RowAddedEventArgs(Row));
        }
        protected virtual void OnBeforeSave()
        {
            if (BeforeSave != null)
                BeforeSave(this, new EventArgs());
        }
        protected virtual void OnAfterSave()
        {
            if (AfterSave != null)
                AfterSave(this, new EventArgs());
        }
        protected virtual void OnFilteringStateChanged()
        {
            if (filteringStateChanged != null)
                filteringStateChanged(this, new EventArgs());
        }
        /// <summary>
        /// Forwards the original sender with new arguments that carry the same row, column and
        /// proposed value.
        /// </summary>
        protected virtual void OnRowDataColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (RowDataColumnChange != null)
                RowDataColumnChange(sender, new DataColumnChangeEventArgs(e.Row, e.Column, e.ProposedValue));
        }
        /// <summary>
        /// The sender is this table; on deletion `OnListChanged` calls this with a null row.
        /// </summary>
        protected virtual void OnDataRowChange(DataRow RowChanged, DataRowAction Action)
        {
            if (DataRowChange != null)
                DataRowChange(this, new DataRowChangeEventArgs(RowChanged, Action));
        }
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            // Only add, delete and change events count. A change to a property that is not a
            // column of the table is skipped, as long as the table and the descriptor are known.
            if ((e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted || e.ListChangedType == ListChangedType.ItemChanged) && !(GetTable() != null && e.PropertyDescriptor != null && e.ListChangedType == ListChangedType.ItemChanged && !GetTable().Columns.Contains(e.PropertyDescriptor.Name)))
            {
                #region

                T row = null;

                switch (e.ListChangedType)
                {
                    case ListChangedType.ItemAdded:
                        row = this[e.NewIndex];

                        break;
                    case ListChangedType.ItemChanged:
                        row = this[e.NewIndex];
                        break;
                    case ListChangedType.ItemDeleted:
                        // After a delete the index no longer points at the row, so the removed
                        // item is read from `RemovedItem`.
                        row = RemovedItem;
                        break;
                }
                // When no row can be resolved, any qualifying change marks the list dirty without
                // per-row checks.
                if (row == null)
                    PendingChanges = true;

                // A row that is updating, or a change to a late-loading property, leaves
                // `PendingChanges` as it is.
                if (row != null && !row.RowUpdating
                    && !(e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null
                    && row.IsLateLoadingProperty(e.PropertyDescriptor.Name)))
                    PendingChanges = true;

                #endregion
            }

            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                OnDataRowChange(null, DataRowAction.Delete);
            }
            base.OnListChanged(e);
        }

        /// <summary>
        /// Handlers may cancel, and then nothing is removed. After removal, each extra row they
        /// supplied goes through `Remove` and so through this method again, with `_bState` true so
        /// its delete arguments show it is part of a cascade. The finally block resets the flag
        /// even if a removal throws.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            T row = Items[index];
            List<Row> AdditionalRows = null;

            if (!NotifyBeforeDeleteRow(row, out AdditionalRows))
            {
                return;
            }
            base.RemoveItem(index);
            if (AdditionalRows != null && AdditionalRows.Count > 0)
            {
                try
                {
                    _bState = true;
                    foreach (Row rowDelete in AdditionalRows)
                        Remove((T)rowDelete);
                }
                finally
                {
                    _bState = false;
                }
            }
        }

        /// <summary>
        /// Builds the delete arguments with the current cascade flag and lets the other overload's
        /// handlers cancel or add rows. On acceptance, the row's `bDelete` runs and its metadata is
        /// disposed before the list drops it.
        /// </summary>
        private bool NotifyBeforeDeleteRow(T Row, out List<Row> AdditionalRows)
        {
            SPDeleteRowEventArgs args = new SPDeleteRowEventArgs(Row, _bState);
            NotifyBeforeDeleteRow(args);
            AdditionalRows = args.AdditionalRows;

            if (!args.Cancel)
            {
                Row.bDelete();
                if (Row != null)
                    ((IMetaDataRow)Row).DisposeMetaData();
                return true;
            }

            return false;
        }
        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // Clears any multi-column sort so that the single property drives `DoFilterAndSort`.
            // The new direction and sort string are stored only after that rerun.
            string Sort = "";
            _sortDescriptions = null;

            Sort = BuildSort(property, direction);

            _sortProperty = property;
            DoFilterAndSort();
            _sortDirection = direction;
            _sort = Sort;
        }
        protected override void RemoveSortCore()
        {
            // Clears only the sort string; `_sortProperty` and the direction keep their values.
            _sort = null;
            DoFilterAndSort();
        }
        protected virtual void SetDescription()
        {
        }

        protected void SetHistoColumn(params string[] bradavanColumn)
        {
            // Replaces any previous history column list rather than adding to it.
            this.bradavanHistoColumns = new List<string>();
            this.bradavanHistoColumns.AddRange(bradavanColumn);
        }
        /// <summary>
        /// Replaces the whole column list, unlike the single-column overload, which appends.
        /// `CreateColumn("A","B")` followed by `CreateColumn("C", ...)` with the full signature
        /// gives A, B, C, while `CreateColumn("C")` alone would leave just C.
        /// </summary>
        protected void CreateColumn(params string[] BradavanColumn)
        {
            this.bradavanColumn = new List<string>();
            string[] array = BradavanColumn;
            for (int index = 0; index < array.Length; ++index)
            {
                string lpsz = array[index];
                this.bradavanColumn.Add(lpsz);
            }
        }
        /// <summary>
        /// Adds one column to the column list, one call per column. The caption, type code, null
        /// permission, visibility and length describe the column for screens; the list keeps the name.
        /// </summary>
        protected void CreateColumn(string name, string caption, int typeCode, bool allowNull, bool visible, int length = 0)
        {
            if (this.bradavanColumn == null)
                this.bradavanColumn = new List<string>();
            this.bradavanColumn.Add(name);
        }
        /// <summary>
        /// Adds one column in the form other table versions write it (programmer id, SQL name, type,
        /// null permission, uniqueness); the list keeps the SQL name.
        /// </summary>
        protected void CreateColumn(string id, string sqlName, System.Type type, bool allowNull, bool unique)
        {
            // The type and uniqueness are not passed on; the column gets type code 0, is visible,
            // and the id becomes its caption.
            CreateColumn(sqlName, id, 0, allowNull, true);
        }
        /// <summary>
        /// Replaces any previous key list with the given columns, in order.
        /// </summary>
        protected void CreateKey(params string[] BradavanKey)
        {
            bradavanKey = new List<string>();
            string[] lParams = BradavanKey;
            for (int i = 0; i < lParams.Length; ++i)
            {
                string lpsz = lParams[i];
                bradavanKey.Add(lpsz);
            }
        }
        /// <summary>
        /// Makes the key a single column, `ChampId`, replacing any earlier key.
        /// </summary>
        protected void CreateKey()
        {
            this.bradavanKey = new List<string>();
            this.bradavanKey.Add(ChampId);
        }
        #endregion
    }
}
