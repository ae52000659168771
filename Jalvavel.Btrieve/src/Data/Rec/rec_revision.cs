/*
 * Describes a fixed 124-byte record for interop marshaling; Pack = 1 removes padding, so offsets
 * run straight through, with pds at 84, srf at 92 and 24 filler bytes ending the record.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_revision
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        public int cod;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cle;
        public int dat;
        public int tim;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string num;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string cmt;
        public double pds;
        public double srf;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
        public string filler;
    }
}
