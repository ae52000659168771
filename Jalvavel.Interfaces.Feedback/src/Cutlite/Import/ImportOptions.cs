/*
 * Holds the settings for importing from the Cutlite database as a serializable subclass of
 * LinkImportFilesOptions. Each setting is a plain get/set property over a field that starts from
 * one of the Default constants. The settings cover the credentials, port, database and workstation
 * names, a connection string template, a unit and the timestamp of the last imported part.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using ElnoRa.Link;

namespace Jalvavel.Interfaces.Feedback.Cutlite.Import
{
    /// <summary>
    /// Options d'import
    /// </summary>
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
	    public const string DefaultUsername = "smp_readonly";
	    public const string DefaultPassword = "<password>";
	    public const string DefaultDatabaseName = "smp_db";
	    public const uint DefaultPort = 5437;
	    public const string DefaultWorkstationName = "CUTLITE";

	    /// <summary>
	    /// This string is a separate literal, so editing DefaultDatabaseName, DefaultUsername or
	    /// DefaultPassword does not change it. The {Server} and {Port} tokens stay as literal text
	    /// in the string.
	    /// </summary>
	    public const string DefaultMachineConnexionString = "Server={Server};Port={Port};" +
	                                                        "Database=smp_db;Uid=smp_readonly;Pwd=<password>;";

	    /// <summary>
	    /// The field initializer reads Param.Unite once, when the options object is created.
	    /// </summary>
	    private Unite unit = Param.Unite;
	    private string username = DefaultUsername;
        private string password = DefaultPassword;
        private uint port = DefaultPort;
        private string dataBaseName = DefaultDatabaseName;
        private string workstationName = DefaultWorkstationName;
        private string machineConnectionString = DefaultMachineConnexionString;
        
        /// <summary>
        /// Starts at DateTime.MinValue, so any other timestamp compares as later.
        /// </summary>
        private DateTime lastPartImported = DateTime.MinValue;

        public string MachineConnectionString { get => machineConnectionString; set => machineConnectionString = value; }
        public string DataBaseName { get => dataBaseName; set => dataBaseName = value; }
        public string WorkstationName { get => workstationName; set => workstationName = value; }
        public string Username { get => username; set => username = value; }
        public string Password { get => password; set => password = value; }
        public uint Port { get => port; set => port = value; }
        /// <summary>
        /// The override returns false whatever the other settings are.
        /// </summary>
        public override bool CanDeleteImportedFiles => false;
        public Unite Unit { get => unit; set => unit = value; }

        #region Gestion des versions des plans

        public DateTime LastPartImported { get => lastPartImported; set => lastPartImported = value; }
        #endregion
    }
}
