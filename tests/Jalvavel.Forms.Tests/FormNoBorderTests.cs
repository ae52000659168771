using System.Windows.Forms;
using Xunit;

namespace Jalvavel.Forms.Tests
{
    public class FormNoBorderTests
    {
        private sealed class Dialog : FormNoBorder
        {
            public void Press(Keys keys) => OnKeyDown(new KeyEventArgs(keys));
        }

        [Fact]
        public void Enter_accepts_and_Escape_cancels_the_dialog()
        {
            using (var ok = new Dialog())
            using (var cancel = new Dialog())
            {
                ok.Press(Keys.Return);
                cancel.Press(Keys.Escape);

                Assert.Equal(DialogResult.OK, ok.DialogResult);
                Assert.Equal(DialogResult.Cancel, cancel.DialogResult);
            }
        }

        [Fact]
        public void Enter_with_a_modifier_key_does_not_close_the_dialog()
        {
            using (var dialog = new Dialog())
            {
                dialog.Press(Keys.Return | Keys.Shift);

                Assert.Equal(DialogResult.None, dialog.DialogResult);
            }
        }
    }
}
