using System;

namespace ValvoNia.Base.Tools.ACL
{
    /// <summary>
    /// The generic rights of an access control entry (the access mask bits); GenericExecute on an
    /// HTTP namespace lets the account listen on it.
    /// </summary>
    [Flags]
    public enum AceRights
    {
        None = 0,
        GenericAll = 0x10000000,
        GenericExecute = 0x20000000,
        GenericWrite = 0x40000000,
        GenericRead = unchecked((int)0x80000000)
    }
}
