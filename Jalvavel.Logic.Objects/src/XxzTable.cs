using System;
using System.IO;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using Task = System.Threading.Tasks.Task;
using Directory = System.IO.Directory;

namespace Jalvavel.Logic.Objects
{
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field)]
    public class ParamInitializerAttribute : System.Attribute
    {
        private string paramName;
        /// <summary>
        /// Gets the Name
        /// </summary>
        public string ParamName => paramName;

        private object? defaultValue = null;
        /// <summary>
        /// Gets the DefaultValue
        /// </summary>
        public object? DefaultValue => defaultValue;

        private ParamScope scope;
        /// <summary>
        /// Gets the Scope
        /// </summary>
        public ParamScope Scope => scope;

        private ParamCategory category;
        /// <summary>
        /// Gets the Category
        /// </summary>
        public ParamCategory Category => category;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParamInitializerAttribute"/> class.
        /// </summary>
        /// <param name="paramName">The paramName<see cref="string"/></param>
        /// <param name="scope">The scope<see cref="ParamScope"/></param>
        /// <param name="category">The category<see cref="ParamCategory"/></param>
        /// <param name="defaultValue">The defaultValue<see cref="object?"/></param>
        public ParamInitializerAttribute(string paramName, ParamScope scope = ParamScope.Local, ParamCategory category = ParamCategory.None, object? defaultValue = null)
        {
            this.paramName = paramName;
            this.scope = scope;
            this.category = category;
            this.defaultValue = defaultValue;
        }
    }

    /// <summary>
    /// Defines the <see cref="LogicObjectInsert" /></summary>
    public class LogicObjectInsert : ILogicObjectInsert
    {
        private int id;
        private int? insertKey;

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        public int Id { get => id; set => id = value; }

        /// <summary>
        /// Gets or sets the InsertKey
        /// </summary>
        public int? InsertKey { get => insertKey; set => insertKey = value; }

        /// <summary>
        /// Gets the IdOrInsertKey, i.e. the id (if > 0) or the insert key.
        /// </summary>
        public int? IdOrInsertKey => Id > 0 ? Id : InsertKey;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="LogicObjectInsert" /> class.
        /// </summary>
        public LogicObjectInsert()
        {
        }
    }

    public class TwoInts
    {
        private int first;
        private int second;

        public int a { get => first; set => first = value; }
        public int b { get => second; set => second = value; }
    }

    /// <summary>
    /// Defines the <see cref="LocalParams" />
    /// </summary>
    [DebuggerDisplay("{this.ToDebugString()}")]
    public class LocalParams : ILocalParams
    {
        private string sqlServerName;
        private string sqlDatabase;
        private string sqlUser;
        private string sqlPassword;
        private string licenceServer;

        private bool isBackendService;

        /// <summary>
        /// Gets or sets the SqlServerName
        /// </summary>
        public string SqlServerName { get => sqlServerName; set => sqlServerName = value; }

        /// <summary>
        /// Gets or sets the SqlDatabase
        /// </summary>
        public string SqlDatabase { get => sqlDatabase; set => sqlDatabase = value; }

        /// <summary>
        /// Gets or sets the SqlUser
        /// </summary>
        public string SqlUser { get => sqlUser; set => sqlUser = value; }

        /// <summary>
        /// Gets or sets the SqlPassword
        /// </summary>
        public string SqlPassword { get => sqlPassword; set => sqlPassword = value; }

        /// <summary>
        /// Gets or sets the LicenceServer
        /// </summary>
        public string LicenceServer { get => licenceServer; set => licenceServer = value; }

        /// <summary>
        /// Gets or sets a value indicating whether IsBackendService
        /// </summary>
        public bool IsBackendService { get => isBackendService; set => isBackendService = value; }

        /// <summary>
        /// Gets the FileName
        /// </summary>
        private string FileName => GetFileName();

        /// <summary>
        /// The Read
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool Read()
        {
            if (!string.IsNullOrEmpty(filePath) && Directory.Exists(filePath))
            {
                var fInfo = new FileInfo(FileName);
                // A file that exists always wins over the environment variables, and Read reports
                // true even when the JSON deserializes to null and nothing is copied.
                if (fInfo.Exists)
                {
                    string content = File.ReadAllText(fInfo.FullName);
                        // Deserializing builds a second LocalParams, which runs the constructor
                        // again and its write test in the settings folder.
                        var result = JsonConvert.DeserializeObject<LocalParams>(content);
                    if (result != null)
                        result.CopyTo(this);
                    return true;
                }
            }

            // The environment path is used only when no settings file was found;
            // sqlconnectionString acts as the switch, and its own value is never stored.
            var sqlconnectionString = Environment.GetEnvironmentVariable("sqlconnectionString");
            if (!string.IsNullOrWhiteSpace(sqlconnectionString))
            {
                // Clearing filePath makes a later Save throw inside GetFileName and return false,
                // so settings taken from the environment are not written to disk.
                filePath = null;

                var serverInstance = Environment.GetEnvironmentVariable("sqlServerName");
                SqlServerName = serverInstance;

                var sqlDatabase = Environment.GetEnvironmentVariable("sqlDatabase");
                SqlDatabase = sqlDatabase;

                var sqlUser = Environment.GetEnvironmentVariable("sqlUser");
                SqlUser = sqlUser;

                var sqlPassword = Environment.GetEnvironmentVariable("sqlPassword");
                SqlPassword = sqlPassword;

                // The licence server is fixed here rather than taken from the environment.
                LicenceServer = "licence.example";

                return true;
            }

            // False means neither a file nor the switch variable was present, and the properties
            // keep their previous values.
            return false;
        }

        /// <summary>
        /// The Save
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool Save()
        {
            // Any failure, including the exception GetFileName throws when no writable folder was
            // found, is turned into a false result.
            try
            {
                // The password is serialized in plain text along with the other properties.
                var jsonString = JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);

                var dInfo = new DirectoryInfo(Path.GetDirectoryName(FileName));
                if (!dInfo.Exists)
                {
                    dInfo.Create();
                }
                File.WriteAllText(FileName, jsonString);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The CopyTo
        /// </summary>
        /// <param name="other">The other<see cref="ILocalParams"/></param>
        public void CopyTo(ILocalParams other)
        {
            // Every persisted property is copied, so a property added later must also be added
            // here or Read will drop it.
            other.SqlServerName = this.SqlServerName;
            other.SqlDatabase = this.SqlDatabase;

            other.SqlUser = this.SqlUser;
            other.SqlPassword = this.SqlPassword;
            other.LicenceServer = this.LicenceServer;
            other.IsBackendService = this.IsBackendService;
        }

        /// <summary>
        /// Empty until the constructor proves the folder is writable; GetFileName treats empty as
        /// not usable.
        /// </summary>
        private string filePath = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalParams"/> class.
        /// </summary>
        public LocalParams()
        {
            // The settings folder is the application name under the user's application-data
            // folder.
            var workDir = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationConfig.Instance.ApplicationName));

            // ermittle Schreibrechte
            try
            {
                // The test file is created and deleted to confirm write access; filePath is set
                // only when every step succeeds, and any failure leaves it empty without raising.
                if (!workDir.Exists)
                {
                    workDir.Create();
                }
                // lege eine Testdatei an
                string testFile = Path.Combine(workDir.FullName, "testfile.txt");
                using (var fs = new FileStream(testFile, FileMode.Create))
                using (var sw = new StreamWriter(fs))
                {
                    sw.WriteLine("testfile.txt");
                }
                File.Delete(testFile);

                filePath = workDir.FullName;
            }
            catch { }
        }

        /// <summary>
        /// The ToDebugString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public string ToDebugString()
        {
            // The password is left out of this text on purpose, since it appears in the debugger
            // display.
            return "SqlServerName: " + SqlServerName + ", SqlDatabase: " + SqlDatabase + ", SqlUser: " + SqlUser + ", licenceServer: " + LicenceServer;
        }

        /// <summary>
        /// The ReadLocalParams
        /// </summary>
        /// <returns>The <see cref="LocalParams"/></returns>
        public static LocalParams ReadLocalParams()
        {
            var localParams = new LocalParams();
            // The result of Read is discarded, so the caller cannot tell a loaded file from
            // defaults.
            localParams.Read();
            return localParams;
        }

        /// <summary>
        /// Sets FileName
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        /// <exception cref="InvalidOperationException"></exception>
        private string GetFileName()
        {
            // The folder is checked again on each access because it may have been removed after
            // construction.
            if (!string.IsNullOrEmpty(filePath) && Directory.Exists(filePath))
            {
                // IsBackendService picks the file name, so it must be set before Read or Save; its
                // value read from a file takes effect only after that file has been read.
                if (IsBackendService)
                    return Path.Combine(filePath, ApplicationConfig.Instance.BackendLocalSettingsFile);
                else
                    return Path.Combine(filePath, ApplicationConfig.Instance.ApplicationName + ".json");
            }
            // Reached whenever filePath is empty or the folder is missing, including after Read
            // took the environment path.
            throw new InvalidOperationException("LocalParams der Backendservice kann keine eigene Konfigurationsdatei anlegen.");

        }
    }

}
