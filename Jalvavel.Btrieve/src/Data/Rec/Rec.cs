
/*
 * Declares structs whose byte layout matches native records, so they can be marshaled directly to
 * and from unmanaged memory. Each uses one-byte packing and ANSI single-byte strings, so field
 * order and declared sizes alone fix every offset.
 */
namespace Jalvavel.Btrieve.Data.Rec
{
using System.Runtime.InteropServices;

    /// <summary>
    /// With Pack = 1 there is no padding, so the record is 140 bytes: three 16-byte strings (48), a
    /// double (56), a 32-byte string (88), four floats (104) and the 36-byte filler.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct rec_usirs
    {
        /// char[16]
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;

        /// char[16]
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;

        /// char[16]
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string usi;

        /// BTI_DOUBLE->double
        public double qty;

        /// char[32]
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string cmt;

        /// BTI_SINGLE->float
        public float qt1;

        /// BTI_SINGLE->float
        public float qt2;

        /// BTI_SINGLE->float
        public float qt3;

        /// BTI_SINGLE->float
        public float qt4;

        /// char[36]
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
        public string filler;
    }



    /// <summary>
    /// Two 4-byte ints, 8 bytes with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct structure
    {
        public int idt;
        public int qte;
    }
}
