using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa.NormeLinGridView.Sort;
using ValvoNia.Base.Collections;
using Xunit;

namespace ElnoRa.Tests
{
    public class SP_DataGridViewTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        public class Item
        {
            public string Name { get; set; }
        }

        // The grid as its designer routine builds it, less its event handlers: its inner grid in a form, the sort item,
        // the filter item, the group that holds both items and the empty user filter. (The grid its constructor builds
        // stops at GenerateFilterMenu once bound, see below.)
        private static SP_DataGridView NewGrid(Form form)
        {
            var grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            var inner = new SP_DataGridViewX { AllowUserToAddRows = false };
            form.Controls.Add(inner);
            Set(grid, "dataGridView", inner);
            Set(grid, "filterSortItemsContainer", new ItemContainer());
            Set(grid, "currentFilter", Activator.CreateInstance(typeof(FilterValue), true));
            grid.btnApplyFilter = (BarFilterItem)FormatterServices.GetUninitializedObject(typeof(BarFilterItem));
            grid.btnApplyFilter.Visible = true;
            grid.btnApplySort = new BarSortItem();
            return grid;
        }

        private static void Set(SP_DataGridView grid, string name, object value)
        {
            typeof(SP_DataGridView).GetField(name, Private).SetValue(grid, value);
        }

        private static int DataRows(SP_DataGridView grid) => grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);

        // A grid that filters (SupportFiltering) bound to a source that filters: the source takes the grid's additional
        // filter, the grid shows its columns and the rows left, and the toolbar shows the filter and sort items; turning
        // filtering off hides the filter item again.
        [Fact]
        public void A_filtering_grid_bound_to_a_view_filters_it_and_shows_its_filter_and_sort_items()
        {
            using (var form = new Form())
            {
                var grid = NewGrid(form);
                var table = new DataTable("T");
                table.Columns.Add("A", typeof(string));
                table.Columns.Add("B", typeof(int));
                table.Rows.Add("x", 1);
                table.Rows.Add("y", 2);
                table.Rows.Add("z", 2);
                grid.SupportFiltering = true;
                grid.SetAdditionalFilter("B = 2");

                grid.DataSource = table.DefaultView;

                Assert.Equal("B = 2", table.DefaultView.RowFilter);
                Assert.Equal(2, grid.Columns.Count);
                Assert.Equal(2, DataRows(grid));
                Assert.True(grid.btnApplyFilter.Visible);
                Assert.True(grid.btnApplySort.Visible);

                grid.SupportFiltering = false;

                Assert.False(grid.btnApplyFilter.Visible);
                Assert.True(grid.btnApplySort.Visible);
            }
        }

        // The grid its constructor builds (its filter button reads Resources.Filter); bound in a form, its first current row
        // builds the filter menu (GenerateFilterMenu), whose body did not come with the commit: binding stops there. (The
        // form is not disposed: the rows its grid then drops go to ava, whose body did not come either.)
        [Fact]
        public void A_built_grid_stops_at_the_filter_menu_once_bound()
        {
            var form = new Form();
            var grid = new SP_DataGridView();
            form.Controls.Add(grid);
            var table = new DataTable("T");
            table.Columns.Add("A", typeof(string));
            table.Rows.Add("x");

            var error = Assert.Throws<NotSupportedException>(() => grid.DataSource = table.DefaultView);

            Assert.Contains("GenerateFilterMenu", error.Message);
        }

        // A source that sorts but cannot filter: the grid shows its rows unfiltered and, though it filters, only the sort
        // item.
        [Fact]
        public void A_list_that_cannot_filter_shows_only_the_sort_item()
        {
            using (var form = new Form())
            {
                var grid = NewGrid(form);
                grid.SupportFiltering = true;
                grid.SetAdditionalFilter("Name = 'a'");

                grid.DataSource = new SortableBindingList<Item> { new Item { Name = "a" }, new Item { Name = "b" } };

                Assert.Equal(2, DataRows(grid));
                Assert.False(grid.btnApplyFilter.Visible);
                Assert.True(grid.btnApplySort.Visible);
            }
        }

        // The remove button takes off the one row the user selected.
        [Fact]
        public void The_remove_button_removes_the_selected_row()
        {
            using (var form = new Form())
            {
                var grid = NewGrid(form);
                Set(grid, "butRemove", new ButtonItem());
                grid.Columns.Add("A", "A");
                grid.Rows.Add("x");
                grid.Rows.Add("y");
                grid.Rows.Add("z");
                grid.ClearSelection();
                grid.Rows[1].Selected = true;

                typeof(SP_DataGridView).GetMethod("butRemove_Click", Private).Invoke(grid, new object[] { null, EventArgs.Empty });

                Assert.Equal(new[] { "x", "z" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            }
        }

        // The debug-info entry of 053's popup menus: with the keys not held, an entry left from an earlier opening is
        // removed. The keys are read through WPF's Keyboard, which Mono does not have: there the call stops at loading
        // PresentationCore.
        [Fact]
        public void The_debug_info_entry_goes_when_its_keys_are_not_held()
        {
            var popup = new ButtonItem("menu");
            popup.SubItems.Add(new ButtonItem("debug", "_"));

            var error = Record.Exception(() => SP_DataGridView.CreateOrUpdateDebugInfoButton(popup, "SELECT 1"));

            if (error == null)
                Assert.Equal(0, popup.SubItems.Count);
            else
                Assert.Contains("PresentationCore", error.Message);
        }
    }
}
