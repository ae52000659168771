/*
 * Provides a two-box picker for choosing a SQL Server instance and then a database on it, loading
 * both lists on a BackgroundWorker so the UI stays responsive. A server search enumerates network
 * instances through SMO, and may first switch the local default service to automatic start and
 * start it; when nothing is found, it falls back to the instance names in the local registry. A
 * database search opens a connection with the stored credentials and reads the schema's database
 * list. Results come back in the completion handler, which rebuilds the combo boxes with special
 * trailing entries tagged by negative integers (search, new, restore). The selection handlers
 * dispatch on those tags. The _isWorking flag and _workerJob are shared between the starters, the
 * worker and the completion handler, so only one job runs at a time and its result is interpreted
 * correctly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.Wmi;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.Win32;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using DevComponents.Editors;

namespace ValvoNia.UI
{
    /// <summary>
    /// User control holding a server combo above a database combo; callers read ServerName and
    /// DatabaseName after ValueChanged fires, and can preset values with InitialValues.
    /// </summary>
    public class DBChooserControlEx : SpUserControl
    {
        /// <summary>
        /// Identifies which query the background worker is running, so the completion handler knows
        /// how to read e.Result.
        /// </summary>
        private enum WorkerJob
        {
            wjIdle,
            wjServer,
            wjBase
        }
        /// <summary>
        /// Name of the default SQL Server instance's Windows service, looked up when a server
        /// search is allowed to start the local service.
        /// </summary>
        private static string _sqlServiceName = "MSSQLSERVER";
        /// <summary>
        /// Written on the worker thread at the start of DoWork and read on the UI thread in the
        /// completion handler and in ServerQuery; reset to wjIdle when a job completes.
        /// </summary>
        private WorkerJob _workerJob;
        private string _userName;
        private string _serverName;
        private string _passWord;
        private string _databaseName;
        private bool _allowNewDb;
        /// <summary>
        /// True while a worker job is in progress; set and cleared only through DbChanged, and
        /// checked by ServerQuery and BaseQuery to refuse a second start.
        /// </summary>
        private bool _isWorking;
        private System.ComponentModel.IContainer components;
        private SpComboBox cboDb;
        private SpComboBox cboServer;
        private System.ComponentModel.BackgroundWorker _WorkerThread;
        private DevComponents.DotNetBar.PanelEx panelWorker;
        #region Properties

        /// <summary>
        /// Raised when the user picks the new-database entry in the database list, but only while
        /// AllowNewDb is true; the entry is only added when a handler is attached.
        /// </summary>
        public event NewDatabaseAskedEvent OnNewDatabaseAsked;
        /// <summary>
        /// Raised when the user picks the restore entry in the database list, under the same
        /// AllowNewDb and handler conditions as OnNewDatabaseAsked.
        /// </summary>
        public event RestoreDatabaseAskedEvent OnRestoreDatabaseAsked;
        /// <summary>
        /// Raised whenever the selected or typed server or database changes, including each time
        /// either list is rebuilt.
        /// </summary>
        public event ValueChangedEvent ValueChanged;

        /// <summary>
        /// Datenbank-Benutzername
        /// </summary>
        public string UserName
        {
            // Used as the SQL authentication user id for the database search and for the version
            // check in InitialValues; null is sent as an empty string.
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// Datenbank-Passwort
        /// </summary>
        public string PassWord
        {
            // Used together with UserName when building connection strings; it is masked as ***
            // when a failed database query is logged.
            get { return _passWord; }
            set { _passWord = value; }
        }

        /// <summary>
        /// Servername
        /// </summary>
        public string ServerName
        {
            get
            {
                // Falls back lazily to the typed combo text when no server has been committed yet,
                // and caches it so later reads return the same value.
                if (string.IsNullOrWhiteSpace(_serverName))
                {
                    if (!string.IsNullOrWhiteSpace(cboServer.Text))
                        _serverName = cboServer.Text;
                }
                return _serverName;
            }
        }

        /// <summary>
        /// Datenbankname
        /// </summary>
        public string DatabaseName
        {
            get
            {
                // Same lazy fallback as ServerName: when nothing is committed, the current combo
                // text becomes the database name and is kept.
                if (string.IsNullOrWhiteSpace(_databaseName))
                {
                    if (!string.IsNullOrWhiteSpace(cboDb.Text))
                        _databaseName = cboDb.Text;
                }
                return _databaseName;
            }
            set
            {
                // The combo text is only written on a real change, so assigning the current value
                // does not disturb what the user is editing.
                if (_databaseName != value)
                {
                    _databaseName = value;
                    cboDb.Text = _databaseName;
                }
            }
        }

        /// <summary>
        /// Gibt an ob der ausgewählte SQL-Server ein lokale/INSTALLIERTE MSSQLSERVER instanz ist
        /// </summary>
        public bool IsLocalDB
        {
            get
            {
                // Only real server entries carry a ServerInstance in their Tag; the search entry
                // has an int tag, so selecting it, or nothing, yields false.
                var lt_S = cboServer.SelectedItem as ComboItem;
                var lt_In = lt_S?.Tag as ServerInstance;

                return lt_In != null && lt_In.IsLocal;
            }
        }

        /// <summary>
        /// Gibt an ob der ausgewählte SQL-Server eine zulässige Version hat
        /// </summary>
        public bool IsAllowed
        {
            get
            {
                // Reads the flag computed from the instance's major version; false when no real
                // server entry is selected.
                var lt_S = cboServer.SelectedItem as ComboItem;
                var lt_In = lt_S?.Tag as ServerInstance;

                return lt_In != null && lt_In.IsVersionAllowed;
            }
        }

        /// <summary>
        /// Gibt an ob es erlaubt ist auf neue Datenbanken zu klicken und das Event zu werfen.
        /// </summary>
        public bool AllowNewDb
        {
            // Gates both the creation of the new and restore entries in the database list and the
            // raising of their events.
            get { return _allowNewDb; }
            set { _allowNewDb = value; }
        }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// Neues Objekt, für die Auswahl und Erstellung von MS-SQL Datenbanken.
        /// </summary>
        public DBChooserControlEx()
        {
            // The combo lists stay empty until InitialValues is called or the user triggers a
            // search.
            InitializeComponent();
        }
        #endregion Constructor

        #region Events
        /// <summary>
        /// Sets the busy flag and disables both combos while a job runs. It is called with true
        /// just before each RunWorkerAsync and with false at the end of the completion handler.
        /// </summary>
        private void DbChanged(bool set)
        {
            _isWorking = set;
            cboDb.Enabled = !_isWorking;
            cboServer.Enabled = !_isWorking;
        }

        /// <summary>
        /// Starts an asynchronous server enumeration unless a job is already marked as running. The
        /// outcome arrives in Wj_Server_RunWorkerCompleted.
        /// </summary>
        private void ServerQuery()
        {
            if (!_isWorking)
            {
                bool _start = true;
                Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_ReaddingServer, callingClass: this.Name);

                // Handles a worker that is still busy: a running database query is cancelled
                // before the server query starts, and a running server query is left alone so no
                // second one is queued.
                if (_WorkerThread.IsBusy)
                {
                    Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_ServerAddingServerbyme, callingClass: this.Name);

                    switch (_workerJob)
                    {
                        case WorkerJob.wjBase:
                            Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_ServerRequestHoldUp, callingClass: this.Name);

                            // Keeps requesting cancellation until the worker no longer reports
                            // busy, so that RunWorkerAsync below does not throw for a busy worker.
                            while (_WorkerThread.IsBusy)
                            {
                                if (!_WorkerThread.CancellationPending)
                                    _WorkerThread.CancelAsync();
                            }
                            _start = true;
                            break;
                        case WorkerJob.wjServer:
                            Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_ServerEndRecord, callingClass: this.Name);

                            _start = false;
                            break;
                        default:
                            Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_ServerAddServerTimer, callingClass: this.Name);

                            _start = true;
                            break;
                    }
                }
                else
                    Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_CalledSqlServerWorker, callingClass: this.Name);

                // _start is false only when a server query is already running.
                if (_start)
                {
                    if (Parent != null)
                        Parent.Cursor = Cursors.WaitCursor;

                    Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_SqlServerChanged, callingClass: this.Name);

                    try
                    {
                        // The combos are disabled before the worker starts. If RunWorkerAsync
                        // throws, both texts are cleared so no stale selection remains.
                        DbChanged(true);
                        _WorkerThread.RunWorkerAsync(WorkerJob.wjServer);
                    }
                    catch (Exception _e)
                    {
                        Log.WriteLog(_e, Properties.Resources.TEXT_ServerFeedback, this.Name);

                        cboDb.Text = string.Empty;
                        cboServer.Text = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Starts an asynchronous database listing for the server currently typed or selected.
        /// Nothing happens while a job is marked as running or while the worker is still busy.
        /// </summary>
        private void BaseQuery()
        {
            if (!_isWorking)
            {
                Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_BaseStartRecord, callingClass: this.Name);

                if (!_WorkerThread.IsBusy)
                {
                    Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_database_called, callingClass: this.Name);

                    // The worker reads _serverName from its own thread, so the combo text is
                    // copied into the field here, on the UI thread, before the worker starts.
                    _serverName = cboServer.Text;

                    Log.WriteLog(eventType: LogEventType.Information, text: "Datenbankabfrage wird gestartet.", callingClass: this.Name);

                    try
                    {
                        DbChanged(true);
                        _WorkerThread.RunWorkerAsync(WorkerJob.wjBase);
                    }
                    catch (Exception _e)
                    {
                        Log.WriteLog(_e, Properties.Resources.TEXT_BaseFeedback, this.Name);
                        cboDb.Text = string.Empty;
                    }
                }
                else
                    Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_BaseIsBusy, callingClass: this.Name);
            }
        }

        /// <summary>
        /// Public entry for enumerating servers without touching the local SQL service; serverName,
        /// when given, narrows SMO enumeration and the registry fallback to that name.
        /// </summary>
        public static DataTable GetServerList(string serverName = null)
        {
            return _GetServerList(false, serverName);
        }

        /// <summary>
        /// Builds the table of visible SQL Server instances. With start true, it first makes sure
        /// the local default instance service is set to automatic start and is running. The table
        /// comes from SMO enumeration; if that finds no rows, it is filled from the registry's
        /// installed-instance list.
        /// </summary>
        private static DataTable _GetServerList(bool start, string serverNam = null)
        {
            Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_EnterEnumServer, callingClass: "Datenbankauswahl");
            if (start)
            {
                // Service management goes through WMI. Any failure here, such as missing rights or
                // no such service, is logged and the enumeration below still runs.
                var _mc = new ManagedComputer();
                try
                {
                    Service _service = _mc.Services[_sqlServiceName];
                    if (_service != null)
                    {
                        Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_NoSqlInstanceFound, callingClass: "Datenbankauswahl");

                        if (_service.StartMode == Microsoft.SqlServer.Management.Smo.Wmi.ServiceStartMode.Auto)
                            Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_SqlInstanceAlreadyExists, callingClass: "Datenbankauswahl");
                        else
                        {
                            Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_StartAndPrepareSQLServer, callingClass: "Datenbankauswahl");
                            // Setting the start mode only changes the object; Alter writes it back
                            // to the service configuration.
                            _service.StartMode = Microsoft.SqlServer.Management.Smo.Wmi.ServiceStartMode.Auto;
                            _service.Alter();
                        }
                        if (_service.ServiceState != ServiceState.Running)
                        {
                            Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_StartingSQLServer, callingClass: "Datenbankauswahl");
                            _service.Start();
                            // Waits one second after the start request so the freshly started
                            // instance has some time to answer the enumeration that follows.
                            System.Threading.Thread.Sleep(millisecondsTimeout: 1000);
                        }
                        else
                            Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_SqlServerIsRunning, callingClass: "Datenbankauswahl");
                    }
                }
                catch (Exception _e)
                {
                    Log.WriteLog(_e, Properties.Resources.TEXT_ErrorInQueryingSqlService, "Datenbankauswahl");
                }
            }
            Log.WriteLog(LogEventType.Information, Properties.Resources.TEXT_QueryServer, "Datenbankauswahl");
            DataTable _availableSqlServers = null;
            // With a name, SMO asks only for that server; without one, it enumerates all instances
            // it can see.
            if (serverNam != null)
                _availableSqlServers = Microsoft.SqlServer.Management.Smo.SmoApplication.EnumAvailableSqlServers(serverNam);
            else
                _availableSqlServers = Microsoft.SqlServer.Management.Smo.SmoApplication.EnumAvailableSqlServers();
            Log.WriteLog(LogEventType.Information, string.Format(Properties.Resources.TEXT_FoundDlg, _availableSqlServers.Rows.Count), "Datenbankauswahl");

            // The registry fallback only runs when enumeration returned an empty table, for
            // example when network browsing finds nothing on this machine.
            if (_availableSqlServers != null)
                if (_availableSqlServers.Rows.Count == 0)
                    try
                    {
                        // The base key is opened in the operating system's native view, so on a
                        // 64-bit OS a 32-bit process still sees the 64-bit registry first.
                        using (var _regKey =
                         RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                         Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
                        {
                            var _insKey = _regKey.OpenSubKey(name: @"SOFTWARE\Microsoft\Microsoft SQL Server", writable: false);
                            if (_insKey == null)
                            {
                                // When the native key is missing on a 64-bit OS, the 32-bit
                                // redirected location is tried as well.
                                if (Environment.Is64BitOperatingSystem)
                                    _insKey = _regKey.OpenSubKey(name: @"SOFTWARE\Wow6432Node\Microsoft\Microsoft SQL Server", writable: false);
                            }
                            using (_insKey)
                            if (_insKey != null)
                            {
                                // InstalledInstances is a multi-string value; when it is missing
                                // or of another type, the empty array makes the loop add nothing.
                                string[] _versions = _insKey.GetValue("InstalledInstances") as string[] ?? new string[0];
                                for (var _i = 0; _i < _versions.Length; _i++)
                                {
                                    var _instance = _versions[_i];
                                    // Each entry of the installed-instances list is an instance name
                                    // and is combined with the machine name, e.g. "PC01\SQLEXPRESS".
                                    var _server = $@"{Environment.MachineName}\{_instance}";
                                    // When a server name was requested, only the matching
                                    // machine-and-instance combination is added.
                                    if (serverNam != null)
                                        if (serverNam != _server)
                                            continue;
                                    // Rows reuse the SMO table's columns but leave Version unset.
                                    // The completion handler's version parse therefore fails on
                                    // these rows and marks them as not allowed.
                                    var _row = _availableSqlServers.NewRow();
                                    _row["Name"] = _server;
                                    _row["Server"] = Environment.MachineName;
                                    _row["Instance"] = _instance;
                                    _row["IsLocal"] = true;
                                    _availableSqlServers.Rows.Add(_row);
                                }
                            }
                        }
                        Log.WriteLog(eventType: LogEventType.Information, text: string.Format(Properties.Resources.FoundInRegistry, _availableSqlServers.Rows.Count), callingClass: "Datenbankauswahl");
                    }
                    catch (Exception _e)
                    {
                        Log.WriteLog(_e, Properties.Resources.TEXT_ErrorInQueryingSqlService, "Datenbankauswahl");
                    }
            return _availableSqlServers;
        }

        /// <summary>
        /// Runs on the worker thread. It connects with SQL authentication from the stored fields
        /// and returns the Databases schema table, whose database_name column the completion
        /// handler reads. It returns null on any failure.
        /// </summary>
        private DataTable _GetDatabaseList()
        {
            Log.WriteLog(LogEventType.Information, string.Format(Properties.Resources.TEXT_startingDbQuery, _serverName), callingClass: "Datenbankauswahl");
            DataTable _ret;
            var _builder = new SqlConnectionStringBuilder
            {
                DataSource = _serverName ?? string.Empty,
                UserID = _userName ?? string.Empty,
                Password = _passWord ?? string.Empty
            };
            var _connection = new SqlConnection(_builder.ConnectionString);
            try
            {
                _connection.Open();
                // GetSchema("Databases") lists all databases on the server, including system ones;
                // those are filtered out later on the UI thread.
                var _tab = _connection.GetSchema("Databases");
                if (_tab != null)
                    Log.WriteLog(LogEventType.Information, string.Format(Properties.Resources.TEXT_databaseRecordWithCounts, _tab.Rows.Count, _serverName), callingClass: "Datenbankauswahl");
                else
                    Log.WriteLog(eventType: LogEventType.Information, text: string.Format(Properties.Resources.TEXT_notFoundDbOnServer, _serverName), callingClass: "Datenbankauswahl");
                _ret = _tab;
                _connection.Close();
            }
            catch (Exception _e)
            {
                // The password slot in the log message is filled with a fixed mask instead of the
                // real password.
                Log.WriteLog(_e, string.Format(Properties.Resources.TEXT_dbQueryErrorInfo, _serverName, _databaseName, _userName, "***"), "Datenbankauswahl");
                _ret = null;
            }
            finally
            {
                // The connection is disposed whether or not Open or GetSchema succeeded.
                _connection.Dispose();
            }
            return _ret;
        }

        /// <summary>
        /// Worker-thread body. It records the requested job in _workerJob, puts the server or
        /// database table into e.Result, and logs the elapsed time.
        /// </summary>
        private void Wj_Server_DoWork(object sender, DoWorkEventArgs e)
        {
            WorkerJob _wj = WorkerJob.wjIdle;
            Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_BackgroundStart, callingClass: "doWork");
            try
            {
                var _sw = new System.Diagnostics.Stopwatch();
                _sw.Reset();
                _sw.Start();
                _wj = (WorkerJob)e.Argument;
                _workerJob = _wj;

                if (_wj == WorkerJob.wjServer)
                {
                    // Server searches started from the control always allow the local service to
                    // be started, and they never filter by name.
                    e.Result = _GetServerList(true);
                }
                else if (_wj == WorkerJob.wjBase)
                {
                    e.Result = _GetDatabaseList();
                }
                else
                {
                    Log.WriteLog(eventType: LogEventType.Enter, text: Properties.Resources.TEXT_QueryServerList, callingClass: "doWork");
                }

                _sw.Stop();
                Log.WriteLog(eventType: LogEventType.Information, text: string.Format("Dauer der Abfrage: {0} ms", _sw.ElapsedMilliseconds), callingClass: "doWork");
            }
            catch (Exception _e)
            {
                Log.WriteLog(_e, Properties.Resources.TEXT_backgroundError, "doWork");
                // Rethrowing makes the BackgroundWorker report the exception in e.Error, so the
                // completion handler takes its fallback path.
                throw;
            }
        }

        /// <summary>
        /// Runs on the UI thread after every job. On success it rebuilds the list for the finished
        /// job. On error or cancellation it rebuilds the lists from the current names, so the
        /// combos keep a usable value. It always clears the busy state at the end.
        /// </summary>
        private void Wj_Server_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((e.Error == null) && (e.Cancelled == false))
            {
                switch (_workerJob)
                {
                    case WorkerJob.wjServer:
                        Log.WriteLog(LogEventType.Information, Properties.Resources.TEXT_ServerHasBeenQueried, "Datenbankauswahl");
                        var _serverTab = e.Result as DataTable;
                        var _serverItems = new ServerList();
                        if (_serverTab != null)
                        {
                            foreach (DataRow _row in _serverTab.Rows)
                            {
                                string _server;
                                // Instances with a name are shown as Server\Instance; a default
                                // instance shows just the server name.
                                if (_row["Instance"] != null && _row["Instance"].ToString().Length > 0)
                                    _server = string.Format(@"{0}\{1}", _row["Server"], _row["Instance"]);
                                else
                                    _server = string.Format("{0}", _row["Server"]);
                                Log.WriteLog(eventType: LogEventType.Information, text: string.Format("Server gefunden: {0}", _server), callingClass: "Datenbankauswahl");
                                // IsLocal may arrive as a bool or a string, so it is compared
                                // through its lower-cased text, e.g. True becomes true.
                                bool _isLocal = _row["IsLocal"].ToString().Trim().ToLower() == "true";
                                bool _versionAllowed = false;
                                try
                                {
                                    var _version = new Version(_row["Version"].ToString());
                                    // Only major versions above 10 are allowed, e.g. 11.0.2100 is
                                    // allowed but 10.50.1600 is not; an empty or unparsable
                                    // version throws and leaves the server not allowed.
                                    if (_version.Major > 10)
                                        _versionAllowed = true;
                                }
                                catch
                                {
                                    _versionAllowed = false;
                                }
                                _serverItems.Add(new ServerInstance { ServerName = _server, IsLocal = _isLocal, IsVersionAllowed = _versionAllowed });
                            }
                        }
                        _serverItems.Sort();
                        _AddComboServerItems(_serverItems);
                        // A new server list invalidates the database list, so the database combo
                        // is reset to just its special entries.
                        _AddComboDbItems(new List<string>());
                        if (this.Parent != null)
                            this.Parent.Cursor = Cursors.Arrow;
                        break;
                    case WorkerJob.wjBase:
                        Log.WriteLog(eventType: LogEventType.Information, text: Properties.Resources.TEXT_BaseHasBeenQueried, callingClass: "Datenbankauswahl");
                        var _tab = e.Result as DataTable;
                        var _baseNames = new List<string>();
                        if (_tab != null)
                        {
                            foreach (DataRow _row in _tab.Rows)
                            {
                                string _baseName = _row[columnName: "database_name"].ToString();
                                // A name is skipped when it equals one of the system database
                                // names; names starting with ReportServer are skipped too.
                                if (!new[] { "master", "model", "msdb", "tempdb" }.Contains(_baseName))
                                {
                                    // E.g. ReportServerTempDB is skipped here, while Sales is
                                    // added; skipped names reach the log line after the if block.
                                    if (!_baseName.StartsWith("ReportServer"))
                                    {
                                        Log.WriteLog(eventType: LogEventType.Information, text: string.Format(Properties.Resources.TEXT_ServerPriseRecordDb, _baseName), callingClass: "Datenbankauswahl");
                                        _baseNames.Add(_baseName);
                                        continue;
                                    }
                                }
                                Log.WriteLog(eventType: LogEventType.Information, text: string.Format(Properties.Resources.TEXT_RecordTakeOver, _baseName), callingClass: "Datenbankauswahl");
                            }

                        }
                        // A null table (failed query) yields an empty list, so the combo then
                        // holds only its special entries.
                        _baseNames.Sort();
                        _AddComboDbItems(_baseNames);
                        break;
                }
            }
            else
            {
                switch (_workerJob)
                {
                    case WorkerJob.wjServer:
                        Log.WriteLog(LogEventType.Information, "Serverabfrage wurde nicht abgeschlossen.", "Datenbankauswahl");
                        // The fallback keeps the previously known database and server as single
                        // entries; the server is marked as allowed so it stays selectable.
                        _AddComboDbItems(new List<string> { _databaseName });
                        _AddComboServerItems(new ServerList { new ServerInstance { ServerName = _serverName, IsLocal = false, IsVersionAllowed = true } });
                        break;
                    case WorkerJob.wjBase:
                        Log.WriteLog(LogEventType.Information, "Datenbankabfrage wurde nicht abgeschlossen.", "Datenbankauswahl");
                        _AddComboDbItems(new List<string> { _databaseName });
                        break;
                }
                if (this.Parent != null)
                    this.Parent.Cursor = Cursors.Arrow;
            }
            // Clearing the busy flag and the job re-enables the combos and lets ServerQuery or
            // BaseQuery start the next job.
            DbChanged(false);
            _workerJob = WorkerJob.wjIdle;
        }
        #endregion Events

        #region Control Events
        /// <summary>
        /// Database entries are plain strings, while special entries are ComboItems with negative
        /// int tags: -1 searches, -2 asks for a new database, -3 asks for a restore. _databaseName
        /// is cleared first, so only a real database pick sets it again.
        /// </summary>
        private void cboDb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int index = (sender as DevComponents.DotNetBar.Controls.ComboBoxEx).SelectedIndex;

            _databaseName = string.Empty;

            if (index >= 0 && (sender as DevComponents.DotNetBar.Controls.ComboBoxEx).Items[index] is ComboItem _item)
            {
                switch ((int)_item.Tag)
                {
                    case -1:
                        Log.WriteLog(LogEventType.Information, Properties.Resources.TEXT_ServerInfo, "cboDb_SelectionChangeCommitted");
                        // Picking the search entry lists the databases of the current server in
                        // the background; the combo is refilled in the completion handler.
                        this.BaseQuery();
                        break;
                    case -2:
                        if (this.OnNewDatabaseAsked != null)
                            if (this._allowNewDb)
                                this.OnNewDatabaseAsked.Invoke(this, new EventArgs());

                        break;
                    case -3:
                        if (this.OnRestoreDatabaseAsked != null)
                            if (this._allowNewDb)
                                this.OnRestoreDatabaseAsked.Invoke(this, new EventArgs());

                        break;
                    default:
                        if (this.ValueChanged != null)
                            ValueChanged.Invoke(this, new EventArgs());

                        break;
                }
            }
            else
            {
                // A plain string entry is a database name; it becomes the committed name, trimmed
                // of surrounding blanks.
                _databaseName = this.cboDb.SelectedItem.ToString().Trim();
                if (this.ValueChanged != null)
                    ValueChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// The search entry is always the last item of the server list, so picking the last index
        /// starts a server search. Picking a real server commits it only if its version is allowed;
        /// otherwise the selection is cleared. In every case the database choice is reset, since it
        /// belonged to the previous server.
        /// </summary>
        private void cboServer_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var _cbo = sender as DevComponents.DotNetBar.Controls.ComboBoxEx;
            int _index = _cbo != null ? _cbo.SelectedIndex : -1;

            ServerInstance _si = null;
            if (_index >= 0)
                _si = (_cbo?.Items[_index] as ComboItem)?.Tag as ServerInstance;

            _serverName = string.Empty;
            _databaseName = string.Empty;
            cboDb.SelectedIndex = -1;

            // When the list holds only the search entry, index 0 is also the last index and starts
            // a search.
            if (_index == cboServer.Items.Count - 1)
            {
                Log.WriteLog(LogEventType.Information, "Serversuche wird gestartet.", "cboServer_SelectionChangeCommitted");
                this.ServerQuery();
            }
            else
            {
                if (_si != null)
                {
                    if (_si.IsVersionAllowed)
                    {
                        // The item's display text is the server name, e.g. PC01\SQLEXPRESS, and
                        // becomes the committed server.
                        _serverName = this.cboServer.SelectedItem.ToString().Trim();
                        Log.WriteLog(LogEventType.Information, string.Format(Properties.Resources.TEXT_ServerIsNew, _serverName), "cboServer_SelectionChangeCommitted");
                        if (this.ValueChanged != null)
                            this.ValueChanged.Invoke(this, new EventArgs());
                    }
                    else
                    {
                        // A server with a version that is not allowed cannot be selected; clearing
                        // the index leaves no server chosen, and listeners are still told about
                        // the change.
                        cboServer.SelectedIndex = -1;
                        if (this.ValueChanged != null)
                            this.ValueChanged.Invoke(this, new EventArgs());
                    }
                }
                else
                {
                    cboServer.SelectedIndex = -1;
                    if (this.ValueChanged != null)
                        this.ValueChanged.Invoke(this, new EventArgs());
                }
            }

        }

        /// <summary>
        /// Enter commits a typed database name that is not in the list; blank input is ignored.
        /// </summary>
        private void cboDb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrWhiteSpace(cboDb.Text))
                {
                    _databaseName = cboDb.Text.Trim();
                    Log.WriteLog(eventType: LogEventType.Information, text: string.Format(Properties.Resources.TEXT_DatabaseEntered, _serverName), callingClass: "cboDb_KeyDown");
                    if (ValueChanged != null)
                        ValueChanged.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Enter commits a typed server name; the database is cleared because it belonged to the
        /// previous server.
        /// </summary>
        private void cboServer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrWhiteSpace(cboServer.Text))
                {
                    _serverName = cboServer.Text.Trim();
                    cboDb.Text = string.Empty;
                    _databaseName = string.Empty;
                    Log.WriteLog(LogEventType.Information, string.Format(Properties.Resources.TEXT_ServerEntered, _serverName), "cboServer_KeyDown");
                    if (ValueChanged != null)
                        ValueChanged.Invoke(this, new EventArgs());
                }
            }
        }
        #endregion Control Events

        #region Komponenten
        /// <summary>
        /// Releases designer components first, then the background worker, which is not registered
        /// in the components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing: disposing);
            _WorkerThread.Dispose();
        }
        #endregion Komponenten

        #region Methodes
        /// <summary>
        /// Liste der Während der Laushzeit verwendeten SQL-Ziele
        /// </summary>
        private void _AddComboDbItems(List<string> items)
        {
            // Handlers are detached while the list is rebuilt and reattached at the end. Because
            // they are removed before they are added, repeated calls keep exactly one subscription
            // each.
            cboDb.SelectionChangeCommitted -= cboDb_SelectionChangeCommitted;
            cboDb.DropDownWidth = 350;
            cboDb.KeyDown -= cboDb_KeyDown;
            cboDb.Items.Clear();

            // Item order is: database names, then the optional new entry (-2), the optional
            // restore entry (-3), and the search entry (-1), which is always last.
            if (items.Count > 0)
                foreach (var _item in items)
                    cboDb.Items.Add(_item);

            if (OnNewDatabaseAsked != null)
                if (_allowNewDb)
                {
                    var _itemNewDatabase = new ComboItem(Properties.Resources.NewDatabase);
                    _itemNewDatabase.Tag = -2;
                    _itemNewDatabase.FontStyle = FontStyle.Italic;
                    cboDb.Items.Add(item: _itemNewDatabase);
                }
            if (OnRestoreDatabaseAsked != null)
                if (_allowNewDb)
                {
                    var _itemRestoreDatabase = new ComboItem(Properties.Resources.TEXT_RestoreDatabase);
                    _itemRestoreDatabase.Tag = -3;
                    _itemRestoreDatabase.FontStyle = FontStyle.Italic;
                    cboDb.Items.Add(item: _itemRestoreDatabase);
                }

            var _itemSearching = new ComboItem(Properties.Resources.Search);
            _itemSearching.Tag = -1;
            _itemSearching.FontStyle = FontStyle.Italic;
            cboDb.Items.Add(item: _itemSearching);

            // The first database name becomes the shown and committed value; with no names, the
            // text and _databaseName become empty.
            if (items.Count > 0)
                cboDb.Text = items[0];
            else
                cboDb.Text = "";

            _databaseName = cboDb.Text;
            if (ValueChanged != null)
                ValueChanged.Invoke(this, new EventArgs());
            cboDb.SelectionChangeCommitted += cboDb_SelectionChangeCommitted;
            cboDb.KeyDown += cboDb_KeyDown;
        }

        /// <summary>
        /// Liste der Vom System verfügbaren SQL-Server
        /// </summary>
        private void _AddComboServerItems(ServerList items)
        {
            // Mirrors _AddComboDbItems for servers: handlers are detached, the list is rebuilt
            // with the search entry last (as cboServer_SelectionChangeCommitted expects), the
            // first server is committed, and ValueChanged is raised.
            cboServer.SelectionChangeCommitted -= cboServer_SelectionChangeCommitted;
            cboServer.DropDownWidth = 350;
            cboServer.KeyDown -= cboServer_KeyDown;
            cboServer.Items.Clear();

            if (items.Count > 0)
                foreach (var _item in items)
                {
                    var _comboItem = new ComboItem(_item.ServerName);
                    // Local servers are shown in bold; servers with a version that is not allowed
                    // are struck out and greyed, and any bold style is kept.
                    if (_item.IsLocal)
                        _comboItem.FontStyle = FontStyle.Bold;
                    if (!_item.IsVersionAllowed)
                    {
                        _comboItem.FontStyle |= FontStyle.Strikeout;
                        _comboItem.ForeColor = SystemColors.GrayText;
                    }
                    // The ServerInstance is kept in the Tag so IsLocalDB, IsAllowed and the
                    // selection handler can read its flags.
                    _comboItem.Tag = _item;
                    cboServer.Items.Add(_comboItem);
                }

            var _itemSearching = new ComboItem(Properties.Resources.Search);
            _itemSearching.FontStyle = FontStyle.Italic;
            _itemSearching.Tag = -1;
            cboServer.Items.Add(_itemSearching);

            if (items.Count > 0)
                cboServer.Text = items.First().ServerName;
            else
                cboServer.Text = "";

            _serverName = cboServer.Text;
            if (ValueChanged != null)
                ValueChanged.Invoke(this, new EventArgs());
            cboServer.SelectionChangeCommitted += cboServer_SelectionChangeCommitted;
            cboServer.KeyDown += cboServer_KeyDown;
        }

        /// <summary>
        /// Presets both combos with a single known database and server, and with the given local
        /// and version flags, without querying anything.
        /// </summary>
        public void InitialValues(string dbName, string srvName, bool srvLoc, bool versionValid)
        {
            _AddComboDbItems(new List<string> { dbName });
            _AddComboServerItems(new ServerList { new ServerInstance { ServerName = srvName, IsLocal = srvLoc, IsVersionAllowed = versionValid } });
        }

        /// <summary>
        /// Presets both combos after checking the server version over SMO with the stored
        /// credentials. Any connection or query failure leaves the version not allowed, and the
        /// server is always marked as not local.
        /// </summary>
        public void InitialValues(string dbName, string srvName)
        {
            bool _versionValid = false;
            try
            {
                var _builder = new SqlConnectionStringBuilder
                {
                    DataSource = srvName ?? string.Empty,
                    UserID = _userName ?? string.Empty,
                    Password = _passWord ?? string.Empty,
                    InitialCatalog = dbName ?? string.Empty
                };
                var _versionCheck = new Microsoft.SqlServer.Management.Smo.Server(new ServerConnection(new Microsoft.Data.SqlClient.SqlConnection(_builder.ConnectionString)));
                var _version = _versionCheck.Information.Version;
                // The same rule as for enumerated servers: only a major version above 10 counts as
                // allowed.
                if (_version.Major > 10)
                    _versionValid = true;
            }
            catch 
            {}

            InitialValues(dbName, srvName, false, _versionValid);
        }
        #endregion Methods

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboDb = new SpComboBox();
            this.cboServer = new SpComboBox();
            this._WorkerThread = new System.ComponentModel.BackgroundWorker();
            this.panelWorker = new DevComponents.DotNetBar.PanelEx();
            panelWorker.SuspendLayout();
            SuspendLayout();
            //
            // cboDb
            //
            cboDb.DisplayMember = "Key";
            cboDb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboDb.FormattingEnabled = true;
            cboDb.ItemHeight = 14;
            cboDb.Location = new System.Drawing.Point(3, 35);
            cboDb.Name = "cboDb";
            cboDb.Size = new System.Drawing.Size(197, 20);
            cboDb.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cboDb.TabIndex = 6;
            //
            // cboServer
            //
            cboServer.DisplayMember = "Key";
            cboServer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboServer.FormattingEnabled = true;
            cboServer.ItemHeight = 14;
            cboServer.Location = new System.Drawing.Point(3, 3);
            cboServer.Name = "cboServer";
            cboServer.Size = new System.Drawing.Size(197, 20);
            cboServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cboServer.TabIndex = 5;
            //
            // _WorkerThread
            //
            _WorkerThread.DoWork += Wj_Server_DoWork;
            _WorkerThread.RunWorkerCompleted += Wj_Server_RunWorkerCompleted;
            //
            // panelWorker
            //
            panelWorker.CanvasColor = System.Drawing.SystemColors.Control;
            panelWorker.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelWorker.Controls.Add(cboServer);
            panelWorker.Controls.Add(cboDb);
            panelWorker.DisabledBackColor = Color.Empty;
            panelWorker.Dock = System.Windows.Forms.DockStyle.Fill;
            panelWorker.Location = new System.Drawing.Point(0,0);
            panelWorker.Name = "panelWorker";
            panelWorker.Size = new System.Drawing.Size(207, 59);
            panelWorker.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelWorker.Style.BackColor1.Alpha = 0;
            panelWorker.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            panelWorker.Style.BackColor2.Alpha = 0;
            panelWorker.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            panelWorker.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelWorker.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelWorker.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            panelWorker.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelWorker.Style.GradientAngle = 90;
            panelWorker.TabIndex = 7;
            //
            // DBChooserControlEx
            //
            this.Controls.Add(panelWorker);
            this.Name = "DBChooserControl";
            this.Size = new System.Drawing.Size(207, 59);
            panelWorker.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
    }
}
