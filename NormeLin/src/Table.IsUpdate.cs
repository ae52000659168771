/*
 * Adds change tracking and change extraction to the generic table, all working on the change state
 * of the DataRows behind it. IsUpdate and iNbRowModified only inspect the row states of the filter
 * table, while Delete clears the bound items. The GetDelete and GetChanges overloads copy deleted
 * or changed rows into a schema clone of GetTable() and hand each copy the same Row object as its
 * source. The overloads that take a self relation sort the rows with SelfReferenceComparer and
 * then put the copy into the relation's DataSet through createRelation, which first calls
 * removeTable to drop any older table with that name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base.Data;

namespace NormeLin
{
    using ValvoNia.Base.Collections;
    using MetaData;

    public partial class Table<T> : SortableBindingList<T>, IMetaDataTable, SOLVEVAN_Table, GridTable
        where T : Row
    {
        /// <summary>
        /// Row states are checked in a fixed order: any Added row returns true at once, then
        /// modified rows, then any Deleted row. With onlycolumnTable set, a modified row counts
        /// only if IsFieldUpdate reports a change in one of the key, plain or standard columns. If
        /// none does, the result still falls through to the Deleted check.
        /// </summary>
        public bool IsUpdate(bool onlycolumnTable = false)
        {
            var i =0;
            DataRow row = null;


            var rows = this._DataTableForFilterColumn.Select(string.Empty, string.Empty, DataViewRowState.Added);
            if (rows != null && rows.Length > 0) return true;

 

            rows = this._DataTableForFilterColumn.Select(string.Empty, string.Empty, DataViewRowState.ModifiedOriginal);
            if (rows != null && rows.Length > 0)
            {
                // Without onlycolumnTable, any modified row is enough and no column is compared.
                if (onlycolumnTable == false) return true;
                while (i < rows.Length)
                {
                    row = rows[i];
                    foreach (var item in this.BradavanKeyColumns)
                    {
                        if (IsFieldUpdate(row, item)) return true;
                    }
                    foreach (var item in this.BradavanColumns)
                    {
                        if (IsFieldUpdate(row, item)) return true;
                    }
                    foreach (var item in this.BradavanStdColumns)
                    {
                        if (IsFieldUpdate(row, item)) return true;
                    }
                    i++;
                }
            }

            rows = this._DataTableForFilterColumn.Select(string.Empty, string.Empty, DataViewRowState.Deleted);
            if (rows != null && rows.Length > 0) return true;

            return false;
        }




        /// <summary>
        /// Counts rows in the filter table whose state is anything but Unchanged, so added,
        /// modified and deleted rows all add one each.
        /// </summary>
        public int iNbRowModified()
        {
            var iNb = 0;
            foreach (DataRow row in this._DataTableForFilterColumn.Rows)
            {
                if (row.RowState != DataRowState.Unchanged)
                {
                    iNb++;
                }
            }
            return iNb;
        }

 

        /// <summary>
        /// Removes bound items from the end toward the start. With skipFilter, it then calls
        /// NotifyBeforeDeleteRow for each row of the filter table that is not already Deleted.
        /// </summary>
        public void Delete(bool skipFilter = false)
        {
            for (var index = this.Items.Count - 1; index >= 0; index--)
            {
                // RemoveItem may shrink Items by more than one, so the index is clamped back to
                // the new last position before the next removal.
                if (index > this.Items.Count - 1) index = this.Items.Count - 1;
                if (index >= 0) this.RemoveItem(index);
            }

            if (skipFilter)
                for (var i = this._DataTableForFilterColumn.Rows.Count - 1; i >= 0; i--)
                {
                    var r = this._DataTableForFilterColumn.Rows[i] as SP_DataRow;

                    // A row that is not SP_DataRow is skipped here, as it carries no Row.
                    if (r == null) continue;
                    if (r.RowState == DataRowState.Deleted) continue;

                    List<Row> dummy;
                    // The list returned through the out parameter is not used.
                    NotifyBeforeDeleteRow((T) r.Row, out dummy);
                }
        }

        /// <summary>
        /// Returns a schema clone holding only the Deleted rows, in table order, or null when there
        /// is no table or no deleted row.
        /// </summary>
        public DataTable GetDelete()
        {
            DataRow r = null;
            SP_DataRow myr = null;
            int i;
            DataTable dtRet = null;

            if (GetTable() == null) return null;

            dtRet = GetTable().Clone();

            for (i = 0; i < GetTable().Rows.Count; i++)
            {
                r = GetTable().Rows[i];
                myr = r as SP_DataRow;
                if (r.RowState == DataRowState.Deleted)
                {
                    // ImportRow adds a new DataRow and keeps the Deleted state, so the Row link is
                    // copied by hand afterwards. The cast relies on the clone producing SP_DataRow
                    // rows.
                    dtRet.ImportRow(r);
                    if (myr != null)
                    {
                        ((SP_DataRow) dtRet.Rows[dtRet.Rows.Count - 1]).Row = myr.Row;
                    }
                }
            }

            if (dtRet.Rows.Count == 0) return null;

            return dtRet;
        }

        /// <summary>
        /// Like GetDelete(), but the deleted rows are sorted with the comparer's true flag first.
        /// The copy is named "&lt;table&gt;_Delete" and is added to the relation's DataSet with a
        /// self relation rebuilt on it. Null means there was no deleted row.
        /// </summary>
        public DataTable GetDelete(DataRelation selfRelation)
        {
            SP_DataRow myr = null;
            DataRow[] rowsToDelete = null;
            DataTable dtRet = null;

            var mustSort = false;
            if (GetTable() == null) return null;
            dtRet = GetTable();

            rowsToDelete = dtRet.Select(null, null, DataViewRowState.Deleted);
            if (rowsToDelete.Length > 1) Array.Sort(rowsToDelete, new SelfReferenceComparer(selfRelation, true));

            // mustSort ends up true exactly when there is at least one deleted row, and that
            // decides whether a table is returned.
            if (mustSort == false) mustSort = rowsToDelete.Length != 0;

            dtRet = GetTable().Clone();
            dtRet.TableName = GetTable().TableName + "_Delete";

            if (mustSort)
            {
                var i = 0;
                while (i < rowsToDelete.Length)
                {
                    dtRet.ImportRow(rowsToDelete[i]);

                    myr = rowsToDelete[i] as SP_DataRow;
                    if (myr != null)
                    {
                        ((SP_DataRow) dtRet.Rows[dtRet.Rows.Count - 1]).Row = myr.Row;
                    }

                    i = i + 1;
                }

                createRelation(dtRet, selfRelation);

                return dtRet;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Copies Added and Modified rows, and Deleted ones only when withDelete is set, keeping
        /// table order. It returns null if nothing qualifies.
        /// </summary>
        public DataTable GetChanges(bool withDelete)
        {
            DataRow r = null;
            DataTable dtRet = null;
            SP_DataRow myr = null;
            int i;

            if (GetTable() == null) return null;

            dtRet = GetTable().Clone();

            for (i = 0; i < GetTable().Rows.Count; i++)
            {
                r = GetTable().Rows[i];
                myr = r as SP_DataRow;

                if (r.RowState == DataRowState.Added ||
                    (withDelete && r.RowState == DataRowState.Deleted) ||
                    r.RowState == DataRowState.Modified)
                {
                    dtRet.ImportRow(r);

                    if (myr != null)
                    {
                        ((SP_DataRow) dtRet.Rows[dtRet.Rows.Count - 1]).Row = myr.Row;
                    }
                }
            }

            if (dtRet.Rows.Count == 0) return null;

            return dtRet;
        }

        /// <summary>
        /// Builds "&lt;table&gt;.Changes" with the added rows first (sorted with the false flag),
        /// then the modified rows (unsorted), then the deleted rows (sorted with the true flag)
        /// unless ignoreDelete is set. For example, with 2 added rows, 0 modified rows and
        /// ignoreDelete true, mustSort becomes true from the adds. The table then holds 2 rows, and
        /// rowsToDelete stays null but is never read.
        /// </summary>
        public DataTable GetChanges(DataRelation selfRelation, bool ignoreDelete)
        {
            SP_DataRow myr = null;
            DataRow[] rowsToAdd = null;
            DataRow[] rowsToUpdate = null;
            DataRow[] rowsToDelete = null;
            DataTable dtRet = null;
            var mustSort = false;
            if (GetTable() == null) return null;

            dtRet = GetTable();

            rowsToAdd = dtRet.Select(null, null, DataViewRowState.Added);
            if (rowsToAdd.Length > 1) Array.Sort(rowsToAdd, new SelfReferenceComparer(selfRelation, false));
            mustSort = rowsToAdd.Length != 0;

            // ModifiedCurrent yields each modified row once, so imported copies carry their
            // current and original values.
            rowsToUpdate = dtRet.Select(null, null, DataViewRowState.ModifiedCurrent);
            if (mustSort == false) mustSort = rowsToUpdate.Length != 0;

            if (ignoreDelete == false)
            {
                rowsToDelete = dtRet.Select(null, null, DataViewRowState.Deleted);
                if (rowsToDelete.Length > 1)
                    Array.Sort(rowsToDelete, new SelfReferenceComparer(selfRelation, true));

                if (mustSort == false) mustSort = rowsToDelete.Length != 0;
            }

            dtRet = GetTable().Clone();
            dtRet.TableName = GetTable().TableName + ".Changes";

            if (mustSort)
            {
                var i = 0;
                while (i < rowsToAdd.Length)
                {
                    dtRet.ImportRow(rowsToAdd[i]);

                    myr = rowsToAdd[i] as SP_DataRow;
                    if (myr != null)
                    {
                        ((SP_DataRow) dtRet.Rows[dtRet.Rows.Count - 1]).Row = myr.Row;
                    }

                    i = i + 1;
                }

                i = 0;
                while (i < rowsToUpdate.Length)
                {
                    dtRet.ImportRow(rowsToUpdate[i]);
                    myr = rowsToUpdate[i] as SP_DataRow;

                    if (myr != null)
                    {
                        ((SP_DataRow) dtRet.Rows[dtRet.Rows.Count - 1]).Row = myr.Row;
                    }

                    i = i + 1;
                }

                // This guard matches the earlier one, because rowsToDelete is only assigned when
                // deletes are wanted.
                if (ignoreDelete == false)
                {
                    i = 0;
                    while (i < rowsToDelete.Length)
                    {
                        dtRet.ImportRow(rowsToDelete[i]);

                        myr = rowsToDelete[i] as SP_DataRow;
                        if (myr != null)
                        {
                            ((SP_DataRow) dtRet.Rows[dtRet.Rows.Count - 1]).Row = myr.Row;
                        }

                        i = i + 1;
                    }
                }

                createRelation(dtRet, selfRelation);
                return dtRet;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Puts tableEnfant into the DataSet of the given relation and adds a relation there whose
        /// parent and child columns both come from tableEnfant. The columns are matched by name to
        /// those of the original relation, so the copy refers to itself the way the source did.
        /// </summary>
        void createRelation(DataTable tableEnfant, DataRelation oriRelationToRecreate)
        {
            DataColumn[] parentColumns = null;
            DataColumn[] childColumns = null;

            // Adding a table whose name already exists in the DataSet would throw, so any earlier
            // copy with the same name is taken out first.
            removeTable(tableEnfant, oriRelationToRecreate);

            parentColumns = new DataColumn[oriRelationToRecreate.ChildColumns.Length];
            // Both arrays are sized from ChildColumns, because a relation pairs each parent column
            // with one child column.
            childColumns = new DataColumn[oriRelationToRecreate.ChildColumns.Length];

            int i;
            for (i = 0; i < oriRelationToRecreate.ChildColumns.Length; i++)
            {
                childColumns[i] = tableEnfant.Columns[oriRelationToRecreate.ChildColumns[i].ColumnName];
            }

            i = 0;
            while (i < oriRelationToRecreate.ChildColumns.Length)
            {
                parentColumns[i] = tableEnfant.Columns[oriRelationToRecreate.ParentColumns[i].ColumnName];

                i = i + 1;
            }

            oriRelationToRecreate.DataSet.Tables.Add(tableEnfant);

            // The name repeats the table name for both ends. Passing true creates the unique and
            // foreign key constraints along with the relation.
            oriRelationToRecreate.DataSet.Relations.Add($"MyFK_{tableEnfant.TableName}_{tableEnfant.TableName}",
                parentColumns, childColumns, true);
        }

        /// <summary>
        /// Takes the table named like nTable out of the relation's DataSet, with its constraints
        /// and relations, and does nothing when there is no such table.
        /// </summary>
        void removeTable(DataTable nTable, DataRelation OriRelationToRecreate)
        {
            DataSet ds = OriRelationToRecreate.DataSet;
            DataTable t = ds.Tables[nTable.TableName];

            if (t == null) return;

            var removed = true;
            // Each pass removes the first constraint that CanRemove allows and restarts, since
            // removing one can free others. The loop stops when none are left or a full pass
            // removes nothing.
            while (t.Constraints.Count > 0 && removed)
            {
                removed = false;
                for (var c = 0; c < t.Constraints.Count; c++)
                {
                    if (t.Constraints.CanRemove(t.Constraints[c]))
                    {
                        t.Constraints.RemoveAt(c);
                        removed = true;
                        break;
                    }
                }
            }

            var i = 0;
            // The index only advances when nothing is removed, because RemoveAt shifts the next
            // relation into the same slot.
            while (i < ds.Relations.Count)
            {
                if (ds.Relations[i].ParentTable.TableName == nTable.TableName ||
                    ds.Relations[i].ChildTable.TableName == nTable.TableName)
                    ds.Relations.RemoveAt(i);
                else
                    i++;
            }

            // Relations that name the table would block its removal from the collection, which is
            // why they are dropped before this call.
            ds.Tables.Remove(t);
        }
    }
}
