/*
 * Runs a file-import dialog for one link record and keeps its settings between sessions. The
 * constructor reads the link row's folder and name and sets up the file selector from the import
 * object. Load restores column widths and looks up the current user's function, which decides
 * whether Options is shown. Form load deserializes stored options, fills up to three recent
 * folders, and restores size and sort. On OK, the recent-folder list is reordered
 * most-recent-first, capped at three, written into the options and saved through the link row. The
 * selected paths are then exposed through SelectedFiles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static ValvoNia.Base.Extensions.ObjectExtensions;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ElnoRa;
using ElnoRa.Link;
using NormeLin;
using NormeLin.Base.Document;
using NormeLin.Base.Link;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.FileData;
using Jalvavel.Forms.Data.Link.Exceptions;
using Jalvavel.Processes;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using TeldaRia;
using Constants = ValvoNia.Base.Configuration.Constants;
using Directory = System.IO.Directory;

namespace Jalvavel.Forms.Data.Link
{
    public class FormImportManager : FormManager<FormImport>, IFormImportManager
    {
        /// <summary>
        /// Trimmed LNK_NAM of the link row, added to the title on form load; stays null when that
        /// column is null or DBNull.
        /// </summary>
        private string linkName;
        private ILinkImport linkImport = null;
        /// <summary>
        /// The link data as a Link_Row; its LNK_OPT column holds the serialized options that
        /// SaveConfiguration writes and OperateOptions reads back.
        /// </summary>
        private Link_Row linkRow;
        /// <summary>
        /// Set in Load for the link's type; null hides the Options button and skips the read-only
        /// step in OperateOptions.
        /// </summary>
        private Function function;
        /// <summary>
        /// Recent folders, most recent first, at most three after an OK click, mirrored into
        /// options Path1 to Path3.
        /// </summary>
        private PathItemCollection pathList = new PathItemCollection();
        /// <summary>
        /// Null until OK is clicked; afterwards it holds one full path per selected file, in the
        /// order the selector returns them.
        /// </summary>
        private string[] filesName;

        public string[] SelectedFiles
        {
            get 
            { 
                return filesName; 
            }
        }

        public FormImportManager(ILinkImport linkObject, ILinkData linkData)
        {
            // Hidden by default; OnFormLoad shows it only when the file options allow deleting
            // imported files.
            form.icDeleteFiles.Visible = false;

            // Both arguments are required, and the exception is raised without a parameter name.
            if (linkData == null || linkObject == null)
            {
                throw new ArgumentNullException();
            }
            this.linkRow = linkData as Link_Row;
            this.linkImport = linkObject;
            this.form.fileSelector.SingleFile = linkObject.SingleFile;
            this.form.fileSelector.LookInSubFolders = linkObject.LookInSubFolders;

            // The stored folder becomes the selector's start path only when it is non-blank and
            // still exists on disk; otherwise the selector keeps its own path.
            string path = string.Empty;
            if (!CompareFunctions.NullOrDbNull(linkRow.LNK_DIR))
            {
                path = linkRow.LNK_DIR.ToString().Trim();
            }
            if (!string.IsNullOrEmpty(path))
            {
                if (Directory.Exists(path))
                {
                    this.form.fileSelector.Path = path;
                }
            }

            if (!CompareFunctions.NullOrDbNull(linkRow.LNK_NAM))
            {
                linkName = linkRow.LNK_NAM.ToString().Trim();
            }

            // Enabled only when the import object has options, while Load separately decides
            // whether the button is visible at all.
            form.btnOptions.Enabled = linkObject.HasOptions;
        }

        #region[Events]
        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            form.DialogResult = DialogResult.Cancel;
        }

        private void OnBtnOkClick(object sender, EventArgs e)
        {
            // With options of another type or none, the whole recent-folder and save block is
            // skipped, but files are still collected and the dialog still closes with OK.
            LinkImportFilesOptions options = linkImport.GetOptions() as LinkImportFilesOptions;
            string path;
            if (options != null)
            {
                path = form.fileSelector.GetSelectedFolderPath();
                if (form.chbDeleteFiles.Checked != options.DeleteImportedFiles || !string.IsNullOrEmpty(path))
                {
                    options.DeleteImportedFiles = form.chbDeleteFiles.Checked;
                    // An already listed folder moves to the front, a new one is inserted there;
                    // for example [A,B,C] with B selected becomes [B,A,C], and a new D gives
                    // [D,A,B,C].
                    PathItem prohibateItem = this.pathList.FindPath(path);
                    if (prohibateItem != null)
                    {
                        this.pathList.Remove(prohibateItem);
                        this.pathList.Insert(0, prohibateItem);
                    }
                    else
                    {
                        this.pathList.Insert(0, new PathItem(path));
                    }
                    // Only one entry is added per click, so dropping index 3 keeps the list at
                    // three; in the example above C is removed.
                    if (pathList.Count > 3)
                    {
                        this.pathList.Remove(this.pathList[3]);
                    }

                    // Each slot is either copied or cleared, so the options never keep a folder
                    // that has dropped off the list.
                    if (this.pathList.Count >= 1)
                    {
                        options.Path1 = this.pathList[0].PathText;
                    }
                    else
                    {
                        options.Path1 = null;
                    }
                    if (this.pathList.Count >= 2)
                    {
                        options.Path2 = this.pathList[1].PathText;
                    }
                    else
                    {
                        options.Path2 = null;
                    }
                    if (this.pathList.Count >= 3)
                    {
                        options.Path3 = this.pathList[2].PathText;
                    }
                    else
                    {
                        options.Path3 = null;
                    }

                    options.DefaultCheck = form.fileSelector.DefaultCheck;
                    // The updated options go back to the import object first, because
                    // SaveConfiguration serializes them from there into LNK_OPT.
                    linkImport.SetOptions(options);
                    SaveConfiguration();
                }
            }

            // ChangeCursor later restores the arrow; BeginInvoke queues it on the form's message
            // loop, so it runs only after this handler returns.
            form.Cursor = Cursors.WaitCursor;

            // Must run before ClearFileList, since it reads the selector's current selection.
            this.CopyFiles();
            form.DialogResult = DialogResult.OK;

            form.fileSelector.ClearFileList();

            // Only a Normal window's size is stored, so maximized or minimized dimensions are
            // never saved; OnFormLoad parses this string back.
            if (form.WindowState == FormWindowState.Normal)
            {
                SpConfiguration.SetAttribute(Constants.ATTR_CNF_FORM_SIZE_SEG + nameof(FormImport),
                    new System.Windows.Size(form.Size.Width, form.Size.Height).ToString(), true);
            }

            // Sort column and order are keyed by the link id, so each link keeps its own sorting.
            SpConfiguration.SetAttribute(Constants.ATTR_CNF_FORM_SORTCOLUMNORDER_SEG + linkImport.LinkData.Id.ToString(),
                form.fileSelector.SortColumnOrder.ToString(), true);
            SpConfiguration.SetAttribute(Constants.ATTR_CNF_FORM_SORTCOLUMN_SEG + linkImport.LinkData.Id.ToString(),
                form.fileSelector.SortColumn.ToString(), true);

            form.BeginInvoke(new Action(ChangeCursor));
        }

        private void SaveColumsWidth()
        {
            // Any exception is swallowed, so a failure here does not leave the FormClosing
            // handler.
            try
            {
                List<string> list = new List<string>();
                // Each column is written as name=width and the pairs are joined with a bar, for
                // example Name=120|Date=80.
                Dictionary<string, int> witdhList = this.form.fileSelector.GetColumnsWidth();
                if (witdhList != null)
                {
                    using (Dictionary<string, int>.Enumerator widthEnumerator = witdhList.GetEnumerator())
                    {
                        while (widthEnumerator.MoveNext())
                        {
                            KeyValuePair<string, int> data = widthEnumerator.Current;
                            list.Add(string.Format("{0}={1}", data.Key, data.Value));
                        }
                    }

                    if (list.Count > 0)
                    {
                        SpConfiguration.SetAttribute(Constants.ATTR_CNF_COL_WIDTHS_LINK_IMPORT_SEG,
                            string.Join("|", list), true);
                    }
                }
            }
            catch { }
        }

        private void OnBtnOptionsClick(object sender, EventArgs e)
        {
            // On OK the edited options are saved and the filter is refreshed from them; otherwise
            // OperateOptions reloads the options from the stored LNK_OPT.
            if (linkImport.ShowDialogOptions() == DialogResult.OK)
            {
                this.SaveConfiguration();
                form.fileSelector.Filter = this.linkImport.GetFileFilter();
            }
            else
            {
                this.OperateOptions();
            }
        }

        private void CopyFiles()
        {
            // No file is copied here: only the full paths of the selected files are stored in
            // filesName, with a null name replaced by an empty string.
            FileInfo[] files = this.form.fileSelector.GetSelectedFileInfoList();
            string[] fileNameList = new string[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                string fileName = files[i].FullName;
                if (fileName != null)
                {
                    fileNameList[i] = fileName;
                }
                else
                {
                    fileNameList[i] = string.Empty;
                }
            }
            this.filesName = fileNameList;
        }

        private void OperateOptions()
        {
            // Options are loaded from LNK_OPT only when the column holds a value; otherwise the
            // import object keeps its current options.
            if (CompareFunctions.NullOrDbNull(this.linkRow.LNK_OPT) == false)
            {
                this.linkImport.DeserializeOptions(this.linkRow.LNK_OPT.ToString());
            }
            if (this.function != null)
            {
                // When the import object supports it, it becomes read-only whenever the user's
                // function lacks modification rights.
                SOLVEVANReadOnly readOnlyObject = this.linkImport as SOLVEVANReadOnly;
                if (readOnlyObject != null)
                {
                    readOnlyObject.SetReadOnly(!this.function.bModification);
                }
            }
        }

        private void SaveConfiguration()
        {
            // Writes the serialized options into the row and saves through the row's table.
            this.linkRow.LNK_OPT = this.linkImport.SerializeOptions();
            this.linkRow.Table.FactorySave();
        }

        private void OnFormMainFormKeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the Cancel button's click so the same cancel handler runs; F5
            // reloads the file list.
            if (e.KeyData == Keys.Escape)
            {
                this.form.btnCancel.RaiseClick();
                return;
            }
            if (e.KeyData == Keys.F5)
            {
                this.form.fileSelector.UpdateFileList();
            }
        }

        private void OnFormClosing(object sender, EventArgs e)
        {
            this.SaveColumsWidth();
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(linkName))
            {
                // A link named X turns the title into the existing title followed by " (X) ".
                form.Text += " (" + linkName + ") ";
            }

            OperateOptions();
            LinkImportFilesOptions options = linkImport.GetOptions() as LinkImportFilesOptions;
            if (options != null)
            {
                this.form.icDeleteFiles.Visible = options.CanDeleteImportedFiles;
                this.form.chbDeleteFiles.Checked = options.DeleteImportedFiles;
                // Only non-empty folders are added, in stored order, so Path1 stays first in the
                // list.
                if (!string.IsNullOrEmpty(options.Path1))
                {
                    this.pathList.Add(new PathItem(options.Path1));
                }
                if (!string.IsNullOrEmpty(options.Path2))
                {
                    this.pathList.Add(new PathItem(options.Path2));
                }
                if (!string.IsNullOrEmpty(options.Path3))
                {
                    this.pathList.Add(new PathItem(options.Path3));
                }
                this.form.fileSelector.DefaultCheck = options.DefaultCheck;
            }
            else
            {
                // Without file options the delete indicator stays hidden and no recent folders are
                // offered.
                this.form.icDeleteFiles.Visible = false;
                this.pathList.Clear();
            }
            form.fileSelector.Filter = this.linkImport.GetFileFilter();
            form.fileSelector.PathList = this.pathList;

            string sSize = SpConfiguration.GetAttribute(Constants.ATTR_CNF_FORM_SIZE_SEG + nameof(FormImport), true);
            if (!string.IsNullOrWhiteSpace(sSize))
            {
                System.Windows.Size size = System.Windows.Size.Empty;
                // A string that fails to parse leaves the size Empty, which skips resizing.
                try
                {
                    size = System.Windows.Size.Parse(sSize);
                }
                catch { }

                if (size != System.Windows.Size.Empty)
                {
                    // The stored size is used only when both dimensions exceed the minimum; 300 by
                    // 200 against a minimum of 400 by 300 is ignored.
                    if (size.Width > form.MinimumSize.Width && size.Height > form.MinimumSize.Height)
                    {
                        form.Size = new Size((int)size.Width, (int)size.Height);
                    }
                }
            }
            string value = SpConfiguration.GetAttribute(Constants.ATTR_CNF_FORM_SORTCOLUMN_SEG + linkImport.LinkData.Id.ToString(),
                true);
            // The sort column is applied when it converts to 0 or more, while the sort order below
            // needs a value above 0.
            if (value != null && value != string.Empty && value.ToInt32(0) > -1)
            {
                form.fileSelector.SortColumn = value.ToInt32(0);
            }
            value = SpConfiguration.GetAttribute(Constants.ATTR_CNF_FORM_SORTCOLUMNORDER_SEG + linkImport.LinkData.Id.ToString(),
                true);
            if (value != null && value != string.Empty && value.ToInt32(0) > 0)
            {
                form.fileSelector.SortColumnOrder = value.ToInt32(0);
            }
        }
        #endregion [Events]

        public override void Load()
        {
            base.Load();
            this.RestoreConfigurationColumsWidth();
            // Looks up the user's function for the link table type, passing the link's type as an
            // integer parameter.
            this.function = CurrentUser.GetFunctionByTypeAndParameters(Type.GetType(NormeLin.Tables.LINK_NAME), new object[] { (int)linkRow.LNK_TYP.ToEnumType<LinkType>() });
            this.form.btnOptions.Visible = this.function != null;
        }

        private void RestoreConfigurationColumsWidth()
        {
            try
            {
                // Pairs split on the bar and then on the equals sign; pairs with fewer than two
                // parts are skipped, and a repeated column name makes Add throw, so the catch
                // leaves all widths unapplied.
                Dictionary<string, int> dicWidth = new Dictionary<string, int>();
                string widthValues = SpConfiguration.GetAttribute(Constants.ATTR_CNF_COL_WIDTHS_LINK_IMPORT_SEG, true);
                if (!string.IsNullOrWhiteSpace(widthValues))
                {
                    string[] values = widthValues.Split(new char[] { '|' },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (values.Length != 0)
                    {
                        string[] keyValue = null;
                        for (int i = 0; i < values.Length; i++)
                        {
                            keyValue = values[i].Split(new char[] { '=' },
                                StringSplitOptions.RemoveEmptyEntries);
                            if (keyValue.Length >= 2)
                            {
                                dicWidth.Add(keyValue[0], keyValue[1].ToInt32(0));
                            }
                        }
                        if (dicWidth.Count > 0)
                        {
                            form.fileSelector.SetColumnsWidth(dicWidth);
                        }
                    }
                }
            }
            catch { }

        }

        #region[Base]
        /// <summary>
        /// Subscribes every form and button handler this class uses; UnhandleEvents removes the
        /// same set.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            form.Load += new EventHandler(OnFormLoad);
            form.btnCancel.Click += new EventHandler(OnBtnCancelClick);
            form.btnOk.Click += new EventHandler(OnBtnOkClick);
            form.btnOptions.Click += new EventHandler(OnBtnOptionsClick);
            form.KeyDown += new KeyEventHandler(OnFormMainFormKeyDown);
            form.FormClosing += new FormClosingEventHandler(OnFormClosing);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // A new delegate for the same method on the same instance compares equal, so these
            // removals detach the handlers added above.
            form.Load -= new EventHandler(OnFormLoad);
            form.btnCancel.Click -= new EventHandler(OnBtnCancelClick);
            form.btnOk.Click -= new EventHandler(OnBtnOkClick);
            form.btnOptions.Click -= new EventHandler(OnBtnOptionsClick);
            form.KeyDown -= new KeyEventHandler(OnFormMainFormKeyDown);
            form.FormClosing -= new FormClosingEventHandler(OnFormClosing);
        }

        protected override void Trad()
        {
            base.Trad();
            // Translates the form title through Traduction.TradWord.
            form.Text = Traduction.TradWord(form.Text);
        }
        #endregion[Base]
        private void ChangeCursor()
        {
            // Queued from OnBtnOkClick, which sets the wait cursor while the file list is read.
            form.Cursor = Cursors.Arrow;
        }
    }
}
