/*
 * Lays out one fixed 148-byte record for interop marshaling. It repeats the five leading strings
 * of rec_suivifab, but the int typ at offset 80 pushes ptot to 84, so the two layouts diverge from
 * there; three double-then-int pairs and 28 filler bytes follow.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_suivifab2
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
        public int typ;
        public double ptot;
        public int qtot;
        public double penv;
        public int qenv;
        public double prea;
        public int qrea;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 28)]
        public string filler;
    }
}
