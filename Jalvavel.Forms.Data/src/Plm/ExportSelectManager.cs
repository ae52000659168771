/*
 * Shows a dialog that lists the current company's link exports of the requested types and runs the
 * checked ones on a background worker. The constructor loads the rows into `_LinkTable` and the
 * list view, whose columns are name, directory and `LNK_ID`; the ID column is how checked or
 * selected items are mapped back to rows. OK saves the window config, rebuilds `_bradavanLinkRow`
 * from the checked items and starts the worker, whose DoWork runs `ExportList` and then raises
 * `Exported`. When the worker completes, the result is turned into the dialog result. `_Config`
 * saves and restores the window size and the checked IDs.
 */
namespace Jalvavel.Forms.Data.Plm
{
    #region using

    using ElnoRa;
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using NormeLin.Base.Link;
    using Jalvavel.Forms.Data.Link;
    using Jalvavel.Processes;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model.Link;
    using Jalvavel.Processes.Base.Link;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using Core = ValvoNia;
    using Directory = System.IO.Directory;

    #endregion

    #region ExportSelectManager

    public class ExportSelectManager : FormManager<Jalvavel.Forms.Data.Plm.ExportSelect>
    {
        #region private

        #region Member
        /// <summary>
        /// Backing field for `Exported`. It is only changed through the compare-and-swap loops in
        /// the accessors.
        /// </summary>
        private EventHandler _Exported;
        /// <summary>
        /// Rows to export in the next run. `ExportList` iterates this list; `btnOK_Click` refills
        /// it and `SaveConfigAndClear` and `OnLoadConfig` empty it.
        /// </summary>
        private List<Link_Row> _bradavanLinkRow;
        /// <summary>
        /// Rows loaded by the last `FillListview`. `FindPrimaryKey` on it maps the ID column
        /// (sub-item 2) back to a row.
        /// </summary>
        private Link_Table _LinkTable;
        private ConfigForm _Config;
        /// <summary>
        /// Wraps the worker form so `ExportList` and `LinkHelper.RunLinkExport` can report progress
        /// through it.
        /// </summary>
        private ExportThreadingManager _ExportThreading;
        // Recupere les parametres d'exportation
        private ILinkExportParameters _ExportParameters;
        private ValvoNia.Base.Enums.LinkType[] _ExportTypes;
        private BackGroundWorkerForm _ExportBackGroundWorkerForm;

        /// <summary>
        /// Hit-test result of the last right click, read by `OpenLocation` and reset there.
        /// </summary>
        private ListViewHitTestInfo _LstvInfo = null;
        private Boolean _saveOptionsAfterExport;
        private bool _onlyProjectExportSpec;
        #endregion

        #region Find

        [UnmanagedFunctionPointer(CallingConvention.Winapi)] private delegate int ch(string sIni, string sSection, string sFile, string sFileName);

        #endregion

        #endregion

        #region Event / delegate
        public event EventHandler Exported
        {
            #region Add
            // Lock-free subscribe. The loop reads the current delegate and builds the combined
            // one. It retries when `CompareExchange` finds that another thread replaced
            // `_Exported` in between, so no concurrent subscription is lost.
            add
            {
                EventHandler prev;
                EventHandler result;
                do
                {
                    prev = _Exported;
                    result = (EventHandler)Delegate.Combine(prev, value);
                }
                while (Interlocked.CompareExchange(ref _Exported, result, prev) != prev);
            }
            #endregion

            #region Remove
            // Lock-free unsubscribe, using the same retry rule as `add` but with
            // `Delegate.Remove`.
            remove
            {
                EventHandler prev;
                EventHandler result;
                do
                {
                    prev = _Exported;
                    result = (EventHandler)Delegate.Remove(prev, value);
                }
                while (Interlocked.CompareExchange(ref _Exported, result, prev) != prev);
            }
            #endregion
        }
        #endregion

