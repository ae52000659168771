/*
 * Persists the pending create, update and delete lists of one manager against one table type, with
 * all table-specific work supplied as delegates at construction. Save first checks every delegate,
 * then asks the manager which lists have items and takes one of two paths. Creates and updates go
 * through one SP_Database batch on a single table, with any deletes queued to run ahead of it.
 * Delete-only calls run the delete delegate directly. After a batch save, keys stored for new rows
 * are copied back onto the created items.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace NormeLin.Base.Providers
{
    /// <summary>
    /// KeyType is the key used both by the manager's lists and by FindPrimaryKey, and RowType must
    /// be the row type of TableType so that rows found or created in the table can be handed to the
    /// mappers.
    /// </summary>
    internal class GenericCrudManager<KeyType, ItemType, KeyListType, RowType, TableType> : IGenericCrudManager
        where ItemType : ILogicObject
        where KeyListType : IKeyList<KeyType, ItemType>
        where RowType : Row
        where TableType : Table<RowType>
    {
        protected ConnectionFlavorBase connection;
        protected TableType tableType;

        protected IManager<KeyType, ItemType, KeyListType> manager;

        /// <summary>
        /// getTableByIds loads the existing rows for the given keys so they can be overwritten in
        /// place; getEmptyTable is used instead when nothing is being updated.
        /// </summary>
        protected Func<HashSet<KeyType>, ConnectionFlavorBase, TableType> getTableByIds;
        protected Func<ConnectionFlavorBase, TableType> getEmptyTable;
        /// <summary>
        /// The two delete delegates are used on different paths: the command form is queued inside
        /// the batch, while the int form runs at once and returns a count.
        /// </summary>
        protected Func<HashSet<KeyType>, ConnectionFlavorBase, DbCommand> getDeleteTableByIdsCommand;
        protected Func<HashSet<KeyType>, ConnectionFlavorBase, int> getDeleteTableByIds;
        /// <summary>
        /// itemToRowMapper overwrites an existing row from an item; itemToNewRowMapper builds a row
        /// for a new item against the table, and Save then appends that row with NewRow.
        /// </summary>
        protected Action<ItemType, RowType> itemToRowMapper;
        protected Func<ItemType, TableType, RowType> itemToNewRowMapper;
        /// <summary>
        /// setNewId runs after the batch is saved and copies the stored key from a row back onto
        /// its item.
        /// </summary>
        protected Action<RowType, ItemType> setNewId;

        /// <summary>
        /// Holds the batch from the latest Save that had creates or updates; it stays null until
        /// such a Save, and a delete-only Save does not replace it.
        /// </summary>
        public SP_Database SpDatabase { get { return sp; } }
        private SP_Database sp;

        /// <summary>
        /// The constructor only stores its arguments and checks none of them, so a missing delegate
        /// is reported when Save is called.
        /// </summary>
        public GenericCrudManager(
            ConnectionFlavorBase connection,
            IManager<KeyType, ItemType, KeyListType> manager,
            Func<HashSet<KeyType>, ConnectionFlavorBase, TableType> getTableByIds,
            Func<ConnectionFlavorBase, TableType> getEmptyTable,
            Func<HashSet<KeyType>, ConnectionFlavorBase, DbCommand> getDeleteTableByIdsCommand,
            Func<HashSet<KeyType>, ConnectionFlavorBase, int> getDeleteTableByIds,
            Action<ItemType, RowType> itemToRowMapper,
            Func<ItemType, TableType, RowType> itemToNewRowMapper,
            Action<RowType, ItemType> setNewId
            )
        {
            this.connection = connection;
            this.manager = manager;
            this.getTableByIds = getTableByIds;
            this.getEmptyTable = getEmptyTable;
            this.getDeleteTableByIdsCommand = getDeleteTableByIdsCommand;
            this.getDeleteTableByIds = getDeleteTableByIds;
            this.itemToRowMapper = itemToRowMapper;
            this.itemToNewRowMapper = itemToNewRowMapper;
            this.setNewId = setNewId;
        }

        public IManagerResult Save(IDbTransactionManager transactionManager)
        {
            // Every dependency is checked before any database work starts, so a missing one fails
            // without leaving a partial batch.
            if (this.connection == null)
            {
                throw new ArgumentNullException("GenericCrudManager.Save():connection==null");
            }
            if (this.manager == null)
            {
                throw new ArgumentNullException("GenericCrudManager.Save():manager==null");
            }
            if (this.getTableByIds == null)
            {
                throw new ArgumentNullException("GenericCrudManager.Save():getTableByIds==null");
            }
            if (this.getEmptyTable == null)
            {
                throw new ArgumentNullException("GenericCrudManager.Save():getEmptyTable==null");
            }
            if (this.getDeleteTableByIdsCommand == null)
            {
                throw new ArgumentNullException("GenericCrudManager.Save():getDeleteTableByIdsCommand==null");
            }
            if (this.getDeleteTableByIds == null)
            {
                throw new ArgumentNullException("GenericCrudManager.Save():getDeleteTableByIds==null");
            }
            if (this.itemToRowMapper == null)
            {
                throw new ArgumentNullException("GenericCrudManager.Save():itemToRowMapper==null");
            }
            if (this.itemToNewRowMapper == null)
            {
                throw new ArgumentNullException("GenericCrudManager.Save():itemToNewRowMapper==null");
            }
            if (this.setNewId == null)
            {
                throw new ArgumentNullException("GenericCrudManager.Save():setNewId==null");
            }

            var managerResult = new ManagerResult();

            bool hasItemsToCreate = false;
            bool hasItemsToUpdate = false;
            bool hasItemsToDelete = false;
            {
                // Example: with update keys {3, 7}, one new item and delete key {5}, rows 3 and 7
                // are loaded and overwritten, one new row is appended and the delete of 5 is
                // queued. A single batch save then runs, and the new item receives its stored key.
                hasItemsToCreate = this.manager.HasItemsToCreate();
                hasItemsToUpdate = this.manager.HasItemsToUpdate();
                hasItemsToDelete = this.manager.HasItemsToDelete();
                // Creates and updates share one table and one batch, so the table is needed
                // whenever either list has items.
                if (hasItemsToCreate || hasItemsToUpdate)
                {
                    this.sp = new SP_Database(transactionManager);
                    this.sp.UseListConnectionsForDbcExec = true;

                    TableType table;
                    // With updates, the table is filled with the rows to change, and new rows are
                    // appended to that same table so both kinds are saved by one call.
                    if (hasItemsToUpdate)
                    {
                        table = this.getTableByIds(this.manager.ToUpdateList.GetKeys(), this.connection);
                    }
                    else
                    {
                        table = this.getEmptyTable(this.connection);
                    }
                    this.sp.Add(table);
                    if (hasItemsToDelete)
                    {
                        // All delete keys go into a single command, queued on the batch to run
                        // ahead of its first table rather than row by row.
                        this.sp.dbcExecBeforeFirstTable.Add(this.getDeleteTableByIdsCommand(this.manager.ToDeleteList, this.connection));
                    }

                    if (hasItemsToUpdate)
                    {
                        foreach (var id in this.manager.ToUpdateList.GetKeys())
                        {
                            // If an update key has no row, Save aborts with RowNotFound before
                            // sp.Save has run, so nothing from this call has been written yet.
                            RowType row = table.FindPrimaryKey(id);
                            if (row == null)
                            {
                                throw new LogicException(ErrorCode.RowNotFound, "GenericCrudManager.Save()", $"{table.TableName} could not be updated with Id={id}");
                            }

                            itemToRowMapper(this.manager.ToUpdateList[id], row);
                        }
                    }
                    if (hasItemsToCreate)
                    {
                        foreach (var item in this.manager.ToCreateList)
                        {
                            var row = itemToNewRowMapper(item, table);
                            table.NewRow(row);
                        }
                    }

                    this.sp.Save();

                    // Every row in the table is visited, including the rows loaded for updates,
                    // and setNewId is called only for rows whose LogicObject is an ItemType. The
                    // helper's delegates leave items whose Id is already positive unchanged.
                    if (hasItemsToCreate)
                    {
                        // updating new Ids
                        foreach (RowType row in table)
                        {
                            var item = row.LogicObject;
                            if (item is ItemType item2)
                            {
                                setNewId(row, item2);
                            }
                        }
                    }
                }
                else if (hasItemsToDelete)
                {
                    // Delete-only path: the int delegate runs directly against connection, without
                    // transactionManager, and only this path fills DeletedCount.
                    managerResult.DeletedCount = this.getDeleteTableByIds(this.manager.ToDeleteList, this.connection);
                }
            }
            // When no list has items, the result is a fresh ManagerResult with nothing set.
            return managerResult;
        }
    }
}
