using System;

namespace Jalvavel.Fnc
{
    /// <summary>
    /// The FNC constants that another version's callers (Jalvavel.Processes.Plm's MinosseTimeCalculator, 082) name through
    /// FncConst. The angle code is the profile code FncConverter gives angles (FncConstants.CP_L, whose SA and TA the callers
    /// carry onto the part); nothing shows the tube code or the text of an empty field.
    /// </summary>
    public static class FncConst
    {
        public static string ProfileCategoryAngle => FncConstants.CP_L;

        public static string ProfileCategoryTube => throw new NotSupportedException("FncConst.ProfileCategoryTube: its value did not come with the commit");

        public static string EmptyField => throw new NotSupportedException("FncConst.EmptyField: its value did not come with the commit");
    }
}
