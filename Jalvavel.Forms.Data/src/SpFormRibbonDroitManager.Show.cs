/*
 * Runs the ribbon form's lifetime and builds its environment. Show names and registers the calling
 * thread, then blocks in the form's message loop; if that loop throws, the exception and up to two
 * inner messages are shown in a message box. Load wires an update checker before handing over to
 * the base class. The Init methods resolve the base data folder (prompting the user if needed),
 * localise the ribbon's built-in texts and status labels, and show a splash screen before filling
 * the date and version labels. Dispose releases protection, the lock licence, the connection,
 * pooled disposables and form event handlers, and ends with the base class.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Resources;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using Jalvavel.Solrozo.Base.Helpers;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Lock_Licence;
using NormeLin.Base.Param;
using Jalvavel.Forms.Data.FileData;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Forms.Data.Link.Exceptions;
using Jalvavel.Forms.Data.RabbitMQ.MessageAction;
using BaseItem = DevComponents.DotNetBar.BaseItem;
using Jalvavel.Forms.Update;
using ZalneBex.Exceptions;
using Jalvavel.Processes;
using SX;

namespace Jalvavel.Forms.Data
{
	public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
	{
		/// <summary>
		/// Blocks the calling thread in Application.Run until the form closes, so anything after a
		/// call to Show runs only once the UI has ended.
		/// </summary>
		public override void Show()
		{
			try
			{
				try
				{
					// A thread's Name can be set only once, and a second assignment throws; the
					// empty catch absorbs that and any registration failure so the message loop
					// still starts.
					Thread.CurrentThread.Name = "Programme-" + Thread.CurrentThread.ManagedThreadId.ToString();
					ValvoNia.Base.Threading.ThreadPool.AddThread(Thread.CurrentThread, ThreadType.BACKGROUND);
				}
				catch
				{
				}
				Application.Run(base.Form);
			}
			catch (Exception ex)
			{
				// Text is the outer message, then the exception type name, then up to two inner
				// messages, each added only when it is not blank. For an inner exception "x" with
				// no further inner one, the result ends with Cause, a blank line, Message and "x".
				// The second inner message is reached only when the first one is not blank.
				string text = string.Empty;
				text += ex.Message;
				text = text + LanguageProvider.AppResources.GetString("ErrorExceptionType") + ex.GetType().Name + "'" + Environment.NewLine;
				bool flag2 = ex.InnerException != null;
				if (flag2)
				{
					text = text + LanguageProvider.AppResources.GetString("Cause") + Environment.NewLine + Environment.NewLine;
					bool flag3 = !string.IsNullOrWhiteSpace(ex.InnerException.Message);
					if (flag3)
					{
						text = text + Environment.NewLine + LanguageProvider.AppResources.GetString("Message") + Environment.NewLine + ex.InnerException.Message;
						bool flag4 = ex.InnerException.InnerException != null;
						if (flag4)
						{
							bool flag5 = !string.IsNullOrWhiteSpace(ex.InnerException.InnerException.Message);
							if (flag5)
							{
								text = text + Environment.NewLine + LanguageProvider.AppResources.GetString("Message") + Environment.NewLine + ex.InnerException.InnerException.Message;
							}
						}
					}
				}
				System.Windows.Forms.MessageBox.Show(text, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		public override void Dispose()
		{
			ProtectionHelper.DeleteEventProtectManager();
			ProtectionHelper.DisposeManager();
			// The lock licence is deleted only when drLock was set, so a session that never took a
			// lock makes no delete call.
			bool flag = this.drLock != null;
			if (flag)
			{
				Lock_Licence_Factory.DelLockLicence(this.dtLock, this.drLock);
			}
			ConnexionManager.PlmMain.CloseConnexion();
			DisposablePool.Dispose();
			ValvoNia.UI.Traduction.UnhandleDotNetBarLocalizationKeys();
			ActcutManager.DisposeAgiApplication();
			// Unhooking the FormClosed handlers detaches this manager from the message forms, so
			// closing them later does not call back into a disposed manager.
			bool flag2 = this.frmMessage != null;
			if (flag2)
			{
				this.frmMessage.Form.FormClosed -= this.frmMessage_FormClosed;
			}
			bool flag3 = this.frmDialogMessage != null;
			if (flag3)
			{
				this.frmDialogMessage.Form.FormClosed -= this.frmDialogMessage_FormClosed;
			}
			base.Dispose();
		}

		public override void Load()
		{
			// The update checker and its FormUpdateOpening handler are set up before aqh, aqg and
			// base.Load run.
			this._updatechecker = new UpdateChecker(base.Form);
			this._updatechecker.FormUpdateOpening += this._updatechecker_FormUpdateOpening;
			this.aqh();
			this.aqg();
			base.Load();
		}

		/// <summary>
		/// Loops until the BaseFolder parameter names an existing directory. An empty value throws
		/// at once. A missing folder throws when TimeSelectDB is zero or less; otherwise the user
		/// is asked to pick a folder, and cancelling throws.
		/// </summary>
		public void InitBaseFolder()
		{
			for (;;)
			{
				ValvoNia.Base.Param.sBaseFolder = StringFunctions.AddSlashToDirectory(Param_Factory.ValeurParam("BaseFolder", string.Empty).ToString().Trim());
				bool flag = ValvoNia.Base.Param.sBaseFolder != string.Empty;
				if (!flag)
				{
					throw new Exception("Le dossier " + ValvoNia.Base.Param.sBaseFolder);
				}
				bool flag2 = System.IO.Directory.Exists(ValvoNia.Base.Param.sBaseFolder);
				if (flag2)
				{
					Log.WriteLog(LogEventType.INFO, "Initialisation des paramètres de connexion", "Programme", ValvoNia.Base.Param.sBaseFolder);
					return;
				}
				Log.WriteLog(LogEventType.WARNING, "Le dossier de base n'a pas été spécifié. Veuillez le choisir et le valider.", "Programme", ValvoNia.Base.Param.sBaseFolder);
				bool flag3 = Variables.TimeSelectDB <= 0;
				if (flag3)
				{
					throw new Exception("Le dossier " + ValvoNia.Base.Param.sBaseFolder);
				}
				DialogResult dialogResult = DialogResult.None;
				// The folder dialog is shown through MultiThreading.InvokeMethod, and the result is captured
				// in a local so the loop can test it after the call returns.
				this.MultiThreading.InvokeMethod(delegate()
				{
					dialogResult = this.form.fbdChangeBaseFolder.ShowDialog();
				});
				bool flag4 = dialogResult == DialogResult.OK;
				if (!flag4)
				{
					throw new Exception("Le dossier " + ValvoNia.Base.Param.sBaseFolder);
				}
				// The chosen path is written back as the parameter, and the next pass re-reads it
				// through Param_Factory. The stored value, not the dialog's result, is therefore
				// what gets checked with Directory.Exists.
				Param_Factory.EcritParam("BaseFolder", "Dossier des données", this.form.fbdChangeBaseFolder.SelectedPath);
			}
		}

		public void InitEnvironnement()
		{
			// Paired with UnhandleDotNetBarLocalizationKeys in Dispose.
			ValvoNia.UI.Traduction.HandleDotNetBarLocalizationKeys();
			// Several ribbon texts share a key: both customize texts use UserIndividuel, and the
			// add and remove item texts reuse the same keys as the QAT dialog buttons.
			base.Form.ribbonControl.SystemText.QatCustomizeText = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.UserIndividuel");
			base.Form.ribbonControl.SystemText.QatCustomizeMenuLabel = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.UserIndividuel");
			base.Form.ribbonControl.SystemText.QatAddItemText = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.UserAdd");
			base.Form.ribbonControl.SystemText.QatRemoveItemText = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.UserRemove");
			base.Form.ribbonControl.SystemText.MinimizeRibbonText = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.DisplayTabsOnly");
			base.Form.ribbonControl.SystemText.MaximizeRibbonText = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.RestoreAndDock");
			base.Form.ribbonControl.SystemText.QatDialogAddButton = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.UserAdd");
			base.Form.ribbonControl.SystemText.QatDialogRemoveButton = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.UserRemove");
			base.Form.ribbonControl.SystemText.QatDialogCancelButton = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.Cancel");
			base.Form.ribbonControl.SystemText.QatDialogOkButton = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.OK");
			base.Form.ribbonControl.SystemText.QatDialogCaption = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.QATDialogCaption");
			base.Form.ribbonControl.SystemText.QatDialogCategoriesLabel = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.QATDialogCategoriesLabel");
			base.Form.ribbonControl.SystemText.QatDialogPlacementCheckbox = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.QATDialogPlacementCheckbox");
			base.Form.ribbonControl.SystemText.QatPlaceAboveRibbonText = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.UserShowAbove");
			base.Form.ribbonControl.SystemText.QatPlaceBelowRibbonText = LanguageProvider.TranslationResources.GetString("Ribbon.Prefixes.UserShowBelow");
			base.Form.pgbGeneral.Visible = false;
			base.Form.lblDate.Text = "";
			base.Form.lblDivers.Text = "";
			base.Form.lblSociete.Text = CurrentCompany.Name;
			base.Form.lblStatus.Text = "";
			base.Form.lblUtilisateur.Text = CurrentUser.Name;
			// No managed child form is current after initialisation.
			this.currentManagedForm = null;
			base.Form.btnQuit.Shortcuts.Add(eShortcut.CtrlQ);
			Log.WriteLog(LogEventType.INFO, "Initialisation de l'environnement", "Programme", "");
		}

		public void InitFormDroit()
		{
			// A missing or empty attribute leaves the ribbon expanded. Otherwise it is expanded
			// only when the trimmed value is "0", so " 0 " expands it and "1" collapses it.
			string ietmSystemValue = SpConfiguration.GetAttribute("RibbonExpand.Value", true);
			bool flag = string.IsNullOrEmpty(ietmSystemValue);
			if (flag)
			{
				base.Form.ribbonControl.Expanded = true;
			}
			else
			{
				base.Form.ribbonControl.Expanded = (ietmSystemValue.Trim() == "0");
			}
			Variables.VersionApplication = PackageVersion.GetVersion("", true);
			Variables.PublicPackageVersionName = PackageVersion.GetPublicName("");
			// The title is taken before the splash screen runs; a null Text becomes an empty
			// string.
			bool flag2 = base.Form.Text != null;
			if (flag2)
			{
				this.windowTitle = base.Form.Text.Trim();
			}
			else
			{
				this.windowTitle = string.Empty;
			}
			Variables.IsBeta = PackageVersion.IsBeta("");
			Variables.BetaVersion = PackageVersion.GetBetaVersion("");
			base.Form.btnSolrozoCam.Visible = false;
			// ShowDialog blocks while OnSplashScreenLoading does its work through the
			// SplashScreenLoading event. The handler is detached afterwards, and the finally block
			// disposes the splash form even if an exception is raised.
			FormSplashScreen formSplashScreen = new FormSplashScreen(base.Form.Text, Variables.VersionApplicationNewFormat(0));
			try
			{
				formSplashScreen.SplashScreenLoading += this.OnSplashScreenLoading;
				formSplashScreen.ShowDialog();
				formSplashScreen.SplashScreenLoading -= this.OnSplashScreenLoading;
			}
			finally
			{
				if (formSplashScreen != null)
				{
					formSplashScreen.Dispose();
				}
			}
			base.Form.lblDate.Text = DateTime.Now.ToLongDateString();
			// In technical debug mode the label shows the raw VersionApplication and the root
			// parameters. Otherwise it shows the two formatted versions from
			// VersionApplicationNewFormat(0) and (1).
			bool isModeDebugTech = Variables.IsModeDebugTech;
			if (isModeDebugTech)
			{
				base.Form.lblDivers.Text = Variables.VersionApplication + " " + LanguageProvider.TranslationResources.GetString("Form.Common.Labels.Root") + " :" + Variables.RootParameters.ToDbString();
			}
			else
			{
				base.Form.lblDivers.Text = string.Concat(new string[]
				{
					Variables.VersionApplicationNewFormat(0),
					" ",
					LanguageProvider.TranslationResources.GetString("Form.Common.Labels.Root") + " : ",
					Variables.VersionApplicationNewFormat(1)
				});
			}
		}
	}
}
