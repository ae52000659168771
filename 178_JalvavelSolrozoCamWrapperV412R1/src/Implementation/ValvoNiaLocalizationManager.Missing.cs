using System;
using Actcut.ActcutRemoteControl;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// The user interface's localized messages: no part holds the class and its texts did not come with the commit, so
    /// reading one throws.
    /// </summary>
    internal static class ValvoNiaLocalizationManager
    {
        internal static string Msg_ActcutStartTransferResult(IRemoteControlId nestingId) => throw new NotSupportedException("ValvoNiaLocalizationManager.Msg_ActcutStartTransferResult: its text did not come with the commit");
    }
}
