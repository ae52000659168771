/*
 * Declares packed, fixed-size value types whose marshaled form is one contiguous byte block built
 * from the fields in declaration order, with no alignment padding because of Pack = 1. Each string
 * is marshaled as an inline ANSI buffer of exactly SizeConst bytes. At most SizeConst - 1
 * characters fit, since the marshaler keeps room for a null terminator, and longer values are cut.
 * Each int takes four bytes. Several types hold the same fields in a different order, and because
 * order alone fixes where each byte lands, those types are not interchangeable. None has methods:
 * callers fill the fields and marshal the whole struct.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Cle
{    
    /// <summary> 
    /// Select DRAWING
    /// Select DRAWING by Dat, Tim
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_point_0
    {
        /// <summary>
        /// dat sits at offset 0 and tim at offset 4, making an 8-byte block. Swapping the two
        /// declarations would swap their bytes without any compile error.
        /// </summary>
        public int dat;
        public int tim;
    }

    /// <summary> 
    /// Select DRAWING
    /// Select DRAWING by Com, Dwg, Ass, Pce
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_point_1
    {
        /// <summary>
        /// Four 16-byte buffers at offsets 0, 16, 32 and 48 make a 64-byte block. A value of 16
        /// characters or more loses its tail to the terminator slot, so com = "ABCDEFGHIJKLMNOPQ"
        /// marshals as its first 15 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
    }

    /// <summary> 
    /// Select PREVISIONEXP
    /// Select Mef, Dat
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_previsionexp_0
    {
        /// <summary>
        /// mef fills bytes 0 to 15, and dat starts at offset 16 with no gap because of Pack = 1,
        /// for 20 bytes in total.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        public int dat;
    }

    /// <summary> 
    /// Select REMONTE
    /// Select DRAWING by Dat, Tim
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_remonte_0
    {
        /// <summary>
        /// This has the same 8-byte layout as cle_point_0: dat at offset 0 and tim at offset 4.
        /// </summary>
        public int dat;
        public int tim;
    }

    /// <summary> 
    /// Select REMONTE
    /// Select DRAWING by Mef, Dat, Tim
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_remonte_1
    {
        /// <summary>
        /// mef is at 0, dat at 16 and tim at 20, for 24 bytes. This is the cle_remonte_0 layout
        /// with a 16-byte buffer in front, so both ints sit 16 bytes later than there.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        public int dat;
        public int tim;
    }

    /// <summary> 
    /// Select REMONTE
    /// Select DRAWING by Mef, Com, Dwg, Rp, Rs
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_remonte_2
    {
        /// <summary>
        /// Five 16-byte buffers at offsets 0, 16, 32, 48 and 64 make 80 bytes. Each string is
        /// padded or cut to its own slot, so a short mef never shifts com.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string rp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string rs;
    }

    /// <summary> 
    /// Select REMONTE
    /// Select DRAWING by Bon, Cbr
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_remonte_3
    {
        /// <summary>
        /// bon occupies bytes 0 to 3, and cbr follows at offset 4 in a 32-byte buffer, for 36
        /// bytes. cbr holds up to 31 characters here, twice the width of most strings in this file.
        /// </summary>
        public int bon;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string cbr;
    }

    /// <summary> 
    /// Select REVISION
    /// Select DRAWING by Cod, Dat, Tim
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_revision_0
    {
        /// <summary>
        /// Strings and ints interleave, with com at 0, cod at 16, cle at 20, dat at 36 and tim at
        /// 40, for 44 bytes. Inserting a field before cod would move every later offset.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        public int cod;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cle;
        public int dat;
        public int tim;
    }

    /// <summary> 
    /// Select SELECSER
    /// Index 0: Select DRAWING
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_selecser_0
    {
        /// <summary>
        /// Nine 16-byte buffers run from offset 0 to 143, for 144 bytes, the largest block declared
        /// here. cnc starts at offset 128.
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
    }

    /// <summary> 
    /// Select SELECSER
    /// Index 1: Select FABRICATION by Mef, Fab
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_selecser_1
    {
        /// <summary>
        /// mef at 0 and fab at 16 make 32 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fab;
    }
    
    /// <summary> 
    /// Select SELECT
    /// Index 0: Select DRAWING
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_select_0
    {
        /// <summary>
        /// typ takes bytes 0 to 3, and the six 16-byte buffers follow from offset 4 to 99, for 100
        /// bytes. Every string therefore starts at an offset of 4 plus a multiple of 16.
        /// </summary>
        public int typ;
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
    }

    /// <summary> 
    /// Select SELECT
    /// Index 1: Select FABRICATION
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_select_1
    {
        /// <summary>
        /// This holds the same typ and six buffers as cle_select_0 plus fab, but fab leads at
        /// offset 0, typ moves to 16, com starts at 20 and pce at 100, for 116 bytes. Filling one
        /// struct and marshaling it as the other would misplace every field.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fab;
        public int typ;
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
    }

    /// <summary> 
    /// Select SUIVI
    /// Select DRAWING
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suivi_0
    {
        /// <summary>
        /// Seven 16-byte buffers run from offset 0 to 111, then rdat sits at 112 and rtim at 116,
        /// giving 120 bytes.
        /// </summary>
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
    }

    /// <summary> 
    /// Select SUIVI
    /// Index 1: Select DRAWING
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suivi_1
    {
        /// <summary>
        /// com2 is at 0, pce at 16, rdat at 32 and rtim at 36, for 40 bytes. Both SUIVI types end
        /// with the same two ints, but at different offsets, 32 here against 112 in cle_suivi_0.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        public int rdat;
        public int rtim;
    }

    /// <summary> 
    /// Select SUIVICYC
    /// Select SUIVICYC
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suivicyc_0
    {
        /// <summary>
        /// Three 16-byte buffers occupy offsets 0, 16 and 32, and the four-byte date follows at
        /// offset 48, for 52 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        public int date;
    }

    /// <summary> 
    /// Select SUIVIFAB2
    /// Index 0: Select DRAWING
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suivifab2_0
    {
        /// <summary>
        /// Five buffers fill bytes 0 to 79, and typ sits at 80, for 84 bytes.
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
        public string dwg;
        public int typ;
    }

    /// <summary> 
    /// Select SUIVIFAB2
    /// Index 1: Select FABRICATION
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suivifab2_1
    {
        /// <summary>
        /// These are the same fields as cle_suivifab2_0 with typ moved to the front: typ at 0, mef
        /// at 4, com at 20 and dwg at 68. The size stays 84 bytes, but every string shifts by four.
        /// </summary>
        public int typ;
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
    }

    /// <summary> 
    /// Select SUIVIFAB
    /// Select DRAWING
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suivifab_0
    {
        /// <summary>
        /// Five 16-byte buffers make 80 bytes. They are in the same order as the first five fields
        /// of cle_suivifab2_0, so those 80 bytes match when both structs are filled alike.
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
        public string dwg;
    }

    /// <summary> 
    /// Select SUIVIP
    /// Index 0: Select DRAWING
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suivip_0
    {
        /// <summary>
        /// Seven buffers at offsets 0 to 111 are followed by typ at 112, for 116 bytes. fas is at
        /// 32 and dwg at 64.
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
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        public int typ;
    }

    /// <summary> 
    /// Select SUIVIP
    /// Index 1: Select DRAWING
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suivip_1
    {
        /// <summary>
        /// These are the same eight fields as cle_suivip_0, reordered so dwg, ass and pce come
        /// before fas and job. dwg moves from offset 64 to 32 and fas from 32 to 80, while mef, com
        /// and typ keep their offsets, and the size remains 116.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fas;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string job;
        public int typ;
    }

    /// <summary> 
    /// Select SUIVIP
    /// Index 2: Select SUIVIP
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suivip_2
    {
        /// <summary>
        /// mef, com, pce and ass sit at offsets 0, 16, 32 and 48, for 64 bytes. pce comes before
        /// ass here, unlike in cle_suivip_0 and cle_suivip_1.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
    }

    /// <summary> 
    /// Select SUIVIP
    /// Index 3: Select REVISION
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suivip_3
    {
        /// <summary>
        /// Three buffers at 0, 16 and 32 make 48 bytes. This equals cle_suivip_2 without pce, so
        /// ass sits at 32 instead of 48.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
    }

    /// <summary> 
    /// Select SUIVIUSI
    /// Index 0: Select DRAWING
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suiviusi_0
    {
        /// <summary>
        /// Eight buffers fill offsets 0 to 127 and typ sits at 128, for 132 bytes. usi comes last
        /// among the strings, at 112.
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
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        public int typ;
    }

    /// <summary> 
    /// Select SUIVIUSI
    /// Index 1: Select ORGANUSER
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suiviusi_1
    {
        /// <summary>
        /// These are the same nine fields as cle_suiviusi_0, with dwg at 32, ass at 48, pce at 64,
        /// usi at 80, fas at 96 and job at 112. Only mef, com and typ keep the offsets they have in
        /// cle_suiviusi_0, and the size stays 132.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fas;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string job;
        public int typ;
    }

    /// <summary> 
    /// Select SUIVIUSI
    /// Index 2: Select REVISION
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_suiviusi_2
    {
        /// <summary>
        /// This is a third order of the same fields: pce at 32, usi at 48, ass at 64 and dwg at 80.
        /// fas, job and typ stay at 96, 112 and 128, as in cle_suiviusi_1.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fas;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string job;
        public int typ;
    }

    /// <summary> 
    /// Select USIRS
    /// Select usirs
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct cle_usirs_0
    {
        /// <summary>
        /// com, pce and usi sit at offsets 0, 16 and 32, for 48 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
    }

}
