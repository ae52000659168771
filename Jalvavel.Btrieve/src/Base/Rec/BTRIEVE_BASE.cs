/*
 * Defines record buffers with a fixed byte layout, one struct per record type, which the interop
 * marshaler converts to and from contiguous blocks of bytes. Each struct uses sequential layout
 * with one-byte packing, so fields sit back to back with no padding and the marshaled size is the
 * plain sum of the field sizes. Strings are stored inline as ANSI text in fixed-width slots.
 * Reordering, resizing or inserting a field shifts every later byte offset, so each layout must
 * stay in step with the bytes it is read from or written to.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jalvavel.Btrieve.Data.Cle;



namespace Jalvavel.Btrieve.Base.Rec
{
#pragma warning disable CS1591

    #region rec_typboul
    /// <summary>
    /// Marshaled size is 9 × 16 + 4 × 4 + 40 = 200 bytes, with the four ints starting at offset 144
    /// right after the nine string slots.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct rec_typboul
    {
        /// <summary>
        /// A 16-byte ByValTStr slot keeps at most 15 characters when marshaled out, because the
        /// last byte is reserved for the null terminator; longer strings are truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nrm0;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nrm1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nrm2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nrm3;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nrm4;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cla0;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cla1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cla2;
        public int qte0;
        public int qte1;
        public int qte2;
        public int qte3;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
        public string filler;
    }
    #endregion
    #region rec_typesuivi
    /// <summary>
    /// 116 bytes: 4 + 32 + 4 + 12 + 64, with the int rp at offset 36 between the two text slots.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct rec_typesuivi
    {
        public int typ;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string des;
        public int rp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string cou;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string filler;
    }
    #endregion
    #region rec_usidef
    /// <summary>
    /// 156 bytes; the single byte forcer sits at offset 116 and is followed directly by the 39-byte
    /// filler, since one-byte packing adds no alignment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct rec_usidef
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string grp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi_d;
        public int type;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string calc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string cmt;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi_s;
        public byte forcer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 39)]
        public string filler;
    }
    #endregion
    #region rec_usinage
    /// <summary>
    /// 96 bytes; des is 31 bytes and uni 1 byte, which together bring prx to offset 48 and qte to
    /// 56, with cor at 64.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct rec_usinage
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string des;
        public byte uni;
        public double prx;
        public double qte;
        public int cor;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 28)]
        public string filler;
    }
    #endregion
    #region rec_visserie
    /// <summary>
    /// 108 bytes: two 32-byte text slots, the doubles pds at 64 and prx at 72, then 28 bytes of
    /// filler.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct rec_visserie
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nom;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nrm;
        public double pds;
        public double prx;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 28)]
        public string filler;
    }
    #endregion
}
