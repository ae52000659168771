using System.Collections.Generic;

namespace ValvoNia.Base.Tools.ACL
{
    /// <summary>
    /// The entries of a discretionary access control list, in order.
    /// </summary>
    public class AccessControlList : List<AccessControlEntry>
    {
    }
}
