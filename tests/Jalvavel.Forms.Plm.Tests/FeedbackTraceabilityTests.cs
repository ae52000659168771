using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Plm.Feedback;
using NormeLin.Plm.Feedback;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class FeedbackTraceabilityTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The traceability dialog as the workshop feedback screen and the mismatch screen open it (its grid, 038's
        // SP_DataGridView, is built, but the manager's constructor reads a hidden column icon key, so the form stands
        // on its base window with its buttons and an unbuilt grid, the manager uninitialized over the caller's list).
        private static FormTraceabilityManager Open(List<AssemblyTrackingInfo> callerList, params AssemblyTrackingInfo[] rows)
        {
            var form = (FormTraceability)FormatterServices.GetUninitializedObject(typeof(FormTraceability));
            typeof(FormTraceability).BaseType.GetConstructor(Type.EmptyTypes).Invoke(form, null);
            form.btnOk = new ButtonItem();
            form.btnCancel = new ButtonItem();
            form.dgvTraceability = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            var manager = (FormTraceabilityManager)FormatterServices.GetUninitializedObject(typeof(FormTraceabilityManager));
            Type type = typeof(FormTraceabilityManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormTraceabilityManager).GetField("bradavanTraceability", Private).SetValue(manager, callerList);
            typeof(FormTraceabilityManager).GetField("bsTraceability", Private)
                .SetValue(manager, new BindingSource { DataSource = new List<AssemblyTrackingInfo>(rows) });
            typeof(FormTraceabilityManager).GetMethod("HandleEvents", Private).Invoke(manager, null);
            return manager;
        }

        private static KeyEventArgs Press(FormTraceabilityManager manager, Keys key)
        {
            var e = new KeyEventArgs(key);
            typeof(FormTraceabilityManager).GetMethod("FormManager_KeyDown", Private).Invoke(manager, new object[] { manager.Form, e });
            return e;
        }

        // Return goes through OK: the result is rebuilt from the grid's rows, a row whose tracking number is blank is
        // dropped, and the dialog answers OK.
        [Fact]
        public void Return_confirms_and_drops_the_rows_without_a_tracking_number()
        {
            var callerList = new List<AssemblyTrackingInfo> { new AssemblyTrackingInfo("T-1", "S") };
            FormTraceabilityManager manager = Open(callerList, new AssemblyTrackingInfo("   ", "S"));

            KeyEventArgs e = Press(manager, Keys.Return);

            Assert.True(e.SuppressKeyPress);
            Assert.Equal(DialogResult.OK, manager.Form.DialogResult);
            Assert.Empty(manager.ListTraceability);
        }

        // Escape goes through Cancel: the caller's list stays as it was given.
        [Fact]
        public void Escape_cancels_and_keeps_the_callers_list()
        {
            var callerList = new List<AssemblyTrackingInfo> { new AssemblyTrackingInfo("T-1", "S") };
            FormTraceabilityManager manager = Open(callerList, new AssemblyTrackingInfo("   ", "S"));

            Press(manager, Keys.Escape);

            Assert.Equal(DialogResult.Cancel, manager.Form.DialogResult);
            Assert.Same(callerList, manager.ListTraceability);
        }
    }
}
