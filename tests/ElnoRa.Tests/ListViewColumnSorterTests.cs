using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace ElnoRa.Tests
{
    public class ListViewColumnSorterTests
    {
        private static ListViewItem Row(string name, int quantity)
        {
            var item = new ListViewItem(name);
            item.SubItems.Add(quantity.ToString()).Tag = quantity;
            return item;
        }

        [Fact]
        public void An_integer_column_sorts_by_number_and_a_text_column_by_text()
        {
            var rows = new List<ListViewItem> { Row("b", 10), Row("A", 9), Row("c", 100) };
            var sorter = new ListViewColumnSorter { SortColumn = 1, Order = SortOrder.Descending };
            sorter.AddColumnType(1, DataColumnType.Integer);

            rows.Sort((x, y) => sorter.Compare(x, y));
            Assert.Equal(new[] { "c", "b", "A" }, rows.ConvertAll(r => r.Text));

            sorter.SortColumn = 0;
            sorter.Order = SortOrder.Ascending;
            rows.Sort((x, y) => sorter.Compare(x, y));
            Assert.Equal(new[] { "A", "b", "c" }, rows.ConvertAll(r => r.Text));
        }
    }
}
