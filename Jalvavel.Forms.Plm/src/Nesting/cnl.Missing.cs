// Jalvavel.Utils.Database.cnl: another version's kinds of foreign key (no action, cascade) that the base nesting manager's
// stock save (FormNestingManager.BeforeClose) hands to SP_Database.AddDependency; in no part, written from that caller. The one form
// of AddDependency that takes column arrays takes a string there (chosen type); no piece shows the values, so reading throws.
using System;

namespace Jalvavel.Utils.Database
{
    internal static class cnl
    {
        internal static string _NoActionFk => throw new NotSupportedException("value in no part");

        internal static string _CascadeFk => throw new NotSupportedException("value in no part");
    }
}
