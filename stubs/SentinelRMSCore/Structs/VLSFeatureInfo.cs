// Stand-in for SentinelRMSCore (Sentinel RMS client library wrapper): feature information (counts only).
using System.Runtime.InteropServices;

namespace SentinelRMSCore.Structs
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct VLSFeatureInfo
    {
        public long num_licenses;
        public long soft_num_licenses;
    }
}
