/*
 * Runs a dialog for picking response spreadsheets to import and keeps a short most-recent list of
 * folders in configuration. Load splits the stored semicolon-separated value into path items and
 * hands them to the file selector. OkClick adds the chosen files' full names to SelectedFiles,
 * puts the current folder first if it is new, and writes the list back. The caller reads
 * SelectedFiles after the dialog closes with OK.
 */
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ElnoRa;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Forms.Data;
using ZalneBex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Blueprint
{
    public class FormTransmittalRespImportManager : FormManager<FormTransmittalRespImport>
    {
        /// <summary>
        /// Shared by Load and OkClick: holds the configured folders, with a newly used folder
        /// placed first after an OK.
        /// </summary>
        PathItemCollection pathItemCollection = new PathItemCollection();
        /// <summary>
        /// Added to on each OK and never cleared here, so repeated OKs collect names.
        /// </summary>
        List<string> selectedFiles = new List<string>(); 
        public List<string> SelectedFiles
        {
            get { return selectedFiles; }
            set { selectedFiles = value; }
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.KeyDown += Key_Down;
            this.Form.btnCancel.Click += CancelClick;
            this.Form.btnOk.Click += OkClick;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnCancel.Click -= CancelClick;
            this.Form.btnOk.Click -= OkClick; 
            this.Form.KeyDown -= Key_Down;
        }
        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }
        public override void Load()
        {
            base.Load();
            string path = SpConfiguration.GetAttribute("TransmittalRespImportPath", true);
            if (string.IsNullOrWhiteSpace(path) == false)
            {
                // Empty pieces, such as from "a;;b" or a trailing ';', are dropped.
                string[] paths = path.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < paths.Length; i++)
                {
                    path = paths[i];
                    pathItemCollection.Add(new PathItem(path));
                }
            }

            this.Form.fileSelector.PathList = pathItemCollection;
            this.Form.fileSelector.SingleFile = false;
            this.Form.fileSelector.Filter = "RESPONDS|*.XLS*";
        }
        private void Key_Down(object sender, KeyEventArgs e)
        {
            // Escape goes through the Cancel button so the same handler runs; F5 rescans the
            // folder.
            if (e.KeyData == Keys.Escape)
                this.Form.btnCancel.RaiseClick();
            else if (e.KeyData == Keys.F5)
                this.Form.fileSelector.UpdateFileList();
        }
        private void CancelClick(object sender, EventArgs e)
        {
            this.Form.DialogResult = DialogResult.Cancel;
        }
        private void OkClick(object sender, EventArgs e)
        {
            var fileInfos = this.Form.fileSelector.GetSelectedFileInfoList();

            foreach (var file in fileInfos)
            {
                var fileToAdd = file.FullName;
                if (fileToAdd != null)
                    this.SelectedFiles.Add(fileToAdd);
            }

            // A folder already in the list keeps its position; only an unknown one is put first,
            // so the collection is never empty at the join below.
            if (pathItemCollection.FindPath(this.Form.fileSelector.Path) == null)
                pathItemCollection.Insert(0, new PathItem(this.Form.fileSelector.Path));

            // Removes only the item at index 3, so five loaded entries shrink to four.
            if (pathItemCollection.Count > 3)
                pathItemCollection.Remove(pathItemCollection[3]);

            // Items A, B and C become "A;B;C", the format Load splits.
            string path = pathItemCollection.Select(pitm => pitm.PathText).Aggregate((p1, p2) => p1 + ";" + p2);

            SpConfiguration.SetAttribute("TransmittalRespImportPath", path, true);

            this.Form.DialogResult = DialogResult.OK;
            return;
        }
    }
}
