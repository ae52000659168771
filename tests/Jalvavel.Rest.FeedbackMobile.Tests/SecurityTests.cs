using System;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Security;
using Xunit;

namespace Jalvavel.Rest.FeedbackMobile.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void TokenIsValidOnlyForThePasswordItWasMadeWith()
        {
            string token = SecurityManager.GenerateToken("b42", "secret", "agent", DateTime.UtcNow.Ticks, "device-1");

            Assert.True(SecurityManager.IsTokenValid(token, "b42", "secret", "agent", "device-1"));
            Assert.False(SecurityManager.IsTokenValid(token, "b42", "other", "agent", "device-1"));
        }

        [Fact]
        public void TokenCheckReportsExpiryBeforeAWrongPassword()
        {
            string fresh = SecurityManager.GenerateToken("b42", "secret", "agent", DateTime.UtcNow.Ticks, "device-1");
            string old = SecurityManager.GenerateToken("b42", "secret", "agent", DateTime.UtcNow.AddMinutes(-30).Ticks, "device-1");

            Assert.Null(SecurityManager.IsTokenValidAndNotExpired(fresh, "b42", "secret", "agent", 20, "device-1"));
            Assert.Equal(ERROR_CSTS.TOKEN_ERROR, SecurityManager.IsTokenValidAndNotExpired(fresh, "b42", "other", "agent", 20, "device-1"));
            Assert.Equal(ERROR_CSTS.TOKEN_EXPIRED, SecurityManager.IsTokenValidAndNotExpired(old, "b42", "other", "agent", 20, "device-1"));
        }
    }
}
