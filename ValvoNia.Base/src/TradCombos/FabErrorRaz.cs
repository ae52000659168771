namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Option RAZ ERR et FAB de l'optimum
    /// </summary>
    public class FabErrorRaz : TradComboListItem
    {
    }
}
