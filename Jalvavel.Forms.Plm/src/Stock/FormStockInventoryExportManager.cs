/*
 * Lets the user export a stock inventory snapshot to a text file in a chosen folder. The nested
 * manager sets up the dialog in ShowDialog, wires the OK and Cancel buttons, and on OK first
 * checks that the inventory date and the folder are filled in. It then asks the backend for the
 * inventory at that date and writes the returned stream to a timestamped file. LastUsedDir carries
 * the chosen folder from one showing of the dialog to the next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Plm.Stock;
using ErrorProvider = ElnoRa.ErrorProvider;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockInventoryExport : FormBaseDialog
    {
        public FormStockInventoryExport()
        {
            InitializeComponent();
        }

        public class FormStockInventoryExportManager : FormManager<FormStockInventoryExport>
        {
            internal BackendApiCallerStockMgr ApiCaller { get; set; }
            private ErrorProvider provider;
            /// <summary>
            /// Checks the mandatory controls and reports missing values through provider; OnOkClick
            /// reads provider.HasError after each check.
            /// </summary>
            private ChampObligatoire m_ChampObligatoire;
            private string lastUsedDir;

            public string LastUsedDir
            {
                get
                {
                    return lastUsedDir;
                }

                set
                {
                    lastUsedDir = value;
                }
            }

            private bool productManagementEnabled;

            public bool IsProductManagementEnabled
            {
                get
                {
                    return productManagementEnabled;
                }

                set
                {
                    productManagementEnabled = value;
                }
            }


            public FormStockInventoryExportManager()
            {
                provider = new ErrorProvider();
                m_ChampObligatoire = new ChampObligatoire();
                m_ChampObligatoire.ErrorProvider = provider;
                // The date picker and the path box are the only controls that block the export
                // when empty.
                m_ChampObligatoire.Add(new Control[] { Form.dtiDateInventory, Form.tbBackupPath });
            }

            public override DialogResult ShowDialog()
            {
                // The picker shows both date and time and uses the culture's short date and short
                // time patterns, so the inventory can be taken at a given moment; it starts at the
                // current time.
                Form.dtiDateInventory.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;
                Form.dtiDateInventory.CustomFormat = $"{Variables.Culture.DateTimeFormat.ShortDatePattern} {Variables.Culture.DateTimeFormat.ShortTimePattern}";
                Form.dtiDateInventory.Format = eDateTimePickerFormat.Custom;
                Form.dtiDateInventory.Value = DateTime.Now;
                if(!string.IsNullOrEmpty(LastUsedDir))
                {
                    Form.tbBackupPath.Text = LastUsedDir;
                }
                // The products option is shown only when product management is enabled;
                // ExportInventory also ignores that box otherwise.
                Form.chkWithProductsNotInStock.Visible = IsProductManagementEnabled;

                return base.ShowDialog();
            }


            protected override void HandleEvents()
            {
                base.HandleEvents();
                Form.btnOk.Click += new EventHandler(OnOkClick);
                Form.btnCancel.Click += new EventHandler(OnCancelClick);
            }

            protected override void UnhandleEvents()
            {
                base.UnhandleEvents();
                // Removing a newly built delegate works because delegates with the same target and
                // method compare equal.
                Form.btnOk.Click -= new EventHandler(OnOkClick);
                Form.btnCancel.Click -= new EventHandler(OnCancelClick);
            }

            private void OnOkClick(object sender, EventArgs e)
            {
                // If any mandatory field is empty, the error provider flags it and the dialog
                // stays open.
                m_ChampObligatoire.Verify(true);
                if (provider.HasError)
                {
                    return;
                }
                // ExportInventory shows its own error messages, so the folder is still remembered
                // and the dialog still closes with OK after a failed export.
                ExportInventory();
                LastUsedDir = Form.tbBackupPath.Text;
                Form.DialogResult = DialogResult.OK;
                Form.Close();
            }

            private void OnCancelClick(object sender, EventArgs e)
            {
                Form.DialogResult = DialogResult.Cancel;
                Form.Close();
            }

            private void ExportInventory()
            {
                string newPath = null;
                try
                {
                    DateTime dt = Form.dtiDateInventory.Value;
                    // The file name is the translated word, a space, then day, month and year
                    // separated by spaces, a hyphen, and hours, minutes and seconds separated by
                    // spaces.
                    newPath = Path.Combine(Form.tbBackupPath.Text, string.Format("{0} {1:dd MM yyyy-HH mm ss}.txt", Traduction.TradWord("Inventory"), dt));
                    if (File.Exists(newPath))
                    {
                        // Any existing file of that name is removed before the download, so a
                        // locked file fails here with an IOException.
                        File.Delete(newPath);
                    }
                    using (var stream = ApiCaller.DownloadInventories(CurrentCompany.ID, dt, (int)Param.MainLanguage, Form.chkWithProfilesNotInStock.Checked, IsProductManagementEnabled? Form.chkWithProductsNotInStock.Checked : false))
                    {
                        // A null stream writes nothing and shows no message.
                        if (stream != null)
                        {
                            using (FileStream file = new FileStream(newPath, FileMode.Create))
                            {
                                stream.CopyTo(file);
                            }
                            if (Form.chkPreviewFile.Checked)
                            {
                                Process.Start("explorer.exe", "\"" + newPath + "\"");
                            }
                        }
                    }
                }
                catch (ApiException ex)
                {
                    // The backend answers 204 No Content when there is no stock at the requested
                    // date.
                    if (ex.StatusCode == System.Net.HttpStatusCode.NoContent)
                    {
                        MessageBox.Show(Traduction.TradWord("No stock found at the specified date"), Traduction.TradWord("No stock"));
                    }
                    else
                    {
                        MessageBox.Show(ex);
                    }
                }
                catch (Exception ex)
                {
                    // Any IOException, whether from deleting or creating the file, gets the "file
                    // is locked" message.
                    if (ex is IOException)
                    {
                        MessageBox.Show(Traduction.TradWord("The file is currently used by another process"), Traduction.TradWord("The file is locked"), ValvoNia.Base.Enums.SP_Message_Image.Error);
                    }
                    else
                    {
                        MessageBox.Show(ex);
                    }
                }
            }
        }
    }
}
