// FormStockPurchaseRequestDetailEdit: the purchase request line edit dialog that FormStockPurchaseRequestDetailEditManager drives; it came in no part, written from its manager (laid out as its sibling FormStockPriceEnquiryDetailEdit).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.SelectTextBox;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The line's article (the profile/product mode selector, profile, material, treatment or product), quantity,
    /// length and width on the general panel, and the production change panel (its message and accept/ignore
    /// buttons). The manager places and hides the rows.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockPurchaseRequestDetailEdit : FormEditBindingSource
    {
        internal PanelEx pnlGeneral;
        internal StockArticleSelector stockArticleSelector;
        internal LabelX lblProfile;
        internal SelectTextBoxControl stbcProfile;
        internal LabelX lblMaterial;
        internal SelectTextBoxControl stbcMaterial;
        internal LabelX lblTreatment;
        internal SelectTextBoxControl stbcTreatment;
        internal LabelX lblProduct;
        internal SelectTextBoxControl stbcProduct;
        internal LabelX lblQuantity;
        internal SpIntegerInput iiQuantity;
        internal LabelX lblLength;
        internal TexteBoxMesure tbmLength;
        internal LabelX lblWidth;
        internal TexteBoxMesure tbmWidth;
        internal PanelEx pnlProductionChange;
        internal LabelX lblProductionChange;
        internal ButtonX btnAcceptProductionChange;
        internal ButtonX btnIgnoreProductionChange;

        public FormStockPurchaseRequestDetailEdit()
        {
            pnlGeneral = new PanelEx { Name = "pnlGeneral", Dock = DockStyle.Fill };
            stockArticleSelector = new StockArticleSelector { Name = "stockArticleSelector", Location = new Point(20, 20) };
            lblProfile = new LabelX { Name = "lblProfile", Left = 20 };
            stbcProfile = new SelectTextBoxControl { Name = "stbcProfile", Left = 130 };
            lblMaterial = new LabelX { Name = "lblMaterial", Left = 20 };
            stbcMaterial = new SelectTextBoxControl { Name = "stbcMaterial", Left = 130 };
            lblTreatment = new LabelX { Name = "lblTreatment", Left = 20 };
            stbcTreatment = new SelectTextBoxControl { Name = "stbcTreatment", Left = 130 };
            lblProduct = new LabelX { Name = "lblProduct", Left = 20 };
            stbcProduct = new SelectTextBoxControl { Name = "stbcProduct", Left = 130 };
            lblQuantity = new LabelX { Name = "lblQuantity", Left = 440 };
            iiQuantity = new SpIntegerInput { Name = "iiQuantity", Left = 550, MinValue = 1 };
            lblLength = new LabelX { Name = "lblLength", Left = 440 };
            tbmLength = new TexteBoxMesure { Name = "tbmLength", Left = 550 };
            lblWidth = new LabelX { Name = "lblWidth", Left = 440 };
            tbmWidth = new TexteBoxMesure { Name = "tbmWidth", Left = 550 };
            pnlProductionChange = new PanelEx { Name = "pnlProductionChange", Dock = DockStyle.Bottom, Size = new Size(844, 32), Visible = false };
            lblProductionChange = new LabelX { Name = "lblProductionChange", Dock = DockStyle.Fill };
            btnAcceptProductionChange = new ButtonX { Name = "btnAcceptProductionChange", Dock = DockStyle.Right, Size = new Size(95, 24) };
            btnIgnoreProductionChange = new ButtonX { Name = "btnIgnoreProductionChange", Dock = DockStyle.Right, Size = new Size(95, 24) };
            pnlGeneral.Controls.AddRange(new Control[] { stockArticleSelector, lblProfile, stbcProfile, lblMaterial, stbcMaterial, lblTreatment, stbcTreatment,
                lblProduct, stbcProduct, lblQuantity, iiQuantity, lblLength, tbmLength, lblWidth, tbmWidth });
            pnlProductionChange.Controls.Add(lblProductionChange);
            pnlProductionChange.Controls.Add(btnAcceptProductionChange);
            pnlProductionChange.Controls.Add(btnIgnoreProductionChange);
            pnlPrincipal.Controls.Add(pnlGeneral);
            pnlPrincipal.Controls.Add(pnlProductionChange);
            Name = "FormStockPurchaseRequestDetailEdit";
        }
    }
}
