using DevComponents.DotNetBar;
using Xunit;

namespace ElnoRa.Tests
{
    public class PathTextBoxTests
    {
        [Fact]
        public void The_drop_down_list_shows_one_entry_per_path_with_its_text()
        {
            using (var box = new PathTextBox())
            {
                box.PathList = new PathItemCollection { new PathItem(@"C:\Jobs\"), new PathItem(@"D:\Cnc\") };
                var list = (ItemPanel)box.DropDownControl;

                Assert.Equal(2, list.Items.Count);
                Assert.Equal(@"D:\Cnc\", list.Items[1].Text);
            }
        }
    }
}
