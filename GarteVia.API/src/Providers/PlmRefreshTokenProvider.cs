/*
 * Creates refresh tokens by serializing the authentication ticket itself into the token string and
 * restores them by deserializing it, with no server-side storage. A non-zero lifetime given to the
 * constructor replaces the ticket's expiry.
 */
namespace GarteVia.API.Providers
{
    using System;
    using Microsoft.Owin.Security.Infrastructure;

    /// <summary>
    /// PLM 4.0 OWIN refresh token provider.
    /// </summary>
    public class PlmRefreshTokenProvider : AuthenticationTokenProvider
    {
        /// <summary>
        /// Zero means the ticket keeps whatever expiry it already has.
        /// </summary>
        private TimeSpan refreshTokenLifeSpan = TimeSpan.Zero;

        public PlmRefreshTokenProvider(TimeSpan refreshTokenLifeSpan)
        {
            this.refreshTokenLifeSpan = refreshTokenLifeSpan;
        }

        public override void Create(AuthenticationTokenCreateContext context)
        {
            if (this.refreshTokenLifeSpan != TimeSpan.Zero)
            {
                // For example, a fourteen-day lifespan makes the token expire fourteen days after
                // creation, in UTC.
                context.Ticket.Properties.ExpiresUtc = new DateTimeOffset(DateTime.UtcNow.Add(this.refreshTokenLifeSpan));
            }

            context.SetToken(context.SerializeTicket());
        }

        public override void Receive(AuthenticationTokenReceiveContext context)
        {
            context.DeserializeTicket(context.Token);
        }
    }
}
