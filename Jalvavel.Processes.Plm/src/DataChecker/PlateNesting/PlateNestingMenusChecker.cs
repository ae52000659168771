/*
 * Refreshes the menu configuration files in the detected Actcut installation's DprConfigurator
 * directory from resources embedded in the assembly. OnRun calls SearchAndReplace for three
 * resource groups in turn. For each embedded resource, CopyTree first backs up every listed file
 * whose path starts with the resource's target path, then CopyFile writes the resource in its
 * place. In Apply mode files are really renamed and written; in any other mode the same steps are
 * only logged. _fileCopied counts both backups and writes, and OnRun reports it once at the end.
 */
using Sp = Jalvavel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Directory = System.IO.Directory;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.DataChecker.PlateNesting
{
    /// <summary>
    /// OnRun reads this attribute back through GetDescription and builds the start message from its
    /// category and display name.
    /// </summary>
    [ApplicationProcessDescription("Mise en tole", "Barre de menu", true, true, null, null)]
    internal class PlateNestingMenusChecker : DataCheckerProcess
    {
        /// <summary>
        /// Counts every backed-up file plus every written resource in one run; OnRun resets it
        /// before the first group so the final message covers only the current run.
        /// </summary>
        private int _fileCopied = 0;

        public override string Name => "Sp.Processes.Plm.DataChecker.PlateNesting.MenusChecker";

        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute descr = ApplicationProcessTools.GetDescription(this.GetType());
            OnStarted($"{Traduction.TradWord(descr.Category)} - {Traduction.TradWord(descr.DisplayName)}");

            try
            {
                OnInitializing(Traduction.TradWord("Initialisation"));
                // With no detected Actcut version nothing is touched, but the finally block still
                // reports the counter, which is then zero.
                if (ActcutManager.DetectedVersion != ActcutVersion.Unknow)
                {
                    NbTotal = 4;
                    NbProcessed = 0;
                    _fileCopied = 0;

                    // The target directory must already exist; the throw lands in the catch below,
                    // which logs the error and aborts the run.
                    string destDir = Path.Combine(SolrozoPathHelper.GetAppPath(ActcutManager.DetectedVersion), "DprConfigurator");
                    if (!Directory.Exists(destDir))
                        throw new Exception("Directory doesn't exists... : " + destDir);

                    // For "." the file pattern is "*.*" and the resource prefix is RessourceBase
                    // followed by a second dot.
                    SearchAndReplace(destDir, ".");
                    NbProcessed = NbProcessed + 1;
                    OnProgressChanged(-1, GetProgressDisplay(), null);

                    SearchAndReplace(destDir, "Files");
                    NbProcessed = NbProcessed + 1;
                    OnProgressChanged(-1, GetProgressDisplay(), null);

                    SearchAndReplace(destDir, "Workspaces");
                    NbProcessed = NbProcessed + 1;
                    OnProgressChanged(-1, GetProgressDisplay(), null);
                }
            }
            catch (Exception e)
            {
                OnLog(e, $" - Exception: {Name} raised" + Environment.NewLine);
                OnAborted(e);
            }
            finally
            {
                {
                    // Runs after success or abort, so progress reaches 100 and the count is always
                    // reported; the wording depends on Mode, "copied" in Apply and "to be updated"
                    // otherwise.
                    OnProgressChanged(100, "", null);
                    OnWorking($"{this._fileCopied} fichier(s) " + ((Mode == DataCheckerMode.Apply) ? Traduction.TradWord("copiés.") : Traduction.TradWord("devant être mis à jour")));
                    if (IsBusy)
                        OnCompleted(Traduction.TradWord("Terminé"));
                }
            }
        }

        // Display current/total in a formatted string
        private string GetProgressDisplay()
        {
            return $"{NbProcessed}/{NbTotal}";
        }

        /// <summary>
        /// Handles one resource group. dir is used as a wildcard over the top level of destDir and,
        /// lowercased, as a suffix on RessourceBase to list the embedded resources; for example
        /// "Workspaces" gives the pattern "*Workspaces*" and the prefix RessourceBase +
        /// "workspaces". A null or empty resource list leaves the directory untouched.
        /// </summary>
        private void SearchAndReplace(string destDir, string dir)
        {
            string filePattern = string.Format("*{0}*", dir);
            string ressource = $"{RessourceBase}{dir.ToLower()}";
            List<string> files = PlateNestingHelper.GetRessourceDirContent(ressource);
            if (files != null && files.Count > 0)
            {
                // Listed once, before any rename; files already backed up are dropped from the
                // array so a later resource's prefix does not match them again.
                string[] fileList = Directory.GetFiles(destDir, filePattern, SearchOption.TopDirectoryOnly);
                foreach (string file in files)
                {
                    // The filter is the target path with RessourceBase removed, every "=" dropped
                    // and everything lowercased; a resource named RessourceBase + "a=b.xml"
                    // filters on destDir\ab.xml in lower case, and any listed file whose path
                    // begins with that is treated as a copy of this resource.
                    string fileFilter = Path.Combine(destDir, file.Replace(RessourceBase, String.Empty));
                    fileFilter = fileFilter.Replace("=", String.Empty).ToLower();
                    CopyTree(fileFilter, fileList);
                    fileList = fileList.Where(name => !name.StartsWith(fileFilter, StringComparison.InvariantCultureIgnoreCase)).ToArray();

                    // The written path keeps any "=" and the original case, so it can differ from
                    // the filter built above.
                    string fileDestFilePath = Path.Combine(destDir, file.Replace(RessourceBase, String.Empty));
                    CopyFile(fileDestFilePath, file);
                }
            }
        }

        /// <summary>
        /// Backs up, or outside Apply mode only reports, every entry of fileList whose path starts
        /// with fileFilter, ignoring case; each match increments _fileCopied in either mode.
        /// </summary>
        private void CopyTree(string fileFilter, IEnumerable<string> fileList)
        {
            string[] files = fileList.Where(name => name.StartsWith(fileFilter, StringComparison.InvariantCultureIgnoreCase)).ToList().ToArray();

            foreach (string file in files)
            {
                if (Mode == DataCheckerMode.Apply)
                {
                    // Existing file in Actcut directory.
                    if (File.Exists($"{file}.back"))
                        File.Delete($"{file}.back");

                    // Backup original file.
                    File.Move(file, $"{file}.back");

                    OnWorking(Traduction.TradWord("Copie") + " : " + file);
                }
                else
                {
                    OnLog(LogEventType.Information, string.Format(" - {0} : {1}", Traduction.TradWord("Copie"), file));
                }

                _fileCopied++;
            }
        }

        /// <summary>
        /// Writes one embedded resource to disk. Create truncates any existing file, so a shorter
        /// resource leaves none of that file's trailing bytes. Here the
        /// earlier backup has usually moved the old file away.
        /// </summary>
        private void CopyFile(string filePath, string fileSourcePath)
        {
            // Outside Apply mode the resource is neither opened nor written, yet the counter still
            // advances so a dry run reports the same total as an applied one.
            if (Mode == DataCheckerMode.Apply)
            {
                // fileSourcePath is the same resource name string that SearchAndReplace got from
                // the resource listing.
                using (Stream resource = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(fileSourcePath))
                using (FileStream file = new FileStream(filePath, FileMode.Create))
                    resource.CopyTo(file);

                OnWorking(Traduction.TradWord("Mise à jour") + " : " + filePath);
            }
            else
            {
                OnLog(LogEventType.Information, string.Format(" - {0} : {1}", Traduction.TradWord("Mise à jour"), filePath));
            }
            
            _fileCopied++;
        }

        #region Private constants.

        /// <summary>
        /// Prefix shared by the embedded menu resource names; SearchAndReplace appends the group
        /// name to it for the listing and strips it again to build paths under destDir.
        /// </summary>
        private const string RessourceBase = "Sp.Processes.Plm.DataChecker.PlateNesting.MenusResources.";

        #endregion
    }
}
