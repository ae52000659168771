namespace GarteVia.Core.Services.WorkUnit;

/// <summary>
/// Marks a service that builds work units; the work-unit command handlers take it, and
/// AddScopedWorkUnitServices registers every interface derived from it.
/// </summary>
public interface IWorkUnitService
{
}
