using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Column names of the catalogue profile tables (dbo.PRF_...) that Part_Row reads from Profile_Factory's find readers.
    /// The names did not come with the commit and nothing in the tree spells them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class Profile_Angle_Row
    {
        public static string C_PRF_ID
        {
            get { throw new NotSupportedException("Profile_Angle_Row.C_PRF_ID: its body did not come with the commit"); }
        }

        public static string C_NAM
        {
            get { throw new NotSupportedException("Profile_Angle_Row.C_NAM: its body did not come with the commit"); }
        }

        public static string C_UNI
        {
            get { throw new NotSupportedException("Profile_Angle_Row.C_UNI: its body did not come with the commit"); }
        }
    }
}
