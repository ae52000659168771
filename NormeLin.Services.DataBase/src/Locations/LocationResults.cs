/*
 * Holds result records; ForStorageThreshold carries only a Name string.
 */
namespace NormeLin.Services.DataBase.Locations;

public class LocationResults
{
    public readonly record struct ForStorageThreshold(string Name);
}
