using Newtonsoft.Json;
using System;

namespace Jalvavel.Processes.Base.BackendService {

    /// <summary>
    /// Authentifizierung, die beim Login und zugriffsbezogen übergeben werden können.
    /// </summary>
    internal abstract class BackendServiceGrantDemand {

        /// <summary>
        /// Identifikation des Api-Benutzers.
        /// </summary>
        [JsonProperty("UserName")]
        public string UserName { get; protected set; }
    }

    /// <summary>
    /// Authentifizierungs-Daten, die beim Login übergeben werden können.
    /// </summary>
    internal class LoginAsUserRequest : BackendServiceGrantDemand {

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginAsUserRequest"/> class.
        /// </summary>
        /// <param name="plmUser">The PLM user.</param>
        /// <param name="password">The password.</param>
        /// <exception cref="System.ArgumentNullException">Jalvavel.Processes.BackendService.LoginAsUserRequest</exception>
        public LoginAsUserRequest(string plmUser, string password)
        {
            // UserName must be non-blank; the password may be null or empty and is stored
            // unchanged.
            if (!string.IsNullOrWhiteSpace(plmUser))
            {
                this.UserName = plmUser;
                this.UserPassword = password;
            }
            else
                throw new ArgumentNullException("Login");
        }

        /// <summary>
        /// Das optionale Passwort, um sich erfolgreich am Api anzumelden.
        /// </summary>
        [JsonProperty("UserPassword")]
        public string UserPassword { get; protected set; }
    }
}
