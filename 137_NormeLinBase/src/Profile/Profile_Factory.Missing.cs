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
    }
}
