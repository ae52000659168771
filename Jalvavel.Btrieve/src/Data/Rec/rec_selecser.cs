/*
 * Maps one fixed 1100-byte record with no filler onto fields for interop marshaling. Sequential
 * layout with Pack = 1 leaves no padding, so every offset is the sum of the sizes before it, and
 * any inserted, removed or resized field moves everything after it. Most field names and widths
 * match rec_select, but here cnc follows the 16-character keys, ord and uni follow dniv9, and typ
 * and thk close the record instead of typ opening it.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_selecser
    {
        /// <summary>
        /// The nine 16-character strings from mef to cnc fill offsets 0 to 143, and with ByValTStr
        /// each keeps at most 15 characters when written out.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fas;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string job;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string src;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cnc;
        public int aqty;
        public int pqty;
        public double wgh;
        public double sup;
        public double pry;
        public double tps;
        public double usi;
        /// <summary>
        /// prf reserves 31 bytes at offsets 192 to 222, an odd width that puts the following
        /// doubles lon and lar at offsets 223 and 231.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string prf;
        public double lon;
        public double lar;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fab;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string des;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string trt;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string mat;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string pnt;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string cmt1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string cmt2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string cmt3;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string app;
        public int datc;
        public int timc;
        public int datm;
        public int timm;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string mod;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string fic;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string fmt;
        public double ech;
        public int dqty;
        public double dx1;
        public double dx2;
        public double niv;
        public double per;
        public double gru;
        public double pop;
        public double cut1;
        public double cut2;
        public double cut3;
        public double cut4;
        public double mar;
        public double pli;
        public double chf;
        public double cin;
        /// <summary>
        /// The six 8-byte strings rev to revass span offsets 707 to 754, and each keeps at most
        /// seven characters when marshaled out.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string rev;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string revcom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string revfas;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string revjob;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string revdwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string revass;
        public double pext;
        public double pint;
        /// <summary>
        /// dia0 to dia9, qte0 to qte9 and dniv0 to dniv9 are ten numbered slots per group held as
        /// separate fields, not arrays: dia0 starts at 771, qte0 at 851 and dniv0 at 891, so a new
        /// slot needs its own field and shifts all later offsets.
        /// </summary>
        public double dia0;
        public double dia1;
        public double dia2;
        public double dia3;
        public double dia4;
        public double dia5;
        public double dia6;
        public double dia7;
        public double dia8;
        public double dia9;
        public int qte0;
        public int qte1;
        public int qte2;
        public int qte3;
        public int qte4;
        public int qte5;
        public int qte6;
        public int qte7;
        public int qte8;
        public int qte9;
        public int dniv0;
        public int dniv1;
        public int dniv2;
        public int dniv3;
        public int dniv4;
        public int dniv5;
        public int dniv6;
        public int dniv7;
        public int dniv8;
        public int dniv9;
        public int ord;
        /// <summary>
        /// uni is a single byte at offset 935, so the strings after it begin at 936 and the doubles
        /// qusi and thk land at offsets 1032 and 1092.
        /// </summary>
        public byte uni;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lcnc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lusi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cncp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cncn;
        public double qusi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usip;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmef;
        /// <summary>
        /// typ at offset 1088 and thk at 1092 close the record at exactly 1100 bytes; there is no
        /// filler to absorb a new field, so adding one lengthens the record.
        /// </summary>
        public int typ;
        public double thk;
    }
}
