using System;
using System.IO;
using System.Linq;
using NormeLin.Base.Users.Credential;
using NormeLin.MySQL;
using ValvoNia.Base;
using Xunit;

namespace PriroBex.Tests
{
    /// <summary>
    /// The PLM client's sign-in check (the sign-in dialog's OK: SpUserCredentialInfo over 137's Users_Factory) on this
    /// machine's MariaDB through 119's MySQL flavour, on the test database priro_test (the README's .ci lines make it and
    /// its login). The tables come from the schema file that ships with the client; the user is written with 091's
    /// Tools.Hash, as the users screen writes USR_PWD.
    /// </summary>
    public class SignInTests
    {
        private static readonly object Gate = new object();
        private static ConnectionMySQL _connection;

        private static ConnectionMySQL Database()
        {
            lock (Gate)
            {
                if (_connection != null)
                {
                    return _connection;
                }
                var connection = new ConnectionMySQL("127.0.0.1", "priro_test", "priro", "priro", "3306");
                string schema = string.Join("\n", File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plm-schema.sql"))
                    .Where(l => !l.TrimStart().StartsWith("--")));
                foreach (string statement in schema.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0))
                {
                    connection.GetCommand(statement).ExecuteNonQuery();
                }
                connection.GetCommand("DELETE FROM TBSTBUSER").ExecuteNonQuery();
                var insert = connection.GetCommand(
                    "INSERT INTO TBSTBUSER (usr_id, usr_login, usr_nam, usr_first_nam, usr_pwd, USR_STARTUP, usr_vld) " +
                    "VALUES (@id, @login, @name, @firstName, @password, @startup, @valid)");
                connection.AddParameter(insert, "@id", 7);
                connection.AddParameter(insert, "@login", "anna");
                connection.AddParameter(insert, "@name", "Weber");
                connection.AddParameter(insert, "@firstName", "Anna");
                connection.AddParameter(insert, "@password", ValvoNia.Single.Tools.Hash("right"));
                connection.AddParameter(insert, "@startup", -1);
                connection.AddParameter(insert, "@valid", "2");
                insert.ExecuteNonQuery();
                _connection = connection;
                return connection;
            }
        }

        [Fact]
        public void TheRightPasswordSignsTheUserIn()
        {
            var database = Database();
            lock (Gate)
            {
                CurrentUser.SetUserCourant(-1, string.Empty, string.Empty, false);
                bool signedIn = SpUserCredentialInfo.GetCredential("anna", "right", true).ValidateCredentials(database);

                Assert.True(signedIn);
                Assert.Equal(7, CurrentUser.ID);
                Assert.Equal("anna", CurrentUser.Login);
                Assert.Equal("Weber Anna", CurrentUser.Name);
                Assert.True(CurrentUser.IsUserMultiCompany);
            }
        }

        // Fails without the mend of Users_Factory.TestExistUsers (its query did not compare the password).
        [Fact]
        public void AWrongPasswordIsRefused()
        {
            var database = Database();
            lock (Gate)
            {
                CurrentUser.SetUserCourant(-1, string.Empty, string.Empty, false);
                bool signedIn = SpUserCredentialInfo.GetCredential("anna", "wrong", true).ValidateCredentials(database);

                Assert.False(signedIn);
                Assert.Equal(-1, CurrentUser.ID);
            }
        }
    }
}
