/*
 * Imports a parts list from a spreadsheet or CSV file, matches each row to part records in the PLM
 * database, saves the matches as one selection, builds a CAM export of that selection and rewrites
 * each CAM piece header with the imported values. A caller constructs it with the file path, sets
 * ImportOpt (and optionally BgwProc), then calls InitExcelSheet, ReadStep1, ReadStep2, reads
 * InpCamResult and the counters, and finally calls CloseExcelSheet. The element list filled in
 * ReadStep1 is the shared state that every later step reads and updates. When the workbook cannot
 * be opened directly, one sheet is read through OLE DB and rewritten as a CSV file beside the
 * source, which CloseExcelSheet deletes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using NormeLin;
using NormeLin.Plm.Select_Part;
using NormeLin.Plm.Selection;
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using ValvoNia.Base.Enums;
using NormeLin.Plm.CamBuild;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Welnovel.Import;
using System.Threading;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Jalvavel.Interfaces.Welnovel.FileXLS
{
    /// <summary>
    /// One instance handles one input file; its fields carry results from one step to the next, and
    /// ReadStep1 appends to the element list without clearing it.
    /// </summary>
    class File
    {
        #region Field

        /// <summary>
        /// Source path; conversion writes a .csv with the same base name in the same folder.
        /// </summary>
        string fileName;
        /// <summary>
        /// Read by ReadStep1 (XlsStart) and UpdateCAM (XlsAssNam); if it is still null, ReadStep1
        /// throws inside its outer try and returns false.
        /// </summary>
        ImportOptions options;
        /// <summary>
        /// Set by InitExcelSheet and set back to null by CloseExcelSheet.
        /// </summary>
        SpWorkBook workBook;
        /// <summary>
        /// Rows that loaded successfully; SetIdForElements fills their database ids and UpdateCAM
        /// sets their isProcessed flags.
        /// </summary>
        List<SelectionElement> bradavanSelElem = new List<SelectionElement>();
        /// <summary>
        /// Concatenated text of the rewritten CAM pieces, assigned only when UpdateCAM completes
        /// without error.
        /// </summary>
        string inpCamResult;
        /// <summary>
        /// Path of the CSV written by Xls2Csv; stays null when the direct open succeeds, so
        /// CloseExcelSheet deletes only a file this class created.
        /// </summary>
        string newFileName;
        /// <summary>
        /// Optional progress window; every progress and log helper below does nothing while it is
        /// null.
        /// </summary>
        BackGroundWorkerForm bgwProc;

        /// <summary>
        /// Step total for the current progress phase; 0 means indeterminate, and StepIt then
        /// reports nothing.
        /// </summary>
        int totalElementInList = 0;
        int curStep = 0;
        /// <summary>
        /// Reset to 0 by SetIdForElements and incremented once per element that gets ids.
        /// </summary>
        int numOfPartConverted = 0;
        /// <summary>
        /// Incremented once per element left without ids; no shown method resets it.
        /// </summary>
        int numOfPartExcluded = 0;
        #endregion

        #region Getter Setter

        public BackGroundWorkerForm BgwProc
        {
            get { return bgwProc; }
            set { bgwProc = value; }
        }

        public ImportOptions ImportOpt
        {
            get { return options; }
            set { options = value; }
        }

        public string InpCamResult
        {
            get { return inpCamResult; }
        }

        public int NumOfPartConverted
        {
            get { return numOfPartConverted; }
        }

        public int NumOfPartExcluded
        {
            get { return numOfPartExcluded; }
        }
        #endregion

        public File(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Tries a direct open with a comma separator first, treating any exception like a null
        /// result, and falls back to converting the file to CSV; returns false only when the
        /// fallback throws or yields no sheets.
        /// </summary>
        public bool InitExcelSheet()
        {
            try
            {
                workBook = SpWorkBook.GetFileExcelOrCSV(fileName, ",");
            }
            catch
            {
                workBook = null;
            }

            if (workBook == null)
            {
                try
                {
                    newFileName = Xls2Csv(fileName);
                    workBook = SpWorkBook.GetFileExcelOrCSV(newFileName, ",");
                    if (workBook.NumSheets <= 0)
                        return false;
                    // Only the fallback path selects sheet 0 explicitly.
                    workBook.Sheet = 0;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Drops the workbook reference before deleting the temporary CSV it may have been read
        /// from.
        /// </summary>
        public void CloseExcelSheet()
        {
            workBook = null;
            if (!string.IsNullOrEmpty(newFileName))
            {
                if (System.IO.File.Exists(newFileName))
                    System.IO.File.Delete(newFileName);
            }
        }

        /// <summary>
        /// Takes the command name from the first sheet name, with spaces turned into underscores
        /// and upper-cased, so a sheet named "Plant A" gives "PLANT_A"; then loads each data row
        /// and resolves ids for the loaded elements.
        /// </summary>
        public bool ReadStep1()
        {
            try
            {
                string curComNam = workBook.getSheetName(0).ToTrim().Replace(' ', '_').ToUpper();
                if (string.IsNullOrEmpty(curComNam))
                {
                    Log.WriteLog(LogEventType.Error, "Welnovel", "ReadStep1", "");
                    SetLogMessage("Welnovel");
                    return false;
                }
                else
                {
                    // With XlsStart = 2 the loop starts at row index 1 and runs through LastRow
                    // inclusive.
                    for (int i = options.XlsStart - 1; i <= workBook.LastRow; i++)
                    {
                        // A row that throws is logged and skipped; the rest of the sheet is still
                        // read.
                        try
                        {
                            SelectionElement elem = new SelectionElement();
                            if (elem.LoadData(i, workBook, options))
                            {
                                elem.dataComNam = curComNam;
                                bradavanSelElem.Add(elem);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                        }
                    }
                    // The || short-circuits, so SetIdForElements runs only when at least one row
                    // loaded.
                    if (bradavanSelElem.Count == 0 || !SetIdForElements())
                    {
                        Log.WriteLog(LogEventType.Error, "Failed. See log file for details.", "ReadStep1", "");
                        SetLogMessage("Failed. See log file for details.");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The three stages must run in this order: ExportCAM exports the selection most recently
        /// saved on this PC, which is the one CreateSelection just saved, and UpdateCAM reads the
        /// file that ExportCAM produced.
        /// </summary>
        public bool ReadStep2()
        {
            try
            {
                if (!CreateSelection())
                {
                    Log.WriteLog(LogEventType.Error, "Failed", "ReadStep2", "");
                    SetLogMessage("Failed");
                    return false;
                }

                if (!ExportCAM())
                {
                    Log.WriteLog(LogEventType.Error, "Failed", "ReadStep2", "");
                    SetLogMessage("Failed");
                    return false;
                }
                else
                {
                    if (!UpdateCAM())
                    {
                        Log.WriteLog(LogEventType.Error, "Welnovel", "ReadStep2", "");
                        SetLogMessage("Failed");
                        return false;
                    }
                }
            }

            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs one database query for the whole structure of the current company, then filters it
        /// in memory per element; one row gives the ids, several rows ask the user to pick, none
        /// excludes the part. Elements without a match stay in the list with their ids unchanged;
        /// returns false if the query fails or nothing matched.
        /// </summary>
        private bool SetIdForElements()
        {
            PrcSetText("Fetching elements...");
            DataTable allIdScStr = null;
            try
            {
                // The set removes duplicate part names before they are passed to the query.
                HashSet<string> hs = new HashSet<string>();
                foreach (var elem in bradavanSelElem)
                {
                    hs.Add(elem.dataPceNam);
                }

                allIdScStr = GetAllStructureNameAndId(CurrentCompany.ID, hs);
            }
            catch
            {
                Log.WriteLog(LogEventType.Error, "Log", "GetAllStructureNameAndId", "");
                SetLogMessage("Select Part Read Error");
                return false;
            }

            DataRow[] dr = null;
            bool warno = false;

            numOfPartConverted = 0;

            string sel = null;

            // The extra 10 keeps the bar short of full until EndStep; with 90 elements the total
            // is 100 and the last StepIt reports 90.
            ResetPercent(bradavanSelElem.Count + 10);
            foreach (var elem in bradavanSelElem)
            {
                // Single quotes are doubled for the DataTable filter syntax, so O'Neil becomes
                // PCE_NAM = 'O''Neil'; a null name is matched as an empty string.
                sel = "PCE_NAM = '" + (elem.dataPceNam ?? "").Replace("'", "''") + "'";
                dr = allIdScStr.Select(sel);

                if (dr.Length == 1)
                {
                    // The STC_ID, CPN_ID, DWG_ID and DCT_ID columns become the command, piece,
                    // drawing and assembly ids used by CreateSelection.
                    elem.dataComId = dr[0]["STC_ID"].ToInt32();
                    elem.dataPceId = dr[0]["CPN_ID"].ToInt32();
                    numOfPartConverted++;
                    elem.dataDwgId = dr[0]["DWG_ID"].ToInt32();
                    elem.dataAssId = dr[0]["DCT_ID"].ToInt32();
                }
                else
                {
                    if (dr.Length > 1)
                    {
                        int curSel = -1;

                        #region Open Form
                        // The picker runs on its own STA thread, which WinForms dialogs require,
                        // and Join blocks the import until the user closes it; curSel is captured
                        // by the delegate, so an exception or a cancel leaves it at -1 and the
                        // part is excluded.
                        Thread t = new Thread(delegate()
                        {
                            try
                            {
                                using (FormSelectPartManager frmSelPart = new FormSelectPartManager(dr))
                                {
                                    // TopMost keeps the dialog in front of the progress window.
                                    frmSelPart.Form.TopMost = true;
                                    frmSelPart.Load();
                                    if (frmSelPart.ShowDialog() == DialogResult.OK)
                                        curSel = frmSelPart.RowSelected;
                                }
                            }
                            catch (Exception ex)
                            {
                                SetLogMessage(ex.Message);
                                Log.WriteLog(LogEventType.Error, ex.Message, "GetAllStructureNameAndId", "");
                            }
                        });

                        t.SetApartmentState(ApartmentState.STA);
                        t.Start();
                        t.Join();
                        #endregion

                        // RowSelected is used as an index into the same dr array that was given to
                        // the dialog.
                        if (curSel >= 0)
                        {
                            elem.dataComId = dr[curSel]["STC_ID"].ToInt32();
                            elem.dataPceId = dr[curSel]["CPN_ID"].ToInt32();
                            numOfPartConverted++;
                            elem.dataDwgId = dr[curSel]["DWG_ID"].ToInt32();
                            elem.dataAssId = dr[curSel]["DCT_ID"].ToInt32();

                        }
                        else
                        {
                            // The generic warning is written once per call; each missing part
                            // still gets its own message below.
                            if (!warno)
                            {
                                SetLogMessage("Warning");
                                Log.WriteLog(LogEventType.Warning, "Warning", "GetAllStructureNameAndId", "");
                                warno = true;
                            }

                            SetLogMessage(String.Format(".We did not found the part '{0}'.", elem.dataPceNam));
                            numOfPartExcluded++;
                            Log.WriteLog(LogEventType.Warning, String.Format(".We did not found the part '{0}'.", elem.dataPceNam), "GetAllStructureNameAndId", "");
                        }
                    }
                    else
                    {
                        if (!warno)
                        {
                            SetLogMessage("Warning");
                            Log.WriteLog(LogEventType.Warning, "Warning", "GetAllStructureNameAndId", "");
                            warno = true;
                        }

                        SetLogMessage(String.Format(".We did not found the part '{0}'.", elem.dataPceNam));
                        numOfPartExcluded++;
                        Log.WriteLog(LogEventType.Warning, String.Format(".We did not found the part '{0}'.", elem.dataPceNam), "GetAllStructureNameAndId", "");
                    }
                }
                StepIt();
            }
            EndStep();

            // Success needs at least one matched part; partial matches still return true.
            if (numOfPartConverted == 0) return false;

            return true;
        }

        /// <summary>
        /// Builds one selection row and one select-part row per element, all pointing at that
        /// selection through SLC_ID, and writes them with a single Save; rows are only added in
        /// memory until that call.
        /// </summary>
        private bool CreateSelection()
        {
            PrcSetText(".Creating selections...");

            Selection_Table sel_table = Selection_Factory.GetById(-1);
            Selection_Row sel_row = null;

            Select_Part_Table selpart_table = Select_Part_Factory.GetById(-1);
            Select_Part_Row selpart_row = null;

            using (SP_Database db = new SP_Database(null))
            {
                db.Add(sel_table);
                db.Add(selpart_table);

                sel_row = new Selection_Row(sel_table.GetTable());
                sel_row.SetDefaultValue();

                // Declares the parent-child relation between the two tables on SLC_ID under the
                // named foreign key.
                db.AddDependency(selpart_table, new string[] { "SLC_ID" }, sel_table, new string[] { "SLC_ID" }, "SLP_SLCR_TO_SLP_SLCR_FK");

                ResetPercent(bradavanSelElem.Count + 10);
                // The selection row is added before the loop so its SLC_ID is available to copy
                // into each part row.
                sel_table.NewRow(sel_row);
                foreach (var elem in bradavanSelElem)
                {
                    selpart_row = new Select_Part_Row(selpart_table.GetTable());
                    selpart_row.SetDefaultValue();
                    selpart_row.PRD_ID = -1;
                    selpart_row.BOO_ACT = 1;
                    selpart_row.SLC_ID = sel_row.SLC_ID;
                    selpart_row.ASS_ID = elem.dataAssId;
                    selpart_row.LAN_ID = -1;
                    selpart_row.DWG_ID = elem.dataDwgId;
                    selpart_row.PRE_ID = -1;
                    // Quantity comes from the spreadsheet row; the ids come from SetIdForElements.
                    selpart_row.SLC_QTY = elem.dataPceQty;
                    selpart_row.PCE_ID = elem.dataPceId;
                    selpart_table.NewRow(selpart_row);
                    StepIt();
                }
                try
                {
                    PrcSetText(".Come back in a few Minutes...");
                    // The bar is set to full before the save, while the text tells the user to
                    // wait.
                    EndStep();
                    db.Save();
                }
                catch
                {
                    SetLogMessage("Saving selection error");

                    Log.WriteLog(LogEventType.Error, "Saving selection error", "CreatSelection", "");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the temporary CAM files, exports the last selection saved on this PC, and counts
        /// the export as successful only if the expected output file exists afterwards.
        /// </summary>
        private bool ExportCAM()
        {
            PrcSetText(".Exporting selection...");
            string camFileName = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);

            // Without this deletion a file left by an earlier run would pass the existence check
            // below.
            DeleteProcedureFile();

            int id = Selection_Factory.GetLastSelectionSavedOnThisPc();
            // A non-positive id means no saved selection was found, so no export is attempted.
            if (id <= 0)
            {
                SetLogMessage(".No Selection Saved");
                return false;
            }

            try
            {
                // -1 switches the progress bar to indeterminate mode, since the build reports no
                // steps here.
                ResetPercent(-1);

                CamBuilderSelect cam = new CamBuilderSelect(id, false);
                cam.DeleteInputCamBlock = false;
                cam.Build(false, false);

                if (!System.IO.File.Exists(camFileName))
                {
                    SetLogMessage("Failed, file not found : " + camFileName);
                    Log.WriteLog(LogEventType.Error, "Failed, file not found : " + camFileName, "Import_WELNOVEL", "");
                    return false;
                }
            }
            catch
            {
                SetLogMessage("Failed, file not found : " + camFileName);
                Log.WriteLog(LogEventType.Error, "Failed, file not found : " + camFileName, "Import_WELNOVEL", "");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks every entity of the exported CAM file and, for each piece, binds it to the first
        /// unprocessed element whose name is a prefix of the PART header, rewrites its headers from
        /// that element and appends its text to the result; other entities are not copied into the
        /// result.
        /// </summary>
        private bool UpdateCAM()
        {
            PrcSetText("Create new data...");
            string camFileName = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
            StringBuilder sb = new StringBuilder();
            CCam c = null;
            try
            {
                c = new CCam(camFileName);
                // Reading starts from the beginning of the file.
                c.SetPos(0L);
                c.Open();

                ResetPercent(-1);
                while (c.LitNextEntite())
                {
                    if (c.type == CamEntitee.CAM_PIECE)
                    {
                        // Compares the first dataPceNam.Length characters of PART, so element
                        // "AB12" matches PART "AB12-01"; the isProcessed test makes repeated
                        // pieces bind to distinct elements in list order.
                        SelectionElement found = bradavanSelElem.Find(delegate (SelectionElement o) { return o.dataPceNam == c.ReadHead("PART").Left(o.dataPceNam.Length) && !o.isProcessed; });
                        // A piece with no free matching element aborts the whole update, and the
                        // catch below returns false.
                        if (found == null) throw new Exception("Par not found : " + c.ReadHead("PART"));
                        found.isProcessed = true;

                        // Headers are written from the spreadsheet values, the Welnovel fields and
                        // the standard ones carrying the same data.
                        c.WriteHead("WELNOVEL_IDENTIFICATION_NUMBER", found.dataComNam + "-WELNOVEL");
                        c.WriteHead("WELNOVEL_DESIGN", found.dataComNam);
                        c.WriteHead("COMMAND", found.dataComNam);
                        c.WriteHead("PART", found.dataPceNam);
                        c.WriteHead("WELNOVEL_PART_NAME", found.dataPceNam);
                        c.WriteHead("WELNOVEL_PART_QUANTITY", found.dataPceQty.ToString());
                        c.WriteHead("PART_QUANTITY", found.dataPceQty.ToString());
                        c.WriteHead("CADIN_CODE", "");
                        c.WriteHead("WELNOVEL_PIECE_CODE", "");
                        // QUANTITY is fixed at "1" while the part quantity goes into the two
                        // quantity headers above.
                        c.WriteHead("QUANTITY", "1");
                        // Assembly headers are written only when the assembly column option is
                        // valid, both taking the same cell or option value.
                        if (options.IsValidField(options.XlsAssNam))
                        {
                            c.WriteHead("WELNOVEL_ASSEMBLY_EXTINGUISHER_NUMBER", FileUtilities.GetXlsValueOrOptionsValue(found.dataRowXls, options.XlsAssNam, workBook, options));
                            c.WriteHead("WELNOVEL_ASSEMBLY", FileUtilities.GetXlsValueOrOptionsValue(found.dataRowXls, options.XlsAssNam, workBook, options));
                            c.WriteHead("UDP_NCCAD_OPTION", "NC");
                        }
                        sb.Append(c.ToString());
                    }
                }
                c.CloseFile();
            }
            catch (Exception ex)
            {
                // The file is closed here too, because the close in the try block is skipped when
                // an exception is thrown.
                if (c != null) c.CloseFile();
                SetLogMessage(ex.Message);
                Log.WriteLog(ex);
                return false;
            }
            inpCamResult = sb.ToString();
            return true;
        }

        /// <summary>
        /// Returns every part in the given structure and one level below it, with names, structure
        /// ids and drawing ids; the same part name can occur in several rows, which is why
        /// SetIdForElements handles more than one match. Errors are logged and rethrown to the
        /// caller.
        /// </summary>
        private DataTable GetAllStructureNameAndId(int com_id, HashSet<string> hs)
        {
            DataTable returnValue;
            StringBuilder sql = new StringBuilder();
            sql.AppendLine("WITH depth AS (");
            // Anchor member: the level-0 components linked directly to the structure @myStructId,
            // limited to the listed STY_ID values.
            sql.AppendLine(" SELECT 0 AS LVL, CI.STY_ID, CI.STY_ID AS PAR_STY_ID, CI.STD_ID,CI.CPN_ID,CI.XCI_ID,CI.DCT_ID");
            sql.AppendLine(" FROM SL_PLM.COM_RL_CPN STC");
            sql.AppendLine(" INNER JOIN dbo.COM_INF CI ON CI.CPN_ID = STC.CPN_FK");
            sql.AppendLine(" WHERE STC.STC_ID = @myStructId and CI.STY_ID IN (71, 72)");
            sql.AppendLine("");
            sql.AppendLine(" UNION ALL ");
            sql.AppendLine("");
            sql.AppendLine(" SELECT LVL + 1 AS LVL, CI.STY_ID, D.STY_ID AS PAR_STY_ID, CI.STD_ID,CI.CPN_ID,CI.XCI_ID,CI.DCT_ID ");
            sql.AppendLine(" FROM SL_PLM.COM_RL_CPN_ALL STC");
            sql.AppendLine(" INNER JOIN dbo.COM_INF CI ON CI.CPN_ID = STC.CPN_FK");
            sql.AppendLine(" INNER JOIN depth D ON D.CPN_ID = STC.PCI_FK");
            // The recursion stops once rows reach level 2: level 0 yields 1 and level 1 yields 2,
            // which fails LVL <= 1; the outer WHERE then keeps only levels 0 and 1.
            sql.AppendLine(" WHERE LVL <= 1 AND CI.STY_ID IN (71, 72)");
            sql.AppendLine("");
            sql.AppendLine(" ) ");
            sql.AppendLine("");
            // CPN_ID and PCE_NAM come from the part row CI2, and the STC_ columns from the row CI
            // joined on PAR_STY_ID.
            sql.AppendLine(" SELECT depth.CPN_ID AS CPN_ID,");
            sql.AppendLine("        CI2.COM_NAM AS PCE_NAM,");
            sql.AppendLine("        CI.COM_NAM AS STC_NAM,");
            sql.AppendLine("        CI.COM_NAM AS STNAM,");
            sql.AppendLine("        CI.STY_ID AS STY_ID,");
            sql.AppendLine("        CI.CPN_ID AS STC_ID,");
            sql.AppendLine("        CI.STD_ID AS STC_STD_ID,");
            sql.AppendLine("        CI.XCI_ID AS STC_XCI_ID,");
            sql.AppendLine("        CI2.PMA_ID AS PMA_ID,");
            sql.AppendLine("        CI2.STD_ID,");
            sql.AppendLine("        X.CND_VAL AS XCND,");
            sql.AppendLine("        DWG.DWG_NUM,");
            sql.AppendLine("        DWG.DWG_ID,");
            sql.AppendLine("        CI2.DCT_ID,");
            sql.AppendLine("        CI2.DCT_NAM,");
            // PCE_QTY is a constant 0; quantities come from the spreadsheet instead.
            sql.AppendLine("        0 as PCE_QTY");
            sql.AppendLine(" FROM depth ");
            sql.AppendLine(" INNER JOIN dbo.COM_INF CI2 ON CI2.CPN_ID = depth.CPN_ID");
            sql.AppendLine(" LEFT JOIN SL_PLM.PMA ON PMA.PMA_ID = CI2.PMA_ID");
            sql.AppendLine(" LEFT JOIN dbo.XCI_INF X ON X.XCI_ID = CI2.XCI_ID");
            sql.AppendLine(" INNER JOIN dbo.COM_INF CI ON CI.CPN_ID = depth.PAR_STY_ID");
            // LEFT JOIN keeps parts that have no matching drawing, leaving DWG_ID and DWG_NUM null
            // for them.
            sql.AppendLine(" LEFT JOIN SL_PLM.DWG ON DWG.PCE_ID = CAST(depth.CPN_ID AS BIGINT) AND DWG.STY_ID = 121 AND DWG.MOD_ID =4 AND DWG.IDE_ID = CI2.IDE_ID");
            sql.AppendLine("");
            sql.AppendLine(" WHERE depth.LVL<=1");


            try
            {
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql.ToString());
                ConnexionManager.PlmMain.AddIntParameter(cmd, "myStructId", com_id);
                ConnexionManager.PlmMain.AddStringListParameter(cmd, "listPceNam", hs);

                SP_DataTable myTable = null;
                // Fills a new SP_DataTable through the ref argument from the prepared command.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref myTable, false, false);
                returnValue = myTable;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Request fail");
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// Removes both the import and the export CAM temporary files when they exist.
        /// </summary>
        private void DeleteProcedureFile()
        {
            string camFileName = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
            string inpFileName = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);

            if (System.IO.File.Exists(inpFileName))
                System.IO.File.Delete(inpFileName);
            if (System.IO.File.Exists(camFileName))
                System.IO.File.Delete(camFileName);
        }

        /// <summary>
        /// Routes a message to the progress window's log when one is attached.
        /// </summary>
        private void SetLogMessage(string text)
        {
            if (bgwProc != null)
                bgwProc.AddLogMessage(text);
        }

        /// <summary>
        /// A negative count reports -1 and sets the total to 0 so StepIt stays silent; otherwise it
        /// reports 0 and stores the count. The step counter restarts in both cases.
        /// </summary>
        private void ResetPercent(int nbValues)
        {
            if (bgwProc != null)
            {
                if (nbValues < 0)
                {
                    bgwProc.ReportProgress(-1);
                    totalElementInList = 0;
                }
                else
                {
                    bgwProc.ReportProgress(0);
                    totalElementInList = nbValues;
                }
                curStep = 0;
            }
        }

        private void StepIt()
        {
            if (bgwProc != null)
            {
                if (totalElementInList <= 0) return;
                curStep++;
                // Integer percentage: step 3 of 8 reports 37.
                bgwProc.ReportProgress((curStep * 100) / totalElementInList);
            }
        }

        /// <summary>
        /// Forces the bar to 100 regardless of how many steps were taken.
        /// </summary>
        private void EndStep()
        {
            if (bgwProc != null)
            {
                bgwProc.ReportProgress(100);
            }
        }

        private void PrcSetText(string text)
        {
            if (bgwProc != null)
            {
                bgwProc.Text = text;
            }
        }

        /// <summary>
        /// Reads the sheet through OLE DB, trims PCE_TSC and replaces double and single quotes in
        /// it with '-', so 12" bolt becomes 12- bolt, then writes the table as CSV; returns null
        /// when no sheet was found. The sheet must have a PCE_TSC column.
        /// </summary>
        private string Xls2Csv(string fileName)
        {
            DataTable tableexcel = GetDataTableFromExcelFile(fileName);
            if (tableexcel == null) return null;
            foreach (DataRow drexcel in tableexcel.Rows)
            {
                string value = drexcel["PCE_TSC"].ToString();
                value = value.Trim();
                value = value.Replace('"','-');
                value = value.Replace('\'', '-');
                drexcel["PCE_TSC"] = value;
            }

            return DataTable2CSV(tableexcel, fileName);
        }

        /// <summary>
        /// Joins each key and value as key=value; with a trailing semicolon, giving for book.xlsx a
        /// string ending in Data Source=book.xlsx;.
        /// </summary>
        private string CreateOleDBConnectionString(string fileName)
        {
            Dictionary<string, string> props = new Dictionary<string, string>();

            // XLSX - Excel 2007, 2010, 2012, 2013
            props["Provider"] = "Microsoft.ACE.OLEDB.12.0";
            props["Extended Properties"] = "Excel 12.0 XML";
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
        /// Opens the workbook with the ACE provider and loads only the first schema table whose
        /// name ends with an underscore; returns null when none does.
        /// </summary>
        private DataTable GetDataTableFromExcelFile(string path)
        {
            OleDbCommand cmd;

            DataTable tableexcel = null;

            using (OleDbConnection connection = new OleDbConnection(CreateOleDBConnectionString(path)))
            {
                connection.Open();

                cmd = new OleDbCommand();
                cmd.Connection = connection;

                foreach (DataRow schemaRow in connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null).Rows)
                {
                    string sheet = schemaRow["TABLE_NAME"].ToString();

                    if (sheet.EndsWith("_"))
                    {
                        // Square brackets let the table name contain spaces or other special
                        // characters.
                        cmd.CommandText = "SELECT * FROM [" + sheet + "]";

                        tableexcel = new DataTable();
                        tableexcel.TableName = sheet;

                        OleDbDataAdapter daexcel = new OleDbDataAdapter(cmd);
                        daexcel.Fill(tableexcel);
                        break;
                    }
                }

                cmd = null;
                connection.Close();
            }
            return tableexcel;
        }

        /// <summary>
        /// Writes a header line of column names and then one line per row, with fields separated by
        /// commas and written as their ToString text without quoting.
        /// </summary>
        private string DataTable2CSV(DataTable tableexcel, string fileName)
        {
            StringBuilder sb = new StringBuilder();
            int i;

            // The CSV goes next to the source with only its extension changed, so parts.xlsx gives
            // parts.csv.
            string newfile = Path.ChangeExtension(fileName, ".csv");
            #region generate columns name

            for(i = 0; i < tableexcel.Columns.Count; i++)
            {
                sb.Append(tableexcel.Columns[i]);
                if (i < tableexcel.Columns.Count - 1)
                    sb.Append(",");
            }
            sb.AppendLine();
            #endregion

            #region generate values
            foreach (DataRow dr in tableexcel.Rows)
            {
                for(i=0;i<tableexcel.Columns.Count;i++)
                {
                    sb.Append(dr[i].ToString());

                    if(i < tableexcel.Columns.Count - 1)
                    sb.Append(",");
                }
                sb.AppendLine();
            }

            #endregion

            // An existing file at that path is replaced.
            if (System.IO.File.Exists(newfile))
                System.IO.File.Delete(newfile);

            // WriteAllText with no encoding argument writes UTF-8.
            System.IO.File.WriteAllText(newfile, sb.ToString());
            return newfile;
        }
    }
}
