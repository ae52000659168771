/*
 * Runs the nesting layout for the current nesting row and reloads its results into the form.
 * ExecNesting removes manually added stock rows, saves pending edits, then runs
 * FormBackGroundWorkerForm_DoWork inside a BackGroundWorkerForm. The worker picks the first export
 * workstation with a usable production nesting file, keeps only the order parts its nested parts
 * use, builds the layout and attaches the tile reports to the bar rows through
 * PrintXmlTilesReport. Only when the run reports completion does ExecNesting pull the used
 * quantities, stock, bars and items back from the database and rebuild the views and colours.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Data;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.StockView;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Ddx.Log;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {
        #region Esegui Nestaggio
        //------------------------------------------------------------------------------------------
        private void ExecNesting(object sender, EventArgs e)
        {
            //rimuovo eventuali occorrenze aggiunte manualmente
            List<StockViewRow> bradavanRemove = new List<StockViewRow>();
            // Deletable rows are gathered first and removed in a second loop, so the collection is
            // not changed while the foreach is still enumerating it.
            foreach (StockViewRow r in stockViewTable)
                if (r.CanDeleteObject())
                    bradavanRemove.Add(r);

            foreach (StockViewRow r in bradavanRemove)
                stockViewTable.Remove(r);

            // Pending edits are saved only while the save button is enabled; ForceUserToSave then
            // decides whether the run goes ahead at all.
            if (Form.tsBtnSave.Enabled)
                base.Action_Save();

            if (this.ForceUserToSave()) 
            {
                // The worker form is disposed in the outer finally, whether the run completes,
                // fails or is never marked complete.
                BackGroundWorkerForm form = new BackGroundWorkerForm(false, false, false);
                try 
                {                    
                    form.WorkerSupportsCancellation = false;
                    form.TradText = false;
                    form.Text = Traduction.TradWord("Nesting (LayOut)...");
                    form.TradStatusText = false;
                    form.WorkerReportsProgress = true;
                    form.DoWork += new DoWorkEventHandler(FormBackGroundWorkerForm_DoWork);
                    bool completed = false;
                    try 
                    {
                        // If the run throws, the error is shown and completed stays false, so the
                        // reload block below is skipped.
                        completed = (bool)form.RunWorkerAsync();
                    }
                    catch (Exception ex)
                    {
                        ElnoRa.MessageBox.Show(ex);
                    }
                    finally
                    {
                        // The handler is detached in finally so that a later run, which attaches
                        // it again, does not invoke it twice.
                        form.DoWork -= new DoWorkEventHandler(FormBackGroundWorkerForm_DoWork);
                        if (completed)
                        {                            
                            // Binding is suspended while the in-memory tables are refreshed; it is
                            // reset to false after the merge and also in the catch block.
                            this.SuspendBindingNormeLinBase = true;

                            try
                            {
                                // Used quantities read from the database are copied onto the rows
                                // of nestdetTable that have the same NED_ID; database rows with no
                                // match in memory are ignored.
                                Nestdet_Table nd = Nestdet_Factory.GetByNesId(ObjectExtensions.ToInt32(nestingRow.NES_ID, 0), true, true);
                                if (nd != null)
                                {
                                    foreach (Nestdet_Row r in nd)
                                    {
                                        Nestdet_Row rr = nestdetTable.FindPrimaryKey(r.NED_ID); //ricerco riferimento nella tabella utilizzi generali
                                        if (rr != null)
                                            rr.QTY_USE = r.QTY_USE;
                                    }
                                }
                                // The second argument is true only when storageTable has rows.
                                // Stock used quantities are matched on NST_ID in the same way as
                                // the detail rows above.
                                Neststk_Table ss = Neststk_Factory.GetByNesId(ObjectExtensions.ToInt32(nestingRow.NES_ID, 0), storageTable.Count > 0);
                                if (ss != null)
                                {
                                    foreach (Neststk_Row r in ss)
                                    {
                                        Neststk_Row rr = nestDorrevikTable.FindPrimaryKey(r.NST_ID); //ricerco riferimento nella tabella utilizzi generali
                                        if (rr != null)
                                            rr.NST_USED_QTY = r.NST_USED_QTY;
                                    }
                                }
                                NestBar_Table nb = NestBar_Factory.GetByNesId(
                                            Convert.ToInt32(nestingRow.NES_ID),
                                            storageTable.Count > 0,
                                            true);

                                NestItem_Table ninor = NestItem_Factory.GetByNesId(Convert.ToInt32(nestingRow.NES_ID));
                                // Constraints are switched off while stock, bars and items are
                                // appended, so rows can be added even though related rows arrive
                                // in separate tables. They are checked together when switched back
                                // on.
                                optimizeCuttingViewTable.NestBarTable.GetTable().DataSet.EnforceConstraints = false;

                                optimizeCuttingViewTable.NestDorrevikTable.AddRowFromTable(ss, false);
                                optimizeCuttingViewTable.NestBarTable.AddRowFromTable(nb, false);
                                optimizeCuttingViewTable.NestItemTable.AddRowFromTable(ninor, false);

                                // Turning constraints back on validates every merged row; a
                                // violation throws and lands in the catch block below.
                                optimizeCuttingViewTable.NestBarTable.GetTable().DataSet.EnforceConstraints = true;

                                this.SuspendBindingNormeLinBase = false;

                                // AcceptChanges marks the merged rows as unchanged, so a later
                                // save does not treat rows just loaded from the database as new
                                // edits.
                                optimizeCuttingViewTable.NestDorrevikTable.GetTable().AcceptChanges();
                                optimizeCuttingViewTable.NestBarTable.GetTable().AcceptChanges();
                                optimizeCuttingViewTable.NestItemTable.GetTable().AcceptChanges();
                                optimizeCuttingViewTable.NestDetTable.GetTable().AcceptChanges();
                                // The list of removed bar guids is emptied because the tables now
                                // mirror the database state.
                                bradavanBarGuidsRemoved.Clear();

                                updateAfterColorChange = true;
                                optimizeCuttingViewTable.BuildTable();

                                stockViewTable.BuildTable(false);
                                stockViewTable.GestStorage = storageTable.Count > 0;

                                // The tree view and the stock binding source are pointed at the
                                // rebuilt tables before colours are applied and the views
                                // refreshed.
                                treeViewStock.NestDorrevikViewTable = stockViewTable;
                                bsStock.DataSource = nestDorrevikTable;

                                ApplyForColorPrimary();
                                ApplyForColorBars();  

                                ((FormNesting)this.Form).btnNotTotallyNested.Checked = false;

                                RefreshBarsView();
                                RefreshPrimaryView();
                            }
                            catch
                            {
                                // Re-enabling constraints sits in its own try because it can throw
                                // again on the same bad rows; swallowing that keeps the message
                                // and the binding reset running.
                                try
                                {
                                    optimizeCuttingViewTable.NestBarTable.GetTable().DataSet.EnforceConstraints = true;
                                }
                                catch
                                {
                                }
                                // Only a generic translated message is shown; the caught exception
                                // itself is not reported.
                                MessageBox.Show(Traduction.TradWord("The occurrence assignment layout has generated an error! Please try again!"), Traduction.TradWord("Executing projection"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.SuspendBindingNormeLinBase = false;
                            }
                        }                     
                    }
                }
                finally
                {
                    if (form != null)
                        form.Dispose();
                }
            }
        }

        /// <summary>
        /// Background step of the run. e.Result starts false and becomes true only after
        /// CreateLayoutTmp returns true and PrintXmlTilesReport finishes without throwing; every
        /// early exit leaves it false.
        /// </summary>
        private void FormBackGroundWorkerForm_DoWork(object sender, DoWorkEventArgs e)
        {
            string creWorkstation = null;
            string layoutTmpFile = null;
            string logFilePath = null;
            ProductionNestingIntegration pni = null;

            e.Result = false;
            // Any row still left in nestItemTable stops the run with a message shown on the UI
            // thread.
            if (nestItemTable.Count > 0)
            {
                threading.InvokeMethod(new MethodInvoker(delegate
                {
                    MessageBox.Show(Traduction.TradWord("Alcuni profili non sono stati accoppiati correttamente!") + string.Format(Traduction.TradWord("Impossibile continuare la procedura"), new object[0]), Traduction.TradWord("#Messaggio"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }));
            }
            else
            {
                (sender as BackGroundWorkerForm).ReportProgress(-1);
                ValvoNia.UI.Log.WriteLogClickButton(((FormNesting)base.Form).btnExportDDX);
                if (dataDDX == null)
                {
                    // The DDX workstation parameters are loaded only once and cached in dataDDX;
                    // later runs reuse the same rows.
                    dataDDX = WSPARAM_Factory.GetWSEnabledForDDX(CurrentCompany.ID);
                }
                // Both the DDX parameters and at least one fabjob row are required; the job code
                // is read from the first fabjob row.
                if (dataDDX.Rows.Count == 0 || fabjobTable.Count == 0)
                {
                    threading.InvokeMethod(new MethodInvoker(delegate
                    {
                        MessageBox.Show(Traduction.TradWord("Impossibile caricare i parametri di esportazione per il DDX!"), Traduction.TradWord("#Errore"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }));
                }
                else
                {
                    // The job code becomes a subfolder under each workstation's export folder.
                    string commessa = fabjobTable[0][global::aps.aicm(479168)].ToString();
                    // Workstations are tried in row order. pni stays set only when the loop hits
                    // the break, which needs an existing file, checkNullPNI set to true and at
                    // least one nesting. Every other attempt ends with pni set to null, and
                    // creWorkstation keeps the value of the last row tried.
                    foreach (DataRow rwDDX in dataDDX.Rows)
                    {
                        creWorkstation = rwDDX[global::aps.aicm(479176)].ToString().Trim();
                        try
                        {
                            // All three paths share the same folder column and job subfolder; they
                            // differ only in the file name.
                            string flPNI = Path.Combine(rwDDX[global::aps.aicm(479193)].ToString(), commessa, global::aps.aicm(479199));
                            logFilePath = Path.Combine(rwDDX[global::aps.aicm(479193)].ToString(), commessa, "log.json");
                            layoutTmpFile = Path.Combine(rwDDX[global::aps.aicm(479193)].ToString(), commessa, global::aps.aicm(478776));
                            if (File.Exists(flPNI))
                            {
                                bool checkNullPNI = false;
                                pni = PniSerializer.Open(flPNI, ref checkNullPNI);
                                if (checkNullPNI)
                                {
                                    pni.Nestings.NestingsName = commessa;
                                    if (pni.Nestings.NestingsList.Count > 0)
                                    {
                                        // Errors from the log file become exceptions in exLis and
                                        // are handed to MKBradavan on the UI thread. The break
                                        // that follows runs whether or not the log exists or holds
                                        // errors.
                                        LogFile log = LogFile.Read(logFilePath);
                                        if (log != null)
                                        {
                                            exLis = new List<Exception>();
                                            List<LorroLor> errs = log.GetErrors();
                                            if (errs.Count > 0)
                                            {
                                                foreach (var err in errs)
                                                    exLis.Add(new Exception(err.GroupName + global::aps.aicm(478736) + err.Code + global::aps.aicm(478739) + err.Message + global::aps.aicm(478743)));

                                                threading.InvokeMethod(new MethodInvoker(MKBradavan));
                                            }
                                        }
                                        break;
                                    }
                                }
                                pni = null;
                            }
                        }
                        catch
                        {
                            // Any failure while opening the file or reading the log is replaced by
                            // a new exception without the original attached, and it leaves DoWork.
                            throw new Exception(global::aps.aicm(478745));
                        }
                    }
                    // A null pni here means that no workstation supplied a usable file.
                    if (pni == null)
                    {
                        MessageBox.Show(Traduction.TradWord("Non sono stati trovati cicli di lavoro. L'esportazione verr\u00e0 abortita!"), Traduction.TradWord("Aggiornamento del PNI"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ValvoNia.Base.Log.WriteLog(LogEventType.WARNING, Traduction.TradWord("Non sono stati trovati cicli di lavoro. L'esportazione verr\u00e0 abortita!"), "", "");
                        return;
                    }
                    // CNC parts and inventory items are cleared before the layout is built.
                    if (pni.CNCParts.Count > 0)
                    {
                        pni.CNCParts.Clear();
                    }
                    if (pni.InventoryItems.Count > 0)
                    {
                        pni.InventoryItems.Clear();
                    }

                    // Order parts are narrowed to those matched by at least one nested part, and
                    // each is kept once by reference. For example, nestings that nest parts A, A
                    // and B leave the list as [A, B].
                    List<OrderPart> listOrderParts = new List<OrderPart>();

                    foreach (Jalvavel.Pni.Nesting nesting in pni.Nestings.NestingsList)
                    {
                        // A nesting with no cutting workstation takes the workstation of the row
                        // that supplied the file.
                        if (string.IsNullOrEmpty(nesting.CuttingWorkstation))
                        {
                            nesting.CuttingWorkstation = creWorkstation;
                        }
                        foreach (NestedPart nestedPart in nesting.NestedParts)
                        {
                            OrderPart itemOrd = pni.OrderParts.Find((OrderPart p) => p.IsEqualTo(nestedPart));
                            // A single nested part with no matching order part aborts the whole
                            // run.
                            if (itemOrd == null)
                                throw new Exception(global::aps.aicm(478793));
                            
                            if (listOrderParts.Find((OrderPart p) => itemOrd == p) == null)
                            {
                                listOrderParts.Add(itemOrd);
                            }
                        }
                    }
                    // This also triggers when the nestings contain no nested parts at all.
                    if (listOrderParts.Count == 0)
                        throw new Exception(global::aps.aicm(478793));
                    
                    // The file's order parts are replaced in place by the filtered list, which
                    // keeps its first-seen order.
                    pni.OrderParts.Clear();
                    pni.OrderParts.AddRange(listOrderParts);

                    // Material properties must come back non-empty before the layout can be built.
                    List<ProjectEntity> project = LoadMaterialProperties(pni);
                    if (project == null || project.Count == 0)
                    {
                        throw new Exception(global::aps.aicm(478905));
                    }
                    if (CreateLayoutTmp(pni, project))
                    {
                        PrintXmlTilesReport(layoutTmpFile);
                        e.Result = true;
                    }
                }
            }
        }

        /// <summary>
        /// Attaches the zipped XML and X3D tile reports produced by the layout to each bar row,
        /// then saves the rows once if at least one was touched. Errors are shown and then
        /// rethrown, so the caller does not mark the run complete.
        /// </summary>
        private void PrintXmlTilesReport(string layoutTmpFile)
        {
            // SendMessage records whether any bar row was changed, so Save runs only when there is
            // something to write.
            bool SendMessage = false;
            // The two arrays run in parallel: index 0 pairs the XML column with the .xml file and
            // index 1 pairs the X3D column with the .x3d file.
            string[] NameCampsDoc = new string[2]
            {
                "NBR_STPXML",
                "NBR_STPX3D"
            };
            string[] FilesXml = new string[2]
            {
                "_DeepSea.xml",
                "_DeepSea.x3d"
            };
            string xmlFile = null;
            string sourceXml = null;

            try
            {
                // The bar rows of this nesting are loaded again into the nestBarTable field,
                // replacing the table it held before.
                nestBarTable = NestBar_Factory.GetByIdNesId(ObjectExtensions.ToInt32(nestingRow.NES_ID, 0));

                using (NormeLin.SP_Database dataBase = new NormeLin.SP_Database())
                {
                    // Registering the table with the database object lets the single Save below
                    // write every row changed in the loop.
                    dataBase.Add(nestBarTable);

                    foreach (NestBar_Row nbRow in nestBarTable)
                    {
                        // Only rows with a non-empty value in this column are processed; the
                        // others are left untouched.
                        if (nbRow[global::aps.aicm(478115)].ToString().Length > 0)
                        {
                            string name = nbRow[global::aps.aicm(478115)].ToString();
                            // The last four characters are dropped; for example, a 10-character
                            // value keeps its first 6.
                            string delEst = ValvoNia.Base.Extensions.StringExtensions.Left(name, name.Length - 4);
                            string CodeFile = delEst;

                            // Every asterisk is replaced, including one at position 0.
                            if (CodeFile.IndexOf('*') >= 0)
                            {
                                CodeFile = CodeFile.Replace('*', 'x');
                            }
                            bool notXml = false;
                            // For each suffix a file path is built from the layout folder and the
                            // code; a missing or empty file leaves that column unchanged.
                            for (int i = 0; i < 2; i++)
                            {
                                xmlFile = string.Format(global::aps.aicm(478123), layoutTmpFile, CodeFile, FilesXml[i]);

                                if (File.Exists(xmlFile))
                                {
                                    using (StreamReader sr = new StreamReader(xmlFile, System.Text.Encoding.Default))
                                    {
                                        sourceXml = sr.ReadToEnd();

                                        if (!string.IsNullOrEmpty(sourceXml))
                                        {
                                            // The text is read and re-encoded with
                                            // Encoding.Default, the system code page, and then
                                            // zipped into the column.
                                            byte[] xml = System.Text.Encoding.Default.GetBytes(sourceXml);
                                            nbRow[NameCampsDoc[i]] = ValvoNia.Base.Tools.ConversionFunctions.ByteZip(xml);

                                            // notXml becomes true only when the XML report (index
                                            // 0) was stored; the X3D file has no effect on it.
                                            if (i == 0)
                                                notXml = true;
                                        }
                                    }
                                }
                            }

                            // These two columns are set for every processed row, whether or not
                            // any report file was found.
                            nbRow[global::aps.aicm(478134)] = string.Format(global::aps.aicm(478143), CodeFile);
                            nbRow[global::aps.aicm(478087)] = 1;

                            // This column is written only when no XML report was stored for the
                            // row.
                            if (!notXml)
                            {
                                nbRow[global::aps.aicm(478099)] = string.Format(global::aps.aicm(478177));
                            }

                            SendMessage = true;
                        }
                    }

                    if (SendMessage)
                        dataBase.Save();
                }
            }
            catch (Exception e)
            {
                // After the message, the exception is rethrown so that DoWork stops before it sets
                // e.Result to true.
                MessageBox.Show(e.Message, Traduction.TradWord("Error PrintXmlTilesReport"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }
        #endregion
    }
}
