// The message class the remote control's answer trace (SolrozoCamUI.RemoteControl_NestingCompleted) reads; written from its callers (no part holds it).
using System;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// The user interface's answer-trace texts; the resource did not come with the commit: each its own name in words
    /// (chosen), {0} the request's id, {1} its action.
    /// </summary>
    internal static class Resources
    {
        internal static string ERRORMESSAGE => "Request {0} ({1}) failed";
        internal static string ERRORMESSAGE_CANCEL => "Request {0} ({1}) was canceled";
        internal static string ERRORMESSAGE_FAIL => "Request {0} ({1}) failed";
        internal static string ERRORMESSAGE_UNKNOWNERRR => "Request {0} ({1}): unknown error";
        internal static string IDS_COMPLETE_MESSAGE => "Complete";
        internal static string WRITE_TRACE_CANCEL_MESSAGE1 => "Request {0} ({1}) was canceled";
        internal static string WRITE_TRACE_FAIL_MESSAGE1 => "Request {0} ({1}) failed";
    }
}
