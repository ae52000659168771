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
    }
}