        #region Properties
        /// <summary>
        /// Recupere les parametres d'exportation
        /// </summary>
        public ILinkExportParameters ExportParameters
        {
            get { return _ExportParameters; }
            private set { _ExportParameters = value; }
        }
        /// <summary>
        /// Link selected
        /// </summary>
        public List<Link_Row> BradavanLinkRow
        {
            get { return (List<Link_Row>)_bradavanLinkRow; }
        }

        public Boolean SaveOptionsAfterExport
        {
            get { return (Boolean)_saveOptionsAfterExport; }
            set { _saveOptionsAfterExport = value; }
        }


        public bool OnlyProjectExportSpec { get => _onlyProjectExportSpec; private set => _onlyProjectExportSpec = value; }
        #endregion

        #region Constructor
        /// <summary>
        /// A single export type, defaulting to `Diffusion`, is wrapped into an array for the main
        /// constructor.
        /// </summary>
        public ExportSelectManager(ILinkExportParameters parameters, ValvoNia.Base.Enums.LinkType exportType = ValvoNia.Base.Enums.LinkType.Diffusion)
            : this(parameters, new ValvoNia.Base.Enums.LinkType[] { exportType }) { }

        public ExportSelectManager(ILinkExportParameters parameters, params ValvoNia.Base.Enums.LinkType[] exportTypes)
            : this(parameters, false, exportTypes) { }

        /// <summary>
        /// The order matters here. `OnlyProjectExportSpec` and `_ExportTypes` must be set before
        /// `FillListview` queries the links. `Init_Config` runs after the list is filled so that
        /// the saved checked IDs have items to apply to.
        /// </summary>
        public ExportSelectManager(ILinkExportParameters parameters, bool onlyProjectExportSpec, params ValvoNia.Base.Enums.LinkType[] exportTypes)
        {
            OnlyProjectExportSpec = onlyProjectExportSpec;

            // The worker form is created and wired to DoWork and RunWorkerCompleted before
            // `ExportThreadingManager` wraps it.
            _ExportBackGroundWorkerForm = new BackGroundWorkerForm(false, false, false);
            _ExportBackGroundWorkerForm.TradStatusText = false;
            _ExportBackGroundWorkerForm.Text = Link.LinkResources.ActionOfProjectExport;
            _ExportBackGroundWorkerForm.DoWork += _ExportBackGroundWorkerForm_DoWork;
            _ExportBackGroundWorkerForm.RunWorkerCompleted += _ExportBackGroundWorkerForm_RunWorkerCompleted;
            _ExportThreading = new ExportThreadingManager(_ExportBackGroundWorkerForm);

            _ExportParameters = parameters;
            _ExportTypes = exportTypes;

            _Config = new ConfigForm();
            // change the style of the ListView Export
            this.form.lvExport.ListView.FullRowSelect = true;
            // a list of of linkRow

            _bradavanLinkRow = new List<Link_Row>();

            // Reinitialise la listview
            FillListview(true);

            Init_Config();

            // License
            try
            {
                // When the export licence check throws `ImportExportLicenceException`, the dialog
                // stays open but OK and the list are disabled, so no export can be started.
                Link_Factory.CheckNbInterfaceExport();
            }
            catch (ImportExportLicenceException ex)
            {
                ElnoRa.MessageBox.Show(ex.Message, Core.Base.Traduction.TradWord(Resources.ApplicationResources.LicenseInterfaceExport),
                    ValvoNia.Base.Enums.SP_Message_Image.Error);
                this.Form.btnOK.Enabled = false;
                this.Form.lvExport.Enabled = false;
            }

        }
        #endregion

