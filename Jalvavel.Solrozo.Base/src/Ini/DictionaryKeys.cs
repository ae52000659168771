namespace Jalvavel.Solrozo.Base.Ini
{
    /// <summary>
    /// Keys of the blocks of a drafter ini section; the section writes its blocks in this order.
    /// </summary>
    internal enum DictionaryKeys
    {
        Project = 0,
        Drawing = 1,
        FinalDate = 2,
        Unit = 3,
        Default = 4,
        DrawRevisionNumber = 5
    }
}
