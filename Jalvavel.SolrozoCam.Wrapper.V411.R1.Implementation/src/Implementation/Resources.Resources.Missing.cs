using System;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation.Resources
{
    /// <summary>
    /// The nesting edit's error and log texts; the resource did not come with the commit: each its own name in words
    /// (chosen).
    /// </summary>
    internal static class Resources
    {
        internal static string Editing_Nesting => "Editing the nesting (request {0})";
        // SolrozoCamError_InitSolidIdentifier_2 follows on a new line
        internal static string SolrozoCamError_InitSolidIdentifier => "The solid identifier could not be initialized.";
        internal static string SolrozoCamError_InitSolidIdentifier_2 => "Check the SolrozoCam installation.";
        // SolrozoCamError_TimeOut_2 follows on a new line
        internal static string SolrozoCamError_TimeOut => "SolrozoCam did not answer within {0} seconds.";
        internal static string SolrozoCamError_TimeOut_2 => "Try again later.";
    }
}
