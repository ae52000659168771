using Microsoft.Owin.Security.Infrastructure;
using System;

namespace GarteVia.Cn.API.Providers
{
    /// <summary>
    /// Class used as the refresh token provider
    /// </summary>
    public class PlmRefreshTokenProvider : AuthenticationTokenProvider
    {
        /// <summary>
        /// TIme span of refresh life token
        /// </summary>
        private TimeSpan refreshTokenLifeSpan = TimeSpan.Zero;
        
        /// <summary>
        /// Class constructor - sets the refresh token expiration time
        /// </summary>
        /// <param name="refreshTokenLifeSpan"></param>
        public PlmRefreshTokenProvider(TimeSpan refreshTokenLifeSpan)
        {
            this.refreshTokenLifeSpan = refreshTokenLifeSpan;
        }

        /// <summary>
        /// Method used to create refresh token(overrides base class method)
        /// </summary>
        /// <param name="context">the token creation context</param>
        public override void Create(AuthenticationTokenCreateContext context)
        {
            // A zero lifespan leaves ExpiresUtc as the ticket already carries it, so zero means no
            // override rather than immediate expiry.
            if (refreshTokenLifeSpan != TimeSpan.Zero)
            {
                // Expiry is set on the ticket before serializing so it travels inside the token;
                // with a two-hour lifespan, a token issued now expires two hours from now.
                context.Ticket.Properties.ExpiresUtc = new DateTimeOffset(
                    DateTime.UtcNow.Add(refreshTokenLifeSpan));
            }
            context.SetToken(context.SerializeTicket());
        }

        /// <summary>
        /// Method used to receive refresh token(overrides base class method)
        /// </summary>
        /// <param name="context">the token creation context</param>
        public override void Receive(AuthenticationTokenReceiveContext context)
        {
            // The ticket is rebuilt straight from the token string, so its expiry comes only from
            // the serialized ExpiresUtc.
            context.DeserializeTicket(context.Token);
        }
    }    
}
