/*
 * Keeps the manual feedback form's detail controls in step with the grid selection, and gates the
 * filter panels and status bar on what the form is doing. UpdateDataBinding ties each detail
 * control to the current record of a binding source. ClearRowSelectedDatabinding detaches those
 * controls when several rows are selected and prefills them from the unlocked rows. The context
 * methods enable or disable the panels, ribbon tab and import button. UpdatePendingExists reports
 * pending work from a freeze value, a tracking queue and the grids' wait animations.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.UI.Cad;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Part;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Logic;
using ZalneBex.Enums;
using ZalneBex.Plm;
using Jalvavel.Processes.Plm;
using Jalvavel.RabbitMQ;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Feedback
{
	public partial class FormFeedbackManualManager : FormStandardManager<FormFeedbackManual>
	{
		#region databinding
		/// <summary>
		/// A binding is added only when the control has none, so repeated calls reuse it and the
		/// control follows whatever record bsRc is positioned on. OnPropertyChanged writes each
		/// edit back to the row at once.
		/// </summary>
		private void UpdateDataBinding(BindingSource bsRc)
		{
			// activation panel edit
			Form.pnlFbkManEdit.Enabled = true;


			// employee
			if (Form.dbstbEmployee.DataBindings.Count <= 0)
			{
				// The first argument is the control property and the third the source column, so a
				// control can show a column other than the one its property is named after.
				Form.dbstbEmployee.DataBindings.Add(View_Feedback_Man.EMPNAM, bsRc, View_Feedback_Man.WROLAB, true, DataSourceUpdateMode.OnPropertyChanged);
			}
			Form.dbstbEmployee.Enabled = true;
			// work station
			if (Form.dbstbActWs.DataBindings.Count <= 0)
			{
				Form.dbstbActWs.DataBindings.Add(View_Feedback_Man.WORSTA, bsRc, View_Feedback_Man.WORSTALAB, true, DataSourceUpdateMode.OnPropertyChanged);
			}
			Form.dbstbActWs.Enabled = true;

			// End date
			if (Form.dtecDteFin.DataBindings.Count <= 0)
			{
				Form.dtecDteFin.DataBindings.Add(View_Feedback_Man.ENDD, bsRc, View_Feedback_Man.ENDD, true, DataSourceUpdateMode.OnPropertyChanged);
			}
			Form.dtecDteFin.Enabled = true;
			// duration
			if (Form.tsiDuration.DataBindings.Count <= 0)
			{
				Form.tsiDuration.DataBindings.Add(View_Feedback_Man.DURA,
					bsRc,
					View_Feedback_Man.DURABS,
					true,
					DataSourceUpdateMode.OnPropertyChanged);
			}
			Form.tsiDuration.Enabled = true;

			// qty
			if (Form.iiQty.DataBindings.Count <= 0)
			{
				Form.iiQty.DataBindings.Add(View_Feedback_Man.FBQ, bsRc, View_Feedback_Man.FBQ, true, DataSourceUpdateMode.OnPropertyChanged);
				Form.iiQty.DataBindings.Add(View_Feedback_Man.FBQ, bsRc, View_Feedback_Man.INTFQ, true, DataSourceUpdateMode.OnPropertyChanged);
			}

			Form.iiQty.Enabled = true;
			// Dispatch stays off while a single record is bound; ClearRowSelectedDatabinding turns
			// it on for a selection that has an unlocked row.
			Form.btnDispatch.Enabled = false;
			// in case of plm¨stock
			if (StockInterfaceHelper.HasPlmStock())
			{
				// With PLM stock, tracking is entered through dbstbTracking; otherwise through the
				// heat and supplier boxes. ClearRowSelectedDatabinding makes the same choice, so
				// the same controls are bound and later cleared.
				if (Form.dbstbTracking.DataBindings.Count <= 0)
				{
					Form.dbstbTracking.DataBindings.Add(View_Feedback_Man.TRID, bsRc, View_Feedback_Man.NUML, true, DataSourceUpdateMode.OnPropertyChanged);
				}
				Form.dbstbTracking.Enabled = true;
			}
			else
			{
				if (Form.txtCoulee.DataBindings.Count <= 0)
				{
					Form.txtCoulee.DataBindings.Add(View_Feedback_Man.MAT_HEAT_LAB, bsRc, View_Feedback_Man.MAT, true, DataSourceUpdateMode.OnPropertyChanged);
				}
				Form.txtCoulee.Enabled = true;

				if (Form.txtFournisseur.DataBindings.Count <= 0)
				{
					Form.txtFournisseur.DataBindings.Add(View_Feedback_Man.MAT_HEAT_LAB, bsRc, View_Feedback_Man.FCT_NUM_LAB, true, DataSourceUpdateMode.OnPropertyChanged);
				}
				Form.txtFournisseur.Enabled = true;
			}
		}

		/// <summary>
		/// Detaches every detail control so values typed in are not written into one bound row. It
		/// also prefills the duration with the total time still to do on the unlocked rows.
		/// </summary>
		private void ClearRowSelectedDatabinding(DataGridViewSelectedRowCollection rows)
		{
			//Somme position selectionnee 
			double tDurationSelectedRows = 0;
			bool findRowNotLocked = false;
			foreach (DataGridViewRow rowSelected in rows)
			{
				View_Feedback_Man_Row row = rowSelected.DataBoundItem as View_Feedback_Man_Row;

				// Avoid has sum the sucking times if it's a not editable feedback
				if (row.MEF_LCK.ToBoolean(false))
					continue;

				findRowNotLocked = true;
				// Piece time times remaining quantity, in seconds. For example, rows with 30 × 4
				// and 60 × 1 give 120 + 60 = 180, which shows as 3 minutes.
				tDurationSelectedRows += row.PCS_TIM.ToDouble(0) * row.REMAINING_QTY.ToDouble(0);
			}

			// There is no selected feedback unlocked
			if (!findRowNotLocked)
			{
				// Reached when every selected row is locked or no rows are selected; the detail
				// controls are reset instead of prefilled.
				ResetDetailControls();
				return;
			}

			// employee
			Form.dbstbEmployee.DataBindings.Clear();
			Form.dbstbEmployee.Text = string.Empty;
			Form.dbstbEmployee.Enabled = true;
			// work station
			Form.dbstbActWs.DataBindings.Clear();
			Form.dbstbActWs.Text = string.Empty;
			Form.dbstbActWs.Enabled = true;
			// End date
			Form.dtecDteFin.DataBindings.Clear();
			Form.dtecDteFin.Enabled = true;
			// End date starts at the current time because no row supplies it after unbinding.
			Form.dtecDteFin.Value = DateTime.Now;
			// duration
			Form.tsiDuration.DataBindings.Clear();
			Form.tsiDuration.Enabled = true;
			Form.tsiDuration.TimeSpanValue = TimeSpan.FromSeconds(tDurationSelectedRows);
			// qty
			Form.iiQty.DataBindings.Clear();
			Form.iiQty.Text = null;
			// Quantity is emptied and disabled while several rows are selected.
			Form.iiQty.Enabled = false;

			// in case of plm¨stock
			if (StockInterfaceHelper.HasPlmStock())
			{
				Form.dbstbTracking.DataBindings.Clear();
				Form.dbstbTracking.Text = null;
				Form.dbstbTracking.Enabled = true;
			}
			else
			{
				Form.txtCoulee.DataBindings.Clear();
				Form.txtCoulee.Text = null;
				Form.txtCoulee.Enabled = true;

				Form.txtFournisseur.DataBindings.Clear();
				Form.txtFournisseur.Text = null;
				Form.txtFournisseur.Enabled = true;
			}

			Form.btnDispatch.Enabled = true;
		}
		#endregion

		#region Contexte
		private void UpdateEnableControlContext()
		{
			// The filters open only when no update is pending and the save button is disabled.
			var enabled = !UpdatePendingExists() && !Form.tsBtnSave.Enabled;
			InvokeExtensions.InvokeMethod(Form, () =>
			{
				Form.pnlFbkManPartFilter.Enabled = enabled;
				Form.pnlFbkManNestingFilter.Enabled = enabled;
			});
		}

		/// <summary>
		/// Switches the ribbon tab, the four panels and the import button together, for example
		/// while a selection is being processed.
		/// </summary>
		private void EnableControlContextWhileSelection(bool enable = true)
		{
			RibbonToolPanel.TabEnabled = enable;
			Form.pnlFbkManPartFilter.Enabled = enable;
			Form.pnlFbkManNestingFilter.Enabled = enable;
			Form.pnlFbkManNestingBundle.Enabled = enable;
			Form.pnlFbkManEdit.Enabled = enable;
			SetRightPanelBtnEnabled(enable);
		}

		private void SetRightPanelBtnEnabled(bool enable = true)
		{
			// Import is enabled only with subcontracting on, enable requested, and a loaded source
			// for the tab being shown; in every other case it is disabled.
			if (Param.SubContracting && enable)
			{
				Form.btnImport.Enabled = (_dbsFeedbackPart != null && IsPartTabSelected()) ||
										 (_dbsFeedbackNesting != null && IsNestingTabSelected()) ||
										 (_dbsFeedbackBundle != null && IsBundleTabSelected());
			}
			else
				Form.btnImport.Enabled = false;
		}

		/// <summary>
		/// Builds the status line from the row count of the selected tab's binding source and a
		/// translated word for that tab. If no tab matches, the status is set to an empty string.
		/// </summary>
		private void UpdateStatusText()
		{
			var statusText = string.Empty;
			var txtItemSelected = Traduction.TradWord(ConstFeedbackManualTable.TXT_ITEM_SELECTED);

			if (IsPartTabSelected())
			{
				txtItemSelected = Traduction.TradWord(ConstFeedbackManualTable.TXT_PART);
				statusText = string.Format(ConstFeedbackManualTable.STATUS_MSG_ITEM, Form.bsViewFeedbackManPartTable.Count, txtItemSelected);
			}
			else if (IsNestingTabSelected())
			{
				txtItemSelected = Traduction.TradWord(ConstFeedbackManualTable.TXT_NESTING);
				statusText = string.Format(ConstFeedbackManualTable.STATUS_MSG_ITEM, Form.bsViewFeedbackManNestingTable.Count, txtItemSelected);
			}
			else if (IsBundleTabSelected())
			{
				txtItemSelected = Traduction.TradWord(ConstFeedbackManualTable.TXT_BUNDLE);
				statusText = string.Format(ConstFeedbackManualTable.STATUS_MSG_ITEM, Form.bsViewFeedbackManBundleTable.Count, txtItemSelected);
			}

			// Set status text
			SetStateString(statusText);
		}

		/// <summary>
		/// Test if an update is pending
		/// </summary>
		private bool UpdatePendingExists()
		{
			// Any one of these makes an update pending: a freeze value is set, stock tracking
			// items are queued, or one of the three grids shows its wait animation.
			var updatePending =
					m_FreezeUpdateDatabinding.HasValue ||
					m_stockItemsTrackingQueue.Any() ||
					Form.dgvFbkManPart.EnableWaitAnim ||
					Form.dgvFbkManNesting.EnableWaitAnim ||
					Form.dgvFbkManBundle.EnableWaitAnim;

			return updatePending;
		}
		#endregion
	}
}
