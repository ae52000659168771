/*
 * Holds company and department strings, both empty by default and visible only inside this
 * assembly.
 */
namespace GarteVia.Core.Settings;

internal class SpUsersSettings
{
    internal const string Section = "SpUsers";

    internal string Company { get; init; } = string.Empty;
    internal string Department { get; init; } = string.Empty;
}
