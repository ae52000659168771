using System.Reflection;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.MefBuilder;
using NormeLin.Plm.MefBuilder;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WeightMefBuilderTests
    {
        private static void Press(Form form, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { new KeyEventArgs(key) });
        }

        // The weight job dialog as the job builder screen opens it (its automatic-weight button). Entering a weight
        // stops at the measure box's hidden property name (038's cp.eab), so only the dialog's empty state is run:
        // with no weight OK stays off and Enter starts nothing; Escape on the idle dialog cancels it.
        [Fact]
        public void Without_a_weight_enter_starts_nothing_and_escape_cancels()
        {
            using (var manager = new FormWeightMefBuilderManager(null, new UsinageInfos(true, false, false, 0), 1, 0, 0, 0))
            {
                manager.Load();
                FormWeightMefBuilder form = manager.Form;
                form.tbPrefix.Text = "A";
                Assert.False(form.btnOk.Enabled);

                Press(form, Keys.Enter);
                Assert.False(form.bgwProcess.IsBusy);
                Assert.Equal(DialogResult.None, form.DialogResult);

                Press(form, Keys.Escape);
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }
    }
}
