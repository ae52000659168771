/*
 * Event handlers for the nesting manager form that open nesting child forms from grid rows and
 * ribbon buttons, and prepare a job before sending it to production. Each open puts an MEF_ID into
 * a Function's Parameter, calls SendRibbonDroitManager, keeps the returned form in childForm and
 * subscribes OnNestingFormDisposing to it. CreateOrModifyMef checks the form state first, runs
 * fabjob_OpenClick, and opens a form only if currentFabjob still has the MEF_ID it had before that
 * call. The handlers share selectedButton, fabjobElement, fabjobFunction, currentFabjob and
 * childForm.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ValvoNia.UI;
using ValvoNia.Base;
using NormeLin.Plm.Fabjob;
using ElnoRa;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        #region methode

        /// <summary>
        /// MEF_TYP picks the Function: Plate opens barFunction and FLAMME opens plateFunction. Any
        /// other type leaves functionlocal null, so the click does nothing.
        /// </summary>
        private void dgvLevelMef_VentilationRowClic(object sender, SPVentilationRowClicEventArgs e)
        {
            if (e.Row != null)
            {
                Function functionlocal = null;
                NestingType type = (NestingType)Convert.ToInt32(e.Row["MEF_TYP"]);
                if (type == NestingType.Plate)
                    functionlocal = barFunction;
                else if (type == NestingType.FLAMME)
                    functionlocal = plateFunction;

                if (functionlocal != null)
                {
                    // The Parameter holds the row's MEF_ID only while SendRibbonDroitManager runs.
                    // It is cleared at the end so a later open of the same Function object does
                    // not carry this ID.
                    functionlocal.Parameter = new object[] { Convert.ToInt32(e.Row["MEF_ID"]) };
                    CloseRightMenu();
                    childForm = SendRibbonDroitManager(functionlocal);
                    // SendRibbonDroitManager can return null. The disposing handler is attached
                    // only when a form came back.
                    if (childForm != null)
                        childForm.SpDisposing += new EventHandler(OnNestingFormDisposing);
                    functionlocal.Parameter = null;
                }
            }
        }

        /// <summary>
        /// Acts only on a right button press, when the "any" filter is not the selected button and
        /// the level tab is not already shown. Setting the binding source to a Type gives it the
        /// Fabjob_Table schema with no rows before the level view is selected.
        /// </summary>
        private void ButtonItemMefGenerationDouble_MouseEnter(object a, MouseEventArgs b)
        {
            if (selectedButton == Form.btnAnyFilter) return;
            if (b.Button != MouseButtons.Right) return;
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelMef) return;
            Form.bsFabJobTable.DataSource = typeof(Fabjob_Table);
            SelectLevelNav(false, null);
        }

        /// <summary>
        /// Reverses the enter handler: it goes back to the "any" filter unless the filter tab is
        /// already selected.
        /// </summary>
        private void ButtonItemMefGenerationDouble_MouseLeave(object a, MouseEventArgs b)
        {
            if (selectedButton == Form.btnAnyFilter) return;
            if (b.Button != MouseButtons.Right) return;
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelFilter) return;
            FilterButton_Click(Form.btnAnyFilter, new EventArgs());
        }

        /// <summary>
        /// The quick and new buttons both call CreateOrModifyQuickFabrication.
        /// </summary>
        private void ButtonItemQuickMef_Click(object a, EventArgs b)
        {
            CreateOrModifyQuickFabrication();
        }

        private void ButtonItemNewMef_Click(object a, EventArgs b)
        {
            CreateOrModifyQuickFabrication();
        }

        private void button_ExportTestClick(object sender, EventArgs e)
        {
            // The rubber-band action needs exactly one selected row, nestingFunction set and a positive fabjobElement
            // ID. It runs only after the user saves and when it is not blocked.
            if (Form.dgvMef.SelectedRow.Count == 1)
            {
                if (nestingFunction != null)
                {
                    if (fabjobElement != null && fabjobElement.ID > 0)
                    {
                        // The click is logged before the save prompt, so it is logged even if the
                        // user then cancels.
                        Log.WriteLogClickButton(Form.btnActionRub);
                        try
                        {
                            // If ForceUserToSave returns false, nothing runs. Any exception from
                            // the save, the block check or the launch is shown to the user.
                            if (ForceUserToSave())
                            {
                                if (!IsActionRubBlocked())
                                    LaunchActionRub();
                            }
                        }
                        catch (Exception ex)
                        {
                            ElnoRa.MessageBox.Show(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The modify and send-to-production buttons both need a save first and then run the same
        /// CreateOrModifyMef call.
        /// </summary>
        private void ButtonItemModifyMef_Click(object a, EventArgs b)
        {
            if (ForceUserToSave())
                CreateOrModifyMef(a, true);
        }

        private void ButtonItemSendToProd_Click(object a, EventArgs b)
        {
            if (ForceUserToSave())
                CreateOrModifyMef(a, true);
        }

        private void CreateOrModifyMef(object a, bool bClickSelectedItem = false)
        {
            // Each guard returns silently. It needs the production button enabled, exactly one
            // selected row, both fabjob fields set and a positive job ID.
            if (Form.btnSendToProduction.Enabled == false) return;
            if (Form.dgvMef.SelectedRow.Count != 1) return;
            if (fabjobFunction == null) return;
            if (fabjobElement == null) return;
            if (fabjobElement.ID <= 0) return;

            Fabjob_Row row = Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row;
            if (row == null) return;

            // si appel met a jour quelque part !!!!!
            int lastMefID = currentFabjob.MEF_ID.ToInt32(0);

            // The MEF_ID snapshot taken above is compared after this call to see whether
            // currentFabjob changed while the parts were exported.
            try
            {
                fabjob_OpenClick(a, row, true, bClickSelectedItem);
            }
            catch (Exception ex)
            {
                // The exception is dropped only when MEF_CHECK is 1, the user flag is set, a
                // debugger is attached and the user answers Yes. In every other case it is thrown
                // again.
                if (row.MEF_CHECK.ToInt32(0) == 1 && CurrentUser.IsUserSelbeRel == true &&
                    System.Diagnostics.Debugger.IsAttached == true && ElnoRa.MessageBox.Show("Vous ne pouvez pas imbriquer cette pièce en sa version " +
                        "actuelle. test Comparaison dimensionnelle à réaliser.\r\n\r\n Voulez vous effacer le test ?", Traduction.TradWord("Comparaison dimensionnelle"), SP_Message_Image.Warning, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // OK
                }
                else
                    throw ex;
            }

            //Fonctionnement anormal, relance des trans(fabjobLast a déja été changé)
            if (currentFabjob == null || lastMefID != currentFabjob.MEF_ID.ToInt32(0))
            {
                // If currentFabjob is null or its MEF_ID no longer matches the snapshot, only this
                // warning is shown and no form opens.
                ElnoRa.MessageBox.Show(Traduction.TradWord("Erreur lors de la préparation pour envoyer en production."), "", SP_Message_Image.Warning);
            }
            else if (row != null && row.PCE_CHK.ToInt32(0) != 2 && row.PCE_ERR_IMP.ToInt32(0) != 1)
            {
                // The same dimension-comparison question is asked again here. Yes sets this flag
                // so the form opens even though MEF_CHECK is 1.
                bool deleteDimensionsControl = false;
                if (row.MEF_CHECK.ToInt32(0) == 1 && CurrentUser.IsUserSelbeRel == true &&
                    System.Diagnostics.Debugger.IsAttached == true && (ElnoRa.MessageBox.Show("Vous ne pouvez pas imbriquer cette pièce en sa version " +
                        "actuelle. test Comparaison dimensionnelle à réaliser.\r\n\r\n Voulez vous effacer le test ?", Traduction.TradWord("Comparaison dimensionnelle"), SP_Message_Image.Warning, MessageBoxButtons.YesNo) == DialogResult.Yes))
                {
                    deleteDimensionsControl = true;
                }

                // The form opens when no dimension check is pending, or when the user agreed to
                // remove it.
                if (row.MEF_CHECK.ToInt32(0) != 1 || deleteDimensionsControl == true)
                {
                    Function f = new Function(fabjobFunction);
                    // delete creation, modification
                    if (row.MEF_STA.ToInt32(0) >= 60)
                    {
                        // When MEF_STA is 60 or higher, the form opens with modify, delete and
                        // create turned off. For example, 60 makes the job read-only, while 59
                        // keeps the rights of fabjobFunction.
                        f.bModification = false;
                        f.bDelete = false;
                        f.bCreation = false;
                    }
                    // If MEF_ID is missing, the parameter becomes -1.
                    f.Parameter = new object[] { row.MEF_ID.ToInt32(-1) };
                    CloseRightMenu();
                    childForm = SendRibbonDroitManager(f);
                    if (childForm != null)
                        childForm.SpDisposing += new EventHandler(OnNestingFormDisposing);
                    f.Parameter = null;
                }
            }
            else if (row != null)
            {
                // This error is shown when PCE_CHK is 2 or PCE_ERR_IMP is 1.
                ElnoRa.MessageBox.Show(Traduction.TradWord("Une erreur c'est produite. Pour relancer le calcul, faites une modification dans la fiche que vous souhaitez imbriquer."), Traduction.TradWord("Erreur GAMMA"), SP_Message_Image.Error);
            }
        }

        /// <summary>
        /// Returns true when parts were exported or a dimension check was removed. A job ID of 0 or
        /// less, or a job other than fabjobElement when exporting checked parts, returns false without doing
        /// anything.
        /// </summary>
        private bool fabjob_OpenClick(object a, Fabjob_Row fabjob, bool bExportCheckedParts = true, bool ignoreVerification = false)
        {
            // The result is set to true by either of the two stages below.
            bool bExport = false;

            int mef_idexport = fabjob.MEF_ID.ToInt32(-1);
            if (mef_idexport <= 0)
                return bExport;
            // When exporting checked parts, only the row that matches fabjobElement can go on.
            if (fabjobElement.ID != mef_idexport && bExportCheckedParts == true)
                return bExport;

            // First stage: the row needs no import error, a non-null PCE_CHK, and
            // ExportUncheckedPart false. With ignoreVerification true and MEF_STA 30, the red
            // split is skipped.
            if (fabjob.PCE_ERR_IMP.ToInt32(0) == 0 && !Convert.IsDBNull(fabjob.PCE_CHK))
            {
                if (Param.ExportUncheckedPart == false)
                {
                    if (ignoreVerification == false || fabjob.MEF_STA.ToInt32(0) != 30)
                    {
                        fabjob_OpenClickSplitRed(a, new EventArgs());
                        bExport = true;
                    }
                }
            }

            // Second stage: if the first stage exported, the split is kept. If MEF_CHECK is 1, the
            // dimension control is removed and the split is kept again, so an exported checked row
            // runs fabjob_OpenClickSplitKeep twice.
            if (fabjob.PCE_CHK.ToInt32(0) != 2 && fabjob.PCE_ERR_IMP.ToInt32(0) == 0)
            {
                if (bExport == true)
                {
                    fabjob_OpenClickSplitKeep(fabjob, false);
                }
                if (fabjob.MEF_CHECK.ToInt32(0) == 1)
                {
                    fabjob_RemoveDimensionControlClick(fabjob, new EventArgs());
                    fabjob_OpenClickSplitKeep(fabjob, false);
                    bExport = true;
                }
            }

            return bExport;
        }

        #endregion
    }
}
