using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Stock;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class StockBookingTests
    {
        // The booking screen (FormStockBookingManager) edits a booking through its view model: the profile, material,
        // treatment and product are the booking's stock article parts; changing one makes the booking point at a new,
        // not yet known article (ids 0, no name) and drops the lot chosen for the old article.
        [Fact]
        public void Changing_a_booked_article_part_makes_a_new_article_and_drops_the_lot()
        {
            var article = new StockArticleDto { Id = 7, Name = "HEA 200 S235", Profile = new ProfileDto { Id = 1, Name = "HEA 200" }, ProfileId = 1, Material = new MaterialDto { Id = 2, Name = "S235" }, MaterialId = 2 };
            var booking = new BookingDto { StockArticle = article, StockArticleId = 7, Tracking = new TrackingDto { Id = 9, Number = "L9" }, Length = 6000, Quantity = 2 };
            var entity = new BookingViewModel(false, booking);
            Assert.Equal("HEA 200", entity.Profile.Name);
            Assert.Equal("L9", entity.Tracking.Number);

            entity.Material = new MaterialViewModel(new MaterialDto { Id = 3, Name = "S355" });

            Assert.Equal(3, article.MaterialId);
            Assert.Equal("S355", entity.MaterialName);
            Assert.Equal(0, booking.StockArticleId);
            Assert.Equal(0, article.Id);
            Assert.Equal(string.Empty, article.Name);
            Assert.Null(booking.Tracking);
            Assert.Equal(1, article.ProfileId);
        }
    }
}
