namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Comparaison des gadgets.
    /// </summary>
    public class GadgetComparison : TradComboListItem
    {
    }
}
