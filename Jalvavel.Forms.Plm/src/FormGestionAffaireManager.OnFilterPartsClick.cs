/*
 * Starts background Tekla work from rows selected in the drawing, assembly or part grids; the work
 * shown here filters phases by drawing name, or filters or selects assemblies by name. Each click
 * handler checks m_htk_node and a non-empty selection, shows a wait cursor, builds a
 * MultiThreading on the grid and a captioned BackGroundWorkerForm, hooks a DoWork method and
 * starts it, then disposes and clears both fields. Each DoWork method checks CancellationPending
 * between steps, gets a TeklaLinkManager from InitDefault, gathers names from the selected rows
 * and calls Show only when the Tekla call returns true. The DoWork methods read m_worker and
 * overwrite currentDrawing or currentAssemblyView, state shared with the rest of the class.
 */
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Tekla.TeklaLink;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MessageBox = ElnoRa.Data.MessageBox;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        //--> Tekla --->

        void OnFilterPartsClick(object sender, EventArgs e)
        {
            // Without a Tekla node or at least one selected drawing row the click does nothing and
            // shows no message.
            if (m_htk_node != null && Form.dgvDrawing.SelectedRow.Count > 0)
            {
                Form.UseWaitCursor = true;

                // These are class fields, and the DoWork method reaches the worker only through
                // m_worker, so m_worker must be assigned before RunWorkerAsync is called.
                m_CtlMultiThreading = new MultiThreading(Form.dgvDrawing);
                m_worker = new BackGroundWorkerForm(false, false, false);
                m_worker.Text = SP.Tls.acag(111537);
                // Enables the CancellationPending checks that let BW_FilterParts_DoWork stop
                // between its steps.
                m_worker.WorkerSupportsCancellation = true;
                m_worker.WorkerReportsProgress = true;
                m_worker.DoWork += new DoWorkEventHandler(BW_FilterParts_DoWork);

                m_worker.RunWorkerAsync();

                m_worker.Dispose();
                m_worker = null;

                m_CtlMultiThreading = null;

                Form.UseWaitCursor = false;
            }
        }

        void BW_FilterParts_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_worker.ReportProgress(-1);
                if (m_worker.CancellationPending == false)
                {
                    // A null manager from InitDefault ends the work quietly, with no message and
                    // no Tekla call.
                    TeklaLinkManager m_Tek = InitDefault();
                    if (m_Tek != null)
                    {
                        // A null COM_SRC makes the ToString call throw, which lands in the catch
                        // below and is shown in a message box.
                        string strBuilderFile = ((string)currentProject.COM_SRC).ToString();
                        string[] strBuilderPhasesName = null;

                        if (m_worker.CancellationPending == false)
                        {
                            // One name per selected drawing row, kept in SelectedRow order; the
                            // whole array goes to Tekla in a single call.
                            strBuilderPhasesName = new string[Form.dgvDrawing.SelectedRow.Count];
                            for (int j = 0; j < Form.dgvDrawing.SelectedRow.Count; j++)
                            {
                                // currentDrawing is overwritten on each pass, so with three rows
                                // selected it ends on SelectedRow[2]; the assembly actions later
                                // read that row as their from-phase.
                                currentDrawing = (NormeLin.Plm.Drawing.Drawing_Row)Form.dgvDrawing.SelectedRow[j].DataBoundItem;
                                strBuilderPhasesName[j] = ((string)currentDrawing.DWG_NAM).ToString();
                            }
                        }
                        else
                            return;

                        if (m_worker.CancellationPending == false)
                        {
                            // If the filter returns false, the Tekla view is not shown and no
                            // message is given.
                            if (m_Tek.FilterPhasesByNumber(strBuilderFile, strBuilderPhasesName))
                                m_Tek.Show();
                        }
                        else
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a DataBoundItem that is not a Drawing_Row, is shown
                // here and not rethrown, so the worker still ends normally.
                MessageBox.Show(ex);
            }
        }

        //---

        void OnFilterAndSelectAssembliesClick(object sender, EventArgs e)
        {
            // Same guard as for drawings, but on the assembly grid; it also keeps m_htk_node
            // non-null for the ID check in the DoWork method.
            if (m_htk_node != null && Form.dgvAssembly.SelectedRow.Count > 0)
            {
                Form.UseWaitCursor = true;

                // Tied to dgvAssembly, unlike the drawing action, because the names are read from
                // this grid.
                m_CtlMultiThreading = new MultiThreading(Form.dgvAssembly);
                m_worker = new BackGroundWorkerForm(false, false, false);
                m_worker.Text = SP.Tls.acag(111147);
                m_worker.WorkerSupportsCancellation = true;
                m_worker.WorkerReportsProgress = true;
                m_worker.DoWork += new DoWorkEventHandler(BW_FilterAndSelectAssemblies_DoWork);

                m_worker.RunWorkerAsync();

                m_worker.Dispose();
                m_worker = null;

                m_CtlMultiThreading = null;

                Form.UseWaitCursor = false;
            }
        }

        void BW_FilterAndSelectAssemblies_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_worker.ReportProgress(-1);
                if (m_worker.CancellationPending == false)
                {
                    TeklaLinkManager m_Tek = InitDefault();
                    if (m_Tek != null)
                    {
                        String strBuilderFile = ((string)currentProject.COM_SRC).ToString();
                        String strBuilderFromPhaseName = String.Empty;
                        // The from-phase stays empty unless a drawing has been picked and the node
                        // ID is not -1; for example, an ID of -1 sends an empty string even when
                        // currentDrawing is set.
                        if (currentDrawing != null && m_htk_node.ID != -1)
                            strBuilderFromPhaseName = ((string)currentDrawing.DWG_NAM).ToString();

                        String[] strBuilderToPhaseName = null;
                        if (m_worker.CancellationPending == false)
                        {
                            strBuilderToPhaseName = new String[Form.dgvAssembly.SelectedRow.Count];
                            for (int I = 0; I < Form.dgvAssembly.SelectedRow.Count; I++)
                            {
                                // As with drawings, currentAssemblyView is left on the last
                                // selected row after the loop.
                                currentAssemblyView = (NormeLin.Plm.AssemblyView.AssemblyView_Row)Form.dgvAssembly.SelectedRow[I].DataBoundItem;
                                strBuilderToPhaseName[I] = ((string)currentAssemblyView.ASS_NAM).ToString();
                            }
                        }
                        else
                            return;

                        if (m_worker.CancellationPending == false)
                        {
                            // Selecting rather than filtering is the only difference from
                            // BW_FilterAssemblies_DoWork; Show follows only a true result.
                            if (m_Tek.SelectAssembliesByName(strBuilderFile, strBuilderFromPhaseName, strBuilderToPhaseName))
                                m_Tek.Show();
                        }
                        else
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        //---

        void OnFilterAssembliesClick(object sender, EventArgs e)
        {
            // Set up exactly like OnFilterAndSelectAssembliesClick, apart from the caption number
            // and the DoWork handler it hooks.
            if (m_htk_node != null && Form.dgvAssembly.SelectedRow.Count > 0)
            {
                Form.UseWaitCursor = true;

                m_CtlMultiThreading = new MultiThreading(Form.dgvAssembly);
                m_worker = new BackGroundWorkerForm(false, false, false);
                m_worker.Text = SP.Tls.acag(111230);
                m_worker.WorkerSupportsCancellation = true;
                m_worker.WorkerReportsProgress = true;
                m_worker.DoWork += new DoWorkEventHandler(BW_FilterAssemblies_DoWork);

                m_worker.RunWorkerAsync();

                m_worker.Dispose();
                m_worker = null;

                m_CtlMultiThreading = null;

                Form.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Follows BW_FilterAndSelectAssemblies_DoWork step for step, with the same from-phase rule
        /// and the same name gathering; only the final Tekla call differs.
        /// </summary>
        void BW_FilterAssemblies_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                m_worker.ReportProgress(-1);
                if (m_worker.CancellationPending == false)
                {
                    TeklaLinkManager m_Tek = InitDefault();
                    if (m_Tek != null)
                    {
                        String strBuilderFile = ((string)currentProject.COM_SRC).ToString();
                        String strBuilderFromPhaseName = String.Empty;
                        // The same rule applies here: an empty from-phase is sent whenever no
                        // drawing is current or the node ID is -1.
                        if (currentDrawing != null && m_htk_node.ID != -1)
                            strBuilderFromPhaseName = ((string)currentDrawing.DWG_NAM).ToString();

                        String[] strBuilderToPhaseName = null;
                        if (m_worker.CancellationPending == false)
                        {
                            strBuilderToPhaseName = new String[Form.dgvAssembly.SelectedRow.Count];
                            for (int I = 0; I < Form.dgvAssembly.SelectedRow.Count; I++)
                            {
                                currentAssemblyView = (NormeLin.Plm.AssemblyView.AssemblyView_Row)Form.dgvAssembly.SelectedRow[I].DataBoundItem;
                                strBuilderToPhaseName[I] = ((string)currentAssemblyView.ASS_NAM).ToString();
                            }
                        }
                        else
                            return;

                        if (m_worker.CancellationPending == false)
                        {
                            // A false result from FilterAssembliesByName leaves the Tekla view
                            // hidden and shows no message.
                            if (m_Tek.FilterAssembliesByName(strBuilderFile, strBuilderFromPhaseName, strBuilderToPhaseName))
                                m_Tek.Show();
                        }
                        else
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        //---

        void OnFilterSelectedPartsClick(object sender, EventArgs e)
        {
            // The part grid gets the same guard; with no selected part row the click does nothing.
            if (m_htk_node != null && Form.dgvPart.SelectedRow.Count > 0)
            {
                Form.UseWaitCursor = true;

                // The MultiThreading instance is bound to dgvPart, the grid whose selection this
                // action uses.
                m_CtlMultiThreading = new MultiThreading(Form.dgvPart);
                m_worker = new BackGroundWorkerForm(false, false, false);
                m_worker.Text = SP.Tls.acag(111319);
                m_worker.WorkerSupportsCancellation = true;
                m_worker.WorkerReportsProgress = true;
                m_worker.DoWork += new DoWorkEventHandler(BW_FilterSelectedParts_DoWork);

                m_worker.RunWorkerAsync();

                m_worker.Dispose();
                m_worker = null;

                m_CtlMultiThreading = null;

                Form.UseWaitCursor = false;
            }
        }
    }
}
