/*
 * Holds part of the main ribbon window's manager: license-terms selection, swapping function
 * screens, composer window placement, the close sequence, the periodic ribbon refresh and
 * plate-nesting connection checks. currentManagedForm is the screen shown in panel1; SuperposeForm
 * replaces it and the close handler disposes it repeatedly until none remains. frmMessage and
 * frmDialogMessage are two composer windows reused across calls, and their contents are copied
 * back and forth between them. UpdateSpRibbonPanel runs the refresh steps in a fixed order inside
 * a layout suspension, ending with InitDatabaseConfiguration and the SnitchLicence hook.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base.Helpers;
using ElnoRa;
using ElnoRa.Messages;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Single;
using ValvoNia.UI;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using NormeLin.Base.Lock;
using NormeLin.Base.Param;
using Jalvavel.Forms.Data.RabbitMQ.MessageAction;
using BaseItem = DevComponents.DotNetBar.BaseItem;
using Jalvavel.RabbitMQ.Helper;

namespace Jalvavel.Forms.Data
{

	public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
	{
		/// <summary>
		/// Only an OK result copies the dialog's Send2Cloud choice into Param and stores it as 1 or
		/// 0 under the Auth_Factory table; cancelling leaves both unchanged, and the using block
		/// disposes the dialog manager in every case.
		/// </summary>
		private void SelectLicenceFile(object sender, EventArgs e)
		{
			using (FormLicenseTermsManager frmLicenseTermsManager = new FormLicenseTermsManager(true))
			{
				frmLicenseTermsManager.Load();
				if (DialogResult.OK == frmLicenseTermsManager.ShowDialog())
				{
					Param.Send2Cloud = frmLicenseTermsManager.Send2Cloud;

					Param_Factory.EcritParam(Auth_Factory.TABLE_NAME, "Send2Cloud", (Param.Send2Cloud ? 1 : 0));
				}
			}
		}

		private void CleanupAllLocks()
		{
			// Any exception from CleanUpAll is caught and dropped, so a failed lock cleanup never
			// stops the caller.
			try
			{
				Lock_Factory.CleanUpAll();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// A screen must already be current, because currentManagedForm is dereferenced without a
		/// check; a null function throws ArgumentNullException before anything changes.
		/// </summary>
		public ManagedForm SuperposeForm(Function function)
		{
			if (function == null)
			{
				throw new ArgumentNullException();
			}
			// The previous screen is kept here because currentManagedForm is cleared before
			// StartFunctionForm runs, and it is passed as that call's second argument.
			ManagedForm managedForm = currentManagedForm;
			currentManagedForm.GetUserControl().Hide();
			base.Form.panel1.Controls.Remove(currentManagedForm.GetUserControl());
			currentManagedForm.RibbonToolPanel.TabEnabled = false;
			currentManagedForm = null;
			Function_Form function_Form = new Function_Form(function);
			ManagedForm managedForm2 = StartFunctionForm(function_Form, managedForm);
			// A null result means the new screen did not start: aor is invoked, and if
			// currentManagedForm was set again by then, that screen is shown and brought to the
			// front.
			if (managedForm2 == null)
			{
				aor(this, new EventArgs());
				if (currentManagedForm != null)
				{
					currentManagedForm.GetUserControl().Show();
					currentManagedForm.GetUserControl().BringToFront();
				}
			}
			return managedForm2;
		}

		public void SetWarningSPRegistryVisibility(bool visible)
		{
			base.Form.lbWarningSPRegistry.Visible = visible;
			// Tag mirrors Visible, so the requested state can be read back from the label.
			base.Form.lbWarningSPRegistry.Tag = visible;
		}

		public void ShowPlmMessageCreation(int mtpId = -1, int mgpId = -1, int conversationID = -1, string message = null, List<MessageContent> messageContents = null, string routeReply = null)
		{
			if (frmMessage == null)
			{
				frmMessage = new FormMessageCreationManager();
			}
			// Minimized main window: the composer is centred at 780x365. Otherwise it sits 30 px
			// in from the right and top of the client area, with its height 60 less than the main
			// form; with client width 1200 and composer width 780, x = 1200 - 780 - 30 = 390
			// before PointToScreen.
			if (base.Form.WindowState == FormWindowState.Minimized)
			{
				frmMessage.Form.StartPosition = FormStartPosition.CenterScreen;
				frmMessage.Form.Size = new Size(780, 365);
			}
			else
			{
				frmMessage.Form.Location = base.Form.PointToScreen(new Point(base.Form.ClientSize.Width - frmMessage.Form.Width - 30, 30));
				frmMessage.Form.Size = new Size(frmMessage.Form.Size.Width, base.Form.Size.Height - 60);
			}
			frmMessage.Display(mtpId, mgpId, conversationID, message, messageContents, routeReply, false);
			frmMessage.Form.Focus();
			// The handler is detached before being added, so a composer form reused across several
			// calls has frmMessage_FormClosed attached only once.
			frmMessage.Form.FormClosed -= frmMessage_FormClosed;
			frmMessage.Form.FormClosed += frmMessage_FormClosed;
		}

		/// <summary>
		/// Copies the dialog composer's content back into frmMessage while the dialog is still
		/// open, then closes the dialog and shows the main composer that
		/// ShowPlmMessageDialogCreation hid.
		/// </summary>
		public void RestoreMessageCreation()
		{
			if (frmMessage != null)
			{
				frmMessage.DisplayFromCopy(frmDialogMessage);
			}
			if (frmDialogMessage != null)
			{
				frmDialogMessage.Close();
			}
			if (frmMessage != null)
			{
				frmMessage.Form.Show();
			}
		}

		public void ShowPlmMessageDialogCreation(int mtpId = -1, int mgpId = -1, string message = null, List<MessageContent> messageContents = null, string routeReply = null)
		{
			if (frmDialogMessage == null)
			{
				frmDialogMessage = new FormMessageCreationManager();
			}
			// The dialog composer is seeded from frmMessage before the main composer is hidden;
			// the handler is detached and re-added for the same reason as above.
			frmDialogMessage.DisplayFromCopy(frmMessage);
			if (frmMessage != null)
			{
				frmMessage.Form.Hide();
			}
			frmDialogMessage.Form.FormClosed -= frmDialogMessage_FormClosed;
			frmDialogMessage.Form.FormClosed += frmDialogMessage_FormClosed;
		}

		protected override void Trad()
		{
			base.Trad();
			// The ribbon is laid out again after the base translation so it reflects the
			// translated texts.
			ControlExtender.LayoutRibbonsControl(base.Form.ribbonControl);
		}

		protected virtual void OnManagedFormChanged(ManagedFormChangedEventArgs e)
		{
			// With no subscribers, nothing is raised.
			if (ManagedFormChanged != null)
			{
				ManagedFormChanged(this, e);
			}
		}

		protected virtual void OnUpdateMessageCollection(UpdateMessageCollectionEventArgs e)
		{
		}

		private void OpenHelpFile()
		{
			// Failures while opening help are shown in a message box, not propagated.
			HelpFileManager helpFileManager = new HelpFileManager(base.Form);
			try
			{
				helpFileManager.OpenHelpFile();
			}
			catch (Exception exception)
			{
				ElnoRa.Data.MessageBox.Show(exception);
			}
		}

		private void OnTimer2Tick()
		{
			base.Form.lblDate.Text = DateTime.Now.ToLongDateString();
		}

		private void OnMainFormClosing(object sender, FormClosingEventArgs e)
		{
			// Confirmation is asked only when a screen is open and AskBeforeExit is set; answering
			// No cancels the close.
			if (currentManagedForm != null && Variables.LocalSettings.GlobalOptions.AskBeforeExit && ElnoRa.MessageBox.Show(Traduction.TradWord(Traducable.CONFIRM_EXIT), "", SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.No)
			{
				e.Cancel = true;
			}
			if (!e.Cancel)
			{
				// Each pass disposes the current screen; a false return from Dispose cancels the
				// close and ends the loop. The Closing flag stays true only while disposal keeps
				// succeeding.
				while (true)
				{
					// Dispose must clear or replace currentManagedForm when it returns true, or
					// this loop never ends. Trace with two screens: first Dispose true, loop;
					// second false, so e.Cancel is true and Closing false; the toolbar save is
					// then skipped.
					if (currentManagedForm != null && !e.Cancel)
					{
						Closing = true;
						e.Cancel = !currentManagedForm.Dispose();
						Closing = !e.Cancel;
						continue;
					}
					if (!e.Cancel)
					{
						// The quick access toolbar is saved for the current user and company only
						// after every screen disposed without cancelling.
						SaveQuickAccessToolbar(CurrentUser.ID, CurrentCompany.ID);
					}
					break;
				}
			}
		}

		private void InitFormDroitHandler(object sender, EventArgs e)
		{
			InitFormDroit();
		}

		private void UpdateSpRibbonPanel(object sender, EventArgs e)
		{
			_updatechecker.CheckUpdate(false);
			base.Form.pnlSpInfo.UpdateData();
			base.Form.pnlMessage.UpdateData(UpdateDataMode.Refresh);
			// The update check and data panels refresh before layout is suspended; the visibility
			// and ribbon changes then reflow once at ResumeLayout.
			base.Form.SuspendLayout();
			UpdateSidePanelsVisibility();
			UpdateComBarAndWarningVisibility();
			ControlExtender.LayoutRibbonsControl(base.Form.ribbonControl);
			InitDatabaseConfiguration();
			SnitchLicence();
			base.Form.ResumeLayout();
		}

		/// <summary>
		/// With a null ribbon bar or row, a successful check calls ash through MultiThreading instead of
		/// updating a ribbon bar. Connection exceptions are logged, not rethrown.
		/// </summary>
		private void CheckPlateNestingConnection(DevComponents.DotNetBar.RibbonBar ribbonBar, DataRow row)
		{
			if (VelviLor.Manager.HaveAutorisation(Features.PlateNesting))
			{
				try
				{
					if (CheckSolrozoCamConnection())
					{
						if (ribbonBar != null && row != null)
						{
							CreateRibbonButton(ribbonBar, row, true);
						}
						else
						{
							// When the DLL is missing, asi is invoked instead, and asj when
							// PlateNesting is not authorised.
							MultiThreading.InvokeMethod(new MethodInvoker(ash));
						}
					}
					else
					{
						MultiThreading.InvokeMethod(new MethodInvoker(asi));
					}
				}
				catch (Exception exception)
				{
					Log.WriteLog(exception, "SolrozoCom", "Check Connection", false);
				}
			}
			else
			{
				MultiThreading.InvokeMethod(new MethodInvoker(asj));
			}
		}

		/// <summary>
		/// The link counts as present only when the nesting CAM bin path resolves and
		/// SolrozoNestCom.dll exists there.
		/// </summary>
		private bool CheckSolrozoCamConnection()
		{
			// A null bin path means no connection, without touching the file system.
			string solrozoVersionConfiguration = SolrozoPathHelper.GetBinPath(ActcutVersion.V200, true);
			if (solrozoVersionConfiguration != null)
			{
				solrozoVersionConfiguration = Path.Combine(solrozoVersionConfiguration, "SolrozoNestCom.dll");
				return File.Exists(solrozoVersionConfiguration);
			}
			return false;
		}

		private bool ForceSolrozoConnection()
		{
			Param_Table parameters = Param_Factory.GetByParameterName(SP_PARAMETERS_ITEM.ALMACOM_DEPOT);
			Param_Row parameter = null;
			if (parameters != null && parameters.Count > 0)
			{
				parameter = parameters.First();
			}
			// A missing parameter row or a null PRM_X becomes an empty string, which returns false
			// without any connection attempt.
			string text2 = (parameter != null ? ObjectExtensions.ToStringValue(parameter.PRM_X) : null) ?? string.Empty;

			bool flag = false;
			if (!string.IsNullOrWhiteSpace(text2))
			{
				text2 = Tools.DecryptAndUncompress(text2);
				// Any earlier attachment is removed first, so the handler is attached once. It removes
				// itself only on the error that matches ck.bhx(400).
				ActcutManager.CheckSolrozoCamConnectionErrorEvent -= OnCheckSolrozoCamConnectionError;
				ActcutManager.CheckSolrozoCamConnectionErrorEvent += OnCheckSolrozoCamConnectionError;
				string text3 = ActcutManager.CheckConnection(text2);
				// The app name returned by CheckConnection is stored in Param and persisted only
				// when it differs from the current one.
				if (Param.PlateNestingAppName != text3)
				{
					Param.PlateNestingAppName = text3;
					Param_Factory.EcritParam(SP_PARAMETERS_ITEM.ALMACOM_DEPOT, "APP_NAME", text3);
				}
				// True means a connection check was made, whatever name came back.
				flag = true;
			}
			return flag;
		}

		private void OnCheckSolrozoCamConnectionError(string errorMessage)
		{
			// errorMessage must be non-null, since Equals is called on it; it and this are stored
			// on a new bb instance whose methods are then invoked through MultiThreading.
			bb state = new bb();
			state.ath = this;
			state.errorMesssage = errorMessage;
			if (state.errorMesssage.Equals(global::ck.bhx(400)))
			{
				ActcutManager.CheckSolrozoCamConnectionErrorEvent -= OnCheckSolrozoCamConnectionError;
				MultiThreading.InvokeMethod(new MethodInvoker(state.ati));
				return;
			}
			// Any message other than ck.bhx(400) is logged as an error and invokes atj, plus atk
			// unless it starts with ck.bhx(431).
			Log.WriteLog(LogEventType.Error, state.errorMesssage, "", "");
			MultiThreading.InvokeMethod(new MethodInvoker(state.atj));
			if (!state.errorMesssage.StartsWith(global::ck.bhx(431)))
			{
				MultiThreading.InvokeMethod(new MethodInvoker(state.atk));
			}
		}

		private void InitDatabaseConfiguration()
		{
			bc state = new bc();
			state.atl = this;
			// The keys are seeded with null values as the entries for the loader to fill.
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{
					"PlmDB1-Host",
					null
				},
				{
					"MTDB-UserID",
					null
				},
				{
					"MTDB-Password",
					null
				}
			};
			if (ConfigurationHelper.LoadServiceDatabaseConfiguration("RabbitMQ.PLM.Host", dictionary))
			{
				// All three values start empty so nothing from an earlier call is left over.
				state.plmServerName = state.plmUserName = state.plmPassWord = string.Empty;
				bool complete = true;
				string value;
				if (dictionary.TryGetValue("PlmDB1-Host", out value))
				{
					state.plmServerName = value;
				}
				else
				{
					complete = false;
				}
				if (dictionary.TryGetValue("MTDB-UserID", out value))
				{
					state.plmUserName = value;
				}
				else
				{
					complete = false;
				}
				if (dictionary.TryGetValue("MTDB-Password", out value))
				{
					state.plmPassWord = value;
				}
				else
				{
					complete = false;
				}
				// Because the keys are pre-seeded, complete turns false only if the loader removes
				// one; a null value still counts. atm then runs on the thread pool and is not
				// awaited.
				if (complete)
				{
					Task.Run(new Action(state.atm));
				}
			}
		}

		/// <summary>
		/// Empty here; UpdateSpRibbonPanel calls it last, so overrides run on each refresh.
		/// </summary>
		protected virtual void SnitchLicence()
		{
		}

		private bool ShowMessageCenterButtonEvent()
		{
			bool result = true;
			// False only with PartManager plus at least one of the other four modules; for
			// example, PartManager with ProductionViewer gives false, and ProjectManager alone
			// gives true.
			if (ModuleManager.Manager.HaveModule(Features.PartManager) && (ModuleManager.Manager.HaveModule(Features.ProjectManager) || ModuleManager.Manager.HaveModule(Features.ProductionManager) || ModuleManager.Manager.HaveModule(Features.ProductionViewer) || ModuleManager.Manager.HaveModule(Features.ProductionScheduling)))
			{
				result = false;
			}
			return result;
		}
	}
}
