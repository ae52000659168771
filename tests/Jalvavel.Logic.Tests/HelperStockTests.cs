using Xunit;

namespace Jalvavel.Logic.Tests
{
    public class HelperStockTests
    {
        // Per piece, the amount is price times quantity, so the price is the amount divided by the quantity.
        [Fact]
        public void The_price_per_piece_is_the_amount_divided_by_the_quantity()
        {
            Assert.Equal(40d, HelperStock.GetStockArticleAmount(4, "PCE", null, 10, null, null, null));
            Assert.Equal(10d, HelperStock.GetStockArticlePrice(4, "PCE", null, 40, null, null, null));
        }
    }
}
