using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa;
using Xunit;

namespace ElnoRa.Tests
{
    public class CollectionLookupColumnTests
    {
        public class Status
        {
            public int Id { get; set; }
            public string Text { get; set; }
        }

        [Fact]
        public void A_lookup_column_bound_to_an_empty_list_shows_the_text_of_items_added_later()
        {
            var statuses = new List<Status>();
            using (var grid = new DataGridView())
            {
                grid.Columns.Add(new CollectionLookupColumn { DataSource = statuses, LookupPropertyName = "Id", DisplayPropertyName = "Text" });
                statuses.Add(new Status { Id = 5, Text = "Planned" });
                grid.Rows.Add(new object[] { 5 });

                Assert.Equal("Planned", grid.Rows[0].Cells[0].FormattedValue);
            }
        }
    }
}
