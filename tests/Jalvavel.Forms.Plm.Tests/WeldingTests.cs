using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalvavel.Forms.Plm.ProjectManager.Welding;
using NormeLin;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.Part;
using NormeLin.Plm.WeldingView;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WeldingTests
    {
        // The assembly welding dialog's New button opens the add-weld dialog on its weld view table: both lists offer the
        // table's part instances ("part-instance") after a blank line; a part picked in one list leaves the other, and OK
        // (with the two ids the new weld joins) is offered only once two parts are picked.
        [Fact]
        public void Add_weld_dialog_offers_ok_only_for_two_different_parts()
        {
            var parts = new DataTable();
            parts.Columns.Add("PCE_NAM", typeof(string));
            var view = new ViewTable(new Item(11, new Part_Row(parts) { PCE_NAM = "Beam " }, 1), new Item(12, new Part_Row(parts) { PCE_NAM = "Plate" }, 2));

            using (var manager = new FormAddWeldManager(view))
            {
                manager.Load();
                var form = manager.Form;
                form.CreateControl();
                Assert.Equal(new[] { "", "Beam-1", "Plate-2" }, Names(form.cbPart2));
                Assert.False(form.btnOk.Enabled);
                Assert.Equal(0, manager.KeyriId1);

                form.cbPart1.SelectedIndex = 1;
                Assert.Equal(new[] { "", "Plate-2" }, Names(form.cbPart2));
                Assert.False(form.btnOk.Enabled);

                form.cbPart2.SelectedIndex = 1;
                Assert.True(form.btnOk.Enabled);
                Assert.Equal(11, manager.KeyriId1);
                Assert.Equal(12, manager.KeyriId2);
                Assert.Equal(new[] { "", "Beam-1" }, Names(form.cbPart1));
            }
        }

        private static string[] Names(System.Windows.Forms.ComboBox combo)
        {
            return combo.Items.Cast<object>().Select(i => (string)i.GetType().GetProperty("Name").GetValue(i)).ToArray();
        }

        private sealed class Item : IItem
        {
            private readonly Row parent;

            public Item(int id, Row parent, int instance)
            {
                ID = id;
                this.parent = parent;
                INSTANCE_NUMBER = instance;
            }

            public object ID { get; }
            public object PCE_ID => null;
            public object INSTANCE_NUMBER { get; }
            public Row GetParentRow(string relationName) => relationName == "parent" ? parent : null;
        }

        private sealed class ViewTable : IWeldingViewTable
        {
            private readonly IItem[] items;

            public ViewTable(params IItem[] items)
            {
                this.items = items;
            }

            public ProjectGuid? AssemblyGuid => null;
            public Part_Table PartTable => null;
            public event EventHandler WeldsChanged { add { } remove { } }
            public void ExpandRow(PartWeldingViewRow partWeldingViewRow, bool v) { }
            public void Build() { }
            public void AddNew(int keyriId1, int keyriId2) { }
            public IEnumerable<IItem> GetItems() => items;
        }
    }
}
