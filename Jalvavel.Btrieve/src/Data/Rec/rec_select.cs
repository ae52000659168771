/*
 * Describes one fixed 1080-byte record with no filler for interop marshaling. Sequential layout
 * with Pack = 1 leaves no padding, so each offset is the sum of the sizes before it. It shares
 * most field names and widths with rec_selecser, yet the two layouts are not interchangeable. Here
 * typ opens the record, there is no cnc, uni follows dniv9, and ten-slot groups ope, tru and tniv
 * replace that struct's trailing strings.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_select
    {
        /// <summary>
        /// typ takes the first four bytes, so mef begins at offset 4 rather than at 0 as in
        /// rec_selecser.
        /// </summary>
        public int typ;
        /// <summary>
        /// The eight 16-character strings mef to pce fill offsets 4 to 131, and ByValTStr keeps at
        /// most 15 characters in each when writing.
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
        public int aqty;
        public int pqty;
        public double wgh;
        public double sup;
        public double pry;
        public double tps;
        public double usi;
        /// <summary>
        /// prf takes 31 bytes at offsets 180 to 210, which leaves lon and lar at odd offsets 211
        /// and 219; Pack = 1 permits this.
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
        /// The six 8-byte strings rev to revass span offsets 695 to 742 and hold at most seven
        /// characters each on the way out.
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
        /// dia, qte and dniv are ten numbered slots per group, kept as separate fields starting at
        /// offsets 759, 839 and 879, so a new slot needs a new field and shifts everything after
        /// it.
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
        /// <summary>
        /// uni is one byte at offset 919, which places ope0 at 920.
        /// </summary>
        public byte uni;
        /// <summary>
        /// ope0 to ope9 (ints, 920 to 959), tru0 to tru9 (doubles, 960 to 1039) and tniv0 to tniv9
        /// (ints, 1040 to 1079) are three more ten-slot groups, each laid out in full before the
        /// next rather than interleaved per slot; tniv9 ends the record at 1080 bytes.
        /// </summary>
        public int ope0;
        public int ope1;
        public int ope2;
        public int ope3;
        public int ope4;
        public int ope5;
        public int ope6;
        public int ope7;
        public int ope8;
        public int ope9;
        public double tru0;
        public double tru1;
        public double tru2;
        public double tru3;
        public double tru4;
        public double tru5;
        public double tru6;
        public double tru7;
        public double tru8;
        public double tru9;
        public int tniv0;
        public int tniv1;
        public int tniv2;
        public int tniv3;
        public int tniv4;
        public int tniv5;
        public int tniv6;
        public int tniv7;
        public int tniv8;
        public int tniv9;
    }
}
