/*
 * Base for data providers that hold a connection provider and database parameters, and write a
 * manager's pending creates, updates and deletes for one table in a single pass. The
 * table-specific work reaches ManageTable as delegates. It loads or builds a table, maps items
 * onto rows, saves through SP_Database, then passes saved rows back so new ids can be set on their
 * items. Dispose releases the connection provider when one is set.
 */
using ValvoNia.Base.Collections;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

namespace NormeLin.Base.Providers
{
    public abstract class ProviderBase : IDisposable
    {        
        private IConnectionProvider connectionProvider;
        public IConnectionProvider ConnectionProvider { get { return connectionProvider; } set { connectionProvider = value; } }
        protected Jalvavel.Logic.Objects.IDbParams dbParams;
        /// <summary>
        /// Reads through ConnectionProvider, so that property must be assigned before Connection or
        /// ManageTable is used.
        /// </summary>
        protected ParametredConnectionMsSql Connection { get { return this.ConnectionProvider.Connection; } }
        public ProviderBase(IDbParams dbParams)
        {
            this.dbParams = dbParams;
        }

        /// <summary>
        /// Nothing happens when no connection provider was assigned.
        /// </summary>
        protected void DisposeConnection()
        {
            if (this.ConnectionProvider != null)
                this.ConnectionProvider.Dispose();
        }

        /// <summary>
        /// The delegates supply the table-specific steps: loading rows by key, building an empty
        /// table, deleting by keys as a command or at once, mapping an item onto an existing or new
        /// row, and setting a new id after the save.
        /// </summary>
        protected void ManageTable<KeyType, ItemType, KeyListType, RowType, TableType>(
            IManager<KeyType, ItemType, KeyListType> manager,
            Func<HashSet<KeyType>, ConnectionFlavorBase, TableType> getTableByIds,
            Func<ConnectionFlavorBase, TableType> getEmptyTable,
            Func<HashSet<KeyType>, ConnectionFlavorBase, DbCommand> getDeleteTableByIdsCommand,
            Func<HashSet<KeyType>, ConnectionFlavorBase, int> getDeleteTableByIds,
            Action<ItemType, RowType> itemToRowMapper,
            Func<ItemType, TableType, RowType> itemToNewRowMapper,
            Action<RowType, ItemType> setNewId
            )
            where ItemType : ILogicObject
            where KeyListType : IKeyList<KeyType, ItemType>
            where RowType : Row
            where TableType : Table<RowType>

        {
            if (manager == null)
                throw new ArgumentNullException(nameof(manager));
            if (getTableByIds == null)
                throw new ArgumentNullException(nameof(getTableByIds));
            if (getEmptyTable == null)
                throw new ArgumentNullException(nameof(getEmptyTable));
            if (getDeleteTableByIdsCommand == null)
                throw new ArgumentNullException(nameof(getDeleteTableByIdsCommand));
            if (getDeleteTableByIds == null)
                throw new ArgumentNullException(nameof(getDeleteTableByIds));
            if (itemToRowMapper == null)
                throw new ArgumentNullException(nameof(itemToRowMapper));
            if (itemToNewRowMapper == null)
                throw new ArgumentNullException(nameof(itemToNewRowMapper));
            if (setNewId == null)
                throw new ArgumentNullException(nameof(setNewId));
            // A null list counts as empty because the null-conditional result is compared with
            // true.
            bool hasCreateItems = manager.ToCreateList?.Any() == true;
            bool hasUpdateItems = manager.ToUpdateList?.Any() == true;
            bool hasDeleteItems = manager.ToDeleteList?.Any() == true;

            // Example: 2 updates, 1 create and 3 deletes load the 2 rows, attach the delete
            // command, map 2 rows, add 1 row, save, then set ids. Deletes alone skip the table
            // save.
            if (hasCreateItems || hasUpdateItems)
            {
                var mgr = new SP_Database(null!)
                { UseListConnectionsForDbcExec = true }; // create a new sp database for being able to use the dbc
                // With only creates there are no rows to load, so the empty table from
                // getEmptyTable takes the new rows.
                var dirtyTable = hasUpdateItems ? getTableByIds(manager.ToUpdateList.GetKeys(), Connection) : getEmptyTable(Connection);
                mgr.Add(dirtyTable);
                // The delete command is handed to mgr rather than run here, so it goes with this
                // save.
                if (hasDeleteItems)
                    mgr.dbcExecBeforeFirstTable.Add(getDeleteTableByIdsCommand(manager.ToDeleteList, Connection));

                if (hasUpdateItems)
                    foreach (KeyType key in manager.ToUpdateList.GetKeys())
                    {
                        // A missing row throws before Save, so nothing in this batch is saved.
                        RowType row = dirtyTable.FindPrimaryKey(key);
                        if (row != null)
                            itemToRowMapper(manager.ToUpdateList[key], row);
                        else
                            throw new LogicException(ErrorCode.DbItemNotFound, nameof(dirtyTable), $"The table {dirtyTable.TableName} doesn't have any rows with the id {key} while an ItemxLogicObject is expecting to correspond to an existing row in the table.");
                    }
                if (hasCreateItems)
                    foreach (ItemType item in manager.ToCreateList)
                    {
                        // The mapper builds the row from dirtyTable, and NewRow then adds it to
                        // that table.
                        RowType newRow = itemToNewRowMapper(item, dirtyTable);

                        dirtyTable.NewRow(newRow);
                    }

                mgr.Save();
                // Every row in the table is scanned after the save, updated rows included.
                // setNewId gets each row whose LogicObject is an ItemType.
                if (hasCreateItems)
                    foreach (RowType row in dirtyTable)
                        if (row.LogicObject is ItemType itemx)
                            setNewId(row, itemx);
            }
            else
            {
                // With no creates or updates, the delete runs at once and its returned count is
                // ignored.
                if (hasDeleteItems)
                    getDeleteTableByIds(manager.ToDeleteList, Connection);
            }
        }


        public void Dispose()
        {
            this.DisposeConnection();
        }
    }
}
