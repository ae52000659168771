/*
 * Builds a two-level, sortable and filterable list over one SP_DataTable. Each top-level
 * SubcontractingPart_Item stands for a group of data rows and holds SubcontractingPart_SubItem
 * children that wrap the rows themselves. DoBuildTable picks one of five builders from the
 * grouping and the subcontractor flag. Each builder clears the list, takes the rows and makes a
 * parent from a detached copy of the first row of each group. The constructor trims string values
 * and then builds once with Profile grouping, and setting Filter rebuilds with the stored
 * grouping.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Base.Nesting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace NormeLin.Plm.Subcontracting
{
    public class SubcontractingPart_Table : SortableExpandBindingList<SubcontractingPart_Row, SubcontractingPart_Item, SubcontractingPart_SubItem>
    {
        /// <summary>
        /// Shared source of every build: parents are NewRow copies of its rows, while children wrap
        /// its rows directly.
        /// </summary>
        private SP_DataTable _dataTable;
        /// <summary>
        /// Read only by DoBuildTable: when true, Profile grouping is built per supplier of origin
        /// instead of per bar and supplier.
        /// </summary>
        private Boolean _isSubContractor;

        /// <summary>
        /// Set by every DoBuildTable call; the SubcontractingFilterView setter only stores it, so
        /// the list stays as built until DoBuildTable runs or Filter changes.
        /// </summary>
        private SubcontractingGrouping _subContractingGrouping;

        private String _filter;
        /// <summary>
        /// Each grouping dictionary is recreated by its own builder on every build and is filled
        /// only while that grouping is active.
        /// </summary>
        private Dictionary<ProjectEntity, SubcontractingPart_Item> _childDict;
        private Dictionary<(String pn, String rev), SubcontractingPart_Item> _childPartDict;
        private Dictionary<Int32, SubcontractingPart_Item> _childnestDict;

        public SubcontractingPart_Table(SP_DataTable dt, Boolean subContractorBinding = false)
        {
            _dataTable = dt;
            // Only String columns are trimmed; other types keep their values.
            var allStringColumns = new List<DataColumn>();
            foreach (DataColumn dataColumn in _dataTable.Columns)
            {
                if (dataColumn.DataType == typeof(String))
                {
                    allStringColumns.Add(dataColumn);
                }
            }

            foreach (DataRow dataRow in _dataTable.Rows)
            {
                // Assigning a value moves an Unchanged row to Modified, so the state is noted
                // first and AcceptChanges restores it. Trimming "AB  " to "AB" then does not count
                // as an edit, while rows that were already Added or Modified keep their state.
                var wasUnchanged = dataRow.RowState == DataRowState.Unchanged;
                // Null and DBNull cells are skipped, so only real strings are rewritten.
                allStringColumns.Where(f => !dataRow.IsNull(f)).ToList().ForEach(f => dataRow[f] = dataRow[f].ToString().TrimEnd());
                if (wasUnchanged)
                {
                    dataRow.AcceptChanges();
                }
            }
            _isSubContractor = subContractorBinding;
            // No grouping is passed, so the first build uses Profile.
            DoBuildTable();
        }

        public override Boolean SupportsAdvancedSorting => true;
        public override Boolean SupportsFiltering => true;
        public override String Filter
        {
            get => _filter;
            set
            {
                // An unchanged filter returns early and skips a full rebuild.
                if (_filter == value)
                {
                    return;
                }

                var previousFilter = _filter;
                // Events stay off while Clear and InsertItem run, so bound controls don't react to
                // each step of the rebuild.
                RaiseListChangedEvents = false;
                _filter = value;
                // This rebuilds with the grouping currently chosen.
                try
                {
                    DoBuildTable(_subContractingGrouping);
                }
                catch
                {
                    // DataTable.Select throws on an invalid expression; the previous filter is
                    // restored and the list rebuilt with it before the exception is rethrown.
                    _filter = previousFilter;
                    DoBuildTable(_subContractingGrouping);
                    throw;
                }
                finally
                {
                    RaiseListChangedEvents = true;
                }
            }
        }

        public SubcontractingGrouping SubcontractingFilterView
        {
            get => _subContractingGrouping;
            set => _subContractingGrouping = value;
        }

        /// <summary>
        /// Groups consecutive rows: a new parent starts whenever NEST_BAR_ID or SupplierId differs
        /// from the previous row. With pairs (5,1),(5,1),(5,2),(5,1) this gives three parents, so
        /// the result depends on row order.
        /// </summary>
        void BuildAsProfileTable()
        {
            BeginProcess();
            SubcontractingPart_Item item = null;
            var currentRow = 0;
            // Starting both trackers at -1 makes the first row open a parent.
            var privRow = -1;

            var currentSupplier = default(Int32);
            var privSupplier = -1;

            IList<DataRow> rows;

            Clear();
            if (!String.IsNullOrEmpty(_filter))
            {
                // The filter uses DataTable expression syntax.
                rows = _dataTable.Select(_filter).ToList();
            }
            else
            {
                rows = _dataTable.Rows.ToDataRowCollection().ToList();
            }

            for (var i = 0; i < rows.Count(); i++)
            {
                currentRow = rows[i][NestDorrevikColumnNames.NEST_BAR_ID].ToInt32();
                currentSupplier = rows[i][PlmColumnNames.SupplierId].ToInt32();

                if (privRow != currentRow || privSupplier != currentSupplier)
                {
                    DataRow itemRow = GetTable().NewRow();
                    // NewRow gives a detached row with the table's schema, and the cloned value
                    // array lets the parent hold its own copy of the values.
                    itemRow.ItemArray = rows[i].ItemArray.Clone() as Object[];
                    item = new SubcontractingPart_Item(itemRow, this);
                    InsertItem(Count, item);
                }

                // A child is added only when DORREVIK_UPNR or ProjektNummerCode has a value, so a
                // parent can end up with no children.
                if (!rows[i][NestDorrevikColumnNames.DORREVIK_UPNR].IsNullOrDbNull() || !rows[i][PlmColumnNames.ProjektNummerCode].IsNullOrDbNull())
                {
                    var childItem = new SubcontractingPart_SubItem(rows[i], this, item);
                    item.ChildRows.Add(childItem);
                }

                privRow = currentRow;
                privSupplier = currentSupplier;
            }

            EndProcess();
        }

        /// <summary>
        /// Groups by NEST_BAR_ID through _childnestDict, so rows with the same bar merge even when
        /// they are not adjacent; supplier is not part of the key, and the parent takes the values
        /// of the first row seen.
        /// </summary>
        private void BuildAsToolingTable()
        {
            BeginProcess();

            SubcontractingPart_Item item = null;

            Clear();

            _childnestDict = new Dictionary<Int32, SubcontractingPart_Item>();
            IList<DataRow> dataRows;
            if (!String.IsNullOrEmpty(_filter))
            {
                dataRows = _dataTable.Select(_filter).ToList();
            }
            else
            {
                dataRows = _dataTable.Rows.ToDataRowCollection().ToList();
            }

            for (var i = 0; i < dataRows.Count; i++)
            {
                var currentRow = dataRows[i][NestDorrevikColumnNames.NEST_BAR_ID].ToInt32();

                if (!_childnestDict.TryGetValue(currentRow, out item))
                {
                    DataRow itemRow = GetTable().NewRow();
                    var current = dataRows[i];
                    itemRow.ItemArray = current.ItemArray.Clone() as Object[];
                    item = new SubcontractingPart_Item(itemRow, this, false, _subContractingGrouping);
                    InsertItem(Count, item);
                    _childnestDict.Add(currentRow, item);
                }

                if (!dataRows[i][NestDorrevikColumnNames.DORREVIK_UPNR].IsNullOrDbNull() || !dataRows[i][PlmColumnNames.ProjektNummerCode].IsNullOrDbNull())
                {
                    item.ChildRows.Add(new SubcontractingPart_SubItem(dataRows[i], this, item, false, _subContractingGrouping));
                }
            }
            EndProcess();
        }

        /// <summary>
        /// Groups by a ProjectEntity built from eight columns; rows merge only as far as
        /// ProjectEntity's equality and hashing treat two instances as equal.
        /// </summary>
        private void BuildAsPartTable()
        {
            BeginProcess();

            SubcontractingPart_Item item = null;
            Clear();

            _childDict = new Dictionary<ProjectEntity, SubcontractingPart_Item>();

            IList<DataRow> dataRows;
            if (!String.IsNullOrEmpty(_filter))
            {
                dataRows = _dataTable.Select(_filter).ToList();
            }
            else
            {
                dataRows = _dataTable.Rows.ToDataRowCollection().ToList();
            }
            for (var index = 0; index < dataRows.Count(); index++)
            {
                var projectEntity = new ProjectEntity();
                projectEntity.ProjectName = dataRows[index][PlmColumnNames.ProjektName].ToString();
                projectEntity.DrawingId = dataRows[index][NestDorrevikColumnNames.ZInventoryZeichnungID].ToInt32();
                projectEntity.PartId = dataRows[index][PlmColumnNames.PartId].ToInt32();
                projectEntity.AssemblyName = dataRows[index][NestDorrevikColumnNames.UPNR].ToString();
                projectEntity.ProjectId = dataRows[index][NestDorrevikColumnNames.NEST_BAR_PROJEKT_ID].ToInt32();
                projectEntity.AssemblyId = dataRows[index][NestDorrevikColumnNames.UTEILE_ID].ToInt32();
                projectEntity.DrawingName = dataRows[index][PlmColumnNames.ZeichnungDescript].ToString();
                projectEntity.PartName = dataRows[index][PlmColumnNames.PartName].ToString();

                if (!_childDict.TryGetValue(projectEntity, out item))
                {
                    DataRow itemRow = GetTable().NewRow();
                    var current = dataRows[index];
                    itemRow.ItemArray = current.ItemArray.Clone() as Object[];
                    item = new SubcontractingPart_Item(itemRow, this, false, _subContractingGrouping);
                    InsertItem(Count, item);
                    _childDict.Add(projectEntity, item);
                }

                // Children here need a PartName or ProjektNr value rather than the assembly
                // columns used by the other builders.
                if (!dataRows[index][PlmColumnNames.PartName].IsNullOrDbNull() || !dataRows[index][PlmColumnNames.ProjektNr].IsNullOrDbNull())
                {
                    var childRow = new SubcontractingPart_SubItem(dataRows[index], this, item, false, _subContractingGrouping);

                    item.ChildRows.Add(childRow);
                }
            }

            EndProcess();
        }

        /// <summary>
        /// Groups by the (part number, revision) tuple, whose value equality merges every row with,
        /// say, ("P1","A") into one parent wherever it appears. Missing values are read with
        /// String.Empty as the fallback.
        /// </summary>
        private void BuildAsShippingTable()
        {
            BeginProcess();

            SubcontractingPart_Item item = null;
            Clear();

            _childPartDict = new Dictionary<(String pn, String rev), SubcontractingPart_Item>();

            IList<DataRow> dataRows;

            if (!String.IsNullOrEmpty(_filter))
            {
                dataRows = _dataTable.Select(_filter).ToList();
            }
            else
            {
                dataRows = _dataTable.Rows.ToDataRowCollection().ToList();
            }

            for (var index = 0; index < dataRows.Count(); index++)
            {
                var projectEntity = (pn: dataRows[index][SuperTable.PartNumber].ToStringValue(String.Empty),
                    rev: dataRows[index][SuperTable.Revision].ToStringValue(String.Empty));

                if (!_childPartDict.TryGetValue(projectEntity, out item))
                {
                    DataRow itemRow = GetTable().NewRow();
                    var current = dataRows[index];
                    itemRow.ItemArray = current.ItemArray.Clone() as Object[];
                    item = new SubcontractingPart_Item(itemRow, this, false, _subContractingGrouping);
                    InsertItem(Count, item);
                    _childPartDict.Add(projectEntity, item);
                }

                // Children need a PartNumberPrefix or SaleOrderNr value.
                if (!dataRows[index][SuperTable.PartNumberPrefix].IsNullOrDbNull() || !dataRows[index][CbSaleOrder.SaleOrderNr].IsNullOrDbNull())
                {
                    var childRow = new SubcontractingPart_SubItem(dataRows[index], this, item, false, _subContractingGrouping);
                    item.ChildRows.Add(childRow);
                }
            }
            EndProcess();
        }


        /// <summary>
        /// Groups consecutive rows by SubOriginalSupId while walking the full row collection in
        /// table order, with no BeginProcess/EndProcess pair. Parents are made with the flag set to
        /// true, and children always get Profile grouping.
        /// </summary>
        private void BuildAsSubContractIdTable()
        {
            SubcontractingPart_Item item = null;
            var privSupId = -1;
            Clear();
            for (var i = 0; i < _dataTable.Rows.Count; i++)
            {
                var idSubContracting = _dataTable.Rows[i][CbSubContractTableDefinition.SubOriginalSupId].ToInt32();

                if (idSubContracting != privSupId)
                {
                    DataRow itemRow = GetTable().NewRow();
                    var current = _dataTable.Rows[i];
                    itemRow.ItemArray = current.ItemArray.Clone() as Object[];
                    item = new SubcontractingPart_Item(itemRow, this, true, _subContractingGrouping);
                    InsertItem(Count, item);
                }

                if (!_dataTable.Rows[i][NestDorrevikColumnNames.DORREVIK_UPNR].IsNullOrDbNull() || !_dataTable.Rows[i][PlmColumnNames.ProjektNummerCode].IsNullOrDbNull())
                {
                    var childItem = new SubcontractingPart_SubItem(_dataTable.Rows[i], this, item, true, SubcontractingGrouping.Profile);
                    item.ChildRows.Add(childItem);
                }

                privSupId = idSubContracting;
            }
        }

        /// <summary>
        /// Called without an argument, as the constructor does, this resets the grouping to
        /// Profile. The Filter setter passes the stored grouping to keep it.
        /// </summary>
        public void DoBuildTable(SubcontractingGrouping subcontractingGrouping = SubcontractingGrouping.Profile)
        {
            _subContractingGrouping = subcontractingGrouping;
            // Only subcontractor tables use the supplier-of-origin build, and only for Profile.
            // Every other value, and Profile without the flag, falls through to
            // BuildAsProfileTable.
            if (_isSubContractor && _subContractingGrouping == SubcontractingGrouping.Profile)
            {
                BuildAsSubContractIdTable();
            }
            else if (_subContractingGrouping == SubcontractingGrouping.Part)
            {
                BuildAsPartTable();
            }
            else if (_subContractingGrouping == SubcontractingGrouping.Shipping)
            {
                BuildAsShippingTable();
            }
            else if (_subContractingGrouping == SubcontractingGrouping.Tooling)
            {
                BuildAsToolingTable();
            }
            else
            {
                BuildAsProfileTable();
            }
        }

        public Int32 GetChildrenCount()
        {
            // Sums ChildRows of the top-level items, so parents without children add zero.
            return this.OfType<SubcontractingPart_Item>().Sum(item => item.ChildRows.Count);
        }

        public Int32 GetOnSubcontracting()
        {
            // SUP_ID is read with 0 as the fallback, and only items with a value above 0
            // contribute their children.
            return this.OfType<SubcontractingPart_Item>().Where(item => item.SUP_ID.ToInt32(0) > 0).Sum(item => item.ChildRows.Count);
        }

        public List<SubcontractingPart_SubItem> GetModifiedsRows()
        {
            // Only SubItem entries enumerated directly from this list are checked; children held
            // only in an item's ChildRows are not visited here.
            return this.OfType<SubcontractingPart_SubItem>().Where(item => item.State == DataRowState.Modified).ToList();
        }

        public SP_DataTable GetTable()
        {
            // Returns the shared table itself; the builders also call it to create parent rows
            // with its schema.
            return _dataTable;
        }
    }
}
