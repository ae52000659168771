namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen,
    // with room after CauseX and RemedyX for the line offset MachineTranslation adds to them.
    /// <summary>
    /// Line of a machine text: its description, or line N of its cause or remedy (CauseX + N, RemedyX + N).
    /// </summary>
    public enum MachineTranslationLineType
    {
        Description = 0,
        CauseX = 100,
        RemedyX = 200,
    }
}
