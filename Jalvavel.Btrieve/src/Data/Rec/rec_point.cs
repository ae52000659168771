/*
 * Lays out one fixed 872-byte record: two ints, four 16-character strings, 96 doubles and a
 * 32-byte filler. Sequential layout with Pack = 1 leaves no padding, so each field's offset is the
 * sum of the sizes declared before it.
 */
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_point
    {
        public int dat;
        public int tim;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;
        /// <summary>
        /// The eight v doubles occupy offsets 72 to 135; they are separate fields, not an array, so
        /// each keeps a fixed position.
        /// </summary>
        public double v1x;
        public double v1y;
        public double v2x;
        public double v2y;
        public double v3x;
        public double v3y;
        public double v4x;
        public double v4y;
        /// <summary>
        /// Nine cp groups follow, each made of four doubles (x, y, z, r) spanning 32 bytes, with
        /// cp1x starting at 136 and cp9r ending at 423; adding a group means inserting four fields
        /// here and shifting every later offset by 32.
        /// </summary>
        public double cp1x;
        public double cp1y;
        public double cp1z;
        public double cp1r;
        public double cp2x;
        public double cp2y;
        public double cp2z;
        public double cp2r;
        public double cp3x;
        public double cp3y;
        public double cp3z;
        public double cp3r;
        public double cp4x;
        public double cp4y;
        public double cp4z;
        public double cp4r;
        public double cp5x;
        public double cp5y;
        public double cp5z;
        public double cp5r;
        public double cp6x;
        public double cp6y;
        public double cp6z;
        public double cp6r;
        public double cp7x;
        public double cp7y;
        public double cp7z;
        public double cp7r;
        public double cp8x;
        public double cp8y;
        public double cp8z;
        public double cp8r;
        public double cp9x;
        public double cp9y;
        public double cp9z;
        public double cp9r;
        /// <summary>
        /// The nine sp groups repeat the same four-double pattern from offset 424 through 711.
        /// </summary>
        public double sp1x;
        public double sp1y;
        public double sp1z;
        public double sp1r;
        public double sp2x;
        public double sp2y;
        public double sp2z;
        public double sp2r;
        public double sp3x;
        public double sp3y;
        public double sp3z;
        public double sp3r;
        public double sp4x;
        public double sp4y;
        public double sp4z;
        public double sp4r;
        public double sp5x;
        public double sp5y;
        public double sp5z;
        public double sp5r;
        public double sp6x;
        public double sp6y;
        public double sp6z;
        public double sp6r;
        public double sp7x;
        public double sp7y;
        public double sp7z;
        public double sp7r;
        public double sp8x;
        public double sp8y;
        public double sp8z;
        public double sp8r;
        public double sp9x;
        public double sp9y;
        public double sp9z;
        public double sp9r;
        /// <summary>
        /// ox, oy, oz and oa sit at offsets 712 to 743, followed by lb, ri and rf up to 767.
        /// </summary>
        public double ox;
        public double oy;
        public double oz;
        public double oa;
        public double lb;
        public double ri;
        public double rf;
        /// <summary>
        /// These nine sp*zb doubles form the record tail at offsets 768 to 839, apart from the sp
        /// groups above; moving each one next to its sp group would shift every offset from 456
        /// onward.
        /// </summary>
        public double sp1zb;
        public double sp2zb;
        public double sp3zb;
        public double sp4zb;
        public double sp5zb;
        public double sp6zb;
        public double sp7zb;
        public double sp8zb;
        public double sp9zb;
        /// <summary>
        /// The 32 filler characters fill bytes 840 to 871.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string filler;
    }
}
