namespace ValvoNia.Base.Tools.ACL
{
    /// <summary>
    /// One entry of an access control list: an account, allowed or denied some rights. A new
    /// entry allows nothing until rights are added.
    /// </summary>
    public class AccessControlEntry
    {
        public AccessControlEntry(SecurityIdentity account)
        {
            AccountSID = account;
            AceType = AceType.AccessAllowed;
            Rights = AceRights.None;
        }

        public SecurityIdentity AccountSID { get; set; }

        public AceType AceType { get; set; }

        public AceRights Rights { get; set; }
    }
}
