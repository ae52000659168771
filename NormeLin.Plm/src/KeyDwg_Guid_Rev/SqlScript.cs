using System;

namespace NormeLin.Plm.KeyDwg_Guid_Rev
{
    /// <summary>
    /// Names of the stored procedures KeyDwg_Guid_Rev_Factory loads drawing guid revisions with
    /// (all rows; by id). The names did not come with the commit and nothing in the tree spells
    /// them: each one throws NotSupportedException when reached.
    /// </summary>
    internal static class SqlScript
    {
        public static string KeyDwg_Guid_Rev_SelectAll
        {
            get { throw new NotSupportedException("SqlScript.KeyDwg_Guid_Rev_SelectAll: its body did not come with the commit"); }
        }

        public static string KeyDwg_Guid_Rev_Get
        {
            get { throw new NotSupportedException("SqlScript.KeyDwg_Guid_Rev_Get: its body did not come with the commit"); }
        }
    }
}
