/*
 * Lays out one fixed 280-byte record for interop marshaling. Seven 16-character strings fill
 * offsets 0 to 111, the four ints rdat, rtim, dat and tim fill 112 to 127, and 152 filler bytes
 * follow; Pack = 1 keeps these offsets free of padding.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_suivi
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fas;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string job;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        public int rdat;
        public int rtim;
        public int dat;
        public int tim;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 152)]
        public string filler;
    }
}
