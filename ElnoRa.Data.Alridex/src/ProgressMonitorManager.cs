/*
 * Loads progress-monitor data for a list of rows on one low-priority background thread and pushes
 * each result back to a WinForms control's UI thread. SetProgress aborts any earlier load, then
 * starts processThread with the list and an "only unloaded" flag. That thread raises DataReqired
 * so handlers can fill the event args with one query per data key. For each key it posts an empty
 * placeholder to every matching row, runs the query, then posts the computed data per row. Every
 * UI update goes through BeginInvoke into LoadingProgressmonitorQueries, and the shared cancel
 * flag and the current thread1 value decide when a running load stops posting.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using NormeLin;
using Jalvavel.Processes.Plm.ProgressMonitor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Debugger = System.Diagnostics.Debugger;

namespace ElnoRa.Data.Alridex
{
    public class ProgressMonitorManager : IDisposable
    {

        /// <summary>
        /// Signature of LoadingProgressmonitorQueries, so it can be marshalled to the control's
        /// thread with BeginInvoke.
        /// </summary>
        private delegate void PGCallBack( SOLVEVAN_ProgressMonitorRow row, ProgressMonitorData values, string progressDataPropertyName );
        private PGCallBack PGDelegate;
        /// <summary>
        /// Maps each list being processed to the thread processing it; entries are added and
        /// removed under a lock on the dictionary itself.
        /// </summary>
        private Dictionary< IList, Thread > thread2List = new Dictionary< IList, Thread >( );
        /// <summary>
        /// The thread of the current load. A worker keeps posting results only while it is still
        /// equal to this field, so replacing or clearing it makes an older worker stop updating
        /// rows.
        /// </summary>
        private Thread thread1;
        private Control control;
        private bool suspend;
        private bool cancel;

        public event DataReqiredEventHandler DataReqired;
        /// <summary>
        /// While true, SetProgress starts no new load.
        /// </summary>
        public bool Suspend
        {
            get
            {
                return suspend;
            }
            set
            {
                suspend = value;
                if ( suspend == false )
                    AbordLoading( );
            }
        }
        /// <summary>
        /// Checked between keys and between rows during the inner load; the worker resets it to
        /// false when it finishes, so one cancel affects only the load in progress.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return cancel;
            }
            set
            {
                cancel = value;
            }
        }
        /// <summary>
        /// The control is the target of every BeginInvoke; no update is posted until it has been
        /// created.
        /// </summary>
        public ProgressMonitorManager( Control control )
        {
            this.control = control;
            PGDelegate = new PGCallBack( LoadingProgressmonitorQueries );
        }

        /// <summary>
        /// Lowest priority keeps the background load from competing with the UI thread.
        /// </summary>
        private Thread CreateThread( )
        {
            return new Thread( processThread )
            {
                Priority = ThreadPriority.Lowest
            };
        }
        /// <summary>
        /// Expects args to be an object array holding the list and a bool, as packed by
        /// SetProgress. It runs in three passes per data key: placeholders (outer), the detail
        /// query, then computed values (inner).
        /// </summary>
        private void processThread( object args )
        {
            // A local copy is taken so the finally block can still lock and remove the entry after
            // Dispose has set the field to null.
            var map = thread2List;
            if ( map != null )
            {
                var table = ( ( object[] )args )[ 0 ] as IList;
                lock ( map )
                    map[ table ] = Thread.CurrentThread;
                var onlyUnnloaded = ( bool )( ( object[] )args )[ 1 ];

                ConnectionMsSql connection = null;
                try
                {
                    // One connection per worker, handed to the DataReqired handlers through the
                    // event args and closed in the finally block.
                    connection = new ConnectionMsSql( );

                    // Flux data
                    var e = new DataReqiredEventArgs( table, connection );
                    // Exceptions from DataReqired handlers are logged. Loading continues with
                    // whatever e.Data holds at that point.
                    try
                    {
                        OnDataReqired( e );

                    }
                    catch ( Exception ex )
                    {
                        Log.WriteLog( ex, "" );

                    }
                    IList selectRows = table;
                    // For an SOLVEVAN_Table only the rows returned by SelectDataRows are processed. Any
                    // other IList is used as it stands.
                    if ( table is SOLVEVAN_Table )
                        selectRows = ( ( SOLVEVAN_Table )table ).SelectDataRows( ).ToSpRow<Row>( );


                    // Progress monitor for outer row
                    var dic = new Dictionary<string, List<SOLVEVAN_ProgressMonitorRow> >( );
                    // Only the current load builds dic; an already replaced worker leaves it
                    // empty, so the detail query and inner passes below do nothing.
                    if ( thread1 != null && thread1 == Thread.CurrentThread )
                    {
                        foreach ( var item in e.Data )
                        {
                            List<SOLVEVAN_ProgressMonitorRow> filterSelectRows = null;
                            foreach ( var row in selectRows )
                            {
                                if ( row is SOLVEVAN_ProgressMonitorRow progressMonitorRow )
                                {
                                    // Example: with onlyUnnloaded true and row.Loaded["Cost"]
                                    // true, that row is skipped for key "Cost" but still included
                                    // for any other key it has not loaded.
                                    if ( onlyUnnloaded )
                                    {
                                        if ( progressMonitorRow.Loaded != null )
                                            if ( progressMonitorRow.Loaded.ContainsKey( item.Key ) )
                                                if ( progressMonitorRow.Loaded[ item.Key ] )
                                                    continue;
                                    }
                                    if ( filterSelectRows == null )
                                        filterSelectRows = new List<SOLVEVAN_ProgressMonitorRow>( );
                                    filterSelectRows.Add( progressMonitorRow );
                                }
                            }

                            // A key whose rows were all skipped is stored with null, so no query
                            // is run for it later.
                            dic.Add( item.Key, filterSelectRows );
                            if ( filterSelectRows != null && filterSelectRows.Count > 0 )
                                OuterLoad( filterSelectRows, item.Key );
                        }
                    }// End - Progress monitor for outer row
                    
                    // Detail query
                    var rr = new Dictionary<string, DataView>( );
                    foreach ( var item in e.Data )
                    {
                        List<SOLVEVAN_ProgressMonitorRow> rows = null;
                        if ( dic.ContainsKey( item.Key ) )
                            rows = dic[ item.Key ];
                        if ( rows != null && rows.Count > 0 )
                            try
                            {
                                // The handler-supplied query receives the original list, the
                                // filtered rows and the flag, and returns a view. If it throws,
                                // the error is logged and the key is left out of rr, so those rows
                                // keep their placeholder.
                                var r = item.Value( table, rows, onlyUnnloaded );
                                rr.Add( item.Key, r );
                            }
                            catch ( Exception ex )
                            {
                                Log.WriteLog( ex, "" );
                            }

                    }// End - Detail query

                    // Progress monitor for inner row
                    foreach ( var item in rr )
                    {
                        // ATTENTION : Delegat arrêté dès que _cancel vaut true
                        if ( cancel )
                        {
                            Console.WriteLine( "Stop process thread items[ i ].GetValue( ) canceled." );
                            break;
                        }
                        List<SOLVEVAN_ProgressMonitorRow> rows = null;
                        if ( dic.ContainsKey( item.Key ) )
                        {
                            rows = dic[ item.Key ];
                            if ( rows != null && rows.Count > 0 )
                            {
                                // Calcules
                                bool checkSubRow = false;
                                // Defaults used when a handler did not set a value for this key in
                                // the event args.
                                ProgressType pgType = ProgressType.Materiel;
                                bool superpose = false;
                                ProgressMonitorDisplayInfo displayInfo = null;
                                if ( e.ProgressType.ContainsKey( item.Key ) )
                                    pgType = e.ProgressType[ item.Key ];
                                if ( e.Superpose.ContainsKey( item.Key ) )
                                    superpose = e.Superpose[ item.Key ];
                                if ( e.CheckSubRow.ContainsKey( item.Key ) )
                                    checkSubRow = e.CheckSubRow[ item.Key ];
                                if ( e.DisplayInfos.ContainsKey( item.Key ) )
                                    displayInfo = e.DisplayInfos[ item.Key ];
                                // Applies the handler's sort expression to the view before rows
                                // are looked up in it.
                                if ( e.Index.ContainsKey( item.Key ) )
                                    item.Value.Sort = e.Index[ item.Key ];

                                // Rechecked here because AbordLoading or a newer SetProgress can
                                // change thread1 while the query was running.
                                if ( thread1 != null && thread1 == Thread.CurrentThread )
                                    InnerLoad( rows, item.Value, item.Key, pgType, superpose, checkSubRow, displayInfo );
                            }

                        }
                    }// End - Progress monitor for inner row
                }
                finally
                {
                    // This runs whether the load finished, was cancelled or threw, so
                    // ProgressCompleted is raised once per worker in every case.
                    if ( cancel )
                        cancel = false;
                    lock ( map )
                        map.Remove( table );
                    OnProgressCompleted( table );
                    if ( connection != null )
                        connection.CloseConnection( );
                }
            }
        }

        #region PG back

        /// <summary>
        /// Charge l'item Progressmonitor
        /// </summary>
        /// <param name="row"></param>
        private void OuterLoad( SOLVEVAN_ProgressMonitorRow row, string progressDataPropertyName )
        {
            if ( row != null )
            {
                // Posts a fresh, empty data object so the row shows a pending state before its
                // query result is ready.
                ProgressMonitorData progressmonitorData = new ProgressMonitorData( );
                UpdateProgressMonitor( row, progressmonitorData, progressDataPropertyName );
            }
        }

        private void InnerLoad( SOLVEVAN_ProgressMonitorRow row,
            DataView sqlDbView,
            string progressDataPropertyName,
            ProgressType pgType,
            bool superpose,
            UnitConverter unitConverter,
            ProgressMonitorDisplayInfo displayInfo = null )
        {
            if ( row != null )
            {
                // The helper computes the row's values from the view using the type, overlay flag,
                // unit converter and display info.
                ProgressMonitorData progressmonitorData = Jalvavel.Processes.Plm.ProgressMonitor.ProgressMonitorHelper.GetProgressMonitorData( row, sqlDbView, pgType, superpose, unitConverter, displayInfo );
                // Only under a debugger, the view's table DebugQuery is appended as extra values.
                // Any exception there is ignored so it cannot stop the row update.
                if ( Debugger.IsAttached )
                    try
                    {
                        if ( sqlDbView != null )
                            if ( sqlDbView.Table != null )
                                if ( sqlDbView.Table is SP_DataTable )
                                    if ( progressmonitorData != null )
                                        progressmonitorData.AddValues( new ProgressMonitorValues( ( sqlDbView.Table as SP_DataTable ).DebugQuery ) );
                    }
                    catch { }
                // A null result is still posted; LoadingProgressmonitorQueries then marks the key
                // as loaded.
                UpdateProgressMonitor( row, progressmonitorData, progressDataPropertyName );
            }
        }

        private void OuterLoad( IList rows, string progressDataPropertyName )
        {
            // Does nothing unless called from the current load's thread.
            if ( thread1 != null && thread1 == Thread.CurrentThread )
            {
                if ( rows is SOLVEVAN_Table )
                {
                    // A filtered table is replaced by its selected rows so only visible rows are
                    // processed.
                    if ( string.IsNullOrEmpty( ( ( SOLVEVAN_Table )rows ).Filter ) == false )
                        rows = ( ( SOLVEVAN_Table )rows ).SelectDataRows( ).ToSpRow<Row>( );
                }
                for ( int i = 0; i < rows.Count; i++ )
                {
                    var row = rows[ i ] as SOLVEVAN_ProgressMonitorRow;
                    OuterLoad( row, progressDataPropertyName );
                }
            }
        }
        private void InnerLoad( IList rows,
            DataView view,
            string progressDataPropertyName,
            ProgressType pgType,
            bool superpose,
            bool checkSubRow,
            ProgressMonitorDisplayInfo displayInfo = null )
        {
            SOLVEVAN_ProgressMonitorRow row;
            if ( view != null && thread1 != null && thread1 == Thread.CurrentThread )
            {

                if ( rows is SOLVEVAN_Table )
                {
                    if ( string.IsNullOrEmpty( ( ( SOLVEVAN_Table )rows ).Filter ) == false )
                        rows = ( ( SOLVEVAN_Table )rows ).SelectDataRows( ).ToSpRow<Row>( );
                }
                // One converter, set to length in Param.Unite, is shared by every row and child
                // row of this call.
                UnitConverter unitConverter = new UnitConverter( );
                unitConverter.SP_Type = MeasurementType.Length;
                unitConverter.SP_Unite = Param.Unite;
                for ( int i = 0; i < rows.Count; i++ )
                {
                    // Leaves at once if a newer load has replaced this thread; a cancel only ends
                    // the row loop.
                    if ( thread1 != Thread.CurrentThread )
                        return;
                    if ( cancel )
                    {
                        break;
                    }
                    row = rows[ i ] as SOLVEVAN_ProgressMonitorRow;

                    // Child rows are computed before their parent and without displayInfo; a
                    // cancel during the children returns without updating the parent.
                    if ( checkSubRow )
                    {
                        IExpandParentObject parentrow = row as IExpandParentObject;
                        if ( parentrow != null )
                        {
                            for ( int j = 0; j < parentrow.ChildRowBindingList.Count; j++ )
                            {
                                if ( cancel )
                                {
                                    return;
                                }
                                // Children that are not progress-monitor rows are skipped; a null
                                // row is likewise ignored by the single-row InnerLoad.
                                var childRow = parentrow.ChildRowBindingList[ j ] as SOLVEVAN_ProgressMonitorRow;
                                if ( childRow != null )
                                    InnerLoad( childRow, view, progressDataPropertyName, pgType, superpose, unitConverter );
                            }
                        }
                    }

                    InnerLoad( row, view, progressDataPropertyName, pgType, superpose, unitConverter, displayInfo );
                }
            }
        }

        /// <summary>
        /// Runs on the control's thread via BeginInvoke, so the row's dictionaries are only changed
        /// there.
        /// </summary>
        private void LoadingProgressmonitorQueries( SOLVEVAN_ProgressMonitorRow row, ProgressMonitorData values, string progressDataPropertyName )
        {
            // A null key is stored under the empty string.
            if ( progressDataPropertyName == null )
                progressDataPropertyName = string.Empty;
            if ( row.ProgressMonitor == null )
                row.ProgressMonitor = new Dictionary<string, ProgressMonitorData>( );

            // A later result for the same key replaces the earlier one, so the inner value
            // overwrites the outer placeholder.
            if ( row.ProgressMonitor.ContainsKey( progressDataPropertyName ) )
                row.ProgressMonitor[ progressDataPropertyName ] = values;
            else
                row.ProgressMonitor.Add( progressDataPropertyName, values );

            if ( row.Loaded == null )
                row.Loaded = new Dictionary<string, bool>( );
            // Loaded is set only once the data no longer waits for more input, which is what
            // onlyUnnloaded later tests.
            if ( values == null || !values.WaitingData )
                row.Loaded[ progressDataPropertyName ] = true;

            // Appel du refresh
            row.UpdateProgressMonitor( );
        }

        private void UpdateProgressMonitor( SOLVEVAN_ProgressMonitorRow row, ProgressMonitorData values, string progressDataPropertyName )
        {
            // Without a created control nothing is posted, and the update is dropped.
            if ( control != null )
            {
                if ( control.Created )
                    try
                    {
                        // BeginInvoke does not wait for the UI thread, so the worker goes on to
                        // the next row at once. A control disposed between the check and the call
                        // throws ObjectDisposedException, which is ignored.
                        control.BeginInvoke( PGDelegate, row, values, progressDataPropertyName );
                    }
                    catch ( ObjectDisposedException )
                    {

                    }
            }
        }

        #endregion

        public void AbordLoading( )
        {
            // The field is read once into a local because another thread may clear it between the
            // checks.
            var threadTmp = thread1;
            if ( threadTmp != null )
                if ( threadTmp.IsAlive )
                    ConnexionManager.PlmMain.CancelThreadCommand( threadTmp );
            // Clearing the field makes a running worker fail its thread1 checks and stop posting
            // updates.
            thread1 = null;
        }

        public void SetProgress( IList table, bool onlyUnnloaded = false )
        {
            if ( suspend == false )
            {
                // After AbordLoading thread1 is always null here, so each unsuspended call starts
                // a new worker.
                AbordLoading( );
                if ( thread1 == null )
                {
                    thread1 = CreateThread( );
                    thread1.Start( new object[] { table, onlyUnnloaded} );
                }
            }
        }

        /// <summary>
        /// Aborts any running load and drops the control and delegate, so no later update can be
        /// posted.
        /// </summary>
        public void Dispose( )
        {
            AbordLoading( );
            PGDelegate = null;
            control = null;
            thread2List = null;
        }
        /// <summary>
        /// The handlers run on the worker thread and fill e.Data, e.Index and the other per-key
        /// dictionaries that processThread reads.
        /// </summary>
        protected virtual void OnDataReqired( DataReqiredEventArgs e )
        {
            if ( DataReqired != null )
                DataReqired( this, e );
        }

        #region ProgressCompleted
        /// <summary>
        /// Survient lorsque le chargement du suivi est terminé
        /// </summary>
        public event ProgressCompleted ProgressCompleted;

        protected virtual void OnProgressCompleted( IList table ) // ATTENTION : table ne doit pas etre un SOLVEVAN_Table, cette méthode peux être appelé depuis un autre thread
        {
            if ( ProgressCompleted != null )
                ProgressCompleted( this, table );
        }
        #endregion
    }
}
