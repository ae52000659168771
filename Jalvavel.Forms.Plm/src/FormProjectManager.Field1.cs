/*
 * Adds to the project manager form the lock-field hook that pins the contract search box, and a
 * static rule that decides whether a project's status may change given its drawings. It also holds
 * handlers that seed new provisional-weight rows, copy the selected category into the project row,
 * clear coefficient columns, and rebuild the feedback scheduling grid when the scheduling mode
 * changes. Pending drawings are labelled with translated status text built by
 * FormatDrawingWithStatus and GetDrawingStatusText. The remaining private methods each wrap a
 * single call on the manager, such as cursor changes, row-count display, info loading and summary
 * loaders.
 */
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Plan.ProjectProvisionalWeight;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
using Enums = ValvoNia.Base.Enums;
	public partial class FormProjectManager : FormStandardManager<FormProject>, ILockField
	{
		/// <summary>
		/// The getter returns contractId. The setter with a non-null value stores it, locks the
		/// contract box and shows that id. A null value only unlocks the box and keeps the previous
		/// contractId.
		/// </summary>
		object ILockField.Field1
		{
			get
			{
				return this.contractId;
			}
			set
			{
				if (value != null)
				{
					this.contractId = value;
					base.Form.dbstbContract.Enabled = false;
					base.Form.dbstbContract.ValeurCleInt = this.contractId;
				}
				else
				{
					base.Form.dbstbContract.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Returns only the verdict of CanChangeProjectStatusWithDetail and drops its list of
		/// pending drawings.
		/// </summary>
		public static bool CanChangeProjectStatus(int projectId, int oldStatusId, int newStatusId)
		{
			return FormProjectManager.CanChangeProjectStatusWithDetail(projectId, oldStatusId, newStatusId).Item1;
		}

		/// <summary>
		/// Loads the project's drawings and collects those whose DWG_CATint is below Delivered,
		/// each formatted as name plus status. The list is null when no drawing table is returned,
		/// and it comes back with the verdict so callers can show what blocks the change.
		/// </summary>
		public static ValueTuple<bool, string[]> CanChangeProjectStatusWithDetail(int projectId, int oldStatusId, int newStatusId)
		{
			Drawing_Table byProjectId = Drawing_Factory.GetByProjectId(new int?(projectId));
			string[] array;
			if (byProjectId == null)
			{
				array = null;
			}
			else
			{
				IEnumerable<Drawing_Row> source = from x in byProjectId
				where x.DWG_CATint < (int)Enums.DrawingStatus.Delivered
				select x;
				array = source.Select((Drawing_Row x) => FormProjectManager.FormatDrawingWithStatus(x.DWG_NAM.ToString(), x.DWG_CAT.ToInt32(0))).ToArray<string>();
			}
			string[] array2 = array;
			bool success;
			// Checks apply in order. Pending drawings block any target other than 20, then an old
			// status of 20, 70 or 60 blocks any change. Example: old 30 and new 40 with one
			// pending drawing gives false, while old 30 and new 20 passes the first check and
			// returns true.
			if (array2 != null && array2.Any<string>() && newStatusId != 20)
			{
				success = false;
			}
			else if (oldStatusId == 20)
			{
				success = false;
			}
			else if (oldStatusId == 70)
			{
				success = false;
			}
			else
			{
				success = (oldStatusId != 60);
			}
			return new ValueTuple<bool, string[]>(success, array2);
		}

		private void AddFeedbackProjectColumns()
		{
			System.Windows.Forms.DataGridViewColumn dataGridViewColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("TradText", "DocNam", true, false, false);
			base.Form.dgvFbkProject.Columns.Add(dataGridViewColumn);
			DbSearchTextBoxColumn dbSearchTextBoxColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("TradText", "DocVer", false, 0);
			dbSearchTextBoxColumn.HeaderText = Traduction.TradWord("pstFboDocVer");
			dbSearchTextBoxColumn.ReadOnly = true;
			dbSearchTextBoxColumn.DataPropertyName = "DocVer";
			base.Form.dgvFbkProject.Columns.Add(dbSearchTextBoxColumn);
			ProjectScheduling.Helper.AddColumnDuration(base.Form.dgvFbkProject, ProjectScheduling.Helper.SetColumnForecastTitle(), "TRA_DUR", "TRA_FIN_DAT", false, false, false);
		}

		/// <summary>
		/// Seeds a new provisional-weight row linked to the project's COM_ID. Its weight is the
		/// project's COM_PDS minus the weights of existing rows, floored at zero, and its date is
		/// one day after the latest existing date. Example: COM_PDS 100 with rows of 30 and 50
		/// gives 20, and rows totalling 120 give 0. With no rows the full weight is used and
		/// PPR_DAT stays unset.
		/// </summary>
		private void ProvisionalWeight_AddingNew(object sender, AddingNewEventArgs e)
		{
			ProjectProvisionalWeight_Row projectProvisionalWeight_Row = new ProjectProvisionalWeight_Row(this.provisionalWeightTable.GetTable());
			projectProvisionalWeight_Row.COM_ID = this.projectRow.COM_ID;
			e.NewObject = projectProvisionalWeight_Row;
			double num = ((Project_Base_Row)this.projectRow).COM_PDS.ToDouble(0.0);
			if (this.provisionalWeightTable.Count > 0)
			{
				DateTime dateTime = this.provisionalWeightTable.Max((ProjectProvisionalWeight_Row d) => d.PPR_DAT.ToDateTime(true));
				projectProvisionalWeight_Row.PPR_DAT = dateTime.AddDays(1.0);
				num -= this.provisionalWeightTable.Sum((ProjectProvisionalWeight_Row w) => w.PPR_PDS.ToDouble(0.0));
			}
			if (num < 0.0)
			{
				num = 0.0;
			}
			projectProvisionalWeight_Row.PPR_PDS = num;
			this.provisionalWeightTable.NewRow(projectProvisionalWeight_Row, false);
		}

		private void CbCOM_CAT_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Runs only when Param.DrawingStatus is on and the selected item is a
			// DrawingStatusType. COM_CAT_TXT is written only when its current value is not null.
			if (Param.DrawingStatus)
			{
				DrawingStatusType drawingStatusType = base.Form.cbCOM_CAT.SelectedItem as DrawingStatusType;
				if (drawingStatusType != null)
				{
					this.projectRow["COM_CAT"] = drawingStatusType.Index;
					if (this.projectRow["COM_CAT_TXT"] != null)
					{
						this.projectRow["COM_CAT_TXT"] = drawingStatusType.TradText;
					}
				}
			}
		}

		/// <summary>
		/// Sets the column to DBNull and then sets Cancel on the event. ClearShpWeightCoef and
		/// ClearMajo follow the same pattern for their columns.
		/// </summary>
		private void ClearShpAreaCoef(object sender, CancelEventArgs e)
		{
			((Project_Base_Row)this.projectRow).COM_SHP_AREA_COEF = DBNull.Value;
			e.Cancel = true;
		}

		private void ClearShpWeightCoef(object sender, CancelEventArgs e)
		{
			((Project_Base_Row)this.projectRow).COM_SHP_WEIGHT_COEF = DBNull.Value;
			e.Cancel = true;
		}

		private void ClearMajo(object sender, CancelEventArgs e)
		{
			((Project_Base_Row)this.projectRow).COM_MAJO = DBNull.Value;
			e.Cancel = true;
		}

		/// <summary>
		/// Rebuilds the view only when the combo is enabled, has a selected value and both feedback
		/// type tables are loaded. Otherwise the grid keeps its current view.
		/// </summary>
		private void CbProjectProductionSchedulingMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.form.cbProjectProductionSchedulingMode.Enabled)
			{
				if (this.form.cbProjectProductionSchedulingMode.SelectedValue != null)
				{
					if (this.feedbackTypeTable != null)
					{
						if (this.projectFeedbackTypeTable != null)
						{
							// When the old view has pending changes, it is refreshed before it is
							// replaced.
							if (this.feedbackSchedulingView.HasPendingChanges())
							{
								this.feedbackSchedulingView.Refresh();
							}
							Enums.PlanProjectType enumType = this.form.cbProjectProductionSchedulingMode.SelectedValue.ToEnumType<Enums.PlanProjectType>();
							// Any mode other than Creation gives a read-only aggregate view.
							// Creation gives an editable view, and while a new project is being
							// created it also allows the origin id to change.
							if (enumType != Enums.PlanProjectType.Creation)
							{
								this.form.dgvFbkProject.EditGrid = false;
								this.form.dgvFbkProject.ReadOnly = true;
								this.feedbackSchedulingView = new FeedbackSchedulingView(FeedbackDataIdentifier.Undefined, this.feedbackTypeTable, this.projectFeedbackTypeTable, this.projectRow, FeedbackSchedulingViewMode.Aggregate, enumType, false);
								this.form.dgvFbkProject.DataSource = this.feedbackSchedulingView;
							}
							else
							{
								this.form.dgvFbkProject.EditGrid = true;
								this.form.dgvFbkProject.ReadOnly = false;
								this.feedbackSchedulingView = new FeedbackSchedulingView(FeedbackDataIdentifier.Undefined, this.feedbackTypeTable, this.projectFeedbackTypeTable, this.projectRow, FeedbackSchedulingViewMode.Editable, enumType, false);
								this.form.dgvFbkProject.DataSource = this.feedbackSchedulingView;
								if (base.bEnCreation)
								{
									this.feedbackSchedulingView.AllowOriginIdChangeAndResetAfterSave = true;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Forces COM_BOO_PHASE to "FA", disables the standard-project combo for SubContracting
		/// projects and hides the phase label and checkbox.
		/// </summary>
		private void InitPhaseControls()
		{
			((Project_Base_Row)this.projectRow).COM_BOO_PHASE = "FA";
			base.Form.cboStdProject.Enabled = (this.projectRow.COM_STD.ToEnumType<Enums.ProjectTypeStd>() != Enums.ProjectTypeStd.SubContracting);
			base.Form.lblPhase.Visible = false;
			base.Form.chbPhase.Visible = false;
		}

		private void RunIndicatorsForProject()
		{
			this.IndicatorsForProject();
		}

		/// <summary>
		/// The task must already be finished, because Task.Dispose throws on a task that has not
		/// completed.
		/// </summary>
		private void LoadSummaryLengthFilterAndDispose(Task t)
		{
			this.LoadSummaryLengthFilter();
			t.Dispose();
		}

		private void ShowRowsCount()
		{
			this.SetStatutManagerStripProviderRowsCount(true);
		}

		private void SetWaitCursor()
		{
			this.CursorPicture(Cursors.WaitCursor);
		}

		/// <summary>
		/// Fills the info panels with ProjectInfos.Empty. LoadProjectInfos is its counterpart and
		/// fills them with real data.
		/// </summary>
		private void ClearProjectInfos()
		{
			this.FillTasksInfosOrSynthese_Threads(ProjectInfos.Empty);
		}

		private void LoadProjectInfos()
		{
			// Passes the project id, converted with -1 as the fallback, together with the
			// fromArchive flag.
			this.FillTasksInfosOrSynthese_Threads(Project_Factory.GetInfosForProject(this.projectRow.COM_ID.ToInt32(-1), this.fromArchive, true));
		}

		private void SetArrowCursor()
		{
			this.CursorPicture(Cursors.Arrow);
		}

		private void HideRowsCount()
		{
			this.SetStatutManagerStripProviderRowsCount(false);
		}

		private void RefreshTabDataCount()
		{
			this.UpdateTabDataCount();
		}

		private void RunLoadSummaryTree()
		{
			this.LoadSummaryTree();
		}

		private void RunLoadSummaryLengths()
		{
			this.LoadSummaryLengths();
		}

		private void RunLoadSummaryWeight()
		{
			this.LoadSummaryWeight();
		}

		private void RunLoadTabIndicator()
		{
			this.LoadTabIndicator();
		}

		private void RunLoadFeedbackScheduling()
		{
			this.LoadFeedbackScheduling();
		}

		/// <summary>
		/// Example: name "D12" with a Delivered status gives "D12 [" followed by the translated
		/// sheet word, a space, the translated status word and "]".
		/// </summary>
		internal static string FormatDrawingWithStatus(string dwgNam, int dwgCat)
		{
			return dwgNam + " [" + FormProjectManager.GetDrawingStatusText(dwgCat) + "]";
		}

		internal static string GetDrawingStatusText(int dwgCat)
		{
			// Any value outside the listed cases, Unknown included, falls to the Undefined key.
			Enums.DrawingStatus drawingStatus = dwgCat.ToEnumType<Enums.DrawingStatus>(Enums.DrawingStatus.Unknown);
			string str;
			switch (drawingStatus)
			{
			case Enums.DrawingStatus.Estimation:
				str = "Prevision";
				break;
			case Enums.DrawingStatus.Creation:
				str = "Sooppin";
				break;
			case Enums.DrawingStatus.StudyInProgress:
				str = "Dooppin";
				break;
			case Enums.DrawingStatus.ReadyToDelivery:
				str = "Reppin";
				break;
			case Enums.DrawingStatus.Delivered:
				str = "Deppin";
				break;
			case Enums.DrawingStatus.Enproduction:
				str = "Fabppin";
				break;
			case Enums.DrawingStatus.Standing:
				str = "Staminppin";
				break;
			case Enums.DrawingStatus.Archive:
				str = "Archppin";
				break;
			default:
				str = "Undefined";
				break;
			}
			// Both the leading word and the status text are translation keys, so the output
			// follows the current language.
			return Traduction.TradWord("sheet") + " " + Traduction.TradWord(str);
		}
	}
}
