using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core;
using GarteVia.Core.Authentication;
using GarteVia.Core.Services.Authentication;
using GarteVia.Core.Settings;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace GarteViaCoreTests
{
    public class UserServiceTests
    {
        private sealed class HostedBackend : BackendBase
        {
        }

        [Fact]
        public async Task AnHttpUserWhoseNameIdentifierIsNoGuid_GetsAFailure()
        {
            var identity = new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.NameIdentifier, "user-42"),
                new Claim(ClaimTypes.Name, "jdoe"),
                new Claim(CustomClaims.Application, "Desk"),
            }, "Bearer");
            var context = new DefaultHttpContext { User = new ClaimsPrincipal(identity) };
            var service = new UserService(NullLogger<UserService>.Instance, new HttpContextAccessor { HttpContext = context },
                new HostedBackend(), new SpLdapSettings(),
                new ApplicationsSettings { Applications = { new ApplicationSettings { Name = "Desk", ApiKey = "desk-key" } } });

            var result = await service.GetUserFromHttpIdentity(CancellationToken.None);

            Assert.True(result.IsFailure);
        }
    }
}
