/*
 * Fills the four directory rows of the inherited folder form with the program folder, the config
 * folder, the log folder and a service log path set by the caller. The config and log paths depend
 * on the DOTNET_RUNNING_AS_SERVICE variable. In service mode they sit beside the executable or
 * under the source root. Otherwise they sit under the user's roaming application data.
 */
using ValvoNia.Base;
using Jalvavel.Forms.Update;
using System;
using System.IO;

namespace Jalvavel.Forms
{
    public sealed partial class FormSpCncFolderManager : FormSpFolderManager
    {
        private string serviceLogPath;

        public string ServiceLogPath
        {
            // Never returns null, so the fourth box shows an empty string when no path was set
            // before Initialize.
            get { return serviceLogPath ?? ""; }
            set { serviceLogPath = value; }
        }

        public FormSpCncFolderManager()
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            {
                {
                    Form.tbDir1.Text = Variables.ExecutableFolder;
                    Form.lblDir1.Text = "Dossier des programmes";
                }
                {
                    Form.tbDir2.Text = GetConfigDirectoryPath();
                    Form.lblDir2.Text = "Dossier de sauvegarde";
                }

                {
                    Form.tbDir3.Text = GetLogDirectoryPath();
                    Form.lblDir3.Text = "Dossier de log";
                }
                {
                    Form.tbDir4.Text = ServiceLogPath;
                    Form.lblDir4.Text = "Dossier log du service";
                }
            }
        }

        private string GetConfigDirectoryPath()
        {
            // A missing variable counts as empty; the test ignores case and matches a prefix, so
            // "TRUE" or "trueish" also selects service mode.
            if ((Environment.GetEnvironmentVariable("DOTNET_RUNNING_AS_SERVICE") ?? string.Empty).ToLower().StartsWith("true"))
            {
                return Path.GetDirectoryName(Variables.ExecutingPath); ;
            }
            else
            {
                // For example, AppData\Roaming is joined with SourceDirectoryName to give the
                // config folder.
                string fileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                return Path.Combine(fileName, SourceDirectoryName);
            }
        }

        /// <summary>
        /// Retourne le chemin complet du dossier de log.
        /// </summary>
        public static string GetLogDirectoryPath()
        {
            if ((Environment.GetEnvironmentVariable("DOTNET_RUNNING_AS_SERVICE") ?? string.Empty).ToLower().StartsWith("true"))
            {
                return Path.Combine(SourceDirectoryRootPath, LogDirectoryName);
            }
            else
            {
                var fileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                return Path.Combine(fileName, LogDirectoryName);
            }
        }
    }
}
