/*
 * Updates and production-checks the selected orders. RunMefUpdate sorts the Fabjob rows into three
 * id lists by their flags: a nesting list, a second update list and a production-check list. It
 * then runs an UpdateMef job and a CheckProductionMef job, and reloads the orders. While the
 * update job runs, OnUpdateVerifGrp and OnDataExport are attached to its events. The first reports
 * group checks to the form on the UI thread; the second updates workstations before a save and
 * runs link imports after one. LoadReferenceTables caches lookup tables in fields that persist
 * across calls. The other handlers refresh views, cancel the last query, toggle panels and open
 * bar or plate nesting forms for the current order.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsHoleParamset;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Plm.MefBuilder;
using Jalvavel.Forms.Plm.Nesting.MefManualChecking;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Nesting;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;
using LinkHelper = Jalvavel.Forms.Data.Link.LinkHelper;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting
{
	public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
	{
		private void RunMefUpdate(List<Fabjob_Row> bradavanFabjob, bool restart = true)
		{
			// Suspends progressMonitorManager for the whole update. The finally block releases it on every path,
			// including errors and the early exits taken through flag.
			if (this.progressMonitorManager != null)
			{
				this.progressMonitorManager.Suspend = true;
			}
			bool flag = false;
			try
			{
				// Ids of rows with MEF_CHK_PROD above zero, which get the production check. The
				// continue below only skips this list, so a row can also land in the two update
				// lists.
				List<int> list = new List<int>();
				List<int> bradavanMefUsi = new List<int>();
				List<int> list2 = new List<int>();
				UpdateMef updateMef = null;
				foreach (Fabjob_Row row in bradavanFabjob)
				{
					if (row.NES_CTRL.ToInt32(0) == 1)
					{
						bradavanMefUsi.Add(row.MEF_ID.ToInt32(0));
					}
					if (row.MEF_USI.ToInt32(0) == 1)
					{
						list2.Add(row.MEF_ID.ToInt32(0));
					}
					if (row.MEF_CHK_PROD.ToInt32(0) <= 0)
					{
						continue;
					}
					list.Add(row.MEF_ID.ToInt32(0));
				}
				// The update job is built only when a row asks for nesting or for the second
				// update. A nesting list whose details lack a profile group shows an error, sets
				// flag and skips everything else, including the final reload.
				if (bradavanMefUsi.Count > 0 || list2.Count > 0)
				{
					if (bradavanMefUsi.Count > 0 && Fabdet_Factory.FabdetWithoutGrpProfil(bradavanMefUsi))
					{
						MessageBox.Show(Traduction.TradWord(1302), Traduction.TradWord(1840), SP_Message_Image.Error);
						flag = true;
					}
					if (!flag)
					{
						updateMef = new UpdateMef();
						if (bradavanMefUsi.Count > 0)
						{
							updateMef.BradavanMefNesting = bradavanMefUsi;
						}
						if (list2.Count > 0)
						{
							updateMef.BradavanMefUsi = list2;
						}
					}
				}
				if (updateMef != null)
				{
					aaci();
					updateMef.UsiStandard = isRefreshing;
					updateMef.UsiTraitement = isSelecting;
					updateMef.UsiFinition = isEditing;
					updateMef.UsiAssemblage = selectedIndex;
					// Only tables still null are fetched, so later updates reuse the tables loaded
					// by the first one.
					LoadReferenceTables();
					updateMef.ProfileTable = filterProfileTable;
					updateMef.MaterialTable = materialTable;
					updateMef.TreatmentTable = treatmentTable;
					updateMef.WsTable = wsTable;
					updateMef.WsParamTable = wsParamTable;
					updateMef.WsCutParamSetTable = wsCutParamsetTable;
					// The manual check applies only when the parameter is on and a nesting list
					// exists.
					if (Param.MefManualChecking && updateMef.BradavanMefNesting != null)
					{
						using (FormMefManualCheckingManager formMefManualCheckingManager = new FormMefManualCheckingManager(updateMef, bradavanFabjob))
						{
							formMefManualCheckingManager.Load();
							// If IsCanceled is already set after Load, the dialog is not shown and
							// the update runs with its lists unchanged.
							if (!formMefManualCheckingManager.IsCanceled && formMefManualCheckingManager.ShowDialog() == DialogResult.Cancel)
							{
								// Cancelling the dialog clears both lists and sets flag. This
								// skips the reconciliation, the production check and the final
								// reload.
								updateMef.BradavanMefNesting = null;
								updateMef.BradavanMefUsi = null;
								flag = true;
							}
							if (!formMefManualCheckingManager.IsCanceled && !flag)
							{
								// Rejected changes are read only when the dialog was shown and not
								// cancelled.
								updateMef.RejectedChangeList = formMefManualCheckingManager.GetRejectedModifications();
							}
						}
					}
					// The handlers are attached only around this run and detached right after it.
					updateMef.UpdateVerifGrp += OnUpdateVerifGrp;
					updateMef.DataExport += OnDataExport;
					using (FormProcess obj = new FormProcess(updateMef))
					{
						obj.RunWorkerAsync();
					}
					updateMef.UpdateVerifGrp -= OnUpdateVerifGrp;
					updateMef.DataExport -= OnDataExport;
					// Reloads the orders first, so fabjobTable reflects the result of the update. An id
					// still found is added to the check list once. If it was already listed and
					// ended in error, it is dropped. An id no longer found is dropped.
					if (updateMef.BradavanMefNesting != null && ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
					{
						aadh(bradavanFabjob, disableTables: false);
						IEnumerator<int> enumerator = updateMef.BradavanMefNesting.GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								int current = enumerator.Current;
								if (fabjobTable.FindPrimaryKey(current) != null)
								{
									// Example: if list is [5] and the nesting list is [5, 7] with
									// both still found, 7 is added. 5 stays unless it is in
									// BradavanMefError, so the result is [5, 7] or [7].
									if (list.IndexOf(current) < 0)
									{
										list.Add(current);
									}
									else if (updateMef.BradavanMefError.IndexOf(current) >= 0)
									{
										list.Remove(current);
									}
								}
								else if (list.IndexOf(current) >= 0)
								{
									list.Remove(current);
								}
							}
						}
						finally
						{
							enumerator.Dispose();
						}
					}
				}
				if (!flag && list.Count > 0)
				{
					// CanRedo follows restart, which is true on the first call and false on the
					// recursive call below.
					CheckProductionMef checkProductionMef = new CheckProductionMef
					{
						CanRedo = restart,
						BradavanMef = list,
						SaveMode = true
					};
					using (FormProcess obj2 = new FormProcess(checkProductionMef))
					{
						obj2.LogEnabled = true;
						try
						{
							obj2.RunWorkerAsync();
						}
						catch (Exception exception)
						{
							// An error in the check is shown here, and NeedRedo is still read
							// afterwards.
							MessageBox.Show(exception);
						}
					}
					if (checkProductionMef.NeedRedo)
					{
						// Runs the whole update again with restart false. The nested call
						// therefore builds its check with CanRedo false.
						RunMefUpdate(bradavanFabjob, restart: false);
					}
				}
			}
			catch (Exception ex2)
			{
				MessageBox.Show(ex2);
			}
			finally
			{
				if (this.progressMonitorManager != null)
				{
					this.progressMonitorManager.Suspend = false;
				}
				// A flagged run skips this reload, leaving the tables as they were.
				if (!flag)
				{
					aadh(bradavanFabjob, disableTables: true);
				}
			}
		}

		/// <summary>
		/// Raised from the worker thread, so all UI work is marshalled through multiThreading. btnSaveMef.Tag
		/// keeps the event args for the save button. btnSaveRefresh's IsMarq is turned off and then
		/// back on so the marquee restarts. DoEvents lets the UI repaint while the worker waits.
		/// </summary>
		private void OnUpdateVerifGrp(object sender, UpdateMefVerifGrpEventArgs e)
		{
			multiThreading.InvokeMethod(delegate
			{
				base.Form.btnSaveRefresh.IsMarq = false;
				base.Form.btnSaveMef.Tag = e;
				string str = TradGrp(multiThreading, aapd(e.Groupable));
				aaph(e.Mef, e.Fab, e.Variante, BindingHelper.GetTraduction(e.ErreurMef, e.ErreurMefDico), e.F1, str);
				base.Form.btnSaveRefresh.Visible = true;
				base.Form.btnSaveRefresh.IsMarq = true;
				Application.DoEvents();
			});
		}

		/// <summary>
		/// BeforeSave selects the phase: workstation updates happen before the save, and link
		/// imports after it.
		/// </summary>
		private void OnDataExport(object sender, DataExportEventArgs e)
		{
			if (!e.BeforeSave)
			{
				// A link id of zero or less means there is no export link, so nothing is imported.
				if (e.LnkIdExport <= 0)
				{
					return;
				}
				// The link row is loaded by id, and its first row seeds one import manager that
				// serves both imports below.
				LinkImportManager linkImportManager = new LinkImportManager(Link_Factory.GetById(e.LnkIdExport).GetFirst());
				if (e.OptimizeCuttingViewTable != null)
				{
					NestDorrevikExportImportParameters nestDorrevikExportImportParameters = new NestDorrevikExportImportParameters(new MultiThreading(base.Form), e.OptimizeCuttingViewTable, e.LnkIdExport, e.ProfileTable, e.MaterialTable, e.TreatmentTable)
					{
						PlateOffCutTable = e.PlateOffcutTable
					};
					linkImportManager.RunImport(nestDorrevikExportImportParameters, null, LinkHelper.GetFormImportInitializer(), ElnoRa.Link.DllFile.GetDllFileInitializer());
				}
				if (e.NestingTableDelete != null)
				{
					NestDorrevikExportImportParameters nestDorrevikExportImportParameters2 = new NestDorrevikExportImportParameters(new MultiThreading(base.Form), e.NestingTableDelete)
					{
						DeletedMefIdStaList = idPairs ?? (idPairs = new List<Tuple<int, int>>())
					};
					linkImportManager.RunImport(nestDorrevikExportImportParameters2, null, LinkHelper.GetFormImportInitializer(), ElnoRa.Link.DllFile.GetDllFileInitializer());
				}
				return;
			}
			// Needs the ProductionManager module, the MefRemovedUpdateWorkstation parameter and at
			// least one deleted nesting row.
			if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager) && Param.MefRemovedUpdateWorkstation && e.NestingTableDelete != null && e.NestingTableDelete.Count > 0)
			{
				List<int> list = new List<int>();
				List<int> list2 = new List<int>();
				// Order ids are kept distinct, and each row adds its nesting id. Example: rows
				// (MEF 3, NES 10) and (MEF 3, NES 11) give [3] and [10, 11].
				foreach (Nesting_Row item in (IEnumerable<Nesting_Row>)e.NestingTableDelete)
				{
					if (list.IndexOf(item.MEF_ID.ToInt32(0)) < 0)
					{
						list.Add(item.MEF_ID.ToInt32(0));
					}
					list2.Add(item.NES_ID.ToInt32(0));
				}
				new MefWsUpdater(list, list2).Update();
			}
		}

		private void LoadReferenceTables()
		{
			if (filterProfileTable == null)
			{
				filterProfileTable = Profile_Factory.GetAll();
			}
			if (materialTable == null)
			{
				materialTable = Material_Factory.GetAll();
			}
			if (treatmentTable == null)
			{
				treatmentTable = Treatment_Factory.GetAll();
			}
			if (wsTable == null)
			{
				// Workstations and their parameters are limited to the current company and the
				// Cutting nesting type. Hole parameter sets are limited to the company only.
				wsTable = Ws_Factory.GetWsByCpyIDForType(CurrentCompany.ID, ValvoNia.Base.Enums.NestingType.Cutting);
			}
			if (wsCutParamsetTable == null)
			{
				wsCutParamsetTable = WsCutParamset_Factory.GetAll();
			}
			if (wsHoleParamsetTable == null)
			{
				wsHoleParamsetTable = WsHoleParamset_Factory.GetByCpyId(CurrentCompany.ID);
			}
			if (wsParamTable == null)
			{
				wsParamTable = WSPARAM_Factory.GetByCompanyAndNestingType(CurrentCompany.ID, ValvoNia.Base.Enums.NestingType.Cutting);
			}
		}

		private void RefreshIfSaved(object sender, EventArgs e)
		{
			// The view is refreshed only when the save button is disabled.
			if (!base.Form.tsBtnSave.Enabled)
			{
				SelectLevelNav(true, null);
			}
		}

		private void CancelLastSelectCommand(object sender, EventArgs e)
		{
			// Cancels the last select command on the shared PlmMain connection, if one exists.
			if (NormeLin.ConnexionManager.PlmMain.LastSelectCommand != null)
			{
				NormeLin.ConnexionManager.PlmMain.LastSelectCommand.Cancel();
			}
		}

		private void ShowPreview_Click(object sender, EventArgs e)
		{
			SetPreviewVisibility(base.Form.btnShowPreview.Checked);
		}

		private void ShowTree_Click(object sender, EventArgs e)
		{
			SetToolVisibility(base.Form.btnShowTree.Checked);
		}

		private void CreateBookNesting(object sender, EventArgs e)
		{
			// Nesting opens only when ForceUserToSave returns true. Bar nesting uses barFunction,
			// and the laser handler uses plateFunction with the Plate type.
			if (ForceUserToSave())
			{
				OpenNestingCreation(sender, barFunction, ValvoNia.Base.Enums.NestingType.Bar);
			}
		}

		private void CreateLaserNesting(object sender, EventArgs e)
		{
			if (ForceUserToSave())
			{
				OpenNestingCreation(sender, plateFunction, ValvoNia.Base.Enums.NestingType.Plate);
			}
		}

		private void OpenNestingCreation(object sender, Function function, ValvoNia.Base.Enums.NestingType nestingType)
		{
			if (currentFabjob != null)
			{
				// The id is kept so that a change of current order during fabjob_OpenClick can be
				// detected.
				int num = currentFabjob.MEF_ID.ToInt32(0);
				if (function != null && function.bCreation)
				{
					// A locked order shows a warning and opens nothing.
					if (currentFabjob.IsLock())
					{
						MessageBox.Show(Traduction.TradWord(310351), "", SP_Message_Image.Warning);
						return;
					}
					fabjob_OpenClick(sender, currentFabjob, true, false);
					// A warning is shown if fabjob_OpenClick cleared the current order or switched
					// it to another id.
					if (currentFabjob == null || num != currentFabjob.MEF_ID.ToInt32(0))
					{
						MessageBox.Show(Traduction.TradWord(310719), "", SP_Message_Image.Warning);
					}
					else if (currentFabjob != null && currentFabjob.PCE_CHK.ToInt32(0) != 2)
					{
						if (currentFabjob.MEF_CHECK.ToInt32(0) != 1)
						{
							// Example: MEF_PCS of 4 makes onlyLinked true, so the last argument
							// passed to the query is false.
							bool onlyLinked = currentFabjob.MEF_PCS.ToInt32(0) > 0;
							Nestdet_Table nestDetTableForNesting = Nestdet_Factory.GetNestDetTableForNesting(Convert.ToInt32(currentFabjob.MEF_ID), ValvoNia.Base.Enums.NestingType.Cutting, nestingType, -1, true, !onlyLinked);
							// An empty nesting detail table shows a warning and opens no form.
							if (nestDetTableForNesting.Count <= 0)
							{
								MessageBox.Show(Traduction.TradWord(310684), "", SP_Message_Image.Warning);
								return;
							}
							// The function carries the order id, name and detail table to the
							// child form. It is cleared after the send so the shared function
							// object keeps no order data.
							function.Parameter = new object[3] { currentFabjob.MEF_ID, currentFabjob.MEF_NAM, nestDetTableForNesting };

							aaco();
							childForm = SendRibbonDroitManager(function);
							if (childForm != null)
							{
								// The disposing handler restores saving and the view when the
								// nesting form closes.
								childForm.SpDisposing += OnNestingFormDisposing;
							}
							function.Parameter = null;
						}
					}
					else if (currentFabjob != null)
					{
						MessageBox.Show(Traduction.TradWord(310133), Traduction.TradWord(310149), SP_Message_Image.Error);
					}
				}
			}
		}

		/// <summary>
		/// Saving is allowed again and views are refreshed when the nesting form closes. The
		/// handler unsubscribes itself, and childForm is released.
		/// </summary>
		private void OnNestingFormDisposing(object sender, EventArgs e)
		{
			aadb(allowSaving: true);
			// The view is refreshed when the closing form is a FormMefBuilderManager or the
			// selected tab is not btnLevelMef.
			if (sender is FormMefBuilderManager || base.Form.spTabStrip1.SelectedTab != base.Form.btnLevelMef)
			{
				SelectLevelNav(true, null);
			}
			if (!form.icHorizontal.Enabled)
			{
				form.icHorizontal.Enabled = true;
			}
			childForm.SpDisposing -= OnNestingFormDisposing;
			childForm = null;
		}
	}
}
