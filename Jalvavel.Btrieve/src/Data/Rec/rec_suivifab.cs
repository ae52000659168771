/*
 * Maps one fixed 216-byte record for interop marshaling, packed without padding. Five 16-character
 * strings fill offsets 0 to 79. Nine double-then-int pairs of 12 bytes each follow, from ptot/qtot
 * at 80 to pexp/qexp at 176, then 28 filler bytes.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_suivifab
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
        public double ptot;
        public int qtot;
        public double penv;
        public int qenv;
        public double prea;
        public int qrea;
        public double penvusi;
        public int qenvusi;
        public double penvass;
        public int qenvass;
        public double penvexp;
        public int qenvexp;
        public double pusi;
        public int qusi;
        public double pass;
        public int qass;
        public double pexp;
        public int qexp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 28)]
        public string filler;
    }
}
