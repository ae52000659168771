using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using NormeLin.Plm.Select_Part;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class SelectionPartTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The part-selection control that the affair screen holds (its constructor reads the licence and the user's
        // functions, so the control is built uninitialized over the action buttons and the selection's counters).
        private static SelectionPart Control()
        {
            var control = (SelectionPart)FormatterServices.GetUninitializedObject(typeof(SelectionPart));
            foreach (string name in new[] { "btnAdd", "btnRemove", "btnTools", "btnClear", "btnBuildCam", "btnCancelCam", "btnRefresh" })
                Set(control, name, new ButtonItem());
            Set(control, "selctInfo", new SelectInfo());
            // The user's rights, as the constructor reads them: plate/linear nesting, production, nesting, export.
            foreach (string name in new[] { "isSelecting", "isSorting", "isEditing", "isClosing" })
                Set(control, name, true);
            return control;
        }

        private static void Set(SelectionPart control, string name, object value) => typeof(SelectionPart).GetField(name, Private).SetValue(control, value);

        private static ButtonItem Button(SelectionPart control, string name) => (ButtonItem)typeof(SelectionPart).GetField(name, Private).GetValue(control);

        private static void Refresh(SelectionPart control) => typeof(SelectionPart).GetMethod("ResetEdition", Private).Invoke(control, null);

        // The affair screen gives a user with neither create nor modify right a read-only selection: every action on the
        // selected parts (nesting, export, send to production) is refused and its tick cleared.
        [Fact]
        public void A_read_only_selection_refuses_every_action_and_clears_its_tick()
        {
            SelectionPart control = Control();
            Refresh(control);
            Assert.True(Button(control, "btnAdd").Enabled);
            Assert.True(Button(control, "btnBuildCam").Enabled);
            Assert.True(Button(control, "btnCancelCam").Enabled);
            Button(control, "btnAdd").Checked = true;

            control.ReadOnly = true;

            foreach (string name in new[] { "btnAdd", "btnRemove", "btnBuildCam", "btnCancelCam" })
                Assert.False(Button(control, name).Enabled, name);
            Assert.False(Button(control, "btnAdd").Checked);
        }

        // The send to production stands alone: it is offered only while no other action is ticked and no selected part is
        // one the nesting cannot take or has no cutting; the run button is on as soon as one action is ticked.
        [Fact]
        public void Send_to_production_is_offered_alone_and_only_for_parts_that_can_be_nested_and_cut()
        {
            SelectionPart control = Control();
            Refresh(control);
            Assert.True(Button(control, "btnCancelCam").Enabled);
            Assert.False(Button(control, "btnRefresh").Enabled);

            Button(control, "btnAdd").Checked = true;
            Refresh(control);
            Assert.False(Button(control, "btnCancelCam").Enabled);
            Assert.True(Button(control, "btnRefresh").Enabled);

            Button(control, "btnAdd").Checked = false;
            ((SelectInfo)typeof(SelectionPart).GetField("selctInfo", Private).GetValue(control)).NbPartNoCut_valide = 1;
            Refresh(control);
            Assert.False(Button(control, "btnCancelCam").Enabled);
            Assert.False(Button(control, "btnAdd").Enabled);
        }

        // An action the affair screen starts (send to production) goes to its handler only for a real job; with no
        // handler or no job it is ended at once, so the control does not wait for it.
        [Fact]
        public void Send_to_production_reaches_its_handler_only_for_a_job_and_otherwise_ends_at_once()
        {
            SelectionPart control = Control();
            MethodInfo start = typeof(SelectionPart).GetMethod("OnStartSendToProduction", Private);
            int ended = 0;
            var noHandler = new MefActionEventArgs(12, "S12");
            noHandler.ActionEnded += (s, e) => ended++;
            start.Invoke(control, new object[] { noHandler });
            Assert.Equal(1, ended);

            int handled = 0;
            control.StartSendToProduction += (s, e) => handled = e.MefId;
            start.Invoke(control, new object[] { noHandler });
            Assert.Equal(12, handled);
            Assert.Equal(1, ended);

            var noJob = new MefActionEventArgs(0, "S0");
            noJob.ActionEnded += (s, e) => ended++;
            handled = -1;
            start.Invoke(control, new object[] { noJob });
            Assert.Equal(-1, handled);
            Assert.Equal(2, ended);
        }
    }
}
