/*
 * Sets up and drives the send-to-production form once it is shown, and reacts to drags, layout
 * changes and button clicks on it. When the form becomes visible, the dock panels are looked up
 * first, then the base display runs. After that a production process manager is built over the
 * current mef id, fed the workstation and tooling tables, and used to decide whether times exist
 * and whether subcontracting is possible. Event handlers are wired separately, and some
 * subscriptions depend on global parameters or user flags. The current mef id, the fabjob row and
 * several tables are fields shared across these handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Production
{
	/// <summary>
	/// Gère la feuille FormSendToProduction
	/// </summary>
	public sealed partial class FormSendToProductionManager : Jalvavel.Forms.Plm.FormWorkflowBaseManager<FormSendToProduction>
	{
		//==================================================
		#region Events

		private void form_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			// Only runs for a real mef id (greater than 0). When a drag over a layout ends with a
			// drop or with Escape, the workstation filtering for checked groups is switched off
			// again.
			if (currentMefId > 0
				&& (e.Action == System.Windows.Forms.DragAction.Drop
					|| e.Action == System.Windows.Forms.DragAction.Cancel)
				)
			{
				// je relache le bouton dans le vide: operation annulee
				// touche escape: operation annulee
				GetSelectedLayout().FilterWorkstationForCheckedGrp(false);
			}
		}

		private void layout_CurrentWorkstationChanged(object sender, EventArgs e)
		{
			// The `as` cast gives null when the sender is not a Layout, and that null is still
			// passed to layout_ViewLoaded.
			ElnoRa.Data.Alridex.LayoutGamme.Layout l = sender as ElnoRa.Data.Alridex.LayoutGamme.Layout;

			layout_ViewLoaded(l);
		}

		private void ClearMetadata()
		{
			// Each table is cleared on its own, so a table that was never loaded is simply
			// skipped.
			if (nestdetTable != null)
			{
				nestdetTable.MetaDataManager.ClearMetaData();
			}
			if (nestBarTable != null)
			{
				nestBarTable.MetaDataManager.ClearMetaData();
			}
		}

		private void ReleaseTimeProcess()
		{
			// Setting the field to null after Dispose makes a second call a no-op instead of
			// disposing twice.
			if (timeCalculationProcess != null)
			{
				timeCalculationProcess.Dispose();
				timeCalculationProcess = null;
			}
		}

		private void SetNestingStockChangeType(HashSet<int> nestings)
		{
			// Does nothing in the designer, so no database call is made at design time.
			if (IsFormDesigning()) return;
			if (nestings != null && nestings.Any())
			{
				NormeLin.Plm.Nesting.Nesting_Table nestingTable = null;
				HashSet<int> stockNestings = null;
				// The given ids are sent to the factory as a list, and only the returned rows
				// decide which nestings are marked.
				nestingTable = NormeLin.Plm.Nesting.Nesting_Factory.GetAllNestingByMefIdList(nestings);

				if (nestingTable != null && nestingTable.Any())
				{
					stockNestings = new HashSet<int>();
					foreach (var row in nestingTable)
					{
						// Only rows whose NES_DORREVIK is 1 count as stock nestings. A missing value
						// reads as 0 and is left out.
						if (row.NES_DORREVIK.ToInt32(0) == 1)
						{
							// For example, if the rows fetched are (NES_ID 12, flag 1) and (NES_ID
							// 15, flag 0), the set becomes {12}.
							stockNestings.Add(row.NES_ID.ToInt32(0));
						}
					}
				}
				// Runs even when the fetch returned no rows. In that case stockNestings is still
				// null and that null is passed on.
				NormeLin.Plm.Nesting.Nesting_Factory.SetNestingsStockChangeType(stockNestings, ZalneBex.Enums.Nesting.NestingStockChangeType.AddAsToBeCreated);
			}
		}

		#endregion Events

		/// <summary>
		/// An empty body, so calls to this hook do nothing for this form.
		/// </summary>
		protected override void UpdateButtonAddRemoveGrpFab()
		{
		}

		#region OnShow

		protected override void FormVisible()
		{
			// The loading message is requested before any panel lookup, so it covers the whole
			// load.
			InvokeMethod(new MethodInvoker(ShowLoadingMessage));

			// Each dock panel field is reset first, so a control without dock properties leaves
			// the field null rather than pointing to a panel from an earlier show.
			previewDockPanel = null;
			var spProperties = Form.spDockingExtender1.GetSpDockProperties(Form.previewControl);
			if (spProperties != null)
			{
				if (previewDockPanel == null)
				{
					previewDockPanel = spProperties.DockPanel;
					// Of the four panels, only the preview panel gets a visibility handler.
					previewDockPanel.VisibilityChanged += PnlCadViewerDockPanel_VisibleChanged;
				}
			}

			entityDockPanel = null;
			spProperties = Form.spDockingExtender1.GetSpDockProperties(Form.pnlEntity);
			if (spProperties != null)
			{
				if (entityDockPanel == null)
				{
					entityDockPanel = spProperties.DockPanel;
				}
			}

			processDockPanel = null;
			spProperties = Form.spDockingExtender1.GetSpDockProperties(Form.pnlProcess);
			if (spProperties != null)
			{
				processDockPanel = spProperties.DockPanel;
			}

			layoutDockPanel = null;
			spProperties = Form.spDockingExtender1.GetSpDockProperties(Form.stcLayout);
			if (spProperties != null)
			{
				if (layoutDockPanel == null)
				{
					layoutDockPanel = spProperties.DockPanel;
				}
			}

			if (GetBarManager().FillDockSite != null)
			{
				// Hide animation is turned off on every Bar in the fill dock site, and each change
				// goes through InvokeMethod.
				foreach (System.Windows.Forms.Control ctrl in GetBarManager().FillDockSite.Controls)
				{
					if (ctrl is DevComponents.DotNetBar.Bar)
					{
						var bar = ctrl as DevComponents.DotNetBar.Bar;
						InvokeMethod(new MethodInvoker(() =>
							{
								if (bar != null)
								{
									bar.AnimateHide = false;
								}
							}));
					}
				}
			}
			PrepareFormDisplay();

			// The base display runs after the local dock and bar setup but before the production
			// manager exists.
			base.FormVisible();

			processProductionManager =
				new NormeLin.Plm.Production.ProcessProductionManager(currentMefId, 
					SpDatabase, 
					new Jalvavel.Processes.Plm.HanchAutoMarkManager());

			try
			{
				// The tables must be in place before InitStartWorkstation, which runs against this
				// production data.
				processProductionManager.ProcessProductionData.WsTable = wsTable;
				processProductionManager.ProcessProductionData.WstoolTable = wsToolTable;
				processProductionManager.ProcessProductionData.ToolingTable = toolingTable;
				processProductionManager.ProcessProductionData.GrpWsToolRemovedTable = grpWstoolRemovedTable;
				InitStartWorkstation(null);

				if (currentMefId > 0)
				{
					if (processProductionManager.ProcessProductionData.ProcessingTable.Count > 0)
					{
						// Times count only if the PCS_TIM values add up to more than 0. For
						// example, 0 + 1.5 gives 1.5, so m_HasTime becomes true, while a missing
						// value counts as 0. The flag is only ever set to true here.
						if (processProductionManager.ProcessProductionData.ProcessingTable.Sum(rw => rw.PCS_TIM.ToDouble(0)) > 0)
						{
							m_HasTime = true;
						}
					}
					if (ValvoNia.Base.Param.SubContracting)
					{
						// Enabled only while MEF_CHECK is 0 and at least one processing row has a
						// WS_CON greater than 0.
						Form.btnSubContracting.Enabled = fabjobRow.MEF_CHECK.ToInt32(0) == 0 && processProductionManager.ProcessProductionData.ProcessingTable.Where(p => p.WS_CON.ToInt32(0) > 0).Count() > 0;
					}
					// The time calculator is static and shared, so it is created once, for the
					// first mef id shown, and later shows reuse it.
					if (NormeLin.Plm.Production.ProductionEntity.TimeCalculator == null)
					{
						if (!IsFormDesigning())
						{
							NormeLin.Plm.Production.ProductionEntity.TimeCalculator = new Jalvavel.Processes.Plm.TimeCalculation.TimeCalculationProcess(currentMefId, processProductionManager, null);
						}
					}

					if (!IsFormDesigning())
					{
						EntityViewEnableVisible(null, Form.tsBtnSave.Enabled);
						InvokeMethod(new MethodInvoker(() =>
						{
							InitFabSettingBeforeDisplay();//Init GridView Part Setting
						}));
					}

					if (m_HasTime)
					{
						if (Form.btnTempCalc.Enabled)
						{
							// Processing times are calculated automatically only when times exist
							// and the time-calculation button is enabled.
							InvokeMethod(new MethodInvoker(() =>
							{
								CalculateProcessingTimes();
							}));
						}
					}
				}

				InvokeMethod(new MethodInvoker(AfterFormLoaded));

				// Setting progress to 100 marks the end of the loading count.
				ReportLoadingProgress(100, null);//Fin Decompte chargement
			}

			catch (Exception ex)
			{
				InvokeMethod(new MethodInvoker(() =>
				{
					var doAfterError = new Action(() =>
					{
						// On failure, progress is still pushed to 100, so the loading display ends
						// even though AfterFormLoaded was not reached.
						ReportLoadingProgress(100, "");
					});
					OnError(doAfterError, ex, true);
				}));
			}
		}
		#endregion

		#region HandleEvents

		protected override void HandleEvents()
		{
			// The base subscriptions come first, and the form-specific handlers are added on top.
			base.HandleEvents();

			Form.dgvPart.SelectionChanged += dgvPart_SelectionChanged;

			if (ValvoNia.Base.Param.PartChecking)
			{
				// The supertooltip handler is attached only when part checking is enabled.
				Form.dgvPart.BeforeSuperTooltipShow += dgvPart_BeforeSuperTooltipShow;
			}

			Form.dgvPart.DataGridViewDragStart += dgvPart_MouseDown;
			// The part grid shares the optimize-cutting tree's query-continue handler. Layout
			// drags use form_QueryContinueDrag instead.
			Form.dgvPart.QueryContinueDrag += tvOptimizeCutting_QueryContinueDrag;
			Form.dgvPart.ProcessEnded += new EventHandler(dgvPart_ProcessEnded);

			Form.tvOptimizeCutting.DragDropEnabled = true;
			Form.tvOptimizeCutting.UnselectEntities += OptimizeCutting_UnselectEntities;
			Form.tvOptimizeCutting.SelectedIndexChanged += tvOptimizeCutting_AfterNodeSelect;
			Form.tvOptimizeCutting.NestingDoubleClick += new EventHandler(tvOptimizeCutting_NestingDoubleClick);
			Form.tvOptimizeCutting.BeforeNodeDragStart += tvOptimizeCutting_BeforeNodeDragStart;
			if (ValvoNia.Base.Param.SubContracting)
			{
				// The subcontracting click is wired only under the same parameter that enables the
				// button in FormVisible.
				Form.btnSubContracting.Click += ButtonItemSubContractingClick;
			}


			Form.tvOptimizeCutting.SelectionChanged += TvOptimizeCuttingSelectNestedPartChanged;
			Form.tvOptimizeCutting.EntityChanged += OptimizeCutting_UpdatePreview;
			Form.tvOptimizeCutting.UpdatePreviewPanel += OptimizeCutting_UpdatePreviewPanel;

			Form.tvOptimizeCutting.BeginLoading += tvOptimizeCutting_BeginLoading;
			Form.tvOptimizeCutting.EndLoading += tvOptimizeCutting_EndLoading;

			Form.tvBundle.DragDropEnabled = true;
			Form.tvBundle.BeginLoading += tvBundle_BeginLoading;
			Form.tvBundle.EndLoading += tvBundle_EndLoading;
			Form.tvBundle.SelectedIndexChanged += tvBundle_AfterNodeSelect;
			Form.tvBundle.BeforeNodeDragStart += tvBundle_BeforeNodeDragStart;

			layoutManager.InnerControlDragStart += new EventHandler(form_InnerControlDragStart);
			layoutManager.InnerControlDragDrop += new DragEventHandler(layoutManager_InnerControlDragDrop);
			layoutManager.InnerControlDragOver += new DragEventHandler(dgvPart_DragOver);
			layoutManager.InnerControlQueryContinueDrag += form_QueryContinueDrag;
			Form.btnLinearNesting.Click += btnLinearNesting_Click;
			Form.btnPlateNesting.Click += btnPlateNesting_Click;
			Form.barManager.ActiveDockContainerChanged += DockContainerItem_ActiveDockContainerChanged;
			Form.bsNestdetViewTable.CurrentItemChanged += bsNestdetViewTable_CurrentChanged;
			Form.btnTempCalc.Click += new EventHandler(btnTempCalc_Click);
			layoutManager.CurrentWorkstationChanged += layout_CurrentWorkstationChanged;
			Form.btn3DCutting.Click += btn3DCutting_Click;
			Form.btnTools.Click += OnToolsClick;
			Form.btnRefresh.Click += FormWorkflowSTP_btnRefreshPart_Click;
            Form.btnVentilationPart.PopupLoading += OnPopupLoading;
            Form.btnVentilationPart.VentilationRowClic += Ventilation_RowClic;

            if (ValvoNia.Base.Variables.IsModeDebugTech || ValvoNia.Base.CurrentUser.IsUserSelbeRel)
			{
				// Double-clicking a cell is handled only in technical debug mode or for that user
				// flag.
				Form.dgvPart.CellDoubleClick += dgvPart_RowDoubleClick;
			}

			Form.btnWorkLoad.Click += OnWorkLoadClick;
			Form.btnOpenMef.Click += OnOpenMefClick;

			Form.btnExport.Click += OnExportClick;
			Form.btnEdition.Click += new EventHandler(btnEdition_Click);

			Form.btnAction.Click += OnActionClick;
			Form.btnFabError.Click += OnFabErrorClick;
			Form.btnMefPlan.Click += OnMefPlanningClick;

			Form.btnMefShipping.Click += OnMefShippingClick;

			Form.dbSearchButtonItemManager.ElementClic += new DbSearchButtonItemManager.ElementClicEventHandler(ctsElementClicked);
            Form.dbSearchButtonItemManager.DataRequired += new DbSearchButtonItemManager.DataRequiredEventHandler(ctsDataRequired);
            Form.stcLayout.SelectedTabChanged += TabControlPnlCadViewer_SelectedTabChanged;

            Form.tabStripEntity.SelectedTabChanged += TabStrip_SelectedTabChanged;

            Form.processProductionTreeView.ProductionEntityChanged += ActCutEntityChanged;
			Form.processProductionTreeView.StartDisplayWs += ctsLayout_StartProcess;
			Form.processProductionTreeView.PerformDisplayWs += ctsLayout_PerformProcess;
			Form.processProductionTreeView.StopDisplayWs += ctsLayout_EndProcess;

			exportButton.RunLink += OnExportLinkRun;
		}

        #endregion HandleEvents

        #region OnForceUserToSave
        private void ButtonItemSubContractingClick(object sender, EventArgs e)
		{
			// Nothing happens unless ForceUserToSave returns true.
			if (ForceUserToSave())
			{
				NormeLin.Plm.Fabjob.Fabjob_Row row = fabjobRow;
				if (row != null)
				{
					// A missing MEF_ID becomes 0, and that 0 is passed to the subcontracting form.
					var mefId = row.MEF_ID.ToInt32(0);

					ElnoRa.Data.Alridex.Subcontracting.SubcontractingFilter sousTraitanceFilter;

					sousTraitanceFilter = ElnoRa.Data.Alridex.Subcontracting.SubcontractingFilter.Fabjob;


					var function = new Function();
					function.TypeFunction = typeof(Jalvavel.Forms.Plm.Subcontracting.FormSubContractingManager);
					// The parameter order is filter first, then mef id, and the subcontracting
					// form receives them in that order.
					function.Parameter = new object[] { sousTraitanceFilter, mefId };

					function.bModification = true;

					// The opened form is kept in formFunction, and its disposal handler is
					// attached only when a form was actually returned.
					formFunction = SendRibbonDroitManager(function);
					if (formFunction != null)
					{
						formFunction.SpDisposing += new EventHandler(formSubContraManager_SpDisposing);
					}
				}
			}
		}
		#endregion OnForceUserToSave
	}
}
