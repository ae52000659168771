/*
 * Lists element kinds: three hole shapes, three Esc variants, and Unknown.
 */
namespace Jalvavel.Interfaces.Telreno.FileXLS {
    internal enum ElemType {
        /// <summary>
        /// Zero, so a default ElemType value reads as Unknown.
        /// </summary>
        Unknown = 0,
        HoleRound = 1,
        HoleSquare = 2,
        HoleSlot = 3,
        Esc = 4,
        EscR = 5,
        EscL = 6
    }
}
