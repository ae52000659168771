/*
 * Defines small structs with a fixed byte layout, grouped by record name and numbered _0, _1 and
 * so on, whose marshaled bytes are concatenations of the listed fields. Like the record structs,
 * each uses sequential layout, one-byte packing and inline ANSI string slots, so no padding
 * appears between fields. Several variants hold the same fields in a different order or drop some
 * of them. Because field order fixes byte offsets, a buffer laid out for one variant cannot be
 * read through another even when the sizes match.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Jalvavel.Btrieve.Data.Cle
{
#pragma warning disable CS1591

    #region cle_affaire_0
    /// <summary>
    /// 16 bytes holding one text slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_affaire_0
    {
        /// <summary>
        /// When marshaled in, the text is read up to the first null byte or the full 16 bytes; when
        /// marshaled out, anything past 15 characters is cut off.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nam;
    }
    #endregion
    #region cle_compoexp_0
    /// <summary>
    /// 160 bytes in ten 16-byte slots: mef occupies offsets 0 to 15 and pce the last slot at 144 to
    /// 159.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_compoexp_0
    {
        /// <summary>
        /// Text is converted through the current ANSI code page, so characters that code page lacks
        /// cannot round-trip unchanged.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string exp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string col;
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
    }
    #endregion
    #region cle_compoexp_1
    /// <summary>
    /// 128 bytes: the slots of cle_compoexp_0 without exp and col, so com starts at offset 16 here
    /// instead of 48.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_compoexp_1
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
        public string src;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
    }
    #endregion
    #region cle_compteurexp_0
    /// <summary>
    /// 49 bytes; typ comes first and, with one-byte packing, mef starts immediately at offset 1
    /// rather than at an aligned offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_compteurexp_0
    {
        /// <summary>
        /// Holds 0 to 255 only; a wider integer must be narrowed before it is assigned.
        /// </summary>
        public byte typ;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
    }
    #endregion
    #region cle_cyclecn_0
    /// <summary>
    /// 64 bytes in the order mef, grp, usi, cnc.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_cyclecn_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cnc;
    }
    /// <summary>
    /// Same four slots and size as cle_cyclecn_0 with usi and cnc swapped, so cnc sits at offset 32
    /// and usi at 48.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_cyclecn_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cnc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
    }
    #endregion
    #region cle_cyclemef_0
    /// <summary>
    /// 48 bytes: mef, grp, usi.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_cyclemef_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
    }
    /// <summary>
    /// 36 bytes; ord follows the two strings at offset 32 as a 4-byte binary integer in native byte
    /// order, not as text.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_cyclemef_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        public int ord;
    }
    #endregion
    #region cle_cyclepce_0
    /// <summary>
    /// 96 bytes in six text slots: mef, grp, usi, cnc, com, pce.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_cyclepce_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cnc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
    }
    /// <summary>
    /// Same as cle_cyclepce_0 except that the last two slots are reversed: pce at offset 64 and com
    /// at 80.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_cyclepce_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cnc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
    }
    /// <summary>
    /// 80 bytes: cle_cyclepce_0 without cnc, which moves com up to offset 48 and pce to 64.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_cyclepce_2
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
    }
    /// <summary>
    /// 48 bytes: mef, com, pce, at offsets 0, 16 and 32.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_cyclepce_3
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
    }
    /// <summary>
    /// 32 bytes: mef, then cnc at offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_cyclepce_4
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cnc;
    }
    #endregion
    #region cle_descriptexp_0
    /// <summary>
    /// 32 bytes: nom, then des at offset 16, each holding up to 15 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_descriptexp_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string des;
    }
    #endregion
    #region cle_eltboul_0
    /// <summary>
    /// 128 bytes mixing text and binary: four text slots from 0 to 63, dia at 64, len at 72, fam at
    /// 80 and a wider 32-byte trt at 96 that keeps up to 31 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_eltboul_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string typ;
        /// <summary>
        /// dia and len are copied as raw 8-byte IEEE 754 doubles, not as text.
        /// </summary>
        public double dia;
        public double len;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fam;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string trt;
    }
    #endregion
    #region cle_eltrp_0
    /// <summary>
    /// 16 bytes holding com alone.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_eltrp_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
    }
    #endregion
    #region cle_eltrp_1
    /// <summary>
    /// Same 16-byte size as cle_eltrp_0 but carries nam, so only the struct type tells which value
    /// the bytes hold.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_eltrp_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nam;
    }
    #endregion
    #region cle_eltrs_0
    /// <summary>
    /// 32 bytes: com, then nam at offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_eltrs_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nam;
    }
    #endregion
    #region cle_expedition_0
    /// <summary>
    /// 32 bytes: mef, then exp at offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_expedition_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string exp;
    }
    #endregion
    #region cle_expedition_1
    /// <summary>
    /// The reverse of cle_expedition_0: exp at offset 0 and mef at 16, with the same 32-byte size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_expedition_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string exp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
    }
    #endregion
    #region cle_gammemef_0
    /// <summary>
    /// 32 bytes: mef, then grp at offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_gammemef_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
    }
    #endregion
    #region cle_keydwg_0
    /// <summary>
    /// 48 bytes: com, dwg, ass.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_keydwg_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
    }
    #endregion
    #region cle_keydwg_1
    /// <summary>
    /// Same slots as cle_keydwg_0 with dwg and ass swapped, so ass is now at offset 16 and dwg at
    /// 32.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_keydwg_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
    }
    #endregion
    #region cle_keyrp_0
    /// <summary>
    /// 48 bytes: com, ass, pce.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_keyrp_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
    }
    #endregion
    #region cle_keyrp_1
    /// <summary>
    /// com, pce, ass: cle_keyrp_0 with its last two slots swapped, so pce moves to offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_keyrp_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
    }
    #endregion
    #region cle_lancemt_0
    /// <summary>
    /// 48 bytes: com, fas, nam.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_lancemt_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fas;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nam;
    }
    #endregion
    #region cle_lancemt_1
    /// <summary>
    /// 32 bytes: cle_lancemt_0 without fas, so nam moves from offset 32 to 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_lancemt_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nam;
    }
    #endregion
    #region cle_lanmef_0
    /// <summary>
    /// 112 bytes in seven text slots, from mef at offset 0 to pce at 96.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_lanmef_0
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
    }
    /// <summary>
    /// 64 bytes: com followed by the last three slots of cle_lanmef_0 (dwg, ass, pce), with mef,
    /// fas and job dropped, so com starts at offset 0 instead of 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_lanmef_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
    }
    #endregion
    #region cle_lotlan_0
    /// <summary>
    /// 112 bytes; com and com2 are separate 16-byte slots at offsets 0 and 48.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_lotlan_0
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
    }
    /// <summary>
    /// 64 bytes: the last four slots of cle_lotlan_0, starting with com2 at offset 0.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_lotlan_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
    }
    #endregion
    #region cle_meb_0
    /// <summary>
    /// 28 bytes: mef, then the ints bon, idt and ord at offsets 16, 20 and 24, stored as native
    /// binary integers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_meb_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;
        public int bon;
        public int idt;
        public int ord;
    }
    #endregion
    #region cle_meb_1
    /// <summary>
    /// 40 bytes: com and pce as text, then the ints bon at 32 and idt at 36.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_meb_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        public int bon;
        public int idt;
    }
    #endregion
    #region cle_miseenfab_0
    /// <summary>
    /// 16 bytes holding nam alone.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_miseenfab_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nam;
    }
    #endregion
    #region cle_phase_0
    /// <summary>
    /// 32 bytes: com, then nam at offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_phase_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nam;
    }
    #endregion
    #region cle_plan_0
    /// <summary>
    /// Same 32-byte layout as cle_phase_0, com then nam, so the two differ only by struct type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct cle_plan_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nam;
    }
    #endregion
}
