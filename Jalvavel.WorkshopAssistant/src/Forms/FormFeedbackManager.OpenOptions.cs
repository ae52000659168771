/*
 * Handles the options slide panel and the link import, and reacts to changes in the parts data
 * source. The option handlers each apply settings and then call RefreshShow. RunLink runs a link
 * import and, for each plate file it reports, either allocates the produced parts or asks the
 * operator, then archives the files not kept as partially produced. DataSourceListChanged
 * refreshes the filters. For each done feedback row of the active piece, it settles which
 * partially produced or tracking job the row joins, sometimes through a chooser dialog, and it
 * reads the shared _isWorkstationChanging and _isClosing flags to pick the lookup.
 */
using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Production;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Metro;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NormeLin.Plm;
using NormeLin.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.WorkshopAssistant.Forms
{
	internal sealed partial class FormFeedbackManager :
		MetroUserControlManager<FormFeedback, Modules.Context>,
    Modules.IWorkstationSwitch
	{
        /// <summary>
        /// Toggles the slide panel, but it can only open while the local touch-screen option is on.
        /// With the option off the expression is always false, so a click closes the panel or
        /// leaves it closed. An open panel always closes, because !true makes the whole expression
        /// false.
        /// </summary>
        private void OpenOptions(object a, System.EventArgs c)
		{
			_slidePanel.IsOpen = (!_slidePanel.IsOpen) && ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.TouchScreen;
		}

		/// <summary>
		/// The related options are applied before RefreshShow so the refreshed view already
		/// reflects them.
		/// </summary>
		private void OptionsSave(object a, System.EventArgs c)
		{
			SetRelatedOptions();
			RefreshShow();
		}
		/// <summary>
		/// As in the other option handlers, the defaults are set first and the display is refreshed
		/// after.
		/// </summary>
		private void OptionsTouchscreenChanged(object a, System.EventArgs c)
		{
			SetTouchscreenDefaultOptions();
			RefreshShow();
		}
		private void OptionsGuidPanelChanged(object a, System.EventArgs c)
		{
			SetGuidPanelDefaultOptions();
			RefreshShow();
		}
		private void OptionsSortChanged(object a, System.EventArgs c)
		{
			SetSortDefaultOptions(true);
			RefreshShow();
		}
        /// <summary>
        /// Imports through the link whose id the event carries, then walks the per-file results the
        /// import put into the parameters object. An exception outside the file move is shown in a
        /// message box and stops handling of any remaining results.
        /// </summary>
        private void RunLink(object a, ElnoRa.Data.RunLinkEventArgs c)
        {
            try
            {
                // RunImport fills this same instance, and its Results are read after the call, so
                // it must be the object passed to RunImport.
                var parameters = new Jalvavel.Processes.Plm.Link.FabJobProductionImportParameters();
                var processImportManager = new Jalvavel.Processes.Api.Link.LinkImportManager(((NormeLin.Table<NormeLin.Base.Link.Link_Row>)NormeLin.Base.Link.Link_Factory.GetById(c.LinkId, null)).GetFirst());
				processImportManager.RunImport(parameters, null, Jalvavel.Forms.Data.Link.LinkHelper.GetFormImportInitializer(), ElnoRa.Link.DllFile.GetDllFileInitializer());
				foreach (Jalvavel.Processes.Plm.Link.FabJobProductionImportOneEinFileResult thisResult in parameters.Results)
                {
                    // The plate name is the file name without folder or extension, for example
                    // P12.ein gives P12, and it is inserted into both dialogs.
                    string plateName = "";
                    plateName = System.IO.Path.GetFileNameWithoutExtension(thisResult.FilePath);
                    Boolean partiallyProduced = false;
                    // A file with no produced parts only gets an informational dialog whose result
                    // is ignored. Its chjId then stays 0, so the operator is still asked below
                    // whether to keep it.
                    if (thisResult.ProducedParts == null || thisResult.ProducedParts.Rows.Count <= 0)
                    {
                        new FormConfirm(string.Format(Traduction.TradWord(dv.ceo(-38026)), plateName), Traduction.TradWord(dv.ceo(-38090)), false, true)
                        { StartPosition = FormStartPosition.CenterParent, Font = form.Font }.ShowDialog();
                    }
                    // Stays 0 unless allocation runs, so the question below is reached both when
                    // no parts came back and when allocation raised no rows.
                    System.Int32 chjId = 0;
                    if (thisResult.ProducedParts != null && thisResult.ProducedParts.Rows.Count > 0)
                    {
                        // The plate's parts raise the input quantities of the matching rows; a
                        // positive count of rows raised keeps the plate as partially produced.
                        chjId = AllocatePlateParts(thisResult.ProducedParts, thisResult.PlateQty, plateName);
                    }
                    // Without such rows the operator decides: OK keeps the file in place as
                    // partially produced, any other answer archives it.
                    if (chjId <= 0)
                    {
                        partiallyProduced = new FormConfirm(string.Format(
                        Traduction.TradWord(dv.ceo(-38098)), plateName),
                        Traduction.TradWord(dv.ceo(-38090)), false, false)
                        { StartPosition = FormStartPosition.CenterParent, Font = form.Font }.ShowDialog() == System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        partiallyProduced = true;
                        // Resorting the parts grid so the rows the plate's parts went to are placed
                        // by this sort.
                        form.dgvParts.SortString = dv.ceo(-38045);
                    }
                    // Only files not kept as partially produced are archived. A file that has
                    // already disappeared is skipped silently.
                    if (!partiallyProduced)
                    {
                        var outFile = new System.IO.FileInfo(thisResult.FilePath);
                        if (outFile.Exists)
                        {
                            // The archive folder sits inside the file's own directory and is
                            // created the first time it is needed.
                            var outDir = new System.IO.DirectoryInfo(System.IO.Path.Combine(outFile.DirectoryName, dv.ceo(-38024)));
                            try
                            {
                                if (!outDir.Exists)
                                    outDir.Create();
                                // FileInfo.MoveTo throws when a file of the same name already
                                // exists in the archive folder. The inner catch shows that error
                                // and lets the loop go on with the next result.
                                outFile.MoveTo(System.IO.Path.Combine(outDir.FullName, outFile.Name));
                            }
                            catch (System.Exception e)
                            {
                                ElnoRa.Data.MessageBox.Show(e);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                ElnoRa.Data.MessageBox.Show(e);
            }
        }
        /// <summary>
        /// Runs on every list change but does most of its work only when the changed property is
        /// the one named below. The filter count is refreshed first on every change.
        /// </summary>
        private void DataSourceListChanged(object a, System.ComponentModel.ListChangedEventArgs c)
        {
            this.UpdateFilterCount();
            // Filters are added only once the tables are loaded. The second check below is not
            // gated by TablesAreLoaded.
            if (this.TablesAreLoaded())
            {
                if (c.PropertyDescriptor != null && c.PropertyDescriptor.Name == dv.ceo(-38009))
                {
                    AddFilters();
                }
            }
            if (c.PropertyDescriptor != null && c.PropertyDescriptor.Name == dv.ceo(-38009))
            {
                // The count is refreshed again here because AddFilters may have just changed the
                // filters.
                UpdateFilterCount();
                try
                {
                    var activePce = GetActivePceFromLoadedManager();
                    if (activePce != null)
                    {
                        var activeAssemblyPces = GetFeedbackRows(activePce);
                        // When the active piece has no feedback rows, nothing below runs and the
                        // guide button keeps its current enabled state.
                        if (activeAssemblyPces != null && activeAssemblyPces.Count() > 0)
                        {
                            // Starts from the button's visibility and can only be switched off
                            // below. The button therefore ends enabled only when it is visible and
                            // no row cleared the flag.
                            var activeAssembly = form.btnGuid.Visible;
                            foreach (var pce in GetFeedbackRows(activePce))
                            {
                                // Only rows whose input is checked or indeterminate are handled.
                                if (pce.INPUT_DONE != CheckState.Unchecked)
                                {
                                    if (_isWorkstationChanging)
                                    {
                                        // During a workstation change, a row with a piece id but
                                        // no assembly id disables the guide button. A null id
                                        // becomes -1, which counts as not positive.
                                        if ((pce.PART_PCE_ID ?? -1).ToInt32(0) > 0 && (pce.PART_ASS_ID ?? -1).ToInt32(0) <= 0)
                                            activeAssembly = false;
                                    }
                                    // Rows already tied to a job through CHJ_ID are left as they
                                    // are.
                                    if (pce.CHJ_ID.IsNullOrDbNull())
                                    {
                                        if ((pce.PARTIAL_PROD_QTY).ToInt32(0) > 0)
                                        {
                                            // PartialQuantityChosen makes the job choice happen
                                            // once per row, so later list changes do not ask
                                            // again.
                                            if (!pce.PartialQuantityChosen)
                                            {
                                                var posiblePartiallyJobs = NormeLin.Plm.Feedback.CheckingProductionJob_Factory.GetEmptyTable(null);
                                                // The assembly-scoped lookup applies only when all
                                                // of these hold: guide detail is on for the
                                                // workstation, the workstation is changing or the
                                                // control is closing, and the row has a positive
                                                // KEYDI id. Every other path lists the piece's
                                                // partially produced jobs by PCS_ID.
                                                if (WsParamGetter.IsFeedbackGuidDetail(Context.WsId))
                                                {
                                                    if (_isWorkstationChanging || _isClosing)
                                                    {
                                                        if ((pce.PART_KEYDI_ID).ToInt32(0) > 0)
                                                        {
                                                            posiblePartiallyJobs = NormeLin.Plm.Feedback.CheckingProductionJob_Factory.GetPartiallyProducedForAssembly((pce.PCS_ID).ToInt32(0), (pce.PART_KEYRI_ID).ToInt32(0),
                                                            (pce.PART_KEYDI_ID).ToInt32(0), null);
                                                        }
                                                        else
                                                        {
                                                            posiblePartiallyJobs = NormeLin.Plm.Feedback.CheckingProductionJob_Factory.GetPartiallyProducedByPcsId((pce.PCS_ID).ToInt32(0), null);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        posiblePartiallyJobs = NormeLin.Plm.Feedback.CheckingProductionJob_Factory.GetPartiallyProducedByPcsId((pce.PCS_ID).ToInt32(0), null);
                                                    }
                                                }
                                                else
                                                {
                                                    posiblePartiallyJobs = NormeLin.Plm.Feedback.CheckingProductionJob_Factory.GetPartiallyProducedByPcsId((pce.PCS_ID).ToInt32(0), null);
                                                }
                                                // True when quantity remains beyond what is already
                                                // in checking and in partial production. For
                                                // example, remaining 10, checking 3 and partial 4
                                                // give 3, which is above 0, so the result is true.
                                                var othersCheckTypePartially = (pce.REMAINING_QTY).ToInt32(0) - (pce.CHECKING_QTY).ToInt32(0) - (pce.PARTIAL_PROD_QTY).ToInt32(0) > 0;

                                                // The operator chooses when there are two or more
                                                // candidate jobs or when spare quantity remains.
                                                // Otherwise the single candidate, if any, is taken
                                                // without asking.
                                                if ((posiblePartiallyJobs != null && posiblePartiallyJobs.Count >= 2) || othersCheckTypePartially)
                                                {
                                                    var frm = new FormUserProductionChooseManager(Context.CpyId, posiblePartiallyJobs, othersCheckTypePartially);
                                                    frm.Load();
                                                    if (frm.ShowDialog() == DialogResult.OK)
                                                    {
                                                        pce.PartialQuantityChosen = true;
                                                        // A chosen job copies the dialog's quantity onto the
                                                        // row, and copies the cost, supplier and designation
                                                        // from the job's first detail row.
                                                        if (frm.SelectedIdJob > 0)
                                                        {
                                                            pce.PartialProductionJobId = frm.SelectedIdJob;
                                                            pce.PartialProductionQuantity = frm.Quantity;
                                                            pce.INPUT_QTY = frm.Quantity;
                                                            var gui = NormeLin.Plm.Feedback.CheckingProductionDetail_Factory.GetByJobId(frm.SelectedIdJob, null).GetFirst();
                                                            pce.INPUT_CST = gui.CHD_TRA.ToString();
                                                            pce.INPUT_SUPPLIER = gui.CHD_SUPPLIER.ToString();
                                                            pce.INPUT_DES = gui.CHD_DES.ToString();
                                                        }
                                                        else
                                                        {
                                                            // With no job chosen, the row is detached from
                                                            // partial production and its input quantity is
                                                            // capped at the spare quantity. For example, input
                                                            // 8, remaining 10, checking 3 and partial 4 give
                                                            // min(8, 3), which is 3.
                                                            pce.PartialProductionJobId = -1;
                                                            pce.PartialProductionQuantity = 0;
                                                            pce.INPUT_QTY = System.Math.Min(pce.INPUT_QTY.ToInt32(0),
                                                            (pce.REMAINING_QTY).ToInt32(0) - (pce.CHECKING_QTY).ToInt32(0) - (pce.PARTIAL_PROD_QTY).ToInt32(0));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Cancelling the chooser unchecks the row, so it is
                                                        // no longer treated as done. PartialQuantityChosen
                                                        // stays false, so the question comes back if the row
                                                        // is checked again.
                                                        pce.INPUT_DONE = CheckState.Unchecked;
                                                    }
                                                }
                                                else
                                                {
                                                    // Marked as chosen even when no candidate exists, so
                                                    // the lookup is not repeated for this row.
                                                    pce.PartialQuantityChosen = true;
                                                    if (posiblePartiallyJobs != null && posiblePartiallyJobs.Count() > 0)
                                                    {
                                                        // The first candidate is used. Both its quantity and
                                                        // its detail fields come from that job's first
                                                        // detail row.
                                                        pce.PartialProductionJobId = posiblePartiallyJobs[0].CHJ_ID.ToInt32(0);
                                                        var gui = NormeLin.Plm.Feedback.CheckingProductionDetail_Factory.GetByJobId(posiblePartiallyJobs[0].CHJ_ID.ToInt32(0),
                                                        null).GetFirst();
                                                        pce.PartialProductionQuantity = gui.CHD_QTY.ToInt32(0);
                                                        pce.INPUT_QTY = gui.CHD_QTY.ToInt32(0);
                                                        pce.INPUT_CST = gui.CHD_TRA.ToString();
                                                        pce.INPUT_SUPPLIER = gui.CHD_SUPPLIER.ToString();
                                                        pce.INPUT_DES = gui.CHD_DES.ToString();
                                                        // Guide data is attached only while the workstation
                                                        // is changing or the control is closing. A
                                                        // workstation change selects guides for the
                                                        // assembly, while closing alone selects them for the
                                                        // subassembly.
                                                        if (_isWorkstationChanging || _isClosing)
                                                        {
                                                            pce.SetGuidInfos(posiblePartiallyJobs[0]);
                                                            if (pce.GuidAssemblies.Count > 0)
                                                            {
                                                                if (_isWorkstationChanging)
                                                                    CheckingProductionGuid_Factory.SetTrackingJobSelectedGuidsForAssembly(posiblePartiallyJobs[0].CHJ_ID.ToInt32(0),
                                                                    pce.GuidAssemblies.First());
                                                                else
                                                                    CheckingProductionGuid_Factory.SetTrackingJobSelectedGuidsForSubAssembly(posiblePartiallyJobs[0].CHJ_ID.ToInt32(0),
                                                                    pce.GuidAssemblies.First());
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // For rows without partial quantity, a row whose whole
                                            // remaining quantity is already in checking joins the
                                            // first tracking job found for its assembly. This
                                            // happens only with guide detail on and during a
                                            // workstation change or close.
                                            if (pce.CHECKING_QTY.ToInt32(0) == pce.REMAINING_QTY.ToInt32(0))
                                            {
                                                if (WsParamGetter.IsFeedbackGuidDetail(Context.WsId))
                                                {
                                                    if (_isWorkstationChanging || _isClosing)
                                                    {
                                                        var posiblePartiallyJobs = NormeLin.Plm.Feedback.CheckingProductionJob_Factory.GetEmptyTable(null);
                                                        posiblePartiallyJobs = CheckingProductionJob_Factory.GetTrackingForAssembly((pce.PCS_ID).ToInt32(0), (pce.PART_KEYRI_ID).ToInt32(0),
                                                        (pce.PART_KEYDI_ID).ToInt32(0), null);
                                                        if (posiblePartiallyJobs != null && posiblePartiallyJobs.Any())
                                                        {
                                                            // Recording the tracking job id ties the row to that
                                                            // job. The guide selection call again depends on
                                                            // whether the workstation is changing.
                                                            pce.TrackingToJoinJobId = posiblePartiallyJobs[0].CHJ_ID.ToInt32(0);
                                                            pce.SetGuidInfos(posiblePartiallyJobs[0]);
                                                            if (_isWorkstationChanging)
                                                                CheckingProductionGuid_Factory.SetTrackingJobSelectedGuidsForAssembly(posiblePartiallyJobs[0].CHJ_ID.ToInt32(0), pce.GuidAssemblies.First());
                                                            else
                                                                CheckingProductionGuid_Factory.SetTrackingJobSelectedGuidsForSubAssembly(posiblePartiallyJobs[0].CHJ_ID.ToInt32(0), pce.GuidAssemblies.First());
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Applied once, after every row has been processed, so any single row
                            // can disable the button.
                            form.btnGuid.Enabled = activeAssembly;
                        }
                    }
                }
                catch (System.Exception Ex)
                {
                    // An error is shown in a message box. In that case the button state above may
                    // not have been applied.
                    ElnoRa.MessageBox.Show(Ex);
                }
            }
        }
    }
}
