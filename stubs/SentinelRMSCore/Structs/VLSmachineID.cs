// Stand-in for SentinelRMSCore (Sentinel RMS client library wrapper): the machine part of VLSservInfo.
using System.Runtime.InteropServices;

namespace SentinelRMSCore.Structs
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct VLSmachineID
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string host_name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string ip_addr;
    }
}
