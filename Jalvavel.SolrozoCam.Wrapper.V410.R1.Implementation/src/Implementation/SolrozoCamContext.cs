/*
 * Wraps a WPM model for the rest of the program by keeping a model name, creating that model's
 * context lazily from a models repository, and handing out new wrapper objects around the
 * repository and the context. On that context it reads the model version and last backup date,
 * lists the databases of a matching version and their users, and checks or fixes a set of global
 * parameters inside one transaction. Backups come in three forms: a full model backup, a minimal
 * compressed backup of selected entity lists, and a zip of chosen nestings. The last two run on a
 * separate STA thread that the caller joins; the file name and entities go in through a shared
 * data object, and its success flag comes back the same way. A model name must be set, by
 * constructor, property or GetUserList, before any context-based call can work.
 */
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.TubeNestingManager;
using Solrozo.NetKernel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.AccessControl;
using System.Threading;

using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;

using Wpm.Schema.Kernel;
using IModel = Wpm.Implement.Manager.IModel;
using ITransaction = Wpm.Implement.Manager.ITransaction;
using IEntity = Wpm.Implement.Manager.IEntity;
using IUser = Wpm.Implement.Manager.IUser;

using INesting = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting;
using Directory = System.IO.Directory;
using IEntityList = Wpm.Implement.Manager.IEntityList;
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamContext : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext
    {
        /// <summary>
        /// Starts empty, so the Context getter creates nothing until a model name is set.
        /// </summary>
        private string _modelName = "";
        /// <summary>
        /// Created once for the current model name and then reused; only GetUserList clears it,
        /// when it switches to another database.
        /// </summary>
        private Wpm.Implement.Manager.IContext _context;
        private Wpm.Implement.Manager.IModelsRepository _modelsRepository;

        /// <summary>
        /// Carries input to a backup worker thread and the result back to the caller, which reads
        /// Success only after Join, so the worker's write is complete by then.
        /// </summary>
        private class ModelBackUpThreadData
        {
            public string FileName;
            public IList<IEntity> EntityList;
            /// <summary>
            /// Set only by MinimalBackup; the nesting zip backup does not use it.
            /// </summary>
            public string Comment;
            /// <summary>
            /// Stays false unless the backup call returns without throwing.
            /// </summary>
            public bool Success;
        }

        public override string Name => "SolrozoCamContext";

        public string ModelName
        {
            get { return _modelName; }
            // Setting the name does not drop a context that already exists, so a new name takes
            // effect only while no context has been created yet.
            set { _modelName = value; }
        }

        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IModelsRepository ModelsRepository
        {
            get
            {
                // The underlying repository is created on first access and reused afterwards; each
                // access still returns a new wrapper around that same instance.
                if (_modelsRepository == null)
                {
                    _modelsRepository = new Wpm.Implement.Manager.ModelsRepository();
                    Log.WriteLog(LogEventType.Debug, "Condizione di eccezione istanza modelsRepository");
                    Log.WriteLog(LogEventType.Debug, "Exception");
                }

                return new ImplementationSolrozoCam.ModelsRepository(_modelsRepository);
            }
        }

        /// <summary>
        /// Internal Context of the WPM model
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext Context
        {
            get
            {

                // The context is built once per model name. With an empty name nothing is created,
                // and the wrapper returned below wraps null, which callers detect through
                // InternalContext.
                if (_context == null)
                {
                    if (!string.IsNullOrEmpty(_modelName))
                    {
                        Log.WriteLog(LogEventType.Debug, "Inizio creazione context per modello: " + _modelName);
                        try
                        {
                            _context = ModelsRepository?.ToModelsRepository().GetModelContext(_modelName);
                        }
                        catch (SerializationException e)
                        {
                            // A database that cannot be read surfaces as an ArgumentException
                            // naming the model, with the serialization error kept as the inner
                            // exception; other exceptions pass through unchanged.
                            throw new ArgumentException(ModelName + " database non accessibile", e);
                        }

                        Log.WriteLog(LogEventType.Debug, "Fine creazione context, valore di ritorno == " + (_context == null ? "null" : "Context") + " per modello: " + _modelName);
                    }
                }

                return new ImplementationSolrozoCam.Context(_context);
            }
        }

        /// <summary>
        /// Model version
        /// </summary>
        public Version ModelVersion
        {
            get
            {
                // The getter always builds a wrapper, so the internal context is checked. With no
                // model open, null is returned.
                if (Context?.InternalContext == null)
                    return null;

                // Version.Parse throws on a string that is not in major.minor[.build[.revision]]
                // form; for example "4.1.0" parses to version 4.1.0.
                return Version.Parse(Context.ToContext().Kernel.Version.StringVersion);
            }
        }

        /// <summary>
        /// Model last backup
        /// </summary>
        public DateTime? BackupDate
        {
            get
            {
                // The property is read once into a local, so a single wrapper serves both the
                // check and the read.
                var context = Context;
                if (context?.InternalContext == null)
                    return null;

                return context.ToContext().Model.LastBackup;
            }
        }
        public bool IsReady
        {
            get
            {
                // A set name whose context cannot be created throws here instead of returning
                // false, so an invalid database reaches callers as an exception.
                if (!String.IsNullOrEmpty(ModelName))
                {
                    if (ModelsRepository != null)
                    {
                        if (Context?.InternalContext == null)
                        {
                            throw new ArgumentException(ModelName + " non è un DataBase Valido di Solrozo");
                        }
                    }
                }

                // With no model name set, no model is open and the model is not ready.
                if (String.IsNullOrEmpty(ModelName))
                    return false;

                // Once a valid context exists, readiness only requires the kernel to report some
                // version string.
                return Context.ToContext().Kernel.Version.StringVersion != null;
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public SolrozoCamContext()
        {
            Log.WriteLog(LogEventType.Debug, "SolrozoCamContext Costroctor");
        }
        public SolrozoCamContext(string modelName, Dictionary<string, string> configValues)
        {
            Log.WriteLog(LogEventType.Debug, "SolrozoCamContext config for : " + modelName + " in corso");
            // The configuration values are written through the ini helper before the name is
            // stored; no context is opened here, which waits for the first Context access.
            SolrozoCamIniFile iniFile = new SolrozoCamIniFile();
            iniFile.SetConfig(configValues);
            _modelName = modelName;
        }

        /// <summary>
        /// Executes the model backup
        /// </summary>
        /// <param name="fileName">Backup's file path</param>
        /// <param name="comment">Backup's file comment</param>
        public bool Backup(string fileName, string comment, bool minimalBackup)
        {
            if (!minimalBackup)
            {
                try
                {
                    // The full backup covers the whole model. Any exception, including one raised
                    // while creating the context, is reported as false.
                    return ModelBackup.Create().Backup(this.Context.ToContext().Model, false, fileName, comment);
                }
                catch (Exception e)
                {
                    return false;
                }

            }

            // The minimal path is not wrapped in a try here, so errors from deleting the target
            // directory reach the caller.
            return this.MinimalBackup(fileName, comment);
        }


        public bool BackupNestingList(string fileName, List<INesting> listNesting)
        {
            try
            {
                // Null or empty input skips all work and returns false.
                if (listNesting != null && listNesting.Count > 0)
                {
                    // A directory at the given path is removed recursively first; the backup
                    // itself is written at the path with .zip appended.
                    if (Directory.Exists(fileName))
                    {
                        Directory.Delete(fileName, true);
                    }

                    List<IEntity> nestingList = new List<IEntity>();

                    foreach (INesting nesting in listNesting)
                    {
                        // Only nestings backed by the Actcut nesting type that carry an entity
                        // contribute, and others are skipped silently. If none remain, false is
                        // returned without starting a thread.
                        if (nesting.InternalNesting is Actcut.NestingManager.Nesting)
                        {
                            Actcut.NestingManager.Nesting currentNesting = ((Actcut.NestingManager.Nesting)nesting.InternalNesting);
                            if (currentNesting.NestingEntity != null)
                            {
                                nestingList.Add(currentNesting.NestingEntity);
                            }
                        }
                    }

                    if (nestingList != null && nestingList.Count > 0)
                    {
                        ModelBackUpThreadData data = new ModelBackUpThreadData
                        {
                            FileName = fileName,
                            EntityList = nestingList
                        };

                        ParameterizedThreadStart threadStart = ModelBackupZip;
                        var thread = new Thread(threadStart);

                        // The backup runs on its own STA thread, and Join makes the call
                        // synchronous. Exceptions are handled inside the thread, which reports
                        // the outcome in the data.
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.Start(data);
                        thread.Join();
                        return data.Success;
                    }
                }
            }
            catch (Exception)
            {

            }

            // Reached for empty input, for no usable nestings, or after any exception above, none
            // of which is logged here.
            return false;
        }


        /// <summary>
        /// Esegue il backup salvando le macchine, pannelli, utensili, tools
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="comment"></param>
        public bool MinimalBackup(string fileName, string comment)
        {
            // Same directory clean-up as BackupNestingList, but here a failure of Directory.Delete
            // is not caught.
            if (Directory.Exists(fileName))
            {
                Directory.Delete(fileName, true);
            }

            // Entity lists that fail to load are logged and skipped inside PrepareDataToBackup, so
            // the backup may hold only part of the data; an empty result returns false.
            List<IEntity> entityList = PrepareDataToBackup(this);

            if (entityList != null && entityList.Count > 0)
            {
                ModelBackUpThreadData data = new ModelBackUpThreadData
                {
                    FileName = fileName,
                    EntityList = entityList,
                    Comment = comment
                };

                // Same thread pattern as BackupNestingList; this worker writes to the path with
                // .compresso appended and stores the comment.
                ParameterizedThreadStart threadStart = ModelBackupCompresso;
                var thread = new Thread(threadStart);

                thread.SetApartmentState(ApartmentState.STA);
                thread.Start(data);
                thread.Join();
                return data.Success;
            }

            return false;
        }

        /// <summary>
        /// Verifica la presenza di informazioni in global configuration
        /// </summary>
        /// <param name="fixError"></param>
        /// <returns></returns>
        public bool CheckGlobalConfiguration(bool fixError)
        {
            try
            {
                // The results are combined with |=, which does not short-circuit, so every
                // parameter is checked and, when fixing, corrected even after an earlier one
                // differed.
                bool anyError = false;
                ITransaction transaction = null;
                if (fixError)
                {
                    // This goes through the lazy Context property, so the context is created for
                    // the current model when needed.
                    transaction = Context.ToContext().CreateTransaction();
                }

                // For example, if the stored nesting count is 3, CheckParameter finds that it
                // differs from 1 and, with fixError set, writes 1 into the transaction.
                anyError |= this.CheckParameter<long>(fixError, GlobalResources.Tag.ParameterSet.ParameterSet_21_Nesting, GlobalResources.Tag.Parameter.Parameter_13_NumeroNesting, 1, transaction);
                anyError |= this.CheckParameter<bool>(fixError, GlobalResources.Tag.ParameterSet.ParameterSet_21_Nesting, GlobalResources.Tag.Parameter.Parameter_2_TagliRulliera, true, transaction);
                anyError |= this.CheckParameter<long>(fixError, GlobalResources.Tag.ParameterSet.ParameterSet_21_Nesting, GlobalResources.Tag.Parameter.Parameter_1_Visualizzazione, 1, transaction);
                anyError |= this.CheckParameter<long>(fixError, GlobalResources.Tag.ParameterSet.ParameterSet_21_Nesting, GlobalResources.Tag.Parameter.Parameter_44_NumeroTurretGantry, 1, transaction);
                anyError |= this.CheckParameter<bool>(fixError, GlobalResources.Tag.ParameterSet.ParameterSet_21_Nesting, GlobalResources.Tag.Parameter.Parameter_16_StampaEtichette, true, transaction);
                anyError |= this.CheckParameter<double>(fixError, GlobalResources.Tag.ParameterSet.ParameterSet_27_PublishGeneration, GlobalResources.Tag.Parameter.Parameter_4_PercentualeMinimaLavorato, 100, transaction);



                // The transaction is saved only when at least one value changed. The method still
                // returns true after a successful fix, so the result means that values differed,
                // not that errors remain.
                if (fixError)
                {
                    if (anyError)
                        transaction.Save();
                }

                return anyError;
            }
            catch (Exception)
            {
                // Any failure is reported as an error in the configuration.
                return true;
            }
        }

        /// <summary>
        /// Ritorna la lista dei DataBase presenti nel context caricato
        /// </summary>
        public Dictionary<int, string> GetDatabaseList()
        {
            try
            {
                Dictionary<int, string> dbDictionary = new Dictionary<int, string>();
                SolrozoCamUtil util = new SolrozoCamUtil();

                // Only models whose major, minor and build numbers equal the utility's version are
                // listed; the revision is not compared.
                foreach (IModel model in ModelsRepository.ToModelsRepository().ModelList)
                {
                    try
                    {
                        // Any exception for one model, including a duplicate Id32 from Add, skips
                        // only that model.
                        if (model.Kernel != null && util.Version.Major == model.ModelVersion.MajorNumber &&
                            util.Version.Minor == model.ModelVersion.MinorNumber &&
                            util.Version.Build == model.ModelVersion.BuildNumber)
                        {
                            dbDictionary.Add(model.Id32, model.DatabaseName);
                        }
                    }
                    catch (Exception e) { }
                }

                return dbDictionary;
            }
            catch
            {
                // A failure to read the model list returns null rather than an empty dictionary.
                return null;
            }

        }

        /// <summary>
        /// Ritorna la lista degli utenti registrati nel database
        /// </summary>
        public Dictionary<int, string> GetUserList(string database)
        {
            try
            {
                Dictionary<int, string> userDictionary = new Dictionary<int, string>();


                // This switches the model name. A context created for another model is dropped,
                // so the users are read from the requested database.
                if (this._modelName != database)
                    this._context = null;
                // The new name stays in place after the call, even if reading the users fails, so
                // later context-based calls act on this database.
                this._modelName = database;

                UserList userList = new UserList(this.Context.ToContext());
                // Fill loads the users before they are enumerated.
                userList.Fill();

                foreach (IUser user in userList)
                {
                    userDictionary.Add(user.Id32, user.Name);
                }

                return userDictionary;
            }
            catch
            {
                // Any failure, such as an unreadable database or a duplicate user id, returns
                // null.
                return null;
            }
        }






        //GLOBAL CONFIGURATION TO WPM.INI

        /// <summary>
        /// Verifica la presenza di informazioni in wpm.ini
        /// </summary>
        /// <param name="fixError"></param>
        /// <returns></returns>
        public bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues)
        {
            Log.WriteLog(LogEventType.Debug, String.Format("Dentro a CheckWpmIniConfiguration (fixError={0})", fixError));
            // Only logs and delegates; the ini helper does the check and any fix, and it also
            // receives the environment flag.
            return SolrozoCamIniFile.CheckIniFile(fixError, configValues, isSpEnv);
        }


        #region Private

        /// <summary>
        /// Reports whether the stored value differs from newValue. When fix is set, it also writes
        /// newValue and saves it in the given transaction, which is null when fix is false and is
        /// then never used.
        /// </summary>
        private bool CheckParameter<T>(bool fix, string parameterSetTag, string parameterTag, T newValue, ITransaction transaction)
        {
            IParameterValue parameterValue = null;
            T oldValue = default(T);

            bool required = false;

            parameterValue = Context.ToContext().ParameterSetManager.GetParameterValue(parameterSetTag, parameterTag);
            // The stored value is unboxed to T. If it has another type or the parameter is
            // missing, the exception reaches CheckGlobalConfiguration, which returns true.
            oldValue = (T)parameterValue.GetValue();
            // Equals is called on the expected value. For example, a stored long 1 against
            // newValue 1 needs no change, while a stored double 99.5 against 100 does.
            required = !newValue.Equals(oldValue);
            if (fix && required)
            {
                parameterValue.SetValue(newValue);
                parameterValue.Save(transaction);
            }

            return required;
        }

        private void ModelBackupZip(object threadData)
        {
            // Runs on the worker thread started by BackupNestingList, so the context is fetched
            // from that thread.
            ModelBackUpThreadData data = (ModelBackUpThreadData)threadData;
            try
            {
                ModelBackup.Create().BackupZip(this.Context.ToContext(), data.EntityList, data.FileName + ".zip");
                // Set only after BackupZip returns; on an exception the error is logged and
                // Success keeps its default of false.
                data.Success = true;
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Backup zip non riuscito");
            }
        }

        private void ModelBackupCompresso(object threadData)
        {
            ModelBackUpThreadData data = (ModelBackUpThreadData)threadData;
            try
            {
                // Works as ModelBackupZip does, but for MinimalBackup, with a different extension
                // and the comment passed on.
                ModelBackup.Create().BackupZip(this.Context.ToContext(), data.EntityList, data.FileName + ".compresso", data.Comment);
                data.Success = true;
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Backup compresso non riuscito");
            }
        }
        #endregion

        /// <summary>
        /// Prepara l'elenco di entities da inserire nel backup
        /// </summary>

        #region BackupSpecifico



        private static List<IEntity> PrepareDataToBackup(SolrozoCamContext model)
        {
            // The limit counts entities per implemented entity type within one composite list.
            // Reaching it only logs a warning, because both branches below add the entity.
            int maxEntitiesPerType = 2000;
            List<IEntity> entityList = new List<IEntity>();

            var mainEntitiesKeys = GetMainEntitiesName();
            var compositeMainEntitiesKeys = GetCompositeMainEntitiesName();

            var i = 0;
            foreach (var key in mainEntitiesKeys)
            {
                i++;
                try
                {
                    // Plain lists are added whole, with no limit.
                    IEntityList list = model.Context.ToContext().EntityManager.GetEntityList(key);
                    list.Fill(false);

                    entityList.AddRange(list);
                }
                catch (Exception e)
                {
                    Log.WriteLog(e, "Non è stato possibile reperire l'entityList");
                }
            }


            i = 0;
            foreach (var key in compositeMainEntitiesKeys)
            {
                i++;

                try
                {
                    // The counters are created anew for each composite list, so the limit applies
                    // per list and per type.
                    var entitiesCounter = new Dictionary<string, long>();
                    IEntityList list = model.Context.ToContext().EntityManager.GetEntityList(key);
                    list.Fill(false);
                    int y = 0;

                    foreach (IEntity entity in list)
                    {
                        y++;
                        // Composite entries contribute the entity they implement, not themselves;
                        // entries that have none are skipped.
                        if (entity.ImplementedEntity != null)
                        {
                            string entityType = entity.ImplementedEntityType.Key;

                            if (!entitiesCounter.ContainsKey(entityType))
                            {
                                entitiesCounter.Add(entityType, 0);
                            }

                            if (entitiesCounter[entityType] < maxEntitiesPerType)
                            {
                                ++entitiesCounter[entityType];
                                entityList.Add(entity.ImplementedEntity);
                            }
                            else
                            {
                                // For example, with 2500 pieces of one type, the first 2000 are
                                // added silently and the last 500 are each added with their own
                                // warning.
                                Log.WriteLog(LogEventType.Warning, "Superato numero massimo di " + entityType,
                                    "Il file di backup potrebbe diventare pesante");
                                ++entitiesCounter[entityType];


                                entityList.Add(entity.ImplementedEntity);
                            }
                        }
                    }

                }
                catch (Exception e)
                {
                    Log.WriteLog(e, "Non è stato possibile reperire l'entityList composta");
                }
            }

            // Duplicates, such as an entity reached from both a plain list and a composite list,
            // are removed by keying on entity type key plus id, keeping each first occurrence in
            // list order.
            entityList = entityList
                .GroupBy(x => x.EntityType.Key + x.Id).Select(x => x.First()).ToList();

            return entityList;
        }

        private static List<string> GetMainEntitiesName()
        {
            // These lists are backed up as they stand.
            return new List<string>
            {
                GlobalResources.DatabaseConstant.ToolList,
                GlobalResources.DatabaseConstant.ToolConformationList,
                GlobalResources.DatabaseConstant.NestingList,
                GlobalResources.DatabaseConstant.TurretList,
                GlobalResources.DatabaseConstant.MachineList,
                GlobalResources.DatabaseConstant.MachineConfigurationList
            };
        }

        private static List<string> GetCompositeMainEntitiesName()
        {
            // Entries of these lists are unwrapped to the entities they implement, under the
            // per-type warning limit.
            return new List<string>
            {
                GlobalResources.DatabaseConstant.SheetList,
                GlobalResources.DatabaseConstant.PieceList,
            };
        }

        #endregion
    }
    
}
