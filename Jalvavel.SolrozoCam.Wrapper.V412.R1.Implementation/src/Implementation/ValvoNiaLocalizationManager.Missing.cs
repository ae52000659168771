using Actcut.ActcutRemoteControl;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// The user interface's localized messages: no part holds the class and its texts did not come with the commit: each its
    /// own name in words (chosen).
    /// </summary>
    internal static class ValvoNiaLocalizationManager
    {
        internal static string Msg_ActcutStartTransferResult(IRemoteControlId nestingId) => "Transfer to the nesting application started: request " + nestingId;
    }
}
