/*
 * Handles the operation-history button and the non-conformance button of the workstation feedback
 * form. Before its popup opens, the history button gets its enabled and visible state. A click on
 * it opens a revision dialog for the operation in the current grid row once the user has saved. A
 * click on the non-conformance button goes from each selected part feedback row to its BAR
 * feedback row, then the processing monitor row, the Fabdet row with the same PCE_ID and a
 * matching Fabdet_Monitor row, stopping with a warning at the first missing link. When every link
 * is found it opens the non-conformance dialog, with separate branches for one selected row and
 * for several, the second batching its queries.
 */
namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    using DevComponents.DotNetBar;
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;
    using NormeLin.Base.Operation;
    using NormeLin.Plm.Fabdet;
    using NormeLin.Plm.Feedback.FeedbackFbkCsl;
    using NormeLin.Plm.Feedback.Fabdet_Monitor;
    using NormeLin.Plm.Feedback.Processing_Monitor;
    using NormeLin.Plm.Fab_Error;
    using Jalvavel.Forms.Data;
    using Jalvavel.Forms.Plm.Analysis.Workstations;
    using Jalvavel.Forms.Plm.Feedback;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using MessageBox = ElnoRa.MessageBox;
    using Log = ValvoNia.UI.Log;
    using Traduction = ValvoNia.Base.Traduction;


    public sealed partial class FormWorkstationsFeedbackManager : FormStandardManager<FormWorkstationsFeedback>
    {
        private void OnBtnHistoOperation_PopupOpen(object a, PopupOpenEventArgs b)
        {
            // Enabled comes from aLoadCharts_HasRight and Visible from aLoadCharts_Enable, two
            // separate results, so the button can be shown yet disabled.
            Form.btnHistoOperation.Enabled = aLoadCharts_HasRight(Form.btnHistoOperation);
            Form.btnHistoOperation.Visible = aLoadCharts_Enable(Form.btnHistoOperation);
        }

        private void OnBtnHistoOperation_Click(object a, EventArgs b)
        {
            Log.WriteLogClickButton(Form.btnHistoOperation);

            try
            {
                // The dialog opens only when ForceUserToSave returns true; any other result ends
                // the click with no message.
                if (ForceUserToSave() == true)
                {
                    if (Form.dgvOperations.CurrentRow != null)
                    {
                        // A current row bound to anything other than Operation_Row is ignored.
                        if (Form.dgvOperations.CurrentRow.DataBoundItem is Operation_Row operationRow)
                        {
                            using FormOperationRevManager manager = new FormOperationRevManager(operationRow);
                            // Load runs before ShowDialog so the dialog has its data when it
                            // appears; the using declaration disposes the manager at the end of
                            // the block, after the modal dialog has closed.
                            manager.Load();
                            manager.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the save prompt, the load or the dialog is shown to the user
                // rather than leaving the event handler.
                MessageBox.Show(ex);
            }
        }

        private void OnBtnNonConformanceCreate_Click(object a, EventArgs b)
        {
            Log.WriteLogClickButton(Form.btnNonConformanceCreate);

            // The current row and its bound item must both be non-null before the selection is
            // read; otherwise the click does nothing.
            if (Form.dgvParts.CurrentRow != null)
            {
                if (Form.dgvParts.CurrentRow.DataBoundItem != null)
                {
                    // msg holds the translated base warning; each failure branch below appends a
                    // French detail line only while a debugger is attached, so normal users see
                    // only the translated text.
                    string msg = Traduction.TradWord("Impossible to create non-conformities");
                    // An empty or null selection returns with no message at all.
                    if (Form.dgvParts.SelectedRow is null || Form.dgvParts.SelectedRow.Count is 0)
                    {
                        return;
                    }

                    else if (Form.dgvParts.SelectedRow.Count is 1)
                    {
                        FeedbackFbkCsl_Row feedbackPartRow = Form.dgvParts.SelectedRow[0].DataBoundItem as FeedbackFbkCsl_Row;

                        // A single selected row that is not a FeedbackFbkCsl_Row leaves the click
                        // with no effect.
                        if (feedbackPartRow is not null)
                        {
                            // All feedback rows sharing the part's GUID are fetched, and the first
                            // whose FFC_TYP text equals "BAR" exactly, case included, becomes the
                            // bar row used for the later lookups.
                            FeedbackFbkCsl_Table totalFeedbackPartsTable = FeedbackFbkCsl_Factory.GetForGuid(feedbackPartRow.FFC_GUID.ToString());
                            FeedbackFbkCsl_Row feedbackBarRow = totalFeedbackPartsTable.FirstOrDefault(f => f.FFC_TYP.ToString() == "BAR");

                            if (feedbackBarRow == null)
                            {
                                if (System.Diagnostics.Debugger.IsAttached == true)
                                {
                                    msg = msg + Environment.NewLine + string.Format("Impossible de retrouver la ligne de BAR, avec {0} lignes, dont un FFC_TYP=BAR, dans 'FeedBack_Fbk_Csl' pour le FFC_SGUID {1}", totalFeedbackPartsTable.Count, feedbackPartRow.FFC_GUID);
                                }

                                MessageBox.Show(msg, Form.Titre, SP_Message_Image.Warning, MessageBoxButtons.OK);
                            }
                            else
                            {
                                // The lookup takes a list of FFC_IDs; here the list has one id and
                                // only the first returned row is used.
                                Processing_Monitor_Row processingMonitorRow = Processing_Monitor_Factory.GetByFfcId([feedbackBarRow.FFC_ID.ToInt32()]).FirstOrDefault();

                                if (processingMonitorRow == null)
                                {
                                    if (System.Diagnostics.Debugger.IsAttached == true)
                                    {
                                        msg = msg + Environment.NewLine + string.Format("Impossible de retrouver le suivi d'usinage à partir du FFC_ID {0}", feedbackBarRow.FFC_ID);
                                    }

                                    MessageBox.Show(msg, Form.Titre, SP_Message_Image.Warning, MessageBoxButtons.OK);
                                }
                                else
                                {
                                    Fabdet_Table fabdetTable = Fabdet_Factory.GetForProcessing(processingMonitorRow.PCS_ID.ToInt32());
                                    // Among the Fabdet rows of that processing, the first with the
                                    // part's PCE_ID is taken.
                                    Fabdet_Row fabdetPartRow = fabdetTable.FirstOrDefault(c => c.PCE_ID == feedbackPartRow.PCE_ID);

                                    if (fabdetPartRow == null)
                                    {
                                        if (System.Diagnostics.Debugger.IsAttached == true)
                                        {
                                            msg = msg + Environment.NewLine + string.Format("Impossible de retrouver la ligne de LMF , avec {0} lignes, dont un LMF_ID et un PCE_ID = {1}, dans 'Fabdet'", fabdetTable.Count, feedbackPartRow.PCE_ID);
                                        }

                                        MessageBox.Show(msg, Form.Titre, SP_Message_Image.Warning, MessageBoxButtons.OK);
                                    }
                                    else
                                    {
                                        Fabdet_Monitor_Table fabdetMonitorTable = Fabdet_Monitor_Factory.GetByLmfId([fabdetPartRow.LMF_ID.ToInt32()]);

                                        // To pass, the table must hold a row with this LMF_ID and
                                        // the part's WS_ID whose ER_ID is null; rows for that pair
                                        // with ER_ID set do not count.
                                        if (fabdetMonitorTable == null || fabdetMonitorTable.Any(a => a.LMF_ID == fabdetPartRow.LMF_ID && a.WS_ID == feedbackPartRow.WS_ID) == false || fabdetMonitorTable.Any(a => a.LMF_ID == fabdetPartRow.LMF_ID && a.WS_ID == feedbackPartRow.WS_ID && a.ER_ID == null) == false)
                                        {
                                            if (System.Diagnostics.Debugger.IsAttached == true)
                                            {
                                                msg = msg + Environment.NewLine + string.Format("Impossible de retrouver la ligne de Fabdet_Monitor , avec {0} lignes, dont un LMF_ID = {1} & WS_ID = {2} & ER_ID = NULL, dans 'Fabdet'", fabdetMonitorTable.Count, fabdetPartRow.LMF_ID, feedbackPartRow.WS_ID);
                                            }

                                            MessageBox.Show(msg, Form.Titre, SP_Message_Image.Warning, MessageBoxButtons.OK);
                                        }
                                        else
                                        {
                                            using FormNonConformanceManager tmp = new FormNonConformanceManager(fabdetMonitorTable, [feedbackPartRow], processingMonitorRow.PCS_ID.ToInt32(), totalFeedbackPartsTable);
                                            // The single-row dialog gets the whole monitor table,
                                            // a one-element part list, the PCS_ID and every
                                            // feedback row of the GUID.
                                            tmp.Load();

                                            if (tmp.ShowDialog() == DialogResult.OK)
                                            {
                                                // Only an OK result reloads the view; cancelling
                                                // leaves the grids as they are.
                                                OnRefreshView(true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The two dictionaries link each part's FFC_ID to a PCS_ID and each PCS_ID
                        // to an LMF_ID; the set gathers the LMF_IDs for one batched monitor query.
                        Dictionary<int, int> dicFfcIdPcsId = new Dictionary<int, int>();
                        Dictionary<int, int> dicPcsIdLmfId = new Dictionary<int, int>();
                        HashSet<int> fabdetSet = new HashSet<int>();

                        //DataGridView des pièces cochés puis validé
                        List<FeedbackFbkCsl_Row> feedbackPartRows = [];
                        // This branch is reached only when more than one row is selected.
                        foreach (DataGridViewRow row in Form.dgvParts.SelectedRow)
                        {
                            // A single selected row not bound to FeedbackFbkCsl_Row ends the whole
                            // action silently, even if the other rows are valid.
                            if (row.DataBoundItem is not FeedbackFbkCsl_Row fbkRow)
                            {
                                return;
                            }

                            feedbackPartRows.Add(fbkRow);
                        }

                        //Recupération des lignes de FeedbackCsl en corrélation avec les lignes de feedbackFbk sélectionnées
                        FeedbackFbkCsl_Table totalFeedbackPartsTable = FeedbackFbkCsl_Factory.GetForGuid(feedbackPartRows.Select(f => f.FFC_GUID.ToString()).Distinct().ToList());

                        //Récupération des indexes de FFC_ID correspondants aux FFC_Em en comparant avec le GUID du parent (même GUID)
                        HashSet<int> ffcIdSet = new HashSet<int>();
                        // First pass: each part must find a BAR row with its own GUID in the batch
                        // fetched above; the first part without one stops the action with a
                        // warning. The set drops repeats when parts share a GUID.
                        foreach (var row in feedbackPartRows)
                        {
                            // As in the single-row branch, this takes the row with the same GUID
                            // whose FFC_TYP is "BAR".
                            FeedbackFbkCsl_Row feedbackBarRow = totalFeedbackPartsTable.FirstOrDefault(f => f.FFC_GUID == row.FFC_GUID && f.FFC_TYP.ToString() == "BAR");

                            if (feedbackBarRow == null)
                            {
                                if (System.Diagnostics.Debugger.IsAttached == true)
                                {
                                    msg = msg + Environment.NewLine + string.Format("Impossible de retrouver la ligne de BAR, avec {0} lignes, dont un FFC_TYP=BAR, dans 'FeedBack_Fbk_Csl' pour le FFC_SGUID {1}", totalFeedbackPartsTable.Count, row.FFC_GUID);
                                }

                                MessageBox.Show(msg, Form.Titre, SP_Message_Image.Warning, MessageBoxButtons.OK);
                                return;
                            }

                            ffcIdSet.Add(feedbackBarRow.FFC_ID.ToInt32());
                        }

                        //Récupérations list<PCS_ID> des FFC_ID précédents
                        Processing_Monitor_Table pcsIdList = Processing_Monitor_Factory.GetByFfcId(ffcIdSet.ToList());

                        foreach (var row in feedbackPartRows)
                        {
                            // The BAR lookup is repeated here and cannot return null, since the
                            // first pass returned on any miss.
                            FeedbackFbkCsl_Row feedbackBarRow = totalFeedbackPartsTable.FirstOrDefault(f => f.FFC_GUID == row.FFC_GUID && f.FFC_TYP.ToString() == "BAR");
                            // The processing monitor row is matched by the bar's FFC_ID among the
                            // rows returned by the single batched query.
                            Processing_Monitor_Row tmp2 = pcsIdList.FirstOrDefault(p => p.FFC_ID.ToInt32() == feedbackBarRow.FFC_ID.ToInt32());

                            if (tmp2 == null)
                            {
                                if (System.Diagnostics.Debugger.IsAttached == true)
                                {
                                    msg = msg + Environment.NewLine + string.Format("Impossible de retrouver le suivi d'usinage à partir du FFC_ID {0}", feedbackBarRow.FFC_ID);
                                }

                                MessageBox.Show(msg, Form.Titre, SP_Message_Image.Warning, MessageBoxButtons.OK);
                                return;
                            }

                            // The key is the part's own FFC_ID, not the bar's, because the check
                            // after the monitor query starts from the part row.
                            dicFfcIdPcsId[row.FFC_ID.ToInt32()] = tmp2.PCS_ID.ToInt32();

                            //Récupération des lignes de fabdet en comparant avec les PCE_ID des lignes de feedbackFbk
                            Fabdet_Table fabdetTable = Fabdet_Factory.GetForProcessing(tmp2.PCS_ID.ToInt32());
                            Fabdet_Row fabdetPartRow = fabdetTable.FirstOrDefault(fab => fab.PCE_ID == row.PCE_ID);

                            if (fabdetPartRow == null)
                            {
                                if (System.Diagnostics.Debugger.IsAttached == true)
                                {
                                    msg = msg + Environment.NewLine + string.Format("Impossible de retrouver la ligne de LMF , avec {0} lignes, dont un LMF_ID et un PCE_ID = {1}, dans 'Fabdet'", fabdetTable.Count, row.PCE_ID);
                                }

                                MessageBox.Show(msg, Form.Titre, SP_Message_Image.Warning, MessageBoxButtons.OK);
                                return;
                            }

                            // The set keeps each LMF_ID once for the batched Fabdet_Monitor query
                            // that follows.
                            fabdetSet.Add(fabdetPartRow.LMF_ID.ToInt32());
                            dicPcsIdLmfId[tmp2.PCS_ID.ToInt32()] = fabdetPartRow.LMF_ID.ToInt32();
                        }

                        //Récupération des lignes de Fabdet_Monitor corrélées au LMF_ID du Fabdet et du WS_ID
                        Fabdet_Monitor_Table fabdetMonitorTable = Fabdet_Monitor_Factory.GetByLmfId([.. fabdetSet]);

                        foreach (var row in feedbackPartRows)
                        {
                            // Each part's LMF_ID comes from chaining the dictionaries: FFC_ID 5
                            // mapped to PCS_ID 7, and PCS_ID 7 mapped to LMF_ID 10, requires a
                            // monitor row with LMF_ID 10, the part's WS_ID and a null ER_ID. Both
                            // keys exist for every part because the second pass filled them before
                            // reaching here.
                            if (fabdetMonitorTable == null || fabdetMonitorTable.Any(a => a.LMF_ID.ToInt32() == dicPcsIdLmfId[dicFfcIdPcsId[row.FFC_ID.ToInt32()]] && a.WS_ID == row.WS_ID) == false || fabdetMonitorTable.Any(a => a.LMF_ID.ToInt32() == dicPcsIdLmfId[dicFfcIdPcsId[row.FFC_ID.ToInt32()]] && a.WS_ID == row.WS_ID && a.ER_ID == null) == false)
                            {
                                if (System.Diagnostics.Debugger.IsAttached == true)
                                {
                                    msg = msg + Environment.NewLine + string.Format("Impossible de retrouver la ligne de Fabdet_Monitor , avec {0} lignes, dont un LMF_ID = {1} & WS_ID = {2} & ER_ID = NULL, dans 'Fabdet'", fabdetMonitorTable.Count, dicPcsIdLmfId[dicFfcIdPcsId[row.FFC_ID.ToInt32()]], row.WS_ID);
                                }

                                MessageBox.Show(msg, Form.Titre, SP_Message_Image.Warning, MessageBoxButtons.OK);
                                return;
                            }
                        }

                        using FormNonConformanceManager tmp = new FormNonConformanceManager(fabdetMonitorTable, feedbackPartRows, dicFfcIdPcsId, dicPcsIdLmfId);
                        // The multi-row dialog takes both dictionaries in place of a single
                        // PCS_ID, so it can resolve each part's processing and LMF_ID on its own.
                        tmp.Load();

                        if (tmp.ShowDialog() == DialogResult.OK)
                        {
                            // As in the single-row branch, only an OK result refreshes the view.
                            OnRefreshView(true);
                        }
                    }
                }
            }
        }
    }
}
