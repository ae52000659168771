/*
 * Checks that the SP_BASIC folder of the detected Actcut version holds the Basic files embedded in
 * this assembly. In Fix mode it also creates the folder, copies missing files and rewrites their
 * CutExecute lines. OnRun resets the counters and, once a version is detected, calls
 * CheckSpBasicFolder, which calls LookIntoFiles. LookIntoFiles lists embedded resources by two
 * name prefixes, sends each missing one to CopyFile and then passes every target file to
 * ReplaceContent. In Check mode the same path only logs what would change, and the mode, copy
 * counter and NbProcessed/NbTotal progress are shared by all these methods.
 */
using Sp = Jalvavel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Jalvavel.Processes;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Eys = devDept.Eyeshot;
using Newtonsoft.Json;
using Jalvavel.Solrozo.Base.Helpers;
using System.Reflection;
using ValvoNia.Base.Tools;
using Jalvavel.Solrozo.Base.Enums;
using ValvoNia.Single;
using ValvoNia.Base.Extensions;
using Directory = System.IO.Directory;

namespace Jalvavel.Processes.Plm.DataChecker.PlateNesting
{
    using Assembly = System.Reflection.Assembly;

    public static class PlateNestingHelper
    {
        /// <summary>
        /// Filters the executing assembly's manifest resource names by a case-insensitive prefix,
        /// so the list holds full dotted names that GetManifestResourceStream accepts; an unmatched
        /// prefix gives an empty list.
        /// </summary>
        public static List<string> GetRessourceDirContent(string ResourceFilter)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceNames()
                .Where(name => name.StartsWith(ResourceFilter, StringComparison.CurrentCultureIgnoreCase))
                .ToList();
        }
    }

    [ApplicationProcessDescription("Mise en tole", "BASIC PREP CHAMFER FILES")]
    class PrepBasicFileChecker : DataCheckerProcess
    {

        /// <summary>
        /// Counts files copied in Fix mode or found missing in Check mode; it is reset on each run
        /// and reported in the final message.
        /// </summary>
        int sat_number_copied = 0;
        public override string Name => ("Verification des fichiers Basic_PREP_Chamfer");

        /// <summary>
        /// Prefixes stripped from resource names to get each file's name under SP_BASIC; they must
        /// match the filters passed to GetRessourceDirContent in LookIntoFiles.
        /// </summary>
        const string BasicPrepChamferPrefix = "Sp.Processes.Plm.DataChecker.PlateNesting.BasicPrepChamfer.";
        const string BasicActCutCheckPrefix = "Sp.Processes.Plm.DataChecker.PlateNesting.BasicActCutCheck.";
        protected override void OnRun(RunParam<object, object> param)
        {

            var ad = ApplicationProcessTools.GetDescription(GetType());
            OnStarted(string.Format(("Lancement de {0} - {1}"), ad.Category.TradWord(), ad.DisplayName.TradWord()));
            try
            {
                OnInitializing(("Initialisation...").TradWord());

                // Two progress steps, both counted at the end of CheckSpBasicFolder.
                NbTotal = 2;
                NbProcessed = 0;
                sat_number_copied = 0;
                // With no detected version no paths can be resolved, so the run stops here; the
                // finally block still reports progress.
                if (ActcutManager.DetectedVersion == ActcutVersion.Unknown)
                    return;
                CheckSpBasicFolder();
            }
            catch (Exception ex)
            {
                OnLog(ex, $"Arret de l'application - Une erreur s'est produite dans {Name}");
                OnAborted(ex);
            }
            finally
            {
                // Runs on success, early return and abort alike, so the count and mode are
                // reported every time; completion is signalled only while the process is still
                // busy.
                OnProgressChanged(100, "", null);
                OnWorking($"{sat_number_copied} " + $"fichiers traités. Mode = {(Mode == DataCheckerMode.Check ? ("Analyse").TradWord() : ("Correction").TradWord())}");
                if (IsBusy)
                    OnCompleted(("Tâche terminée").TradWord());
            }
        }

        string Output()
        {
            return $"processus terminé sur {NbProcessed} / {NbTotal} ";
        }

        void CheckSpBasicFolder()
        {
            //Verifier la presence du dossier SP_BASIC -> creer le dossier SP_BASIC si il n'existe pas
            var spBasicPath = SolrozoHelper.GetSpBasicPath(ActcutManager.DetectedVersion);
            // A missing folder is created only in Fix mode; in Check mode, or when creation fails,
            // the check stops without copying files or counting progress.
            if (!Directory.Exists(spBasicPath))
            {
                OnLog(LogEventType.Warning, ("Le dossier SP_BASIC est introuvable : ") + spBasicPath, "");
                if (Mode == DataCheckerMode.Fix)
                {
                    try
                    {
                        Directory.CreateDirectory(spBasicPath);
                    }
                    catch (Exception ex)
                    {
                        OnLog(ex, "");
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            //copier les fichiers dans le dossier SP_BASIC
            LookIntoFiles(spBasicPath);

            // Both steps are counted after the files were handled, moving progress from 0/2 to
            // 2/2.
            NbProcessed++;
            OnProgressChanged(-1, Output(), null);
            OnLog(LogEventType.Information, "Verification du chemin de cutexecute dans chaque fichier", "");
            NbProcessed++;
            OnProgressChanged(-1, Output(), null);
        }

        void LookIntoFiles(string spBasicPath)
        {
            //creation de la liste des fichiers à copier
            var AllFiles = PlateNestingHelper.GetRessourceDirContent("Sp.Processes.Plm.DataChecker.PlateNesting.BasicPrepChamfer.");
            AllFiles.AddRange(PlateNestingHelper.GetRessourceDirContent("Sp.Processes.Plm.DataChecker.PlateNesting.BasicActCutCheck."));
            var cutExecuteDirName = "CutExecute";
            var actcut_dir = "";
            if (AllFiles?.Count > 0)
            {
                // Marks the Basic lines whose path gets rewritten, for example "Basic\" on
                // Windows; ReplaceContent matches it at the start of a trimmed line.
                var charSeparator = $"{"Basic"}{Path.DirectorySeparatorChar}";

                actcut_dir = SolrozoPathHelper.GetAppPath(ActcutManager.DetectedVersion);
                // The trailing backslash matters because ReplaceContent puts this folder in place
                // of the Basic marker and also tests CutExecute values against it as a prefix.
                if (!actcut_dir.EndsWith(@"\"))
                {
                    actcut_dir += @"\";
                }
                //boucle sur chaque fichier a copier
                foreach (var file in AllFiles)
                {
                    // For example, a resource named BasicPrepChamferPrefix followed by "file.bas"
                    // maps to spBasicPath\file.bas; any dots left in the rest of the name stay in
                    // the file name, so no subfolders are made.
                    var sp_basic_map_target_path = Path.Combine(spBasicPath, file.Replace(BasicPrepChamferPrefix, "").Replace(BasicActCutCheckPrefix, ""));//concatenation du chemin + le path du fichier dans SP_BASIC
                    if (!File.Exists(sp_basic_map_target_path))
                    {
                        // si le fichier n'existe pas, le creer
                        CopyFile(sp_basic_map_target_path, file);
                    }
                    else
                    {
                        OnLog(LogEventType.Information, $"{("Le fichier est déjà existant dans").TradWord()} : {sp_basic_map_target_path}", "");
                    }
                    // Runs for files that already existed as well as new copies, so existing files
                    // are checked too.
                    ReplaceContent(charSeparator, cutExecuteDirName, actcut_dir, sp_basic_map_target_path);
                }
            }
        }

        void CopyFile(string targetPath, string fileToMatch)
        {
            if (Mode == DataCheckerMode.Fix)
            {
                //creer le stream de la ressource interne directement récupérer depuis le .exe
                var EmbeddedResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileToMatch);
                // OpenOrCreate does not truncate, but this is reached only when the target file
                // was found missing.
                var FileStream = new FileStream(targetPath, FileMode.OpenOrCreate);
                EmbeddedResourceStream.CopyTo(FileStream);
                FileStream.Close();
                EmbeddedResourceStream.Close();
                OnWorking(("En attente de copie des fichiers").TradWord() + " -> " + targetPath);
            }
            else
            {
                OnLog(LogEventType.Warning, $"{("Le fichier doit être copié dans").TradWord()} : {targetPath}", "");
            }
            // Counted in both modes, so in Check mode the total is the number of files that would
            // be copied.
            sat_number_copied++;
        }

        /// <summary>
        /// Scans the file line by line, remembering a line that starts with fromText; only when the
        /// very next line starts with toText is its value checked against actcut_dir. In Fix mode
        /// every line goes to a sibling ".output" file that then replaces the original, while Check
        /// mode writes nothing. Exceptions are only logged, and one raised before the final copy
        /// leaves the original file as it was.
        /// </summary>
        void ReplaceContent(string fromText, string toText, string actcut_dir, string sp_basic_map_target_path)
        {
            try
            {
                var outputPath = sp_basic_map_target_path + ".output";
                var findDirectoryPath = false;

                using (var stream = ValvoNia.Base.Tools.Encoding.OpenStreamReaderWithEncoding(sp_basic_map_target_path))
                {
                    // The writer is null in Check mode, which is why each line is written through
                    // writer?.
                    using (var writer = Mode == DataCheckerMode.Fix ? new StreamWriter(outputPath, false, stream.CurrentEncoding) : default)
                    {
                        string line = null;
                        while (!stream.EndOfStream)
                        {
                            var readline = stream.ReadLine();

                            if (readline.TrimStart().StartsWith(fromText))
                            {
                                // A later Basic line overwrites this one, so only the last one
                                // directly before the CutExecute line counts.
                                line = readline;
                            }
                            else
                            {
                                if (line != null && readline.TrimStart().StartsWith(toText))
                                {
                                    // Example: for the line "CutExecute \"D:\Cut\run.exe\"", the
                                    // value after "CutExecute" loses its quotes and surrounding
                                    // spaces and becomes "D:\Cut\run.exe", which is then compared
                                    // with the software folder.
                                    var predTextValue = readline.TrimStart().Substring(readline.TrimStart().IndexOf(toText) + toText.Length);
                                    predTextValue = predTextValue.Replace("\"", string.Empty).Trim();
                                    if (!predTextValue.StartsWith(actcut_dir))
                                    {
                                        // The incompatible file is logged once, however many of
                                        // its lines differ.
                                        if (!findDirectoryPath)
                                        {
                                            OnLog(LogEventType.Information, "{0} {1}", $"{"Fichier incompatible"}".TradWord(), sp_basic_map_target_path);

                                            findDirectoryPath = true;
                                        }
                                        OnLog(LogEventType.Warning, $"{("BasicFolder actuel").TradWord()} : {predTextValue}", "");

                                        if (Mode == DataCheckerMode.Fix)
                                        {
                                            // The CutExecute line is replaced by the remembered
                                            // Basic line with fromText swapped for actcut_dir; for
                                            // example "Basic\run.bas" with actcut_dir "C:\App\"
                                            // gives "C:\App\run.bas", and any text equal to the
                                            // old value is then removed.
                                            readline = line.Replace(fromText, actcut_dir).Replace(predTextValue, string.Empty);
                                            OnLog(LogEventType.Detail, string.Format("{0} {1}", readline, "(Changement)"), "");
                                        }
                                    }
                                }
                                // Any line not starting with fromText ends the pairing, whether or
                                // not it was a CutExecute line.
                                line = null;
                            }
                            writer?.WriteLine(readline);
                        }
                    }
                    stream.Close();
                }
                if (Mode == DataCheckerMode.Fix)
                {
                    // The rewritten copy overwrites the original and the temporary file is
                    // deleted.
                    File.Copy(outputPath, sp_basic_map_target_path, true);
                    File.Delete(outputPath);
                }
            }
            catch (Exception ex)
            {
                OnLog(ex, "");
            }
        }
    }
}
