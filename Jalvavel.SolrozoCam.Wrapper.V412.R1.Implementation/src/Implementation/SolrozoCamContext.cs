/*
 * Wraps one named model's context. The model repository and the model context are created on first
 * use and cached in fields, and every property hands out a new wrapper around those cached
 * objects. Building on that context, the class reports model version, last backup date and
 * readiness, and offers full, minimal and nesting-list backups; the zip-based backups run on a
 * separate STA thread and pass results back through a shared BackupData object. It also checks and
 * optionally fixes six global model parameters, and lists the matching databases and the users of
 * a chosen database. A model name must be set, through the constructor, ModelName or GetUserList,
 * before Context opens anything.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Wpm.Implement.Manager;

using IEntity = Wpm.Implement.Manager.IEntity;
using Directory = System.IO.Directory;
using IEntityList = Wpm.Implement.Manager.IEntityList;
using IUser = Wpm.Implement.Manager.IUser;
namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamContext : SolrozoCamBase, ISolrozoCamContext
    {
        /// <summary>
        /// Name of the model whose context is opened. While it is empty, Context never tries to
        /// open a model.
        /// </summary>
        private string modelName = "";
        /// <summary>
        /// Cached underlying context, filled by the Context getter. Setting ModelName keeps it;
        /// only GetUserList clears it, when the database changes.
        /// </summary>
        private Wpm.Implement.Manager.IContext context = null;
        /// <summary>
        /// Underlying repository, created on the first read of ModelsRepository and reused after
        /// that.
        /// </summary>
        private Wpm.Implement.Manager.IModelsRepository modelsRepository = null;

        #region Public Init

        public override string Name { get { return Entity.String.SolrozoCam; } }

        public string ModelName { get { return modelName; } set { modelName = value; } }

        /// <summary>
        /// Each read returns a new wrapper around the same cached repository, so the result is
        /// never null.
        /// </summary>
        public InterfaceSolrozoCam.IModelsRepository ModelsRepository
        {
            get
            {
                if (modelsRepository == null)
                {
                    modelsRepository = new Wpm.Implement.Manager.ModelsRepository();
                    Log.WriteLog(LogEventType.Debug, "Error Initializing Models Repository", "", "");
                    Log.WriteLog(LogEventType.Debug, "Error Initializing Models Repository, repository is already null", "", "");
                }

                return new ImplementationSolrozoCam.ModelsRepository(this.modelsRepository);
            }
        }

        /// <summary>
        /// A model context is opened only when none is cached and a model name is set. Otherwise
        /// the cached value, which may still be null, is wrapped as it is. A failed open leaves the
        /// field null, so the next read tries again.
        /// </summary>
        public InterfaceSolrozoCam.IContext Context
        {
            get
            {
                if (this.context == null)
                {
                    if (!string.IsNullOrEmpty(modelName))
                    {
                        Log.WriteLog(LogEventType.Debug, Entity.String.Debug_InitContext + ModelName, "", "");

                        try
                        {
                            InterfaceSolrozoCam.IModelsRepository repository = ModelsRepository;
                            if (repository == null)
                            {
                                this.context = null;
                            }
                            else
                            {
                                this.context = repository.ToModelsRepository().GetModelContext(ModelName);
                            }
                        }
                        catch (SerializationException ex)
                        {
                            // Only a SerializationException is turned into an ArgumentException
                            // that carries the model name; any other exception from opening the
                            // model passes through unchanged.
                            throw new ArgumentException(ModelName + Entity.String.ArgumentExceptionGetModelContext, ex);
                        }

                        Log.WriteLog(LogEventType.Debug, Entity.String.Debug_CreatedContext + (this.context == null ? Entity.String.Context_Error : Entity.String.Context_Success) + Entity.String.ModelContextCreation + ModelName, "", "");
                    }
                }

                // A wrapper is returned even when no context exists, so callers test
                // InternalContext rather than the wrapper itself.
                return new ImplementationSolrozoCam.Context(this.context);
            }
        }

        /// <summary>
        /// Null when no context is open. Otherwise the kernel version string goes through
        /// Version.Parse, so "4.12.1" gives 4.12.1, and a string that is not in dotted numeric form
        /// throws.
        /// </summary>
        public Version ModelVersion
        {
            get
            {
                if (Context?.InternalContext == null)
                {
                    return null;
                }
                else
                {
                    return Version.Parse(Context.ToContext().Kernel.Version.StringVersion);
                }
            }
        }

        /// <summary>
        /// Null when no context is open; otherwise it gives the model's LastBackup value.
        /// </summary>
        public DateTime? BackupDate
        {
            get
            {
                if (Context?.InternalContext == null)
                {
                    return null;
                }

                InterfaceSolrozoCam.IContext context = this.Context;

                if (context == null)
                {
                    return null;
                }

                return context.ToContext().Model.LastBackup;
            }
        }

        /// <summary>
        /// With a model name set, this opens the context if needed and throws ArgumentException
        /// rather than returning false when it cannot. The result is true only when the kernel
        /// version string is not null.
        /// </summary>
        public bool IsReady
        {
            get
            {
                if (!string.IsNullOrEmpty(ModelName) && ModelsRepository != null)
                {
                    InterfaceSolrozoCam.IContext context = this.Context;
                    if (context == null || context.InternalContext == null)
                    {
                        throw new ArgumentException(ModelName + Entity.String.NullContext);
                    }
                }
                // With no model name set, no model is open and the model is not ready.
                if (string.IsNullOrEmpty(ModelName))
                {
                    return false;
                }

                return Context.ToContext().Kernel.Version.StringVersion != null;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Leaves the model name empty, so ModelName has to be set before Context can open a model.
        /// </summary>
        public SolrozoCamContext()
        {
            Log.WriteLog(LogEventType.Debug, "Opening instance of SolrozoCamContext", "", "");
        }

        /// <summary>
        /// Applies the configuration values through the ini file helper before storing the model
        /// name. The context itself is not opened until Context is first read.
        /// </summary>
        public SolrozoCamContext(string modelName, Dictionary<string, string> configValues)
        {
            Log.WriteLog(LogEventType.Debug, "Opening instance of SolrozoCamContext betehn model: '" + modelName + "'", "", "");

            SolrozoCamIniFile solrozoCamIniFile = new SolrozoCamIniFile();
            solrozoCamIniFile.SetConfig(configValues);
            this.modelName = modelName;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// A full backup uses ModelBackup.Backup on the whole model and turns any exception into
        /// false. A minimal backup is handed to MinimalBackup, which does not catch its own
        /// exceptions in the same way.
        /// </summary>
        public bool Backup(string fileName, string comment, bool minimalBackup)
        {
            if (!minimalBackup)
            {
                bool value;

                try
                {
                    value = ModelBackup.Create().Backup(Context.ToContext().Model, false, fileName, comment);
                }
                catch (Exception)
                {
                    value = false;
                }

                return value;
            }

            return MinimalBackup(fileName, comment);
        }

        /// <summary>
        /// Returns true only when the list is non-empty, at least one item holds a nesting entity,
        /// and the worker reports that it wrote the zip. Every exception, including one from
        /// deleting the directory, gives false.
        /// </summary>
        public bool BackupNestingList(string fileName, List<INesting> listNesting)
        {
            try
            {
                if (listNesting != null && listNesting.Count > 0)
                {
                    // The directory at the target path is removed before any entities are
                    // collected, so a list with no usable nesting still deletes it.
                    if (Directory.Exists(fileName))
                    {
                        Directory.Delete(fileName, true);
                    }

                    List<IEntity> entityList = new List<IEntity>();
                    foreach (INesting item in listNesting)
                    {
                        // Items whose InternalNesting is of another type, or whose nesting has no
                        // entity, are skipped without a log entry.
                        if (item.InternalNesting is Actcut.NestingManager.Nesting)
                        {
                            Actcut.NestingManager.Nesting nesting = (Actcut.NestingManager.Nesting)item.InternalNesting;
                            if (nesting.NestingEntity != null)
                            {
                                entityList.Add(nesting.NestingEntity);
                            }
                        }
                    }

                    if (entityList != null && entityList.Count > 0)
                    {
                        // The zip backup runs on its own STA thread, and Join blocks the caller
                        // until it finishes. A true result means the worker wrote the zip.
                        ParameterizedThreadStart parameterizedThreadStart = new ParameterizedThreadStart(BackupWorker);
                        BackupData data = new BackupData
                        {
                            FileName = fileName,
                            EntityList = entityList
                        };
                        Thread thread = new Thread(parameterizedThreadStart);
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

            return false;
        }

        /// <summary>
        /// Deletes any directory at the target path and then gathers entities from the model.
        /// Exceptions from Directory.Delete are not caught here, so they reach the caller. An empty
        /// entity set returns false and writes no zip.
        /// </summary>
        public bool MinimalBackup(string fileName, string comment)
        {
            if (Directory.Exists(fileName))
            {
                Directory.Delete(fileName, true);
            }

            List<IEntity> list = GetEntityListInternal(this);
            if (list != null && list.Count > 0)
            {
                // Uses the same blocking STA thread pattern as BackupNestingList, and also passes
                // the comment to the worker.
                ParameterizedThreadStart parameterizedThreadStart = new ParameterizedThreadStart(BackupWorkerMinimal);
                BackupData data = new BackupData
                {
                    FileName = fileName,
                    EntityList = list,
                    Comment = comment
                };
                Thread thread = new Thread(parameterizedThreadStart);
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start(data);
                thread.Join();
                return data.Success;
            }

            return false;
        }

        /// <summary>
        /// This goes through the Context property, so the context is created for the current model
        /// when needed. Returns true when at least one parameter differs from its expected value,
        /// and on any exception.
        /// </summary>
        public bool CheckGlobalConfiguration(bool fixError)
        {
            // A transaction is created only when fixError is true. When it is false, the null
            // transaction is passed on but never used, because CheckParameter saves only when
            // fixing.
            bool result;
            try
            {
                result = false;
                ITransaction transaction = null;
                if (fixError)
                {
                    transaction = Context.ToContext().CreateTransaction();
                }

                // The expected value's type must match the stored type exactly. 1L is a long and
                // 100d is a double, and a mismatched cast throws, so the method returns true.
                result = CheckParameter(fixError, Entity.String.ModelKernel, Parameter.InSizeDoubleToSingleThreshold, 1L, transaction);
                // The |= operator does not short-circuit, so every parameter is still checked, and
                // fixed when asked, after an earlier mismatch.
                result |= CheckParameter(fixError, Entity.String.ModelKernel, Entity.String.CheckParameterKey2, 1L, transaction);
                result |= CheckParameter(fixError, Entity.String.ModelKernel, Entity.String.CheckParameterKey3, 1L, transaction);
                result |= CheckParameter(fixError, Entity.String.CheckParameterSection2, Entity.String.CheckParameterKey4, 100d, transaction);
                result |= CheckParameter(fixError, Entity.String.ModelKernel, Entity.String.CheckParameterKey5, true, transaction);
                result |= CheckParameter(fixError, Entity.String.ModelKernel, Entity.String.CheckParameterKey6, true, transaction);

                // The transaction is saved only when something was changed, so a clean check
                // writes nothing.
                if (fixError && result)
                {
                    transaction.Save();
                }
            }
            catch (Exception)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Keeps only models whose major, minor and build numbers equal SolrozoCamUtil.Version,
        /// ignoring the revision. For example, with a tool version of 4.12.1, a 4.12.1 model is
        /// listed and a 4.12.2 model is not. Entries are keyed by Id32 and hold the database name.
        /// </summary>
        public Dictionary<int, string> GetDatabaseList()
        {
            try
            {
                SolrozoCamUtil solrozoCamUtil = new SolrozoCamUtil();
                Dictionary<int, string> dictionary = new Dictionary<int, string>();

                foreach (IModel model in ModelsRepository.ToModelsRepository().ModelList)
                {
                    try
                    {
                        if (model.Kernel != null && solrozoCamUtil.Version.Major == model.ModelVersion.MajorNumber)
                        {
                            if (solrozoCamUtil.Version.Minor == model.ModelVersion.MinorNumber
                                && solrozoCamUtil.Version.Build == model.ModelVersion.BuildNumber)
                            {
                                // A duplicate Id32 makes Add throw. The inner catch then drops
                                // that model and the loop continues.
                                dictionary.Add(model.Id32, model.DatabaseName);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return dictionary;
            }
            catch
            {
                // A failure reading the model list gives null, not an empty dictionary.
                return null;
            }
        }

        /// <summary>
        /// Switching the model name and clearing the cached context makes Context open the
        /// requested database. The switch persists after the call, so later operations act on that
        /// database. Returns Id32 mapped to the user name, or null on any exception, including a
        /// duplicate Id32.
        /// </summary>
        public Dictionary<int, string> GetUserList(string database)
        {
            try
            {
                Dictionary<int, string> dictionary = new Dictionary<int, string>();
                if (ModelName != database)
                {
                    modelName = database;
                    context = null;
                }

                UserList userList = new UserList(Context.ToContext());
                userList.Fill();
                foreach (IUser item in userList)
                {
                    dictionary.Add(item.Id32, item.Name);
                }

                return dictionary;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Only logs, then delegates to the static ini check. Note that isSpEnv moves to the last
        /// argument in that call.
        /// </summary>
        public bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues)
        {
            Log.WriteLog(LogEventType.Debug, string.Format(Entity.String.CheckWpmIniConfiguration, fixError), "", "");
            return SolrozoCamIniFile.CheckIniFile(fixError, configValues, isSpEnv);
        }

        #region UTILITIES (PRIVATE)

        /// <summary>
        /// The cast through object unboxes, so it needs the stored value's exact type: an int
        /// stored where a long is expected throws InvalidCastException. The result is true on any
        /// mismatch, whether or not fixError asks to fix it.
        /// </summary>
        private bool CheckParameter<T0>(bool fixError, string section, string key, T0 value, ITransaction transaction)
        {
            IParameterValue parameterValue = Context.ToContext().ParameterSetManager.GetParameterValue(section, key);
            T0 val = (T0)(object)parameterValue.GetValue();
            bool flag = !EqualityComparer<T0>.Default.Equals(value, val);
            if (fixError && flag)
            {
                parameterValue.SetValue(value);
                parameterValue.Save(transaction);
            }

            return flag;
        }

        /// <summary>
        /// Runs on the STA thread started by BackupNestingList. Success is written into the shared
        /// BackupData, and the caller reads it only after Join returns. An exception is logged and
        /// leaves Success at its default of false. The zip path is the given name plus a
        /// nesting-backup suffix, and no comment is passed.
        /// </summary>
        private void BackupWorker(object data)
        {
            BackupData backupData = (BackupData)data;
            try
            {
                backupData.Success = ModelBackup.Create().BackupZip(Context.ToContext(), backupData.EntityList, backupData.FileName + Entity.String.FileName_NestingBackup, null);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "BackupNestingList", "", false);
            }
        }

        /// <summary>
        /// Same as BackupWorker, but it uses the minimal-backup suffix and passes the caller's
        /// comment into the zip.
        /// </summary>
        private void BackupWorkerMinimal(object data)
        {
            BackupData backupData = (BackupData)data;
            try
            {
                backupData.Success = ModelBackup.Create().BackupZip(Context.ToContext(), backupData.EntityList, backupData.FileName + Entity.String.FileName_MinimalBackup, backupData.Comment);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "MinimalBackup", "", false);
            }
        }

        /// <summary>
        /// Carries the inputs to a worker thread and the result back. Success defaults to false, so
        /// a worker that throws reads as a failed backup.
        /// </summary>
        private class BackupData
        {
            public string FileName;

            public IList<IEntity> EntityList;

            public string Comment;

            public bool Success;
        }

        #endregion UTILITIES (PRIVATE)

        /// <summary>
        /// Collects entities in two passes. The first adds every entity of six setup entity types.
        /// The second adds the implemented entities behind the project and nesting lists, up to
        /// 2000 per implemented type. Duplicates are then removed. Because every read goes through
        /// ctx.Context, the context is opened for the current model if needed.
        /// </summary>
        private static List<IEntity> GetEntityListInternal(SolrozoCamContext ctx)
        {
            int maxMaxElementPerEntity = 2000;
            List<IEntity> list = new List<IEntity>();

            List<string> keyListA = GetEntityKeyListA();
            int num = 0;

            foreach (string current in keyListA)
            {
                num++;
                try
                {
                    // A failure on one entity type is logged and skipped, and the remaining types
                    // are still read.
                    IEntityList entityList = ctx.Context.ToContext().EntityManager.GetEntityList(current);
                    entityList.Fill(false);
                    list.AddRange(entityList);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, Entity.String.Ex_GetEntityList, "", false);
                }
            }

            List<string> keyListB = GetEntityKeyListB();
            num = 0;

            foreach (string current2 in keyListB)
            {
                num++;
                try
                {
                    // The counter dictionary is recreated for each list, so the 2000 cap applies
                    // separately within the project list and within the nesting list. For example,
                    // 2500 nestings of one implemented type add 2000 entities and log 500
                    // warnings, one for each extra entity.
                    Dictionary<string, long> dictionary = new Dictionary<string, long>();

                    IEntityList entityList = ctx.Context.ToContext().EntityManager.GetEntityList(current2);
                    entityList.Fill(false);

                    int num2 = 0;

                    foreach (IEntity current3 in entityList)
                    {
                        num2++;
                        // Entities with no implemented entity are neither added nor counted toward
                        // the cap.
                        if (current3.ImplementedEntity != null)
                        {
                            string key = current3.ImplementedEntityType.Key;

                            if (!dictionary.ContainsKey(key))
                            {
                                dictionary.Add(key, 0L);
                            }

                            // Past the 2000 limit the entity is counted and left out with a
                            // warning.
                            if (dictionary[key] < maxMaxElementPerEntity)
                            {
                                dictionary[key]++;
                                list.Add(current3.ImplementedEntity);
                            }
                            else
                            {
                                Log.WriteLog(LogEventType.Warning, Entity.String.Warning__MaxElementExceeded + key, Entity.String.WarningDescription__MaxElementExceeded, "");
                                dictionary[key]++;
                            }
                        }
                    }
                }
                catch (Exception ex2)
                {
                    Log.WriteLog(ex2, Entity.String.Exception_GetEntityList, "", false);
                }
            }

            // The grouping key joins the entity type key and the Id as text. GroupBy keeps groups
            // in order of first appearance and First takes the earliest entity, so an entity from
            // the first pass wins over a duplicate from the second.
            list = (from x in list group x by x.EntityType.Key + x.Id.ToString() into x select x.First()).ToList<IEntity>();
            return list;
        }

        /// <summary>
        /// The order of this list sets the order of entities in the result, and so which copy of a
        /// duplicate is kept.
        /// </summary>
        private static List<string> GetEntityKeyListA()
        {
            return new List<string>
            {
                Entity.EntityType.InSizeEntity_Key,
                Entity.EntityType.InRawMaterialEntity_Key,
                Entity.EntityType.InAutoTurretSettingEntity_Key,
                Entity.EntityType.InLoadInfoEntity_Key,
                Entity.EntityType.InMachinePartEntity_Key,
                Entity.EntityType.BendingToolTurretEntity_Key
            };
        }

        /// <summary>
        /// Only these lists go through the implemented-entity unwrap and the 2000 cap.
        /// </summary>
        private static List<string> GetEntityKeyListB()
        {
            return new List<string>
            {
                Entity.EntityType.ProjectEntity_Key,
                Entity.EntityType.NestingEntity_Key
            };
        }
    }
    #endregion
}
