using System;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation.Resources
{
    /// <summary>
    /// The nesting edit's error and log texts; the resource did not come with the commit: reading one throws.
    /// </summary>
    internal static class Resources
    {
        internal static string Editing_Nesting => throw new NotSupportedException("Resources.Resources.Editing_Nesting: its text did not come with the commit");
        internal static string SolrozoCamError_InitSolidIdentifier => throw new NotSupportedException("Resources.Resources.SolrozoCamError_InitSolidIdentifier: its text did not come with the commit");
        internal static string SolrozoCamError_InitSolidIdentifier_2 => throw new NotSupportedException("Resources.Resources.SolrozoCamError_InitSolidIdentifier_2: its text did not come with the commit");
        internal static string SolrozoCamError_TimeOut => throw new NotSupportedException("Resources.Resources.SolrozoCamError_TimeOut: its text did not come with the commit");
        internal static string SolrozoCamError_TimeOut_2 => throw new NotSupportedException("Resources.Resources.SolrozoCamError_TimeOut_2: its text did not come with the commit");
    }
}
