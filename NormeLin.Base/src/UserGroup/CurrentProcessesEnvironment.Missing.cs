using System;

namespace NormeLin.Base.UserGroup
{
    /// <summary>
    /// Written here: no part held it. The process environment whose user group the support login is
    /// limited to; what it holds did not come with the commit, so reading it throws.
    /// </summary>
    internal sealed class CurrentProcessesEnvironment
    {
        public static CurrentProcessesEnvironment Current => throw new NotSupportedException("CurrentProcessesEnvironment.Current: its body did not come with the commit");

        public int UGR_ID => throw new NotSupportedException("CurrentProcessesEnvironment.UGR_ID: its body did not come with the commit");
    }
}
