/*
 * Response record for token revocation that declares no members and serializes as an XML root
 * element.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Revoke
{
    [Description("Full user details and token")]
    [XmlRoot(nameof(RevokeTokenResponseDto))]
    public sealed record RevokeTokenResponseDto
    {
    }
}
