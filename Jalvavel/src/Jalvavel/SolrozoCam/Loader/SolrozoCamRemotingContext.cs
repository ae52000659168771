using System;
using System.Collections.Generic;

using ValvoNia.Base;

namespace Jalvavel.SolrozoCam.Loader
{
    /// <summary>
    /// Remote Unit SolrozoCam Context
    /// </summary>
    public class SolrozoCamRemotingContext : SolrozoCamRemotingBase
    {
        /// <summary>
        /// Create SolrozoCam Remoting
        /// </summary>
        public SolrozoCamRemotingContext(string dllPath, Dictionary<string, string> config, string modelName = "") : base(dllPath, modelName)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, "SolrozoCamRemotingContext-Create", "", "");
            // The constructor is registered with the modelName argument and the config dictionary
            // passed through unchanged.
            SetSolrozoCamConstructor("DorviLiaContext", new Type[] { typeof(string), typeof(Dictionary<string, string>) }, new object[] { modelName, config });
        }

        /// <summary>
        /// Get Local Solrozo Cam Context
        /// </summary>
        protected internal DorviLiaRemotingItem RemotingContext
        {
            // GetCuttingMachineList and GetCuttingMachine3DList read this item's SolrozoCamType and
            // SolrozoCamItem to build their own machine objects.
            get { return Find("DorviLiaContext"); }
        }

        #region Property's
        /// <summary>
        /// Program Version
        /// </summary>
        public Version ProgramVersion
        {
            get { return SolrozoCamProperty("ProgramVersion", "SolrozoCam.Context") as Version; }
        }

        /// <summary>
        /// Model Name
        /// </summary>
        public string ModelName
        {
            // ToString is called on the result with no null check, so a null property value throws
            // instead of returning null.
            get { return SolrozoCamProperty("DorviLiaContext", "ModelName").ToString(); }
        }

        /// <summary>
        /// Model Version
        /// </summary>
        public Version ModelVersion
        {
            get { return SolrozoCamProperty("DorviLiaContext", "ModelVersion") as Version; }
        }

        /// <summary>
        /// Backup Date
        /// </summary>
        public DateTime? BackupDate
        {
            // The as cast yields null when the value is missing or is not a DateTime.
            get { return SolrozoCamProperty("DorviLiaContext", "BackupDate") as DateTime?; }
        }

        /// <summary>
        /// GetIsReady
        /// </summary>
        public bool? IsReady
        {
            // Null means the value could not be read as a bool, which is different from a false
            // readiness.
            get { return SolrozoCamProperty("DorviLiaContext", "IsReady") as bool?; }
        }
        #endregion

        #region Method's
        /// <summary>
        /// Backup Model.
        /// example: Context.Backup()
        /// </summary>
        /// <param name="fileName">full path file name</param>
        /// <param name="comment">comment</param>
        /// <param name="minimalBackup">Save only existing machines</param>
        /// <returns>true if success</returns>
        internal bool Backup(string fileName, string comment, bool minimalBackup)
        {
            // A null result from the call counts as false; a non-null value that is not a bool
            // makes the cast throw.
            return (bool)(SolrozoCamMethod("DorviLiaContext", "Backup", new object[] { fileName, comment, minimalBackup }) ?? false);
        }

        /// <summary>
        /// Correct Model Configuration values
        /// </summary>
        /// <returns>returns true when no error, false in case of errors</returns>
        internal bool CheckGlobalConfiguration(bool fixError)
        {
            return (bool)(SolrozoCamMethod("DorviLiaContext", "CheckGlobalConfiguration", new object[] { fixError }) ?? false);
        }

        /// <summary>
        /// Get Database list
        /// </summary>
        internal Dictionary<int, string> GetDatabaseList()
        {
            // The result is cast directly, so a null result returns null and a value of another
            // type throws.
            return (Dictionary<int, string>)SolrozoCamMethod("DorviLiaContext", "GetDatabaseList", new object[0]);
        }

        /// <summary>
        /// Get User list of a database
        /// </summary>
        internal Dictionary<int, string> GetUserList(string database)
        {
            return (Dictionary<int, string>)SolrozoCamMethod("DorviLiaContext", "GetUserList", new object[] { database });
        }

        /// <summary>
        /// Check WPM ini configuration for S/P
        /// </summary>
        /// <param name="fixError"></param>
        /// <param name="isSpEnv"></param>
        /// <param name="configValues"></param>
        /// <returns>returns true when no error, false in case of errors</returns>
        internal bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues)
        {
            // Returns false both when the check reports errors and when the call returns null.
            return (bool)(SolrozoCamMethod("DorviLiaContext", "CheckWpmIniConfiguration", new object[] { fixError, isSpEnv, configValues }) ?? false);
        }
        #endregion
    }
}
