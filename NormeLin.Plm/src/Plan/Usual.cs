namespace NormeLin.Plm.Plan
{
    /// <summary>
    /// The standard columns that the budget tables create by name (nameof): date, user, lock and bin flags.
    /// </summary>
    public enum Usual
    {
        DTM,
        USR,
        OPT_LOCK,
        OPT_BIN,
    }
}
