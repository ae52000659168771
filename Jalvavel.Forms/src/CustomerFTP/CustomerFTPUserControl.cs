/*
 * Lets the user move files between a local folder and a customer's remote file store, and delete
 * remote ones. The left list shows the local folder chosen in the path box, and the right list
 * shows remote files read through the customer file manager. btnAdd uploads the selected local
 * files, btnRemove downloads the checked remote files into the local folder, and the small button
 * in the remote list header deletes the checked remote files. All three run on one shared
 * background worker whose progress and completion handlers update the status label, the progress
 * bar and whichever list changed.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Update;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Base.CustomerFtp;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using VelviLor;
using ZalneBex.Enums;
using Enums = ValvoNia.Base.Enums;
using ElnoRa;
using DevComponents.DotNetBar.Controls;
using System.Net.NetworkInformation;
using MessageBox = ElnoRa.MessageBox;
using Traduction = ValvoNia.Base.Traduction;
using Directory = System.IO.Directory;
using Math = System.Math;

namespace Jalvavel.Forms.CustomerFTP;

public partial class CustomerFTPUserControl : SpUserControl
{
    /// <summary>
    /// Shared worker, created lazily by whichever operation runs first; its IsBusy check keeps
    /// operations from overlapping, and its DoWork handler is swapped before each run.
    /// </summary>
    private BackgroundWorker bg;

    private CustomerFtpManager manager = new CustomerFtpManager(Manager.CustomerName);

    /// <summary>
    /// Last validated local folder path, empty until one is entered; it feeds the local list and is
    /// the download destination.
    /// </summary>
    private string previousRealPath = "";

    private string downloadFolder = "";

    public CustomerFTPUserControl()
    {
        this.InitializeComponent();
        // The shortcut button that fills in the backup folder is only usable when that folder
        // already exists.
        if (Directory.Exists(Param.BackupFolder))
        {
            tbdLocalFolder.ButtonCustom2.Enabled = true;
        }
        else
        {
            tbdLocalFolder.ButtonCustom2.Enabled = false;
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Skipped in the designer so no remote access happens while the form is being edited.
        if (!base.DesignMode)
        {
            lvDistantFile.Enabled = false;
            // If loading fails, the manager's message is shown over the remote list and every
            // transfer button is disabled; the screen stays that way until it is reloaded.
            if (!manager.Load(out var message, out var data))
            {
                lvDistantFile.MessageOverlay = message;
                lvDistantFile.EnableMessageOverlay = true;
                lvDistantFile.Enabled = false;
                btnRemove.Enabled = false;
                btnAdd.Enabled = false;
            }
            else
            {
                lvDistantFile.Enabled = true;
                FillDistantView(data);
            }

            lblCustomer.Text = string.Format(Traduction.TradWord("Client : {0}"), manager.CustomerName);
            // Any other mode leaves the network label with the text it already had.
            switch (manager.Mode)
            {
                case InternetMode.Azure:
                    lblNetwork.Text = "Azure";
                    break;
                case InternetMode.Envoy:
                    lblNetwork.Text = "Envoy";
                    break;
                case InternetMode.VPN:
                    lblNetwork.Text = "VPN";
                    break;
            }
        }
    }

    private void tbdLocalFolder_Validated(object sender, EventArgs e)
    {
        // Reloads the local list only when the path really changed, so validating the same text
        // twice does not re-read the folder.
        if (previousRealPath != tbdLocalFolder.Text)
        {
            previousRealPath = tbdLocalFolder.Text;
            lvLocalFile.Path = previousRealPath;
        }
    }

    private void tbdLocalFolder_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Return)
        {
            // Pressing Enter validates the focused path box, which raises Validated and loads the
            // folder.
            base.Validate();
        }
    }

    private void lvDistantFile_RefreshList(object sender, EventArgs e)
    {
        refresh_distant_list();
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
        registered_file_download();
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
        registered_file_transfert();
    }

    private void buttonItem1_Click(object sender, EventArgs e)
    {
        registered_file_delete();
    }

    /// <summary>
    /// Used by all three operations. A report without state text moves only the bar, so the last
    /// file message stays visible while per-file progress updates.
    /// </summary>
    private void bg_CheckingAzure_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        if (e.UserState != null)
        {
            lblOperation.Text = e.UserState.ToString();
            if (!lblOperation.Visible)
            {
                lblOperation.Visible = true;
            }
        }

        twoStateAnimator1.Value = e.ProgressPercentage;
        if (!twoStateAnimator1.Visible)
        {
            twoStateAnimator1.Visible = true;
        }
    }

    /// <summary>
    /// Shared completion handler. Result 1 comes from upload and delete, which change the remote
    /// side, so the remote list is reloaded. Result 2 comes from download, so the local list is
    /// re-read. Cancellation returns before any of this.
    /// </summary>
    private void bg_UploadFtp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (e.Cancelled)
        {
            return;
        }

        if (e.Error != null)
        {
            MessageBox.Show(e.Error);
            AdaptInterface_Network(ready: false);
            return;
        }

        int num;
        try
        {
            // The cast is guarded so a missing or non-integer result shows an error instead of
            // escaping the handler.
            num = (int)e.Result;
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex);
            return;
        }

        if (num == 1)
        {
            refresh_distant_list();
        }
        else
        {
            lvLocalFile.UpdateFileList();
        }

        AdaptInterface_Network(ready: false);
    }

    /// <summary>
    /// Passing false re-enables both transfer buttons and hides the progress bar and status label;
    /// passing true disables the buttons and shows them.
    /// </summary>
    private void AdaptInterface_Network(bool ready)
    {
        btnAdd.Enabled = !ready;
        btnRemove.Enabled = !ready;
        twoStateAnimator1.Visible = ready;
        lblOperation.Visible = ready;
    }

    private void btnLocalFolder_Click(object sender, EventArgs e)
    {
        if (Directory.Exists(Param.BackupFolder))
        {
            // Focusing the path box and then the list moves focus away from the box, which
            // triggers its validation and so loads the backup folder into the local list.
            tbdLocalFolder.Focus();
            tbdLocalFolder.Text = Param.BackupFolder;
            lvLocalFile.Focus();
        }
    }

    private void FillDistantView(CustomerFtpFile[] data)
    {
        // Cleared first, so a null array leaves the remote list empty.
        lvDistantFile.ListView.Items.Clear();
        if (data == null)
        {
            return;
        }

        foreach (CustomerFtpFile customerFtpFile in data)
        {
            var value = new ListViewItem(customerFtpFile.Name);
            var value2 = new ListViewItem.ListViewSubItem(value, customerFtpFile.CreationDate);
            var value3 = new ListViewItem.ListViewSubItem(value, customerFtpFile.ModificationDate);
            string text = null;
            try
            {
                // If formatting the size throws, the size cell is left without text instead of
                // dropping the row.
                text = FileSizeFormater.StrFormatByteSize(customerFtpFile.Size);
            }
            catch
            {
                text = null;
            }

            var value4 = new ListViewItem.ListViewSubItem(value, text);
            // Sub-item order matches the columns: name, creation date, modification date, size.
            value.SubItems.AddRange(new[]
            {
                value2,
                value3,
                value4
            });
            // Download and delete later read the file objects back from the checked rows through
            // this tag.
            value.Tag = customerFtpFile;
            lvDistantFile.ListView.Items.Add(value);
        }
    }

    private void refresh_distant_list()
    {
        // On failure the remote list keeps its current rows.
        if (manager.RefreshData(out var data))
        {
            FillDistantView(data);
        }
    }

    private void registered_file_transfert()
    {
        FileInfo[] selectedFilesInformationList = this.lvLocalFile.GetSelectedFileInfoList();
        if (selectedFilesInformationList.Length == 0)
        {
            return;
        }

        if (this.bg == null)
        {
            this.bg = new BackgroundWorker();
            this.bg.WorkerReportsProgress = true;
            this.bg.WorkerSupportsCancellation = true;
            this.bg.ProgressChanged += this.bg_CheckingAzure_ProgressChanged;
            this.bg.RunWorkerCompleted += this.bg_UploadFtp_RunWorkerCompleted;
        }

        // A second request while any operation runs is ignored without notice.
        if (this.bg.IsBusy)
        {
            return;
        }

        // Removing all three handlers before adding one guarantees exactly one DoWork handler
        // runs, whichever operation ran last; removing a handler that is not attached has no
        // effect.
        this.bg.DoWork -= this.bg_DownloadFtp_DoWork;
        this.bg.DoWork -= this.bg_DeleteFtp_DoWork;
        this.bg.DoWork -= this.bg_UploadFtp_DoWork;
        this.bg.DoWork += this.bg_UploadFtp_DoWork;
        // The selection is cleared after the file array was captured, so the upload still receives
        // the chosen files.
        this.lvLocalFile.UnselectAll();
        this.btnRemove.Enabled = false;
        this.btnAdd.Enabled = false;
        this.bg.RunWorkerAsync(selectedFilesInformationList);
    }

    private void bg_UploadFtp_DoWork(object sender, DoWorkEventArgs e)
    {
        string message = "";
        if (e.Argument is FileInfo[] files)
        {
            for (int i = 0; i < files.Length; i++)
            {
                // Cancellation is checked between files; the token passed to the manager hands it
                // the worker and its event args so a transfer in progress can also stop.
                if (this.bg.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                message = string.Format("Envoi du fichier {0}/{1} : {2}", i + 1, files.Length, files[i].Name);
                // Forwards the manager's progress events through ReportProgress so they reach the
                // progress handler on the UI thread.
                ProgressChangedEventHandler progressChangedEventHandler = (progressSender, progressEvent) =>
                {
                    this.bg.ReportProgress(progressEvent.ProgressPercentage, progressEvent.UserState);
                };
                // Resets the bar to 0 and shows which file of how many is being sent, for example
                // "2/5".
                this.bg.ReportProgress(0, message);
                this.manager.UploadFile(files[i], progressChangedEventHandler,
                    new BgwCustomerFtpCancellationToken(this.bg, e));
            }
        }

        e.Result = 1;
    }

    private void registered_file_delete()
    {
        CustomerFtpFile[] data = null;
        int checkedItems = lvDistantFile.ListView.CheckedItems.Count;
        if (checkedItems <= 0)
        {
            return;
        }

        if (this.bg == null)
        {
            this.bg = new BackgroundWorker();
            this.bg.WorkerReportsProgress = true;
            this.bg.WorkerSupportsCancellation = true;
            this.bg.ProgressChanged += this.bg_CheckingAzure_ProgressChanged;
            this.bg.RunWorkerCompleted += this.bg_UploadFtp_RunWorkerCompleted;
        }

        // The confirmation is only asked when no operation is running; declining leaves the checks
        // in place.
        if (!this.bg.IsBusy && MessageBox.Show(
                Traduction.TradWord("Voulez-vous supprimer définitivement les fichiers sélectionnés ?"),
                Traduction.TradWord("Suppression"), SP_Message_Image.Warning,
                MessageBoxButtons.OKCancel) == DialogResult.OK)
        {
            this.bg.DoWork -= this.bg_DownloadFtp_DoWork;
            this.bg.DoWork -= this.bg_UploadFtp_DoWork;
            this.bg.DoWork -= this.bg_DeleteFtp_DoWork;
            this.bg.DoWork += this.bg_DeleteFtp_DoWork;
            data = new CustomerFtpFile[checkedItems];
            // The array is built from the checked rows before they are unchecked, since the rows
            // are the only source of the file objects.
            for (int num = 0; num < lvDistantFile.ListView.CheckedItems.Count; num++)
            {
                data[num] = (CustomerFtpFile)lvDistantFile.ListView.CheckedItems[num].Tag;
            }

            this.btnRemove.Enabled = false;
            this.btnAdd.Enabled = false;
            // Unchecking shrinks CheckedItems, so the first entry is unchecked repeatedly instead
            // of walking forward by index, which would skip rows.
            while (lvDistantFile.ListView.CheckedItems.Count > 0)
            {
                lvDistantFile.ListView.CheckedItems[0].Checked = false;
            }

            this.bg.RunWorkerAsync(data);
        }
    }

    private void bg_DownloadFtp_DoWork(object sender, DoWorkEventArgs e)
    {
        string message = "";
        if (e.Argument is CustomerFtpFile[] files)
        {
            for (int i = 0; i < files.Length; i++)
            {
                if (this.bg.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // The message formats the file object itself rather than a name property.
                message = string.Format("Téléchargement du fichier {0}/{1} : {2}", i + 1, files.Length, files[i]);
                ProgressChangedEventHandler progressChangedEventHandler = (progressSender, progressEvent) =>
                {
                    this.bg.ReportProgress(progressEvent.ProgressPercentage, progressEvent.UserState);
                };
                this.bg.ReportProgress(0, message);
                // The destination folder was captured on the UI thread when the download started.
                this.manager.DownloadFile(files[i], this.downloadFolder, progressChangedEventHandler,
                    new BgwCustomerFtpCancellationToken(this.bg, e));
            }
        }

        e.Result = 2;
    }

    private void bg_DeleteFtp_DoWork(object sender, DoWorkEventArgs e)
    {
        int num = 0;
        string message = "";
        if (e.Argument is CustomerFtpFile[] files)
        {
            for (int i = 0; i < files.Length; i++)
            {
                if (this.bg.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Progress is the share of files done before this one: with 4 files the bar shows
                // 0, 25, 50 and 75.
                num = (int)Math.Round((double)i / (double)files.Length * 100.0);
                message = string.Format("Suppression du fichier {0}/{1} : {2}", i + 1, files.Length, files[i]);
                this.bg.ReportProgress(num, message);
                this.manager.DeleteRemoteFile(files[i]);
            }
        }

        e.Result = 1;
    }

    /// <summary>
    /// Blocks the caller until any running operation has stopped, with a wait cursor shown
    /// meanwhile.
    /// </summary>
    public void CancelAll()
    {
        base.Cursor = Cursors.WaitCursor;
        try
        {
            if (this.bg != null && this.bg.IsBusy)
            {
                this.bg.CancelAsync();
                // Messages are pumped so completion work posted to the UI thread can run and
                // IsBusy can clear; each pass waits one second.
                while (this.bg.IsBusy)
                {
                    Application.DoEvents();
                    Thread.Sleep(1000);
                }
            }
        }
        finally
        {
            base.Cursor = Cursors.Arrow;
        }
    }

    private void registered_file_download()
    {
        CustomerFtpFile[] data = null;
        int checkedItems = lvDistantFile.ListView.CheckedItems.Count;
        if (checkedItems <= 0)
        {
            return;
        }

        // Downloads need an existing local folder; with no folder entered, or a missing one, the
        // request is ignored.
        if (this.previousRealPath.Length == 0 || !new DirectoryInfo(this.previousRealPath).Exists)
        {
            return;
        }

        if (this.bg == null)
        {
            this.bg = new BackgroundWorker();
            this.bg.WorkerReportsProgress = true;
            this.bg.WorkerSupportsCancellation = true;
            this.bg.ProgressChanged += this.bg_CheckingAzure_ProgressChanged;
            this.bg.RunWorkerCompleted += this.bg_UploadFtp_RunWorkerCompleted;
        }

        // Unlike delete, no confirmation is asked; a busy worker makes the request a no-op.
        if (!this.bg.IsBusy)
        {
            this.bg.DoWork -= this.bg_DownloadFtp_DoWork;
            this.bg.DoWork -= this.bg_DeleteFtp_DoWork;
            this.bg.DoWork -= this.bg_UploadFtp_DoWork;
            this.bg.DoWork += this.bg_DownloadFtp_DoWork;
            this.downloadFolder = this.previousRealPath;
            data = new CustomerFtpFile[checkedItems];
            for (int num = 0; num < lvDistantFile.ListView.CheckedItems.Count; num++)
            {
                data[num] = (CustomerFtpFile)lvDistantFile.ListView.CheckedItems[num].Tag;
            }

            this.btnRemove.Enabled = false;
            this.btnAdd.Enabled = false;
            // Same unchecking approach as delete, so each checked row is cleared once its file
            // object has been captured.
            while (lvDistantFile.ListView.CheckedItems.Count > 0)
            {
                lvDistantFile.ListView.CheckedItems[0].Checked = false;
            }

            this.bg.RunWorkerAsync(data);
        }
    }
}
