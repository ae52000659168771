/*
 * Finds files in the MET folders (CUT, LOG and result files) that have no matching row in the
 * plate nesting tables, then deletes or only reports them depending on Mode. It also moves result
 * groups that belong to a known nesting into a folder named after that nesting. OnRun calls
 * CheckCutFiles, CheckLogFiles (skipped on the Omega version), CheckResulFile and then
 * CheckOffcutList, and with MoveResulOnly set it runs only CheckOffcutList. Each step sets NbTotal
 * and NbProcessed again for its own progress and adds to the shared nbCountTotal, which OnRun
 * reports in its finally block. The tables are loaded on first use and cached by this instance.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using NormeLin.Base.Lock_Licence;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ElnoRa.Graphics;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Solrozo.Base.Helpers;
using Directory = System.IO.Directory;

namespace Jalvavel.Processes.Plm.DataChecker.PlateNesting
{
    [ApplicationProcessDescriptionAttribute("Mise en tole", "Fichiers", true, true)]
    public partial class PlateNestingFilesChecker : DataCheckerProcess
    {
        #region Private

        /// <summary>
        /// Running count of files deleted or moved in Correct mode, or flagged in the other modes,
        /// across all steps. It is reset only when MoveResulOnly is false, so move-only runs on the
        /// same instance keep adding to the previous value.
        /// </summary>
        private int nbCountTotal;

        /// <summary>
        /// Backing fields for the lazily loaded tables, where null means not loaded yet. They are
        /// never cleared, so later runs on the same instance reuse the rows read the first time.
        /// </summary>
        private NormeLin.Plm.Nestdet.Nestdet_Table _nestdet;
        private NormeLin.Plm.NestBar.NestBar_Table _nestbar;
        private NormeLin.Plm.Nesting.Nesting_Table _nesting;
        private NormeLin.Base.Lock_Licence.Lock_Licence_Table _lock;

        /// <summary>
        /// Lock rows for the plate nesting feature. CheckCutFiles stops before touching any file
        /// while this table has at least one row.
        /// </summary>
        private NormeLin.Base.Lock_Licence.Lock_Licence_Table lil
        { get { if (_lock == null) { _lock = NormeLin.Base.Lock_Licence.Lock_Licence_Factory.GetLockForModuleByOther(ValvoNia.Base.Features.PlateNesting.OldID); } return _lock; } }

        /// <summary>
        /// NestBar rows of plate type, loaded on first access. CheckResulFile treats a result group
        /// as orphaned when this table has no row whose code equals the group's numeric prefix.
        /// </summary>
        private NormeLin.Plm.NestBar.NestBar_Table lim
        { get { if (_nestbar == null) { _nestbar = NormeLin.Plm.NestBar.NestBar_Factory.GetByNesTyp(ValvoNia.Base.Enums.NestingType.Plate); } return _nestbar; } }

        /// <summary>
        /// Nestdet rows of plate type. CheckLogFiles keeps a LOG file only when the number in front
        /// of its first underscore matches a code in this table.
        /// </summary>
        private NormeLin.Plm.Nestdet.Nestdet_Table lin
        { get { if (_nestdet == null) { _nestdet = NormeLin.Plm.Nestdet.Nestdet_Factory.GetByNesTyp(ValvoNia.Base.Enums.NestingType.Plate); } return _nestdet; } }

        /// <summary>
        /// Nesting rows of plate type. CheckOffcutList looks up CODEOFFEDPRO here to find the
        /// NES_ID that names the destination folder.
        /// </summary>
        private NormeLin.Plm.Nesting.Nesting_Table lio
        { get { if (_nesting == null) { _nesting = NormeLin.Plm.Nesting.Nesting_Factory.GetByNesTyp(ValvoNia.Base.Enums.NestingType.Plate); } return _nesting; } }

        #endregion Private

        #region Public

        public override string Name { get { return "PlateNestingFilesChecker"; } }
        public override string Text { get { return "Données::Mise en tole::Fichiers"; } }

        bool _onlyResul;
        /// <summary>
        /// When true, OnRun skips the three deletion steps and the closing summary, so OnCompleted
        /// is never raised. CheckOffcutList then reports each move through OnLog instead of
        /// OnWorking.
        /// </summary>
        public bool MoveResulOnly { get { return _onlyResul; } set { _onlyResul = value; } }
        
        #endregion Public

        #region Method

        public PlateNestingFilesChecker()
        {
        }
         
        /// <summary>
        /// Runs the steps in a fixed order and checks IsBusy after each one, so a cancellation
        /// inside a step stops the later steps.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute apDesc = ApplicationProcessTools.GetDescription(this.GetType());
            OnStarted($"{Traduction.TradWord(apDesc.Category)}::{Traduction.TradWord(apDesc.DisplayName)}");

            try
            {
                if (!MoveResulOnly)
                {
                    OnInitializing(Traduction.TradWord("Recherche des fichiers orphelins ..."));

                    nbCountTotal = 0;
                    CheckCutFiles();
                    if (!IsBusy) return;
                    // On the Omega version the INI folder is not scanned for CUT files either, so
                    // the LOG step, which only reads INI, is skipped.
                    if (ActcutManager.DetectedVersion != ActcutVersion.Omega) CheckLogFiles();
                    if (!IsBusy) return;
                    CheckResulFile();
                    if (!IsBusy) return;
                }
                // The return value of each step is ignored: a locked step does not stop the
                // following ones, while a cancelled one, which clears IsBusy, ends the run.
                CheckOffcutList();
            }
            catch (Exception e)
            {
                OnLog(e, $"ERREUR lors du {this.Name}");
                // Errors from every step are rethrown by their own catch blocks and end up here;
                // the finally block still logs the summary unless MoveResulOnly is set.
                OnAborted(e);
            }
            finally
            {
                if (!MoveResulOnly)
                {
                    OnProgressChanged(100, "");
                    OnLog(LogEventType.Info, "", "");
                    // The closing message tells the user whether the total counts real changes or
                    // only files that ReportOnly mode would have changed.
                    OnWorking($"Nb de fichiers traités = {nbCountTotal} {(Mode == DataCheckerMode.ReportOnly ? Traduction.TradWord("(Aucune modification n'a été appliquée lors de cette phase de test)") : Traduction.TradWord("Opération terminée!"))}");
                    // A cancelled step has already called OnCancelled, so completion is signalled
                    // only while the run is still busy.
                    if (IsBusy)
                        OnCompleted(Traduction.TradWord("Traitement terminé"));
                }
                
            }
        }

        /// <summary>
        /// Uses the current step's counters, for example NbProcessed 3 and NbTotal 10 give "Fichier
        /// 3 sur 10".
        /// </summary>
        private string GetFileProgressMessage() => $"Fichier {NbProcessed} sur {NbTotal}";

        /// <summary>
        /// Gathers CUT files from several MET folders by name pattern and treats every gathered
        /// file that still exists as orphaned; no table is consulted here. Returns false when the
        /// lock table blocks the check or when the user cancels, and true otherwise.
        /// </summary>
        private bool CheckCutFiles()
        {
            try
            {    
                OnLog(LogEventType.Info, "", "");
                OnLog(LogEventType.Info, Traduction.TradWord("Recherche des fichiers CUT orphelins ..."), "");

                if (lil != null && lil.Count > 0)    //vérifie si l'imbrication est terminé
                {
                    OnLog(LogEventType.Warning, Traduction.TradWord("Arrêt du controle, Une fonctionnalité est en cours d'utilisation sur cette session"), "");
                    return false;
                }

                // The list is built in several passes, and the same path can appear more than
                // once.
                List<string> files = null;

                // liste les .CUT des dossiers INI
                if (ActcutManager.DetectedVersion != ActcutVersion.Omega)
                    files = Directory.GetFiles(SolrozoPathHelper.GetMetIniPath(), "*.CUT", SearchOption.AllDirectories).ToList();
                else files = new List<string>();

                // SurroundWith comes from ValvoNia.Base.Extensions; the resulting pattern is
                // searched recursively under MET parts.
                string pattern = "*_0*.CUT".SurroundWith("NESTDATA");

                // Parts folders are searched recursively for CUT files matching the NESTDATA
                // pattern on every version.
                files.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetPartsPath(), pattern, SearchOption.AllDirectories).ToList());

                // rajoute tous les fichiers dans les dossiers TECH et INI correspondant à un pattern
                string pattern2 = "*_T_*.CUT";
                // A file under INI whose name matches both "*.CUT" and "*_T_*.CUT" is listed
                // twice. In Correct mode the second entry fails File.Exists and only advances
                // progress; in the other modes it is counted twice in nbCountTotal.
                if (ActcutManager.DetectedVersion != ActcutVersion.Omega)
                    files.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetIniPath(), pattern2, SearchOption.AllDirectories).ToList());
                files.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetPartsPath(), pattern2, SearchOption.AllDirectories).ToList());
                if (Directory.Exists(SolrozoPathHelper.GetMetResulPath()))     //juste au cas où le dossier MET est mal paramétré
                    files.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), pattern2, SearchOption.AllDirectories).ToList());
                // The CN, work document and offcut folders are searched at the top level only, and
                // only when they exist.
                if (Directory.Exists(SolrozoPathHelper.GetMetCnPath()))        //juste au cas où le dossier MET a été mal paramétré
                    files.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetCnPath(), pattern2));
                if (Directory.Exists(SolrozoPathHelper.GetMetWorkDocPath()))
                    files.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetWorkDocPath(), pattern2));
                if (Directory.Exists(SolrozoPathHelper.GetMetOffcutsPath(-1)))
                    files.AddRange(Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), pattern2));

                // NbProcessed is reset only when there is at least one file, so an empty list
                // leaves the previous step's value next to a total of 0.
                NbTotal = files.Count;
                if (files.Count > 0) NbProcessed = 0;
         
                foreach(var file in files)
                { 
                    //traite les .CUT non liés a NESTDET
                    if (File.Exists(file))
                    {
                        OnLog(LogEventType.Info, file, "");

                        // A file that cannot be deleted is logged as a warning and is not counted.
                        if (Mode == DataCheckerMode.Correct)
                        {
                            if (SolrozoHelper.TryDeleteFile(file))
                            {
                                OnWorking(Traduction.TradWord("Suppression de :") + $" : {file}");
                                nbCountTotal++;
                            }
                            else OnLog(LogEventType.Warning, Traduction.TradWord("Impossible de supprimer le " + ".CUT") + $" : {file}");
                        }
                        else
                            nbCountTotal++;
                    } 
      
                    //progression
                    int i = NbProcessed; NbProcessed = i + 1;
                    OnProgressChanged(-1, GetFileProgressMessage());
                    // Cancel is checked only after a file has been handled, so the current file is
                    // always completed.
                    if (Cancel) break;
                }

                // The same cancel path appears in every step: log a warning, raise OnCancelled and
                // return false.
                if (Cancel == true)
                {
                    OnLog(ValvoNia.Base.Enums.LogEventType.Warning, $"{Text} annulé");
                    OnCancelled("");
                    return false;
                }
            }
            catch (Exception e) { throw e; }

            return true;
        }

        /// <summary>
        /// Looks at LOG files under INI whose numeric name prefix has no Nestdet row. For each one
        /// it deletes the LOG together with the matching CUT and CUT.MET files in the parts folder,
        /// then removes the subfolders that are left empty.
        /// </summary>
        private bool CheckLogFiles()
        {
            try
            {
                OnLog(LogEventType.Info, "", "");

                OnLog( LogEventType.Info, Traduction.TradWord("Recherche des fichiers LOG orphelins ..."), "");

                //récupère tous les logs pour pouvoir les traiters
                List<string> files = Directory.GetFiles(SolrozoPathHelper.GetMetIniPath(), "*.LOG", SearchOption.AllDirectories).ToList();
                
                NbTotal = files.Count;
                if (files.Count > 0) NbProcessed = 0;
                
                foreach (var file in files)
                {
                    //vérifie si le fichier existe
                    if (File.Exists(file))
                    {

                        string partName = Path.GetFileName(file);

                        // LOG files whose name contains the uaLogLabel text are never treated as
                        // orphans.
                        if (!partName.Contains($"{ActionScriptTools.uaLogLabel}"))
                        {
                            // The text up to the first underscore is the candidate code, for
                            // example "1234_A.LOG" gives "1234". A file whose prefix does not
                            // parse as a long is left alone.
                            string idMac = StringFunctions.SP_Substring(partName, 0, partName.IndexOf($"_"));

                            // si le log n'est pas présent dans nesdet il le rajoute a la liste a supprimer
                            if (long.TryParse(idMac, out long code) && lin.SelectDataRows($"code = {code}").Length == 0)
                            {
                                OnLog(LogEventType.Info, file, "");

                                // permet de savoir si le log et situé dans un sous dossier parties
                                string subFolder = "";
                                string cutFilePath;

                                //Permet de définir le dossier qui contient les fichiers a supprimer á partir du fichier log
                                if (file.Length >= partName.Length && !(file.Substring(0, file.Length - partName.Length - 1).EndsWith($"{Jalvavel.Solrozo.Base.SolrozoConstants.Mef.MetPartFolderName}")))
                                {
                                    // For ...\<part folder>\A\1234_A.LOG this gives
                                    // "A\1234_A.LOG".
                                    subFolder = file.Substring(file.IndexOf($"{Jalvavel.Solrozo.Base.SolrozoConstants.Mef.MetPartFolderName}") + $"{Jalvavel.Solrozo.Base.SolrozoConstants.Mef.MetPartFolderName}".Length + 1);

                                    // Continuing the example, ChangeExtension gives "A\1234_A.cut"
                                    // under the parts path.
                                    cutFilePath = Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetPartsPath(), Path.ChangeExtension(subFolder, "cut"));

                                    // The file name is trimmed off, leaving "A", which is used
                                    // later for the folder cleanup.
                                    subFolder = subFolder.Substring(0, subFolder.Length - partName.Length - 1);
                                }
                                else
                                {
                                    // A LOG placed directly in the part folder maps to a CUT file
                                    // at the root of the parts path.
                                    cutFilePath = Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetPartsPath(), Path.ChangeExtension(Path.GetFileName(file), "cut"));
                                }

                                // permet de récupérer le fichier .met dans le dossier parts
                                string metFilePath = cutFilePath + ".MET";

                                // Existence is checked only for logging; in Correct mode deletion
                                // is tried on all three paths anyway.
                                if (File.Exists(cutFilePath))
                                    OnLog(LogEventType.Info, cutFilePath, "");

                                if (File.Exists(metFilePath))
                                    OnLog(LogEventType.Info, metFilePath, "");

                                // Suppression
                                if (Mode == DataCheckerMode.Correct)
                                {
                                    
                                    // Each successful deletion adds one to nbCountTotal, so a
                                    // single orphan LOG adds up to three in Correct mode but only
                                    // one in the other modes.
                                    string[] files2Cut = { file, cutFilePath, metFilePath };
                                    string fileName;
                                    for (int index = 0; index < files2Cut.Length; index++)
                                    {                                      
                                        fileName = files2Cut[index];

                                        if (SolrozoHelper.TryDeleteFile(fileName)) 
                                        {
                                            OnWorking(Traduction.TradWord("Suppression de :") + $" : { fileName}");
                                            nbCountTotal++;
                                        }
                                        else
                                            OnLog(LogEventType.Warning, $"{ Traduction.TradWord("Impossible de supprimer")} :{fileName}");                                                                                                                                                  
                                    }

                                    // suppression du sous dossier s'il existe
                                    if (!string.IsNullOrEmpty(subFolder))
                                    {
                                        string subFolderParts = Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetPartsPath(), subFolder);
                                        // Only the deepest subfolder is removed, and only if it is
                                        // empty. The INI folder of the same name is tried only
                                        // after the parts folder was actually deleted.
                                        if (TryDeleteIfFolderIsEmpty(subFolderParts))
                                        {
                                            string subFolderIni = Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetIniPath(), subFolder);
                                            TryDeleteIfFolderIsEmpty(subFolderIni);
                                        }
                                    }
                                }
                                else
                                    nbCountTotal++;
                            }
                        }
                    }

                    //progression
                    int i = NbProcessed; NbProcessed = i + 1;
                    OnProgressChanged(-1, GetFileProgressMessage());
                    if (Cancel) break;
                }

                if (Cancel == true)
                {
                    OnLog(ValvoNia.Base.Enums.LogEventType.Warning, $"{Text} annulé");
                    OnCancelled("");
                    return false;
                }
            }
            catch (Exception e) { throw e; }
            return true;
        }


        /// <summary>
        /// Returns true only when the folder existed, had no files or subfolders and was deleted
        /// without an exception. Every other case returns false and nothing is thrown.
        /// </summary>
        private bool TryDeleteIfFolderIsEmpty(string folder)
        {
            if (System.IO.Directory.Exists(folder))
            {
                if (System.IO.Directory.GetFileSystemEntries(folder).Any() == false)
                {
                    try
                    {
                        System.IO.Directory.Delete(folder);
                        return true;
                    }
                    catch { return false; }
                }
            }

            return false;
        }

        /// <summary>
        /// Groups the *.res files found recursively under the result path by the part of the name
        /// in front of ResultPostSuffix. It deletes a group when its NestBar code has no table row,
        /// or when the group has none of the expected root files.
        /// </summary>
        private bool CheckResulFile()
        {
            try
            {
                OnLog(LogEventType.Info, "", "");
                OnLog(LogEventType.Info, $"{Traduction.TradWord("Recherche des fichiers résultats orphelins")}...", "");

                // labels
                var resulGroups = Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), "*.res", SearchOption.AllDirectories)
                      .GroupBy(file => Path.GetFileName(file).Substring(0, System.Math.Max(0, Path.GetFileName(file).IndexOf(ResultPostSuffix))));

                // When there are no groups, NbTotal and NbProcessed keep the values left by the
                // previous step.
                if (resulGroups.Count() > 0)
                {
                    // set des totaux
                    NbTotal = resulGroups.Sum(g => g.Count());
                    NbProcessed = 0;
                }

                foreach (var group in resulGroups)
                {
                    string idMac = group.Key;

                    //recupération du nom n° du fichier NESTBAR a travers le fichier RESUL et vérifie si il se trouve dans la table
                    int idNesBar = 0;
                    int separatorIndex = idMac.IndexOf("_");
                    // The key "57_2" gives 57. A prefix that is not numeric converts to -1, and
                    // the check below then ignores the group.
                    if (separatorIndex > 0) idNesBar = StringFunctions.SP_Substring(idMac, 0, separatorIndex).ToInt32(-1);

                    IEnumerable<string> filestodelete = null;
                    if (idNesBar > 0)
                    {
                        // tente de récupérer le fichier Resul le plus haut de sa session pour récupérer le n° du fichier NESTBAR
                        var rootResul = group.FirstOrDefault(file => Path.GetExtension(file) == ".NESTRESUL");
                        if (string.IsNullOrEmpty(rootResul))
                        {
                            // sinon le plus bas pour récupérer le n° du fichier NESTBAR
                            rootResul = group.FirstOrDefault(file => Path.GetExtension(file) == ".RESUL");
                        }

                        // When a root file exists, the whole group is deleted only if NestBar has
                        // no row for the code. When neither root extension is present, the group
                        // is deleted without a lookup.
                        if (rootResul != null)
                        {
                            if (lim.SelectDataRows($"code = {idNesBar}").Length == 0)
                            {
                                filestodelete = group;
                            }
                        }
                        else
                        {
                            filestodelete=  group;  
                        }
                    }

                    if (filestodelete != null)
                    {
                        foreach(var file in filestodelete)
                        {
                            if (Mode == DataCheckerMode.Correct)
                            {
                                if (SolrozoHelper.TryDeleteFile(file))
                                {
                                    OnWorking($"{ Traduction.TradWord("Suppression de :")} : {file}");
                                    nbCountTotal++;
                                }
                                else
                                    OnLog(LogEventType.Warning, $"{ Traduction.TradWord("Impossible de supprimer")} : {file}");
                            }
                            else
                            {
                                OnLog(LogEventType.Info, file, "");
                                nbCountTotal++;
                            }

                            int i = NbProcessed; NbProcessed = i + 1;
                        }
                    }
                    else
                        NbProcessed = NbProcessed + group.Count();
                    

                    //progression
                    OnProgressChanged(-1, GetFileProgressMessage());
                    // Cancel is checked once per group, never in the middle of a group.
                    if (Cancel == true)
                    {
                        OnLog(ValvoNia.Base.Enums.LogEventType.Warning, $"{Text} annulé");
                        OnCancelled("");
                        return false;
                    }

                }
            }
            catch (Exception e) { throw e; }
            return true;
        }

        /// <summary>
        /// Vérifie les fichiers MET\RESUL correspondants et les fichiers Retaliés au different OFF cut
        /// </summary>
        private bool CheckOffcutList()
        {
            try
            {
                // Both modes write a blank line and a header; the only difference is the trailing
                // dots.
                if (!MoveResulOnly) OnLog(LogEventType.Info, "", "");
                if (MoveResulOnly) OnLog(LogEventType.Info, "", "");

                if (!MoveResulOnly) OnLog(LogEventType.Info, $"{$"{Traduction.TradWord("Recherche des fichiers résultats orphelins")}..."}", "");
                if (MoveResulOnly) OnLog(LogEventType.Info, Traduction.TradWord("Recherche des fichiers résultats orphelins"), "");

                // Labels
                var resulGroups = Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), "*.res", SearchOption.TopDirectoryOnly)
                      .GroupBy(file => Path.GetFileName(file).Substring(0, System.Math.Max(0, Path.GetFileName(file).IndexOf(LabelSuffix))));

				if (resulGroups.Count() > 0)
				{
                    // set des totaux
                    NbTotal = resulGroups.Sum(g => g.Count());
					NbProcessed = 0;
				}

				foreach (var group in resulGroups)
				{
					string idMac = group.Key;

					// récupération du nom n° du fichier NESTBAR a travers le fichier RESUL et vérifie si il se trouve dans la table
					int idNesBar = 0;
					int idNesting = 0;
					int separatorIndex = idMac.IndexOf("_");
					if (separatorIndex > 0) idNesBar = StringFunctions.SP_Substring(idMac, 0, separatorIndex).ToInt32(-1);

					IEnumerable<string> filestodelete = null;
                    System.Data.DataRow dr;
					if (idNesBar > 0)
					{
						// tente de récupérer le fichier Resul le plus haut de sa session pour récupérer le n° du fichier NESTBAR
						var rootResul = group.FirstOrDefault(file => Path.GetExtension(file) == ".NESTRESUL");
						if (string.IsNullOrEmpty(rootResul))
						{
							// sinon le plus bas pour récupérer le n° du fichier NESTBAR
							rootResul = group.FirstOrDefault(file => Path.GetExtension(file) == ".RESUL");
						}

						if (rootResul != null)
						{
                            // The NestBar number is compared as a quoted text value against
                            // CODEOFFEDPRO, and only the first matching row is used.
                            dr = lio.SelectDataRows($"CODEOFFEDPRO = '{idNesBar}'").FirstOrDefault();
                            if (dr != null)
                            {
								filestodelete = group;
                                // A null NES_ID, or one that does not convert, becomes 0, and such
                                // a group is not moved.
                                idNesting = dr["NES_ID"]?.ToInt32(0) ?? 0;
                            }
						}
						else
						{
							// idNesting stays 0 on this branch, so the check below leaves these
							// groups where they are.
							filestodelete = group;
						}
					}

                    if (filestodelete != null)
                    {
                        // Only groups with a known nesting advance NbProcessed. Skipped groups do
                        // not, so this step's progress can end below NbTotal.
                        if (idNesting != 0)
                        {
                            string folderMetResulPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), idNesting.ToString());
                            if (!Directory.Exists(folderMetResulPath))
                            {
                                // The destination folder is created only in Correct mode; the
                                // other modes only list what would move.
                                if (Mode == DataCheckerMode.Correct) Directory.CreateDirectory(folderMetResulPath);                            
                            }

                            foreach (var file in filestodelete)
                            {
                                if (Mode == DataCheckerMode.Correct)
                                {
                                    FileInfo tmp = new FileInfo(file);
                                    try 
                                    {
                                        // FileInfo.MoveTo throws when a file with that name
                                        // already exists in the destination. The catch logs the
                                        // error, and that file is not counted.
                                        tmp.MoveTo(Path.Combine(folderMetResulPath, tmp.Name));
                                        if (MoveResulOnly) OnLog(LogEventType.Info, $"{Traduction.TradWord("Déplacement")} : {file}", ""); 
                                        else OnWorking($"{Traduction.TradWord("Déplacement")} : {file}");
                                        nbCountTotal++;
                                    }
                                    catch (Exception ex) { OnLog(ex, ""); }                                
                                }
                                else
                                {
                                    OnLog(LogEventType.Info, file, "");
                                    nbCountTotal++;
                                }
                                int i = NbProcessed; NbProcessed = i + 1;
                            }
                        }
                    }
                    

                    //progression
                    OnProgressChanged(-1, GetFileProgressMessage());
                    if (Cancel == true)
                    {
                        OnLog(ValvoNia.Base.Enums.LogEventType.Warning, $"{Text} annulé");
                        OnCancelled("");
                        return false;
                    }
                }
            }
            catch (Exception e) { throw e; }
            return true;
        }

        #endregion Method
    }
}
