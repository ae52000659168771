namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// Activitée des employées.
    /// </summary>
    public class EmployeeActivityStatus : TradComboListItem
    {
    }
}
