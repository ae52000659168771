using System.ComponentModel;
using System.Windows.Forms;
using Xunit;

namespace Jalvavel.Forms.Data.Tests
{
    public class FormEditBindingSourceTests
    {
        public class Row
        {
            public string Name { get; set; }
        }

        // Next and Previous call these routines of the manager.
        private sealed class RowEditManager : FormEditBindingSourceManager<FormEditBindingSource>
        {
            public RowEditManager(BindingSource bs) : base(bs) { }

            public bool Next() => MoveToNextItem();
        }

        private static BindingSource ThreeRows() =>
            new BindingSource { DataSource = new BindingList<Row> { new Row { Name = "a" }, new Row { Name = "b" }, new Row { Name = "c" } } };

        [Fact]
        public void Next_moves_the_edit_window_and_the_callers_list_with_it()
        {
            BindingSource callers = ThreeRows();
            using (var manager = new RowEditManager(callers))
            {
                manager.Load();

                Assert.True(manager.Next());
                Assert.Equal(1, callers.Position);
                Assert.Equal("b", ((Row)manager.GetBindingSource().Current).Name);
            }
        }

        [Fact]
        public void An_empty_required_field_keeps_the_window_on_its_record()
        {
            BindingSource callers = ThreeRows();
            using (var manager = new RowEditManager(callers))
            {
                manager.Load();
                manager.ChampObligatoire(new TextBox());

                Assert.False(manager.Next());
                Assert.Equal(0, callers.Position);
            }
        }
    }
}
