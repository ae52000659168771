/*
 * Starts the workshop display application. Main records whether Ctrl is held at launch and fills
 * the shared package name and version fields from the resources. It then hands control to a
 * ProgramManager that runs FormMainManager. A failure during start is shown in an error message
 * box with the exception type and message, and Main returns early.
 */
using System;
using System.Windows.Forms;

namespace Jalvavel.WorkshopDisplay
{
	internal static class Program
	{
		private static Jalvavel.Forms.ProgramManager app;

		/// <summary>
		/// Set in Main when ModifierKeys equals Control exactly, so Ctrl combined with Shift or Alt
		/// does not count; read through ForceOpenConfig.
		/// </summary>
		private static bool controlKey;

		public static bool ForceOpenConfig
		{
			get { return controlKey; }
		}

		/// <summary>
		///The main entry point for the application.
		/// </summary>
		[System.STAThread]
		private static void Main(string[] args)
		{
			if (Control.ModifierKeys == Keys.Control)
			{
				controlKey = true;
			}

			// All five values are derived from the same resource strings and are set before the
			// ProgramManager is created.
			ValvoNia.Base.Variables.PackageName = global::Jalvavel.WorkshopDisplay.Properties.Resources.Title;
			ValvoNia.Base.Variables.VersionApplication = global::ValvoNia.Base.PackageVersion.GetVersion(global::Jalvavel.WorkshopDisplay.Properties.Resources.Version, true);
			ValvoNia.Base.Variables.IsBeta = global::ValvoNia.Base.PackageVersion.IsBeta(global::Jalvavel.WorkshopDisplay.Properties.Resources.Version);
			ValvoNia.Base.Variables.BetaVersion = ValvoNia.Base.PackageVersion.GetBetaVersion(Jalvavel.WorkshopDisplay.Properties.Resources.Version);
			ValvoNia.Base.Variables.PublicPackageVersionName = ValvoNia.Base.PackageVersion.GetPublicName(Jalvavel.WorkshopDisplay.Properties.Resources.Version);

			try
			{
				app = new Jalvavel.Forms.ProgramManager(global::Jalvavel.WorkshopDisplay.Properties.Resources.Title, true);

				app.Run<FormMainManager>(args);
			}
			catch (Exception e)
			{
				MessageBox.Show(global::Jalvavel.WorkshopDisplay.Properties.Resources.Program_ExceptionInStart + e.GetType().FullName + Environment.NewLine + e.Message + Environment.NewLine, global::Jalvavel.WorkshopDisplay.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Reached only when Run returns without throwing, because the catch block returns
			// before this call.
			ValvoNia.UI.Traduction.UnhandleDotNetBarLocalizationKeys();
		}
	}
}
