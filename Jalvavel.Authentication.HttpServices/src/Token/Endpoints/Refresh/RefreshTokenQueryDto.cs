/*
 * Query that sends an expired access token and its refresh token, and whose typed result is a
 * RefreshTokenResponseDto.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using GarteVia.Core.Messaging;

namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Refresh
{
    [Description("Refresh user token")]
    [XmlRoot(nameof(RefreshTokenQueryDto))]
    public sealed record RefreshTokenQueryDto(
        [property: Description("Expired access token")] string AccessToken,
        [property: Description("Refresh token provided by previous authentication")] string RefreshToken) : IQuery<RefreshTokenResponseDto>
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; this one supplies empty strings
        /// for both tokens.
        /// </summary>
        public RefreshTokenQueryDto() : this(string.Empty, string.Empty)
        {
        }
    }
}
