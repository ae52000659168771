/*
 * Decides which action panels of the mismatch-fixing form are shown for the bar in
 * CurrentSelectedBar, using whether it is fixable or pseudo and which QuarantineError flags its
 * State holds. InitPanels always starts from a fully hidden form through HideAllPanel, then
 * switches panels on flag by flag. The flag checks are independent, so a State carrying several
 * flags gets the union of their panels. Most Show methods only set one panel's Visible, but
 * ShowPanelFixPrfMatTrt also lays out, clears or prefills the profile, material and treatment
 * editors, or swaps them for an end-date picker. GetDateMinMax derives a date span from three row
 * collections, with a one-month fallback the user must confirm.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms.Data;
using System.Data.SqlTypes;
using System.Windows;
using System.Windows.Forms;
using System;
using sp = NormeLin.Plm.Feedback.FeedbackHMasterRow;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Message = ValvoNia.Base.Traduction;
using System.Linq;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFixMissmatchManager : FormStandardManager<FormFixMissmatch>
    {
        /// <summary>
        /// Hiding everything first keeps panels from a previous selection from staying visible.
        /// With no bar selected, or while _initializingControlsAppearance is set, the method ends
        /// with every panel hidden.
        /// </summary>
        private void InitPanels()
        {

            HideAllPanel();
            if (_initializingControlsAppearance)
            {
                return;
            }
            if (CurrentSelectedBar != null)
            {
                if (CurrentSelectedBar.Fixable)
                {
                    // A pseudo bar flagged OrphanPart gets only the build and ignore panels. The
                    // return skips every later flag check, even if other flags are also set.
                    // Pseudo bars without OrphanPart fall through to the normal checks.
                    if (CurrentSelectedBar.Pseudo)//remove the default available panel for fixing/ignoring issue
                    {
                        if (CurrentSelectedBar.State.HasFlag(QuarantineError.OrphanPart))
                        {
                            ShowPanelBuildBar(true);
                            ShowPanelIgnoreBar(true);
                            return;
                        }
                    }
                    // These checks are not exclusive. For example, a State with both
                    // InconsistentProfile and CheckManual shows fix, ignore, make-manual and the
                    // incomplete-consolidation warning. A repeated ShowPanelFixPrfMatTrt(true)
                    // call just re-applies the same layout and prefill.
                    if (CurrentSelectedBar.State.HasFlag(QuarantineError.InconsistentTreatment) || CurrentSelectedBar.State.HasFlag(QuarantineError.InconsistentProfile) || CurrentSelectedBar.State.HasFlag(QuarantineError.SourceProductionNotExists) || CurrentSelectedBar.State.HasFlag(QuarantineError.ProfileNotFound))
                    {
                        ShowPanelFixPrfMatTrt(true);
                        ShowPanelIgnoreBar(true);
                    }

                    // ShowPanelFixPrfMatTrt reads this same flag itself and shows the end-date
                    // picker instead of the profile, material and treatment editors.
                    if (CurrentSelectedBar.State.HasFlag(QuarantineError.BarCuttingStation))
                    {
                        ShowPanelFixPrfMatTrt(true);
                        ShowPanelIgnoreBar(true);
                    }

                    if (CurrentSelectedBar.State.HasFlag(QuarantineError.SourceBarRestNotFound2))
                    {
                        ShowWarningIncompleteConsolidPanel(true);
                        ShowPanelIgnoreBar(true);
                        ShowPanelAssignToBar(true);
                        ShowPanelFixPrfMatTrt(true);
                    }

                    if (CurrentSelectedBar.State.HasFlag(QuarantineError.CheckManual))
                    {
                        ShowPanelFixPrfMatTrt(true);
                        ShowPanelMakeManual(true);
                        ShowWarningIncompleteConsolidPanel(true);
                        ShowPanelIgnoreBar(true);
                    }
                    // This is an equality test, so it matches only a State with no flags at all.
                    // Only that case offers manual validation and nesting assignment.
                    if (CurrentSelectedBar.State == QuarantineError.None)
                    {
                        ShowPanelFixPrfMatTrt(true);
                        ShowPanelValManualBar(true);
                        ShowPanelIgnoreBar(true);
                        ShowPanelAssignNesting(true);
                    }

                }
                else
                {
                    // The warning is shown through the parameter's default of true. No action
                    // panel accompanies it.
                    ShowNotFixablePanel();
                }

            }
        }

        /// <summary>
        /// Passing false to ShowPanelFixPrfMatTrt does more than hide that panel. It also clears
        /// the editor texts and highlight colours.
        /// </summary>
        private void HideAllPanel()
        {
            ShowPanelFixPrfMatTrt(false);
            ShowPanelValManualBar(false);
            ShowPanelMakeManual(false);
            ShowWarningIncompleteConsolidPanel(false);
            ShowNotFixablePanel(false);
            ShowPanelBuildBar(false);
            ShowPanelIgnoreBar(false);
            ShowPanelAssignToBar(false);
            ShowPanelAssignNesting(false);
        }

        /// <summary>
        /// Each of these small helpers sets the visibility of a single panel and defaults to
        /// showing it.
        /// </summary>
        private void ShowPanelAssignToBar(bool isVisible = true)
        {
            this.Form.pnlAssignPartsToOrphanBar.Visible = isVisible;
        }

        private void ShowPanelAssignNesting(bool isVisible = true)
        {
            this.Form.pnlAssignNesting.Visible = isVisible;
        }

        private void ShowWarningIncompleteConsolidPanel(bool isVisible = true)
        {
            this.Form.pnlWarningIncompleteConsolid.Visible = isVisible;
        }

        private void ShowNotFixablePanel(bool isVisible = true)
        {
            this.Form.pnlWarningNotFixable.Visible = isVisible;
        }

        private void ShowPanelFixPrfMatTrt(bool isVisible = true)
        {
            // This hide path also runs when no bar is selected, even if isVisible is true.
            // Resetting text and highlights keeps the previous bar's values from reappearing when
            // the panel is next shown.
            if (!isVisible || CurrentSelectedBar == null)
            {
                this.Form.highlighter.SetHighlightColor(this.Form.dbstbFixProfile, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                this.Form.dbstbFixProfile.ResetText();
                this.Form.dbstbFixTreatment.ResetText();
                this.Form.dbstbFixMaterial.ResetText();
                this.Form.highlighter.SetHighlightColor(this.Form.dbstbFixMaterial, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                this.Form.highlighter.SetHighlightColor(this.Form.dbstbFixTreatment, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                this.Form.pnlFixPrfMat.Visible = false;
                return;
            }

            // For a cutting-station issue, the end-date label and picker take the positions of the
            // profile label and editor. The picker starts at the current time, and the max date of
            // now prevents a future date.
            if (CurrentSelectedBar.State.HasFlag(QuarantineError.BarCuttingStation))
            {
                this.Form.lblFixDate.Location = this.Form.lblProfile.Location;
                this.Form.dtiFixEndDate.Location = this.Form.dbstbFixProfile.Location;
                this.Form.dtiFixEndDate.Value= DateTime.Now;
                this.Form.dtiFixEndDate.MaxDate = DateTime.Now;
                this.Form.lbTrackId.Visible = false;
                this.Form.lblMaterial.Visible = false;
                this.Form.lblTreatmentgrpFix.Visible = false;
                this.Form.dbstbFixProfile.Visible = false;
                this.Form.dbstbFixMaterial.Visible = false;
                this.Form.dbstbFixTreatment.Visible = false;
                this.Form.tbTrackId.Visible = false;
                this.Form.dtiFixEndDate.Visible = true;
                this.Form.lblProfile.Visible = false;

                this.Form.lblFixDate.Visible = true;
            }
            else
            {
                this.Form.lblFixDate.Visible = false;
                this.Form.dtiFixEndDate.Visible = false;
                this.Form.lbTrackId.Visible = true;
                this.Form.lblMaterial.Visible = true;
                this.Form.lblTreatmentgrpFix.Visible = true;
                this.Form.dbstbFixProfile.Visible = true;
                this.Form.dbstbFixMaterial.Visible = true;
                this.Form.dbstbFixTreatment.Visible = true;
                this.Form.tbTrackId.Visible = true;
                this.Form.lblProfile.Visible = true;
                this.Form.highlighter.SetHighlightColor(this.Form.dbstbFixProfile, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                this.Form.highlighter.SetHighlightColor(this.Form.dbstbFixMaterial, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                this.Form.highlighter.SetHighlightColor(this.Form.dbstbFixTreatment, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                // The name field is preferred and the DIS field is the fallback when the name
                // converts to an empty string. For example, an empty PRF_NAM with a non-empty
                // PRF_DIS selects the PRF_DIS text. Material follows the same rule.
                string profile = (CurrentSelectedBar.PRF_NAM.ToString().Length > 0) ? CurrentSelectedBar.PRF_NAM.ToString() : CurrentSelectedBar.PRF_DIS.ToString();
                string material = (CurrentSelectedBar.MAT_NAM.ToString().Length > 0) ? CurrentSelectedBar.MAT_NAM.ToString() : CurrentSelectedBar.MAT_DIS.ToString();
                string tratement = "";
                // A treatment is looked up only when TRT_NOM is non-empty or TRT_ID converts to
                // something other than -1. Otherwise tratement stays empty.
                if (CurrentSelectedBar.TRT_NOM.ToString().Length > 0 || CurrentSelectedBar.TRT_ID.ToInt32(-1) != -1)
                {
                    tratement = (CurrentSelectedBar.TRT_NOM.ToString().Length > 0) ? CurrentSelectedBar.TRT_NOM.ToString() : CurrentSelectedBar.TRT_DIS.ToString();
                    this.Form.dbstbFixTreatment.SelectKeyWithUpdate(tratement);
                }

                // This call runs whether or not the branch above did. When there is no treatment,
                // the editor receives the empty key, so nothing from a previous bar remains
                // selected.
                this.Form.dbstbFixTreatment.SelectKeyWithUpdate(tratement);

                this.Form.dbstbFixProfile.SelectKeyWithUpdate(profile);
                this.Form.dbstbFixMaterial.SelectKeyWithUpdate(material);

                // The track id box is filled from FFX_CL with surrounding whitespace trimmed.
                this.Form.tbTrackId.Text = CurrentSelectedBar.FFX_CL.ToString().Trim();
            }
            // Both branches end with the panel visible. Only the hide path above leaves it hidden.
            this.Form.pnlFixPrfMat.Visible = true;
        }

        /// <summary>
        /// These two helpers take a parameter named v but behave like the other visibility helpers.
        /// </summary>
        private void ShowPanelValManualBar(bool v = true)
        {
            this.Form.pnlValManualBar.Visible = v;
        }

        private void ShowPanelMakeManual(bool v = true)
        {
            this.Form.pnlMakeManual.Visible = v;
        }

        private void ShowPanelIgnoreBar(bool isVisible = true)
        {
            this.Form.pnlIgnoreBar.Visible = isVisible;
        }
        private void ShowPanelBuildBar(bool isVisible = true)
        {
            this.Form.pnlBuildBar.Visible = isVisible;
        }

        /// <summary>
        /// Returns true when any row collection supplied a date, or when the user accepts the
        /// fallback window. On Cancel it returns false and leaves min at the largest and max at the
        /// smallest SqlDateTime value, an inverted range the caller must not use.
        /// </summary>
        private bool GetDateMinMax(ref DateTime min, ref DateTime max)
        {
            bool bOk = false;
            // The min and max start at the opposite ends of the SQL date range, so the first real
            // row date always replaces them.
            min = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
            max = System.Data.SqlTypes.SqlDateTime.MinValue.Value;

            if (_tblRowsInSlit != null && _tblRowsInSlit.Count > 0)
            {
                // Min and Max cannot throw here, because the Count check above ensures the
                // collection is not empty. The three collections are merged by keeping the
                // earliest begin date and the latest end date found across all of them.
                DateTime dtmp = _tblRowsInSlit.Min(r => r.FFR_DAT_DEB.ToDateTime(true));
                if (dtmp < min)//find the min BeginDate
                {
                    min = dtmp;
                    bOk = true;
                }
                dtmp = _tblRowsInSlit.Max(r => r.FFR_DAT_FIN.ToDateTime(true));
                if (dtmp > max)
                {
                    max = dtmp;
                    bOk = true;
                }
            }
            if (_tblRowsInLine != null && _tblRowsInLine.Count > 0)
            {
                DateTime dtmp = _tblRowsInLine.Min(r => r.FFR_DAT_DEB.ToDateTime(true));
                if (dtmp < min)//find the min BeginDate
                {
                    min = dtmp;
                    bOk = true;
                }
                dtmp = _tblRowsInLine.Max(r => r.FFR_DAT_FIN.ToDateTime(true));
                if (dtmp > max)
                {
                    max = dtmp;
                    bOk = true;
                }
            }
            if (_tblRowsInMagasin != null && _tblRowsInMagasin.Count > 0)
            {
                DateTime dtmp = _tblRowsInMagasin.Min(r => r.FFR_DAT_DEB.ToDateTime(true));
                if (dtmp < min)//find the min BeginDate
                {
                    min = dtmp;
                    bOk = true;
                }
                dtmp = _tblRowsInMagasin.Max(r => r.FFR_DAT_FIN.ToDateTime(true));
                if (dtmp > max)
                {
                    max = dtmp;
                    bOk = true;
                }
            }
            // Because of short-circuit evaluation, the confirmation box appears only when no
            // collection produced a date.
            if (bOk == false && ElnoRa.MessageBox.Show(Message.TradWord("  Pas de rapport trouvée  ")
                                                        , Message.TradWord("Confirmer la date ")
                                                        , SP_Message_Image.Warning
                                                        , System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                // The fallback runs from midnight one month back to midnight tomorrow, so all of
                // today is included. For example, on the 15th it covers the 15th of the previous
                // month up to the start of the 16th.
                min = DateTime.Now.Date.AddMonths(-1);
                max = DateTime.Now.Date.AddDays(1);
                bOk = true;
            }
            return bOk;
        }
    }
}
