namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// Define service action
    /// </summary>
    public enum ActionService
    {
        // Install service
        Install = 0,
        // Install service and custom
        InstallAndCustom = 1,
        // Remove service
        Desinstall
    }
}
