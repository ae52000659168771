/*
 * Handlers for the form's ribbon and menu commands, plus the builder and release pair for the
 * secondary contract explorer. Most handlers do nothing while the save button is enabled. They
 * either open a dialog or process form and then refresh the project display, or act on the current
 * navigation level and selected tab. The explorer built by CreateContractExplorertbxExplorateur is
 * kept in secondaryContractExplorer, and its event subscriptions are undone by
 * ReleaseContractExplorertbxExplorateur.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Matprofupd;
using NormeLin.Base.Param;
using NormeLin.Base.Project;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
        #region Private

        #region Menu

        /// <summary>
        /// Opens the project composer, only when a composer function exists, the save button is
        /// disabled and the user holds modification rights on the project function. If the company
        /// has no standard project, a translated warning is shown instead.
        /// </summary>
        private void bar2ItemResourcesStart(object a, System.EventArgs b)
        {
            if (this.projectComposerFunction != null)
            {
                if (!this.Form.tsBtnSave.Enabled)
                {
                    if (Project_Factory.HaveStdProject(CurrentCompany.ID) == true)
                    {
                        if (this.projectFunction != null)
                        {
                            if (this.projectFunction.bModification == true)
                            {
                                // Shortcut commands are reinitialised before the composer ribbon
                                // is sent, so the composer opens with a fresh shortcut state.
                                this.InitShortcutCommand();

                                // The rights are a copy of the composer function, with creation
                                // and modification taken from the project function. Delete is
                                // always turned off, so the composer can never delete even when
                                // the project function allows it.
                                var rights = new Function(this.projectComposerFunction);
                                rights.bCreation = this.projectFunction.bCreation;
                                rights.bModification = this.projectFunction.bModification;
                                rights.bDelete = false;

                                // SendRibbonDroitManager may return another manager type or
                                // nothing. SpDisposing is subscribed only when a
                                // FormProjectComposerManager comes back, so this form is notified
                                // when the composer goes away.
                                if (this.SendRibbonDroitManager(rights) is FormProjectComposerManager f)
                                {
                                    f.SpDisposing += this.ComposerManager_SpDisposing;
                                }
                            }
                        }
                    }
                    else
                    {
                        ElnoRa.MessageBox.Show(Traduction.TradWord(global::aps.aicm(152664)), Traduction.TradWord(global::aps.aicm(152767)), SP_Message_Image.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Refresh reloads content for the selected tab: additional ship information on the
        /// contract tab, phases on the phase tab, nothing extra on any other tab. It then always
        /// redisplays the structure, unless the save button is enabled or refresh is disabled.
        /// </summary>
        private void bar2ItemRefresh(object a, System.EventArgs b)
        {
            if (!this.Form.tsBtnSave.Enabled)
            {
                if (!this.IsRefreshDisabled())
                {
                    if (this.Form.tabStripGeneral.SelectedTab == this.Form.ContratTabItem)
                    {
                        this.Load_ShipAdditionnalsInformations();
                    }
                    else if (this.Form.tabStripGeneral.SelectedTab == this.Form.PhaseTabItem)
                    {
                        this.RefreshPhases();
                    }

                    this.DisplayStructure();
                }
            }
        }

        /// <summary>
        /// Reacts only when the sender is a ButtonItem whose Tag is a Function_Form. Any other
        /// sender falls through to the default case and does nothing.
        /// </summary>
        private void bar2ItemProfilArchive(object a, System.EventArgs b)
        {
            switch (a)
            {
                case ButtonItem bi:
                    if (bi.Tag is ElnoRa.Function_Form ff)
                    {
                        // The selection is first reset to the current contract and project, with
                        // empty lower elements, before the archive control is created.
                        this.Select(Level.Project, this.contractElement, this.projectElement, new Element(), new Element(), new Element(), false);

                        // When the created control is an import log that carries a project
                        // element, currentLevel is forced to Contract. The selection then moves to
                        // the log's contract and project, and the structure is redisplayed.
                        // Otherwise the earlier reset selection stays.
                        if (ff.CreateUserControl() is Import.Objects.Import_Log ho)
                        {
                            if (ho.ProjectElement != null)
                            {
                                this.currentLevel = Level.Contract;
                                this.Select(Level.Project, ho.ContractElement, ho.ProjectElement, new Element(), new Element(), new Element(), false);
                                this.DisplayStructure();
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Checks profile groups for the whole set held in dataSet; the per-project variant below
        /// limits the check to the selected project row.
        /// </summary>
        private void bar2ItemCheckProjectProfil(object a, System.EventArgs b)
        {
            if (!this.Form.tsBtnSave.Enabled)
            {
                var process = new CheckProfileGroup(this.dataSet);
                var f1 = new FormProcess(process, false, true, false, false);

                // Any exception from running the process form is shown to the user rather than
                // rethrown. The form is disposed in every case by the finally block.
                try
                {
                    f1.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(ex);
                }
                finally
                {
                    if (f1 != null)
                    {
                        f1.Dispose();
                    }
                }

                // The profile-group buttons are updated only when the check was not cancelled.
                // Both buttons become visible exactly when the company parameter converts to 1.
                if (process.Cancel == false)
                {
                    this.Form.btnGrpProfils.Visible = this.Form.btnGrpProfilsProject.Visible = System.Convert.ToInt32(Param_Factory.ValeurParam(CurrentCompany.ID, global::aps.aicm(152335), 0, null, null)) == 1;

                    if (this.Form.tabStripGeneral.SelectedTab == this.Form.ContratTabItem)
                    {
                        // Additional information is reloaded only on the contract tab at part
                        // level, the one view whose displayed data this check can change here.
                        if (this.currentLevel == Level.Part)
                        {
                            this.Load_ShipAdditionnalsInformations();
                        }
                    }
                }

                // The process is disposed whether it was cancelled or not.
                process.Dispose();
            }
        }

        /// <summary>
        /// Checks the profile group for the single project on the current grid row. Nothing runs
        /// unless the contract tab is selected, the level is Project and the current row is bound
        /// to a Project_Row.
        /// </summary>
        private void bar2ItemCheckCurrentProjectProfil(object a, System.EventArgs b)
        {
            if (!this.Form.tsBtnSave.Enabled)
            {
                if (this.Form.tabStripGeneral.SelectedTab == this.Form.ContratTabItem)
                {
                    if (this.currentLevel == Level.Project)
                    {
                        if (this.Form.dgvProject.CurrentRow != null)
                        {
                            if (this.Form.dgvProject.CurrentRow.DataBoundItem != null)
                            {
                                if (this.Form.dgvProject.CurrentRow.DataBoundItem is Project_Row)
                                {
                                    Project_Row r1 = (Project_Row)this.Form.dgvProject.CurrentRow.DataBoundItem;

                                    // The process gets a one-element list holding the row's
                                    // COM_ID, so only that project is checked.
                                    var process = new CheckProfileGroup(global::aps.aicm(152412), global::aps.aicm(152496), new List<int> { r1.COM_ID.ToInt32(0) }, null);
                                    var f1 = new FormProcess(process, false, true, false, false);

                                    try
                                    {
                                        f1.RunWorkerAsync();
                                    }
                                    catch (Exception ex)
                                    {
                                        ElnoRa.MessageBox.Show(ex);
                                    }
                                    finally
                                    {
                                        if (f1 != null)
                                        {
                                            f1.Dispose();
                                        }
                                    }

                                    // As in the whole-set check, the two profile-group buttons
                                    // share one visibility computed from a company parameter equal
                                    // to 1. Here there is no additional-information reload
                                    // afterwards.
                                    if (process.Cancel == false)
                                    {
                                        this.Form.btnGrpProfils.Visible = this.Form.btnGrpProfilsProject.Visible = System.Convert.ToInt32(Param_Factory.ValeurParam(CurrentCompany.ID, global::aps.aicm(152503), 0, null, null)) == 1;
                                    }

                                    process.Dispose();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the weight and surface verification dialog. After OK, the pending-weights button is
        /// shown only while the current company still has entries waiting.
        /// </summary>
        private void bar2ItemPoidsSurfaceStart(object a, System.EventArgs b)
        {
            if (!this.Form.tsBtnSave.Enabled)
            {
                var manager = new VerifPoidsSurfaceManager();
                manager.Load();

                if (manager.ShowDialog() == DialogResult.OK)
                {
                    this.Form.btnPoidsSurface.Visible = Matprofupd_Factory.EnAttentePourCompanyCourante();

                    // Additional information is reloaded only at part level on the contract tab,
                    // after the verification has been accepted.
                    if (this.currentLevel == Level.Part)
                    {
                        if (this.Form.tabStripGeneral.SelectedTab == this.Form.ContratTabItem)
                        {
                            this.Load_ShipAdditionnalsInformations();
                        }
                    }
                }

                // The manager is disposed whether the dialog returned OK or not.
                manager.Dispose();
            }
        }

        private void bar1Item1OpenDessin(object a, System.EventArgs b)
        {
            // The drawing is opened through BeginInvoke, so it runs after the current click
            // handler has returned, and only while loading is false.
            if ((this.loading == false))
            {
                this.Form.BeginInvoke(new OpenDessin(this.OpenSelectedPartDessin));
            }
        }

        /// <summary>
        /// Opens the priorities editor. Unlike most handlers here, it has no save-button guard.
        /// Additional information is reloaded after OK, and the manager is disposed in both
        /// outcomes.
        /// </summary>
        private void bar1Item4UnitEditor(object a, System.EventArgs b)
        {
            var manager = new FormEditPrioritiesManager();
            manager.Load();

            if (manager.ShowDialog() == DialogResult.OK)
            {
                this.Load_ShipAdditionnalsInformations();
            }

            manager.Dispose();
        }

        /// <summary>
        /// Only flips the button's Checked state. The CheckedChanged handler below does the actual
        /// display work, and nothing happens while the save button is enabled or additional
        /// information is locked.
        /// </summary>
        private void bar1Item1AdditionalInformations(object a, System.EventArgs b)
        {
            if (!this.Form.tsBtnSave.Enabled)
            {
                if (!this.IsAdditionalsInformationsLocked())
                {
                    this.Form.btnAdditionalsInformations.Checked = !this.Form.btnAdditionalsInformations.Checked;
                }
            }
        }

        /// <summary>
        /// Picks the grid that matches currentLevel and shows or hides its additional information
        /// according to the button state. For a level not listed, no grid changes, but
        /// UpdateAdditionnalsInformationsDisplay still runs.
        /// </summary>
        private void btnAdditionalsInformations_CheckedChanged(object a, System.EventArgs b)
        {
            switch (this.currentLevel)
            {
                case Level.Part:
                    this.DisplayAdditionnalsInformations(this.Form.dgvPart, this.Form.btnAdditionalsInformations.Checked);
                    break;

                case Level.Assembly:
                    this.DisplayAdditionnalsInformations(this.Form.dgvAssembly, this.Form.btnAdditionalsInformations.Checked);
                    break;

                case Level.Drawing:
                    this.DisplayAdditionnalsInformations(this.Form.dgvDrawing, this.Form.btnAdditionalsInformations.Checked);
                    break;

                case Level.Project:
                    this.DisplayAdditionnalsInformations(this.Form.dgvProject, this.Form.btnAdditionalsInformations.Checked);
                    break;

                case Level.Contract:
                    this.DisplayAdditionnalsInformations(this.Form.dgvContract, this.Form.btnAdditionalsInformations.Checked);
                    break;

                case Level.Phase:
                    this.DisplayAdditionnalsInformations(this.Form.dgvPhasePhase, this.Form.btnAdditionalsInformations.Checked);
                    break;

                case Level.Job:
                    this.DisplayAdditionnalsInformations(this.Form.dgvPhaseJob, this.Form.btnAdditionalsInformations.Checked);
                    break;

            }

            this.UpdateAdditionnalsInformationsDisplay();
        }

        /// <summary>
        /// GetSchedulingTarget is called separately for each item it supplies. Item1 gates the
        /// whole handler, Item3 is the target for the period display, and Item2 is handed to late
        /// loading, which starts only while scheduling is checked.
        /// </summary>
        private void btnDisplaySchedulingPeriod_CheckedChanged(object a, System.EventArgs b)
        {
            if (this.GetSchedulingTarget().Item1 == true)
            {
                this.DisplaySchedulingPeriod(this.GetSchedulingTarget().Item3);

                if (this.Form.btnScheduling.Checked == true)
                {
                    this.partLateLoading.StartLoading(this.GetSchedulingTarget().Item2);
                }
            }
        }

        #endregion

        #region Menu contextuel

        /// <summary>
        /// Builds the contract explorer. Contract is first set to true and then replaced by previewLoaded, so
        /// previewLoaded decides the final value.
        /// </summary>
        private Control CreateContractExplorertbxExplorateur()
        {
            secondaryContractExplorer = new ElnoRa.Data.Alridex.DBtvContractExplorer(ElnoRa.Data.Alridex.DBtvContractExplorerType.ContractExplorer);
            secondaryContractExplorer.Contract = true;
            secondaryContractExplorer.AllowDrag = true;
            secondaryContractExplorer.Cursor = Cursors.Arrow;
            secondaryContractExplorer.Dock = DockStyle.Fill;
            secondaryContractExplorer.Location = new System.Drawing.Point(0, 0);
            secondaryContractExplorer.Name = global::aps.aicm(152176);
            secondaryContractExplorer.Size = new System.Drawing.Size(215, 603);
            secondaryContractExplorer.TabIndex = 0;
            // Enabled reflects the save button only at creation time. It is not updated here if
            // the save state changes later.
            secondaryContractExplorer.Enabled = !this.Form.tsBtnSave.Enabled;
            secondaryContractExplorer.MultiSelect = true;
            secondaryContractExplorer.Contract = this.previewLoaded;
            // These two handlers are the ones ReleaseContractExplorertbxExplorateur unsubscribes,
            // so any handler added here must also be removed there.
            secondaryContractExplorer.NodeDoubleClick += this.TreeManager_NodeDoubleClick;
            secondaryContractExplorer.SelectionChanged += this.TreeManager_SelectionChanged;
            secondaryContractExplorer.CpyId = CurrentCompany.ID;

            // The context menu is initialised after the explorer is fully configured and stored in
            // the field.
            this.InitializeContractExplorerMenu();

            return secondaryContractExplorer;
        }

        /// <summary>
        /// Unsubscribes the explorer's handlers before disposing it and clears the field. A second
        /// call, or a call before creation, does nothing.
        /// </summary>
        private void ReleaseContractExplorertbxExplorateur()
        {
            if (secondaryContractExplorer != null)
            {
                secondaryContractExplorer.NodeDoubleClick -= this.TreeManager_NodeDoubleClick;
                secondaryContractExplorer.SelectionChanged -= this.TreeManager_SelectionChanged;

                secondaryContractExplorer.Dispose(); secondaryContractExplorer = null;
            }
        }

        #endregion

        #endregion
    }
}
