using System;

namespace NormeLin.Base.ProfileEquality
{
    // The columns of GetProfileEqualityTableWithImperialMeasures that hold a profile's metric and imperial names, which 082's
    // PsrObjectSwitchUnit reads; the class did not come with the commit and nothing shows which of PRF_NAM1/PRF_NAM2 is which.
    public static class ProfileEquality_Necessary
    {
        public static string fldProfileMetricString => throw new NotSupportedException("ProfileEquality_Necessary.fldProfileMetricString: its column did not come with the commit");

        public static string fldProfileImperialString => throw new NotSupportedException("ProfileEquality_Necessary.fldProfileImperialString: its column did not come with the commit");
    }
}
