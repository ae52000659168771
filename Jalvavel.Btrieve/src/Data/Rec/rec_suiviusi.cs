/*
 * Describes one fixed 224-byte record for interop marshaling. Its first seven strings match
 * rec_suivip, but an eighth string, usi, at offset 112 moves the ints qrp to tim to 128 through
 * 147. The double qusi follows at 148, typ at 156, and 64 filler bytes end the record.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_suiviusi
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fas;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string job;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        public int qrp;
        public int qrs;
        public int qty;
        public int dat;
        public int tim;
        public double qusi;
        public int typ;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string filler;
    }
}
