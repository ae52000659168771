namespace NormeLin.Services.DataBase;

// Written for the build: the generic domain-service interfaces in IBaseDbService.cs derive from these two, which no
// piece of the part held.

/// <summary>
/// Marks a database domain service whatever its entity and link types; it is one of 154's database services (its
/// handler bases take an IDbService).
/// </summary>
public interface IDbDomainService : GarteVia.Core.SqlData.Services.Database.IDbService
{
}

/// <summary>
/// Marks a database domain service whose items are addressed by an integer id.
/// </summary>
public interface IDbIdDomainService : IDbDomainService
{
}
