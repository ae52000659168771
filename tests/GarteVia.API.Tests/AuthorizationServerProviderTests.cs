using System.Collections.Generic;
using System.Reflection;
using GarteVia.API.Providers;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using Microsoft.Owin;
using Microsoft.Owin.Security.OAuth;
using Xunit;

namespace GarteVia.API.Tests
{
    public class AuthorizationServerProviderTests
    {
        /// <summary>
        /// The user store in place of the PLM database: the user "jdoe" with the password "secret", who is also an
        /// employee with the badge "jdoe".
        /// </summary>
        private sealed class Users : IUserProvider
        {
            public List<IEmployee> GetByBadgeNum(string badgeNum) =>
                badgeNum == "jdoe" ? new List<IEmployee> { new Employee { Badge = "jdoe", Name = "Doe", FirstName = "John" } } : new List<IEmployee>();

            public (bool, bool) ValidateCredentials(string login, string password) => (login == "jdoe" && password == "secret", false);

            public (bool, bool) ValidateCredentials(string login, string password, string domain) => ValidateCredentials(login, password);

            public (string, string) GetUserDetails(string login) => ("Doe", "John");

            public int GetCurrentConnectedUserId() => 0;

            public IUser GetUserWithGroupInfo(int userId, int companyId) => null;

            public IUser GetUserOfEmployeeWithGroupInfo(int employeeId, int companyId) => null;
        }

        private static bool Grant(string userName, string password)
        {
            var provider = new PlmAuthorizationServerProvider(new LocalParams());
            typeof(PlmAuthorizationServerProvider).GetField("userProvider", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(provider, new Users());
            var context = new OAuthGrantResourceOwnerCredentialsContext(new OwinContext(new Dictionary<string, object>()), new OAuthAuthorizationServerOptions(), null, userName, password, null);
            provider.GrantResourceOwnerCredentials(context).GetAwaiter().GetResult();
            return context.IsValidated;
        }

        [Fact]
        public void AUserTokenIsIssuedOnlyWithTheUsersPassword()
        {
            Assert.False(Grant("usr:jdoe", "wrong"));
            Assert.True(Grant("usr:jdoe", "secret"));
        }
    }
}
