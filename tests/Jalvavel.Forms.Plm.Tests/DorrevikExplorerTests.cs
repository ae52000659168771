using System;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Plm.Nesting;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class DorrevikExplorerTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The stock explorer the nesting screens dock (FormNestingManager's treeViewStock); its constructor stops at the
        // restore of the previous display (no piece shows it), so it stands uninitialized with the grid and the menu
        // items its path reads; the grid is 038's SP_DataGridView unbuilt around its inner grid, which keeps the test off
        // the grid's bodiless routines (bound in a form, GenerateFilterMenu; dropping a row, ava).
        private static DorrevikExplorer Explorer(out SP_DataGridView grid, out ButtonItem import, out ButtonItem delete)
        {
            var explorer = (DorrevikExplorer)FormatterServices.GetUninitializedObject(typeof(DorrevikExplorer));
            GC.SuppressFinalize(explorer);
            grid = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            GC.SuppressFinalize(grid);
            typeof(SP_DataGridView).GetField("dataGridView", Private).SetValue(grid, new SP_DataGridViewX { BindingContext = new System.Windows.Forms.BindingContext() });
            import = new ButtonItem();
            delete = new ButtonItem();
            typeof(DorrevikExplorer).GetField("normeLinGridView1", Private).SetValue(explorer, grid);
            typeof(DorrevikExplorer).GetField("buttonItem1", Private).SetValue(explorer, import);
            typeof(DorrevikExplorer).GetField("buttonItem3", Private).SetValue(explorer, delete);
            return explorer;
        }

        // The nesting screen makes the explorer read-only: the grid gets a fresh (rightless) Function and turns read-only,
        // and the menu's import and delete items go off; clearing read-only keeps the grid's Function, and with no row
        // selected both items stay off.
        [Fact]
        public void Read_only_explorer_takes_the_grid_s_rights_and_turns_its_import_and_delete_items_off()
        {
            var explorer = Explorer(out SP_DataGridView grid, out ButtonItem import, out ButtonItem delete);
            MethodInfo updateButton = typeof(DorrevikExplorer).GetMethod("UpdateButton", Private);
            Function before = grid.Function;

            explorer.SetReadOnly(true);
            updateButton.Invoke(explorer, null);
            Assert.NotNull(grid.Function);
            Assert.NotSame(before, grid.Function);
            Assert.True(grid.ReadOnly);
            Assert.False(import.Enabled);
            Assert.False(delete.Enabled);

            Function readOnlyRights = grid.Function;
            import.Enabled = delete.Enabled = true;
            explorer.SetReadOnly(false);
            updateButton.Invoke(explorer, null);
            Assert.Same(readOnlyRights, grid.Function);
            Assert.False(grid.ReadOnly);
            Assert.False(import.Enabled);
            Assert.False(delete.Enabled);
        }

        // The stock-item editor (new, raboutage) opens on the nesting's id: without a nesting row the explorer refuses.
        [Fact]
        public void The_stock_item_editor_is_refused_without_a_nesting_row()
        {
            var explorer = Explorer(out _, out _, out _);
            Type mode = typeof(DorrevikExplorer).GetNestedType("ContextMenu", BindingFlags.NonPublic);
            MethodInfo open = typeof(DorrevikExplorer).GetMethod("OpenNestDorrevikManager", Private);

            var error = Assert.Throws<TargetInvocationException>(() => open.Invoke(explorer, new[] { Enum.Parse(mode, "NewRaboutage") }));
            Assert.IsType<InvalidOperationException>(error.InnerException);
        }
    }
}
