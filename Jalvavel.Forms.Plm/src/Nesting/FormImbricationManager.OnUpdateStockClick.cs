/*
 * Handlers for the nesting manager's toolbar buttons, filter selectors and priorities dialog, all
 * working on the MEF grid (dgvMef), the currently loaded fabjob and tables held by the manager.
 * The stock update collects MEF ids that pass status and NES_CTRL checks, covers them with a
 * "Fabjob" lock, and feeds them with the manager's tables into UpdateStockNesting. The lock is
 * released in a finally block whether the update succeeds, is skipped or throws. The filter and
 * refresh handlers reload the view through SelectLevelNav, with a flag that says whether a refresh
 * is needed. The declare handlers change row statuses in memory, and the terminated path also
 * queues a delete-handling command on SpDatabase.dbcExecAfterLastTable.
 */
using SpDatabaseEnums = NormeLin.Base.Enums;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa.Data.Alridex;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using ValvoNia.Single;
using ValvoNia.Cad;
using ValvoNia.UI.Cad;
using ValvoNia.Services.Cad;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Enums;
using NormeLin.Base.Location;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Plm;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsHoleParamset;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using ZalneBex;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using DevComponents.DotNetBar.Keyboard;
using Jalvavel.Hmi;
using System.Threading;
using ZalneBex.Enums;
using NormeLin.Plm.Drawing;
using Jalvavel.Processes.Base;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using System.Linq;
using ElnoRa.Data.Alridex.Plan;
using DevComponents.DotNetBar.SuperGrid;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
	{
		#region Methodes Private
		private void OnUpdateStockClick(object sender, EventArgs e)
		{
			// If the save check fails, the handler returns before any lock is taken or any status
			// is read.
			if (!base.ForceUserToSave())
			{
				return;
			}

			// canUpdate starts true, so when the DrawingStatus /
			// UpdateNestingStatusByDrawingStatus pair does not apply, the status comparison is
			// skipped and only NES_CTRL can block a row.
			bool canUpdate = true;
			// Any row with NES_CTRL at 1 sets this flag, and one warning is shown after collection
			// even if other rows were still queued for the update.
			bool nestingControlled = false;
			// Declared outside the try so that the finally block can release whatever lock was
			// obtained.
			NormeLin.Base.Lock.LockRequete lockRequest = null;
			try
			{
				// Receives only ids that passed every check and are covered by a granted lock. An
				// empty list means no stock update and no grid reload.
				List<int> mefIds = new List<int>();
				// On the MEF tab the grid selection is used. On any other tab the single
				// currentFabjob is used instead.
				if (base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelMef)
				{
					if (base.Form.dgvMef.SelectedRow.Count > 0)
					{
						if (base.Form.dgvMef.SelectedRow.Count == 1)
						{
							Fabjob_Row selectedMef = base.Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row;
							// With one selected row, statuses 10, 20 and 70 are refused and every
							// other value goes on. For example, 30 passes and 70 stops here.
							if (selectedMef != null
								&& ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)selectedMef.MEF_STA), 0) != 10
								&& ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)selectedMef.MEF_STA), 0) != 20
								&& ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)selectedMef.MEF_STA), 0) != 70)
							{
								int mefId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)selectedMef.MEF_ID), 0);
								if (ValvoNia.Base.Param.DrawingStatus && !ValvoNia.Base.Param.UpdateNestingStatusByDrawingStatus)
								{
									// In the single-row case, a minimum status of 40 or more is
									// enough on its own. Otherwise it must reach the maximum of
									// the other MEFs. For example, min 30 with max 20 passes, but
									// min 30 with max 35 fails.
									int minStatus = (int)NormeLin.Plm.Nesting.Nesting_Factory.GetMinStatusForMefId(mefId);
									canUpdate = minStatus >= 40 || minStatus >= (int)NormeLin.Plm.Fabdet.Fabdet_Factory.GetMaxNesStaOtherMef(mefId);
								}

								// NES_CTRL at 1 vetoes the row even after the status check has
								// passed.
								if (canUpdate && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)selectedMef.NES_CTRL), 0) == 1)
								{
									nestingControlled = true;
									canUpdate = false;
								}

								if (canUpdate)
								{
									// The id is added only if the lock is granted. If it is
									// refused, mefIds stays empty and the handler ends without a
									// message.
									lockRequest = new NormeLin.Base.Lock.LockRequete("Fabjob", NormeLin.Plm.Fabjob.Fabjob_Factory.GetLockRequestFabjob(new List<int>() { mefId }), ((Control)base.Form).Name);
									if (lockRequest.Add(true))
									{
										mefIds.Add(mefId);
									}
								}
							}
						}
						else
						{
							// With several rows, only MEF_STA up to 50 is considered. canUpdate is
							// reset for each row, so a refused row does not block the rows after
							// it.
							for (int i = 0; i < base.Form.dgvMef.SelectedRow.Count; i++)
							{
								canUpdate = true;
								Fabjob_Row mef = base.Form.dgvMef.SelectedRow[i].DataBoundItem as Fabjob_Row;
								if (mef != null && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)mef.MEF_STA), 0) <= 50)
								{
									int mefId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)mef.MEF_ID), 0);
									if (ValvoNia.Base.Param.DrawingStatus && !ValvoNia.Base.Param.UpdateNestingStatusByDrawingStatus)
									{
										// Unlike the single-row branch, there is no ">= 40"
										// shortcut here. The minimum status must reach the other
										// MEFs' maximum.
										canUpdate = (int)NormeLin.Plm.Nesting.Nesting_Factory.GetMinStatusForMefId(mefId) >= (int)NormeLin.Plm.Fabdet.Fabdet_Factory.GetMaxNesStaOtherMef(mefId);
									}

									if (canUpdate && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)mef.NES_CTRL), 0) == 1)
									{
										nestingControlled = true;
										canUpdate = false;
									}

									if (canUpdate)
									{
										mefIds.Add(mefId);
									}
								}
							}

							// A single lock covers every collected id. If it is refused, the whole
							// list is cleared, so either all the rows are processed or none are.
							lockRequest = new NormeLin.Base.Lock.LockRequete("Fabjob", NormeLin.Plm.Fabjob.Fabjob_Factory.GetLockRequestFabjob(mefIds), ((Control)base.Form).Name);
							if (!lockRequest.Add(true))
							{
								mefIds.Clear();
							}
						}
					}
				}
				else if (currentFabjob != null
					&& ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)currentFabjob.MEF_CHECK), 0) == 1
					&& ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)currentFabjob.MEF_STA), 0) < 60)
				{
					// This branch requires MEF_CHECK at 1 and MEF_STA below 60. It then applies
					// the same status, NES_CTRL and lock sequence as the single-row grid case.
					int mefId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)currentFabjob.MEF_ID), 0);
					if (ValvoNia.Base.Param.DrawingStatus && !ValvoNia.Base.Param.UpdateNestingStatusByDrawingStatus)
					{
						canUpdate = (int)NormeLin.Plm.Nesting.Nesting_Factory.GetMinStatusForMefId(mefId) >= (int)NormeLin.Plm.Fabdet.Fabdet_Factory.GetMaxNesStaOtherMef(mefId);
					}

					if (canUpdate && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)currentFabjob.NES_CTRL), 0) == 1)
					{
						nestingControlled = true;
						canUpdate = false;
					}

					if (canUpdate)
					{
						lockRequest = new NormeLin.Base.Lock.LockRequete("Fabjob", NormeLin.Plm.Fabjob.Fabjob_Factory.GetLockRequestFabjob(new List<int>() { mefId }), ((Control)base.Form).Name);
						if (lockRequest.Add(true))
						{
							mefIds.Add(mefId);
						}
					}
				}

				// The warning is raised after collection, so it appears alongside an update of the
				// remaining ids when some passed.
				if (nestingControlled)
				{
					ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Optimisation possible uniquement si la CM+ est à 0."), "", ValvoNia.Base.Enums.SP_Message_Image.Warning);
				}

				if (mefIds.Count > 0)
				{
					// All tables and the id list are assigned before Start, which runs the update
					// with DeleteNotUsed set.
					UpdateStockNesting updateStock = new UpdateStockNesting(stockLinkCount);
					zwx();
					updateStock.ProfileTable = filterProfileTable;
					updateStock.MaterialTable = materialTable;
					updateStock.TreatmentTable = treatmentTable;
					updateStock.ProfileBizLengthTable = aaaj();
					updateStock.PlateBizLenTable = aaak();
					updateStock.BradavanMef = mefIds;
					updateStock.WsTable = wsTable;
					updateStock.WsParamTable = wsParamTable;
					updateStock.WsCutParamSetTable = wsCutParamsetTable;
					updateStock.WsHoleParamSetTable = wsHoleParamsetTable;
					updateStock.StorageTable = storageTable;
					updateStock.LocationTable = locationTable;
					updateStock.DeleteNotUsed = true;
					updateStock.Start();
					// The grid is reloaded without a forced refresh, and only when the stock view
					// and the MEF tab are both active.
					if (base.Form.btnStock.Checked && base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelMef)
					{
						SelectLevelNav(false, null);
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is shown to the user, and the finally block still releases the
				// lock.
				ElnoRa.MessageBox.Show(ex);
				return;
			}
			finally
			{
				// IsSet limits the release to a lock that was actually granted, whether the path
				// ended normally, early or by an exception.
				if (lockRequest != null && lockRequest.IsSet)
				{
					lockRequest.Delete();
				}
			}
		}

		private void OnRefreshClick(object sender, EventArgs e)
		{
			// Passes true so that the level reloads unconditionally, unlike the filter handlers,
			// which pass a computed flag.
			SelectLevelNav(true, null);
		}

		private void OnMefPrioritiesClick(object sender, EventArgs e)
		{
			FormMefPrioritiesManager prioritiesManager = new FormMefPrioritiesManager();
			((ObjectManager<FormMefPriorities>)prioritiesManager).Load();

			// The update handler is attached only while the dialog is open. aaae runs only when
			// the dialog returns OK.
			prioritiesManager.MefPrioritiesUpdate += new MefPrioritiesUpdateEventHandler(OnMefPrioritiesUpdate);
			if (prioritiesManager.ShowDialog() == DialogResult.OK)
			{
				aaae();
			}

			// The handler is detached before the manager is disposed, so later priority events no
			// longer reach this form.
			prioritiesManager.MefPrioritiesUpdate -= new MefPrioritiesUpdateEventHandler(OnMefPrioritiesUpdate);
			((ObjectManager<FormMefPriorities>)prioritiesManager).Dispose();
		}

		private void OnMefPrioritiesUpdate(object sender, MefPrioritiesUpdateEventArgs e)
		{
			List<Fabjob_Row> updatedMefs = new List<Fabjob_Row>();
			foreach (int mefId in e.BradavanMefUpdate)
			{
				Fabjob_Row mef = fabjobTable.FindPrimaryKey(mefId);
				// Ids not found in fabjobTable, or rows without MEF_CHECK at 1, are ignored. If none
				// remain, zwu is not called.
				if (mef != null && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)mef.MEF_CHECK), 0) == 1)
				{
					updatedMefs.Add(mef);
				}

			}

			if (updatedMefs.Count > 0)
			{
				// The filtered rows are passed on with the flag set to true.
				RunMefUpdate(updatedMefs, true);
			}
		}

		/// <summary>
		/// Affiche ou non les archives des nestings
		/// </summary>
		private void OnMefStateFilterChanged(object sender, EventArgs e)
		{
			bool refresh = false;

			if (mefExplorer != null)
			{
				// The archive filter is copied and a refresh requested only when the selected
				// value differs from the explorer's current one.
				if (mefExplorer.MefArchiveStateFilter != base.Form.mefStateFilterSelector.Value)
				{
					mefExplorer.MefArchiveStateFilter = base.Form.mefStateFilterSelector.Value;
					refresh = true;
				}
			}

			SelectLevelNav(refresh, null);
		}

		private void OnFabjobStateFilterChanged(object sender, EventArgs e)
		{
			bool refresh = false;

			if (mefExplorer != null)
			{
				MefStatusFilter[] statusFilter = base.Form.fabjobStateFilterSelector.GetSelectedValues();
				// Using != on arrays compares references, not contents, so the outcome depends on
				// which array instance GetSelectedValues returns.
				if (mefExplorer.FabjobStatusFilter != statusFilter)
				{
					mefExplorer.FabjobStatusFilter = statusFilter;
					refresh = true;
				}
			}

			SelectLevelNav(refresh, null);
		}

		private void OnDeclareTerminatedClick(object sender, EventArgs e)
		{
			// The handler acts only when the Save button is disabled and the declare button is
			// both visible and enabled.
			if (base.Form.tsBtnSave.Enabled == false && base.Form.btnDeclareTerminated.Visible == true && base.Form.btnDeclareTerminated.Enabled == true)
			{
				HashSet<DrawingStatus> validStatuses = new HashSet<DrawingStatus>();
				validStatuses.Add(DrawingStatus.Authorization);
				validStatuses.Add(DrawingStatus.Preparation);
				validStatuses.Add(DrawingStatus.PreparationOk);
				validStatuses.Add(DrawingStatus.Sent);
				List<Fabjob_Row> selectedMefs = new List<Fabjob_Row>();
				// Vérifie les status des lignes séléctionnées afin d'en determiner les valides ( Status À préparer, en préparation, Envoyé, A autoriser)
				for (int i = base.Form.dgvMef.SelectedRow.Count - 1; i >= 0; i--)
				{
					// The loop runs from the last selected row to the first, so selectedMefs holds
					// the rows in reverse selection order. Rows whose status is outside the four
					// allowed values are skipped.
					Fabjob_Row tmpMef = base.Form.dgvMef.SelectedRow[i].DataBoundItem as Fabjob_Row;
					if (tmpMef != null)
					{
						if (validStatuses.Contains(tmpMef.Status))
						{
							selectedMefs.Add(tmpMef);
						}
					}
				}

				if (selectedMefs.Count > 0)
				{
					// Cancelling the confirmation leaves every row untouched.
					if (ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Etes-vous certain de vouloir passer le ou les status de l'imbrication terminée ?\nToutes features non déclarées prêtes seront dénestées.\nToutes déclarations de pièces seront déclarées prêtes."), ValvoNia.Base.Traduction.TradWord("Avertissement"), ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.OK)
					{
						// Only the rows returned by aadk are marked finished and set to
						// archive-in-progress. The HashSet drops duplicate ids.
						List<Fabjob_Row> terminatedMefs = aadk(selectedMefs);
						HashSet<int> mefIds = new HashSet<int>();
						foreach (Fabjob_Row mef in terminatedMefs)
						{
							mef.Status = DrawingStatus.ApplicationFinished;
							mef.StatusArchive = MefArchiveStatus.InProgress;
							mefIds.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(((object)mef.MEF_ID), 0));
						}

						if (mefIds.Count > 0)
						{
							// The delete-handling command is queued, not executed here, and it is
							// added only when at least one id was collected.
							SpDatabase.dbcExecAfterLastTable.Add(NormeLin.Plm.Fabjob.Fabjob_Factory.GetCommandForDeleteHandling(mefIds));
						}

					}
				}
			}
		}

		private void OnDeclareArchivedClick(object sender, EventArgs e)
		{
			// The handler requires at least one selected row in addition to the same button-state
			// checks as the terminated path.
			if (base.Form.tsBtnSave.Enabled == false && base.Form.btnDeclareArchived.Visible == true && base.Form.btnDeclareArchived.Enabled == true && base.Form.dgvMef.SelectedRow.Count > 0)
			{
				if (ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Etes-vous certain de vouloir passer le ou les status de l'imbrication archivée ?") + Environment.NewLine + ValvoNia.Base.Traduction.TradWord("Vous ne pourrez plus dénester l'imbrication indéfiniement."), ValvoNia.Base.Traduction.TradWord("Avertissement"), ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					for (int i = base.Form.dgvMef.SelectedRow.Count - 1; i >= 0; i--)
					{
						Fabjob_Row tmpMef = base.Form.dgvMef.SelectedRow[i].DataBoundItem as Fabjob_Row;
						if (tmpMef != null)
						{
							// Rows already in Archive or in any status not listed keep their
							// values. The changes stay in memory, and nothing in this method saves
							// them.
							switch (tmpMef.Status)
							{
								case DrawingStatus.Authorization:
								case DrawingStatus.Preparation:
								case DrawingStatus.PreparationOk:
								case DrawingStatus.Sent:
								case DrawingStatus.ApplicationFinished:
									tmpMef.Status = DrawingStatus.Archive;
									tmpMef.StatusArchive = MefArchiveStatus.Archived;
									break;
							}
						}
					}
				}
			}
		}
		#endregion
	}
}
