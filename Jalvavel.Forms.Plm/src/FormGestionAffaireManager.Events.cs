/*
 * Event handlers for the project management form that start part and tooling batch actions, the
 * production feedback loader, tab loading and the subcontracting screen. Most handlers first call
 * ForceUserToSave and stop if the save button is still enabled, so actions run only on saved data.
 * The dialog-driven handlers show a settings form and act only when it returns OK. They then wrap
 * a part action or process in a FormProcess, call RunWorkerAsync and dispose the FormProcess. In
 * the part-action handlers, SuspendBindingNormeLinBase is set to true while the run takes place.
 * Exceptions are caught and shown in a message box, except in the subcontracting handler.
 */
using System;

using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using Jalvavel.Forms.Plm.ProjectManager.RotationChecking;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia;
using ValvoNia.Base;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Jalvavel.Processes.Plm.PartAction.Actions.ProfileCheckingPartAction;
using Jalvavel.Processes.Plm.RotationAnalyse.Settings;
using FormMacroManager = Jalvavel.Forms.Plm.ProjectManager.PartAction.FormMacroManager;
namespace Jalvavel.Forms.Plm
{
	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, Processes.Plm.PartAction.IPartActionContext, Processes.Plm.AssemblyAction.IAssemblyActionContext
	{
		/// <summary>
		/// Lets the user pick a CAM macro table for the selected level, then applies it to parts
		/// through ChangeMacroPartAction.
		/// </summary>
		private void eventPhaseMacro(object a, EventArgs b)
		{
			FormMacroManager form = default;
			try
			{
				// A save button that is still enabled means there are unsaved changes, and
				// ForceUserToSave gives the user the chance to save them.
				if(this.Form.tsBtnSave.Enabled == true) 
				{
					this.ForceUserToSave();
				} 
				// Checked again after the prompt: if the button is still enabled, the user did not
				// save, so the handler stops before any action runs on unsaved data.
				if(this.Form.tsBtnSave.Enabled == true) 
				{
					return;
				} 
				form = new  FormMacroManager(this.GetLevelCollection());
				try
				{
					form.Load();
					if(form.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
					{
						// Set to true while the action runs and reset to false afterwards; the
						// same pair wraps each part action in this file.
						this.SuspendBindingNormeLinBase = true;
						FormProcess FrmActions = new FormProcess(new ChangeMacroPartAction(this, form.CamMacroTable), false, true, false, false);
						try
						{
							FrmActions.RunWorkerAsync();
						} 
						finally
						{
							if(FrmActions != null) 
							{
								FrmActions.Dispose();
							} 
						} 
						this.SuspendBindingNormeLinBase = false;
					} 
				} 
				finally
				{
					if(form != null) 
					{
						form.Dispose();
					} 
				} 
			} 
			catch(Exception ex)
			{
				ElnoRa.Data.MessageBox.Show(ex);
			} 
		} 

		/// <summary>
		/// Assigns toolings for the selection, but only when it is at Order level; other levels do
		/// nothing.
		/// </summary>
		private void event_ProjectAffectToolings(object a, EventArgs b)
		{
			string levelLabel = default;
			string preAssemblyLabel = default;
			
			// Log bouton
			ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnProjectAffectToolings);
			try
			{
				if(this.Form.tsBtnSave.Enabled == true) 
				{
					this.ForceUserToSave();
				} 
				// Tests for a disabled button instead of returning early, with the same effect:
				// nothing runs unless the data were saved.
				if(this.Form.tsBtnSave.Enabled == false) 
				{
					SelectedElementLevel lvlBradavan = this.GetLevelCollection();
					if(lvlBradavan.Level == ValvoNia.Base.Enums.Level.Order) 
					{
						levelLabel = aps.aicm(110529);
						preAssemblyLabel = string.Empty;
						// The pre-assembly label goes into the confirmation message only when the
						// pre-assembly parameter is on; otherwise an empty string is inserted.
						if(ValvoNia.Base.Param.bPreAssemblage == true) 
						{
							preAssemblyLabel = aps.aicm(110123);
						} 
						string message = aps.aicm(110237) + preAssemblyLabel + aps.aicm(109623) + levelLabel;
						// The process takes its tooling flags from fields of this manager, while
						// the level, the message and the labels travel in the AffectToolingsArgs
						// passed to RunWorkerAsync.
						FormProcess FrmProcess = new FormProcess(new AffectToolingsProcess()
						{
							UsinageStandard = this.hasStandardToolings,
							UsinageTraitement = this.hasTreatmentToolings,
							UsinageFinition = this.hasPaintingToolings,
							UsinageAssemblage = this.laserCuttingToolingId
						}, false, true, false, false);
						try
						{
							FrmProcess.RunWorkerAsync(new AffectToolingsArgs(message, aps.aicm(109625), lvlBradavan, levelLabel));
						} 
						finally
						{
							if(FrmProcess != null) 
							{
								FrmProcess.Dispose();
							} 
						} 
					} 
				} 
			} 
			catch(System.Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			} 
		} 

		private void event_editTooling(object a, EventArgs b)
		{
			FormProcessToolingManager form = default;
			try
			{
				if(this.Form.tsBtnSave.Enabled == true) 
				{
					this.ForceUserToSave();
				} 
				if(this.Form.tsBtnSave.Enabled == true) 
				{
					return;
				} 
				System.Windows.Forms.DataGridViewSelectedRowCollection selectedElements = null;
				// Only rows of the part grid are passed on; when another grid is active, the
				// tooling dialog receives null.
				if(this.activeGrid == this.Form.dgvPart) 
				{
					selectedElements = this.Form.dgvPart.SelectedRow;
				} 
				form = new  FormProcessToolingManager(selectedElements);
				try
				{
					form.Load();
					if(form.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
					{
						this.SuspendBindingNormeLinBase = true;
						
						// Copies each of the five processes chosen in the dialog into the
						// arguments read by ChangeToolingProcessPartAction.
						ChangeToolingProcessPartActionArgs actionArgs = new  ChangeToolingProcessPartActionArgs();
						actionArgs.MacroProcess = form.SelectedMacroProcess;
						actionArgs.ScribingProcess = form.SelectedScribingProcess;
						actionArgs.InlineChamferProcess = form.SelectedInlineChamferProcess;
						actionArgs.OutlineChamferProcess = form.SelectedOutlineChamferProcess;
						actionArgs.MarkProcess = form.SelectedMarkProcess;
						FormProcess FrmActions = new FormProcess(new ChangeToolingProcessPartAction(this, actionArgs), false, true, false, false);
						try
						{
							FrmActions.RunWorkerAsync();
						} 
						finally
						{
							if(FrmActions != null) 
							{
								FrmActions.Dispose();
							} 
						} 
						this.SuspendBindingNormeLinBase = false;
					} 
				} 
				finally
				{
					if(form != null) 
					{
						form.Dispose();
					} 
				} 
			} 
			catch(System.Exception ex)
			{
				ElnoRa.Data.MessageBox.Show(ex);
			} 
		} 

		/// <summary>
		/// Checks tube rotations using tooling priorities set in the rotation priority dialog for
		/// the Tube profile type.
		/// </summary>
		private void TubesRotationEvent(object sender, EventArgs e)
		{
			// LOG
			DevComponents.DotNetBar.ButtonItem item = sender as DevComponents.DotNetBar.ButtonItem;
			// The click is logged only when the sender is a ribbon button item.
			if(item != null) 
			{
				ValvoNia.UI.Log.WriteLogClickButton(item);
			} 
			try
			{
				if(this.Form.tsBtnSave.Enabled == true) 
				{
					this.ForceUserToSave();
				} 
				if(this.Form.tsBtnSave.Enabled == true) 
				{
					return;
				} 
				FormRotationPriorityManager SettingsForm = new  FormRotationPriorityManager(ProfileType.Tube);
				try
				{
					SettingsForm.Load();
					// Settings stored on the current company in CPY_ROTATION_PRIORITY replace the
					// dialog's loaded settings, but only when they deserialize to a non-null
					// object.
					TypeRotationSettings TRS = TypeRotationSettings.Deserialize(NormeLin.Base.Company.Company_Factory.GetById(ValvoNia.Base.CurrentCompany.ID).GetFirst().CPY_ROTATION_PRIORITY.ToString());
					if(TRS != null) 
					{
						SettingsForm.Settings = TRS;
					} 
					if(SettingsForm.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
					{
						TubesCheckingPartActionArgs actionArgs = new  TubesCheckingPartActionArgs();
						// The lambda captures SettingsForm, so each part's priority is computed
						// from the dialog's choices, always for the Saw workstation type.
						actionArgs.ToolingPriorityForPart = x => this.GetToolingPriorityForPart(SettingsForm, ValvoNia.Base.WorkstationType.WsType.Saw, x);
						this.SuspendBindingNormeLinBase = true;
						FormProcess FrmActions = new FormProcess(new TubesCheckingPartAction(this, actionArgs, null), false, true, false, false);
						try
						{
							FrmActions.RunWorkerAsync();
						} 
						finally
						{
							if(FrmActions != null) 
							{
								FrmActions.Dispose();
							} 
						} 
						this.SuspendBindingNormeLinBase = false;
						// The part filter is refreshed only after the check has run and the
						// binding flag has been cleared.
						this.RefreshPartFilter();
					} 
				} 
				finally
				{
					if(SettingsForm != null) 
					{
						SettingsForm.Dispose();
					} 
				} 
			} 
			catch(Exception Message)
			{
				ElnoRa.Data.MessageBox.Show(Message);
			} 
		} 

		/// <summary>
		/// Same flow as TubesRotationEvent but for the Angle profile type, again using Saw tooling
		/// priority.
		/// </summary>
		private void AnglesCheckingEvent(object sender, EventArgs args)
		{
			// LOG
			DevComponents.DotNetBar.ButtonItem item = sender as DevComponents.DotNetBar.ButtonItem;
			if(item != null) 
			{
				ValvoNia.UI.Log.WriteLogClickButton(item);
			} 
			try
			{
				if(this.Form.tsBtnSave.Enabled == true) 
				{
					this.ForceUserToSave();
				} 
				if(this.Form.tsBtnSave.Enabled == true) 
				{
					return;
				} 
				FormRotationPriorityManager SettingsForm = new  FormRotationPriorityManager(ProfileType.Angle);
				try
				{
					SettingsForm.Load();
					TypeRotationSettings TRS = TypeRotationSettings.Deserialize(NormeLin.Base.Company.Company_Factory.GetById(ValvoNia.Base.CurrentCompany.ID).GetFirst().CPY_ROTATION_PRIORITY.ToString());
					if(TRS != null) 
					{
						SettingsForm.Settings = TRS;
					} 
					if(SettingsForm.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
					{
						AnglesCheckingPartActionArgs actionArgs = new  AnglesCheckingPartActionArgs();
						actionArgs.ToolingPriorityForPart = x => this.GetToolingPriorityForPart(SettingsForm, ValvoNia.Base.WorkstationType.WsType.Saw, x);
						this.SuspendBindingNormeLinBase = true;
						FormProcess FrmActions = new FormProcess(new AnglesCheckingPartAction(this, actionArgs, null), false, true, false, false);
						try
						{
							FrmActions.RunWorkerAsync();
						} 
						finally
						{
							if(FrmActions != null) 
							{
								FrmActions.Dispose();
							} 
						} 
						this.SuspendBindingNormeLinBase = false;
						this.RefreshPartFilter();
					} 
				} 
				finally
				{
					if(SettingsForm != null) 
					{
						SettingsForm.Dispose();
					} 
				} 
			} 
			catch(Exception Message)
			{
				ElnoRa.Data.MessageBox.Show(Message);
			} 
		} 

		private void tbtnFeedback_Click(object sender, EventArgs e)
		{
			try
			{
				// Feedback is loaded only at Order level and only for a project with a positive
				// ID; the three -1 arguments are passed as they stand.
				if(this.currentLevel == ValvoNia.Base.Enums.Level.Order && this.projectElement.ID > 0) 
				{
					Jalvavel.Forms.Plm.Production.ProductionQtyFeedbackDataLoader lqc = new  Jalvavel.Forms.Plm.Production.ProductionQtyFeedbackDataLoader(this.currentLevel, this.projectElement.ID, -1, -1, -1);
					// Loading completes through the Completed event, which hands the data to
					// ContractDataLoaded; the handler is subscribed before Load is called.
					lqc.Completed += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ContractDataLoaded);
					lqc.Load();
				} 
			} 
			catch(System.Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			} 
		} 

		private void FormGestionAffaire_Tabs_SelectedTabChanging(object sender, EventArgs e)
		{
			try
			{
				ValvoNia.Base.Enums.Level level;
				// The contract tab loads for currentLevel and the phase tab for openLevel; any
				// other tab returns without loading.
				if(this.Form.tabStripGeneral.SelectedTab == this.Form.ContratTabItem) 
				{
					level = this.currentLevel;
				} 
				else if(this.Form.tabStripGeneral.SelectedTab == this.Form.PhaseTabItem) 
				{
					level = this.openLevel;
				} 
				else 
				{
					return;
				} 
				this.LoadSelectedTabInformation(this.Form.tabStripGeneral.SelectedTab, level);
			} 
			catch(System.Exception ex)
			{
				ElnoRa.MessageBox.Show(ex);
			} 
		} 

		private void btnSubcontracting_Click(object sender, EventArgs e)
		{
			ValvoNia.Base.Function FctOuverture = default;
			// Here the return value of ForceUserToSave decides whether to continue, rather than
			// the state of the save button.
			if(this.ForceUserToSave() == true) 
			{
				// The project's COM_ID is converted to an int with 0 passed as the fallback, and
				// the subcontracting screen opens only if that project has a subcontracted
				// process.
				if(NormeLin.Plm.Production.Processing_Factory.HaveProcessSubcontrating(-1, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.currentProject.COM_ID,0)) == true) 
				{
					ElnoRa.Data.Alridex.Subcontracting.SubcontractingFilter filter = ElnoRa.Data.Alridex.Subcontracting.SubcontractingFilter.Project;
					FctOuverture = new  ValvoNia.Base.Function();
					FctOuverture.TypeFunction = typeof(Jalvavel.Forms.Plm.Subcontracting.FormSubContractingManager);
					FctOuverture.bModification = true;
					// The subcontracting form receives the Project filter and the project ID as
					// its opening parameters.
					FctOuverture.Parameter = new object[]
					{
						filter,ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this.currentProject.COM_ID,0)
					};
					// The opened form is kept in managedForm, and SubContractingClosed is attached
					// to its SpDisposing event only when a form was returned.
					this.managedForm = this.SendRibbonDroitManager(FctOuverture);
					if(this.managedForm != null) 
					{
						this.managedForm.SpDisposing += new System.EventHandler(this.SubContractingClosed);
					} 
				} 
				else 
				{
					// When the project has no subcontracted process, a translated message is shown
					// instead of opening the form.
					ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(aps.aicm(109652)),ValvoNia.Base.Traduction.TradWord(aps.aicm(109745)),ValvoNia.Base.Enums.SP_Message_Image.Question,System.Windows.Forms.MessageBoxButtons.OK);
				} 
			} 
		} 
	} 
} 
