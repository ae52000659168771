/*
 * Imports plate offcut files found on disk into the offcut table when no stored row has the same
 * name. OnRun calls OffcutChecker, which compares each file name without extension against the
 * PLO_NAM values already in the database, keeps the unmatched files and sets NbTotal to their
 * count. In Apply mode each such file is read and turned into a new row, and all rows are saved
 * together after the loop; in any other mode the files are only logged. OnRun then writes NbTotal
 * and, in Apply mode, NbProcessed as warning lines.
 */
using Sp = Jalvavel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cn;
using NormeLin;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.PlateScrap;
using NormeLin.Base.Storage;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.Processes.Base;
using PlateOffcutDir = NormeLin.Plm.PlateOffcutDir;
using Directory = System.IO.Directory;

namespace Jalvavel.Processes.Plm.DataChecker.PlateNesting
{
    /// <summary>
    /// OnRun reads this attribute back through GetDescription and builds the start message from its
    /// category and display name.
    /// </summary>
    [ApplicationProcessDescription("Mise en tole", "Import chutes", true, true, null, null)]
    public class PlateOffcutImportChecker : DataCheckerProcess
    {
        public PlateOffcutImportChecker()
        {
        }

        public override string Name
        {
            get
            {
                return "Sp.Processes.Plm.DataChecker.PlateNesting.PlateOffcutImportChecker";
            }
        }

        public override string Text { get { return Traduction.TradWord("Import des chutes"); } }

        /// <summary>
        /// Writes at Warning level, so the two summary lines at the end of OnRun stand out in the
        /// log.
        /// </summary>
        private void OnLogChecker(string text)
        {
            OnLog(LogEventType.Warning, text);
        }

        // Display current/total in a formatted string
        private string GetProgressDisplay()
        {
            return $"{NbProcessed}/{NbTotal}";
        }

