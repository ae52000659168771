/*
 * Builds filter text for the feedback grids and refreshes detail bindings when the part selection
 * changes. ApplyPartFilter starts from a fixed bar code condition and may add a subcontractor
 * clause. It then appends the part grid's own filter from GetPartGridFilter, assigns the result to
 * _dbsFeedbackPart and updates the status text. The three Get…GridFilter methods share one
 * pattern: they return an empty string or a leading constant followed by the grid's SQL filter.
 */
using System;  using System.Collections.Generic;  using System.Linq;  using System.Text;using ElnoRa;using System.Windows.Forms;using NormeLin.Plm.Nesting;using Jalvavel.Forms.Data;using Jalvavel.Forms.Plm.Plan;using NormeLin.Plm.Plan;using DevComponents.DotNetBar;using ValvoNia.Base;using ValvoNia.Base.Collections;using Jalvavel.Forms.Plm.Nesting;using NormeLin.Plm.WSPARAM;using NormeLin.Plm.Feedback.View_Feedback_Man;using Jalvavel.Forms.Plm.Ship;using ElnoRa.Data;using System.Data.SqlClient;
namespace Jalvavel.Forms.Plm.Feedback
{
    public partial class FormFeedbackManualManager : FormStandardManager<FormFeedbackManual>
    {
		void ApplyPartFilter(bool filterSubContractor = false) {
            if (_dbsFeedbackPart != null)
            {
                // Part rows are always restricted to a bar code id column equal to 2, and every
                // later clause is appended to this text.
                string lrz = String.Format("{0} = {1}", View_Feedback_Man_Part_Sat.CST_ColBarCodeIdName, 2);
                if (Form.dbstbSubContractorPart.ValeurCleInt == null)
                {
                    if (filterSubContractor)
                    {
                        // lrz already holds the bar code condition here, so the format always
                        // receives the constant as its argument; the clause is added only when no
                        // subcontractor key is set and the caller passes true.
                        lrz += String.Format(View_Feedback_Man_Part_Sat.CST_LabelPseudoTechName, (lrz.Length > 0 ? View_Feedback_Man_Part_Sat.CST_ComponentsFDNEventsEquipmentName : ""));
                    }
                }
                lrz += GetPartGridFilter();
                _dbsFeedbackPart.Filter = lrz;
                // The status text is refreshed only after the new filter has been assigned.
                UpdateStatusText();
            }
		}
		void RefreshPartSelection() {
			ResetDetailControls();
			// With no rows selected nothing follows the ResetDetailControls call; one row shows its details,
			// several are handled together.
			if (Form.dgvFbkManPart.SelectedRow.Count != 0)
			{
				if (Form.dgvFbkManPart.SelectedRow.Count == 1)
				{
				// A single selected row bound to any other item type stays in the reset state.
				if (Form.dgvFbkManPart.SelectedRow[0].DataBoundItem is View_Feedback_Man_Row)
				{
					UpdateDataBinding(Form.bsViewFeedbackManPartTable);
				}
			}
			else
			{
				ClearRowSelectedDatabinding(Form.dgvFbkManPart.SelectedRow);
			}
			}
		}
		string  GetPartGridFilter() {
			string lsg = "";

			// The grid filter counts only when its apply button is checked and its SQL text is
			// non-empty; otherwise the empty result leaves the caller's filter unchanged.
			string lsh = this.form.dgvFbkManPart.btnApplyFilter.Filter.SqlValue;
			if (this.form.dgvFbkManPart.btnApplyFilter.Checked)
			{
				if (String.IsNullOrEmpty(lsh) == false)
				{
					lsg += GML.CST_CtAt + lsh;
				}
			}
			return lsg;
		}
		string  GetNestingGridFilter() {
			string lsg = "";

			// The nesting grid follows the same rule as the part grid, with its own leading
			// constant.
			string lsh = this.form.dgvFbkManNesting.btnApplyFilter.Filter.SqlValue;
			if (this.form.dgvFbkManNesting.btnApplyFilter.Checked)
			{
				if (String.IsNullOrEmpty(lsh) == false)
				{
					lsg += GML.CST_AddInputDateFilter + lsh;
				}
			}
			return lsg;
		}
		string  GetBundleGridFilter() {
			string lsg = "";

			// The bundle grid follows the same rule, prefixed by yet another constant.
			string lsh = this.form.dgvFbkManBundle.btnApplyFilter.Filter.SqlValue;
			if (this.form.dgvFbkManBundle.btnApplyFilter.Checked)
			{
				if (String.IsNullOrEmpty(lsh) == false)
				{
					lsg += GML.CST_SearchButtonDropSearch + lsh;
				}
			}
			return lsg;
		}
    }
}
