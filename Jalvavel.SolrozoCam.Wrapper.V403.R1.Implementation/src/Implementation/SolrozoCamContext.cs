/*
 * Wraps a model manager for one named model. The model name selects a database, and the Context
 * property opens that model's context on first use and caches it. The public members use that
 * context to report version, backup date and readiness, to run full or minimal backups, to check
 * and optionally repair global parameters, and to list databases and users. GetUserList switches
 * models by changing modelName and clearing the cached context, so the next Context read reopens
 * it. Backups run on a separate STA thread that the caller joins, and the result comes back
 * through a shared argument object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;

using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

using ValvoNia.Base;
using ValvoNia.Base.Enums;

using Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam;

using ModelManager = Wpm.Implement.Manager;

using Directory = System.IO.Directory;
namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// Contains interface methods and SolrozoCam configuration data
    /// </summary>
    public class SolrozoCamContext : SolrozoCamBase, ISolrozoCamContext
    {
        /// <summary>
        /// Cached context for modelName, null until a Context read opens one; GetUserList resets it
        /// when the database changes. CheckGlobalConfiguration and CheckGlobalParameter use this
        /// field directly, so they rely on Context having been read first.
        /// </summary>
        private ModelManager.IContext modelContext;

        /// <summary>
        /// Underlying repository, created on the first ModelsRepository read and reused for every
        /// later wrapper.
        /// </summary>
        private ModelManager.IModelsRepository modelsRepository;

        public override string Name
        {
            get
            {
                return "SolrozoCAM";
            }
        }

        /// <summary>
        /// Gets or sets the model name
        /// </summary>
        public string ModelName
        {
            get
            {
                return modelName;
            }
            set
            {
                // Assigning a new name here does not clear modelContext, so an already opened
                // context stays on the previous model; only GetUserList resets it.
                modelName = value;
            }
        }

        /// <summary>
        /// Gets the models repository
        /// </summary>
        public IModelsRepository ModelsRepository
        {            
            get
            {
                // Each read returns a new wrapper around the same cached repository, so wrappers
                // differ per call but share one underlying object.
                if (null == modelsRepository)
                {
                    modelsRepository = new ModelManager.ModelsRepository();

                    Log.WriteLog(LogEventType.Information, "Catalyst Models Repository created", "", "");

                    Log.WriteLog(LogEventType.Information, "SolrozoCamContext: ModelsRepository => EXCEPTION!", "", "");
                }

                return new ImplementationSolrozoCam.ModelsRepository(modelsRepository);
            }
        }

        /// <summary>
        /// Gets the current context
        /// </summary>
        public IContext Context
        {
            get
            {
                // A context is opened only when none is cached and a name is set. A lookup that
                // yields null leaves the cache null, so the next read tries again.
                if (null == modelContext)
                {
                    if (!string.IsNullOrEmpty(modelName))
                    {

                        Log.WriteLog(LogEventType.Information, "Getting context for model " + modelName, "", "");

                        try
                        {
                            // Only SerializationException is turned into an ArgumentException
                            // naming the model; any other exception from the lookup reaches the
                            // caller.
                            modelContext = ModelsRepository?.ToModelsRepository().GetModelContext(modelName);
                        }
                        catch (System.Runtime.Serialization.SerializationException se)
                        {
                            throw new System.ArgumentException(ModelName + " model does not exist!", se);
                        }


                        Log.WriteLog(LogEventType.Information, "Catalyst context for model " +
                        (modelContext != null ? "SET" : "NOT SET") +
                        " for model " + modelName, "", "");
                    }
                }


                // A new wrapper is returned on every read, even when modelContext is null, so
                // callers test InternalContext rather than Context for null.
                return new ImplementationSolrozoCam.Context(modelContext);
            }
        }

        /// <summary>
        /// Gets model version
        /// </summary>
        public Version ModelVersion
        {
            get
            {
                // An empty InternalContext means no model is open, reported as a null version.
                if (Context?.InternalContext == null)
                {
                    return null;
                }

                // Version.Parse throws if the kernel's version string is null or not in
                // major.minor[.build[.revision]] form.
                return Version.Parse(Context.ToContext().Kernel.Version.StringVersion);
            }
        }

        /// <summary>
        /// Gets last backup date-time
        /// </summary>
        public DateTime? BackupDate
        {
            get
            {
                if (Context?.InternalContext == null)
                {
                    return null;
                }

                var internalContext = Context;

                if (null == internalContext)
                {
                    return null;
                }

                return internalContext.ToContext().Model.LastBackup;
            }
        }

        public bool IsReady
        {
            get
            {
                // With a name set, a missing context is an error rather than "not ready": it
                // throws ArgumentException. The repository getter always returns a wrapper, so
                // that inner check passes whenever reached. Only an empty name falls through to
                // return false.
                if (!string.IsNullOrEmpty(ModelName))
                {
                    if (null != ModelsRepository)
                    {
                        if (null == Context?.InternalContext)
                        {
                            throw new System.ArgumentException(ModelName + " model does not exist!");
                        }
                    }
                }

                var internalContext = Context;

                if (null == internalContext?.InternalContext)
                {
                    return false;
                }

                // Ready means a context is open and its kernel reports a non-null version string.
                return internalContext.ToContext().Kernel.Version.StringVersion != null;
            }
        }

        /// <summary>
        /// Starts empty, so Context opens nothing until a name comes from the constructor,
        /// ModelName or GetUserList.
        /// </summary>
        private string modelName = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public SolrozoCamContext()
        {
            Log.WriteLog(LogEventType.Information, "SolrozoCamContext: SolrozoCamContext()", "", "");
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="configValues"></param>
        public SolrozoCamContext(string modelName, Dictionary<string, string> configValues)
        {
            Log.WriteLog(LogEventType.Information, "SolrozoCamContext: " + modelName + " initializing", "", "");

            // Configuration values are applied through a temporary ini helper that is not kept. No
            // context is opened here; that happens lazily on the first Context read.
            var iniFile = new SolrozoCamIniFile();

            iniFile.SetConfig(configValues);

            this.modelName = modelName;
        }

        #region Public interface

        /// <summary>
        /// Backup model at specified path
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="comment"></param>
        public bool Backup(string fileName, string comment, bool minimalBackup)
        {
            bool result;

            // In the full path any exception from the backup becomes false. The minimal path
            // returns MinimalBackup's result directly, and exceptions thrown there, such as from
            // the directory delete, reach the caller.
            if (!minimalBackup)
            {
                try
                {
                    result = ModelManager.ModelBackup.Create().Backup(Context.ToContext().Model, false, fileName, comment);
                }
                catch (Exception)
                {
                    result = false;
                }
            }
            else
            {
                return MinimalBackup(fileName, comment);
            }

            return result;
        }

        /// <summary>
        /// Backup nesting list at specified path
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="listNesting"></param>
        public bool BackupNestingList(string fileName, List<INesting> listNesting)
        {
            try
            {
                // Nesting list is null or empty
                if (listNesting == null || listNesting.Count <= 0)
                {
                    return false;
                }

                // A directory at the bare path is removed recursively before the archive is
                // written to that path plus ".cat".
                if (Directory.Exists(fileName))
                {
                    Directory.Delete(fileName, true);
                }

                List<Wpm.Implement.Manager.IEntity> entityList = new List<ModelManager.IEntity>();

                foreach (INesting nesting in listNesting)
                {
                    // Only nestings whose internal object is the nesting-manager type and that
                    // have an entity contribute. Others are skipped silently, so a non-empty input
                    // list can still return false.
                    if (nesting.InternalNesting is Actcut.NestingManager.Nesting)
                    {
                        var acNesting = (Actcut.NestingManager.Nesting)nesting.InternalNesting;

                        if (null != acNesting.NestingEntity)
                        {
                            entityList.Add(acNesting.NestingEntity);
                        }
                    }
                }

                // Nesting list is empty, nothing to backup
                if (entityList == null || entityList.Count <= 0)
                {
                    return false;
                }


                // Backup and wait to finish
                ParameterizedThreadStart ts = new ParameterizedThreadStart(doBackupZipNesting);

                // Comment is left unset here, so nesting archives are written with a null comment.
                var par = new BackupArguments
                {
                    FileName = fileName,
                    EntityList = entityList
                };

                Thread th = new Thread(ts);

                // The backup runs on a new single-threaded-apartment thread, and Join blocks until
                // it finishes, so the call is synchronous. The worker stores its result in
                // par.Success, which is read only after Join.
                th.SetApartmentState(ApartmentState.STA);

                th.Start(par);

                th.Join();

                return par.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Backup model at specified path
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="comment"></param>
        public bool MinimalBackup(string fileName, string comment)
        {
            if (Directory.Exists(fileName))
            {
                Directory.Delete(fileName, true);
            }

            // The entity list is gathered on the calling thread; only the archive write runs on
            // the backup thread.
            List<Wpm.Implement.Manager.IEntity> entityList = GetMinimalBackUpEntityList(this);

            if (entityList != null && entityList.Count > 0)
            {
                // Backup and wait to finish
                ParameterizedThreadStart ts = new ParameterizedThreadStart(doBackupZip);

                var par = new BackupArguments
                {
                    FileName = fileName,
                    EntityList = entityList,
                    Comment = comment
                };

                Thread th = new Thread(ts);

                th.SetApartmentState(ApartmentState.STA);

                th.Start(par);

                th.Join();

                return par.Success;
            }

            // No archive is written when nothing was collected, for example when every entity read
            // failed.
            return false;
        }

        /// <summary>
        /// Check global default configuration (A5XXXDefaultConfiguration.xml)
        /// </summary>
        /// <param name="fixError">Check and fix if necessary</param>
        public bool CheckGlobalConfiguration(bool fixError)
        {
            try
            {
                bool saveChanges = false;

                if (null == Context?.InternalContext)
                {
                    return false;
                }

                Wpm.Implement.Manager.ITransaction transaction = null;

                if (fixError)
                {
                    // A transaction exists only in fix mode. In check mode it stays null, which
                    // CheckGlobalParameter tolerates because it saves only when fixError is true.
                    transaction = modelContext.CreateTransaction();
                }

                // The resource-update flag is checked on every call; the other four parameters are
                // checked only in fix mode, so a check-only call reports on this one alone.
                saveChanges = CheckGlobalParameter<long>(fixError, "A5XXDefaultConfigParam", "PARAMETER_FLAG_UPDATE_RESOURCE", 1L, transaction);

                if (fixError)
                {
                    saveChanges |= CheckGlobalParameter<double>(fixError, "A5XXNestingRCParam", "PARAMETERA5XXNestingRCParamCUTTYPESMINSIZE_", 100.0, transaction);
                    saveChanges |= CheckGlobalParameter<long>(fixError, "A5XXDefaultConfigParam", "PARAMETERA5XXNestingRCParamCUTTYPES_SEARCH_SIZE_MAX", 1L, transaction);
                    saveChanges |= CheckGlobalParameter<long>(fixError, "A5XXDefaultConfigParam", "PARAMETERA5XXDefaultConfigParamRAPID_PERCENTAGE_SPEED", 1L, transaction);
                    saveChanges |= CheckGlobalParameter<bool>(fixError, "A5XXDefaultConfigParam", "PARAMETERLASERTABPERFORATION", true, transaction);
                    saveChanges |= CheckGlobalParameter<bool>(fixError, "A5XXDefaultConfigParam", "PARAMETERLASERTABCREATION", true, transaction);

                    if (saveChanges)
                    {
                        // All corrections are committed together, and only when at least one
                        // parameter differed.
                        transaction.Save();
                    }
                }


                // True means at least one checked parameter differed from its expected value, and
                // in fix mode it has been overwritten.
                return saveChanges;
            }
            catch (System.Exception)
            {
                // Any failure is reported as an error in the configuration.
                return true;
            }
        }

        /// <summary>
        /// Get database list
        /// </summary>
        public Dictionary<int, string> GetDatabaseList()
        {
            // Default set of databases
            Dictionary<int, string> databaseList = null;

            try
            {
                var solrozo = new SolrozoCamUtil();

                // The dictionary is built inside the try; a failure while enumerating the
                // repository returns null rather than a partial list.
                databaseList = new Dictionary<int, string>();

                foreach (Wpm.Implement.Manager.IModel model in ModelsRepository.ToModelsRepository().ModelList)
                {
                    try
                    {
                        // Add only existing databases
                        if (null != model.Kernel && solrozo.Version.Major == model.ModelVersion.MajorNumber &&
                            solrozo.Version.Minor == model.ModelVersion.MinorNumber &&
                            solrozo.Version.Build == model.ModelVersion.BuildNumber)
                        {
                            databaseList.Add(model.Id32, model.DatabaseName);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return databaseList;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get user list
        /// </summary>
        public Dictionary<int, string> GetUserList(string database)
        {
            // Returns user list with all users
            try
            {
                Dictionary<int, string> userList = new Dictionary<int, string>();

                try
                {
                    // Choosing a different database clears the cached context so the Context read
                    // below opens it; the same name reuses the open context. The switch persists
                    // for later calls on this object.
                    if (modelName != database)
                    {
                        modelContext = null;
                    }

                    modelName = database;
                }
                catch (Exception)
                {
                }

                // Any failure opening the context or filling the list, including a missing model
                // or a duplicate user id, ends in the outer catch and returns null.
                ModelManager.UserList user_list = new ModelManager.UserList(Context.ToContext());

                user_list.Fill();


                foreach (var user in user_list)
                {
                    userList.Add(user.Id32, user.Name);
                }

                return userList;
            }
            catch
            {
                // Database is down
                return null;
            }
        }

        /// <summary>
        /// Check ini file configuration
        /// </summary>
        public bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues)
        {
            Log.WriteLog(LogEventType.Information, string.Format("Check ini file configuration: {0}", fixError), "", "");

            // The check is fully delegated to the static ini helper; only fixError is logged.
            return SolrozoCamIniFile.CheckIniFile(fixError, configValues, isSpEnv);
        }

        #endregion Public interface

        #region Private implementation code

        /// <summary>
        /// Check global parameter
        /// </summary>
        private bool CheckGlobalParameter<T>(bool fixError, string parameterSet, string parameterName, T defValue, ModelManager.ITransaction transaction)
        {
            bool isValid = false;

            // Returns true when the stored value differs from defValue, which means the parameter
            // needs correcting. In fix mode the value is then overwritten and saved into the
            // caller's transaction, which the caller commits.
            ModelManager.IParameterValue value = modelContext.ParameterSetManager.
              GetParameterValue(parameterSet, parameterName);


            // The cast unboxes, so the stored type must be exactly T. A boxed long read as double
            // throws InvalidCastException, which CheckGlobalConfiguration's catch turns into a
            // true result.
            T current_value = (T)value.GetValue();

            // object.Equals compares the boxed values, so 1L stored and 1L expected count as equal
            // and need no fix.
            isValid = !object.Equals(defValue, current_value);

            if (fixError && isValid)
            {
                value.SetValue(defValue);
                value.Save(transaction);
            }

            return isValid;
        }

        /// <summary>
        /// Background method to backup
        /// </summary>
        /// <param name="obj"></param>
        private void doBackupZipNesting(object obj)
        {
            // Runs on the backup thread and reads Context again, which reuses the cached
            // modelContext. Exceptions are only logged, so Success stays false and the caller sees
            // a failed backup.
            var s = (BackupArguments)obj;

            try
            {
                s.Success = ModelManager.ModelBackup.Create().BackupZip(
                    Context.ToContext(),
                    ModelManager.SaveModelType.ModelMinimal,
                    s.EntityList,
                    s.FileName + ".cat",
                    s.Comment,
                    null);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "ERROR IN NESTING BACKUP", "", false);
            }
        }

        /// <summary>
        /// Same as the nesting worker, but the archive name gets ".zip" and carries the caller's
        /// comment.
        /// </summary>
        private void doBackupZip(object obj)
        {
            var s = (BackupArguments)obj;

            try
            {
                s.Success = ModelManager.ModelBackup.Create().BackupZip(
                    Context.ToContext(),
                    ModelManager.SaveModelType.ModelMinimal,
                    s.EntityList,
                    s.FileName + ".zip",
                    s.Comment,
                    null);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "ERROR IN MINIMAL BACKUP", "", false);
            }
        }

        /// <summary>
        /// Get entity list to backup
        /// </summary>
        /// <returns></returns>
        private static List<Wpm.Implement.Manager.IEntity> GetMinimalBackUpEntityList(SolrozoCamContext ctx)
        {
            // Max number of entities per datatype to save
            int maxEntities = 2000;

            List<Wpm.Implement.Manager.IEntity> entityList = new List<ModelManager.IEntity>();

            // Every entity of these types is added, with no per-type limit.
            var zeroDatatypeEntities = GetZeroDataTypeEntities();

            int index = 0;

            foreach (string it in zeroDatatypeEntities)
            {
                index++;

                try
                {
                    // A failure reading one type is logged and skipped, so the backup still
                    // includes the remaining types.
                    ModelManager.IEntityList il = ctx.Context.ToContext().EntityManager.GetEntityList(it);

                    il.Fill(false);

                    entityList.AddRange(il);
                }
                catch (Exception e)
                {
                    Log.WriteLog(e, "ERROR READING ENTITIES", "", false);
                }
            }

            var oneDatatypeEntities = GetOneDataTypeEntities();

            index = 0;

            foreach (string it in oneDatatypeEntities)
            {
                index++;

                try
                {
                    // The counter is recreated for each list type, so the 2000 cap applies per
                    // implemented type within the Nesting list and again within the Sheet list.
                    Dictionary<string, long> entityCounter = new Dictionary<string, long>();

                    ModelManager.IEntityList entityListOneDatatypes = ctx.Context.ToContext().EntityManager.GetEntityList(it);

                    entityListOneDatatypes.Fill(false);

                    int index2 = 0;

                    foreach (ModelManager.IEntity it2 in entityListOneDatatypes)
                    {
                        index2++;

                        // The implemented entity is added, not the list item. Items without one
                        // are neither added nor counted.
                        if (null != it2.ImplementedEntity)
                        {
                            string typeName = it2.ImplementedEntityType.Key;

                            if (!entityCounter.ContainsKey(typeName))
                            {
                                entityCounter.Add(typeName, 0);
                            }

                            // Example: 2500 nestings sharing one implemented type add the first
                            // 2000; each of the other 500 logs an error and is left out.
                            if (entityCounter[typeName] < maxEntities)
                            {
                                entityCounter[typeName]++;

                                entityList.Add(it2.ImplementedEntity);
                            }
                            else
                            {
                                Log.WriteLog(LogEventType.Error, "Minimal backup maximum limit reached for entities of type " + typeName, @"
Minimal backup only saves 2000 entities for each entity type.
You can change this limitation in the code of this class to change this behavior", "");

                                // The counter keeps increasing past the cap, so an error is logged
                                // once for every excess entity.
                                entityCounter[typeName]++;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLog(e, "ERROR READING ENTITIES ONE DATATYPES", "", false);
                }
            }

            // Duplicates from overlapping lists are removed by grouping on the entity type key
            // concatenated with Id. The first occurrence is kept and the original order is
            // preserved.
            var distinctEntityList = entityList.GroupBy(x => x.EntityType.Key + x.Id).Select(x => x.First()).ToList();

            entityList = distinctEntityList;

            return entityList;
        }

        /// <summary>
        /// Get entities need to minbackup
        /// </summary>
        /// <returns></returns>
        private static List<string> GetZeroDataTypeEntities()
        {
            // Entity type keys whose lists are read in full.
            return new List<string>()
            {
                "Driver",
                "Style",
                "Tool",
                "NestingAuxNCB",
                "TableSetAuxNCB",
                "PostProcParamAuxNCB"
            };
        }

        /// <summary>
        /// Get entities need to minbackup
        /// </summary>
        /// <returns></returns>
        private static List<string> GetOneDataTypeEntities()
        {
            // Entity type keys whose implemented entities are capped per type in
            // GetMinimalBackUpEntityList.
            return new List<string>
            {
                "Nesting",
                "Sheet"
            };
        }

        /// <summary>
        /// Arguments passed to the backup thread
        /// </summary>
        private class BackupArguments
        {
            /// <summary>
            /// Shared between the calling thread and the backup thread; Join ensures the worker's
            /// write to Success is visible to the caller.
            /// </summary>
            public string FileName;

            public IList<ModelManager.IEntity> EntityList;

            public string Comment;

            /// <summary>
            /// Stays at its default false if the worker throws before assigning it.
            /// </summary>
            public bool Success;
        }

        #endregion Private implementation code
    }
}
