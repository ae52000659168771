/*
 * Selects and toggles feedback rows that satisfy a predicate, and spreads a plate's part
 * quantities over open feedback rows. SelectMatchingRows first lets the scan-mode data insert rows
 * it lacks, asking for a casting text for each bar when the workstation enables it. It then finds
 * the matching rows in the whole feedback view or in a given editor view and passes them to
 * ToggleRows. ToggleRows shows the tab and grid for the first row's entity type, changes INPUT_QTY
 * or INPUT_DONE on each row, mirrors this in the grid selection and the scan-mode data, and
 * refreshes the checking mode. AllocatePlateParts groups a plate's part table by component and
 * part name, matches each group against the primary view and, once the user confirms, adds the
 * quantities to INPUT_QTY.
 */
using System;
using Jalvavel.WorkshopAssistant.Modules;
using System.Linq;
using ElnoRa;
using System.Collections.Generic;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using System.Windows.Forms;
using System.Data;
using DevComponents.DotNetBar;
using Jalvavel.Forms;
using NormeLin;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WSPARAM;
using VelviLor;
using System.Drawing;
using ValvoNia.Cad;
using Jalvavel.Processes;
using ValvoNia.Base;
using Jalvavel.WorkshopAssistant.ScanMode;
using NormeLin.Plm;
using Jalvavel.Forms.Metro;
using Jalvavel.Forms.Base.WA;

