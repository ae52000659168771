/*
 * Locates an installed product directory through the Windows Installer product list and copies a
 * fixed set of DLLs from it into the running executable's folder when their file versions differ
 * from copies in the temp folder. FabtrolProConnector writes database settings into the
 * executable's own .config file and starts one static EVVETIA instance shared by all connectors.
 * It then removes those settings again. Login stores a UserSession that the query methods pass to
 * EVVETIA, and Dispose logs out and shuts the shared instance down. The expected order is
 * constructor, Login, queries, Dispose, and FabtrolProAssemblyManager does not depend on the
 * connector in this code.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fabtrol.AutomaticDataCapture;
using Fabtrol.AutomaticDataCapture.Core.Enum;
using Fabtrol.AutomaticDataCapture.Core.ViewModel;
using Fabtrol.AutomaticDataCapture.Production.ViewModel;
using Fabtrol.AutomaticDataCapture.Stock.ViewModel;
using Fabtrol.McKenzie.DataAbstraction.WorkCompletion.SupportClasses;
using ValvoNia.Base.MSI;

namespace Jalvavel.Interfaces.FabtrolPro
{
    public class FabtrolProAssemblyManager
    {
        public string InstalledDirectory { get; }

        /// <summary>
        /// A null, empty or whitespace argument triggers the product lookup. That lookup can itself
        /// return null, which leaves InstalledDirectory null and makes Load do nothing.
        /// </summary>
        public FabtrolProAssemblyManager(string installedDirectory)
        {
            this.InstalledDirectory = string.IsNullOrWhiteSpace(installedDirectory)
                ? GetInstalledDirectory()
                : installedDirectory;
        }

        /// <summary>
        /// The guard keeps a missing directory from reaching the private Load, which would throw
        /// ArgumentNullException for it.
        /// </summary>
        public void Load()
        {
            if (!string.IsNullOrWhiteSpace(this.InstalledDirectory))
                Load(this.InstalledDirectory);
        }

        /// <summary>
        /// Returns the InstallLocation of the first matching product, or null when nothing matches
        /// or the enumeration throws, since both try blocks swallow every exception.
        /// </summary>
        private static string GetInstalledDirectory()
        {
            string installLocation = null;

            try
            {
                foreach (InstalledProduct product in InstalledProduct.Enumerate())
                {
                    try
                    {
                        // Matching is case-insensitive and ignores the trademark sign. For example
                        // "Fabtrol Pro™ Suite" becomes "FABTROL PRO SUITE", which contains
                        // "FABTROL PRO". A product whose name cannot be read is skipped by the
                        // inner catch, and the search continues with the next one.
                        if (product.InstalledProductName.ToUpper().Replace("™", "").Contains("FABTROL PRO"))
                        {
                            installLocation = product.InstallLocation;
                            break;
                        }
                    }
                    catch { }
                }
            }
            catch { }

            return installLocation;
        }

        private static void Load(string installedDirectory)
        {
            if (string.IsNullOrWhiteSpace(installedDirectory))
                throw new ArgumentNullException("installedDirectory");

            try
            {
                // The copy destination is the folder of the running executable, not the current
                // working directory.
                string applicationDirectory = Path.GetDirectoryName(Application.ExecutablePath);

                string[] assemblyNames = FabtrolProAssemblyManager.GetCoreAssemblyNames();

                // Decides whether the copy loop runs. It becomes true as soon as any single
                // assembly is found to differ, or when the check itself fails.
                bool loadable = false;

                try
                {
                    for (int x = 0; x < assemblyNames.Length; x++)
                    {
                        string assemblyName = assemblyNames[x];

                        // Compares the FileVersion of each DLL in the temp folder with the
                        // same-named DLL beside the executable. The installed directory is not
                        // read during this check. GetVersionInfo throws FileNotFoundException when
                        // either file is absent, and the catch below turns that into a copy.
                        if (FileVersionInfo.GetVersionInfo(Path.Combine(Path.GetTempPath(), $"{assemblyName}.dll")).FileVersion !=
                            FileVersionInfo.GetVersionInfo(Path.Combine(applicationDirectory, $"{assemblyName}.dll")).FileVersion)
                        {
                            loadable = true;

                            break;
                        }
                    }
                }
                catch { loadable = true; }

                if (loadable)
                {
                    // Every listed DLL is copied on its own. If one copy fails, for example
                    // because the source is missing or the destination is locked, that file is
                    // left as it was and the loop carries on with the rest.
                    for (int x = 0; x < assemblyNames.Length; x++)
                    {
                        string assemblyName = assemblyNames[x];

                        try
                        {
                            string file = $"{assemblyName}.dll";

                            string sourcePath = Path.Combine(installedDirectory, file);
                            string destinationPath = Path.Combine(applicationDirectory, file);

                            // Overwrite is true, so an existing DLL beside the executable is
                            // replaced even if it is newer.
                            System.IO.File.Copy(sourcePath, destinationPath, true);
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the base names without the ".dll" extension, which Load appends for both the
        /// version check and the copy. Order has no effect because each name is handled
        /// independently.
        /// </summary>
        private static string[] GetCoreAssemblyNames()
        {
            return new List<string>()
            {
                "AutomaticDataCapture",
                "Fabtrol.AutomaticDataCapture.Core.DataAcces",
                "Fabtrol.AutomaticDataCapture.DataAcces",
                "Fabtrol.AutomaticDataCapture.Installer.WarmupUpgrader",
                "Fabtrol.AutomaticDataCapture.Stock.DataAcces",
                "Fabtrol.AutomaticDataCapture.Stock.DataAcces.IO",
                "Fabtrol.AutomaticDataCapture.Dispatch.DataAcces",
                "Fabtrol.AutomaticDataCapture.Production.DataAcces",
                "Fabtrol.AutomaticDataCapture.Production.InputAcces",
                "Fabtrol.AutomaticDataCapture.Production.IO",
                "Fabtrol.IPC.Data",
                "Fabtrol.McKenzie.CoreLogic",
                "Fabtrol.McKenzie.CoreLogic.DataAbstraction",
                "Fabtrol.McKenzie.CoreLogic.Encrypteion",
                "Fabtrol.McKenzie.CoreLogic.ExceptionHandler",
                "Fabtrol.McKenzie.CoreLogic.ExceptionLorroLors",
                "Fabtrol.McKenzie.DataAbstraction",
                "Fabtrol.McKenzie.DataAbstraction.WorkCompletion",
                "Fabtrol.McKenzie.EmailUtility",
                "Fabtrol.Monitor.LabelPrinting",
                "Fabtrol.Monitor.Scripting",
                "Fabtrol.Monitor.Scripting.Interface",
                "EVVETIA.Logic.Common",
                "EVVETIA.Logic.LabelPrinting.EVVETIA",
                "EVVETIA.Logic.Stock.EVVETIA.Inventory",
                "EVVETIA.Logic.Stock.EVVETIA.IO",
                "EVVETIA.Logic.Stock.EVVETIA.Picking",
                "EVVETIA.Logic.Stock.EVVETIA.Reports",
                "EVVETIA.Logic.Stock.Common",
                "EVVETIA.Logic.Dispatch.EVVETIA",
                "EVVETIA.Logic.Dispatch.Common",
                "EVVETIA.Logic.Production.EVVETIA.Issue",
                "EVVETIA.Logic.Production.EVVETIA.Reports",
                "EVVETIA.Logic.Production.EVVETIA.Reports.DataAcces",
                "EVVETIA.Logic.Production.EVVETIA.Reports.FunctionTester",
                "EVVETIA.Logic.Production.EVVETIA.TimeTracking",
                "EVVETIA.Logic.Production.EVVETIA.WorkCompletion",
                "EVVETIA.Logic.Production.EVVETIA.WorkCompletion.Common",
                "EVVETIA.Logic.Production.Common"
            }.ToArray();
        }
    }

    public class FabtrolProConnector : IDisposable
    {
        /// <summary>
        /// Shared by every connector in the process. Loaded becomes true as soon as the instance is
        /// created, before Startup runs, so it stays true even if Startup throws. Nothing in this
        /// class sets the field back to null, so it also stays true after Shutdown.
        /// </summary>
        private static EVVETIA EVVETIA;
        public static bool Loaded { get { return FabtrolProConnector.EVVETIA != null; } }

        /// <summary>
        /// Null until Login succeeds and again after Logout. The query methods pass it to EVVETIA
        /// as it is, without checking authentication first.
        /// </summary>
        private UserSession session;
        private UserSession Session { get { return session; } }

        private bool authenticated;
        private bool Authenticated { get { return authenticated; } }

        /// <summary>
        /// Stops Shutdown from running twice for this connector. Because EVVETIA is shared,
        /// disposing any one connector shuts it down for all of them.
        /// </summary>
        private bool disposed;


        public FabtrolProConnector() : this(null)
        { }

        /// <summary>
        /// A null argument is replaced by the defaults: database "VertigoData", integrated security
        /// and a null server name.
        /// </summary>
        public FabtrolProConnector(FabtrolDataBaseConnectionInfo connectionInfo)
        {
            if (connectionInfo == null)
                connectionInfo = new FabtrolDataBaseConnectionInfo();

            // The EVVETIA instance is static, so it is created once per process and shared by every
            // connector. Each constructor call still rewrites the settings and calls Startup again
            // on that same instance.
            if (FabtrolProConnector.EVVETIA == null)
                FabtrolProConnector.EVVETIA = new EVVETIA();

            // The finally block removes the settings from the config file even when writing them
            // or Startup throws. As a result they exist on disk only while Startup runs.
            try
            {
                FabtrolProConnector.WriteConnectionData(connectionInfo);

                FabtrolProConnector.StartUpEVVETIA(FabtrolProConnector.EVVETIA);
            }
            finally
            {
                FabtrolProConnector.ResetConfiguration();
            }
        }

        /// <summary>
        /// Does nothing when already authenticated, so a second call with different credentials is
        /// ignored until Logout.
        /// </summary>
        public void Login(string userName, string password)
        {
            if (!this.authenticated)
            {
                AuthenticationResult result;

                try
                {
                    // AuthenticateUser returns the session and reports the outcome through the out
                    // parameter. Both are checked below.
                    this.session = FabtrolProConnector.EVVETIA.AuthenticateUser(userName, password, out result);
                }
                catch (Exception e)
                {
                    // Clears state on any exception and rethrows it wrapped, with the original as
                    // the inner exception.
                    this.session = null;

                    this.authenticated = false;

                    throw new FabtrolProConnectorException("This is due to incorrect credential or wrong Data Base Information in the connection file.", e);
                }

                // Authentication needs both a Success result and a non-null session. Any other
                // result throws with the result value in the message and no inner exception.
                if (result == AuthenticationResult.Success && this.session != null)
                    this.authenticated = true;
                else
                    throw new FabtrolProConnectorException($"Cound not connect to Fabtrol Pro: {result}.", null);
            }
        }

        /// <summary>
        /// Ends the session on the shared EVVETIA and clears the local state. It does nothing when
        /// not authenticated, so calling it repeatedly is harmless.
        /// </summary>
        public void Logout()
        {
            if (this.Authenticated)
            {
                FabtrolProConnector.EVVETIA.LogoutUser(this.session);

                this.session = null;

                this.authenticated = false;
            }
        }

        public void Dispose()
        {
            // The user is logged out before the shared EVVETIA is shut down, because LogoutUser needs
            // it running.
            if (this.Authenticated)
                this.Logout();


            // This is reached even when the logout above was skipped. The disposed flag, not
            // authentication, decides whether Shutdown runs.
            if (!this.disposed)
            {
                FabtrolProConnector.EVVETIA.Shutdown();

                // Clears the settings again in case something wrote them back while EVVETIA was
                // running.
                FabtrolProConnector.ResetConfiguration();

                this.disposed = true;
            }
        }

        public List<CutlistDetail> GetCutLists()
        {
            return FabtrolProConnector.EVVETIA.Production.GetCutLists(this.Session);
        }

        /// <summary>
        /// Fetches the issue detail for one cut list and calls ReissueBars with that detail's own
        /// BarsAlreadyIssued. It then returns BarGroupDetailsToIssue as it stands after that call.
        /// </summary>
        public List<BarGroupDetail> GetBarDetailsForCutList(Guid cutlistDetailGuid)
        {
            BarIssueDetail barIssueDetail = FabtrolProConnector.EVVETIA.Production.GetBarDetailsForCutList(this.Session, cutlistDetailGuid);

            barIssueDetail.ReissueBars(barIssueDetail.BarsAlreadyIssued);

            return barIssueDetail.BarGroupDetailsToIssue;
        }

        public AssemblyDetail GetAssemblyInstance(Guid assemblyInstanceKey)
        {
            return FabtrolProConnector.EVVETIA.CoreData.GetAssemblyInstance(this.Session, assemblyInstanceKey);
        }

        /// <summary>
        /// Throws ArgumentNullException for a null instance instead of a NullReferenceException
        /// from Startup.
        /// </summary>
        private static void StartUpEVVETIA(EVVETIA evvetia)
        {
            if (evvetia == null)
                throw new ArgumentNullException("EVVETIA");

            evvetia.Startup();
        }

        /// <summary>
        /// Writes the settings into the executable's .config file, which is what
        /// ConfigurationUserLevel.None opens. The refresh calls at the end make
        /// ConfigurationManager reread the new values within this process, so EVVETIA.Startup can
        /// see them afterwards.
        /// </summary>
        private static void WriteConnectionData(FabtrolDataBaseConnectionInfo connectionInfo)
        {
            if (connectionInfo == null)
                throw new ArgumentNullException("ConnectionInfo");


            Configuration connectionFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);


            // Username and Password are written only in SQL Server mode. With Windows security any
            // previous values are left untouched, but ResetConfiguration removes them later
            // anyway.
            if (connectionInfo.IntegretedSecurity)
                FabtrolProConnector.WriteConenctionDataToConfigurationFile(connectionFile, "Logging security", "Windows");
            else
            {
                FabtrolProConnector.WriteConenctionDataToConfigurationFile(connectionFile, "Logging security", "Sql Server");
                FabtrolProConnector.WriteConenctionDataToConfigurationFile(connectionFile, "Username", connectionInfo.UserName);
                FabtrolProConnector.WriteConenctionDataToConfigurationFile(connectionFile, "Password", connectionInfo.Password);
            }

            FabtrolProConnector.WriteConenctionDataToConfigurationFile(connectionFile, "Server name", connectionInfo.ServerName);
            FabtrolProConnector.WriteConenctionDataToConfigurationFile(connectionFile, "Database name", connectionInfo.DataBaseName);


            // With integrated security, server "SRV1" and database "VertigoData", this produces
            // "Data Source=SRV1;Initial Catalog=VertigoData;Integrated Security=True". Values are
            // inserted by string.Format as given, with no escaping.
            string cajunConnectionString = null;

            if (connectionInfo.IntegretedSecurity)
                cajunConnectionString = string.Format(@"Data Source={0};Initial Catalog={1};Integrated Security=True", connectionInfo.ServerName, connectionInfo.DataBaseName);
            else
                cajunConnectionString = string.Format(@"Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}",
                    connectionInfo.ServerName,
                    connectionInfo.DataBaseName,
                    connectionInfo.UserName,
                    connectionInfo.Password);

            string dataConnectionString = null;

            // An Entity Framework style string. It names three metadata resources and the
            // SqlClient provider, and wraps the same SQL connection details, plus
            // MultipleActiveResultSets, in double quotes. In this verbatim string each doubled
            // quote becomes a single quote character.
            if (connectionInfo.IntegretedSecurity)
                dataConnectionString = string.Format(@"metadata=res://*/VertigoDataModel.csdl|res://*/VertigoDataModel.ssdl|res://*/VertigoDataModel.msl;provider=System.Data.SqlClient;provider connection string=""Data Source={0};Initial Catalog={1};Integrated Security=True;MultipleActiveResultSets=True""", connectionInfo.ServerName, connectionInfo.DataBaseName);
            else
                dataConnectionString = string.Format(@"metadata=res://*/VertigoDataModel.csdl|res://*/VertigoDataModel.ssdl|res://*/VertigoDataModel.msl;provider=System.Data.SqlClient;provider connection string=""Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3};MultipleActiveResultSets=True""",
                    connectionInfo.ServerName,
                    connectionInfo.DataBaseName,
                    connectionInfo.UserName,
                    connectionInfo.Password);

            FabtrolProConnector.WriteConnectionStringToConfigurationFile(connectionFile, "CajunEntities", cajunConnectionString);
            FabtrolProConnector.WriteConnectionStringToConfigurationFile(connectionFile, "VertigoDataEntities", dataConnectionString);

            // The true argument forces the whole file to be saved even if nothing is marked
            // modified.
            connectionFile.Save(ConfigurationSaveMode.Modified, true);

            ConfigurationManager.RefreshSection("appSettings");

            ConfigurationManager.RefreshSection("connectionStrings");
        }

        /// <summary>
        /// Removes every key WriteConnectionData writes, plus LastLogin, which this class never
        /// writes. Unlike WriteConnectionData it does not call RefreshSection, so values
        /// ConfigurationManager has already cached for this process are not reread here.
        /// </summary>
        private static void ResetConfiguration()
        {
            Configuration connectionFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            FabtrolProConnector.RemoveConnectionStringInConfigurationFile(connectionFile, "VertigoDataEntities");
            FabtrolProConnector.RemoveConnectionStringInConfigurationFile(connectionFile, "CajunEntities");

            FabtrolProConnector.RemoveAppSettingInConfigurationFile(connectionFile, "Database name");
            FabtrolProConnector.RemoveAppSettingInConfigurationFile(connectionFile, "Server name");
            FabtrolProConnector.RemoveAppSettingInConfigurationFile(connectionFile, "Password");
            FabtrolProConnector.RemoveAppSettingInConfigurationFile(connectionFile, "Username");
            FabtrolProConnector.RemoveAppSettingInConfigurationFile(connectionFile, "Logging security");
            FabtrolProConnector.RemoveAppSettingInConfigurationFile(connectionFile, "LastLogin");

            connectionFile.Save(ConfigurationSaveMode.Modified, true);
        }

        /// <summary>
        /// Adds the appSettings key when absent, otherwise overwrites its value, so repeated calls
        /// never create duplicates. Only a null configuration is rejected, and a null value is
        /// stored as given.
        /// </summary>
        private static void WriteConenctionDataToConfigurationFile(Configuration configuration, string key, string value)
        {
            if (configuration == null)
                throw new ArgumentNullException("configuration");

            KeyValueConfigurationElement element = configuration.AppSettings.Settings[key];

            if (element == null)
                configuration.AppSettings.Settings.Add(new KeyValueConfigurationElement(key, value));
            else
                element.Value = value;
        }

        /// <summary>
        /// Removes the key only when present, so resetting a file that has no such key does
        /// nothing.
        /// </summary>
        private static void RemoveAppSettingInConfigurationFile(Configuration configuration, string key)
        {
            if (configuration == null)
                throw new ArgumentNullException("configuration");

            if (configuration.AppSettings.Settings[key] != null)
                configuration.AppSettings.Settings.Remove(key);
        }

        /// <summary>
        /// Adds or updates a named connection string. In both cases it ends with provider
        /// System.Data.SqlClient and the given value. The assignment after the if covers the update
        /// case, and for a new entry it simply repeats the constructor's value.
        /// </summary>
        private static void WriteConnectionStringToConfigurationFile(Configuration configuration, string key, string value)
        {
            if (configuration == null)
                throw new ArgumentNullException("configuration");

            string providerName = "System.Data.SqlClient";


            ConnectionStringSettings connectionString = configuration.ConnectionStrings.ConnectionStrings[key];

            if (connectionString == null)
            {
                connectionString = new ConnectionStringSettings(key, value, providerName);

                configuration.ConnectionStrings.ConnectionStrings.Add(connectionString);
            }
            else
                connectionString.ProviderName = providerName;


            connectionString.ConnectionString = value;
        }

        /// <summary>
        /// Removes the named connection string only when present, so calling it twice does no harm.
        /// </summary>
        private static void RemoveConnectionStringInConfigurationFile(Configuration configuration, string key)
        {
            if (configuration == null)
                throw new ArgumentNullException("configuration");

            if (configuration.ConnectionStrings.ConnectionStrings[key] != null)
                configuration.ConnectionStrings.ConnectionStrings.Remove(key);
        }
    }

    /// <summary>
    /// Marked serializable and holds the connection details that WriteConnectionData turns into
    /// config entries.
    /// </summary>
    [Serializable]
    public class FabtrolDataBaseConnectionInfo
    {
        /// <summary>
        /// Has no default, so it is null unless set. A null server name produces an empty Data
        /// Source in both connection strings.
        /// </summary>
        private string serverName;
        public string ServerName
        {
            get { return this.serverName; }
            set { this.serverName = value; }
        }
        

        private string dataBaseName = "VertigoData";
        public string DataBaseName
        {
            get { return this.dataBaseName; }
            set { this.dataBaseName = value; }
        }


        /// <summary>
        /// Defaults to true. In that case UserName and Password are not used in any written
        /// setting.
        /// </summary>
        private bool integretedSecurity = true;
        public bool IntegretedSecurity
        {
            get { return this.integretedSecurity; }
            set { this.integretedSecurity = value; }
        }


        /// <summary>
        /// The defaults for UserName and Password are literal placeholder strings, not empty
        /// values. In SQL Server mode they are written exactly as they stand unless replaced.
        /// </summary>
        private string userName = "UserName";
        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }


        private string password = "Password";
        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }


        /// <summary>
        /// Copies all five fields from the source and throws on a null source. Strings are
        /// immutable, so the new instance is independent of the source.
        /// </summary>
        public FabtrolDataBaseConnectionInfo(FabtrolDataBaseConnectionInfo connectionInfo)
        {
            if (connectionInfo == null)
                throw new ArgumentNullException("ConnectionInfo");

            this.serverName = connectionInfo.ServerName;
            this.dataBaseName = connectionInfo.DataBaseName;
            this.integretedSecurity = connectionInfo.IntegretedSecurity;
            this.userName = connectionInfo.UserName;
            this.password = connectionInfo.Password;
        }

        /// <summary>
        /// Sets the same values as the field initializers and leaves serverName null.
        /// </summary>
        public FabtrolDataBaseConnectionInfo()
        {
            this.dataBaseName = "VertigoData";
            this.integretedSecurity = true;
            this.userName = "UserName";
            this.password = "Password";
        }

        /// <summary>
        /// Returns a new instance through the copy constructor, so changes to the copy do not
        /// affect this one.
        /// </summary>
        public FabtrolDataBaseConnectionInfo Copy()
        {
            return new FabtrolDataBaseConnectionInfo(this);
        }
    }

    /// <summary>
    /// Thrown by Login both when authentication throws, with the cause as the inner exception, and
    /// when it returns an unsuccessful result, with a null inner exception.
    /// </summary>
    public class FabtrolProConnectorException : ApplicationException
    {
        public FabtrolProConnectorException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
