using GarteVia.Core.Users;
using Xunit;

namespace GarteViaCoreTests
{
    public class UserCloneTests
    {
        [Fact]
        public void ALocalUserClonedThroughAUserReference_KeepsItsLocalAccountDomainAndDirectoryDetails()
        {
            var details = new LdapDetails { UserName = "jdoe", Email = "jdoe@example.com" };
            User user = new LocalUser { Login = "jdoe", Identifier = 7, LocalAccount = "jdoe", Domain = "WORKSHOP", LdapDetails = details };

            var copy = Assert.IsType<LocalUser>(user.Clone());

            Assert.Equal("jdoe", copy.Login);
            Assert.Equal(7, copy.Identifier);
            Assert.Equal("jdoe", copy.LocalAccount);
            Assert.Equal("WORKSHOP", copy.Domain);
            Assert.Same(details, copy.LdapDetails);
            Assert.Equal(user.Guid, copy.Guid);
        }
    }
}
