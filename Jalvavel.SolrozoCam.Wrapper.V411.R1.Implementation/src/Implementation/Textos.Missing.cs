using System;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// The message shown when the engine is not connected; the resource did not come with the commit: its name in words
    /// (chosen).
    /// </summary>
    internal static class Textos
    {
        internal static string SolrozoCamNotConnected => "SolrozoCam is not connected";
    }
}
