using System;

namespace NormeLin.Base.Profile
{
    /// <summary>
    /// Routines that Profile_Factory calls and whose bodies no part holds.
    /// </summary>
    public static partial class Profile_Factory
    {
        /// <summary>
        /// Gives a dimension of a new profile from its template value, the unit coefficient and the
        /// dimensions parsed from the profile name (count, values).
        /// </summary>
        private static object ml(object templateValue, double coef, int count, double[] values)
        {
            throw new NotSupportedException("Profile_Factory.ml: its body did not come with the commit");
        }

        /// <summary>
        /// Another version's select query of the profiles that 053's base nesting manager gives its cutting grid's profile
        /// search column (FormNestingManager.BuildColumndgvOptimizeCutting, columns PFL_ID/LPF_CODE_CADOR/DESIGNATION_P that no query here gives).
        /// </summary>
        public static string RequeteSelect(bool value)
        {
            throw new NotImplementedException("Profile_Factory.RequeteSelect: another version's query; no piece shows it");
        }
    }
}
