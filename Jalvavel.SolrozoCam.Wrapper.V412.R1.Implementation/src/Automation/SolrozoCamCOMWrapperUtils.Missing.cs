using System;
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;

namespace Jalvavel.SolrozoCam.Wrapper.Automation
{
    /// <summary>
    /// The engine's automation helpers that this version's user interface reads (its automation mode, its server id, the wait
    /// for a remote operation): no part holds them or shows their work, so each throws. Kept in this part, as the engine's
    /// remote-control types it takes are referenced only by the implementations.
    /// </summary>
    internal static class SolrozoCamCOMWrapperUtils
    {
        internal static bool ApplicationMode => throw new NotSupportedException("SolrozoCamCOMWrapperUtils.ApplicationMode: no part shows how the automation mode is read");

        internal static string ActcutApplicationServerID => throw new NotSupportedException("SolrozoCamCOMWrapperUtils.ActcutApplicationServerID: no part shows the server id");

        internal static bool WaitForRemoteOperationToFinish(IRemoteControlId remote, IErrorMessageList errorMessageList) => throw new NotSupportedException("SolrozoCamCOMWrapperUtils.WaitForRemoteOperationToFinish: no part shows the wait");
    }
}
