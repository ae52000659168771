/*
 * Handles the toolbar and button clicks of the project management form for phases, errors,
 * contracts, reports and related editors. Most handlers act only while the form's save button is
 * disabled, and do nothing otherwise. Several open another manager window through
 * SendRibbonDroitManager with a Function that names the manager type and its parameters. Error
 * buttons fill their grid from Part_Factory.GetPartError for the current project, drawing or
 * assembly. FixMissingData collects ids from the selected items, lets the user pick options, then
 * runs the fix as a FormProcess while binding is suspended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using Jalvavel.Edition;
using DevComponents.DotNetBar;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using ValvoNia.UI;
using NormeLin.Plm.AssemblyView;
using ValvoNia.Cad;
using ValvoNia.UI.Cad;
using Jalvavel.Processes;
using ZalneBex;
using Jalvavel.Forms.Plm.Plan;
using ValvoNia.Single;
using Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm;
using Jalvavel.Forms.Plm.ProjectManager;
using System.Runtime.CompilerServices;
using NormeLin.Base;
using System.Windows.Media.Media3D;
using System.Security.Policy;
using Jalvavel.Forms.Data;
using System.Windows.Documents;
using TeldaRia;
using Jalvavel.Hmi;
using DevComponents.DotNetBar.Rendering;
using ZalneBex.Enums;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        #region Events

        /// <summary>
        /// Toggles phase display. The click is refused only when the top level is Phase and the
        /// save button is enabled; the checked state is flipped here, then the view and the phase
        /// tab are updated to match it.
        /// </summary>
        private void BtnShowPhasesClick(object sender, EventArgs e)
        {
            if (this.topLevel != TopLevel.Phase || base.Form.tsBtnSave.Enabled == false)
            {
                base.Form.btnShowPhases.Checked = !base.Form.btnShowPhases.Checked;
                ApplyShowPhases();
                ShowHideTabItemPhase(base.Form.PhaseTabItem, base.Form.btnShowPhases.Checked);
            }
        }

        /// <summary>
        /// Flips the checked state of the nesting quantity button only while the save button is
        /// disabled; the handler itself applies nothing else.
        /// </summary>
        private void BtnNestingQuantityClick(object sender, EventArgs e)
        {
            if (base.Form.tsBtnSave.Enabled == false)            
                base.Form.btnNestingQuantity.Checked = !base.Form.btnNestingQuantity.Checked;            
        }        

        private void BtnArcdProjectsClick(object sender, EventArgs e)
        {
            if (base.Form.tsBtnSave.Enabled == false)
                base.Form.btnArcdProjects.Checked = !base.Form.btnArcdProjects.Checked;
        }

        private void BtnAssemblyVentilationErrorClick(object sender, EventArgs e)
        {
            // The assembly id falls back to -1 when it cannot be converted, and the error flag
            // passed on is true only when PCE_ERR_IMP converts to exactly 1 (a missing value
            // counts as 0, so false).
            base.Form.btnAssemblyVentilationError.LoadDataTable(Part_Factory.GetPartError(Level.Assembly, this.currentAssemblyView.ASS_ID.ToInt32(-1), this.currentAssemblyView.PCE_ERR_IMP.ToInt32(0) == 1, false));
        }

        private void BtnDrawingVentilationErrorClick(object sender, EventArgs e)
        {
            // Same lookup at drawing level, keyed by DWG_ID of the current drawing.
            base.Form.btnDrawingVentilationError.LoadDataTable(Part_Factory.GetPartError(Level.Drawing, this.currentDrawing.DWG_ID.ToInt32(-1), this.currentDrawing.PCE_ERR_IMP.ToInt32(0) == 1, false));
        }

        private void BtnProjectVentilationErrorClick(object sender, EventArgs e)
        {
            // Same lookup at project level, keyed by COM_ID of the current project.
            base.Form.btnProjectVentilationError.LoadDataTable(Part_Factory.GetPartError(Level.Project, this.currentProject.COM_ID.ToInt32(-1), this.currentProject.PCE_ERR_IMP.ToInt32(0) == 1, false));
        }

        private void BtnFixMissingDataClick(object sender, EventArgs e)
        {
            this.FixMissingData(this);
        }

        /// <summary>
        /// With isSelectedPart false (the default), every item of the selection is used; with true,
        /// only the current item. The level in context.SelectedLevel must have a value, since Value
        /// is read directly for each id and for the fix manager.
        /// </summary>
        private void FixMissingData(IPartActionContext context, bool isSelectedPart = false)
        {
            List<int> idsToDelete = new List<int>();

            PartActionMode partActionMode = PartActionMode.Current;
            if (!isSelectedPart)
                partActionMode = PartActionMode.Selection;

            var selectedParts = context.GetSelectedItem(partActionMode);
            // A null selection leaves the list empty, so the fix manager still opens with an empty
            // id array.
            if (selectedParts != null)
            {
                foreach (var selectedPart in selectedParts)
                {
                    var id = PartActionBase.GetId(selectedPart, context.SelectedLevel.Value);
                    idsToDelete.Add(id);
                }
            }

            using (var partMissingDataManager = new ProjectManager.PartErrorFixManager(context.SelectedLevel.Value, idsToDelete.ToArray()))
            {
                partMissingDataManager.Load();
                // When no item needs fixing, no dialog is shown and only an information message is
                // displayed.
                if (partMissingDataManager.FixAvailable)
                {
                    if (partMissingDataManager.ShowDialog() == DialogResult.OK)
                    {
                        // Binding is suspended while the fix process runs and is restored only
                        // after the process object has been disposed and the dialog was confirmed.
                        this.SuspendBindingNormeLinBase = true;

                        // The action receives this form as its context along with the options the
                        // user chose in the fix dialog.
                        using (FormProcess process = new FormProcess(new Processes.Plm.PartAction.Actions.FixErrorPartAction.FixErrorPartAction(this, partMissingDataManager.Options)))
                        {
                            process.RunWorkerAsync();
                        }

                        this.SuspendBindingNormeLinBase = false;
                    }
                }
                else
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord("Toutes les pièces ont déjà un matériau et un traitement de surface."), Traduction.TradWord("Information"), SP_Message_Image.Information);
                }
            }
        }
        /// <summary>
        /// Acts only while the save button is disabled and the contract tab is selected; it then
        /// forwards to the finish handler of the current level, and any other level does nothing.
        /// </summary>
        private void BtnContractClick(object sender, EventArgs e)
        {   
            if (base.Form.tsBtnSave.Enabled == false)
            {
                if (base.Form.tabStripGeneral.SelectedTab == base.Form.ContratTabItem)
                {
                    switch (this.currentLevel)
                    {
                        case Level.Project:
                            BtnFinishProjetClick(this, new EventArgs());
                            break;
                        case Level.Drawing:
                            BtnFinishDrawingClick(this, new EventArgs());
                            break;
                        case Level.Assembly:
                            BtnFinishAssemblyViewClick(this, new EventArgs());
                            break;
                        case Level.Part:
                            BtnFinishNodeOrPartClick(this, new EventArgs());
                            break;
                    }                    
                }
            }
        }

        /// <summary>
        /// The selection panel is shown and filled only when at least one element is returned; an
        /// empty result leaves the screen unchanged.
        /// </summary>
        private void BtnExplorerCoratClick(object selectedObject, EventArgs e)
        {
            ContractElementDefCollection datas = GetElementsData();
            if (datas.Count > 0)
            {
                ShowSelectionPart();
                this.partSelection.AddToSelection(datas);
            }
        }
        
        /// <summary>
        /// Opens the phase composer for the current element after refreshing material and treatment
        /// data.
        /// </summary>
        private void BtnPhaseComposerClick(object selectedObject, EventArgs e)
        {
            if (base.Form.tsBtnSave.Enabled == false)
            {
                refreshMatFamilyTreatment();
                Element element = GetCurrentElement();
                Function func = new Function();
                func.TypeFunction = typeof(FormPhaseComposerManager);
                func.bModification = true;
                FormPhaseComposerManager manager = this.SendRibbonDroitManager(func) as FormPhaseComposerManager;
                // The manager is null when the opened window is not a phase composer; in that case
                // no handler is attached and no key is set.
                if (manager != null)
                {
                    // Subscribed so this form is notified when the composer is disposed.
                    manager.SpDisposing += ComposerManager_SpDisposing;
                    manager.SetCle0(element.Name, element.ID);
                }
            }
        }

        /// <summary>
        /// Opens manual feedback for a project when at least one of the current or opened projects
        /// exists.
        /// </summary>
        void BtnAjustementClick(object a, EventArgs b)
        {
            if (base.Form.tsBtnSave.Enabled == false)
            {
                if (this.currentProject == null && this.openedProject == null)
                    return;

                Function func = new Function();
                func.TypeFunction = typeof(Plm.Feedback.FormFeedbackManualManager);
                func.bModification = true;

                // The project used depends on the top level: Contract uses the current project,
                // Phase the opened project. For example, at Contract level with no current project
                // but an opened one, no parameter is set and the manager still opens without one.
                if (this.topLevel == TopLevel.Contract && this.currentProject != null)
                {
                    // Parameters are the project id (0 if it cannot be converted), its name, -1
                    // and null.
                    func.Parameter = new object[] { this.currentProject.COM_ID.ToInt32(0), this.currentProject.COM_NAM.ToString(), -1, null };
                }
                else if (this.topLevel == TopLevel.Phase && this.openedProject != null)
                {
                    func.Parameter = new object[] { this.openedProject.COM_ID.ToInt32(0), this.openedProject.COM_NAM.ToString(), -1, null };
                }

                this.SendRibbonDroitManager(func);
            }
        }

        /// <summary>
        /// The report opens only when ForceUserToSave returns true; any exception in building or
        /// opening it is shown to the user instead of being raised.
        /// </summary>
        private void BtnEditionClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(base.Form.btnEdition);

            try
            {
                if (this.ForceUserToSave())
                {
                    Function func = new Function();
                    func.TypeFunction = typeof(FormReportManager);
                    ReportContext model = new ReportContext();
                    model.UserId = CurrentUser.ID;
                    model.ReportModule = ValvoNia.Base.TradCombos.ReportModule.FormationCoutPrefabrication;
                    // The result replaces the model, so the context actually passed is whatever
                    // FillReportContext returns.
                    model = FillReportContext(model);
                    func.Parameter = new object[] { model };
                    func.bModification = true;
                    this.SendRibbonDroitManager(func);
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }


        /// <summary>
        /// Opens the material, family and treatment builder after refreshing the same data used by
        /// the phase composer.
        /// </summary>
        private void BtnMaterialTreatmentFamilyManagerClick(object sender, EventArgs e)
        {
            if (base.Form.tsBtnSave.Enabled == false)
            {
                refreshMatFamilyTreatment();
                Function func = new Function();
                func.TypeFunction = typeof(Plm.MefBuilder.FormMefBuilderManager);
                func.bModification = true;
                Plm.MefBuilder.FormMefBuilderManager m_FirstItem = this.SendRibbonDroitManager(func) as Plm.MefBuilder.FormMefBuilderManager;
                
                if (m_FirstItem != null)
                {
                    // Machining options are loaded just before the four values are copied, and
                    // only when the opened manager is of the expected type.
                    LoadCadMachiningOptions();
                    m_FirstItem.UsinageStandard = hasStandardToolings;
                    m_FirstItem.UsinageTraitement = hasTreatmentToolings;
                    m_FirstItem.UsinageFinition = hasPaintingToolings;
                    m_FirstItem.UsinageAssemblage = laserCuttingToolingId;
                }
            }
        }
        #endregion
    }
}
