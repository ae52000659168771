/*
 * Builds the caption strings that show the current position in two level chains: contract,
 * project, drawing, assembly and part, and contract, project, phase, job and job detail. It opens
 * a picker dialog for a level, then passes any changed choice to the matching Set method, and it
 * updates each level button's name, GUID and icon. GetLevelString supplies the dialog title that
 * ModifArborescence passes to OpenModalManagedForm. All methods read the form's shared current
 * elements, where an ID of -1 is treated as no selection. The refreshing field pairs every
 * NeedUpdateSelection attach with its detach after the dialog closes.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Single;
using NormeLin.Base.EventClass;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship;
using ZalneBex.Enums;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.Drawing;
using System.Windows.Forms;
using static DevComponents.DotNetBar.TabStrip;
using Project = NormeLin.Base.Project;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        #region Kyk

        /// <summary>
        /// Returns P unchanged when it is not null and a new empty Function otherwise, so a caller
        /// never gets null back.
        /// </summary>
        private Function ValideFonction(Function P)
        {
            if (P != null) return P;
            return new Function();
        }

        /// <summary>
        /// Builds the label for level p from the translated level text, a separator and the names
        /// shown on the parent level buttons, each followed by a separator constant. The element's
        /// own ID, in option brackets, is added only when bBypassDev is true and the ID is not -1.
        /// Any level outside the five cases gives back the empty string.
        /// </summary>
        private string GetSelectionLevelText(Level p)
        {
            string _selectedItem = "";
            // This is true when Tools.IsUserSelbeRel accepts the current login or when
            // Variables.IsModeDebugTech is set. It alone decides whether any ID suffix is shown,
            // and for Assembly it also decides whether the drawing name is shown.
            var bBypassDev = Tools.IsUserSelbeRel(CurrentUser.Login) || Variables.IsModeDebugTech;
            switch (p)
            {
                case Level.Contract:
                    _selectedItem = Form.btnContract.TradLevelText + Const.txtSEPARATOR;
                    // Example: with bBypassDev true and contract ID 42, the label ends with
                    // txtOPENION2, then "42", then txtCLOSEOPTION. With an ID of -1 nothing is
                    // added, whoever the user is.
                    if (contractElement.ID != -1 && bBypassDev) _selectedItem += Const.txtOPENION2 + contractElement.ID.ToString() + Const.txtCLOSEOPTION;
                    break;
                case Level.Project:
                    // The project label names only the selected contract, and txtSEPARATORMSG1
                    // closes that name.
                    _selectedItem = Form.btnProject.TradLevelText + Const.txtSEPARATOR + Form.btnContract.SelectedElement + Const.txtSEPARATORMSG1;
                    if (projectElement.ID != -1 && bBypassDev) _selectedItem += Const.txtOPENION2 + projectElement.ID.ToString() + Const.txtCLOSEOPTION;
                    break;
                case Level.Drawing:
                    // The drawing label names the contract and then the project, and
                    // txtSEPARATORMSG1 follows each name.
                    _selectedItem = Form.btnDrawing.TradLevelText + Const.txtSEPARATOR + Form.btnContract.SelectedElement + Const.txtSEPARATORMSG1 + Form.btnProject.SelectedElement + Const.txtSEPARATORMSG1;
                    if (drawingElement.ID != -1 && bBypassDev) _selectedItem += Const.txtOPENION2 + drawingElement.ID.ToString() + Const.txtCLOSEOPTION;
                    break;
                case Level.Assembly:
                    // The choice of drawing or no-drawing separator rests on drawingElement.ID and bBypassDev
                    // together, so with the ID bypass off the drawing name is left out even when a
                    // drawing is selected.
                    if (drawingElement.ID != -1 && bBypassDev)
                        _selectedItem = Form.btnAssembly.TradLevelText + Const.txtSEPARATOR + Form.btnContract.SelectedElement + Const.txtSEPARATORMSG1 + Form.btnProject.SelectedElement + Const.txtSEPARATORMSG1 + Form.btnDrawing.SelectedElement + Const.txtSEPARATORMSG1;
                    else
                        _selectedItem = Form.btnAssembly.TradLevelText + Const.txtSEPARATOR + Form.btnContract.SelectedElement + Const.txtSEPARATORMSG1 + Form.btnProject.SelectedElement + Const.txtSEPARATORMSG29;
                    if (assemblyElement.ID != -1 && bBypassDev) _selectedItem += Const.txtOPENION2 + assemblyElement.ID.ToString() + Const.txtCLOSEOPTION;
                    break;
                case Level.Part:

                    // Four layouts, by whether a drawing (drawingElement) and an assembly (assemblyElement) are selected;
                    // a missing level is replaced by a different separator constant rather than an
                    // empty name.
                    if (drawingElement.ID == -1 && assemblyElement.ID != -1)
                        _selectedItem = Form.btnPart.TradLevelText + Const.txtSEPARATOR + Form.btnContract.SelectedElement + Const.txtSEPARATORMSG1 + Form.btnProject.SelectedElement + Const.txtSEPARATORMSG29 + Form.btnAssembly.SelectedElement + Const.txtSEPARATORMSG1;
                    else if (drawingElement.ID != -1 && assemblyElement.ID == -1)
                        _selectedItem = Form.btnPart.TradLevelText + Const.txtSEPARATOR + Form.btnContract.SelectedElement + Const.txtSEPARATORMSG1 + Form.btnProject.SelectedElement + Const.txtSEPARATORMSG1 + Form.btnDrawing.SelectedElement + Const.txtSEPARATORMSG29;
                    else if (drawingElement.ID == -1 && assemblyElement.ID == -1)
                        _selectedItem = Form.btnPart.TradLevelText + Const.txtSEPARATOR + Form.btnContract.SelectedElement + Const.txtSEPARATORMSG1 + Form.btnProject.SelectedElement + Const.txtSEPARATORMSG19;
                    else
                        _selectedItem = Form.btnPart.TradLevelText + Const.txtSEPARATOR + Form.btnContract.SelectedElement + Const.txtSEPARATORMSG1 + Form.btnProject.SelectedElement + Const.txtSEPARATORMSG1 + Form.btnDrawing.SelectedElement + Const.txtSEPARATORMSG1 + Form.btnAssembly.SelectedElement + Const.txtSEPARATORMSG1;
                    // The part ID comes from partElement, unlike the other levels which use contractElement, projectElement, drawingElement
                    // and assemblyElement.
                    if (partElement.ID != -1 && bBypassDev) _selectedItem += Const.txtOPENION2 + partElement.ID.ToString() + Const.txtCLOSEOPTION;
                    break;
            }
            // For Phase, Job, JobDet or any other level no case matches, so the empty starting
            // value is returned.
            return _selectedItem;
        }

        /// <summary>
        /// Passes a null parent, so openedFormElement is cleared and a changed selection may move
        /// to the next tab.
        /// </summary>
        private void ModifArborescence(Level uLevel)
        {
            ModifArborescence(uLevel, null);
        }

        /// <summary>
        /// Every handled case follows the same order. It saves the current ID, sets up a picker,
        /// attaches the selection handler if parts are selected, opens the dialog and detaches the
        /// handler. It then calls the Set method when the result differs from the view element, and
        /// it fires the tab event when the result differs from the saved ID. Drawing, Assembly and
        /// Part have no case here, so for them only the binding flag is toggled.
        /// </summary>
        private void ModifArborescence(Level uLevel, Element pParentElement)
        {
            // While tsBtnSave is enabled, no picker opens and no state changes; only tpgSituation
            // at the end runs.
            if (!Form.tsBtnSave.Enabled)
            {
                activeGrid.Cursor = Cursors.WaitCursor;

                // The flag stays true through the dialog and the following Set calls, and it is
                // cleared after the switch.
                SuspendBindingNormeLinBase = true;
                // openedFormElement holds a copy of the parent element for this call; a null parent clears it,
                // and only a null openedFormElement lets a changed selection move to the next tab.
                if (pParentElement != null)
                    openedFormElement = new Element(pParentElement);
                else
                    openedFormElement = null;
                switch (uLevel)
                {
                    case Level.Contract:
                        // The ID is captured before the dialog so the tab check can tell whether
                        // the user picked a different contract than the one current at opening.
                        var saveContractID = contractElement.ID;
                        FormContractManager _formContrat = new FormContractManager();
                        _formContrat.bDroitModification = false;
                        _formContrat.FermetureSurAutreSaisie = true;
                        _formContrat.DisableBtnDelete = true;
                        // The picker is seeded from phaseViewElement.ID, and its result is
                        // compared against both that ID and saveContractID.
                        _formContrat.SelectedContract = phaseViewElement.ID;
                        _formContrat.ContractTable = contractLookupTable;
                        // The title comes from GetLevelString for the same level, and
                        // SelectedContract is read only after this call returns.
                        OpenModalManagedForm(_formContrat, true, GetLevelString(uLevel));
                        // SetContract runs only when the picker's choice differs from phaseViewElement.ID, so
                        // reselecting the current contract triggers no reload.
                        if (_formContrat.SelectedContract != phaseViewElement.ID)
                            SetContract(_formContrat.SelectedContract);
                        // The tab move compares against contractElement.ID saved before the dialog, not
                        // phaseViewElement.ID, so it follows what was selected when the picker opened.
                        if (_formContrat.SelectedContract != saveContractID)
                        {
                            // Example: saveContractID is 5, phaseViewElement.ID is 7 and the user
                            // picks 7. SetContract is skipped because 7 equals 7, but the tab
                            // still moves because 7 differs from 5, provided Param.NextTab is set
                            // and no parent element was passed.
                            if (Param.NextTab && openedFormElement == null)
                                tpgContractEvent(this, new EventArgs());
                        }
                        break;

                    case Level.Project:
                        // The project ID is saved before the dialog for the same tab test that the
                        // contract case uses.
                        var _saveProj = projectElement.ID;
                        FormProjectManager _formProjet = new FormProjectManager();
                        _formProjet.bDroitModification = false;
                        _formProjet.FermetureSurAutreSaisie = true;
                        _formProjet.DisableBtnDelete = true;
                        _formProjet.SelectedContract = phaseViewElement.ID;
                        // The picker starts on the contract from phaseViewElement and the project
                        // from jobViewElement, not on contractElement or projectElement.
                        _formProjet.SelectedProject = jobViewElement.ID;
                        _formProjet.Projecttable = projectLookupTable;
                        // The selection-update handler is attached only while parts are selected
                        // in partSelection, and refreshing records it so the same handler is detached after the
                        // dialog closes.
                        if (partSelection != null && partSelection.NbPartInSelectPart > 0)
                        {
                            projectLookupTable.NeedUpdateSelection += new NeedSelectionUpdateHandler(OnNeedUpdateSelection);
                            refreshing = true;
                        }
                        _formProjet.bPhaseLancement = true;
                        // A contract change made inside this project picker is passed to
                        // _formProjet_ContractChanged.
                        _formProjet.ContractChanged += _formProjet_ContractChanged;
                        // A null projectFunction becomes an empty Function, so the project picker always
                        // receives a rights object.
                        if (projectFunction == null)
                            _formProjet.SetDroits(new Function());
                        else
                            _formProjet.SetDroits(projectFunction);
                        OpenModalManagedForm(_formProjet, true, GetLevelString(uLevel));
                        {
                            // Removal uses a new delegate for the same method on the same
                            // instance, and C# matches delegates by target and method. That
                            // detaches the handler added above. If refreshing was already true
                            // without an attach, the removal leaves the event unchanged.
                            if (refreshing)
                            {
                                projectLookupTable.NeedUpdateSelection -= new NeedSelectionUpdateHandler(OnNeedUpdateSelection);
                                refreshing = false;
                            }
                        }
                        // SetProject runs only for a project different from jobViewElement.ID, so
                        // reselecting the current project does not reload it.
                        if (_formProjet.SelectedProject != jobViewElement.ID)
                            SetProject(_formProjet.SelectedProject);
                        // The tab test uses the project ID saved before the dialog, so a choice
                        // equal to the view's project can still move the tab.
                        if (_formProjet.SelectedProject != _saveProj)
                        {
                            if (Param.NextTab && openedFormElement == null)
                                tpgProjectEvent(this, new EventArgs());
                        }
                        break;

                    case Level.Phase:
                        // Phase and job pickers need a selected project; with jobViewElement.ID of -1 nothing
                        // opens.
                        if (jobViewElement.ID != -1)
                        {
                            // The phase ID is saved for the tab test, and the picker starts on
                            // jobViewElement's project and jobDetViewElement's phase.
                            var saveID = jobDetViewElement.ID;
                            FormPhaseManager _FormPhase = new FormPhaseManager();
                            // The rights object comes straight from the phase grid's Function,
                            // with no null substitution as in the project case.
                            _FormPhase.SetDroits(Form.dgvPhasePhase.Function);
                            _FormPhase.FermetureSurAutreSaisie = true;
                            _FormPhase.SelectedProject = jobViewElement.ID;
                            _FormPhase.SelectedPhase = jobDetViewElement.ID;
                            // The null test comes before NbPartInSelectPart is read, so with no
                            // part selection the count is never touched and no handler is
                            // attached.
                            if (partSelection != null)
                                if (partSelection.NbPartInSelectPart > 0)
                                {
                                    phaseTable.NeedUpdateSelection += new NeedSelectionUpdateHandler(OnNeedUpdateSelection);
                                    refreshing = true;
                                }
                            _FormPhase.PhaseTable = phaseTable;
                            OpenModalManagedForm(_FormPhase, true, GetLevelString(uLevel));
                            // refreshing is reset to false after the detach, so the next case or
                            // call starts unhooked.
                            if (refreshing)
                            {
                                phaseTable.NeedUpdateSelection -= new NeedSelectionUpdateHandler(OnNeedUpdateSelection);
                                refreshing = false;
                            }
                            // SetPhase runs only for a changed phase, and the tab test then
                            // compares against the ID saved before opening.
                            if (_FormPhase.SelectedPhase != jobDetViewElement.ID)
                                SetPhase(_FormPhase.SelectedPhase);
                            if (_FormPhase.SelectedPhase != saveID)
                            {
                                if (Param.NextTab && openedFormElement == null)
                                    tpgPhaseEvent(this, new EventArgs());
                            }
                        }
                        break;

                    case Level.Job:
                        if (jobViewElement.ID != -1)
                        {
                            // The job case saves toolingElement.ID and seeds the picker with
                            // project, phase and job. It needs only a selected project, even with
                            // no phase selected.
                            var saveID = toolingElement.ID;
                            FormJobManager _FormJob = new FormJobManager();
                            _FormJob.SetDroits(Form.dgvPhaseJob.Function);
                            _FormJob.FermetureSurAutreSaisie = true;
                            _FormJob.SelectedProject = jobViewElement.ID;
                            _FormJob.SelectedPhase = jobDetViewElement.ID;
                            _FormJob.SelectedJob = toolingElement.ID;
                            if (partSelection != null)
                                if (partSelection.NbPartInSelectPart > 0)
                                {
                                    jobTable.NeedUpdateSelection += new NeedSelectionUpdateHandler(OnNeedUpdateSelection);
                                    refreshing = true;
                                }
                            _FormJob.JobTable = jobTable;
                            OpenModalManagedForm(_FormJob, true, GetLevelString(uLevel));
                            if (refreshing)
                            {
                                jobTable.NeedUpdateSelection -= new NeedSelectionUpdateHandler(OnNeedUpdateSelection);
                                refreshing = false;
                            }
                            // The same two comparisons as in the other cases follow: SetJob
                            // against toolingElement.ID, then the tab event against the saved ID.
                            if (_FormJob.SelectedJob != toolingElement.ID)
                                SetJob(_FormJob.SelectedJob);
                            if (_FormJob.SelectedJob != saveID)
                            {
                                if (Param.NextTab && openedFormElement == null)
                                    tpgJobEvent(this, new EventArgs());
                            }
                        }
                        break;

                    case Level.JobDet:
                        // The job detail picker needs a selected job; with toolingElement.ID of -1 nothing
                        // opens.
                        if (toolingElement.ID != -1)
                        {
                            // This case saves no ID and fires no tab event. Instead it updates the
                            // language and replays the current grid row after the dialog closes.
                            var _formJobDet = new FormJobDetManager();
                            _formJobDet.SetDroits(Form.dgvPhaseJobDet.Function);
                            _formJobDet.FermetureSurAutreSaisie = true;
                            // The picker gets the job from toolingElement and the project from
                            // jobViewElement.
                            _formJobDet.JOB_ID = toolingElement.ID;
                            _formJobDet.COM_ID = jobViewElement.ID;
                            if (partSelection != null)
                                if (partSelection.NbPartInSelectPart > 0)
                                {
                                    jobDetTable.NeedUpdateSelection += new NeedSelectionUpdateHandler(OnNeedUpdateSelection);
                                    refreshing = true;
                                }
                            _formJobDet.JobDetTable = jobDetTable;
                            // The picker's key selection is primed before it opens, with the
                            // translated title. When a parent element was passed, the parent's ID
                            // is sent as a string; otherwise only the title is sent.
                            if (openedFormElement != null)
                                _formJobDet.ecCle0_KeySelected(this, new ElnoRa.Data.KeySelectedEventArgs(Traduction.TradWord(Titre), openedFormElement.ID.ToString()));
                            else
                                _formJobDet.ecCle0_KeySelected(this, new KeySelectedEventArgs(Traduction.TradWord(Titre)));
                            OpenModalManagedForm(_formJobDet, true, GetLevelString(uLevel));
                            if (refreshing)
                            {
                                jobDetTable.NeedUpdateSelection -= new NeedSelectionUpdateHandler(OnNeedUpdateSelection);
                                refreshing = false;
                            }
                            // The picker's LAN_ID is compared with statusViewElement.ID, and
                            // SetLangChange is called only when they differ.
                            if (_formJobDet.LAN_ID != statusViewElement.ID)
                                SetLangChange(_formJobDet.LAN_ID);
                            // This runs every time the job detail dialog closes, changed or not,
                            // so the grid's current row is always processed again.
                            TpgJobDetDataGridRow_click(Form.dgvPhaseJobDet.CurrentRow);
                        }
                        break;
                }
                // This is reached only inside the tsBtnSave guard, which is also the only place
                // the flag was set.
                SuspendBindingNormeLinBase = false;
            }
            // Runs on every call, whether or not a picker was opened.
            tpgSituation();
        }

        /// <summary>
        /// Builds the dialog title from the phase-side buttons, with txtSEPARATORMSG42 after the
        /// level text and txtSEPARATORMSG47 after each parent name. Drawing, Assembly and Part have
        /// no case and give the empty string.
        /// </summary>
        private string GetLevelString(Level p)
        {
            string _RC = "";
            switch (p)
            {
                // The contract title holds only the level text and its separator, with no parent
                // names.
                case Level.Contract: _RC = Form.btnPhaseContract.TradLevelText + Const.txtSEPARATORMSG42; break;
                case Level.Project: _RC = Form.btnPhaseProject.TradLevelText + Const.txtSEPARATORMSG42 + Form.btnPhaseContract.SelectedElement + Const.txtSEPARATORMSG47; break;
                case Level.Phase: _RC = Form.btnPhasePhase.TradLevelText + Const.txtSEPARATORMSG42 + Form.btnPhaseContract.SelectedElement + Const.txtSEPARATORMSG47 + Form.btnPhaseProject.SelectedElement + Const.txtSEPARATORMSG47; break;
                case Level.Job:
                    // Without a selected phase (jobDetViewElement.ID of -1), the phase name is replaced by a
                    // different separator constant.
                    if (jobDetViewElement.ID != -1)
                        _RC = Form.btnPhaseJob.TradLevelText + Const.txtSEPARATORMSG42 + Form.btnPhaseContract.SelectedElement + Const.txtSEPARATORMSG47 + Form.btnPhaseProject.SelectedElement + Const.txtSEPARATORMSG47 + Form.btnPhasePhase.SelectedElement + Const.txtSEPARATORMSG47;
                    else
                        _RC = Form.btnPhaseJob.TradLevelText + Const.txtSEPARATORMSG42 + Form.btnPhaseContract.SelectedElement + Const.txtSEPARATORMSG47 + Form.btnPhaseProject.SelectedElement + Const.txtSEPARATORMSG49;
                    break;
                case Level.JobDet:
                    // When no phase is selected, the phase name is dropped and txtSEPARATORMSG49
                    // stands in its place, but the job name is still included. This differs from
                    // the Job case, where the title simply ends there.
                    if (jobDetViewElement.ID != -1)
                        _RC = Form.btnPhaseJobDet.TradLevelText + Const.txtSEPARATORMSG42 + Form.btnPhaseContract.SelectedElement + Const.txtSEPARATORMSG47 + Form.btnPhaseProject.SelectedElement + Const.txtSEPARATORMSG47 + Form.btnPhasePhase.SelectedElement + Const.txtSEPARATORMSG47 + Form.btnPhaseJob.SelectedElement + Const.txtSEPARATORMSG47;
                    else
                        _RC = Form.btnPhaseJobDet.TradLevelText + Const.txtSEPARATORMSG42 + Form.btnPhaseContract.SelectedElement + Const.txtSEPARATORMSG47 + Form.btnPhaseProject.SelectedElement + Const.txtSEPARATORMSG49 + Form.btnPhaseJob.SelectedElement + Const.txtSEPARATORMSG47;
                    break;
            }
            return _RC;
        }

        /// <summary>
        /// Writes the selected name onto the button for level p, copies the GUID for assembly and
        /// part, and picks the icon. Each special icon returns at once, so exactly one icon is
        /// assigned per call. Contract changes only the name, and every assigned icon is a new 22
        /// by 22 Icon built from a resource.
        /// </summary>
        private void SetHierarchy(Level p, string pElementSelectName, ProjectGuid pElementGuid)
        {
            switch (p)
            {
                case Level.Contract:
                    Form.btnContract.SelectedElement = pElementSelectName;
                    break;
                case Level.Project:
                    Form.btnProject.SelectedElement = pElementSelectName;
                    // With no currentProject, only the name changes, and the button keeps whatever
                    // icon it had.
                    if (currentProject != null)
                    {
                        // Archive lock wins over the drawing-status lock, and the default project
                        // icon is set only when currentProject is not null.
                        if (currentProject.ArcLocked) { Form.btnProject.Icon = new Icon(Properties.Resource.Archivage_archive, 22, 22); return; }
                        // The locked project icon depends on Param.DrawingStatus. With that off, a
                        // locked but unarchived project gets the default icon.
                        if (Param.DrawingStatus)
                            if (currentProject.Locked) { Form.btnProject.Icon = new Icon(Properties.Resource.Project_Locked, 22, 22); return; }
                        Form.btnProject.Icon = new Icon(Properties.Resource.LISTS_TABS_Project, 22, 22);
                    }
                    break;
                case Level.Drawing:
                    Form.btnDrawing.SelectedElement = pElementSelectName;
                    // The locked drawing icon needs DrawingStatus, a non-null name and a locked
                    // currentDrawing, all together.
                    if (Param.DrawingStatus)
                        if (pElementSelectName != null)
                            if (currentDrawing != null)
                                if (currentDrawing.Locked) { Form.btnDrawing.Icon = new Icon(Properties.Resource.Project_Locked, 22, 22); return; }
                    // A blank name shows the product icon. Example: a name of three spaces trims
                    // to the empty string and gets Product_32x32, while a null name skips this
                    // test and gets the default drawing icon.
                    if (pElementSelectName != null)
                        if (pElementSelectName.Trim() == "")
                        { Form.btnDrawing.Icon = new Icon(Properties.Resource.Product_32x32, 22, 22); return; }
                    Form.btnDrawing.Icon = new Icon(Properties.Resource.LISTS_TABS_Drawing, 22, 22);
                    break;
                case Level.Assembly:
                    Form.btnAssembly.SelectedElement = pElementSelectName;
                    // A GUID equal to ProjectGuid.Null is stored as the empty string, not as its
                    // text form.
                    if (pElementGuid != ProjectGuid.Null)
                        Form.btnAssembly.SelectedGUID = pElementGuid.ToString();
                    else
                        Form.btnAssembly.SelectedGUID = string.Empty;
                    // The name test follows the same rule as for the drawing: blank gives the
                    // product icon, while null or real text gives the assembly icon.
                    if (pElementSelectName != null)
                        if (pElementSelectName.Trim() == "")
                        { Form.btnAssembly.Icon = new Icon(Properties.Resource.Product_32x32, 22, 22); return; }
                    Form.btnAssembly.Icon = new Icon(Properties.Resource.LISTS_TABS___Assembly, 22, 22);
                    break;
                case Level.Part:
                    Form.btnPart.SelectedElement = pElementSelectName;
                    // The part GUID follows the same rule as the assembly GUID, with
                    // ProjectGuid.Null stored as the empty string.
                    if (pElementGuid != ProjectGuid.Null)
                        Form.btnPart.SelectedGUID = pElementGuid.ToString();
                    else
                        Form.btnPart.SelectedGUID = string.Empty;
                    // The product icon needs a row currentPartView, a non-null part element partElement, and that row
                    // marked as a product.
                    if (currentPartView != null)
                        if (partElement != Element.Null)
                            if (currentPartView.RowIsProduct)
                            { Form.btnPart.Icon = new Icon(Properties.Resource.Product_32x32, 22, 22); return; }
                    // Any part that fails one of the three product tests gets the default part
                    // icon.
                    Form.btnPart.Icon = new Icon(Properties.Resource.LISTS_TABS___Part_Component, 22, 22);
                    break;
            }
        }

        #endregion Kernel ========================================================================================================    
    }
}
