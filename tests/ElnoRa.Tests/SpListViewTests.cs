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
    }
}
