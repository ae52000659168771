namespace GarteVia.Core.Services;

/// <summary>
/// Marks a service of a backend library; the database services derive from it beside IDbService.
/// </summary>
public interface IService
{
}
