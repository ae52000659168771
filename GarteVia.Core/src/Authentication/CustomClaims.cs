/*
 * Claim type names, exposed as static properties so claims are written and read under the same
 * strings. The API-key handler sets Scheme and Application.
 */
namespace GarteVia.Core.Authentication;

public class CustomClaims
{
    public static string Scheme => "Scheme";
    public static string Application => "Application";
    public static string AccessTokenExpiration => "AccessTokenExpiration";
    public static string SessionId => "SessionId";
    public static string UserName => "user_name";
    public static string Login => "Login";
    public static string Identifier => "Identifier";
    public static string Roles => "Roles";

    public static string SpUser => "preferred_username";
    public static string SpName => "name";
    public static string SpEmail => "email";
    public static string SpCompany => "company";
    public static string SpDepartment => "department";
}
