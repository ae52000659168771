using System;

namespace QuavoRio.V2025.Model
{
    /// <summary>
    /// The hidden-string table that TModelObjectSelector reads its two namespace names from. No part holds this
    /// table and its strings are not in the commit, so each lookup fails here (TModelObjectSelector's own catch
    /// then leaves the type filter empty).
    /// </summary>
    internal static class StringTable
    {
        internal static string TargetNamespace() { throw new NotSupportedException("StringTable.TargetNamespace: the hidden string is not in the commit."); }

        internal static string WrapperNamespace() { throw new NotSupportedException("StringTable.WrapperNamespace: the hidden string is not in the commit."); }
    }
}
