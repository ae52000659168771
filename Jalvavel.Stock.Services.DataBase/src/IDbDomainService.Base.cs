namespace Jalvavel.Stock.Services.DataBase;

/// <summary>
/// Marks a database domain service whatever its entity and link types.
/// </summary>
public interface IDbDomainService
{
}

/// <summary>
/// Marks a database domain service whose items are addressed by an integer id.
/// </summary>
public interface IDbIdDomainService : IDbDomainService
{
}
