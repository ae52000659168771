/*
 * Click handlers for the nesting manager's toolbar that act on the fabjob grid (dgvMef): they show
 * the stock columns, open the backup and restore dialogs for MEF entries, launch the project
 * analysis and subcontracting forms, and unlock selected entries. Every handler first calls
 * ForceUserToSave and does nothing unless it returns true. The handlers read the MEF_ID, MEF_NAM,
 * MEF_CHECK and MEF_STA fields of the Fabjob_Row bound to each selected row. Forms opened through
 * SendRibbonDroitManager are stored in childForm, and OnNestingFormDisposing is attached to their
 * SpDisposing event.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    #region Using Directives

    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ElnoRa;
    using ElnoRa.Data;
    using ElnoRa.Data.Alridex.Subcontracting;
    using NormeLin.Base;
    using NormeLin.Plm.Analysis;
    using NormeLin.Plm.Enums;
    using NormeLin.Plm.Fabjob;
    using NormeLin.Plm.Nesting;
    using Jalvavel.Forms.Base;
    using Jalvavel.Forms.Data;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    #endregion
    public sealed partial class FormImbricationManager : global::Jalvavel.Forms.Data.FormStandardManager<FormImbrication>
    {
        #region Events
        private void btnStock_Click(object a, EventArgs b)
        {
            if (this.ForceUserToSave())
            {
                // The four stock-related columns always follow the button's checked state, so the
                // same click both shows and hides them.
                this.stockColumn.Visible = this.Form.btnStock.Checked;
                this.storageColumn.Visible = this.Form.btnStock.Checked;
                this.locationColumn.Visible = this.Form.btnStock.Checked;
                this.stockQuantityColumn.Visible = this.Form.btnStock.Checked;
                if (this.Form.btnStock.Checked)
                {
                    // This is called only when the columns are turned on; hiding them leaves the
                    // grid as it is.
                    this.SelectLevelNav(false, null);
                }
            }
        }

        private void btnSaveMef_Click(object a, EventArgs b)
        {
            if (this.ForceUserToSave())
            {
                if (this.Form.dgvMef.SelectedRow.Count == 1)
                {
                    // With one selected row the dialog uses fabjobElement, not the row data, so fabjobElement is
                    // expected to hold the current job.
                    using (FormBackupMefManager formImbricationHistoriqueMefManager = new FormBackupMefManager(this.fabjobElement.ID, this.fabjobElement.Name))
                    {
                        formImbricationHistoriqueMefManager.Load();
                        formImbricationHistoriqueMefManager.ShowDialog();
                    }
                }
                else if (this.Form.dgvMef.SelectedRow.Count > 0)
                {
                    Int32 mefId;
                    // With several rows selected, the IDs are gathered into a map from MEF_ID to
                    // MEF_NAM, and the dialog constructor is chosen by how many valid IDs remain.
                    Dictionary<int, string> dictionary = new Dictionary<int, string>();
                    foreach (DataGridViewRow c in this.Form.dgvMef.SelectedRow)
                    {
                        Fabjob_Row fabjobMefRow = c.DataBoundItem as Fabjob_Row;
                        mefId = fabjobMefRow.MEF_ID.ToInt32(0);
                        // IDs of zero or less are left out, so a row whose MEF_ID converts to 0
                        // through ToInt32(0) never reaches the dialog. For example, three rows
                        // with IDs 12, 0 and 15 give two entries and the multi-ID constructor; IDs
                        // 12, 0 and 0 give one entry and the single-ID constructor below; all
                        // zeros open nothing.
                        if (mefId > 0)
                        {
                            dictionary.Add(mefId, fabjobMefRow.MEF_NAM.ToString());
                        }
                    }
                    if (dictionary.Count > 1)
                    {
                        using (FormBackupMefManager formImbricationHistoriqueMefManager = new FormBackupMefManager(dictionary))
                        {
                            formImbricationHistoriqueMefManager.Load();
                            formImbricationHistoriqueMefManager.ShowDialog();
                        }
                    }
                    else if (dictionary.Count == 1)
                    {
                        mefId = dictionary.First().Key;
                        string mefName = dictionary.First().Value;
                        using (FormBackupMefManager formImbricationHistoriqueMefManager = new FormBackupMefManager(mefId, mefName))
                        {
                            formImbricationHistoriqueMefManager.Load();
                            formImbricationHistoriqueMefManager.ShowDialog();
                        }
                    }
                }
            }
        }

        private void btnRestoreMef_Click(object a, EventArgs b)
        {
            if (this.ForceUserToSave())
            {
                using (FormRestoreMefManager restoreMefManager = new FormRestoreMefManager())
                {
                    restoreMefManager.Load();
                    if (restoreMefManager.ShowDialog() == DialogResult.OK)
                    {
                        // The null-conditional makes a null CreatedMefIds compare as false, so no
                        // refresh happens unless the dialog reports created IDs.
                        if (restoreMefManager.CreatedMefIds?.Count > 0)
                        {
                            // The navigation is reloaded with SelectLevelNav(true, null) only
                            // while the save button is disabled.
                            if (this.Form.tsBtnSave.Enabled == false)
                            {
                                this.SelectLevelNav(true, null);
                            }
                        }
                    }
                }
            }
        }

        private void btnFabjobAnalysis_Click(object a, EventArgs b)
        {
            if (this.ForceUserToSave())
            {

                AnalysisFilterObject analysisFilter = new AnalysisFilterObject();
                // Each selected row is cast straight to Fabjob_Row and its MEF_ID converted with
                // ToInt32(0); the length of the resulting array decides how the filter is filled.
                Int32[] bradavanMefId = this.Form.dgvMef.SelectedRow.OfType<DataGridViewRow>().Select(dgvr => ((Fabjob_Row)dgvr.DataBoundItem).MEF_ID.ToInt32(0)).ToArray();
                if (bradavanMefId.Length == 0)
                    return;
                analysisFilter.Level = ProjectAnalysisFilter.Fabjob;
                // Two or more IDs go into the filter through AddRange, while a single ID is set as
                // MefId; an empty selection has already returned above.
                if (bradavanMefId.Length > 1)
                {
                    analysisFilter.AddRange(bradavanMefId);
                }
                else
                    analysisFilter.MefId = bradavanMefId[0];

                Function f = new Function();

                f.TypeFunction = typeof(global::Jalvavel.Forms.Plm.Analysis.FormProjectAnalysisManager);

                f.Parameter = new object[] { analysisFilter };
                f.bModification = true;
                // The returned form replaces any previous childForm, and the disposing handler is
                // attached only when a form comes back.
                this.childForm = this.SendRibbonDroitManager(f);
                if (this.childForm != null)
                    this.childForm.SpDisposing += this.OnNestingFormDisposing;
            }
        }

        private void btnSubcontracting_Click(object a, EventArgs b)
        {
            if (this.ForceUserToSave())
            {
                // Only the first selected row is used, even when several rows are selected.
                var mefrow = (Fabjob_Row)this.Form.dgvMef.SelectedRow[0].DataBoundItem;
                if (mefrow != null)
                {
                    if (mefrow.MEF_CHECK.ToInt32(0) == 1)
                    {
                        // When MEF_CHECK is 1, the row goes through RunMefUpdate first.
                        this.RunMefUpdate(new List<Fabjob_Row> { mefrow }, true);
                    }
                    // MEF_CHECK is read again after RunMefUpdate, so both branches can run in one
                    // click if the value is 0 by then.
                    if (mefrow.MEF_CHECK.ToInt32(0) == 0)
                    {
                        var idMef = mefrow.MEF_ID.ToInt32(0);
                        SubcontractingFilter filter = SubcontractingFilter.Fabjob;

                        Function f = new Function();
                        f.TypeFunction = typeof(global::Jalvavel.Forms.Plm.Subcontracting.FormSubContractingManager);

                        // The subcontracting form receives the Fabjob filter and the row's MEF_ID
                        // as its parameters.
                        f.Parameter = new object[] { filter, idMef };
                        f.bModification = true;
                        this.childForm = this.SendRibbonDroitManager(f);
                        if (this.childForm != null)
                            this.childForm.SpDisposing += this.OnNestingFormDisposing;
                    }
                }
            }
        }

        private void btnUnlock_Click(object sender, EventArgs e)
        {
            if (this.ForceUserToSave())
            {
                // The user must confirm a warning that unlocking sends upcoming offcuts to the
                // recycle bin and cannot be undone; any answer other than OK stops here.
                if (global::ElnoRa.MessageBox.Show(Traduction.TradWord("L'opération de déverrouillage met à la corbeille les chutes à venir.") + System.Environment.NewLine + Traduction.TradWord("Attention : Cette opération est irréversible."), Traduction.TradWord("Avertissement"), SP_Message_Image.Information, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return;

                var mefsToUnlock = new List<Fabjob_Row>();

                foreach (DataGridViewRow dataGrid in Form.dgvMef.SelectedRow)
                {
                    var mefrow = dataGrid.DataBoundItem as Fabjob_Row;
                    if (mefrow == null)
                        continue;

                    // Only rows with status 60 or 20 are unlocked, and other rows are skipped
                    // without notice. For each kept row, the fabjob is unlocked before its
                    // nestings are reopened, and the row is then added to the list.
                    if (mefrow.MEF_STA.ToInt32(0) == 60 || mefrow.MEF_STA.ToInt32(0) == 20)
                    {
                        Fabjob_Factory.UnlockMEF(mefrow.MEF_ID.ToInt32(0));
                        Nesting_Factory.ReopenNestingsForMef(mefrow.MEF_ID.ToInt32(0));
                        mefsToUnlock.Add(mefrow);
                    }
                }

                // aadh is called with the collected rows even when none qualified, and aaah
                // follows it.
                this.aadh(mefsToUnlock, true);
                this.aaah();
            }
        }
        #endregion
    }
}
