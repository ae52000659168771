/*
 * Maps one fixed 117-byte record (76 bytes of fields plus 41 of filler) for interop marshaling,
 * packed with no padding so the double pds sits at offset 52.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_previsionexp
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        public int dat;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string tra;
        public double pds;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cmt;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
        public string filler;
    }
}
