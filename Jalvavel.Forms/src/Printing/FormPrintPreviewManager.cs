/*
 * Shows a print preview of an IPrintable and sends it to a chosen printer. Setting Printable, or
 * clicking Apply after editing the four margin inputs, builds a DocumentPaginator with those
 * margins. UpdatePreview then sizes its pages from the selected queue's user print ticket, writes
 * it to a temporary XPS file and loads that file into the viewer. A change of printer or printer
 * properties regenerates the preview and refreshes the orientation and copy boxes. Print writes
 * the same paginator straight to the queue, and Dispose closes the last temporary XPS package and
 * deletes its file.
 */
using DevComponents.Editors;
using ElnoRa;
using ElnoRa.Printing;
using ValvoNia.Base;
using System;
using System.IO;
using System.Printing;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Markup;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using Key = System.Windows.Input.Key;
using WindowsSize = System.Windows.Size;

namespace Jalvavel.Forms.Printing
{
    public class FormPrintPreviewManager : FormManager<FormPrintPreview>
    {
        /// <summary>
        /// Temporary XPS package currently shown in the viewer; its file stays on disk until the
        /// next preview replaces it or Dispose runs.
        /// </summary>
        XpsDocument xpsDocument = null;

        IPrintable _Printable = null;
        public IPrintable Printable
        {
            get { return _Printable; }
            set
            {
                // Assigning the same reference again does not rebuild the paginator or the
                // preview.
                if (_Printable != value)
                {
                    _Printable = value;
                    OnPrintableChanged();
                }
            }
        }

        /// <summary>
        /// Rebuilt only in OnPrintableChanged; its PageSize is overwritten from the print ticket
        /// each time a preview is generated.
        /// </summary>
        DocumentPaginator _DocumentPaginator = null;

        public FormPrintPreviewManager()
        {
            // These two boxes get their text in UpdatePrinterInfo, from words translated there.
            SetTradControlException(Form.tbCopies, Form.tbOriantation);
        }

        protected override void Trad()
        {
            base.Trad();

            // The form title is passed through Traduction.TradWord.
            Form.Text = Traduction.TradWord(Form.Text);
        }

        public override void Load()
        {
            // Printers are loaded before the preview because XpsDocumentFromPaginator returns null
            // when no printer is selected.
            base.Load();

            // Imprimantes

            Form.printerSelector.LoadPrinter();

            // Preview

            UpdatePreview();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.KeyDown += Form_KeyDown;

            // Bouton Print

            Form.btnPrint.Click += Form_btnPrint_Click;

            // Bouton PrinterConfig

            Form.btnPrinterConfig.Click += Form_btnPrinterConfig_Click;

            // Bouton CancelPrint

            Form.btnCancel.Click += Form_btnCancelPrint_Click;

            // Imprimantes

            Form.printerSelector.SelectedPrinterChanged += printerSelector_SelectedPrinterChanged;
            Form.printerSelector.CurrentPropertiesChanged += printerSelector_CurrentPropertiesChanged;

            // Marges

            Form.diMargesTop.ValueChanged += diMarges_ValueChanged;
            Form.diMargesRight.ValueChanged += diMarges_ValueChanged;
            Form.diMargesBottom.ValueChanged += diMarges_ValueChanged;
            Form.diMargesLeft.ValueChanged += diMarges_ValueChanged;


            Form.btnApplyMarges.Click += btnApplyMarges_Click;
        }

        /// <summary>
        /// Permet de libérer les ressources dans l'ordre inverse de leur création (requis par XpsDocument)
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            if (xpsDocument != null)
            {
                xpsDocument.Close();
                File.Delete(xpsDocument.Uri.LocalPath);
                xpsDocument = null;
            }
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Fermeture

            Form.btnCancel.Click -= Form_btnCancelPrint_Click;

            // Imprimantes

            Form.printerSelector.SelectedPrinterChanged -= printerSelector_SelectedPrinterChanged;
            Form.printerSelector.CurrentPropertiesChanged -= printerSelector_CurrentPropertiesChanged;

            // Bouton PrinterConfig

            Form.btnPrinterConfig.Click -= Form_btnPrinterConfig_Click;

            // Clavier

            Form.KeyDown -= Form_KeyDown;

            // Bouton Print

