namespace GarteVia.Core.Endpoints.WorkUnit;

/// <summary>
/// Marks a query about work units.
/// </summary>
public interface IWorkUnitQuery
{
}
