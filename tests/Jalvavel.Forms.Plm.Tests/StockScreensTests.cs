using System.Windows.Forms;
using Jalvavel.Forms.Plm.Stock;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockScreensTests
    {
        // The purchase-request copy dialog, as the purchase-requests list opens it (new manager, Load, then its OK button):
        // a blank number leaves it open with no number; a typed number is handed back as typed, with OK.
        [Fact]
        public void Copy_purchase_request_dialog_hands_back_only_a_typed_number()
        {
            using (var dialog = new FormStockCopyPurchaseRequestDialogManager())
            {
                dialog.Load();
                dialog.Form.tbxPurchaseRequestNumber.Text = "  ";
                dialog.Form.btnOk.RaiseClick();
                Assert.Null(dialog.NewNumber);
                Assert.NotEqual(DialogResult.OK, dialog.Form.DialogResult);

                dialog.Form.tbxPurchaseRequestNumber.Text = "PR-0042 ";
                dialog.Form.btnOk.RaiseClick();
                Assert.Equal("PR-0042 ", dialog.NewNumber);
                Assert.Equal(DialogResult.OK, dialog.Form.DialogResult);
            }
        }

        // The stock screens' unit button: Default, Metric, Imperial are exclusive; Default hands on "no unit chosen"
        // (Undefined), which StockContext.GetDisplayUnit replaces by the parameters' unit.
        [Fact]
        public void Display_unit_buttons_are_exclusive_and_default_means_no_unit_chosen()
        {
            var control = new SetDisplayUnitControl();
            control.btnSetUnitImperial.RaiseClick();
            Assert.Equal(ValvoNia.Base.Enums.Unite.Imperial, control.SelectedUnit);
            Assert.False(control.btnSetUnitDefault.Checked);

            control.btnSetUnitDefault.RaiseClick();
            Assert.Equal(ValvoNia.Base.Enums.Unite.Undefined, control.SelectedUnit);
            Assert.False(control.btnSetUnitImperial.Checked);
        }

        // A price enquiry's numeric status (the grids bind IntStatus) is announced when the status turns to Pending (the
        // "in progress" status, which the other version called InProgress) or Closed, and not for the others.
        [Fact]
        public void Price_enquiry_announces_its_numeric_status_only_when_pending_or_closed()
        {
            var enquiry = new PriceEnquiryViewModel(new ZalneBex.Stock.PriceEnquiryDto());
            var changed = new System.Collections.Generic.List<string>();
            enquiry.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            enquiry.Status = ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Validated;
            Assert.DoesNotContain(nameof(PriceEnquiryViewModel.IntStatus), changed);

            enquiry.Status = ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Pending;
            Assert.Contains(nameof(PriceEnquiryViewModel.IntStatus), changed);
            Assert.Equal((int)ZalneBex.Enums.Stock.PriceEnquiryStatusValue.Pending, enquiry.IntStatus);
        }

        // The delivery screen opens on an order: one delivery line per order line, nothing delivered yet; a line with
        // some quantity left takes a delivered quantity, a line already fully delivered is read-only.
        [Fact]
        public void Delivery_of_an_order_lists_its_lines_and_locks_those_already_delivered()
        {
            var order = new ZalneBex.Stock.OrderDto
            {
                Details = new ZalneBex.Stock.OrderDetailDtoList
                {
                    new ZalneBex.Stock.OrderDetailDto { Id = 1, Quantity = 10, DeliveredQuantity = 4, StockArticle = new ZalneBex.Stock.StockArticleDto() },
                    new ZalneBex.Stock.OrderDetailDto { Id = 2, Quantity = 5, DeliveredQuantity = 5, StockArticle = new ZalneBex.Stock.StockArticleDto() }
                }
            };

            var lines = Stock.ViewModels.DeliveryDetailViewModelList.ToViewModelObjectList(7, order, null, false, ValvoNia.Base.Enums.Unite.Mm);

            Assert.Equal(2, lines.Count);
            Assert.Equal(10.0, lines[0].Quantity);
            Assert.Equal(4.0, lines[0].AlreadyDeliveredQuantity);
            Assert.Equal(0.0, lines[0].DeliveredQuantity);
            Assert.False(lines[0].IsReadOnlyProperty(nameof(Stock.ViewModels.DeliveryDetailViewModel.DeliveredQuantity)));
            Assert.True(lines[1].IsReadOnlyProperty(nameof(Stock.ViewModels.DeliveryDetailViewModel.DeliveredQuantity)));
        }

        // The order list's columns as the order screens build them (BuildStockColumns.Orders): with no unit chosen the
        // quantity column shows the default stock unit; the stock column follows the stock mode; the value column comes
        // only with valuation; orders may be created but not deleted.
        [Fact]
        public void Order_list_columns_follow_the_stock_mode_the_default_unit_and_valuation()
        {
            var saved = ValvoNia.Base.Param.DefaultStockUnit;
            try
            {
                ValvoNia.Base.Param.DefaultStockUnit = ValvoNia.Base.Enums.Unite.Imperial;
                // 038's SP_DataGridView is built, but bound in a form it stops at its filter menu (GenerateFilterMenu) and in
                // edit mode at its context-menu entries (created by no piece): an unbuilt one around its inner grid, as in
                // WelderApprovalTests, keeps the test off those bodiless routines.
                var dgv = (ElnoRa.SP_DataGridView)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
                var hidden = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", hidden).SetValue(dgv, new ElnoRa.SP_DataGridViewX());
                typeof(ElnoRa.SP_DataGridView).GetField("editMode", hidden).SetValue(dgv, true);
                typeof(ElnoRa.SP_DataGridView).GetField("menuColumns", hidden).SetValue(dgv, new DevComponents.DotNetBar.ButtonItem("menuColumns"));
                {
                    BuildStockColumns.Orders(dgv, ValvoNia.Base.Enums.StockLevelManagement.None, false);

                    Assert.Equal("Available", dgv.Columns["Disponible"].DataPropertyName);
                    Assert.False(dgv.Columns.Contains("Dispo"));
                    Assert.Equal(ValvoNia.Base.Enums.Unite.Imperial, ((ElnoRa.SPTextBoxMesureColumn)dgv.Columns["QtyOrder"]).Unite);
                    Assert.False(dgv.Columns.Contains("Valo"));
                    Assert.True(dgv.Function.bCreation);
                    Assert.False(dgv.Function.bDelete);
                }
            }
            finally
            {
                ValvoNia.Base.Param.DefaultStockUnit = saved;
            }
        }
    }
}
