/*
 * Element kinds; Unknown is zero, so an unset value reads as Unknown.
 */
namespace Jalvavel.Interfaces.Ralnenex.Import.FileBLM
{
    internal enum ElemType
    {
        Unknown,
        HoleRound,
        HoleSquare,
        HoleSlot,
        Esc,
        EscR,
        EscL
    }
}
