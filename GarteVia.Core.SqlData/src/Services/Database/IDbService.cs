namespace GarteVia.Core.SqlData.Services.Database;

/// <summary>
/// Marks a database service; the typed services (IDbService of an entity, IDbServiceRead) derive
/// from it, and handlers take it as their service type.
/// </summary>
public interface IDbService
{
}
