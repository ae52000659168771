using Actcut.NestingManager;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Wpm.Implement.Manager;
using System.IO;

using Directory = System.IO.Directory;
namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Represents the Wrapper SolrozoCam context.
    /// </summary>
    public class SolrozoCamContext : Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation.SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext
    {
        private string modelName = "";

        private IContext context;

        private IModelsRepository modelsRepository;

        /// <summary>
        /// Gets the Solrozo CAM context name.
        /// </summary>
        /// <value>
        /// The Solrozo CAM context name.
        /// </value>
        public override string Name
        {
            get
            {
                return "Wrapper.SolrozoCAM";
            }
        }

        /// <summary>
        /// Gets or sets the name of the model.
        /// </summary>
        /// <value>
        /// The name of the model.
        /// </value>
        public string ModelName
        {
            get
            {
                return this.modelName;
            }
            set
            {
                this.modelName = value;
            }
        }

        /// <summary>
        /// Gets the Solrozo CAM model repository.
        /// </summary>
        /// <value>
        /// The Solrozo CAM model repository.
        /// </value>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IModelsRepository ModelsRepository
        {
            get
            {
                if (this.modelsRepository == null)
                {
                    Log.WriteLog(LogEventType.Information, "Create the Solrozo CAM models repository", "", "");
                    this.modelsRepository = new Wpm.Implement.Manager.ModelsRepository();
                    Log.WriteLog(LogEventType.Information, "Solrozo CAM models repository created", "", "");
                }

                // A new wrapper is returned on every read, while the underlying repository is
                // created only once and reused. Callers should not compare the returned instances
                // by reference.
                return new Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam.ModelsRepository(this.modelsRepository);
            }
        }

        /// <summary>
        /// Gets the Solrozo CAM context.
        /// </summary>
        /// <value>
        /// The Solrozo CAM context.
        /// </value>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext Context
        {
            get
            {
                // The context is resolved once and cached. Changing ModelName afterwards does not
                // reload it unless the cached context is still null. GetUserList relies on this,
                // so it only takes effect while nothing is cached.
                if (this.context == null)
                {
                    // When ModelName is empty, the result wraps a null context instead of failing.
                    // The property itself never returns null.
                    if (!string.IsNullOrEmpty(this.modelName))
                    {
                        Log.WriteLog(LogEventType.Information, "ModelName: " + this.modelName, "", "");

                        try
                        {
                            var repository = this.ModelsRepository;
                            this.context = repository == null ? null : Jalvavel.SolrozoCam.Wrapper.V413.R1.SolrozoCamHelper.ToModelsRepository(repository).GetModelContext(this.modelName);
                        }
                        catch (SerializationException ex)
                        {
                            throw new ArgumentException(this.ModelName + ": The given database isn't correct.", ex);
                        }

                        Log.WriteLog(LogEventType.Information, "Context: " + (this.context != null ? "OK" : "null") + " " + this.modelName, "", "");
                    }
                }

                // This builds a new wrapper on every read. Because of that, the null checks on
                // Context elsewhere never succeed; only the wrapped inner context can be null.
                return new Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam.Context(this.context);
            }
        }

        /// <summary>
        /// Gets the model version.
        /// </summary>
        /// <value>
        /// The model version.
        /// </value>
        public Version ModelVersion
        {
            get
            {
                return this.Context?.InternalContext == null ? null : Version.Parse(SolrozoCamHelper.ToContext(this.Context).Kernel.Version.StringVersion);
            }
        }

        /// <summary>
        /// Gets the back up date.
        /// </summary>
        /// <value>
        /// The back up date.
        /// </value>
        public DateTime? BackupDate
        {
            get
            {
                if (this.Context?.InternalContext == null)
                    return null;

                // This reads Context a second time and gets another wrapper around the same cached
                // context.
                var context = this.Context;

                if (context == null)
                    return null;

                return SolrozoCamHelper.ToContext(context).Model.LastBackup;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the context is ready to be used.
        /// </summary>
        /// <value>
        ///  <c>true</c> if the context is ready; otherwise, <c>false</c>.
        /// </value>
        /// <exception cref="ArgumentException">The path of database is empty or null</exception>
        public bool IsReady
        {
            get
            {
                // The existence check only runs when a model name is set. With no name, no model is
                // open and the model is not ready.
                if (!string.IsNullOrEmpty(this.ModelName) && this.ModelsRepository != null)
                {
                    if (this.Context?.InternalContext == null)
                    {
                        throw new ArgumentException(this.ModelName + ": The given database doesn't exist.");
                    }
                }
                if (string.IsNullOrEmpty(this.ModelName))
                {
                    return false;
                }

                return SolrozoCamHelper.ToContext(this.Context).Kernel.Version.StringVersion != null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolrozoCamContext"/> class.
        /// </summary>
        public SolrozoCamContext()
        {
            Log.WriteLog(LogEventType.Information, "ISolrozoCamContext c :", "", "");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolrozoCamContext" /> class.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        /// <param name="configValues">List of key and value (example : GlobalDatabase and dblocal)</param>
        public SolrozoCamContext(string modelName, Dictionary<string, string> configValues)
        {
            // Constructing this object rewrites the configuration file from configValues before
            // any model is opened.
            Log.WriteLog(LogEventType.Information, "ISolrozoCamContext c : " + modelName + "; Wpm.Ini will be updated", "", "");

            var ini = new Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation.SolrozoCamIniFile();
            ini.SetConfig(configValues);
            this.modelName = modelName;
        }

        /// <summary>
        /// Backups the context to specific file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="comment">Comment.</param>
        /// <param name="minimalBackup">Minimal backup flag</param>
        /// <returns>True : Back up created ; False : Error during Back up creation.</returns>
        public bool Backup(string fileName, string comment, bool minimalBackup)
        {
            if (!minimalBackup)
            {
                try
                {
                    // A full backup runs on the calling thread, unlike the minimal and
                    // nesting-list backups. Any exception is turned into false.
                    return ModelBackup.Create().Backup(SolrozoCamHelper.ToContext(this.Context).Model, false, fileName, comment);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return this.MinimalBackup(fileName, comment);
        }

        /// <summary>
        /// Backups the selected nesting list in a specific zip file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="listNesting">List of nestings.</param>
        /// <returns>True : Back up created ; False : Error during Back up creation.</returns>
        public bool BackupNestingList(string fileName, List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting> listNesting)
        {
            try
            {
                if (listNesting != null && listNesting.Count > 0)
                {
                    // The suffixed output path is deleted only if it is an existing directory. A
                    // file at that path is left alone.
                    if (Directory.Exists(fileName + "_nestingList.ALMBAK"))
                    {
                        Directory.Delete(fileName + "_nestingList.ALMBAK", true);
                    }

                    var entityList = new List<IEntity>();

                    foreach (var nesting in listNesting)
                    {
                        if (nesting.InternalNesting is Actcut.NestingManager.Nesting covering)
                        {
                            if (covering.NestingEntity != null)
                            {
                                entityList.Add(covering.NestingEntity);
                            }
                        }
                    }

                    // If none of the nestings resolve to an entity, nothing is written and the
                    // method returns false.
                    if (entityList != null && entityList.Count > 0)
                    {
                        BackupJob s = new BackupJob
                        {
                            FileName = fileName,
                            EntityList = entityList,
                        };

                        // The backup runs on a dedicated STA thread, and the caller waits for it
                        // with Join. The thread handles its own exceptions and reports the
                        // outcome in the job.
                        ParameterizedThreadStart pts = new ParameterizedThreadStart(this.BackupListNestingToThread);

                        Thread thread = new Thread(pts);
                        thread.SetApartmentState(ApartmentState.STA);

                        // The BackupJob carries its data across the thread boundary, because
                        // ParameterizedThreadStart accepts a single object.
                        thread.Start(s);
                        thread.Join();
                        return s.Success;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Backups the context without Actcut.Actcu.Model.datale file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="comment">Comment.</param>
        /// <returns>True : Back up created ; False : Error during Minimal Back up creation.</returns>
        public bool MinimalBackup(string fileName, string comment)
        {
            // Deletion runs before the entity list is collected. An existing directory is
            // therefore removed even when the method then returns false.
            if (Directory.Exists(fileName + "_minimal.ALMBAK"))
            {
                Directory.Delete(fileName + "_minimal.ALMBAK", true);
            }

            // Returns false when no entities could be collected, for example when every entity
            // type lookup failed.
            var entityList = GetEntityListForBackup(this);

            if (entityList != null && entityList.Count > 0)
            {
                BackupJob s = new BackupJob
                {
                    FileName = fileName,
                    EntityList = entityList,
                    Comment = comment,
                };

                ParameterizedThreadStart pts = new ParameterizedThreadStart(this.BackupToThread);

                Thread thread = new Thread(pts);
                thread.SetApartmentState(ApartmentState.STA);

                thread.Start(s);
                thread.Join();
                // This returns the outcome that BackupToThread reported in the job.
                return s.Success;
            }

            return false;
        }

        /// <summary>
        /// Fix WPM Parameter for SolrozoCam.
        /// </summary>
        /// <param name="fixError">if set to <c>true</c> fix the error.</param>
        /// <returns>True : some parameters were badly set ; False : All parameters are set.</returns>
        public bool CheckGlobalConfiguration(bool fixError)
        {
            try
            {
                bool hasError = false;

                ITransaction trans = null;

                if (fixError)
                {
                    // This goes through the Context property, so the context is created for the
                    // current model when needed.
                    trans = SolrozoCamHelper.ToContext(this.Context).CreateTransaction();
                }

                // The first result is assigned and the rest are OR-ed in, so every parameter is
                // checked and, when fixing, written, even after one has already been found to
                // differ.
                hasError = this.FixWpmProperty<long>(fixError, "SolrozoCam", "Alm::Applic::Linear::Job8::RunContourMode", 1, trans);
                hasError |= this.FixWpmProperty<double>(fixError, "SolrozoCam.Owner2", "Alm::Parameter2", 100d, trans);
                hasError |= this.FixWpmProperty<bool>(fixError, "SolrozoCam", "Alm::Parameter3", true, trans);
                hasError |= this.FixWpmProperty<long>(fixError, "SolrozoCam", "Alm::Parameter4", 1, trans);
                hasError |= this.FixWpmProperty<long>(fixError, "SolrozoCam", "Alm::Parameter5", 1, trans);
                hasError |= this.FixWpmProperty<bool>(fixError, "SolrozoCam.Owner3", "Alm::Parameter6", true, trans);
                hasError |= this.FixWpmProperty<bool>(fixError, "SolrozoCam", "Alm::Parameter7", true, trans);

                // A transaction is only saved when something was changed. When fixError is false,
                // trans stays null and is never used.
                if (fixError && hasError)
                {
                    trans.Save();
                }

                return hasError;
            }
            catch
            {
                // Any failure is reported as an error in the configuration.
                return true;
            }
        }

        /// <summary>
        /// Gets the list of all databases available into wpm.
        /// </summary>
        /// <returns>Dictionary of database id and database name.</returns>
        public Dictionary<int, string> GetDatabaseList()
        {
            try
            {
                SolrozoCamUtil solrozoCamUtil = new SolrozoCamUtil();
                Dictionary<int, string> dictionaryListDb = new Dictionary<int, string>();

                foreach (IModel model in Jalvavel.SolrozoCam.Wrapper.V413.R1.SolrozoCamHelper.ToModelsRepository(this.ModelsRepository).ModelList)
                {
                    try
                    {
                        if (model.Kernel != null)
                        {
                            // A model is listed only if its major, minor and build numbers all
                            // match the local SolrozoCAM version. Models that throw while being read
                            // are skipped without a message.
                            if (solrozoCamUtil.Version.Major == model.ModelVersion.MajorNumber)
                            {
                                try
                                {
                                    if (solrozoCamUtil.Version.Build == model.ModelVersion.BuildNumber)
                                    {
                                        if (solrozoCamUtil.Version.Minor == model.ModelVersion.MinorNumber)
                                        {
                                            // Add throws on a duplicate Id32. The inner catch then
                                            // skips that model, so the first model with a given id
                                            // wins.
                                            dictionaryListDb.Add(model.Id32, model.DatabaseName);
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return dictionaryListDb;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the user list.
        /// </summary>
        /// <param name="database">The database name.</param>
        /// <returns>List of string (Key = id and Value = name)</returns>
        public Dictionary<int, string> GetUserList(string database)
        {
            try
            {
                Dictionary<int, string> returnValue = new Dictionary<int, string>();

                // This changes the model name used for the context. A context cached for another
                // model is dropped, so this database is selected.
                if (this.modelName != database)
                    this.context = null;
                this.modelName = database;

                Wpm.Implement.Manager.UserList uList = new Wpm.Implement.Manager.UserList(SolrozoCamHelper.ToContext(this.Context));
                ((Wpm.Implement.Manager.IUserList)uList).Fill();
                foreach (IUser user in uList)
                {
                    returnValue.Add(user.Id32, user.Name);
                }

                return returnValue;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Checks the wpm ini configuration.
        /// </summary>
        /// <param name="fixError">if set to <c>true</c> [fix error].</param>
        /// <param name="isSpEnv">if set to <c>true</c> [is sp environnement].</param>
        /// <param name="configValues">List of key and value (example : GlobalDatabase and dblocal)</param>
        /// <returns>True : File content is updated ; False : No update needed.</returns>
        public bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues)
        {
            Log.WriteLog(LogEventType.Information, string.Format("CheckWpmIniConfiguration fixError: {0}", fixError), "", "");
            return SolrozoCamIniFile.CheckIniFile(fixError, configValues, isSpEnv);
        }

        private bool FixWpmProperty<T>(bool fixError, string owner, string propertyName, T value, ITransaction transac)
        {
            Wpm.Implement.Manager.IParameterValue valueParam = null;
            T valueTmp = default(T);
            bool valueDiffers = false;

            valueParam = SolrozoCamHelper.ToContext(this.Context).ParameterSetManager.GetParameterValue(owner, propertyName);
            // The cast requires the stored value to be exactly of type T, for example a boxed long
            // for the long parameters. A different boxed type throws, which
            // CheckGlobalConfiguration turns into true.
            valueTmp = (T)valueParam.GetValue();
            // EqualityComparer is used so that value types and strings compare by value without
            // boxing-related mistakes.
            valueDiffers = !EqualityComparer<T>.Default.Equals(value, valueTmp);

            if (fixError && valueDiffers)
            {
                valueParam.SetValue(value);
                // Every change goes into the same transaction, and CheckGlobalConfiguration saves
                // it once at the end.
                valueParam.Save(transac);
            }

            return valueDiffers;
        }

        private void BackupListNestingToThread(object obj)
        {
            var ts = (BackupJob)obj;

            var backupManager = ModelBackup.Create();

            // The suffix is appended to the given path, so "C:\bak\job" is written as
            // "C:\bak\job_nestingList.ALMBAK". That is the same path as the directory deleted
            // earlier.
            try
            {
                ts.Success = backupManager.BackupZip(SolrozoCamHelper.ToContext(this.Context), ts.EntityList, ts.FileName + "_nestingList.ALMBAK", null);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "BackupNestingList", "", false);
            }
        }

        private void BackupToThread(object obj)
        {
            var ts = (BackupJob)obj;

            var backupManager = ModelBackup.Create();

            // The output path is the given name plus "_minimal.ALMBAK". The job's Comment is
            // passed to BackupZip.
            try
            {
                ts.Success = backupManager.BackupZip(SolrozoCamHelper.ToContext(this.Context), ts.EntityList, ts.FileName + "_minimal.ALMBAK", ts.Comment);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "MinimalBackup", "", false);
            }
        }

        private static List<IEntity> GetEntityListForBackup(SolrozoCamContext ctx)
        {
            // The 2000 limit applies per concrete entity type within a single tree type list.
            // Reaching it only logs a warning, as the branch below shows.
            int maxEntitiesCountByEntityType = 2000;
            List<IEntity> backupEntityList = new List<IEntity>();
            List<string> additionalEntityTypes = GetAdditionalEntityTypeForBackup();

            int cpt = 0;
            foreach (string entityType in additionalEntityTypes)
            {
                cpt++;
                // If one entity type fails, only that failure is logged and the others are still
                // collected. The backup then runs without those entities.
                try
                {
                    var entityList = Jalvavel.SolrozoCam.Wrapper.V413.R1.SolrozoCamHelper.ToContext(ctx.Context).EntityManager.GetEntityList(entityType);
                    entityList.Fill(false);
                    backupEntityList.AddRange(entityList);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "GetEntityListForBackup Error -> ignoredEntityList", "", false);
                }
            }

            List<string> standardTreeEntityType = GetStandardTreeEntityType();

            cpt = 0;

            foreach (string treeEntityType in standardTreeEntityType)
            {
                cpt++;
                try
                {
                    var entityCounterByEntityType = new Dictionary<string, long>();

                    var entityList = Jalvavel.SolrozoCam.Wrapper.V413.R1.SolrozoCamHelper.ToContext(ctx.Context).EntityManager.GetEntityList(treeEntityType);
                    entityList.Fill(false);
                    int i = 0;
                    foreach (var obj in entityList)
                    {
                        i++;
                        // Entries with no implemented entity are skipped and are not counted.
                        if (obj.ImplementedEntity != null)
                        {
                            var currentEntityType = obj.ImplementedEntityType.Key;

                            if (!entityCounterByEntityType.ContainsKey(currentEntityType))
                            {
                                entityCounterByEntityType.Add(currentEntityType, 0);
                            }

                            // Each concrete entity type found under one tree type is counted
                            // separately, and the counter restarts for each tree type. Past the
                            // limit of 2000 an entity is left out with a warning.
                            if (entityCounterByEntityType[currentEntityType] < maxEntitiesCountByEntityType)
                            {
                                entityCounterByEntityType[currentEntityType]++;
                                backupEntityList.Add(obj.ImplementedEntity);
                            }
                            else
                            {
                                Log.WriteLog(LogEventType.Warning, "Too many entities for entityType=" + currentEntityType, "No insert into backupEntityList!", "");
                                entityCounterByEntityType[currentEntityType]++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "GetEntityListForBackup Error -> StandardEntityList", "", false);
                }
            }

            // Drops duplicates that appear under more than one listed entity type, keyed on entity
            // type key plus id, keeping the first occurrence. For example, type "Acdb.ActcutPart"
            // with id 12 gives the key "Acdb.ActcutPart12".
            backupEntityList = backupEntityList.GroupBy(x => x.EntityType.Key + x.Id.ToString()).Select(x => x.First()).ToList();

            return backupEntityList;
        }

        private static List<string> GetAdditionalEntityTypeForBackup()
        {
            return new List<string>()
            {
                "Acdb.PartWorkFolder",
                "Acdb.ActcutFolder",
                "Acdb.InkMark",
                "Acdb.ToolShape",
                "Acdb.CuttingTool",
                "Alm.Nesting.Turret.UserTurretPunchShape"
            };
        }

        private static List<string> GetStandardTreeEntityType()
        {
            return new List<string>()
            {
                "Acdb.ActcutPart",
                "Acdb.NestingOrder"
            };
        }

        /// <summary>
        /// This class holds the parameters of a backup run on a thread.
        /// </summary>
        private class BackupJob
        {
            public string FileName;

            public IList<IEntity> EntityList;

            public string Comment;

            public bool Success;
        }
    }
}
