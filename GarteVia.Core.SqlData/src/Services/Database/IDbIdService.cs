namespace GarteVia.Core.SqlData.Services.Database;

/// <summary>
/// Marks a database service of entities with an integer Id; IDbIdService of an entity and the
/// Id read and write services derive from it.
/// </summary>
public interface IDbIdService : IDbService
{
}
