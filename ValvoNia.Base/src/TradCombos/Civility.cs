namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Civilité des utilisateurs.
    /// </summary>
    public class Civility : TradComboListItem
    {
    }
}
