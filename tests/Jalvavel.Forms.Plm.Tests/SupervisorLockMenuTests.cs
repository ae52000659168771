using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    // The supervisor (its manager opened from the PLM main window; FormSupervisor is a FormStandard, which Mono cannot
    // create: the manager and its form stand uninitialized with what the bookmark grid's click reads).
    public class SupervisorLockMenuTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void Set(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        private static object Get(object target, string name)
        {
            return typeof(FormSupervisorManager).GetField(name, Private).GetValue(target);
        }

        // A right-click on the bookmark grid enables the unlock button; only on the lock row (bci), on a cell that holds
        // a lock file path, is the cell kept and the unlock menu opened. A left click is refused and changes nothing.
        [Fact]
        public void Right_click_on_the_lock_row_keeps_the_cell_and_opens_the_unlock_menu()
        {
            var form = (FormSupervisor)FormatterServices.GetUninitializedObject(typeof(FormSupervisor));
            form.btnUnlock = new ButtonItem { Enabled = false };
            form.cmBtnBookmark = new ButtonItem();
            int popups = 0;
            form.cmBtnBookmark.PopupOpen += (s, e) => { popups++; e.Cancel = true; };
            var manager = (FormSupervisorManager)FormatterServices.GetUninitializedObject(typeof(FormSupervisorManager));
            Set(manager, "form", form);
            Set(manager, "lockFileRowIndex", 1);

            var panel = new GridPanel();
            var infoRow = new GridRow();
            var lockRow = new GridRow();
            panel.Rows.Add(infoRow);
            panel.Rows.Add(lockRow);
            var infoCell = new GridCell("info") { Tag = @"C:\locks\ws1.lck" };
            var lockCell = new GridCell("locked") { Tag = @"C:\locks\ws1.lck" };
            var freeCell = new GridCell(string.Empty) { Tag = string.Empty };
            infoRow.Cells.Add(infoCell);
            lockRow.Cells.Add(lockCell);
            lockRow.Cells.Add(freeCell);
            MethodInfo click = typeof(FormSupervisorManager).GetMethod("OnBookmarkCellClick", Private);
            Func<GridCell, MouseButtons, GridCellClickEventArgs> args = (c, b) => new GridCellClickEventArgs(panel, c, new MouseEventArgs(b, 1, 0, 0, 0));

            click.Invoke(manager, new object[] { null, args(lockCell, MouseButtons.Left) });
            Assert.False(form.btnUnlock.Enabled);
            Assert.Null(Get(manager, "selectedBookmarkCell"));

            click.Invoke(manager, new object[] { null, args(infoCell, MouseButtons.Right) });
            click.Invoke(manager, new object[] { null, args(freeCell, MouseButtons.Right) });
            Assert.True(form.btnUnlock.Enabled);
            Assert.Null(Get(manager, "selectedBookmarkCell"));
            Assert.Equal(0, popups);

            click.Invoke(manager, new object[] { null, args(lockCell, MouseButtons.Right) });
            Assert.Same(lockCell, Get(manager, "selectedBookmarkCell"));
            Assert.Equal(1, popups);
        }
    }
}
