/*
 * Wraps one named SolrozoCAM model. It lazily opens the models repository and the model context
 * for ModelName, and exposes the version, backup date, readiness, database and user lists,
 * configuration checks and backups. Every member that needs the model goes through the Context
 * property, which loads and caches the inner context on first use and wraps it anew on each call.
 * GetUserList changes ModelName and clears the cached context, so later calls work on that
 * database. Minimal and nesting backups gather entity lists on the calling thread, then write a
 * zip on a separate STA thread, wait for it and read the outcome from a shared BackupParameters
 * object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Actcut.NestingManager;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Wpm.Implement.Manager;

using Directory = System.IO.Directory;
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public class SolrozoCamContext : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext
    {
        #region Properties
        /// <summary>
        /// Original database name.
        /// </summary>
        private string _modelName = "";

        /// <summary>
        /// Solrozo repository context.
        /// </summary>
        private IContext _context;

        /// <summary>
        /// Solrozo models repository.
        /// </summary>
        private IModelsRepository _modelsRepository;


        public override string Name
        {
            get { return "SolrozoCAM"; }
        }

        /// <summary>
        /// Ncl repository database name.
        /// </summary>
        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }

        /// <summary>
        /// Get Solrozo models repository.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IModelsRepository ModelsRepository
        {
            get
            {
                // The inner repository is created once and reused, but each get returns a new
                // wrapper around it, so the property never yields null.
                if (_modelsRepository == null)
                {
                    Log.WriteLog(LogEventType.INFO, "Creating models repository", "", "");
                    _modelsRepository = new Wpm.Implement.Manager.ModelsRepository();
                    Log.WriteLog(LogEventType.INFO, "Models repository created", "", "");
                }

                return new Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam.ModelsRepository(_modelsRepository);
            }
        }

        /// <summary>
        /// Get Solrozo context.
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext Context
        {
            get
            {
                // A loaded context is reused. A null result is retried on the next call, because
                // only a non-null _context skips the load.
                if (_context == null)
                {
                    if (!string.IsNullOrEmpty(_modelName))
                    {
                        Log.WriteLog(LogEventType.INFO, "Model Name:" + _modelName);

                        // A SerializationException from GetModelContext is rethrown as an
                        // ArgumentException that names the model. Other exceptions pass through
                        // unchanged.
                        try
                        {
                            Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IModelsRepository modelsRepository = ModelsRepository;
                            _context = modelsRepository == null
                                ? null
                                : SolrozoCamHelper.ToModelsRepository(modelsRepository).GetModelContext(_modelName);
                        }
                        catch (SerializationException e)
                        {
                            throw new ArgumentException(ModelName + " not found", e);
                        }

                        Log.WriteLog(LogEventType.INFO,
                            "Solrozo Context: " + (_context == null ? "NOT FOUND" : "FOUND") +
                            " for Database name:" + _modelName);
                    }
                }

                // The wrapper is built even when _context is null, so callers test InternalContext
                // rather than the returned object.
                return new Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam.Context(_context);
            }
        }

        /// <summary>
        /// SolrozoCAM model version.
        /// </summary>
        public Version ModelVersion
        {
            get
            {
                // With no loaded context the version is null instead of an error.
                if (Context.InternalContext == null)
                    return null;

                // Version.Parse turns the kernel's string, for example "4.12.2", into Version
                // 4.12.2, and it throws if the string is not a version.
                return Version.Parse(SolrozoCamHelper.ToContext(Context).Kernel.Version.StringVersion);
            }
        }

        /// <summary>
        /// SolrozoCAM backup date date.
        /// </summary>
        public DateTime? BackupDate
        {
            get
            {
                // Returns null rather than failing when no context could be loaded.
                if (Context.InternalContext == null)
                    return null;

                Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context = Context;

                if (context == null)
                    return null;
                return SolrozoCamHelper.ToContext(context).Model.LastBackup;
            }
        }

        /// <summary>
        /// IsReady check
        /// </summary>
        public bool IsReady
        {
            get
            {
                if (!string.IsNullOrEmpty(ModelName))
                {
                    // Throws when a model name is set but no context could be loaded. With no
                    // model name, the model is not ready.
                    if (ModelsRepository != null &&
                        (Context == null || Context.InternalContext == null))
                        throw new ArgumentException(ModelName + " not set");
                }
                else
                    return false;

                // Reaching this line means a context was loaded. Ready then means that its kernel
                // reports a version string.
                return SolrozoCamHelper.ToContext(Context).Kernel.Version.StringVersion != null;
            }
        }
        #endregion

        /// <summary>
        /// Leaves ModelName empty, so nothing is loaded until ModelName is set.
        /// </summary>
        public SolrozoCamContext()
        {
            Log.WriteLog(LogEventType.INFO, "SolrozoCamContext()", "", "");
        }

        public SolrozoCamContext(string modelName, Dictionary<string, string> configValues)
        {
            Log.WriteLog(LogEventType.INFO, "SolrozoCamContext(" + modelName + ")");
            _modelName = modelName;

            // configValues go to a new SolrozoCamIniFile through SetConfig. The object is not kept
            // in a field.
            SolrozoCamIniFile ini = new SolrozoCamIniFile();
            ini.SetConfig(configValues);
        }

        /// <summary>
        /// Backup of CAD model
        /// </summary>
        /// <param name="fileName">Path to the destination file</param>
        /// <param name="comment">Comment for the backup, use null to use default backup comment</param>
        /// <param name="minimalBackup">Backup only models modified by this toolkit bool</param>
        /// <returns></returns>
        public bool Backup(string fileName, string comment, bool minimalBackup)
        {
            bool backuped;
            // A full backup goes through ModelBackup.Backup on the calling thread. Any exception
            // there counts as failure and is not logged.
            if (!minimalBackup)
            {
                try
                {
                    backuped = ModelBackup.Create().Backup(SolrozoCamHelper.ToContext(Context).Model, false, fileName, comment);
                }
                catch (Exception)
                {
                    backuped = false;
                }
            }
            else
            {
                // Minimal backups hand all their work, including error handling, to MinimalBackup.
                backuped = MinimalBackup(fileName, comment);
            }

            return backuped;
        }

        public bool BackupNestingList(string fileName, List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting> listNesting)
        {
            try
            {
                // A null or empty list skips all work, deletes nothing and returns false.
                if (listNesting != null && listNesting.Count > 0)
                {
                    // A directory at the bare fileName path is removed with its contents. The zip
                    // itself is written to fileName plus ".zip".
                    if (Directory.Exists(fileName))
                        Directory.Delete(fileName, true);

                    List<IEntity> entityList = new List<IEntity>();

                    foreach (Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting nesting in listNesting)
                    {
                        // Entries whose InternalNesting is not an Actcut Nesting, or that have no
                        // NestingEntity, are skipped without a log entry.
                        if ((nesting.InternalNesting != null) && (nesting.InternalNesting is Actcut.NestingManager.Nesting))
                        {
                            var nestingInternal = (Actcut.NestingManager.Nesting)(nesting.InternalNesting);
                            if (nestingInternal.NestingEntity != null)
                            {
                                entityList.Add(nestingInternal.NestingEntity);
                            }
                        }
                    }

                    if ((entityList != null) && (entityList.Count > 0))
                    {
                        // The zip backup runs on its own STA thread, and Join blocks the caller
                        // until it ends. The thread handles its own exceptions and reports the
                        // outcome in the parameters.
                        ParameterizedThreadStart pts = new ParameterizedThreadStart(this.BackupNestingListStepThread);
                        var PI = new BackupParameters
                        {
                            FileName = fileName,
                            EntityList = entityList
                        };
                        Thread thread = new Thread(pts);
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.Start(PI);
                        thread.Join();

                        // Success stays false if the backup on the thread threw, since the thread
                        // only logs the exception.
                        return PI.Success;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Errors raised before or while starting the thread, such as a failed directory
            // delete, end here as false without logging.
            return false;
        }

        /// <summary>
        /// Minimal backup of CAD model. It backups only models modified by this Toolkit
        /// </summary>
        /// <param name="fileName">Path to the destination file</param>
        /// <param name="comment">Comment for the backup, use null to use default backup comment</param>
        /// <returns></returns>
        public bool MinimalBackup(string fileName, string comment)
        {
            // Removes any directory named like the target before the zip is written to fileName
            // plus ".zip". The comment gathered for this backup is passed to BackupZip.
            if (Directory.Exists(fileName))
                Directory.Delete(fileName, true);

            // Entities are gathered on the calling thread before the backup thread starts.
            List<IEntity> entityList = FilterChangedEntities(this);

            if (entityList != null)
            {
                // BackupStepThread passes the comment through, unlike the nesting backup, which
                // always passes null.
                ParameterizedThreadStart pts = new ParameterizedThreadStart(this.BackupStepThread);
                var PI = new BackupParameters
                {
                    FileName = fileName,
                    EntityList = entityList,
                    Comment = comment
                };
                Thread thread = new Thread(pts);
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start(PI);
                thread.Join();

                // An empty entity list still starts the backup thread, but the method reports
                // false. True means that some entities were collected and the zip was written.
                if (entityList.Count > 0)
                    return PI.Success;
            }

            return false;
        }

        public bool CheckGlobalConfiguration(bool fixError)
        {
            try
            {
                // Each check is ORed into retorno, so one differing value makes the result true.
                // Every check still runs, so with fixError every mismatch is written.
                var retorno = false;

                ITransaction transaction = null;

                // Without fixError the transaction stays null and CheckWpmConfiguration only
                // compares.
                if (fixError)
                    transaction = SolrozoCamHelper.ToContext(Context).CreateTransaction();

                retorno |= CheckWpmConfiguration<long>(fixError, "Ind.Ncl.Machining.Ini.Config", "PlateStackingDefaultValue", 1,
                    transaction);
                retorno |= CheckWpmConfiguration<bool>(fixError, "Ind.Ncl.Machining.Ini.Config", "WindingDirViaArcs", true,
                    transaction);
                retorno |= CheckWpmConfiguration<double>(fixError, "Ind.Ncl.Compiler.Ini.Config", "SplineSize", 100,
                    transaction);
                retorno |= CheckWpmConfiguration<long>(fixError, "Ind.Ncl.Machining.Ini.Config",
                    "PlateStackingDefaultValue", 1, transaction);
                retorno |= CheckWpmConfiguration<long>(fixError, "Ind.Ncl.Machining.Ini.Config", "DirectCOMIndex", 1,
                    transaction);
                retorno |= CheckWpmConfiguration<bool>(fixError, "Ind.Ncl.Machining.Ini.Config", "DrawingDimension", true,
                    transaction);

                // Any exception, including one from an unknown parameter or a type mismatch in the
                // cast, makes the method return true, as a configuration error.
                if (fixError == true && retorno == true)
                    transaction.Save();

                // True means at least one value differed from its expected setting, whether or not
                // it was fixed.
                return retorno;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Get SolrozoCAM database list
        /// </summary>
        public Dictionary<int, string> GetDatabaseList()
        {
            try
            {
                // util.Version supplies the version that each model in the repository is matched
                // against.
                SolrozoCamUtil util = new SolrozoCamUtil();

                Dictionary<int, string> list = new Dictionary<int, string>();

                foreach (var db in SolrozoCamHelper.ToModelsRepository(ModelsRepository).ModelList)
                {
                    try
                    {
                        // A model is listed only if its major, minor and build numbers all equal
                        // util.Version. For example, version 4.12.2 against a 4.12.3 model leaves
                        // that model out. The revision is not compared.
                        if (db.Kernel != null && util.Version.Major == db.ModelVersion.MajorNumber)
                            if (util.Version.Minor == db.ModelVersion.MinorNumber && util.Version.Build == db.ModelVersion.BuildNumber)
                                list.Add(db.Id32, db.DatabaseName);
                    }
                    catch (Exception)
                    {
                    }
                }

                return list;
            }
            catch
            {
                // If the model list itself cannot be read, the result is null rather than an empty
                // dictionary.
                return null;
            }
        }

        public Dictionary<int, string> GetUserList(string database)
        {
            try
            {
                Dictionary<int, string> list = new Dictionary<int, string>();
                // Switches the model name used by Context. A _context loaded for another model is
                // dropped, so the users come from the requested database.
                if (_modelName != database)
                    _context = null;
                _modelName = database;

                // UserList is filled from the newly selected database's context. A duplicate Id32
                // makes Add throw, and the whole call then returns null.
                UserList userList = new UserList(SolrozoCamHelper.ToContext(Context));
                userList.Fill();
                foreach (var us in userList)
                    list.Add(us.Id32, us.Name);

                return list;
            }
            catch
            {
                return null;
            }
        }

        public bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues)
        {
            Log.WriteLog(LogEventType.INFO, string.Format("WPM ini check Update File: {0}", fixError), "", "");
            // Whether the ini file is rewritten is decided by SolrozoCamIniFile.CheckIniFile from
            // fixError, configValues and isSpEnv.
            return SolrozoCamIniFile.CheckIniFile(fixError, configValues, isSpEnv);
        }

        #region Private Methods

        /// <summary>
        /// Verifica se a configuração indicada está correta.
        /// </summary>
        /// <returns></returns>
        private bool CheckWpmConfiguration<T>(bool fixError, string keyName, string valueName, T value, ITransaction transaction)
        {
            // Compares one stored parameter with the expected value and, with fixError, writes the
            // expected value into the given transaction. It returns whether the two differed.
            T currentValue = default(T);
            bool toFix = false;

            IParameterValue parameterValue = SolrozoCamHelper.ToContext(Context).ParameterSetManager.GetParameterValue(keyName, valueName);
            // The stored value is unboxed straight to T. A parameter stored as another type, such
            // as an int where a long is asked for, throws InvalidCastException into the caller's
            // catch.
            currentValue = (T)parameterValue.GetValue();
            // Values are compared by value. For example, a stored SplineSize of 50.0 against 100
            // sets toFix to true.
            toFix = toFix || (!EqualityComparer<T>.Default.Equals(value, currentValue));

            if (fixError && toFix)
            {
                // The value is saved into the shared transaction, which CheckGlobalConfiguration
                // commits only after all checks have run.
                parameterValue.SetValue(value);
                parameterValue.Save(transaction);
            }

            return toFix;
        }

        /// <summary>
        /// Runs on the worker thread and writes only p.Success, which the caller reads after Join.
        /// </summary>
        private void BackupStepThread(object PI)
        {
            var p = (BackupParameters)PI;
            try
            {
                // Success is set only if BackupZip returns. On an exception it keeps its default
                // of false and the error is logged under MinimalBackup.
                p.Success = ModelBackup.Create().BackupZip(SolrozoCamHelper.ToContext(Context), p.EntityList, p.FileName + ".zip", p.Comment);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "MinimalBackup", "", false);
            }
        }

        private void BackupNestingListStepThread(object PI)
        {
            var p = (BackupParameters)PI;
            try
            {
                // Works like BackupStepThread, but with a null comment and with errors logged
                // under BackupNestingList.
                p.Success = ModelBackup.Create().BackupZip(SolrozoCamHelper.ToContext(Context), p.EntityList, p.FileName + ".zip", null);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "BackupNestingList", "", false);
            }
        }

        private static List<IEntity> FilterChangedEntities(SolrozoCamContext context)
        {
            // limit is a count per implemented entity type key. Past it, each further component
            // entity logs a warning and is still added.
            var limit = 2000;
            List<IEntity> list = new List<IEntity>();
            var typesList = GetEntityTypesList();

            //Add entities from main entity manager
            int numSubsets = 0;
            foreach (string type in typesList)
            {
                numSubsets++;
                try
                {
                    // A type whose list fails to load is logged and skipped, so the backup goes on
                    // with whatever did load.
                    IEntityList enList = SolrozoCamHelper.ToContext(context.Context).EntityManager.GetEntityList(type);
                    enList.Fill(false);

                    list.AddRange(enList);
                }
                catch (Exception e)
                {
                    Log.WriteLog(e, "Not able to load entity values", "", false);
                }
            }

            //Add entities from entity manager from components
            var componentsTypesList = GetComponentsTypesList();
            numSubsets = 0;
            foreach (string type in componentsTypesList)
            {
                numSubsets++;
                try
                {
                    // Counts are kept per implemented entity type key and start again for each
                    // component type.
                    IDictionary<string, Int64> idCounter = new Dictionary<string, Int64>();

                    IEntityList enList =
                        SolrozoCamHelper.ToContext(context.Context).EntityManager.GetEntityList(type);
                    enList.Fill(false);

                    int numEntity = 0;
                    foreach (var entity in enList)
                    {
                        numEntity++;

                        // Component entries with no implemented entity add nothing.
                        if (entity.ImplementedEntity == null)
                            continue;

                        var key = entity.ImplementedEntityType.Key;

                        if (!idCounter.ContainsKey(key))
                        {
                            idCounter.Add(key, 0);
                        }

                        if (idCounter[key] < limit)
                        {
                            idCounter[key]++;
                            // The implemented entity, not the component entry, goes into the
                            // backup list.
                            list.Add(entity.ImplementedEntity);
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.WARNING,
                                "Entity count limit exceeded for " + key,
                                "[All those affected have been taken into account.]", "");
                            idCounter[key]++;
                            list.Add(entity.ImplementedEntity);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLog(e, "Not able to load component values", "", false);
                }
            }

            // Duplicates are dropped by a key made of the type key followed by the Id, and the
            // first one seen is kept. An entity reached both from a main list and through a
            // component ends up as one entry.
            list = list.GroupBy(x => x.EntityType.Key + x.Id.ToString()).Select(y => y.First()).ToList();

            return list;
        }

        private static List<string> GetEntityTypesList()
        {
            // The main entity type keys scanned by FilterChangedEntities, in this order.
            return new List<string>
            {
                "_ENTITY_TYPE_1_",
                "_ENTITY_TYPE_2_",
                "_ENTITY_TYPE_3_",
                "_ENTITY_TYPE_4_",
                "_ENTITY_TYPE_5_",
                "_ENTITY_TYPE_6_"
            };
        }

        private static List<string> GetComponentsTypesList()
        {
            // Component type keys whose entries are resolved to their implemented entities.
            return new List<string>
            {
                "_COMPONENT_TYPE_1_",
                "_COMPONENT_TYPE_2_"
            };
        }

        #endregion

        /// <summary>
        /// Carries a backup's inputs to its worker thread and brings Success back. Each backup call
        /// creates its own instance.
        /// </summary>
        private class BackupParameters
        {
            public string FileName;
            public IList<IEntity> EntityList;
            public string Comment;
            /// <summary>
            /// Defaults to false, which is the result when the backup throws.
            /// </summary>
            public bool Success;
        }
    }
}
