namespace Jalvavel.Processes.Plm.PartAction
{
    /// <summary>
    /// Scope of a part action: the whole selection or the current row.
    /// </summary>
    public enum PartActionMode
    {
        Selection,
        Current,
        // Other-version mode the affair screen runs a part action in; own value (chosen).
        Pull = 2
    }
}
