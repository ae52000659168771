/*
 * Two break kinds by position: InterPart 0 (the default) and Remain 1.
 */
namespace NormeLin.Plm.LinearNesting
{
    public enum LinearNestedBreakType
    {
        InterPart,
        Remain,
    }
}
