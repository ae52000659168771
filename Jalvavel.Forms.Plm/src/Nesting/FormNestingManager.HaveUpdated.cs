/*
 * Decides whether a nesting's pending edits need saving and whether detail nesting quantities were
 * changed, by reading row states and field changes in nestBarTable and the optimize-cutting view
 * tables. It also moves hidden dock panels into a full-screen manager that is created on demand
 * and dropped once it holds no panels. It runs a CAM build, then an optional export, on a
 * background worker and relays progress to backgroundWorkerForm2. It loads or resumes the progress
 * trees when their panels show, registers bundle dependencies before a delete, and asks the user
 * about workstation assignments.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Core = ValvoNia;

namespace Jalvavel.Forms.Plm.Nesting 
{

	public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting 
	{
		/// <summary>
		/// Returns true when the pending changes need saving. NestDorrevikTable is examined after
		/// NestBarTable and the result comes from the rows below or from
		/// HaveDelete.
		/// </summary>
		private bool HaveUpdated()
		{
			//Vérification sur la modification du niveau opti
			System.Data.DataTable nestBarDataTable = optimizeCuttingViewTable.NestBarTable.GetChanges(true);
			if (nestBarDataTable != null && nestBarDataTable.Rows?.Count > 0)
			{
				foreach (System.Data.DataRow dataRow in nestBarDataTable.Rows)
				{
                    var nestBarRow = dataRow.ToSpRow<NormeLin.Plm.NestBar.NestBar_Row>();
                    // The Modified checks run in a fixed order. A BAR_CHK change always needs
                    // saving. For PosCofrage only PRG_END_DATE counts and every other field is
                    // skipped. Rows with a positive PLATE_ID are skipped. After that, WS_ID or
                    // USER_END_DATE changes count, and last the nest result is compared.
                    switch (dataRow.RowState)
					{

						case System.Data.DataRowState.Modified:
                            if (nestBarRow.IsFieldUpdate(nameof(nestBarRow.BAR_CHK)))
                            {
								return true;
                            }
                            else if (nestingType == Core.Base.Enums.NestingType.PosCofrage)
							{
								if (nestBarRow.IsFieldUpdate("PRG_END_DATE"))
									return true;
								continue;
							}
							else if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(dataRow["PLATE_ID"], 0) > 0)
							{
								continue;
							}
							else if (nestBarRow.IsFieldUpdate(nameof(nestBarRow.WS_ID)))
							{
								return true;
							}
							else if (nestBarRow.IsFieldUpdate(nameof(nestBarRow.USER_END_DATE)))
                            {
                                return true;
                            }
							// Both versions of the stored nest result are deserialized. If both
							// come back null, the null-conditional comparisons are equal and no
							// save is reported. With the same FileDateUTC but Version 2 against 3,
							// the method returns true.
							var newPlateResult = NormeLin.Plm.PlateNesting.PlateResult.Deserialize(dataRow["LAST_NEST_RESULT_EX", DataRowVersion.Current].ToString());
							var oldPlateResult = NormeLin.Plm.PlateNesting.PlateResult.Deserialize(dataRow["LAST_NEST_RESULT_EX", DataRowVersion.Original].ToString());
							if (!(newPlateResult?.FileDateUTC == oldPlateResult?.FileDateUTC &&
								  oldPlateResult?.Version == newPlateResult?.Version))
							{
								return true;
							}
							// break here and continue above have the same effect: the loop moves
							// on to the next changed row.
							break;
						// Any added or deleted bar row needs saving, whatever its fields hold.
						case System.Data.DataRowState.Added:
						case System.Data.DataRowState.Deleted:
							return true;
						default:
							break;
					}
				}
			}

			System.Data.DataTable nestDorrevikDataTable = optimizeCuttingViewTable.NestDorrevikTable.GetChanges(true);

			if (nestDorrevikDataTable != null)
			{
				foreach (System.Data.DataRow dataRow in nestDorrevikDataTable.Rows)
				{
					if (dataRow.RowState == System.Data.DataRowState.Modified)
					{
						var neststkRow = dataRow.ToSpRow<NormeLin.Plm.Neststk.Neststk_Row>();
						// Only stock rows already used by the nesting (NST_USED_QTY above zero)
						// count, and then only a change to FLG_HIDE.
						if (neststkRow.NST_USED_QTY.ToInt32(0) > 0)
						{
							if (neststkRow.IsFieldUpdate(nameof(neststkRow.FLG_HIDE)))
							{
								return true;
							}
						}
					}
				}
			}


			// Reached only when no changed row forced a save. Deletions are then checked on
			// nestBarTable directly.
			return HaveDelete();
		}

		private bool HaveDelete()
		{
			// The empty filter and sort select every row in the Deleted state, so one deleted bar
			// is enough to return true.
			return nestBarTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted).Length > 0;
        }

		private bool NotTotallyNested()
		{
			// Only detail nestings are checked. Any other nesting type reports false.
			if (nestingRow.NES_TYP.ToInt32(0) == (short)ValvoNia.Base.Enums.NestingType.Dtl)
			{
				bool flag = false;
				System.Data.DataRow[] array = nestBarTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.ModifiedCurrent);
				for (int i = 0; i < array.Length; i++)
				{
					// The loop stops at the first modified row whose NST_MAX_QTY changed, so one
					// such row is enough.
					if ((array[i].ToSpRow<NormeLin.Plm.NestBar.NestBar_Row>()).IsFieldUpdate(nameof(NormeLin.Plm.NestBar.NestBar_Row.NST_MAX_QTY)))
					{
						flag = true;
						break;
					}
				}
				return flag;
			}
			return false;
		}


		private void OnDockPanelCadPreviewEnter(object sender, EventArgs e)
		{
			if (sender != null && sender is ElnoRa.DockPanel)
			{
				ElnoRa.DockPanel dockPanel = (ElnoRa.DockPanel)sender;
				// The full-screen manager is built and shown on the first Enter. It is reused
				// until Leave clears it.
				if (fullScreenManager == null)
				{
					fullScreenManager = new FormFullScreenManager(Form);
					fullScreenManager.Load();
					fullScreenManager.Show();
				}
				// Only a panel that is no longer visible is handed to the full-screen manager. The
				// preview button stays disabled while the preview panel is out, and Leave enables
				// it again.
				if (dockPanel != null && !dockPanel.Visible)
				{
					if (dockPanel.DockItem.Name == previewControlDockPanel.DockItem.Name)
					{
						//On attend la fermeture du dockPanel
						Form.btnShowPreview.Enabled = false;
					}
					fullScreenManager.AddDockPanel(dockPanel, flag9);
				}
			}
		}

		private void OnDockPanelCadPreviewLeave(object sender, EventArgs e)
		{
			if (sender != null && sender is ElnoRa.DockPanel)
			{
				ElnoRa.DockPanel dockPanel = (ElnoRa.DockPanel)sender;
				if (dockPanel != null)
				{
					if (dockPanel.Visible)
					{
						if (dockPanel.DockItem.Name == previewControlDockPanel.DockItem.Name)
						{
							//On attend la fermeture du dockPanel
							Form.btnShowPreview.Enabled = true;
							Form.btnShowPreview.Checked = true;
						}
					}
				}
				// The dock item is selected on every Leave, whether or not the panel is visible.
				dockPanel.DockItem.Selected = true;

				if (fullScreenManager != null)
				{
					// With no panels left the manager is dropped, so the next Enter creates and
					// shows a new one.
					if (fullScreenManager.NbDockPanels == 0)
						fullScreenManager = null;
				}
			}
		}

		private void Exporter_DoWork(object sender, DoWorkEventArgs e)
		{
			// The builder's progress events are forwarded only while Build runs. The handler is
			// detached as soon as Build returns.
			NormeLin.Plm.CamBuild.CamBuilderNesting camBuilderNesting = new NormeLin.Plm.CamBuild.CamBuilderNesting(nestingRow.NES_ID.ToInt32(0), 0);
			camBuilderNesting.ProgressChanged += ExporterProgressChanged;
			camBuilderNesting.Build(false, false);
			camBuilderNesting.ProgressChanged -= ExporterProgressChanged;
			// Export runs after the build, and only when the worker was started with an
			// ExportSelectManager as its argument.
			if (e.Argument is Jalvavel.Forms.Data.Plm.ExportSelectManager exportSelectManager)
			{
				exportSelectManager.ExportList(new Jalvavel.Forms.Data.Link.ExportThreadingManager(backgroundWorkerForm2));
			}
		}

		private void ExporterProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Progress is relayed only while the worker backgroundWorkerForm2 is set.
			if (backgroundWorkerForm2 != null)
			{
				// Called during DoWork, so progress is passed through the worker's own
				// ReportProgress.
				backgroundWorkerForm2.ReportProgress(e.ProgressPercentage, e.UserState);
			}
		}


		private void OnShowNotNestedFlatPlate(object sender, EventArgs e)
		{
			ApplyNotTotallyNestedFilter();
		}


		private void NestingProgressStateDockPanel_EeaderClick(object sender, EventArgs e)
		{
			if (((Control)sender).Visible)
			{
				if (tvNestingProgress != null)
				{
					// The first time the panel shows, the tree is loaded. Later showings only
					// resume a tree that was suspended.
					if (!tvNestingProgress.IsLoaded())
					{
						tvNestingProgress.LoadTree(nestdetTable, optimizeCuttingViewTable);
					}
					else if (tvNestingProgress.IsSuspended())
					{
						tvNestingProgress.ResumeTree(nestdetTable, optimizeCuttingViewTable);
					}
				}
			}
		}

		private void nestingProgressStateDockPanel_VisibleChanged()
		{
			// Unlike the header click, this never loads the tree. It only resumes one that is
			// already suspended.
			if (nestingProgressStateDockPanel.DockItem.Control != null && nestingProgressStateDockPanel.DockItem.Control.Visible)
			{
				if (tvNestingProgress != null)
				{
					if (tvNestingProgress.IsSuspended())
					{
						tvNestingProgress.ResumeTree(nestdetTable, optimizeCuttingViewTable);
					}
				}
			}
		}

		private void NestingProgressStockStateDockPanel_VisibleChanged()
		{
			if (nestingProgressStockStateDockPanel != null)
			{
				if (nestingProgressStockStateDockPanel.DockItem.Control != null && nestingProgressStockStateDockPanel.DockItem.Control.Visible)
				{
					if (tvNestingProgressStock != null)
					{
						if (tvNestingProgressStock.IsSuspended())
						{
							// The stock tree also takes stockViewTable, which the plain progress
							// tree does not use.
							tvNestingProgressStock.ResumeTree(nestdetTable, stockViewTable, optimizeCuttingViewTable);
						}
					}
				}
			}
		}



		private List<int> GetLotUnity()
		{
			List<int> result = null;
			if (paintingTable != null)
			{
				result = paintingTable.GetLotUnit();
			}
			else
			{
				// Without a painting table an empty list is returned instead of null.
				result = new List<int>();
			}

			return result;
		}

		private void OnBeforeDelete()
		{
			SpDatabase.Insert(bundleTable, nestingTable);
			SpDatabase.AddDependency(bundleTable, new string[1] { "NES_ID" }, nestingTable, new string[1] { "NES_ID" }, "NestingForBundle");
			SpDatabase.AddDependency(nestBarTable, new string[1] { "BUNDLE_ID" }, bundleTable, new string[1] { "BUNDLE_ID" }, "BundleForNestBar");

		}

		private bool  CheckForWorkstationAffectation()
		{
			bool result = false;
			if (nestBarTable != null && nestBarTable.Count > 0)
			{
				// The candidates are unchecked bars assigned to a workstation. The HashSet keeps
				// each workstation once: bars with WS_ID 4, 4 and 7 lead to queries for 4 and 7
				// only.
				var nestBarWithWsId = nestBarTable.Where(nestBar => nestBar.WS_ID.ToInt32(0) > 0 && nestBar.BAR_CHK.ToEnumType<ValvoNia.Base.Enums.NestBarCheckState>() == ValvoNia.Base.Enums.NestBarCheckState.UnChecked);
				var wsIdList = new System.Collections.Generic.HashSet<int>(nestBarWithWsId.Select(nestBar => nestBar.WS_ID.ToInt32(0)));
				foreach (int wsId in wsIdList)
				{
					// Finding one workstation with a UNITEPSDIFF parameter is enough to stop the
					// search.
					if (wsParamTable.SelectFirst(string.Format("WS_ID = {0} AND CATEGORY = 'UNITEPSDIFF'", wsId)) != null)
					{
						result = true;
						break;
					}
				}
				if(result)
                {
					// Any answer other than No clears the result, so the method returns true only
					// when the user answers No.
					if(ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Osez la création de votre sous-ensemble ?"), ValvoNia.Base.Traduction.TradWord("Aucune affectation à un poste détectée!"), ValvoNia.Base.Enums.SP_Message_Image.Question, System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.No)
                    {
						result = false;
                    }
                }
			}
            return result;
        }
	

	}
}
