namespace GarteVia.Core.Services;

// Written for the build: no part held this marker, which belongs to GarteVia.Core (006); it stands here until 006 holds it.
/// <summary>
/// Marks a service of a backend library; the database services derive from it beside IDbService.
/// </summary>
public interface IService
{
}
