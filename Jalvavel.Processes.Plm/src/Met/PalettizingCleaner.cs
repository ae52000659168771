/*
 * Resets palletizing data for one cell and a set of CN file patterns, but only when the
 * palletization module is present. The constructor stores a cell number and a semicolon-separated
 * list, and OnRun uses both. It deletes the cell's subfolder under one path, then deletes matching
 * CN files under another path. The combined success is put in param.Result.
 */
using System;
using System.IO;

using ValvoNia.Base.Module;
using Jalvavel.Processes.Base;
using NormeLin.Plm;
using Jalvavel.Solrozo.Base.Helpers;

namespace Jalvavel.Processes.Plm.Met
{
    partial class PalettizingCleaner : ApplicationProcess, IDisposable
    {
        public override string Name
        {
            get { return "PalettizingCleaner"; }
        }

        public override string Text
        {
            get
            {
                return "Reset Palettizing Process";
            }
        }

        /// <summary>
        /// A value of -1, or any negative value, skips the folder deletion; the result then stays
        /// false.
        /// </summary>
        private int cellInMef = -1;
        private string bonList;

        public PalettizingCleaner(int mefId, string nesBonList)
            : base()
        {
            cellInMef = mefId;
            bonList = nesBonList;

        }

        protected override void OnRun(RunParam<object, object> param)
        {
            if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.Palletization))
            {
                bool result = false;
                if (cellInMef >= 0)
                {
                    result = deleteExeFolder(global::Jalvavel.Solrozo.Base.Helpers.Palletizing.GetPcydaTiaotPath(), cellInMef.ToString());
                }

                if (!String.IsNullOrEmpty(bonList))
                {
                    // Empty entries, as in "1;;2", are skipped, so no entry gives the
                    // pattern "*.CN", which would match every CN file in the folder.
                    string[] splitBonList = bonList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int j = 0; j < splitBonList.Length; j++)
                    {
                        string cellNum = splitBonList[j];
                        // Because of &=, one failed entry makes the result false; it never resets
                        // it to true. An empty list leaves the result from the folder deletion
                        // alone.
                        result &= clearCNFiles       (global::Jalvavel.Solrozo.Base.Helpers.Palletizing.GetMetPalettisingCNPath(), cellNum);
                    }
                }
                // If the module is missing, param.Result is not set.
                param.Result = result;
            }          
        }

        /// <summary>
        /// A missing subfolder counts as success; an existing one is deleted recursively. Errors
        /// are logged and return false.
        /// </summary>
        bool deleteExeFolder(string PalettizingExePath, string cellNr)
        {
            try
            {
                var cellSubFolder = Path.Combine(PalettizingExePath, cellNr);
                if (Directory.Exists(cellSubFolder))
                {
                    Directory.Delete(cellSubFolder, true);
                }
            }
            catch (Exception ex)
            {
                base.OnLog(ex, "Error in Deleting Pallet Folder");
                return false;
            }

            return true;
        }

        bool clearCNFiles(string curPPPath, string cell)
        {
            try
            {
                // A missing folder returns false without logging.
                if (!Directory.Exists(curPPPath))
                {
                    return false;
                }

                // Entry "12" becomes "12*.CN", "120000" becomes "120000*", and "12*" is used as
                // given.
                string filename = cell;
                if (!filename.EndsWith("*"))
                {
                    if (!filename.Contains("0000"))
                    {
                        filename += "*.CN";
                    }
                    else
                    {
                        filename += "*";
                    }
                }
                // Matching is not recursive, so only files directly in curPPPath are deleted.
                var files = Directory.GetFiles(curPPPath, filename);

                for (int i = 0; i < files.Length; i++)
                {
                    System.IO.File.Delete(files[i]);
                }
            }
            catch (Exception ex)
            {
                base.OnLog(ex, "Error in Deleting Pallet CN Folder");
                return false;
            }

            return true;
        }
    }
}
