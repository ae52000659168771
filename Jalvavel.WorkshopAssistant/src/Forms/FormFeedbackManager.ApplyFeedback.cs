/*
 * Validates and then commits the operator's production feedback for the rows of the current
 * feedback view, working only on manager state such as _feedbackView, the Form controls, Context
 * and the label managers. It stops at the first failed check: unfinished checkings, input or
 * required-field errors, a declined assembly GUID, or a missing cast number in scanner mode. Only
 * after the operator confirms (or in PPC mode, without a dialog) does it change data. It then
 * regroups castings or updates partial production, prepares labels, splits grouped production
 * between employees and adjusts times and quantities. Last, it prints, saves, and logs out or
 * refreshes the task list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using ElnoRa;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Traductions;

using NormeLin;
using NormeLin.Base.Enums;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;

using Jalvavel.Forms;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Metro;

using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Report;

using Jalvavel.WorkshopAssistant.Modules;

using Feedback = NormeLin.Plm.Feedback;
using Employee = NormeLin.Base.Employee;

namespace Jalvavel.WorkshopAssistant.Forms
{
	internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
	{
		#region Events and methods for buttons in ribbon 
		/// <summary>
		/// Click per feedback
		/// </summary>
		private void ApplyFeedback()
		{
			#region Controls to confirm decision
			// Cleared by the checking control below; once false, nothing after this region runs,
			// but the loop still warns about every offending row.
			bool Continue = true;

			SOLVEVAN_View view = GetEditor();

			//Checks if checkboxes are properly validated, in CNC case it wont run.
			if (view != null)
			{
				// Runs even in CNC mode, before the row check.
				Feedback.View_Feedback_Man.View_Feedback_Man_Factory.UncheckedFiltredRow(view);

				if (!Context.CncMode)
				{
					foreach (Feedback.View_Feedback_Man.View_Feedback_Man_Row row in view)
					{
						// A row blocks the feedback when it is ticked (checked or indeterminate),
						// its remaining quantity equals its checking quantity and its checking is
						// not full; for example remaining 5, checking 5 and a partial state blocks
						// it.
						if (row.INPUT_DONE != CheckState.Unchecked && row.REMAINING_QTY.ToInt32() == row.CHECKING_QTY.ToInt32() && row.CheckingState != CheckingState.Full)
						{
							Continue = false;
							// The tick is removed so that a second attempt does not stop on the
							// same row again.
							row.INPUT_DONE = CheckState.Unchecked;
							new FormConfirm(Traduction.TradWord("ATTENTION") + @"
	" + Traduction.TradWord("CONTROL") + @"
	" + row.WS_NAM, Traduction.TradWord("Message"), false, true, "", ConfirmMode.None)
							{ 
								StartPosition = FormStartPosition.CenterParent,
								Font = Form.Font 
							}.ShowDialog();
						}
					}
				}
			}
			#endregion

			if (Continue)
			{
				// Both input parsing and the required-field check report through the form's error
				// provider, which is tested next.
				_feedbackView.ParseInputHasErrors();
				_requiredFields.Verify(true);

				if (Form.errorProviderForm.HasError)
				{ 
					return; 
				}

				if (_feedbackView != null)
				{
					// Only ticked rows count; an error on an unticked row does not stop the
					// feedback.
					foreach (Feedback.View_Feedback_Man.View_Feedback_Man_Row row in _feedbackView)
					{
						if (row.INPUT_DONE != CheckState.Unchecked)
							if (row.HasError)
								return;
					}
				}

				// The GUID question applies only when the GUID button is shown and the entity type
				// from this class's GetType() is Nesting.
				if (Form.btnGuid.Visible && GetType() == ProductionEntityType.Nesting)
				{
					foreach (var item in Form.dgvParts.Rows)
					{
						// Grid rows that are not bound to a feedback row, such as new or foreign
						// rows, are skipped.
						if (((DataGridViewRow)item).DataBoundItem is Feedback.View_Feedback_Man.View_Feedback_Man_Row)
						{
							Feedback.View_Feedback_Man.View_Feedback_Man_Row tempRow = (Feedback.View_Feedback_Man.View_Feedback_Man_Row)((DataGridViewRow)item).DataBoundItem;

							if (tempRow.NeedGuidInfo)
							{
								if (!tempRow.GuidInfoValid)
								{
									// Rows in partial production are not asked; a declined or
									// failed GUID prompt aborts the whole feedback.
									if (tempRow.PARTIAL_PRODUCTION_CHECK == CheckState.Unchecked)
										if(!AskAssemblyGuid(tempRow))
											return;
								}
							}
						}
					}
				}

				//Create new concatenation
				if (DefaultWsRow != null)
				{
					// Cast traceability is gathered only when the default workstation takes cast
					// input by scanner or by casting selection; any other option skips this block.
					if (WsParamGetter.GetFbkProCastInput(DefaultWsRow.WS_ID.ToInt32()) == FbkInputOption.Scanner || WsParamGetter.GetFbkProCastInput(DefaultWsRow.WS_ID.ToInt32()) == FbkInputOption.SelectCasting)
					{
						// Labels coming from a stocking detail skip traceability because their
						// castings are regrouped later in UpdateCastingDycem.
						if (_feedbackView != null)
							if (!isFromStockingDetailLabel)
								foreach (Feedback.View_Feedback_Man.View_Feedback_Man_Row row in _feedbackView)
								{
									// Only ticked rows with both an assembly id and a piece id,
									// whose piece is a master or finished part, need traceability.
									if (row.INPUT_DONE != CheckState.Unchecked)
										if (row.PART_ASS_ID.ToInt32() > 0 && row.PART_PCE_ID.ToInt32() > 0)
											if (Part_Factory.IsMasterOrFinished(row.PART_PCE_ID.ToString()))
											{
												// Traceability is first taken from the row's
												// checking job, or else from its pending
												// partial-production job, when the matching list is
												// loaded and non-empty.
												if (row.CHJ_ID.ToInt32() > 0 && _checkingJobs != null && _checkingJobs.Any() ||
													row.PartialProductionJobId > 0 && _pendingCheckingJobs != null && _pendingCheckingJobs.Any())
												{
													Feedback.CheckingProductionJob_Row checkingProductionInfoRow = new Feedback.CheckingProductionJob_Row(_checkingJobs.GetTable());
													if (row.CHJ_ID.ToInt32() > 0 && _checkingJobs != null)
													{
														if (_checkingJobs.Any())
														{
															// FirstOrDefault gives null when no job matches; the
															// null test below then skips to the scanner step.
															checkingProductionInfoRow = _checkingJobs.FirstOrDefault(chj => chj.CHJ_ID.ToInt32() == row.CHJ_ID.ToInt32());
														}
													}
													else if (row.PartialProductionJobId > 0 && _pendingCheckingJobs != null)
													{
														if (_pendingCheckingJobs.Any())
														{
															checkingProductionInfoRow = _pendingCheckingJobs.FirstOrDefault(chj => chj.CHJ_ID.ToInt32() == row.PartialProductionJobId);
														}
													}

													if (checkingProductionInfoRow != null)
													{
														// Cast information is read by the job id; a job with
														// no entries falls through to the scanner step.
														Feedback.CheckingProductionInfos_Table infos = Feedback.CheckingProductionInfos_Factory.GetByJobId(checkingProductionInfoRow.CHJ_ID.ToInt32());

														if (infos != null)
														{
															if (infos.Any())
															{
																row.SetTraceability(infos);
																// A row with traceability is done and the next row
																// is processed.
																continue;
															}
														}
													}
												} 
												else if (row.ListTraceability != null && row.ListTraceability.Count > 0)
													continue;

												// Only scanner mode falls back to the last scanned
												// cast or to the manual prompt; in selection mode a
												// row without traceability just passes.
												if (WsParamGetter.GetFbkProCastInput(DefaultWsRow.WS_ID.ToInt32()) == FbkInputOption.Scanner)
												{
													// The workstation parameter is read with
													// Context.WsId, not with the default workstation id
													// used above.
													bool keepCoulee = WsParamGetter.GetFeedbackKeepCastInput(Context.WsId) > 0;

													// The last cast input is reused when the row has no
													// list, or when its list is empty and the
													// workstation keeps the cast input.
													if (row.ListTraceability == null || (row.ListTraceability.Count == 0 && keepCoulee))
													{
														GetLastCastInput();
														// A tracking number that is blank or only whitespace
														// counts as missing, and the manual prompt follows.
														if (!string.IsNullOrWhiteSpace(_assemblyTrackingInfo?.TrackingNumber))
														{
															row.ListTraceability = new List<AssemblyTrackingInfo>();
															row.ListTraceability.Add(_assemblyTrackingInfo);
															continue;
														}
													}


													#region Confirm active manual transfer
													// The prompt names the part by its order, drawing,
													// assembly and piece names.
													new FormConfirm(Traduction.TradWord("Manual information") + @":
" + Traduction.TradWord("Part") + @": " +
  row.PART_COM_NAM.ToString().Trim() + " - "
 + row.PART_DWG_NAM.ToString().Trim() + " - "
 + row.PART_ASS_NAM.ToString().Trim() + " - "
 + row.PART_PCE_NAM.ToString().Trim(), Traduction.TradWord("Message"), false, true, "", ConfirmMode.None)
													{ 
														StartPosition = FormStartPosition.CenterParent,
														Font = Form.Font
													}.ShowDialog();
													#endregion

													GetLastCastInput();
													// After the manual prompt the whole feedback is
													// abandoned, not only this row, so the operator must
													// apply it again.
													return;
												}
											}
								}
					}
				}

				//Confirms feedback for every _feedbackView row 
				string Voice = "SAVE_QUESTION";
				// The tuple holds the confirmation text, whether the feedback is automated, and
				// whether no scan approval is needed.
				Tuple<string, bool, bool> tupleMessage = this.UpdateConfirmMessage();
				bool isAutomatedFeedBack = tupleMessage.Item2;
				// The caption key is translated only for manual feedback; automated feedback
				// passes the raw key.
				if (!isAutomatedFeedBack)
					Voice = Traduction.TradWord(Voice);

				var confirm = new FormConfirm(tupleMessage.Item1, Voice, isAutomatedFeedBack, false, "", tupleMessage.Item3 ? ConfirmMode.None : ConfirmMode.ScanInputApprouvel)
				{ 
					StartPosition = FormStartPosition.CenterParent,
					Font = Form.Font
				};
				// In PPC mode the short-circuit skips the dialog entirely and the feedback
				// proceeds unconfirmed.
				if (_feedbackView.PpcMode || confirm.ShowDialog() == DialogResult.OK)
				{
					#region Casting grouping
					//Regrouping with ced.cast casting
					if (isFromStockingDetailLabel && GetType() == ProductionEntityType.Nesting)
					{
						IEnumerable<Feedback.View_Feedback_Man.View_Feedback_Man_Row> partToFeedback = RecoverRowsToSave();

						// Only rows with a positive input quantity are regrouped; with none,
						// UpdateCastingDycem is not called.
						List<Feedback.View_Feedback_Man.View_Feedback_Man_Row> rowsToUpdate = partToFeedback.Where(c => c.INPUT_QTY.ToInt32() > 0).ToList();

						if (rowsToUpdate != null)
						{
							if (rowsToUpdate.Any())
							{
								UpdateCastingDycem(rowsToUpdate);
							}
						}
					}
					else
					{
						//Action for update on old tracking
						Form.btnlogOut.Enabled = false;
						// The log-out and change-workstation buttons stay disabled until the end
						// of the method, where both end branches enable them again.
						Form.btnChangeWorkstation.Enabled = false;

						#region Automatic tracking update

						//List of old casting numerotation of feedbacking post
						var listOfCal = Feedback.View_Feedback_Man.View_Feedback_Man_Factory.GetForPartialProduction(GetEditor());
						if (listOfCal != null)
						{
							if (listOfCal.Any())
							{
								// Stays empty unless the employee combo shows someone other than
								// the logged-in badge, in which case that badge is used.
								string routerToMatch = "";

								if (Form.cbEmployee.Visible)
								{
									if ((Form.cbEmployee.SelectedItem as ComboItem).Tag.ToString() != Context.Badge)
									{
										routerToMatch = (Form.cbEmployee.SelectedItem as ComboItem).Tag.ToString();
									};
								};

								// Stays -1 when no employee matches the badge, and -1 is then
								// passed on to the update.
								int EmpId = -1;
								Employee.Employee_Row employeeRow = _employees.FindByBadge(routerToMatch.Length > 0 ? routerToMatch : Context.Badge);
								if (employeeRow != null)
								{
									EmpId = employeeRow.EMP_ID.ToInt32();
								};

								// CNC and standard workstations use different ways to update the
								// partial-production rows.
								if (Context.CncMode)
									UpdateFromCalculationCnc(listOfCal, EmpId);
								else
									UpdateFromCalculationStd(listOfCal, EmpId);
							}
						}
						#endregion
					}
					#endregion

					#region Printing Labels

					// Starts empty so the print step below always has a list, even when no manager
					// fills it.
					var resultList = new List<LabelResult>();

					if (_cncManager != null)
					{
						// The CNC run happens when either part labels or remain labels are not
						// managed.
						if (!_cncManager.PartLabelsmanagement || !_cncManager.RemainLabelsmanagement)
						{
							var listToPrint = Feedback.View_Feedback_Man.View_Feedback_Man_Factory.GetWithInputQty(GetEditor());
							// The flag tells the CNC manager whether the bars tab is the selected
							// one.
							resultList = _cncManager.Run(listToPrint, Form.tsModeChoser.SelectedTab == Form.tiBars);
						}
					}

					if(_labelsManager != null)
					{
						// When both managers exist and labels are managed, this result replaces
						// the CNC result.
						if (_labelsManager.LabelsManagement)
						{
							var listToPrint = Feedback.View_Feedback_Man.View_Feedback_Man_Factory.GetWithInputQty(GetEditor());

							if (GetType() == ProductionEntityType.Nesting || GetType() == ProductionEntityType.Part)
							{
								// Easy-print bar labels apply only to master productions and
								// parts.
								// The bars tab (Nesting here) asks the bar labels; the labels manager knows bars and parts.
								resultList = _labelsManager.AskBarLabels(listToPrint, GetType() == ProductionEntityType.Nesting ? ProductionEntityType.Bar : GetType(), _plateWsIds != null && _plateWsIds.Contains(Context.WsId));
							}
						}
					}
					#endregion

					#region Feedback

					#region Dividing grouped production

					// Dividing applies only with a visible employee combo, grouped operations and
					// a tab other than the operations API.
					if (Form.cbEmployee.Visible)
						if (GroupEmployeeForOperations())
							if (Form.tsModeChoser.SelectedTab != Form.tiOpsApi)
							{
								if (this.Form.cbEmployee != null)
								{
									var rowEmployee = this.Form.cbEmployee.SelectedItem as DevComponents.Editors.ComboItem;

									// A selected employee with a badge opens the dividing form; an
									// empty badge takes the inhibited-job path below instead.
									if (rowEmployee.Tag.ToString() != String.Empty)
									{
										// The setup time is the sum of INPUT_TIM over modified
										// rows with a positive quantity; for example rows with 30
										// and 15 give 45.
										Double setupTime = 0;
										foreach (var item in _feedbackView)
											if (item.State != DataRowState.Unchanged && item.INPUT_QTY.ToInt32() > 0)
												setupTime += item.INPUT_TIM.ToDouble();

										using (var form = new FormUserProductionDividingManager(this._employees, rowEmployee.Tag.ToString(), setupTime))
										{
											form.Load();

											if (form.ShowDialog() == DialogResult.OK)
											{
												if (form.ProcessingMonitorManDetailTable != null)
												{
													// One new empty checking job, created for the
													// logged-in employee, ties the divided detail rows
													// and the feedback rows together.
													Int32 emptyChecId = Feedback.CheckingProductionJob_Factory.CreateEmptyCheckingProductionJob(Context.EmpId);

													foreach (Feedback.ProcessingMonitorManDetail_Row procRow in form.ProcessingMonitorManDetailTable)
														procRow.CHJ_ID = emptyChecId;

													// Every modified row with a positive quantity gets
													// the new job id, but only the first one carries the
													// detail table, so its times are recorded once.
													Boolean first = true;
													foreach (Feedback.View_Feedback_Man.View_Feedback_Man_Row row in _feedbackView)
														if (row.State != DataRowState.Unchanged && row.INPUT_QTY.ToInt32() > 0)
														{
															row.CHJ_ID = emptyChecId;
															if (first)
															{
																row.ProcessingMonitorManDetailTable = form.ProcessingMonitorManDetailTable;
																first = false;
															}
														}
												}
											}
										}
									}
									else if (this.GroupEmployeeForOperations())
									{
										var hsCHJ_ID = new HashSet<int>();
										// Collects the jobs of rows that report a positive
										// quantity.
										foreach (var row in this._feedbackView.Where(c => c.CHJ_ID.ToInt32() > 0
																		  && c.INPUT_QTY.ToInt32() > 0))
										{
											hsCHJ_ID.Add(row.CHJ_ID.ToInt32());
										}
										if (hsCHJ_ID.Count > 0)
										{
											// Within those jobs, rows with no PCS id or no
											// quantity are ticked so that they are closed together
											// with their job.
											foreach (var row in _feedbackView.Where(r => hsCHJ_ID.Contains(r.CHJ_ID.ToInt32()) &&
															(r.PCS_ID.ToInt32() <= 0 || r.INPUT_QTY.ToInt32() <= 0)))
											{
												row.INPUT_DONE = CheckState.Checked;
											}
										}

										// Maps a checking detail id to the job it was inhibited
										// from; it builds up across all rows and is looked up
										// below with the row's PCS id.
										var dicoInhibited = new System.Collections.Generic.Dictionary<int, int>();
										foreach (Feedback.View_Feedback_Man.View_Feedback_Man_Row rowFBM in _feedbackView)
										{
											// Only modified rows with a positive quantity and
											// existing checking details are adjusted.
											if (rowFBM.State != DataRowState.Unchanged && rowFBM.INPUT_QTY.ToInt32() > 0
													&& Feedback.CheckingProductionDetail_Factory.GetById(rowFBM.PCS_ID.ToInt32()).Count > 0)
											{
												var cpj = Feedback.CheckingProductionJob_Factory.GetActiveByPcsId(rowFBM.PCS_ID.ToInt32());
												foreach (var chj in cpj)
												{
													// Loads each active job's productions and details so
													// that IsActive and the detail lookups below see
													// current data.
													chj.CheckingProductionTable = Feedback.CheckingProduction_Factory.GetByJobId(chj.CHJ_ID.ToInt32());
													chj.SetCheckingProductionDetailTable(Feedback.CheckingProductionDetail_Factory.GetByJobId(chj.CHJ_ID.ToInt32()), Context.Company.Parameters.GestionGuid);
												}
												// The active job count drops by one when any job has
												// a blank CONOTE.
												var numberOfCHJ = cpj.Where(chj => chj.IsActive()).Count();
												if (cpj.Any(_ => String.IsNullOrWhiteSpace(((Feedback.CheckingProductionJob_Row)_).CHJ_CONOTE)))
													numberOfCHJ--;
												int alreadyProducedQty = 0;
												// The logged-in employee's quantity is summed over
												// jobs with a blank CONOTE, using the first detail
												// of that employee in each.
												if (numberOfCHJ > 0)
													foreach (var cedDet in cpj.Where(_ => String.IsNullOrWhiteSpace(((Feedback.CheckingProductionJob_Row)_).CHJ_CONOTE)).Select(_ => _.GetCheckingProductionDetailTable()))
													{
														Feedback.CheckingProductionDetail_Row cedDetRow = cedDet.FirstOrDefault(ced => ced.EMP_ID.ToInt32() == Context.EmpId);
														if (cedDetRow != null)
															alreadyProducedQty += cedDetRow.CHD_QTY.ToInt32();
													}

												// The input is capped to what remains; for example
												// remaining 10, already 4 and input 8 give 12 > 10,
												// so the input becomes 6.
												if (numberOfCHJ > 0 && rowFBM.INPUT_QTY.ToInt32() + alreadyProducedQty > rowFBM.REMAINING_QTY.ToInt32() && rowFBM.CHECKING_QTY.ToInt32() <= rowFBM.REMAINING_QTY.ToInt32())
													rowFBM.INPUT_QTY = rowFBM.REMAINING_QTY.ToInt32() - alreadyProducedQty;

												if (rowFBM.INPUT_QTY.ToInt32() > 0)
												{
													// Jobs with a CONOTE and no active user are
													// deactivated, and their times are copied into the
													// row.
													foreach (var chj in cpj.Where(_ => !String.IsNullOrWhiteSpace(((Feedback.CheckingProductionJob_Row)_).CHJ_CONOTE)))
													{
														if (!chj.ExistActifUser())
														{
															Feedback.CheckingProductionJob_Factory.DesactivateJob(cpj, chj);

															chj.CheckingProductionTable = Feedback.CheckingProduction_Factory.GetByJobId(chj.CHJ_ID.ToInt32());
															if (chj.CheckingProductionTable.Count >= 1)
															{
																var cedDetails = chj.GetCheckingProductionDetailTable();
																foreach (var d in cedDetails.Select(ced => ced.CHD_ID.ToInt32()))
																{
																	// Each detail id of the deactivated job is mapped to
																	// that job's id.
																	dicoInhibited[d] = chj.CHJ_ID.ToInt32();
																}

																var newPMDTable = Feedback.ProcessingMonitorManDetail_Factory.GetEmptyTable();
																// Each production is cut into work (P) and break (B)
																// segments; for example 8:00–12:00 with breaks
																// 9:00–9:15 and 10:00–10:30 gives P 8:00–9:00, B, P
																// 9:15–10:00, B, P 10:30–12:00.
																foreach (Feedback.CheckingProduction_Row cedRow in chj.CheckingProductionTable)
																{
																	Feedback.CheckingProductionBreak_Table checkingBreaks = Feedback.CheckingProductionBreak_Factory.GetByProductionId(cedRow.CHP_ID.ToInt32());

																	Feedback.ProcessingMonitorManDetail_Row newRow = new Feedback.ProcessingMonitorManDetail_Row(newPMDTable.GetTable());
																	newRow.SetDefaultValue();
																	newRow.EMP_ID = cedRow.EMP_ID.ToInt32();
																	newRow.PMP_TYP = ProcessingCheckingProductionType.P.ToString();
																	newRow.PMP_DAT_STA = cedRow.CHP_DAT_DEB.ToDateTime(true);
																	if (checkingBreaks.Count > 0)
																		newRow.PMP_DAT_END = checkingBreaks.First().CHB_DAT_DEB.ToDateTime(true);
																	else
																		newRow.PMP_DAT_END = cedRow.CHP_DAT_FIN.ToDateTime(true);
																	// Durations are stored in seconds.
																	newRow.PMP_DUR = (newRow.PMP_DAT_END.ToDateTime(true) - newRow.PMP_DAT_STA.ToDateTime(true)).TotalSeconds;
																	newPMDTable.Add(newRow);

																	int i = 1;

																	foreach (Feedback.CheckingProductionBreak_Row cpbRow in checkingBreaks)
																	{
																		Feedback.ProcessingMonitorManDetail_Row newCedRow = new Feedback.ProcessingMonitorManDetail_Row(newPMDTable.GetTable());
																		newCedRow.SetDefaultValue();
																		newCedRow.EMP_ID = cedRow.EMP_ID.ToInt32();
																		newCedRow.PMP_TYP = ProcessingCheckingProductionType.B.ToString();
																		newCedRow.PMP_DAT_STA = cpbRow.CHB_DAT_DEB.ToDateTime(true);
																		newCedRow.PMP_DAT_END = cpbRow.CHB_DAT_FIN.ToDateTime(true);
																		newCedRow.PMP_DUR = (cpbRow.CHB_DAT_FIN.ToDateTime(true) - cpbRow.CHB_DAT_DEB.ToDateTime(true)).TotalSeconds;
																		newCedRow.FBR_ID = cpbRow.FBR_ID;
																		newPMDTable.Add(newCedRow);

																		// A work segment follows a break only when the break
																		// does not end at the production's end.
																		if (newCedRow.PMP_DAT_END.ToDateTime(true) != cedRow.CHP_DAT_FIN.ToDateTime(true))
																		{
																			newRow = new Feedback.ProcessingMonitorManDetail_Row(newPMDTable.GetTable());
																			newRow.SetDefaultValue();
																			newRow.EMP_ID = cedRow.EMP_ID.ToInt32();
																			newRow.PMP_TYP = ProcessingCheckingProductionType.P.ToString();
																			newRow.PMP_DAT_STA = newCedRow.PMP_DAT_END.ToDateTime(true);
																			newRow.PMP_DAT_END = cedRow.CHP_DAT_FIN.ToDateTime(true);
																			// The segment runs to the next break's start, or to
																			// the production's end after the last break.
																			if (i < checkingBreaks.Count)
																			{
																				newRow.PMP_DAT_END = checkingBreaks[i].CHB_DAT_DEB.ToDateTime(true);
																			}

																			newRow.PMP_DUR = (newRow.PMP_DAT_END.ToDateTime(true) - newRow.PMP_DAT_STA.ToDateTime(true)).TotalSeconds;
																			newPMDTable.Add(newRow);
																		}

																		i++;
																	}
																}
																// With several deactivated jobs, the last one's
																// table replaces the earlier ones on this row.
																rowFBM.ProcessingMonitorManDetailTable = newPMDTable;
															}
														}
													}

													if (dicoInhibited.Keys.Count() > 0)
														if (dicoInhibited.ContainsKey(rowFBM.PCS_ID.ToInt32()))
															rowFBM.CHJ_ID = dicoInhibited[rowFBM.PCS_ID.ToInt32()];
												}
											}
										}
									}
								}
							}
					#endregion

					if (DefaultWsRow != null)
					{
						// Info updates and printing are skipped on the operations API tab.
						if (this.Form.tsModeChoser.SelectedTab != Form.tiOpsApi)
						{
							#region Update CheckingProductionInfos
							SP_DataTable partQuoteSalePackTable = null;
							// Holds the CHP_ID values already used, and is searched with each
							// row's PCS id to skip rows already handled.
							List<int> bradavanCHJ_ID = new List<int>();
							foreach (Feedback.View_Feedback_Man.View_Feedback_Man_Row row in _feedbackView)
							{
								if (row.Feedbacking)
								{
									if (bradavanCHJ_ID.IndexOf(row.PCS_ID.ToInt32()) < 0)
									{
										row.INPUT_WS = DefaultWsRow.WS_ID;
										// Rows tied to a checking job take their cost, supplier
										// and description from that job.
										if (row.CHJ_ID.ToInt32(0) > 0)
										{
											row.INPUT_CST = row.CHJ_TRA;
											row.INPUT_SUPPLIER = row.CHJ_SUPPLIER;
											row.INPUT_DES = row.CHJ_DES;
										}

										int lastBreakId = -1;
										if (row.PART_PCE_ID.ToInt32() > 0 && row["CHD_TIM"].ToInt32() > 0)
										{
											// The pack table is loaded once, for all distinct PDE
											// ids of the view, and only when a row needs it.
											if (partQuoteSalePackTable == null)
												partQuoteSalePackTable = Production_Entity_Factory.PeRatWithQtyAff(_feedbackView.Select(c => c.PDE_ID.ToInt32()).Distinct().ToList());

											DataRow[] chdRow = partQuoteSalePackTable.Select("P7PDE_PPDM_ID = " + row.PDE_ID.ToInt32());
											if (chdRow.Length > 0)
											{
												// The block to share out is the input quantity times
												// the pack quantity; for example 3 × 4 gives 12.
												int tempInputBlock = row.INPUT_QTY.ToInt32() * chdRow[0]["P7PDE_PACKQTTY_VAL"].ToInt32();

												// Unticked rows with time are filtered by a PCS_ID
												// equal to this row's WS_ID.
												foreach (DataRow ferRow in _feedbackView.SelectDataRows("INPUT_DONE = 0 AND CHP_TIM > 0 AND PCS_ID = " + row.WS_ID.ToString()))
												{
													if (lastBreakId == -1)
													{
														lastBreakId = ferRow["CHP_ID"].ToInt32();
													}

													bradavanCHJ_ID.Add(ferRow["CHP_ID"].ToInt32());

													// Each row uses at most its own CHP_TIM; for example
													// 12 against 5 then 7 uses 5, then 7, reaches 0 and
													// stops.
													if (tempInputBlock >= ferRow["CHP_TIM"].ToInt32())
													{
														ferRow["CHP_USE_TIM"] = ferRow["CHP_TIM"].ToInt32();
													}
													else
													{
														ferRow["CHP_USE_TIM"] = tempInputBlock;
													}

													// INPUT_TIM drops by one for each row consumed.
													row.INPUT_TIM = row.INPUT_TIM.ToDouble() - 1;
													// The full CHP_TIM is subtracted even when the block
													// was smaller, so the remainder can go negative; for
													// example 12 against 5 then 10 leaves -3.
													tempInputBlock = tempInputBlock - ferRow["CHP_TIM"].ToInt32();
													if (tempInputBlock == 0)
														break;
												}

												row["CHD_USE_TIM"] = tempInputBlock;

												// An exact zero means the whole block was cast; the
												// row of the first consumed checking then gets this
												// row's time plus one.
												if (tempInputBlock == 0 && lastBreakId != -1)
												{
													//si toutes les checkings ont été faites toute ferraillage est dans un casting
													Feedback.View_Feedback_Man.View_Feedback_Man_Row newCastingRow = _feedbackView.SelectFirst("CHJ_ID = " + lastBreakId.ToString());
													if (newCastingRow != null)
													{
														newCastingRow.INPUT_TIM = row.INPUT_TIM.ToDouble() + 1;
													}
													else
													{
														// Not finding that row stops the whole method with
														// an exception, before any save.
														throw new Exception("castingRow not found, strange !!!: ");
													}
												}
											}
										}
									}
								}

								//If partail mode is active, add to feedback table all partialProductionRow, cast them then deactivateProduction
								if (row.PartialProductionJobId > 0)
								{
									// Runs for every row, feedbacking or not; the partial time is
									// added to the input time and the partial job is then
									// deactivated.
									row.CHJ_ID = row.PartialProductionJobId;
									//Need to get cumulated time
									double cumulatedTime = row.INPUT_TIM.ToDouble();
									cumulatedTime += Feedback.CheckingProductionJob_Factory.GetPartiallyProducedTime(row.PartialProductionJobId);
									row.INPUT_TIM = cumulatedTime;
									Feedback.CheckingProductionJob_Factory.DesactivateJob(row.PartialProductionJobId);
								}
							}

							#endregion

							if (_cncManager != null)
							{
								// The CNC print condition differs from the run condition above: it
								// prints when remain labels are managed even if part labels are
								// too.
								if (!_cncManager.PartLabelsmanagement || _cncManager.RemainLabelsmanagement)
								{
									if (resultList != null)
									{
										try
										{
											_cncManager.PrintLabels(resultList);
										}
										catch (Exception ex)
										{
											// A print failure is shown to the user and the save
											// still goes on.
											ElnoRa.MessageBox.Show(ex);
										}
									}
								}
							}
							else if (_labelsManager != null)
							{
								// The labels manager prints only when no CNC manager exists.
								if (_labelsManager.LabelsManagement && resultList != null)
								{
									_labelsManager.PrintLabels(new LabelResultList(resultList));
								}
							}
						}

						// The bars tab saves nothing here.
						if (this.Form.tsModeChoser.SelectedTab != Form.tiBars)
						{
							if (Form.tsModeChoser.SelectedTab != Form.tiOpsApi)
							{
								if (this.DefaultWsRow != null)
								{
									if (this.Form.cbEmployee.Visible)
									{
										// The save date comes from the date field, or today; the
										// time comes from the time field, or the current time
										// without seconds; HandleSaveAll stamps the chosen
										// employee's rows with this same date.
										DateTime DateSave = DateTime.Now.Date;

										// The date field is read only when it has a value;
										// otherwise today is kept.
										if (Form.dateInput.ValueObject != null)
										{
											DateSave = Form.dateInput.Value.Date;
										}

										DateTime DateToSave = DateSave;
										if (Form.dtiTime.ValueObject != null)
										{
											DateToSave = DateToSave.Add(Form.dtiTime.Value.TimeOfDay);
											HandleSaveAll();
										}
										else
										{
											DateToSave = DateToSave.Add(Extension.GetWithoutSeconds(DateTime.Now).TimeOfDay);
											HandleSaveAll();
										}
									}
									else
									{
										// Only the path without an employee combo also updates the
										// actual consumption.
										HandleSaveAll();
										UpdateActualConso();
									}
								}
							}
						}
					}

					#endregion

					// The local setting chooses between logging out and staying on a refreshed
					// task list; both paths enable the two buttons again.
					if (ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.LogoutAfterFeedback)
					{
						this.Form.btnlogOut.Enabled = true;
						this.Form.btnChangeWorkstation.Enabled = true;

						LogOut();
					}
					else
					{
						// Filters are reset and the task list is bound again so that the saved
						// rows are shown with their new state.
						ResetFilters(true, false);
						BindTaskList();
						this.Form.btnlogOut.Enabled = true;
						this.Form.btnChangeWorkstation.Enabled = true;
					}
				}
			}
		}
		#endregion
	}
}
