/*
 * Starts an assistant executable found beside the application and, when it exits with code 0,
 * clears the cached RabbitMQ settings and status and reconnects on the UI thread. The server-name
 * text box handler trims the name, loads RabbitMQ settings once when the name resolves, then
 * connects and checks for a running instance. Other handlers keep the mDNS service list free of
 * duplicates, copy a port input into its grid cell and nesting parameters, and run a custom
 * install dialog.
 */
using DevComponents.AdvTree;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using TeldaRia.mDNS;
using TeldaRia.ServiceParams;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
	public sealed partial class FormServicesManager : FormStandardManager<FormServices>
	{
		private void RunServiceBusAssistant()
		{
			ValvoNia.Base.Log.WriteLog(LogEventType.Information, "RunSrvBusAssistant", "", "");
			// If the executable is absent, only the log entry above is written.
			string text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SrvBusAssistant.exe");
			if (File.Exists(text))
			{
				try
				{
					// EnableRaisingEvents must be true or the Exited handler never fires.
					Process process = new Process
					{
						StartInfo = 
						{
							FileName = text
						},
						EnableRaisingEvents = true
					};
					process.Exited += new EventHandler(this.SrvBusAsscistantExited);
					// A failed Start disposes the process and rethrows to the outer catch, which
					// logs it; a started process is disposed in the exit handler.
					try
					{
						process.Start();
					}
					catch
					{
						process.Dispose();
						throw;
					}
				}
				catch (Exception exception)
				{
					ValvoNia.Base.Log.WriteLog(exception, "", "", false);
				}
			}
		}
		private void SrvBusAsscistantExited(object s, EventArgs e)
		{
			Process process = s as Process;
			// A non-zero exit leaves all state as it is, but the process is still disposed below.
			if (s is Process && process.ExitCode == 0)
			{
				this.rabbitSettingsLoaded = false;
				this._statusDico = null;
				// Exited can be raised off the UI thread, so control access is marshalled.
				this.InvokeMethod(new MethodInvoker(delegate
				{
					((Control)this.Form.txRabbitServerName).Enabled = false;
					this.connectToRabbitMQ();
					this.UpdateConnectionState(false);
				}));
			}
			if (process != null)
			{
				process.Dispose();
			}
		}
		private void base_Form_txRabbitServerName_TextChanged(object s, EventArgs e)
		{
			string text = ((Control)base.Form.txRabbitServerName).Text;
			if (!string.IsNullOrEmpty(text) && Enumerable.Contains<char>(text, '\\'))
			{
				// Keeps only the part before the first backslash, so "host\inst" becomes "host".
				text = text.Substring(0, text.IndexOf('\\'));
			}
			if (this._serverName != text)
			{
				base.Form.errorProviderForm.ClearError();
				this._serverName = text;
				// rabbitSettingsToLoad is cleared only on success, so a failed load is retried on
				// the next name change.
				if (this.rabbitSettingsToLoad && this.GetIP(this._serverName) && this.LoadRabbitSettings())
				{
					((Control)base.Form.btnResetServerName).Enabled = false;
					this.rabbitSettingsLoaded = true;
					this.rw = true;
					this.rabbitSettingsToLoad = false;
				}
				if (this.connectToRabbitMQ())
				{
					this.CheckForRunningInstance();
				}
			}
		}
		private void AddMdnsService(MDNSService service)
		{
			if (service != null && !this.backendServices.Contains(service))
			{
				this.backendServices.Add(service);
			}
		}
		private void base_Form_numPortMDnsService_ValueChanged(object s, EventArgs e)
		{
			ElnoRa.SpIntegerInput integerInput = (ElnoRa.SpIntegerInput)s;
			// The input's Tag holds its cell; the cell's third ancestor carries the dictionary
			// key, parsed with 0 as the default.
			Cell cell = (Cell)((Control)integerInput).Tag;
			cell.Text = ((DevComponents.Editors.IntegerInput)integerInput).Value.ToString();
			int key = ((object)cell.Parent.Parent.Parent.TagString).ToInt32(0);
			if (((Dictionary<int, NestingAutoParams>)this.autoNestingParams).ContainsKey(key))
			{
				((Dictionary<int, NestingAutoParams>)this.autoNestingParams)[key].AuthorizedTime = ((DevComponents.Editors.IntegerInput)integerInput).Value;
			}
			((Control)base.Form.btnSendParams).Enabled = true;
		}
		private static string CustomInstallManager()
		{
			string result;
			using (FormServiceCustomInstallManager formServiceCustomInstallManager = new FormServiceCustomInstallManager())
			{
				((ObjectManager<FormServiceCustomInstall>)formServiceCustomInstallManager).Load();
				// Anything other than OK throws OperationCanceledException, and the using block
				// disposes the dialog either way.
				if (((FormManager<FormServiceCustomInstall>)formServiceCustomInstallManager).ShowDialog() != DialogResult.OK)
				{
					throw new OperationCanceledException();
				}
				result = formServiceCustomInstallManager.CustomArgs;
			}
			return result;
		}
	}
}
