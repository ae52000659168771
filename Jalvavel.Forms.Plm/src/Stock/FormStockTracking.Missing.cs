// FormStockTracking: the stock tracking screen that FormStockTrackingManager drives; it came in no part, written from its manager.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The tracking's general tab: the number, the article's profile/material/treatment (or product) rows, the
    /// quantity, length, width and weight, the rolling number and comment (shown from the tracking), and the grid of
    /// its heats, the one part that is edited and saved. The manager moves and hides the article rows.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormStockTracking : FormStandardForApi
    {
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        internal PanelEx pnlGeneral;
        internal LabelX lblNumber;
        internal SPTextBox tbxNumber;
        internal LabelX lblProfile;
        internal SPTextBox tbxProfile;
        internal LabelX lblMaterial;
        internal SPTextBox tbxMaterial;
        internal LabelX lblTreatment;
        internal SPTextBox tbxTreatment;
        internal LabelX lblProduct;
        internal SPTextBox tbxProduct;
        internal LabelX lblQuantity;
        internal SPTextBox tbxQuantity;
        internal LabelX lblLength;
        internal TexteBoxMesure tbmLength;
        internal LabelX lblWidth;
        internal TexteBoxMesure tbmWidth;
        internal LabelX lblWeight;
        internal TexteBoxMesure tbmWeight;
        internal LabelX lblRollingNumber;
        internal SPTextBox tbxRollingNumber;
        internal LabelX lblComment;
        internal SPTextBox tbxComment;
        internal SP_DataGridView dgvHeats;

        public FormStockTracking()
        {
            tsGeneral = new TabStrip { Name = "tsGeneral", Dock = DockStyle.Top, Size = new Size(940, 26) };
            tiGeneral = new TabItem { Name = "tiGeneral" };
            pnlGeneral = new PanelEx { Name = "pnlGeneral", Dock = DockStyle.Fill };
            dgvHeats = new SP_DataGridView { Name = "dgvHeats", Location = new Point(480, 11), Size = new Size(420, 300) };
            tiGeneral.AttachedControl = pnlGeneral;
            tsGeneral.Tabs.Add(tiGeneral);

            // The rows as the manager places them (FormStockTrackingManager.GetCtrlTop: 11 + row * 39).
            tbxNumber = AddRow(ref lblNumber, new SPTextBox(), "Number", 0, 0);
            tbxProfile = AddRow(ref lblProfile, new SPTextBox(), "Profile", 1, 0);
            tbxProduct = AddRow(ref lblProduct, new SPTextBox(), "Product", 1, 0);
            lblProduct.Visible = tbxProduct.Visible = false;
            tbxMaterial = AddRow(ref lblMaterial, new SPTextBox(), "Material", 2, 0);
            tbxTreatment = AddRow(ref lblTreatment, new SPTextBox(), "Treatment", 3, 0);
            tbxQuantity = AddRow(ref lblQuantity, new SPTextBox(), "Quantity", 4, 0);
            tbmLength = AddRow(ref lblLength, new TexteBoxMesure(), "Length", 1, 1);
            tbmWidth = AddRow(ref lblWidth, new TexteBoxMesure(), "Width", 2, 1);
            tbmWeight = AddRow(ref lblWeight, new TexteBoxMesure(), "Weight", 3, 1);
            tbxRollingNumber = AddRow(ref lblRollingNumber, new SPTextBox(), "RollingNumber", 5, 0);
            tbxComment = AddRow(ref lblComment, new SPTextBox(), "Comment", 6, 0);
            pnlGeneral.Controls.Add(dgvHeats);

            pnlPrincipal.Controls.Add(pnlGeneral);
            pnlPrincipal.Controls.Add(tsGeneral);
            Name = "FormStockTracking";
        }

        private T AddRow<T>(ref LabelX label, T input, string name, int row, int column) where T : Control
        {
            int top = 11 + row * 39;
            int left = column * 240;
            label = new LabelX { Name = "lbl" + name, Location = new Point(left + 10, top), Size = new Size(90, 23) };
            input.Name = (input is TexteBoxMesure ? "tbm" : "tbx") + name;
            input.Location = new Point(left + 100, top);
            input.Size = new Size(130, 23);
            pnlGeneral.Controls.Add(label);
            pnlGeneral.Controls.Add(input);
            return input;
        }
    }
}
