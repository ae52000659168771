/*
 * Runs the process without a window of its own, reporting ServiceMode as true. Run blocks in the
 * mode chosen at construction: Console sleeps forever, Win32Form pumps a message loop with no main
 * form, and any other mode throws.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using ValvoNia.UI;
using ValvoNia.Base.Remoting;
using ValvoNia.Base;

namespace Jalvavel.Win32
{
	public class ServiceApplicationContext : IApplicationContext
	{
		private Win32ApplicationContextMode _applicationContextMode = Win32ApplicationContextMode.Console;

		public ServiceApplicationContext(Win32ApplicationContextMode applicationContextMode)
		{
			_applicationContextMode = applicationContextMode;
		}

		public bool ServiceMode
		{
			get
			{
				return true;
			}
		}

		public void Run()
		{
			switch (_applicationContextMode)
			{
				case Win32ApplicationContextMode.Console:
					// This loop never returns, so the process ends only through Exit or from
					// outside.
					while (true)
					{
						Thread.Sleep(500);
					}
				case Win32ApplicationContextMode.Win32Form:
					Application.Run();
					break;
				case Win32ApplicationContextMode.None:
				default:
					throw new NotImplementedException();
			}
		}

		public void Exit(int exitCode)
		{
			System.Environment.Exit(exitCode);
		}

		public void SetContext(RemotingContext remotingContext)
		{
			// set the company reference
			CurrentCompany.ID = remotingContext.CompanyId;
			// set the base folder
			Param.sBaseFolder = remotingContext.BaseFolder;
		}
	}
}
