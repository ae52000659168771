using System;

namespace NormeLin.Base.BackupToSteel
{
    // A member of another version that BackupToSteelProcess (156) names; nothing in the tree gives its value.
    public static partial class BackupToSteel_Factory
    {
        // The column of the plate nestings' table that holds their project id.
        public static string prIDNestCol => throw new NotSupportedException("BackupToSteel_Factory.prIDNestCol: its value did not come with the commit");
    }
}
