namespace NormeLin.Plm.Analysis.GadgetRegroup
{
    /// <summary>
    /// Any comes first with value 0, so it is the default mode.
    /// </summary>
    public enum RegroupDateMode
    {
        Any,
        Day,
        Week,
        Month,
        Year,
        // The name Jalvavel.Processes.Plm's GadgetLoader (082) uses for no date regroup, which GetDateRegroupementype gives as Any.
        None = Any,
    }
}
