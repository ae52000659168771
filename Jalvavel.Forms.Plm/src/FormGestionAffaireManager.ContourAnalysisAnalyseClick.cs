/*
 * Toolbar handlers that run contour-analysis, welded-beam, erection-mark and part-synchronisation
 * work through a FormProcess, with this manager passed as context to most of the actions. Each
 * handler first calls ForceUserToSave when the save button is enabled, and goes ahead only if that
 * button is disabled afterwards. All but the part-synchronisation handler set
 * SuspendBindingNormeLinBase before the process runs and clear it after it returns. They then
 * refresh through EnableTimer, LoadAdditionals or ReloadCurrentLevel. Exceptions are caught in
 * each handler and shown in a message box, not propagated to the event loop.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Forms.Plm.ProjectManager.AssemblyAction;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Jalvavel.Processes.Plm.SynchPart;
using System;
using System.Windows.Forms;
using ContourAnalysisMode = ValvoNia.Cad.Cam3D.ContourAnalysisAction;
using MessageBox = ElnoRa.Data.MessageBox;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm
{

	public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext	{
		/// <summary>
		/// Runs the contour analysis in RunAnalysis mode. In technical debug mode the
		/// FormContourAnalysisManager dialog is shown first, and the analysis runs only if that
		/// dialog returns OK. Otherwise the analysis runs straight away.
		/// </summary>
		private void ContourAnalysisAnalyseClick(object a, System.EventArgs b)
		{
			// Only ButtonItem senders are logged; a click from another control type still runs the
			// action.
			ButtonItem buttonItem = a as ButtonItem;
			if (buttonItem != null)
			{
				Log.WriteLogClickButton(buttonItem);
			}
			try
			{
				if (Form.tsBtnSave.Enabled)
				{
					ForceUserToSave();
				}
				// The save button is read again after ForceUserToSave instead of assuming the save
				// happened. If the button is still enabled, the handler ends without doing
				// anything.
				if (!this.Form.tsBtnSave.Enabled)
				{
					FormContourAnalysisManager formContourAnalysisManager;
					FormProcess formProcess;
					if (Variables.IsModeDebugTech)
					{
						formContourAnalysisManager = new FormContourAnalysisManager();
						try
						{
							formContourAnalysisManager.Load();
							// Cancelling skips the process, but LoadAdditionals below still runs
							// because it sits outside this branch.
							if (formContourAnalysisManager.ShowDialog() == DialogResult.OK)
							{
								// The flag stays set for the whole process run and is cleared only
								// after RunWorkerAsync returns.
								base.SuspendBindingNormeLinBase = true;
								// ContourAnalysisAction receives this manager as its context plus
								// the mode. Every handler here passes the same four trailing
								// FormProcess flags.
								formProcess = new FormProcess(new ContourAnalysisAction(this, ContourAnalysisMode.RunAnalysis), false, true, false, false);
								try
								{
									// The finally block disposes the process form whether
									// RunWorkerAsync returns or throws.
									formProcess.RunWorkerAsync();
								}
								finally
								{
									if (formProcess != null)
									{
										((IDisposable)formProcess).Dispose();
									}
								}
								base.SuspendBindingNormeLinBase = false;
								// EnableTimer follows the flag reset in both branches, so the
								// timer restarts only after a run that returned normally.
								EnableTimer();
							}
						}
						finally
						{
							if (formContourAnalysisManager != null)
							{
								((IDisposable)formContourAnalysisManager).Dispose();
							}
						}
					}
					else
					{
						base.SuspendBindingNormeLinBase = true;
						FormProcess formProcess2 = new FormProcess(new ContourAnalysisAction(this, ContourAnalysisMode.RunAnalysis), false, true, false, false);
						try
						{
							formProcess2.RunWorkerAsync();
						}
						finally
						{
							if (formProcess2 != null)
							{
								((IDisposable)formProcess2).Dispose();
							}
						}
						base.SuspendBindingNormeLinBase = false;
						EnableTimer();
					}
					// Runs after either branch, including a cancelled debug dialog.
					LoadAdditionals();
				}
			}
			catch (Exception exception)
			{
				// Any failure in the save step, the dialog or the process is reported here, and
				// the handler does not rethrow.
				MessageBox.Show(exception);
			}
		}
		/// <summary>
		/// Same flow as ContourAnalysisAnalyseClick, with the action built in Repair mode.
		/// </summary>
		private void ContourAnalysisRepairClick(object a, System.EventArgs b)
		{
			ButtonItem buttonItem = a as ButtonItem;
			if (buttonItem != null)
			{
				Log.WriteLogClickButton(buttonItem);
			}
			try
			{
				if (Form.tsBtnSave.Enabled)
				{
					ForceUserToSave();
				}
				if (!this.Form.tsBtnSave.Enabled)
				{
					FormContourAnalysisManager formContourAnalysisManager;
					FormProcess formProcess;
					if (Variables.IsModeDebugTech)
					{
						formContourAnalysisManager = new FormContourAnalysisManager();
						try
						{
							formContourAnalysisManager.Load();
							if (formContourAnalysisManager.ShowDialog() == DialogResult.OK)
							{
								base.SuspendBindingNormeLinBase = true;
								formProcess = new FormProcess(new ContourAnalysisAction(this, ContourAnalysisMode.Repair), false, true, false, false);
								try
								{
									formProcess.RunWorkerAsync();
								}
								finally
								{
									if (formProcess != null)
									{
										((IDisposable)formProcess).Dispose();
									}
								}
								base.SuspendBindingNormeLinBase = false;
								EnableTimer();
							}
						}
						finally
						{
							if (formContourAnalysisManager != null)
							{
								((IDisposable)formContourAnalysisManager).Dispose();
							}
						}
					}
					else
					{
						base.SuspendBindingNormeLinBase = true;
						FormProcess formProcess2 = new FormProcess(new ContourAnalysisAction(this, ContourAnalysisMode.Repair), false, true, false, false);
						try
						{
							formProcess2.RunWorkerAsync();
						}
						finally
						{
							if (formProcess2 != null)
							{
								((IDisposable)formProcess2).Dispose();
							}
						}
						base.SuspendBindingNormeLinBase = false;
						EnableTimer();
					}
					LoadAdditionals();
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception);
			}
		}
		/// <summary>
		/// Same flow as ContourAnalysisAnalyseClick, with the action built in Simplify mode.
		/// </summary>
		private void ContourAnalysisSimplifyClick(object a, System.EventArgs b)
		{
			ButtonItem buttonItem = a as ButtonItem;
			if (buttonItem != null)
			{
				Log.WriteLogClickButton(buttonItem);
			}
			try
			{
				if (Form.tsBtnSave.Enabled)
				{
					ForceUserToSave();
				}
				if (!this.Form.tsBtnSave.Enabled)
				{
					FormContourAnalysisManager formContourAnalysisManager;
					FormProcess formProcess;
					if (Variables.IsModeDebugTech)
					{
						formContourAnalysisManager = new FormContourAnalysisManager();
						try
						{
							formContourAnalysisManager.Load();
							if (formContourAnalysisManager.ShowDialog() == DialogResult.OK)
							{
								base.SuspendBindingNormeLinBase = true;
								formProcess = new FormProcess(new ContourAnalysisAction(this, ContourAnalysisMode.Simplify), false, true, false, false);
								try
								{
									formProcess.RunWorkerAsync();
								}
								finally
								{
									if (formProcess != null)
									{
										((IDisposable)formProcess).Dispose();
									}
								}
								base.SuspendBindingNormeLinBase = false;
								EnableTimer();
							}
						}
						finally
						{
							if (formContourAnalysisManager != null)
							{
								((IDisposable)formContourAnalysisManager).Dispose();
							}
						}
					}
					else
					{
						base.SuspendBindingNormeLinBase = true;
						FormProcess formProcess2 = new FormProcess(new ContourAnalysisAction(this, ContourAnalysisMode.Simplify), false, true, false, false);
						try
						{
							formProcess2.RunWorkerAsync();
						}
						finally
						{
							if (formProcess2 != null)
							{
								((IDisposable)formProcess2).Dispose();
							}
						}
						base.SuspendBindingNormeLinBase = false;
						EnableTimer();
					}
					LoadAdditionals();
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception);
			}
		}
		/// <summary>
		/// Starts the welded-beam process for the current project and drawing. Unlike the contour
		/// handlers, it logs nothing and does not call LoadAdditionals afterwards.
		/// </summary>
		private void WeldedBeamClick(object a, System.EventArgs b)
		{
			try
			{
				if (Form.tsBtnSave.Enabled)
				{
					ForceUserToSave();
				}
				// Besides the save check, currentProject and currentDrawing must both be set and
				// not DBNull, because their name fields are read below. Otherwise the click does
				// nothing.
				if (!this.Form.tsBtnSave.Enabled && !ObjectExtensions.IsNullOrDbNull(currentProject) && !ObjectExtensions.IsNullOrDbNull(currentDrawing))
				{
					base.SuspendBindingNormeLinBase = true;
					// The manager receives the handle of the form's parent form, plus the project
					// COM_NAM and drawing DWG_NAM converted to strings.
					FormProcess formProcess = new FormProcess(new WeldedBeamManager(this, ((ContainerControl)Form).ParentForm.Handle, currentProject.COM_NAM.ToString(), currentDrawing.DWG_NAM.ToString()), false, true, false, false);
					try
					{
						formProcess.RunWorkerAsync();
					}
					finally
					{
						if (formProcess != null)
						{
							((IDisposable)formProcess).Dispose();
						}
					}
					base.SuspendBindingNormeLinBase = false;
					EnableTimer();
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception);
			}
		}
		/// <summary>
		/// Removes erection marks through an assembly action that uses this manager as context. No
		/// options dialog is shown, and EnableTimer is not called.
		/// </summary>
		private void RemoveErectionMarksClick(object a, System.EventArgs b)
		{
			try
			{
				if (Form.tsBtnSave.Enabled)
				{
					ForceUserToSave();
				}
				if (!this.Form.tsBtnSave.Enabled)
				{
					base.SuspendBindingNormeLinBase = true;
					FormProcess formProcess = new FormProcess(new RemoveErectionMarksAssemblyAction(this), false, true, false, false);
					try
					{
						formProcess.RunWorkerAsync();
					}
					finally
					{
						if (formProcess != null)
						{
							((IDisposable)formProcess).Dispose();
						}
					}
					base.SuspendBindingNormeLinBase = false;
					// The refresh happens only when the save check passed and the process returned
					// without throwing.
					LoadAdditionals();
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception);
			}
		}
		/// <summary>
		/// Asks for erection-mark options, runs the add action, and warns about assemblies that
		/// were not updated.
		/// </summary>
		private void AddErectionMarksClick(object a, System.EventArgs b)
		{
			try
			{
				if (Form.tsBtnSave.Enabled)
				{
					ForceUserToSave();
				}
				if (!this.Form.tsBtnSave.Enabled)
				{
					// The options dialog is constructed with CurrentCompany.ID.
					FormErectionMarksOptionsManager formErectionMarksOptionsManager = new FormErectionMarksOptionsManager(CurrentCompany.ID);
					try
					{
						formErectionMarksOptionsManager.Load();
						if (formErectionMarksOptionsManager.ShowDialog() == DialogResult.OK)
						{
							base.SuspendBindingNormeLinBase = true;
							AddErectionMarksAssemblyAction addErectionMarksAssemblyAction = new AddErectionMarksAssemblyAction(this, formErectionMarksOptionsManager.ErectionMarksOptions);
							// Subscribing lets ActionAssembly_MultiAssemblyChecking answer the
							// action's multi-assembly check during the run. The handler is removed
							// again once the result has been handled.
							addErectionMarksAssemblyAction.MultiAssemblyChecking += new AssemblyActionBase.MultiAssemblyCheckEventHandler(this.ActionAssembly_MultiAssemblyChecking);
							FormProcess formProcess = new FormProcess(addErectionMarksAssemblyAction, false, true, false, false);
							try
							{
								// The value returned by RunWorkerAsync is cast to
								// AssemblyActionResult; a null result just skips the warning.
								AssemblyActionResult assemblyActionResult = (AssemblyActionResult)formProcess.RunWorkerAsync();
								// The warning appears only when DisplayNotUpdatedAssembly is set
								// and at least one assembly is listed. An empty list shows
								// nothing.
								if (assemblyActionResult != null && assemblyActionResult.DisplayNotUpdatedAssembly && assemblyActionResult.NotUpdatedAssemblies.Count > 0)
								{
									// GetMessage returns two strings, which become the last two
									// arguments of the warning box after the translated title and
									// text.
									ValueTuple<string, string> message = assemblyActionResult.GetMessage();
									string text = message.Item1;
									string text2 = message.Item2;
									ElnoRa.MessageBox.Show(Traduction.TradWord(global::aps.aicm(111656)), Traduction.TradWord(global::aps.aicm(111679)), SP_Message_Image.Warning, text, text2);
								}
								addErectionMarksAssemblyAction.MultiAssemblyChecking -= new AssemblyActionBase.MultiAssemblyCheckEventHandler(this.ActionAssembly_MultiAssemblyChecking);
							}
							finally
							{
								if (formProcess != null)
								{
									((IDisposable)formProcess).Dispose();
								}
							}
							base.SuspendBindingNormeLinBase = false;
						}
						// Runs whether the options dialog was confirmed or cancelled, but only
						// inside the save-check branch.
						LoadAdditionals();
					}
					finally
					{
						if (formErectionMarksOptionsManager != null)
						{
							((IDisposable)formErectionMarksOptionsManager).Dispose();
						}
					}
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception);
			}
		}
		/// <summary>
		/// Synchronises parts for the current project through FormPartSynchManager and
		/// PartSynchProcess. It neither sets SuspendBindingNormeLinBase nor calls EnableTimer.
		/// </summary>
		private void PartSynchClick(object a, System.EventArgs b)
		{
			// Logs btnPartSynch directly, whichever control raised the event.
			Log.WriteLogClickButton(Form.btnPartSynch);
			try
			{
				if (Form.tsBtnSave.Enabled)
				{
					ForceUserToSave();
				}
				if (!this.Form.tsBtnSave.Enabled)
				{
					// When projectElement is null, the dialog gets -1 as the project ID instead of
					// failing on a null reference.
					FormPartSynchManager formPartSynchManager = new FormPartSynchManager(PartSynchMode.Project, (projectElement != null) ? projectElement.ID : -1);
					try
					{
						formPartSynchManager.Load();
						if (formPartSynchManager.ShowDialog() == DialogResult.OK)
						{
							FormProcess formProcess = new FormProcess(new PartSynchProcess(), false, true, false, false);
							try
							{
								// The parts chosen in the dialog and its KeepAutoMark setting are
								// passed as the process argument, not through the constructor.
								formProcess.RunWorkerAsync(new PartSynchProcessArgs(formPartSynchManager.ProcessedPartList, formPartSynchManager.KeepAutoMark));
							}
							finally
							{
								if (formProcess != null)
								{
									((IDisposable)formProcess).Dispose();
								}
							}
							// The view is reloaded only when the project level is shown; at other
							// levels it is left as is.
							if (this.currentLevel == Level.Project)
							{
								ReloadCurrentLevel();
							}
						}
					}
					finally
					{
						if (formPartSynchManager != null)
						{
							((IDisposable)formPartSynchManager).Dispose();
						}
					}
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception);
			}
		}
	}
}
