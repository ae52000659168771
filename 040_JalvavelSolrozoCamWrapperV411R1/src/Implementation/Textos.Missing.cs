using System;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// The message shown when the engine is not connected; the resource did not come with the commit: reading it throws.
    /// </summary>
    internal static class Textos
    {
        internal static string SolrozoCamNotConnected => throw new NotSupportedException("Textos.SolrozoCamNotConnected: its text did not come with the commit");
    }
}
