/*
 * Synchronises configuration files from the executable's folder into the shared base folder, keeps
 * an activation flag parameter, and handles session and progress events for the ribbon form
 * manager. CheckAndCopyConfigurations deletes selected entries in the base folder and then fills
 * in missing files through the recursive, parallel CopyDirectory. It then calls
 * CheckConfigurationFilesExistance, which force-copies the template, notification and Word
 * template folders. The login and logon handlers compare the user and company IDs from before and
 * after the change, and rebuild menus and company parameters only when those IDs differ and no
 * managed form is active.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;

using ValvoNia.Base;
using ValvoNia.Base.Enums;

using NormeLin;

using NormeLin.Base.Param;
using ElnoRa;

namespace Jalvavel.Forms.Data
{
    #region SpFormRibbonDroitManager
    public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
    {
        #region Functions

        /// <summary>
        /// Returns the integer in the INT_ACTIVATION field of the first row of the SLOAN parameter
        /// table, and resets it so it is consumed once. The result is 0 when the table is null or
        /// empty or the field does not parse, because TryParse writes 0 on failure. A negative
        /// value is returned without being reset.
        /// </summary>
        private int CheckSloanParamActivation()
        {
            int sloanActivation = 0;
            Param_Table m_objtParam = Param_Factory.GetParam(0, "SLOAN");
            if ((m_objtParam != null) && (m_objtParam.Count > 0) && int.TryParse(m_objtParam[0]["INT_ACTIVATION"].ToString(), out sloanActivation) && sloanActivation > 0)
            {
                // A positive value is written back as 0 before being returned, so a stored 5
                // yields 5 on this call and 0 on the next.
                m_objtParam[0]["INT_ACTIVATION"] = 0;
                m_objtParam.FactorySave();
            }
            return sloanActivation;
        }

        /// <summary>
        /// Adds the given flag to the activation parameter and saves it when it was not set yet.
        /// </summary>
        /// <param name="checkFlag">Flag to add.</param>
        private void AddSloanFlagActivation(int checkFlag)
        {
            int result;                                                           
            Param_Table paramSloan = Param_Factory.GetParam(0, DataParameters.SLOAN_INT_ACTIVATION);
            if (paramSloan != null && paramSloan.Count > 0)
            {
                // A value that does not parse leaves the table untouched and unsaved.
                if (int.TryParse(paramSloan[0][DataParameters.SLOAN_INT_ACTIVATION_FIELD].ToString(), out result))
                {
                    // The save happens only when some bit of checkFlag is missing. With a stored 4
                    // and checkFlag 1, 4&1 is 0, so 5 is saved. With a stored 5, 5&1 is 1 and
                    // nothing is written. With checkFlag 3 and a stored 1, 1&3 is 1, not 3, so 3
                    // is saved.
                    if ((result & checkFlag) != checkFlag)
                    {
                        result |= checkFlag;
                        paramSloan[0][DataParameters.SLOAN_INT_ACTIVATION_FIELD] = result;
                        paramSloan.FactorySave();
                    }
                }
            }
            
        }

        /// <summary>
        /// Runs only when the local configuration folder and the base folder differ. It removes
        /// some entries from the base folder and then copies local files in without overwriting, so
        /// the deletions decide which files get refreshed.
        /// </summary>
        private void CheckAndCopyConfigurations(bool updateMacroImages, bool skipVersionCleanup)
        {
            Uri localConfigFolder = new Uri(Path.Combine(Variables.ExecutableFolder, DataParameters.GlobalConfigPathFiles));
            Uri globalConfigFolder = new Uri(Param.sBaseFolder);

            // Uri overloads the equality operators to compare by value, so pointing the base
            // folder at the local folder skips the copy rather than copying a folder onto itself.
            if (localConfigFolder != globalConfigFolder)
            {
                #region RetrieveDirectoryInformation
                DirectoryInfo localDirectory = new DirectoryInfo(localConfigFolder.LocalPath);
                DirectoryInfo globalDirectory = new DirectoryInfo(globalConfigFolder.LocalPath);

                if (!globalDirectory.Exists)
                {
                    globalDirectory.Create();
                }

                // These names are skipped at every depth of the recursive copy. CopyDirectory
                // compares them against upper-cased folder names, so an entry only matches when it
                // is written in upper case.
                List<string> foldersNames = new List<string>();
                foldersNames.Add(DataParameters.BillingStrategyStrDirectory);
                // Excluding the base folder's own name keeps a base folder nested inside the local
                // folder from being copied into itself.
                foldersNames.Add(globalDirectory.Name);
                #endregion        

                #region parse folders and copy files and folders

                #region DELETE ON NEW VERSION
                // The copy below never overwrites existing files, so removing BradavanMapping.xml
                // and the Strategie folder from the base folder first is what lets the local
                // versions replace them.
                if (!skipVersionCleanup)
                {
                    #region DELETE LSTMAPPING
                    if (File.Exists(Path.Combine(localDirectory.FullName, "BradavanMapping.xml")))
                    {
                        
                            ValvoNia.Base.Directory.Delete(Path.Combine(globalConfigFolder.LocalPath), "BradavanMapping.xml", SearchOption.TopDirectoryOnly);
                    }
                    #endregion

                    if (System.IO.Directory.Exists(Path.Combine(localDirectory.FullName, "Strategie")))
                    {
                        ValvoNia.Base.Directory.Delete(Path.Combine(globalConfigFolder.LocalPath, "Strategie"), "Strategie", SearchOption.TopDirectoryOnly);
                    }
                }
                #endregion

                // Unlike the block above, this deletion does not depend on skipVersionCleanup and
                // happens whenever the local folder contains the generic file naming directory.
                if (System.IO.Directory.Exists(Path.Combine(localDirectory.FullName, DataParameters.GenericFileNamingDirectory)))
                {
                    ValvoNia.Base.Directory.Delete(Path.Combine(globalConfigFolder.LocalPath, DataParameters.GenericFileNamingDirectory), DataParameters.GenericFileNamingDirectory, SearchOption.AllDirectories);
                    ValvoNia.Base.Directory.Delete(Path.Combine(globalConfigFolder.LocalPath, DataParameters.GenericFileNamingDirectory), DataParameters.GenericFileNamingDirectory, SearchOption.AllDirectories);
                }
                // Files already present in the base folder are kept. Only missing files and
                // folders are added.
                CopyDirectory(localDirectory, globalDirectory, foldersNames, false);
                // Passing true forces the template, notification and Word folders to be
                // overwritten even when they already exist in the base folder.
                CheckConfigurationFilesExistance(true, updateMacroImages);
                #endregion
            }
        }

        /// <summary>
        /// Creates the destination before checking the source, so a missing source leaves an empty
        /// destination folder behind. The files of each level are copied in parallel with at most
        /// four at once. Subfolders are then handled one after another by recursion, in the order
        /// GetDirectories returns them.
        /// </summary>
        private void CopyDirectory(DirectoryInfo sourceDirectory, DirectoryInfo destDirectory,
            List<string> listToExclude, bool overwrite = false)
        {
            #region PreCopy Tasks

            #region RetrieveDirectories
            DirectoryInfo[] directories;

            DirectoryInfo subDirectory;

            if (!destDirectory.Exists)
            {
                destDirectory.Create();
            }

            if (sourceDirectory.Exists)
            {
                directories = sourceDirectory.GetDirectories();
            }
            else
            {
                return;
            }
            #endregion

            var parallelOption = new ParallelOptions
            {
                MaxDegreeOfParallelism = 4
            };

            #endregion        

            Parallel.ForEach(sourceDirectory.GetFiles(), parallelOption, delegate (FileInfo file)
            {
                string dest;

                // With overwrite false, a file that already exists at the destination is skipped.
                // Otherwise it is copied with replacement.
                if (overwrite)
                    dest = Path.Combine(destDirectory.FullName, file.Name);
                else if (!File.Exists(Path.Combine(destDirectory.FullName, file.Name)))
                    dest = Path.Combine(destDirectory.FullName, file.Name);
                else
                    return;

                file.CopyTo(dest, true);
            });

            for (int i = 0; i < directories.Length; i++)
            {
                subDirectory = directories[i];
                // The name is upper-cased before the lookup, so the exclusion list is matched
                // case-insensitively only if its entries are upper case.
                if (listToExclude.Contains(subDirectory.Name.ToUpper()))
                {
                    continue;
                }

                // CreateSubdirectory returns the existing folder when it is already there, so
                // repeated runs merge into it.
                CopyDirectory(subDirectory, destDirectory.CreateSubdirectory(subDirectory.Name), listToExclude, overwrite);
            }
        }

        /// <summary>
        /// Copies the template and notification folders to the base folder.
        /// </summary>
        /// <param name="overwrite">Copies even when the destination folder exists, overwriting its files.</param>
        /// <param name="isSendByCompany">Also updates the macro image base folder.</param>
        private void CheckConfigurationFilesExistance(bool overwrite, bool isSendByCompany)
        {
            string folderToCopy = TemplateDataParameter.TemplateDataPath;

            if (System.IO.Directory.Exists(Path.Combine(Variables.ExecutableFolder, folderToCopy)))
            {
                // With overwrite false, an existing destination folder is skipped as a whole, even
                // if some of its files are missing.
                if (!System.IO.Directory.Exists(Path.Combine(Param.sBaseFolder, folderToCopy)) || overwrite)
                {
                    DirectoryInfo source = new DirectoryInfo(Path.Combine(Variables.ExecutableFolder, folderToCopy));
                    DirectoryInfo dest = new DirectoryInfo(Path.Combine(Param.sBaseFolder, folderToCopy));

                    CopyDirectory(source, dest, new List<string>(), overwrite);
                }
            }

            folderToCopy = DataParameters.NotificationFilesPath;
            if (System.IO.Directory.Exists(Path.Combine(Variables.ExecutableFolder, folderToCopy)))
            {
                if (!System.IO.Directory.Exists(Path.Combine(Param.sBaseFolder, folderToCopy)) || overwrite)
                {
                    DirectoryInfo source = new DirectoryInfo(Path.Combine(Variables.ExecutableFolder, folderToCopy));
                    DirectoryInfo dest = new DirectoryInfo(Path.Combine(Param.sBaseFolder, folderToCopy));

                    CopyDirectory(source, dest, new List<string>(), overwrite);
                }
                
            }
            folderToCopy = TemplateDataParameter.TemplateDataWordPath;
            if (System.IO.Directory.Exists(Path.Combine(Variables.ExecutableFolder, folderToCopy)))
            {
                if (!System.IO.Directory.Exists(Path.Combine(Param.sBaseFolder, folderToCopy)) || overwrite)
                {
                    DirectoryInfo source = new DirectoryInfo(Path.Combine(Variables.ExecutableFolder, folderToCopy));
                    DirectoryInfo dest = new DirectoryInfo(Path.Combine(Param.sBaseFolder, folderToCopy));

                    CopyDirectory(source, dest, new List<string>(), overwrite);
                }
            }

            // The macro image base folder is refreshed only after all three folders have been
            // handled.
            if (isSendByCompany)
                CheckAndUpdateMacroImageBaseFolder();

        }

		#endregion
        #region Event Handlers
        private void SpFormManager_Record_SelectionChanged(object sender, EventArgs e)
        {
            Record_SelectionChanged();
        }


        /// <summary>
        /// Manages the LoggedIn event, basically updates the GUI.
        /// </summary>
        private void SpFormManager_LoggedIn(object sender, EventArgs e)
        {
            // The IDs are captured before OnLogOn so the handler can tell whether the user or the
            // company actually changed.
            int userId;
            int companyId;
            // Nothing is refreshed while a managed form is open.
            if (currentManagedForm == null)
            {

                userId = CurrentUser.ID;
                companyId = CurrentCompany.ID;

                OnLogOn(false);

                Form.lblUtilisateur.Text = CurrentUser.Name;
                Form.lblSociete.Text = CurrentCompany.Name;

                // For example, if only the company changes, the messaging user is kept.
                // ApplyLoginChange and CreateMenu still run, followed by the company parameter
                // initialisation, the company parameter check and the late-feedback check.
                if (userId != CurrentUser.ID || companyId != CurrentCompany.ID)
                {
                    if (userId != CurrentUser.ID)
                    {
                        DefineMessagerieUser(CurrentUser.Login);
                    }

                    ApplyLoginChange(userId, companyId);

                    CreateMenu();

                    if (companyId != CurrentCompany.ID)
                    {
                        InitParamCompany();

                        CheckParamCompany();

                        CheckFeebackLate();
                    }
                }

                // The excluded manager is recreated and the info panel filter refreshed on every
                // login, whether or not anything changed.
                ExcludedManager = new NormeLin.Base.News_Read.ExcludedManager();
                Form.pnlSpInfo.UpdateFilter();
            }
        }


		/// <summary>
		/// Only the company is tracked here. The user ID passed on is the one current after
		/// OnLogIn.
		/// </summary>
		private void SpFormManager_LoggedOn(object sender, EventArgs e)
        {
            if (currentManagedForm == null)
            {
                int companyId = CurrentCompany.ID;

                OnLogIn(false, true);

                Form.lblSociete.Text = CurrentCompany.Name;

                if (companyId != CurrentCompany.ID)
                {
                    // ApplyLoginChange receives the current user and the company that was active
                    // before OnLogIn.
                    ApplyLoginChange(CurrentUser.ID, companyId);

                    InitParamCompany();

                    CheckParamCompany();

                    CreateMenu();

                    CheckFeebackLate();

                    CheckActcutRegistry();
                }
            }
        }
        
        /// <summary>
        /// Records the name of the active form, which is the managed form when one is open and the
        /// main form otherwise. Any exception is only logged at Info level, and the message prefix
        /// reveals which form reference was available.
        /// </summary>
        void SpFormManager_LoggedOut(object sender, EventArgs e)
        {
            try
            {
                if (currentManagedForm != null)
                {
                    Variables.sNameFormActive = currentManagedForm.Name;
                }
                else
                {
                    Variables.sNameFormActive = Form.Name;
                }
            }
            catch (Exception err)
            {
                if (currentManagedForm != null)
                {
                    Log.WriteLog(LogEventType.Info, "Event SP_Form_LoggedOut. " + err.Message);
                }
                else if(Form != null)
                {
                    Log.WriteLog(LogEventType.Info, "SpFormManager_LoggedOut. " + err.Message);
                }
                else
                    Log.WriteLog(LogEventType.Info, "SpRibbonDroitFormManager_LoggedOut. " + err.Message);
            }
        }

        /// <summary>
        /// Closes the Application.
        /// </summary>
        void SpFormManager_LogOutClicked(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Unloads the ribbon tool panel.
        /// </summary>
        void SpFormManager_FormTabChanged(object sender, EventArgs e)
        {

            currentManagedForm.RibbonToolPanel.Unload();
        }

        void SpFormManager_StateStringChanged(object sender, ElnoRa.StateStringChangedEventArgs e)
        {
            // Status text from forms other than the currently managed one is ignored.
            if (sender == currentManagedForm)
            {
                Form.lblStatus.Text = e.StateString;
            }
        }

        void SpFormManager_StepCompleted(object sender, EventArgs e)
        {
            Form.pgbGeneral.PerformStepPourcent();
        }

        void SpFormManager_ProgressEnded(object sender, EventArgs e)
        {
            // After ending the bar, its text is hidden and cleared so the next progress starts
            // blank.
            Form.pgbGeneral.EndProgress();
            Form.pgbGeneral.TextVisible = false;
            Form.pgbGeneral.Text = null;
        }
        #endregion
    }
    #endregion
}
