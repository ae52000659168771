using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class VerifPoidsSurfaceTests
    {
        // The weight and surface check dialog as the affair screen opens it (new manager, Load). Its run itself
        // (CheckWeightAreaProcess on the company's parts) needs the database: the end of the run is raised here.
        private static VerifPoidsSurfaceManager Open()
        {
            var manager = new VerifPoidsSurfaceManager();
            manager.Load();
            return manager;
        }

        private static void Press(VerifPoidsSurfaceManager manager, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(manager.Form, new object[] { new KeyEventArgs(key) });
        }

        private static void RunCompleted(VerifPoidsSurfaceManager manager)
        {
            typeof(VerifPoidsSurfaceManager).GetMethod("HandleBgwAffectation_RunWorkerCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(manager, new object[] { null, new RunWorkerCompletedEventArgs(null, null, false) });
        }

        [Fact]
        public void A_finished_check_waits_for_ok_and_escape_cancels_a_running_one()
        {
            using (var manager = Open())
            {
                RunCompleted(manager);
                Assert.True(manager.Form.btnOK.Enabled);
                Assert.False(manager.Form.btnCancel.Enabled);
                Assert.Equal(DialogResult.None, manager.Form.DialogResult);

                Press(manager, Keys.Escape);
                Assert.Equal(DialogResult.None, manager.Form.DialogResult);
                Press(manager, Keys.Return);
                Assert.Equal(DialogResult.OK, manager.Form.DialogResult);
            }

            using (var manager = Open())
            {
                manager.Form.btnOK.Enabled = false;
                manager.Form.btnCancel.Enabled = true;
                Press(manager, Keys.Escape);
                Assert.True(manager.Form.bgwAffectation.CancellationPending);

                RunCompleted(manager);
                Assert.Equal(DialogResult.Cancel, manager.Form.DialogResult);
                Assert.False(manager.Form.btnOK.Enabled);
            }
        }
    }
}
