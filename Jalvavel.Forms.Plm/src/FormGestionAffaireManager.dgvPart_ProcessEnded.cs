/*
 * Hosts a part-selection panel inside the business-case manager, creating it on demand, and relays
 * its events to the form. Selection runs and CAM generation disable the form and drive the
 * progress bar until their end events. Grid clicks and row changes set loading and start the
 * timer. The send-to-production, cutting-optimisation and report actions each open a function form
 * through SendRibbonDroitManager. Each action's event args are kept in a field
 * (pendingSendToProduction, lastMefAction, lastSelectionAction) and signalled with
 * NotifyActionEnded when that form is disposed, or at once when the needed function is
 * unavailable.
 */
namespace Jalvavel.Forms.Plm
{
	using DevComponents.DotNetBar;
	using System;
	using System.Windows.Forms;

	using ElnoRa;
	using ElnoRa.Data;
	using ValvoNia.Base;
	using ValvoNia.Base.Enums;
	using Jalvavel.Forms.Data;
	using Jalvavel.Forms.Plm.Nesting;
	using Jalvavel.Processes.Plm;
	using Jalvavel.Processes.Plm.AssemblyAction;
	using Jalvavel.Processes.Plm.PartAction;
	using NormeLin.Plm;
	using Jalvavel.Edition;
	using NormeLin.Plm.Nestdet;
	using NormeLin.Plm.Nesting;

	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
	{
		#region Control

		#region SelectionPart

		/// <summary>
		/// Returns the cached panel and builds it only on the first call. Without create or modify
		/// rights it is made read-only and the tooling fields are never copied. Otherwise
		/// LoadToolingFlags runs before the four Usinage properties are read from the manager's
		/// fields.
		/// </summary>
		System.Windows.Forms.Control ddq()
		{
			// The panel lives until ddr disposes it; the next call after that builds and
			// subscribes a fresh one.
			if (partSelection == null)
			{
				partSelection = new SelectionPart();
				if (!bDroitCreation && !bDroitModification)
				{
					partSelection.ReadOnly = true;
				}
				else
				{
					LoadToolingFlags();
					partSelection.UsinageStandard = hasStandardToolings;
					partSelection.UsinageTraitement = hasTreatmentToolings;
					partSelection.UsinageFinition = hasPaintingToolings;
					partSelection.UsinageAssemblage = laserCuttingToolingId;
				}

				partSelection.Dock = System.Windows.Forms.DockStyle.Fill;

				partSelection.DataGridViewClic += new ElnoRa.NormeLinGridViewClicEventHandler(SelectionPartDataGridViewClic);
				partSelection.CurrentRowChanged += new SelectionPartCurrentRowChangedEventHandler(SelectionPartCurrentRowChanged);
				partSelection.StartBuildCam += new StartGenerateCamHandler(SelectionPartStartBuildCam);
				partSelection.EndBuildCam += new EndGenerateCamHandler(SelectionPartEndBuildCam);

				partSelection.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(SelectionPartProgressChanged);
				partSelection.SelectReinitialized += new System.EventHandler(partSelection_SelectReinitialized);
				partSelection.SelectChange += new EventHandler(partSelection_SelectChange);
				partSelection.SelectEnd += new System.EventHandler(SelectionPartSelectEnd);
				partSelection.SelectStart += new System.EventHandler(SelectionPartSelectStart);

				partSelection.StartOptimizeCutting += new MefActionEventHandler(SelectionPartStartOptimizeCutting);
				partSelection.StartEdition += new SelectionActionEventHandler(SelectionPartStartEdition);
				partSelection.StartSendToProduction += new MefActionEventHandler(SelectionPartStartSendToProduction);
				partSelection.Mode = mode;
			}
			return partSelection;
		}
		/// <summary>
		/// Detaches all twelve handlers ddq attached, then disposes the panel and clears the field.
		/// Removing with a new delegate works because delegate equality compares target and method.
		/// Calling it with no panel does nothing.
		/// </summary>
		void ddr()
		{
			if (partSelection != null)
			{
				partSelection.CurrentRowChanged -= new SelectionPartCurrentRowChangedEventHandler(SelectionPartCurrentRowChanged);
				partSelection.SelectChange -= new EventHandler(partSelection_SelectChange);
				partSelection.DataGridViewClic -= new ElnoRa.NormeLinGridViewClicEventHandler(SelectionPartDataGridViewClic);
				partSelection.StartBuildCam -= new StartGenerateCamHandler(SelectionPartStartBuildCam);
				partSelection.EndBuildCam -= new EndGenerateCamHandler(SelectionPartEndBuildCam);
				partSelection.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(SelectionPartProgressChanged);
				partSelection.SelectReinitialized -= new EventHandler(partSelection_SelectReinitialized);
				partSelection.SelectEnd -= new System.EventHandler(SelectionPartSelectEnd);
				partSelection.SelectStart -= new System.EventHandler(SelectionPartSelectStart);

				partSelection.StartOptimizeCutting -= new MefActionEventHandler(SelectionPartStartOptimizeCutting);
				partSelection.StartEdition -= new SelectionActionEventHandler(SelectionPartStartEdition);
				partSelection.StartSendToProduction -= new MefActionEventHandler(SelectionPartStartSendToProduction);

				partSelection.Dispose();
				partSelection = null;
			}
		}

		#endregion

        #endregion

        #region MyRegion

        /// <summary>
        /// When a part process finishes, the current-row handler is replayed so the views that
        /// depend on the part row reload.
        /// </summary>
        private void dgvPart_ProcessEnded(object a, System.EventArgs b)
		{
			dgvPart_CurrentRowChanged(a, b);
		}
		private void OnProductSelectionChanged(object a, System.EventArgs b)
		{
			// With no selected row, or if reading the current row throws, OnProductRowChanged gets null so the
			// dependent view is cleared.
			if (Form.dgvProduct.SelectedRow.Count > 0)
			{
				try
				{
					OnProductRowChanged(Form.dgvProduct.CurrentRow);
				}
				catch
				{
					OnProductRowChanged(null);
				}
			}
			else
			{
				OnProductRowChanged(null);
			}
		}
		/// <summary>
		/// When an assembly process finishes, the selection-changed handler is replayed in the same
		/// way.
		/// </summary>
		private void dgvAssembly_ProcessEnded(object a, System.EventArgs b)
		{
			HandleSelectionChanged(a, b);
		}

		/// <summary>
		/// Shared by the grid click and row-change handlers. Instead of reloading directly, it sets
		/// loading and calls EnableTimer.
		/// </summary>
		void ddv()
		{
			loading = true;
			EnableTimer();
		}
		/// <summary>
		/// True only when the focused control is one of these ten grids. Any other control,
		/// including dgvProduct, gives false.
		/// </summary>
		bool ddw()
		{
			return (Form.ActiveControl == Form.dgvContract
				|| Form.ActiveControl == Form.dgvProject
				|| Form.ActiveControl == Form.dgvPhasePhase
				|| Form.ActiveControl == Form.dgvPhaseProject
				|| Form.ActiveControl == Form.dgvPhaseContract
				|| Form.ActiveControl == Form.dgvDrawing
				|| Form.ActiveControl == Form.dgvAssembly
				|| Form.ActiveControl == Form.dgvPhaseJob
				|| Form.ActiveControl == Form.dgvPhaseJobDet
				|| Form.ActiveControl == Form.dgvPart);
		}

        #region Part

        /// <summary>
        /// Closes what SelectionPartSelectStart opened: the form is re-enabled and the progress bar
        /// ended before drw runs and focus returns to the form.
        /// </summary>
        void SelectionPartSelectEnd(object a, System.EventArgs b)
		{
			base.EnableForm();
			base.OnEndProgressBar();
			drw();
			Form.Focus();
		}
		/// <summary>
		/// Uses a marquee bar; the form stays disabled until SelectionPartSelectEnd.
		/// </summary>
		void SelectionPartSelectStart(object a, System.EventArgs b)
		{
			base.DisableForm();
			base.OnStartProgressBar(eProgressItemType.Marquee);
		}
		/// <summary>
		/// Forwards progress reports unchanged to the base progress bar.
		/// </summary>
		void SelectionPartProgressChanged(object a, System.ComponentModel.ProgressChangedEventArgs b)
		{
			base.OnProgressChangedProgressBar(b);
		}
		/// <summary>
		/// The form stays disabled until SelectionPartEndBuildCam re-enables it.
		/// </summary>
		void SelectionPartStartBuildCam(object a, ProgressBarEventArgs b)
		{
			base.DisableForm();
			base.OnStartProgressBar(100, 1, false);
		}
		/// <summary>
		/// Refreshes only when generation did not end with an open request and the contract tab is
		/// selected. At Base level it always refreshes, at Edition level only when
		/// Param.DrawingStatus is set, and at any other level never. The form is re-enabled and the
		/// bar ended in every case.
		/// </summary>
		void SelectionPartEndBuildCam(object a, EndGenerateCamArgs b)
		{
			if (!b.OpenAsking)
			{
				if (Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
				{
					switch (currentLevel)
					{
						case ValvoNia.Base.Enums.Level.Edition:
							if (ValvoNia.Base.Param.DrawingStatus)
							{
								bar2ItemRefresh(a, new System.EventArgs());
							}
							break;
						case ValvoNia.Base.Enums.Level.Base:
							bar2ItemRefresh(a, new System.EventArgs());
							break;
					}
				}
			}
			base.EnableForm();
			base.OnEndProgressBar();
			// selectionPanelOpenedByDrag is a one-shot request, reset after dev(false) runs.
			if (selectionPanelOpenedByDrag)
			{
				ShowEdition(false);
				selectionPanelOpenedByDrag = false;
			}
		}

		#endregion

		#region DataGridView events
		void SelectionPartDataGridViewClic(object a, ElnoRa.NormeLinGridViewClicEventArgs b)
		{
			ddv();
		}
		/// <summary>
		/// Row changes raised while the panel reports IsDeleting are ignored, so they do not
		/// trigger ddv.
		/// </summary>
		void SelectionPartCurrentRowChanged(object a, SelectionPartCurrentRowChangedEventArgs b)
		{
			if (partSelection != null)
			{
				if (!partSelection.IsDeleting)
				{
					ddv();
				}
			}
		}
		#endregion

		#region NSelectionPart event
		/// <summary>
		/// Stores the args so SendToProductionFormDisposed can signal the end, and passes only
		/// MefId to the function. With no send-to-production function, the action is ended at once.
		/// </summary>
		void SelectionPartStartSendToProduction(object a, MefActionEventArgs b)
		{
			if (sendToProductionFunction != null)
			{
				ClearSelectionMetaData();
				pendingSendToProduction = b;
				sendToProductionFunction.Parameter = new object[]{b.MefId };
				ElnoRa.ManagedForm f = base.SendRibbonDroitManager(sendToProductionFunction);
				if (f != null)
				{
					f.Disposed += new System.EventHandler(SendToProductionFormDisposed);
				}
			}
			else
			{
				b.NotifyActionEnded();
			}
		}
		/// <summary>
		/// Notifies once and clears the field, so a repeated call does not notify again. The
		/// current level is then reloaded whether or not an action was pending.
		/// </summary>
		void SendToProductionFormDisposed(object a, System.EventArgs b)
		{
			if (pendingSendToProduction != null)
			{
				pendingSendToProduction.NotifyActionEnded();
				pendingSendToProduction = null;
			}
			ReloadCurrentLevel();
		}

		/// <summary>
		/// Chooses the nesting form from the nesting type, which starts as Suiveur. With
		/// NestingGroup on and GetByMefIdSansProvisoire returning two rows, or null, the type stays
		/// Suiveur and FormImbricationManager is used. With grouping off, or exactly one row, the
		/// type comes from TypeForNestdetProvisoire.
		/// </summary>
		void SelectionPartStartOptimizeCutting(object a, MefActionEventArgs b)
		{
			lastMefAction = b;

			ValvoNia.Base.Enums.NestingType type = ValvoNia.Base.Enums.NestingType.Suiveur;
			Nesting_Table t = null;
			if (Param.NestingGroup)
			{
				t = Nesting_Factory.GetByMefIdSansProvisoire(b.MefId);
			}
			if (!Param.NestingGroup || ((t != null) && (t.Count == 1)))
			{
				type = Nestdet_Factory.TypeForNestdetProvisoire(b.MefId);
			}

			System.Type frmType = null;
			switch (type)
			{
				case ValvoNia.Base.Enums.NestingType.Linear:
					frmType = typeof(FormLinearNestingManager);
					break;
				case ValvoNia.Base.Enums.NestingType.Plate:
					frmType = typeof(FormPlateNestingManager);
					break;
				case ValvoNia.Base.Enums.NestingType.Suiveur:
					frmType = typeof(FormImbricationManager);
					break;
				default:
					break;
			}

			ValvoNia.Base.Function frm = ValvoNia.Base.CurrentUser.GetFunctionByType(frmType);
			if (frm != null)
			{
				// Suiveur also requires the creation right; Linear and Plate only require the user
				// to hold the function.
				if (type != ValvoNia.Base.Enums.NestingType.Suiveur || frm.bCreation)
				{
					if (type == ValvoNia.Base.Enums.NestingType.Linear || type == ValvoNia.Base.Enums.NestingType.Plate)
					{
						// With grouping on, this branch is reached only after the table had
						// exactly one row, so t[0] supplies that row's MefId. Otherwise MefId and
						// MefName are both passed.
						if (!Param.NestingGroup || t == null)
						{
							frm.Parameter = new object[]{b.MefId,
						b.MefName};
						}
						else
						{
							frm.Parameter = new object[] {t[0]["MefId"]};
						}
					}
					else
					{
						frm.Parameter = new object[]{b.MefId};
					}
					ClearSelectionMetaData();
					ElnoRa.ManagedForm f = base.SendRibbonDroitManager(frm);
					if (f != null)
					{
						f.Disposed += new System.EventHandler(NestingFormDisposed);
					}
				}
				else
				{
					lastMefAction = null;
					b.NotifyActionEnded();
				}

				// Cleared after sending, so the Function obtained from CurrentUser does not keep
				// this MefId for a later call.
				frm.Parameter = null;
			}
			else
			{
				lastMefAction = null;
				b.NotifyActionEnded();
			}
		}
		/// <summary>
		/// Ends the pending cutting action once, then refreshes through bar2ItemRefresh with
		/// btnActualiser as the sender.
		/// </summary>
		void NestingFormDisposed(object a, System.EventArgs b)
		{
			if (lastMefAction != null)
			{
				lastMefAction.NotifyActionEnded();
				lastMefAction = null;
			}
			bar2ItemRefresh(Form.btnActualiser, new System.EventArgs());
		}
		/// <summary>
		/// Builds a report context from the current company ID, the selection's SlcId and a fixed
		/// option value, with the Assembly_Method_Draft module and the current user. It is opened
		/// through a new Function with modification enabled. lastSelectionAction is kept so
		/// ReportFormDisposed can end the action.
		/// </summary>
		void SelectionPartStartEdition(object a, SelectionActionEventArgs b)
		{
			ValvoNia.Base.Function f = null;
			Jalvavel.Edition.ReportContext rapport;

			ClearSelectionMetaData();
			lastSelectionAction = b;
			rapport = new Jalvavel.Edition.ReportContext();
			rapport.AddParam("CompanyId", "Société", Jalvavel.Edition.ReportParamType.Integer).Value = ValvoNia.Base.CurrentCompany.ID;
			rapport.AddParam("SelectionParam", "SelectionLabel", Jalvavel.Edition.ReportParamType.Integer).Value = b.SlcId;
			rapport.AddParam("OptionParam", Jalvavel.Edition.ReportParamType.String).Value = "OptionValue";
			rapport.ReportModule = ValvoNia.Base.TradCombos.ReportModule.Assembly_Method_Draft;
			rapport.UserId = ValvoNia.Base.CurrentUser.ID;

			f = new ValvoNia.Base.Function();

			f.TypeFunction = typeof(Jalvavel.Edition.FormReportManager);
			f.Parameter = new object[]
			{
			rapport
			};
			f.bModification = true;
			ElnoRa.ManagedForm c = base.SendRibbonDroitManager(f);
			if (c != null)
			{
				c.Disposed += new System.EventHandler(ReportFormDisposed);
			}
		}
		/// <summary>
		/// Signals the end of the report action once and clears the field.
		/// </summary>
		void ReportFormDisposed(object a, System.EventArgs b)
		{
			if (lastSelectionAction != null)
			{
				lastSelectionAction.NotifyActionEnded();
				lastSelectionAction = null;
			}
		}
		#endregion

		#endregion
	}
}
