/*
 * Wraps one SQL Server login. The constructor builds a connection string aimed at master. Every
 * query method then opens its own SqlConnection from that string, pointed at a chosen database by
 * appending an Initial Catalog that overrides the master one. The query helpers catch exceptions,
 * print them to the console and signal failure through their return value (false, null, -1, an
 * empty string or the rows read so far). The backup, drop and restore methods build T-SQL text and
 * run it through ExecuteSQL against master; RestoreDataBase also calls GetDefaultServerDataPath,
 * DataBaseExist and DeleteDataBase before restoring and then adjusts the new database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;

using System.Security;
using System.Threading;
using ValvoNia.Base.Enums;

namespace NormeLin.BackupLight
{
    /// <summary>
    /// No connection stays open between calls: each method creates, opens and disposes its own, so
    /// the only state shared across calls is the connection string built once by the constructor.
    /// </summary>
    public class DatabaseUtil
    {
        #region Private Fields

        /// <summary>
        /// Name of the system database; the base connection string targets it, and the backup,
        /// drop, restore and database-list commands run in it.
        /// </summary>
        private const string masterName = "master";
        /// <summary>
        /// Holds the login and password as given; every other connection string in the class is
        /// this one with extra keywords appended after it.
        /// </summary>
        private readonly string ConnectionStringMaster;
        private readonly string currentServerName;
        #endregion
        /// <summary>
        /// Public extension text, written without a leading dot.
        /// </summary>
        public const string backupLightExtension = "spdup";


        #region Constructors

        /// <summary>
        /// Only formats the string and makes no connection, so bad credentials or an unreachable
        /// server first show up in CheckConnectionString or in a query method. The Application Name
        /// joins the calling assembly's name text and the machine name in parentheses, so sessions
        /// from this code can be told apart on the server.
        /// </summary>
        public DatabaseUtil(string serverName, string login, string password)
        {
            ConnectionStringMaster = string.Format(
                "Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3};Application Name ={4}_({5})",
                serverName,
                masterName,
                login,
                password,
                Assembly.GetCallingAssembly().GetName()?.ToString(),
                Environment.MachineName
            );
            currentServerName = serverName;
        }

        #endregion

        /// <summary>
        /// Counts the rows in sys.sysprocesses whose dbid matches the named database; a count above
        /// zero means the database is in use. With forceClose, it takes one matching session id,
        /// issues KILL on it and reports false without counting again. On any exception the message
        /// is printed and the value computed so far is returned, so a failed Open reads as not in
        /// use.
        /// </summary>
        public bool IsDatabaseInUse(string dataBaseName, bool forceClose = false)
        {
            bool result = false;
            var con = new SqlConnection(ConnectionStringMaster);
            try
            {
                con.Open();
                if (con.State == ConnectionState.Open)
                {
                    var Command = con.CreateCommand();
                    Command.CommandText = "SELECT COUNT(dbid) FROM sys.sysprocesses WHERE dbid = DB_ID(@DBName)";
                    // Length 128 fits database names; for an unknown name DB_ID returns NULL, the
                    // comparison matches no row and the count is 0.
                    Command.Parameters.Add(new SqlParameter("@DBName", SqlDbType.NVarChar, 128) { Value = dataBaseName });
                    if (Convert.ToInt32(Command.ExecuteScalar()) > 0)
                        result = true;
                    else
                        result = false;
                    if (result && forceClose)
                    {
                        // TOP 1 without ORDER BY picks any one matching session, and only that
                        // session is ended.
                        Command.CommandText = "SELECT TOP 1 spid FROM sys.sysprocesses WHERE dbid = DB_ID(@DBName)";
                        var processId = Convert.ToInt32(Command.ExecuteScalar());
                        // KILL is given the integer id as formatted text rather than a bound
                        // parameter.
                        Command.CommandText = "KILL " + processId.ToString();
                        Command.ExecuteScalar();
                        result = false;
                    }
                    con.Close();
                    return result;
                }
            }
            catch (SqlException sqlException)
            {
                Console.WriteLine("Msg {0,8}, {1}", sqlException.Number, sqlException.Message);
            }
            catch (InvalidOperationException invalidOperationException)
            {
                Console.WriteLine("{0}", invalidOperationException.Message);
            }
            catch (Exception exception)
            {
                Console.WriteLine("{0}", exception.Message);
            }
            finally
            {               
                // The finally block runs on every path, including the return inside try, so the
                // connection is closed and disposed even when Open or the query throws; every
                // method below follows the same pattern.
                if (con.State != ConnectionState.Closed)
                {
                    con.Close();

                }
                con.Dispose();
            }

            return result;
        }

        /// <summary>
        /// sp_helpdb with no argument returns one row per database, and only its name column is
        /// kept. Because ExecuteQueryDataTable returns null both on failure and on zero rows,
        /// either case yields an empty array, never null.
        /// </summary>
        public string[] GetDataBaseList()
        {
            var databases = new List<string>();
            var databaseDataRows = ExecuteQueryDataTable(masterName, "EXEC sp_helpdb;", 0);
            if (databaseDataRows != null)
            {
                foreach (DataRow dr in databaseDataRows.Rows)
                {
                         databases.Add(dr["name"].ToString()); 
                }
            }
            return databases.ToArray();
        }

        /// <summary>
        /// Checks the stored login against master.
        /// </summary>
        public bool CheckConnectionString()
        {
            return CheckConnectionString(masterName);
        }

        /// <summary>
        /// Returns true only if Open succeeds for the given database; a missing database or
        /// rejected login throws, is printed and yields false.
        /// </summary>
        public bool CheckConnectionString(string dataBaseName)
        {
            bool result = false;
            // The second Initial Catalog takes effect because, when a keyword appears twice in a
            // connection string, the last value wins.
            var con = new SqlConnection(ConnectionStringMaster + ";Initial Catalog=" + dataBaseName + ";");
            try
            {
                con.Open();
                if (con.State == ConnectionState.Open)
                { result = true; }
                con.Close();
            }
            catch (SqlException sqlException)
            {
                Console.WriteLine("Msg {0,8}, {1}", sqlException.Number, sqlException.Message);
            }
            catch (InvalidOperationException invalidOperationException)
            {
                Console.WriteLine("{0}", invalidOperationException.Message);
            }
            catch (Exception exception)
            {
                Console.WriteLine("{0}", exception.Message);
            }
            finally
            {
                
                if (con.State != ConnectionState.Closed)
                {
                    con.Close();
                }
                con.Dispose();
                
            }

            return result;
        }
        
        /// <summary>
        /// Runs a non-query batch and returns true only when it finishes with no exception and with
        /// no message above severity 10 reaching the InfoMessage hook. The command is started
        /// asynchronously and polled, so the calling thread still blocks until it ends, while
        /// server messages such as restore progress can reach progressHandler. logAction receives a
        /// framed message only for a SqlException.
        /// </summary>
        public bool ExecuteSQL(string dataBaseName, string query, int timeout = 0, SqlInfoMessageEventHandler progressHandler = null, IEnumerable<SqlParameter> parameters = null, Action<LogEventType, string, string> logAction = null)
        {          
            bool result = false;
            var con = new SqlConnection(ConnectionStringMaster + ";Initial Catalog=" + dataBaseName + ";");
            try
            {
                // With a handler attached, errors of severity 16 and below are delivered as
                // InfoMessage events instead of being thrown; they are recorded here so the
                // command still counts as failed.
                con.FireInfoMessageEventOnUserErrors = (progressHandler != null);
                // Captured by the lambda below; SqlError.Class 10 and lower are informational, so
                // only higher classes mark the run as failed.
                bool userError = false;
                // Attached before the caller's handler, so it sees every message the caller sees;
                // both stay attached until the connection is disposed in finally.
                con.InfoMessage += (sender, args) => { foreach (SqlError error in args.Errors) if (error.Class > 10) userError = true; };
                if (progressHandler != null)
                    con.InfoMessage += progressHandler;
                con.Open();
                if (con.State == ConnectionState.Open)
                {
                    var Command = con.CreateCommand();
                    // A timeout of 0 means the command may run without a time limit, which long
                    // backups and restores need.
                    Command.CommandTimeout = timeout;
                    Command.CommandText = query;
                    if (parameters != null)
                        Command.Parameters.AddRange(parameters.ToArray());
                    IAsyncResult asynchResult = Command.BeginExecuteNonQuery();

                    // Each check sleeps 100 ms, so completion is noticed up to about 100 ms late.
                    while (!asynchResult.IsCompleted)
                    {             
                        Thread.Sleep(100);
                    }
                    //EndExecuteNonQuery to to end the BeginExec. Async method if not an exception will occur
                    Command.EndExecuteNonQuery(asynchResult);                    
                    con.Close();
                    // Without a progressHandler, user errors are thrown instead of delivered as
                    // messages, so userError stays false and the catch blocks decide the result.
                    result = !userError;
                }
            }
            catch (SqlException sqlException)
            {
                Console.WriteLine("Msg {0,8}, {1}", sqlException.Number, sqlException.Message);
                // Other exception types reach only the console. The third argument passed to
                // logAction is always empty here.
                if (logAction!=null)
                {
                    logAction(LogEventType.Error, "+-------------------------------------------------------------------------------------------+", "");
                    logAction(LogEventType.Error, "Msg exception on sql call: " + sqlException.Message , "");
                    logAction(LogEventType.Error, "+-------------------------------------------------------------------------------------------+", "");

                }
            }
            catch (InvalidOperationException invalidOperationException)
            {
                Console.WriteLine("{0}", invalidOperationException.Message);
            }
            catch (Exception exception)
            {
                Console.WriteLine("{0}", exception.Message);
            }
            finally
            {                
                if (con.State != ConnectionState.Closed)
                {
                    con.Close();
                }
                con.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Returns the first column of the first row as text and reports failure through error
        /// instead of the return value. With no rows ExecuteScalar returns null, so ToString
        /// throws; the bare catch turns that into error = true and an empty string. A SQL NULL
        /// comes back as DBNull, whose text is empty, with error left false.
        /// </summary>
        public string ExecuteQuery(string dataBaseName, string query, out bool error, int timeout = 0)
        {
            var result = "";
            
            error = false;
            var con = new SqlConnection(ConnectionStringMaster + ";Initial Catalog=" + dataBaseName + ";Application Name= SharpDevelop;");
            try
            {
                con.Open();
                if (con.State == ConnectionState.Open)
                {
                    var Command = con.CreateCommand();
                    Command.CommandTimeout = timeout;
                    Command.CommandText = query;
                    result = Command.ExecuteScalar().ToString();
                    con.Close();
                    return result;
                }
            }
            catch (SqlException sqlException)
            {
                error = true;
                Console.WriteLine("Msg {0,8}, {1}", sqlException.Number, dataBaseName + ": " + sqlException.Message);
            }
            catch (InvalidOperationException invalidOperationException)
            {
                error = true;
                Console.WriteLine("{0}", dataBaseName + ": " + invalidOperationException.Message);
            }
            catch
            {
                error = true;
            }
            finally
            {
                
                if (con.State != ConnectionState.Closed)
                {
                    con.Close();
                }
                con.Dispose();
                
            }

            return result;
        }

        /// <summary>
        /// Builds the table lazily from the first row read: column names and CLR types come from
        /// the reader, then each row's values are read into a new array and assigned through
        /// ItemArray. Because the table is created only when a row exists, a query with no rows
        /// returns null, the same as a failure. Only the first result set is read, since the reader
        /// is never advanced to another.
        /// </summary>
        public DataTable ExecuteQueryDataTable(string dataBaseName, string query, int timeout = 0)
        {
            var result = default(DataTable);
            object[] values = null;
            var con = new SqlConnection(ConnectionStringMaster + ";Initial Catalog=" + dataBaseName + ";Application Name = SharpDevelop;");
            try
            {
                con.Open();
                if (con.State == ConnectionState.Open)
                {
                    var Command = con.CreateCommand();
                    Command.CommandTimeout = timeout;
                    Command.CommandText = query;
                    var reader = Command.ExecuteReader();
                    while (reader.Read())
                    {
                        DataRow dataRow;

                        // The schema is taken once, on the first row, and reused for all later
                        // rows.
                        if (result == null)
                        {
                            result = new DataTable();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                string currentName = reader.GetName(i);
                                Type currentType = reader.GetFieldType(i);
                                DataColumn dc = new DataColumn(currentName, currentType);
                                result.Columns.Add(dc);
                            }
                        }

                        dataRow = result.NewRow();
                        values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        dataRow.ItemArray = values;
                        result.Rows.Add(dataRow);
                    }
                    con.Close();
                    return result;
                }
            }
            catch (SqlException sqlException)
            {
                Console.WriteLine("Msg {0,8}, {1}", sqlException.Number, sqlException.Message);
            }
            catch (InvalidOperationException invalidOperationException)
            {
                Console.WriteLine("{0}", invalidOperationException.Message);
            }
            catch (Exception exception)
            {
                Console.WriteLine("{0}", exception.Message);
            }
            finally
            {
                
                if (con.State != ConnectionState.Closed)
                {
                    con.Close();
                }
                con.Dispose();
                
            }

            return result;
        }

        /// <summary>
        /// Returns the row count of the named table. Yields -1 when the connection cannot be opened
        /// and 0 when the count query itself fails, for example for a missing table or a count
        /// beyond the int range. tblName is placed into the text as given, so a qualified name such
        /// as [dbo].[Orders] works.
        /// </summary>
        public int GetRowCount(string dataBaseName, string tblName, int timeout = 0)
        {
            int rowCount = -1;
            var con = new SqlConnection(ConnectionStringMaster + ";Initial Catalog=" + dataBaseName + ";Application Name = SharpDevelop;");
            try
            {
                con.Open();
                if (con.State == ConnectionState.Open)
                {
                    var Command = con.CreateCommand();
                    Command.CommandTimeout = timeout;
                    Command.CommandText = "SELECT Count(*) FROM " + tblName;
                    try
                    {
                        rowCount = int.Parse(Command.ExecuteScalar().ToString());
                    }
                    catch
                    {
                        // Returning here skips con.Close, but the finally block still closes and
                        // disposes the connection.
                        return 0;
                    }
                    con.Close();
                    
                }
            }
            catch (SqlException sqlException)
            {
                Console.WriteLine("Msg {0,8}, {1}", sqlException.Number, sqlException.Message);
            }
            catch (InvalidOperationException invalidOperationException)
            {
                Console.WriteLine("{0}", invalidOperationException.Message);
            }
            catch (Exception exception)
            {
                Console.WriteLine("{0}", exception.Message);
            }
            finally
            {
                
                if (con.State != ConnectionState.Closed)
                {
                    con.Close();
                }
                con.Dispose();
            }

            return rowCount;
        }

        /// <summary>
        /// Returns one object[] per row, each holding that row's column values in column order; the
        /// outer array grows by one slot per row through Array.Resize. With no rows the result is
        /// an empty array, and after an exception the rows read before it are returned.
        /// </summary>
        public object[] ExecuteQueryReader(string dataBaseName, string query, int timeout = 0)
        {
            var result = new object[0];
            object[] values = null;
            var con = new SqlConnection(ConnectionStringMaster + ";Initial Catalog=" + dataBaseName + ";Application Name = SharpDevelop;");
            try
            {
                con.Open();
                if (con.State == ConnectionState.Open)
                {
                    var Command = con.CreateCommand();
                    Command.CommandTimeout = timeout;
                    Command.CommandText = query;
                    var reader = Command.ExecuteReader();
                    int index = 0;
                    while (reader.Read())
                    {
                        Array.Resize(ref result, index + 1);
                        values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        result.SetValue(values, index);
                        index++;
                    }

                    con.Close();
                }
                else
                {
                    // Reached only when Open returns without throwing but the state is not Open.
                    return null;
                }
            }
            catch (SqlException sqlException)
            {
                Console.WriteLine("Msg {0,8}, {1}", sqlException.Number, sqlException.Message);
            }
            catch (InvalidOperationException invalidOperationException)
            {
                Console.WriteLine("{0}", invalidOperationException.Message);
            }
            catch (Exception exception)
            {
                Console.WriteLine("{0}", exception.Message);
            }
            finally
            {
                
                if (con.State != ConnectionState.Closed)
                {
                    con.Close();
                }
                con.Dispose();
                
            }

            return result;
        }      

        /// <summary>
        /// Returns the first column of the first row. The result is null when there are no rows or
        /// when an exception is caught, and DBNull.Value for a SQL NULL, so callers cannot tell an
        /// error from an empty result.
        /// </summary>
        public object ExecuteScalar(string dataBaseName, string query, int timeout = 0, IEnumerable<SqlParameter> parameters = null)
        {
            object result = null;
            var con = new SqlConnection(ConnectionStringMaster + ";Initial Catalog=" + dataBaseName + ";Application Name = SharpDevelop;");
            try
            {
                con.Open();
                if (con.State == ConnectionState.Open)
                {
                    var Command = con.CreateCommand();
                    Command.CommandText = query;
                    Command.CommandTimeout = timeout;
                    if (parameters!=null)
                        Command.Parameters.AddRange(parameters.ToArray());
                    result = Command.ExecuteScalar();    
                    con.Close();
                    return result;
                }
            }
            catch (SqlException sqlException)
            {
                Console.WriteLine("Msg {0,8}, {1}", sqlException.Number, sqlException.Message);
            }
            catch (InvalidOperationException invalidOperationException)
            {
                Console.WriteLine("{0}", invalidOperationException.Message);
            }
            catch (Exception exception)
            {
                Console.WriteLine("{0}", exception.Message);
            }
            finally
            {
                
                if (con.State != ConnectionState.Closed)
                {
                    con.Close();
                }
                con.Dispose();
                
            }

            return result;
        }

        /// <summary>
        /// Reads the database's compatibility level, then builds one BACKUP DATABASE batch and runs
        /// it in master. For level 3 the database is put in single-user mode around a BACKUP WITH
        /// INIT; for any other level, including -1 when the lookup returned nothing, WITH
        /// COMPRESSION is used. Returns false without contacting the server if either argument is
        /// null, empty or whitespace.
        /// </summary>
        public bool SaveDataBase(string dataBaseName, string backupFileName)
        {
            if ((!string.IsNullOrEmpty(dataBaseName)) && (!string.IsNullOrWhiteSpace(dataBaseName)) && (!string.IsNullOrEmpty(backupFileName)) && (!string.IsNullOrWhiteSpace(backupFileName)))
            {
                var sqlQuery = string.Empty;
                sqlQuery = sqlQuery + @"SELECT  cmptlevel [CompatibilityLevel]" + Environment.NewLine;
                sqlQuery = sqlQuery + @"FROM    sysdatabases" + Environment.NewLine;
                sqlQuery = sqlQuery + @"WHERE   name = DB_NAME();" + Environment.NewLine;
                // Runs inside the target database, so DB_NAME() resolves to it. If that database
                // is missing or unreachable, the table is null and the level stays -1.
                var result = ExecuteQueryDataTable(dataBaseName, sqlQuery, 0);
                var CompatibilityLevel = -1;
                if (result != null)
                    CompatibilityLevel = Convert.ToInt32(result.Rows[0]["CompatibilityLevel"].ToString().Trim());

                var commandQuery = string.Empty;

                if (CompatibilityLevel == 3)
                {
                    // Single quotes are doubled inside string literals and ] is doubled inside
                    // bracketed names: the name db'a]b becomes 'db''a]b' here and [db'a]]b] in the
                    // BACKUP line.
                    commandQuery = commandQuery + @"EXEC sp_dboption '" + dataBaseName.Replace("'", "''") + @"', N'single user', N'true'" + Environment.NewLine;                    
                }
                commandQuery = commandQuery + @"BACKUP DATABASE [" + dataBaseName.Replace("]", "]]") + "]" + Environment.NewLine;
                // The path is opened by the server, not by this process, so it refers to the
                // server machine's file system.
                commandQuery = commandQuery + @"TO DISK = '" + backupFileName.Replace("'", "''") + "'" + Environment.NewLine;
                if (CompatibilityLevel == 3)
                {
                    commandQuery = commandQuery + @"WITH INIT" + Environment.NewLine;                  
                    commandQuery = commandQuery + @"EXEC sp_dboption '" + dataBaseName.Replace("'", "''") + @"', N'single user', N'false'" + Environment.NewLine;
                }
                else
                {
                    // Without INIT, a backup to an existing file is appended as a new backup set
                    // instead of overwriting it.
                    commandQuery = commandQuery + @"WITH COMPRESSION" + Environment.NewLine;                  
                }

                return ExecuteSQL(masterName, commandQuery, 0);
            }
            return false;
        }

        /// <summary>
        /// Drops the database from master, escaping ] in the name. DROP fails while other sessions
        /// use the database, and ExecuteSQL then returns false.
        /// </summary>
        public bool DeleteDataBase(string dataBaseName)
        {
            string commandQuery = null;
            commandQuery = string.Format(@"DROP DATABASE [{0}];", dataBaseName.Replace("]", "]]"));
            return ExecuteSQL(masterName, commandQuery, 0);
        }

        /// <summary>
        /// The name is bound as a parameter rather than formatted into the text; DbType.String
        /// sends it as nvarchar.
        /// </summary>
        public bool DataBaseExist(string dataBaseName)
        {
            string commandQuery;
            var param = new SqlParameter();
            commandQuery = string.Format(@"SELECT COUNT(*) FROM dbo.sysdatabases WHERE [Name] = @DataBaseName", dataBaseName);

            param.ParameterName = @"@DataBaseName";
            param.DbType = DbType.String;
            param.Value = dataBaseName;

            // The name is compared exactly, so at most one row matches. ExecuteScalar returns
            // null on error, which reads as false.
            return Convert.ToString(ExecuteScalar(masterName, commandQuery, 0, new SqlParameter[] { param })) == "1";
        }

        /// <summary>
        /// Restores a backup file under the given name, replacing any existing database of that
        /// name, and moves every file listed in the backup into the server's default data folder.
        /// Steps in order: read the default path, read the backup's file list, drop an existing
        /// database, run RESTORE with MOVE clauses and progress reporting, then run CHECKPOINT, set
        /// MULTI_USER and re-apply the compatibility level. Only the RESTORE outcome is returned;
        /// the results of the later commands are ignored.
        /// </summary>
        public bool RestoreDataBase(string dataBaseName, string backupFileName, SqlInfoMessageEventHandler progressHandler = null)
        {
            // Length is read before any null check, so a null name or path throws here instead of
            // returning false.
            if (dataBaseName.Length == 0 || backupFileName.Length == 0)
                return false;
            
            // Path.Combine inserts a separator only when the folder lacks one; if the query failed
            // this is an empty string and the MOVE targets are bare file names.
            string directory = GetDefaultServerDataPath();
            // FILELISTONLY returns one row per file in the backup, with the LogicalName and Type
            // used below. It runs before the drop, so an unreadable backup returns false and
            // leaves any existing database untouched.
            var presult = ExecuteQueryDataTable(masterName, @"RESTORE FILELISTONLY FROM DISK='" + backupFileName.Replace("'", "''") + @"'", 0);
            if (presult == null)
                return false;

            // The drop's result is not checked, so the restore is attempted even if the old
            // database could not be removed.
            if (DataBaseExist(dataBaseName)) DeleteDataBase(dataBaseName);

            string commandQuery = string.Empty;
            commandQuery = commandQuery + @"RESTORE DATABASE [" + dataBaseName.Replace("]", "]]") + @"]" + Environment.NewLine;
            commandQuery = commandQuery + @"FROM DISK = '" + backupFileName.Replace("'", "''") + @"'" + Environment.NewLine;
            commandQuery = commandQuery + @"WITH" + Environment.NewLine;
            var usedFileNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow dr in presult.Rows)
            {
                var fileSuffix = "";
                // Data files become <name>_Data.MDF and log files <name>_Log.LDF. Any other file
                // type falls back to <name>.LDF. A number is added when a name is already taken.
                switch (dr["Type"].ToString().Trim())
                {
                    case "D":
                        fileSuffix = "_Data.MDF";
                        break;
                    case "L":
                        fileSuffix = "_Log.LDF";
                        break;
                    default:
                        fileSuffix = ".LDF";
                        break;
                }
                string fileName = dataBaseName + fileSuffix;
                int fileIndex = 1;
                // Example for database Sales whose backup lists types D, D and L: the names become
                // Sales_Data.MDF, Sales_2_Data.MDF and Sales_Log.LDF, because the second D
                // collides and fileIndex is raised to 2.
                while (!usedFileNames.Add(fileName))
                    fileName = dataBaseName + "_" + (++fileIndex) + fileSuffix;
                var mdfFilePath = System.IO.Path.Combine(directory, fileName);
                // Every MOVE ends with a comma, so the fixed STATS option can close the WITH list.
                commandQuery = commandQuery + @"MOVE '" + Convert.ToString(dr["LogicalName"]).Replace("'", "''") + @"' TO '" + mdfFilePath.Replace("'", "''") + @"'," + Environment.NewLine;
            }
            // STATS=10 makes the server send a progress message about every 10 percent; ExecuteSQL
            // passes these to progressHandler.
            commandQuery = commandQuery + "STATS=10;" + Environment.NewLine;

            // The progress handler is passed only to the RESTORE; the follow-up commands run
            // without one.
            bool result = ExecuteSQL(masterName, commandQuery, 0, progressHandler);
            // Runs inside the restored database, so it succeeds only if the restore created it.
            ExecuteSQL(dataBaseName, "CHECKPOINT", 0);
            // The placeholder is replaced as text, not bound as a parameter; the name is
            // bracket-escaped first.
            ExecuteSQL(masterName, "ALTER DATABASE [@Path] SET MULTI_USER".Replace("@Path", dataBaseName.Replace("]", "]]")), 0);

            string compatibilityQuery = string.Empty;
            compatibilityQuery = compatibilityQuery + "select compatibility_level from sys.databases where name = '{0}'" + Environment.NewLine;
            // Reads the level from sys.databases in master; an empty result or a failure gives
            // null, and the loop is skipped.
            DataTable presult1 = this.ExecuteQueryDataTable(masterName, string.Format(compatibilityQuery, dataBaseName.Replace("'", "''")), 0);

            if (presult1 != null)
            {
                foreach (DataRow dr in presult1.Rows)
                {
                    string compatibility_level = string.Format("ALTER DATABASE CURRENT SET COMPATIBILITY_LEVEL = {0}", dr["compatibility_level"].ToString());
                    // Runs inside the restored database, so CURRENT refers to it.
                    ExecuteSQL(dataBaseName, compatibility_level, 0);
                }
            }

            return result;
        }

        #region Private Methods

        /// <summary>
        /// Gets the default data path of current sql server intance
        /// </summary>
        /// <returns></returns>
        public string GetDefaultServerDataPath()
        {
            // Prefers the server's INSTANCEDEFAULTDATAPATH property and falls back to the folder
            // of master's primary data file, cut at its last backslash with the backslash kept.
            // Example: for C:\Data\master.mdf, length 18 minus the reversed position 11 of the
            // backslash plus 1 gives 8 characters, C:\Data\. The query selects two columns, but
            // ExecuteQuery returns only the first, the data folder.
            string commandQuery = "--Get Instance's Default Database Locations" + @"
            -- Works on 2005,2008,2008 R2 and 2012
            DECLARE @MasterData nvarchar(512)
            ,@MasterLog nvarchar(512) 
            SELECT @MasterData = physical_name FROM sys.master_files WHERE database_id=DB_ID('master') AND type=0
            SELECT @MasterLog = physical_name FROM sys.master_files WHERE database_id=DB_ID('master') AND type=1
            --EXEC master.dbo.xp_regread @rootkey = 'HKEY_LOCAL_MACHINE', @key ='SOFTWARE\Microsoft\MSSQLServer\MSSQLServer', @value_name = 'DefaultData', @no_output = N'no_output'
            --EXEC master.dbo.xp_regread @rootkey = 'HKEY_LOCAL_MACHINE', @key ='SOFTWARE\Microsoft\MSSQLServer\MSSQLServer', @value_name = 'DefaultLog', @no_output = N'no_output'                  
            SELECT COALESCE( CONVERT(VARCHAR(255), SERVERPROPERTY('INSTANCEDEFAULTDATAPATH')), (select substring(@MasterData, 1, LEN(@MasterData) - CHARINDEX('\', REVERSE(@MasterData)) +1)
									from master.sys.master_files
									where master.sys.master_files.database_id=1
									and master.sys.master_files.file_id=1)) as [defaultdatadir],
            COALESCE( CONVERT(VARCHAR(255), SERVERPROPERTY('INSTANCEDEFAULTLOGPATH')), (select substring(@MasterLog, 1, LEN(@MasterLog) - CHARINDEX('\', REVERSE(@MasterLog)) +1)
									from master.sys.master_files
									where master.sys.master_files.database_id=1
									and master.sys.master_files.file_id=1)) as [defaultlogdir]";

            bool e;
            // The error flag is discarded, so a failed query returns an empty string.
            return ExecuteQuery(masterName, commandQuery, out e);
        }
        #endregion
    }
}
