using System.ComponentModel;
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

        [Fact]
        public void Resetting_the_help_id_in_the_designer_clears_it()
        {
            using (var form = new FormBase())
            {
                form.HelpId = 12;
                PropertyDescriptor helpId = TypeDescriptor.GetProperties(form)["HelpId"];

                helpId.ResetValue(form);

                Assert.Equal(0, form.HelpId);
                Assert.False(helpId.ShouldSerializeValue(form));
            }
        }
    }
}