namespace Jalvavel.WorkshopAssistant.Forms
{
	internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
	{
		/// <summary>
		/// When view is null, rows are searched in _feedbackView and toggled one at a time through
		/// the editor for each row's entity type. When view is given, all matches in it are toggled
		/// together. firstOnly and fromScan are passed on to ToggleRows unchanged.
		/// </summary>
		private void SelectMatchingRows(Predicate<View_Feedback_Man_Row> condition, bool fromScan, SOLVEVAN_View view = null, bool firstOnly = false)
		{
			// Casting texts entered by the user, keyed by PCS_ID. The dictionary is created only
			// when at least one bar is asked about.
			Dictionary<int, string> dictionary = null;
			bool flag6 = this._scanModeData != null;
			if (flag6)
			{
				// NeedInsert reports which matching rows scan mode would add. The prompts below
				// run before Insert, so the texts are ready when the rows exist.
				View_Feedback_Man_Row[] needInsert = this._scanModeData.NeedInsert(condition);
				bool flag8 = needInsert != null;
				if (flag8)
				{
					bool flag10 = needInsert.Length != 0;
					if (flag10)
					{
						// Only bar rows are prompted. Cancelling any prompt, or entering empty or
						// whitespace text, leaves the whole method before anything is inserted or
						// toggled.
						bool flag11 = this.WsParamGetter.GetFbkProCastInput(base.Context.WsId) == FbkInputOption.Enable;
						if (flag11)
						{
							View_Feedback_Man_Row[] array = needInsert;
							for (int index = 0; index < array.Length; index++)
							{
								View_Feedback_Man_Row pce = array[index];
								bool flag12 = pce.PDE_TYP.ToEnumType<ProductionEntityType>() == ProductionEntityType.Bar;
								if (flag12)
								{
									using (FormAskCastingManager formAskCastingManager = new FormAskCastingManager(base.Context, pce, null))
									{
										formAskCastingManager.Load();
										bool flag13 = formAskCastingManager.ShowModal(eSlideSide.Left) == DialogResult.OK;
										if (!flag13)
										{
											return;
										}
										bool flag14 = !string.IsNullOrEmpty(formAskCastingManager.EnteredText);
										if (!flag14)
										{
											return;
										}
										bool flag15 = !string.IsNullOrWhiteSpace(formAskCastingManager.EnteredText);
										if (!flag15)
										{
											return;
										}
										bool flag16 = dictionary == null;
										if (flag16)
										{
											dictionary = new Dictionary<int, string>();
										}
										// If two rows share a PCS_ID, the text entered first is
										// kept. The later text is dropped.
										bool flag17 = dictionary.ContainsKey(pce.PCS_ID.ToInt32(0));
										if (!flag17)
										{
											dictionary.Add(pce.PCS_ID.ToInt32(0), formAskCastingManager.EnteredText);
										}
									}
								}
							}
						}
						// Inserted rows get their casting text by PCS_ID. Rows whose id was never
						// prompted keep INPUT_CST as it is.
						View_Feedback_Man_Row[] array2 = this._scanModeData.Insert(condition);
						if (array2 != null)
						{
							bool flag18 = array2.Length != 0;
							if (flag18)
							{
								View_Feedback_Man_Row[] array3 = array2;
								for (int index2 = 0; index2 < array3.Length; index2++)
								{
									View_Feedback_Man_Row pce2 = array3[index2];
									bool flag19 = dictionary != null;
									if (flag19)
									{
										bool flag20 = dictionary.ContainsKey(pce2.PCS_ID.ToInt32(0));
										if (flag20)
										{
											pce2.INPUT_CST = dictionary[pce2.PCS_ID.ToInt32(0)];
										}
									}
								}
								// The data is reloaded only when Insert returned at least one row.
								this.OnDataLoaded();
							}
						}
					}
				}
			}
			bool flag21 = view == null;
			if (flag21)
			{
				// The array from ToArray is never null, so this branch always ends at the return
				// below. When nothing matches, no alert is raised here.
				View_Feedback_Man_Row[] array4 = this._feedbackView.Where((View_Feedback_Man_Row row) => condition(row)).ToArray<View_Feedback_Man_Row>();
				bool flag22 = array4 != null;
				if (flag22)
				{
					View_Feedback_Man_Row[] array5 = array4;
					for (int index3 = 0; index3 < array5.Length; index3++)
					{
						View_Feedback_Man_Row feedbackRow = array5[index3];
						bool flag23 = feedbackRow != null;
						if (flag23)
						{
							// view is reassigned for each row, so every row is looked up in the
							// editor that matches its own PDE_TYP.
							view = this.GetEditorFromEntityType(feedbackRow.PDE_TYP.ToEnumType<ProductionEntityType>());
							bool flag24 = view != null;
							if (flag24)
							{
								// The editor's own row is found by == against the feedback row. A
								// row missing from its editor is skipped without an alert.
								View_Feedback_Man_Row view_Feedback_Man_Row = view.OfType<View_Feedback_Man_Row>().FirstOrDefault((View_Feedback_Man_Row row) => row == feedbackRow);
								bool flag25 = view_Feedback_Man_Row != null;
								if (flag25)
								{
									this.ToggleRows(new List<View_Feedback_Man_Row>
									{
										view_Feedback_Man_Row
									}, fromScan, firstOnly);
								}
							}
						}
						bool flag26 = feedbackRow == null;
						if (flag26)
						{
							Helper.AlertUnknownItem(base.Context.FormMainManager.Form);
						}
					}
					return;
				}
			}
			else
			{
				// A given view that yields no matching row raises the unknown-item alert.
				List<View_Feedback_Man_Row> list = (from row in view.OfType<View_Feedback_Man_Row>()
				where condition(row)
				select row).ToList<View_Feedback_Man_Row>();
				bool flag27 = list != null;
				if (flag27)
				{
					bool flag28 = list.Any<View_Feedback_Man_Row>();
					if (flag28)
					{
						this.ToggleRows(list, fromScan, firstOnly);
						return;
					}
				}
				Helper.AlertUnknownItem(base.Context.FormMainManager.Form);
			}
		}

		/// <summary>
		/// rows must not be empty: First throws on an empty list. The entity type of the first row
		/// decides the tab and grid for every row in the list.
		/// </summary>
		private void ToggleRows(List<View_Feedback_Man_Row> rows, bool fromScan, bool firstOnly)
		{
			ProductionEntityType pde_TYP = rows.First<View_Feedback_Man_Row>().PDE_TYP.ToEnumType<ProductionEntityType>();
			SP_DataGridView sP_DataGridView = null;
			if (pde_TYP == ProductionEntityType.Bar)
			{
				// If the bar tab is already selected, its panel is shown and brought to the front
				// directly. Otherwise the tab is switched.
				bool flag2 = base.Form.tsModeChoser.SelectedTab == base.Form.tiBars;
				if (flag2)
				{
					base.Form.pnlBars.Visible = true;
					this.form.pnlBars.BringToFront();
				}
				else
				{
					base.Form.tsModeChoser.SelectedTab = base.Form.tiBars;
				}
				sP_DataGridView = base.Form.dgvBars;
			}
			else if (pde_TYP == ProductionEntityType.Part)
			{
				bool flag = base.Form.tsModeChoser.SelectedTab == base.Form.tiParts;
				if (flag)
				{
					base.Form.pnlParts.Visible = true;
					this.form.pnlParts.BringToFront();
				}
				else
				{
					base.Form.tsModeChoser.SelectedTab = base.Form.tiParts;
				}
				sP_DataGridView = base.Form.dgvParts;
			}
			else if (pde_TYP == ProductionEntityType.Bundle)
			{
				// Bundles always switch tab. An entity type other than bar, part or bundle leaves
				// the grid null, and nothing is toggled.
				base.Form.tsModeChoser.SelectedTab = base.Form.tiBundle;
				sP_DataGridView = base.Form.dgvBundles;
			}
			bool flag3 = sP_DataGridView != null;
			if (flag3)
			{
				sP_DataGridView.ClearSelection();
				// Multi-select is only switched on, never off, so it stays enabled after a
				// multi-row toggle.
				bool flag4 = rows.Count > 1;
				if (flag4)
				{
					bool flag5 = !sP_DataGridView.MultiSelect;
					if (flag5)
					{
						sP_DataGridView.MultiSelect = true;
					}
				}
				// _isKeyboardVisible stays true for the whole loop and is cleared before RefreshCheckingMode.
				this._isKeyboardVisible = true;
				// Tracks the lowest grid index that was selected. For rows bound at indexes 7, 3
				// and 5, num goes 7, then 3, and stays 3.
				int num = -1;
				foreach (View_Feedback_Man_Row item in rows)
				{
					// Rows with HasError are skipped, and they do not count toward firstOnly.
					bool flag6 = !item.HasError;
					if (flag6)
					{
						// In unitary scan mode each scan changes the quantity instead of the check
						// state. While btnUnselectNext pulses, the scan takes one unit off;
						// otherwise it adds one.
						bool flag7 = fromScan && ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.UnitaryQuantity && ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.ScanIncreaseQty;
						if (flag7)
						{
							bool isPulsing = base.Form.btnUnselectNext.IsPulsing;
							if (isPulsing)
							{
								// A row with no quantity left cannot be decremented, so an error
								// dialog is shown instead.
								bool flag8 = item.INPUT_QTY.ToInt32(0) > 0;
								if (flag8)
								{
									item.INPUT_QTY = item.INPUT_QTY.ToInt32(0) - 1;
									bool flag9 = this._scanModeData != null;
									if (flag9)
									{
										// A row brought down to zero is removed from _scanModeData.
										bool flag10 = item.INPUT_QTY.ToInt32(0) == 0;
										if (flag10)
										{
											this._scanModeData.Remove(item);
											this.OnDataLoaded();
										}
									}
								}
								else
								{
									using (FormConfirm formConfirm = new FormConfirm(ValvoNia.Base.Traduction.TradWord("LB_FEEDBACK_RECORD_NOT_FOUND"), ValvoNia.Base.Traduction.TradWord(""), false, true, "", ConfirmMode.Error)
									{
										StartPosition = FormStartPosition.CenterParent,
										Font = this.form.Font
									})
									{
										formConfirm.ShowDialog();
									}
								}
								// The pulse is toggled after a decrement or an error, so
								// unselect-next affects only one scan.
								this.ToggleUnselectNextPulse();
							}
							else
							{
								item.INPUT_QTY = item.INPUT_QTY.ToInt32(0) + 1;
							}
						}
						else
						{
							// Both Checked and Indeterminate count as done and become Unchecked.
							// Only Unchecked becomes Checked.
							bool flag11 = item.INPUT_DONE > CheckState.Unchecked;
							if (flag11)
							{
								item.INPUT_DONE = CheckState.Unchecked;
								bool flag12 = this._scanModeData != null;
								if (flag12)
								{
									// Unchecking removes the row from _scanModeData only when no quantity is
									// entered.
									bool flag13 = item.INPUT_QTY.ToInt32(0) == 0;
									if (flag13)
									{
										this._scanModeData.Remove(item);
										this.OnDataLoaded();
									}
								}
							}
							else
							{
								item.INPUT_DONE = CheckState.Checked;
							}
						}
						// When checking is locked in production, the values still change but the
						// grid selection is left alone.
						bool flag14 = !this.LockCheckInProduction();
						if (flag14)
						{
							foreach (DataGridViewRow dataGridViewRow in sP_DataGridView.Rows)
							{
								bool flag15 = dataGridViewRow.DataBoundItem == item;
								if (flag15)
								{
									// The bound grid row flips its selection rather than being
									// set, so scanning the same item twice deselects it.
									dataGridViewRow.Selected = !dataGridViewRow.Selected;
									bool flag16 = num == -1 || dataGridViewRow.Index < num;
									if (flag16)
									{
										num = dataGridViewRow.Index;
										sP_DataGridView.CurrentCell = dataGridViewRow.Cells[0];
									}
									break;
								}
							}
						}
						bool flag18 = firstOnly;
						if (flag18)
						{
							break;
						}
					}
				}
				// The grid scrolls to the lowest selected row only if at least one grid row was
				// toggled.
				bool flag19 = num >= 0;
				if (flag19)
				{
					sP_DataGridView.FirstDisplayedScrollingRowIndex = num;
				}
				this._isKeyboardVisible = false;
				this.RefreshCheckingMode();
			}
		}

		/// <summary>
		/// Returns the number of feedback-row updates that received quantity, or 0 for an empty
		/// table, a plate count that is not positive, or a cancelled dialog.
		/// </summary>
		private int AllocatePlateParts(System.Data.DataTable table, int qPlate, string plateName)
		{
			int num = 0;
			bool flag = table == null || table.Rows.Count <= 0 || qPlate <= 0;
			int result;
			if (flag)
			{
				result = 0;
			}
			else
			{
				// Rows are grouped by trimmed COM_NAM and PCE_NAM, so names that differ only in
				// surrounding spaces merge. The third constructor argument is the sum of PCE_QTY
				// over the group.
				List<FormFeedbackManager.MutableTuple> list = (from lp in table.AsEnumerable()
				group lp by new
				{
					ComNam = lp.Field<string>("COM_NAM").Trim(),
					PceNam = lp.Field<string>("PCE_NAM").Trim()
				} into @group
				select new FormFeedbackManager.MutableTuple((from lp in @group
					select lp.Field<string>("COM_NAM").Trim()).First<string>(), (from lp in @group
					select lp.Field<string>("PCE_NAM").Trim()).First<string>(), (from lp in @group
					select lp.Field<int>("PCE_QTY")).Sum())).ToList<FormFeedbackManager.MutableTuple>();
				foreach (FormFeedbackManager.MutableTuple bh2 in list)
				{
					List<View_Feedback_Man_Row> list2 = new List<View_Feedback_Man_Row>();
					// CheckProdJob decides which primary-view rows belong to each group. One row
					// can match several groups.
					foreach (View_Feedback_Man_Row view_Feedback_Man_Row in this._primaryView)
					{
						bool flag2 = this.CheckProdJob(view_Feedback_Man_Row.PART_COM_NAM.ToString(), bh2.comNam, view_Feedback_Man_Row.PART_PCE_NAM.ToString(), bh2.pceNam);
						if (flag2)
						{
							list2.Add(view_Feedback_Man_Row);
						}
					}
					bh2.pceAllocDet = list2;
					// pceQtyAlloc is the capacity still open on the matched rows: REMAINING_QTY
					// minus the INPUT_QTY already entered.
					bh2.pceQtyAlloc = list2.Sum((View_Feedback_Man_Row l) => l.REMAINING_QTY.ToInt32(0) - l.INPUT_QTY.ToInt32(0));
				}
				List<FormFeedbackManager.MutableTuple> unknownParts = (from match in list
				where match.pceAllocDet.Count == 0
				select match).ToList<FormFeedbackManager.MutableTuple>();
				IEnumerable<FormFeedbackManager.MutableTuple> enumerable = from exist in list
				where exist.pceAllocDet.Count > 0
				select exist;
				// The table holds at least one row here, so at least one group exists and the
				// confirmation dialog is always shown.
				bool flag4 = enumerable.Count<FormFeedbackManager.MutableTuple>() > 0 || unknownParts.Count > 0;
				if (flag4)
				{
					FormLogImport formLogImport = new FormLogImport(string.Format(ValvoNia.Base.Traduction.TradWord("LB_ASK_PARTS_LINK"), plateName), ValvoNia.Base.Traduction.TradWord("LB_ASK_PARTS_LIST"), false);
					formLogImport.StartPosition = FormStartPosition.CenterParent;
					formLogImport.Font = this.form.Font;
					List<string> list3 = new List<string>();
					foreach (FormFeedbackManager.MutableTuple bh3 in unknownParts)
					{
						list3.Add(string.Format(ValvoNia.Base.Traduction.TradWord("UnknownPart"), bh3.comNam, bh3.pceNam, ValvoNia.Base.Traduction.TradWord("LB_UNKNOWN_PART")));
					}
					foreach (FormFeedbackManager.MutableTuple bh4 in enumerable)
					{
						list3.Add(string.Format(ValvoNia.Base.Traduction.TradWord("PartsAllocationResult"), new object[]
						{
							bh4.comNam,
							bh4.pceNam,
							bh4.pceQtyAlloc,
							bh4.pceQtyTot
						}));
					}
					// Unknown parts are listed first, then each found part with its open capacity
					// against its total.
					formLogImport.textBoxX1.Lines = list3.ToArray();
					DialogResult dialogResult = formLogImport.ShowDialog();
					formLogImport.Dispose();
					bool flag5 = dialogResult != DialogResult.OK;
					if (flag5)
					{
						result = 0;
						return result;
					}
				}
				// Each group's total is handed out in the order of the matched rows. For a total
				// of 5 and rows with 3 and 4 open, the first gets 3 and the second gets 2.
				foreach (FormFeedbackManager.MutableTuple match2 in list)
				{
					int num2 = match2.pceQtyTot;
					foreach (View_Feedback_Man_Row child in match2.pceAllocDet)
					{
						// Rows with no open capacity get nothing and are not counted.
						int num3 = Math.Min(num2, child.REMAINING_QTY.ToInt32(0) - child.INPUT_QTY.ToInt32(0));
						bool flag7 = num3 > 0;
						if (flag7)
						{
							num2 -= num3;
							child.INPUT_QTY = child.INPUT_QTY.ToInt32(0) + num3;
							num++;
						}
						// Quantity beyond the combined open capacity of all matched rows is not
						// placed anywhere.
						if (num2 <= 0)
						{
							break;
						}
					}
				}
				// num counts row updates, not units, so in the example above the count is 2.
				result = num;
			}
			return result;
		}
	}
}
