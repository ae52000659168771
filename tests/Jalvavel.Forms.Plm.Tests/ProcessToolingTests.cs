using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using ValvoNia.Cad.Cam.Blocs;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ProcessToolingTests
    {
        // The affair screen opens the tooling-process dialog on the selected parts (Load, then ShowDialog) and, on OK,
        // hands its Selected* processes to the part action. Load stops in its worker window (under Mono at the window's
        // GetActiveWindow call into user32); the tree's choices are wired by then. Choosing a process other than
        // the parts' common one shows it in the operation's line and turns OK on; OK closes with that process; choosing
        // back the common one turns OK off again.
        [Fact]
        public void Tooling_process_dialog_offers_ok_only_for_a_changed_process_and_gives_it_back()
        {
            using (var manager = new FormProcessToolingManager(null))
            {
                LoadStops(manager);
                FormProcessTooling form = manager.Form;

                form.millingScribingProcessNode.SetChecked(true, eTreeAction.Mouse);

                Assert.Equal(ScribingProcess.Milling, manager.SelectedScribingProcess);
                Assert.Equal(form.millingScribingProcessNode.Text, form.scribingProcessNode.Cells[1].Text);
                Assert.True(form.btnOk.Enabled);

                form.btnOk.RaiseClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);

                // OK made the choice the new reference: choosing nothing (the common value of no operation) differs again.
                form.millingScribingProcessNode.SetChecked(false, eTreeAction.Mouse);
                Assert.Equal(ScribingProcess.Null, manager.SelectedScribingProcess);
                Assert.Equal("", form.scribingProcessNode.Cells[1].Text);
                Assert.True(form.btnOk.Enabled);
            }
        }

        // Escape cancels the dialog only while Cancel is enabled.
        [Fact]
        public void Tooling_process_dialog_cancels_on_escape_while_cancel_is_enabled()
        {
            using (var manager = new FormProcessToolingManager(null))
            {
                LoadStops(manager);
                FormProcessTooling form = manager.Form;
                var onKeyDown = typeof(FormProcessToolingManager).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

                form.btnCancel.Enabled = false;
                onKeyDown.Invoke(manager, new object[] { form, new KeyEventArgs(Keys.Escape) });
                Assert.Equal(DialogResult.None, form.DialogResult);

                form.btnCancel.Enabled = true;
                onKeyDown.Invoke(manager, new object[] { form, new KeyEventArgs(Keys.Escape) });
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }

        private static void LoadStops(FormProcessToolingManager manager)
        {
            Exception stop = Record.Exception(() => manager.Load());
            Assert.True(stop is EntryPointNotFoundException, stop?.ToString());
        }
    }
}
