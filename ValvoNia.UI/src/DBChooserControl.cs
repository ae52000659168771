/*
 * A WinForms user control lets the user pick a SQL Server instance and then a database on it,
 * filling two combo boxes from a background worker. Choosing the last entry of the server list
 * starts a worker job that lists instances, with a registry fallback; the completion handler turns
 * the rows into ServerInstance entries flagged as local and version-allowed. Choosing the search
 * entry of the database list starts a second job that opens master with the stored login, reads
 * the "Databases" schema and drops system names. A lock flag disables both combos while a job
 * runs, and the shared _currentJob tells the completion handler which list to rebuild. Hosts may
 * seed both lists with InitialValues and listen to ValueChanged, OnNewDatabaseAsked and
 * OnRestoreDatabaseAsked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.Wmi;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace ValvoNia.UI
{
    public partial class DBChooserControl : SpUserControl
    {
        /// <summary>
        /// Raised when the user picks the entry tagged -2 in the database list; that entry is only
        /// added while a handler is attached and AllowNewDb is true.
        /// </summary>
        public event NewDatabaseAskedEvent OnNewDatabaseAsked;

        /// <summary>
        /// Raised for the entry tagged -3, under the same two conditions as OnNewDatabaseAsked.
        /// </summary>
        public event RestoreDatabaseAskedEvent OnRestoreDatabaseAsked;

        /// <summary>
        /// Raised after every refill of either list and after each committed selection that is not
        /// a search, new or restore entry, so hosts can re-read ServerName and DatabaseName.
        /// </summary>
        public event ValueChangedEvent ValueChanged;

        /// <summary>
        /// Service name for Sql server
        /// </summary>
        static string _serviceName = @"SQLBrowser";

        // The setup tables of the chosen database and the prefix of their columns. The commit does
        // not hold them: the names are chosen here (the schema is the one the setup scripts use).
        public const string PrefixObjTBL = "DB";
        public const string TBLsettings = "Local_SDS2.tblSettings";
        public const string TBLusers = "Local_SDS2.tblUsers";

        // The schema column of the database names and the names skipped, as DBChooserControlEx reads them.
        const string LA = "database_name";
        /// <summary>
        /// Split on commas when each database name is checked, so a name must equal one of the
        /// entries exactly and with the same case; "Master" would be kept.
        /// </summary>
        const string Windows = "master,model,msdb,tempdb";
        /// <summary>
        /// Matched with StartsWith, so any name beginning with it, such as "ReportServerTempDB", is
        /// skipped as well as the exact name.
        /// </summary>
        const string SYSTEM = "ReportServer";

        /// <summary>
        /// Internal job definition
        /// </summary>
        private enum _Job
        {
            /// <summary>
            /// State outside a job, set after each completion; passing it as the worker argument
            /// only writes a log line.
            /// </summary>
            wjIdle,
            /// <summary>
            /// Instance listing job; while it runs RefreshAllList will not start another one.
            /// </summary>
            wjServer,
            /// <summary>
            /// Database listing job for the server cached in _serverName; RefreshAllList asks it to
            /// cancel and waits before starting a server job.
            /// </summary>
            wjBase,
        }

        /// <summary>
        /// Smallest major version number accepted, checked both against the Version column of
        /// listed instances and against the live server in InitialValues; for example 14.x passes
        /// and 13.x does not.
        /// </summary>
        public const int MinVersion = 14;

        /// <summary>
        /// Designer container, disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer _components = null;
        private SpComboBox cmbDatabase;
        private SpComboBox cmbServer;
        /// <summary>
        /// Runs both jobs off the UI thread; its DoWork and RunWorkerCompleted handlers are wired
        /// in InitializeComponent.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private PanelEx panelEx;

        private string _userName;
        /// <summary>
        /// SQL login used by GetDatabasesList and by the two-argument InitialValues; a null value
        /// is sent as an empty user ID.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _passWord;
        /// <summary>
        /// Password paired with UserName in both connection strings; it is written as "***" when a
        /// failure is logged.
        /// </summary>
        public string PassWord
        {
            get { return _passWord; }
            set { _passWord = value; }
        }

        private string _serverName;
        /// <summary>
        /// Reading it copies the server combo text into _serverName, so the read also changes which
        /// server the next database job connects to.
        /// </summary>
        public string ServerName
        {
            get
            {
                _serverName = cmbServer.Text;
                return _serverName;
            }
        }
        private string _databaseName;
        /// <summary>
        /// The getter refreshes the cache from the combo text; the setter compares against that
        /// cache, so a value equal to the last cached name leaves the combo untouched even if its
        /// text has changed since.
        /// </summary>
        public string DatabaseName
        {
            get
            {
                _databaseName = cmbDatabase.Text;
                return _databaseName;
            }
            set
            {
                if (_databaseName != value)
                {
                    _databaseName = value;
                    cmbDatabase.Text = _databaseName;
                }
            }
        }

        /// <summary>
        /// True only when the selected server item carries a ServerInstance tag flagged local; the
        /// search entry and typed text have no tag and give false.
        /// </summary>
        public bool IsLocalDB
        {
            get
            {
                var comboItem = cmbServer.SelectedItem as ComboItem;
                var was = comboItem?.Tag as ServerInstance;
                return was != null && was.IsLocal;
            }
        }

        /// <summary>
        /// Same lookup as IsLocalDB but reads the flag derived from MinVersion; with nothing
        /// selected it is false.
        /// </summary>
        public bool IsAllowed
        {
            get
            {
                var comboItem = cmbServer.SelectedItem as ComboItem;
                var was = comboItem?.Tag as ServerInstance;
                return was != null && was.IsVersionAllowed;
            }
        }

        /// <summary>
        /// Set if it is possible to propose new database in the drop down list
        /// </summary> 
        private bool _allowNewDb = false;

        /// <summary>
        /// Gates both the new and the restore entries, once in AddDataBaseValues when the list is
        /// built and again in OnDataBaseSelectionChanged when one is picked.
        /// </summary>
        public bool AllowNewDb
        {
            get { return _allowNewDb; }
            set { _allowNewDb = value; }
        }

        /// <summary>
        /// True if we are working, false if ready
        /// </summary>
        private bool _lock;

        /// <summary>
        /// Current job accomplished by background worker
        /// </summary>
        private _Job _currentJob;

        /// <summary>
        /// InitializeComponent builds the combos and wires their SelectionChangeCommitted handlers
        /// and the worker events; the lists stay empty until InitialValues or a search fills them.
        /// </summary>
        public DBChooserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set lock
        /// </summary>
        /// <param name="toLock"></param>
        void SetLock(bool toLock)
        {
            // Read by both refresh methods, which do nothing while it is set;
            // BackgroundWorkerRunWorkerCompleted clears it when a job ends.
            _lock = toLock;

            // Disabling the combos while a job runs keeps the user from committing another
            // selection against a list that is about to be replaced.
            cmbServer.Enabled = (!_lock);
            cmbDatabase.Enabled = (!_lock);
        }

        /// <summary>
        /// Call the background worker job with first the server instance
        /// </summary>
        void RefreshAllList()
        {
            // The whole request is skipped while a job holds the lock, so a second search click
            // during a listing is ignored.
            if (!_lock)
            {
                var run = true;

                Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_RefreshAllList______________________, Properties.Resources.DBChooserControl_RefreshAllList, "");

                // In the busy branch _currentJob decides whether a new server job may start: not
                // during a server listing, and only after stopping a database job.
                if (backgroundWorker.IsBusy)
                {
                    Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_RefreshAllList_Busy, Properties.Resources.DBChooserControl_RefreshAllList, "");

                    switch (_currentJob)
                    {
                        case _Job.wjIdle:
                            Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_RefreshAllList_Idle, Properties.Resources.DBChooserControl_RefreshAllList, "");
                            run = true;
                            break;

                        case _Job.wjServer:
                            Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_RefreshAllList_Locked, Properties.Resources.DBChooserControl_RefreshAllList, "");
                            run = false;
                            break;

                        case _Job.wjBase:
                            Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_RefreshAllList_Cancel, Properties.Resources.DBChooserControl_RefreshAllList, "");

                            // Cancellation is requested once, since CancelAsync is skipped while
                            // CancellationPending is already set, and the loop then keeps polling
                            // IsBusy until the worker reports it has stopped.
                            while (backgroundWorker.IsBusy)
                            {
                                if (!backgroundWorker.CancellationPending)
                                {
                                    backgroundWorker.CancelAsync();
                                }
                            }
                            run = true;
                            break;
                    }
                }
                else
                {
                    string _e = Properties.Resources.DBChooserControl_RefreshAllList_Idle;
                    Log.WriteLog(LogEventType.Debug, _e, Properties.Resources.DBChooserControl_RefreshAllList, "");
                }

                if (run)
                {
                    // Wait cursor on the parent; the completion handler sets it back to Arrow.
                    if (Parent != null)
                        Parent.Cursor = Cursors.WaitCursor;

                    Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_RefreshAllList_Call, Properties.Resources.DBChooserControl_RefreshAllList, "");
                    try
                    {
                        // The lock is taken before RunWorkerAsync so both combos are disabled
                        // before the worker thread starts.
                        SetLock(true);

                        // A server job always comes first here; when it completes the database
                        // list is emptied, so the user searches databases again for the chosen
                        // server.
                        backgroundWorker.RunWorkerAsync(_Job.wjServer);
                    }

                    catch (Exception e)
                    {
                        Log.WriteLog(e, Properties.Resources.BackgroundWorkerProblem, Properties.Resources.DBChooserControl_RefreshAllList, false);
                        cmbDatabase.Text = "";
                        cmbServer.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Refresh the DB list
        /// </summary>
        void RefreshDatabaseList()
        {
            // Same lock check as RefreshAllList; unlike it, a busy worker just turns this call
            // into a logged no-op.
            if (!_lock)
            {
                Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_RefreshDatabaseList______________________, Properties.Resources.DBChooserControl_RefreshDatabaseList, "");

                if (!backgroundWorker.IsBusy)
                {
                    Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_RefreshAllList_Idle, Properties.Resources.DBChooserControl_RefreshDatabaseList, "");

                    // GetDatabasesList reads _serverName on the worker thread, so the combo text
                    // is copied here on the UI thread before the job starts.
                    _serverName = cmbServer.Text;

                    Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_RefreshDatabaseList_Call, Properties.Resources.DBChooserControl_RefreshDatabaseList, "");
                    try
                    {
                        SetLock(true);
                        backgroundWorker.RunWorkerAsync(_Job.wjBase);
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog(e, Properties.Resources.BackgroundWorkerProblem, Properties.Resources.DBChooserControl_RefreshDatabaseList, false);
                        cmbDatabase.Text = "";
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_RefreshDatabaseList_Busy, Properties.Resources.DBChooserControl_RefreshDatabaseList, "");
                }
            }
        }

        /// <summary>
        /// The static way to get the actual instances on this machine and add an specific instance.
        /// </summary>
        /// <param name="serverName">Instance to add.</param>
        /// <returns>All instances of sql server (including the given one if given).</returns>
        public static DataTable GetServerList(string serverName = null)
        {
            // Public entry point that leaves the browser service alone; a given name is handed to
            // EnumAvailableSqlServers and also limits the registry fallback to that exact name.
            return GetInstancesList(false, serverName);
        }

        /// <summary>
        /// Get the actual instances on this machine, restart the browser service if asked and add an specific instance.
        /// </summary>
        /// <param name="checkService">True to check and start the browser service.</param>
        /// <param name="serverName">Instance to add.</param>
        /// <returns>All instances of sql server (including the given one if given).</returns>
        static DataTable GetInstancesList(bool checkService, string serverName = null)
        {
            // The table is built in up to three steps: optionally set up the browser service, list
            // instances with SMO, and, only when that returns no rows, read instance names from
            // the local registry.
            Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_GetInstancesList______________________, Properties.Resources.DBChooserControl_GetInstancesList, "");

            // functional test server
            if (checkService)
            {
                // WMI view of this machine's services; any failure in this step is logged and the
                // listing still goes ahead.
                var mc = new ManagedComputer();

                try
                {
                    var smoServMan = mc.Services[_serviceName];
                    if (smoServMan != null)
                    {
                        Log.WriteLog(LogEventType.Debug, Properties.Resources.BrowserSqlServer, Properties.Resources.DBChooserControl_GetInstancesList, "");

                        // The Auto start mode is saved with Alter, so the browser service is set
                        // to start on its own from then on, not only started now.
                        if (smoServMan.StartMode == Microsoft.SqlServer.Management.Smo.Wmi.ServiceStartMode.Auto)
                        {
                            Log.WriteLog(LogEventType.Debug, Properties.Resources.BrowserSqlServer_Change_OK, Properties.Resources.DBChooserControl_GetInstancesList, "");
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Debug, Properties.Resources.BrowserSqlServer_Change_Autostart_Disabled, Properties.Resources.DBChooserControl_GetInstancesList, "");
                            smoServMan.StartMode = Microsoft.SqlServer.Management.Smo.Wmi.ServiceStartMode.Auto;
                            smoServMan.Alter();
                        }

                        if (smoServMan.ServiceState == Microsoft.SqlServer.Management.Smo.Wmi.ServiceState.Running)
                        {
                            Log.WriteLog(LogEventType.Debug, Properties.Resources.BrowserSqlServer_Change_OK, Properties.Resources.DBChooserControl_GetInstancesList, "");
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Debug, Properties.Resources.BrowserSqlServer_Change_Start, Properties.Resources.DBChooserControl_GetInstancesList, "");
                            // The one-second pause gives the started service time before the
                            // listing; it blocks the worker thread, not the UI.
                            smoServMan.Start();
                            Thread.Sleep(1000);
                        }
                    }
                }

                catch (Exception e)
                {
                    Log.WriteLog(e, Properties.Resources.DBChooserControl_GetInstancesList_Problem, Properties.Resources.DBChooserControl_GetInstancesList, false);
                }

            } // functional test server

            // Get the whole list
            Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_GetInstancesList_Start, Properties.Resources.DBChooserControl_GetInstancesList, "");

            DataTable current = null;

            if (serverName != null)
                current = SmoApplication.EnumAvailableSqlServers(serverName); // add existing instances
            else
                current = SmoApplication.EnumAvailableSqlServers(); // get the last value detected by the system

            Log.WriteLog(LogEventType.Debug, string.Format(Properties.Resources.DBChooserControl_GetInstancesList__0__Instance_s__found_with_SmoApplication_EnumAvailable, current.Rows.Count), Properties.Resources.DBChooserControl_GetInstancesList, "");

            // if no instance found, try to get it manually
            if (current != null)
            {
                // The registry fallback runs only when SMO found nothing, so SMO rows and registry
                // rows never end up in the same table.
                if (current.Rows.Count == 0)
                {
                    try
                    {
                        // On a 64-bit OS the 64-bit view is opened first and the Wow6432Node path
                        // is tried only when the native key is missing; a 32-bit OS tries the
                        // single path.
                        var al = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;

                        using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, al))
                        {
                            var regInstance = hklm.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL", false);
                            if (regInstance == null)
                            {
                                if (Environment.Is64BitOperatingSystem)
                                {
                                    regInstance = hklm.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Microsoft SQL Server\Instance Names\SQL", false);
                                }
                            }

                            if (regInstance != null)
                            using (regInstance)
                            {
                                // Each value name under the key is taken as an instance name and
                                // its row name is built as machine\instance, for example
                                // "HOST\INST".
                                var names = regInstance.GetValueNames();

                                // Manual add of the instances
                                for (var i = 0; i < names.Length; i++)
                                {
                                    var instanceName = names[i];
                                    var st = string.Format(@"{0}\{1}", Environment.MachineName, instanceName);
                                    // With a serverName given, only the instance whose full
                                    // machine\instance text equals it exactly is added, so a
                                    // different case or the bare machine name adds nothing.
                                    if (serverName != null)
                                    {
                                        if (serverName != st)
                                        {
                                            continue;
                                        }
                                    }
                                    // The new row reuses the schema of the SMO table, and IsLocal
                                    // is stored as the text "True", which the completion handler
                                    // compares in lower case.
                                    var newPollRow = current.NewRow();
                                    newPollRow[@"IsClustered"] = bool.FalseString;
                                    newPollRow[@"IsLocal"] = bool.TrueString;
                                    newPollRow[@"Server"] = Environment.MachineName;
                                    newPollRow[@"Instance"] = instanceName;
                                    newPollRow[@"Name"] = st;
                                    current.Rows.Add(newPollRow);
                                }
                            }
                        }

                        Log.WriteLog(LogEventType.Debug, string.Format(Properties.Resources.DBChooserControl_GetInstancesList_Found, current.Rows.Count), Properties.Resources.DBChooserControl_GetInstancesList, "");
                    }

                    catch (Exception e)
                    {
                        Log.WriteLog(e, Properties.Resources.DBChooserControl_GetInstancesList_Problem, Properties.Resources.DBChooserControl_GetInstancesList, false);
                    }
                }
            }
            // The result is the SMO table as returned, the same table with registry rows added, or
            // an empty table when neither source finds an instance.
            return current;
        }


        /// <summary>
        /// Build databases list for the selected instance
        /// </summary>
        /// <returns></returns>
        DataTable GetDatabasesList()
        {
            // Runs on the worker thread and uses the cached _serverName, _userName and _passWord
            // rather than the combos.
            Log.WriteLog(LogEventType.Debug, string.Format(Properties.Resources.DBChooserControl_GetDatabasesList__________with___0, _serverName), Properties.Resources.DBChooserControl_GetDatabasesList, "");

            // SQL authentication with the stored login against master; null parts become empty
            // strings, so with no UserName set the login is an empty user ID.
            var connectionString = new SqlConnectionStringBuilder
            {
                DataSource = _serverName ?? "",
                UserID = _userName ?? "",
                Password = _passWord ?? "",
                InitialCatalog = "master"
            };
            var conn = new SqlConnection(connectionString.ConnectionString);

            try
            {
                conn.Open();

                // The "Databases" schema collection gives one row per database; its database_name
                // column is what the completion handler reads through LA.
                var res = conn.GetSchema("Databases");

                if (res != null)
                {
                    Log.WriteLog(LogEventType.Debug, string.Format(Properties.Resources.DBChooserControl_GetDatabasesList__0__Database_s__Query_s_ok_on__1__, res.Rows.Count, _serverName), Properties.Resources.DBChooserControl_GetDatabasesList, "");
                }
                else
                {
                    Log.WriteLog(LogEventType.Debug, string.Format(Properties.Resources.DBChooserControl_GetDatabasesList_No_Database_found_on__0__, _serverName), Properties.Resources.DBChooserControl_GetDatabasesList, "");
                }

                conn.Close();

                // Close runs before returning and Dispose runs in finally, so the connection is
                // released on the success path and the failure path.
                return res;
            }
            catch (Exception e)
            {
                // Any connection or query failure is logged with the password masked and turns
                // into a null result, which the completion handler shows as a list of action
                // entries only.
                Log.WriteLog(e, string.Format(Properties.Resources.DBChooserControl_GetDatabasesList_Problem_with_Instance__0___Database__1___User__2___Pass__3_, _serverName, _databaseName, _userName, "***"), Properties.Resources.DBChooserControl_GetDatabasesList, false);
            }
            finally
            {
                conn.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Background worker job
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_BackgroundWorkerDoWork________t, Properties.Resources.DBChooserControl_BackgroundWorkerDoWork, "");

            try
            {
                var sw = new Stopwatch();

                sw.Reset();
                sw.Start();

                // The job comes from the RunWorkerAsync argument and is stored in _currentJob from
                // the worker thread; the completion handler on the UI thread reads it to know
                // which list e.Result holds.
                var job = (_Job)e.Argument;
                _currentJob = job;

                // Only this job passes true, so the browser service is set up only on a search
                // from the control, never through GetServerList.
                if (job == _Job.wjServer)
                {
                    // only server
                    e.Result = GetInstancesList(true);
                }
                else
                {
                    if (job == _Job.wjBase)
                    {
                        e.Result = GetDatabasesList();
                    }
                    else
                    {
                        // load server and db with no thread
                        Log.WriteLog(LogEventType.Verbose, Properties.Resources.DBChooserControl_BackgroundWorkerDoWork_6__No_Thread, Properties.Resources.DBChooserControl_BackgroundWorkerDoWork, "");
                    }
                }

                // stop
                sw.Stop();

                Log.WriteLog(LogEventType.Debug, string.Format(Properties.Resources.DBChooserControl_BackgroundWorkerDoWork_7__Elapsed_Time__0_, sw.ElapsedMilliseconds), Properties.Resources.DBChooserControl_BackgroundWorkerDoWork, "");
            }

            catch (Exception ex)
            {
                Log.WriteLog(ex, Properties.Resources.DBChooserControl_BackgroundWorkerDoWork_BackgroundWorkerProblem, Properties.Resources.DBChooserControl_BackgroundWorkerDoWork, false);
                throw;
            }
        }

        /// <summary>
        /// Background worker finish work
        /// </summary>
        void BackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A fault inside DoWork is logged there and passed on, so it arrives here in Error
            // and is handled by the fallback branch below.
            if ((e.Error == null) && !(e.Cancelled))
            {
                // On success the job decides the rebuild: a server job replaces the server list
                // and empties the database list, a database job replaces only the database list.
                if (_currentJob == _Job.wjServer)
                {
                    Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Start, Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted, "");

                    var dt = e.Result as DataTable;

                    var serverList = new ServerList();

                    if (dt != null)
                    {
                        foreach (DataRow drName in dt.Rows)
                        {
                            var serverName = "";
                            // For example, Server "HOST" with InstanceName "INST" gives
                            // "HOST\INST", while an empty InstanceName gives just "HOST".
                            if ((drName[@"InstanceName"] != null) && (drName[@"InstanceName"].ToString().Length > 0))
                            {
                                serverName = String.Format(@"{0}\{1}", drName[@"Server"], drName[@"InstanceName"]);
                            }
                            else
                            {
                                serverName = String.Format(@"{0}", drName[@"Server"]);
                            }
                            Log.WriteLog(LogEventType.Debug, string.Format(Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Found, serverName), Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted, "");

                            // IsLocal is compared as trimmed lower-case text, so "True" and "true"
                            // both count and any other value, including an empty cell, gives
                            // false.
                            bool isLocal = (drName[@"IsLocal"].ToString().Trim().ToLower() == @"true");
                            bool isAllowed = false;

                            try
                            {
                                // A missing or malformed Version text throws here and lands in the
                                // catch; "" fails, while "14.0.1000.169" parses with Major 14.
                                Version v = new Version(drName[@"Version"].ToString());
                                // Only a version whose major number is at least MinVersion (14)
                                // counts as usable, the same threshold InitialValues uses.
                                if (v.Major >= MinVersion)
                                {
                                    isAllowed = true;
                                }
                            }

                            catch
                            {
                                isAllowed = false;
                            }

                            serverList.Add(
                                new ServerInstance()
                                {
                                    ServerName = serverName,
                                    IsLocal = isLocal,
                                    IsVersionAllowed = isAllowed
                                });
                        }
                    }

                    // The order comes from ServerList, and AddServerValues puts the first server
                    // after sorting into the combo text.
                    serverList.Sort();

                    AddServerValues(serverList);

                    // The database list is reset to its action entries, since the names it held
                    // belonged to the previous server.
                    AddDataBaseValues(new List<string>());

                    if (Parent != null)
                        Parent.Cursor = Cursors.Arrow;
                }
                else
                {
                    if (_currentJob == _Job.wjBase)
                    {
                        Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Step_1, Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted, "");

                        var dt = e.Result as DataTable;
                        var serverList = new List<string>();

                        // add all databases found in the list
                        if (dt != null)
                        {
                            foreach (DataRow drName in dt.Rows)
                            {
                                // Each schema row is read through the column named by LA; a name
                                // is kept only when it is none of the names listed in Windows and
                                // it does not start with SYSTEM, and every other row is logged and
                                // skipped.
                                var luName = drName[LA].ToString();

                                // For example, with the names "master", "Sales" and
                                // "ReportServerTempDB", only "Sales" is added.
                                if (!Windows.Split(',').Contains(luName) && !luName.StartsWith(SYSTEM))
                                {
                                    Log.WriteLog(LogEventType.Debug, string.Format(Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Found, luName), Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted, "");
                                    serverList.Add(luName);
                                }
                                else
                                {
                                    Log.WriteLog(LogEventType.Debug, string.Format(Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Skip, luName), Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted, "");
                                }
                            }
                        }

                        // Sorted with the default string comparer before filling, so the
                        // alphabetically first name becomes the combo text.
                        serverList.Sort();

                        AddDataBaseValues(serverList);
                    }
                }
            }
            else
            {
                // On error or cancellation the lists are rebuilt from the cached _serverName and
                // _databaseName as single entries, the server marked allowed and not local, so the
                // previous choice stays visible.
                if (_currentJob == _Job.wjServer)
                {
                    Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted______________________, Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted, "");
                    AddDataBaseValues(new List<string> { _databaseName });
                    AddServerValues(new ServerList { new ServerInstance { ServerName = _serverName, IsLocal = false, IsVersionAllowed = true } });
                }
                else
                {
                    if (_currentJob == _Job.wjBase)
                    {
                        Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted_List_Base_End, Properties.Resources.DBChooserControl_BackgroundWorkerRunWorkerCompleted, "");
                        AddDataBaseValues(new List<string> { _databaseName });
                    }
                }

                if (Parent != null)
                    Parent.Cursor = Cursors.Arrow;
            }

            // The lock release and the idle state are applied after every job, whether it
            // succeeded or not.
            SetLock(false);

            _currentJob = _Job.wjIdle;
        }

        /// <summary>
        /// On database selection changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDataBaseSelectionChanged(object sender, EventArgs e)
        {
            // Database names are added as plain strings, so only the action entries are
            // ComboItems; their int tags pick the action: -1 search, -2 new, -3 restore.
            var index = ((ComboBoxEx)sender).SelectedIndex;

            if (((ComboBoxEx)sender).Items[index] is ComboItem)
            {
                var comboItem = ((ComboBoxEx)sender).Items[index] as ComboItem;
                var valueItem = comboItem?.Tag as int?;

                // A ComboItem whose Tag is not an int gives null here and falls to default, which
                // raises ValueChanged.
                switch (valueItem)
                {
                    case -1:
                        Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_OnDataBaseSelectionChanged__Search_action, Properties.Resources.DBChooserControl_OnDataBaseSelectionChanged, "");
                        RefreshDatabaseList();
                        break;
                    case -2:
                        // AllowNewDb is checked again because it may have changed since the list
                        // was built.
                        if ((OnNewDatabaseAsked != null) && _allowNewDb)
                            OnNewDatabaseAsked(this, new EventArgs());
                        break;
                    case -3:
                        if ((OnRestoreDatabaseAsked != null) && _allowNewDb)
                            OnRestoreDatabaseAsked(this, new EventArgs());
                        break;
                    default:
                        if (ValueChanged != null)
                            ValueChanged(this, new EventArgs());
                        break;
                }
            }
            else
            {
                if (ValueChanged != null)
                    ValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// On server selection changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnServerSelectionChanged(object sender, EventArgs e)
        {
            // AddServerValues always appends the search entry last, so index Count - 1 means a
            // search and starts a full refresh instead of a selection.
            var cbx = (sender as ComboBoxEx);
            var index = (sender is ComboBoxEx) ? cbx.SelectedIndex : -1;

            var comboItem = ((sender is ComboBoxEx) ? cbx.Items[index] : null) as ComboItem;
            var was = comboItem?.Tag as ServerInstance;

            if (index == cmbServer.Items.Count - 1)
            {
                Log.WriteLog(LogEventType.Debug, Properties.Resources.DBChooserControl_OnServerSelectionChanged__Search_Server_action, Properties.Resources.DBChooserControl_OnServerSelectionChanged, "");
                RefreshAllList();
                return;
            }

            // Only a tagged, version-allowed server is kept; a struck-out server or an untagged
            // item falls through and has its selection cleared before ValueChanged fires.
            if (was != null)
            {
                if (was.IsVersionAllowed)
                {
                    // The trimmed text is cached for the next database job.
                    _serverName = cmbServer.Text.Trim();
                    Log.WriteLog(LogEventType.Debug, string.Format(Properties.Resources.DBChooserControl_OnServerSelectionChanged__Change_serveur__0__, _serverName), Properties.Resources.DBChooserControl_OnServerSelectionChanged, "");

                    if (ValueChanged != null)
                        ValueChanged(this, new EventArgs());
                    return;

                }
            }

            cmbServer.SelectedIndex = -1;

            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        /// <summary>
        /// Disposes the designer container when disposing, then the base control, then the worker.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);

            backgroundWorker.Dispose();
        }

        /// <summary>
        /// Rebuilds the database list from the given names plus the action entries; the commit
        /// handler is detached while it does so, so none of these changes run
        /// OnDataBaseSelectionChanged, and it is attached again at the end.
        /// </summary>
        void AddDataBaseValues(List<string> list)
        {
            /* clear values */

            cmbDatabase.SelectionChangeCommitted -= OnDataBaseSelectionChanged;
            cmbDatabase.DropDownWidth = 350;

            cmbDatabase.Items.Clear();

            /* fill values */

            foreach (var o in list)
            {
                // Names go in as plain strings, so OnDataBaseSelectionChanged treats them as
                // ordinary choices.
                cmbDatabase.Items.Add(o);
            }

            // add new database skop sign
            if (OnNewDatabaseAsked != null)
            {
                if (_allowNewDb)
                {
                    var _newBase = new ComboItem(Properties.Resources.NewDatabase);
                    _newBase.Tag = -2;
                    _newBase.FontStyle = FontStyle.Italic;
                    cmbDatabase.Items.Add(_newBase);
                }
            }

            // add restore a database skop sign
            if (OnRestoreDatabaseAsked != null)
            {
                if (_allowNewDb)
                {
                    var _newBase = new ComboItem(@"Importer une base de données");
                    _newBase.Tag = -3;
                    _newBase.FontStyle = FontStyle.Italic;
                    cmbDatabase.Items.Add(_newBase);
                }
            }

            // The search entry is added on every refill, after any new and restore entries, so
            // even an empty list offers a way to query the server.
            var _search = new ComboItem(Properties.Resources.Search);
            _search.Tag = -1;
            _search.FontStyle = FontStyle.Italic;
            cmbDatabase.Items.Add(_search);

            // The first name becomes the combo text; an empty list clears the text, as after a
            // server change.
            if (list.Count > 0)
            {
                cmbDatabase.Text = list[0];
            }
            else
            {
                cmbDatabase.Text = "";
            }

            // ValueChanged fires once per refill, while the commit handler is still detached.
            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());

            cmbDatabase.SelectionChangeCommitted += OnDataBaseSelectionChanged;
        }

        /// <summary>
        /// Add current server as value selection and all others
        /// </summary>
        /// <param name="list"></param>
        void AddServerValues(ServerList list)
        {
            /* clear values */

            cmbServer.SelectionChangeCommitted -= OnServerSelectionChanged;
            // OnServerSelectionChanged is detached while the items are replaced, and the search
            // entry is appended last, the position that handler tests for.
            cmbServer.DropDownWidth = 350;

            cmbServer.Items.Clear();

            if (list.Count > 0)
            {
                // others
                foreach (var si in list)
                {
                    var newItem = new ComboItem(si.ServerName);

                    // Local instances are bold; a disallowed one has strikeout added with OR, so a
                    // local disallowed server shows bold, struck out and gray.
                    if (si.IsLocal)
                    {
                        newItem.FontStyle = FontStyle.Bold;
                    }

                    if (!si.IsVersionAllowed)
                    {
                        newItem.FontStyle = newItem.FontStyle | FontStyle.Strikeout;
                        newItem.ForeColor = SystemColors.GrayText;
                    }

                    // The ServerInstance stays on the item as its Tag, which IsLocalDB, IsAllowed
                    // and OnServerSelectionChanged read back.
                    newItem.Tag = si;

                    cmbServer.Items.Add(newItem);
                }
            }

            // The search entry has no Tag, so IsLocalDB and IsAllowed give false while it is
            // selected.
            var _search = new ComboItem(Properties.Resources.Search);
            _search.FontStyle = FontStyle.Italic;
            cmbServer.Items.Add(_search);

            if (list.Count > 0)
            {
                // The first server becomes the shown text; an empty list leaves the text blank.
                cmbServer.Text = list.First().ServerName;
            }
            else
            {
                cmbServer.Text = "";
            }

            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());

            cmbServer.SelectionChangeCommitted += OnServerSelectionChanged;
        }

        /// <summary>
        /// Gives keyboard focus to the database combo.
        /// </summary>
        public void FocusDataBase()
        {
            cmbDatabase.Focus();
        }

        /// <summary>
        /// Utility fonction to set the initial values for each server part
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="srvName"></param>
        /// <param name="srvLoc"></param>
        /// <param name="versionValid"></param>
        public void InitialValues(string dbName, string srvName, bool srvLoc, bool versionValid)
        {
            // The database list is filled before the server list, each with one entry, so both
            // combos show the given names without any query; the version flag decides whether the
            // server is shown struck out.
            AddDataBaseValues(new List<string> { dbName });

            AddServerValues(new ServerList { new ServerInstance { ServerName = srvName, IsLocal = srvLoc, IsVersionAllowed = versionValid } });
        }

        /// <summary>
        /// Utility function to set up values as is
        /// Get version information from server and database names
        /// Call default InitialValues function to set server and database chooser control
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="srvName"></param>
        public void InitialValues(string dbName, string srvName)
        {
            // srvLoc stays false in this overload, so a server seeded this way is not shown bold.
            var srvLoc = false;

            var versionValid = false;

            try
            {
                // Connects with the stored login straight to dbName, so a database that cannot be
                // opened with that login makes the check fail.
                var connectionString = new SqlConnectionStringBuilder
                {
                    DataSource = srvName ?? "",
                    UserID = _userName ?? "",
                    Password = _passWord ?? "",
                    InitialCatalog = dbName ?? ""
                };

                // The SMO connection is built on a Microsoft.Data.SqlClient connection, while
                // GetDatabasesList uses System.Data.SqlClient.
                var connex = new Microsoft.SqlServer.Management.Common.ServerConnection(new Microsoft.Data.SqlClient.SqlConnection(connectionString.ConnectionString));

                var svr = new Server(connex);

                // Reading Information.Version queries the server; a server at major 15 passes, and
                // one at 13 leaves versionValid false.
                if (svr.Information.Version.Major >= MinVersion)
                {
                    versionValid = true;
                }
            }

            catch
            {
            }

            // Any failure above is swallowed, so an unreachable server is still seeded, only
            // flagged as not allowed.
            InitialValues(dbName, srvName, srvLoc, versionValid);
        }

        /// <summary>
        /// Designer layout: the server combo sits above the database combo at the same width, with
        /// tab order 5 then 6, inside a docked panel; the combo commit handlers and both worker
        /// events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbDatabase = new SpComboBox();
            this.cmbServer = new SpComboBox();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.panelEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbDatabase
            // 
            this.cmbDatabase.DisplayMember = "Text";
            this.cmbDatabase.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDatabase.FormattingEnabled = true;
            this.cmbDatabase.ItemHeight = 14;
            this.cmbDatabase.Location = new System.Drawing.Point(3, 35);
            this.cmbDatabase.Name = "cmbDatabase";
            this.cmbDatabase.Size = new System.Drawing.Size(197, 20);
            this.cmbDatabase.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbDatabase.TabIndex = 6;
            this.cmbDatabase.SelectionChangeCommitted += new System.EventHandler(this.OnDataBaseSelectionChanged);
            // 
            // cmbServer
            // 
            this.cmbServer.DisplayMember = "Text";
            this.cmbServer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbServer.FormattingEnabled = true;
            this.cmbServer.ItemHeight = 14;
            this.cmbServer.Location = new System.Drawing.Point(3, 3);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new System.Drawing.Size(197, 20);
            this.cmbServer.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbServer.TabIndex = 5;
            this.cmbServer.SelectionChangeCommitted += new System.EventHandler(this.OnServerSelectionChanged);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerDoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerRunWorkerCompleted);
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.cmbServer);
            this.panelEx.Controls.Add(this.cmbDatabase);
            this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx.Location = new System.Drawing.Point(0, 0);
            this.panelEx.Name = "panelEx";
            this.panelEx.Size = new System.Drawing.Size(207, 59);
            this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx.Style.BackColor1.Alpha = 0;
            this.panelEx.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx.Style.BackColor2.Alpha = 0;
            this.panelEx.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            this.panelEx.TabIndex = 7;
            // 
            // DBChooserControl
            // 
            this.Controls.Add(this.panelEx);
            this.Name = "DBChooserControl";
            this.Size = new System.Drawing.Size(207, 59);
            this.panelEx.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