            Form.btnPrint.Click -= Form_btnPrint_Click;

            // Marges

            Form.diMargesLeft.ValueChanged -= diMarges_ValueChanged;
            Form.diMargesTop.ValueChanged -= diMarges_ValueChanged;
            Form.diMargesRight.ValueChanged -= diMarges_ValueChanged;
            Form.diMargesBottom.ValueChanged -= diMarges_ValueChanged;
            Form.btnApplyMarges.Click -= btnApplyMarges_Click;
        }

        #region Méthodes

        /// <summary>
        /// Chargement des parametres de l'imprimante
        /// </summary>
        void UpdatePrinterInfo()
        {
            if (Form.printerSelector.SelectedPrinter != null)
            {
                // PageOrientation is nullable; a null or any value other than these four matches
                // no case and leaves the orientation text unchanged.
                switch (Form.printerSelector.SelectedPrinter.Queue.UserPrintTicket.PageOrientation)
                {
                    case PageOrientation.Portrait:
                    case PageOrientation.ReversePortrait:
                        Form.tbOriantation.Text = Traduction.TradWord("Portrait");
                        break;
                    case PageOrientation.Landscape:
                    case PageOrientation.ReverseLandscape:
                        Form.tbOriantation.Text = Traduction.TradWord("Paysage");
                        break;
                }

                // CopyCount is a nullable int; an unset count empties the box instead of showing a
                // number.
                if (Form.printerSelector.SelectedPrinter.Queue.UserPrintTicket.CopyCount != null)
                    Form.tbCopies.Text = Form.printerSelector.SelectedPrinter.Queue.UserPrintTicket.CopyCount.Value.ToString();
                else
                    Form.tbCopies.Text = string.Empty;
            }
            else
            {
                Form.tbOriantation.Text = "";
                Form.tbCopies.Text = "";
            }
        }
        
        /// <summary>
        /// Met à jour le Printable
        /// </summary>
        void OnPrintableChanged()
        {
            if (Printable != null)
            {
                double margesTop = Form.diMargesTop.Value;
                double margesBottom = Form.diMargesBottom.Value;
                double margesLeft = Form.diMargesLeft.Value;
                double margesRight = Form.diMargesRight.Value;

                // The four margins are passed in the order top, bottom, left, right, which is not
                // the order of the input controls.
                _DocumentPaginator = Printable.GetDocumentPaginator(margesTop, margesBottom, margesLeft, margesRight);
            }
            else _DocumentPaginator = null;

            // Etat

            Form.btnApplyMarges.Enabled = false;

            // Affichage

            UpdatePreview();
        }

        /// <summary>
        /// Met à jour la Preview avec l'imprimante et les marges (Printable) selectionnées
        /// </summary>
        void UpdatePreview()
        {
            // Before the form is loaded this does nothing, so a Printable set early only builds
            // the paginator, and Load produces the first preview.
            if (IsLoad == true)
            {
                // Supprime la preview

                if (xpsDocument != null)
                {
                    // The package is closed before its file is deleted, since an open package
                    // keeps the file in use.
                    xpsDocument.Close();
                    File.Delete(xpsDocument.Uri.LocalPath);
                }

                // Génère la nouvelle preview

                xpsDocument = XpsDocumentFromPaginator();
                // Null here means no printer, no paginator, zero pages or a failed write; each
                // case clears the viewer.
                if (xpsDocument != null)
                {
                    // Chargement du xps dans la Preview

                    try
                    {
                        // If the viewer rejects the document it is cleared, but the package stays
                        // in the field and its file is removed by the next update or by Dispose.
                        Form.xpsViewer.XpsDocument = xpsDocument;
                    }
                    catch
                    {
                        Form.xpsViewer.XpsDocument = null;
                    }
                }
                else Form.xpsViewer.XpsDocument = null;
            }
        }

