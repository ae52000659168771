/*
 * Holds the license server location, which, unlike the database settings, has a preset default
 * address.
 */
namespace GarteVia.Core.Configuration;

public class LicenseServerConfiguration
{
    public string LicenseServer { get; set; } = "https://dev.license-host.example/licenseserver";
}
