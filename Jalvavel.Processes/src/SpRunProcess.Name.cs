/*
 * Base for processes that either do their work in place through OnAfter or hand it to
 * RunProcessManager. OnRun reports progress, picks the path, and turns any exception into a log
 * entry plus OnAborted. RunProgram forwards the manager's messages to this process's log and
 * progress through param_MessageEvent, and IsAdministrator helps decide whether handing off is
 * needed.
 */
using System;
using System.Xml.Serialization;
using VelviLor;
namespace Jalvavel.Processes
{
	[ApplicationProcessDescription("Run Process", "Specific", true, true)]
	public abstract class SpRunProcess<T> : ApplicationProcess<T,object> where T : Jalvavel.Processes.ProgramManager.ProcessArgs
	{
		/// <summary>
		/// Style value passed unchanged to RunProcessManager.Start.
		/// </summary>
		int softStyle;
		/// <summary>
		/// return nom du process
		/// </summary>
		public override string Name
		{
            get { return "Run Process"; }
		}

		public SpRunProcess(int softStyle)
		{
			this.softStyle = softStyle;
			this.TradStatus = false;
        }
		protected override void OnRun(RunParam<T,object> param)
		{
			try
			{
                OnProgressChanged(0, "Start process", null);
                // Short-circuit order matters: OnAfter runs directly when the app is the service
                // itself or the user is an administrator. Only otherwise is RunProgram tried, and
                // OnAfter then runs only if RunProgram returned false after an exception, so a
                // successful hand-off skips it.
                if (ValvoNia.Base.Variables.AppName != "PATHEO_RABBITMQ_SERVICE" || IsAdministrator() || !RunProgram(param.Args, this.softStyle))
                {
				    OnLog(ValvoNia.Base.Enums.LogEventType.Information, "Run ok", "");
				    OnAfter(param.Args);
				    OnProgressChanged(100, "process completed", null);
                }
            }
			catch (Exception ex)
			{
				OnLog(ex, "");
				OnAborted(ex);
			}
			finally
			{
				OnLog(ValvoNia.Base.Enums.LogEventType.Information, "Finished", "");
			}
		}

		/// <summary>
		/// action à faire en fin d'application
		/// </summary>
		protected virtual void OnAfter(T args)
		{
		}
		private bool RunProgram(Jalvavel.Processes.ProgramManager.ProcessArgs args, int softStyle)
		{
			try
			{

				// The manager is disposed by using; if Start throws, the handler removal below is
				// skipped and the catch returns false.
				using (Jalvavel.Processes.ProgramManager.RunProcessManager param = new Jalvavel.Processes.ProgramManager.RunProcessManager())
				{
					param.MessageEvent += param_MessageEvent;
					Jalvavel.Processes.ProgramManager.Params.ProgramManagerParam msg = new Jalvavel.Processes.ProgramManager.Params.ProgramManagerParam();

					msg.Processes.Add(args);
					param.Start(msg, softStyle, Jalvavel.Processes.ProgramManager.DisplayMode.Hide, true, true);
					param.MessageEvent -= param_MessageEvent;
				}
				return true;
			}
			catch (Exception ex)
			{
				OnLog(ex, "");
				return false;
			}
		}
		/// <summary>
		/// Any exception, including access denial, yields false; the identity is disposed in every
		/// case.
		/// </summary>
		private bool IsAdministrator()
		{
			System.Security.Principal.WindowsIdentity id = null;
			try
			{

				id = System.Security.Principal.WindowsIdentity.GetCurrent();
				return new System.Security.Principal.WindowsPrincipal(id).IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (id != null) id.Dispose();
			}
		}


		/// <summary>
		/// Destiné à prendre en charge les écenement de processus
		/// </summary>
		private void param_MessageEvent(object sender, ValvoNia.Base.MessageEventArgs e)
		{
			if (e.Exception != null)
			{
				OnLog(e.Exception, e.Exception.Message);
				return;
			}
			// A Percent message with a negative percent is not treated as progress and falls
			// through to be logged.
			if (e.Type== ValvoNia.Base.Enums.LogEventType.Percent)
			{
                if (e.Percent >= 0)
                {
                    OnProgressChanged(e.Percent, e.Message, null);
                    return;
                }
			}

			var p2= e.Type;
			var p3 = e.Message;
			// OnLog receives empty strings in place of a null message or value.
			if (p3 == null) p3 = string.Empty;
			var p4= e.Value;
			if (p4 == null) p4 = string.Empty;
			OnLog(p2,p3,p4);
		}
	}
}