        /// <summary>
        /// Converti un document en paginator en document XPS (null si la conversion a échoué)
        /// </summary>
        /// <returns></returns>
        XpsDocument XpsDocumentFromPaginator()
        {
            // Both are required, because the page size comes from the printer's ticket and the
            // content comes from the paginator.
            if (Form.printerSelector.SelectedPrinter != null && _DocumentPaginator != null)
            {
                // The same user print ticket is used again by the Print button, so the preview and
                // the printout share orientation and media size.
                PrintTicket printTicket = Form.printerSelector.SelectedPrinter.Queue.UserPrintTicket;

                // Inversion hauteur - larguer du contenu (paginator)

                switch (printTicket.PageOrientation)
                {
                    case PageOrientation.Portrait:
                    case PageOrientation.ReversePortrait:
                        // Both portraits set the size from the media size. Landscape swaps the
                        // two, so a 816 x 1056 media gives a 1056 x 816 page.
                        _DocumentPaginator.PageSize = new WindowsSize(printTicket.PageMediaSize.Width.Value, printTicket.PageMediaSize.Height.Value);
                        break;
                    case PageOrientation.Landscape:
                    case PageOrientation.ReverseLandscape:
                        _DocumentPaginator.PageSize = new WindowsSize(printTicket.PageMediaSize.Height.Value, printTicket.PageMediaSize.Width.Value);
                        break;
                }

                // Pas d'impression si la page est vide

                if (_DocumentPaginator.PageCount == 0) return null;

                // Génération du Xps

                string documentPath = Path.Combine(Variables.TempDirectory, string.Format("{0}.xps", Guid.NewGuid()));
                // The name is a fresh GUID, so the file is normally absent; File.Delete does
                // nothing when no file exists.
                File.Delete(documentPath);
                // ReadWrite creates the package on disk so the writer can fill it and the viewer
                // can then read it.
                XpsDocument xpsDocument = new XpsDocument(documentPath, FileAccess.ReadWrite);
                XpsDocumentWriter xpsWriter = XpsDocument.CreateXpsDocumentWriter(xpsDocument);
                try
                {
                    // On a write failure the error is logged and null is returned, so the caller
                    // clears the viewer; the opened document is closed and its file removed.
                    xpsWriter.Write(_DocumentPaginator);
                    // Ownership passes to the caller, which stores it in the field and later
                    // closes it and deletes its file.
                    return xpsDocument;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    xpsDocument.Close();
                    File.Delete(documentPath);
                    return null;
                }
            }
            else return null;
        }
        #endregion

        #region Evénements

        void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Escape acts like the Cancel button, but only while that button is enabled.
            if (e.KeyData == Keys.Escape)
            {
                if (Form.btnCancel.Enabled == true)
                    Form.btnCancel.RaiseClick();
            }
        }

        void Form_btnPrint_Click(object sender, EventArgs e)
        {
            if (Form.printerSelector.SelectedPrinter != null)
            {
                // Envoi le document à imprimer

                System.Windows.Xps.XpsDocumentWriter xpsDocWriter = System.Printing.PrintQueue.CreateXpsDocumentWriter(Form.printerSelector.SelectedPrinter.Queue);
                // The queue's user print ticket goes with the job, so orientation and copy count
                // are the ones shown in the form.
                xpsDocWriter.Write(_DocumentPaginator, Form.printerSelector.SelectedPrinter.Queue.UserPrintTicket);
            }

            // OK is set whether or not a printer was selected.
            Form.DialogResult = DialogResult.OK;
        }

        void Form_btnPrinterConfig_Click(object sender, EventArgs e)
        {
            if(Form.printerSelector.SelectedPrinter != null)
                Form.printerSelector.OpenCurrentPrinterProperties();
        }

        void diMarges_ValueChanged(object sender, EventArgs e)
        {
            // Editing a margin only enables Apply; the paginator and preview are rebuilt on the
            // click, not on each keystroke.
            Form.btnApplyMarges.Enabled = true;
        }

        void btnApplyMarges_Click(object sender, EventArgs e)
        {
            // Rebuilding through OnPrintableChanged reads the current margins, disables Apply
            // again and regenerates the preview.
            OnPrintableChanged();
        }

        void Form_btnCancelPrint_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        void printerSelector_CurrentPropertiesChanged(object sender, EventArgs e)
        {
            // The preview is regenerated because its page size comes from the printer's ticket,
            // which may have changed.
            UpdatePreview();
            UpdatePrinterInfo();
        }

        void printerSelector_SelectedPrinterChanged(object sender, EventArgs e)
        {
            // A new printer can have another media size and orientation, so both the preview and
            // the info boxes are refreshed.
            UpdatePreview();
            UpdatePrinterInfo();
        }
        #endregion
    }
}
