/*
 * Copies the pallet result and part files for one MEF identifier into the pallet folders, then
 * passes the collected result paths and a part-to-group map to the application proxy. OnRun first
 * copies, for each bar name, every matching file from the MET result folder into the pallet result
 * folder. It then copies the part files for each group entry into the pallet part folder. Last, it
 * calls UpdateNestingPartsGroups with the two collections it built. A failure in that call is only
 * logged. Any earlier exception is logged and aborts the run, and OnCompleted is still raised
 * afterwards in both cases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;

using Core = ValvoNia;
using Directory = System.IO.Directory;

namespace Jalvavel.Processes.Plm.Palletizing
{
    /// <summary>
    /// Inputs are fixed at construction and OnRun only reads them, so each run works on the same
    /// bars and groups.
    /// </summary>
    public class PalletizingFileCreator : ApplicationProcess
    {
        private readonly int _mefId;
        private readonly List<string> _barList;
        /// <summary>
        /// Each key must hold at least two comma-separated items: the first is a file-name prefix
        /// and the second becomes the key sent to the proxy.
        /// </summary>
        private readonly Dictionary<string, string> _dicPartGuidGroup;

        public override string Name => "Palletizing file creator";
        public override string Text => "Création des fichiers xml pour palletisation.";

        public PalletizingFileCreator(int mefId, List<string> barList, Dictionary<string, string> dicPartGuidGroup)
        {
            _mefId = mefId;
            _barList = barList;
            _dicPartGuidGroup = dicPartGuidGroup;
        }
        protected override void OnRun(RunParam<object, object> param)
        {
            OnLog(Core.Base.Enums.LogEventType.Launch, $"{Text}", "");
            OnStarted(Traduction.TradWord("Lancement"));
            try
            {
                OnInitializing(Traduction.TradWord("Initialisation"));

                // Maps the second item of each group key to its group value; Add throws on a
                // duplicate second item, which aborts the whole run.
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                string currentDirectory = global::Jalvavel.Solrozo.Base.Helpers.Palletizing.GetPalletResulPath(_mefId);
                List<string> pathList = new List<string>();

                if (!Directory.Exists(currentDirectory))
                {
                    Directory.CreateDirectory(currentDirectory);
                }

                if (Directory.Exists(currentDirectory))
                {
                    // For bar "B12", every "B12--*" file is copied with overwrite and
                    // "B12-_Att.act" is registered in the pallet result folder, whether or not
                    // such a file was copied.
                    foreach (string bar in _barList)
                    {
                        foreach (string file in Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), bar + "--*"))
                        {
                            File.Copy(file, Path.Combine(currentDirectory, Path.GetFileName(file)), true);
                        }

                        pathList.Add(Path.Combine(currentDirectory, bar + "-_Att.act"));
                    }

                    string dirPath = SolrozoPathHelper.GetMetPartsPath(_mefId);
                    // For MEF 42, a parts path ending in "42" makes the destination gain a "42"
                    // subfolder, so that level is kept.
                    bool isFromtMef = dirPath.EndsWith($"{_mefId}");//Si on est avec des logos, les fichiers sont déjà placés dans un dossier avec le numero de mef

                    currentDirectory = global::Jalvavel.Solrozo.Base.Helpers.Palletizing.GetPalletPartPath(_mefId);
                    if (!Directory.Exists(currentDirectory))
                    {
                        Directory.CreateDirectory(currentDirectory);
                    }

                    //Logo files are placed in a directory with the number of the logo: one more level of directory
                    if (isFromtMef)
                    {
                        currentDirectory = Path.Combine(currentDirectory, $"{_mefId}");
                        if (!Directory.Exists(currentDirectory))
                        {
                            Directory.CreateDirectory(currentDirectory);
                        }
                    }

                    foreach (KeyValuePair<string, string> keyValuePair in _dicPartGuidGroup)
                    {
                        string[] keyList = keyValuePair.Key.Split(',');
                        // A key with no comma throws IndexOutOfRange on keyList[1] only after its
                        // files were copied, and the outer catch aborts.
                        foreach (string file in Directory.GetFiles(dirPath, keyList[0] + "--*"))
                        {
                            File.Copy(file, Path.Combine(currentDirectory, Path.GetFileName(file)), true);
                        }

                        dictionary.Add(keyList[1], keyValuePair.Value);
                    }
                }

                // Kept in its own try so a proxy failure is logged without calling OnAborted,
                // while file-copy errors above do abort.
                try
                {
                    using (AgiApplicationProxy proxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance()))
                    {
                        proxy.Obj.UpdateNestingPartsGroups(pathList, dictionary);
                    }
                }
                catch (Exception err)
                {
                    OnLog(err, $"Impossible de charger les fichiers de palettisation, voir le '{Text}'. POUR INFO - ");
                }
            }
            catch (Exception exception)
            {
                OnLog(exception, $"Impossible de charger les fichiers de palettisation, voir le '{Text}'. POUR INFO - ");
                OnAborted(exception);
            }
            finally
            {
                // Runs after OnAborted too, so listeners get a completion event on every path.
                OnCompleted(Traduction.TradWord("Réussi"));
            }
        }
    }
}
