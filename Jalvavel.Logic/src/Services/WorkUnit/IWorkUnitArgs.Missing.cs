namespace Jalvavel.Logic.Services.WorkUnit
{
    /// <summary>
    /// The arguments a work unit runs with (no piece holds it; BaseWorkUnitArgs and the typed
    /// work units build on it).
    /// </summary>
    public interface IWorkUnitArgs
    {
    }
}
