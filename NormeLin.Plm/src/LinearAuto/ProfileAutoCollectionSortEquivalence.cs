using System;
using System.Collections.Generic;

namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// The order ProfileAutoCollection sorts its profiles in when profile equivalence is on. Its body did not come with the commit
    /// and nothing in the tree shows it: Compare throws NotSupportedException when reached.
    /// </summary>
    public class ProfileAutoCollectionSortEquivalence : IComparer<ProfileAuto>
    {
        public int Compare(ProfileAuto x, ProfileAuto y)
        {
            throw new NotSupportedException("ProfileAutoCollectionSortEquivalence.Compare: its body did not come with the commit");
        }
    }
}
