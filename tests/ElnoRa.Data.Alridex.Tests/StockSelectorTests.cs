using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.Inventory;
using ElnoRa.Data.Alridex.Production;
using ElnoRa.Data.Alridex.Stock;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Feedback;
using ZalneBex.Enums.Stock;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class StockSelectorTests
    {
        private static IEnumerable<ButtonItem> Buttons(BaseItem item) =>
            item.SubItems.Cast<BaseItem>().SelectMany(sub => (sub is ButtonItem button ? new[] { button } : new ButtonItem[0]).Concat(Buttons(sub)));

        private static ButtonItem Button<T>(BaseItem selector, T value) => Buttons(selector).Single(b => b.Tag is T tag && tag.Equals(value));

        [Fact]
        public void The_feedback_bar_status_selector_adds_and_removes_states_but_never_the_last_one()
        {
            var selector = new FeedbackBarStockStatusSelector { MultiSelection = true };
            selector.SetSelectedValues(new[] { FeedbackBarStockStatusFilter.Done });

            Button(selector, FeedbackBarStockStatusFilter.Late).RaiseClick();
            Assert.Equal(new[] { FeedbackBarStockStatusFilter.Done, FeedbackBarStockStatusFilter.Late }, selector.GetSelectedValues());

            Button(selector, FeedbackBarStockStatusFilter.Done).RaiseClick();
            Button(selector, FeedbackBarStockStatusFilter.Late).RaiseClick();
            Assert.Equal(new[] { FeedbackBarStockStatusFilter.Late }, selector.GetSelectedValues());
        }

        [Fact]
        public void The_fabjob_state_selector_drops_its_all_choice_when_a_state_is_picked_and_back()
        {
            var selector = new FabjobStateFilterSelector();
            var all = (MefStatusFilter)(-1);

            Button(selector, MefStatusFilter.Planified).RaiseClick();
            Button(selector, MefStatusFilter.Active).RaiseClick();
            Assert.Equal(new[] { MefStatusFilter.Planified, MefStatusFilter.Active }, selector.GetSelectedValues());

            Button(selector, all).RaiseClick();
            Assert.Equal(new[] { all }, selector.GetSelectedValues());
        }

        [Fact]
        public void The_inventory_view_selector_offers_its_four_views_under_their_names()
        {
            var selector = new InventoryViewSelector();
            Assert.Equal(new[] { "Any", "Created", "Started", "Closed" }, Buttons(selector).Select(b => b.Tooltip));
            Assert.All(Buttons(selector), b => Assert.NotNull(b.Icon));
        }

        [Fact]
        public void The_purchase_request_status_selector_offers_no_none_button_in_its_horizontal_mode()
        {
            var selector = new StockPurchaseRequestsStatusSelector();
            Assert.True(selector.IsValueAvailable(PurchaseRequestStatusFilter.None));

            selector.Mode = StockPurchaseRequestsStatusSelectorMode.Horizontal;
            Assert.False(selector.IsValueAvailable(PurchaseRequestStatusFilter.None));
            Assert.True(selector.IsValueAvailable(PurchaseRequestStatusFilter.Total));
        }
    }
}
