/*
 * A dialog that shows the details of a support file and can import a new one. When the form is
 * shown, it loads the file from the base folder. After a pick in the open-file dialog, it loads
 * from the picked folder instead. The loaded file is kept in kf and is disposed of when the form
 * closes. A successful load finds this package's product row, checks the rows against the
 * protected user name, and fills in the customer, end date and max version. A file loaded from
 * another folder is then copied over the base-folder copy.
 */
using ValvoNia.Base;
using ValvoNia.Base.Support;
using ValvoNia.Base.Tools;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    public class FormBeltaZoManager : FormBaseDialogManager<FormBeltaZo>
    {
        /// <summary>
        /// Null until the first load. It is reused to tell whether a later pick points at the same
        /// file, and reset to null on closing so the next showing starts fresh.
        /// </summary>
        SupportFile kf;

        public FormBeltaZoManager()
        {
            SetTradControlException(Form.lblCustomer, Form.lblCurVerVal, Form.lblEndDateVal, Form.lblMaxVerVal, Form.lblMaxVerCaption);
            Form.lblCustomer.Text = string.Empty;
            // The filter takes only the extension of SupportFileName, so other files of that type
            // can be browsed.
            Form.openFileDialog1.Filter = string.Format(@"Fichier Jalvavel|*{0}", Path.GetExtension(SupportFile.SupportFileName));
            Form.openFileDialog1.FileName = SupportFile.SupportFileName;
            Form.openFileDialog1.InitialDirectory = Param.sBaseFolder;
        }

        private void lblSpFileClick(object sender, EventArgs e)
        {
            // Only opens the dialog; loading happens in the FileOk handler.
            Form.openFileDialog1.ShowDialog();
        }

        private void formSupportSeting_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the close button's click, so it ends on the same cancel path.
            if (e.KeyData == Keys.Escape) Form.btnClose.RaiseClick();
        }

        protected void BtnCloseClick(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnImport.Click += lblSpFileClick;
            Form.KeyDown += formSupportSeting_KeyDown;
            Form.FormClosing += FormSupportSetingFormClosing;
            Form.btnClose.Click += BtnCloseClick;
            Form.Shown += FormShown;
            Form.openFileDialog1.FileOk += openFileDialog1_FileOk;
        }

        /// <summary>
        /// Must detach exactly the handlers attached in HandleEvents, or a later attach would run
        /// them twice.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnImport.Click -= lblSpFileClick;
            Form.KeyDown -= formSupportSeting_KeyDown;
            Form.btnClose.Click -= BtnCloseClick;
            Form.Shown -= FormShown;
            Form.FormClosing -= FormSupportSetingFormClosing;
            Form.openFileDialog1.FileOk -= openFileDialog1_FileOk;
        }

        protected override void Trad()
        {
            base.Trad();
            Form.lblMaxVerCaption.Text = Traduction.TradWord("Version max installable :").Replace(@":", string.Empty);
        }

        private void FormShown(object sender, EventArgs e)
        {
            LoadInformations(null);
        }

        private void LoadInformations(string path = null)
        {
            // Hidden on every load; it is shown again only after an import copy succeeds.
            Form.symbolBox1.Visible = false;
            if (string.IsNullOrWhiteSpace(path)) path = Param.sBaseFolder;

            var maxVersionpackage = new Version();
            var maj = false;

            // The first call creates the file object. Later calls return at once if the combined
            // path equals the current FullPath. Otherwise maj marks the load as an import from
            // another folder.
            if (kf == null)
            {
                kf = new SupportFile(false);
            }
            else
            if (Path.Combine(path, SupportFile.SupportFileName) == kf.FullPath) return;
            else maj = true;

            kf.PathToFile = path;
            // Three components, for example 2.5.1.
            Form.lblCurVerVal.Text = Variables.VersionApplication.ToString(3);

            if (kf.LoadFile())
            {
                SupportDataset.ProductRow prodRow = null;
                var filter = StringFunctions.StringToRowFilter(Variables.PackageName);
                // On a feature branch, the version text is removed from the filter and one
                // trailing space is trimmed, so the lookup uses the bare name.
                if (PackageVersion.IsFeatureBranch())
                {
                    filter = filter.Replace(PackageVersion.GetVersionString(), string.Empty);
                    if (filter.EndsWith(" "))
                        filter = filter.Substring(0, filter.Length - 1);
                }
                // Only the first matching row is used.
                var prodRows = kf.ProdTable.Select(string.Format("Name_Argument_Md5 = '{0}'", filter));
                if (prodRows.Length > 0)
                {
                    prodRow = prodRows[0] as SupportDataset.ProductRow;
                    if (kf.CheckRows(Variables.ProtectUserName))
                    {
                        Form.lblCustomer.Text = kf.CustomerName;
                        Form.lblEndDateVal.Text = prodRow.EndDate.ToShortDateString();
                        // Built from three row fields, for example 3, 2, 0 gives "3.2.0".
                        maxVersionpackage = new Version(prodRow.MaxMajor, prodRow.MaxMinor, prodRow.MaxBuild);
                        Form.lblMaxVerVal.Text = maxVersionpackage.ToString();
                        ShowPanelSupportInformations();
                        // A failed copy shows the error, which also hides the panel that was just
                        // filled.
                        if (maj)
                            try
                            {
                                File.Copy(kf.FullPath, Path.Combine(Param.sBaseFolder, SupportFile.SupportFileName), true);
                                Form.symbolBox1.Visible = true;
                            }
                            catch (Exception ex)
                            {
                                ShowErrorMessage(ex.Message);
                            }
                    }
                    else
                    {
                        ShowErrorMessage(Traduction.TradWord("Le fichier licence n'est pas valide."));
                        return;
                    }
                }
                else
                {
                    ShowErrorMessage(string.Format("Aucun {0} n'a été trouvé pour ce produit [ {1} ]",
                        Traduction.TradWord("Jalvavel"), Variables.PackageName));
                    return;
                }
            }
            else
            {
                // LoadFile returning false leaves the panel hidden behind the no-file message.
                ShowNoSupportFile();
            }
        }

        private void ShowNoSupportFile()
        {
            ShowErrorMessage(Traduction.TradWord("Pas de fichier") + " " + SupportFile.SupportFileName);
        }

        /// <summary>
        /// The error label and the info panel are kept mutually exclusive.
        /// </summary>
        private void ShowErrorMessage(string err)
        {
            Form.lblErr.Text = err;
            Form.lblErr.Visible = true;
            Form.pnlSupportInfo.Visible = false;
        }

        private void ShowPanelSupportInformations()
        {
            Form.lblErr.Visible = false;
            Form.pnlSupportInfo.Visible = true;
        }

        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            // Only the folder is used. LoadInformations reads SupportFileName inside it, whichever
            // file name was picked.
            var pp = Path.GetDirectoryName(Form.openFileDialog1.FileName);
            Form.openFileDialog1.InitialDirectory = pp;
            // The next dialog opens in this folder.
            LoadInformations(pp);
        }

        private void FormSupportSetingFormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing and clearing here lets the next Shown create a new file object rather than
            // return early on a matching path.
            if (kf != null)
            {
                kf.Dispose();
                kf = null;
            }
        }
    }
}
