/*
 * Two private helpers of the feedback form manager. One tests a production job name and type
 * against three strings, and the other sets the enabled state, visibility and tooltip of the
 * form's buttons for the current production entity type. RefreshButtons reads the manager's shared
 * fields (_feedbackView, _cncManager, _labelsManager, _isPaused, _assemblyQuantity, _checkingJobs,
 * _plateWsIds) and the selected workstation. The buttons reflect those values only as of the call.
 * The two helpers do not call each other.
 */
#region Namespaces

using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;

#endregion

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Classe de gestion pour <see cref="FormFeedback" />
    /// </summary>
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>,
       IWorkstationSwitch
    {
        /// <summary>
        /// Returns true only when both the folder name and the type match, using case-sensitive
        /// string equality. A null argument, or a StoredProcedure0 shorter than three characters,
        /// makes Substring or ToUpper throw instead of returning false.
        /// </summary>
        private bool CheckProdJob(string ProdJobName, string StoredProcedure0, string StoredProcedure1, string StoredProcedure2)
        {
            // Drops the last three characters, e.g. "FRAME-01" gives "FRAME".
            string parentFolderName = StoredProcedure0.Substring(0, StoredProcedure0.Length - 3);
            string pType = StoredProcedure2;
            // For two or more characters, the first character is discarded, plus the second when
            // it is an 'S' in either case. The rest is upper-cased and trimmed.
            if (StoredProcedure2.ToUpper().Length > 1)
            {
                if (StoredProcedure2.ToUpper()[1] == 'S')
                {
                    // Example: "xs plate" becomes "XS PLATE" and then "PLATE".
                    pType = StoredProcedure2.ToUpper().Substring(2).Trim();
                }
                else
                {
                    // Example: "a beam" becomes "BEAM". Because the result is upper-case,
                    // StoredProcedure1 must be upper-case to match on this path.
                    pType = StoredProcedure2.ToUpper().Substring(1).Trim();
                }
            }
            else
            {
                // Reached for strings of zero or one character, which are compared as they are.
                pType = StoredProcedure2;
            }
            // Both comparisons are case-sensitive, so "FRAME" and "frame" do not match.
            return parentFolderName == ProdJobName && pType == StoredProcedure1;
        }

        /// <summary>
        /// MAJ de l'état des boutons.
        /// </summary>
        private void RefreshButtons()
        {
            // The entity type chooses one of four fixed button layouts. Only the Part branch
            // depends on feedback inputs and workstation settings.
            ProductionEntityType jobType = GetType();
            switch (jobType)
            {
                case ProductionEntityType.Part:
                    Form.btnTotal.Enabled = true;
                    // The import button is shown only when the import menu has entries and the
                    // selected workstation id is positive and in the plate workstations (_plateWsIds); a missing key
                    // maps to -1 and hides it.
                    if (Form.btnFabJobProdImport.SubItems.Count > 0 && Form.dbstbWorkstation.ValeurCleInt.ToInt32(-1) > 0 && _plateWsIds.Contains(Form.dbstbWorkstation.ValeurCleInt.ToInt32()))
                    {
                        // Inside the outer test this condition is already met, so the import
                        // button is shown.
                        if (
                            Form
                                .btnFabJobProdImport.SubItems.Count > 0
                                    )
                        {
                            Form.ipImportBtn.Visible = true;
                        }
                    }
                    else
                    {

                        Form.ipImportBtn.Visible = false;
                    }


                    // In every branch the CNC button is shown only when a CNC manager exists, and
                    // label printing visibility follows IsResfreshDisable.
                    Form.btnCncSent.Visible = _cncManager != null;
                    Form.btnCncSent.Enabled = true;
                    Form.btnPrintLabels.Visible = IsResfreshDisable();
                    // Only the Part branch hides traceability while paused. The other branches
                    // leave its visibility unchanged.
                    Form.btnTraceability.Visible = !_isPaused;
                    // Label printing for parts needs a labels manager that has part label
                    // management turned on.
                    Form.btnPrintLabels.Enabled = _labelsManager != null && _labelsManager.PartLabelsmanagement;

                    // Each handled type sets its own tooltip. The default branch leaves the last
                    // tooltip in place.
                    Form.btnShowAssemblyInfos.Tooltip = ValvoNia.Base.Traduction.TradWord(ToLabel.BtnAssemblyInfos);
                    Form.btnShowAssemblyInfos.Enabled = true;
                    Form.btnShowDocuments.Enabled = true;
                    Form.btnDisplayPreviewPart.Enabled = true;
                    Form.btnDisplayPreviewAss.Enabled = true;
                    Form.btnPreview2D.Enabled = true;
                    Form.btnWeld.Enabled = true;
                    Form.btnGuid.Enabled = true;

                    // With at least one completed input and a workstation that allows more than
                    // viewing, traceability depends on the inputs; otherwise it depends on _assemblyQuantity.
                    if (_feedbackView.Any(v => v.INPUT_DONE != 0) && this.WsParamGetter.GetFbkProCastInput(DefaultWsRow.WS_ID.ToInt32()) != FbkInputOption.Disable)
                    {
                        // Without the production check lock, or without checking jobs loaded,
                        // traceability is always allowed. This break leaves the switch at once.
                        if (!LockCheckInProduction() || _checkingJobs == null)
                        {
                            Form.btnTraceability.Enabled = true;
                            break;
                        }
                        // Collects the distinct CHJ_ID values of completed inputs. Duplicates
                        // count once, e.g. ids 5, 5 give one entry, while 5, 7 give two.
                        var uniqueJop = new HashSet<int>();
                        foreach (var f in _feedbackView.Where(f => f.INPUT_DONE != 0))
                        {
                            uniqueJop.Add(f.CHJ_ID.ToInt32());
                        }
                        // Traceability applies only when all completed inputs belong to a single
                        // checking job.
                        Form.btnTraceability.Enabled = uniqueJop.Count() == 1;
                    }
                    else
                    {
                        // A zero or negative assembly quantity disables traceability.
                        Form.btnTraceability.Enabled = _assemblyQuantity > 0;
                    }
                    break;

                // Assemblies can always print labels. Welding, assembly preview and the Guid
                // action are disabled.
                case ProductionEntityType.Assembly:

                    Form.btnCncSent.Visible = _cncManager != null;
                    Form.btnCncSent.Enabled = true;
                    Form.btnPrintLabels.Visible = IsResfreshDisable();
                    Form.btnPrintLabels.Enabled = true;
                    Form.ipImportBtn.Visible = false;
                    Form.btnTotal.Enabled = true;
                    Form.btnShowAssemblyInfos.Tooltip = ValvoNia.Base.Traduction.TradWord(ToLabel.BtnAssemblyOf);
                    Form.btnShowAssemblyInfos.Enabled = true;
                    Form.btnShowDocuments.Enabled = true;
                    Form.btnDisplayPreviewPart.Enabled = true;
                    Form.btnDisplayPreviewAss.Enabled = false;
                    Form.btnWeld.Enabled = false;
                    Form.btnPreview2D.Enabled = true;
                    Form.btnTraceability.Enabled = true;
                    Form.btnGuid.Enabled = false;
                    break;

                // Customizations also disable documents and all previews. Only CNC sending, total,
                // assembly infos and traceability stay enabled.
                case ProductionEntityType.Customization:
                    Form.btnCncSent.Visible = _cncManager != null;
                    Form.btnCncSent.Enabled = true;
                    Form.btnPrintLabels.Visible = IsResfreshDisable();
                    Form.btnPrintLabels.Enabled = false;
                    Form.ipImportBtn.Visible = false;
                    Form.btnTotal.Enabled = true;
                    Form.btnShowAssemblyInfos.Tooltip = ValvoNia.Base.Traduction.TradWord(ToLabel.BtnProdAssemblyInfos);
                    Form.btnShowAssemblyInfos.Enabled = true;
                    Form.btnShowDocuments.Enabled = false;
                    Form.btnDisplayPreviewPart.Enabled = false;
                    Form.btnDisplayPreviewAss.Enabled = false;
                    Form.btnWeld.Enabled = false;
                    Form.btnPreview2D.Enabled = false;
                    Form.btnTraceability.Enabled = true;
                    Form.btnGuid.Enabled = false;
                    break;

                // Any other type disables nearly every action; only the total button may stay
                // enabled, when the view holds a quantity (HasNoQuantity).
                default:
                    // CNC visibility still follows the manager here, but the button is disabled.
                    Form.btnCncSent.Visible = _cncManager != null;
                    Form.btnCncSent.Enabled = false;
                    Form.btnPrintLabels.Visible = IsResfreshDisable();
                    Form.btnPrintLabels.Enabled = false;
                    Form.ipImportBtn.Visible = false;
                    Form.btnTotal.Enabled = !HasNoQuantity();
                    Form.btnShowAssemblyInfos.Enabled = false;
                    Form.btnShowDocuments.Enabled = false;
                    Form.btnDisplayPreviewPart.Enabled = false;
                    Form.btnDisplayPreviewAss.Enabled = false;
                    Form.btnWeld.Enabled = false;
                    Form.btnPreview2D.Enabled = false;
                    Form.btnTraceability.Enabled = false;
                    Form.btnGuid.Enabled = false;
                    break;
            }
        }
    }
}
