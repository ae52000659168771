/*
 * Runs the application's start-up sequence from a splash-screen loading handler, then opens the
 * user's start-up module. OnSplashScreenLoading works on the splash screen's worker and reports
 * each step through the event arguments' StepString, ProgressValue and ProgressBarVisible. Work
 * that must reach the UI goes through MultiThreading.InvokeMethod or a form's Invoke. A failed
 * version check or identification closes the application and skips every later step, and any
 * exception ends in a single catch that logs it and closes. OpenStartupModule works out a module
 * id from the current user and their groups, then starts the matching ribbon button's function.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Remoting;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Module;
using NormeLin.Base.Param;
using NormeLin.Base.Trad;
using NormeLin.Base.UsedModule;
using NormeLin.Base.UserGroup;
using VelviLor;

namespace Jalvavel.Forms.Data
{
	public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
	{
		/// <summary>
		/// Runs the whole start-up sequence on the splash screen's worker, reporting progress
		/// through e. UI work is marshalled through MultiThreading.InvokeMethod or Form.Invoke. Any exception
		/// stops the remaining steps and ends in the catch below.
		/// </summary>
		private void OnSplashScreenLoading(object sender, SplashScreenLoadingEventArgs e)
		{
			// Set by aos and passed on to aox only when the UpdateBaseFolder step is requested.
			bool initResult = false;
			FormSplashScreen splashScreen = (FormSplashScreen)sender;

			try
			{
				e.StepString = ck.bhx(50537);

				e.ProgressBarVisible = true;

				e.ProgressValue = 0;

				// Remoting is set up only in a 64-bit process. The handler is attached before
				// Load, so it is already in place if Load raises AddingRemotingDescription; it is
				// attached again on every run of this method.
				if (Environment.Is64BitProcess)
				{
					RemotingManager.AddingRemotingDescription += (RemotingDescriptionEventArgs args) =>
					{
						args.Add(new RemotingDescription(ck.bhx(47662), typeof(Jalvavel.Solrozo.Base.Remoting.ISolrozoControl), typeof(Jalvavel.Solrozo.Base.Remoting.SolrozoControl)));
					};

					RemotingManager.Load(false);

					// Without a remoting control, no log session is passed on and start-up carries
					// on.
					if (RemotingManager.RemotingControl != null)
					{
						RemotingManager.RemotingControl.SetLogSession(Variables.LogArgs, ((IMainForm)this).LogTargets, ((IMainForm)this).LogFilePath, Variables.LocalSettings);
					}
				}

				e.StepString = ck.bhx(50571);

				MultiThreading.InvokeMethod(new MethodInvoker(RunInitEnvironnement));

				e.ProgressValue = 8;

				e.StepString = ck.bhx(55219);

				initResult = aos();

				e.ProgressValue = 17;

				e.StepString = ck.bhx(55276);

				aqi();

				e.ProgressValue = 25;

				e.StepString = ck.bhx(55281);

				InitBaseFolder();

				e.ProgressValue = 33;

				e.StepString = ck.bhx(51213);

				string currentVersion = Param_Factory.ValeurParam(ck.bhx(54827), ck.bhx(54837)).ToString();

				string updateLocation = Param_Factory.ValeurParam(ck.bhx(54851), string.Empty).ToString();

				int buildNumber = Param_Factory.ValeurParam(ck.bhx(54883), 0).ToInt32(0);

				// ToInt32(0) turns a missing or unreadable value into 0, which is below 74 and so
				// leads to the database update further down.
				Variables.DbVersionBase = Param_Factory.ValeurParam(ck.bhx(54827), 0, ck.bhx(54906)).ToInt32(0);

				Func<string, bool> checkLocation = new Func<string, bool>(UpdateNationalReferentialPath);

				// On failure the message depends on whether RunOnExit already holds a process to
				// run, then the form is closed and nothing else here runs.
				if (!AutoUpdateHelper.CheckVersion(currentVersion, updateLocation, buildNumber, checkLocation, MultiThreading))
				{
					if (RunOnExit.ProcessToRun == null)
					{
						e.StepString = ck.bhx(54904);
					}

					else
					{
						e.StepString = ck.bhx(54941);
					}

					e.ProgressValue = 0;

					e.ProgressBarVisible = false;

					MultiThreading.InvokeMethod(new MethodInvoker(CloseAfterVersionCheckFailed));
				}

				else
				{
					bool databaseUpdated = false;

					// Records that an update ran so that aoy can be told about it later; a
					// non-empty text returned by DoUpdateDatabase is shown to the user as detail.
					if (Variables.DbVersionBase < 74)
					{
						e.StepString = ck.bhx(55039);

						string updateMessage = UpdateDatabase.DoUpdateDatabase();

						if (updateMessage != string.Empty)
						{
							ElnoRa.MessageBox.Show(Traduction.TradWord(ck.bhx(54546)) + Environment.NewLine + Traduction.TradWord(ck.bhx(54585)), Traduction.TradWord(ck.bhx(54634)), SP_Message_Image.Information, updateMessage, null);
						}

						databaseUpdated = true;
					}

					e.StepString = ck.bhx(54654);

					e.ProgressValue = 42;

					e.StepString = ck.bhx(54685);

					bool enableVariable = Param_Factory.ValeurParam(ck.bhx(54392), false, ck.bhx(54491)).ToBoolean(false);

					string variableValue = Param_Factory.ValeurParam(ck.bhx(54392), string.Empty, ck.bhx(54489)).ToString();

					// The first environment variable gets one of two fixed values depending on the
					// boolean parameter. The second variable is set only when the feature is
					// enabled and the text parameter is not blank.
					if (enableVariable)
					{
						Environment.SetEnvironmentVariable(ck.bhx(54053), ck.bhx(53510));

						if (!string.IsNullOrWhiteSpace(variableValue))
						{
							Environment.SetEnvironmentVariable(ck.bhx(53567), variableValue);
						}
					}

					else
					{
						Environment.SetEnvironmentVariable(ck.bhx(54053), ck.bhx(53569));
					}

					ProtectionHelper.GestionProtection((System.Windows.Forms.Form)base.Form, false);

					MultiThreading.InvokeMethod(new MethodInvoker(() =>
					{
					}));

					aot();

					DataBaseSourceModule sourceModule = new DataBaseSourceModule();

					ModuleManager.Manager.SetSourceModule(sourceModule);

					// The 3D robot simulation option is cleared only when neither robot feature is
					// licensed.
					if (!ModuleManager.Manager.HaveModule(Features.Telsazo3DRobot))
					{
						if (!ModuleManager.Manager.HaveModule(Features.Telsazo3DRobotNozomi))
						{
							Variables.LocalSettings.GlobalOptions.UseSimulationRobot3D = false;
						}
					}

					// Without the feasibility feature, all four feasibility checks are turned off.
					if (!ModuleManager.Manager.HaveModule(Features.TelsazoMtFeasability))
					{
						Param.CheckCoping = false;

						Param.CheckNotch = false;

						Param.CheckHaunch = false;

						Param.CheckHolesMinosse = false;
					}

					// Each failed check throws SpLicenseConflictException, which the catch reports
					// with DeleteUsedModules offered as the follow-up action.
					if (!arb())
					{
						throw new SpLicenseConflictException(ck.bhx(57263));
					}

					if (!arc())
					{
						throw new SpLicenseConflictException(ck.bhx(57321));
					}

					if (!ard())
					{
						throw new SpLicenseConflictException(ck.bhx(56863));
					}

					// Customer name and serial number reach the splash screen only after the
					// licence checks pass.
					e.UserName = VelviLor.Manager.CustomerName;

					e.SerialNumber = VelviLor.Manager.SerialNumber;

					e.ProgressValue = 50;

					e.StepString = ck.bhx(56933);

					// A missing parameter becomes an empty string, and Trim removes surrounding
					// spaces.
					Param.UseSpecificDC = Param_Factory.ValeurParam(ck.bhx(56917), "").ToString().Trim();

					MultiThreading.InvokeMethod(new MethodInvoker(ActivateForm));

					// Identification runs on the splash screen's thread, and its boolean result
					// decides whether start-up continues.
					if (!(bool)splashScreen.Invoke(new BoolResultDelegate(Identification)))
					{
						e.StepString = ck.bhx(56971);

						e.ProgressValue = 0;

						e.ProgressBarVisible = false;

						MultiThreading.InvokeMethod(new MethodInvoker(CloseAfterIdentificationFailed));
					}

					else
					{
						// Created here but filled in only after the licence loop, just before the
						// usage check.
						be databaseWarning = new be();

						e.StepString = ck.bhx(57023);

						e.ProgressValue = 55;

						e.StepString = ck.bhx(57039);

						InitParam();

						if (Param.TestEnv)
						{
							MultiThreading.InvokeMethod(new MethodInvoker(asb));
						}

						e.StepString = ck.bhx(57079);

						aoy(databaseUpdated, false);

						e.ProgressValue = 58;

						// The integer returned by CheckSloanParamActivation is read as a set of
						// step flags, and each step below runs only when its flag is present.
						at steps = (at)base.Form.Invoke(new IntResultDelegate(CheckSloanParamActivation));

						if ((steps & at.UpdateBaseFolder) == at.UpdateBaseFolder)
						{
							e.StepString = ck.bhx(56620);

							// aox receives true when macro initialisation for specific
							// workstations fails and false when it succeeds.
							if (!InitializeMacrosForSpecificWorkstations())
							{
								aox(true, initResult);
							}

							else
							{
								aox(false, initResult);
							}

							e.ProgressValue = 58;
						}

						e.StepString = ck.bhx(56642);

						e.ProgressValue = 59;

						if ((steps & at.PlateOffcutsImport) == at.PlateOffcutsImport)
						{
							e.StepString = ck.bhx(56704);

							if (!(bool)base.Form.Invoke(new SplashScreenLoadingDelegate(PlateOffcutsImport), new object[] { splashScreen, e }))
							{
								// A failed import is recorded through AddSloanFlagActivation with its own code: 2, 4
								// or 8 depending on the step.
								AddSloanFlagActivation(2);
							}

							e.StepString = ck.bhx(56764);

							e.ProgressValue = 60;
						}

						e.StepString = ck.bhx(56321);

						e.ProgressValue = 59;

						if ((steps & at.IniInterfaceImport) == at.IniInterfaceImport)
						{
							e.StepString = ck.bhx(56428);

							// As with the plate offcuts import, the import runs on the main form's
							// thread with the splash screen and these event arguments.
							if (!(bool)base.Form.Invoke(new SplashScreenLoadingDelegate(IniInterfaceImport), new object[] { splashScreen, e }))
							{
								AddSloanFlagActivation(4);
							}

							e.StepString = ck.bhx(56448);

							e.ProgressValue = 60;
						}

						e.ProgressValue = 60;

						if ((steps & at.InitGapCoefficient) == at.InitGapCoefficient)
						{
							e.StepString = ck.bhx(56526);

							// Unlike the two imports, this runs directly on the worker rather than
							// through Invoke.
							if (!InitGapCoefficientProcess(splashScreen, e))
							{
								AddSloanFlagActivation(8);
							}
						}

						e.ProgressValue = 61;

						e.StepString = ck.bhx(56090);

						InitParamCompany();

						e.ProgressValue = 62;

						e.StepString = ck.bhx(56155);

						CheckParamCompany();

						e.ProgressValue = 65;

						e.StepString = ck.bhx(55380);

						CheckPlateNestingConnection(null, null);

						e.ProgressValue = 70;

						CheckSpecificLibraires();

						e.ProgressValue = 75;

						e.StepString = ck.bhx(55349);

						aqq();

						MultiThreading.InvokeMethod(new MethodInvoker(asc));

						e.ProgressValue = 80;

						e.StepString = ck.bhx(56568);

						Trad_Factory.InitDicoTblCol();

						MultiThreading.InvokeMethod(new MethodInvoker(asd));

						e.ProgressValue = 90;

						e.StepString = ck.bhx(55342);

						MultiThreading.InvokeMethod(new MethodInvoker(ase));

						e.ProgressValue = 100;

						// Only the PartManager, ProjectManager and ProductionManager features are
						// checked. The break stops the loop at the first warning, so at most one
						// warning is shown.
						for (int index = 0; index < VelviLor.Manager.CompleteFeatureInfoList.Count; index++)
						{
							bf licenseWarning = new bf();

							licenseWarning.featureInfo = VelviLor.Manager.CompleteFeatureInfoList[index];

							if (licenseWarning.featureInfo.Feature != Features.PartManager && licenseWarning.featureInfo.Feature != Features.ProjectManager && licenseWarning.featureInfo.Feature != Features.ProductionManager)
							{
								continue;
							}

							if (licenseWarning.featureInfo.IsValid)
							{
								if (licenseWarning.featureInfo.ValidityDate.HasValue)
								{
									// Warns when the validity date falls within the next 30 days.
									// For example, on day D the warning date is D+30, so a feature
									// valid until D+20 triggers it and one valid until D+40 does
									// not.
									DateTime warningDate = DateTime.Now.Date.AddDays(30.0);

									if (warningDate > licenseWarning.featureInfo.ValidityDate.Value)
									{
										MultiThreading.InvokeMethod(new MethodInvoker(licenseWarning.atq));
										break;
									}
								}
							}
						}

						databaseWarning.percentUsed = ConnexionManager.PlmMain.Info.PercentUsed;

						databaseWarning.dbName = ((ConnectionFlavorBase)ConnexionManager.PlmMain).DbName.Trim();

						// The warning is raised at 90 percent use or more.
						if (databaseWarning.percentUsed >= 90)
						{
							MultiThreading.InvokeMethod(new MethodInvoker(databaseWarning.atp));
						}

						// Runs as the last step before the progress bar is hidden, and only after
						// identification succeeded.
						OpenStartupModule();

						e.ProgressBarVisible = false;
					}
				}
			}

			catch (Exception ex)
			{
				// A cancelled start is only logged, with no message. Licence conflicts and other
				// errors are logged and shown to the user. CloseAfterStartError then runs in every error case.
				if (ex is SpStartCanceledException)
				{
					Log.WriteLog(LogEventType.Error, ck.bhx(55409), ck.bhx(55432), "");
				}

				else if (ex is SpLicenseConflictException)
				{
					Log.WriteLog(LogEventType.Error, ck.bhx(55424), ck.bhx(55432), "");

					e.ShowExceptionMessage(ex, true, new ActionDelegate(DeleteUsedModules));
				}

				else
				{
					Log.WriteLog(LogEventType.Error, ck.bhx(55424), ck.bhx(55432), "");

					e.ShowExceptionMessage(ex, false, null);
				}

				MultiThreading.InvokeMethod(new MethodInvoker(CloseAfterStartError));
			}

			// Logged once the try or the catch has finished, so it is also written after an error.
			Log.WriteLog(LogEventType.Information, ck.bhx(55442), ck.bhx(55432), "");
		}

		/// <summary>
		/// Passed as the action for a licence conflict; it deletes every used-module record through
		/// UsedModule_Factory.
		/// </summary>
		private void DeleteUsedModules()
		{
			UsedModule_Factory.DeleteAll();
		}

		/// <summary>
		/// A positive module id set on the user is used as it is. Otherwise the id comes from a
		/// single group with exactly one authorised module, or from the one distinct non -1 value
		/// shared by the groups. Non-admin users must also be authorised for that module. The
		/// method returns quietly at any point where no unique module, no authorisation or no
		/// usable button is found.
		/// </summary>
		private void OpenStartupModule()
		{
			UserGroup_Table userGroups = null;

			List<int> authorisedModules = null;

			int startupModule = CurrentUser.StartupModule;

			userGroups = UserGroup_Factory.GetUserGroupForCurentUser();

			if (startupModule <= 0)
			{
				// With one group but zero or several authorised modules, startupModule keeps the
				// user's value.
				if (userGroups.Count == 1)
				{
					authorisedModules = Module_Factory.GetAuthorisedModuleByGroup(new List<int>
					{
						userGroups.First().UGR_ID.ToInt32(0)
					});

					if (authorisedModules.Count == 1)
					{
						startupModule = authorisedModules.First();
					}
				}

				// With a negative id, the group fallback is used only when exactly one distinct
				// MFC_ID other than -1 exists across the groups.
				if (startupModule < 0)
				{
					if (userGroups.Select(u => u.MFC_ID.ToInt32(-1)).Distinct().Count(u => u != -1) != 1)
					{
						return;
					}
				}

				if (startupModule < 0)
				{
					startupModule = userGroups.Select(az.ask.ata).First(u => u != -1);
				}
			}

			// Also stops when the id is 0, since the fallbacks above act only on negative values.
			if (startupModule <= 0)
			{
				return;
			}

			// If any group is an admin group, the authorisation check is skipped.
			if (!userGroups.Any(m => m.UGR_ADM.ToBoolean(false)))
			{
				if (!Module_Factory.IsModuleAuthorised(userGroups.Select(az.ask.atd).ToList(), startupModule))
				{
					return;
				}
			}

			foreach (BaseItem item in bradavanButtonItem)
			{
				ButtonItem button = item as ButtonItem;

				if (button != null)
				{
					// Appending the separator to the name lets an id at the very end of the name
					// match as well as one between separators. The separator must come before the
					// digits, so id 12 does not match a name part "112".
					if ((button.Name + ck.bhx(58607)).Contains(ck.bhx(58607) + startupModule.ToString() + ck.bhx(58607)))
					{
						bg moduleLauncher = new bg();

						moduleLauncher.atr = this;

						// A matching but disabled button ends the search without trying other
						// buttons.
						if (!button.Enabled)
						{
							return;
						}

						moduleLauncher.btnFunction = button.Tag as Function_Form;

						// When the tag is not a Function_Form, the loop goes on to the next
						// button.
						if (moduleLauncher.btnFunction != null)
						{
							MultiThreading.InvokeMethod(new MethodInvoker(moduleLauncher.ats));

							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears the quick access customise item's tooltip and logs it.
		/// </summary>
		private void ClearQuickAccessTooltip()
		{
			((BaseItem)base.Form.qatCustomizeItem1).Tooltip = "";

			Log.WriteLog(LogEventType.Information, ck.bhx(57368), ck.bhx(57406), "");
		}

		/// <summary>
		/// Shows or hides the ribbon control and logs it, with the same log text whatever the
		/// value.
		/// </summary>
		private void SetRibbonVisible(bool visible)
		{
			((System.Windows.Forms.Control)base.Form.ribbonControl).Visible = visible;

			Log.WriteLog(LogEventType.Information, ck.bhx(57414), ck.bhx(57425), "");
		}
	}
}
