/*
 * Rebuilds the feedback manager's row filter from the current state of the form's search boxes and
 * check boxes. AddFilters collects filter clauses into _searchBoxes, starting from
 * _secondarySearchBoxes, and pairs each clause with the DBSearchTextBox that produced it, or with
 * null. Along the way it switches grid columns through ToggleStateDGVColumn. Depending on the
 * entity type, the joined clauses become the filter of _primaryView, of the bar binding source or
 * of _tertiaryView. With no entity type, it instead pushes the selected project into _operations
 * when the operations tab is shown, and it always ends by updating the clear-filters button,
 * ViewStorageLocations and UpdateFilterCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Phase;
using Jalvavel.Forms.Metro;
using Jalvavel.Forms.Plm;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.ViewModels;
using Jalvavel.WorkshopAssistant.Modules;
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;

namespace Jalvavel.WorkshopAssistant.Forms
{
	internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
	{
		/// <summary>
		/// Each call builds the clause list from scratch, so clauses never pile up across calls.
		/// When stcf is None, the value from this.GetType(), a ProductionEntityType, is used
		/// instead. Only when that is also None does the method take the operations path.
		/// </summary>
		private void AddFilters(ProductionEntityType stcf = ProductionEntityType.None)
		{
			// Replacing the list, rather than clearing it, also drops any clause added by an
			// earlier call before the secondary ones are copied in.
			this._searchBoxes = new List<Tuple<string, DBSearchTextBox>>();
			if (this._secondarySearchBoxes != null)
			{
				// Secondary clauses always come first, ahead of every clause added below.
				this._searchBoxes.AddRange(this._secondarySearchBoxes);
			}
			if (ProductionEntityType.None == stcf)
			{
				stcf = this.GetType();
			}
			if (ProductionEntityType.None != stcf)
			{
				string text;
				// A null Authorisations or null CreateFeedbackOnWs makes Count null, and null > 0
				// is false, so both fall to the fixed clause 61703. With entries, they are joined
				// with separator 61701 and inserted into format 61717.
				if (base.Context.Employee.Authorisations?.CreateFeedbackOnWs?.Count > 0)
				{
					this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(61717), string.Join(StringTable.Get(61701), base.Context.Employee.Authorisations.CreateFeedbackOnWs)), null));
				}
				else
				{
					this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(StringTable.Get(61703), null));
				}
				// A clause is added only when the box has both a key and non-empty text. A key
				// left behind with cleared text counts as no selection. The same test guards every
				// search box below.
				if (base.Form.dbstbWorkstation.ValeurCleInt != null && ((Control)base.Form.dbstbWorkstation).Text.Length > 0)
				{
					// WS_CON equal to 1 selects a different workstation clause and locks the 61921
					// category instead of 61903. With no DefaultWsRow the standard clause below is
					// used.
					if (this.DefaultWsRow != null && this.DefaultWsRow.WS_CON.ToInt32(0) == 1)
					{
						// ToInt32(0) turns the key into the integer placed in the format, with 0
						// as the fallback.
						text = string.Format(StringTable.Get(61939), base.Form.dbstbWorkstation.ValeurCleInt.ToInt32(0));
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(text, base.Form.dbstbWorkstation));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(61921), false);
					}
					else
					{
						text = string.Format(StringTable.Get(61934), base.Form.dbstbWorkstation.ValeurCleInt.ToInt32(0));
						// Only a positive DefaultWsAlias switches to format 61917, and null or a
						// value of zero or less keeps 61934. Example: alias 3 with workstation key
						// 12 gives format 61917 filled with 12.
						int? num = this.DefaultWsAlias();
						int num2 = 0;
						if (num.GetValueOrDefault() > num2 && num != null)
						{
							text = string.Format(StringTable.Get(61917), base.Form.dbstbWorkstation.ValeurCleInt.ToInt32(0));
						}
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(text, base.Form.dbstbWorkstation));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(61903), false);
					}
				}
				else
				{
					// With no workstation typed, a DefaultWsRow still filters by its WS_ID with
					// format 61934. The 61903 and 61921 toggles are the reverse of the case with
					// no default row.
					if (this.DefaultWsRow != null)
					{
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(61934), this.DefaultWsRow.WS_ID), base.Form.dbstbWorkstation));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(61903), false);
						this.ToggleStateDGVColumn(stcf, StringTable.Get(61921), true);
					}
					else
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(61903), true);
						this.ToggleStateDGVColumn(stcf, StringTable.Get(61921), false);
					}
				}
				// The fab job clause uses format 61882 with the box key, and column 61864 gets
				// false while it is set.
				if (base.Form.dbstbFabjob.ValeurCleInt != null && ((Control)base.Form.dbstbFabjob).Text.Length > 0)
				{
					List<Tuple<string, DBSearchTextBox>> list = this._searchBoxes;
					string format = StringTable.Get(61882);
					DBSearchTextBox fabjob = base.Form.dbstbFabjob;
					list.Add(new Tuple<string, DBSearchTextBox>(string.Format(format, fabjob.ValeurCleInt.ToInt32(0)), base.Form.dbstbFabjob));
					this.ToggleStateDGVColumn(stcf, StringTable.Get(61864), false);
					// The first _feedbackView row matching _BarValidation_Predicate decides the
					// error icon. A MEF_LCK that converts to true shows the translated 61840
					// message. No matching row, or a MEF_LCK that gives false with the false
					// default, clears it.
					View_Feedback_Man.View_Feedback_Man_Row first = this._feedbackView.FirstOrDefault(this._BarValidation_Predicate);
					if (first != null && first.MEF_LCK.ToBoolean(false))
					{
						base.Form.errorProviderFabJob.SetError(this.form.dbstbFabjob, Traduction.TradWord(StringTable.Get(61840)));
					}
					else
					{
						base.Form.errorProviderFabJob.ClearError();
					}
				}
				else
				{
					this.ToggleStateDGVColumn(stcf, StringTable.Get(61864), true);
					// Clearing here removes an error left from an earlier call once the fab job
					// box is emptied.
					base.Form.errorProviderFabJob.ClearError();
				}
				// text is reused as an accumulator that starts with 61852. A check box counts only
				// while visible, so a hidden box that is still checked adds nothing.
				text = StringTable.Get(61852);
				if (base.Form.chbTotalPrevious.Visible)
				{
					var chbTotalPrevious = base.Form.chbTotalPrevious;
					if (chbTotalPrevious.Checked)
					{
						text += StringTable.Get(61854);
					}
				}
				if (base.Form.chbPartialPrevious.Visible)
				{
					var chbPartialPrevious = base.Form.chbPartialPrevious;
					if (chbPartialPrevious.Checked)
					{
						// Separator 62053 goes in only when text is already longer than one
						// character. The same length test below decides whether the clause is
						// added at all.
						if (text.Length > 1)
						{
							text += StringTable.Get(62053);
						}
						text += StringTable.Get(62056);
					}
				}
				// The view's flag is set on every call, true only for a visible and checked box,
				// whether or not the clause is added.
				this._feedbackView.PartialPreviousQuantity = (base.Form.chbPartialPrevious.Visible && base.Form.chbPartialPrevious.Checked);
				if (text.Length > 1)
				{
					text += StringTable.Get(62013);
					this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(text, null));
				}
				string text2 = string.Empty;
				if (base.Form.chbDaySchedule.Visible)
				{
					var chbDaySchedule = base.Form.chbDaySchedule;
					if (chbDaySchedule.Checked)
					{
						string text3 = StringTable.Get(62015);
						// DateTime.Now and ToShortDateString give the local date in the current
						// culture, so this clause changes with the day and the culture.
						DateTime dateTime = DateTime.Now;
						text2 = text3 + dateTime.ToShortDateString() + StringTable.Get(61968);
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(text2, null));
					}
				}
				// In the Part branch, each of project, drawing, assembly, phase and job adds its
				// key clause and passes false for its column while set, and true while empty.
				if (stcf == ProductionEntityType.Part)
				{
					if (base.Form.dbstbProject.ValeurCleInt != null && ((Control)base.Form.dbstbProject).Text.Length > 0)
					{
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(61973), base.Form.dbstbProject.ValeurCleInt.ToInt32(0)), base.Form.dbstbProject));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(61958), false);
					}
					else
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(61958), true);
					}
					if (base.Form.dbstbDrawing.ValeurCleInt != null && ((Control)base.Form.dbstbDrawing).Text.Length > 0)
					{
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(62193), base.Form.dbstbDrawing.ValeurCleInt.ToInt32(0)), base.Form.dbstbDrawing));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62178), false);
					}
					else
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62178), true);
					}
					if (base.Form.dbstbAssembly.ValeurCleInt != null && ((Control)base.Form.dbstbAssembly).Text.Length > 0)
					{
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(62189), base.Form.dbstbAssembly.ValeurCleInt.ToInt32(0)), base.Form.dbstbAssembly));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62174), false);
					}
					else
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62174), true);
					}
					if (base.Form.dbstbPhase.ValeurCleInt != null && ((Control)base.Form.dbstbPhase).Text.Length > 0)
					{
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(62152), base.Form.dbstbPhase.ValeurCleInt.ToInt32(0)), base.Form.dbstbPhase));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62141), false);
					}
					else
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62141), true);
					}
					if (base.Form.dbstbJob.ValeurCleInt != null && ((Control)base.Form.dbstbJob).Text.Length > 0)
					{
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(62114), base.Form.dbstbJob.ValeurCleInt.ToInt32(0)), base.Form.dbstbJob));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62103), false);
					}
					else
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62103), true);
					}
					// Profile and thickness exclude each other. A profile clause disables
					// thickness, and a thickness clause disables profile. Both share column 62106,
					// so the later thickness step has the last word on it. Example: profile set
					// and thickness empty leaves thickness disabled, so the else-if below is
					// skipped and profile stays enabled.
					if (base.Form.dbstbProfile.ValeurCleInt != null && ((Control)base.Form.dbstbProfile).Text.Length > 0)
					{
						base.Form.dbstbThickness.Enabled = false;
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(62085), base.Form.dbstbProfile.ValeurCleInt.ToInt32(0)), base.Form.dbstbProfile));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62106), false);
					}
					else
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62106), true);
						base.Form.dbstbThickness.Enabled = true;
					}
					// When thickness is empty and disabled, neither branch runs, so the column and
					// profile states from the profile step stay as they are.
					if (base.Form.dbstbThickness.ValeurCleInt != null && ((Control)base.Form.dbstbThickness).Text.Length > 0)
					{
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(62085), base.Form.dbstbThickness.ValeurCleInt.ToInt32(0)), base.Form.dbstbThickness));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62106), false);
						base.Form.dbstbProfile.Enabled = false;
					}
					else if (base.Form.dbstbThickness.Enabled)
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62106), true);
						base.Form.dbstbProfile.Enabled = true;
					}
					// _primaryViewFilter is always the last clause in this branch, so the list
					// holds at least two entries here.
					this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(this._primaryViewFilter, null));
					// Clauses are joined with separator 62326 in list order. Example: clauses A, B
					// and C give A, separator, B, separator, C.
					text = string.Join(StringTable.Get(62326), this._searchBoxes.Select(x => x.Item1));
					// The joined text goes to the console and then becomes the IBindingListView
					// filter of _primaryView.
					Console.WriteLine(StringTable.Get(62332) + text);
					((IBindingListView)this._primaryView).Filter = text;
				}
				else if (stcf == ProductionEntityType.Nesting)
				{
					// In the Nesting branch the nesting key uses format 62311, while the Bundle
					// branch below uses 62379 for the same box.
					if (base.Form.dbstbNesting.ValeurCleInt != null && ((Control)base.Form.dbstbNesting).Text.Length > 0)
					{
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(62311), base.Form.dbstbNesting.ValeurCleInt.ToInt32(0)), base.Form.dbstbNesting));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62301), false);
					}
					else
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62301), true);
					}
					if (base.Form.dbstbBarTyp.ValeurCleInt != null && ((Control)base.Form.dbstbBarTyp).Text.Length > 0)
					{
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(62277), base.Form.dbstbBarTyp.ValeurCleInt.ToInt32(0)), base.Form.dbstbBarTyp));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62271), false);
					}
					else
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62271), true);
					}
					if (base.Form.dbstbProfile.ValeurCleInt != null && ((Control)base.Form.dbstbProfile).Text.Length > 0)
					{
						base.Form.dbstbThickness.Enabled = false;
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(62246), base.Form.dbstbProfile.ValeurCleInt.ToInt32(0)), base.Form.dbstbProfile));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62106), false);
					}
					else
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62106), true);
						base.Form.dbstbThickness.Enabled = true;
					}
					if (base.Form.dbstbThickness.ValeurCleInt != null && ((Control)base.Form.dbstbThickness).Text.Length > 0)
					{
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(62246), base.Form.dbstbThickness.ValeurCleInt.ToInt32(0)), base.Form.dbstbThickness));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62106), false);
						base.Form.dbstbProfile.Enabled = false;
					}
					else if (base.Form.dbstbThickness.Enabled)
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62106), true);
						base.Form.dbstbProfile.Enabled = true;
					}
					// The phase clause does not use the box key directly. It lists the distinct
					// BAR_ID values of _phases rows that match _PhaseRow_Predicate, joined with
					// 62448 between 62236 and 62453. Example: matching BAR_IDs 4, 4 and 9 give 4
					// and 9. If _phases is non-empty and nothing matches, the clause is still
					// added with an empty list. A null or empty _phases adds nothing and toggles
					// nothing.
					if (base.Form.dbstbPhase.ValeurCleInt != null && ((Control)base.Form.dbstbPhase).Text.Length > 0)
					{
						Phase_Table phaseTable = this._phases;
						if (phaseTable != null && phaseTable.Count > 0)
						{
							HashSet<int> value = new HashSet<int>(from bars in this._phases.Where(this._PhaseRow_Predicate)
							select bars.BAR_ID.ToInt32(0));
							this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(StringTable.Get(62236) + string.Join(StringTable.Get(62448), value) + StringTable.Get(62453), base.Form.dbstbPhase));
							// This toggle uses the control's Name as the column key instead of a
							// StringTable entry.
							this.ToggleStateDGVColumn(stcf, base.Form.dbstbPhase.Name, true);
						}
					}
					else if (base.Form.dbstbPhase != null)
					{
						this.ToggleStateDGVColumn(stcf, base.Form.dbstbPhase.Name, false);
					}
					// The job clause follows the phase pattern, using _JobCpyID_Predicate to
					// choose the BAR_ID values.
					if (base.Form.dbstbJob.ValeurCleInt != null && ((Control)base.Form.dbstbJob).Text.Length > 0)
					{
						Phase_Table phaseTable2 = this._phases;
						if (phaseTable2 != null && phaseTable2.Count > 0)
						{
							HashSet<int> value2 = new HashSet<int>(from bars in this._phases.Where(this._JobCpyID_Predicate)
							select bars.BAR_ID.ToInt32(0));
							this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(StringTable.Get(62236) + string.Join(StringTable.Get(62448), value2) + StringTable.Get(62453), base.Form.dbstbJob));
							this.ToggleStateDGVColumn(stcf, base.Form.dbstbJob.Name, true);
						}
					}
					else if (base.Form.dbstbJob != null)
					{
						this.ToggleStateDGVColumn(stcf, base.Form.dbstbJob.Name, false);
					}
					// Storage text is split on commas with no trimming, and empty pieces are kept.
					// Example: "A,,B" gives three pieces, the middle one empty. Each piece is
					// wrapped in 62454 and 62419, the pieces are joined with 62053, and the whole
					// is wrapped in 61852 and 62453. Whitespace-only text still passes the != ""
					// test.
					if (((Control)base.Form.tbStorage).Text != "")
					{
						string conKey = "";
						string[] conValue = base.Form.tbStorage.Text.Split(new char[]{','});
						for (int i = 0; i < conValue.Count(); i++)
						{
							if (conKey.Length > 0)
							{
								conKey += StringTable.Get(62053);
							}
							conKey += StringTable.Get(62454) + conValue[i] + StringTable.Get(62419);
						}
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(StringTable.Get(61852) + conKey + StringTable.Get(62453), null));
					}
					// Location text is handled like storage text, with 62421 as the prefix of each
					// piece.
					if (((Control)base.Form.tbLocation).Text != "")
					{
						string conKey = "";
						string[] conValue = base.Form.tbLocation.Text.Split(new char[]{','});
						for (int j = 0; j < conValue.Count(); j++)
						{
							if (conKey.Length > 0)
							{
								conKey += StringTable.Get(62053);
							}
							conKey += StringTable.Get(62421) + conValue[j] + StringTable.Get(62419);
						}
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(StringTable.Get(61852) + conKey + StringTable.Get(62453), null));
					}
					// The fixed clause 62414 closes the Nesting list, in the place
					// _primaryViewFilter takes in the Part branch.
					this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(StringTable.Get(62414), null));
					text = string.Join(StringTable.Get(62326), this._searchBoxes.Select(x => x.Item1));
					Console.WriteLine(StringTable.Get(62332) + text);
					// The Nesting filter goes to the bar binding source rather than to a view
					// object.
					base.Form.viewFeedbackManBar_TableBindingSource.Filter = text;
					// Only the rows the binding source exposes after the filter are enumerated,
					// and each item is cast to View_Feedback_Man_Row. The name fields are filled
					// through GetBarValue and GetBarValueJob only while the matching box is
					// visible, and are emptied otherwise.
					if (base.Form.dbstbJob != null && base.Form.dbstbPhase != null)
					{
						foreach (View_Feedback_Man.View_Feedback_Man_Row grdFeedback in (IEnumerable)base.Form.viewFeedbackManBar_TableBindingSource)
						{
							if (base.Form.dbstbPhase.Visible)
							{
								grdFeedback.NESTING_FAS_NAM = this.GetBarValue(grdFeedback);
							}
							else
							{
								grdFeedback.NESTING_FAS_NAM = string.Empty;
							}
							if (base.Form.dbstbJob.Visible)
							{
								grdFeedback.NESTING_JOB_NAM = this.GetBarValueJob(grdFeedback);
							}
							else
							{
								grdFeedback.NESTING_JOB_NAM = string.Empty;
							}
						}
					}
				}
				else if (stcf == ProductionEntityType.Bundle)
				{
					// The Bundle branch filters only by nesting, storage and location, with its
					// own prefixes 62366 and 62584. It ends with the fixed clause 62546.
					if (base.Form.dbstbNesting.ValeurCleInt != null && ((Control)base.Form.dbstbNesting).Text.Length > 0)
					{
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(string.Format(StringTable.Get(62379), base.Form.dbstbNesting.ValeurCleInt.ToInt32(0)), base.Form.dbstbNesting));
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62301), false);
					}
					else
					{
						this.ToggleStateDGVColumn(stcf, StringTable.Get(62301), true);
					}
					if (((Control)base.Form.tbStorage).Text != "")
					{
						string conKey = "";
						string[] conValue = base.Form.tbStorage.Text.Split(new char[]{','});
						for (int k = 0; k < conValue.Count(); k++)
						{
							if (conKey.Length > 0)
							{
								conKey += StringTable.Get(62053);
							}
							conKey += StringTable.Get(62366) + conValue[k] + StringTable.Get(62419);
						}
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(StringTable.Get(61852) + conKey + StringTable.Get(62453), null));
					}
					if (((Control)base.Form.tbLocation).Text != "")
					{
						string conKey = "";
						string[] conValue = base.Form.tbLocation.Text.Split(new char[]{','});
						for (int l = 0; l < conValue.Count(); l++)
						{
							if (conKey.Length > 0)
							{
								conKey += StringTable.Get(62053);
							}
							conKey += StringTable.Get(62584) + conValue[l] + StringTable.Get(62419);
						}
						this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(StringTable.Get(61852) + conKey + StringTable.Get(62453), null));
					}
					this._searchBoxes.Add(new Tuple<string, DBSearchTextBox>(StringTable.Get(62546), null));
					// The joined clauses become the IBindingListView filter of _tertiaryView.
					SOLVEVAN_View beamsView = this._tertiaryView;
					((IBindingListView)beamsView).Filter = string.Join(StringTable.Get(62326), this._searchBoxes.Select(x => x.Item1));
				}
			}
			else if (base.Form.tsModeChoser.SelectedTab == base.Form.tiOpsApi && this._operations != null && this._operations.Count > 0)
			{
				// This path runs only when stcf is still None and the operations tab holds at
				// least one operation. Here a blank or whitespace-only project box counts as
				// empty, a stricter test than the other boxes use.
				if (base.Form.dbstbProject.ValeurCleInt != null && !string.IsNullOrWhiteSpace(((Control)base.Form.dbstbProject).Text))
				{
					this.ToggleStateDGVColumn(stcf, StringTable.Get(62558), false);
					int projectId = base.Form.dbstbProject.ValeurCleInt.ToInt32(0);
					// The project name comes from COM_NAM of the _projects row found by the box
					// key, trimmed. OperationHelper decides from _projects whether phase and job
					// are enabled.
					this._operations.SetProject(new int?(projectId), ((Project_Base_Row)((Table<Project_Row>)this._projects).FindPrimaryKey(new object[]{base.Form.dbstbProject.ValeurCleInt})).COM_NAM.ToTrim(), OperationHelper.GetPhaseAndJobEnabledValue(this._projects, projectId));
				}
				else if (!this._operations.HasOperationInCheckingProgress())
				{
					this.ToggleStateDGVColumn(stcf, StringTable.Get(62558), true);
					this._operations.SetProject(null, null, false);
				}
			}
			// More than two clauses makes the clear-filters button pulse, unless there are exactly
			// three and the workstation key is 0 or null. Example: the authorisation clause, a
			// DefaultWsRow clause and _primaryViewFilter, with an empty workstation box, give
			// three clauses and no pulse.
			if (this._searchBoxes.Count > 2)
			{
				if (this._searchBoxes.Count == 3 && base.Form.dbstbWorkstation.ValeurCleInt.ToInt32(0) == 0)
				{
					base.Form.btnClearFilters.StopPulse();
				}
				else
				{
					base.Form.btnClearFilters.Pulse();
				}
			}
			else
			{
				base.Form.btnClearFilters.StopPulse();
			}
			// Both calls come after the filters are set, so they see the rows the new filter
			// leaves.
			this.ViewStorageLocations();
			this.UpdateFilterCount();
		}
	}
}
