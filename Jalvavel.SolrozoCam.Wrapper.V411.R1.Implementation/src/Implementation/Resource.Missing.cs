using System;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// The user interface's log texts, the remote control's private field name and the 3D program's process name; the
    /// resource did not come with the commit: the log texts each their own name in words (chosen); the two names throw.
    /// </summary>
    internal static class Resource
    {
        internal static string Wrapper_V411R1_AlamCam3DRemoteControlImplemented => "The 3D remote control is implemented (process {0})";
        internal static string Wrapper_V411R1_Cutlist3Dotnet => throw new NotSupportedException("Resource.Wrapper_V411R1_Cutlist3Dotnet: its text did not come with the commit");
        // the error's message follows
        internal static string Wrapper_V411R1_ErrorLoggingInOnProcess => "Error while logging in on the process: ";
        // the message follows
        internal static string Wrapper_V411R1_LogEventTypeParserSenderEditCutMachineParameters => "Cut machine parameters edit: ";
        internal static string Wrapper_V411R1_SolrozoCam3DRemoteControlNotImplemented => "The 3D remote control is not implemented (process {0})";
        internal static string Wrapper_V411R1_SolrozoCamAutomaticLoginOnProcess => "Automatic login on the process";
        internal static string Wrapper_V411R1_SolrozoCamAutomaticLoginResult => "Automatic login result: {0}";
        internal static string Wrapper_V411R1_SolrozoCamRemoteControl => throw new NotSupportedException("Resource.Wrapper_V411R1_SolrozoCamRemoteControl: its text did not come with the commit");
        internal static string Wrapper_V411R1_SolrozoCamRemoteControlGetting => "Getting the remote control";
    }
}
