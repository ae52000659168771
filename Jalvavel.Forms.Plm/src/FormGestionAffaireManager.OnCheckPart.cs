/*
 * Handles the contract-tab commands that check or synchronise components and delete component
 * relations, and opens the component search dialog. The project, drawing and assembly check
 * handlers each require the 3D engine, collect the bound items of the selected grid rows and pass
 * them to CheckPart. CheckPart runs a CheckPartProcess inside a FormProcess and reports through
 * Synchro_RunWorkerCompleted. Part-level synchronisation builds its own row list and calls
 * CheckPart directly, while the other levels re-raise the check on their buttons with the
 * SyncTitreBloc filter. The check, delete and part-sync paths act only when currentLevel matches
 * their grid and the contract tab is selected, and they set SuspendBindingNormeLinBase to true
 * before their work and back to false after it.
 */
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Phase;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectManager;
using ZalneBex.Enums;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LocalSettings = ValvoNia.Cad.LocalSettings;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : Jalvavel.Forms.Data.FormStandardManager<FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
        #region Controler

        /// <summary>
        /// Runs the component check on the selected projects and passes e.Filter through unchanged
        /// to CheckPart.
        /// </summary>
        private void OnCheckPart(object sender, CheckPartsEventArgs e)
        {
            // The component check needs the 3D engine. The method returns before
            // SuspendBindingNormeLinBase is set, so the flag is not left on.
            if (!LocalSettings.GraphicOptions.Activate3DEngine) { ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("La Vérification des composants ne fonctionne pas dans ce mode"),"Vérification des pièces",ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK); return; }
            this.SuspendBindingNormeLinBase = true;         
            // All three conditions must hold; if any fails nothing is checked, but the flag is
            // still reset at the end.
            if (currentLevel == ValvoNia.Base.Enums.Level.Project && Form.dgvProject.SelectedRow.Count > 0 && Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                List<NormeLin.Row> Rows = new List<NormeLin.Row>();
                // Walks the selection from last to first, so selecting A, B, C yields the array C,
                // B, A; rows not bound to a Project_Row are dropped.
                for (Int32 i = Form.dgvProject.SelectedRow.Count - 1; i >= 0; i--)
                {
                    NormeLin.Base.Project.Project_Row project = Form.dgvProject.SelectedRow[i].DataBoundItem as NormeLin.Base.Project.Project_Row;
                    if (project != null)
                        Rows.Add(project);
                }
                // An empty list, for instance when no selected row is a Project_Row, skips the
                // process entirely.
                if (Rows.Count > 0)
                    CheckPart(ValvoNia.Base.Enums.CheckPartLevel.Project, Rows.ToArray(), e.Filter);
            }
            this.SuspendBindingNormeLinBase = false;
        }
        /// <summary>
        /// Same flow as OnCheckPart for the drawing grid, with rows excluded on their BOO_PRODUCT
        /// value.
        /// </summary>
        private void OnCheckDrawing(object sender, CheckPartsEventArgs e)
        {
            if (!LocalSettings.GraphicOptions.Activate3DEngine) { ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("La Vérification des composants ne fonctionne pas dans ce mode"), "Vérification des pièces", ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK); return; }
            this.SuspendBindingNormeLinBase = true;
            if (currentLevel == ValvoNia.Base.Enums.Level.Drawing && Form.dgvDrawing.SelectedRow.Count > 0 && Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                List<NormeLin.Row> Rows = new List<NormeLin.Row>();
                for (Int32 i = Form.dgvDrawing.SelectedRow.Count - 1; i >= 0; i--)
                {
                    NormeLin.Plm.Drawing.Drawing_Row drawing = Form.dgvDrawing.SelectedRow[i].DataBoundItem as NormeLin.Plm.Drawing.Drawing_Row;
                    if (drawing != null)
                        if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(drawing.BOO_PRODUCT) != 1)
                            Rows.Add(drawing);
                }
                if (Rows.Count > 0)
                    CheckPart(ValvoNia.Base.Enums.CheckPartLevel.Drawing, Rows.ToArray(), e.Filter);
            }
            this.SuspendBindingNormeLinBase = false;
        }
        /// <summary>
        /// Same flow for the assembly grid; the view rows are filtered on BOO_PRODUCT in the same
        /// way as drawings.
        /// </summary>
        private void OnCheckAssembly(object sender, CheckPartsEventArgs e)
        {
            if (!LocalSettings.GraphicOptions.Activate3DEngine) { ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("La Vérification des composants ne fonctionne pas dans ce mode"), "Vérification des pièces", ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK); return; }
            this.SuspendBindingNormeLinBase = true;
            if (currentLevel == ValvoNia.Base.Enums.Level.Assembly && Form.dgvAssembly.SelectedRow.Count > 0 && Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                List<NormeLin.Row> Rows = new List<NormeLin.Row>();
                for (Int32 i = Form.dgvAssembly.SelectedRow.Count - 1; i >= 0; i--)
                {
                    NormeLin.Plm.AssemblyView.AssemblyView_Row drawing = Form.dgvAssembly.SelectedRow[i].DataBoundItem as NormeLin.Plm.AssemblyView.AssemblyView_Row;
                    if (drawing != null)
                        if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(drawing.BOO_PRODUCT) != 1)
                            Rows.Add(drawing.GetAssemblyRow());
                }
                if (Rows.Count > 0)
                    CheckPart(ValvoNia.Base.Enums.CheckPartLevel.Assembly, Rows.ToArray(), e.Filter);
            }
            this.SuspendBindingNormeLinBase = false;
        }
        /// <summary>
        /// construit à chaud la liste des composants
        /// </summary>
        /// <param name="level"></param>
        /// <param name="rows"></param>
        private void CheckPart(ValvoNia.Base.Enums.CheckPartLevel level, NormeLin.Row[] rows, ValvoNia.Base.Enums.CheckPartFilter filter)
        {
            // Level, rows and filter travel to CheckPartProcess bundled in one CheckPartArgs,
            // which is the argument given to the worker.
            Jalvavel.Processes.Plm.CheckPartArgs a = new CheckPartArgs(level, rows, filter);
            // The FormProcess is disposed when the using block ends.
            using (FormProcess f = new FormProcess(new CheckPartProcess(), false, true, false, false))
            {
                // The completion handler is attached before the worker starts, so it is in place
                // when the work ends.
                f.RunWorkerCompleted += Synchro_RunWorkerCompleted;
                try
                {
                    f.RunWorkerAsync(a);
                }
                catch (Exception ex)
                {
                    // An exception thrown while starting the worker is shown to the user instead
                    // of propagating to the handler that called CheckPart.
                    ElnoRa.MessageBox.Show(ex);
                }
            }
        }
        /// <summary>
        /// Deletes selected assembly relations through a background worker form whose DoWork
        /// handler is TabAssemblySynchroWS_DoWork.
        /// </summary>
        private void OnDelRowAssembly(object sender, System.EventArgs e)
        {
            this.SuspendBindingNormeLinBase = true;

            // Both AssemblyRelation and AssemblyList must be non-null, in addition to the level
            // and tab checks.
            if (currentLevel == ValvoNia.Base.Enums.Level.Assembly && Form.tabStripGeneral.SelectedTab == Form.ContratTabItem && AssemblyRelation != null && AssemblyList != null)
            {
                if (Form.dgvAssembly.SelectedRow.Count > 0)
                {
                    // The MultiThreading helper is built on the assembly grid and kept in a field,
                    // as is the worker, so other members can reach both while this call runs.
                    m_CtlMultiThreading = new MultiThreading(this.Form.dgvAssembly);
                    TabAssemblySynchroWs = new BackGroundWorkerForm(false, false, false);
                    TabAssemblySynchroWs.Text = "Supprimer un composant en cours ...";
                    TabAssemblySynchroWs.WorkerSupportsCancellation = true;
                    TabAssemblySynchroWs.WorkerReportsProgress = true;
                    TabAssemblySynchroWs.DoWork += TabAssemblySynchroWS_DoWork;
                    TabAssemblySynchroWs.RunWorkerAsync();
                    TabAssemblySynchroWs.Dispose();
                    TabAssemblySynchroWs = null;
                    m_CtlMultiThreading = null;
                }
            }

            this.SuspendBindingNormeLinBase = false;
        }
        /// <summary>
        /// supprime une relation
        /// </summary>
        private void OnDelRowPart(object sender, System.EventArgs e)
        {
            this.SuspendBindingNormeLinBase = true;

            // Unlike the assembly handler, the selection count is part of the single condition;
            // PartRelation and PartList must both be non-null.
            if (currentLevel == ValvoNia.Base.Enums.Level.Part && Form.tabStripGeneral.SelectedTab == Form.ContratTabItem && PartRelation != null && PartList != null &&  Form.dgvPart.SelectedRow.Count > 0)
            {
                m_CtlMultiThreading = new MultiThreading(this.Form.dgvPart);
                // Same worker setup as OnDelRowAssembly, using TabPrtSynchroWs, the part grid and
                // TabPrtSynchroWS_DoWork.
                TabPrtSynchroWs = new BackGroundWorkerForm(false, false, false);
                TabPrtSynchroWs.Text = "Supprimer un composant en cours ...";
                TabPrtSynchroWs.WorkerSupportsCancellation = true;
                TabPrtSynchroWs.WorkerReportsProgress = true;
                TabPrtSynchroWs.DoWork += TabPrtSynchroWS_DoWork;
                TabPrtSynchroWs.RunWorkerAsync();
                TabPrtSynchroWs.Dispose();
                TabPrtSynchroWs = null;
                m_CtlMultiThreading = null;
            }
            this.SuspendBindingNormeLinBase = false;
        }

        /// <summary>
        /// synchro assembly
        /// </summary>
        private void OnSyncAssembly(object sender, System.EventArgs e)
        {
            // Passes this form manager as sender and true to OnSynchroPart; no level or tab check
            // is made here.
            OnSynchroPart(this, true);
        }
        /// <summary>
        /// synchro part
        /// </summary>
        private void OnSyncPart(object sender, System.EventArgs e)
        {
            // Rows is filled only by Get_SynchroTitreBlocList, once for each selected part and,
            // below, for the child rows of sub-assemblies and PRS rows.
            List<NormeLin.Row> Rows = new List<NormeLin.Row>();
            // Outside the contract tab the handler does nothing at any level.
            if (Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                if (currentLevel == ValvoNia.Base.Enums.Level.Part)
                {
                    // This return comes before SuspendBindingNormeLinBase is set, so the flag never
                    // stays on when the 3D engine is off.
                    if (!LocalSettings.GraphicOptions.Activate3DEngine) { ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Vous ne pouvez pas synchroniser cette famille de relation dans ce mode"), "Synchronisation", ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK); return; }
                    this.SuspendBindingNormeLinBase = true;

                    if (PartRelation != null && PartList != null)
                    {
                        if (Form.dgvPart.SelectedRow.Count > 0)
                        {
                            for (Int32 i = Form.dgvPart.SelectedRow.Count - 1; i >= 0; i--)
                            {
                                // The "as" cast can give null for a row that is not a
                                // PartView_Row, and such rows are skipped.
                                NormeLin.Plm.PartView.PartView_Row part = Form.dgvPart.SelectedRow[i].DataBoundItem as NormeLin.Plm.PartView.PartView_Row;
                                if (part == null) continue;
                                Get_SynchroTitreBlocList(Rows, part);

                                // For a sub-assembly or PRS row, each direct child row is also
                                // passed to Get_SynchroTitreBlocList after the row itself.
                                if (part.RowIsSubAssembly || part.RowIsPRS)
                                {
                                    if (part.ChildRows.Count > 0)
                                    {
                                        foreach (NormeLin.Plm.PartView.PartView_Row CR in part.ChildRows)
                                        {
                                            Get_SynchroTitreBlocList(Rows, CR);
                                        }
                                    }
                                }
                                    
                            }  
                            if (Rows.Count > 0)
                            {
                                // Part-level synchronisation always uses CheckPartFilter.None,
                                // while the other levels go through their buttons with
                                // SyncTitreBloc.
                                CheckPart(ValvoNia.Base.Enums.CheckPartLevel.Part, Rows.ToArray(), ValvoNia.Base.Enums.CheckPartFilter.None);
                            }
                        }
                    }
                    this.SuspendBindingNormeLinBase = false;
                }
                else
                {
                    // Other levels delegate to their check button with the SyncTitreBloc filter,
                    // so the 3D-engine check and flag handling are left to whatever handles that
                    // button's event.
                    switch (currentLevel)
                    {
                        case ValvoNia.Base.Enums.Level.Project:
                            Form.btnCheckProject.RaiseCheckPart(ValvoNia.Base.Enums.CheckPartFilter.SyncTitreBloc);
                            break;
                        case ValvoNia.Base.Enums.Level.Drawing:
                            Form.btnCheckDrawing.RaiseCheckPart(ValvoNia.Base.Enums.CheckPartFilter.SyncTitreBloc);
                            break;
                        case ValvoNia.Base.Enums.Level.Assembly:
                            Form.btnCheckAssembly.RaiseCheckPart(ValvoNia.Base.Enums.CheckPartFilter.SyncTitreBloc);
                            break;
                        // Part is handled above; any level other than project, drawing or assembly
                        // does nothing.
                        default:
                            break;
                    }
                }
            }
        }
        #endregion Controler

        /// <summary>
        /// Builds the search manager once and reuses it, so the closed handler is subscribed only
        /// once; the Select2, SelectPhase2, btnShowPhases.Checked and phase-tab values are taken at
        /// the first call and not refreshed later.
        /// </summary>
        private void OnComponentSearch(object sender, System.EventArgs e)
        {
            if (componentSearchManager == null)
            {
                componentSearchManager = new FormComponentSearchManager(this.Select2, this.SelectPhase2, this.Form.btnShowPhases.Checked, Form.tabStripGeneral.SelectedTab == Form.PhaseTabItem);
                componentSearchManager.OnFormClosed += OnComponentSearchFormClosed;
            }
            // Load is called on each opening, also for the reused manager, before the modal
            // ShowDialog blocks until the dialog closes.
            componentSearchManager.Load();
            componentSearchManager.ShowDialog();
        }
    }
}
