/*
 * Runs a database duplication from the main form. Dialogs pick projects or fab jobs, and AddItems
 * stores their keys in itemsSelected and shows their names in one of two lists. The worker
 * snapshots the form's settings and checks that the target name is free. It then gets a backup,
 * either an empty template file or a server backup of the source database, restores it to the
 * target server and, for empty copies, adds the selected items. The completed handler reads the
 * boolean Result to decide whether to reset the form or clear the target name, and AddLog sends
 * progress text to a shared static log box.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using Microsoft.SqlServer.Management.Smo;
using ValvoNia.Base.Enums;
using NormeLin.BackupLight;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#pragma warning disable CS0219

namespace NormeLinBaseDuplicator
{
    public partial class FormMain : Office2007Form, IForm
    {
        #region Helper Methods

        /// <summary>
        /// Sets the same enabled state on every input and action control at once, so the form
        /// cannot start a second operation or change its settings halfway.
        /// </summary>
        private void UpdateStateControl(bool enable)
        {
            btnTemp.Enabled = enable;
            cbSourceServer.Enabled = enable;
            chbEmpty.Enabled = enable;
            tbTarDB.Enabled = enable;
            tbTarBakPath.Enabled = enable;
            btnBackup.Enabled = enable;
            btnDuplicate.Enabled = enable;
            cbTarServer.Enabled = enable;
            cbSourceDB.Enabled = enable;
            btnDelete.Enabled = enable;
            btnBaseFolder.Enabled = enable;
            btnDuplicate2.Enabled = enable;
            chbDelete.Enabled = enable;
            tbTarBaseFolder.Enabled = enable;
        }

        /// <summary>
        /// Disables everything, then re-enables only the target name and source selectors and
        /// clears both check boxes. The completed handler calls UpdateStateControl(true) right
        /// after this, so in that path the lasting effect is only the cleared check boxes.
        /// </summary>
        private void RestoreControls()
        {
            UpdateStateControl(false);
            chbEmpty.Checked = false;
            tbTarDB.Enabled = true;
            chbDelete.Checked = false;
            cbSourceServer.Enabled = true;
            cbSourceDB.Enabled = true;
        }

        #endregion
        #region Program Behavior

        private void linklblProjectLinkClicked(
            object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            // The dialog gets the source server and database from the combo box text, plus the
            // current itemsSelected, which is null until AddItems has run once.
            var si =
                new SelectImport(
                    new PlmServer(cbSourceServer.Text),
                    cbSourceDB.Text,
                    Msgs.ProjectNameProperty,
                    itemsSelected);

            // Owning the dialog ties its lifetime and z-order to this form, and ShowDialog blocks
            // this handler until it closes.
            AddOwnedForm(si);

            si.ShowDialog();
        }

        private void lblFabjobLinkClicked(
            object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            // Unlike the project dialog, this one gets null instead of the current selection.
            var si =
                new SelectImport(
                    new PlmServer(cbSourceServer.Text),
                    cbSourceDB.Text,
                    Msgs.FabJobNameProperty,
                    null);

            AddOwnedForm(si);

            si.ShowDialog();
        }
        #endregion Program Behavior

        #region Component Events

        /// <summary>
        /// Runs on the worker thread, so control values are read through Invoke; target server text
        /// is fetched that way, and the other control values are read once at the start. e.Argument must be the
        /// source PlmServer. e.Result true means the form resets for a new copy, false clears the
        /// target name so the user picks another.
        /// </summary>
        private void bgwDuplicatorDoWork(object sender, DoWorkEventArgs e)
        {
            string server = string.Empty;

            if (cbTarServer.InvokeRequired)
                cbTarServer.Invoke((MethodInvoker)delegate { server = cbTarServer.Text; });

            string tarDB = string.Empty, tarBakPath = string.Empty, tarBaseFolder = string.Empty;
            bool empty = false, relocate = false, sameBaseFolder = false, deleteSubAss = false, deletePartGraphics = false;
            int projectCount = 0, fabJobCount = 0;
            // Takes a single snapshot of all remaining settings. Invoke waits until the UI thread
            // has run the delegate, so later edits to the form do not affect the run.
            Invoke((MethodInvoker)delegate
            {
                tarDB = tbTarDB.Text;
                tarBakPath = tbTarBakPath.Text;
                tarBaseFolder = tbTarBaseFolder.Text;
                empty = chbEmpty.Checked;
                relocate = chbRelocatePaths.Checked;
                sameBaseFolder = cbSameBaseFolder.Checked;
                deleteSubAss = chbDeleteSubAss.Checked;
                deletePartGraphics = chbDeletePART_GRAPHICS.Checked;
                projectCount = lvProject.Items.Count;
                fabJobCount = lvFabJob.Items.Count;
            });

            var plmServer = new PlmServer(server);

            // Duplication only goes ahead when no database with the target name exists on the
            // target server. Otherwise a message is shown and Result false clears the target name.
            if (!plmServer.Connection.DataBaseExist(tarDB))
            {
                string dbSourceName = string.Empty;

                if (cbSourceDB.InvokeRequired)
                    cbSourceDB.Invoke((MethodInvoker)delegate { dbSourceName = cbSourceDB.Text; });

                    var plmBaseSource = new PlmDataBase((PlmServer)e.Argument, dbSourceName, out var failed);
                        

                // On failure the method returns without setting Result. The completed handler then
                // sees null and only re-enables the controls.
                if (failed)
                {
                    MessageBox.Show(
                                 Msgs.CanNotGetTemplateFromServer,
                                 Msgs.ErrorMessage,
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                             return;
                         }
                         ((PlmServer)e.Argument).ProgressChanged += (s, args) => AddLog(args);

                         #region Criar o Backup

                         // An empty path after either branch counts as failure further down.
                         string pathBackup = string.Empty;

                         if (empty)
                         {
                             // Builds the template path inside the source base folder, e.g. "
                             // D:\Data\ " trims to "D:\Data" and then gets the suffix from Msgs
                             // appended.
                             var baseFolderTemplate = plmBaseSource.BaseFolder.Trim().TrimEnd('\\') + Msgs.EmptyFileBackup;

                             try
                             {
                                 // If a template file ships in the application's temp folder, it
                                 // replaces any template already in the source base folder. Copy
                                 // errors are swallowed, and the existence check below decides the
                                 // outcome.
                                 var pathBackupTemp =
                                     Path.Combine(
                                         Path.Combine(
                                             AppDomain.CurrentDomain.BaseDirectory,
                                             Msgs.TempFolderName),
                                         Msgs.EmptyFileName);

                                 if (File.Exists(pathBackupTemp))
                                 {
                                     if (File.Exists(baseFolderTemplate))
                                         File.Delete(baseFolderTemplate);

                                     File.Copy(pathBackupTemp, baseFolderTemplate);
                                 }
                             }
                             catch
                             {
                             }
                             // A template that was there before is used even when the copy above
                             // failed.
                             if (File.Exists(baseFolderTemplate))
                                 pathBackup = baseFolderTemplate;
                             else
                             {
                                 AddLog(Msgs.CanNotIdentifyTemplateEmpty);
                                 AddLog(Msgs.UsingTemplateFrom + plmBaseSource.BaseFolder);
                                 // Result true here resets the form even though nothing was
                                 // copied.
                                 e.Result = true;

                                 return;
                             }
                         }
                else
                {
                    try
                    {
                        // For a full copy, the source server writes a backup of the source
                        // database and returns its path. Any exception counts as a failed backup.
                        pathBackup = ((PlmServer)e.Argument).CreationBackup(plmBaseSource);
                    }
                    catch
                    {
                        AddLog(Msgs.ErrorBackup);
                        e.Result = false;

                        return;
                    }
                }

                if (pathBackup == string.Empty)
                {
                    e.Result = false;

                    return;
                }

                // Forwards restore progress from the target server to the log.
                plmServer.ProgressChanged += (s, args) => AddLog(args);

                PlmDataBase plmBaseTarget;

                try
                {
                    // Sent as one positional array, so the order of these six entries is part of
                    // the call.
                    string[] args =
                    {
                        dbSourceName,
                        pathBackup,
                        plmBaseSource.BaseFolder,
                        tarDB,
                        tarBakPath,
                        tarBaseFolder
                    };
                    plmBaseTarget = plmServer.CopyDatabase(args, relocate, sameBaseFolder);

                    plmBaseTarget.ProgressChanged += (s, progressArgs) => AddLog(progressArgs);
                    
                    // The remaining steps only fill an empty database with the source's
                    // configuration and the selected items.
                    if (empty)
                    {
                        plmBaseTarget.CopyBaseConf(plmBaseSource, sameBaseFolder);
                        
                        if (relocate)
                        {
                            if(!sameBaseFolder)
                            {
                                // Relocates to the parent of the target base folder, e.g.
                                // "E:\Bases\NewDb" gives "E:\Bases". A path with no backslash
                                // gives -1, Substring throws, and the catch below logs it.
                                var i = plmBaseTarget.BaseFolder.LastIndexOf('\\');
                                plmBaseTarget.RelocatePath(plmBaseTarget.BaseFolder.Substring(0, i));
                            }
                        }

                             // AddItems fills only one of the two lists, so the list counts tell
                             // which kind of items itemsSelected holds. Projects are checked
                             // first.
                             if (itemsSelected != null && itemsSelected.Count > 0)
                             {
                                 if (projectCount > 0)
                                     plmBaseTarget.CopyProjects(plmBaseSource, itemsSelected);
                                 else
                                     if (fabJobCount > 0)
                                     {
                                         plmBaseTarget.CopyFabJobs(plmBaseSource, itemsSelected);
                                         if (deleteSubAss)
                                             plmBaseTarget.TryDeleteSubAss(plmBaseSource);
                                     }

                                 // These clean-ups run after either kind of copy, but only when
                                 // items were selected.
                                 if (deletePartGraphics)
                                     plmBaseTarget.DeletePART_GRAPHICS(plmBaseSource);
                                plmBaseTarget.DeleteUselessContract(plmBaseSource);
                            }

                    }

                    #endregion
                    // Sets the bar to full and shows the success text through the progress
                    // handler.
                    bgwDuplicator.ReportProgress(100, Msgs.ProccessSuccess);
                }
                catch (Exception ex)
                {
                    // Any failure in the copy steps is logged and the bar is reset. Result is
                    // still set to true below, so the form resets in both cases.
                    AddLog(Msgs.ProccessError + ex.Message);
                    bgwDuplicator.ReportProgress(0, string.Empty);
                }
                e.Result = true;
            }
            else
            {
                MessageBoxEx.Show(Msgs.DataBaseExist);
                e.Result = false;
            }
        }

        private void bgwDuplicatorProgressChanged(
            object sender,
            ProgressChangedEventArgs e)
        {
            // A negative percentage means indeterminate progress, shown as a marquee. Any other
            // value is shown as given.
            if (e.ProgressPercentage < 0)
                pgbCopy.ProgressType = eProgressItemType.Marquee;
            else
            {
                pgbCopy.ProgressType = eProgressItemType.Standard;
                pgbCopy.Value = e.ProgressPercentage;
            }


            // Only string states change the caption, so an empty string clears it.
            if (e.UserState is string)
                pgbCopy.Text = (string)e.UserState;
        }

        private void bgwDuplicatorRunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {

            // When DoWork threw or set no Result, only the controls are re-enabled.
            if (e.Error == null && e.Result != null)
            {
                // True resets the form for a new copy, and false keeps the settings but clears the
                // target name. In both cases UpdateStateControl(true) then re-enables every
                // control.
                if ((bool)e.Result)
                    RestoreControls();

                if (!(bool)e.Result)
                    tbTarDB.Text = string.Empty;
            }

            UpdateStateControl(true);
        }

        private void FormMainFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while the worker runs, so the form and its controls outlive the
            // worker's Invoke calls.
            e.Cancel = bgwDuplicator != null && bgwDuplicator.IsBusy;
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        private void btnBaseFolder_Click(object sender, EventArgs e)
        {
            // With separate base folders, opens the target database's folder, e.g. "C:\Temp\" +
            // "NewDb" + the empty-folder name from Msgs. Any error opening it is ignored.
            if (!cbSameBaseFolder.Checked)
            {
                try
                {
                    Process.Start(Path.Combine(Path.Combine(tbTarBaseFolder.Text, tbTarDB.Text), Msgs.EmptyFolderName));
                }
                catch { }

                return;
            }

            // With a shared base folder, opens the source database's base folder instead. This
            // runs on the UI thread, so the Invoke below runs the delegate at once.
            try
            {
                string dbSourceName = string.Empty;
                PlmServer serverSource = new PlmServer(cbSourceServer.Text);

                cbSourceDB.Invoke((MethodInvoker)delegate { dbSourceName = cbSourceDB.Text; });

                var plmBaseSource = new PlmDataBase(serverSource, dbSourceName, out var failed);

                if (failed)
                {
                    MessageBox.Show(
                                "Was Not Possible Get the template path from source server.",
                                "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Process.Start(plmBaseSource.BaseFolder);
                
            }
            catch { }
        }

        /// <summary>
        /// Replaces the whole selection. Both lists are cleared, keys go into a new itemsSelected,
        /// and each value goes into the list whose property name ends the option. With a matching
        /// option for neither, keys are still stored but nothing is shown.
        /// </summary>
        public void AddItems(
            Dictionary<string, string> range,
            string option)
        {
            lvProject.Items.Clear();
            itemsSelected = new List<string>();
            this.lvFabJob.Items.Clear();
            
            foreach (var item in range)
            {
                itemsSelected.Add(item.Key);

                if (option.EndsWith(Msgs.ProjectNameProperty))
                    lvProject.Items.Add(item.Value);
                else if (option.EndsWith(Msgs.FabJobNameProperty))
                    lvFabJob.Items.Add(item.Value);
            }
        }

        /// <summary>
        /// Static so worker code and event lambdas can log without a form reference. Invoke is
        /// synchronous, so lines appear in call order and the caller waits for each append.
        /// </summary>
        public static void AddLog(string msg)
        {
            MethodInvoker invokableMethod = delegate ()
            {
                rtbLogStatic?.AppendText(msg + Environment.NewLine);
            };
            
            rtbLogStatic.Invoke(invokableMethod);
        }

        #endregion

        #region Region to Change
        

        private void cbSameBaseFolder_CheckedChanged(object sender, EventArgs e)
        {
            // Checked points the target at a fixed data root, and unchecked uses the user's temp
            // folder, whose path ends in a separator.
            if(cbSameBaseFolder.Checked)
                tbTarBaseFolder.Text = @"C:\Teamcenter_Data";
            else
                tbTarBaseFolder.Text = Path.GetTempPath();

            // A shared base folder makes the folder box, path relocation and useless-file deletion
            // pointless, so all three are disabled.
            this.tbTarBaseFolder.Enabled = !this.cbSameBaseFolder.Checked;
            chbRelocatePaths.Enabled = !cbSameBaseFolder.Checked;
         
                chbDeteleUselessFiles.Enabled = !this.cbSameBaseFolder.Checked;
          
            
        }

        #endregion

        /// <summary>
        /// Releases the designer's components container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
