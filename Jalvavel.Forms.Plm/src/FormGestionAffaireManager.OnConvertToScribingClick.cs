/*
 * Handles toolbar clicks that run bulk edits on project parts: converting to scribing, assigning
 * toolings by short code, renaming a part within its assembly, and changing drilling, chamfer or
 * cutting data. Most handlers first push the user to save pending edits and quit if the save
 * button stays enabled. They then show an options dialog and, only on OK, hand the chosen options
 * to a FormProcess that runs a part action or process with this manager as its context. The
 * part-action handlers set SuspendBindingNormeLinBase while that process is built and started.
 * Exceptions from any step are caught and shown in a message box instead of reaching the event
 * loop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Lock;
using NormeLin.Plm;
using NormeLin.Plm.Enums;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Jalvavel.Processes.Plm.PartAction.Actions.ChangeChamferPartAction;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Converts the selected parts to scribing, then sends a model-change refresh message
        /// whether the dialog was accepted or canceled. The refresh is skipped only on the
        /// unsaved-changes early exit or on an exception.
        /// </summary>
        private void OnConvertToScribingClick(object a, EventArgs b)
        {
            try
            {
                // An enabled save button marks unsaved edits. ForceUserToSave gets a chance to
                // clear them, and the re-check below decides whether to go on, so declining or
                // failing the save leaves the button enabled and aborts the action.
                if (Form.tsBtnSave.Enabled == true)
                {
                    base.ForceUserToSave();
                }

                //Si on n as pas pu sauvegarder on sort
                if (Form.tsBtnSave.Enabled == true)
                {
                    return;
                }

                List<int> TableIds = null;
                ValvoNia.Base.Enums.Level Level;
                // SelectedLevel is nullable, and the next line's .Value throws
                // InvalidOperationException when it is null; the catch below then shows that error
                // instead of opening the dialog.
                Level? selectedLevel = ((Jalvavel.Processes.Plm.PartAction.IPartActionContext)this).SelectedLevel;
                Level = selectedLevel.Value;

                // Ids are collected only at part level. At any other level TableIds stays null and
                // the dialog receives null rather than an empty list; at part level with nothing
                // selected it receives an empty list.
                if (Level == Level.Part)
                {
                    TableIds = new List<int>();
                    var selectedIds = ((IPartActionContext)this).GetSelectedItem(PartActionMode.Selection);
                    if (selectedIds != null)
                    {
                        foreach (var item in selectedIds)
                        {
                            // Each selected item is mapped to its numeric id for the current
                            // level, so the list keeps selection order and any duplicates the
                            // selection returns.
                            int id = PartActionBase.GetId(item, Level);
                            TableIds.Add(id);
                        }
                    }
                }

                using var convertToScribingForm = new ProjectManager.PartAction.FormConvertToScribingManager(TableIds);
                convertToScribingForm.Load();
                if (convertToScribingForm.ShowDialog() == DialogResult.OK)
                {
                    // Binding is suspended while the scribing action is built and started with the
                    // dialog's options, then switched back on once RunWorkerAsync returns.
                    this.SuspendBindingNormeLinBase = true;

                    using var processForm = new FormProcess(
                      new ConvertToScribingPartAction(this, convertToScribingForm.ConversionOptions)
                      );

                    processForm.RunWorkerAsync();
                    this.SuspendBindingNormeLinBase = false;
                }

                SendRefreshMessageModelChange();
            }
            catch (Exception exception)
            {
                ElnoRa.Data.MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// Assigns toolings by short code to the current selection; the short code, override flag
        /// and activity setting are read from configuration only after the dialog is accepted.
        /// </summary>
        private void OnAffectToolingsByShortCodeClick(object a, EventArgs b)
        {
            try
            {
                if (Form.tsBtnSave.Enabled == true)
                {
                    base.ForceUserToSave();
                }

                //Si on n as pas pu sauvegarder on sort
                if (Form.tsBtnSave.Enabled == true)
                {
                    return;
                }

                using var affectToolingsByShortCodeForm = new ProjectManager.PartAction.FormToolingByShortCodeManager();
                affectToolingsByShortCodeForm.Load();
                if (affectToolingsByShortCodeForm.ShowDialog() == DialogResult.OK)
                {
                    SelectedElementLevel selectedElementLevel = this.GetSelectedLevel();

                    // The stored short code is a number, and a non-blank value is turned into its
                    // ShortCodeTooling name, e.g. a stored "2" becomes the name of the member
                    // whose value is 2. Text that is not an integer makes Convert.ToInt32 throw
                    // and ends in the catch, while an integer with no matching member yields null
                    // from Enum.GetName. Null, empty or whitespace-only text is passed on
                    // unchanged.
                    string shortCode = SpConfiguration.GetAttribute(XmlNodeName.SHORT_CODE_SELECTED, true);
                    if (!string.IsNullOrEmpty(shortCode))
                    {
                        if (!string.IsNullOrWhiteSpace(shortCode))
                        {
                            shortCode = Enum.GetName(typeof(ShortCodeTooling), Convert.ToInt32(shortCode));
                        }
                    }
                    // Override is on only when the attribute equals XmlValue.TRUE exactly
                    // (ordinal, case-sensitive), so a missing or differently written value counts
                    // as false.
                    bool shortCodeAlwaysOverride = SpConfiguration.GetAttribute(XmlNodeName.SHORT_CODE_ALWAYS_OVERRIDE, true) == XmlValue.TRUE;


                    // The process is kept in a local so its DisplayNotUpdatedPart and
                    // NotUpdatedParts results can be read after RunWorkerAsync returns.
                    var affectToolingsByShortCodeProcess = new AffectToolingsByShortCodeProcess();
                    using var processForm = new FormProcess(affectToolingsByShortCodeProcess);
                    string affectOnActivity = SpConfiguration.GetAttribute(XmlNodeName.AFFECT_ON_ACTIVITY, true);
                    processForm.RunWorkerAsync(new AffectToolingsByShortCodeArgs(shortCode, selectedElementLevel, selectedElementLevel.Level,
                        shortCodeAlwaysOverride, affectOnActivity));

                    // The not-updated list is shown only when the process asks for it and at least
                    // one part was skipped; GetMessage supplies the detail text.
                    if (affectToolingsByShortCodeProcess.DisplayNotUpdatedPart)
                    {
                        if (affectToolingsByShortCodeProcess.NotUpdatedParts.Count > 0)
                        {
                            ElnoRa.MessageBox.Show(
                                ValvoNia.Base.Traduction.TradWord(TraductionFrance.PART_NOT_UPDATED),
                                ValvoNia.Base.Traduction.TradWord(TraductionFrance.INFORMATION),
                                ValvoNia.Base.Enums.SP_Message_Image.Information,
                                affectToolingsByShortCodeProcess.GetMessage());
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ElnoRa.MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one logs the click first and relies on ForceUserToSave's
        /// return value, doing nothing when saving is refused.
        /// </summary>
        private void OnRenamePartForAssemblyClick(object a, EventArgs b)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnRenamePartForAssembly);

            //Force user to save or do nothing
            if (this.ForceUserToSave())
            {
                try
                {
                    // The lock key is built from the ids of the current contract, project,
                    // drawing, assembly and part, so it covers that exact element chain. When
                    // lockManager.Add returns false nothing happens and no message is shown.
                    var key = NormeLin.Base.Lock.LockKey.Key(contractElement.ID.ToString(), projectElement.ID.ToString(), drawingElement.ID.ToString(), assemblyElement.ID.ToString(), partElement.ID.ToString());
                    if (lockManager.Add(key))
                    {
                        // The finally releases the lock on every way out of this block: dialog
                        // canceled, process started, or an exception, which the outer catch then
                        // still shows.
                        try
                        {
                            using var renamePartForAssemblyForm = new ProjectManager.FormRenamePartForAssemblyManager();
                            renamePartForAssemblyForm.Load();
                            if (renamePartForAssemblyForm.ShowDialog() == DialogResult.OK)
                            {
                                using var processForm = new FormProcess(new RenamePartForAssemblyProcess());
                                // The completion handler is attached before the worker is started,
                                // so it is in place when the rename finishes.
                                processForm.RunWorkerCompleted += this.OnRenamePartForAssemblyCompleted;
                                // The rename targets assemblyElement and partElement together with the name picked in
                                // the dialog.
                                RenamePartForAssemblyProcessArgs arg = new RenamePartForAssemblyProcessArgs(this.assemblyElement.ID, this.partElement.ID, renamePartForAssemblyForm.SelectedPartName);
                                processForm.RunWorkerAsync(arg);
                            }
                        }
                        finally
                        {
                            // Release lock
                            lockManager.CancelCurrentLock();
                        }
                    }
                }
                catch (Exception exception)
                {
                    ElnoRa.MessageBox.Show(exception);
                }
       
            }
        }

        /// <summary>
        /// Changes drilling data for the selected level: the dialog is built from GetSelectedLevel
        /// and its CamDrillingTable is handed to ChangeDrillingPartAction. Unlike the scribing
        /// handler, no refresh message is sent afterwards.
        /// </summary>
        private void OnChangeDrillingClick(object a, EventArgs b)
        {
            try
            {
                if (Form.tsBtnSave.Enabled == true)
                {
                    base.ForceUserToSave();
                }

                //Si on n as pas pu sauvegarder on sort
                if (Form.tsBtnSave.Enabled == true)
                {
                    return;
                }

                using var drillingForm = new ProjectManager.PartAction.FormDrillingManager(this.GetSelectedLevel());
                drillingForm.Load();
                if (drillingForm.ShowDialog() == DialogResult.OK)
                {
                    this.SuspendBindingNormeLinBase = true;

                    using var processForm = new FormProcess(
                        new ChangeDrillingPartAction(this, drillingForm.CamDrillingTable)
                        );

                    processForm.RunWorkerAsync();
                    this.SuspendBindingNormeLinBase = false;
                }
            }
            catch (Exception exception)
            {
                ElnoRa.Data.MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// Same flow as the drilling handler, passing the dialog's CamChamferTable to
        /// ChangeChamferPartAction.
        /// </summary>
        private void OnChangeChamferClick(object a, EventArgs b)
        {
            try
            {
                if (Form.tsBtnSave.Enabled == true)
                {
                    base.ForceUserToSave();
                }

                //Si on n as pas pu sauvegarder on sort
                if (Form.tsBtnSave.Enabled == true)
                {
                    return;
                }
                using var chamferForm = new ProjectManager.PartAction.FormChamferManager(this.GetSelectedLevel());
                chamferForm.Load();
                if (chamferForm.ShowDialog() == DialogResult.OK)
                {
                    this.SuspendBindingNormeLinBase = true;
                    using var processForm = new FormProcess(
                        new ChangeChamferPartAction(this, chamferForm.CamChamferTable)
                        );

                    processForm.RunWorkerAsync();
                    this.SuspendBindingNormeLinBase = false;
                }
            }
            catch (Exception exception)
            {
                ElnoRa.Data.MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// Same flow again for cutting with CamCuttingTable; on cancel nothing is changed and the
        /// binding flag is never touched.
        /// </summary>
        private void OnChangeCuttingClick(object a, EventArgs b)
        {
            try
            {
                if (Form.tsBtnSave.Enabled == true)
                {
                    base.ForceUserToSave();
                }

                //Si on n as pas pu sauvegarder on sort
                if (Form.tsBtnSave.Enabled == true)
                {
                    return;
                }
                using var cuttingForm = new ProjectManager.PartAction.FormCuttingManager(this.GetSelectedLevel());
                cuttingForm.Load();
                if (cuttingForm.ShowDialog() == DialogResult.OK)
                {
                    this.SuspendBindingNormeLinBase = true;
                    using var processForm = new FormProcess(
                        new ChangeCuttingPartAction(this, cuttingForm.CamCuttingTable)
                        );

                    processForm.RunWorkerAsync();
                    this.SuspendBindingNormeLinBase = false;
                }
            }
            catch (Exception exception)
            {
                ElnoRa.Data.MessageBox.Show(exception);
            }
        }
    }
}
