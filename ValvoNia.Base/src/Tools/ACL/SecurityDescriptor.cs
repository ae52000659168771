using System.Security.AccessControl;
using System.Security.Principal;

namespace ValvoNia.Base.Tools.ACL
{
    /// <summary>
    /// The access rights of an HTTP namespace reservation, read from and written to its SDDL text
    /// ("D:(A;;GX;;;S-1-5-20)").
    /// </summary>
    public class SecurityDescriptor
    {
        /// <summary>
        /// The discretionary list; null when the descriptor has none.
        /// </summary>
        public AccessControlList DACL { get; set; }

        public static SecurityDescriptor SecurityDescriptorFromString(string sddl)
        {
            var raw = new RawSecurityDescriptor(sddl);
            var descriptor = new SecurityDescriptor();
            if (raw.DiscretionaryAcl != null)
            {
                descriptor.DACL = new AccessControlList();
                foreach (GenericAce ace in raw.DiscretionaryAcl)
                {
                    if (ace is CommonAce common && (common.AceQualifier == AceQualifier.AccessAllowed || common.AceQualifier == AceQualifier.AccessDenied))
                    {
                        descriptor.DACL.Add(new AccessControlEntry(SecurityIdentity.SecurityIdentityFromString(common.SecurityIdentifier.Value))
                        {
                            AceType = common.AceQualifier == AceQualifier.AccessAllowed ? AceType.AccessAllowed : AceType.AccessDenied,
                            Rights = (AceRights)common.AccessMask
                        });
                    }
                }
            }
            return descriptor;
        }

        /// <summary>
        /// The SDDL text of the descriptor; denied entries come first, as Windows wants them.
        /// </summary>
        public override string ToString()
        {
            RawAcl dacl = null;
            if (DACL != null)
            {
                dacl = new RawAcl(GenericAcl.AclRevision, DACL.Count);
                int index = 0;
                foreach (AceType type in new[] { AceType.AccessDenied, AceType.AccessAllowed })
                {
                    foreach (AccessControlEntry entry in DACL)
                    {
                        if (entry.AceType != type) continue;
                        dacl.InsertAce(index++, new CommonAce(AceFlags.None,
                            type == AceType.AccessAllowed ? AceQualifier.AccessAllowed : AceQualifier.AccessDenied,
                            (int)entry.Rights, new SecurityIdentifier(entry.AccountSID.SID), false, null));
                    }
                }
            }
            var raw = new RawSecurityDescriptor(dacl != null ? ControlFlags.DiscretionaryAclPresent : ControlFlags.None, null, null, null, dacl);
            return raw.GetSddlForm(AccessControlSections.Access);
        }
    }
}
