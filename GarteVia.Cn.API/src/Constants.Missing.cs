using SystemClaimTypes = System.Security.Claims.ClaimTypes;

namespace GarteVia.Cn.API
{
    /// <summary>
    /// The names the OAuth providers use, which no piece of this version holds. Each takes the value its sibling version
    /// (GarteVia.API's PlmAuthorizationServerProvider and PlmBearerAuthenticationProvider) writes in the same place; the
    /// OAuth parameter and error codes are those of OAuth 2.0 (RFC 6749).
    /// </summary>
    internal static class Constants
    {
        internal static class EnvironmentKeys
        {
            /// <summary>The OWIN environment key of the request path (177 reads "owin.RequestPath" there).</summary>
            internal const string RequestUri = "owin.RequestPath";
        }

        internal static class Api
        {
            internal static class OAuth
            {
                internal static class PlmParamNames
                {
                    internal const string ClientId = "client_id";
                }

                /// <summary>The OWIN context keys the provider hands the validated user on in (177: "@FullName", "@GivenName" ...).</summary>
                internal static class PlmVarNames
                {
                    internal const string ClientId = "@ClientId";
                    internal const string UserName = "@FullName";
                    internal const string GivenName = "@GivenName";
                    internal const string FamilyName = "@FamilyName";
                    internal const string UserId = "@Domain";
                    internal const string DataSource = "@Role";
                }

                /// <summary>The claims of the issued identity (177: Name, NameIdentifier, GivenName, Surname, Role; the Sql* claims of the bearer provider).</summary>
                internal static class ClaimTypes
                {
                    internal const string UserId = SystemClaimTypes.Name;
                    internal const string LocalName = SystemClaimTypes.NameIdentifier;
                    internal const string GivenName = SystemClaimTypes.GivenName;
                    internal const string FamilyName = SystemClaimTypes.Surname;
                    internal const string DataSource = SystemClaimTypes.Role;
                    internal const string LocalServerName = "SqlServerName";
                    internal const string LocalServerDb = "SqlDatabase";
                    internal const string LocalServerUser = "SqlUser";
                    internal const string LocalServerPass = "SqlPassword";
                }

                /// <summary>The roles (177: "Employee", "User", "Administrator" for "admin"); a client log-in's role is named after it.</summary>
                internal static class VarValues
                {
                    internal const string Employee = "Employee";
                    internal const string User = "User";
                    internal const string Admin = "Administrator";
                    internal const string AdminUserName = "admin";
                    internal const string Client = "Client";
                }
            }
        }

        internal static class Token
        {
            internal static class Errors
            {
                internal const string InvalidGrant = "invalid_grant";
                internal const string ServerError = "server_error";
            }

            /// <summary>177's texts for the same refusals.</summary>
            internal static class ErrorDescriptions
            {
                internal const string InvalidEmployeeCredentials = "You were not registered as an employee in PLM 4.0";
                internal const string InvalidUserCredentials = "You were not registered as a user in PLM 4.0";
                internal const string InvalidUserPrefix = "Invalid user name, no valid prefix";
            }
        }
    }
}
