using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ElnoRa.Data.Documents;
using Xunit;

namespace ElnoRa.Data.Tests
{
    public class EditFormTests
    {
        [Fact]
        public void The_dialog_runs_the_action_in_the_background_and_closes_with_OK()
        {
            int uiThread = Thread.CurrentThread.ManagedThreadId;
            int actionThread = uiThread;
            DialogResult result;
            // The worker reports back through the current context: give it the one a Windows Forms program has.
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (var form = new EditForm())
                {
                    result = form.ShowDialog(() => actionThread = Thread.CurrentThread.ManagedThreadId, null, "plan.pdf");
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }

            Assert.Equal(DialogResult.OK, result);
            Assert.NotEqual(uiThread, actionThread);
        }

        [Fact]
        public void An_action_stopped_by_the_cancel_button_closes_the_dialog_with_Cancel()
        {
            DialogResult result;
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (var form = new EditForm())
                {
                    // The cancel button only asks the worker to stop; the action sees the request and returns early.
                    var cancel = typeof(EditForm).GetMethod("ItemCancel_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                    result = form.ShowDialog(() => cancel.Invoke(form, new object[] { null, EventArgs.Empty }), null, "plan.pdf");
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }

            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
