using ValvoNia.Base.Configuration;
using Xunit;

namespace Jalvavel.WorkshopDisplay.Tests
{
    public class SelectedItemTests
    {
        [Fact]
        public void The_display_saved_by_the_select_screen_is_the_one_it_hands_back_to_startup()
        {
            // The select screen saves its choice under "SelectedItem" on OK; startup reads the same setting.
            SpConfiguration.SetAttribute("SelectedItem", "7", true);

            using (var select = new FormSelectItemManager())
            {
                Assert.Equal(7, select.SelectedItem);
            }
        }
    }
}
