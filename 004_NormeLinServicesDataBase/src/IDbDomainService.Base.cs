namespace NormeLin.Services.DataBase;

// Written for the build: the generic domain-service interfaces in IBaseDbService.cs derive from these two, which no
// piece of the part held.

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
