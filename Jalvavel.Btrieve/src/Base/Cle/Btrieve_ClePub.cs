/*
 * Declares fixed-layout value types that the interop marshaller converts to and from flat byte
 * buffers. Each is built only from fixed-width ANSI strings, single bytes and 32-bit integers,
 * laid end to end with no padding. Several repeat, in the same order and widths, the leading
 * fields of a record type in the Rec namespace, such as cle_login_0 against rec_login, so their
 * bytes line up with the start of that record. Nothing here has behaviour, so correctness rests on
 * field order, the SizeConst values and Pack = 1.
 */
using System;
using System.Runtime.InteropServices;
namespace Jalvavel.Btrieve.Base.Cle
{
    /// <summary>
    /// Pack = 1 removes alignment padding, so this struct is exactly 16 + 21 = 37 bytes, the same
    /// as the soft and user fields that open rec_login.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_login_0
    {
        /// <summary>
        /// ByValTStr stores the string inline in SizeConst bytes, one byte per character under the
        /// default ANSI char set; a longer value is truncated to leave room for the terminating
        /// null, so at most 15 characters survive here.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string soft;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string user;
      
    }

    /// <summary>
    /// 16 + 16 + 32 = 64 bytes, in the same order as nom, usi and fab at the start of rec_machine.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_machine_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string fab;
    }

    /// <summary>
    /// Leaves out usi, so fab starts at offset 16 here but at 32 in rec_machine.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_machine_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string fab;
    }

    /// <summary>
    /// ID lands at byte offset 37, not a multiple of 4, which only Pack = 1 allows; the 41 bytes
    /// match the first three fields of rec_menulog.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_menulog_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string soft;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string user;
        public Int32 ID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_mot_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string mot;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_nuance_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
    }

    /// <summary>
    /// One byte cat plus a 31-byte nom makes 32 bytes, matching the first two fields of rec_profil.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_profil_0
    {
        public byte cat;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string nom;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_profil_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string nom;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_prxmat_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string anl;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string mat;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_tempsusi_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string fab;
    }

    /// <summary>
    /// Same two fields as cle_tempsusi_0 in reverse order, so the byte images differ: here fab
    /// fills bytes 0 to 31, there usi fills bytes 0 to 15.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_tempsusi_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string fab;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;
    }

    /// <summary>
    /// 50 bytes, the width of rec_trad.cle.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_trad_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string cle;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_traitemt_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string anl;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_typesuivi_0
    {
        public Int32 typ;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_typesuivi_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string des;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_usidef_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi_s;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi_d;
    }

    /// <summary>
    /// 16 + 4 = 20 bytes, with type at offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_usidef_1
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        public Int32 type;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_usinage_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_usinage_1
    {
        public Int32 cor;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct cle_visserie_0
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
    }

}
