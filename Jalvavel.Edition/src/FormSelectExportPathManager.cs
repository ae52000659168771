/*
 * Binds an array of report items to a three-column grid (name, export folder, file name) and keeps
 * up to three default export folders in configuration, most recent first. Load fills the grid and
 * clears per-item selections. When the user-folder option is on, Load also restores each report's
 * own folder. It then loads the stored default folders into the path box. Text typed in the path
 * box or prefix box is copied to every item. OK moves an existing default folder to the front of
 * the list, writes the list back and, with the same option on, saves per-report folders.
 */
#region Imports

using System;
using System.IO;

using System.Linq;
using System.Windows.Forms;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using static ValvoNia.Base.Variables;
using ValvoNia.UI;
using NormeLin.Base;
using Jalvavel.Processes.Base;
using Traduction = ValvoNia.Base.Traduction;
using Directory = System.IO.Directory;
using Core = ValvoNia;

#endregion

namespace Jalvavel.Edition
{
    sealed internal class FormSelectExportPathManager : Jalvavel.Forms.FormBaseDialogManager<FormSelectExportPath>
    {
        #region Constructeurs

        /// <summary>
        /// Throws on a null array. The grid columns are built here, but the binding list is
        /// attached to the form's source only in Load.
        /// </summary>
        public FormSelectExportPathManager(ListViewReportItem[] reportExportedCollection)
        {
            if (reportExportedCollection == null) throw new ArgumentNullException("reportExportedCollection");

            bsListViewReportItem = new SortableBindingList<ListViewReportItem>(reportExportedCollection);
            var textColumn = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Text",
                HeaderText = Traduction.TradWord("Nom du rapport"),
                Width = 160
            };
            Form.dgvReport.Columns.Add(textColumn);

            // The Name is needed as well as DataPropertyName, because the OK handler reads this
            // cell through row.Cells["ExportPathName"].
            var pathColumn = new PathTextBoxColumn
            {
                DataPropertyName = "ExportPathName",
                Name = "ExportPathName",
                HeaderText = Traduction.TradWord("Chemin d'exportation"),
                Width = 450,
            };
            Form.dgvReport.Columns.Add(pathColumn);

            var exportFileNameColumn = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "ExportFileName",
                HeaderText = Traduction.TradWord("Nom du fichier d'exportation"),
                Width = 160
            };
            Form.dgvReport.Columns.Add(exportFileNameColumn);

