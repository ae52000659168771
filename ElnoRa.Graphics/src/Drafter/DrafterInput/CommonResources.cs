using System;

namespace Jalvavel.Resources
{
    /// <summary>
    /// Shared texts that DrafterInputManager reads (its title); no part holds this class and its texts did not come with
    /// the commit.
    /// </summary>
    internal static class CommonResources
    {
        internal static string Drafter => throw new NotSupportedException("CommonResources.Drafter: its body did not come with the commit");
    }
}
