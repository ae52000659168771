/*
 * Builds report document rows for a part selection and stores them in one bulk save. OnRun takes
 * the selection id from a Global data monitor, collects the distinct part ids in that selection
 * and passes them to GetValues, which fills the Values table with document information. Each row
 * of that table yields one ReportDoc row carrying the document id, the process guid and, when the
 * named file exists in the electronic document folder, the file's bytes. Cancellation is polled
 * through IsCancelled before each row and before the save, and any exception ends the process
 * through the abort notification.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;

using NormeLin;
using NormeLin.Base.ReportDoc;
using static NormeLin.Edition;
using NormeLin.Plm.Select_Part;
using Jalvavel.Edition;

using Jalvavel.Processes;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Report
{
    /// <summary>
    /// Processus de generation des documentations pour les bordereaux/DE.
    /// </summary>
    public class GenerateReportDoc : ApplicationProcess
    {
        /// <summary>
        /// Copied onto every saved row; the constructor does not check it, so it may be null.
        /// </summary>
        string guid;
        DataMonitor data;
        DataTable Values;

        public override string Name
        {
            get
            {
                return "GenerateReportDoc";
            }
        }

        public override string Text
        {
            get
            {
                return "Génération doc. du bordereau";
            }
        }

        public string Guid
        {
            get
            {
                return guid;
            }
        }

        public DataMonitor Data
        {
            get
            {
                return data;
            }
        }

        public GenerateReportDoc(string guid, DataMonitor data)
        {
            // Only data is validated here; a null or empty guid is accepted.
            if (data == null) throw new ArgumentNullException("data");

            // Enables cancellation, which OnRun polls through IsCancelled rather than being
            // interrupted.
            base.CanCancel = true;
            base.TradStatus = false;
            this.guid = guid;
            this.data = data;
        }

        #region Private methods.
        /// <summary>
        /// On a pending cancel, logs it, raises the cancelled notification and returns true so the
        /// caller returns at once; since rows are saved only after the loop, a cancel before the
        /// save leaves nothing written.
        /// </summary>
        bool IsCancelled()
        {
            if (base.Cancel)
            {
                base.OnLog(LogEventType.Information, this.Text + " ... Annulée", "");
                base.OnCancelled("");
                return true;
            }

            return false;
        }
        #endregion
        /// <summary>
        /// Replaces the Values field that OnRun reads next, so it must run before the null check on
        /// Values.
        /// </summary>
        void GetValues(HashSet<int> PceIds )
        {
            NbProcessed = 0;
            Values = ReportDoc_Factory.GetReportDocInfos(PceIds);
        }
        #region Protected methods.
        /// <summary>
        /// Execute le processus. 
        /// </summary>
        /// <param name="param">Paramètre pour l'execution du processus.</param>
        protected override void OnRun(RunParam<object, object> param)
        {
            base.OnLog(LogEventType.Statut, this.Text + "... Démarré", "");
            base.OnStarted(Traduction.TradWord("Génération doc.Démarré"));
            try
            {
                base.OnInitializing(Traduction.TradWord("... Initialisation"));
                Select_Part_Table Select_PartTable = null;
                // Only Global monitors are accepted, and the cast assumes a Global monitor is a
                // SelectPartDataMonitor; any other type throws and is reported as an abort by the
                // catch below.
                if (data.DataType == DataPartMonitorType.Global)
                {
                    Select_PartTable = Select_Part_Factory.GetById(((SelectPartDataMonitor)data).SlcId);
                }
                else
                {
                    throw new InvalidOperationException("Les données ne sont pas correctes");
                }
                HashSet<int> PceIds = new HashSet<int>();
                foreach (Select_Part_Row row in Select_PartTable)
                {
                    // The set removes duplicate part ids, so a part listed twice in the selection
                    // is queried once.
                    PceIds.Add(row.PCE_ID.ToInt32(0));
                }

                // An empty selection throws, which the catch turns into an aborted process rather
                // than a completed one.
                if (PceIds.Count <= 0) throw new ArgumentNullException("SlcId");

                GetValues(PceIds);

                #region Recuperation des documents.
                if (Values == null)
                    throw new ArgumentNullException("Le document n'a pas pu être récupéré");
                // Values is disposed when the block ends, including on the early returns taken
                // after a cancel.
                using (Values)
                {
                    if (Values.Rows.Count > 0)
                    {
                        // Rows accumulate in memory and are written in a single bulk call after
                        // the loop, so either all rows of the run are saved or none are.
                        ReportDoc_Table tblData = ReportDoc_Factory.GetTblEmpty();
                        foreach (DataRow row in Values.Rows)
                        {
                            if (IsCancelled())
                                return;
                            var rdc_DocName = row["RDC_DOCNAME"].ToString();
                            var rowTable = new ReportDoc_Row(tblData.GetTable());
                            rowTable.DOC_ID = row["DOC_ID"].ToInt32(0);
                            rowTable.GUID = this.Guid;
                            string dowloadFilePath = Path.Combine(Param.ElectronicDocumentManagementFolder, rdc_DocName);
                            if (dowloadFilePath != null)
                            {
                                // A missing file leaves RDC_DOC unset, but the row is still added,
                                // so each document row is saved with or without its content.
                                if (File.Exists(dowloadFilePath))
                                    rowTable.RDC_DOC = File.ReadAllBytes(dowloadFilePath);
                            }

                            tblData.NewRow(rowTable);
                        }
                        if (IsCancelled())
                            return;
                        ConnexionManager.PlmMain.SaveBulk(tblData, ReportDocTableDes.TableName, false);

                    }
                }
                #endregion Recuperation des documents.

                // Cancellation is checked before each file read and before the save; this last
                // check catches a cancel requested while no rows were pending or during the save.
                if (IsCancelled())
                    return;

                base.OnLog(LogEventType.Statut, this.Text + "... Finalisée", "");
                base.OnCompleted(Traduction.TradWord("Chargement doc. finalisée"));
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown; the caller learns of the failure only through the
                // log and the aborted notification.
                base.OnLog(ex, "Erreur " + this.Text + " ... Abandonnée");
                base.OnAborted(ex);
            }
        }
        #endregion
    }



}
