/*
 * Maps one record as a packed 504-byte block, with the fields in declaration order and no padding.
 * The record mixes ANSI fixed buffers, four-byte ints, single bytes and one eight-byte double. The
 * trailing numbers give each field's byte width, and they add up to the marshaled size: 112 for
 * the first four strings, 216 by the double, 340 by rp_deb, 399 by filler and 504 at the end.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    /// <summary>
    /// Without an explicit CharSet, the C# default of Ansi applies, so each string buffer stores
    /// one byte per character, as in the key structs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_affaire
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nam;                      // 16
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string des;                      // 32
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string obj;                      // 32
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string cli;                      // 32
        public int cre;                         // 4
        public int fin;                         // 4
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string trt;                      // 32
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string mat;                      // 32
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string pnt;                      // 32
        /// <summary>
        /// The double starts at offset 216 and is not aligned to eight, because Pack = 1 stops
        /// padding from being inserted before it.
        /// </summary>
        public double tim;                      // 8
        public int pds;                         // 4
        public int prx;                         // 4
        public int srf;                         // 4
        public int tps;                         // 4
        public int usi;                         // 4
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string typ;                      // 16
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pre;                      // 16
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string trtb;                     // 32
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fam;                      // 16
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cla;                      // 16
        /// <summary>
        /// rp_deb and rp_fin sit at offsets 340 and 341. They are raw single-byte numbers, not
        /// characters, so values above 127 still fit.
        /// </summary>
        public byte rp_deb;                     // 1
        public byte rp_fin;                     // 1
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string rp_sep;                   // 4
        public int rp_seq;                      // 4
        public byte rp_flg;                     // 1
        /// <summary>
        /// The four rs bytes occupy offsets 351 to 354, directly after rp_flg at 350, with rs_sep
        /// following at 355.
        /// </summary>
        public byte rs_deb1;                    // 1
        public byte rs_fin1;                    // 1
        public byte rs_deb2;                    // 1
        public byte rs_fin2;                    // 1
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string rs_sep;                   // 4
        public int rs_seq;                      // 4
        public byte rs_flg;                     // 1
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string res;                      // 32
        public byte uni;                        // 1
        public byte flg;                        // 1
        public byte fbk;                        // 1
        /// <summary>
        /// filler spans offsets 399 to 503 and brings the total to 504 bytes. Resizing any earlier
        /// field without changing this SizeConst changes the record length. As a ByValTStr, it
        /// holds at most 104 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 105)]
        public string filler;                   // 105
    }
}
