/*
 * Runs a CAM 3D export against a Tekla model. The constructor sets the application's identity,
 * InitializeData loads settings from the roaming profile, and Run opens the manager form.
 * ExportDoWork drives one export on the background worker. It creates the log and hooks the
 * worker's validated and cancelled events. It then calls ExportCAM3D and pumps window messages
 * until the validated event clears the run flag, then unhooks the events and processes the log.
 * ExportCAM3D connects through ts, picks the output folder, checks write access and calls Export;
 * each failure shows a message box, writes a closing summary and ends log mode before returning.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Tekla;
using Jalvavel.Forms;
using QuavoRio.Application;

namespace QuavoRio.ExportCAM3D
{
	internal class ExportCAM3DApplication : QuavoRio.Application.TeklaApplication
	{
		/// <summary>
		/// Set true when an export starts and cleared only by BgWorkerValidatedAction; ExportDoWork
		/// spins on it, so its pump loop ends only after that event is raised.
		/// </summary>
		private bool run;

		/// <summary>
		/// Casts the base settings field to the export's own settings type; returns null before
		/// InitializeData assigns it, and the direct cast throws InvalidCastException if the field
		/// holds another type.
		/// </summary>
		internal ExportCAM3DSettings Settings
		{
			get
			{
				if (this.settings != null)
				{
					return (ExportCAM3DSettings)this.settings;
				}
				return null;
			}
		}

		/// <summary>
		/// Same pattern for the manager form: null until Run creates it and again after Dispose
		/// clears it.
		/// </summary>
		internal FormExportCAM3DManager Main
		{
			get
			{
				if (this.main != null)
				{
					return (FormExportCAM3DManager)this.main;
				}
				return null;
			}
		}

		/// <summary>
		/// Licensing is off and the options entry is on, so OpenOptions can be reached; the
		/// displayed name comes from av.ti.
		/// </summary>
		internal ExportCAM3DApplication()
		{
			this.type = ValvoNia.Cad.Tekla.TeklaApplication.ExportCAM3D;
			this.useLicence = false;
			this.run = false;
			this.name = av.ti(34287);
			this.useOptions = true;
		}

		protected override void InitializeData()
		{
			base.InitializeData();
			this.settings = new ExportCAM3DSettings();
			// Moves a settings file left beside the executable into the roaming profile, but only
			// when the profile has none yet. A file already in the profile is never overwritten.
			// The file is copied, then deleted where the executable folder can be written to.
			string text = Path.Combine(Variables.UserRoamingProfileFolder, av.ti(33287));
			if (!File.Exists(text))
			{
				string text2 = Path.Combine(Variables.ExecutableFolder, av.ti(33287));
				if (File.Exists(text2))
				{
					File.Copy(text2, text);
					try
					{
						File.Delete(text2);
					}
					catch
					{
					}
				}
			}
			// The path is built the same way as text, so settings are always read from the profile
			// folder, whether or not a file was just moved there.
			this.settings.Open(Path.Combine(Variables.UserRoamingProfileFolder, av.ti(33287)));
		}

		protected override void Run()
		{
			// Show is modeless, so Run returns while the form stays open; the form is kept in main
			// so Dispose can release it.
			this.main = new FormExportCAM3DManager(this);
			this.main.Load();
			this.main.Show();
		}

		internal override void Dispose()
		{
			// The form is disposed and the field cleared before base cleanup, so Main reads null
			// afterwards and this method never disposes the same form twice.
			if (this.main != null)
			{
				this.main.Dispose();
				this.main = null;
			}
			base.Dispose();
		}

		internal override void OpenOptions()
		{
			// ShowDialog blocks until the options form closes; the form is then disposed at once
			// because nothing else keeps a reference to it.
			FormExportCAM3DOptionsManager formExportCAM3DOptionsManager = new FormExportCAM3DOptionsManager(this);
			((ObjectManager<FormExportCAM3DOptions>)formExportCAM3DOptionsManager).Load();
			formExportCAM3DOptionsManager.ShowDialog();
			formExportCAM3DOptionsManager.Dispose();
		}

		private void ExportDoWork(object sender, DoWorkEventArgs e)
		{
			// Nothing happens when no worker is set; the log file is created first and its path is
			// then passed to the worker.
			if (this.bgWorker != null)
			{
				this.CreateLogFile();
				this.run = true;
				// Handlers are attached before the export starts so a validation or cancellation
				// raised during it is received.
				this.bgWorker.CanceledAction += new EventHandler(this.BgWorkerCanceledAction);
				this.bgWorker.ValidatedAction += new EventHandler(this.BgWorkerValidatedAction);
				this.bgWorker.LogFilePath = this.logFilePath;
				this.bgWorker.TradStatusText = false;
				this.ExportCAM3D();
				// After ExportCAM3D returns, DoEvents keeps this thread handling window messages
				// until BgWorkerValidatedAction sets run to false; the cancelled handler does not
				// change run.
				while (this.run)
				{
					System.Windows.Forms.Application.DoEvents();
				}
				// Removing with a new delegate works because delegates for the same method and
				// target compare equal; without it each later export would add another pair of
				// handlers to the same worker.
				this.bgWorker.CanceledAction -= new EventHandler(this.BgWorkerCanceledAction);
				this.bgWorker.ValidatedAction -= new EventHandler(this.BgWorkerValidatedAction);
				// The log is processed only after the handlers are removed, that is after the
				// worker has signalled validation.
				this.ProcessLogFile();
			}
		}

		private void BgWorkerValidatedAction(object sender, EventArgs e)
		{
			this.run = false;
		}

		/// <summary>
		/// Writes a cancellation line framed by blank lines to the worker log and to the
		/// application log, then marks the export object Cancelled; ts must already hold the
		/// ExportCAM3D created by ExportCAM3D, or the cast or member access throws.
		/// </summary>
		private void BgWorkerCanceledAction(object sender, EventArgs e)
		{
			this.bgWorker.AddLogMessage(string.Empty);
			this.bgWorker.AddLogMessage(av.ti(33318) + Traduction.TradWord(av.ti(33313)) + av.ti(33328));
			this.bgWorker.AddLogMessage(string.Empty);
			Log.WriteLog(LogEventType.INFORMATION, av.ti(33318) + Traduction.TradWord(av.ti(33313)) + av.ti(33328), av.ti(33339), "");
			((ExportCAM3D)this.ts).Status = ApplicationStatus.Cancelled;
		}

		private void ExportCAM3D()
		{
			Log.WriteLog(LogEventType.Info, av.ti(33444), av.ti(33458), "");
			// Settings are saved before connecting, so the stored settings match this run even
			// when it stops early.
			this.settings.SaveSettings();
			Log.WriteLog(LogEventType.Info, av.ti(33485), av.ti(33458), "");
			// The stopwatch starts right after the opening line with date and time; every exit
			// path below reads its elapsed time for the closing summary.
			this.timer = new Stopwatch();
			this.bgWorker.AddLogMessage(av.ti(33502) + Traduction.TradWord(av.ti(33497)) + av.ti(33512) + DateTime.Now.ToShortDateString() + av.ti(33520) + DateTime.Now.ToLongTimeString());
			this.bgWorker.AddLogMessage(string.Empty);
			this.timer.Start();
			bool flag = false;
			Exception exception = null;
			try
			{
				Log.WriteLog(LogEventType.Info, av.ti(33534), av.ti(33458), "");
				// flag stays false unless the connection status reads Connected, and any exception
				// is kept so the branch below can pick the message.
				this.ts = new ExportCAM3D(this);
				this.ts.ConnectToApiManager(this.version);
				if (this.ts.ConnectionStatus == TeklaConnectionStatus.Connected)
				{
					flag = true;
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, av.ti(33563) + this.version.ToString(), av.ti(33458), false);
				exception = ex;
			}

			// Without an exception the failure is a plain non-connection and gets a warning box;
			// with one, an error box also shows the exception type and message. Both paths end log
			// mode and return.
			if (!flag || this.ts == null || exception != null)
			{
				Log.WriteLog(LogEventType.WARNING, av.ti(33614), av.ti(33458), "");
				if (exception == null)
				{
					string message = Traduction.TradWord(av.ti(33628));
					System.Windows.Forms.MessageBox.Show(message, this.name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					Log.WriteLog(LogEventType.INFORMATION, message, av.ti(33458), "");
					((BackgroundWorker)this.bgWorker).ReportProgress(-1, string.Empty);
					this.bgWorker.AddLogMessage(string.Empty);
					this.bgWorker.AddLogMessage(Traduction.TradWord(av.ti(33653)) + av.ti(33662));
					this.bgWorker.AddLogMessage(message);
					this.bgWorker.AddLogMessage(string.Empty);
					this.bgWorker.AddLogMessage(string.Empty);
					this.bgWorker.AddLogMessage(av.ti(33502) + Traduction.TradWord(av.ti(33658)) + av.ti(33512) + DateTime.Now.ToShortDateString() + av.ti(33520) + DateTime.Now.ToLongTimeString());
					this.bgWorker.AddLogMessage(string.Empty);
					// Uses TimeSpan components, not totals: after 3723.045 seconds, Hours is 1,
					// Minutes 2, Seconds 3 and Milliseconds 45, each formatted with its av.ti
					// format string and joined by separators. The stopwatch is still running here;
					// only the success path stops it.
					this.bgWorker.AddLogMessage(av.ti(33675) + Traduction.TradWord(av.ti(33687)) + av.ti(33700)
						+ this.timer.Elapsed.Hours.ToString(av.ti(33696)) + av.ti(33709)
						+ this.timer.Elapsed.Minutes.ToString(av.ti(33696)) + av.ti(33706)
						+ this.timer.Elapsed.Seconds.ToString(av.ti(33696)) + av.ti(33719)
						+ this.timer.Elapsed.Milliseconds.ToString(av.ti(33716)) + av.ti(33712));
					this.bgWorker.AddLogMessage(string.Empty);
					this.bgWorker.EndLogMode();
					return;
				}

				string text = Traduction.TradWord(av.ti(33729));
				text = text + Environment.NewLine + Environment.NewLine;
				text = text + exception.GetType().ToString() + av.ti(33700) + exception.Message;
				System.Windows.Forms.MessageBox.Show(text, this.name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.WriteLog(exception, av.ti(33458), "", false);
				((BackgroundWorker)this.bgWorker).ReportProgress(-1, string.Empty);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(Traduction.TradWord(av.ti(32785)) + av.ti(33662));
				this.bgWorker.AddLogMessage(text);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(av.ti(33502) + Traduction.TradWord(av.ti(33658)) + av.ti(33512) + DateTime.Now.ToShortDateString() + av.ti(33520) + DateTime.Now.ToLongTimeString());
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(av.ti(33675) + Traduction.TradWord(av.ti(33687)) + av.ti(33700)
					+ this.timer.Elapsed.Hours.ToString(av.ti(33696)) + av.ti(33709)
					+ this.timer.Elapsed.Minutes.ToString(av.ti(33696)) + av.ti(33706)
					+ this.timer.Elapsed.Seconds.ToString(av.ti(33696)) + av.ti(33719)
					+ this.timer.Elapsed.Milliseconds.ToString(av.ti(33716)) + av.ti(33712));
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.EndLogMode();
				return;
			}

			Log.WriteLog(LogEventType.Info, av.ti(32808), av.ti(33458), "");
			Log.WriteLog(LogEventType.Info, av.ti(32870), av.ti(33458), "");
			string modelPath = this.ts.GetModelPath();
			if (!string.IsNullOrEmpty(modelPath))
			{
				// With ExportInModelFolder set, output goes to a fixed subfolder of the model
				// path; otherwise ExportPath from the settings is used as stored.
				if (this.Settings.FormSettings.ExportInModelFolder)
				{
					this.workingDirectory = Path.Combine(modelPath, av.ti(32894));
				}
				else
				{
					this.workingDirectory = this.Settings.FormSettings.ExportPath;
				}
			}
			else
			{
				// A null or empty model path ends the run with a warning box and the same closing
				// summary as the connection failure.
				string noModelText = Traduction.TradWord(av.ti(32898));
				System.Windows.Forms.MessageBox.Show(noModelText, this.name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.WriteLog(LogEventType.WARNING, noModelText, av.ti(33458), "");
				((BackgroundWorker)this.bgWorker).ReportProgress(-1, string.Empty);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(Traduction.TradWord(av.ti(33653)) + av.ti(33662));
				this.bgWorker.AddLogMessage(noModelText);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(av.ti(33502) + Traduction.TradWord(av.ti(33658)) + av.ti(33512) + DateTime.Now.ToShortDateString() + av.ti(33520) + DateTime.Now.ToLongTimeString());
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(av.ti(33675) + Traduction.TradWord(av.ti(33687)) + av.ti(33700)
					+ this.timer.Elapsed.Hours.ToString(av.ti(33696)) + av.ti(33709)
					+ this.timer.Elapsed.Minutes.ToString(av.ti(33696)) + av.ti(33706)
					+ this.timer.Elapsed.Seconds.ToString(av.ti(33696)) + av.ti(33719)
					+ this.timer.Elapsed.Milliseconds.ToString(av.ti(33716)) + av.ti(33712));
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.EndLogMode();
				return;
			}

			// Only an existing folder is checked; a folder that does not exist yet passes this
			// test without HasWriteAccess being called.
			if (System.IO.Directory.Exists(this.workingDirectory) && !ValvoNia.Base.Directory.HasWriteAccess(this.workingDirectory))
			{
				string accessText = Traduction.TradWord(av.ti(32926)) + av.ti(32951) + this.workingDirectory + av.ti(32948);
				System.Windows.Forms.MessageBox.Show(accessText, this.name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.WriteLog(LogEventType.WARNING, accessText, av.ti(33458), "");
				((BackgroundWorker)this.bgWorker).ReportProgress(-1, string.Empty);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(Traduction.TradWord(av.ti(33653)) + av.ti(33662));
				this.bgWorker.AddLogMessage(accessText);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(av.ti(33502) + Traduction.TradWord(av.ti(33658)) + av.ti(33512) + DateTime.Now.ToShortDateString() + av.ti(33520) + DateTime.Now.ToLongTimeString());
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(av.ti(33675) + Traduction.TradWord(av.ti(33687)) + av.ti(33700)
					+ this.timer.Elapsed.Hours.ToString(av.ti(33696)) + av.ti(33709)
					+ this.timer.Elapsed.Minutes.ToString(av.ti(33696)) + av.ti(33706)
					+ this.timer.Elapsed.Seconds.ToString(av.ti(33696)) + av.ti(33719)
					+ this.timer.Elapsed.Milliseconds.ToString(av.ti(33716)) + av.ti(33712));
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.EndLogMode();
				return;
			}

			try
			{
				Log.WriteLog(LogEventType.Info, av.ti(32946), av.ti(33458), "");
				// The worker is handed to ts before Export so the export writes into the same log
				// and progress reporting.
				this.ts.BgwfApplication = this.bgWorker;
				((ExportCAM3D)this.ts).Export();
			}
			catch (ExportCAM3DException ex2)
			{
				string text2 = Traduction.TradWord(av.ti(32966));
				text2 = text2 + Environment.NewLine + Environment.NewLine;
				text2 = text2 + ex2.GetType().ToString() + av.ti(33700) + ex2.Message;
				string a = ex2.Message;
				// For two specific exception messages an extra translated hint is appended after a
				// blank line; any other message shows only the type and text.
				if (a == av.ti(32997) || a == av.ti(33015))
				{
					text2 = text2 + Environment.NewLine + Environment.NewLine;
					text2 += Traduction.TradWord(av.ti(33031));
				}
				System.Windows.Forms.MessageBox.Show(text2, this.name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.WriteLog(ex2, av.ti(33458), "", false);
				((BackgroundWorker)this.bgWorker).ReportProgress(-1, string.Empty);
				// Unlike the connection, model and access failures, export failures first write an
				// extra status line before the error block.
				this.bgWorker.AddLogMessage(av.ti(33047) + Traduction.TradWord(av.ti(33045)) + av.ti(32948));
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(Traduction.TradWord(av.ti(32785)) + av.ti(33662));
				this.bgWorker.AddLogMessage(text2);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(av.ti(33502) + Traduction.TradWord(av.ti(33658)) + av.ti(33512) + DateTime.Now.ToShortDateString() + av.ti(33520) + DateTime.Now.ToLongTimeString());
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(av.ti(33675) + Traduction.TradWord(av.ti(33687)) + av.ti(33700)
					+ this.timer.Elapsed.Hours.ToString(av.ti(33696)) + av.ti(33709)
					+ this.timer.Elapsed.Minutes.ToString(av.ti(33696)) + av.ti(33706)
					+ this.timer.Elapsed.Seconds.ToString(av.ti(33696)) + av.ti(33719)
					+ this.timer.Elapsed.Milliseconds.ToString(av.ti(33716)) + av.ti(33712));
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.EndLogMode();
				return;
			}
			catch (Exception ex3)
			{
				string text3 = Traduction.TradWord(av.ti(33055));
				text3 = text3 + Environment.NewLine + Environment.NewLine;
				text3 = text3 + ex3.GetType().ToString() + av.ti(33700) + ex3.Message;
				System.Windows.Forms.MessageBox.Show(text3, this.name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Log.WriteLog(ex3, av.ti(33458), "", false);
				((BackgroundWorker)this.bgWorker).ReportProgress(-1, string.Empty);
				this.bgWorker.AddLogMessage(av.ti(33047) + Traduction.TradWord(av.ti(33045)) + av.ti(32948));
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(Traduction.TradWord(av.ti(32785)) + av.ti(33662));
				this.bgWorker.AddLogMessage(text3);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(av.ti(33502) + Traduction.TradWord(av.ti(33658)) + av.ti(33512) + DateTime.Now.ToShortDateString() + av.ti(33520) + DateTime.Now.ToLongTimeString());
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.AddLogMessage(av.ti(33675) + Traduction.TradWord(av.ti(33687)) + av.ti(33700)
					+ this.timer.Elapsed.Hours.ToString(av.ti(33696)) + av.ti(33709)
					+ this.timer.Elapsed.Minutes.ToString(av.ti(33696)) + av.ti(33706)
					+ this.timer.Elapsed.Seconds.ToString(av.ti(33696)) + av.ti(33719)
					+ this.timer.Elapsed.Milliseconds.ToString(av.ti(33716)) + av.ti(33712));
				this.bgWorker.AddLogMessage(string.Empty);
				this.bgWorker.EndLogMode();
				return;
			}

			// Reaching here means Export returned without throwing; CancellationPending only
			// chooses which info line goes to the application log.
			if (!((BackgroundWorker)this.bgWorker).CancellationPending)
			{
				Log.WriteLog(LogEventType.Info, av.ti(33074), av.ti(33458), "");
			}
			else
			{
				Log.WriteLog(LogEventType.Info, av.ti(33107), av.ti(33458), "");
			}
			// Stopping the timer here fixes the elapsed time reported below; progress is set to
			// 100 with a translated status text.
			this.timer.Stop();
			((BackgroundWorker)this.bgWorker).ReportProgress(100, Traduction.TradWord(av.ti(33130)));
			this.bgWorker.AddLogMessage(string.Empty);
			this.bgWorker.AddLogMessage(av.ti(33502) + Traduction.TradWord(av.ti(33658)) + av.ti(33512) + DateTime.Now.ToShortDateString() + av.ti(33520) + DateTime.Now.ToLongTimeString());
			this.bgWorker.AddLogMessage(string.Empty);
			this.bgWorker.AddLogMessage(av.ti(33675) + Traduction.TradWord(av.ti(33687)) + av.ti(33700)
				+ this.timer.Elapsed.Hours.ToString(av.ti(33696)) + av.ti(33709)
				+ this.timer.Elapsed.Minutes.ToString(av.ti(33696)) + av.ti(33706)
				+ this.timer.Elapsed.Seconds.ToString(av.ti(33696)) + av.ti(33719)
				+ this.timer.Elapsed.Milliseconds.ToString(av.ti(33716)) + av.ti(33712));
			this.bgWorker.AddLogMessage(string.Empty);
			this.bgWorker.EndLogMode();
		}
	}
}
