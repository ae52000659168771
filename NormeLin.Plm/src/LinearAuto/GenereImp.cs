namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// How a stock row came in (NST_IMP). ProfileAutoCollection marks the stock rows it generates for bundle bars with Calculated;
    /// nothing in the tree shows its value, and 1, 2 and 3 are read with other meanings: a value of its own (chosen).
    /// </summary>
    public enum GenereImp
    {
        Calculated = 4,
    }
}
