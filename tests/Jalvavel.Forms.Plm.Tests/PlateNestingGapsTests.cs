using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Plm.Nesting;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PlateNestingGapsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetField(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        // The plate nesting gaps screen as the plate nesting screen opens it (a FormStandard, which Mono cannot create;
        // its grid stands unbuilt around its inner grid): the gaps' context menu enables Reset for several selected
        // rows, and disables it for no selection or for one row with no current gap row.
        [Fact]
        public void Reset_follows_the_selected_gap_rows()
        {
            var form = (FormPlateNestingGaps)FormatterServices.GetUninitializedObject(typeof(FormPlateNestingGaps));
            form.dgvNestingGaps = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            var inner = new SP_DataGridViewX { AllowUserToAddRows = false, MultiSelect = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            inner.Columns.Add("NEG_SCHEMA_LABEL", "Label");
            inner.Rows.Add("A");
            inner.Rows.Add("B");
            SetField(form.dgvNestingGaps, "dataGridView", inner);
            form.btnReset = new ButtonItem();
            var manager = (FormPlateNestingGapsManager)FormatterServices.GetUninitializedObject(typeof(FormPlateNestingGapsManager));
            SetField(manager, "form", form);
            MethodInfo popupOpen = typeof(FormPlateNestingGapsManager).GetMethod("btnCmbNestingGaps_PopupOpen", Private);

            inner.ClearSelection();
            inner.Rows[0].Selected = true;
            inner.Rows[1].Selected = true;
            popupOpen.Invoke(manager, new object[] { null, null });
            Assert.True(form.btnReset.Enabled);

            inner.Rows[1].Selected = false;
            popupOpen.Invoke(manager, new object[] { null, null });
            Assert.False(form.btnReset.Enabled);

            form.btnReset.Enabled = true;
            inner.ClearSelection();
            popupOpen.Invoke(manager, new object[] { null, null });
            Assert.False(form.btnReset.Enabled);
        }
    }
}