            // Starts empty and is filled only by Load, so OK can rely on it holding at most the
            // entries Load found.
            _paths = new PathItemCollection();
        }

        #endregion

        #region propriétés
        /// <summary>
        /// Shared by all handlers. Dispose clears and nulls it, so the handlers must be detached by
        /// then.
        /// </summary>
        private SortableBindingList<ListViewReportItem> bsListViewReportItem = null;
        /// <summary>
        /// Index 0 is the current default folder. Indexes 1 and 2 are the two earlier ones.
        /// </summary>
        private PathItemCollection _paths = null;
        #endregion

        #region Override methods

        public override void Load()
        {
            base.Load();

            Form.bsListViewReportItem.DataSource = bsListViewReportItem;
            // Clears any folder, file name or prefix an item kept from earlier use, before the
            // stored values are applied.
            Exclude();

            // The same option decides whether OK saves per-report folders, so loading and saving
            // stay in step.
            if (ValvoNia.Base.Variables.LocalSettings.GlobalOptions.ReportFolderForUser) InitExportPath();

            try
            {
                // Entries are added in the order default, DevExportPath, DevExportPath1. Empty
                // values are skipped, so later entries move up: if only DevExportPath1 is set, it
                // becomes index 0.
                string catDefaultPath = SpConfiguration.GetAttribute(ApplicationOptions.ReportExportPath.DefaultPathItemName, true);
                if (!string.IsNullOrEmpty(catDefaultPath)) _paths.Add(new PathItem(catDefaultPath));
                string directoryPath;

                if (!string.IsNullOrEmpty(directoryPath = SpConfiguration.GetAttribute(ApplicationOptions.ReportExportPath.DevExportPath, true))) _paths.Add(new PathItem(directoryPath));
                if (!string.IsNullOrEmpty(directoryPath = SpConfiguration.GetAttribute(ApplicationOptions.ReportExportPath.DevExportPath1, true))) _paths.Add(new PathItem(directoryPath));

                Form.ptbDefaultPath.PathList = _paths;
            }
            catch (Exception exc1)
            {
                // If reading fails, the box is left blank, while _paths may still hold the entries
                // read before the failure.
                Core.Base.Log.WriteLog(exc1);
                Form.ptbDefaultPath.Text = string.Empty;
            }
        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord(Form.Text);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.ptbDefaultPath.TextChanged += PtbDefaultPathTextchanged;
            Form.btnOk.Click += HandlebtnOkClick;
            Form.btnCancel.Click += HandlebtnCancelClick;
            Form.KeyDown += FormKeyDown;

            Form.tbPrefix.TextChanged += HandleTbPrefixTextChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.tbPrefix.TextChanged -= HandleTbPrefixTextChanged;

            Form.ptbDefaultPath.TextChanged -= PtbDefaultPathTextchanged;
            Form.btnOk.Click -= HandlebtnOkClick;
            Form.btnCancel.Click -= HandlebtnCancelClick;
            Form.KeyDown -= FormKeyDown;
        }

        public override void Dispose()
        {
            if (bsListViewReportItem != null)
            {
                bsListViewReportItem.Clear();
                bsListViewReportItem = null;
            }

            _paths = null;

            base.Dispose();
        }

        #endregion

        #region Event Handler

        private void FormKeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the Cancel click, so it gets the same logging and clearing.
            if (e.KeyData == Keys.Escape) Form.btnCancel.RaiseClick();
        }

        /// <summary>
        /// The dialog result is set only after the button is enabled, the form validates and the
        /// grid accepts its data. An exception while saving is logged, and the dialog still returns
        /// OK.
        /// </summary>
        private void HandlebtnOkClick(object sender, EventArgs e)
        {
            Core.UI.Log.WriteLogClickButton(Form.btnOk);

            if (Form.btnOk.Enabled)
            {
                if (Form.Validate())
                {
                    if (Form.dgvReport.CanSaveData())
                    {
                        try
                        {
                            // If the chosen default is not an existing directory, the stored list
                            // is left unchanged.
                            if (Directory.Exists(Form.ptbDefaultPath.Text))
                            {
                                // Move-to-front: with [A,B,C], choosing B gives [B,A,C]. Choosing
                                // a new D gives [D,A,B,C], and the next step trims that to
                                // [D,A,B].
                                var existingPathItem = _paths.FindPath(Form.ptbDefaultPath.Text);

                                if (existingPathItem != null)
                                {
                                    _paths.Remove(existingPathItem);
                                    _paths.Insert(0, existingPathItem);
                                }
                                else
                                {
                                    _paths.Insert(0, new PathItem(Form.ptbDefaultPath.Text));
                                }

                                // After one insert into a list of three, index 3 holds the oldest
                                // entry, so removing it keeps three.
                                if (_paths.Count > 3) _paths.Remove(_paths[3]);

                                if (_paths.Count >= 1)
                                {
                                    // Index 0, 1 and 2 go to the default, Dev and Dev1 keys. A key
                                    // with no matching entry is written empty, so an older stored
                                    // value does not survive.
                                    SpConfiguration.SetAttribute("ReportDefaultExportPathName", _paths[0].PathText, true);
                                    if (_paths.Count < 3) SpConfiguration.SetAttribute("ReportDevExportPathName1", string.Empty, true);
                                    else SpConfiguration.SetAttribute("ReportDevExportPathName1", _paths[2].PathText, true);
                                    if (_paths.Count < 2) SpConfiguration.SetAttribute("ReportDevExportPathName", string.Empty, true);
                                    else SpConfiguration.SetAttribute("ReportDevExportPathName", _paths[1].PathText, true);
                                }
                                else
                                {
                                    SpConfiguration.SetAttribute("ReportDefaultExportPathName", string.Empty, true);
                                    SpConfiguration.SetAttribute("ReportDevExportPathName", string.Empty, true);
                                    SpConfiguration.SetAttribute("ReportDevExportPathName1", string.Empty, true);
                                }
                            }

                            if (ValvoNia.Base.Variables.LocalSettings.GlobalOptions.ReportFolderForUser)
                                foreach (DataGridViewRow row in Form.dgvReport.Rows)
                                {
                                    ListViewReportItem currentItem = row.DataBoundItem as ListViewReportItem;
                                    int catId = currentItem.ReportRow.REP_ID.ToInt32(0);
                                    // EditedFormattedValue also picks up a cell that is still
                                    // being edited.
                                    string catExportedPath = row.Cells["ExportPathName"].EditedFormattedValue.ToTrim();
                                    // A folder is stored under ExportPath plus the report id only
                                    // when it differs from the report's own REP_EXP_DIR. For
                                    // example, report 12 uses the ExportPath name followed by
                                    // "12".
                                    if (currentItem.ReportRow.REP_EXP_DIR.ToTrim() != catExportedPath)
                                        SpConfiguration.SetAttribute(ApplicationOptions.ReportExportPath.ExportPath + catId.ToString(), catExportedPath, true);
                                    // A matching folder clears any value stored earlier for the report.
                                    else if (!string.IsNullOrEmpty(SpConfiguration.GetAttribute(ApplicationOptions.ReportExportPath.ExportPath + catId.ToString(), true)))
                                        SpConfiguration.SetAttribute(ApplicationOptions.ReportExportPath.ExportPath + catId.ToString(), string.Empty, true);
                                }
                        }
                        catch (Exception exc)
                        {
                            Core.Base.Log.WriteLog(exc);
                        }

                        Form.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        private void HandlebtnCancelClick(object sender, EventArgs e)
        {
            // Validates before logging and closing, so a cell still being edited is committed
            // before Exclude resets the items.
            Form.Validate();

            Core.UI.Log.WriteLogClickButton(Form.btnCancel);

            if (Form.btnCancel.Enabled)
            {
                // Clears what was chosen in the dialog, so the caller does not see the cancelled
                // values on the items.
                Exclude();
                Form.DialogResult = DialogResult.Cancel;
            }
        }
        private void PtbDefaultPathTextchanged(object sender, EventArgs e)
        {
            // Every bound item follows the box, including after the user edits a single row.
            foreach (ListViewReportItem item in bsListViewReportItem)
            {
                item.DefaultExportPath = Form.ptbDefaultPath.Text;
            }
        }

        private void HandleTbPrefixTextChanged(object sender, EventArgs e)
        {
            foreach (ListViewReportItem item in bsListViewReportItem)
            {
                item.DefaultExportPrefix = Form.tbPrefix.Text;
            }
        }

        /// <summary>
        /// Resets the four per-item values that the dialog can set.
        /// </summary>
        private void Exclude()
        {
            foreach (ListViewReportItem item in bsListViewReportItem)
            {
                item.SelectedExportFileName = null;
                item.SelectedExportPath = null;
                item.DefaultExportPath = null;
                item.DefaultExportPrefix = null;
            }
        }

        /// <summary>
        /// Preselects a report's stored folder only if the folder is set and still exists on disk.
        /// </summary>
        private void InitExportPath()
        {
            foreach (ListViewReportItem item in bsListViewReportItem)
            {
                int catId = item.ReportRow.REP_ID.ToInt32(0);
                string catExportedPath = SpConfiguration.GetAttribute(ApplicationOptions.ReportExportPath.ExportPath + catId.ToString(), true);
                bool userFolder = item.ReportRow[ApplicationOptions.ReportExportPath.ExportPartialDynamicDir].ToBoolean(false);
                string dirNameVariablePath = item.ReportRow[ApplicationOptions.ReportExportPath.ExportDynamicDirName].ToString();
                // Reports with the partial dynamic folder flag accept a stored folder whatever
                // their dynamic folder name is. Other reports keep no stored folder when they have
                // a dynamic folder name.
                if (userFolder)
                {
                    if (string.IsNullOrWhiteSpace(catExportedPath)) continue;
                    if (!Directory.Exists(catExportedPath)) continue;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(dirNameVariablePath)) continue;
                    if (string.IsNullOrWhiteSpace(catExportedPath)) continue;
                    if (!Directory.Exists(catExportedPath)) continue;
                }

                item.SelectedExportPath = catExportedPath;
            }
        }

        #endregion
    }
}
