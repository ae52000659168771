namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Kind of a program.
    /// </summary>
    public enum ProgramType
    {
        PiecesSequence = 0,
        PieceToMeasure,
        LinearNesting,
        LinearNestingSimulatedCuts,
        // The program of an ISO file (116's Rensaren ISO writer gives each bar's program this type).
        programFile,
    }
}
