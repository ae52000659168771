using System;

namespace Jalvavel.Hmi
{
    /// <summary>
    /// Names, descriptions and messages of this part's machine processes. Written here: the class did not come with
    /// the commit, nor did its texts.
    /// </summary>
    internal static class Const
    {
        public static string GetFeasibilityBinariesProcessDescription => throw new NotSupportedException("Const.GetFeasibilityBinariesProcessDescription: its value did not come with the commit");
        public static string GetFeasibilityBinariesProcessDownload => throw new NotSupportedException("Const.GetFeasibilityBinariesProcessDownload: its value did not come with the commit");
        public static string GetFeasibilityBinariesProcessName => throw new NotSupportedException("Const.GetFeasibilityBinariesProcessName: its value did not come with the commit");
        public static string GetMachineConfigExceptionOnGetBinary => throw new NotSupportedException("Const.GetMachineConfigExceptionOnGetBinary: its value did not come with the commit");
        public static string GetMachineConfigExceptionOnGetFullBinaries => throw new NotSupportedException("Const.GetMachineConfigExceptionOnGetFullBinaries: its value did not come with the commit");
        public static string GetMachineConfigExceptionParams => throw new NotSupportedException("Const.GetMachineConfigExceptionParams: its value did not come with the commit");
        public static string GetMachineConfigProcessDescription => throw new NotSupportedException("Const.GetMachineConfigProcessDescription: its value did not come with the commit");
        public static string GetMachineConfigProcessDownload => throw new NotSupportedException("Const.GetMachineConfigProcessDownload: its value did not come with the commit");
        public static string GetMachineConfigProcessName => throw new NotSupportedException("Const.GetMachineConfigProcessName: its value did not come with the commit");
    }
}
