using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve
{
    /// <summary>
    /// File specification block (16 bytes) at the head of the Create and Stat data buffers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BTR_FILE_SPEC
    {
        public short RecLen;
        public short PageSize;
        public byte Indexes;
        public byte FileVersionNum;
        public int Records;
        public short FileFlags;
        public byte Duplicated;
        public byte NotUsed;
        public short UnusedPages;
    }
}
