/*
 * Runs a dialog that records non-conformance errors against feedback rows, in one of two modes
 * fixed by the constructor that is called. The single-part constructor takes one feedback row and
 * shows an open quantity: the part's CSL feedback rows minus the error rows already on its
 * production monitor row. The user then picks how many pieces to record. The multi-part
 * constructor records one error per feedback row, using the two id dictionaries. On OK, each piece
 * adds a Fab_Error row and moves one unit from the monitor row with LMM_TYP 0 to the one with
 * LMM_TYP 2, creating that row when absent, then saves both tables.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.Fabdet_Monitor;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Plm;
using Jalvavel.Logic;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Cad;
using ZalneBex.Enums;
using ZalneBex.Plm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// Formulaire de saisie NonConformance
    /// </summary>
    public sealed class FormNonConformanceManager : FormBaseDialogManager<Feedback.FormNonConformance>
    {
        #region Methods

        /// <summary>
        /// Monitor rows for the workstations involved; quarantine rows created on OK are added
        /// here, and the whole table is saved with the error table.
        /// </summary>
        Fabdet_Monitor_Table monitorTable;
        /// <summary>
        /// The single-part constructor needs exactly one row; the multi-part constructor accepts
        /// any count except one.
        /// </summary>
        List<NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row> feedbackPartRows;
        /// <summary>
        /// In single-part mode this is loaded by PCS id in the constructor and drives the open
        /// quantity and the free feedback ids; in multi-part mode OkButtonClick replaces it with
        /// the result of GetById(-1).
        /// </summary>
        NormeLin.Plm.Fab_Error.Fab_Error_Table errorTable;
        /// <summary>
        /// Set only by the single-part constructor; every error row created in that mode gets this
        /// PCS_ID.
        /// </summary>
        int currentPcsId;

        /// <summary>
        /// Multi-part mode only: every FFC_ID in feedbackPartRows must be a key here, and every
        /// resulting PCS id a key of lmfIdByPcsId, or the Dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        Dictionary<int, int> pcsIdByFfcId;
        Dictionary<int, int> lmfIdByPcsId;
        /// <summary>
        /// In single-part mode both rows are found once in the constructor; in multi-part mode they
        /// are looked up again for each feedback row.
        /// </summary>
        Fabdet_Monitor_Row productionRow;
        Fabdet_Monitor_Row quarantineRow;
        /// <summary>
        /// Used only in single-part mode, to count the part's CSL rows and list its other feedback
        /// ids.
        /// </summary>
        NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Table feedbackTable;

        /// <summary>
        /// OkButtonClick branches on this flag, so it must match the constructor that was used.
        /// </summary>
        bool isSinglePart;

        public FormNonConformanceManager(
           Fabdet_Monitor_Table fabdetMonitorTable,
            List<NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row> bradavanFeedbackPartRow,
            int pcsId,
            NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Table feedbackFbkCslTable)
        {


            isSinglePart = true;

            SetTradControlException(Form.lbPartInfo);
            SetTradControlException(Form.lbTotalQty);
            SetTradControlException(Form.tbQtyError);

            monitorTable = fabdetMonitorTable;
            feedbackPartRows = bradavanFeedbackPartRow;
            currentPcsId = pcsId;



            // Zero or several rows take the else branch and throw.
            if (bradavanFeedbackPartRow.Count == 1)
            {
                feedbackTable = feedbackFbkCslTable;

                // A row with LMM_TYP 0 must exist for the workstation, because its LMF_ID is read
                // just below.
                productionRow = monitorTable.FirstOrDefault(f => f.LMM_TYP.ToInt32() == 0 && f.WS_ID.ToInt32() == feedbackPartRows[0].WS_ID.ToInt32());

                // May be null; OkButtonClick then creates the quarantine row.
                quarantineRow = monitorTable.FirstOrDefault(f => f.LMM_TYP.ToInt32() == 2 && f.WS_ID.ToInt32() == feedbackPartRows[0].WS_ID.ToInt32());

                // This count includes the selected feedback row itself.
                int incidentQty = feedbackTable.Count(a => a.FFC_TYP.ToString() == "CSL" && a.PCE_ID.ToInt32() == feedbackPartRows[0].PCE_ID.ToInt32());

                Form.tbQtyError.MinValue = 0;
                Form.tbQtyError.Value = 0;
                Form.lbPartInfo.Text = $"{bradavanFeedbackPartRow[0].COM_NAM} - {bradavanFeedbackPartRow[0].DWG_NAM} - {bradavanFeedbackPartRow[0].ASS_NAM} - {bradavanFeedbackPartRow[0].PCE_NAM}";
                errorTable = NormeLin.Plm.Fab_Error.Fab_Error_Factory.GetByPcsId(currentPcsId);

                if (errorTable.Count(a => a.LMF_ID.ToInt32() == productionRow.LMF_ID.ToInt32()) > 0)
                {
                    // Example: 5 CSL rows for the piece and 2 error rows already on this LMF_ID
                    // give an open quantity of 3.
                    incidentQty -= errorTable.Count(a => a.LMF_ID.ToInt32() == productionRow.LMF_ID.ToInt32());
                }

                Form.lbTotalQty.Text = incidentQty.ToString();

                // With MinValue 0, this caps the user's entry to between 0 and the open quantity.
                Form.tbQtyError.MaxValue = incidentQty;

            }
            else
            {
                throw new Exception("Invalid argument");

            }
        }


        public FormNonConformanceManager(
           Fabdet_Monitor_Table fabdetMonitorTable,
            List<NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row> bradavanFeedbackPartRow,
            Dictionary<int, int> dicFfcIdPcsId,
            Dictionary<int, int> dicPcsIdLmfId)
        {

            isSinglePart = false;

            SetTradControlException(Form.lbPartInfo);
            SetTradControlException(Form.lbTotalQty);
            SetTradControlException(Form.tbQtyError);

            monitorTable = fabdetMonitorTable;
            feedbackPartRows = bradavanFeedbackPartRow;
            pcsIdByFfcId = dicFfcIdPcsId;
            lmfIdByPcsId = dicPcsIdLmfId;
            // A single row must go through the other constructor, which also needs the PCS id and
            // the feedback table.
            if (bradavanFeedbackPartRow.Count == 1)
            {
                throw new Exception("Not support");
            }

            // Every row gets exactly one error, so the quantity input and part label are hidden
            // and the total is just the row count.
            Form.lbTotalQty.Text = bradavanFeedbackPartRow.Count().ToString();
            Form.tbQtyError.Visible = false;
            Form.lbPartInfo.Visible = false;
            form.lbqty.Enabled = false;

        }

        /// <summary>
        /// Associe les evennements aux controles
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += OkButtonClick;
            Form.btnCancel.Click += CancelButtonClick;
            Form.KeyDown += new KeyEventHandler(FormDialogKeyDown);
        }

        /// <summary>
        /// Supprime les evennements associés aux controles
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnOk.Click -= OkButtonClick;
            Form.btnCancel.Click -= CancelButtonClick;
            // A new delegate still unsubscribes the earlier one, because delegates compare equal
            // by target and method.
            Form.KeyDown -= new KeyEventHandler(FormDialogKeyDown);
        }

        /// <summary>
        /// Applique les traductions
        /// </summary>
        protected override void Trad()
        {
            base.Trad();
            Form.Text = Form.Text.TradWord();
        }

        /// <summary>
        /// Raccourci clavier pour fermer le formulaire
        /// </summary>
        private void FormDialogKeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Escape)
            {
                // Escape goes through the Cancel button's click so that its logging and
                // DialogResult run.
                Form.btnCancel.RaiseClick();
            }

        }
        /// <summary>
        /// Fermer le formulaire
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);
            // A zero quantity in single-part mode closes as Cancel and saves nothing.
            if (Form.tbQtyError.Value == 0 && isSinglePart)
            {
                Form.DialogResult = DialogResult.Cancel;
            }
            else
            {
                if (isSinglePart)
                {
                    // The candidate FFC_IDs are the selected row first, then every other CSL
                    // feedback row of this part not yet linked to an error. Each new error row
                    // consumes one id in this order.
                    var bradavanFfcId = new List<int>();

                    // The selected id is added without checking errorTable. Example: selected 10,
                    // others 11, 12 and 13, with 12 already linked, gives [10, 11, 13].
                    bradavanFfcId.Add(feedbackPartRows[0].FFC_ID.ToInt32());
                    IEnumerable<int> bradavanIdError = feedbackTable.Where(f => f.FFC_TYP.ToString() == "CSL" && f.PCE_ID.ToInt32() == feedbackPartRows[0].PCE_ID.ToInt32() && f.FFC_ID.ToInt32() != feedbackPartRows[0].FFC_ID.ToInt32()).Select(f => f.FFC_ID.ToInt32()).ToList();

                    foreach (int ffcId in bradavanIdError)
                    {
                        if (!errorTable.Any(f => f.FFC_ID.ToInt32() == ffcId))
                        {
                            bradavanFfcId.Add(ffcId);
                        }
                    }

                    // There must be at least as many free feedback ids as requested pieces,
                    // otherwise bradavanFfcId[i] below would run out of range. The extra detail is
                    // shown only under a debugger.
                    if (bradavanFfcId.Count < Form.tbQtyError.Value)
                    {
                        var message = "Incident qty can't be superior to open qty.";
                        if (System.Diagnostics.Debugger.IsAttached)
                        {
                            message += System.Environment.NewLine + $"Incident qty:{bradavanFfcId.Count} Open qty:{Form.tbQtyError.Value}";
                        }

                        ElnoRa.MessageBox
                            .Show(
                            message,
                            Form.TitleText,
                            SP_Message_Image.Error,
                            System.Windows.Forms.MessageBoxButtons.OK);
                        // Returning leaves the dialog open with nothing added or saved.
                        return;
                    }

                    // Example: a quantity of 2 with [10, 11, 13] creates two error rows, for FFC
                    // 10 and 11, each with FER_QTY 1.
                    for (int i = 0; i < Form.tbQtyError.Value; i++)
                    {
                        NormeLin.Plm.Fab_Error.Fab_Error_Row finalErrorRow = new NormeLin.Plm.Fab_Error.Fab_Error_Row(errorTable.GetTable());
                        finalErrorRow.PCS_ID = currentPcsId;
                        finalErrorRow.FFC_ID = bradavanFfcId[i];
                        finalErrorRow.USR_IDC = CurrentUser.ID;
                        finalErrorRow.WS_ID = productionRow.WS_ID;
                        finalErrorRow.LMF_ID = productionRow.LMF_ID;
                        finalErrorRow.FER_QTY = 1;
                        finalErrorRow.FER_CMT = Form.tbComment.Text;
                        errorTable.NewRow(finalErrorRow);

                    }


                    // The same quantity is taken from the production row here and added to the
                    // quarantine row below. Example: LMM_QTY 8 with a quantity of 2 leaves 6.
                    productionRow.LMM_QTY = productionRow.LMM_QTY.ToInt32() - Form.tbQtyError.Value;

                    bool bIsNewQuarantine = false;
                    if (quarantineRow == null)
                    {
                        // A new quarantine row copies the production row's LMF, workstation, dates
                        // and duration, so it lines up with it.
                        quarantineRow = new Fabdet_Monitor_Row(monitorTable.GetTable());
                        quarantineRow.LMF_ID = productionRow.LMF_ID;
                        quarantineRow.WS_ID = productionRow.WS_ID;
                        quarantineRow.LMM_DAT_START = productionRow.LMM_DAT_START;
                        quarantineRow.LMM_DAT_END = productionRow.LMM_DAT_END;
                        quarantineRow.LMM_DUR = productionRow.LMM_DUR;
                        quarantineRow.LMM_TYP = 2;
                        bIsNewQuarantine = true;
                    }
                    quarantineRow.LMM_QTY = quarantineRow.LMM_QTY.ToInt32() + Form.tbQtyError.Value;
                    if (bIsNewQuarantine)
                    {
                        // Only a newly built row is added to the table, after its quantity is set;
                        // an existing quarantine row is updated in place.
                        monitorTable.NewRow(quarantineRow);
                    }

                }
                else
                {
                    // All error rows in this mode are added to this freshly loaded table, not to
                    // one loaded by PCS id.
                    errorTable = NormeLin.Plm.Fab_Error.Fab_Error_Factory.GetById(-1);


                    foreach (var row in feedbackPartRows)
                    {
                        NormeLin.Plm.Fab_Error.Fab_Error_Row fabErrorRow = new NormeLin.Plm.Fab_Error.Fab_Error_Row(errorTable.GetTable());


                        fabErrorRow.PCS_ID = pcsIdByFfcId[row.FFC_ID.ToInt32()];
                        fabErrorRow.FFC_ID = row.FFC_ID.ToInt32();
                        fabErrorRow.USR_IDC = CurrentUser.ID;
                        fabErrorRow.WS_ID = row.WS_ID.ToInt32();
                        // The LMF id comes from two lookups: feedback id to PCS id, then PCS id to
                        // LMF id.
                        fabErrorRow.LMF_ID = lmfIdByPcsId[pcsIdByFfcId[row.FFC_ID.ToInt32()]];

                        fabErrorRow.FER_QTY = 1;
                        fabErrorRow.FER_CMT = Form.tbComment.Text;

                        errorTable.NewRow(fabErrorRow);


                        // Matching on both the workstation and LMF_ID lets rows from different
                        // parts move units between different monitor rows. A row with LMM_TYP 0
                        // must match, since its LMM_QTY is changed below.
                        productionRow = monitorTable.FirstOrDefault(f => f.LMM_TYP.ToInt32() == 0 && f.WS_ID.ToInt32() == row.WS_ID.ToInt32() && f.LMF_ID.ToInt32() == fabErrorRow.LMF_ID.ToInt32());

                        quarantineRow = monitorTable.FirstOrDefault(f => f.LMM_TYP.ToInt32() == 2 && f.WS_ID.ToInt32() == row.WS_ID.ToInt32() && f.LMF_ID.ToInt32() == fabErrorRow.LMF_ID.ToInt32());

                        // Each feedback row moves exactly one unit from production to quarantine.
                        productionRow.LMM_QTY = productionRow.LMM_QTY.ToInt32() - 1;

                        bool bIsNewQuarantine = false;

                        if (quarantineRow == null)
                        {

                            quarantineRow = new Fabdet_Monitor_Row(monitorTable.GetTable());
                            quarantineRow.LMM_TYP = 2;
                            // Starts at 0 so that the increment below leaves the new row at 1.
                            quarantineRow.LMM_QTY = 0;
                            quarantineRow.LMF_ID = productionRow.LMF_ID;
                            quarantineRow.LMM_DAT_START = productionRow.LMM_DAT_START;
                            quarantineRow.LMM_DUR = productionRow.LMM_DUR;
                            quarantineRow.LMM_DAT_END = productionRow.LMM_DAT_END;
                            quarantineRow.WS_ID = productionRow.WS_ID;
                            bIsNewQuarantine = true;
                        }

                        quarantineRow.LMM_QTY = quarantineRow.LMM_QTY.ToInt32() + 1;
                        if (bIsNewQuarantine)
                        {
                            monitorTable.NewRow(quarantineRow);
                        }
                    }
                }


                {
                    // Both tables are registered on one SP_Database and written by a single Save
                    // call.
                    using (SP_Database db = new SP_Database())
                    {

                        db.Add(errorTable);
                        db.Add(monitorTable);
                        db.Save();
                    }

                    // This is reached only when Save returns, so OK is reported only after the
                    // rows are written.
                    Form.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Fermer le formulaire
        /// </summary>
        private void CancelButtonClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);
            // Closing as Cancel leaves the tables unsaved.
            Form.DialogResult = DialogResult.Cancel;
        }
        #endregion Methods

    }
}
