namespace NormeLin.Base.Trad
{
    /// <summary>
    /// Column names of SP_TRAD that readers of Trad_Factory's data readers index by (the mobile REST service's
    /// translation repository, 145); no part holds this enum, written from its callers and the columns
    /// drTradCleTradMessForLangue selects.
    /// </summary>
    public enum Trad_Field
    {
        TRAD_CLE,
        TRAD_MESS,
    }
}
