using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve
{
    /// <summary>
    /// Key segment specification block (16 bytes) that follows the file specification in the Create and Stat
    /// data buffers, one per key segment. Pos is 1-based.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BTR_KEY_SPEC
    {
        public short Pos;
        public short Len;
        public short Flag;
        public int Total;
        public byte Type;
        public byte nullVal;
        public short notUsed;
        public byte manualKeyNum;
        public byte ascNum;
    }
}
