/*
 * Describes one fixed 160-byte record for interop marshaling: three 16-character strings, the ints
 * date and qte at offsets 48 and 52, the double tps at 56, and 96 filler bytes.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_suivicyc
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        public int date;
        public int qte;
        public double tps;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
        public string filler;
    }
}
