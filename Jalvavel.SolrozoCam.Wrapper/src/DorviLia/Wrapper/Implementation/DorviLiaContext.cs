/*
 * Exposes the shared DorviLia context through a front that can be constructed. The constructor
 * logs the model name, fetches the shared context from DorviLiaManager and sets that name on it.
 * It then hands the config values to the shared ini file through DorviLiaIniFile. Every forwarding
 * member yields null, or false for bool results, while no shared instance is held.
 */
using Jalvavel.DorviLia.Wrapper.Interface;
using Jalvavel.DorviLia.Wrapper.InterfaceDorviLia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;

namespace Jalvavel.DorviLia.Wrapper.Implementation
{
    /// <summary>
    /// Front for the shared context; every member except ModelName and Name forwards to the
    /// instance from DorviLiaManager.
    /// </summary>
    public class DorviLiaContext : DorviLiaBase, IDorviLiaContext
    {
        /// <summary>
        /// Static, so constructing another DorviLiaContext replaces the instance all existing
        /// fronts forward to.
        /// </summary>
        static private IDorviLiaContext _instance;
        /// <summary>
        /// Only ModelName reads or writes this field. The constructor's modelName goes to the
        /// shared context instead, so this field starts as null.
        /// </summary>
        private string _modelName;

        public override string Name
        {
            get { return nameof(DorviLiaContext); }
        }

        public string ModelName
        {
            get { return this._modelName; }
            set { this._modelName = value; }
        }

        public IModelsRepository ModelsRepository
        {
            get { return _instance?.ModelsRepository ?? null; }
        }

        public IContext Context
        {
            get { return _instance?.Context ?? null; }
        }

        public Version ModelVersion
        {
            get { return _instance?.ModelVersion; }
        }

        public DateTime? BackupDate
        {
            get { return _instance?.BackupDate; }
        }

        public bool IsReady
        {
            get { return _instance?.IsReady ?? false; }
        }

        public DorviLiaContext(string modelName, Dictionary<string, string> configValues)
        {
            Log.WriteLog(LogEventType.Info, nameof(DorviLiaContext) + "() modelName: " + modelName + ".", "", "");
            _instance = DorviLiaManager.GetDorviLiaContextInstance();
            _instance.ModelName = modelName;

            // This runs after the model name is set on the shared context. A null configValues is
            // skipped inside SetConfig, so passing null only leaves out this step.
            new DorviLiaIniFile().SetConfig(configValues);
        }

        public bool Backup(string fileName, string comment, bool minimalBackup)
        {
            // False covers both a failed backup and a missing shared instance, so the result alone
            // does not tell them apart.
            return _instance?.Backup(fileName, comment, minimalBackup) ?? false;
        }

        public bool BackupNestingList(string fileName, List<INesting> listNesting)
        {
            return _instance?.BackupNestingList(fileName, listNesting) ?? false;
        }

        public bool CheckGlobalConfiguration(bool fixError)
        {
            return _instance?.CheckGlobalConfiguration(fixError) ?? false;
        }

        public Dictionary<int, string> GetDatabaseList()
        {
            return _instance?.GetDatabaseList() ?? null;
        }

        public Dictionary<int, string> GetUserList(string database)
        {
            return _instance?.GetUserList(database) ?? null;
        }

        public bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues)
        {
            // configValues goes through unchanged here, whereas the constructor routes its values
            // through DorviLiaIniFile.SetConfig.
            return _instance?.CheckWpmIniConfiguration(fixError, isSpEnv, configValues) ?? false;
        }
    }
}
