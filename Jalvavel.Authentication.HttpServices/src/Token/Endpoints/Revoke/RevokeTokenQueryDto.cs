/*
 * Query that names the user whose token is to be revoked, with RevokeTokenResponseDto as its typed
 * result.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using GarteVia.Core.Messaging;

namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Revoke
{
    [Description("Revoke the user's token")]
    [XmlRoot(nameof(RevokeTokenQueryDto))]
    public sealed record RevokeTokenQueryDto(
        [property: Description("User name or identifier")] string UserName) : IQuery<RevokeTokenResponseDto>
    {
        /// <summary>
        /// Gives XmlSerializer the public parameterless constructor it needs, with an empty user
        /// name.
        /// </summary>
        public RevokeTokenQueryDto() : this(string.Empty)
        {
        }
    }
}
