using Xunit;

namespace Jalvavel.Forms.Tests
{
    public class FormBaseTests
    {
        [Fact]
        public void A_form_whose_close_button_is_off_stays_out_of_the_taskbar()
        {
            using (var form = new FormBase())
            {
                form.ButtonCloseEnabled = false;
                form.ShowInTaskbar = true;

                Assert.False(form.ShowInTaskbar);
                Assert.False(form.MinimizeBox);
            }
        }
    }
}
