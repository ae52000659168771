/*
 * Maps one fixed 444-byte record for interop marshaling, packed with no padding so offsets run
 * straight on. Seven 16-character strings fill 0 to 111, five ints fill 112 to 131 and the doubles
 * pre and rea fill 132 to 147. After them come five 32-character strings, anl, five doubles, two
 * ints and 72 filler bytes.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_suivip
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
        public int qrp;
        public int qrs;
        public int qty;
        public int dat;
        public int tim;
        public double pre;
        public double rea;
        /// <summary>
        /// fab and prf are 32 bytes here, wider than the 16 and 31 bytes given them in rec_selecser
        /// and rec_select, so a value that fits here may not fit there.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string fab;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string prf;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string des;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string mat;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string trt;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string anl;
        public double len;
        public double wdt;
        public double thk;
        public double wgh;
        public double sup;
        public int exp;
        public int typ;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 72)]
        public string filler;
    }
}
