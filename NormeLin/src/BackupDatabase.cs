/*
 * Runs a SQL Server backup of a database to a disk file over the main open connection, then
 * optionally verifies it and backs up the transaction log. Callers set the properties and call
 * Start, which blocks until the work is done, and may call Cancel meanwhile. Progress and server
 * messages come back through the ProgressChanged and InfoDatabase events. While Start runs, server
 * messages go to Connection_InfoMessage, which counts progress messages and keeps the first
 * unexpected one in a shared field. Start throws that message as an exception after it unhooks the
 * handler.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using ValvoNia.Base.Tools;

namespace NormeLin
{
    public class BackupDatabase
    {
        /// <summary>
        /// Nom du fichier par défaut pour les backups SQL Server
        /// </summary>
        public const string DefaultBackupFileName = "CyraBex.BAK";

        /// <summary>
        /// Empty by default; Start then takes the root parameter database name and stores it here,
        /// so the property shows the name that was used.
        /// </summary>
        public string DatabaseName
        {
            get { return _DatabaseName; }
            set { _DatabaseName = value; }
        }
        private string _DatabaseName = string.Empty;

        /// <summary>
        /// Empty by default; Start then stores a fixed file name in the configured backup folder
        /// here, so later runs on the same instance reuse that path.
        /// </summary>
        public string FileBakName
        {
            get { return _FileBakName; }
            set { _FileBakName = value; }
        }
        private string _FileBakName = string.Empty;


        /// <summary>
        /// Fichier de log (ldf)
        /// </summary>
        public string LogFileBakName { get; set; }

        /// <summary>
        /// Check backup at the end of the operation
        /// </summary>
        public bool CheckBackup
        {
            get { return _CheckBackup; }
            set { _CheckBackup = value; }
        }
        private bool _CheckBackup = false;

        /// <summary>
        /// Create new backup file
        /// </summary>
        public bool Init
        {
            get { return _Init; }
            set { _Init = value; }
        }
        /// <summary>
        /// When false, Start drops its own WITH options (NOFORMAT, INIT, STATS = 10) and uses the
        /// copy backup command text instead.
        /// </summary>
        private bool _Init = true;

        /// <summary>
        /// Skip backup
        /// </summary>
        public bool Skip
        {
            get { return _Skip; }
            set { _Skip = value; }
        }
        /// <summary>
        /// Only matters while IncludeFileStream is true: Skip false then gives NOSKIP, and every
        /// other combination gives SKIP.
        /// </summary>
        private bool _Skip = false;

        /// <summary>
        /// Copy only - does not affect database backup scheme
        /// </summary>
        public bool CopyOnly
        {
            get { return _CopyOnly; }
            set { _CopyOnly = value; }
        }
        /// <summary>
        /// Even when this is false, COPY_ONLY is still added whenever IncludeFileStream is false.
        /// </summary>
        private bool _CopyOnly = false;

        /// <summary>
        /// <para>The FILESTREAM file group in the database is backed up, by specifying the option FILESTREAM(NON_TRANSACTIONAL_ACCESS = ON) in your back command,</para>
        /// <para> then, not only your non-transactional data will be backed up, the Transaction Log for the whole database will be backed up as well.</para>
        /// </summary>
        public bool IncludeFileStream
        {
            get { return _IncludeFileStream; }
            set { _IncludeFileStream = value; }
        }
        /// <summary>
        /// False moves Start onto another path: the copy command with COPY_ONLY, a STANDBY clause,
        /// SKIP, and a recovery switch to FULL before the backup and back to SIMPLE after it.
        /// </summary>
        private bool _IncludeFileStream = true;

        /// <summary>
        /// Custom Event
        /// </summary>
        public event InfoDatabaseEventHandler InfoDatabase;
        /// <summary>
        /// Holds whichever command Start is running at the moment, so Cancel can reach it; it is
        /// null before a run and again after the finally block disposes it.
        /// </summary>
        private SqlCommand _backupCommand = null;

        /// <summary>
        /// Set by the message handler to the first unexpected server message of a run; Start clears
        /// it at the start and throws it at the end.
        /// </summary>
        private Exception _internalException = null;

        /// <summary>
        /// Counts progress messages; it is reset just before the backup command runs.
        /// </summary>
        private int _percentCounter = 0;

        public void Start()
        {
            // Clearing this keeps an error from an earlier run from being thrown again.
            _internalException = null;
            if (_FileBakName == string.Empty)
            {
                _FileBakName = ValvoNia.Base.Param.BackupFolder + @"\STEELSoft_Copy.BAK";
            }

            if (string.IsNullOrEmpty(_DatabaseName))
            {
                _DatabaseName = ValvoNia.Base.Variables.RootParameters.DatabaseName;
            }

            // If either name is still empty, or the connection is not a SqlConnection, nothing
            // runs and Start returns without error.
            if (_FileBakName != string.Empty && _DatabaseName != string.Empty)
            {
                // Removes any old file so that the existence wait below only passes for a file
                // this run writes; File.Delete does not throw when the file is absent.
                File.Delete(_FileBakName);

                if (ConnexionManager.PlmMain.GetOpenConnection() is SqlConnection connection)
                {
                    // With this flag set, server errors arrive as InfoMessage events rather than
                    // exceptions, so the handler decides which of them count as failures.
                    connection.FireInfoMessageEventOnUserErrors = true;
                    connection.InfoMessage += Connection_InfoMessage;
                    try
                    {

                        // Used inside N'...' literals, so each quote is doubled, e.g.
                        // D:\Bk\Daily'1.BAK gives Daily''1.
                        string backupName = Path.GetFileNameWithoutExtension(_FileBakName).Replace("'", "''");
                        string backupType = "WITH NOFORMAT, INIT, NAME = N'" + backupName + "-Full Database Backup', SKIP, NOREWIND, NOUNLOAD, STATS = 10";
                        if (!Init || !IncludeFileStream)
                        {
                            backupType = ConnectionManager.CopyBackupCommand;
                        }

                        string skip = "SKIP";
                        if (!Skip)
                        {
                            if (IncludeFileStream)
                            {
                                skip = "NOSKIP";
                            }
                        }
                        if (CopyOnly || !IncludeFileStream)
                        {
                            backupType += ", COPY_ONLY";
                        }

                        string commandText = ConnectionManager.BackupCommand;
                        if (CheckBackup)
                        {
                            // The added line reuses placeholder {1}, so the file that was just
                            // written is verified in the same command.
                            commandText +=
                                Environment.NewLine + @"RESTORE VERIFYONLY FROM DISK = N'{1}'" + Environment.NewLine;
                        }

                        try
                        {
                            // Recovery is switched to FULL before the backup and back to SIMPLE
                            // after it. The SIMPLE step runs even if the backup fails.
                            if (!IncludeFileStream)
                            {
                                _backupCommand = ConnexionManager.PlmMain.GetCommand(@"USE [master] ALTER DATABASE [" + _DatabaseName.Replace("]", "]]") + "] SET RECOVERY FULL WITH NO_WAIT") as SqlCommand;
                                ConnexionManager.PlmMain.ExecDbCommandNonQuery(_backupCommand);
                            }

                            // The format arguments are, in order: {0} the name with ] doubled, {1}
                            // the path with ' doubled, {2} the backup name, {3} the WITH options,
                            // {4} SKIP or NOSKIP, {5} the literal 1, and {6} an empty string or a
                            // STANDBY clause.
                            _backupCommand = ConnexionManager.PlmMain.GetCommand(
                                string.Format(commandText,
                                _DatabaseName.Replace("]", "]]"),
                                _FileBakName.Replace("'", "''"),
                                backupName,
                                backupType,
                                skip,
                                1,
                                IncludeFileStream ? "" : @", STANDBY = N'C:\Program Files\Microsoft SQL Server\MSSQL15.MSSQLSERVER\MSSQL\Backup\undo.tuf'")) as SqlCommand;
                            {
                                // A timeout of 0 lets the backup run with no time limit, so Cancel
                                // is the only way to stop it early.
                                _backupCommand.CommandTimeout = 0;
                                _percentCounter = 0;
                                try
                                {
                                    ConnexionManager.PlmMain.ExecDbCommandNonQuery(_backupCommand);
                                }
                                finally
                                {
                                    // If the switch back to SIMPLE throws, that exception replaces
                                    // any exception from the backup itself.
                                    if (!IncludeFileStream)
                                    {
                                        _backupCommand = ConnexionManager.PlmMain.GetCommand(@"USE [master] ALTER DATABASE [" + _DatabaseName.Replace("]", "]]") + "] SET RECOVERY SIMPLE WITH NO_WAIT") as SqlCommand;
                                        ConnexionManager.PlmMain.ExecDbCommandNonQuery(_backupCommand);
                                    }
                                }
                            }


                        }
                        finally
                        {
                            // Nulling the field after disposal makes a late Cancel call do
                            // nothing.
                            if (_backupCommand != null)
                            {
                                _backupCommand.Dispose();
                                _backupCommand = null;
                            }
                        }
                        // The wait fails with FileNotFoundException after 5000 ms without the
                        // file; a server message caught by the handler becomes its inner
                        // exception.
                        if (!WaitUntilFileExist(_FileBakName, 5000))
                        {
                            throw new FileNotFoundException(_FileBakName, _internalException);
                        }

                        //backup log
                        if (!string.IsNullOrWhiteSpace(LogFileBakName))
                        {
                            DbCommand backupCmd = ConnexionManager.PlmMain.GetCommand(@"SELECT DATABASEPROPERTYEX(N'" + _DatabaseName.Replace("'", "''") + "', N'Recovery')");
                            try
                            {
                                // Only the recovery value FULL, after trimming and any casing,
                                // allows the log backup; every other value just logs a warning.
                                if ((ConnexionManager.PlmMain.ExecDbCommandScalar(backupCmd).ToTrimmedString()).ToUpperInvariant() == "FULL")
                                {
                                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.InformationLog, "backup log");
                                    DbCommand backupCmdLog = ConnexionManager.PlmMain.GetCommand(
                                        string.Format(@"BACKUP LOG [{0}] TO DISK = N'{1}' WITH NOFORMAT, NOINIT, NAME = N'SMC_LOG Transaction Log Backup', SKIP, REWIND, NOUNLOAD",
                                        _DatabaseName.Replace("]", "]]"),
                                        LogFileBakName.Replace("'", "''")));
                                    try
                                    {
                                        // The log backup uses NOINIT, so it appends to the log
                                        // file, and it has a 1000-second limit instead of none.
                                        backupCmdLog.CommandTimeout = 1000;
                                        ConnexionManager.PlmMain.ExecDbCommandNonQuery(backupCmdLog);
                                    }
                                    finally
                                    {
                                        if (backupCmdLog != null) ((IDisposable)backupCmdLog).Dispose();
                                    }
                                }
                                else
                                {
                                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.WarningLog, "Database is not in full recovery mode, skip de backup log command");
                                }
                            }
                            finally
                            {
                                if (backupCmd != null) ((IDisposable)backupCmd).Dispose();
                            }
                        }
                    }
                    finally
                    {
                        // The handler is removed and the flag reset even on failure, so later
                        // commands on this connection throw errors normally and no longer feed
                        // this instance.
                        connection.InfoMessage -= Connection_InfoMessage;
                        connection.FireInfoMessageEventOnUserErrors = false;
                    }
                }
            }
            // A stored server message is thrown only after cleanup, unless the file wait has
            // already thrown.
            if (_internalException != null)
            {
                throw _internalException;
            }
        }

        /// <summary>
        /// Has effect only while Start holds a command; before a run, or after the command is
        /// disposed, it does nothing.
        /// </summary>
        public void Cancel()
        {
            if (_backupCommand != null)
            {
                _backupCommand.Cancel();
            }
        }

        private void Connection_InfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            if (e.Message != null)
            {
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.DebugLog, e.Message);
            }



            // InfoDatabase is raised for every message, including those that are later ignored or
            // stored.
            OnInfoDatabase(e.Message);
            // Only the first entry of e.Errors is checked. Each message with number 3211 adds one
            // to the counter, and the counter value is what gets reported, so the third such
            // message reports 3.
            if (e.Errors.Count > 0 && e.Errors[0].Number == 3211)
            {
                _percentCounter++;
                OnProgressChanged(_percentCounter);
                return;
            }

            // Numbers 4035, 3014 and 3262 are left unrecorded; any other message, including one
            // with no Errors entries, may become the stored exception.
            if (e.Errors.Count > 0 && (e.Errors[0].Number == 4035 || e.Errors[0].Number == 3014))
            {
            }
            else
            {
                if (e.Errors.Count > 0 && (e.Errors[0].Number == 3262))
                {
                }
                else
                {
                    // Only the first unexpected message is kept; later ones are logged and raised,
                    // but not stored.
                    if (_internalException == null)
                    {
                        _internalException = new ApplicationException(e.Message);
                    }
                }
            }


        }

        /// <summary>
        /// Spins on File.Exists without sleeping and checks the elapsed time on each pass. It
        /// returns true as soon as the file is there, and false once more than timeOutMS
        /// milliseconds have passed.
        /// </summary>
        private bool WaitUntilFileExist(string fileName, int timeOutMS)
        {
            System.Diagnostics.Stopwatch sp = new System.Diagnostics.Stopwatch();
            sp.Start();

            while (!File.Exists(_FileBakName))
            {
                if (sp.ElapsedMilliseconds > timeOutMS)
                {
                    return false;
                }
            }

            sp.Stop();
            sp = null;
            return true;
        }

        protected virtual void OnProgressChanged(int progressPercent)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new ProgressChangedEventArgs(progressPercent, null));
            }
        }

        /// <summary>
        /// Event when progess is changed
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;

        protected virtual void OnInfoDatabase(string message)
        {
            if (InfoDatabase != null)
            {
                InfoDatabase(this, new InfoDatabaseArgs(message));
            }
        }

    }
}
