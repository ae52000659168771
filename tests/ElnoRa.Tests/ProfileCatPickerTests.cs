using Xunit;

namespace ElnoRa.Tests
{
    public class ProfileCatPickerTests
    {
        // A bound category that changes tells the screen once.
        [Fact]
        public void A_bound_category_that_changes_is_reported_once()
        {
            using (var picker = new ProfileCatPicker())
            {
                int selected = 0;
                picker.CategorySelected += (sender, e) => selected++;

                picker.CategoryObj = "B";

                Assert.Equal(1, selected);
                Assert.Equal('B', picker.CategoryChar);
            }
        }
    }
}
