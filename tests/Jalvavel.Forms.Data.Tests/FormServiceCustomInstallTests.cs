using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Jalvavel.Forms.Data.Tests
{
    public class FormServiceCustomInstallTests
    {
        [Fact]
        public void A_confirmed_strong_password_and_Enter_accept_the_dialog_and_give_the_service_arguments()
        {
            using (var manager = new FormServiceCustomInstallManager())
            {
                manager.Load();
                Form form = manager.Form;
                form.Controls.Find("tbPassword", true)[0].Text = "Abcdef1$";
                form.Controls.Find("tbConfirmPassword", true)[0].Text = "Abcdef1$";

                // The user presses Enter (the form previews the keys).
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { new KeyEventArgs(Keys.Return) });

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("pass Abcdef1$", manager.CustomArgs);
            }
        }
    }
}
