/*
 * Request record for a token query that carries a user name, a password and an optional session
 * identifier, and implements IQuery<GetTokenResponseDto> so it is answered with a
 * GetTokenResponseDto.
 */
using GarteVia.Core.Messaging;
using System.ComponentModel;

namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Get;

public sealed record GetTokenQueryDto(string UserName, string UserPassword, string SessionId) : IQuery<GetTokenResponseDto>
{
    /// <summary>
    /// Fills all three fields with empty strings so the record can be built without arguments and
    /// set later through its setters; an empty SessionId passes GetTokenValidator.
    /// </summary>
    public GetTokenQueryDto() : this(string.Empty, string.Empty, string.Empty) { }

    [Description("User name or identifier")]
    public string UserName { get; set; } = UserName;

    [Description("User password for SQL authentication")]
    public string UserPassword { get; set; } = UserPassword;

    [Description("Session identifier as a GUID string")]
    public string SessionId { get; set; } = SessionId;
}
