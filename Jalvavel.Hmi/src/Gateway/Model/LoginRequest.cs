// Written here: the model did not come with the commit; it holds the members its callers use.
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Log-in to the gateway: with user name and password, or with the refresh token of the current session.
    /// </summary>
    [DataContract(Name = "LoginRequest")]
    public class LoginRequest
    {
        /// <summary>
        /// How the log-in is granted; not sent when left at zero (user name and password). The value is chosen.
        /// </summary>
        public enum GrantTypeEnum
        {
            RefreshToken = 1,
        }

        public LoginRequest(string userName = default(string), string password = default(string), string machineName = default(string), string refreshToken = default(string), GrantTypeEnum grantType = default(GrantTypeEnum))
        {
            UserName = userName;
            Password = password;
            MachineName = machineName;
            RefreshToken = refreshToken;
            GrantType = grantType;
        }

        [DataMember(Name = "UserName", EmitDefaultValue = false)]
        public string UserName { get; set; }

        [DataMember(Name = "Password", EmitDefaultValue = false)]
        public string Password { get; set; }

        [DataMember(Name = "MachineName", EmitDefaultValue = false)]
        public string MachineName { get; set; }

        [DataMember(Name = "RefreshToken", EmitDefaultValue = false)]
        public string RefreshToken { get; set; }

        [DataMember(Name = "GrantType", EmitDefaultValue = false)]
        public GrantTypeEnum GrantType { get; set; }
    }
}
