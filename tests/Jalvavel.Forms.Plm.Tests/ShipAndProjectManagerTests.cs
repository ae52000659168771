using Jalvavel.Forms.Plm.ProjectManager.Xls;
using Jalvavel.Forms.Plm.Ship;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ShipAndProjectManagerTests
    {
        // The bar-selection dialog (FormSelectBarManager) binds its three pickers to SelectedBarBinder: OK needs a MEF, a nesting
        // and a bar; choosing another MEF clears the nesting and the bar under it, and a cleared picker (DBNull) reads as none.
        [Fact]
        public void Bar_choice_needs_mef_nesting_and_bar_and_a_new_mef_clears_them()
        {
            var choice = new SelectedBarBinder { MefIdObj = 4, NesIdObj = "7" };
            Assert.False(choice.IsValid);
            choice.BarIdObj = 9;
            Assert.True(choice.IsValid);

            choice.MefId = 5;
            Assert.Equal(-1, choice.NesId);
            Assert.Null(choice.BarIdObj);
            Assert.False(choice.IsValid);

            choice.NesIdObj = System.DBNull.Value;
            Assert.Null(choice.NesIdObj);
        }

        // The shipping and packaging screens ask a component's quantity with FormShpSetQuantity(name, quantity, max): the box
        // starts at the given quantity, not at the maximum the base dialog would start from.
        [Fact]
        public void Shipping_quantity_starts_at_the_given_quantity()
        {
            using (var form = new FormShpSetQuantity("A1", 3, 8))
                Assert.Equal(3, form.Quantity);
        }
    }
}
