/*
 * Drives the form's server and database pickers. At construction, Ini fills the source and target
 * server combos and the source database combo with a default server and database read from a fixed
 * HKLM key, and the log box is exposed through a static field. The reload buttons clear the combos
 * and start bgwServers, whose worker runs ListServers off the UI thread and sends every control
 * update back through Invoke, filling the source combo too unless isTarget is set. Database lists
 * are queried only once refresh is on, and the reload buttons are what turn it on. TestPath checks
 * that a folder's access rules can be read and that a file can be created in it.
 */
#pragma warning disable
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Microsoft.Win32;
using NormeLin.BackupLight;
using NormeLinBaseDuplicator.Controller;
using ValvoNia.Base;
using Directory = System.IO.Directory;
#endregion

namespace NormeLinBaseDuplicator
{
    public partial class FormMain : Office2007Form, IForm
    {
        #region Members

        /// <summary>
        /// Static handle on the log text box, set in the constructor, so code without a form
        /// instance can reach the same box.
        /// </summary>
        static TextBoxX rtbLogStatic;
        private List<string> itemsSelected;
        /// <summary>
        /// Gates database loading in CbSourceServerSelectedIndexChanged: while it is false, its
        /// default, choosing a source server queries nothing. Each reload button sets it.
        /// </summary>
        private bool refresh;
        /// <summary>
        /// Read by ListServers on the worker thread: false fills both server combos, true fills
        /// only the target combo.
        /// </summary>
        private bool isTarget;

        private IContainer components;
        private LabelX lblSourceServer;
        private ComboBoxEx cbSourceServer;
        private GroupPanel gpSource;
        private ComboBoxEx cbSourceDB;
        private LabelX lblSourceDB;
        private GroupPanel gpTarget;
        private LabelX lblTarDB;
        private ComboBoxEx cbTarServer;
        private LabelX lblTarServer;
        private LabelX lblTarBaseFolder;
        private TextBoxX tbTarDB;
        private ButtonX btnDuplicate;
        private ButtonX btnClose;
        private TextBoxX tbLog;
        private ProgressBarX pgbDbSource;
        private BackgroundWorker bgwDuplicator;
        protected ProgressBarX pgbCopy;
        private CheckBoxX chbDltProduction;
        private CheckBoxX chbDltFeedback;
        private GroupPanel gpDelete;
        private CheckBoxX chbDltProject;
        private CheckBoxX chbDltImbrications;
        private GroupPanel gpOptions;
        private CheckBoxX chbDelete;
        private CheckBoxX chbEmpty;
        private GroupPanel gpEmpty;
        private BackgroundWorker bgwServers;
        private System.Windows.Forms.LinkLabel linklblProject;
        private ListViewEx lvFabJob;
        private ListViewEx lvProject;
        private System.Windows.Forms.LinkLabel lblFabjob;
        private System.Windows.Forms.Button btnReloadServers;
        private System.Windows.Forms.Button btnReloadDB;
        private LabelX labelX1;
        private System.Windows.Forms.CheckBox chbRelocatePaths;
        private System.Windows.Forms.Button btnReloadServersTarget;
        private LabelX lblTarBakPath;
        private ButtonX btnBackup;
        private ButtonX btnTemp;
        private ButtonX btnDelete;
        private ButtonX btnDuplicate2;
        private GroupPanel gpBackupLight;
        private CheckBoxX chbDeleteSubAss;
        private ButtonX btnBaseFolder;
        private CheckBoxX chbDeteleUselessFiles;
        internal TextBoxX tbTarBaseFolder;
        internal TextBoxX tbTarBakPath;
        internal CheckBoxX chbDeletePART_GRAPHICS;
        internal CheckBoxX cbSameBaseFolder;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FormMain"/> class.
        /// </summary>
        public FormMain()
        {
            this.InitializeComponent();
            this.Ini();

            // Done after InitializeComponent, because tbLog exists only once the designer code has
            // created it.
            rtbLogStatic = this.tbLog;
        }

        #endregion

        #region interface implementation 