        #region override
        /// <summary>
        /// Handlers are detached before the worker form is disposed, and the field is nulled so
        /// this block runs only once.
        /// </summary>
        public override void Dispose()
        {
            if (_ExportBackGroundWorkerForm != null)
            {
                _ExportBackGroundWorkerForm.DoWork -= _ExportBackGroundWorkerForm_DoWork;
                _ExportBackGroundWorkerForm.RunWorkerCompleted -= _ExportBackGroundWorkerForm_RunWorkerCompleted;

                _ExportBackGroundWorkerForm.Dispose();
                _ExportBackGroundWorkerForm = null;
            }

            base.Dispose();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Exports each row of `_bradavanLinkRow` in turn. The loop stops early when a cancellation
        /// is pending. A row that throws is reported in a message box and the loop moves on to the
        /// next row. `OnExported` is raised after the loop, but not when the loop was left by a
        /// cancellation.
        /// </summary>
        public void ExportList(ExportThreadingManager exportThreading)
        {
            Int32 i = 1;
            foreach (Link_Row lr in _bradavanLinkRow)
            {
                // The cancellation set by `OnClosing` is checked only between rows, so the row
                // currently exporting finishes first.
                if (_ExportBackGroundWorkerForm.IsBusy && _ExportBackGroundWorkerForm.CancellationPending) return;

                // Test si le projet peut etre exporte
                try
                {

                    // `i` advances only after a successful export. For example, with three rows
                    // where the second one throws, the labels read 1/3, 2/3 and then 2/3 again for
                    // the third row.
                    exportThreading.SetExportName(string.Format(Resources.ApplicationResources.ProjectExport, i, _bradavanLinkRow.Count, lr.LNK_NAM.ToString().Trim()), false);
                    Jalvavel.Processes.Base.Link.LinkHelper.RunLinkExport(exportThreading, lr, _ExportParameters, SaveOptionsAfterExport);
                    i++;
                }
                catch (Exception exc)
                {
                    ElnoRa.MessageBox.Show(exc);
                }
            }
            OnExported();
        }
        #endregion

        #region Events

        #region ListView Export
        /// <summary>
        /// Opens the directory from sub-item 1 of the right-clicked item in the shell, but only
        /// when that directory exists.
        /// </summary>
        private void OpenLocation(object sender, EventArgs e)
        {
            if (_LstvInfo != null)
            {
                if (_LstvInfo.Item != null)
                {
                    String path = _LstvInfo.Item.SubItems[1].Text;
                    if (!String.IsNullOrWhiteSpace(path) && Directory.Exists(path))
                        Process.Start(new ProcessStartInfo(StringFunctions.AddSlashToDirectory(path)) { UseShellExecute = true });
                }
            }
            // The stored hit test is cleared so that a later menu action cannot reuse a stale
            // item.
            _LstvInfo = null;
        }

        /// <summary>
        /// On a right click, the hit item is remembered and the popup is shown only when the item
        /// has a directory column with non-blank text.
        /// </summary>
        private void lvExport_MouseClick(Object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                _LstvInfo = this.form.lvExport.ListView.HitTest(e.Location);
                if (_LstvInfo != null)
                {
                    if (_LstvInfo.Item != null)
                    {
                        if (_LstvInfo.Item.SubItems.Count > 1)
                        {
                            String path = _LstvInfo.Item.SubItems[1].Text;
                            if (!String.IsNullOrWhiteSpace(path))
                                this.form.btnCmbExport.Popup(Control.MousePosition);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Modifier le paramètrage de export
        /// </summary>
        private void OptionsClick(Object sender, EventArgs e)
        {
            // Edits the options of the first selected link and writes them back to the database.
            if (this.form.lvExport.ListView.SelectedItems.Count > 0)
            {
                // Sub-item 2 holds `LNK_ID`, which is used as the primary key in `_LinkTable`.
                Link_Row lr = _LinkTable.FindPrimaryKey(Convert.ToInt32(this.form.lvExport.ListView.SelectedItems[0].SubItems[2].Text));

                if (lr != null)
                {
                    try
                    {
                        // `LNK_TYP` falls back to `Diffusion` when it cannot be converted to
                        // `LinkType`.
                        LinkType type = (LinkType)lr.LNK_TYP.ToEnumType(typeof(LinkType), LinkType.Diffusion);

                        // The DLL path is the interface folder plus `LNK_DLL`. A loader found for
                        // it chooses the `ILinkExport` path; otherwise the `DllFile` config path
                        // below is taken.
                        LinkDllLoader d = LinkDllLoader.GetDllLoader(String.Format("{0}{1}", ValvoNia.Base.Tools.StringFunctions.AddSlashToDirectory(ValvoNia.Base.Variables.InterfaceFolder), lr.LNK_DLL.ToString()));

                        if (d != null)
                        {
                            // Picks the entries of the given type at position `LNK_DLL_ORD` (-1 if
                            // absent), and only the first match is used.
                            LinkTypeObject[] from = d.LinkObjectCollection.GetItems(type, lr.LNK_DLL_ORD.ToInt32(-1));

                            if (from != null && from.Length > 0)
                            {
                                ILinkExport iLinkObject = from[0].GetInstance() as ILinkExport;
                                try
                                {
                                    // Récéption des paramétres de l'UC
                                    iLinkObject.DeserializeOptions(Convert.ToString(lr.LNK_OPT));
                                    // On a cancelled dialog the method returns before
                                    // `FactorySave`, so the stored options stay as they were. The
                                    // `finally` still disposes the instance.
                                    if (iLinkObject.ShowDialogOptions() == DialogResult.OK)
                                        lr.LNK_OPT = iLinkObject.SerializeOptions();
                                    else return;

                                    // Mise à jour (en BD) du paramétrage de lateral
                                    lr.Table.FactorySave();
                                }
                                finally
                                {
                                    IDisposable disposable = iLinkObject as IDisposable;
                                    if (disposable != null)
                                        disposable.Dispose();
                                }
                            }

                        }
                        else
                        {
                            // Récéption des paramétres de l'UC
                            XmlDocument xmldoc = XmlHelper.GetXmlDocument(lr.LNK_OPT.ToString());

                            // `OpenConfig` edits `xmldoc` in place, and the edited document is
                            // then serialised back into `LNK_OPT`.
                            ElnoRa.Link.DllFile.GetDllFile(Path.Combine(Variables.InterfaceFolder, lr.LNK_DLL.ToString()), null).OpenConfig(xmldoc, lr.LNK_TYP.ToEnumType<ElnoRa.Link.DllFileType>(), lr.LNK_NAM.ToString(), lr.CPY_ID.ToInt32(0));

                            // Mise à jour (en BD) du paramétrage de lateral
                            lr.LNK_OPT = XmlHelper.SetXmlDocument(xmldoc);
                            // The row is saved only when assigning `LNK_OPT` changed its
                            // `DataRowState`, which skips a database write when the options are
                            // unchanged.
                            if (lr.State != System.Data.DataRowState.Unchanged)
                            {
                                lr.Table.FactorySave(true);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        ElnoRa.Data.MessageBox.Show(exc);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a row to an `ILinkExport` instance the same way `OptionsClick` does. It returns
        /// null for a null row, when no loader is found, or when no entry matches. The caller owns
        /// the instance and must dispose it.
        /// </summary>
        private ILinkExport GetLinkExport(Link_Row lr)
        {
            ILinkExport iExportInterface = null;

            if (lr != null)
            {
                LinkType type = (LinkType)lr.LNK_TYP.ToEnumType(typeof(LinkType), LinkType.Diffusion);

                LinkDllLoader d = LinkDllLoader.GetDllLoader(String.Format("{0}{1}", ValvoNia.Base.Tools.StringFunctions.AddSlashToDirectory(ValvoNia.Base.Variables.InterfaceFolder), lr.LNK_DLL.ToString()));

                if (d != null)
                {
                    LinkTypeObject[] from = d.LinkObjectCollection.GetItems(type, lr.LNK_DLL_ORD.ToInt32(-1));

                    if (from != null && from.Length > 0)
                        iExportInterface = from[0].GetInstance() as ILinkExport;
                }
            }

            return iExportInterface;
        }
        #endregion

        #region Listview
        /// <summary>
        /// Reloads the links from the database and rebuilds the list. The Options button is
        /// disabled until an item is selected again.
        /// </summary>
        private void FillListview(Boolean firstLoad)
        {
            _bradavanLinkRow.Clear();
            this.form.lvExport.ListView.Items.Clear();
            this.form.btnOptions.Enabled = false;
            // Create table
            // Create a _LinkTable of Links of the company for the project export part
            _LinkTable = Link_Factory.GetLinkByTypForCompany(CurrentCompany.ID, _ExportTypes, OnlyProjectExportSpec);

            // Peupler et alimenter le listviex d'export avec les entrées
            foreach (Link_Row link in _LinkTable)
            {
                String linkDir = StringFunctions.AddSlashToDirectory(link.LNK_DIR.ToString());

                // Rows go into _bradavanLinkRow only on the first load. A refresh leaves the run list
                // to btnOK_Click.
                if (firstLoad)
                    _bradavanLinkRow.Add(link);

                // Item columns: 0 is the name, 1 is the directory with a trailing slash, and 2 is
                // `LNK_ID`. Other methods index sub-items 1 and 2 by these positions.
                this.form.lvExport.ListView.Items.Add(new ListViewItem(new String[] { link.LNK_NAM.ToString(), linkDir, link.LNK_ID.ToString() }));

                // Verification que le chemin existe sinon desactive
                if (!String.IsNullOrWhiteSpace(linkDir) && Directory.Exists(linkDir))
                    this.form.lvExport.ListView.Items[this.form.lvExport.ListView.Items.Count - 1].Tag = 1;
                else
                {
                    this.form.lvExport.ListView.Items[this.form.lvExport.ListView.Items.Count - 1].Tag = 0;
                    this.form.lvExport.ListView.Items[this.form.lvExport.ListView.Items.Count - 1].ForeColor = System.Drawing.Color.Red;
                    this.form.lvExport.ListView.Items[this.form.lvExport.ListView.Items.Count - 1].SubItems[1].ForeColor = System.Drawing.Color.Red;
                }
            }

        }
        #endregion

        #region Form
        /// <summary>
        /// While an export runs, closing is refused and a cancellation is requested instead. The
        /// dialog then ends through `RunWorkerCompleted` setting `DialogResult`.
        /// </summary>
        private void OnClosing(Object sender, FormClosingEventArgs e)
        {
            if (_ExportBackGroundWorkerForm.IsBusy)
            {
                _ExportBackGroundWorkerForm.CancelAsync();
                e.Cancel = true;
            }
        }

        private void ExportSelect_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyData == System.Windows.Forms.Keys.Escape)
                this.form.btnCancel.RaiseClick();
        }

        /// <summary>
        /// Cancel is reported when the run was cancelled or an error escaped DoWork; otherwise the
        /// result is OK.
        /// </summary>
        private void _ExportBackGroundWorkerForm_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            this.form.DialogResult = (e.Cancelled || (e.Error != null) ? System.Windows.Forms.DialogResult.Cancel : System.Windows.Forms.DialogResult.OK);
        }

        /// <summary>
        /// Runs the checked exports collected by `btnOK_Click`.
        /// </summary>
        private void _ExportBackGroundWorkerForm_DoWork(Object sender, DoWorkEventArgs e)
        {
            ExportList(_ExportThreading);
        }
        #endregion

        #region Button
        /// <summary>
        /// The list is cleared before the config is saved. If `_Config.Save` raises `OnBeforeSave`,
        /// `SaveConfig` then sees no checked items and keeps the previously stored selection.
        /// </summary>
        private void btnCancel_Click(Object sender, EventArgs e)
        {
            this.form.lvExport.ListView.Clear();

            SaveConfigAndClear();

            this.form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnRefresh_Click(Object sender, EventArgs e)
        // Redemande les exports disponibles dans la DB
        {
            // IDs of the checked items are kept across the reload. For example, if IDs 4 and 7
            // were checked and link 7 was deleted in the database, only 4 is checked again
            // afterwards.
            List<Int32> bradavanChecked = new List<int>();

            for (Int32 i = 0; i < this.form.lvExport.ListView.CheckedItems.Count; i++)
                bradavanChecked.Add(Convert.ToInt32(this.form.lvExport.ListView.CheckedItems[i].SubItems[2].Text));

            // Passing false keeps `FillListview` from adding rows to `_bradavanLinkRow`.
            FillListview(false);
            if (bradavanChecked.Count > 0)
                foreach (ListViewItem item in this.form.lvExport.ListView.Items)
                    if (bradavanChecked.Contains(Convert.ToInt32(item.SubItems[2].Text)))
                        item.Checked = true;
        }

        private void btnOK_Click(Object sender, EventArgs e)
        {
            // OK is disabled so that a second click cannot start the worker while it is busy.
            this.form.Cursor = Cursors.WaitCursor;

            this.form.btnOK.Enabled = false;

            // This must come before the rows are collected, because SaveConfigAndClear empties
            // _bradavanLinkRow. Doing it afterwards would start the worker with an empty list.
            SaveConfigAndClear();

            for (Int32 i = 0; i < this.form.lvExport.ListView.CheckedItems.Count; i++)
            {
                // Checked IDs are mapped back to rows, and an ID no longer present in `_LinkTable`
                // is skipped.
                Link_Row lr = _LinkTable.FindPrimaryKey(Convert.ToInt32(this.form.lvExport.ListView.CheckedItems[i].SubItems[2].Text));

                if (lr != null)
                    _bradavanLinkRow.Add(lr);
            }

            _ExportBackGroundWorkerForm.RunWorkerAsync();
        }

        /// <summary>
        /// An item with Tag 0 (missing directory) is unchecked as soon as it is checked. Items
        /// without a tag are left alone.
        /// </summary>
        private void lvExport_ItemChecked(Object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Tag != null && (Int32)e.Item.Tag == 0)
                e.Item.Checked = false;

        }

        /// <summary>
        /// Options is enabled only for a selection. When the selected link resolves to an
        /// `ILinkExport`, its `HasOptions` decides, and the temporary instance is disposed right
        /// away. When it does not resolve, the button stays enabled, and `OptionsClick` uses the
        /// `DllFile` config path.
        /// </summary>
        private void lvExport_SelectedIndexChanged(Object sender, EventArgs e)
        {
            this.form.btnOptions.Enabled = this.form.lvExport.ListView.SelectedItems.Count > 0;
            if (this.form.btnOptions.Enabled)
                if (GetLinkExport(_LinkTable.FindPrimaryKey(Convert.ToInt32(this.form.lvExport.ListView.SelectedItems[0].SubItems[2].Text))) is ILinkExport ilinkProcessor)
                {
                    this.form.btnOptions.Enabled = ilinkProcessor.HasOptions;
                    (ilinkProcessor as IDisposable)?.Dispose();
                }
        }
        #endregion

        #region Config
        /// <summary>
        /// Enregistre les differentes valeurs comme la position ect...
        /// </summary>
        private void SaveConfigAndClear()
        {
            // Saves the window config and empties the run list. `btnOK_Click` depends on this
            // order and refills the list after the call.
            _Config.Save();
            _bradavanLinkRow.Clear();
        }


        #endregion

        #endregion

        #region Private

        #region System Time Config


        /// <summary>
        /// On form load the run list is emptied, so only the checked items collected by
        /// `btnOK_Click` are exported.
        /// </summary>
        private void OnLoadConfig(object sender, System.EventArgs e)
        {
            _bradavanLinkRow.Clear();

            if (_Config["Size"] != null)
            {
                Size s = (Size)_Config["Size"];
                // The stored size is used only when it is larger than the minimum in both
                // dimensions. For example, 300x200 is ignored when the minimum is 400x300.
                if (s != Size.Empty && s.Width > this.form.MinimumSize.Width && s.Height > this.form.MinimumSize.Height)
                    this.form.Size = s;
            }
        }

        /// <summary>
        /// Stores the checked IDs from column 2 only when at least one item is checked; otherwise
        /// the earlier stored value is kept. The window size is always stored.
        /// </summary>
        private void SaveConfig(object sender, EventArgs e)
        {
            if (this.form.lvExport.ListView.CheckedItems.Count > 0)
                _Config["CheckedListViewExport"] = _Config.sBradavanCheckedListView(this.form.lvExport.ListView, 2);

            //Enregistrer aussi la taille de la fenetre
            _Config["Size"] = this.form.Size;
        }


        /// <summary>
        /// Checks the list items whose column 2 matches the stored ID string.
        /// </summary>
        private void OnCheckBoxLoadConfig(object sender, System.EventArgs e)
        {
            _Config.CheckedListViewWithString(this.form.lvExport.ListView, _Config["CheckedListViewExport"].ToString(), 2);
        }


        #region Config
        /// <summary>
        /// Settings are keyed by the form name. Properties and handlers are registered before
        /// `Init`, so any `OnInit` raised by `Init` reaches `OnCheckBoxLoadConfig`.
        /// </summary>
        private void Init_Config()
        {
            _Config.Section = this.form.Name;

            _Config.AddProperty("Size", typeof(Size));
            _Config.OnBeforeSave += SaveConfig;

            _Config.AddProperty("CheckedListViewExport", typeof(string));

            _Config.OnInit += OnCheckBoxLoadConfig;
            _Config.Init();
        }
        #endregion
        #endregion

        #endregion

        #region Protected
        #region Event Raiser
        /// <summary>
        /// When reached through DoWork, this runs inside the worker handler rather than in a form
        /// event.
        /// </summary>
        protected virtual void OnExported()
        {
            if (_Exported != null)
                _Exported(this, new EventArgs());
        }
        #endregion

        #region Override
        /// <summary>
        /// Wires every form and list handler. `UnhandleEvents` removes the same set, and removing a
        /// new delegate instance works because delegates compare equal by target and method.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.form.Load += new System.EventHandler(OnLoadConfig);
            this.form.FormClosing += new FormClosingEventHandler(OnClosing);
            this.form.lvExport.ListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(lvExport_ItemChecked);
            this.form.lvExport.ListView.MouseClick += new System.Windows.Forms.MouseEventHandler(lvExport_MouseClick);
            this.form.lvExport.ListView.SelectedIndexChanged += new System.EventHandler(lvExport_SelectedIndexChanged);
            this.form.btnOpenLocation.Click += OpenLocation;
            this.form.btnOptions.Click += new EventHandler(OptionsClick);
            this.form.btnRefresh.Click += new EventHandler(btnRefresh_Click);
            this.form.btnCancel.Click += new System.EventHandler(btnCancel_Click);
            this.form.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.form.KeyDown += ExportSelect_KeyDown;
        }

        /// <summary>
        /// Detaches exactly the handlers attached in `HandleEvents`.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.form.Load -= new System.EventHandler(OnLoadConfig);
            this.form.FormClosing -= new FormClosingEventHandler(OnClosing);
            this.form.lvExport.ListView.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(lvExport_ItemChecked);
            this.form.lvExport.ListView.MouseClick -= new System.Windows.Forms.MouseEventHandler(lvExport_MouseClick);
            this.form.lvExport.ListView.SelectedIndexChanged -= new System.EventHandler(lvExport_SelectedIndexChanged);
            this.form.btnOptions.Click -= new EventHandler(OptionsClick);
            this.form.btnRefresh.Click -= new EventHandler(btnRefresh_Click);
            this.form.btnCancel.Click -= new System.EventHandler(btnCancel_Click);
            this.form.btnOK.Click -= new System.EventHandler(this.btnOK_Click);
            this.form.KeyDown -= ExportSelect_KeyDown;
            this.form.btnOpenLocation.Click -= OpenLocation;
        }
        #endregion
        #endregion
    }
    #endregion
}
