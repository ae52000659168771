// The 4.0.1 user interface's name table SolrozoCamConstants2V401R1, which no part holds; written from its callers in SolrozoCamUI.cs.
namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    /// <summary>
    /// The start parameters, remote action names, the workshop document viewer's process name and the log/message texts the
    /// user interface reads. The start section, units and viewer process are the 4.0.2 user interface's (135) values at the
    /// same place; the action names are chosen (each its own name); message texts are empty.
    /// </summary>
    internal static class SolrozoCamConstants2V401R1
    {
        // The section of the engine's start parameters (135: "CommandLine").
        internal const string ACTCUT_IMPORT_PATH = "CommandLine";

        // The import unit values (135: "INCH", "MM").
        internal const string ACTCUT_INCH = "INCH";

        internal const string ACTCUT_MILLIMETERS = "MM";

        internal static class GlobalMessages
        {
            internal const string ACTION_ACTCUT_CANCELED = "";
            internal const string ACTION_ACTCUT_FAILED = "";
            internal const string ACTION_ACTCUT_SUCCESSFUL = "";
            internal const string CANNOT_SEND_TO_DOC_VIEWER = "";
            internal const string CANNOT_SEND_TO_DOC_VIEWER_FROM_COM_API = "";
            internal const string CANNOT_SEND_TO_NESTER_FROM_COM_API = "";
            internal const string CANNOT_SEND_TO_PATH_FINDER = "";
            internal const string CAN_CREATE_NEW_NESTING_REASON_UNKNOWN = "";
            internal const string CAN_NOT_EDIT_DOC_PART_FROM_COM_API = "";
            internal const string CAN_NOT_EDIT_MACHINE_FROM_COM_API = "";
            internal const string CAN_NOT_EDIT_OFFCUT_FROM_COM_API = "";
            internal const string CONTINUE_PROCESSING = "";
            internal const string INITIALIZE_REMOTE_CONTROL = "";
            internal const string IN_OUT = "";
            internal const string LONG_INITIALIZE_REMOTE_CONTROL = "";
            internal const string PROCESS_COMPLETE_FOR_REMOTE_ID = "";
            internal const string REMOTE_CONTROL_ABORTED = "";
            internal const string REMOTE_CONTROL_NOT_INITIALIZE = "";
            internal const string TRY_FIND_ACTCUT_ID = "";
        }

        // The names the remote answers are logged under (chosen).
        internal static class RemoteActions
        {
            internal const string AUTO_LOGIN = "AUTO_LOGIN";
            internal const string CREATE_NESTING = "CREATE_NESTING";
            internal const string EDIT_MACHINABLE_PART = "EDIT_MACHINABLE_PART";
            internal const string EDIT_OFFCUT = "EDIT_OFFCUT";
            internal const string EDIT_RESOURCE = "EDIT_RESOURCE";
            internal const string EDIT_RESOURCE_PARAMETER = "EDIT_RESOURCE_PARAMETER";
            internal const string EDIT_SEQUENCED_NESTING = "EDIT_SEQUENCED_NESTING";
            internal const string EDIT_TOOLING_NESTING = "EDIT_TOOLING_NESTING";
            internal const string SEQUENCE_NESTING = "SEQUENCE_NESTING";
        }

        internal static class WindowsProcess
        {
            // The workshop document viewer's process (135: "DocViewer").
            internal const string WORKSHOP_DOC_VIEWER = "DocViewer";
        }
    }
}
