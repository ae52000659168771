using NormeLin.Base.Users;
using Xunit;

namespace Jalvavel.Forms.Base.Tests
{
    public class ImportAdUsersTests
    {
        [Fact]
        public void The_directory_login_asks_for_a_user_and_password_only_when_given_explicitly()
        {
            // The users-management screen opens the AD import wizard on its users table; with no domain reachable the
            // wizard still opens, and its first page checks the login before connecting.
            var manager = new FormImportAdUsersManager(new Users_Table());
            manager.Load();
            var form = manager.Form;
            form.tbDomain.Text = "corp.example";

            form.chbUser.Checked = true;
            Assert.True(form.tbUser.Enabled);
            Assert.False(form.superValidator1.Validate());
            form.tbUser.Text = "jdoe";
            form.tbPassword.Text = "secret";
            Assert.True(form.superValidator1.Validate());

            form.tbUser.Text = string.Empty;
            form.chbCurrentUser.Checked = true;
            Assert.False(form.tbUser.Enabled);
            Assert.True(form.superValidator1.Validate());
        }
    }
}
