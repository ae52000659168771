using System.Reflection;
using System.Text;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Services.Handling;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin.Security.Jwt;
using Xunit;

namespace GarteVia.Cn.API.Tests
{
    public class StartupSigningKeyTests
    {
        private sealed class ControlService : ICncService
        {
            public bool PerformReccuringTask() => true;

            public ILocalParams GetLocalParams() => new LocalParams();

            public void Dispose()
            {
            }
        }

        [Fact]
        public void BearerTokensAreCheckedWithTheSigningKeyOfTheSettings()
        {
            // The test's App.config sets SpSigningKey, as a deployment sets it for the program.
            var options = (JwtBearerAuthenticationOptions)typeof(Startup)
                .GetMethod("GetJwtBearerAuthenticationOptions", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new Startup(), new object[] { new ControlService() });

            var spKey = (SymmetricSecurityKey)System.Linq.Enumerable.First(options.TokenValidationParameters.IssuerSigningKeys);
            Assert.Equal("THE_SIGNING_KEY_OF_THIS_DEPLOYMENT_32_BYTES", Encoding.ASCII.GetString(spKey.Key));
        }
    }
}
