namespace NormeLin.Tbl_Histo_Rev
{
    /// <summary>
    /// Marks a revision history table, the one a history row hands to the history screen.
    /// </summary>
    public interface ITblHisto
    {
    }
}
