using System.Windows.Forms;
using Jalvavel.Forms.Base.WA;
using Xunit;

namespace Jalvavel.Forms.Base.Tests
{
    public class FormConfirmTests
    {
        // The scanner types its code between two '*' into the dialog; the subclass hands the keys to the form.
        private sealed class ScannedConfirm : FormConfirm
        {
            public ScannedConfirm() : base("message", "title", false) { }

            public void Scan(string keys)
            {
                foreach (var c in keys) OnKeyPress(new KeyPressEventArgs(c));
            }
        }

        [Theory]
        [InlineData("*ACTOK*", DialogResult.OK)]
        [InlineData("*ACTCANCEL*", DialogResult.Cancel)]
        [InlineData("*OPE12*", DialogResult.None)]
        public void A_scanned_action_code_answers_the_dialog(string keys, DialogResult expected)
        {
            using (var form = new ScannedConfirm())
            {
                form.Scan(keys);
                Assert.Equal(expected, form.DialogResult);
            }
        }
    }
}
