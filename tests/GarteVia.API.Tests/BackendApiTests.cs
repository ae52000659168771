using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace GarteVia.API.Tests
{
    public partial class BackendApiTests
    {
        private static readonly OwinHost Host = StartHost();

        private static OwinHost StartHost()
        {
            // The program's name, which the local settings are kept under (the test host has no entry assembly).
            Jalvavel.Logic.Objects.ApplicationConfig.Instance.ApplicationName = "GarteVia.API.Host";
            return new OwinHost(app => new Startup().Configuration(app));
        }

        [Fact]
        public void VersionAndLocalParamsAnswerWithoutToken()
        {
            var version = Host.Send("GET", "/api/sp/backend/version/assembly");
            Assert.Equal(200, version.Status);
            Assert.Equal("\"1.0.0.0\"", version.Body);

            var localParams = Host.Send("GET", "/api/sp/backend/localparams");
            Assert.Equal(200, localParams.Status);
            Assert.Contains("\"SqlServerName\"", localParams.Body);
        }

        private static string Token(string key, string issuer, string audience)
        {
            var credentials = new SigningCredentials(new SymmetricSecurityKey(Encoding.ASCII.GetBytes(key)), SecurityAlgorithms.HmacSha256);
            var token = new JwtSecurityToken(issuer, audience, new[] { new Claim(ClaimTypes.Name, "admin") }, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(5), credentials);
            return new JwtSecurityTokenHandler().WriteToken(token);
        }

        [Fact]
        public void ProtectedRouteTakesOnlyATokenOfThisServer()
        {
            const string route = "/api/sp/backend/workstation/workstations";
            Assert.Equal(401, Host.Send("GET", route).Status);

            string otherKey = Token("ANOTHER_SIGNING_KEY_OF_AT_LEAST_32_BYTES_LONG", "SharePro", "SharePro/Base");
            Assert.Equal(401, Host.Send("GET", route, null, ("Authorization", "Bearer " + otherKey)).Status);

            string otherAudience = Token(GarteVia.API.Helper.Security.SharedCustomJwtKey, "SharePro", "Elsewhere");
            Assert.Equal(401, Host.Send("GET", route, null, ("Authorization", "Bearer " + otherAudience)).Status);

            // A token of this server passes the authorization; the workstation list then needs the PLM database.
            string good = Token(GarteVia.API.Helper.Security.SharedCustomJwtKey, "SharePro", "SharePro/Base");
            var response = Host.Send("GET", route, null, ("Authorization", "Bearer " + good));
            Assert.NotEqual(401, response.Status);
        }
    }
}
