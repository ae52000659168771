/*
 * Copies a database backup to a target server and folder, and keeps the form's target and option
 * controls consistent. btnBackup_Click picks a base folder, counts the .FAB and .PNG files under
 * its Documents subfolder to warn about size, and asks the user to confirm the overwrite. It can
 * then delete old log files and runs BackupToSteelProcess. During the run it swaps the global
 * Variables.RootParameters.ServerName to the target server and sets Param.sBaseFolder. The other
 * handlers enable target fields and btnDuplicate from field contents and folder existence, and
 * chain the delete-option checkboxes so each depends on the one above.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using NormeLin.BackupLight;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.ProgramManager.Params;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Directory = System.IO.Directory;
using Core = ValvoNia;


#pragma warning disable CS8625

namespace NormeLinBaseDuplicator
{
    public partial class FormMain
                              : Office2007Form
                              , IForm
    {
        #region --- Backup ---
        private void btnBackup_Click(object sender, EventArgs e)
        {
            BackupToSteelProcess process;
            BackupToSteelProcessArgs args;
            string historicServer;
            string tarBaseFolder;
            string baseFolder = Path.Combine(Path.Combine(tbTarBaseFolder.Text, tbTarDB.Text), "Backup");
            // 0 means the source database's own base folder is used, and 1 means a separate folder
            // at <target base folder>\<target db>\Backup, which is the default computed just
            // above.
            int ruleBackup = (cbSameBaseFolder.Checked) ? 0 : 1;
            if (ruleBackup == 0)
            {
                bool licenceInsuffisante;
                string dbSourceName = string.Empty;
                PlmServer sourceServer = new PlmServer(cbSourceServer.Text);
                // Invoke runs the lambda on the control's UI thread, and the lambda copies the
                // combo text into the local before the database object is built.
                cbSourceDB.Invoke(new MethodInvoker(() => dbSourceName = cbSourceDB.Text));
                // The constructor reports through the out flag whether the licence allows the
                // copy, and the handler stops before any file is touched when it does not.
                PlmDataBase sourceData = new PlmDataBase(sourceServer, dbSourceName, out licenceInsuffisante);

                if (licenceInsuffisante)
                {
                    MessageBox.Show("Licence insuffisante pour réaliser cette copie", "Copie de base de données", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                baseFolder = sourceData.BaseFolder;
            }
            int files = 0;
            long length = 0;
            int imgFiles = 0;
            long imgLength = 0;
            // If Documents is missing or unreadable, the empty catch keeps whatever counts were
            // reached, possibly zero, so the size warning below may not appear.
            try
            {
                string[] sFiles = Directory.GetFiles(Path.Combine(baseFolder, "Documents"), "*.FAB", SearchOption.AllDirectories);
                foreach (string file in sFiles)
                {
                    length += new FileInfo(file).Length;
                    files++;
                }
                sFiles = Directory.GetFiles(Path.Combine(baseFolder, "Documents"), "*.PNG", SearchOption.AllDirectories);
                foreach (string file in sFiles)
                {
                    imgLength += new FileInfo(file).Length;
                    imgFiles++;
                }
            }
            catch
            {
            }
            // Only the PNG count and the total FAB size trigger the warning. For example, 10 PNGs
            // and 2,500,000 bytes of FAB files warn and show 2441 ka, because integer division
            // gives 2,500,000 / 1024 = 2441.
            if (imgFiles > 30 || length > 2_000_000)
            {
                if (MessageBox.Show($"Attention cette base de donnée contient beaucoup de fichier {Environment.NewLine}" +
                    $"Nombre de fichier : {files}     Taille : {length / 1024} ka, long" +
                    $"Fichier PNG : {imgFiles}      taille : {imgLength / 1024} ka, long" +
                    $"Il est pas recommandé de continuer{Environment.NewLine}{Environment.NewLine}Voulez-vous continuer ?.",
                                    "Copie de base de données", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                {
                    return;
                }
            }
            // The base folder path appears in the message only when a separate folder is used.
            // With cbSameBaseFolder checked, that part is an empty string.
            if (MessageBox.Show($"Attention {Environment.NewLine}" +
                $"Les données à copier écraseront les données existantes sur le serveur {cbTarServer.Text} " +
                $"dans la base {tbTarDB.Text} {Environment.NewLine}" +
                $"La base de donnée {((cbSameBaseFolder.Checked) ? "" : Path.Combine(Path.Combine(tbTarBaseFolder.Text, tbTarDB.Text), "Backup"))}{Environment.NewLine}" +
                $"Le dossier d'historique {tbTarBakPath.Text} sera écrasés{Environment.NewLine}{Environment.NewLine}" +
                $"Voulez-vous continuer ?.",
                                "Copie de base de données", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }


            // The cursor is saved so that both the success path and the catch block can put it
            // back after the wait cursor is shown.
            Cursor cur = Cursor.Current;
            try
            {
                 {
                    // Old LogFile.txt and Errors.txt are removed only from the separate target
                    // Backup folder, never from the source's own folder. Each delete has its own
                    // empty catch, so a failure on one file does not stop the other.
                    if (chbDeteleUselessFiles.Checked == true)
                    {
                        if (!cbSameBaseFolder.Checked)
                        {
                            string logFilePath = Path.Combine(Path.Combine(Path.Combine(tbTarBaseFolder.Text, tbTarDB.Text), "Backup"), "LogFile.txt");
                            try
                            {
                                if (File.Exists(logFilePath) == true)
                                {
                                    File.Delete(logFilePath);
                                }
                            }
                            catch
                            {
                            }
                            logFilePath = Path.Combine(Path.Combine(Path.Combine(tbTarBaseFolder.Text, tbTarDB.Text), "Backup"), "Errors.txt");
                            try
                            {
                                if (File.Exists(logFilePath) == true)
                                {
                                    File.Delete(logFilePath);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    process = new ();
                    args = new BackupToSteelProcessArgs()
                    {
                        ProcessType = Core.Base.Enums.RunProgramProcess.RestoreProgram,
                        DatabaseName = tbTarDB.Text,
                        BackupFolder = tbTarBakPath.Text,
                        IncludeDocuments = false,
                        BackupFileName = tbTarDB.Text.Trim() +"_V"+ Application.ProductVersion +".bak",
                    };
                    // The global server name is switched to the target for the run, and it is set
                    // back to this saved value after process.Run returns normally.
                    historicServer = Variables.RootParameters.ServerName;
                    Variables.RootParameters.ServerName = cbTarServer.Text;

                    // The base folder handed to the process through Param.sBaseFolder follows the
                    // same rule as the size check above, and in the same-folder case the source
                    // database is opened again to read it.
                    if (ruleBackup == 1)
                    {
                        Param.sBaseFolder = Path.Combine(Path.Combine(tbTarBaseFolder.Text, tbTarDB.Text), "Backup");
                    }
                    else
                    {
                        bool licenceInsuffisante;
                        string dbSourceName = string.Empty;
                        PlmServer sourceServer = new PlmServer(cbSourceServer.Text);
                        cbSourceDB.Invoke(new MethodInvoker(() => dbSourceName = cbSourceDB.Text));
                        PlmDataBase sourceData = new PlmDataBase(sourceServer, dbSourceName, out licenceInsuffisante);

                        if (licenceInsuffisante)
                        {
                            MessageBox.Show("Licence insuffisante pour réaliser cette copie", "Copie de base de données", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        Param.sBaseFolder = sourceData.BaseFolder;
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    // Controls are disabled while the process runs and re-enabled right after,
                    // here or in the catch block.
                    UpdateStateControl(false);

                    process.Run(args);
                    Cursor.Current = cur;
                    UpdateStateControl(true);
                    Variables.RootParameters.ServerName = historicServer;
                }
            }
            catch (Exception err)
            {
                Cursor.Current = cur;
                UpdateStateControl(true);
                // The inner exception's message is appended when one exists. Otherwise the
                // null-conditional yields null, which adds nothing to the text.
                MessageBox.Show(err.Message + Environment.NewLine + err.InnerException?.Message, "Copie de base de données", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("Copie terminée");
            // The backup folder is opened once the copy finishes without an exception.
            Process.Start(tbTarBakPath.Text);
        }
        #endregion
        #region Source

        private void cbSourceDBSelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared, and in that case nothing is
            // reset.
            if (cbSourceDB.SelectedIndex != -1)
            {
                lvProject.Items.Clear();
                lvFabJob.Items.Clear();
                cbTarServer.Enabled = true;
                pgbCopy.Value = 0;
                chbDelete.Enabled = true;
                chbEmpty.Enabled = true;
                pgbCopy.Text = string.Empty;
                UpdateStateControl(true);
            }
        }
        #endregion
        #region Target

        /// <summary>
        /// Changing the server clears both folder paths. The boxes are enabled only when a target
        /// database name is already typed, and this handler never disables them.
        /// </summary>
        private void CbTarServerSelectedIndexChanged(object sender, EventArgs e)
        {
            tbTarBaseFolder.Text = string.Empty;
            tbTarBakPath.Text = string.Empty;

            if (tbTarDB.Text != string.Empty)
            {
                tbTarBaseFolder.Enabled = true;
                tbTarBakPath.Enabled = true;
            }

        }

        private void tbTarDBTextChanged(object sender, EventArgs e)
        {
            bool enableTxt = false;

            // Both the target server text and the database name must be non-empty before the
            // folder fields can be edited.
            if ((cbTarServer.Text != string.Empty) && (tbTarDB.Text != string.Empty))
            {
                enableTxt = true;
            }

            tbTarBaseFolder.Enabled = enableTxt;
            tbTarBakPath.Enabled = enableTxt;
        }
        #endregion

        /// <summary>
        /// btnDuplicate is enabled only once both folders exist on disk. Each of the two validation
        /// handlers checks the other field, and neither one disables the button.
        /// </summary>
        private void TbTarBaseFolderValidated(object sender, System.EventArgs e)
        {
            if (Directory.Exists(tbTarBaseFolder.Text) == true)
            {
                ValidateTextBox(tbTarBaseFolder, true);

                if (Directory.Exists(tbTarBakPath.Text) == true)
                {
                    btnDuplicate.Enabled = true;
                }
            }
            else
            {
                MessageBoxEx.Show("Le dossier n'existe pas");
                ValidateTextBox(tbTarBaseFolder, false);
            }
        }

        private void TbTarBakPathValidated(object sender, System.EventArgs e)
        {
            if (Directory.Exists(tbTarBakPath.Text) == true)
            {
                ValidateTextBox(tbTarBakPath, true);

                if (Directory.Exists(tbTarBaseFolder.Text) == true)
                {
                    btnDuplicate.Enabled = true;
                }
            }
            else
            {
                MessageBoxEx.Show("Le dossier n'existe pas");
                ValidateTextBox(tbTarBakPath, false);
            }
        }

        /// <summary>
        /// A valid box gets back a 1-pixel border with Color.Empty, which leaves the colour to the
        /// control's default, and an invalid box gets a 2-pixel red border.
        /// </summary>
        private void ValidateTextBox(TextBoxX textBox, bool validate)
        {
            if (validate)
            {
                textBox.Border.BorderColor = Color.Empty;
                textBox.Border.BorderLeftWidth = 1;
                textBox.Border.BorderBottomWidth = 1;
                textBox.Border.BorderTopWidth = 1;
                textBox.Border.BorderRightWidth = 1;
            }
            else
            {
                textBox.Border.BorderColor = Color.Red;
                textBox.Border.BorderTopWidth = 2;
                textBox.Border.BorderBottomWidth = 2;
                textBox.Border.BorderRightWidth = 2;
                textBox.Border.BorderLeftWidth = 2;
            }

        }

        /// <summary>
        /// The delete options form a chain: Feedback, then Production, then Imbrications, then
        /// Project. Unchecking a box clears and disables the next one, and if that box was checked
        /// its own CheckedChanged handler fires and carries the change further down.
        /// </summary>
        private void chbDltFeedbackCheckedChanged(object sender, EventArgs e)
        {
            if (chbDltFeedback.Checked == true)
            {
                chbDltProduction.Enabled = true;
            }
            else
            {
                chbDltProduction.Checked = false;
                chbDltProduction.Enabled = false;
            }
        }

        /// <summary>
        /// Works the same way as the previous handler, for the next link in the chain.
        /// </summary>
        private void chbDltProductionCheckedChanged(object sender, EventArgs e)
        {
            if (chbDltProduction.Checked == true)
            {
                chbDltImbrications.Enabled = true;
            }
            else
            {
                chbDltImbrications.Checked = false;
                chbDltImbrications.Enabled = false;
            }
        }

        private void chbDltImbricationsCheckedChanged(object sender, EventArgs e)
        {
            if (chbDltImbrications.Checked == true)
            {
                chbDltProject.Enabled = true;
            }
            else
            {
                chbDltProject.Checked = false;
                chbDltProject.Enabled = false;
            }
        }

        /// <summary>
        /// The Empty and Delete options exclude each other, because checking either one unchecks
        /// the other and shows only its own group box. Checking Empty also clears Feedback, which
        /// clears the whole delete chain below it.
        /// </summary>
        private void chbEmptyCheckedChanged(object sender, EventArgs e)
        {
            if (chbEmpty.Checked == true)
            {
                chbDltFeedback.Checked = false;
                gpEmpty.Visible = true;
                chbDelete.Checked = false;
            }
            else
            {
                cbTarServer.Enabled = true;
                gpEmpty.Visible = false;
            }
        }

        /// <summary>
        /// Checking Delete enables only Feedback, the first box of the chain, and the later boxes
        /// open one by one as each box above is checked.
        /// </summary>
        private void chbDeleteCheckedChanged(object sender, EventArgs e)
        {
            if (chbDelete.Checked == true)
            {
                chbDltFeedback.Enabled = true;
                chbEmpty.Checked = false;
                gpDelete.Visible = true;
            }
            else
            {
                gpDelete.Visible = false;
            }
        }




    }
}
