// FormStockDeliveryMultipleTrackings: the delivery line's trackings dialog that FormStockDeliveryMultipleTrackingsManager drives; it came in no part, written from its manager.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The delivery line's header (order and line numbers, stock article, length, width, ordered, already delivered
    /// and delivered quantities, number of trackings) above the trackings grid (bound through bsTrackings) and the
    /// total received quantity that the manager checks against the delivered quantity.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockDeliveryMultipleTrackings : FormStandardForApi
    {
        internal PanelEx pnlGeneral;
        internal SPTextBox tbxOrderNumber;
        internal SPTextBox tbxOrderDetailNumber;
        internal SPTextBox tbxStockArtName;
        internal TexteBoxMesure tbmLength;
        internal TexteBoxMesure tbmWidth;
        internal SpIntegerInput iiOrderedQuantity;
        internal SpIntegerInput iiAlreadyDeliveredQuantity;
        internal SpIntegerInput iiDeliveredQuantity;
        internal SpIntegerInput iiTrackingQuantity;
        internal SpIntegerInput iiTotalReceivedQuantity;
        internal SP_DataGridView dgvTrackings;
        internal BindingSource bsTrackings;

        public FormStockDeliveryMultipleTrackings()
        {
            pnlGeneral = new PanelEx { Name = "pnlGeneral", Dock = DockStyle.Top, Size = new Size(844, 120) };
            tbxOrderNumber = new SPTextBox { Name = "tbxOrderNumber", Location = new Point(130, 10), Size = new Size(150, 20), ReadOnly = true };
            tbxOrderDetailNumber = new SPTextBox { Name = "tbxOrderDetailNumber", Location = new Point(130, 40), Size = new Size(150, 20), ReadOnly = true };
            tbxStockArtName = new SPTextBox { Name = "tbxStockArtName", Location = new Point(130, 70), Size = new Size(150, 20), ReadOnly = true };
            tbmLength = new TexteBoxMesure { Name = "tbmLength", Location = new Point(420, 10), Size = new Size(100, 20) };
            tbmWidth = new TexteBoxMesure { Name = "tbmWidth", Location = new Point(420, 40), Size = new Size(100, 20) };
            iiOrderedQuantity = new SpIntegerInput { Name = "iiOrderedQuantity", Location = new Point(660, 10), Size = new Size(80, 20) };
            iiAlreadyDeliveredQuantity = new SpIntegerInput { Name = "iiAlreadyDeliveredQuantity", Location = new Point(660, 40), Size = new Size(80, 20) };
            iiDeliveredQuantity = new SpIntegerInput { Name = "iiDeliveredQuantity", Location = new Point(660, 70), Size = new Size(80, 20) };
            iiTrackingQuantity = new SpIntegerInput { Name = "iiTrackingQuantity", Location = new Point(420, 70), Size = new Size(80, 20) };
            pnlGeneral.Controls.AddRange(new Control[] { tbxOrderNumber, tbxOrderDetailNumber, tbxStockArtName, tbmLength, tbmWidth,
                iiOrderedQuantity, iiAlreadyDeliveredQuantity, iiDeliveredQuantity, iiTrackingQuantity });

            bsTrackings = new BindingSource();
            dgvTrackings = new SP_DataGridView { Name = "dgvTrackings", Dock = DockStyle.Fill };
            dgvTrackings.AutoGenerateColumns = false;
            dgvTrackings.DataSource = bsTrackings;
            iiTotalReceivedQuantity = new SpIntegerInput { Name = "iiTotalReceivedQuantity", Dock = DockStyle.Bottom };

            pnlPrincipal.Controls.Add(dgvTrackings);
            pnlPrincipal.Controls.Add(iiTotalReceivedQuantity);
            pnlPrincipal.Controls.Add(pnlGeneral);
            Name = "FormStockDeliveryMultipleTrackings";
        }
    }
}
