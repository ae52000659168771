// The message class the remote control's answer trace (SolrozoCamUI.5) reads; written from its callers (no part holds it).
using System;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// The user interface's answer-trace texts; the resource did not come with the commit: reading one throws.
    /// </summary>
    internal static class Resources
    {
        internal static string ERRORMESSAGE => throw new NotSupportedException("Resources.ERRORMESSAGE: its text did not come with the commit");
        internal static string ERRORMESSAGE_CANCEL => throw new NotSupportedException("Resources.ERRORMESSAGE_CANCEL: its text did not come with the commit");
        internal static string ERRORMESSAGE_FAIL => throw new NotSupportedException("Resources.ERRORMESSAGE_FAIL: its text did not come with the commit");
        internal static string ERRORMESSAGE_UNKNOWNERRR => throw new NotSupportedException("Resources.ERRORMESSAGE_UNKNOWNERRR: its text did not come with the commit");
        internal static string IDS_COMPLETE_MESSAGE => throw new NotSupportedException("Resources.IDS_COMPLETE_MESSAGE: its text did not come with the commit");
        internal static string WRITE_TRACE_CANCEL_MESSAGE1 => throw new NotSupportedException("Resources.WRITE_TRACE_CANCEL_MESSAGE1: its text did not come with the commit");
        internal static string WRITE_TRACE_FAIL_MESSAGE1 => throw new NotSupportedException("Resources.WRITE_TRACE_FAIL_MESSAGE1: its text did not come with the commit");
    }
}
