// Stand-in for SentinelRMSCore (Sentinel RMS client library wrapper): license information (count only).
using System.Runtime.InteropServices;

namespace SentinelRMSCore.Structs
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct VLSlicenseInfo
    {
        public long num_licenses;
    }
}
