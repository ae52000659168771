/*
 * Part of the partial Table<T>: it provides lock-free registration for the filtering-state and
 * pending-changes events, and builds a table with its select monitor, metadata manager, database
 * list and before/after DbRowCommand lists. It also copies rows from other tables by creating new
 * T instances bound to this table's DataTable, and saves deletions. When DeleteSave gets a
 * connection, it swaps it into connectionObject and keeps the previous one in
 * initialConnectionObject, so RevertConnection should be called afterwards to switch back.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.ComponentModel;

using System.Threading;

using Jalvavel.Logic.Objects;
using NormeLin.SelectMonitor;
using ValvoNia.Base.Enums;
using NormeLin.MetaData;
using ValvoNia.Base.Controls;

using FirebirdSql.Data.FirebirdClient;
using MySql.Data.MySqlClient;

using ValvoNia.Base.Collections;
using Jalvavel.Processes;
using System.Collections.Concurrent;
using ValvoNia.Cad;

namespace NormeLin
{
    //-----------------------------------------------------------------------------
    public partial class Table <T> : ValvoNia.Base.Collections.SortableBindingList<T>, NormeLin.MetaData.IMetaDataTable, SOLVEVAN_Table, ValvoNia.Base.Data.GridTable where T : Row
	{
        /// <summary>
        /// Backing delegates for the two events; the accessors below change them through
        /// compare-exchange loops instead of a lock.
        /// </summary>
        private EventHandler filteringStateChanged;
        private EventHandler pendingChangesChanged;

        //-----------------------------------------------------------------------------
        public event EventHandler FilteringStateChanged
        {
            add
            {
                // Delegates are immutable, so Combine builds a new instance from the snapshot;
                // CompareExchange stores it only if the field still holds that snapshot and
                // returns what the field actually held.
                EventHandler current = filteringStateChanged;
                EventHandler previous;
                // If another thread changed the field between the read and the exchange, current
                // differs from previous and the loop retries against the newer delegate, so no
                // concurrent subscription is lost.
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange( ref filteringStateChanged, (EventHandler)Delegate.Combine( previous, value ), previous );
                } while( current != previous );
            }
            remove
            {
                // Removing a handler that is not subscribed leaves the delegate unchanged and the
                // loop ends after one pass; removing the last handler leaves the field null.
                EventHandler current = filteringStateChanged;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange( ref filteringStateChanged, (EventHandler)Delegate.Remove( previous, value ), previous );
                } while( current != previous );
            }
        }
        //-----------------------------------------------------------------------------
        public event EventHandler PendingChangesChanged
        {
            add
            {
                // Same compare-exchange retry as FilteringStateChanged, applied to
                // pendingChangesChanged.
                EventHandler current = pendingChangesChanged;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange( ref pendingChangesChanged, (EventHandler)Delegate.Combine( previous, value ), previous );
                } while( current != previous );
            }
            remove
            {
                EventHandler current = pendingChangesChanged;
                EventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange( ref pendingChangesChanged, (EventHandler)Delegate.Remove( previous, value ), previous );
                } while( current != previous );
            }
        }
        //-----------------------------------------------------------------------------
        public Table( SP_DataTable dTable ):this()
        {
            // this() runs first, so managers and command lists exist before filling; the metadata
            // manager created there is then replaced by a fresh one after the fill.
            FillFromDataTable( dTable );
            _MetaDataTableManager = new MetaDataTableManager();
        }
        //-----------------------------------------------------------------------------
        public Table() : base( new ValvoNia.Base.Collections.SortableBindingList<T>() )
        {
            _selectMonitorManager = new SelectMonitorManager( this );            
            _MetaDataTableManager = new MetaDataTableManager();
            _Databases = new List<SP_Database>();

            dbRowCommandExecAfterCollection = new SortableBindingList<NormeLin.DbRowCommand>();
            // Changes to the after-execution command list are routed to onBindingListeChanged.
            dbRowCommandExecAfterCollection.ListChanged += onBindingListeChanged;

            dbRowCommandExecBeforeCollection = new SortableBindingList<NormeLin.DbRowCommand>();
            // Changes to the before-execution command list go to a separate handler,
            // onBindingListeBeforeChanged.
            dbRowCommandExecBeforeCollection.ListChanged += onBindingListeBeforeChanged;

            SetDescription();
        }
        //-----------------------------------------------------------------------------
        public T[] GetAllRows()
        {
            // Walks the underlying DataTable rather than the binding list, keeping only SP_DataRow
            // entries whose Row is a T and that are neither Deleted nor Detached; for example,
            // three such rows with one deleted give an array of two.
            var selectedRows = new List<T>();
            foreach( System.Data.DataRow dr in GetTable().Rows )
            {
                var lRow = dr as SP_DataRow;
                if ( lRow == null )
                    continue;

                var row = lRow.Row as T;
                if ( row == null )
                    continue;

                if ( lRow.RowState == DataRowState.Deleted )
                    continue;

                if( lRow.RowState == DataRowState.Detached )
                    continue;

                selectedRows.Add( row );
            }

            return selectedRows.ToArray();
        }
        //-----------------------------------------------------------------------------
        public void ClearHisto()
        {
            _HistoDataTable = null;
        }
        //-----------------------------------------------------------------------------
        public View<T> GetView( string rowFilter = null, PropertyDescriptor sortFilterPropertyDescriptor = null, ListSortDirection sortFilterDirection = ListSortDirection.Ascending )
        {
            var viewT = new View<T>(this );
            // A null or empty filter leaves the view's RowFilter untouched.
            if( string.IsNullOrEmpty( rowFilter ) == false )
                viewT.RowFilter = rowFilter;

            // Sorting is applied only when a descriptor is given; the direction alone has no
            // effect.
            if( sortFilterPropertyDescriptor != null )
                viewT.Sort( sortFilterPropertyDescriptor, sortFilterDirection );

            return viewT;
        }
        //-----------------------------------------------------------------------------
        public T[] AddRowFromTable( SOLVEVAN_Table table, bool skipSavingRow = false, Predicate<T> predicate = null )
        {
            var list = new List<T>();
            // Only a source of exactly Table<T> is copied; any other SOLVEVAN_Table gives an empty
            // array without an error.
            var tableT = table as Table<T>;
            if(   tableT != null )
            {
                foreach( var row in tableT )
                {
                    // A null predicate copies every row of the source table.
                    if( predicate != null )
                    {
                        if( predicate( row ) == false )
                            continue;
                    }

                    // T must have a public constructor taking this table's DataTable, otherwise
                    // Activator throws MissingMethodException.
                    var newRow = (T)Activator.CreateInstance( typeof( T ), GetTable() );
                    newRow.UpdateWithDataRow( row.DataRow, true );
                    // The copy is registered through NewRowExistant, the same path AddRow uses,
                    // unlike NewRowWithSource which calls NewRow.
                    NewRowExistant( newRow );
                    // AcceptChanges marks the copied DataRow as Unchanged, so a later save does
                    // not insert it; with skipSavingRow the row keeps its state but is flagged
                    // SkipSaving instead.
                    if( skipSavingRow == false )
                        newRow.DataRow.AcceptChanges();
                    else
                        newRow.SkipSaving = true;

                    list.Add( newRow );
               }
            }

            return list.ToArray();
        }
        //-----------------------------------------------------------------------------
        public T AddRow( Row rowSource, bool skipSavingRow = false )
        {
            if( rowSource != null )
            {
                // Same create, copy and register steps as AddRowFromTable, for a single row; a
                // null source returns null without creating anything.
                var testRow = (T)Activator.CreateInstance( typeof( T ), GetTable() );
                testRow.UpdateWithDataRow( rowSource.DataRow, true );

                NewRowExistant( testRow );

                if( skipSavingRow == false )
                    testRow.DataRow.AcceptChanges();
                else
                    testRow.SkipSaving = true;
                return testRow;
            }
            return null;
        }
        //-----------------------------------------------------------------------------
        public T NewRowWithSource( Row source )
        {
            T newRow = null;
            if( source != null )
            {
                // The new row goes through NewRow and is never accepted here, so it keeps whatever
                // row state NewRow leaves and takes part in the next save.
                newRow = (T)Activator.CreateInstance( typeof( T ), GetTable() );
                newRow.UpdateWithDataRow( source.DataRow, true );
                NewRow( newRow );
            }
            return newRow;
        }
        //-----------------------------------------------------------------------------
        public void RemoveRow( Row row )
        {
            if( row == null )
                throw new System.ArgumentNullException( "Table.RemoveRow : row is null" );

            // Removal is delegated to the row itself, which must therefore belong to this table's
            // data.
            row.RemoveFromTable();
        }
        //-----------------------------------------------------------------------------
        public bool GetRaisePropertyChanged()
        {
            return _bRaisePropertyChanged;
        }
        //-----------------------------------------------------------------------------
        public bool GetRaiseDataColumnChanged()
        {
            return _bRaiseDataColumnChanged;
        }
        public void DeleteSave( ConnectionFlavorBase cnxObject = null )
        {
            // GetDelete's result becomes _viewDataTable; when it is null, nothing is saved and an
            // error is logged.
            _viewDataTable = GetDelete();
            if( _viewDataTable != null )
            {
                if( cnxObject == null )
                    GoFactorySave();
                else
                {
                    // The given connection is made current before SaveTable, so the table stays on
                    // it until RevertConnection is called.
                    checkIfCnxObjectNeedChange( cnxObject );
                    cnxObject.SaveTable( DbDataAdapter, this );
                }
            }
            else
                ValvoNia.Base.Log.WriteLog( ValvoNia.Base.Enums.LogEventType.Error, "Table.Delete() : DataAdapter.Unable not to get the Delete ", "", "" );

            // PendingChanges is cleared even when GetDelete returned null and nothing was saved.
            PendingChanges = false;
        }
        public void DeleteSave( System.Data.DataRelation selfRelation, ConnectionFlavorBase cnxObject = null )
        {
            // Same flow as the other overload, except the delete set is built with the
            // self-referencing relation.
            _viewDataTable = GetDelete( selfRelation );
            if( _viewDataTable != null )
            {
                if( cnxObject == null )
                    GoFactorySave();
                else
                {
                    checkIfCnxObjectNeedChange( cnxObject );
                    cnxObject.SaveTable( DbDataAdapter, this );
                }
            }
            else
                ValvoNia.Base.Log.WriteLog( ValvoNia.Base.Enums.LogEventType.Error, "Table.Delete() : DataAdapter.Unable not to get the Delete ", "", "" );

            PendingChanges = false;
        }
        private void checkIfCnxObjectNeedChange( ConnectionFlavorBase cnxObject )
        {
            if( cnxObject != null )
            {
                // The previous connection is recorded only on an actual change. For example, with
                // A current, passing B stores A, then passing C stores B, so RevertConnection
                // returns to B rather than A.
                if( connectionObject != cnxObject )
                {
                    initialConnectionObject = connectionObject;
                    connectionObject = cnxObject;
                }
            }
        }

        public void RevertConnection()
        {
            // Does nothing when no swap was recorded or the recorded connection is already
            // current.
            if( initialConnectionObject != null )
            {
                if( connectionObject != initialConnectionObject )
                {
                        connectionObject = initialConnectionObject;
                        // Clearing the saved connection makes a second RevertConnection call a
                        // no-op until the next swap.
                        initialConnectionObject = null;
                        var message = $"Table {this.TableName} changed connection dictionary key to null";
                        // The restore is reported both on the console with a timestamp and in the
                        // application log.
                        Console.WriteLine( string.Format( "{0}, {1}", DateTime.Now, message ) );
                        ValvoNia.Base.Log.WriteLog( ValvoNia.Base.Enums.LogEventType.Information, message, "", "" );
                }
            }
        }
        public void FactorySave()
        {            
            // The parameterless form forwards to the two-argument overload with both arguments
            // null.
            FactorySave( null, null );
        }
        
	}
}