        /// <summary>
        /// Leaves NbTotal as the number of files to import and NbProcessed as the number handled;
        /// NbTotal is zeroed first so a missing directory reports zero pending updates.
        /// </summary>
        private void OffcutChecker()
        {
            OnLog(LogEventType.Information, " - {0} : {1}", Traduction.TradWord("Technical directory"), SolrozoPathHelper.GetMetOffcutsPath());

            NbTotal = 0;

            if (Directory.Exists(SolrozoPathHelper.GetMetOffcutsPath()))
            {
                PlateOffcut_Table dbOffcuts = PlateOffcut_Factory.GetAll();
                // Names are matched with the array's exact Contains, so a file whose name differs
                // from a stored PLO_NAM only in letter case still counts as new.
                string[] dbDprOffcuts = dbOffcuts.Select(row => row.PLO_NAM.ToString()).ToArray();

                string[] allDirList = SolrozoHelper.GetAllDprOffcutsFiles();
                List<string> updateList = new List<string>();

                // Each file is checked against the whole name array, so the cost grows with the
                // number of files times the number of stored offcuts.
                int i = 0;
                while (i < allDirList.Length)
                {
                    string file = allDirList[i];

                    if (!dbDprOffcuts.Contains(Path.GetFileNameWithoutExtension(file)))
                    {
                        updateList.Add(file);
                    }

                    i++;
                }

                this.NbTotal = updateList.Count;

                if (updateList.Count > 0)
                {
                    NbProcessed = 0;
                    if (Mode == DataCheckerMode.Apply)
                    {
                        PlateOffcut_Row nesPlate = null;
                        PlateOffcutDir.PlateOffcut_Table plateOffcutDir = PlateOffcutDir.PlateOffcut_Factory.GetEmpty();

                        Storage_Table storages = Storage_Factory.GetForCompany(CurrentCompany.ID);
                        // The second argument is true only when the company has at least one
                        // storage.
                        NestBar_Table offcutBars = NestBar_Factory.GetByNesId(-1, storages != null && storages.Count > 0, true);

                        using (SP_Database modifications = new SP_Database())
                        {
                            PlateScrap_Table plateScraps = PlateScrap_Factory.GetByCpyId(CurrentCompany.ID);

                            // dbOffcuts is registered with this database object before rows are
                            // appended, so the Save after the loop can persist them in one go.
                            modifications.Add(dbOffcuts);
                            Material_Cod_Table materialCod = Material_Cod_Factory.GetAll();

                            foreach (string file in updateList)
                            {
                                OnLog(LogEventType.Information, file);

                                try
                                {
                                    // Each file goes through the offcut directory table first;
                                    // that row is then converted into a new dbOffcuts row owned by
                                    // the current company.
                                    DprOffcutInfo plateOffcuts = SolrozoHelper.GetOffcutInfo(file, true, true);

                                    PlateOffcutDir.PlateOffcut_Row plateOffcut = PlateOffcutDir.PlateOffcut_Factory.AddOffcut(plateOffcutDir, plateOffcuts, plateScraps, true);
                                    nesPlate = new PlateOffcut_Row(dbOffcuts.GetTable());
                                    nesPlate.CPY_ID = CurrentCompany.ID;
                                    plateOffcut.ToPlateOffcutRow(nesPlate, offcutBars, materialCod, true, true, true);

                                    dbOffcuts.NewRow(nesPlate);

                                    // Counted only once the row has been added; a file that throws
                                    // earlier is not counted.
                                    NbProcessed = NbProcessed + 1;
                                }
                                catch (Exception ex)
                                {
                                    // A failing file is logged to both logs and skipped while the
                                    // loop goes on, so NbProcessed ends below NbTotal by the
                                    // number of failures; five new files with one unreadable give
                                    // 5 pending and 4 done.
                                    OnLog(LogEventType.Error, file);
                                    OnLog(LogEventType.Error, ex.Message);
                                    ValvoNia.Base.Log.WriteLog(ex, "");
                                }

                                // Progress is reported after failed files too, as processed over
                                // total.
                                OnProgressChanged(-1, GetProgressDisplay(), null);
                            }

                            // Reached even when some files failed, because per-file errors are
                            // caught, so the rows from the files that succeeded are still saved.
                            modifications.Save();
                        }
                    }
                    else
                    {
                        // Outside Apply mode nothing is read or written; every pending file is
                        // listed and counted, so NbProcessed ends equal to NbTotal.
                        foreach (string file in updateList)
                        {
                            OnLog(LogEventType.Information, file);
                            NbProcessed = NbProcessed + 1;
                            OnProgressChanged(-1, GetProgressDisplay(), null);
                        }
                    }
                }
            }
            else
            {
                // A missing offcut directory is logged as an error in both logs, and NbTotal stays
                // zero.
                this.OnLog(LogEventType.Error, "Méthode non trouvé.");
                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "Méthode non trouvé.");
            }
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute descr = ApplicationProcessTools.GetDescription(this.GetType());
            OnStarted($"{Traduction.TradWord(descr.Category)} - {Traduction.TradWord(descr.DisplayName)}");

            try
            {
                OnInitializing(Traduction.TradWord("Initialisation"));

                // An exception outside the per-file handling, such as while loading the tables or
                // saving, aborts the whole run.
                OffcutChecker();
            }
            catch (Exception e)
            {
                OnLog(e, "");
                OnAborted(e);
            }
            finally
            {
                {
                    // Runs after success or abort, so the summary is always logged; the done count
                    // appears only in Apply mode because no update is made otherwise.
                    OnProgressChanged(100, "", null);
                    OnLogChecker($" - {NbTotal} " + Traduction.TradWord("Mis à jour à effectuer"));
                    if (Mode == DataCheckerMode.Apply)
                        OnLogChecker($" - {NbProcessed} " + Traduction.TradWord("Mis à jour effectuées"));
                    if (IsBusy)
                        OnCompleted(Traduction.TradWord("Process exécuté avec succès."));
                }
            }
        }
    }
}
