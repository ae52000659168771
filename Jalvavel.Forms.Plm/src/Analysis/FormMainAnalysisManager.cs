/*
 * Drives the main analysis screen: it enables or hides ribbon buttons according to the licensed
 * modules and a stock link parameter, and opens the analysis sub-screens through
 * SendRibbonDroitManager. It also loads, refreshes, resets and saves the dashboards of
 * dashboardManagerControl. The constructor builds the extra ribbon button before the button states
 * are set. HandleEvents and UnhandleEvents attach and detach the same handlers in pairs. An
 * optional timer refreshes the dashboards periodically by raising the refresh button's click, and
 * BeforeClose stops that timer and cancels any dashboard load in progress.
 */
using System;

using DevComponents.DotNetBar;

using ElnoRa.Data.Alridex.Dashboard;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;
using NormeLin.Base.Link;
using NormeLin.Plm.Analysis.Dashboard;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using ElnoRa;
using NormeLin.Plm.Analysis.DashboardGadget;
using System.Windows.Forms;
using ValvoNia;
using ValvoNia.Base.Module;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Forms.Plm.Plan;
using ValvoNia.UI;
using Jalvavel.Forms.Plm.Analysis.Employee;
using Jalvavel.Forms.Plm.Analysis.Workstation;
using MessageBox = ElnoRa.MessageBox;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Analysis
{
	/// <summary>
	/// Classe FormMainAnalysisManager.
	/// </summary>
	public sealed class FormMainAnalysisManager : FormStandardManager<FormMainAnalysis>
	{
		/// <summary>
		/// Stock link row that is passed to the stock feedback screen; it stays null unless the
		/// configured link exists and its LNK_DLL matches the expected name.
		/// </summary>
		private Link_Row info;
		/// <summary>
		/// Auto-refresh timer; it is started only when Param.AnalysisAutorefreshDelay is positive
		/// and is stopped in BeforeClose.
		/// </summary>
		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

		/// <summary>
		/// Initializes a new instance of the <see cref="FormMainAnalysisManager"/> class.
		/// </summary>
		public FormMainAnalysisManager()
		{
			// Creates btnAddDefaultDashboard, so it must run before any code in this constructor
			// that reads that button.
			Ribbon_Init();

			Form.btnExport.Visible = false;
			Form.btnImport.Visible = false;

			// Either ProductionManager or ProductionViewer counts as having the analysis module.
			bool haveAnalysisModule = ModuleManager.Manager.HaveModule(Features.ProductionManager) || ModuleManager.Manager.HaveModule(Features.ProductionViewer);
			Form.btnProjectAnalysis.Enabled = haveAnalysisModule;
			// Alarms and workstation feedback are also available with only ProjectManager.
			Form.btnAlarms.Enabled = Form.btnWorkstationsFbk.Enabled = haveAnalysisModule || ModuleManager.Manager.HaveModule(Features.ProjectManager);
			Form.btnStockTracking.Enabled = haveAnalysisModule;
			Form.btnBundleTracking.Enabled = haveAnalysisModule;
			Form.btnWorkstationLoad.Enabled = haveAnalysisModule;
			Form.btnEdition.Enabled = haveAnalysisModule;
			// Refresh has the widest condition: it is enabled with analysis, ProjectManager or
			// ProductionScheduling. The auto-refresh timer fires only while this button is
			// enabled.
			Form.btnRefresh.Enabled = haveAnalysisModule || ModuleManager.Manager.HaveModule(Features.ProjectManager) || ModuleManager.Manager.HaveModule(Features.ProductionScheduling);
			// This repeats the haveAnalysisModule condition rather than using the variable, so the
			// result is the same.
			Form.btnEmployeeGantt.Enabled = Form.btnProductionFeedback.Enabled = ModuleManager.Manager.HaveModule(Features.ProductionManager) || ModuleManager.Manager.HaveModule(Features.ProductionViewer);
			Form.btnEmployeeFbk.Enabled = haveAnalysisModule;

			// The value of "ID_LINK_STOCK" for the current company, defaulting to 0. If it cannot
			// be converted, ToInt32(0) also yields 0.
			int id = Param_Factory.ValeurParam(CurrentCompany.ID, "ID_LINK_STOCK", 0)
				.ToInt32(0);

			// An id of 0 or less leaves info null, so the stock follow-up button stays hidden.
			if (id > 0)
			{
				Link_Table list = Link_Factory.GetById(id);

				info = list.GetFirst();

				// Only the first row of the link table is checked; if its trimmed LNK_DLL differs
				// from the fixed name, the row is dropped.
				if (info != null)
					if (info.LNK_DLL.ToString().Trim() != "Evneto.PLM.PELTAVAN")
						info = null;
			}

			// The stock follow-up button is shown only when a matching link row was found.
			Form.btnSuiviStock.Visible = info != null;

			Form.btnExpeditions.Enabled = ModuleManager.Manager.HaveModule(Features.ShippingManagement);

			if (Param.AnalysisAutorefreshDelay > 0)
			{
				// The delay is in minutes and is converted to milliseconds; for example, 5 gives 5
				// × 60 × 1000 = 300000 ms.
				this.timer.Interval = Param.AnalysisAutorefreshDelay * 60 * 1000;
				this.timer.Tick += this.timer_Tick;

				this.timer.Start();
			}
		}

		#region HandleEvents

		/// <summary>
		/// Each subscription here has a matching unsubscription in UnhandleEvents; a handler added
		/// to one list without the other would be left attached or removed twice.
		/// </summary>
		protected override void HandleEvents()
		{
			base.HandleEvents();

			this.Form.btnProductionFeedback.Click += this.btnProductionFeedback_Click;
			this.Form.btnWorkshopBackup.Click += this.btnWorkshopBackup_Click;
			Form.btnWorkstationsFbk.Click += this.btnWorkstationsFbk_Click;
			this.Form.btnSuiviStock.Click += this.btnSuiviStock_Click;
			this.Form.btnAlarms.Click += this.btnAlarms_Click;
			this.Form.btnExpeditions.Click += this.btnExpeditions_Click;
			this.Form.btnStockTracking.Click += this.btnStockTracking_Click;
			this.Form.btnAddDefaultDashboard.Click += this.btnAddDefaultDashboard_Click;
			this.Form.btnEdition.Click += this.btnEdition_Click;

			Form.dashboardManagerControl.Completed += this.dashboardManagerControl_Completed;

			this.Form.btnBundleTracking.Click += this.btnBundleTracking_Click;
			this.Form.btnEmployeeGantt.Click += this.btnEmployeeGantt_Click;
			this.Form.btnEmployeeFbk.Click += this.btnEmployeeFbk_Click;
			this.Form.btnProjectAnalysis.Click += this.btnProjectAnalysis_Click;
			this.Form.btnRefresh.Click += this.btnRefresh_Click;
			this.Form.btnWorkstationLoad.Click += this.btnLoadWorkstationsAnalysis_Click;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();

			this.Form.btnProductionFeedback.Click -= this.btnProductionFeedback_Click;
			this.Form.btnWorkshopBackup.Click -= this.btnWorkshopBackup_Click;
			this.Form.btnWorkstationsFbk.Click -= this.btnWorkstationsFbk_Click;
			this.Form.btnSuiviStock.Click -= this.btnSuiviStock_Click;
			this.Form.btnAlarms.Click -= this.btnAlarms_Click;
			this.Form.btnExpeditions.Click -= this.btnExpeditions_Click;
			this.Form.btnStockTracking.Click -= this.btnStockTracking_Click;
			this.Form.btnAddDefaultDashboard.Click -= this.btnAddDefaultDashboard_Click;
			this.Form.btnEdition.Click -= this.btnEdition_Click;

			Form.dashboardManagerControl.Completed -= this.dashboardManagerControl_Completed;

			this.Form.btnBundleTracking.Click -= this.btnBundleTracking_Click;
			this.Form.btnEmployeeGantt.Click -= this.btnEmployeeGantt_Click;
			this.Form.btnEmployeeFbk.Click -= this.btnEmployeeFbk_Click;
			this.Form.btnProjectAnalysis.Click -= this.btnProjectAnalysis_Click;
			this.Form.btnRefresh.Click -= this.btnRefresh_Click;
			this.Form.btnWorkstationLoad.Click -= this.btnLoadWorkstationsAnalysis_Click;
		}

		#endregion

		#region SetDroits

		/// <summary>
		/// Passes base.SetDroits a new Function built from the given one, with modification rights
		/// forced to true whatever the caller granted.
		/// </summary>
		public override void SetDroits(Function function)
		{
			Function function_send = new Function(function);

			function_send.bModification = true;

			base.SetDroits(function_send);
		}

		#endregion

		#region UI

		/// <summary>
		/// Adds the default-dashboard button to the ribbon, disabled at first;
		/// dashboardManagerControl_Completed later decides whether it is enabled.
		/// </summary>
		private void Ribbon_Init()
		{
			this.Form.btnAddDefaultDashboard = new ButtonItem();

			this.Form.btnAddDefaultDashboard.BeginGroup = true;
			this.Form.btnAddDefaultDashboard.Enabled = false;
			this.Form.btnAddDefaultDashboard.Text = "Tableau de bord Cyvevik";
			this.Form.btnAddDefaultDashboard.Tooltip = "Tableau de bord Cyvevik";
			this.Form.btnAddDefaultDashboard.ButtonStyle = eButtonStyle.ImageAndText;
			this.Form.btnAddDefaultDashboard.Name = "btnAddDashboard";
			// Inserted at the index of the quit button, so it appears just before it.
			this.Form.tsButtonBar.Items.Insert(this.Form.tsButtonBar.Items.IndexOf(this.Form.tsBtnQuit), this.Form.btnAddDefaultDashboard);
			this.Form.btnAddDefaultDashboard.Icon = Properties.Resources.tableau_bord;
		}

		#endregion

		#region Buttons

		private void btnAlarms_Click(object sender, System.EventArgs e)
		{
			// Like most button handlers here, it acts only while the save button is disabled;
			// otherwise the click is silently ignored.
			if (this.Form.tsBtnSave.Enabled == false)
			{
				Function func = new Function();
				func.TypeFunction = typeof(FormAlarmsAndMessagesManager);
				func.bModification = true;

				this.SendRibbonDroitManager(func);
			}
		}


		private void btnWorkstationsFbk_Click(object sender, System.EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled == false)
			{
				Function func = new Function();
				func.TypeFunction = typeof(FormWorkstationsFeedbackManager);
				func.bModification = true;
				this.SendRibbonDroitManager(func);
			}
		}

		private void btnSuiviStock_Click(object sender, System.EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled == false)
			{
				Function func = new Function();

				func.TypeFunction = typeof(FormFeedbackStockManager);
				func.bModification = true;
				// The stock link row found in the constructor is the screen's only parameter.
				func.Parameter = new object[] { info };

				this.SendRibbonDroitManager(func);
			}
		}

		private void btnEdition_Click(object sender, System.EventArgs e)
		{
			// When a save is pending, the user is prompted to save first. The save state is then
			// checked again, so the report screen opens only if the save actually cleared it.
			if (this.Form.tsBtnSave.Enabled)
				this.ForceUserToSave();

			if (this.Form.tsBtnSave.Enabled == false)
			{
				Function func = new Function();

				ReportContext reportContext = new ReportContext();
				reportContext.ReportModule = ValvoNia.Base.TradCombos.ReportModule.ProductionManager;
				reportContext.UserId = CurrentUser.ID;
				func.Parameter = new object[] { reportContext };
				func.TypeFunction = typeof(FormReportManager);
				func.bModification = true;

				this.SendRibbonDroitManager(func);
			}
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Disables the default-dashboard button during the gadget update; the Completed
				// event works out its state again afterwards.
				if (this.Form.btnAddDefaultDashboard.Enabled)
					this.Form.btnAddDefaultDashboard.Enabled = false;

				Form.dashboardManagerControl.UpdateGadget();
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception);
			}
		}

		private void btnLoadWorkstationsAnalysis_Click(object sender, System.EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled == false)
			{

				Function func = new Function();

				func.TypeFunction = typeof(FormWorkstationLoadManager);
				func.bModification = true;
				// Workload, production feedback and employee Gantt screens get creation and
				// deletion rights as well as modification.
				func.bCreation = true;
				func.bDelete = true;
				this.SendRibbonDroitManager(func);
			}
		}

		private void btnProjectAnalysis_Click(object sender, System.EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled == false)
			{
				Function func = new Function();
				func.TypeFunction = typeof(FormProjectAnalysisManager);
				func.bModification = true;
				this.SendRibbonDroitManager(func);
			}
		}

		private void btnStockTracking_Click(object sender, System.EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled == false)
			{
				Function func = new Function();
				func.TypeFunction = typeof(FormStockTrackingManager);
				func.bModification = true;
				this.SendRibbonDroitManager(func);
			}
		}

		private void btnBundleTracking_Click(object sender, System.EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled == false)
			{
				Function func = new Function();
				func.TypeFunction = typeof(FormBundleTrackingManager);
				func.bModification = true;
				this.SendRibbonDroitManager(func);
			}
		}

		/// <summary>
		/// Unlike most handlers, this one does not check the save button; it logs the click and
		/// shows any exception in a message box.
		/// </summary>
		private void btnProductionFeedback_Click(object sender, System.EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnProductionFeedback);

			try
			{
				Function func = new Function();

				func.TypeFunction = typeof(FormFeedbackProdManager);
				func.bModification = true;
				func.bCreation = true;
				func.bDelete = true;
				this.SendRibbonDroitManager(func);
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception);
			}
		}

		private void btnEmployeeGantt_Click(object sender, System.EventArgs e)
		{
			Log.WriteLogClickButton(Form.btnEmployeeGantt);

			try
			{
				Function func = new Function();

				func.TypeFunction = typeof(FormFeedbackEmployeManager);
				func.bModification = true;
				func.bCreation = true;
				func.bDelete = true;
				this.SendRibbonDroitManager(func);
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception);
			}
		}

		private void btnEmployeeFbk_Click(object sender, System.EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled == false)
			{
				Function func = new Function();
				func.TypeFunction = typeof(FormEmployeesFeedbackManager);
				func.bModification = true;
				this.SendRibbonDroitManager(func);
			}
		}

		private void btnExpeditions_Click(object sender, System.EventArgs e)
		{
			if (this.Form.tsBtnSave.Enabled == false)
			{
				Function func = new Function();
				func.TypeFunction = typeof(FormShipAnalysisManager);
				func.bModification = true;
				this.SendRibbonDroitManager(func);
			}
		}

		private void btnAddDefaultDashboard_Click(object sender, System.EventArgs e)
		{
			// Requires no pending save and an OK on the confirmation before the dashboards are
			// reloaded.
			if (this.Form.tsBtnSave.Enabled == false)
				if (MessageBox.Show(Traduction.TradWord("Réinitialiser tous les tableaux de bord"), Traduction.TradWord(Form.Titre), ValvoNia.Base.Enums.SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					// Reloads with true, whereas FormVisible loads the same company's dashboards
					// with false.
					this.Form.dashboardManagerControl.LoadDashBoards(CurrentCompany.ID, true);
				}
		}

		private void dashboardManagerControl_Completed(object sender, CompletedEventArgs ea)
		{
			// The default-dashboard button is enabled only when Dashboard_Factory reports zero
			// default dashboards.
			Form.btnAddDefaultDashboard.Enabled = Dashboard_Factory.GetDefault().Count == 0;
		}

		/// <summary>
		/// Saves the current settings of every gadget on every dashboard, then reports success or
		/// the exception message.
		/// </summary>
		private void btnWorkshopBackup_Click(object sender, System.EventArgs e)
		{
			if (!this.Form.tsBtnSave.Enabled)
			{
				try
				{
					foreach (var control in Form.dashboardManagerControl.DashboardCollection)
					{
						foreach (var gadgetControl in control.Gadgets)
						{
							// Each gadget's live settings are serialized into its row's
							// DGA_CONFIG, so the save below stores the on-screen configuration.
							string setting = GadgetSetting.Serialize(gadgetControl.GetSetting);

							gadgetControl.DashboardGadgetRow.DGA_CONFIG = setting;
						}
					}

					// A single save of the gadget table after all rows are updated. If an
					// exception occurs partway through, the save is skipped.
					Form.dashboardManagerControl.Data.DashBoardGadget.FactorySave();
					MessageBox.Show(Traduction.TradWord("La sauvegarde des tableaux de bords CAMERA a été effectué avec succès"), Traduction.TradWord("CAMERA"), ValvoNia.Base.Enums.SP_Message_Image.Information, MessageBoxButtons.OK);

				}
				catch (Exception exception)
				{
					// Errors go to the standard Windows message box with only the exception
					// message, not to the application's MessageBox.
					System.Windows.Forms.MessageBox.Show(exception.Message, "Erreur de sauvegarde", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		#endregion

		#region Overrides

		protected override void BeforeClose()
		{
			base.BeforeClose();

			// Stops auto-refresh before the form closes so that no tick raises a refresh on a
			// closing form.
			this.timer.Stop();
			System.Console.WriteLine("Timer de rafraichissement dÃ©sactivÃ©");

			// Cancels a dashboard load that may still be running.
			Form.dashboardManagerControl.CancelLoad();
		}

		protected override void AfterOpenAndNew()
		{
			base.AfterOpenAndNew();
		}

		protected override void FormVisible()
		{
			base.FormVisible();

			// Dashboards are loaded each time the form becomes visible, not in the constructor.
			Form.dashboardManagerControl.LoadDashBoards(CurrentCompany.ID, false);
		}

		/// <summary>
		/// Runs a refresh by raising the refresh button's click, so it follows the same path and
		/// module checks as a manual refresh.
		/// </summary>
		private void timer_Tick(object sender, System.EventArgs e)
		{
			// Stopping the timer first means the next interval counts from the end of this
			// refresh, so ticks do not pile up.
			this.timer.Stop();

			// When the form is gone, the handler returns without restarting, so the timer stays
			// stopped.
			if (this.Form == null)
				return;

			if (this.Form.btnRefresh.Enabled)
				this.Form.btnRefresh.RaiseClick();

			this.timer.Start();
		}

		#endregion
	}
}
