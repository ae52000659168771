/*
 * Imports parts listed in a line-based text file and carries them through id lookup, selection
 * creation and CAM file rewriting. LoadData turns each line into a ClDataElement. SetIdForElements
 * resolves each element's project, part, drawing and assembly ids from a server table, and
 * CreateSelection saves a new selection with one part row per element. ExportCAM builds the export
 * CAM file from the last selection saved on this PC, then UpdateCAM rewrites header fields in its
 * in-memory blocks and writes the result to the import CAM file. The steps share clData and
 * strErrorMessage, must run in that order, and report progress through the optional
 * background-worker form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NormeLin.Base.Application;
using NormeLin.Base.Model;
using NormeLin.Base.Project;
using NormeLin.Plm.Selection;
using NormeLin.Plm.Select_Part;
using System.IO;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.User;
using System.Text;
using System.Data;
using NormeLin.Plm.CamBuild;
using Jalvavel.Forms;
using NormeLin;

namespace Jalvavel.Interfaces.Lorralix.Import
{
    internal class ImportProcess
    {
        #region variables
        /// <summary>
        /// Filled by LoadData, given ids by SetIdForElements, then read by CreateSelection and
        /// UpdateCAM; LoadData appends, so calling it twice accumulates elements.
        /// </summary>
        private List<ClDataElement> clData;
        private ImportOptions importOptions;
        /// <summary>
        /// Exposed through ErrorMessage and meant to be read after a step returns false; every step
        /// except LoadData clears it first.
        /// </summary>
        private string strErrorMessage;
        /// <summary>
        /// May be null, in which case every progress helper does nothing.
        /// </summary>
        private BackGroundWorkerForm bgwProc = null;
        /// <summary>
        /// Percent is computed as curStep * 100 / totalElementInList; a total of 0 makes StepIt a
        /// no-op.
        /// </summary>
        private int totalElementInList;
        private int curStep;
        #endregion

        public string ErrorMessage { get { return strErrorMessage; } }

        #region progress bar
        /// <summary>
        /// Effacing progress bar and define the maximum
        /// </summary>
        /// <param name="totElm"></param>
        protected void ResetPercent(int totElm)
        {
            // A negative total reports -1 and zeroes the total, so later StepIt calls report
            // nothing until EndStep; ExportCAM and UpdateCAM use this form.
            if (bgwProc != null)
            {
                if (totElm < 0)
                {
                    bgwProc.ReportProgress(-1);
                    totalElementInList = 0;
                }
                else
                {
                    bgwProc.ReportProgress(0);
                    totalElementInList = totElm;
                }
                curStep = 0;
            }
        }

        /// <summary>
        /// Move a step forward
        /// </summary>
        protected void StepIt()
        {
            if (bgwProc != null)
            {
                if (totalElementInList > 0)
                {
                    curStep = curStep + 1;
                    // Integer division truncates: with 5 elements the callers pass 15, so the last
                    // step reports 5 * 100 / 15 = 33 and EndStep then jumps to 100.
                    bgwProc.ReportProgress((curStep * 100) / totalElementInList);
                }
            }
        }
        /// <summary>
        /// End the progress
        /// </summary>
        protected void EndStep()
        {
            if (bgwProc != null)
            {
                bgwProc.ReportProgress(100);
            }
        }
        /// <summary>
        /// Set the text in progressbar
        /// </summary>
        /// <param name="text"></param>
        protected void PrcSetText(string text)
        {
            if (bgwProc != null)
            {
                bgwProc.Text = text;
            }
        }
        #endregion

        /// <summary>
        /// Temporary CAM files are removed before any step runs, so a leftover file from an earlier
        /// run cannot pass ExportCAM's existence check.
        /// </summary>
        public ImportProcess(ImportOptions options, BackGroundWorkerForm bgwProc)
        {
            this.importOptions = options;
            this.bgwProc = bgwProc;
            //effacing the procedure
            DeleteProcedureFile();
            //creating structure for object
            clData = new List<ClDataElement>();
        }

        /// <summary>
        /// Deletes the temporary export and import CAM files; a file that does not exist is
        /// skipped.
        /// </summary>
        public void DeleteProcedureFile()
        {
            string fileName2 = System.IO.Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
            string fileName3 = System.IO.Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
            //effaçage avant test
            if (File.Exists(fileName3))
            {
                File.Delete(fileName3);
            }
            if (File.Exists(fileName2))
            {
                File.Delete(fileName2);
            }
        }

        public bool LoadData(string fileName)
        {
            try
            {
                // Lines whose ClDataElement.LoadData returns false are skipped silently. Any
                // exception, including one raised while parsing a line, ends the loop and returns
                // false with the file name in the message. Elements added before the failure stay
                // in clData.
                using (StreamReader sr = new StreamReader(fileName))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        ClDataElement element=new ClDataElement();
                        if (element.LoadData(line))
                        {

                            clData.Add(element);
                        }
                    }
                }
            }
            catch
            {
                strErrorMessage = Strings.ImportFileError + fileName;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Escapes a value for a DataTable.Select filter: '[', ']', '*' and '%' are wrapped in
        /// brackets, and single quotes are doubled. For example, A*B'C becomes A[*]B''C. Null input
        /// returns null.
        /// </summary>
        private static string EscapeLike(string value)
        {
            if (value == null) return null;
            StringBuilder sbEsc = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%') sbEsc.Append('[').Append(c).Append(']');
                else if (c == '\'') sbEsc.Append("''");
                else sbEsc.Append(c);
            }
            return sbEsc.ToString();
        }

        public bool SetIdForElements()
        {
            strErrorMessage = string.Empty;
            PrcSetText(Strings.CheckCompanyPart);
            DataTable dt = null;
            bool deja = false;
            bool atleastTen = false;
            try
            {
                // Collects each distinct company name once: the local company when the options are
                // valid, plus every element's source company.
                HashSet<string> hsCom = new HashSet<string>();
                if (importOptions.IsValid())
                {
                    hsCom.Add(importOptions.ComNam);
                }
                foreach (ClDataElement dataElement in clData)
                {
                    hsCom.Add(dataElement.dataComSrc);
                }
                dt = Project_Factory.GetAllStructureNameAndId(CurrentCompany.ID, hsCom);
            }
            catch
            {
                // Any failure while building the name set or querying the server is reported as a
                // server access error, and no element is touched.
                strErrorMessage = Strings.ImportCannotAccSrv;
                return false;
            }
            DataRow[] row = null;
            //on charge la liste des pieces de compagnie
            ResetPercent(clData.Count + 10);
            string strSel = null;
            foreach (ClDataElement dataElement in clData)
            {
                //on cherche la piece pour la compagnie importée
                strSel = Strings.ImportSelectCompLike + EscapeLike(dataElement.dataComSrc)
                        + Strings.AndPartNameLike + EscapeLike(dataElement.dataPceNam) + Strings.SelectLastSuffix;
                // The part is first looked up under the element's own source company; when several
                // rows match, only the first is used.
                row = dt.Select(strSel);
                if (row.Length != 0)
                {
                    dataElement.dataComSrcId = row[0][Tb_Project.TB_PRJ_ID].ToInt32();
                    dataElement.dataPceId = row[0][Tb_Project.TB_PCE_ID].ToInt32();
                    dataElement.dataDwgId = row[0][Tb_Project.TB_DWG_ID].ToInt32();
                    dataElement.dataAssId = row[0][Tb_Project.TB_ASS_ID].ToInt32();
                    deja = true;
                }
                else //sinon on cherche pour la compagnie locale
                {
                    // Fallback: when the options are valid, the same part name is searched under
                    // the local company. A match replaces the element's source company with the
                    // local company name.
                    if (importOptions.IsValid())
                    {
                        strSel = Strings.ImportSelectCompLike + EscapeLike(importOptions.ComNam)
                        + Strings.AndPartNameLike + EscapeLike(dataElement.dataPceNam) + Strings.SelectLastSuffix;
                        row = dt.Select(strSel);
                        if (row.Length != 0)
                        {
                            //si trouvée on prend l'id de la compagnie locale
                            dataElement.dataComSrc = importOptions.ComNam;
                            dataElement.dataComSrcId = row[0][Tb_Project.TB_PRJ_ID].ToInt32();
                            dataElement.dataPceId = row[0][Tb_Project.TB_PCE_ID].ToInt32();
                            dataElement.dataDwgId = row[0][Tb_Project.TB_DWG_ID].ToInt32();
                            dataElement.dataAssId = row[0][Tb_Project.TB_ASS_ID].ToInt32();
                            deja = true;
                        }
                        // For an unmatched element, the ImportAtLeast header is written once,
                        // guarded by atleastTen. Then one ImportAtLeastP entry is appended with
                        // the company and part name. The company is still the source one, because
                        // it is only replaced on a match.
                        if (row.Length == 0)
                        {
                            if (!atleastTen)
                            {
                                strErrorMessage = Strings.ImportAtLeast;
                                atleastTen = true;
                            }
                            strErrorMessage = strErrorMessage + String.Format(Strings.ImportAtLeastP, dataElement.dataComSrc, dataElement.dataPceNam);
                        }
                    }
                    else
                    {
                        if (!atleastTen)
                        {
                            strErrorMessage = Strings.ImportAtLeast;
                            atleastTen = true;
                        }
                        strErrorMessage = strErrorMessage + String.Format(Strings.ImportAtLeastP, dataElement.dataComSrc, dataElement.dataPceNam);
                    }
                }
                StepIt();
            }
            EndStep();
            // Returns false only when some element went unmatched and none matched. For example,
            // with 3 elements and 1 found, it returns true while the message still lists the other
            // 2, whose ids stay unresolved.
            if (!string.IsNullOrEmpty(strErrorMessage) && !deja)
            {
                return false;
            }
            return true;
        }

        public bool CreateSelection()
        {
            //Create the selection
            strErrorMessage = string.Empty;
            PrcSetText(Strings.ImportPreparingSelection);
            //Select parts (but not link)
            Selection_Table slTab;
            Selection_Row slRow = null;
            Select_Part_Table sltTab;
            Select_Part_Row sltRow = null;
            slTab = Selection_Factory.GetById(-1);
            sltTab = Select_Part_Factory.GetById(-1);
            using (SP_Database database = new SP_Database())
            {
                database.Add(slTab);
                database.Add(sltTab);
                // Registers the SLC_ID link between the part-row table and the selection table on
                // the same database object that saves them together below.
                database.AddDependency(sltTab, new[] { Tb_Table_Def.TB_TDF_COL_SLC_ID }, slTab, new[] { Tb_Table_Def.TB_TDF_COL_SLC_ID }, Strings.PartSelectionDependency);
                slRow = new Selection_Row(slTab.GetTable());
                slRow.SetDefaultValue();
                ResetPercent(clData.Count + 10);
                // The selection row is added before the loop so that every part row can copy its
                // SLC_ID.
                slTab.NewRow(slRow);
                foreach (ClDataElement dataElement in clData)
                {
                    sltRow = new Select_Part_Row(sltTab.GetTable());
                    sltRow.SetDefaultValue();
                    // Each part row references the new selection and carries the ids resolved by
                    // SetIdForElements plus the element's quantity. LAN_ID, PRD_ID and PRE_ID are
                    // set to -1, and BOO_ACT is set to 1.
                    sltRow.SLC_ID = slRow.SLC_ID;
                    sltRow.PCE_ID = dataElement.dataPceId;
                    sltRow.SLC_QTY = dataElement.dataPceQty;
                    sltRow.DWG_ID = dataElement.dataDwgId;
                    sltRow.ASS_ID = dataElement.dataAssId;
                    sltRow.LAN_ID = -1;
                    sltRow.PRD_ID = -1;
                    sltRow.PRE_ID = -1;
                    sltRow.BOO_ACT = 1;
                    sltTab.NewRow(sltRow);
                    StepIt();
                }

                try
                {
                    PrcSetText(Strings.ImportCreatingSelection);
                    EndStep();
                    // A failed save returns false with ImportCannotCreateSelection; the using
                    // block disposes the database in both outcomes.
                    database.Save();
                }
                catch
                {
                    strErrorMessage = Strings.ImportCannotCreateSelection;
                    return false;
                }
            }
            return true;
        }

        public bool ExportCAM()
        {
            PrcSetText(Strings.InformationCreating);
            strErrorMessage = string.Empty;
            string fileName = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
            //effaçage avant test
            DeleteProcedureFile();
            // Relies on the selection saved by CreateSelection being the last one saved on this
            // PC; an id of 0 or less means none was found.
            int selectId = Selection_Factory.GetLastSelectionSavedOnThisPc();
            if (selectId <= 0)
            {
                strErrorMessage = Strings.ImportSelectionNoFound;
                return false;
            }
            //creating from define criteria
            try
            {
                ResetPercent(-1);
                CamBuilderSelect cBuilder = new CamBuilderSelect(selectId, false);
                cBuilder.DeleteInputCamBlock = false;
                // The file's existence is checked after Build because the build can return without
                // having written the export file at the expected path.
                cBuilder.Build(false, false);
                //verify if file exists
                if (!File.Exists(fileName))
                {
                    strErrorMessage = Strings.CamFileNotCreated + fileName;
                    return false;
                }
            }
            catch (Exception ex)
            {
                strErrorMessage = Strings.CamFileNotCreated + ex.Message;
                return false;
            }
            return true;
        }

        public bool UpdateCAM()
        {
            PrcSetText(Strings.ImportTreating);
            strErrorMessage = string.Empty;
            string testFileName;
            string resFileName;
            StringBuilder sb;
            try
            {
                testFileName = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
                resFileName = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
                // Reads the export file produced by ExportCAM, which must exist before this step
                // runs.
                var cam = new CCam(testFileName);
                ResetPercent(-1);
                //getting all blocks
                sb = new StringBuilder();
                cam.SetPos(0);
                cam.Open();
                try
                {
                //run whole cam file
                while (cam.LitNextEntite())
                {
                    // Only entities of type CAM_BLOC_EN_MEMOIRE are edited and appended to the
                    // output; entities of any other type are left out of the result file.
                    if (cam.type == CamEntitee.CAM_BLOC_EN_MEMOIRE)
                    {
                        //select individual Elements
                        string nam = cam.ReadHead(Proc_CAM_Headers.NAME);
                        // Blocks are matched to elements by part name, and the first element with
                        // that name wins. A name missing from clData throws, the catch below
                        // reports it, and no result file is written.
                        ClDataElement selElement = clData.Find(x => x.dataPceNam == nam);
                        if (selElement == null)
                        {
                            throw new Exception(Strings.ImportPartNotFound + nam);
                        }
                        // Header values come from the element's dataComNam and quantity and from
                        // RootCompanyName; several headers are deliberately blanked with empty
                        // strings.
                        cam.WriteHead(Proc_CAM_Headers.COMPANY, selElement.dataComNam + Variables.RootCompanyName);
                        cam.WriteHead(Proc_CAM_Headers.IMPORTER1, "");
                        cam.WriteHead(Proc_CAM_Headers.IMPORTER3, Proc_CAM_Headers.IMPORTER3Val);
                        cam.WriteHead(Proc_CAM_Headers.MODIFONLY, selElement.dataComNam);
                        cam.WriteHead(Proc_CAM_Headers.PRCCRT, selElement.dataPceQty.ToString());
                        cam.WriteHead(Proc_CAM_Headers.PRCMOD, Variables.RootCompanyName);
                        cam.WriteHead(Proc_CAM_Headers.PROCEDE, selElement.dataComNam);
                        cam.WriteHead(Proc_CAM_Headers.PLI, "");
                        cam.WriteHead(Proc_CAM_Headers.PLANMOD, "");
                        cam.WriteHead(Proc_CAM_Headers.PLIT, selElement.dataPceQty.ToString());
                        cam.WriteHead(Proc_CAM_Headers.PLIREF, Variables.RootCompanyName);
                        cam.WriteHead(Proc_CAM_Headers.DESSINATEUR, Variables.RootCompanyName);
                        cam.WriteHead(Proc_CAM_Headers.PANNEAU, "");
                        cam.WriteHead(Proc_CAM_Headers.DESSIN, "");
                        cam.WriteHead(Proc_CAM_Headers.APPLCRT, "");
                        cam.WriteHead(Proc_CAM_Headers.DATEMOD, Variables.RootCompanyName);
                        cam.WriteHead(Proc_CAM_Headers.PLANCRT, selElement.dataComNam);
                        sb.Append(cam.ToString());
                    }
                }
                }
                finally
                {
                    // The CAM file is closed even when a block fails, before the exception reaches
                    // the outer catch.
                    cam.CloseFile();
                }
                // Overwrites any existing result file with the concatenated text of all edited
                // blocks.
                using (StreamWriter outfile = new StreamWriter(resFileName, false))
                {
                    outfile.Write(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                strErrorMessage = Strings.ImportErrorUpdating + ex.Message;
                return false;
            }
            return true;
        }
    }
}
