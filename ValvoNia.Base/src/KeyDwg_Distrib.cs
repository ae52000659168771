using System;

namespace ValvoNia.Base
{
    /// <summary>
    /// Names of the drawing distribution table; NormeLin.Plm's KeyDwg_Guid_Rev_Factory passes its
    /// Tablename as the id name of an empty load. Its spelling did not come with the commit and
    /// nothing in the tree gives it: it throws NotSupportedException when reached.
    /// </summary>
    public static class KeyDwg_Distrib
    {
        public static string Tablename
        {
            get { throw new NotSupportedException("KeyDwg_Distrib.Tablename: its body did not come with the commit"); }
        }
    }
}
