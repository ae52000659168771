/*
 * Sets up the fabrication job grid's context menu each time it opens, and raises notifications
 * when the current MEF or LMF id changes. On open it first adds a debug-info entry for one user
 * case, then calls aacf. It then sets each action's visibility or enabled state from parameter
 * flags, licensed modules and the selected rows' MEF_STA or Status values. btnUnlock is hidden
 * early and shown again only by the status checks further down. The status-change submenu is
 * emptied when it closes.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Jalvavel.Logic;
using ZalneBex;
using System;
using System.Collections;
using System.Windows.Forms;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm.Nesting
{
	public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
	{
		/// <summary>
		/// Invokes the handler with empty EventArgs and does nothing when no handler is attached;
		/// RaiseCurrentLmfIdChanged below follows the same pattern.
		/// </summary>
		private void RaiseCurrentMefIdChanged()
		{
			if (currentMefIdChanged != null)
			{
				currentMefIdChanged(this, new EventArgs());
			}
		}

		private void RaiseCurrentLmfIdChanged()
		{
			if (currentLmfIdChanged != null)
			{
				currentLmfIdChanged(this, new EventArgs());
			}
		}

		private void cmMef_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			if (CurrentUser.IsUserSelbeRel)
			{
				if (Variables.ProtectUserNameIsSelbeRel() && base.Form.dgvMef.SelectedRow.Count == 1)
				{
					// The translated template receives the connection's database name followed by
					// the first selected row's MEF_ID seven times. This runs only for that user
					// type, with the protection check passing and exactly one row selected.
					string text = string.Format(ValvoNia.Base.Traduction.TradWord(24231), ConnexionManager.PlmMain.Connection.Database, (base.Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row).MEF_ID, (base.Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row).MEF_ID, (base.Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row).MEF_ID, (base.Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row).MEF_ID, (base.Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row).MEF_ID, (base.Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row).MEF_ID, (base.Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row).MEF_ID);
					SP_DataGridView.CreateOrUpdateDebugInfoButton(sender, text);
				}
			}
			aacf();
			// The ventilation error button needs part checking on, a current currentFabjob, and a PCE_CHK of
			// Warning; unknown values map to Unknown and hide it.
			base.Form.btnFabJobVentilationError.Visible = ((Param.PartChecking && currentFabjob != null && (PartCheckState)currentFabjob.PCE_CHK.ToEnumType(typeof(PartCheckState), PartCheckState.Null) == PartCheckState.Warning) ? true : false);
			// The analysis action stays visible whenever the production module is present, but is
			// enabled only while at least one row is selected.
			base.Form.btnFabjobAnalysis.Enabled = (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager) && base.Form.dgvMef.SelectedRow.Count > 0);
			base.Form.btnFabjobAnalysis.Visible = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager);
			((BaseItem)base.Form.btnUnlock).Visible = false;
			// A null currentFabjob makes the comparison false, hiding the button.
			base.Form.btnControlInfo.Visible = (currentFabjob?.MEF_CHK_PROD.ToInt32(0) > 0);
			((BaseItem)base.Form.btnMergeMef).Visible = (base.Form.dgvMef.SelectedRow.Count > 1 && linkRow == null);
			// Merging needs every selected job to share one MEF_STA that is not 20, 60 or 70. For
			// example, statuses 10 and 10 keep the button; 10 and 30 hide it, as does any row at
			// 20.
			if (((BaseItem)base.Form.btnMergeMef).Visible)
			{
				// -1 marks that no status has been seen yet; the first Fabjob_Row's MEF_STA then
				// becomes the reference.
				int num = -1;
				IEnumerator enumerator = base.Form.dgvMef.SelectedRow.GetEnumerator();
				while (enumerator.MoveNext())
				{
					Fabjob_Row fabjob_Row = ((DataGridViewRow)enumerator.Current).DataBoundItem as Fabjob_Row;
					// Rows whose bound item is not a Fabjob_Row are skipped and do not affect the
					// merge decision.
					if (fabjob_Row != null)
					{
						if (fabjob_Row.MEF_STA.ToInt32(0) == 20 || fabjob_Row.MEF_STA.ToInt32(0) == 70 || fabjob_Row.MEF_STA.ToInt32(0) == 60)
						{
							((BaseItem)base.Form.btnMergeMef).Visible = false;
							break;
						}
						if (num < 0)
						{
							num = fabjob_Row.MEF_STA.ToInt32(0);
						}
						if (fabjob_Row.MEF_STA.ToInt32(0) != num)
						{
							((BaseItem)base.Form.btnMergeMef).Visible = false;
							break;
						}
					}
				}
			}
			// With drawing status enabled, terminate and archive are replaced by the single
			// status-change action, and aaca is called.
			if (Param.DrawingStatus)
			{
				((BaseItem)base.Form.btnDeclareTerminated).Visible = false;
				((BaseItem)base.Form.btnDeclareArchived).Visible = false;
				((BaseItem)base.Form.btnStatusChange).Visible = true;
				((BaseItem)base.Form.btnStatusChange).Enabled = true;
				aaca();
			}
			else
			{
				((BaseItem)base.Form.btnStatusChange).Visible = false;
				((BaseItem)base.Form.btnStatusChange).Enabled = false;
				// With one row, terminate is offered for the ending, to-produce, partially
				// launched and partially deliverable statuses. Unlock is offered for Termine or
				// FabJob_New.
				if (base.Form.dgvMef.SelectedRow.Count == 1)
				{
					Fabjob_Row fabjob_Row2 = base.Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row;
					if (fabjob_Row2 != null)
					{
						((BaseItem)base.Form.btnDeclareTerminated).Visible = (fabjob_Row2.Status == DrawingStatus.FabJob_Ending || fabjob_Row2.Status == DrawingStatus.AProduire || fabjob_Row2.Status == DrawingStatus.FabJob_PartiallyLanched || fabjob_Row2.Status == DrawingStatus.FabJob_PartiallyDeliverable);
						if (fabjob_Row2.Status == DrawingStatus.Termine || fabjob_Row2.Status == DrawingStatus.FabJob_New)
						{
							((BaseItem)base.Form.btnUnlock).Visible = true;
						}
					}
					else
					{
						((BaseItem)base.Form.btnDeclareTerminated).Visible = false;
					}
				}
				else
				{
					((BaseItem)base.Form.btnDeclareTerminated).Visible = true;
					// This branch also covers an empty selection. Terminate is always shown here,
					// and unlock needs every selected row to be Termine or FabJob_New. With no
					// rows the loop never runs, so flag stays true and unlock is shown.
					bool flag = true;
					foreach (DataGridViewRow item in base.Form.dgvMef.SelectedRow)
					{
						Fabjob_Row fabjob_Row3 = item.DataBoundItem as Fabjob_Row;
						if (fabjob_Row3 == null || (fabjob_Row3.Status != DrawingStatus.Termine && fabjob_Row3.Status != DrawingStatus.FabJob_New))
						{
							flag = false;
							break;
						}
					}
					if (flag)
					{
						((BaseItem)base.Form.btnUnlock).Visible = true;
					}
				}
				// Archiving follows the terminate rules, but the single-row check also accepts
				// Termine; with several or no rows the action is always shown.
				if (Param.ArcManagement == ArchiveManagement.Enabled)
				{
					if (base.Form.dgvMef.SelectedRow.Count == 1)
					{
						Fabjob_Row fabjob_Row4 = base.Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row;
						if (fabjob_Row4 != null)
						{
							((BaseItem)base.Form.btnDeclareArchived).Visible = (fabjob_Row4.Status == DrawingStatus.FabJob_Ending || fabjob_Row4.Status == DrawingStatus.AProduire || fabjob_Row4.Status == DrawingStatus.FabJob_PartiallyLanched || fabjob_Row4.Status == DrawingStatus.FabJob_PartiallyDeliverable || fabjob_Row4.Status == DrawingStatus.Termine);
						}
						else
						{
							((BaseItem)base.Form.btnDeclareArchived).Visible = false;
						}
					}
					else
					{
						((BaseItem)base.Form.btnDeclareArchived).Visible = true;
					}
				}
				else
				{
					((BaseItem)base.Form.btnDeclareArchived).Visible = false;
				}
			}
			// The flag decides visibility only; enabling depends on the first selected row, as
			// described below.
			if (Param.SubContracting)
			{
				((BaseItem)base.Form.btnSubcontracting).Visible = true;
				((BaseItem)base.Form.btnSubcontracting).Enabled = false;
				// Subcontracting is enabled from the first selected row only. That row's item is
				// cast and checked for null before MEF_ID is read.
				if (base.Form.dgvMef.SelectedRow.Count > 0)
				{
					Fabjob_Row fabjob_Row5 = base.Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row;
					((BaseItem)base.Form.btnSubcontracting).Enabled = fabjob_Row5 != null && Processing_Factory.HaveProcessSubcontrating(fabjob_Row5.MEF_ID.ToInt32(0), -1);
				}
			}
			else
			{
				((BaseItem)base.Form.btnSubcontracting).Visible = false;
			}
			// The stock type change action shows as soon as one selected job has MEF_DORREVIK equal to
			// 1.
			if (aiiu)
			{
				bool flag2 = false;
				IEnumerator enumerator2 = base.Form.dgvMef.SelectedRow.GetEnumerator();
				while (enumerator2.MoveNext())
				{
					Fabjob_Row fabjob_Row6 = ((DataGridViewRow)enumerator2.Current).DataBoundItem as Fabjob_Row;
					if (fabjob_Row6 != null && fabjob_Row6.MEF_DORREVIK.ToInt32(0) == 1)
					{
						flag2 = true;
						break;
					}
				}
				// flag2 is true only if the loop found a selected row with MEF_DORREVIK equal to
				// 1.
				if (flag2)
				{
					((BaseItem)base.Form.btnAcceptStockTypeChange).Visible = true;
				}
				else
				{
					((BaseItem)base.Form.btnAcceptStockTypeChange).Visible = false;
				}
			}
			else
			{
				((BaseItem)base.Form.btnAcceptStockTypeChange).Visible = false;
			}
		}

		/// <summary>
		/// Clearing on close means the next opening does not find items left from the previous one.
		/// </summary>
		private void btnStatusChange_PopupClose(object sender, EventArgs e)
		{
			((BaseItem)base.Form.btnStatusChange).SubItems.Clear();
		}
	}
}
