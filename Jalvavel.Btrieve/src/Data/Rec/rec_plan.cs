/*
 * Maps one fixed 507-byte record (342 bytes of fields plus 165 of filler) onto named fields so the
 * interop marshaler can copy it between unmanaged memory and this struct. Sequential layout with
 * Pack = 1 puts each field directly after the previous one with no padding. Each offset is
 * therefore the sum of the sizes before it, counting strings at one byte per character under the
 * default ANSI character set.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_plan
    {
        /// <summary>
        /// ByValTStr keeps the text inline in 16 character slots, and the marshaler writes a
        /// terminating null inside them, so at most 15 characters survive when the struct is
        /// written out.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string nam;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string des;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string res;
        public int cre;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string trt;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string mat;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string pnt;
        /// <summary>
        /// Pack = 1 leaves this double at offset 196, which is not an 8-byte boundary, and
        /// inserting or resizing any earlier field moves it.
        /// </summary>
        public double tim;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string fic;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string fmt;
        public double ech;
        public int seq_rp;
        public int seq_rs;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string typ;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pre;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 28)]
        public string trtb;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fam;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cla;
        public byte con;
        public byte tol;
        public int liv;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 165)]
        public string filler;
    }
}
