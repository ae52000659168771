using System.Security.Principal;

namespace ValvoNia.Base.Tools.ACL
{
    /// <summary>
    /// An account, named by its SID text (S-1-5-20).
    /// </summary>
    public class SecurityIdentity
    {
        private SecurityIdentity(string sid)
        {
            SID = sid;
        }

        public string SID { get; }

        /// <summary>
        /// The identity of a SID text; a text that is no SID throws ArgumentException.
        /// </summary>
        public static SecurityIdentity SecurityIdentityFromString(string sid)
        {
            return new SecurityIdentity(new SecurityIdentifier(sid).Value);
        }

        public override string ToString()
        {
            return SID;
        }
    }
}