        private void Ini()
        {
            string[] dbObjects = this.ReadDBInRegistry();
            // Both combos share this one ComboItem for the default server. If the key is absent,
            // the registry values are null and the items carry null text.
            ComboItem server_Item = new ComboItem(dbObjects[0]);
            ComboItem dataBase_Item = new ComboItem(dbObjects[1]);
            server_Item.FontStyle = FontStyle.Bold;
            dataBase_Item.FontStyle = FontStyle.Bold;
            this.cbSourceServer.Enabled = true;
            this.cbSourceServer.Items.Add(server_Item);
            this.cbSourceServer.SelectedIndex = 0;
            this.cbTarServer.Items.Add(server_Item);
            this.cbTarServer.SelectedIndex = 0;
            this.cbSourceDB.Enabled = true;
            this.cbSourceDB.Items.Add(dataBase_Item);
            this.cbSourceDB.SelectedIndex = 0;
        }

        #endregion

        #region private procedures

        /// <summary>
        /// Runs on the background worker's thread, which is why ListServers touches controls only
        /// through Invoke.
        /// </summary>
        private void bgwServersDoWork(object sender, DoWorkEventArgs e)
        {
            ListServers();
        }

        private void ListServers()
        {
            DataTable myServers = null;
            ComboItem serverItem = null;

            // Marquee mode shows activity while GetServersTable runs, since no row count is known
            // yet.
            pgbDbSource.Invoke(new MethodInvoker(() => pgbDbSource.ProgressType = eProgressItemType.Marquee));

            ServerListControl list = new ServerListControl();

            myServers = list.GetServersTable();
            // Sorting the DefaultView and calling ToTable gives a sorted copy, so rows are added
            // to the combos in name order.
            DataView dv = myServers.DefaultView; dv.Sort = "serverName asc";
            myServers = dv.ToTable();
            pgbDbSource.Invoke(new MethodInvoker(() =>
            {
                pgbDbSource.ProgressType = eProgressItemType.Standard;
                pgbDbSource.Value = 0;
            }));
            int i = 0;
            foreach (DataRow row in myServers.Rows)
            {
                i++;
                // Integer percentage of rows done. With 4 servers the bar steps through 25, 50, 75
                // and 100. The loop body runs only when there are rows, so Count is never zero
                // here.
                int percent = i * 100 / myServers.Rows.Count;

                // Invoke blocks until the UI thread has run the delegate, so the shared serverItem
                // variable is read before the next pass replaces it.
                pgbDbSource.Invoke(new MethodInvoker(() => pgbDbSource.Value = percent));
                serverItem = new ComboItem(row["serverName"].ToString());

                // Servers marked as local are shown in bold, the same cue Ini uses for the
                // registry default.
                if (row["isLocal"].ToString().Trim().ToLower() == "true")
                    serverItem.FontStyle = FontStyle.Bold;

                if (this.isTarget == false)
                {
                    cbSourceServer.Invoke(new MethodInvoker(() => cbSourceServer.Items.Add(serverItem)));
                    cbTarServer.Invoke(new MethodInvoker(() => cbTarServer.Items.Add(serverItem)));
                }
                else
                {
                    cbTarServer.Invoke(new MethodInvoker(() => cbTarServer.Items.Add(serverItem)));
                }
            }

            // Marshalled through cbSourceServer, but any control on the form reaches the same UI
            // thread. It selects the first target server only if the target list ended up with any
            // items.
            cbSourceServer.Invoke(new MethodInvoker(() =>
            {
                if (cbTarServer.Items.Count > 0)
                    cbTarServer.SelectedIndex = 0;
            }));
        }

        private void btnReloadServersClick(object sender, System.EventArgs e)
        {
            // Reloading from this button refreshes both lists, so ListServers must also fill the
            // source combo.
            isTarget = false;

            // If a listing is already running, nothing is cleared or restarted, but refresh is
            // still set below.
            if (bgwServers.IsBusy == false)
            {
                this.cbSourceServer.Items.Clear();
                this.cbTarServer.Items.Clear();
                this.RestoreControls();
                this.UpdateStateControl(false);
                this.bgwServers.RunWorkerAsync();
            }
            refresh = true;
        }

        private void btnReloadDBClick(object sender, EventArgs e)
        {
            refresh = true;
            // Calls the selection handler directly to reload databases for the current source
            // server. Afterwards the target selection is reset only when the target combo has
            // items.
            this.CbSourceServerSelectedIndexChanged(sender, e);
            if (this.cbTarServer.Items.Count > 0)
                this.cbTarServer.SelectedIndex = 0;
        }

        /// <summary>
        /// Reloads only the target list. It clears the backup path, but leaves the source combo and
        /// its database list as they are.
        /// </summary>
        private void btnReloadServersTargetClick(object sender, EventArgs e)
        {
            isTarget = true;
            if (bgwServers.IsBusy == false)
            {
                tbTarBakPath.Text = string.Empty;
                this.cbTarServer.Items.Clear();
                this.bgwServers.RunWorkerAsync();
            }
            refresh = true;
        }

