/*
 * Turns a spreadsheet or CSV list of parts into a saved selection and a rewritten CAM text.
 * InitExcelSheet opens the workbook, converting CSV and OpenDocument input through an OLE DB read
 * into a generated CSV. ReadStep1 loads one SelectionElement per usable row and resolves its
 * database IDs. ReadStep2 then saves a Selection row with one Select_Part row per element, exports
 * a CAM from the last saved selection, and rewrites every piece header with spreadsheet values
 * into InpCamResult. Call order is constructor, ImportOpt, optional BgwProc, InitExcelSheet,
 * ReadStep1, ReadStep2, then CloseExcelSheet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using SmartXLS;
using LPCAD.CydaRo;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using ValvoNia.Cad.Cam;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Select_Part;
using NormeLin.Plm.Selection;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Interfaces.CydaRo.Import;

namespace Jalvavel.Interfaces.CydaRo.FileXLS
{
    /// <summary>
    /// Holds the workbook, the element list and the progress counters shared by every step, so one
    /// instance serves one import run.
    /// </summary>
    internal class File
    {
        #region Variables

        /// <summary>
        /// Path of the input file, fixed by the constructor and used by InitExcelSheet and the
        /// conversion helpers.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Mapping of spreadsheet columns and start row; it must be assigned through ImportOpt
        /// before ReadStep1, which reads XlsStart from it, and UpdateCAM reads the optional column
        /// fields from it.
        /// </summary>
        private ImportOptions options;
        /// <summary>
        /// Set by InitExcelSheet and read by ReadStep1 and UpdateCAM; it stays null when opening
        /// failed.
        /// </summary>
        private SpWorkBook workBook;
        /// <summary>
        /// Concatenated text of the piece entities rewritten by UpdateCAM; it is assigned only when
        /// UpdateCAM succeeds.
        /// </summary>
        private string inpCamResult;

        // Xls2Csv
        private string newFileName;

        // BackGroundWorker
        private BackGroundWorkerForm bgwProc;
        /// <summary>
        /// Divisor for progress percentages; 0 means indeterminate progress, and StepIt then
        /// reports nothing.
        /// </summary>
        private int totalElementInList;
        /// <summary>
        /// Number of StepIt calls since the last ResetPercent.
        /// </summary>
        private int curStep;

        // Result
        private List<SelectionElement> bradavanSelElem = new List<SelectionElement>();
        /// <summary>
        /// Reset to 0 and counted in SetIdForElements; it counts the elements whose component and
        /// piece names were found in the database.
        /// </summary>
        private int numOfPartConverted;
        /// <summary>
        /// Counts elements that had no database match; it is only incremented, in SetIdForElements.
        /// </summary>
        private int numOfPartExcluded;

        #endregion

        #region Properties

        /// <summary>
        /// Optional progress form; every progress and log helper below does nothing while it is
        /// null.
        /// </summary>
        public BackGroundWorkerForm BgwProc
        {
            get => bgwProc;
            set => bgwProc = value;
        }

        public ImportOptions ImportOpt
        {
            get => options;
            set => options = value;
        }

        public string InpCamResult => inpCamResult;

        public int NumOfPartConverted => numOfPartConverted;
        public int NumOfPartExcluded => numOfPartExcluded;

        #endregion

        #region Ouverture/Fermeture Excel

        /// <summary>
        /// Only stores the path; no file is opened until InitExcelSheet.
        /// </summary>
        public File(string fileName) => this.fileName = fileName;

        #endregion

        #region Gestion Excel

        /// <summary>
        /// Returns true only when a workbook could be opened and its extension is one of the four
        /// handled cases.
        /// </summary>
        public bool InitExcelSheet()
        {
            #region ouverture fichier excel

            try
            {
                // Any exception while opening is swallowed and leaves workBook null, so the method
                // ends with false.
                workBook = SpWorkBook.GetFileExcelOrCSV(fileName, LPCAD.CydaRo.Cs.File.csChidCsv);
            }
            catch
            {
                workBook = null;
            }

            if (workBook != null)
            {
                try
                {
                    // Case is ignored because the extension is upper-cased before it is compared
                    // with the constants.
                    switch (Path.GetExtension(fileName).ToUpper())
                    {
                        case Cs.File.csConfigXls:
                            // Selects the first sheet, so ReadStep1 reads sheet 0.
                            workBook.Sheet = 0;
                            break;

                        case Cs.File.csConfigXlsx:
                            break;

                        // Writes a converted CSV and records its path for CloseExcelSheet, but
                        // workBook stays the one opened from the original file.
                        case Cs.File.csConfigCsv:
                            newFileName = Xls2Csv(fileName);
                            break;

                        case Cs.File.csConfigOpenDocument:
                            // A document with no sheet is rejected before any conversion is tried.
                            if (workBook.NumSheets <= 0) return false;
                            newFileName = Xls2Csv(fileName);
                            // The workbook is reopened from the generated CSV, so later reads see
                            // the cleaned drawing column rather than the original document.
                            workBook = SpWorkBook.GetFileExcelOrCSV(newFileName, LPCAD.CydaRo.Cs.File.csChidCsv);
                            break;

                        default:
                            // Any other extension is refused, even though GetFileExcelOrCSV
                            // already opened it.
                            return false;
                    }
                }
                catch (Exception exp)
                {
                    Log.WriteLog(exp);
                    return false;
                }
            }

            #endregion

            return workBook != null;
        }

        /// <summary>
        /// Drops the workbook reference and deletes the file Xls2Csv generated, when a path was
        /// recorded and the file still exists.
        /// </summary>
        public void CloseExcelSheet()
        {
            workBook = null;
            if (string.IsNullOrEmpty(newFileName) == false && System.IO.File.Exists(newFileName)) System.IO.File.Delete(newFileName);
        }


        /// <summary>
        /// lit la liste des éléments à cycler à partir des fichiers Excel, CSV
        /// appelle ensuite ReadStep2
        /// </summary>
        public bool ReadStep1()
        {
            // A failure outside the per-row loop, such as options or workBook being null, is
            // logged and returns false.
            try
            {
                #region Lecture Excel

                // XlsStart is shifted down by one, so XlsStart 3 starts at row index 2, and
                // LastRow itself is included.
                for (int workLine = options.XlsStart - 1; workLine <= workBook.LastRow; workLine++)
                {
                    try
                    {
                        SelectionElement selEle = new SelectionElement();
                        // Rows that LoadData rejects are skipped without any log entry.
                        if (selEle.LoadData(workLine, workBook, options) == false) continue;
                        bradavanSelElem.Add(selEle);
                    }
                    catch (Exception exp)
                    {
                        // An exception on one row is logged and the loop moves on, so a single bad
                        // row does not stop the import.
                        Log.WriteLog(exp);
                    }
                }

                // The || short-circuits, so SetIdForElements runs only when at least one row was
                // loaded.
                if (bradavanSelElem.Count == 0 || SetIdForElements() == false)
                {
                    Log.WriteLog(LogEventType.Error, "Il n'y à pas d'élément à lancer en cyclage.", "ReadStep1");
                    SetLogMessage("Il n'y à pas d'élément à lancer en cyclage.");
                    return false;
                }

                #endregion
            }
            catch (Exception exp)
            {
                Log.WriteLog(exp);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The three steps must run in this order: ExportCAM relies on the selection
        /// CreateSelection just saved, and UpdateCAM reads the file ExportCAM wrote. The first
        /// failure stops the chain.
        /// </summary>
        public bool ReadStep2()
        {
            try
            {
                #region Création des lignes dans Selection et Select_Part

                if (CreateSelection() == false)
                {
                    Log.WriteLog(LogEventType.Error, "CreateSelection a échoué", "ReadStep2");
                    SetLogMessage("CreateSelection a échoué");
                    return false;
                }

                #endregion

                #region Remplacement du CAM d'exclusion par un CAM avec les infos de Excel

                if (ExportCAM() == false)
                {
                    Log.WriteLog(LogEventType.Error, "ExportCAM a échoué", "ReadStep2");
                    SetLogMessage("ExportCAM a échoué");
                    return false;
                }

                if (UpdateCAM() == false)
                {
                    Log.WriteLog(LogEventType.Error, "UpdateCAM a échoué", "ReadStep2");
                    SetLogMessage("UpdateCAM a échoué");
                    return false;
                }

                #endregion
            }
            catch (Exception exp)
            {
                Log.WriteLog(exp);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the database IDs of each element by matching its component and piece names, and
        /// returns true only if at least one element matched.
        /// </summary>
        private bool SetIdForElements()
        {
            #region Récupération IDs

            PrcSetText("Récupération des Composants et Pièces Sources...");
            DataTable source = null;
            bool logXlsError = false;
            numOfPartConverted = 0;

            try
            {
                #region Process

                // Collecting distinct component names lets one query fetch every candidate
                // structure; three rows sharing a component yield one name in the set.
                HashSet<string> comSrcNameSet = new HashSet<string>();

                foreach (SelectionElement element in bradavanSelElem) comSrcNameSet.Add(element.dataComSrc);
                source = Project_Factory.GetAllStructureNameAndId(CurrentCompany.ID, comSrcNameSet);

                #endregion
            }
            catch
            {
                // Any exception in the query is logged without its details and ends the method
                // with false.
                Log.WriteLog(LogEventType.Error, "Erreur lors de la récupération des ID lors du cyclage Excel.", "File");

                SetLogMessage("Erreur lors de la récupération des ID lors du cyclage Excel");
                return false;
            }

            DataRow[] rows;

            string productFilter;

            #endregion

            #region Récupération Params

            // The extra 10 steps keep the bar below 100 during the loop: with 5 elements the total
            // is 15, so the last step reports 5*100/15 = 33 before EndStep jumps to 100.
            ResetPercent(bradavanSelElem.Count + 10);

            foreach (SelectionElement element in bradavanSelElem)
            {
                // Single quotes are doubled for the DataTable filter syntax: component A'B and
                // piece 12 give nompro = 'A''B' and numpce = '12'.
                productFilter = "nompro = '" + EscapeFilterValue(element.dataComSrc) + "' and numpce = '" + EscapeFilterValue(element.dataPceSrc) + "'";

                rows = source.Select(productFilter);

                if (rows.Length != 0)
                {
                    // les données à récupérer
                    element.dataComSrcId = rows[0][DBIDF.FLD_PRODUCT].ToInt32(0);
                    element.dataDwgId = rows[0][DBIDF.FLD_DRAWING].ToInt32(0);
                    element.dataAssId = rows[0][DBIDF.FLD_ASSEMBLY].ToInt32(0);
                    element.dataPceSrcId = rows[0][DBIDF.FLD_PIECE].ToInt32(0);

                    // j'incrémente
                    this.numOfPartConverted++;
                }
                else
                {
                    // The flag writes the exclusion header once, before the first unmatched piece,
                    // and each later miss adds only its own line.
                    if (logXlsError == false)
                    {
                        SetLogMessage("\r\nListe des pièces exclues (il s'agit des pièces du fichier Excel d'entrée exclues du cyclage en série : pièces dont les valeurs des champs optionnels ont été actualisées seulement):");
                        Log.WriteLog(LogEventType.Debug, "\r\nListe des pièces exclues (il s'agit des pièces du fichier Excel d'entrée exclues du cyclage en série : pièces dont les valeurs des champs optionnels ont été actualisées seulement):", "File");
                        logXlsError = true;
                    }

                    this.SetLogMessage(String.Format("   --> Pièce {0}/{1}", element.dataComSrc, element.dataPceSrc));
                    this.numOfPartExcluded++;
                    Log.WriteLog(LogEventType.Debug, String.Format("   --> Pièce {0}/{1}", element.dataComSrc, element.dataPceSrc), "File");
                }

                this.StepIt();
            }

            this.EndStep();
            #endregion

            // Unmatched elements stay in the list with their IDs unset; the result depends only on
            // whether any element matched.
            return this.numOfPartConverted != 0;
        }

        /// <summary>
        /// Creation des lignes dans Selection et Select_Part
        /// </summary>
        private bool CreateSelection()
        {
            #region Initialisation Selection, Select_Part

            PrcSetText("Création d'une selection...");
            Selection_Row selRow = null;
            Select_Part_Row sptRow = null;

            #endregion

            using (SP_Database database = new SP_Database())
            {
                #region Ajout Selection

                #region Recuperation Lignes et création colonnes des tables

                // Both tables are fetched with id -1, and rows are then added to them through
                // NewRow.
                Selection_Table selectionTable = Selection_Factory.GetById(-1);
                selRow = new Selection_Row(selectionTable.GetTable());

                Select_Part_Table selectPartTable = Select_Part_Factory.GetById(-1);

                #endregion

                #region Add et AddDependency

                database.Add(selectionTable);
                database.Add(selectPartTable);

                // Relates Select_Part SLC_ID to Selection SLC_ID under
                // DBIDF.RELATION_MMY_SELECT_PART, so the database knows how the child rows depend
                // on the new selection when saving.
                database.AddDependency(selectPartTable,
                    new[] {Select_Part_EXP_Fields.SLC_ID},
                    selectionTable,
                    new[] {Selection_EXP_Fields.SLC_ID},
                    DBIDF.RELATION_MMY_SELECT_PART);

                #endregion

                #endregion

                #region Remplissage champs de selection

                selectionTable.NewRow(selRow);
                // Default values are applied after NewRow, matching the order used for the
                // Select_Part rows below.
                selRow.SetDefaultValue();

                #endregion

                #region Remplissage lignes select_part

                ResetPercent(bradavanSelElem.Count + 10);

                foreach (SelectionElement o in bradavanSelElem)
                {
                    // Each element gets its own row carrying the selection's SLC_ID, the element's
                    // piece, drawing and assembly IDs and its quantity.
                    sptRow = new Select_Part_Row(selectPartTable.GetTable());

                    sptRow.SLC_ID = selRow.SLC_ID;
                    // Each row is written with BOO_ACT 1, and LAN_ID, PRD_ID and PRE_ID are set to
                    // -1.
                    sptRow.BOO_ACT = 1;
                    sptRow.PCE_ID = o.dataPceSrcId;
                    sptRow.SLC_QTY = o.dataPceQty;
                    sptRow.LAN_ID = -1;
                    sptRow.DWG_ID = o.dataDwgId;
                    sptRow.ASS_ID = o.dataAssId;
                    sptRow.PRD_ID = -1;
                    sptRow.PRE_ID = -1;

                    selectPartTable.NewRow(sptRow);
                    sptRow.SetDefaultValue();

                    this.StepIt();
                }

                #endregion

                #region Enregistrement dans base de données

                try
                {
                    PrcSetText("Enregistrement de la selection...");
                    // The bar is set to 100 before saving, because Save reports no progress of its
                    // own.
                    this.EndStep();
                    database.Save();
                }
                catch
                {
                    // Save errors are logged without exception details; the using block still
                    // disposes the database before false is returned.
                    SetLogMessage("Erreur lors de l'enregistrement des données dans la base.");

                    Log.WriteLog(LogEventType.Error, "Erreur lors de l'enregistrement des données dans la base.",
                        "mi_CreateClick");

                    return false;
                }

                #endregion
            }

            return true;
        }

        /// <summary>
        /// export le cam d'exclusion du dernier cyclage (ligne dans selection, selection_part)
        /// </summary>
        private bool ExportCAM()
        {
            PrcSetText("Export CAM");

            string fileNameCam = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
            // Both temporary CAM files are removed first, so a file left by an earlier run cannot
            // satisfy the existence check below.
            DeleteProcedureFile();

            int selectionId = Selection_Factory.GetLastSelectionSavedOnThisPc();
            // A non-positive id means no saved selection was found, and nothing is built.
            if (selectionId <= 0)
            {
                SetLogMessage("Aucune sélection enregistrée n'a été trouvée.");
                return false;
            }

            try
            {
                // The build reports no steps, so the bar is set to indeterminate.
                ResetPercent(-1);
                CamBuilderSelect cambuilder = new CamBuilderSelect(selectionId, false);
                // The builder is told not to delete its input CAM block.
                cambuilder.DeleteInputCamBlock = false;
                cambuilder.Build();

                #region On Verifie que le cam a été créé

                if (!System.IO.File.Exists(fileNameCam))
                {
                    SetLogMessage(@"Le fichier cam d'entrée n'a pas été généré : " + fileNameCam);
                    Log.WriteLog(LogEventType.Error, @"Le fichier cam d'entrée n'a pas été généré : " + fileNameCam,
                        "mi_CreateClick");

                    return false;
                }

                #endregion
            }
            catch
            {
                SetLogMessage(@"Le fichier cam d'entrée n'a pas été généré : " + fileNameCam);

                Log.WriteLog(LogEventType.Error,
                    @"Le fichier cam d'entrée n'a pas été généré : " + fileNameCam, "mi_CreateClick");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks the exported CAM entity by entity and, for each piece, overwrites its headers with
        /// the matching element's data and spreadsheet values, collecting the rewritten pieces as
        /// text.
        /// </summary>
        private bool UpdateCAM()
        {
            PrcSetText("Traitement LPCAD+...");

            #region Ouverture du Fichier Cam

            string fileNameCam = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
            StringBuilder stb = new StringBuilder();
            CCam cam = null;

            try
            {
                cam = new CCam(fileNameCam);
                cam.SetPos(0);
                cam.Open();
                ResetPercent(-1);
                // Only piece entities are rewritten and appended; every other entity type is read
                // and skipped.
                while (cam.LitNextEntite())
                {
                    if (cam.type == CamEntitee.CAM_PIECE)
                    {
                        #region Actualisation info Cam

                        string strPceNam;
                        SelectionElement element;

                        strPceNam = cam.ReadHead(LPCAD.CydaRo.Cs.Cam.cpPceNamNr);
                        // Matching takes the first element not yet processed with that piece name,
                        // so duplicate names in the spreadsheet pair up with CAM pieces in list
                        // order, one each.
                        element = this.bradavanSelElem.Find(o => o.dataPceSrc == strPceNam && o.isProcessed == false);
                        if (element == null)
                            throw new Exception(@"Le cam ne correspond pas à l'export des données : " + strPceNam);

                        element.isProcessed = true;

                        // The same new name goes into both name headers, and the quantity below
                        // into both quantity headers, so the copies stay identical.
                        cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpComNam, element.GetNewPceNam());
                        cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceNamNr, element.GetNewPceNam());
                        cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceQty, element.dataPceQty.ToString());
                        cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceNbr, element.dataPceQty.ToString());
                        cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceDecManufacturing, element.dataComNam);

                        cam.WriteHead(LPCAD.CydaRo.Cs.Cam.csPceDesignation, element.dataComNam);
                        // The piece path is the component name followed by the piece file
                        // extension.
                        cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceChemin, element.dataComNam + LPCAD.Cs.File.csExtPce);

                        // Each optional block writes only when its column is configured; the value
                        // comes from the element's spreadsheet row, or from the options when
                        // GetXlsValueOrOptionsValue falls back to them.
                        if (options.IsValidField(options.XlsPceDes))
                        {
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceDec,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsPceDes, workBook,
                                    options));
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceDes,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsPceDes, workBook,
                                    options));
                        }

                        if (options.IsValidField(options.XlsDwgNam))
                        {
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpDwgNam,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsDwgNam, workBook,
                                    options));
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpDwgNamNr,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsDwgNam, workBook,
                                    options));
                            // Besides the drawing name, a fixed type constant is written whenever
                            // the drawing column is set; the assembly block does the same with its
                            // own constant.
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpDwgType, LPCAD.CydaRo.Cs.Cam.csDwgTypeXls);
                        }

                        if (options.IsValidField(options.XlsAssNam))
                        {
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpAssNam,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsAssNam, workBook,
                                    options));
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpAssNamNr,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsAssNam, workBook,
                                    options));
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpAssType, LPCAD.CydaRo.Cs.Cam.csAssTypeXls);
                        }

                        if (options.IsValidField(options.XlsAssDes))
                        {
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpAssDec,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsAssDes, workBook,
                                    options));
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpAssDes,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsAssDes, workBook,
                                    options));
                        }

                        if (options.IsValidField(options.XlsPceMat))
                        {
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceMaterial,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsPceMat, workBook,
                                    options));
                        }

                        if (options.IsValidField(options.XlsPceTrt))
                        {
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceBrutTreat,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsPceTrt, workBook,
                                    options));
                        }

                        if (options.IsValidField(options.XlsPceWgh))
                        {
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.csPceMass,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsPceWgh, workBook,
                                    options));
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceWgt,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsPceWgh, workBook,
                                    options));
                        }

                        if (options.IsValidField(options.XlsPceSur))
                        {
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceArea,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsPceSur, workBook,
                                    options));
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceSurface,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsPceSur, workBook,
                                    options));
                        }

                        if (options.IsValidField(options.XlsPceCmt1))
                        {
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceCmt1,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsPceCmt1, workBook,
                                    options));
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceCmt,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsPceCmt1, workBook,
                                    options));
                        }

                        if (options.IsValidField(options.XlsPceCmt2))
                        {
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceCmt2,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsPceCmt2, workBook,
                                    options));
                        }

                        if (options.IsValidField(options.XlsPceCmt3))
                        {
                            cam.WriteHead(LPCAD.CydaRo.Cs.Cam.cpPceCmt3,
                                FileUtilities.GetXlsValueOrOptionsValue(element.dataRowXls, options.XlsPceCmt3, workBook,
                                    options));
                        }

                        #endregion

                        // The rewritten piece is appended only after all its headers are set, so
                        // the text holds the final values.
                        stb.Append(cam.ToString());
                    }
                } //while

                cam.CloseFile();
            }
            catch (Exception exp)
            {
                // The file is closed here too, since the exception skipped the CloseFile after the
                // loop.
                if (cam != null) cam.CloseFile();
                this.SetLogMessage(exp.Message);
                Log.WriteLog(exp);
                return false;
            }

            // Reached only on success, so a failed run leaves InpCamResult as it was.
            this.inpCamResult = stb.ToString();

            #endregion

            return true;
        }

        /// <summary>
        /// Fonction privée libérant les fichiers temporaires générés lors de l'export du cam
        /// </summary>
        private void DeleteProcedureFile()
        {
            string fileNameExport = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
            string fileNameImport = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);

            if (System.IO.File.Exists(fileNameImport)) System.IO.File.Delete(fileNameImport);
            if (System.IO.File.Exists(fileNameExport)) System.IO.File.Delete(fileNameExport);
        }

        #endregion

        #region Fonctions communes

        /// <summary>
        /// Messages reach only the progress form's log; without a form they are dropped.
        /// </summary>
        private void SetLogMessage(string message)
        {
            if (this.bgwProc != null)
            {
                this.bgwProc.AddLogMessage(message);
            }
        }

        /// <summary>
        /// reset la barre de progression
        /// </summary>
        private void ResetPercent(int totElm)
        {
            if (this.bgwProc != null)
            {
                if (totElm < 0)
                {
                    this.bgwProc.ReportProgress(-1);
                    this.totalElementInList = 0;
                }
                else
                {
                    this.bgwProc.ReportProgress(0);
                    this.totalElementInList = totElm;
                }

                this.curStep = 0;
            }
        }

        /// <summary>
        /// Integer division rounds down: with total 15, the first step reports 100/15 = 6.
        /// </summary>
        private void StepIt()
        {
            if (this.bgwProc != null)
            {
                if (this.totalElementInList > 0)
                {
                    this.curStep++;
                    this.bgwProc.ReportProgress((this.curStep * 100) / this.totalElementInList);
                }
            }
        }

        /// <summary>
        /// Forces 100% whatever the step count reached.
        /// </summary>
        private void EndStep()
        {
            if (this.bgwProc != null)
            {
                this.bgwProc.ReportProgress(100);
            }
        }

        private void PrcSetText(string text)
        {
            if (this.bgwProc != null)
            {
                this.bgwProc.Text = text;
            }
        }

        /// <summary>
        /// Null stays null, so string concatenation puts nothing between the quotes and the filter
        /// becomes nompro = ''.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reads the first matching sheet through OLE DB, cleans its drawing column and writes it
        /// as CSV beside the input; returns null when no sheet could be read.
        /// </summary>
        private string Xls2Csv(string fileNameXls)
        {
            DataTable dt = this.GetDataTableFromExcelFile(fileNameXls);
            if (dt == null)
            {
                return null;
            }
            else
            {
                string fileNameCsv = null;
                foreach (DataRow row in dt.Rows)
                {
                    // The drawing column is trimmed and both quote characters become '-': a value
                    // "AB'12" with its quotes and surrounding spaces becomes -AB-12-.
                    string strLine = row[LPCAD.CydaRo.Cs.File.csFldXlsDrw].ToString();
                    strLine = strLine.Trim();
                    strLine = strLine.Replace('"', '-');
                    strLine = strLine.Replace('\'', '-');
                    row[LPCAD.CydaRo.Cs.File.csFldXlsDrw] = strLine;
                }

                fileNameCsv = this.DataTable2CSV(dt, fileNameXls);
                return fileNameCsv;
            }
        }

        #endregion

        #region Gestion CSV

        /// <summary>
        /// Joins each key=value pair followed by ';', giving a string such as Provider=...;Extended
        /// Properties=Excel 8.0;Data Source=path; for the OLE DB connection.
        /// </summary>
        private string CreateOleDBConnectionString(string fileName)
        {
            Dictionary<string, string> props = new Dictionary<string, string>();

            // XLS - Excel 97-2003
            props["Provider"] = "Microsoft.Jet.OLEDB.4.0";
            props["Extended Properties"] = "Excel 8.0";
            props["Data Source"] = fileName;

            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> prop in props)
            {
                sb.Append(prop.Key);
                sb.Append('=');
                sb.Append(prop.Value);
                sb.Append(';');
            }

            return sb.ToString();
        }

        /// <summary>
        /// Opens the workbook through OLE DB, lists its tables, and loads only the first whose name
        /// ends with the sheet suffix constant; returns null if no table matches.
        /// </summary>
        private DataTable GetDataTableFromExcelFile(string fileName)
        {
            OleDbCommand cmd = null;
            DataTable dt = null;
            using (OleDbConnection con = new OleDbConnection(this.CreateOleDBConnectionString(fileName)))
            {
                con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                using (System.Data.DataTable dtxsd = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null))
                {
                    foreach (DataRow row in dtxsd.Rows)
                    {
                        string sheet = row[LPCAD.CydaRo.Cs.File.csOleDbDaTableNam].ToString();
                        if (!sheet.EndsWith(LPCAD.CydaRo.Cs.File.csOleDbDaSheetEnd)) continue;

                        // The query text is the command prefix, the sheet name and the closing
                        // constant joined together.
                        cmd.CommandText = LPCAD.CydaRo.Cs.File.csOleDbCommand + sheet +
                                          LPCAD.CydaRo.Cs.File.csOleDbPens;

                        dt = new DataTable();
                        dt.TableName = sheet;
                        OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                        da.Fill(dt);
                        // Stops after the first matching sheet, so any later sheets are ignored.
                        break;
                    }
                }

                // dispose
                cmd = null;
                con.Close();
            }

            return dt;
        }

        /// <summary>
        /// Writes the header and every row, with values joined by the splitter constant and no
        /// quoting, to the input path with its extension swapped, such as list.ods to list plus the
        /// CSV extension.
        /// </summary>
        private string DataTable2CSV(DataTable dataTable, string fileName)
        {
            StringBuilder sbData = new StringBuilder();
            int i;

            string fileNameCsv = Path.ChangeExtension(fileName, LPCAD.CydaRo.Cs.File.csExtCsv);

            // Header
            for (i = 0; i < dataTable.Columns.Count; i++)
            {
                // Appending the column object writes its name into the header line.
                sbData.Append(dataTable.Columns[i]);
                if (i < dataTable.Columns.Count - 1) sbData.Append(LPCAD.CydaRo.Cs.File.csStringSplitter);
            }

            sbData.AppendLine();

            foreach (DataRow drw in dataTable.Rows)
            {
                for (i = 0; i < dataTable.Columns.Count; i++)
                {
                    // Values are written as their ToString text, so one containing the splitter
                    // would add an extra field when the CSV is read back.
                    sbData.Append(drw[i].ToString());
                    if (i < dataTable.Columns.Count - 1) sbData.Append(LPCAD.CydaRo.Cs.File.csStringSplitter);
                }

                sbData.AppendLine();
            }

            // Clean duplication
            if (System.IO.File.Exists(fileNameCsv)) System.IO.File.Delete(fileNameCsv);

            // Write File
            System.IO.File.WriteAllText(fileNameCsv, sbData.ToString());

            // Returns the path of the written file, which InitExcelSheet keeps for CloseExcelSheet
            // to delete.
            return fileNameCsv;
        }

        #endregion
    }
}
