using System;

namespace NormeLin.Plm.Analysis.ProjectFilter
{
    // The signed-in user's information of another version that ProjectFilter_Factory reads; nothing in the tree shows it.
    internal static partial class UserInformations
    {
        public static Info UserInformation => throw new NotSupportedException("UserInformations.UserInformation: its body did not come with the commit");

        internal sealed class Info
        {
            public bool IsProjectManager => throw new NotSupportedException("UserInformations.IsProjectManager: its body did not come with the commit");
        }
    }
}
