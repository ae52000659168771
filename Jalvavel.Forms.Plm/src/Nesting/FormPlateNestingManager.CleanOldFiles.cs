/*
 * Clears temporary and report files from the offcut, nesting-report and plate-nesting report
 * folders, and returns an offcut that was removed from a nesting to the stock offcut table. It
 * also provides helpers that remove a nesting's detail rows and find the index of a surviving
 * parent part. The sheet accessors enqueue a CommandsR entry on DataLock and then read or activate
 * the PlateNestings list, so sheet positions are their shared state. File cleanup is static and
 * uses only path helpers and configuration.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa.Graphics;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Tool;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestdet_Ws_Tool;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.StockView;
using NormeLin.Plm.WsPlateGap;
using Jalvavel.Forms.Plm.Plan;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm;
using TeldaRia;
using Timer = System.Windows.Forms.Timer;
using Directory = System.IO.Directory;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Manages the plate nesting for individual materials. This allows to load old
    /// nestings, to load production orders and to continue to work with the lines.
    /// </summary>
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        

        
        
        /// <summary>
        /// Deletes, from the met-offcuts folder, every file whose name starts with one of the given
        /// entries. One fresh Guid tags each log line of the run so its begin, per-file and timing
        /// lines can be matched. The search uses the two-argument Directory.GetFiles, which looks
        /// only at the top folder and not at subfolders. A failed delete is logged and the loop
        /// goes on with the next file. An empty list only writes the begin and end lines.
        /// </summary>
        private static void CleanOldFiles(List<string> bradavan)
        {
            Guid guid = Guid.NewGuid();

            Log.WriteLog(LogEventType.Debug, string.Format("Begin delete of {0}", guid));

            // The stopwatch covers the whole loop. Elapsed is read while it is still running, so
            // the logged time includes every file deleted above.
            var sw = new Stopwatch();
            sw.Start();

            foreach (var itm in bradavan)
            {
                // Each entry is used as a prefix. For example, "ABC" becomes "ABC*", which matches
                // "ABC_tg.nc" and "ABC.txt" but not "XABC.txt".
                var name = itm + "*";

                Log.WriteLog(LogEventType.Debug, string.Format("Begin delete file {0, 0} - {1, 1}", name, guid));

                // The same folder is fetched on each pass, so every entry searches one location.
                var path = SolrozoPathHelper.GetMetOffcutsPath();

                var files = Directory.GetFiles(path, name);

                for (var i = 0; i < files.Length; i++)
                {
                    var file = files[i];

                    Log.WriteLog(LogEventType.Debug, String.Format(@"Eliminati i file {0, 0} - {1, 1}", file,guid));

                    // The failure message is logged when TryDeleteFile returns false.
                    if (!SolrozoHelper.TryDeleteFile(file))
                    {
                        Log.WriteLog(LogEventType.Debug, @"Fallito eliminazione file " + file);
                    }
                }
            }

            Log.WriteLog(LogEventType.Debug,
                String.Format(@"Delete of {0} in {1} ms", guid, sw.Elapsed.TotalMilliseconds));

            sw.Stop();
        }
        
        
        /// <summary>
        /// Runs the full cleanup in a fixed order. First come the forced deletes listed by
        /// FileCleanCollection, then the suffix patterns, then the report folders, then the
        /// offline-machine PNGs. The forced deletes call File.Delete with no try, so an exception
        /// there stops every later step. The CleanOldFilesDir calls log their own per-file errors.
        /// A missing folder still throws out of them.
        /// </summary>
        private static void CleanOldFiles()
        {
            var filedel = new FileCleanCollection();
            foreach(var file in filedel.GetFilesTodelete())
            {
                Log.WriteLog(LogEventType.Debug, "Eliminazione Forzata Di:" + file);
                File.Delete(file);
            }

            // Each pattern is run against both the offcut and the nesting-report folders,
            // recursively by default. The 7 patterns therefore give 14 folder scans.
            var bradavanSuffix = new[] { @"*_tg.*", "*_wm.*", "*.nc", "*_wm_bak*", "*.rpt", "*.tqd", "*-ref_*" };
            foreach (var suffix in bradavanSuffix)
            {
                CleanOldFilesDir(SolrozoPathHelper.GetMetOffcutsPath(), suffix);
                CleanOldFilesDir(SolrozoPathHelper.GetNestingReportPath(), suffix);
            }

            // Only the top folder is scanned for plate-nesting .xlsx files, because recurse is
            // false. The .pdf scan of the same folder on the next line also goes into subfolders.
            CleanOldFilesDir(AppResourcesReport.GetReportPathPlateNesting(), @"*.xlsx",
                false);
            CleanOldFilesDir(AppResourcesReport.GetReportPathPlateNesting(), @"*.pdf");
            CleanOldFilesDir(AppResourcesReport.GetReportPath(), @"*.pdf");
            CleanOldFilesDir(AppResourcesReport.GetReportPath(), @"*.xlsx");

            CleanOldFilesDir(SolrozoPathHelper.GetNestingReportPath(), @"*.png");

            CleanOldFilesDir(SolrozoPathHelper.GetMetOffcutsPath(), @"*.txt");

            // The offline report folder is built by adding "\PlateNesting" to the configured
            // machine path. Only its PNG files are removed, and its subfolders are included.
            var folder = AppService.ConfigService.ReportOfflineMachine + @"\PlateNesting";

            CleanOldFilesDir(folder, @"*.png");

            
            
        }
        /// <summary>
        /// Removes the old temporary files
        /// </summary>
        private static void CleanOldFilesDir(string path, string suffix, bool recurse = true)
        {
            // Chooses how deep GetFiles searches. The default is true, so every subfolder is
            // included unless the caller passes false.
            SearchOption searchOption;
            if (recurse)
            {
                searchOption = SearchOption.AllDirectories;
            }
            else
            {
                searchOption = SearchOption.TopDirectoryOnly;
            }

            // Only the per-file work is inside the try below. A missing or unreadable folder makes
            // GetFiles throw out of this method before any file is touched.
            var files= Directory.GetFiles(path, suffix, searchOption);
            foreach (var file in files)
            {
                try
                {
                    // A file is deleted only when neither its System nor its Hidden bit is set.
                    // For example, Archive|Hidden AND (System|Hidden) gives Hidden, which is not
                    // zero, so the file is kept. Archive alone gives 0, so that file is deleted.
                    if ((File.GetAttributes(file) &
                         (FileAttributes.System | FileAttributes.Hidden)) == 0) File.Delete(file);
                }
                catch (Exception ex)
                {
                    // A locked or read-only file is logged with the exception text, and the loop
                    // moves on to the next file.
                    Log.WriteLog(LogEventType.Error, "errore eliminazione  " + file + " " + ex.Message);
                }
            }
        }
        
         /// <summary>
        /// Return offcut to offcut list
        /// </summary>
        /// <param name="removebar"></param>
        public virtual void ReturnOffcutToOffcutList(Nestdet_Row removebar)
        {
            // Rows that are not offcuts are ignored, and so is an offcut whose NED_ID has no match
            // in the current plate nesting.
            if (removebar.IsOffcut)
            {
               var offcut = FormPlateNesting.Manager.PlateNesting.GetOffcut(removebar.NED_ID.ToString());
                if (offcut != null)
                {
                    // The new row is built from the nesting's StockOffcut table. Its sizes,
                    // quantity, thickness and material come from the found offcut, and the
                    // facility becomes PFC_MOD through ToInt32. The current time and user name are
                    // stamped, and the remaining fields are reset to fixed values.
                    var row = FormPlateNesting.Manager.PlateNesting.StockOffcut;

                    var r = new PlateOffcut_Row(row.NewRow())
                    {
                        PFC_DX = offcut.Width, PFC_DY = offcut.Length, PFC_QTA = offcut.Quantity,
                        PFC_LAST_U_D = DateTime.Now, PFC_PAS = offcut.Thickness,
                        MAT_COD = offcut.MaterialCode, PFC_FLAG = 0, PFC_LAST_U_N = BaseApp.Config.UserName,
                        PFC_MOD = FormPlateNesting.Manager.PlateNesting.Facility.ToInt32(), 
                        PFC_UNI = 1,
                        PFC_LAV = 0, PFC_ATT = 0, PFC_LGH = 0.0, ADR_COD = null
                    };
                    // The row is added to the table first and then persisted through AcceptAll. If
                    // persisting fails, the user sees a message box and the error is logged with
                    // its stack trace. The added row is still in the table in that case.
                    row.Add(r);
                    try
                    {
                        Data.DataAccess.AcceptAll(row);
                        Log.WriteLog(LogEventType.Verbose,
                            string.Format("In plate nesting manager, returned offcut for material " +
                                          "{0}, in bar {1}, length {2:0.00} mm and width {3:0.00} mm, for this stock material {4} - {5} : ",
                                          FormPlateNesting.Manager.PlateNesting.MaterialData.Code
                                          , removebar.NED_ID, r.PFC_DY, r.PFC_DX, FormPlateNesting.Manager.PlateNesting.MaterialData.Code,
                                          FormPlateNesting.Manager.PlateNesting.MaterialData.Name));
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(" " + e.Message +
                                        " opzioni macchina invalide");
                        Log.WriteLog(LogEventType.Error, "options machine null" +
                                                         "" + e.Message + " " + e.StackTrace);
                    }
                 }
            }
        }
        
        
        /// <summary>
        /// An offcut is returned only for a node that is not flagged as deleted. Deleted nodes are
        /// skipped.
        /// </summary>
        private void OptimizeAlreadyCuttedPart(Nestdet_Row node)
        {
            if (!node.IsDelete)
                ReturnOffcutToOffcutList(node);
        }
        
                        
        /// <summary>
        /// Aggiorna Tutto?
        /// </summary>
        /// <param name="model2delete"></param>
        /// <returns></returns>
        private bool _PlateNestingUpdateAll(PlateNesting model2delete)
        {
            // Removes the nesting's detail rows through Function and then drops the same rows from
            // the nesting's stock list. The stock-list removal runs whatever Function returns, and
            // the result only reports the Function removal.
            var nd = this.GetNestDetListFrom(model2delete, false);
            var isRemoved = this.Function.RemoveNestsBarPart(nd);
            this.GetStockListFrom(model2delete).RemoveItemList(nd);
            return isRemoved;
        }



        /// <summary>
        /// Starts from SolrozoConfiguration.MinNestIndex. For each detail row whose id is in the
        /// delete list, it climbs the parent chain past every parent that is also being deleted and
        /// takes the index of the first one that survives. If the chain runs out, the index stays
        /// as it was. Each match overwrites the last one, so the last matching row in list order
        /// decides the result. Example: part P3 is deleted, its parent P2 is deleted, and P2's
        /// parent P1 has index 5, so the result is 5.
        /// </summary>
        private int GetIndexOfPartfrom(PlateNesting n,
            List<string> idPartListToBeDeleted)
        {
            
          
                var index = SolrozoConfiguration.MinNestIndex;
                var removebarlist = FormPlateNesting.Manager.GetNestDetListFrom(n, false);
                removebarlist.ForEach(e =>
                {
                    
            
                        if (idPartListToBeDeleted.Contains(e.GetId()))
                        {
                            
                            // The parent list is reloaded for each matching row, so the climb
                            // always uses the current nesting.
                            var parentList = this.GetNestParentListFrom(n,false);
                            var current = e;
                            while (current != null)
                            {
                                
                                // This inner loop does the climbing. It stops at the first parent
                                // not marked for deletion, or at null when the top of the chain is
                                // reached.
                                while (current!=null && idPartListToBeDeleted.Contains(current.GetId()))
                                {
                                     current = current.GetNestParent(this.GetParentList(parentList));
                                }

                                if (current != null)
                                {
                                    index = current.GetIndex();
                                }

                                Log.WriteLog(LogEventType.Verbose,
                                    string.Format("In plate nesting manager, retrive id {0} for index {1}",
                                        index
                                        , n.Index));

                                // The break ends the outer while after a single pass. The outer
                                // loop only guards the case where the starting row is null.
                                break;
                            }

                        }
                });
                
          

            return index;
        }


        
        
        #region override


        public virtual bool Init()
        {
            return true;
        }
        /// <summary>
        /// ActiveNestingSheet method
        /// </summary>
        /// <param name="i">i</param>
        /// <returns>Return the value ActiveNestingSheet</returns>
        public override FormPlateNesting ActiveNestingSheet(int i)
        {
            // Each accessor first enqueues its own CommandsR entry on DataLock and only then reads
            // the sheet list.
            DataLock.EnqueueR(CommandsR.GetActiveNestingSheet);
            // An index at or beyond Count returns null. A valid index activates that sheet before
            // returning it.
            if (PlateNestings.Count > i)
            {
                PlateNestings[i].Activate();
                return PlateNestings[i];
            }
            return null;
        }
        /// <summary>
        /// DataAccessSaveAll method
        /// </summary>
        public virtual void DataAccessSaveAll()
        {
            DataLock.EnqueueR(CommandsR.GetDataAccessSaveAll);
            Log.WriteLog(LogEventType.Verbose, "Saved in plate nesting manager all changes");            
        }


        /// <summary>
        /// GetActiveNestingSheetIndex method
        /// </summary>
        /// <returns>Return the value GetActiveNestingSheetIndex</returns>
        public override int GetActiveNestingSheetIndex()
        {
            // Returns the position of the first sheet that reports itself active. The result is -1
            // when no sheet is active or the list is empty.
            DataLock.EnqueueR(CommandsR.GetGetActiveNestingSheetIndex);
            int index = 0;
            foreach (FormPlateNesting pn in PlateNestings)
            {
                if (pn.IsActiveSheet())
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        /// <summary>
        /// GetPlateNestingOfIndex method
        /// </summary>
        /// <param name="i">i</param>
        /// <returns>Return the value GetPlateNestingOfIndex</returns>
        public virtual PlateNesting GetPlateNestingOfIndex(int i)
        {
            DataLock.EnqueueR(CommandsR.GetGetPlateNestingOfIndex);
            if (PlateNestings.Count > i)
            {
                return PlateNestings[i].PlateNesting;
            }
            return null;
        }
        
        /// <summary>
        /// HasLoadedPlateNesting method
        /// </summary>
        /// <param name="plateNestingCode">plateNestingCode</param>
        /// <returns>Return the value HasLoadedPlateNesting</returns>
        public bool HasLoadedPlateNesting(string plateNestingCode)
        {
            DataLock.EnqueueR(CommandsR.GetHasLoadedPlateNesting);
            
            Log.WriteLog(LogEventType.Debug, String.Format("HasLoadedPlateNesting {0}", plateNestingCode));
            // Matches the code against each loaded nesting's material name with string.Equals,
            // which is an ordinal, case-sensitive comparison.
            return PlateNestings.Any(nesting => nesting.PlateNesting.MaterialData.Name.Equals(plateNestingCode));
        }

        /// <summary>
        /// HasLoadedStockedMaterial method
        /// </summary>
        /// <param name="m">m</param>
        /// <returns>Return the value HasLoadedStockedMaterial</returns>
        public bool HasLoadedStockedMaterial(MaterialData m)
        {
            DataLock.EnqueueR(CommandsR.GetHasLoadedStockedMaterial);
            
            Log.WriteLog(LogEventType.Debug, String.Format("HasLoadedStockedMaterial {0}, {1}", m.Code, m.Name));
            
            // A material whose Index equals MinNestIndex is never reported as loaded. Because of
            // the short-circuit, the list is not even scanned in that case.
            return m.Index != SolrozoConfiguration.MinNestIndex
                   && PlateNestings.Any(nesting => nesting.PlateNesting.MaterialData.Name.Equals(m.Name));
        }

        /// <summary>
        /// NewPlateNestingFromFile method
        /// </summary>
        /// <param name="fileName">fileName</param>
        /// <returns>Return the value NewPlateNestingFromFile</returns>
        public virtual FormPlateNesting NewPlateNestingFromFile(string fileName)
        {
            DataLock.EnqueueR(CommandsR.GetNewPlateNestingFromFile);
            return null;
        }

        /// <summary>
        /// NewPlateNestingFromId method
        /// </summary>
        /// <param name="plateNestingCode">plateNestingCode</param>
        /// <param name="m">m</param>
        /// <param name="takeIndexFrom">takeIndexFrom</param>
        /// <returns>Return the value NewPlateNestingFromId</returns>
        public virtual FormPlateNesting NewPlateNestingFromId(string plateNestingCode, MaterialData m,
            bool takeIndexFrom)
        {
            DataLock.EnqueueR(CommandsR.GetNewPlateNestingFromId);
            return null;
        }

        /// <summary>
        /// NewV2PlateNestingFromId method
        /// </summary>
        /// <param name="plateNestingCode">plateNestingCode</param>
        /// <param name="m">m</param>
        /// <param name="takeIndexFrom">takeIndexFrom</param>
        /// <returns>Return the value NewV2PlateNestingFromId</returns>
        public virtual FormPlateNesting NewV2PlateNestingFromId(string plateNestingCode, MaterialData m,
            bool takeIndexFrom)
        {
            DataLock.EnqueueR(CommandsR.GetNewV2PlateNestingFromId);
            return null;
        }

        /// <summary>
        /// NewPlateNestingFromId method
        /// </summary>
        /// <param name="planlist">planlist</param>
        /// <param name="aticreate">aticreate</param>
        /// <returns>Return the value NewPlateNestingFromId</returns>
        public virtual List<FormPlateNesting> NewPlateNestingFromId(List<long> planlist,
            out List<string> aticreate)
        {
            DataLock.EnqueueR(CommandsR.GetNewPlateNestingFromId);
            aticreate = new List<string>();
            return null;
        }
        /// <summary>
        /// NewV2PlateNestingFromId method
        /// </summary>
        /// <param name="planlist">planlist</param>
        /// <param name="aticreate">aticreate</param>
        /// <returns>Return the value NewV2PlateNestingFromId</returns>
        public virtual List<FormPlateNesting> NewV2PlateNestingFromId(List<long> planlist,
            out List<string> aticreate)
        {
            DataLock.EnqueueR(CommandsR.GetNewV2PlateNestingFromId);
            aticreate = new List<string>();
            return null;
        }
        /// <summary>
        /// PlateNestingDeleteAll method
        /// </summary>
        /// <param name="model2delete">model2delete</param>
        /// <returns>Return the value PlateNestingDeleteAll</returns>
        public bool _PlateNestingDeleteAll(PlateNesting model2delete)
        {
            // Deleting a whole nesting goes through the same path as a full update: detail rows
            // are removed through Function and dropped from the stock list.
            return _PlateNestingUpdateAll(model2delete);
        }

        /// <summary>
        /// PlateNestingUpdate method
        /// </summary>
        /// <param name="model2update">model2update</param>
        /// <param name="id">id</param>
        /// <returns>Return the value PlateNestingUpdate</returns>
        public bool _PlateNestingById(PlateNesting model2update, int id)
        {
            return _PlateNestingUpdateById(model2update, id);
        }        
        
        /// <summary>
        /// PlateNestingUpdate method
        /// </summary>
        /// <param name="model2update">model2update</param>
        /// <param name="index">index</param>
        /// <returns>Return the value PlateNestingUpdate</returns>
        public bool _PlateNestingByIndex(PlateNesting model2update, int index)
        {
            return _PlateNestingUpdateByIndex(model2update, index);
        }

        public bool _PlateNestingUpdateById(PlateNesting model2update, int id)
        {
            var nd = this.GetNestDetListFrom(model2update, false);
          
            return true;
        }
        
        public bool _PlateNestingUpdateByIndex(PlateNesting model2update, int index)
        {
            var nd = this.GetNestDetListFrom(model2update, false);
          
            return true;
        }


        /// <summary>
        /// OptimizePlateNestingByIndex method
        /// </summary>
        /// <param name="model2optimize">model2optimize</param>
        /// <param name="index">index</param>
        /// <param name="view">view</param>
        /// <returns>Return the value OptimizePlateNestingByIndex</returns>
        public bool OptimizePlateNestingByIndex(PlateNesting model2optimize, int index, PlateNestingViewType view)
        {
            // Both branches build the same schematic file path from the part thickness and the
            // facility converted to CutMachineFacility. The view type therefore does not change
            // which file is used.
            var filePath = string.Empty;
            switch (view)
            {
                case PlateNestingViewType.Machining:
                case PlateNestingViewType.Header:
                    filePath = SolrozoPathHelper.GetSchematicFile(model2optimize.PartThickness,model2optimize.Facility.ToEnumType<CutMachineFacility>());
                    break;
                default:
                    filePath =
                        SolrozoPathHelper.GetSchematicFile(model2optimize.PartThickness,
                            model2optimize.Facility.ToEnumType<CutMachineFacility>());
                    break;
            }
            // The command is logged with the file path in quotes so that paths containing spaces
            // stay one argument. It is then shown in the input query window, and the method
            // returns false in every case.
            Logging.Engine(LogEventType.Launch, "Schematic.exe " + "\"" + filePath + "\"");
            var currentRow = BaseApp.InputQueryWindow(
                "--Schematic.exe " + "\"" + filePath + "\"" + "--Documentazione comando da questo esempio--");
            return false;
        }
        /// <summary>
        /// CheckControlClient method
        /// </summary>
        /// <param name="model2checktype">model2checktype</param>
        /// <param name="modelList2Check">modelList2Check</param>
        public virtual void CheckControlClient(PlateNestingCheckType model2checktype,
            List<PlateNesting> modelList2Check)
        {                        
        }

        /// <summary>
        /// GetLastNestingId method
        /// </summary>
        /// <returns>Return the value GetLastNestingId</returns>
        public virtual int GetLastNestingId()
        {
            // Convert.ToInt32 turns the value from Function into an int. A null value gives 0,
            // while a non-numeric or out-of-range value throws.
            var retValue = Function.GetLastNestingId();
            return Convert.ToInt32(retValue);
        }

        /// <summary>
        /// SaveStockNestToTemporaryOffcut method
        /// </summary>
        /// <param name="plate">plate</param>
        /// <param name="curritem">curritem</param>
        public virtual void SaveStockNestToTemporaryOffcut(PlateNesting plate, NestItem_Row curritem)
        {
            
        }

        /// <summary>
        /// SetNestingPressuresOptimize method
        /// </summary>
        /// <param name="pn">pn</param>
        /// <param name="forced">forced</param>
        public void SetNestingPressuresOptimize(PlateNesting pn, bool forced)
        {
            DataLock.EnqueueR(CommandsR.GetSetNestingPressuresOptimize);

            // Enqueues the command and then applies SetNestingPressures to the given nesting. The
            // forced flag takes no part in this path.
            SetNestingPressures(pn);
        }

        /// <summary>
        /// Opens the report from the progression of the nesting.
        /// </summary>
        public override void OpenPlateNestingReport(PlateNesting plateNestingSelected)
        {
            // The plate manager's nesting form is cleared before the progression report viewer
            // opens the chosen nesting.
            this.GetPlateManager().ClearFormPlateNesting();
            FormReportNestingPlateProgressionViewer.OpenReport(plateNestingSelected);
        }

        /// <summary>
        /// GetBarFromOptimizerView method
        /// </summary>
        /// <param name="pn">pn</param>
        /// <param name="idBar">idBar</param>
        /// <returns>Return the value GetBarFromOptimizerView</returns>
        public OptimizeCutting GetBarFromOptimizerView(PlateNesting pn, int idBar)
        {
            // Returns the first optimize-cutting entry whose bar row has BAR_ID equal to idBar. If
            // no entry matches, it returns the default value.
            return this.GetOptimizeCuttingFrom(pn).FirstOrDefault(e => e.NestBarRow.BAR_ID == idBar);
        }
        #endregion
    }
}
