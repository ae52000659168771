using Microsoft.AspNetCore.Authentication.JwtBearer;

namespace GarteVia.Core.Authentication;

/// <summary>
/// The names of the authentication schemes that a token's Scheme claim records.
/// </summary>
public static class SchemeNames
{
    public static string JwtBearer => JwtBearerDefaults.AuthenticationScheme;
}
