/*
 * Event handlers on the main form that choose the target base folder and backup path, start a
 * duplication, prepare a temporary copy target and delete the target database. They all read the
 * same form controls, mainly cbTarServer, tbTarBaseFolder, tbTarBakPath and tbTarDB, and several
 * of them write to those controls. The two duplicate buttons are enabled only once tbTarBakPath is
 * non-empty and tbTarBaseFolder names an existing directory. Because of that check, the base
 * folder has to be chosen before a backup path picked by hand can enable duplication. The
 * duplication itself runs on bgwDuplicator, not on the UI thread.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using NormeLin.BackupLight;
using Directory = System.IO.Directory;

namespace NormeLinBaseDuplicator;

public partial class FormMain : Office2007Form, IForm
{
    private void tbTarBakPathButtonCustomClick(object sender, EventArgs e)
    {
        var dialog = new FolderBrowserDialog
        {
            Description = @"Target BackupPath in share mode."
        };

        string initialPath;

        // The dialog starts at the bare "\\" root when the target server is this machine.
        // Otherwise it starts at the host part before the first backslash, so "SRV01\SQL" gives
        // "\\SRV01".
        if (cbTarServer.Text.StartsWith(Dns.GetHostName() ?? string.Empty))
            initialPath = @"\\";
        else
            initialPath = cbTarServer.Text.Contains(@"\") ? @"\\" + cbTarServer.Text.Substring(0, cbTarServer.Text.IndexOf(@"\", StringComparison.Ordinal)) : @"\\" + cbTarServer.Text;

        dialog.SelectedPath = initialPath;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            // The chosen folder goes through Pathing.GetUNCPath before it is compared and stored,
            // so tbTarBakPath holds the converted form.
            string dialogPath = Pathing.GetUNCPath(dialog.SelectedPath);

            if (initialPath != string.Empty &&
                ((initialPath[1] == ':' && dialogPath[1] == ':') ||
                 dialogPath.ToUpper().StartsWith(initialPath.ToUpper())))
            {
                // TestPath gets the final say, so a folder that passes the prefix check can still
                // be rejected, and then the text box is left as it was.
                if (!TestPath(dialogPath)) return;

                tbTarBakPath.Text = dialogPath;
            }
            else
            {
                tbTarBakPath.Text = string.Empty;
                // The server part here is cut at the last backslash, while the initial path above
                // is cut at the first one.
                int index = cbTarServer.Text.LastIndexOf('\\');
                string pathC = @"\\" + (index >= 0 ? cbTarServer.Text.Substring(0, index) : cbTarServer.Text);
                MessageBoxEx.Show("Target server and Files share is the same:\r\n" + pathC.ToUpper());
            }
        }

        // The buttons stay disabled unless a backup path is set and the base folder exists, so
        // choosing a backup path alone is not enough.
        if (tbTarBakPath.Text == "" || tbTarBakPath.Text is null ||
            !Directory.Exists(tbTarBaseFolder.Text)) return;

        btnDuplicate.Enabled = true;
        btnDuplicate2.Enabled = true;
    }

    private void TbTarBaseFolderButtonCustomClick(object sender, EventArgs e)
    {
        var dialog = new FolderBrowserDialog();

        string initialPath;

        dialog.Description = @"Target BackupPath in share mode.";

        // Same starting-folder rule as in the backup path handler above.
        if (cbTarServer.Text.StartsWith(Dns.GetHostName()))
            initialPath = @"\\";
        else
        {
            initialPath = cbTarServer.Text.Contains(@"\")
                ? @"\\" + cbTarServer.Text.Substring(0, cbTarServer.Text.IndexOf(@"\", StringComparison.Ordinal))
                : @"\\" + cbTarServer.Text;
        }

        dialog.SelectedPath = initialPath;
        if (dialog.ShowDialog() != DialogResult.OK) return;
        // A folder that fails TestPath returns before any control changes.
        if (!TestPath(Pathing.GetUNCPath(dialog.SelectedPath))) return;

        tbTarBaseFolder.Text = Pathing.GetUNCPath(dialog.SelectedPath);
        int index = cbTarServer.Text.LastIndexOf('\\');

        string path = index >= 0 ? cbTarServer.Text.Substring(0, index) : cbTarServer.Text;

        // Uri.Host takes the server from a UNC path, so "\\SRV01\Data" yields "srv01". The
        // comparison below uses ToUpper because the casing returned may differ from the combo
        // text.
        Uri uriResult = new(Pathing.GetUNCPath(tbTarBaseFolder.Text));
        string serverFolder = uriResult.Host;

        // The backup path is fixed and locked in two cases: the target server is this machine and
        // the base folder is a local path, or the target server matches the host of the base
        // folder share. Example: server "SRV01\SQL" and folder "\\SRV01\Data" with database "Db1"
        // give "\\SRV01\Data\Db1\" followed by PREFIXFILE+EXTENSIONFILE. In any other case the box
        // is cleared and unlocked, so the user must pick a backup path.
        if ((path.ToUpper() == Dns.GetHostName().ToUpper() && !tbTarBaseFolder.Text.StartsWith(@"\\")) ||
            path.ToUpper() == serverFolder.ToUpper())
        {
            tbTarBakPath.Text = Path.Combine(Path.Combine(Pathing.GetUNCPath(tbTarBaseFolder.Text), tbTarDB.Text),
                Constants.PREFIXFILE + Constants.EXTENSIONFILE);
            tbTarBakPath.Enabled = false;
        }
        else
        {
            tbTarBakPath.Text = string.Empty;
            tbTarBakPath.Enabled = true;
        }


        if (tbTarBakPath.Text == "" || tbTarBakPath.Text is null ||
            !Directory.Exists(tbTarBaseFolder.Text)) return;

        btnDuplicate.Enabled = true;
        btnDuplicate2.Enabled = true;
    }


    private void BtnDuplicateClick(object sender, EventArgs e)
    {
        PlmServer server = null;

        try
        {
            // The confirmation is asked only when chbEmpty is checked and no items are selected;
            // answering No cancels before anything is created.
            if (chbEmpty.Checked)
                if (itemsSelected == null ||
                    itemsSelected.Count == 0)

                    if (MessageBox.Show("Are you sure to duplicate without exclude table", "Duplicator",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        return;

            server = new PlmServer(cbSourceServer.Text);
            tbLog.Text = string.Empty;

            // Controls are disabled before the worker starts. In this method they are re-enabled
            // only on the exception path.
            UpdateStateControl(false);

            bgwDuplicator.RunWorkerAsync(server);
        }
        catch (Exception ex)
        {
            AddLog(ex.Message);

            MessageBoxEx.Show(ex.Message, "Error DuplicatorDataBase", MessageBoxButtons.OK);

            UpdateStateControl(true);
        }
    }


    private void btnTemp_Click(object sender, EventArgs e)
    {
        #region Preparo la path del backup con copia de la db

        string dbSourceName;

        // The target database name is always derived from the source name plus a fixed suffix, and
        // it overwrites what the user typed.
        tbTarDB.Text = cbSourceDB.Text + @"_DepuradorDeEnladillado";

        string pathBK = Path.GetTempPath();

        // The system temp folder becomes the base folder unless the same-base-folder option is
        // checked.
        if (Directory.Exists(pathBK))
            if (!cbSameBaseFolder.Checked)
                tbTarBaseFolder.Text = pathBK;


        #region Path Unc del Target Server si es remoto

        string uncServerName;

        if (cbTarServer.Text.Contains(@"\"))
        {
            int index = cbTarServer.Text.IndexOf(@"\", StringComparison.Ordinal);
            uncServerName = @"\\" + cbTarServer.Text.Substring(0, index);
        }
        else
            uncServerName = @"\\" + cbTarServer.Text;

        // The first candidate backup location is a "Backup" share on the target host, such as
        // "\\SRV01\Backup".
        pathBK = Path.Combine(uncServerName, @"Backup");

        #endregion Path Unc del Target Server si es remoto

        #region Path UNC del Source Server si Target Server es igual a local

        // The database's own BackupFolder is used as a fallback only when that share is missing
        // and source and target servers are the same.
        if (!Directory.Exists(pathBK))
            if (cbTarServer.Text == cbSourceServer.Text)
                try
                {
                    dbSourceName = string.Empty;

                    PlmServer srv = new(cbSourceServer.Text);

                    // The source name is read through Invoke so that the control is accessed on
                    // its UI thread.
                    cbSourceDB.Invoke(new MethodInvoker(() => dbSourceName = cbSourceDB.Text));

                    PlmDataBase dataBase = new(srv, dbSourceName, out bool testConection);
                    // A true flag is treated as a connection failure, so the method stops without
                    // changing the backup path.
                    if (testConection)
                    {
                        MessageBox.Show(@"Connection error with Data Base", @"Duplicate",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }

                    pathBK = dataBase.BackupFolder.Trim();
                }
                catch
                {
                    // igonomos el error por si no devulve nada de la consulta sql
                }

        #endregion Path UNC del Source Server si Target Server es igual a local

        // If none of the candidate locations exists, nothing on the form is changed. Otherwise
        // chbEmpty is forced on together with the path.
        if (Directory.Exists(pathBK))
        {
            tbTarBakPath.Text = pathBK;
            if (!chbEmpty.Checked)
                chbEmpty.Checked = true;

            if (tbTarBakPath.Text != "" && tbTarBakPath.Text is not null)
            {
                btnDuplicate.Enabled = true;
                btnDuplicate2.Enabled = true;
            }
        }

        #endregion
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
        Cursor cursor = Cursor.Current;
        try
        {
            PlmServer srv = new(cbTarServer.Text);

            PlmDataBase dataBase = new(srv, tbTarDB.Text, out bool testConection);
            if (testConection)
            {
                MessageBox.Show(@"Connection error with Data Base", @"Database duplicator",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // When same-base-folder is checked, the prompt shows "Server default value" instead of
            // the database's base folder.
            if (MessageBox.Show(@"You are going to delete the target database located in Server: " +
                                dataBase.Server.Name + Environment.NewLine +
                                dataBase.Name + Environment.NewLine +
                                (cbSameBaseFolder.Checked ? "Server default value" : dataBase.BaseFolder) + Environment.NewLine,
                    @"Notification", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Cursor.Current = Cursors.WaitCursor;

                UpdateStateControl(false);

                // The second argument is true only when the database uses its own base folder
                // rather than the server default.
                srv.DeleteDataBase(dataBase, !cbSameBaseFolder.Checked);

                Cursor.Current = cursor;

                UpdateStateControl(true);

                MessageBox.Show(@"Duplicator successfully removed");
            }
        }
        catch (Exception exception)
        {
            // The cursor saved on entry is restored on the error path too, so a failed delete does
            // not leave the wait cursor showing.
            Cursor.Current = cursor;

            MessageBox.Show(exception.Message + Environment.NewLine + exception.InnerException?.Message, @"Database duplicator",
                MessageBoxButtons.OK, MessageBoxIcon.Error);

            UpdateStateControl(true);
        }
    }

    private bool DeleteDataBase(PlmDataBase dataBase, bool baseFolder = true)
    {
        _ = string.Empty;
        if (dataBase.BaseFolder.Trim().EndsWith("Data") ||
            dataBase.BaseFolder.Trim().EndsWith("data"))
        {
            _ = Path.GetDirectoryName(dataBase.BaseFolder);
        }
        else
        {
            _ = dataBase.BaseFolder;
        }

        return true;
    }
}
