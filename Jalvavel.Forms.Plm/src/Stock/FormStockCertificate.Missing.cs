// FormStockCertificate: the stock certificate screen that FormStockCertificateManager drives; it came in no part, written from its manager.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Documents;
using ElnoRa.SelectTextBox;
using Jalvavel.Forms.Data;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The certificate's three tabs, as its sibling FormStockCertifyTrackings holds them: the general tab (number,
    /// supplier, certificate type, country, shipping and control dates), the trackings grid and the documents list.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormStockCertificate : FormStandardForApi
    {
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        internal TabItem tiTrackings;
        internal TabItem tiDocuments;
        internal PanelEx pnlGeneral;
        internal PanelEx pnlTrackings;
        internal PanelEx pnlDocuments;
        // The manager casts the number box to ValvoNia.UI's SpTextBox to set its forbidden characters.
        internal SpTextBox tbxNumber;
        internal SelectTextBoxControl stbcSupplier;
        internal SelectTextBoxControl stbcCertificateType;
        internal SelectTextBoxControl stbcCountry;
        internal ValvoNia.UI.SpDateTimeInput dtiShippingDate;
        internal ValvoNia.UI.SpDateTimeInput dtiControlDate;
        internal SP_DataGridView dgvTrackings;
        internal DocumentListControl documentListControl1;

        public FormStockCertificate()
        {
            tsGeneral = new TabStrip { Name = "tsGeneral", Dock = DockStyle.Top, Size = new Size(940, 26) };
            pnlGeneral = new PanelEx { Name = "pnlGeneral", Dock = DockStyle.Fill };
            pnlTrackings = new PanelEx { Name = "pnlTrackings", Dock = DockStyle.Fill, Visible = false };
            pnlDocuments = new PanelEx { Name = "pnlDocuments", Dock = DockStyle.Fill, Visible = false };
            tiGeneral = new TabItem { Name = "tiGeneral", AttachedControl = pnlGeneral };
            tiTrackings = new TabItem { Name = "tiTrackings", AttachedControl = pnlTrackings };
            tiDocuments = new TabItem { Name = "tiDocuments", AttachedControl = pnlDocuments };
            tsGeneral.Tabs.Add(tiGeneral);
            tsGeneral.Tabs.Add(tiTrackings);
            tsGeneral.Tabs.Add(tiDocuments);

            tbxNumber = new SpTextBox { Name = "tbxNumber", Location = new Point(110, 11), Size = new Size(200, 23) };
            stbcSupplier = new SelectTextBoxControl { Name = "stbcSupplier", Location = new Point(110, 50), Size = new Size(200, 23) };
            stbcCertificateType = new SelectTextBoxControl { Name = "stbcCertificateType", Location = new Point(110, 89), Size = new Size(200, 23) };
            stbcCountry = new SelectTextBoxControl { Name = "stbcCountry", Location = new Point(110, 128), Size = new Size(200, 23) };
            dtiShippingDate = new ValvoNia.UI.SpDateTimeInput { Name = "dtiShippingDate", Location = new Point(450, 11), Size = new Size(150, 23) };
            dtiControlDate = new ValvoNia.UI.SpDateTimeInput { Name = "dtiControlDate", Location = new Point(450, 50), Size = new Size(150, 23) };
            pnlGeneral.Controls.AddRange(new Control[] { tbxNumber, stbcSupplier, stbcCertificateType, stbcCountry, dtiShippingDate, dtiControlDate });

            dgvTrackings = new SP_DataGridView { Name = "dgvTrackings", Dock = DockStyle.Fill };
            pnlTrackings.Controls.Add(dgvTrackings);
            documentListControl1 = new DocumentListControl { Name = "documentListControl1", Dock = DockStyle.Fill };
            pnlDocuments.Controls.Add(documentListControl1);

            pnlPrincipal.Controls.Add(pnlGeneral);
            pnlPrincipal.Controls.Add(pnlTrackings);
            pnlPrincipal.Controls.Add(pnlDocuments);
            pnlPrincipal.Controls.Add(tsGeneral);
            Name = "FormStockCertificate";
        }
    }
}
