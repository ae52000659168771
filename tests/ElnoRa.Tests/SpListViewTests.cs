using Xunit;

namespace ElnoRa.Tests
{
    public class SpListViewTests
    {
        [Fact]
        public void The_list_view_opens_with_its_resources()
        {
            using (var view = new SpListView())
            {
                Assert.NotNull(view.WorkingArea);
            }
        }

        [Fact]
        public void The_list_stays_disabled_while_the_message_overlay_is_on_after_the_wait_animation_stops()
        {
            using (var view = new SpListView())
            {
                view.ListView.EnableMessageOverlay = true;
                view.ListView.EnableWaitAnim = true;
                view.ListView.EnableWaitAnim = false;

                Assert.False(view.ListView.Enabled);

                view.ListView.EnableMessageOverlay = false;

                Assert.True(view.ListView.Enabled);
            }
        }
    }
}
