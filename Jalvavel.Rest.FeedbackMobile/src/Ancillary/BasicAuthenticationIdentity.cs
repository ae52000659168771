namespace Jalvavel.Rest.FeedbackMobile.Ancillary
{
    using System.Security.Principal;

    /// <summary>
    /// Identity for Basic authentication. The authentication type is always "Basic". The password
    /// is kept as plain text so later custom checks can read it.
    /// </summary>
    public class BasicAuthenticationIdentity : GenericIdentity
    {
        /// <summary>
        /// Basic Authentication Identity Constructor
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <param name="password">Password</param>
        public BasicAuthenticationIdentity(string userName, string password)
            : base(userName, "Basic")
        {
            // UserName duplicates Name from GenericIdentity. Changing it later does not change
            // Name. UserId is not set here and stays 0 until assigned.
            Password = password;
            UserName = userName;
        }

        /// <summary>
        /// Basic Authentication Password for custom authentication
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Basic Authentication UserName for custom authentication
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// User Id for custom authentication
        /// </summary>
        public int UserId { get; set; }
    }
}
