namespace Jalvavel.WorkshopAssistant.Modules
{
    /// <summary>
    /// Written piece (no file holds it): a module screen on which the operator can switch workstation (the feedback screen);
    /// ModuleManager listens to its Workstation event to store the new station in the context and retitle the window.
    /// </summary>
    public interface IWorkstationSwitch
    {
        event ChangeWorkstationEventHandler Workstation;
    }

    /// <summary>Written piece: the handler of IWorkstationSwitch.Workstation (ModuleManager.WorkStationChanged's form).</summary>
    public delegate void ChangeWorkstationEventHandler(object sender, ChangeWorkstationEventArgs e);
}
