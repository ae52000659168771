using System;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Core
{
    /// <summary>
    /// Written (no part holds it): the engine names the user interface reads — a nesting's document code and driver file
    /// fields, the jobs it asks the engine to run on a nesting, the nesting viewer's process name. Their values did not come
    /// with the commit: reading a name throws.
    /// </summary>
    internal static class SolrozoCamConstants
    {
        internal static string NESTING_DOCUMENT_CODE => throw new NotSupportedException("SolrozoCamConstants.NESTING_DOCUMENT_CODE: its value did not come with the commit");
        internal static string DRIVER_FILE_PATH => throw new NotSupportedException("SolrozoCamConstants.DRIVER_FILE_PATH: its value did not come with the commit");

        /// <summary>The jobs the engine runs on a nesting when asked (SolrozoCamHelper.RequestAsJob).</summary>
        internal enum ENForSolrozoCam
        {
            GenerateSequencing,
            EditNesting,
            SendToDocviewer
        }

        internal static class DiagnosticProcessName
        {
            internal static string NestingViewer => throw new NotSupportedException("SolrozoCamConstants.DiagnosticProcessName.NestingViewer: its value did not come with the commit");
        }
    }
}
