namespace Jalvavel.Hmi.Runner
{
    // Written here: the interface did not come with the commit; BaseObjectsList (Models/MachineUtilities.cs) implements it.
    /// <summary>
    /// A list exported to the panel that names the type of its objects.
    /// </summary>
    public interface ITypedObjectsList
    {
        string Type { get; }
    }
}
