/*
 * Empty argument type for work units that take no input values.
 */
namespace Jalvavel.Logic.Services.WorkUnit {
    public class BaseWorkUnitArgs : IWorkUnitArgs
    {
    }
}