        private void CbSourceServerSelectedIndexChanged(object sender, EventArgs e)
        {
            ComboItem comboMenuItem;

            if (cbSourceServer.SelectedIndex != -1)
            {
                // Resets the copy progress and the log, then rebuilds the database list from
                // scratch, so repeated reloads never stack duplicates.
                if (refresh)
                {
                    this.pgbCopy.Text = string.Empty;
                    pgbCopy.Value = 0;
                    this.tbLog.Clear();
                    tbLog.ScrollBars = ScrollBars.None;
                    this.RestoreControls();
                    this.cbSourceDB.Items.Clear();

                    string[] dbObjects = this.ReadDBInRegistry();

                    try
                    {
                        PlmServer plmServer = new PlmServer(cbSourceServer.Text);
                        // The server object reports its load progress into pgbDbSource through
                        // DbChooser_ProgressChanged.
                        plmServer.ProgressChanged += new ProgressChangedEventHandler(this.DbChooser_ProgressChanged);
                        plmServer.Load();

                        string[] dataBaseList = plmServer.DataBaseList;
                        // Sorts the returned array in place, so the databases are listed
                        // alphabetically.
                        Array.Sort<string>(dataBaseList);

                        foreach (string item in dataBaseList)
                        {
                            comboMenuItem = new ComboItem(item);

                            // Bolds a database only when both the server name and the database
                            // name match the registry default.
                            if (plmServer.Name == dbObjects[0])
                            {
                                if (item == dbObjects[1])
                                    comboMenuItem.FontStyle = FontStyle.Bold;
                            }

                            this.cbSourceDB.Items.Add(comboMenuItem);
                        }
                    }
                    catch (Exception Ex)
                    {
                        AddLog(Ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the percentage straight into the bar, so it assumes the event arrives on the UI
        /// thread.
        /// </summary>
        private void DbChooser_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.pgbDbSource.Value = e.ProgressPercentage;
        }

        private string[] ReadDBInRegistry()
        {
            // Index 0 holds the server name and index 1 the database name. Callers index it this
            // way.
            string[] DbInfo = new string[2];

            RegistryKey baseKey;

            // A 64-bit process opens the 32-bit registry view, so it reads the same values that a
            // 32-bit install would see.
            if (Environment.Is64BitProcess == true)
                baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            else
                baseKey = Registry.LocalMachine;

            // Opened read-only, so the call needs only read access to HKLM. If the key is absent both
            // entries stay null and callers get null server and database names.
            using (RegistryKey regVersionKey = baseKey.OpenSubKey(@"SOFTWARE\PLM Solutions\Primavera P6 InfoManager\v1.50.0\ProfessionalProducts\InfoManager", false))
            {
                if (regVersionKey != null)
                {
                    DbInfo[0] = regVersionKey.GetValue("ServerName").ToString();
                    DbInfo[1] = regVersionKey.GetValue("Database").ToString();
                }
            }
            baseKey.Close();
            return DbInfo;
        }

        /// <summary>
        /// Returns true only when the folder's access rules can be read and a probe file can be
        /// created in it. Each failure shows a message box and returns false.
        /// </summary>
        private bool TestPath(string path)
        {
            bool returnValue = false;
            try
            {
                // GetAccessControl throws when the folder is missing or its security descriptor
                // cannot be read, and the catch below turns that into a failure.
                foreach (FileSystemAccessRule fileSystemAccessRule in Directory.GetAccessControl(path).GetAccessRules(true, true, typeof(NTAccount)))
                {
                    if (fileSystemAccessRule.AccessControlType == AccessControlType.Deny)
                        break;
                }
            }
            catch
            {
                MessageBoxEx.Show("Vous n'avez pas les droits d'accès sur le dossier");
                return false;
            }
            try
            {
                // Creates a probe file with a one-byte buffer and DeleteOnClose, so the system
                // removes it once the handle closes. Success proves write access and leaves no
                // file behind.
                using (var myfile = File.Create(Path.Combine(path, "_.Zbinfo"), 1, FileOptions.DeleteOnClose))
                {
                    myfile.Close();
                }

                returnValue = true;
            }
            catch
            {
                MessageBoxEx.Show("Vous n'avez pas les droits d'écriture sur le dossier");
                return false;
            }

            return returnValue;
        }

        #endregion
    }
}
