using System;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// The user interface's log texts, the remote control's private field name and the 3D program's process name; the
    /// resource did not come with the commit: reading one throws.
    /// </summary>
    internal static class Resource
    {
        internal static string Wrapper_V411R1_AlamCam3DRemoteControlImplemented => throw new NotSupportedException("Resource.Wrapper_V411R1_AlamCam3DRemoteControlImplemented: its text did not come with the commit");
        internal static string Wrapper_V411R1_Cutlist3Dotnet => throw new NotSupportedException("Resource.Wrapper_V411R1_Cutlist3Dotnet: its text did not come with the commit");
        internal static string Wrapper_V411R1_ErrorLoggingInOnProcess => throw new NotSupportedException("Resource.Wrapper_V411R1_ErrorLoggingInOnProcess: its text did not come with the commit");
        internal static string Wrapper_V411R1_LogEventTypeParserSenderEditCutMachineParameters => throw new NotSupportedException("Resource.Wrapper_V411R1_LogEventTypeParserSenderEditCutMachineParameters: its text did not come with the commit");
        internal static string Wrapper_V411R1_SolrozoCam3DRemoteControlNotImplemented => throw new NotSupportedException("Resource.Wrapper_V411R1_SolrozoCam3DRemoteControlNotImplemented: its text did not come with the commit");
        internal static string Wrapper_V411R1_SolrozoCamAutomaticLoginOnProcess => throw new NotSupportedException("Resource.Wrapper_V411R1_SolrozoCamAutomaticLoginOnProcess: its text did not come with the commit");
        internal static string Wrapper_V411R1_SolrozoCamAutomaticLoginResult => throw new NotSupportedException("Resource.Wrapper_V411R1_SolrozoCamAutomaticLoginResult: its text did not come with the commit");
        internal static string Wrapper_V411R1_SolrozoCamRemoteControl => throw new NotSupportedException("Resource.Wrapper_V411R1_SolrozoCamRemoteControl: its text did not come with the commit");
        internal static string Wrapper_V411R1_SolrozoCamRemoteControlGetting => throw new NotSupportedException("Resource.Wrapper_V411R1_SolrozoCamRemoteControlGetting: its text did not come with the commit");
    }
}
