/*
 * Handles the part grid and several actions of the send-to-production screen, all working on
 * fields shared across the partial class. Selection changes turn the selected grid rows into a
 * list of production entities and pass control to wwb, while the tooltip, cell formatting and
 * optional-column routines only change how the grid looks. The export-link handler and
 * RunProductionMefCheck both rebuild nestDetViewTable and refresh the progress monitor and
 * workflow tree afterwards, and both can raise needReinitTtsTime. The button handlers log the
 * click, then run a nesting, cutting or report function only when ForceUserToSave returns false.
 */
using Jalvavel.Solrozo.Base.Helpers;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using NormeLin.Base.Link;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.ProcessingTtsTime;
using NormeLin.Plm.Production;
using Jalvavel.Edition;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Production
{
	public sealed partial class FormSendToProductionManager : FormWorkflowBaseManager<FormSendToProduction>
	{
		private void dgvPart_SelectionChanged(object sender, EventArgs e)
		{
			// Skips while the grid is still loading or when the updatingFromLayout flag is set, so a selection
			// change fired by rebinding does not rebuild the part list.
			if (!base.Form.dgvPart.IsProcessing && !updatingFromLayout)
			{
				// selectedProductionEntities is rebuilt from scratch on every selection change; a selected row whose
				// children have no matching production entity adds nothing.
				selectedProductionEntities.Clear();
				// Each selected grid row is walked with an explicit enumerator, and the finally
				// blocks dispose it the same way a foreach loop would.
				IEnumerator enumerator = base.Form.dgvPart.SelectedRow.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						// Rows bound to anything other than a NestDetViewRow give null here and
						// are skipped, as are rows that have no child rows.
						NestDetViewRow nestDetViewRow = ((DataGridViewRow)enumerator.Current).DataBoundItem as NestDetViewRow;
						if ((object)nestDetViewRow != null && nestDetViewRow.ChildRows != null)
						{
							IEnumerator enumerator2 = nestDetViewRow.ChildRows.GetEnumerator();
							try
							{
								while (enumerator2.MoveNext())
								{
									Nestdet_Row nestdet_Row = (Nestdet_Row)enumerator2.Current;
									// Each child row is looked up as a Part entity by its NED_ID
									// converted with ToInt32(0), so only parts already present in
									// ProductionEntityTable contribute.
									Production_Entity_Row productionEntityRow = processProductionManager.ProcessProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Part, nestdet_Row.NED_ID.ToInt32(0));
									if ((object)productionEntityRow != null)
									{
										selectedProductionEntities.Add(productionEntityRow.ProductionEntity);
									}
								}
							}
							finally
							{
								if (enumerator2 is IDisposable)
								{
									(enumerator2 as IDisposable).Dispose();
								}
							}
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						(enumerator as IDisposable).Dispose();
					}
				}
				// Runs even when nothing matched, so an empty selection still refreshes through
				// wwb with an empty selectedProductionEntities.
				wwb();
			}
		}

		private void dgvPart_BeforeSuperTooltipShow(object sender, ICellSupperToolTip e)
		{
			// Problem text is only shown while Param.PartChecking is on; otherwise the tooltip is
			// left as it is.
			if (!Param.PartChecking)
			{
				return;
			}
			try
			{
				// True only when the owning column is an SP_ImageColumn named cheTags; any other
				// column type gives null from the cast, which differs from cheTags and skips the
				// block.
				if (!((e.Provider.DataGridViewCell.OwningColumn as SP_ImageColumn)?.Name != "cheTags"))
				{
					DevComponents.DotNetBar.SuperTooltipInfo superTooltip = (e.Provider.DataGridViewCell.OwningColumn as SP_ImageColumn).SuperTooltip.GetSuperTooltip(e.Provider);
					if (superTooltip != null)
					{
						// The busy cursor is set and DoEvents pumps messages so the cursor appears
						// before GetProblemText runs.
						base.Form.Cursor = Cursors.AppStarting;
						Application.DoEvents();
						NestDetViewRow nestDetViewRow = e.Provider.DataGridViewCell.OwningRow.DataBoundItem as NestDetViewRow;
						superTooltip.BodyText = nestDetViewRow.GetProblemText();
						if (!string.IsNullOrWhiteSpace(superTooltip.BodyText))
						{
							// Non-empty text forces a width of 320 with height 0, and the
							// assignment is skipped when the width already matches.
							if (superTooltip.CustomSize.Width != 320)
							{
								superTooltip.CustomSize = new Size(320, 0);
							}
						}
						else
						{
							// With no problem text the body image is cleared too, so the tooltip
							// carries neither text nor picture.
							superTooltip.BodyImage = null;
						}
					}
				}
			}
			catch
			{
			}
			finally
			{
				// Any exception in the block is swallowed, and the cursor is reset here whether or
				// not the tooltip was filled.
				base.Form.Cursor = null;
				Application.DoEvents();
			}
		}

		private void dgvPart_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			int integratedColumnIndex = base.Form.dgvPart.Columns["cheIntegrated"].Index;
			int paintingColumnIndex = base.Form.dgvPart.Columns["parPaintingDetails"].Index;
			// Only four columns are handled: cheAccount and cheIntegrated both read from
			// cheIntegrated, while taskPaintingId and parPaintingDetails both read from
			// parPaintingDetails.
			if (e.ColumnIndex != base.Form.dgvPart.Columns["cheAccount"].Index && e.ColumnIndex != base.Form.dgvPart.Columns["taskPaintingId"].Index && e.ColumnIndex != integratedColumnIndex && e.ColumnIndex != paintingColumnIndex)
			{
				return;
			}
			int sourceColumnIndex = -1;
			if (e.ColumnIndex == integratedColumnIndex || e.ColumnIndex == base.Form.dgvPart.Columns["cheAccount"].Index)
			{
				sourceColumnIndex = integratedColumnIndex;
			}
			else if (e.ColumnIndex == paintingColumnIndex || e.ColumnIndex == base.Form.dgvPart.Columns["taskPaintingId"].Index)
			{
				sourceColumnIndex = paintingColumnIndex;
			}
			if (sourceColumnIndex != -1)
			{
				object value = base.Form.dgvPart.Rows[e.RowIndex].Cells[sourceColumnIndex].Value;
				// A cell counts as filled only when its value is a non-empty string; a non-string
				// value gives null from the as cast and counts as empty.
				bool hasValue = (value != null && !string.IsNullOrEmpty(value as string));
				// The target column is the source column name with any Pro_Set_ text removed;
				// cheIntegrated contains no such text, so the target is cheIntegrated itself.
				string text = base.Form.dgvPart.Columns[sourceColumnIndex].Name.Replace("Pro_Set_", "");
				if (!string.IsNullOrEmpty(text))
				{
					int columnIndex = base.Form.dgvPart.Columns[text].Index;
					if (columnIndex >= 0 && columnIndex < base.Form.dgvPart.Columns.Count)
					{
						DataGridViewCell dataGridViewCell = base.Form.dgvPart.Rows[e.RowIndex].Cells[columnIndex];
						if (dataGridViewCell != null)
						{
							FontStyle fontStyle = (!hasValue) ? FontStyle.Regular : FontStyle.Bold;
							// A new Font is built only when the style differs, which avoids
							// allocating a font on every formatting event; a filled source makes
							// the target bold and an empty one regular.
							if (dataGridViewCell.Style.Font == null || dataGridViewCell.Style.Font.Style != fontStyle)
							{
								dataGridViewCell.Style.Font = new Font(e.CellStyle.Font, fontStyle);
							}
						}
					}
				}
			}
		}

		private void UpdateOptionalColumnsVisibility()
		{
			// Each value starts true, meaning the column is empty in every row so far, and becomes
			// false at the first row holding a non-empty value.
			Dictionary<string, bool> dictionary = new Dictionary<string, bool>
			{
				{
					"Bellalin_PaintUpperLevel",
					true
				},
				{
					"Bellalin_FlybarNest",
					true
				}
			};
			IEnumerator enumerator = ((IEnumerable)base.Form.dgvPart.Rows).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					DataGridViewRow dataGridViewRow = (DataGridViewRow)enumerator.Current;
					if (!dataGridViewRow.IsNewRow)
					{
						// Keys are copied to a list first because writing dictionary[current]
						// while enumerating Keys directly would throw InvalidOperationException.
						using (List<string>.Enumerator enumerator2 = dictionary.Keys.ToList().GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								string current = enumerator2.Current;
								// A column already known to hold data is not checked again in
								// later rows.
								if (!dictionary[current])
								{
									continue;
								}
								if (dataGridViewRow.Cells[current] != null)
								{
									object value = dataGridViewRow.Cells[current].Value;
									if (value != null && !string.IsNullOrEmpty(value.ToString()))
									{
										dictionary[current] = false;
									}
								}
							}
						}
					}
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					(enumerator as IDisposable).Dispose();
				}
			}
			// Columns empty in every row are hidden and the others shown, and a key with no
			// matching grid column is ignored; with no rows at all, both columns are hidden.
			foreach (KeyValuePair<string, bool> item in dictionary)
			{
				if (item.Value)
				{
					if (base.Form.dgvPart.Columns.Contains(item.Key))
					{
						base.Form.dgvPart.Columns[item.Key].Visible = false;
					}
				}
				else if (base.Form.dgvPart.Columns.Contains(item.Key))
				{
					base.Form.dgvPart.Columns[item.Key].Visible = true;
				}
			}
		}

		private void OnExportLinkRun(object sender, RunLinkEventArgs e)
		{
			try
			{
				ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "HandleLinkExport CALL", "", "");
				// nestDetViewTable is emptied before the export and rebuilt by Build(false) once
				// the export has run.
				nestDetViewTable.ClearElements();
				FabJobSimulationExportParameters fabJobSimulationExportParameters = new FabJobSimulationExportParameters();
				fabJobSimulationExportParameters.SourcePPM = processProductionManager;
				fabJobSimulationExportParameters.NestBarTable = nestBarTable;
				fabJobSimulationExportParameters.NestItemTable = nestItemTable;
				fabJobSimulationExportParameters.NestDetViewTable = nestDetViewTable;
				fabJobSimulationExportParameters.FabJobPiTable = fabjobPiTable;
				// Any earlier timing table is taken out of SpDatabase before a fresh one is
				// fetched with GetByPcsID(-1), so only one is registered at a time; the new one is
				// then tied to ProcessingTable through AddDependency.
				if (processingTtsTimeTable != null && SpDatabase.Contains(processingTtsTimeTable))
				{
					SpDatabase.Remove(processingTtsTimeTable);
				}
				processingTtsTimeTable = ProcessingTtsTime_Factory.GetByPcsID(-1);
				SpDatabase.Add(processingTtsTimeTable);
				SpDatabase.AddDependency(processingTtsTimeTable, new string[] { "" }, processProductionManager.ProcessProductionData.ProcessingTable, new string[] { "" }, "");
				fabJobSimulationExportParameters.PttTable = processingTtsTimeTable;
				// The export runs with the first link returned for e.LinkId and receives every
				// table gathered in the parameters object.
				new LinkManager(Link_Factory.GetById(e.LinkId, null).GetFirst()).RunExport(fabJobSimulationExportParameters);
				// If the export wrote any timing rows, needReinitTtsTime marks the timing data as needing a
				// reinitialisation.
				needReinitTtsTime = needReinitTtsTime || processingTtsTimeTable.Count > 0;
				nestDetViewTable.Build(false);
				workstationViewTable.UpdateProgressMonitor();
				// After the export, the production entities, the workflow tree, the production
				// tree and both imbrication trees are refreshed from ProcessProductionData.
				RefreshProductionEntities(sender);
				base.Form.tvProductionWorkflow.ResetBinding();
				base.Form.processProductionTreeView.RefreshData();
				base.Form.tvBundle.RefreshImbrication(processProductionManager.ProcessProductionData.BundleTable, processProductionManager.ProcessProductionData.OptimizeCuttingViewTable);
				base.Form.tvOptimizeCutting.RefreshImbrication(processProductionManager.ProcessProductionData.BundleTable, processProductionManager.ProcessProductionData.OptimizeCuttingViewTable);
			}
			catch (Exception ex)
			{
				// Any failure is shown in a message box, and the remaining refresh steps are then
				// skipped.
				ElnoRa.Data.MessageBox.Show(ex);
			}
		}

		private void RunProductionMefCheck(BackGroundWorkerForm backGroundWorkerForm = null)
		{
			// Binding is suspended so the grid does not react while the check runs; both the
			// failure path and the normal path resume it.
			base.Form.bsNestdetViewTable.SuspendBinding();
			CheckProductionMef checkProductionMef = new CheckProductionMef();
			// The check covers only currentMefId, with filtering turned off.
			checkProductionMef.BradavanMef = new List<int>
			{
				currentMefId
			};
			checkProductionMef.ProcessProductionManager = processProductionManager;
			checkProductionMef.AllowFilter = false;
			try
			{
				checkProductionMef.Run();
			}
			catch
			{
				// Binding is resumed before rethrowing so a failed check does not leave the
				// binding suspended, and the exception still reaches the caller.
				base.Form.bsNestdetViewTable.ResumeBinding();
				throw;
			}
			// needReinitTtsTime is only raised here, never cleared, so a true value set by an earlier export
			// survives the check.
			if (!needReinitTtsTime)
			{
				needReinitTtsTime = checkProductionMef.NeedReinitTTSTime;
			}
			// The rebuild and the progress monitor update happen while binding is still suspended;
			// wwb and UpdatePartError run only after it resumes.
			nestDetViewTable.Build(false);
			workstationViewTable.UpdateProgressMonitor();
			base.Form.bsNestdetViewTable.ResumeBinding();
			wwb();
			nestDetViewTable.UpdatePartError();
			base.Form.tvProductionWorkflow.ResetBinding();
		}

		private void btnLinearNesting_Click(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(base.Form.btnLinearNesting);
			try
			{
				// Nesting proceeds only for a positive currentMefId and when ForceUserToSave
				// returns false; linear and plate nesting both go through ExecuteLinearNesting and
				// differ only in function and NestingType.
				if (currentMefId > 0 && !base.ForceUserToSave())
				{
					ExecuteLinearNesting(linearNestingFunction, NestingType.Linear);
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void btnPlateNesting_Click(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(base.Form.btnPlateNesting);
			try
			{
				if (currentMefId > 0 && !base.ForceUserToSave())
				{
					ExecuteLinearNesting(plateNestingFunction, NestingType.Plate);
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void btn3DCutting_Click(object sender, EventArgs e)
		{
			// 3D cutting only runs when cutting3DFunction is set and the detected Actcut version equals 1000;
			// otherwise the click is ignored, not even logged.
			if (cutting3DFunction == null || (int)ActcutManager.DetectedVersion != 1000)
			{
				return;
			}
			ValvoNia.UI.Log.WriteLogClickButton(base.Form.btn3DCutting);
			try
			{
				// After the version gate, the same currentMefId and ForceUserToSave checks apply
				// before ExecuteFabricFunction runs.
				if (currentMefId > 0 && !base.ForceUserToSave())
				{
					ExecuteFabricFunction(cutting3DFunction);
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}

		private void btnEdition_Click(object sender, EventArgs e)
		{
			ValvoNia.UI.Log.WriteLogClickButton(base.Form.btnEdition);
			try
			{
				// Unlike the nesting buttons, the report opens without checking currentMefId.
				if (!base.ForceUserToSave())
				{
					// A Function aimed at FormReportManager carries a single ReportContext as its
					// parameter, and wwq is called before the function is passed to
					// SendRibbonDroitManager.
					Function function = new Function();
					function.TypeFunction = typeof(FormReportManager);
					ReportContext reportContext = new ReportContext();
					reportContext.ReportModule = ReportModule.ModuleFailure;
					reportContext.UserId = CurrentUser.ID;
					// The NumDoss report parameter carries currentMefId as an integer.
					reportContext.AddParam("NumDoss", "Numéros de dossier", ReportParamType.Integer).Value = currentMefId;
					// For an MEF_NAM of "A12" the pattern becomes dem-FAB-A12, with the string
					// argument inserted as it stands.
					reportContext.FilePattern = string.Format("dem-{0}-{1:00000}", "FAB", fabjobRow.MEF_NAM.ToString());
					function.Parameter = new object[1]
					{
						reportContext
					};
					function.bModification = true;
					wwq();
					base.SendRibbonDroitManager(function);
				}
			}
			catch (Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			}
		}
	}
}
