/*
 * Runs a PowerShell script that checks whether the web client server certificate setup is usable,
 * then logs each check result. OnRun ends at once with a completion when the service check reports
 * true. In Fix mode it first runs an install script with a source path, then always runs the
 * verify script with the server URL read from a parameter. The verify script's standard output is
 * cut down to its outermost JSON object by ExtractJsonObject, deserialized into the private result
 * class, and each flag is logged on its own line. Any failure on the way is logged and reported
 * through OnAborted rather than propagated.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.ScriptRunner;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.ProgramManager.Params;
using TeldaRia;
using System;
using System.IO;

namespace Jalvavel.Processes.Plm.DataChecker.Certificate
{
	[ApplicationProcessDescription("Certificat", "Verification", true, true, null, null)]
	public class CertificateClientChecker : DataCheckerProcess
	{
		/// <summary>
		/// Shape of the JSON printed by the verify script; Newtonsoft fills properties whose names
		/// match the JSON keys (case-insensitively by default), and absent keys leave false or
		/// null.
		/// </summary>
		private class CertificateClientCheckps
		{
			public bool UrlDefined { get; set; }

			public bool HostResolvable { get; set; }

			public bool PortOpen { get; set; }

			public bool CertificateTrusted { get; set; }

			/// <summary>
			/// Optional message, logged as an extra warning only when it is not blank.
			/// </summary>
			public string CertificateError { get; set; }
		}

		public override string Name
		{
			get
			{
				return "Certificat";
			}
		}

		public override string Text
		{
			get
			{
				return "Certificat";
			}
		}

		private string GetProgress()
		{
			return string.Format("[{0} / {1}]", base.NbProcessed, base.NbTotal);
		}

		/// <summary>
		/// Keeps the text from the first '{' to the last '}' inclusive, dropping any lines printed
		/// around the JSON; for example "info\n{\"PortOpen\":true}\ndone" gives
		/// "{\"PortOpen\":true}".
		/// </summary>
		private string ExtractJsonObject(string rawOutput)
		{
			if (string.IsNullOrWhiteSpace(rawOutput))
				return string.Empty;

			string text = rawOutput.Trim();

			int num = text.IndexOf('{');
			int num2 = text.LastIndexOf('}');

			if (num < 0)
				return string.Empty;

			// Covers output where the last '}' comes before the first '{', such as "} {" (num 2,
			// num2 0), which yields an empty string.
			if (num2 <= num)
				return string.Empty;

			return text.Substring(num, num2 - num + 1);
		}

		protected override void OnRun(RunParam<object, object> param)
		{
			// When this check reports true, no script runs and the process completes after a
			// warning.
			if (ServicesDescriptionList.GarteViaService.Exist())
			{
				base.OnLog(LogEventType.Warning, Traduction.TradWord("Service") + " " + Traduction.TradWord("service desactive (passage outre)"), "");

				base.OnCompleted(Traduction.TradWord("completed"));

				return;
			}

			string powerShellScriptPath = Path.Combine(Variables.ExecutableFolder, "SP_CERTIFICATE_VERIFY.ps1");

			ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(base.GetType());

			this.OnStarted(string.Format("verification '{0}' '{1}'", Traduction.TradWord(description.Category), Traduction.TradWord(description.DisplayName)));

			try
			{
				string runnerScriptPath;

				// The install script runs before the verification below, so in Fix mode the checks
				// see the state after installation.
				if (base.Mode == DataCheckerMode.Fix)
				{
					this.OnLog(LogEventType.Information, "Create script", "");

					this.OnLog(LogEventType.Information, Traduction.TradWord("Installation du certificat"), "");

					this.OnLog(LogEventType.Information, "Copy script", "");

					this.OnLogNow(LogEventType.Information, "Create work directory", "");

					runnerScriptPath = Path.Combine(powerShellScriptPath, "RUNNER_SP_CERTIFICATE_VERIFY.ps1");

					if (!File.Exists(runnerScriptPath))
						throw new FileNotFoundException("Script certificat manquant", runnerScriptPath);

					string baseFolder = Path.Combine(Param.sBaseFolder, "SP_CERTIFICATE_VERIFY.ps1");

					{
						PowerShellScriptRunnerProcess powerShellScriptRunnerProcess = new PowerShellScriptRunnerProcess();

						PowerShellScriptRunnerProcessArgs powerShellScriptRunnerProcessArgs = new PowerShellScriptRunnerProcessArgs();

						powerShellScriptRunnerProcessArgs.ScriptPath = runnerScriptPath;
						// The source path is wrapped in double quotes so a path with spaces stays
						// a single script argument.
						powerShellScriptRunnerProcessArgs.ScriptArguments = string.Format($"-Mode Install -SourcePath \"{baseFolder}\"");

						PowerShellScriptRunnerProcessResult powerShellScriptRunnerProcessResult = powerShellScriptRunnerProcess.Run(powerShellScriptRunnerProcessArgs);

						// Only the trimmed standard output of the install run is logged, as one
						// information line.
						this.OnLogNow(LogEventType.Information, powerShellScriptRunnerProcessResult.StandardOutput.Trim(), "");
					}

					this.OnLogNow(LogEventType.Information, Traduction.TradWord("Create script done"), "");
				}

				this.OnLog(LogEventType.Information, "Create script", "");

				this.OnLog(LogEventType.Information, Traduction.TradWord("Get certificat local") ?? "", "");

				this.OnLog(LogEventType.Information, "Copy script", "");

				this.OnLogNow(LogEventType.Information, "Create work directory", "");

				runnerScriptPath = Path.Combine(powerShellScriptPath, "SP_CERTIFICATE_VERIFY.ps1");

				if (!File.Exists(runnerScriptPath))
					throw new FileNotFoundException("Script certificat manquant", runnerScriptPath);

				// Port shown in the "Port ouvert" detail when the URL parameter is blank or has no
				// host; otherwise it is replaced by the URL's port.
				int port = 7000;

				string serverUrl = Param_Factory.ValeurParam("URL_Serveur_Client_Web", string.Empty).ToStringValue(null);

				if (!string.IsNullOrWhiteSpace(serverUrl))
				{
					// A relative or malformed URL makes the Uri constructor throw, which reaches
					// the outer catch and aborts the run.
					Uri uri = new Uri(serverUrl);

					if (uri.Host != null && uri.Host != string.Empty)
					{
						port = uri.Port;

						serverUrl = string.Format("https://{0}:{1}", uri.Host, uri.Port);
					}
				}

				PowerShellScriptRunnerProcessArgs powerShellScriptRunnerProcessArgs2 = new PowerShellScriptRunnerProcessArgs();
				powerShellScriptRunnerProcessArgs2.ScriptPath = runnerScriptPath;
				// Double quotes are stripped so the value cannot end the quoted argument early; a
				// null URL is passed as an empty string.
				powerShellScriptRunnerProcessArgs2.ScriptArguments = string.Format("-ServerUrl \"{0}\"", (serverUrl ?? string.Empty).Replace("\"", string.Empty));

				PowerShellScriptRunnerProcessResult powerShellScriptRunnerProcessResult2 = new PowerShellScriptRunnerProcess().Run(powerShellScriptRunnerProcessArgs2);

				if (powerShellScriptRunnerProcessResult2 == null)
					throw new InvalidOperationException();

				// A nonzero exit code aborts with that code and the trimmed standard error, or
				// "Aucun detail" when standard error is blank.
				if (powerShellScriptRunnerProcessResult2.ExitCode != 0)
				{
					string str = string.IsNullOrWhiteSpace(powerShellScriptRunnerProcessResult2.StandardError) ? "Aucun detail" : powerShellScriptRunnerProcessResult2.StandardError.Trim();

					throw new InvalidOperationException(string.Format("Erreur lors de la verification locale des prerequis (code de retour {0}). {1}", powerShellScriptRunnerProcessResult2.ExitCode, str));
				}

				if (string.IsNullOrWhiteSpace(powerShellScriptRunnerProcessResult2.StandardOutput))
					throw new InvalidOperationException("Reponse du script vide");

				CertificateClientCheckps certificateClientCheckps;

				// Both a missing JSON object and a deserialization error are rethrown as one
				// InvalidOperationException that keeps the original as its inner exception.
				try
				{
					string text2 = ExtractJsonObject(powerShellScriptRunnerProcessResult2.StandardOutput);

					bool flag2 = string.IsNullOrWhiteSpace(text2);

					if (flag2)
						throw new InvalidOperationException("Le script n 'a pas renvoye un flux JSON exploitable");

					certificateClientCheckps = JsonConvert.DeserializeObject<CertificateClientCheckps>(text2);
				}
				catch (Exception innerEx)
				{
					throw new InvalidOperationException("Impossible de lire la reponse JSON du script", innerEx);
				}

				bool flag3 = certificateClientCheckps == null;
				if (flag3)
				{
					throw new InvalidOperationException("Reponse du script vide");
				}

				// Success logs "label --> OK" as Success; a failure logs "label --> detail" as a
				// Warning, or "label -->" when detail is null. An empty detail leaves a trailing
				// space.
				Action<string, bool, string> logCheck = delegate (string label, bool success, string detail)
				{
					string text3 = null;

					if (success)
					{
						text3 = "--> OK";
					}
					else if (detail != null)
					{
						text3 = "--> " + detail;
					}
					else
					{
						text3 = "-->";
					}

					this.OnLog(success ? LogEventType.Success : LogEventType.Warning, label + " " + text3, "");
				};

				logCheck("Url client web defini", certificateClientCheckps.UrlDefined, "");
				logCheck("Nom host resolvable", certificateClientCheckps.HostResolvable, "");
				// The port text appears only on failure, for example "Port ouvert --> Port 7000".
				logCheck("Port ouvert", certificateClientCheckps.PortOpen, string.Format("Port {0}", port));
				logCheck("Certificat de confiance", certificateClientCheckps.CertificateTrusted, null);

				if (!string.IsNullOrWhiteSpace(certificateClientCheckps.CertificateError))
				{
					this.OnLog(LogEventType.Warning, certificateClientCheckps.CertificateError, "");
				}

				this.OnCompleted(Traduction.TradWord("completed"));
			}
			catch (Exception ex)
			{
				// Any exception from the steps above is logged with the process name and ends the
				// run through OnAborted, so OnCompleted is not reached.
				this.OnLog(ex, string.Concat(new object[]
				{
					"FAILED to run '",
					this.Name,
					"'"
				}));

				this.OnAborted(ex);
			}
		}
	}
}
