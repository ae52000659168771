// The message class the resource editors and the user change (SolrozoCamUI.6) read as SpNs.Strings; written from its callers (no part holds it).
using System;

namespace Jalvavel.SolrozoCam.Wrapper.ResourceNamespace.SettingsNamespace
{
    /// <summary>
    /// The resource and user editors' log and error texts; the resource did not come with the commit: reading one throws.
    /// </summary>
    internal static class Strings
    {
        internal static string SolrozoCamChangeUserErrorMessageFirstMessage => throw new NotSupportedException("SpNs.Strings.SolrozoCamChangeUserErrorMessageFirstMessage: its text did not come with the commit");
        internal static string SolrozoCamChangeUserErrorMessageFourthMessage => throw new NotSupportedException("SpNs.Strings.SolrozoCamChangeUserErrorMessageFourthMessage: its text did not come with the commit");
        internal static string SolrozoCamChangeUserErrorMessageSecondMessage => throw new NotSupportedException("SpNs.Strings.SolrozoCamChangeUserErrorMessageSecondMessage: its text did not come with the commit");
        internal static string SolrozoCamChangeUserErrorMessageThirdMessage => throw new NotSupportedException("SpNs.Strings.SolrozoCamChangeUserErrorMessageThirdMessage: its text did not come with the commit");
        internal static string SolrozoCamChangeUserRemoteControlCheckEditorOutputResultExecuted => throw new NotSupportedException("SpNs.Strings.SolrozoCamChangeUserRemoteControlCheckEditorOutputResultExecuted: its text did not come with the commit");
        internal static string SolrozoCamChangeUserRemoteControlIdExecuted => throw new NotSupportedException("SpNs.Strings.SolrozoCamChangeUserRemoteControlIdExecuted: its text did not come with the commit");
        internal static string SolrozoCamCheckEditorOutputResultOperationExcuted => throw new NotSupportedException("SpNs.Strings.SolrozoCamCheckEditorOutputResultOperationExcuted: its text did not come with the commit");
        internal static string SolrozoCamCuttingMachineNotFound => throw new NotSupportedException("SpNs.Strings.SolrozoCamCuttingMachineNotFound: its text did not come with the commit");
        internal static string SolrozoCamEdit3DResourceExecuted => throw new NotSupportedException("SpNs.Strings.SolrozoCamEdit3DResourceExecuted: its text did not come with the commit");
        internal static string SolrozoCamEdit3DResourceParameters => throw new NotSupportedException("SpNs.Strings.SolrozoCamEdit3DResourceParameters: its text did not come with the commit");
        internal static string SolrozoCamEdit3DResourceResultOperationExcuted => throw new NotSupportedException("SpNs.Strings.SolrozoCamEdit3DResourceResultOperationExcuted: its text did not come with the commit");
        internal static string SolrozoCamEditResourceExecuted => throw new NotSupportedException("SpNs.Strings.SolrozoCamEditResourceExecuted: its text did not come with the commit");
        internal static string SolrozoCamEditResourceParameters => throw new NotSupportedException("SpNs.Strings.SolrozoCamEditResourceParameters: its text did not come with the commit");
    }
}
