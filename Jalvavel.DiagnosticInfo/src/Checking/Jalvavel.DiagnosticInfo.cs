/*
 * Runs diagnostic checks against a SQL Server setup and reports failures as exceptions.
 * CheckingHelper reads the server and database names from the 32-bit registry view and loads the
 * SQL login from the decrypted root parameters. It then builds a connection string, opens the
 * connection and runs a caller's action on it. Each category class derives from
 * CategoryCheckingBase and registers CheckingItem objects whose actions pass by returning and fail
 * by throwing, often a CheckingException carrying an Error or Warning state. CheckingItem
 * remembers whether its last Check failed, and Fix is only allowed after such a failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Management;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using Microsoft.Win32;
using ValvoNia.Base;
using Jalvavel.DiagnosticInfo.Properties;
using System.Windows.Forms;
using System.Threading;
using Directory = System.IO.Directory;

namespace Jalvavel.DiagnosticInfo.Checking
{
    /// <summary>
    /// Carries either a non-OK CheckingState with a message, or a RegistryError flag. The flag is
    /// raised when the registry values are missing or when decrypting the root parameters hits a
    /// NullReferenceException.
    /// </summary>
    public class CheckingException : Exception
    {
        public CheckingState State { get; private set; }
        public bool HaveCustomMessage { get; private set; }
        public bool RegistryError { get; private set; }
        public CheckingException() : base() { }
        /// <summary>
        /// OK is rejected because this exception always means a failed check. HaveCustomMessage
        /// becomes true only when the message has non-whitespace text.
        /// </summary>
        public CheckingException(CheckingState state, string message) : base(message)
        {
            if (state == CheckingState.OK)
                throw new ArgumentOutOfRangeException(Resources.CheckingRuleExceptionOutOfRange);
            State = state;
            if (!string.IsNullOrWhiteSpace(message))
                HaveCustomMessage = true;
        }
        /// <summary>
        /// State keeps its default value here and the base message is the framework default, so
        /// callers must test RegistryError before relying on State.
        /// </summary>
        public CheckingException(bool isRegistryError)
        {
            RegistryError = isRegistryError;
        }
    }

    public class CheckingHelper
    {
        /// <summary>
        /// An empty dbUserName marks the credentials as not yet loaded; ConnectDataBase fills both
        /// static fields on first use and they stay for the life of the process.
        /// </summary>
        private static string dbUserName = string.Empty;
        private static string dbPassword;
        private static string expectedCollation;
        static CheckingHelper()
        {
            dbPassword = string.Empty;
            // The two case-sensitivity checks use an ordinal Equals against this exact string, so
            // any other collation name, including a differently cased spelling of this one, counts
            // as case-sensitive.
            expectedCollation = "SQL_Latin1_General_CP1_CI_AS";
        }
        /// <summary>
        /// Returns (serverName, databaseName): Item1 comes from the DBMailAddress value and Item2
        /// from DBServerInstanceName, and either is null when its value is absent.
        /// </summary>
        public static Tuple<string, string> GetInfoDataBase()
        {
            string databaseName = null;
            RegistryHive hive = RegistryHive.LocalMachine;
            string serverName = null;
            // A 64-bit process opens the 32-bit view explicitly so it reads the same key a 32-bit
            // process would; a 32-bit process already sees that view through
            // Registry.LocalMachine.
            RegistryKey baseKey = (Environment.Is64BitProcess) ? RegistryKey.OpenBaseKey(hive, RegistryView.Registry32) : Registry.LocalMachine;
            // The key is opened read-only, so reading it needs only read access to that key; when the
            // key is missing or access is denied, the catch below swallows the failure and both
            // values stay null.
            using (RegistryKey subKey = baseKey.OpenSubKey(@"SOFTWARE\Obbetro\SourceFileThermorizerPlugin\7.0", false))
            {
                try
                {
                    // Each value is read only when its name is listed, so a missing value leaves
                    // its variable null instead of throwing on ToString.
                    List<string> valueNames = new List<string>(subKey.GetValueNames());
                    if (valueNames.Contains("DBMailAddress")) serverName = subKey.GetValue("DBMailAddress").ToString();
                    if (valueNames.Contains("DBServerInstanceName")) databaseName = subKey.GetValue("DBServerInstanceName").ToString();
                }
                catch
                {
                }
                finally
                {
                    if (subKey != null)
                        subKey.Close();
                }
            }

            return new Tuple<string, string>(serverName, databaseName); 
        }
        /// <summary>
        /// Values are inserted verbatim without escaping. For example, ("srv", "db", "u", "p")
        /// gives "Server=srv;Initial Catalog=db;MultipleActiveResultSets=true;User
        /// Id=u;Password=p;Application Name=" followed by the entry assembly name and ";".
        /// </summary>
        public static string GetConnectionString(string serverName, string dataBaseName, string userName, string password)
        {
            StringBuilder stringBuilder1 = new StringBuilder();
            stringBuilder1.AppendFormat("Server={0};", serverName);
            stringBuilder1.AppendFormat("Initial Catalog={0};", dataBaseName);
            stringBuilder1.AppendFormat("MultipleActiveResultSets=true;");
            stringBuilder1.AppendFormat("User Id={0};", userName);
            stringBuilder1.AppendFormat("Password={0};", password);
            stringBuilder1.AppendFormat("Application Name={0};", ValvoNia.Base.Variables.GetEntryAssembly().GetName().Name);
            return stringBuilder1.ToString();
        }
        /// <summary>
        /// Loads the credentials once, reads the registry, opens a connection, runs the optional
        /// action and always closes the connection. A missing registry value gives
        /// CheckingException(true) and a failed Open gives an Error-state CheckingException.
        /// Exceptions from the action propagate unchanged once the connection is closed.
        /// </summary>
        public static void ConnectDataBase(Action<DbConnection> action = null)
        {
            // If RootParameters.UserName itself is empty, this block runs again on every call.
            if (dbUserName.Length == 0)
            {
                try
                {
                    if (ValvoNia.Base.Variables.RootParameters.Crypted)
                        ValvoNia.Base.Variables.RootParameters.NewDecrypt();
                }
                catch (Exception ex)
                {
                    // The exact type comparison means only a plain NullReferenceException is
                    // turned into a registry error; every other exception is rethrown.
                    if (typeof(NullReferenceException) == ex.GetType())                    
                    {
                        throw new CheckingException(true);
                    }                    
                    throw ex;
                }
                dbUserName = ValvoNia.Base.Variables.RootParameters.UserName;
                dbPassword = ValvoNia.Base.Variables.RootParameters.UserPassword;
            }
            // The registry is read on every call, unlike the cached credentials.
            Tuple<string, string> info = GetInfoDataBase();
            if (info.Item1 != null)
            {
                if (info.Item2 != null)
                {
                    var connectionString = GetConnectionString(info.Item1, info.Item2, dbUserName, dbPassword);
                    using (var connection = new SqlConnection(connectionString))
                    {
                        try
                        {
                            connection.Open();
                        }
                        catch
                        {
                            // The exception raised by Open is discarded, leaving only the resource
                            // message and the Error state.
                            throw new CheckingException(CheckingState.Error, Resources.ConnectionFailed);
                        }
                        try
                        {
                            if (action != null)
                                action(connection);
                            // A normal return skips the final throw, so that throw is reached only
                            // when a registry value is missing.
                            return;
                        }
                        finally
                        {
                            // Closing in finally means a throwing action still releases the
                            // connection before its exception leaves the method.
                            if (connection.State == ConnectionState.Open)
                                connection.Close();
                        }
                    }
                }
            }
            throw new CheckingException(true);
        }
        /// <summary>
        /// Opens the subkey and, if it is absent, tries to create it. The writable flag applies
        /// only to the open, since CreateSubKey returns a writable key. With throwIfFail false, any
        /// failure gives null.
        /// </summary>
        private static RegistryKey TryCreateSubKey(RegistryKey parentKey, string subKeyName, bool throwIfFail = true, bool writable = false)
        {
            RegistryKey registryKey = parentKey.OpenSubKey(subKeyName, writable);
            if (registryKey == null)
            {
                try
                {
                    registryKey = parentKey.CreateSubKey(subKeyName);
                    if (registryKey == null)
                    {
                        if (throwIfFail)
                            throw new Exception(Resources.CheckingHelperCurrentUserError);
                        else
                            return null;
                    }
                }
                catch
                {
                    if (throwIfFail)
                        throw new Exception(Resources.CheckingHelperOpenKeyProblem + parentKey.ToString() + Resources.CheckingHelperPermissionProblem);
                    return null;
                }
            }
            return registryKey;
        }
        /// <summary>
        /// The result defaults to true, so a query that returns no row reports the database as
        /// case-sensitive. Query and connection errors propagate out through ConnectDataBase.
        /// </summary>
        public static bool IsDatabaseCaseSensitive()
        {
            var dbCollationSettingCol = Resources.CollationColumnName;
            bool isCaseSensitive = true;
            ConnectDataBase((dbConnection) =>
            {
                // Doubling "]" keeps the name inside the bracket quoting, so a database named a]b
                // becomes [a]]b]; the resource column expression is appended as raw SQL.
                using (SqlCommand clc = new SqlCommand("USE [" + dbConnection.Database.Replace("]", "]]") + "] SELECT " + dbCollationSettingCol, dbConnection as SqlConnection))
                using (SqlDataReader clReader = clc.ExecuteReader())
                {
                    if (clReader.Read())
                    {
                        string dbCollationSetting = clReader[Resources.RowsNameOfDataBaseCollationSetting].ToString();
                        // For example, a collation of Latin1_General_CS_AS differs from the
                        // expected value, so the database is reported as case-sensitive.
                        isCaseSensitive = !(dbCollationSetting.Equals(expectedCollation));
                    }
                }
            });
            return isCaseSensitive;
        }
        /// <summary>
        /// Follows the same pattern as the database check but queries the server without switching
        /// databases, and also defaults to true when no row is returned.
        /// </summary>
        public static bool IsServerCaseSensitive()
        {
            var serverCollationSettingCol = Resources.DataBaseCollationSetting;
            bool isCaseSensitive = true;
            ConnectDataBase((dbConnection) =>
            {
                using (SqlCommand clc = new SqlCommand("SELECT " + serverCollationSettingCol, dbConnection as SqlConnection))
                using (SqlDataReader clReader = clc.ExecuteReader())
                {
                    if (clReader.Read())
                    {
                        string dbCollationSetting = clReader[Resources.ServerCollationSettingParameter].ToString();
                        isCaseSensitive = !(dbCollationSetting.Equals(expectedCollation));
                    }
                }
            });
            return isCaseSensitive;
        }
    }

    public class CheckingItem
    {
        private string itemName;
        private Action checkingAction;
        private Action fixingAction;
        /// <summary>
        /// This flag starts false, so calling Fix before any Check throws.
        /// </summary>
        private bool checkFailed;
        public string ItemName { get { return itemName; } }
        public bool HaveFixingAction { get { return fixingAction != null; } }
        public CheckingItem(string itemName, Action checkingAction, Action fixingAction = null)
        {
            if (string.IsNullOrWhiteSpace(itemName)) throw new ArgumentNullException(Resources.CheckingRuleConstructorNameProblem);
            if (checkingAction == null) throw new ArgumentNullException(Resources.CheckingRuleConstructorFunctionProblem);
            this.itemName = itemName;
            this.checkingAction = checkingAction;
            this.fixingAction = fixingAction;
        }

        /// <summary>
        /// The exception is rethrown after the flag is set, leaving its type (for example a
        /// CheckingException with a state) for the caller to interpret.
        /// </summary>
        public void Check()
        {
            try
            {
                checkingAction();

                checkFailed = false;
            }
            catch
            {
                checkFailed = true;
                throw;
            }
        }
        /// <summary>
        /// Throws InvalidOperationException when there is no fix action or the last Check passed or
        /// never ran. The flag is not reset after fixing, so Fix can be repeated until the next
        /// Check.
        /// </summary>
        public void Fix()
        {
            if (HaveFixingAction)
            {
                if (checkFailed)
                {
                    fixingAction();
                    return;
                }
            }
            throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Registers two items with no fix actions; each one opens its own connection through
    /// ConnectDataBase.
    /// </summary>
    public sealed class DatabaseCollationChecking : CategoryCheckingBase
    {
        public override string CategoryName { get { return Resources.DatabaseCollationCheckingName; } }
        public DatabaseCollationChecking() : base()
        {
            var checkIfServerAndDatabaseIsCaseSensitive = Resources.CheckIfServerAndDatabaseIsCaseSensitive;
            AddCheckingItem(new CheckingItem(checkIfServerAndDatabaseIsCaseSensitive, () =>
            {
                if (CheckingHelper.IsServerCaseSensitive())
                {
                    // This failure is a plain Exception rather than a CheckingException, so it
                    // carries no CheckingState.
                    throw new Exception(Resources.ErrorIfServericIsCaseSensitive);
                }
            }));
            var checkIfDatabaseProcedureIsCaseSensitive = Resources.CheckIfDatabaseProcedureIsCaseSensitive;
            AddCheckingItem(new CheckingItem(checkIfDatabaseProcedureIsCaseSensitive, () =>
            {
                if (CheckingHelper.IsDatabaseCaseSensitive())
                {
                    throw new Exception(Resources.ErrorIfDatabaseIsCaseSensitive);
                }
            }));
        }
    }

    public sealed class FolderChecking : CategoryCheckingBase
    {
        /// <summary>
        /// Names of the base folder and base version parameters, read through GetPathParam (the
        /// names the Jalvavel forms read them by).
        /// </summary>
        internal const string BasePath = "BaseFolder";
        internal const string BaseVersion = "BASE_VERSION";
        public override string CategoryName
        {
            get
            {
                return Resources.FolderCheckingName;
            }
        }
        /// <summary>
        /// The script output path is an error when empty; the transaction log path only warns when
        /// empty.
        /// </summary>
        public FolderChecking()
        {
            AddCheckingItem(new CheckingItem(Resources.ScriptOutputPathFolderCheckingName, () =>
            {
                FolderCheckingHelper(Resources.ScriptOutputPathFolderParam, false);
            }));
            AddCheckingItem(new CheckingItem(Resources.TransactionLogPath, () =>
            {
                FolderCheckingHelper(Resources.DatabaseTransactionLogPath, true);
            }));

        }
        /// <summary>
        /// Runs its checks in order on one open connection: read the parameter, reject an empty
        /// value, require the directory to exist, then require full control. The first failing step
        /// throws a CheckingException out through ConnectDataBase.
        /// </summary>
        private static void FolderCheckingHelper(string pathParamName, bool warningWhenPathIsNull = false)
        {
            Action<DbConnection> test = (connection) =>
            {
                string scriptPath = null;
                try
                {
                    scriptPath = GetPathParam(connection, pathParamName);
                }
                catch
                {
                    // Any error while reading the parameter, such as a SQL failure, is replaced by
                    // this Error-state message.
                    throw new CheckingException(CheckingState.Error, Resources.CheckingHelperParamsReadingError);
                }
                if (string.IsNullOrWhiteSpace(scriptPath))
                {
                    CheckingState error = CheckingState.Error;
                    // The warning applies only to an empty path; a missing directory or missing
                    // rights is still an Error.
                    if (warningWhenPathIsNull == true)
                        error = CheckingState.Warning;
                    throw new CheckingException(error, Resources.CheckingHelperParamsReadingError);
                }
                if (!Directory.Exists(scriptPath))
                {
                    throw new CheckingException(CheckingState.Error, Resources.CheckingHelperDirectoryViaPathNameDoesntExist);
                }
                if (HasTotalAccess(scriptPath) == false)
                {
                    // Unlike the other messages, this one is a literal rather than a resource.
                    throw new CheckingException(CheckingState.Error, "Нету прав для запуска direcory: " + " скинте права людям");
                }
            };
            CheckingHelper.ConnectDataBase(test);
        }
        /// <summary>
        /// Runs a scalar function with the name as a parameter, and a null name is sent as an empty
        /// string. No row gives null, while a DBNull result becomes an empty string via ToString;
        /// the caller's whitespace test handles both.
        /// </summary>
        internal static string GetPathParam(DbConnection connection, string paramName)
        {
            DbCommand command = new SqlCommand();
            command.Connection = connection;
            command.CommandText = "select dbo.fn_IsParamExistAndGetPathIfPathExist(@paramName)";
            var parameter = command.CreateParameter();
            parameter.ParameterName = "@paramName";
            parameter.Value = paramName ?? string.Empty;
            command.Parameters.Add(parameter);
            var path = command.ExecuteScalar();
            if (path == null)
                return null;
            else
                return path.ToString();
        }
        /// <summary>
        /// Returns true only when some Allow rule, explicit or inherited, grants all FullControl
        /// bits to an NTAccount the current identity is in role for. Only Allow rules are examined.
        /// </summary>
        public static bool HasTotalAccess(string path)
        {
            NTAccount user = null;
            bool isFullControl = false;
            try
            {
                var winPrinciple = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                foreach (FileSystemAccessRule rule in Directory.GetAccessControl(path)
                        .GetAccessRules(true, true, typeof(NTAccount)))
                {
                    if (rule.AccessControlType != AccessControlType.Allow)
                        continue;

                    // This tests whether all full control bits are set, so a rule with only part
                    // of full control is skipped.
                    if (((int)rule.FileSystemRights & (int)FileSystemRights.FullControl) != (int)FileSystemRights.FullControl)
                        continue;
                    // A rule whose identity is not an NTAccount gives null here and is skipped.
                    user = rule.IdentityReference as NTAccount;
                    if (user != null)
                    {
                        // WindowsPrincipal.IsInRole with the account name checks the current
                        // Windows identity's group membership.
                        if (winPrinciple.IsInRole(user.Value))
                        {
                            isFullControl = true;
                            if (isFullControl) break;
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException) { isFullControl = false; }
            catch (Exception) { isFullControl = false; }
            return isFullControl;
        }
    }
    /// <summary>
    /// Has a single item, which passes when ConnectDataBase can read the registry, load the
    /// credentials and open the connection.
    /// </summary>
    public sealed class DataBaseConnectionChecking : CategoryCheckingBase
    {
        public override string CategoryName
        {
            get
            {
                // The category name is a literal with an embedded line break rather than a
                // resource.
                return $"Проверка соединения с инстансом и подключения{Environment.NewLine} к базе данных SQL";
            }
        }
        public DataBaseConnectionChecking()
        {
            AddCheckingItem(new CheckingItem("Подключение к SQL серверу", () =>
            {
                CheckingHelper.ConnectDataBase();
            }));
        }
    }
}
