/*
 * Builds login request bodies that Newtonsoft.Json serializes with the snake_case keys given by
 * the JsonProperty attributes. The abstract base holds the grant type and a username marked with a
 * prefix for its login kind. The employee grant sends grant type "password" and only the prefixed
 * badge. The user grant sends "local_password" with a password and a domain.
 */
using Newtonsoft.Json;
using System;

namespace Jalvavel.Processes.Base.BackendApi
{
    abstract class BackendApiGrantDemand
    {
        /// <summary>
        /// These prefixes tell employee logins from user logins in the one username field; for
        /// example, badge "1234" becomes "emp:1234".
        /// </summary>
        internal const string EmployeePrefix = "emp:";
        internal const string UserPrefix = "usr:";

        [JsonProperty("grant_type")]
        public string GrantType { get; protected set; }

        [JsonProperty("username")]
        public string Username { get; protected set; }

        public static string GetEmployeeLogin(string employeeBadge)
        {
            return EmployeePrefix + employeeBadge;
        }

        public static string GetUserLogin(string plmUser)
        {
            return UserPrefix + plmUser;
        }
    }

    class BackendApiEmployeeGrant : BackendApiGrantDemand
    {
        public BackendApiEmployeeGrant(string employeeBadge)
        {
            GrantType = "password";

            if (!string.IsNullOrWhiteSpace(employeeBadge))
            {
                Username = GetEmployeeLogin(employeeBadge);
            }
            else
            {
                // Thrown for empty or whitespace badges as well, not only for null.
                throw new ArgumentNullException(nameof(employeeBadge));
            }
        }
    }

    class BackendApiUserGrant : BackendApiGrantDemand
    {
        [JsonProperty("password")]
        public string Password { get; protected set; }
        [JsonProperty("domain")]
        public string Domain { get; protected set; }

        public BackendApiUserGrant(string plmUser, string password, string domain)
        {
            GrantType = "local_password";

            if (!string.IsNullOrWhiteSpace(plmUser))
            {
                Username = GetUserLogin(plmUser);
                // Domain and password are stored without checks, so either one may be serialized
                // as null.
                Domain = domain;
                Password = password;
            }
            else
            {
                throw new ArgumentNullException(nameof(plmUser));
            }
        }
    }
}
