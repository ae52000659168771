/*
 * Saves and restores the state of the project manager window through SpConfiguration attributes
 * whose keys start with "GestionAffaire". SaveSelection writes the toggle buttons, the levels, the
 * selected element of each level in the contract and phase trees, the dock sizes, the layout and
 * the preview graphic options, then saves the local settings file. InitializeSelection reads the
 * same keys back and rebuilds docks and content while layout is suspended. It then clamps the
 * saved levels against what the data still reaches and replays the selection into both trees. The
 * small readers fall back to a zero size, false or TopLevel.Contract when a value is missing or
 * cannot be parsed, and the two drag handlers refuse or ignore drag-and-drop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.UI.Cad;
using NormeLin.Base.Contract;
using NormeLin.Base.Matprofupd;
using NormeLin.Base.Param;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using CadSettings = ValvoNia.Cad.LocalSettings;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager
        : FormStandardManager<FormGestionAffaire>,
            IPartActionContext,
            IAssemblyActionContext
    {
        #region Méthodes privées : IHM

        /// <summary>
        /// Reads "GestionAffaireSize" as "width,height", so "1200,800" gives Size(1200, 800). An
        /// empty value, or one that does not split into exactly two parts such as "1200" or
        /// "1200,800,1", gives Size(0, 0). A non-numeric or overflowing part makes Convert.ToInt32
        /// throw, and the catch also returns Size(0, 0). Spaces around the numbers are accepted,
        /// and negative numbers pass through unchanged.
        /// </summary>
        private Size GetSavedSize()
        {
            int height = 0;
            Size result;
            var getAttribute1 = SpConfiguration.GetAttribute("GestionAffaireSize", true);
            if (!string.IsNullOrEmpty(getAttribute1))
            {
                var array = getAttribute1.Split(',');
                if (array.Length == 2)
                {
                    try
                    {
                        var width = Convert.ToInt32(array[0]);
                        height = Convert.ToInt32(array[1]);
                        result = new Size(width, height);
                        return result;
                    }
                    catch
                    {
                        result = new Size(0, 0);
                        return result;
                    }
                }
            }
            return new Size(0, 0);
        }

        /// <summary>
        /// Returns true only when the trimmed value is exactly "True". The test is case-sensitive,
        /// so "true" or "1" read as false, as does a missing value. This matches the output of
        /// bool.ToString, which SaveSelection writes for every toggle.
        /// </summary>
        private bool GetBooleanAttribute(string nomAttribut)
        {
            var getAttribute1 = SpConfiguration.GetAttribute(nomAttribut, true);
            if (!string.IsNullOrEmpty(getAttribute1))
            {
                if (getAttribute1.Trim() == "True")
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Parses the integer that SaveSelection writes and casts it to TopLevel. The cast does not
        /// check that the number names a member, so a stored 99 comes back as an unnamed value, and
        /// the topLevel switch in InitializeSelection then selects nothing. A non-numeric value
        /// throws inside Convert.ToInt32 and falls back to Contract.
        /// </summary>
        private TopLevel GetSavedTopLevel()
        {
            var getAttribute1 = SpConfiguration.GetAttribute("GestionAffaireTopLevel", true);
            TopLevel result;
            if (!string.IsNullOrEmpty(getAttribute1))
            {
                try
                {
                    result = (TopLevel)Convert.ToInt32(getAttribute1);
                }
                catch
                {
                    result = TopLevel.Contract;
                }
                return result;
            }
            return TopLevel.Contract;
        }

        private void SaveSelection()
        {
            // Every write sits between BeginMassUpdate and EndMassUpdate.
            // LocalSettingsHelper.SaveFile is called once, after EndMassUpdate, so the saved file
            // contains every value written by this call.
            SpConfiguration.BeginMassUpdate(true);
            {
                // The three levels are stored as the integer value of their enum. The top-level
                // value is what GetSavedTopLevel parses back.
                SpConfiguration.SetAttribute(
                    "GestionAffaireLevel",
                    ((int)currentLevel).ToString(),
                    true
                );
                SpConfiguration.SetAttribute(
                    "GestionAffairePhaseLevel",
                    ((int)openLevel).ToString(),
                    true
                );
                SpConfiguration.SetAttribute(
                    "GestionAffaireTopLevel",
                    ((int)topLevel).ToString(),
                    true
                );
                SpConfiguration.SetAttribute(
                    "GestionAffaireShowPhases",
                    base.Form.btnShowPhases.Checked.ToString(),
                    true
                );
                // These two toggles are written only when KeepProjectManagerConfig is set.
                // InitializeSelection first clears them and restores them only under the same
                // option, so they open unchecked when it is off.
                if (ValvoNia.Base.Variables.LocalSettings.GlobalOptions.KeepProjectManagerConfig)
                {
                    SpConfiguration.SetAttribute(
                        "GestionAffaireNestingQuantity",
                        base.Form.btnNestingQuantity.Checked.ToString(),
                        true
                    );
                    SpConfiguration.SetAttribute(
                        "GestionAffaireAdditionalsInformation",
                        base.Form.btnAdditionalsInformations.Checked.ToString(),
                        true
                    );
                }
                SpConfiguration.SetAttribute(
                    "GestionAffaireArcdProjects",
                    base.Form.btnArcdProjects.Checked.ToString(),
                    true
                );

                // The status filter is saved under "ProjectManagerStatusFilter" only when
                // Param.DrawingStatus is on. InitializeSelection restores it under the same
                // condition and the same key.
                if (Param.DrawingStatus)
                {
                    base.Form.ProjectManagerStateFilterSelector.SaveLastSelectionUser(
                        "ProjectManagerStatusFilter",
                        false
                    );
                }

                // Each element is stored under the Level one step above its own name, for example
                // contractElement under Project and projectElement under Affaire.
                // InitializeSelection loads them with the same Level keys, so any change to this
                // pairing must be made on both sides.
                SaveContext(Level.Project, contractElement);
                SaveContext(Level.Affaire, projectElement);
                SaveContext(Level.Ensemble, drawingElement);
                SaveContext(Level.Piece, assemblyElement);

                // A row that belongs to a sub-assembly is saved through its parent part's name and
                // ID rather than through partElement, so that the parent is what gets reselected on the
                // next opening. The project GUID is left as ProjectGuid.Null.
                if (currentPartView is null || !currentPartView.RowIsPartOfSubAssembly)
                {
                    SaveContext(Level.SousEnsemble, partElement);
                }
                else
                {
                    var parentElement = new Element(
                        currentPartView.ParentRow.PCE_NAM.ToString().Trim(),
                        ProjectGuid.Null,
                        Convert.ToInt32(currentPartView.ParentRow.PCE_ID.ToString())
                    );
                    SaveContext(Level.SousEnsemble, parentElement);
                }

                // The phase-tree elements use SaveNominalContext with the levels Project to Tache.
                // LoadNominalContext in InitializeSelection reads them back with the same keys.
                SaveNominalContext(Level.Project, phaseViewElement);
                SaveNominalContext(Level.Affaire, jobViewElement);
                SaveNominalContext(Level.Phase, jobDetViewElement);
                SaveNominalContext(Level.SousPhase, toolingElement);
                SaveNominalContext(Level.Tache, statusViewElement);
                // Each dock panel's current size goes to its own saver, pairing previewDockPanel
                // with the Affaire preview and historyDockPanel with the Nomenclature preview.
                // These pairings must be kept when panels change.
                SaveAffairePreviewCameraSize(previewDockPanel.Size);
                SaveNomenclaturePreviewCameraSize(historyDockPanel.Size);
                SaveGroupementPreviewCameraSize(explorerDockPanel.Size);
                SaveGroupementAssemblyPreviewCameraSize(propertiesDockPanel.Size);
                SavePreviewCameraConfiguration();
                SaveLayout();

                // Three assembly flags and the partial-view flag for parts go to the shared
                // CadSettings.GraphicOptions. The deformed and machined flags go onto the
                // Viewport3D of the "GestionAffaire" options returned here. InitializeSelection
                // reads all six back from the same places.
                var graphicOptions = CadSettings.GraphicOptions.GetGraphicOptions("GestionAffaire", true, true);

                CadSettings.GraphicOptions.AssemblyPreviewUsePartialView =
                    base.Form.btnPreviewAssembliesPartialView.Checked;
                CadSettings.GraphicOptions.AssemblyPreviewModelOriented =
                    base.Form.btnPreviewAssembliesModelOriented.Checked;
                CadSettings.GraphicOptions.AssemblyPreviewShowWelds = base.Form.btnPreviewAssembliesShowWelds.Checked;

                CadSettings.GraphicOptions.PartPreviewUsePartialView = base.Form.btnPreviewPartsPartialView.Checked;
                graphicOptions.Viewport3D.ShowDeformedSolids = base.Form.btnPreviewPartsShowDeformed.Checked;
                graphicOptions.Viewport3D.ShowMachinedSolids = base.Form.btnPreviewPartsShowMachined.Checked;

                SpConfiguration.EndMassUpdate();
                // The file is saved after the mass update has ended, so it captures all the
                // attributes written above.
                LocalSettingsHelper.SaveFile(null);
            }
        }

        /// <summary>
        /// Restores, in order: the toggle buttons, the top level and button visibility; the layout,
        /// docks and content under suspended layout; the full-screen docking; the saved contract
        /// and phase contexts, clamped against the data; and finally the selection of the visible
        /// tab. Entry and exit are both logged.
        /// </summary>
        private void InitializeSelection()
        {
            Log.WriteLog(LogEventType.Information, "InitializeSelection", "EditionProjetManager", "");
            {
                Level phasesLevelError;
                Element projectPhaseError;
                Element affairePhaseError;
                Element ensemblePhaseError;
                Element piecePhaseError;
                Element sousEnsemblePhaseError;

                // csl and csk stay false from here until both trees have been selected in the
                // topLevel switch below. The two optional toggles start unchecked so they stay off
                // unless KeepProjectManagerConfig restores them.
                csl = false;
                csk = false;
                base.Form.btnNestingQuantity.Checked = false;
                base.Form.btnAdditionalsInformations.Checked = false;

                base.Form.btnShowPhases.Checked = GetBooleanAttribute(
                    "GestionAffaireShowPhases"
                );
                base.Form.btnArcdProjects.Checked = GetBooleanAttribute(
                    "GestionAffaireArcdProjects"
                );

                if (ValvoNia.Base.Variables.LocalSettings.GlobalOptions.KeepProjectManagerConfig)
                {
                    base.Form.btnNestingQuantity.Checked = GetBooleanAttribute(
                        "GestionAffaireNestingQuantity"
                    );
                    base.Form.btnAdditionalsInformations.Checked = GetBooleanAttribute(
                        "GestionAffaireAdditionalsInformation"
                    );
                }

                // This value can still be remapped further down, where Phase without phases and
                // Production both become Contract.
                topLevel = GetSavedTopLevel();

                base.Form.btnShowPhases.Visible = Param.bPhase;
                base.Form.btnTransmittalBuilder.Visible = Param.BlueprintManagement;

                // Only a "GroupeProfils" company parameter equal to 1 shows the two group-profile
                // buttons; any other number hides both.
                var groupProfilsVisible = Convert.ToInt32(
                    Param_Factory.ValeurParam(CurrentCompany.ID, "GroupeProfils", 0, null, null)
                ) == 1;
                base.Form.btnGrpProfilsProject.Visible = groupProfilsVisible;
                base.Form.btnGrpProfils.Visible = groupProfilsVisible;
                base.Form.btnPoidsSurface.Visible = Matprofupd_Factory.EnAttentePourCompanyCourante();

                // Layout is suspended on both the form and the bar manager while buttons and
                // panels are restored. It must be resumed at line 274 on the same path, and fullScreen
                // marks this window.
                base.GetBarManager().ParentForm.SuspendLayout();
                base.GetBarManager().SuspendLayout = true;
                fullScreen = true;

                // This mirrors the end of SaveSelection. Three assembly flags and the partial-view
                // flag for parts come from the shared CadSettings options, and the deformed and
                // machined flags come from the Viewport3D of this window's options.
                var graphicOptions = CadSettings.GraphicOptions.GetGraphicOptions("GestionAffaire", true, true);

                base.Form.btnPreviewAssembliesPartialView.Checked =
                    CadSettings.GraphicOptions.AssemblyPreviewUsePartialView;
                base.Form.btnPreviewAssembliesModelOriented.Checked =
                    CadSettings.GraphicOptions.AssemblyPreviewModelOriented;
                base.Form.btnPreviewAssembliesShowWelds.Checked = CadSettings.GraphicOptions.AssemblyPreviewShowWelds;

                base.Form.btnPreviewPartsPartialView.Checked = CadSettings.GraphicOptions.PartPreviewUsePartialView;
                base.Form.btnPreviewPartsShowDeformed.Checked = graphicOptions.Viewport3D.ShowDeformedSolids;
                base.Form.btnPreviewPartsShowMachined.Checked = graphicOptions.Viewport3D.ShowMachinedSolids;

                // These four steps run in this order while both the form and the bar manager are
                // suspended.
                RestoreLayout();
                CreateDocks();
                CreateContent();
                LoadDisplayConfiguration();

                var partSplitPosition = SpConfiguration.GetAttribute("GestionAffairePartSplitPosition", true);
                // The split position comes from "GestionAffairePartSplitPosition", with 0 passed
                // to ToInt32 as the fallback argument.
                base.Form.splitPnlPart.SplitPosition = partSplitPosition.ToInt32(0);

                // Layout is resumed in the reverse order of its suspension: the bar manager first,
                // then its parent form.
                base.GetBarManager().SuspendLayout = false;
                base.GetBarManager().ParentForm.ResumeLayout();

                // Full-screen docking is applied only when fullScreenManager exists, and it happens inside a
                // separate suspend and resume on fullScreenManager's bar manager.
                if (fullScreenManager is not null)
                {
                    fullScreenManager.GetBarManager().SuspendLayout = true;

                    // The flag is stored as an integer, and Convert.ToBoolean treats any nonzero
                    // number as true. A value of "1" moves historyDockPanel to full screen, while
                    // "0" or a missing value leaves it docked normally.
                    var getAttribute3 = SpConfiguration.GetAttribute("GestionAffaireFullScreenPhasesTopLevel", true);
                    if (!string.IsNullOrEmpty(getAttribute3))
                    {
                        if (Convert.ToBoolean(Convert.ToInt32(getAttribute3)))
                        {
                            historyDockPanel.DockToFullScreen();
                        }
                    }

                    // The same rule applies to the bottom-level flag, which moves previewDockPanel
                    // to full screen.
                    var getAttribute4 = SpConfiguration.GetAttribute("GestionAffaireFullScreenPhasesBottomLevel", true);
                    if (!string.IsNullOrEmpty(getAttribute4))
                    {
                        if (Convert.ToBoolean(Convert.ToInt32(getAttribute4)))
                        {
                            previewDockPanel.DockToFullScreen();
                        }
                    }

                    fullScreenManager.GetBarManager().SuspendLayout = false;
                    fullScreenManager.GetBarManager().ParentForm.ResumeLayout();
                }

                // fullScreen stays true through the whole layout and docking restore and is
                // cleared only after it.
                fullScreen = false;

                // LoadContext may return null for any level. A null at any level skips the clamp
                // below, and the loaded values then go to Select unchanged.
                var topLevelSelected = GetContextLevel();
                var projectLevelSelected = LoadContext(Level.Project);
                var affaireProjectSelected = LoadContext(Level.Affaire);
                var ensembleProjectSelected = LoadContext(Level.Ensemble);
                var pieceProjectSelected = LoadContext(Level.Piece);
                var sousEnsembleProjectSelected = LoadContext(Level.SousEnsemble);

                if (Param.DrawingStatus)
                {
                    var drawingStatuses = base.Form.ProjectManagerStateFilterSelector
                        .GetLastSelectionUser("ProjectManagerStatusFilter");
                    if (!drawingStatuses.IsNull())
                    {
                        base.Form.ProjectManagerStateFilterSelector.SetSelectedValues(drawingStatuses);
                    }
                }

                if (topLevelSelected != Level.None)
                {
                    if (projectLevelSelected != null)
                    {
                        if (affaireProjectSelected != null)
                        {
                            if (ensembleProjectSelected != null)
                            {
                                if (pieceProjectSelected != null)
                                {
                                    if (sousEnsembleProjectSelected != null)
                                    {
                                        var currentContractLevelMax = Contract_Factory.GetContractLevelMax(
                                            previewLoaded,
                                            CurrentCompany.ID,
                                            projectLevelSelected.ID,
                                            affaireProjectSelected.ID,
                                            ensembleProjectSelected.ID,
                                            pieceProjectSelected.ID,
                                            sousEnsembleProjectSelected.ID
                                        );

                                        // The saved level is clamped into the range previousLevel to the
                                        // deepest level that the saved elements still reach in the
                                        // data. For example, if Piece was saved but the data now
                                        // only reaches Ensemble, Ensemble is selected. If previousLevel is
                                        // above that maximum, previousLevel wins, because this check runs
                                        // second.
                                        if (topLevelSelected > currentContractLevelMax)
                                        {
                                            topLevelSelected = currentContractLevelMax;
                                        }

                                        if (topLevelSelected < previousLevel)
                                        {
                                            topLevelSelected = previousLevel;
                                        }

                                        // The switch keys on the data maximum, not on the clamped
                                        // level. It empties every element below that maximum with
                                        // new Element(). For example, a maximum of Ensemble
                                        // empties the Piece and SousEnsemble elements and keeps
                                        // Project, Affaire and Ensemble. A maximum of
                                        // SousEnsemble, or any value without a case, empties
                                        // nothing.
                                        switch (currentContractLevelMax)
                                        {
                                            case Level.None:
                                                projectLevelSelected = new Element();
                                                affaireProjectSelected = new Element();
                                                ensembleProjectSelected = new Element();
                                                pieceProjectSelected = new Element();
                                                sousEnsembleProjectSelected = new Element();
                                                break;

                                            case Level.Project:
                                                affaireProjectSelected = new Element();
                                                ensembleProjectSelected = new Element();
                                                pieceProjectSelected = new Element();
                                                sousEnsembleProjectSelected = new Element();
                                                break;

                                            case Level.Affaire:
                                                ensembleProjectSelected = new Element();
                                                pieceProjectSelected = new Element();
                                                sousEnsembleProjectSelected = new Element();
                                                break;

                                            case Level.Ensemble:
                                                pieceProjectSelected = new Element();
                                                sousEnsembleProjectSelected = new Element();
                                                break;

                                            case Level.Piece:
                                                sousEnsembleProjectSelected = new Element();
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The phase tree is restored the same way. Its five elements are loaded with the
                // Level keys Project, Affaire, Phase, SousPhase and Tache, which SaveSelection
                // used with SaveNominalContext.
                phasesLevelError = GetNominalContextLevel();
                projectPhaseError = LoadNominalContext(Level.Project);
                affairePhaseError = LoadNominalContext(Level.Affaire);
                ensemblePhaseError = LoadNominalContext(Level.Phase);
                piecePhaseError = LoadNominalContext(Level.SousPhase);
                sousEnsemblePhaseError = LoadNominalContext(Level.Tache);

                if (phasesLevelError != Level.None)
                {
                    if (projectPhaseError != null)
                    {
                        if (affairePhaseError != null)
                        {
                            if (ensemblePhaseError != null)
                            {
                                if (piecePhaseError != null)
                                {
                                    if (sousEnsemblePhaseError != null)
                                    {
                                        var currentContractLevelMax = Contract_Factory.GetPhaseLevelMax(
                                            previewLoaded,
                                            CurrentCompany.ID,
                                            projectPhaseError.ID,
                                            affairePhaseError.ID,
                                            ensemblePhaseError.ID,
                                            piecePhaseError.ID,
                                            sousEnsemblePhaseError.ID
                                        );

                                        // This is the same clamp for the phase tree, with bounds
                                        // previousLevel and GetPhaseLevelMax. For example, with Tache saved
                                        // and a maximum of Phase, the level becomes Phase and the
                                        // SousPhase and Tache elements are emptied.
                                        if (phasesLevelError > currentContractLevelMax)
                                        {
                                            phasesLevelError = currentContractLevelMax;
                                        }

                                        if (phasesLevelError < previousLevel)
                                        {
                                            phasesLevelError = previousLevel;
                                        }

                                        // A maximum of None empties all five phase elements, and
                                        // each deeper case empties one fewer. A maximum of Tache,
                                        // or any value without a case, empties none.
                                        switch (currentContractLevelMax)
                                        {
                                            case Level.None:
                                                projectPhaseError = new Element();
                                                affairePhaseError = new Element();
                                                ensemblePhaseError = new Element();
                                                piecePhaseError = new Element();
                                                sousEnsemblePhaseError = new Element();
                                                break;

                                            case Level.Project:
                                                affairePhaseError = new Element();
                                                ensemblePhaseError = new Element();
                                                piecePhaseError = new Element();
                                                sousEnsemblePhaseError = new Element();
                                                break;

                                            case Level.Affaire:
                                                ensemblePhaseError = new Element();
                                                piecePhaseError = new Element();
                                                sousEnsemblePhaseError = new Element();
                                                break;

                                            case Level.Phase:
                                                piecePhaseError = new Element();
                                                sousEnsemblePhaseError = new Element();
                                                break;

                                            case Level.SousPhase:
                                                sousEnsemblePhaseError = new Element();
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                /* UI tricks*/
                if (this.topLevel == TopLevel.Phase)
                {
                    // A saved Phase top level is kept only when phases are enabled through
                    // Param.bPhase; otherwise the window opens on the contract tab.
                    if (Param.bPhase == false)
                    {
                        this.topLevel = TopLevel.Contract;
                    }
                }
                // Production is always remapped, so the window never opens on a Production top
                // level.
                if (this.topLevel == TopLevel.Production)
                {
                    this.topLevel = TopLevel.Contract;
                }

                // After remapping, only Contract and Phase have cases. Any other value, such as an
                // unnamed integer cast in GetSavedTopLevel, skips both selections and the tab
                // change. In each case the tree of the tab being shown is selected second. The tab
                // is then switched, and csl and csk are set back to true just before
                // ReloadCurrentLevel or PreselectionPhase runs.
                switch (this.topLevel)
                {
                    case TopLevel.Contract:
                        this.csl = false;
                        this.csk = false;
                        SelectPhase(phasesLevelError, projectPhaseError, affairePhaseError, ensemblePhaseError,
                            piecePhaseError, sousEnsemblePhaseError);
                        Select(topLevelSelected, projectLevelSelected, affaireProjectSelected, ensembleProjectSelected,
                            pieceProjectSelected, sousEnsembleProjectSelected, false);
                        base.Form.tabStripGeneral.SelectedTab = base.Form.ContratTabItem;
                        this.csl = true;
                        this.csk = true;
                        ReloadCurrentLevel();
                        break;

                    case TopLevel.Phase:
                        this.csl = false;
                        this.csk = false;
                        Select(topLevelSelected, projectLevelSelected, affaireProjectSelected, ensembleProjectSelected,
                            pieceProjectSelected, sousEnsembleProjectSelected, false);
                        SelectPhase(phasesLevelError, projectPhaseError, affairePhaseError, ensemblePhaseError,
                            piecePhaseError, sousEnsemblePhaseError);
                        base.Form.tabStripGeneral.SelectedTab = base.Form.PhaseTabItem;
                        this.csl = true;
                        this.csk = true;
                        PreselectionPhase();
                        break;
                }

                // btnShowPhases was hidden earlier whenever Param.bPhase is false, but its saved
                // checked state may still be true. In that case the click handler is invoked once,
                // with the manager itself as sender.
                if (base.Form.btnShowPhases.Checked && !Param.bPhase)
                {
                    this.BtnShowPhasesClick(this, new EventArgs());
                }

                Log.WriteLog(LogEventType.Information, "InitializeSelectionEnd", "EditionProjetManager", "");
            }
        }

        /// <summary>
        /// Setting Effect to DragDropEffects.None reports to the drag source that no drop is
        /// allowed on the control that raised the event.
        /// </summary>
        private void RejectDrag(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Has the DragEventHandler signature but an empty body, so a drop routed here changes
        /// nothing.
        /// </summary>
        private void IgnoreDrop(object sender, DragEventArgs e)
        {
        }

        #endregion
    }
}
