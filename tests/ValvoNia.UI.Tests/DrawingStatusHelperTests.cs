using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Xunit;

namespace ValvoNia.UI.Tests
{
    public class DrawingStatusHelperTests
    {
        [Fact]
        public void ALoneNoStatusIsTheUntaggedNoFilterItem()
        {
            var item = DrawingStatusHelper.GetComboBoxStatusFilter(DrawingStatus.Null);

            Assert.Null(item.Tag);
            Assert.Equal(Base.Traduction.TradWord("Aucun"), item.Text);
        }

        [Fact]
        public void SeveralStatusesJoinTheirNamesSkippingNoStatusAndKeepAllInTheTag()
        {
            var statuses = new[] { DrawingStatus.AProduire, DrawingStatus.Null, DrawingStatus.Termine };

            var item = DrawingStatusHelper.GetComboBoxStatusFilter(statuses);

            Assert.Same(statuses, item.Tag);
            Assert.Equal(Base.Traduction.TradWord("A produire") + Tags.SpaceOpar + Base.Traduction.TradWord("Termine"), item.Text);
            Assert.Null(DrawingStatusHelper.GetComboBoxStatusFilter(null));
        }
    }
}
