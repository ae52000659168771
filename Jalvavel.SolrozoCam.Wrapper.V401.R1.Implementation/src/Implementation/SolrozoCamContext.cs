using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Actcut.NestingManager;
using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Plugin.V401.R1.DimensionManagementSample;
using Directory = System.IO.Directory;
using ValvoNia.Base.Enums;
using ValvoNia.Base;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    /// <summary>
    /// contient tout le contexte d'utilisation avec SolrozoCam
    /// </summary>
    public class SolrozoCamContext : SolrozoCamBase, Interface.ISolrozoCamContext
    {
        #region Members

        private string modelName = "";

        private Wpm.Implement.Manager.IContext context = null;

        private Wpm.Implement.Manager.IModelsRepository modelsRepository = null;

        #endregion

        #region Properties

        /// <summary>
        /// Nom de l'interface
        /// </summary>
        public override string Name => "SolrozoCam";

        /// <summary>
        /// Nom du modèle
        /// </summary>
        public string ModelName
        {
            get { return modelName; }
            set { modelName = value; }
        }

        /// <summary>
        /// Dépot où sont situé les modèles
        /// </summary>
        public InterfaceSolrozoCam.IModelsRepository ModelsRepository
        {
            get
            {
                if (this.modelsRepository == null)
                {
                    try
                    {
                        this.modelsRepository = new Wpm.Implement.Manager.ModelsRepository();
                    }
                    catch (System.Runtime.Serialization.SerializationException ex)
                    {
                        Log.WriteLog(ex, "ModelsRepository: Deserializing ini file Serialization exception", "", false);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "ModelsRepository: Deserializing ini file unhandled exception", "", false);
                    }
                }
                // A new wrapper is returned on every call when the repository was built; null is
                // returned when building it failed.
                return (this.modelsRepository == null) ? null : new ImplementationSolrozoCam.ModelsRepository(this.modelsRepository);
            }
        }

        /// <summary>
        /// Contexte d'utilisation du modèle
        /// </summary>
        public InterfaceSolrozoCam.IContext Context
        {
            get
            {
                if (this.context == null)
                {
                    if (!string.IsNullOrEmpty(this.modelName))
                    {
                        Log.WriteLog(LogEventType.Debug, "Context init with model name:" + this.modelName, "", "");
                        try
                        {
                            var modelsRepository = this.ModelsRepository;
                            // The context is created once and cached. Changing ModelName later
                            // does not rebuild it unless the field is null. If the model name is
                            // empty, the field stays null and the wrapper below wraps null.
                            this.context = (modelsRepository == null) ? null : SolrozoCamHelper.ToModelsRepository(modelsRepository).GetModelContext(this.modelName);
                        }
                        catch(System.Runtime.Serialization.SerializationException ex)
                        {
                            throw new ArgumentException(this.ModelName + " - Modele mal initialisé.", ex);
                        }
                        Log.WriteLog(LogEventType.Debug, "GetContext:" + ((this.context == null) ? "Failed" : "Success") + " for modelName=" + this.modelName, "", "");
                    }
                }
                // A new wrapper is returned each time, so the null checks on Context elsewhere are
                // never true. The wrapped context can still be null.
                return new ImplementationSolrozoCam.Context(this.context);
            }
        }

        /// <summary>
        /// Version du modèle
        /// </summary>
        public Version ModelVersion
        {
            get
            {
                if (this.Context?.InternalContext == null) return null;
                
                // Version.Parse throws if StringVersion is not in a form like "4.1.0".
                return Version.Parse(SolrozoCamHelper.ToContext(this.Context).Kernel.Version.StringVersion);
            }
        }

        /// <summary>
        /// Date de la dernière sauvegarde
        /// </summary>
        public DateTime? BackupDate
        {
            get
            {
                if (this.Context?.InternalContext == null) return null;
                
                InterfaceSolrozoCam.IContext _context = this.Context;
                if (_context == null) return null;
                
                return SolrozoCamHelper.ToContext(_context).Model.LastBackup;
            }
        }

        /// <summary>
        /// Retourn si l'environnement est prêt
        /// </summary>
        public bool IsReady
        {
            get
            {
                if (!string.IsNullOrEmpty(this.ModelName) && this.ModelsRepository != null)
                {
                    // This check only runs when a model name is set. With no name, the model is
                    // not ready.
                    if (this.Context?.InternalContext == null)
                    {
                        throw new ArgumentException(this.ModelName + " - Modele non disponible.");
                    }
                }
                if (string.IsNullOrEmpty(this.ModelName))
                {
                    return false;
                }
                return SolrozoCamHelper.ToContext(this.Context).Kernel.Version.StringVersion != null;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SolrozoCamContext()
        {
            Log.WriteLog(LogEventType.Debug, "Warning call SolrozoCamContext default constructor.", "", "");
        }

        /// <summary>
        /// Constructeur avec le nom du modèle et les valeurs de configuration
        /// </summary>
        public SolrozoCamContext(string modelName, Dictionary<string, string> configValues)
        {
            Log.WriteLog(LogEventType.Debug, "Call SolrozoCamContext constructor with model:" + modelName + ".", "", "");
            // The configuration is applied through a local SolrozoCamIniFile, which is not kept after
            // the constructor.
            var configUO = new SolrozoCamIniFile();
            configUO.SetConfig(configValues);
            this.modelName = modelName;
        }

        #endregion

        #region Sauvegarde

        /// <summary>
        /// création d'un backup
        /// </summary>
        /// <param name="fileName">fichier de sauvegarde</param>
        /// <param name="comment">commentaire de sauvegarde</param>
        /// <param name="minimalBackup">minimal ou complet</param>
        /// <returns>vrai/faux</returns>
        public bool Backup(string fileName, string comment, bool minimalBackup)
        {
            if (!minimalBackup)
            {
                try
                {
                    return ModelBackup.Create().Backup(SolrozoCamHelper.ToContext(this.Context).Model, false, fileName, comment);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                return this.MinimalBackup(fileName, comment);
            }
        }

        /// <summary>
        /// Sauvegarde complète de la liste de nesting
        /// </summary>
        /// <param name="fileName">chemin de sauvegarde</param>
        /// <param name="listNesting">liste de nesting a sauvegarder</param>
        /// <returns>vrai/faux</returns>
        public bool BackupNestingList(string fileName, List<InterfaceSolrozoCam.INesting> listNesting)
        {
            try
            {
                if (listNesting != null && listNesting.Count > 0)
                {
                    var listEntity = new List<IEntity>();

                    foreach (var nesting in listNesting)
                    {
                        // Only nestings whose InternalNesting is a Nesting with a NestingEntity
                        // are saved; the others are skipped without notice. If none are left,
                        // false is returned.
                        if (nesting.InternalNesting is Nesting)
                        {
                            Nesting nestingInternal = (Nesting)nesting.InternalNesting;
                            if (nestingInternal.NestingEntity != null)
                            {
                                listEntity.Add(nestingInternal.NestingEntity);
                            }
                        }
                    }

                    if (listEntity != null && listEntity.Count > 0)
                    {
                        // A directory at fileName is deleted with everything in it before the
                        // nestings are saved.
                        if (Directory.Exists(fileName))
                        {
                            Directory.Delete(fileName, true);
                        }

                        //inflate sous thread STA
                        var ts = new ParameterizedThreadStart(_BackupNestingListThread);
                        var st = new MinimalBackupThreadState { FileName = fileName, EntityList = listEntity };
                        var thread = new Thread(ts);
                        thread.SetApartmentState(ApartmentState.STA);

                        thread.Start(st);
                        thread.Join();

                        return st.Success;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Runs on the STA thread. Comment is never set by BackupNestingList, so it is always null
        /// here, and the file name is passed without a ".zip" suffix.
        /// </summary>
        private void _BackupNestingListThread(object state)
        {
            var st = (MinimalBackupThreadState)state;
            try
            {
                st.Success = ModelBackup.Create().BackupZip(
                        SolrozoCamHelper.ToContext(this.Context), default(SaveModelType), st.EntityList, st.FileName, st.Comment, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "BackupNestingList", "", false);
            }
        }

        /// <summary>
        /// création d'un backup minimal
        /// </summary>
        /// <param name="fileName">fichier de sauvegarde</param>
        /// <param name="comment">commentaire de sauvegarde</param>
        /// <returns>vrai/faux</returns>
        public bool MinimalBackup(string fileName, string comment)
        {
            // An existing directory at this exact path is deleted recursively before the backup
            // starts.
            if (Directory.Exists(fileName))
            {
                Directory.Delete(fileName, true);
            }

            //identification des types de données de tout le référenciel
            var listEntityBackup = GetMinimalEntityBackupList(this);
            if (listEntityBackup != null)
            {
                if (listEntityBackup.Count > 0)
                {
                    //inflate sous thread STA
                    var ts = new ParameterizedThreadStart(_MinimalBackupThread);
                    var st = new MinimalBackupThreadState { FileName = fileName, EntityList = listEntityBackup, Comment = comment };
                    var thread = new Thread(ts);
                    thread.SetApartmentState(ApartmentState.STA);

                    thread.Start(st);
                    thread.Join();

                    return st.Success;
                }
            }
            return false;
        }

        private void _MinimalBackupThread(object state)
        {
            var st = (MinimalBackupThreadState)state;
            // ".zip" is appended here, but MinimalBackup deletes a directory named fileName
            // without the suffix.
            try
            {
                st.Success = ModelBackup.Create().BackupZip(SolrozoCamHelper.ToContext(this.Context), default(SaveModelType), st.EntityList, st.FileName + ".zip", st.Comment, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "MinimalBackup", "", false);
            }
        }

        #endregion

        #region User

        /// <summary>
        /// effectue une modification de configuration
        /// </summary>
        /// <param name="fixError">fixer l'erreur</param>
        /// <returns>vrai/faux</returns>
        public bool CheckGlobalConfiguration(bool fixError)
        {
            try
            {
                bool retValue = false;
                ITransaction transaction = null;
                // The transaction exists only in fix mode, so CheckParameter gets null when
                // fixError is false and must not save with it.
                if (fixError == true)
                {
                    // This goes through the Context property, so the context is created for the
                    // current model when needed.
                    transaction = SolrozoCamHelper.ToContext(this.Context).CreateTransaction();
                }
                // Each call returns true when the stored value differs from the expected one. The
                // results are OR-ed, so the method returns true if any parameter was wrong, or was
                // corrected in fix mode, and when an exception occurred. It returns false when
                // everything matched.
                retValue = CheckParameter(fixError, "Context", "ParameterCrossMultiPart_1", 1L, transaction);

                retValue |= CheckParameter(fixError, "Context", "ForcedBevelLength", 1L, transaction);

                retValue |= CheckParameter(fixError, "Context", "HoleAlignmentMethodActive_1", true, transaction);

                retValue |= CheckParameter(fixError, "Context", "ForcedBevelLengthForDrafter_1", 1L, transaction);

                retValue |= CheckParameter(fixError, "Context", "UseMultiPartCross_1", true, transaction);

                retValue |= CheckParameter(fixError, "SolrozoSolid", "ParameterContourCrossMax20", 100.0, transaction);

                // The transaction is saved only if at least one value was changed.
                if (fixError == true && retValue)
                {
                    transaction.Save();
                }
                return retValue;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Recupère la list des base de données
        /// </summary>
        /// <returns>la liste des base de données</returns>
        public Dictionary<int, string> GetDatabaseList()
        {
            try
            {
                SolrozoCamUtil solrozo = new SolrozoCamUtil();
                var retValue = new Dictionary<int, string>();
                foreach (var model in SolrozoCamHelper.ToModelsRepository(this.ModelsRepository).ModelList)
                {
                    try
                    {
                        // A model is listed only when its major, minor and build numbers equal
                        // those of SolrozoCamUtil.Version. The revision is ignored. A model that
                        // throws while being inspected is skipped.
                        if (model.Kernel != null &&
                            solrozo.Version.Major == model.ModelVersion.MajorNumber &&
                            solrozo.Version.Minor == model.ModelVersion.MinorNumber &&
                            solrozo.Version.Build == model.ModelVersion.BuildNumber)
                        {
                            // Add throws on a duplicate Id32. The inner catch skips that model and
                            // keeps the first one.
                            retValue.Add(model.Id32, model.DatabaseName);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return retValue;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Recupère la liste des users
        /// </summary>
        /// <param name="database">database courante</param>
        /// <returns>la liste des users</returns>
        public Dictionary<int, string> GetUserList(string database)
        {
            try
            {
                var retValue = new Dictionary<int, string>();
                // This switches the model name, and a context built for another model is dropped,
                // so the users come from the requested database.
                if (modelName != database)
                    context = null;
                modelName = database;
                var userList = new UserList(SolrozoCamHelper.ToContext(this.Context));
                userList.Fill();
                foreach (var user in userList)
                {
                    retValue.Add(user.Id32, user.Name);
                }
                return retValue;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Vérifie la configuration du framework
        /// </summary>
        /// <param name="fixError">mode pour les corrections (true)</param>
        /// <param name="isSpEnv">env sp</param>
        /// <param name="configValues">valeurs attendus</param>
        /// <returns>bool</returns>
        public bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues)
        {
            bool retValue = false;
            Log.WriteLog(LogEventType.Debug, string.Format("CheckIniFile with FixError={0}", fixError), "", "");
            retValue = SolrozoCamIniFile.CheckIniFile(fixError, configValues, isSpEnv);
            return retValue;
        }

        #endregion

        #region Private Methods

        private bool CheckParameter<T>(bool fixError, string strParameterSetName, string strParameterName, T checkedValue, ITransaction transaction)
        {
            var parameter = SolrozoCamHelper.ToContext(this.Context).ParameterSetManager.GetParameterValue(strParameterSetName, strParameterName);
            // The cast needs the stored value to have exactly type T. For example, a long checked
            // as 1L will not work as an int, and an InvalidCastException surfaces as true from
            // CheckGlobalConfiguration.
            T value = (T)parameter.GetValue();

            //check the value
            var check = !(EqualityComparer<T>.Default.Equals(checkedValue, value));

            // The new value is only staged into the caller's transaction; nothing is committed
            // here.
            if (fixError && check)
            {
                parameter.SetValue(checkedValue);
                parameter.Save(transaction);
            }
            return check;
        }

        private class MinimalBackupThreadState
        {
            public string FileName;
            public IList<IEntity> EntityList;
            public string Comment;
            public bool Success;
        }

        #endregion

        #region Private static Methods

        private static List<IEntity> GetMinimalEntityBackupList(SolrozoCamContext context)
        {
            // The limit applies per implemented entity type key, counted separately within each
            // master type in the loop below.
            int entitySolrozoSaveMax = 2000;
            var listEntityBackup = new List<IEntity>();

            //On creer le référenciel 
            var listEntityBackupType = GetMinimalEntityBackupSliceCouple();

            int cptEntityType = 0;
            foreach (var entityType in listEntityBackupType)
            {
                cptEntityType++;

                // A failing entity type is logged and skipped, so the backup can come out partial
                // without the caller seeing any error.
                try
                {
                    var entityList = SolrozoCamHelper.ToContext(context.Context).EntityManager.GetEntityList(entityType);
                    entityList.Fill(false);
                    listEntityBackup.AddRange(entityList);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "GetMinimalEntityBackupList référenciel:", "", false);
                }
            }

            //On creer la master 
            var listEntityBackupTypeMaster = GetMinimalEntityMasterBackupSliceCouple();

            int cptEntity2 = 0;
            foreach (var entityType in listEntityBackupTypeMaster)
            {
                cptEntity2++;

                try
                {
                    var dicEntityType = new Dictionary<string, long>();

                    var entityList = SolrozoCamHelper.ToContext(context.Context).EntityManager.GetEntityList(entityType);
                    entityList.Fill(false);

                    int cpnEntity2 = 0;
                    foreach (var entity in entityList)
                    {
                        cpnEntity2++;
                        // Master entities are kept through their ImplementedEntity, not the master
                        // entity itself. A master entity with no implemented entity is left out.
                        if (entity.ImplementedEntity != null)
                        {
                            string key = entity.ImplementedEntityType.Key;

                            if (!dicEntityType.ContainsKey(key))
                                dicEntityType.Add(key, 0);

                            // Past the 2000 limit for a type key an entity is left out, and each
                            // one writes one more warning line.
                            if (dicEntityType[key] < entitySolrozoSaveMax)
                            {
                                dicEntityType[key]++;
                                listEntityBackup.Add(entity.ImplementedEntity);
                            }
                            else
                            { 
                                Log.WriteLog(LogEventType.Warning, "TOP 2000 reached for " + key, "In order to save configuration browse all new entities and flag them with a spr_save", "");
                                dicEntityType[key]++;
                            }
                        }                                                
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "GetMinimalEntityBackupList master:", "", false);
                }
            }
            // Duplicates are dropped by the key EntityType.Key + Id, keeping the first occurrence.
            // Master entities are added after the referential ones, so an entity found both ways
            // keeps its referential instance. The key has no separator, so type "A" with id 12 and
            // type "A1" with id 2 both give "A12" and only one survives.
            return listEntityBackup
                .GroupBy(x => x.EntityType.Key + x.Id.ToString())
                .Select(x => x.First())
                .ToList();
        }

        private static List<string> GetMinimalEntityBackupSliceCouple()
        {
            return new List<string>
            {
                EntityTypeDefinition.SteelconnectionEntityTypeKey,
                EntityTypeDefinition.PolyshapeEntityTypeKey,
                EntityTypeDefinition.ProfileEntityTypeKey,
                EntityTypeDefinition.ManufacturingEntityTypeKey,
                EntityTypeDefinition.PlateEntityTypeKey,

                SliceReferentialOptimizerEntityTypeDefinition.SliceReferentialOptimizationProject
            };
        }

        private static List<string> GetMinimalEntityMasterBackupSliceCouple()
        {
            return new List<string>
            {
                EntityTypeDefinition.ProfilereferentialEntityTypeKey,
                EntityTypeDefinition.ManufacturingreferentialEntityTypeKey
            };
        }
        #endregion
    }
}
