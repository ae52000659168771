// The message class the resource editors and the user change (SolrozoCamUI.EditCuttingMachineResource) read as SpNs.Strings; written from its callers (no part holds it).
using System;

namespace Jalvavel.SolrozoCam.Wrapper.ResourceNamespace.SettingsNamespace
{
    /// <summary>
    /// The resource and user editors' log and error texts; the resource did not come with the commit: each its own name in
    /// words (chosen), with the placeholders its callers format.
    /// </summary>
    internal static class Strings
    {
        // SolrozoCamChangeUserErrorMessageSecondMessage follows on a new line
        internal static string SolrozoCamChangeUserErrorMessageFirstMessage => "The user change got no answer within {0} seconds.";
        internal static string SolrozoCamChangeUserErrorMessageFourthMessage => "The user is not changed.";
        internal static string SolrozoCamChangeUserErrorMessageSecondMessage => "The user is not changed.";
        // SolrozoCamChangeUserErrorMessageFourthMessage follows on a new line
        internal static string SolrozoCamChangeUserErrorMessageThirdMessage => "The user change failed.";
        internal static string SolrozoCamChangeUserRemoteControlCheckEditorOutputResultExecuted => "User change: editor output checked, result {0}";
        internal static string SolrozoCamChangeUserRemoteControlIdExecuted => "User change: request {0} executed";
        internal static string SolrozoCamCheckEditorOutputResultOperationExcuted => "Editor output checked, result {0}";
        internal static string SolrozoCamCuttingMachineNotFound => "Cutting machine {0} not found ({1})";
        internal static string SolrozoCamEdit3DResourceExecuted => "3D resource edit: request {0} executed";
        internal static string SolrozoCamEdit3DResourceParameters => "3D resource parameters";
        internal static string SolrozoCamEdit3DResourceResultOperationExcuted => "3D resource edit: result {0}";
        internal static string SolrozoCamEditResourceExecuted => "Resource edit: request {0} executed";
        internal static string SolrozoCamEditResourceParameters => "Resource parameters";
    }
}
