/*
 * Part of the licensing wizard form: it reads saved licence backups per feature from a file in the
 * user's roaming application data folder, shows connection or removal errors, and handles closing
 * and page changes. GetFeatureBackups relies on DesktopActivationFilePath, which builds and caches
 * the file path on first use. When the form closes, the context is asked to create an environment
 * variable, and a failure is reported only outside desktop enforcement.
 */
using DevComponents.DotNetBar; 
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using VelviLor.Enforcers; 


namespace VelviLor.Assist
{
    public partial class LicensingAssistWizard : DevComponents.DotNetBar.OfficeForm 
    {
        /// <summary>
        /// Builds a map from feature to every backup string found for it; a missing file yields an
        /// empty map.
        /// </summary>
        private Dictionary<Feature, List<string>> GetFeatureBackups()
        {
            Dictionary<Feature, List<string>> result = new Dictionary<Feature, List<string>>();

            FileInfo desktopActivationFile = new FileInfo(DesktopActivationFilePath);

            if (desktopActivationFile.Exists)
            {
                string[] fileLines = File.ReadAllLines(DesktopActivationFilePath);

                for(int i = 0; i < fileLines.Length; i++)
                {
                    string currentLine = fileLines[i];

                    // Skips leading quotes and keeps characters up to the next quote, so a line
                    // starting "F1" gives the ID F1; a line with no leading quote gives its text
                    // up to the first quote.
                    string featureIdstring = new string(currentLine.SkipWhile(c => c == '"').TakeWhile(c => c != '"').ToArray());

                    // Lines with no usable ID are skipped entirely.
                    if(!String.IsNullOrWhiteSpace(featureIdstring))
                    {
                        Feature feature = Features.GetFeatureFromID(featureIdstring);
                        // The backup is the text before the first '#' minus its first two
                        // characters, or empty when that text has two characters or fewer.
                        string backupPart = new string(currentLine.TakeWhile(c => c != '#').ToArray());
                        string backup = backupPart.Length > 2 ? backupPart.Substring(2) : String.Empty;

                        // Repeated IDs add to the same list rather than replacing earlier backups.
                        if (result.ContainsKey(feature))
                        {
                            result[feature].Add(backup);
                        } 
                        else
                        {
                            result.Add(feature, new List<string>() { backup });
                        }
                    }
                }
            }
            return result;
        }

        private string DesktopActivationFilePath
        {
            get
            {
                // The path is built only while the cached field equals String.Empty; once set, the
                // same path is returned.
                if(_DesktopActivationFilePath == String.Empty) 
                {
                    _DesktopActivationFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Common.VELVILOR_FOLDER_NAME, Common.ACTIVATION_BACKUP_FILE_NAME); 
                }

                return _DesktopActivationFilePath;
            }
        }
      
        private void WizardFormClosing(object sender, CancelEventArgs e)
        {
            this.Close();
        }

        private void ShowUpdateDialog(LicenceUpdateStatus status, string airlockproductid, string message)
        {
            // Statuses other than a failed server connection show nothing here.
            if (status == LicenceUpdateStatus.Error_CantConnectToServer)
            {
                LicenseActivationError.ShowModal(message, airlockproductid);
            }
        }

        private void ShowDeactivateError(LicenceUpdateStatus status, string airlockproductid, string message)
        {
            if (status == LicenceUpdateStatus.Error_CantConnectToServer)
            {
                LicenseActivationError.ShowModal(message, airlockproductid);

            } else
            {
                // Any other status is reported in a plain message box.
                MessageBox.Show(message, "Remove Licences", MessageBoxButtons.OK);
            }
        }

        private void LicensingAssisWizardClosing(object sender, FormClosingEventArgs e)
        {
            if (context !=null)
            {
               // A false result means the variable was not set.
               var res = context.CreateEnvironmentVariable();
               if( !res)
               {
                    var enf = context.EnforcementHelper;
                    // Desktop enforcement, or no enforcement helper, suppresses the warning.
                    if (enf != null && enf.GetEnforcementType() != EnforcementType.Desktop)
                         MessageBox.Show("Error setting license backup string environment variable, please check permissions", "Licensing Assist", MessageBoxButtons.OK, MessageBoxIcon.Error);
               }
            }
        }

        private void ShowRemoveLicencesCompleted(object sender, WizardPageChangeEventArgs e)
        {
            // The customer name is shown only on the revoke page and wizardPage2, and hidden on
            // all other pages.
            if (e.NewPage == revokePage || e.NewPage == wizardPage2)
            {
                lblMessage.Visible = true;
                lblMessage.Text = context.CustomerName;
            }
            else
            {
                lblMessage.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
