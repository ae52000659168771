/*
 * Reads a two-dimensional time grid from the first sheet of an .xls, .xlsx or delimited .csv file
 * and fills the result's DicTimes with seconds, keyed by (row id, column id). OnRun does all the
 * work. It checks the arguments and opens the workbook according to the file extension. It then
 * scans every cell row by row: positive integers above the data become column ids, a positive
 * integer in column 0 becomes the current row id, and other positive numbers inside the header
 * span are read as hours. Any exception inside the run is logged and reported through OnAborted
 * instead of OnCompleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Base.Extensions;

using NormeLin;

using SmartXLS;
using ValvoNia.Base;
using ValvoNia.Base.Xls;
using System.Data.Common;
using System.Data.SqlClient;

using System.Windows.Forms;
using System.Diagnostics;
using ValvoNia.Base.Enums;
using static ValvoNia.Base.Variables;
namespace Jalvavel.Processes.Base
{
   public class AssemblyCategoryTimeImport : ApplicationProcess<AssemblyCategoryTimeImportArgs, AssemblyCategoryTimeImportResult>
    {
        #region Data
        /// <summary>
        /// Kept from OnRun so that the result is written into the caller's RunParam instance.
        /// </summary>
        private RunParam<AssemblyCategoryTimeImportArgs, AssemblyCategoryTimeImportResult> myParam;
        /// <summary>
        /// Only CancelProcess reads this, and it cancels the command only when it is not null.
        /// </summary>
        private DbCommand mySqlCommand;
        #endregion

        #region Constructors

        public override string Name => "AssemblyCategoryTimeImport";

        public override string Text => "Import de la table Temps en main d'oeuvre";

        public AssemblyCategoryTimeImport()
        {
        TradStatus = false;
        }
        #endregion
        #region Methods
        /// <summary>
        /// When Cancel is set, this logs a warning, cancels any pending command, raises OnCancelled
        /// and returns true so the caller can stop; otherwise it returns false and has no effect.
        /// </summary>
        private bool CancelProcess()
        {
            if (Cancel)
            {
                OnLog(LogEventType.Warning, Text + ": Process cancelled", "");
                if (mySqlCommand != null)
                {
                    OnLog(LogEventType.Information, "Sql command Cancelled", "");
                    mySqlCommand.Cancel();
                }
                OnCancelled("");
                return true;
            }
            return false;
        }

        private void InitProcess()
        {
            NbProcessed = 0;
        }
        #endregion
        #region Overrides of ApplicationProcess<AssemblyCategoryTimeImportArgs, AssemblyCategoryTimeImportResult>

        protected override void OnRun(RunParam<AssemblyCategoryTimeImportArgs, AssemblyCategoryTimeImportResult> param)
        {
            // This check sits outside the try, so missing Args reach the caller as an exception
            // rather than going through OnAborted.
            if (param.Args == null)
                throw new ArgumentNullException("Process : ScanMemberFormsArgs");
            myParam = param;
            List<Exception> vBradavanExceptions = null;
            OnStarted(Traduction.TradWord("Process Démarré... "));
            try
            {
                InitProcess();

                if(string.IsNullOrWhiteSpace(myParam.Args.XlsFilePath))
                {
                    throw new ArgumentNullException("Aucun fichier spécifié");
                }
                using (var vWkbk = new SpWorkBook())
                {
                    // The extension is upper-cased so that ".xlsx" and ".XLSX" both match; any
                    // other extension throws and ends in OnAborted.
                    string vExtension = Path.GetExtension(myParam.Args.XlsFilePath).ToUpper();
                    if (vExtension == ".XLS")
                    {
                        vWkbk.read(myParam.Args.XlsFilePath);
                    }
                    else if (vExtension == ".CSV")
                    {
                        // char.Parse accepts only a one-character string, so a longer or empty
                        // separator throws before the file is read.
                        vWkbk.CSVSeparator = char.Parse(myParam.Args.CSVSeparator);
                        vWkbk.readCSV(myParam.Args.XlsFilePath);
                    }
                    else if (vExtension == ".XLSX")
                    {
                        vWkbk.readXLSX(myParam.Args.XlsFilePath);
                    }
                    else
                        throw new Exception("Extension de fichier non valide");
                    if (vWkbk.NumSheets > 0)
                    {
                        HashSet<int> vHash = new HashSet<int>();
                        HashSet<int> vHashComponents = new HashSet<int>();
                        if (myParam.Result == null)
                            myParam.Result = new AssemblyCategoryTimeImportResult();

                        // DicTimes is replaced on every run, so values from an earlier run are
                        // never merged into it.
                        myParam.Result.DicTimes = new Dictionary<Tuple<int, int>, double>();

                        int vNbEmpty = 0;
                        int vCurrentComponent = 0;
                        int vFirstCol = 0;
                        bool vHeaderDone = false;
                        // Only the first sheet is scanned.
                        vWkbk.Sheet = 0;

                        for (int r = 0; r <= vWkbk.LastRow; r++)
                        {
                            for (int C = 0; C <= vWkbk.LastCol; C++)
                            {
                                bool vAdd = false;
                                string value = vWkbk.readText(r, C, "");
                                int vId = value.ToInt32();
                                // A positive integer in a column other than 0 counts as a header
                                // id only until the header is closed; after that it falls through
                                // to the time path, so a whole number such as "2" is still read as
                                // 2 hours.
                                if (vId > 0)
                                {
                                    vNbEmpty = 0;
                                    if (C == 0)
                                    {
                                        vHashComponents.Add(vId);
                                        vCurrentComponent = vId;
                                        // Closes the header once a row id follows at least one
                                        // header id, so integers further right are no longer taken
                                        // as column ids.
                                        vHeaderDone = vHash.Count > 0;
                                        vAdd = true;
                                    }
                                    else if (!vHeaderDone)
                                    {
                                        // The column of the first header id anchors the grid: a
                                        // cell in column C maps to the header id at offset C -
                                        // vFirstCol.
                                        if (vHash.Count == 0)
                                            vFirstCol = C;
                                        vHash.Add(vId);
                                        vAdd = true;
                                    }
                                }
                                if (!vAdd)
                                {
                                    if (vHash.Count > 0 && vHashComponents.Count > 0)
                                    {
                                        if (value.Count(c => c == ',') == 1 )
                                            value = value.Replace(",", ".");
                                    }
                                    double vTime = value.ToDouble();
                                    // A time is kept only if it is positive, a header and a row id
                                    // exist, and the column lies inside the header span. For
                                    // example, with header ids 10, 20 and 30 starting at column 1,
                                    // column 4 is outside the span.
                                    if ((vTime > 0) && vHash.Count > 0 && vHashComponents.Count > 0 && C >= vFirstCol && C - vFirstCol < vHash.Count)
                                    {
                                        vNbEmpty = 0;
                                        // Example: with vFirstCol = 1 and header ids 10, 20 and
                                        // 30, a cell in column 2 takes the id at offset 1 of
                                        // vHash's enumeration.
                                        int vIdComponent = vHash.ToList()[C - vFirstCol];
                                        // Hours become seconds: 1.5 becomes 5400. A later cell
                                        // with the same (row, column) pair overwrites the earlier
                                        // one.
                                        myParam.Result.DicTimes[Tuple.Create(vCurrentComponent, vIdComponent)] = vTime * 3600; // In second
                                        vHeaderDone = true;
                                    }
                                    else
                                    {
                                        vNbEmpty++;
                                        // After five cells in a row that give neither an id nor a
                                        // stored time, the rest of the current row is skipped and
                                        // the count restarts at zero.
                                        if (vNbEmpty >= 5)
                                        {
                                            vNbEmpty = 0;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (vBradavanExceptions != null && vBradavanExceptions.Count > 0)
                {
                    myParam.Result.Exceptions = new List<Exception>(vBradavanExceptions);
                }


                OnLog(LogEventType.Information, Text + ": Process terminated" + "", "");
                OnCompleted(Traduction.TradWord("Process exécuté avec succés"));
            }
            catch (Exception ex)
            {
                // Every failure after the Args check ends here, so OnCompleted is raised only when
                // the whole sheet has been parsed.
                OnLog(ex, "Une erreur est survenue dans le process" + Text + ".");
                OnAborted(ex);
            }
        }

        #endregion
    }
}
