using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve
{
    /// <summary>
    /// Create/Stat data buffer of a file with 9 key segment(s): the file specification then one block per segment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BTR_FILE_STATS_9SEG
    {
        public BTR_FILE_SPEC fileSpec;
        public BTR_KEY_SPEC Keys1;
        public BTR_KEY_SPEC Keys2;
        public BTR_KEY_SPEC Keys3;
        public BTR_KEY_SPEC Keys4;
        public BTR_KEY_SPEC Keys5;
        public BTR_KEY_SPEC Keys6;
        public BTR_KEY_SPEC Keys7;
        public BTR_KEY_SPEC Keys8;
        public BTR_KEY_SPEC Keys9;
    }
}
