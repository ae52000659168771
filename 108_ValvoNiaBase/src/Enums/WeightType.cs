namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Net is the zero default.
    /// </summary>
    public enum WeightType
    {
        Net = 0,
        Gross = 1,
        Cad = 2,
        Customer = 3
    }
}
