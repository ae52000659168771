/*
 * Declares the byte layouts of whole records, which the interop marshaller flattens into
 * contiguous buffers and rebuilds from them. Strings are inline ANSI buffers of their SizeConst
 * width. Because Pack = 1 forbids padding, numbers sit at whatever offset the preceding fields
 * leave. gam_cycle, grp_prf and grp_dorrevik are embedded inline in rec_gamme, rec_grpanl and
 * rec_grpfab, and rec_langue is embedded in rec_trad. Many records end in a filler string that
 * counts toward the total size, so inserting or widening a field moves every later offset and,
 * unless the filler shrinks by as much, changes the size.
 */
using System;
using System.Runtime.InteropServices;
namespace Jalvavel.Btrieve.Base.Rec
{
    /// <summary>
    /// 16 + 8 + 8 = 32 bytes; the six copies inside rec_gamme take 192 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct gam_cycle
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cnc;
        public double bat;
        public double tran;
    }

    /// <summary>
    /// 1 + 19 + 8 × 8 = 84 bytes; the double h0 starts at offset 20, off an 8-byte boundary, which
    /// only Pack = 1 allows.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct grp_prf
    {
        public byte cat;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
        public string pre;
        public double h0;
        public double h1;
        public double b0;
        public double b1;
        public double a0;
        public double a1;
        public double e0;
        public double e1;
    }

    /// <summary>
    /// 8 + 4 + 4 = 16 bytes; the ten copies inside rec_grpfab take 160 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct grp_dorrevik
    {
        public double lgc;
        public Int32 seuil;
        public Int32 appro;
    }

    /// <summary>
    /// Byte offsets are id 0, file 2, name 4 to 23, dataType 24, offset 25, size 27, dec 29 and
    /// flag 30, for 32 bytes in all; the Int16 values after dataType sit at odd offsets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_Field
    {
        public Int16 id;
        public Int16 file;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string name;
        public byte dataType;
        public Int16 offset;
        public Int16 size;
        public byte dec;
        public Int16 flag;
    }

    /// <summary>
    /// 2 + 20 + 64 + 1 + 10 = 97 bytes. Because reserved is marshalled as a string, reading it back
    /// stops at its first null character.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_File
    {
        public Int16 id;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string location;
        public byte flags;    // unsigned char
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string reserved;
    }

    /// <summary>
    /// Five Int16 values and no strings, 10 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_Index
    {
        public Int16 file;
        public Int16 field;
        public Int16 number;
        public Int16 part;
        public Int16 flags;
    }

    /// <summary>
    /// The two 16-byte strings put the six doubles at offsets 32 to 79, and the 36-byte filler
    /// brings the total to 116.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_boulon
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string typ;
        public double dia;
        public double lon;
        public double emin;
        public double emax;
        public double pds;
        public double prx;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
        public string filler;
    }

    /// <summary>
    /// Seventeen 32-byte strings, four 16-byte ones, the 64-byte eml, the single bytes cod and sst
    /// and the 142-byte Filler give 544 + 64 + 64 + 2 + 142 = 816 bytes. Because cod comes first,
    /// every string starts at an odd offset, for example nom at 1 and ad1 at 33.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_client
    {
        public byte cod;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string ad1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string ad2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string vil;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string zip;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string pay;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string tel;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string fax;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string cnt;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string eml;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string cmt;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dsc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sct;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string tva;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string rgl;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string cnd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string bnq;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string rib;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string liv;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string precnt;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string num;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string qlt;
        /// <summary>
        /// sst sits at offset 673, right after the 672 bytes of strings, and Filler covers 674 to
        /// 815.
        /// </summary>
        public byte sst;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 142)]
        public string Filler;
    }

    /// <summary>
    /// 36 bytes, with cpt at offset 32.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_compteur
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
        public Int32 cpt;
    }

    /// <summary>
    /// 16 + 31 + 1 puts mul at offset 48; the total is 76.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_famille
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string des;
        public byte arr;
        public double mul;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string filler;
    }

    /// <summary>
    /// 32 + 8 + 20 = 60 bytes, with thk at offset 32.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_finition
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
        public double thk;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string filler;
    }

    /// <summary>
    /// 16 + 1 + 16 + 14 + 1 = 48, so cyc0 starts at offset 48 and cyc5 ends at 240; the 96-byte
    /// filler brings the total to 336.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_gamme
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fab;
        public byte num;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public string pfx;
        public byte lie;
        [MarshalAs(UnmanagedType.Struct)]
        public gam_cycle cyc0;
        [MarshalAs(UnmanagedType.Struct)]
        public gam_cycle cyc1;
        [MarshalAs(UnmanagedType.Struct)]
        public gam_cycle cyc2;
        [MarshalAs(UnmanagedType.Struct)]
        public gam_cycle cyc3;
        [MarshalAs(UnmanagedType.Struct)]
        public gam_cycle cyc4;
        [MarshalAs(UnmanagedType.Struct)]
        public gam_cycle cyc5;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
        public string filler;
    }

    /// <summary>
    /// 68 bytes of strings, then 27 grp_prf fields from prf0 to prf26 at 84 bytes each (2268), then
    /// the 216-byte filler, for 2552 bytes. The profiles are separate fields, not an array, so code
    /// can reach them only by name, not by index.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_grpanl
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fab;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
        public string des;
        public grp_prf prf0;
        public grp_prf prf1;
        public grp_prf prf2;
        public grp_prf prf3;
        public grp_prf prf4;
        public grp_prf prf5;
        public grp_prf prf6;
        public grp_prf prf7;
        public grp_prf prf8;
        public grp_prf prf9;
        public grp_prf prf10;
        public grp_prf prf11;
        public grp_prf prf12;
        public grp_prf prf13;
        public grp_prf prf14;
        public grp_prf prf15;
        public grp_prf prf16;
        public grp_prf prf17;
        public grp_prf prf18;
        public grp_prf prf19;
        public grp_prf prf20;
        public grp_prf prf21;
        public grp_prf prf22;
        public grp_prf prf23;
        public grp_prf prf24;
        public grp_prf prf25;
        public grp_prf prf26;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 216)]
        public string filler;
    }

    /// <summary>
    /// Offsets are uni 52, rgt0 53, rgt1 79, lgm0 105, dorrevik0 153, ndia0 313, ang0 317, ny0 333
    /// and filler 337, for a total of 433 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_grpfab
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
        public string des;
        public byte uni;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
        public string rgt0;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
        public string rgt1;
        public double lgm0;
        public double lgm1;
        public double pdm0;
        public double pdm1;
        public double inc;
        public double min;
        public grp_dorrevik dorrevik0;
        public grp_dorrevik dorrevik1;
        public grp_dorrevik dorrevik2;
        public grp_dorrevik dorrevik3;
        public grp_dorrevik dorrevik4;
        public grp_dorrevik dorrevik5;
        public grp_dorrevik dorrevik6;
        public grp_dorrevik dorrevik7;
        public grp_dorrevik dorrevik8;
        public grp_dorrevik dorrevik9;
        public byte ndia0;
        public byte ndia1;
        public byte ndia2;
        public byte ndia3;
        /// <summary>
        /// These four are 4-byte floats, unlike the 8-byte doubles used elsewhere in this record.
        /// </summary>
        public float ang0;
        public float ang1;
        public float dia0;
        public float dia1;
        public byte ny0;
        public byte ny1;
        public byte ny2;
        public byte ny3;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
        public string filler;
    }

    /// <summary>
    /// 16 + 16 + 1 + 28 = 61 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_grpusi
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fab;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        public byte flg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 28)]
        public string Filler;
    }

    /// <summary>
    /// 160 + 1 = 161 bytes, so mess keeps at most 159 characters; the nine copies inside rec_trad
    /// take 1449 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_langue
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 160)]
        public string mess;
        public byte c_mess;
    }

    /// <summary>
    /// 58 bytes; the first 37 line up with cle_login_0.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_login
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string soft;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string user;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string pwd;
    }

    /// <summary>
    /// The 1900-byte equ is stored inline, so pri falls at offset 1964 and typ at 1965; the total
    /// is 2032 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_machine
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string fab;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1900)]
        public string equ;
        public byte pri;
        public Int32 typ;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 63)]
        public string filler;
    }

    /// <summary>
    /// 42 bytes; flg follows ID at offset 41.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_menulog
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string soft;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string user;
        public Int32 ID;
        public byte flg;
    }

    /// <summary>
    /// 16 + 32 + 60 = 108 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_mot
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string mot;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
        public string filler;
    }

    /// <summary>
    /// 96 bytes, with dens at offset 64.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_nuance
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string des;
        public double dens;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
        public string filler;
    }

    /// <summary>
    /// cat and nom take 32 bytes, the 22 doubles from h to sec fill offsets 32 to 207, uni is at
    /// 208, des covers 209 to 239 and filler covers 240 to 251, for 252 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_profil
    {
        public byte cat;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string nom;
        public double h;
        public double b;
        public double c;
        public double a;
        public double e;
        public double r;
        public double h1;
        public double b1;
        public double c1;
        public double a1;
        public double e1;
        public double r1;
        public double r2;
        public double ex;
        public double ey;
        public double tr;
        public double tr1;
        public double prc;
        public double prc1;
        public double pds;
        public double srf;
        public double sec;
        public byte uni;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string des;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string filler;
    }

    /// <summary>
    /// 76 bytes, with prx at offset 48 and uni at 56.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_prxmat
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string anl;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string mat;
        public double prx;
        public byte uni;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
        public string filler;
    }

    /// <summary>
    /// 16 + 32 + 900 + 60 = 1008 bytes, with equ at offset 48.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_tempsusi
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string fab;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 900)]
        public string equ;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
        public string filler;
    }

    /// <summary>
    /// cle takes bytes 0 to 49, the nine rec_langue values 50 to 1498, form 1499 to 1519 and filler
    /// 1520 to 1527, for 1528 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_trad
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string cle;
        public rec_langue lang1;
        public rec_langue lang2;
        public rec_langue lang3;
        public rec_langue lang4;
        public rec_langue lang5;
        public rec_langue lang6;
        public rec_langue lang7;
        public rec_langue lang8;
        public rec_langue lang9;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string form;
        /// <summary>
        /// With no access modifier this field is private, so code outside the struct cannot set it,
        /// yet it still takes 8 bytes when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        string filler;
    }

    /// <summary>
    /// 32 + 16 + 35 + 1 = 84 puts prx at offset 84; the total is 124 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_traitemt
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string anl;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 35)]
        public string des;
        public byte uni;
        public double prx;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string filler;
    }
}
