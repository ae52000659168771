namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Kind of a piece in a program.
    /// </summary>
    public enum ProgramPieceType
    {
        Standard = 0,
    }
}
