using Jalvavel.Solrozo.Base.Remoting;

namespace Main_Win32.Properties
{
    /// <summary>
    /// The texts Program reads (start-up steps written to the event log, process names, the debug switch); the resource
    /// that holds them did not come with the commit. The remoting name of the Solrozo control is the one its clients
    /// look it up by (SolrozoControl.Name); every other text is its own name (chosen), so that the host starts and its
    /// event log entries say which step they are.
    /// </summary>
    internal static class Resources
    {
        internal static string SOLROZO => SolrozoControl.Name;

        internal static string EventLog_Name => "EventLog_Name";
        internal static string Log_Header => "Log_Header";
        internal static string DebugUtil_Start => "DebugUtil_Start";
        internal static string Args_Read => "Args_Read";
        internal static string Guid_Detect => "Guid_Detect";
        internal static string Guid_Using => "Guid_Using";
        internal static string Guid_Debug => "Guid_Debug";
        internal static string Guid_NotSpecifed => "Guid_NotSpecifed";
        internal static string Setting_Create => "Setting_Create";
        internal static string ServiceContext_Create => "ServiceContext_Create";
        internal static string DecoratorContext_Create => "DecoratorContext_Create";
        internal static string RemotingServer_Load => "RemotingServer_Load";
        internal static string RemotingServer_AddRemotingDescription => "RemotingServer_AddRemotingDescription";
        internal static string RemotingServer_Loaded => "RemotingServer_Loaded";
        internal static string RemotingServer_AddInterfaceAgency => "RemotingServer_AddInterfaceAgency";
        internal static string PalletizingRemote_Init => "PalletizingRemote_Init";
        internal static string BtrieveRemote_Init => "BtrieveRemote_Init";
        internal static string App_Run => "App_Run";
        internal static string Log_ImportExportDllAsked => "Log_ImportExportDllAsked";
        internal static string Log_DynamicVFicheDllAsked => "Log_DynamicVFicheDllAsked";
        internal static string Log_DynamicCncDllAsked => "Log_DynamicCncDllAsked";
        internal static string DebugProgram_Unknown => "DebugProgram_Unknown";
        internal static string ProcessProgram_Detecct => "ProcessProgram_Detecct";
        internal static string ProcessName_Debug_Program_Exe => "ProcessName_Debug_Program_Exe";
        internal static string ProcessName_ACTCUT_Win32_Exe => "ProcessName_ACTCUT_Win32_Exe";
        internal static string ProcessName_SOLROZO_Exe => "ProcessName_SOLROZO_Exe";
        internal static string ProcessName_SOLROZO_TUBE_Exe => "ProcessName_SOLROZO_TUBE_Exe";
        internal static string ArgDebug => "ArgDebug";
    }
}
