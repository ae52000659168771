namespace Jalvavel.ActionScript
{
    /// <summary>
    /// Values a script may ask to have bound for it by name: the current company's id (@cpyid)
    /// and name (@cpynam).
    /// </summary>
    internal enum AutoParam
    {
        CpyId,
        CpyNam
    }
}
