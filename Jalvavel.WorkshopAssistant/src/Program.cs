using System;
using System.Diagnostics;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Threading;
using ValvoNia.Base.Tools;
using ValvoNia.UI;

namespace Jalvavel.WorkshopAssistant
{
    internal static class Program
    {
        internal const string ModuleName = "Forgeway Feedback";
        internal const int TextBoxHeight = 27;

        private static ProductionFeedbackApplication _app;
        internal static ProductionFeedbackApplication App { get { return _app; } }

        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            using (var instance = new SingleInstance(@"c81209e2-c4d4-43b7-87b3-91e92ddafe09"))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
#if !DEBUG  
                if(instance.IsRunning())
                {
                    SingleInstance.SetForegroundOtherApp();
                    return;
                }
#endif
                ThreadPool.Initialize();

                try  //oldconfigfile should not be the cause of failure of this application !!
                {
                    if (!SpConfiguration.FixOldConfigFile(true))
                    {
                        _app = new ProductionFeedbackApplication();
                        App.Run(args);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(@"La version d'exécution de .NET Framework " + e.GetType().FullName +
                                    @", s’est produite lors de l’initialisation. Le programme doit être fermé." + '\n' +
                                    e.Message, App != null ? App.Name : ModuleName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                finally
                {
                    if (_app != null)
                        _app.Dispose();
                }

                ValvoNia.UI.Traduction.UnhandleDotNetBarLocalizationKeys();
                ValvoNia.Base.Log.EndSession();
            }

            if (RunOnExit.ProcessToRun != null)
                Process.Start(RunOnExit.ProcessToRun);
        }
    }
}
