/*
 * Holds a single server string under the "SpLdap" section, empty by default.
 */
namespace GarteVia.Core.Settings;

public class SpLdapSettings
{
    internal const string Section = "SpLdap";

    public string Server { get; init; } = string.Empty;
}
