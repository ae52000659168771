using System;

namespace NormeLin.Base.ProfileEquality
{
    // The row filters that 082's PsrObjectSwitchUnit looks a profile's equivalent up with in GetProfileEqualityTableWithImperialMeasures
    // (by its metric or by its imperial name) did not come with the commit; nothing shows which of PRF_NAM1/PRF_NAM2 is which.
    public static partial class ProfileEquality_Factory
    {
        public static string GetClauseWhereString() => throw new NotSupportedException("ProfileEquality_Factory.GetClauseWhereString: its filter did not come with the commit");

        public static string GetClauseWhereStringInch() => throw new NotSupportedException("ProfileEquality_Factory.GetClauseWhereStringInch: its filter did not come with the commit");
    }
}
