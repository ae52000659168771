namespace Jalvavel.Interfaces.Feedback.DstvPlus.File
{
    /// <summary>
    /// Where the rest piece lies on the bar, read by name or number from the FB block's way-of-process line (no part
    /// holds it; nothing names a member, so a name leaves the default and a number is kept as it is).
    /// </summary>
    public enum RestPiecePosition
    {
    }

    /// <summary>
    /// The nesting position of the FB block's way-of-process line, read like RestPiecePosition (no part holds it).
    /// </summary>
    public enum NestingPosition
    {
    }
}
