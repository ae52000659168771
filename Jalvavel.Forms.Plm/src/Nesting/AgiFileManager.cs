/*
 * Keeps the .agi import files for automatic nesting, and their CN, CNS and offcut companions, in
 * step with the nesting data, and drives an external Agi application through AgiApplicationProxy.
 * GenerateAgi runs an offcut export and then a reusable AgiFileCreator, whose
 * MaterialDataProcessed event adds each material to the processed list. CopyAsBackup takes copies
 * marked with a literal "{0}" in their names and adds the material to that same list.
 * RestoreAllBackupFiles then moves those copies back, while Commit deletes them. UpdateAgi,
 * UpdateAgiStock, ChangeWsAgi and MergeAgiFiles fill a MaterialData with parts, stock plates and
 * gaps from the tables set on the properties, then hand it to the proxy.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Directory = System.IO.Directory;

using ValvoNia.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base.Extensions;
using ElnoRa;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Location;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.PlateBizLen;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WsPlateGap;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Processes.Plm.Met;

#endregion

namespace Jalvavel.Forms.Plm.Nesting
{

    /// <summary>
    /// Classe gérant les fichiers .agi nécessaires aux procédures d'imbrications automatiques.
    /// </summary>
    public class AgiFileManager: IDisposable
    {

        #region Fields

        /// <summary>
        /// Being static, this lock is shared by every instance in the process. The deletes, moves
        /// and copies in CleanAgiFiles, RestoreBackup, BackupAgiFile and Commit therefore never
        /// overlap on the shared folders, even across managers.
        /// </summary>
        private static readonly Object fileLocker = new Object(); // Le verrou pour les fichiers

        #endregion

        #region Members

        /// <summary>
        /// Charge la liste des dossiers étant déjà traité
        /// </summary>
        private List<Jalvavel.Solrozo.Base.Model.MaterialData> bradavanProcessed;

        /// <summary>
        /// Created on the first GenerateAgi call and reused afterwards, so its
        /// MaterialDataProcessed subscription to AddProcessed is made once; Dispose removes that
        /// subscription and disposes the creator.
        /// </summary>
        private AgiFileCreator agiFileCreator;

        /// <summary>
        /// Built from NestdetTable.WsParamTable on the first read of WsParam and then cached.
        /// Assigning a new NestdetTable later does not rebuild it.
        /// </summary>
        private WsParamGetter wsParamGetter;

        private int nestingId;

        private int nestingNumber;

        private Nestdet_Table nestdetTable;

        private Equivalence_Table equivalenceMaterialTable;

        private Equivalence_Table equivalenceProfileTable;

        private Profile_Table plateProfileTable;

        private MaterialEqualityList bradavanMaterialEquality;

        private PlateOffcut_Table plateOffcutTable;

        /// <summary>
        /// Holds either the id given to the constructor or 0, depending on the parts-path check
        /// made there.
        /// </summary>
        private int mefId;

        /// <summary>
        /// Reset to false when GenerateAgi starts. It is set to true when GenerateAgi catches an
        /// exception, or when the proxy raises an error during UpdateAgi.
        /// </summary>
        private bool aborted;

        private Storage_Table storageTable;

        private Location_Table locationTable;

        private PlateNestingDataManager plateNestingDataManager;

        private Neststk_Table neststkTable;

        #endregion

        #region Properties

        public int NestingId
        {
            get { return this.nestingId; }
            private set { this.nestingId = value; }
        }

        public int NestingNumber
        {
            get { return this.nestingNumber; }
            private set { this.nestingNumber = value; }
        }

        /// <summary>
        /// Must be assigned before WsParam is first read, because that getter reads
        /// NestdetTable.WsParamTable. It is also passed to every parts, stock and equivalence
        /// lookup below.
        /// </summary>
        public Nestdet_Table NestdetTable
        {
            get { return this.nestdetTable; }
            set { this.nestdetTable = value; }
        }

        public Equivalence_Table EquivalenceMaterialTable
        {
            get { return this.equivalenceMaterialTable; }
            set { this.equivalenceMaterialTable = value; }
        }

        public Equivalence_Table EquivalenceProfileTable
        {
            get { return this.equivalenceProfileTable; }
            set { this.equivalenceProfileTable = value; }
        }

        public Profile_Table PlateProfileTable
        {
            get { return this.plateProfileTable; }
            set { this.plateProfileTable = value; }
        }

        public MaterialEqualityList BradavanMaterialEquality
        {
            get { return this.bradavanMaterialEquality; }
            set { this.bradavanMaterialEquality = value; }
        }

        /// <summary>
        /// The getter never returns null: a missing getter is created on the spot and kept for
        /// later reads. If NestdetTable is still null at that first read, dereferencing it throws a
        /// NullReferenceException.
        /// </summary>
        public WsParamGetter WsParam
        {
            get
            {
                if (this.wsParamGetter == null)
                {
                    this.wsParamGetter = new WsParamGetter(this.NestdetTable.WsParamTable);
                }

                return this.wsParamGetter;
            }
        }

        public PlateOffcut_Table PlateOffcutTable
        {
            get { return this.plateOffcutTable; }
            set { this.plateOffcutTable = value; }
        }

        public int MefId
        {
            get { return this.mefId; }
            private set { this.mefId = value; }
        }

        public bool Aborted
        {
            get { return this.aborted; }
            private set { this.aborted = value; }
        }

        public Storage_Table StorageTable
        {
            get { return this.storageTable; }
            set { this.storageTable = value; }
        }

        public Location_Table LocationTable
        {
            get { return this.locationTable; }
            set { this.locationTable = value; }
        }

        /// <summary>
        /// Passed unchanged to AgiFileCreator and to every PlateNestingHelper.FillNestParts call.
        /// </summary>
        internal PlateNestingDataManager PlateNestingDataManager
        {
            get { return this.plateNestingDataManager; }
            private set { this.plateNestingDataManager = value; }
        }

        public Neststk_Table NeststkTable
        {
            get { return this.neststkTable; }
            set { this.neststkTable = value; }
        }

        /// <summary>
        /// Evenement lancé rencontre unen erreur pendant le processus
        /// </summary>
        public event Error Error;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur du gestionnaire des fichiers Agi
        /// </summary>
        public AgiFileManager(int nestingId, int nestingNumber, int mefId, PlateNestingDataManager plateNestingDataManager)
        {
            // The nesting id and number are stored as given; they later select stock, gaps and
            // available quantities from the factories.
            this.NestingId = nestingId;
            this.NestingNumber = nestingNumber;

            // The id is kept only when the parts path for it ends with a backslash followed by
            // that id. For example, with mefId 42 the path must end in "\42"; otherwise 0 is
            // stored. That stored value is what AgiFileCreator, FillNestParts and the proxy's
            // Update receive.
            if (SolrozoPathHelper.GetMetPartsPath(mefId).EndsWith(String.Format(@"\{0}", mefId)))
            {
                this.MefId = mefId;
            }
            else
            {
                this.MefId = 0;
            }

            // The manager does not dispose this data manager; it only forwards it.
            this.PlateNestingDataManager = plateNestingDataManager;
        }

        #endregion

        #region Public Methodss

        /// <summary>
        /// Ajoute une données à la liste des données traités
        /// </summary>
        /// <param name="materialData"></param>
        public void AddProcessed(MaterialData materialData)
        {
            // The list is created on first use; while it is null, RestoreAllBackupFiles and Commit
            // do nothing.
            if (this.bradavanProcessed == null)
            {
                this.bradavanProcessed = new List<MaterialData>();
            }

            // No duplicate check is made, so a material reported by the creator event and again by
            // CopyAsBackup is listed twice.
            this.bradavanProcessed.Add(materialData);
        }

        /// <summary>
        /// Enlève une donnée de la liste des données traités
        /// </summary>
        /// <param name="materialData"></param>
        public void RemoveProcessed(MaterialData materialData)
        {
            if (this.bradavanProcessed != null)
            {
                // List.Remove drops only the first matching entry, so a material added twice needs
                // two calls to leave the list entirely.
                this.bradavanProcessed.Remove(materialData);
            }
        }

        #endregion

        #region Members Methods

        /// <summary>
        /// Génère un nouvel évènement de type Log
        /// </summary>
        /// <param name="eventType">Type de l'évènement (Success, Error, UserAction...)</param>
        /// <param name="message">Message associé à l'évènement</param>
        /// <param name="details">Détails supplémentaires pour le suivi de bug</param>
        private void OnLog(LogEventType eventType, string message = "", string details = "")
        {
            // Entries are tagged with the runtime type name, so a derived class logs under its own
            // name.
            Log.WriteLog(
                eventType,
                message,
                this.GetType().Name,
                details);
        }

        /// <summary>
        /// Génère un nouvel évènement de type Log
        /// </summary>
        /// <param name="exception">Exception associé à l'évènement</param>
        /// <param name="message">Message associé à l'évènement</param>
        protected void OnLog(Exception exception, string message = "")
        {
            Log.WriteLog(
                exception,
                message,
                this.GetType().Name,
                false);
        }

        /// <summary>
        /// Initialise le module de création des fichiers Agi
        /// </summary>
        /// <returns></returns>
        private AgiFileCreator InitiateAgiFileCreator()
        {
            // When construction throws, the exception is shown to the user and null is returned
            // instead of the creator.
            AgiFileCreator result = null;

            try
            {
                result = new AgiFileCreator(
                    this.NestingId,
                    this.NestingNumber,
                    SolrozoPathHelper.GetMetResulPath(),
                    this.MefId,
                    this.PlateNestingDataManager);
                // Each material the creator reports is added to the processed list. That makes its
                // files subject to RestoreAllBackupFiles or Commit, and makes CopyAsBackup also
                // back up its CN, CNS and offcut files.
                result.MaterialDataProcessed += this.AddProcessed;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }

            return result;
        }

        /// <summary>
        /// Calcule les incompatibilités de configuration entre deux postes
        /// </summary>
        /// <returns></returns>
        private int GetWsConfigErrors(int wsIdSrc, string wsNameSrc, int wsIdDst, string wsNameDst)
        {
            // Builds a combination of AgiFileManagerError flags that CheckWsConfig turns into
            // messages; a result of 0 means the two workstations are compatible. Each
            // workstation's HASUBOFF and HAG_DEM parameters are read as integers and BIZLENMT as a
            // boolean.
            var checker = AgiFileManagerError.None;
            //
            // Check HASUBOFF config
            //
            var wsParamHasUboff_Src = this.WsParam.GetParameter(wsIdSrc, wsNameSrc, @"HASUBOFF", true);
            var hasUboff_Src = wsParamHasUboff_Src.ToInt32();
            var wsParamHasOffcuts_Src = this.WsParam.GetParameter(wsIdSrc, wsNameSrc, @"HAG_DEM", false);
            var hasOffcuts_Src = wsParamHasOffcuts_Src.ToInt32();
            var manageBizLen_Src = this.WsParam.GetParameter(wsIdSrc, wsNameSrc, @"BIZLENMT", false).ToBoolean();

            var wsParamHasUboff_Dst = this.WsParam.GetParameter(wsIdDst, wsNameDst, @"HASUBOFF", true);
            var hasUboff_Dst = wsParamHasUboff_Dst.ToInt32();
            var wsParamHasOffcuts_Dst = this.WsParam.GetParameter(wsIdDst, wsNameDst, @"HAG_DEM", false);
            var hasOffcuts_Dst = wsParamHasOffcuts_Dst.ToInt32();
            var manageBizLen_Dst = this.WsParam.GetParameter(wsIdDst, wsNameDst, @"BIZLENMT", false).ToBoolean();

            // This flag is raised only when the destination has HASUBOFF set and the source does
            // not: source 0 with destination 1 sets ConfigUbur, while source 1 with destination 0
            // sets nothing.
            if (hasUboff_Dst != 0 && hasUboff_Src == 0)
            {
                checker |= AgiFileManagerError.ConfigUbur;
            }

            // This check applies only when the source manages BIZLENMT. The flag is raised if the
            // destination does not, or if the source's HAG_DEM is not lower than the
            // destination's. Source 1 against destination 1 is flagged; source 0 against
            // destination 1 is not.
            if (manageBizLen_Src)
            {
                if (!manageBizLen_Dst || hasOffcuts_Src >= hasOffcuts_Dst)
                {
                    checker |= AgiFileManagerError.ConfigHasOffCut;
                }
            }

            return (int)checker;
        }

        /// <summary>
        /// Valide le message reçu et agit en conséquence
        /// </summary>
        /// <param name="message">Message reçu</param>
        public void OnProcessError(string message)
        {
            // The delegate is copied to a local first, so that a handler removed between the null
            // check and the call cannot cause a null invocation.
            var error = this.Error;

            if (error == null)
            {
                return;
            }

            error(message);
        }

        /// <summary>
        /// Used only by UpdateAgi. Unlike the plain OnProcessError handler used elsewhere, it also
        /// marks the run as aborted before relaying the message.
        /// </summary>
        private void AgiFileManager_Error(string message)
        {
            this.Aborted = true;

            this.OnProcessError(message);
        }

        /// <summary>
        /// Supprime les fichiers présents dans le dossier contenant les nestings en cours de traitement
        /// et n'ont pas encore été finalisés.
        /// </summary>
        /// <param name="md">Données de l'imbrication décrite par ces fichiers.</param>
        public void CleanAgiFiles(MaterialData md)
        {
            lock (fileLocker)
            {
                // The extension is stripped and "*.agi*" is appended to build the search pattern.
                // A name "X12.agi" becomes "X12*.agi*", which matches every result file starting
                // with "X12" and having an .agi-like extension.
                var filter = Path.GetFileNameWithoutExtension(md.GetFileName()) + @"*.agi*";
                
                var files = Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), filter);
                
                // A file that cannot be deleted only produces a warning; the loop goes on with the
                // remaining files.
                for (var i = 0; i < files.Length; i++)
                {
                    var file = files[i];
                    
                    // The caution is logged when TryDeleteFile returns false.
                    if (!SolrozoHelper.TryDeleteFile(file))
                    {
                        this.OnLog(
                            LogEventType.Warning,
                            @"Impossible de supprimer le fichier : " + file);
                    }
                }
            }
        }

        /// <summary>
        /// Supprime la liste des materials traités
        /// </summary>
        public void ClearProcessed()
        {
            // Setting the field to null, rather than clearing the list, makes the next
            // AddProcessed start a fresh list. It also makes RestoreAllBackupFiles and Commit
            // no-ops until then.
            this.bradavanProcessed = null;
        }

        /// <summary>
        /// Restores all backup files.
        /// </summary>
        public void RestoreAllBackupFiles()
        {
            // With nothing recorded there are no backups to bring back.
            if (this.bradavanProcessed == null)
            {
                return;
            }

            // Each entry goes through RestoreBackup, which skips non-Normal materials and every
            // material under version v1000. The list is emptied afterwards, whether or not a file
            // was actually restored.
            this.bradavanProcessed.ForEach(this.RestoreBackup);
            this.bradavanProcessed.Clear();
        }

        /// <summary>
        /// Restores the backup for md
        /// </summary>
        /// <param name="md">The md.</param>
        public void RestoreBackup(MaterialData md)
        {
            // Under version v1000 no backup is restored, matching Commit, which under v1000 only
            // forgets the list.
            if (ActcutManager.DetectedVersion == ActcutVersion.v1000)
            {
                return;
            }

            // Only Normal-mode (default) files have "{0}" backups; other modes are left untouched.
            if (md.Mode != FileCreationMode.Normal)
            {
                return;
            }

            lock (fileLocker)
            {
                // The pattern collects the backup copies across the four folders. Braces are not
                // wildcards for Directory.GetFiles, so "{0}" must appear literally in the name.
                // The work-document pattern matches only "root{0}.cns" exactly, and the offcut
                // pattern only "_Rst_0" files.
                var agiFiles = Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), md.GetRootName() + @"{0}*.agi*").ToList();
                
                agiFiles.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetCnPath(), md.GetRootName() + @"{0}*.cn*"));
                
                agiFiles.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetWorkDocPath(), md.GetRootName() + @"{0}.cns"));
                
                // Offcut backups carry the "{0}" marker just before "_Rst_".
                agiFiles.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), md.GetRootName() + @"{0}_Rst_0.z*"));

                foreach (var file in agiFiles)
                {
                    // Removing the marker gives the working file name: "R{0}_Rst_1.agi" becomes
                    // "R_Rst_1.agi", which is the reverse of the naming in CopyAsBackup.
                    var fileMain = file.Replace(@"{0}", string.Empty);
                    
                    // The backup may have disappeared since the folder was listed, so it is
                    // checked again.
                    if (!File.Exists(file))
                    {
                        continue;
                    }
                    
                    // The working file is deleted first because File.Move throws when the
                    // destination already exists. If that delete fails, a warning is logged and
                    // the move is still attempted.
                    if (!SolrozoHelper.TryDeleteFile(fileMain))
                    {
                        this.OnLog(
                            LogEventType.Warning,
                            @"Impossible de supprimer le fichier : " + file);
                    }

                    // File.Move consumes the backup, so a second restore of the same material
                    // finds nothing. A failed move is logged as an error instead of stopping the
                    // remaining files.
                    try
                    {
                        File.Move(file, fileMain);
                    }
                    catch
                    {
                        this.OnLog(
                            LogEventType.Error,
                            @"Erreur en retaurant le fichier : " + fileMain);
                    }
                }
            }
        }

        /// <summary>
        /// Copies as backup.
        /// </summary>
        /// <param name="md">The md.</param>
        /// <param name="defaultStockType">Type of the default stock.</param>
        public void CopyAsBackup(MaterialData md, StockType defaultStockType)
        {
            // Non-Normal materials are left out entirely, including the UpdateAgi refresh at the
            // end.
            if (md.Mode != FileCreationMode.Normal)
            {
                return;
            }

            FileInfo[] files;

            // Agi copies are made only when the material's main result file exists.
            if (File.Exists(Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName())))
            {
                var chemin = new DirectoryInfo(SolrozoPathHelper.GetMetResulPath());

                files = chemin.GetFiles(md.GetRootName() + @"*.agi*", SearchOption.TopDirectoryOnly);

                for (var i = 0; i < files.Length; i++)
                {
                    var file = files[i];

                    // Files that are already backups are skipped, so a backup is never backed up
                    // again.
                    if (file.Name.Contains(@"{0}"))
                    {
                        continue;
                    }

                    // The marker goes right after the root name, before the "_Rst_" part:
                    // "R_Rst_2.agi" becomes "R{0}_Rst_2.agi". Each matched name must contain
                    // "_Rst_"; otherwise IndexOf returns -1 and Substring throws.
                    var backupFileName = Path.Combine(
                            SolrozoPathHelper.GetMetResulPath(),
                            md.GetRootName() + @"{0}" + file.Name.Substring(file.Name.IndexOf(@"_Rst_")));

                    // An older backup is replaced, so the copy always reflects the current working
                    // file.
                    SolrozoHelper.TryDeleteFile(backupFileName);
                    File.Copy(file.FullName, backupFileName, true);
                }

                // The material is registered so that RestoreAllBackupFiles or Commit will handle
                // the copies just made.
                this.AddProcessed(md);
            }

            // This step also runs for a material recorded earlier through the creator event, even
            // if its main agi file was missing above. It snapshots the CN, work-document and
            // offcut folders with the same marker scheme.
            if (this.bradavanProcessed != null && this.bradavanProcessed.Contains(md))
            {
                var correspondences = new Dictionary<string, string>
                    {
                        { SolrozoPathHelper.GetMetCnPath(), md.GetRootName() + @"*.cn*" },
                        { SolrozoPathHelper.GetMetWorkDocPath(), md.GetRootName() + @"*.cns" },
                        { SolrozoPathHelper.GetMetOffcutsPath(), md.GetRootName()+ @"*.z*" }
                    };

                foreach (var correspondence in correspondences)
                {
                    files = new DirectoryInfo(correspondence.Key).GetFiles(correspondence.Value, SearchOption.TopDirectoryOnly);
                    
                    for (var i = 0; i < files.Length; i++)
                    {
                        var file = files[i];
                        
                        if (file.Name.Contains(@"{0}"))
                        {
                            continue;
                        }

                        // An ordinal search is used here, so culture settings cannot affect where
                        // "_Rst_" is found.
                        var ind = file.Name.IndexOf("_Rst_", StringComparison.Ordinal);

                        // When "_Rst_" is present the marker goes before it, as in "R_Rst_0.z1"
                        // becoming "R{0}_Rst_0.z1". Otherwise the marker is appended after the
                        // whole name, extension included.
                        var fileName = ind != -1
                            ? Path.Combine(correspondence.Key, file.Name.Substring(0, ind) + @"{0}" + file.Name.Substring(ind))
                            : Path.Combine(correspondence.Key, file.Name + @"{0}");

                        SolrozoHelper.TryDeleteFile(fileName);
                        File.Copy(file.FullName, fileName, true);
                    }
                }
            }

            // Available stock quantities for this nesting are fetched for bars whose prefix
            // matches the material.
            var availableQtyDictionary = Neststk_Factory.GetAvailableQtyForNesting(
                this.NestingId,
                md.GetBarPrefix() + @"*");

            // The agi is then refreshed from the database, with business lengths pushed to stock.
            // This refresh is the change that a later RestoreBackup undoes.
            this.UpdateAgi(
                md,
                defaultStockType,
                importBizLen2Stock: true,
                isRefresh: true,
                stockAvailableQty: availableQtyDictionary);
        }

        /// <summary>
        /// Copies the main result file into the "nest_2014_limit" subfolder of the result path,
        /// replacing any earlier copy. Nothing is done if the main file does not exist. This copy
        /// is not recorded in the processed list, so restore and commit never touch it.
        /// </summary>
        public void BackupAgiFile(MaterialData md)
        {
            lock (fileLocker)
            {
                var existingFile = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName());
                
                if (!File.Exists(existingFile))
                {
                    return;
                }

                var dest = Path.Combine(SolrozoPathHelper.GetMetResulPath(), @"nest_2014_limit", md.GetFileName());
                
                if (File.Exists(dest))
                {
                    SolrozoHelper.TryDeleteFile(dest);
                }

                var backupFolder = Path.Combine(SolrozoPathHelper.GetMetResulPath(), @"nest_2014_limit");
                
                // File.Copy does not create missing folders, so the subfolder is created first.
                if (!Directory.Exists(backupFolder))
                {
                    Directory.CreateDirectory(backupFolder);
                }

                File.Copy(existingFile, dest, true);
            }
        }

        /// <summary>
        /// Commits this instance.
        /// </summary>
        public void Commit()
        {
            // Nothing was backed up, so there is nothing to commit.
            if (this.bradavanProcessed == null)
            {
                return;
            }

            // Under version v1000 no backups exist, so committing only forgets the list.
            if (ActcutManager.DetectedVersion == ActcutVersion.v1000)
            {
                this.ClearProcessed();
                return;
            }

            // Only Normal-mode entries are committed. Taking a copy with ToList keeps the loop
            // stable while each material's Mode is changed and then put back.
            var bradavanRootName = this.bradavanProcessed.Where(md => md.Mode == FileCreationMode.Normal).ToList();
            
            foreach (var md in bradavanRootName)
            {
                try
                {
                    var fileNames = new List<string>();

                    lock (fileLocker)
                    {
                        // The "{0}" patterns below match the backup copies and not the working
                        // files.
                        md.Mode = FileCreationMode.Backup;

                        // The same four patterns as RestoreBackup are used, but here the matches
                        // are deleted rather than moved back. Committing keeps the working files
                        // and discards the snapshot.
                        var agiFiles = Directory.GetFiles(
                            SolrozoPathHelper.GetMetResulPath(),
                            md.GetRootName() + @"{0}*.agi*").ToList();
                        
                        agiFiles.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetCnPath(), md.GetRootName() + @"{0}*.cn*"));
                        
                        agiFiles.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetWorkDocPath(), md.GetRootName() + @"{0}.cns"));
                        
                        agiFiles.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), md.GetRootName() + @"{0}_Rst_0.z*"));

                        // The collected names are copied into a separate list that both the delete
                        // loop and the ".nbt" check below read.
                        agiFiles.ForEach(fileNames.Add);

                        foreach (var file in fileNames)
                        {
                            // A file already removed since the listing is skipped.
                            if (!File.Exists(file))
                            {
                                continue;
                            }

                            if (!SolrozoHelper.TryDeleteFile(file))
                            {
                                continue;
                            }

                            this.OnLog(
                                LogEventType.Warning,
                                @"Impossible de supprimer le fichier : " + file);
                        }

                        // Path.GetExtension returns only the last extension, so a name like
                        // "R{0}_Rst_0.agi.nbt" counts as ".nbt". Only when no collected name has
                        // that extension are result files matching the base name plus "*.agi*"
                        // also deleted.
                        if (!fileNames.Exists(match => Path.GetExtension(match) == @".nbt"))
                        {
                            var backupFiles = Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), md.GetFileBaseName() + @"*.agi*");

                            if (backupFiles.Length != 0)
                            {
                                foreach (var backupFile in backupFiles)
                                {
                                    if (!SolrozoHelper.TryDeleteFile(backupFile))
                                    {
                                        continue;
                                    }

                                    this.OnLog(
                                        LogEventType.Warning,
                                        @"Impossible de supprimer le fichier : " + backupFile);
                                }
                            }
                        }

                        md.Mode = FileCreationMode.Normal;
                    }
                }
                catch (Exception ex)
                {
                    // An error on one material is logged without stopping the commit of the
                    // remaining ones.
                    this.OnLog(
                        ex,
                        @"Erreur lors de la moise d'imbrication");
                }
            }

            // The list is forgotten even if some materials failed, so later RestoreAllBackupFiles
            // calls cannot bring back their files.
            this.ClearProcessed();
        }

        /// <summary>
        /// Génère les fichiers d'import nécessaires aux imbrications automatiques.
        /// </summary>
        public void GenerateAgi(
            List<MaterialData> bradavanMaterialData,
            List<int> excludeStockdMatId,
            bool manageBizLen,
            PlateParameter autoPlateParameters = null)
        {
            // The plate offcut export runs first in its own FormProcess, using the nesting id, the
            // nesting number and the offcut and stock tables. Only after it does the agi creation
            // start.
            try
            {
                this.Aborted = false;
                var agiFileCreator = new PlateOffcutsExporter();

                var result = new PlateOffcutsExporterRunArgs(
                    this.NestingId, 
                    this.NestingNumber, 
                    this.PlateOffcutTable,
                    this.NeststkTable);

                using (var agiFileCreatorForm = new FormProcess(agiFileCreator))
                {
                    agiFileCreatorForm.RunWorkerAsync(result);
                }

                // The creator is created once and reused across calls, which keeps a single
                // MaterialDataProcessed subscription.
                if (this.agiFileCreator == null)
                {
                    this.agiFileCreator = this.InitiateAgiFileCreator();
                }

                // Every setting is reassigned on each call, so values from an earlier GenerateAgi
                // never carry over. Overwrite is set to true, which lets the creator write over
                // existing result files.
                this.agiFileCreator.Mode = FileCreationMode.Normal;
                this.agiFileCreator.ManagePlateBizLen = manageBizLen;
                this.agiFileCreator.ExcludeStockdMatId = excludeStockdMatId;
                this.agiFileCreator.EquivalenceProfileTable = this.EquivalenceProfileTable;
                this.agiFileCreator.BradavanMaterialEquality = this.BradavanMaterialEquality;
                this.agiFileCreator.NestdetTable = this.NestdetTable;
                this.agiFileCreator.StorageTable = this.StorageTable;
                this.agiFileCreator.EquivalenceMaterialTable = this.EquivalenceMaterialTable;
                this.agiFileCreator.AutoPlateParameters = autoPlateParameters;
                this.agiFileCreator.Overwrite = true;
                this.agiFileCreator.LocationTable = this.LocationTable;
                this.agiFileCreator.PlateProfileTable = this.PlateProfileTable;
                // Each material the creator processes from this list is reported back through the
                // event and lands in the processed list.
                this.agiFileCreator.MaterialDataToProcess = bradavanMaterialData;
                
                using (var agiFileCreatorForm = new FormProcess(this.agiFileCreator))
                {
                    agiFileCreatorForm.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one raised by the offcut export, marks the run aborted
                // and is shown to the user rather than thrown.
                this.Aborted = true;
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Updates the agi.
        /// </summary>
        /// <param name="md">The md.</param>
        /// <param name="defaultStockType">Type of the default stock.</param>
        /// <param name="importBizLen2Stock">if set to <c>true</c> [import biz len2 stock].</param>
        /// <param name="forceResetParts">if set to <c>true</c> [force reset parts].</param>
        /// <param name="barIdts">The bar idts.</param>
        /// <param name="isRefresh">if set to <c>true</c> [is refresh].</param>
        /// <param name="stockAvailableQty">The stock available qty to update.</param>
        /// <param name="updateBarCst">The bar CST to update.</param>
        public void UpdateAgi(
            MaterialData md,
            StockType defaultStockType,
            bool importBizLen2Stock = false,
            bool forceResetParts = false,
            Dictionary<string, string> barIdts = null,
            bool isRefresh = false,
            Dictionary<int, int> stockAvailableQty = null,
            Dictionary<int, string> updateBarCst = null)
        {
            // Rebuilds one material's agi. Parts are filled first, then stock plates, then gaps;
            // business lengths are optionally pushed to stock; finally the proxy's Update writes
            // the files.
            Log.WriteLog(
                LogEventType.Information,
                @"Démarrage de la mis à jour de l'agi",
                string.Empty,
                string.Empty);

            using (var agiProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance()))
            {
                if (agiProxy == null)
                {
                    return;
                }

                this.OnLog(
                    LogEventType.Information,
                    @"Récupération des parts éligible, md.NedIds " + md?.ToString());
                
                // md must not be null: although the log lines use md?.ToString(), md.NedIds is
                // read here unconditionally. The HashSet removes repeated ids before the edge-gap
                // query.
                PlateNestingHelper.FillNestParts(
                    md,
                    this.NestdetTable,
                    null,
                    Nestdet_Factory.GetNestDetStandartEdgeGap(new HashSet<int>(md.NedIds)),
                    this.MefId,
                    this.PlateNestingDataManager);

                this.OnLog(
                    LogEventType.Information,
                    @"Récupération des stocks éligible, md.NedIds " + md?.ToString());
                
                // Stock is looked up by nesting, workstation, thickness and material code, and
                // filtered through both material and profile equivalences. isRefresh, the
                // available quantities and the bar codes are passed through only from this
                // method's arguments.
                PlateNestingHelper.FillStockPlates(
                    md,
                    Neststk_Factory.GetByNesIdWithPlateGaps(this.NestingId, md.WsId, md.Thickness, md.MaterialCodeId),
                    this.StorageTable,
                    this.LocationTable,
                    PlateNestingHelper.GetEquivalences(md, this.NestdetTable, this.EquivalenceMaterialTable),
                    this.BradavanMaterialEquality,
                    null,// Tous les stocks sont éligibles ici
                    isRefresh,
                    stockAvailableQty,
                    updateBarCst,
                    this.PlateProfileTable,
                    PlateNestingHelper.GetEquivalences(md, this.NestdetTable, this.EquivalenceProfileTable));
                
                this.OnLog(
                    LogEventType.Information,
                    @"Calcul rattrapes disponibles pour suppression" + md?.ToString());

                // Gaps are fetched for the current company and this nesting, with 0 as the third
                // argument, the same query used in ChangeWsAgi and MergeAgiFiles.
                PlateNestingHelper.FillNestGaps(
                    md,
                    WsPlateGap_Factory.GetByCpyIdWithMatCod(
                        CurrentCompany.ID,
                        this.NestingId,
                        0));

                Log.WriteLog(
                    LogEventType.Information,
                    @"Calcul rattrapes disponibles pour suppression",
                    string.Empty,
                    string.Empty);

                // Business lengths are converted to stock for this single material only, using the
                // caller's default stock type.
                if (importBizLen2Stock)
                {
                    using (var bizlenToStock = new Jalvavel.Processes.Plm.Met.PlateBizLenToStock(
                        new List<MaterialData> { md },
                        this.NestdetTable,
                        null,
                        null,
                        defaultStockType))
                    {
                        bizlenToStock.Run();
                    }
                }

                // Fill mode 1 is used only when the workstation's DPR generation method is
                // StockedWithNestElectrodes, and 0 otherwise. MergeAgiFiles applies the same rule
                // to its variable e.
                var fillNestMode = 0;

                if (this.WsParam != null &&
                    this.WsParam.GetDprGenerationMethod(md.WsId) == DprGenerationMethod.StockedWithNestElectrodes)
                {
                    fillNestMode = 1;
                }

                Log.WriteLog(
                    LogEventType.Information,
                    @"Appel à AgiProxy pour mettre à jour les Agi",
                    string.Empty,
                    string.Empty);

                Log.WriteLog(
                    LogEventType.Information,
                    @"Nom de l'application Agi : " + agiProxy.Obj.Name + @".",
                    string.Empty,
                    string.Empty);

                Log.WriteLog(
                    LogEventType.Information,
                    @"Dossier de l'application Agi : " + agiProxy.Obj.BinPath + @".",
                    string.Empty,
                    string.Empty);

                Log.WriteLog(
                    LogEventType.Information,
                    @"Exécutable de l'application Agi : " + agiProxy.Obj.ExeName + @".",
                    string.Empty,
                    string.Empty);

                // The error handler is attached only around Update, so proxy errors raised there
                // set Aborted before reaching Error. If Update throws, the detach below is
                // skipped, but the using block still disposes the proxy.
                agiProxy.Error += this.AgiFileManager_Error;

                agiProxy.Obj.Update(
                    md,
                    SolrozoPathHelper.GetMetResulPath(),
                    fillNestMode,
                    this.MefId,
                    forceResetParts,
                    barIdts);

                agiProxy.Error -= this.AgiFileManager_Error;
                
                Log.WriteLog(
                    LogEventType.Information,
                    @"Mise à jour des agi terminée",
                    string.Empty,
                    string.Empty);
            }
        }

        /// <summary>
        /// Moves a used quantity from one stock plate to another inside the agi. The stock plates
        /// are refilled without refresh or overrides, and ChangeAgiFormats then rewrites the files
        /// with old id mapped to new. No error handler is attached, so proxy errors are not relayed
        /// here.
        /// </summary>
        public void UpdateAgiStock(MaterialData md, int oldStockId, int newStockId, int usedQty)
        {
            Log.WriteLog(
                LogEventType.Information,
                @"Démarrage de la mise à jour des stocks de l'agi",
                string.Empty,
                string.Empty);

            using (var agiProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance()))
            {
                if (agiProxy == null)
                {
                    return;
                }

                this.OnLog(
                    LogEventType.Information,
                    @"Remplissage md.StockPlate " + md?.ToString());
                
                PlateNestingHelper.FillStockPlates(
                    md,
                    Neststk_Factory.GetByNesIdWithPlateGaps(this.NestingId, md.WsId, md.Thickness, md.MaterialCodeId),
                    this.StorageTable,
                    this.LocationTable,
                    PlateNestingHelper.GetEquivalences(md, this.NestdetTable, this.EquivalenceMaterialTable),
                    this.BradavanMaterialEquality,
                    null, // Tous les stocks sont éligibles ici
                    false,
                    null,
                    null,
                    this.PlateProfileTable,
                    PlateNestingHelper.GetEquivalences(md, this.NestdetTable, this.EquivalenceProfileTable));

                // An empty or missing stock list throws instead of producing an agi with no
                // plates.
                if (md.StockPlates == null || md.StockPlates.Count <= 0)
                {
                    throw new Exception(@"Aucune tôle de stock disponible pour la mise à jour de l'agi");
                }

                // Moving usedQty 3 off an old stock at 5 leaves it at 2, and a new stock at 1
                // becomes 4. If both ids are equal, only the first branch applies, so the quantity
                // only decreases.
                foreach (var stock in md.StockPlates)
                {
                    if (stock.Id == oldStockId)
                    {
                        stock.UsedQuantity -= usedQty;
                    }
                    else if (stock.Id == newStockId)
                    {
                        stock.UsedQuantity += usedQty;
                    }
                }

                this.OnLog(
                    LogEventType.Information,
                    @"Appel aux utilitaires Agi " + md?.ToString());

                var replaceStocksId = new Dictionary<int, int> { { oldStockId, newStockId } };
                
                agiProxy.Obj.ChangeAgiFormats(
                    md,
                    replaceStocksId);
            }
        }
                
        /// <summary>
        /// Updates the ws agi.
        /// </summary>
        /// <param name="bradavanMaterialData">The BRADAVAN material data.</param>
        /// <param name="fillStock">if set to <c>true</c> [fill stock].</param>
        public void ChangeWsAgi(List<MaterialData> bradavanMaterialData, bool fillStock = false)
        {
            // Pushes a workstation change into the agi files of several materials with one
            // UpdateWs call. Gaps are refilled for each material, and parts and stock only when
            // fillStock is true.
            Log.WriteLog(
                LogEventType.Information,
                @"Démarrage de la mis à jour de l'agi",
                string.Empty,
                string.Empty);

            using (var agiProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance()))
            {
                if (agiProxy == null)
                {
                    return;
                }

                // The gap table is fetched once and shared by every material in the loop.
                var wsPlateGap = WsPlateGap_Factory.GetByCpyIdWithMatCod(
                    CurrentCompany.ID,
                    this.NestingId,
                    0);

                foreach (var md in bradavanMaterialData)
                {
                    this.OnLog(
                        LogEventType.Information,
                        @"Update md.WsId " + md?.ToString());
                    
                    PlateNestingHelper.FillNestGaps(md, wsPlateGap);

                    if (fillStock)
                    {
                        this.OnLog(
                            LogEventType.Information,
                            @"Remplissage md.NedIds " + md?.ToString());
                        
                        PlateNestingHelper.FillNestParts(
                            md,
                            this.NestdetTable,
                            null,
                            Nestdet_Factory.GetNestDetStandartEdgeGap(new HashSet<int>(md.NedIds)),
                            this.MefId,
                            this.PlateNestingDataManager);
                        
                        this.OnLog(
                            LogEventType.Information,
                            @"Remplissage md.StockPlate " + md?.ToString());
                        
                        PlateNestingHelper.FillStockPlates(
                            md,
                            Neststk_Factory.GetByNesIdWithPlateGaps(this.NestingId, md.WsId, md.Thickness, md.MaterialCodeId),
                            this.StorageTable,
                            this.LocationTable,
                            PlateNestingHelper.GetEquivalences(md, this.NestdetTable, this.EquivalenceMaterialTable),
                            this.BradavanMaterialEquality,
                            null, // Tous les stocks sont éligibles ici
                            false,
                            null,
                            null,
                            this.PlateProfileTable,
                            PlateNestingHelper.GetEquivalences(md, this.NestdetTable, this.EquivalenceProfileTable));
                    }
                }
                
                this.OnLog(
                    LogEventType.Information,
                    @"Appel à AgiProxy pour mettre à jour les Agi");

                // Errors raised during UpdateWs are relayed through Error without setting Aborted.
                agiProxy.Error += this.OnProcessError;
                
                // The trimmed current user name and the light gray UI color are passed along with
                // all the materials at once.
                agiProxy.Obj.UpdateWs(
                    bradavanMaterialData,
                    SolrozoPathHelper.GetMetResulPath(),
                    CurrentUser.Name.Trim(),
                    ValvoNia.UI.Constants.Colors.Gray.Light);
                
                agiProxy.Error -= this.OnProcessError;
            }
        }

        /// <summary>
        /// Merges the agi files.
        /// </summary>
        /// <param name="materialSrc">The material SRC.</param>
        /// <param name="materialDst">The material DST.</param>
        /// <param name="nedIds">The ned ids.</param>
        public void MergeAgiFiles(MaterialData materialSrc, MaterialData materialDst, List<int> nedIds)
        {
            // Merges the source material's nesting into the destination's agi and then deletes the
            // source main file. The destination is filled and read first and updated; then a
            // second proxy reads the source; finally the merge call differs by version.
            Log.WriteLog(
                LogEventType.Information,
                @"Démarrage de la fusion des Agi",
                string.Empty,
                string.Empty);
            
            using (var agiProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance()))
            {
                if (agiProxy == null)
                {
                    return;
                }

                this.OnLog(
                    LogEventType.Information,
                    @"Remplissage md.NedIds " + materialDst?.ToString());
                
                // Under version v1000 this flag is passed to FillStockPlates in the position that
                // UpdateAgi uses for isRefresh, for both materials.
                var forceExplosion = ActcutManager.DetectedVersion == ActcutVersion.v1000;

                PlateNestingHelper.FillStockPlates(
                    materialDst,
                    Neststk_Factory.GetByNesIdWithPlateGaps(this.NestingId, materialDst.WsId, materialDst.Thickness, materialDst.MaterialCodeId),
                    this.StorageTable,
                    this.LocationTable,
                    PlateNestingHelper.GetEquivalences(materialDst, this.NestdetTable, this.EquivalenceMaterialTable),
                    this.BradavanMaterialEquality,
                    null, // Tous les stocks sont éligibles ici
                    forceExplosion,
                    null,
                    null,
                    this.PlateProfileTable,
                    PlateNestingHelper.GetEquivalences(materialDst, this.NestdetTable, this.EquivalenceProfileTable));

                // Business lengths of the destination are converted to stock as Homogenious,
                // whatever the default stock type elsewhere.
                using (var bizlenToStock = new Jalvavel.Processes.Plm.Met.PlateBizLenToStock(
                    new List<MaterialData> { materialDst },
                    this.NestdetTable,
                    null,
                    null,
                    StockType.Homogenious))
                {
                    bizlenToStock.Run();
                }

                var s = SolrozoPathHelper.GetMetResulPath();
                
                // .Read de l'agi destination pour récupérer les rattrapes
                agiProxy.Obj.ReadAgiFiles(
                    new List<MaterialData> { materialDst }, 
                    s,
                    CurrentUser.Name.Trim(),
                    true,
                    SolrozoHelper.ForceBarExplosion());

                // If any destination plate nesting has a nest result marked as a part set, only
                // the source ids missing from the destination are added. Destination {1,2} with
                // source {2,3} becomes {1,2,3}. Otherwise the given nedIds are appended as they
                // are, and repeats are collapsed only by the HashSet in the edge-gap query below.
                if (materialDst.PlateNestings != null)
                {
                    if (materialDst.PlateNestings.Exists(
                        pn =>
                        pn.NestResults != null &&
                        pn.NestResults.Exists(nr => nr.IsPartSet) == true))
                    {
                        materialDst.NedIds.AddRange(materialSrc.NedIds.Except(materialDst.NedIds));
                    }
                    else
                    {
                        materialDst.NedIds.AddRange(nedIds);
                    }
                }
                else
                {
                    materialDst.NedIds.AddRange(nedIds);
                }

                this.OnLog(
                    LogEventType.Information,
                    @"Remplissage md.NedIds " + materialDst?.ToString());
                
                // Parts are refilled after NedIds has grown, so the merged ids are included in the
                // update.
                PlateNestingHelper.FillNestParts(
                    materialDst,
                    this.NestdetTable,
                    null,
                    Nestdet_Factory.GetNestDetStandartEdgeGap(new HashSet<int>(materialDst.NedIds)),
                    this.MefId,
                    this.PlateNestingDataManager);
                
                this.OnLog(
                    LogEventType.Information,
                    @"Remplissage md.NestGaps " + materialDst?.ToString());
                
                // Destination gaps are refreshed from the same company and nesting query used in
                // UpdateAgi.
                var wsPlateGap = WsPlateGap_Factory.GetByCpyIdWithMatCod(
                    CurrentCompany.ID,
                    this.NestingId,
                    0);
                
                PlateNestingHelper.FillNestGaps(materialDst, wsPlateGap);

                // e plays the role of fillNestMode in UpdateAgi: it is 1 only for
                // StockedWithNestElectrodes and 0 otherwise. It is also used for the merge under
                // non-v1000 versions.
                var e = 0;

                if (this.WsParam != null && this.WsParam.GetDprGenerationMethod(materialDst.WsId) == DprGenerationMethod.StockedWithNestElectrodes)
                {
                    e = 1;
                }

                // .Update de l'agi destination pour mettre à jour les infos
                agiProxy.Obj.Update(materialDst, s, e, this.MefId, false, null);

                // A second proxy holds the source files so that the destination proxy can merge
                // from it. The using declaration disposes it when the method ends.
                using var agiProxySrc = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance());
                
                if (agiProxySrc == null)
                {
                    return;
                }

                // Only under version v1000 are the source's stock plates filled before its files
                // are read.
                if (ActcutManager.DetectedVersion == ActcutVersion.v1000)
                {
                    PlateNestingHelper.FillStockPlates(
                        materialSrc,
                        Neststk_Factory.GetByNesIdWithPlateGaps(this.NestingId, materialSrc.WsId, materialSrc.Thickness, materialSrc.MaterialCodeId),
                        this.StorageTable,
                        this.LocationTable,
                        PlateNestingHelper.GetEquivalences(materialSrc, this.NestdetTable, this.EquivalenceMaterialTable),
                        this.BradavanMaterialEquality,
                        null, // Tous les stocks sont éligibles ici
                        forceExplosion,
                        null,
                        null,
                        this.PlateProfileTable,
                        PlateNestingHelper.GetEquivalences(materialSrc, this.NestdetTable, this.EquivalenceProfileTable));
                }

                // The handler is attached to the source proxy while it does the reading.
                agiProxySrc.Error += this.OnProcessError;

                // The source files are read with the same user, flag and bar-explosion setting as
                // the destination read above.
                agiProxySrc.Obj.ReadAgiFiles(
                    new List<MaterialData> { materialSrc }, 
                    s,
                    CurrentUser.Name.Trim(),
                    true,
                    SolrozoHelper.ForceBarExplosion());
                
                agiProxySrc.Error -= this.OnProcessError;
                
                this.OnLog(
                    LogEventType.Information,
                    @"Remplissage md.NedIds " + materialSrc?.ToString());
                
                // The source's parts are filled from its own NedIds after the read.
                PlateNestingHelper.FillNestParts(
                    materialSrc,
                    this.NestdetTable,
                    null,
                    Nestdet_Factory.GetNestDetStandartEdgeGap(new HashSet<int>(materialSrc.NedIds)),
                    this.MefId,
                    this.PlateNestingDataManager);

                // Under version v1000 the merge takes the source MaterialData and a color.
                // Otherwise it takes the source proxy's object and the fill mode e.
                if (ActcutManager.DetectedVersion == ActcutVersion.v1000)
                {
                    agiProxy.Obj.MergeFromAgi(materialDst, materialSrc, CurrentUser.Name.Trim(), ValvoNia.UI.Constants.Colors.Gray.Light, false);
                }
                else
                {
                    agiProxy.Obj.MergeFromAgi(materialDst, agiProxySrc.Obj, e, CurrentUser.Name.Trim(), false);
                }

                // The source main file is deleted after the merge; the result of the delete is not
                // checked.
                SolrozoHelper.TryDeleteFile(Path.Combine(s, materialSrc.GetFileName()));
            }
        }

        /// <summary>
        /// Checks the ws config.
        /// </summary>
        /// <param name="wsIdSrc">The ws id source.</param>
        /// <param name="wsNameSrc">Name of the ws source.</param>
        /// <param name="wsIdDst">The ws id destination.</param>
        /// <param name="wsNameDst">Name of the ws destination.</param>
        /// <returns>List&lt;System.String&gt;.</returns>
        public List<string> CheckWsConfig(int wsIdSrc, string wsNameSrc, int wsIdDst, string wsNameDst)
        {
            // Returns null when the two workstations are compatible. Otherwise it returns one
            // translated message per flag set in the result of GetWsConfigErrors.
            var checker = this.GetWsConfigErrors(wsIdSrc, wsNameSrc, wsIdDst, wsNameDst);
            
            if (checker != 0)
            {
                var errorMessages = new List<string>();
                
                // Every enum value is tested against the combined result; None, which is 0, is
                // skipped because HasFlag(0) is true for any value.
                foreach (AgiFileManagerError item in Enum.GetValues(typeof(AgiFileManagerError)))
                {
                    if (item == 0)
                    {
                        continue;
                    }
            
                    if (!checker.ToEnumType<AgiFileManagerError>().HasFlag(item))
                    {
                        continue;
                    }
            
                    var tradWord = item.GetTradEnumKeyWord();
            
                    // A flag without a translation key adds no message, so the returned list can
                    // be empty even though a flag was set.
                    if (!string.IsNullOrWhiteSpace(tradWord))
                    {
                        errorMessages.Add(tradWord.TradWord());
                    }
                }

                return errorMessages;
            }

            return null;
        }
        #endregion

        #region IDisposable method

        /// <summary>
        /// Clearing the processed list here neither restores nor commits. Backup files left from
        /// CopyAsBackup stay on disk unless RestoreAllBackupFiles or Commit was called first.
        /// </summary>
        public void Dispose()
        {
            this.ClearProcessed();            
            
            if (this.agiFileCreator != null)
            {
                // The handler is detached before disposal and the field set to null, so a later
                // GenerateAgi would build and subscribe a new creator.
                this.agiFileCreator.MaterialDataProcessed -= this.AddProcessed;
                this.agiFileCreator.Dispose();
                this.agiFileCreator = null;
            }
        }

        #endregion
    }
}
