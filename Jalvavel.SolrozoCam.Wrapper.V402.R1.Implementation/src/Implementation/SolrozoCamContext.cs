/*
 * Wraps a model repository and the context of one named model, loading both lazily, and uses them
 * to report model state, back up entities to zip archives, check and correct stored parameters,
 * and list databases and users. ModelsRepository creates the shared repository once. Context reads
 * the context for ModelName from it once and caches it, and most other members go through Context.
 * Assigning ModelName does not reload a cached context; only GetUserList clears it. The backup
 * methods run the zip step on a dedicated STA thread, wait for it, and turn exceptions into a
 * false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
  /// <inheritdoc cref="Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext" />
  public class SolrozoCamContext : SolrozoCamBase, ISolrozoCamContext
  {
    #region Champs

    /// <summary>
    /// Cached model context, set by the Context getter after a successful read and kept afterwards.
    /// It stays null while ModelName is empty or the model is not found, so later reads of Context
    /// try again.
    /// </summary>
    private Wpm.Implement.Manager.IContext internalContext;

    /// <summary>
    /// Cached repository, created on first access to ModelsRepository and shared by every wrapper
    /// that getter returns.
    /// </summary>
    private Wpm.Implement.Manager.IModelsRepository internalRepository;

    #endregion

    #region Propriétés
    /// <summary>
    ///   Nom de la wrapper
    /// </summary>
    /// <inheritdoc cref="ISolrozoCamContext.Name" />
    public override string Name => "Jalvavel.SolrozoCam.Wrapper.V402";

    /// <summary>
    ///   Nom de la base de donnée contenant la base Solrozo
    /// </summary>
    /// <inheritdoc cref="ISolrozoCamContext.ModelName" />
    public string ModelName { get; set; } = "";

    /// <inheritdoc cref="ISolrozoCamContext.ModelsRepository" />
    public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IModelsRepository ModelsRepository
    {
      // Each read returns a new wrapper, but all of them wrap the same cached repository, so this
      // getter never returns null.
      get
      {
        if (this.internalRepository == null)
        {
          ValvoNia.Base.Log.WriteLog(
            ValvoNia.Base.Enums.LogEventType.Information, "Création du repository");

          this.internalRepository = new Wpm.Implement.Manager.ModelsRepository();

          ValvoNia.Base.Log.WriteLog(
            ValvoNia.Base.Enums.LogEventType.Information, "Repository créé");
        }

        return new Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam.ModelsRepository(
          this.internalRepository);
      }
    }

    /// <inheritdoc cref="ISolrozoCamContext.Context" />
    public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext Context
    {
      // A load is attempted only when nothing is cached and ModelName is set; otherwise the cached
      // value, possibly null, is wrapped. The returned wrapper is never null, so callers test its
      // InternalContext to know whether a model is open.
      get
      {
        if (this.internalContext == null)
        {
          if (!string.IsNullOrEmpty(this.ModelName))
          {
            ValvoNia.Base.Log.WriteLog(
              ValvoNia.Base.Enums.LogEventType.Information, "Lecture du model dans la bdd: "
                                                           + this.ModelName);
            try
            {
              // ModelsRepository never returns null, so the lookup always runs. A null result
              // leaves the cache empty, and the log line below reports the model as not found.
              this.internalContext = this.ModelsRepository?.ToModelsRepository().GetModelContext(this.ModelName);

              ValvoNia.Base.Log.WriteLog(
                ValvoNia.Base.Enums.LogEventType.Information,
                "Lecture du model réussi " + (this.internalContext != null ? "Model trouvé" : "Model non trouvé") + " dans la base: " + this.ModelName);
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
              // A SerializationException while reading the model is rethrown as ArgumentException
              // naming the model, with the original as inner exception, to whoever read Context.
              throw new System.ArgumentException(this.ModelName + " n'a pas de version", e);
            }
          }
        }
        return new Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam.Context(this.internalContext);
      }
    }

    /// <inheritdoc cref="ISolrozoCamContext.ModelVersion" />
    public System.Version ModelVersion
    {
      get
      {
        // Parses the kernel version string, so "3.1.5" gives Version 3.1.5. A null or malformed
        // string makes Version.Parse throw. Null is returned when no model is open.
        return this.Context?.InternalContext == null ? null
          : System.Version.Parse(this.Context.ToContext().Kernel.Version.StringVersion);
      }
    }

    /// <inheritdoc cref="ISolrozoCamContext.BackupDate" />
    public System.DateTime? BackupDate
    {
      get
      {
        // Context is read up to three times here; after the first load the cache is reused, so
        // each read wraps the same context.
        if (this.Context?.InternalContext == null)
        {
          return null;
        }

        Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext pContext = this.Context;
        return (pContext == null) ? null : pContext.ToContext().Model.LastBackup;
      }
    }

    /// <inheritdoc cref="ISolrozoCamContext.IsReady" />
    public bool IsReady
    {
      get
      {
        // With a model name set, a model that cannot be found is an error rather than a not-ready
        // state, and the getter throws. The load inside Context can also throw.
        if (!string.IsNullOrEmpty(this.ModelName))
        {
          // ModelsRepository is never null, so this test reduces to whether the model was found.
          if (this.ModelsRepository != null && (this.Context?.InternalContext) == null)
          {
            throw new System.ArgumentException(this.ModelName + " n'existe pas");
          }
        }
        else
        {
          // With no model name set, no model is open and the model is not ready.
          return false;
        }

        // Readiness means the loaded kernel reports a version string; only a null string counts as
        // not ready.
        return this.Context.ToContext().Kernel.Version.StringVersion != null;
      }
    }

    #endregion

    #region Constructeurs

    /// <summary>
    /// Constructor
    /// </summary>
    public SolrozoCamContext()
    {
      ValvoNia.Base.Log.WriteLog(
        ValvoNia.Base.Enums.LogEventType.Information, "Instance Context wrapper vide");
    }

    /// <summary>
    ///   Constructeur du context
    /// </summary>
    /// <inheritdoc cref="ISolrozoCamContext()" />
    public SolrozoCamContext(string modelName, System.Collections.Generic.Dictionary<string, string> configValues)
    {
      // The configuration values are written before ModelName is set. No model is loaded here; the
      // context is read on the first use of Context.
      ValvoNia.Base.Log.WriteLog(
        ValvoNia.Base.Enums.LogEventType.Information, "Instance Context wrapper avec modèle: " + modelName
                                                                                              + " et valeurs de config");

      // Ecrire les valeurs de configurations dans le fichier d'initialisation
      SolrozoCamIniFile internalIniFile = new SolrozoCamIniFile();
      internalIniFile.SetConfig(configValues);
      
      // Récupérer le model dans le contexte (database)
      this.ModelName = modelName;
    }

    #endregion

    #region Méthodes

    /// <summary>
    ///   Sauvegarde du modèle de la Table solrozo
    /// </summary>
    /// <inheritdoc cref="ISolrozoCamContext.Backup" />
    public bool Backup(string fileName, string comment, bool minimalBackup)
    {
      // Minimal Backup
      if (minimalBackup)
      {
        // Minimal mode delegates to MinimalBackup, which removes any directory at fileName and
        // writes its archive under a suffixed name.
        return this.MinimalBackup(fileName, comment);
      }

      // Backup complet
      bool backupSuccess;
      try
      {
        // The full backup saves the whole model. Any exception, including a failure to load the
        // context, is reported as false.
        backupSuccess = Wpm.Implement.Manager.ModelBackup.Create().Backup(
          this.Context.ToContext().Model, false, fileName, comment);
      }
      catch (System.Exception)
      {
        backupSuccess = false;
      }

      return backupSuccess;
    }

    /// <inheritdoc cref="ISolrozoCamContext.BackupNestingList" />
    public bool BackupNestingList(string fileName, List<InterfaceSolrozoCam.INesting> listNesting)
    {
      try
      {
        // A null or empty list returns false before the file system is touched.
        if (listNesting == null || listNesting.Count <= 0)
        {
          return false;
        }

        // A directory at the target path is removed recursively before the archive is written. A
        // plain file at that path does not pass Directory.Exists and is kept.
        if (System.IO.Directory.Exists(fileName))
        {
          System.IO.Directory.Delete(fileName, true);
        }

        var myList = new System.Collections.Generic.List<Wpm.Implement.Manager.IEntity>();

        foreach (InterfaceSolrozoCam.INesting nesting in listNesting)
        {
          // Only nestings whose InternalNesting is an Actcut Nesting carrying an entity
          // contribute; others are skipped silently. For example, a list of three where one has no
          // entity backs up two.
          if (nesting.InternalNesting is Actcut.NestingManager.Nesting)
          {
            var internalNesting = (Actcut.NestingManager.Nesting)nesting.InternalNesting;
            if (internalNesting.NestingEntity != null)
            {
              myList.Add(internalNesting.NestingEntity);
            }
          }
        }

        // If no nesting yields an entity, false is returned after any existing directory has
        // already been deleted.
        if (myList == null || myList.Count <= 0)
        {
          return false;
        }

        // Db Lock pour piece64
        bool chbCorrect = false;
        // The backup runs on a dedicated STA thread and Join blocks the caller until it ends.
        // chbCorrect becomes true only when BackupZip returns without throwing; an exception is
        // logged on the thread.
        var th = new System.Threading.Thread(
          () =>
          {
            try
            {
              this.BackupZip(fileName, myList);
              chbCorrect = true;
            }
            catch (System.Exception e)
            {
              ValvoNia.Base.Log.WriteLog(e, "BackupNestingList", "", false);
            }
          });
        // The apartment state must be set before Start; setting it on a started thread throws.
        th.SetApartmentState(System.Threading.ApartmentState.STA);
        th.Start();
        th.Join();


        // Join has returned, so the flag is read only after the thread has finished writing it.
        return chbCorrect;
      }
      catch (System.Exception)
      {
        return false;
      }
    }

    /// <inheritdoc cref="ISolrozoCamContext.MinimalBackup" />
    public bool MinimalBackup(string fileName, string comment)
    {
      // The deletion runs before entities are gathered, so it happens even when nothing is found
      // and false is returned.
      if (System.IO.Directory.Exists(fileName))
      {
        System.IO.Directory.Delete(fileName, true);
      }

      // On récupère les fusions qui impactent ou sont impactées par une CH
      System.Collections.Generic.List<Wpm.Implement.Manager.IEntity> modelEntity = MyGetListCH(this);

      // BackupZip
      if (modelEntity != null && modelEntity.Count > 0)
      {
        // The backup runs on its own STA thread and Join blocks until it ends. The method returns
        // true only when BackupZip returned without throwing.
        bool backupDone = false;
        var th = new System.Threading.Thread(
          () =>
          {
            try
            {
              this.BackupZip(fileName, modelEntity, comment);
              backupDone = true;
            }
            catch (System.Exception e)
            {
              ValvoNia.Base.Log.WriteLog(e, "MinimalBackup", "", false);
            }
          });
        th.SetApartmentState(System.Threading.ApartmentState.STA);
        th.Start();
        th.Join();

        return backupDone;
      }

      // When no entity is gathered, no thread is started and false is returned.
      return false;
    }

    /// <inheritdoc cref="ISolrozoCamContext.CheckGlobalConfiguration" />
    public bool CheckGlobalConfiguration(bool fixError)
    {
      try
      {
        bool errorEncountered = false;

        // translation stays null when fixError is false. CheckValue only saves into it on the fix
        // path, so a null transaction is never used.
        Wpm.Implement.Manager.ITransaction translation = null;
        if (fixError)
        {
          // A transaction exists only in fix mode. Every corrected parameter is saved into it, and
          // it is committed once, and only if at least one value differed. The context goes
          // through Context, so it is loaded for the current model when needed.
          translation = this.Context.ToContext().CreateTransaction();
        }

        // The results are combined with |= rather than ||, so every parameter is checked and, in
        // fix mode, corrected even after an earlier one differed. One mismatch among the six gives
        // true.
        errorEncountered = this.CheckValue(
          fixError, "Session", "Versioning", 1L, translation);
        errorEncountered |= this.CheckValue(
          fixError, "Session", "", 1L, translation);
        errorEncountered |= this.CheckValue(
          fixError, "Session", "", true, translation);
        errorEncountered |= this.CheckValue(
          fixError, "Session", "", 1L, translation);
        errorEncountered |= this.CheckValue(
          fixError, "Session", "", true, translation);
        errorEncountered |= this.CheckValue(
          fixError, "", "", 100d, translation);

        if (fixError && errorEncountered)
        {
          translation.Save();
        }

        // True means at least one difference was found, whether or not it was corrected.
        return errorEncountered;
      }
      catch (System.Exception)
      {
        // Any failure, including a type mismatch or a missing context, is reported as an error
        // in the configuration.
        return true;
      }
    }

    /// <inheritdoc cref="ISolrozoCamContext.GetDatabaseList" />
    public Dictionary<int, string> GetDatabaseList()
    {
      try
      {
        // The wrapper's own version comes from SolrozoCamUtil. Each model must match its major,
        // minor and build numbers; the revision is not compared.
        SolrozoCamUtil internalSolrozoCamUtil = new SolrozoCamUtil();

        Dictionary<int, string> databaseInfo = new Dictionary<int, string>();

        var tempModelList = this.ModelsRepository.ToModelsRepository().ModelList;

        // A model that has no kernel, differs in version or throws while being read is skipped. A
        // duplicate Id32 makes Add throw, and the inner catch swallows that, so the first model
        // with a given id is kept.
        foreach (Wpm.Implement.Manager.IModel tempModel in tempModelList)
        {
          try
          {
            if (tempModel.Kernel == null ||
                internalSolrozoCamUtil.Version.Major != (tempModel.ModelVersion.MajorNumber))
            {
              continue;
            }

            // For instance, a wrapper at 3.1.0 accepts a model at 3.1.0 but skips one at 3.1.5 at
            // the build test.
            if (internalSolrozoCamUtil.Version.Minor != (tempModel.ModelVersion.MinorNumber))
            {
              continue;
            }

            if (internalSolrozoCamUtil.Version.Build != tempModel.ModelVersion.BuildNumber)
            {
              continue;
            }

            databaseInfo.Add(((Wpm.Implement.Manager.IEntity)tempModel).Id32, tempModel.DatabaseName);
          }
          catch (System.Exception)
          {
          }
        }

        return databaseInfo;
      }
      catch
      {
        // Null rather than an empty dictionary signals that the repository or its model list could
        // not be read.
        return null;
      }
    }

    /// <inheritdoc cref="ISolrozoCamContext.GetUserList" />
    public Dictionary<int, string> GetUserList(string database)
    {
      try
      {
        Dictionary<int, string> userInfo = new Dictionary<int, string>();

        // A context loaded for another model is dropped, so Context loads the requested database.
        if (this.ModelName != database)
          this.internalContext = null;
        // ModelName stays set to database after the call, so later reads of Context and the
        // members that use it work on that database.
        this.ModelName = database;
        Wpm.Implement.Manager.IUserList myList = new Wpm.Implement.Manager.UserList(this.Context.ToContext());
        myList.Fill();
        // Users are added in list order. A duplicate Id32 makes Add throw, and the whole method
        // then returns null.
        foreach (Wpm.Implement.Manager.IUser user in myList)
        {
          userInfo.Add(user.Id32, user.Name);
        }

        return userInfo;
      }
      catch
      {
        return null;
      }
    }

    /// <inheritdoc cref="ISolrozoCamContext.CheckWpmIniConfiguration" />
    public bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues)
    {
      ValvoNia.Base.Log.WriteLog(LogEventType.Information, $"CheckWpmIniConfiguration (fixError: {fixError})");
      // Delegates to the static ini check; neither ModelName nor Context is read.
      return SolrozoCamIniFile.CheckIniFile(fixError, configValues, isSpEnv);
    }

    #endregion

    #region Private methodes

    /// <summary>
    /// Reads the parameter for the given class and key from the current context and compares it
    /// with the default using the default equality comparer for T. In fix mode a differing value is
    /// replaced by the default and saved into the given transaction, which is not committed here.
    /// Returns true when the values differed.
    /// </summary>
    private bool CheckValue<T>(
      bool fixError, string klass, string key, T defaultvalue, Wpm.Implement.Manager.ITransaction translation)
    {
      Wpm.Implement.Manager.IParameterValue myParameter;
      myParameter = this.Context.ToContext().ParameterSetManager.GetParameterValue(klass, key);
      // The cast needs the stored value to be exactly of type T. A long default checked against a
      // stored int throws InvalidCastException, and CheckGlobalConfiguration then returns true.
      var currentvalue = (T)myParameter.GetValue();

      // For example, a default of 1L against a stored 2L gives true, and with fixError the stored
      // value becomes 1L.
      bool hasError = !System.Collections.Generic.EqualityComparer<T>.Default.Equals(defaultvalue, currentvalue);
      if (fixError & hasError)
      {
        myParameter.SetValue(defaultvalue);
        myParameter.Save(translation);
      }

      return hasError;
    }

    /// <summary>
    /// Writes the given entities with save type ALL to an archive at filename, without a comment.
    /// The nesting backup uses this overload.
    /// </summary>
    private void BackupZip(string filename, System.Collections.Generic.List<Wpm.Implement.Manager.IEntity> entities)
    {
      Wpm.Implement.Manager.ModelBackup.Create().BackupZip(
        this.Context.ToContext(), Wpm.Implement.Manager.SaveModelType.ALL, entities, filename);
    }

    private void BackupZip(
      string filename, System.Collections.Generic.List<Wpm.Implement.Manager.IEntity> entities, string comment)
    {
      // The archive name is filename plus "_minimal", so "backup" becomes "backup_minimal", and
      // the comment is stored with it.
      Wpm.Implement.Manager.ModelBackup.Create().BackupZip(
        this.Context.ToContext(), Wpm.Implement.Manager.SaveModelType.ALL, entities, filename + "_minimal", comment);
    }

    /// <summary>
    /// Gathers entities for the minimal backup in two passes over the context's entity lists. The
    /// first pass adds every entity of each kind in the first list. The second adds, for each
    /// entity of the kinds in the second list, the entity it implements. A kind that fails is
    /// logged and skipped, so the result can be partial but is never null. Duplicates across both
    /// passes are removed at the end.
    /// </summary>
    private static System.Collections.Generic.List<Wpm.Implement.Manager.IEntity> MyGetListCH(SolrozoCamContext pThis)
    {
      // Per implemented-type threshold. Reaching it only writes a warning to the log, and the
      // entity is still added: the 2001st entity of one type logs a warning and is kept.
      int tryQueryNumber = 2000;
      System.Collections.Generic.List<Wpm.Implement.Manager.IEntity> myList =
        new System.Collections.Generic.List<Wpm.Implement.Manager.IEntity>();

      System.Collections.Generic.List<string> myKind_Entity = CreateKindEntity();
      int indexEntity = 0;
      foreach (string eK in myKind_Entity)
      {
        indexEntity += 1;
        try
        {
          Wpm.Implement.Manager.IEntityList newEL =
            pThis.Context.ToContext().EntityManager.GetEntityList(eK);

          newEL.Fill(false);
          myList.AddRange(newEL);
        }
        catch (System.Exception exc)
        {
          ValvoNia.Base.Log.WriteLog(exc, "", "", false);
        }
      }

      System.Collections.Generic.List<string> myKind_LH = CreateKindLH();
      indexEntity = 0;
      foreach (string eK in myKind_LH)
      {
        indexEntity += 1;
        try
        {
          var resDico = new System.Collections.Generic.Dictionary<string, long>();

          Wpm.Implement.Manager.IEntityList newEL =
            pThis.Context.ToContext().EntityManager.GetEntityList(eK);
          newEL.Fill(false);
          int myIndex = 0;
          foreach (Wpm.Implement.Manager.IEntity item in newEL)
          {
            myIndex += 1;
            // Items with no implemented entity are skipped and are not counted toward the
            // threshold.
            if (item.ImplementedEntity == null)
            {
              continue;
            }

            string kk = item.ImplementedEntityType.Key;
            if (!resDico.ContainsKey(kk))
            {
              resDico.Add(kk, 0);
            }

            if (resDico[kk] >= tryQueryNumber)
            {
              ValvoNia.Base.Log.WriteLog(
                ValvoNia.Base.Enums.LogEventType.Warning, "Nombre dépassé: " + kk, "", "");

              resDico[kk]++;
              myList.Add(item.ImplementedEntity);
              continue;
            }

            resDico[kk]++;
            myList.Add(item.ImplementedEntity);
          }
        }
        catch (System.Exception exc)
        {
          ValvoNia.Base.Log.WriteLog(exc, "", "", false);
        }
      }

      // Suppression des doublons
      System.Collections.Generic.List<Wpm.Implement.Manager.IEntity> myListWithoutDuplicates =
        myList.GroupBy(x => x.EntityType.Key + x.Id.ToString()).Select(x => x.First()).ToList();
      myList = myListWithoutDuplicates;

      return myList;
    }

    /// <summary>
    /// Kinds read in the first pass, in order; each entry is passed to GetEntityList.
    /// </summary>
    private static System.Collections.Generic.List<string> CreateKindEntity()
    {
      return new System.Collections.Generic.List<string>
      {
        "",
        "",
        "",
        "",
        "",
        ""
      };
    }

    /// <summary>
    /// Kinds read in the second pass, whose entities supply their implemented entities.
    /// </summary>
    private static System.Collections.Generic.List<string> CreateKindLH()
    {
      return new System.Collections.Generic.List<string>
      {
        "",
        "",
      };
    }

    #endregion
  }
}
