using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Sequencing;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class SequencingManagerTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The bundle sequencing menu, as the screen's manager opens it (the bundles' context menu, biCtxBundle): the
        // selected bundles with nothing left to sequence are deselected, and with none left the menu does not open. The
        // standard form's constructor needs Windows' active window, which Mono does not give, and 038's SP_DataGridView,
        // bound in a form, stops at its filter menu (GenerateFilterMenu, no body): the form holds just its bundle grid, an
        // unbuilt SP_DataGridView around its inner grid.
        [Fact]
        public void The_bundle_menu_deselects_spent_bundles_and_does_not_open_when_none_is_left()
        {
            var dt = new DataTable();
            foreach (string column in new[] { "bar_id", "QTY_TOTAL", "QTY_SEQUENCED", "QTY_DONE", "QTY_EXTRA" })
                dt.Columns.Add(column, typeof(int));
            var bundles = new BindingList<FormWorkloadSequencingManager.BundleRow>
            {
                new FormWorkloadSequencingManager.BundleRow(dt.Rows.Add(1, 5, 3, 2, 0)),
                new FormWorkloadSequencingManager.BundleRow(dt.Rows.Add(1, 4, 6, 0, 2)),
                new FormWorkloadSequencingManager.BundleRow(dt.Rows.Add(2, 8, 0, 0, 0)),
            };
            var inner = new ElnoRa.SP_DataGridViewX { AutoGenerateColumns = false, BindingContext = new BindingContext() };
            inner.Columns.Add(new DataGridViewTextBoxColumn { Name = "bar_id", DataPropertyName = "bar_id" });
            inner.DataSource = bundles;
            var grid = (ElnoRa.SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(ElnoRa.SP_DataGridView));
            typeof(ElnoRa.SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, inner);
            typeof(ElnoRa.SP_DataGridView).GetField("editMode", Private).SetValue(grid, true);
            var form = (FormWorkloadSequencing)FormatterServices.GetUninitializedObject(typeof(FormWorkloadSequencing));
            form.spdgvBundles = grid;
            GC.SuppressFinalize(form);
            GC.SuppressFinalize(grid);
            var manager = Manager(form);
            grid.Rows[0].Selected = true;
            grid.Rows[1].Selected = true;

            var e = new PopupOpenEventArgs();
            Invoke(manager, "Form_biBundleSequenceOpen", form.biCtxBundle, e);

            Assert.True(e.Cancel);
            Assert.False(grid.Rows[0].Selected);
            Assert.False(grid.Rows[1].Selected);
        }

        // The resource tree's check rules the manager's check handler rests on: a state goes down to the whole subtree,
        // and a parent sums up its children: all checked, checked; none, unchecked; some, indeterminate.
        [Fact]
        public void A_check_goes_down_the_subtree_and_a_parent_sums_up_its_children()
        {
            var manager = Manager(null);
            var line = new Node("Line");
            var saw = new Node("SAW") { CheckState = CheckState.Checked };
            var blade = new Node("Blade") { CheckState = CheckState.Checked };
            var drill = new Node("DRILL") { CheckState = CheckState.Checked };
            saw.Nodes.Add(blade);
            line.Nodes.Add(saw);
            line.Nodes.Add(drill);

            Invoke(manager, "UpdateParentCheckState", line);
            Assert.Equal(CheckState.Checked, line.CheckState);

            Invoke(manager, "SetNodesCheckState", saw.Nodes, CheckState.Unchecked);
            saw.CheckState = CheckState.Unchecked;
            Assert.Equal(CheckState.Unchecked, blade.CheckState);
            Invoke(manager, "UpdateParentCheckState", line);
            Assert.Equal(CheckState.Indeterminate, line.CheckState);

            drill.CheckState = CheckState.Unchecked;
            Invoke(manager, "UpdateParentCheckState", line);
            Assert.Equal(CheckState.Unchecked, line.CheckState);

            // A node without children keeps its own state.
            Invoke(manager, "UpdateParentCheckState", drill);
            Assert.Equal(CheckState.Unchecked, drill.CheckState);
        }

        // The quantity the sequencing menus and their "sequence all" loops rest on: total plus extra, less what is
        // sequenced and done; a row with nothing left is never sequenced, nor is a missing row.
        [Fact]
        public void The_quantity_left_to_sequence_is_total_plus_extra_less_sequenced_and_done()
        {
            var manager = Manager(null);
            var dt = new DataTable();
            foreach (string column in new[] { "QTY_TOTAL", "QTY_SEQUENCED", "QTY_DONE", "QTY_EXTRA" })
                dt.Columns.Add(column, typeof(int));

            Assert.Equal(4, Invoke(manager, "AvailableQuantity", dt.Rows.Add(10, 5, 3, 2)));
            Assert.Equal(0, Invoke(manager, "AvailableQuantity", dt.Rows.Add(6, 4, 2, 0)));
            Assert.Equal(0, Invoke(manager, "AvailableQuantity", new object[] { null }));
        }

        private static FormWorkloadSequencingManager Manager(FormWorkloadSequencing form)
        {
            var manager = (FormWorkloadSequencingManager)FormatterServices.GetUninitializedObject(typeof(FormWorkloadSequencingManager));
            typeof(ObjectManager<FormWorkloadSequencing>).GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        private static object Invoke(object manager, string name, params object[] args)
        {
            try
            {
                return typeof(FormWorkloadSequencingManager).GetMethod(name, Private | BindingFlags.Static).Invoke(manager, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
