using System;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation.Base.Resources
{
    /// <summary>
    /// The user check's message class, in no part: its texts did not come with the commit, so each read throws.
    /// </summary>
    internal class CommonResources
    {
        internal static CommonResources Instance { get; } = new CommonResources();

        internal string UnableToFindUser => throw new NotSupportedException("CommonResources.UnableToFindUser: its text did not come with the commit");
    }
}
