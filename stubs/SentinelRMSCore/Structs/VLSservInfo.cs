// Stand-in for SentinelRMSCore (Sentinel RMS client library wrapper): the license server information
// that VLSgetServInfo fills in.
using System.Runtime.InteropServices;

namespace SentinelRMSCore.Structs
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct VLSservInfo
    {
        public int structSz;
        public int major_no;
        public int minor_no;
        public int revision_no;
        public int build_no;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string locale;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string vendor_info;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string platform;
        public VLSmachineID machine_id;
    }
}
