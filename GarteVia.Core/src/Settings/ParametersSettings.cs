/*
 * Holds database, license and dashboard parameters that are written as indented JSON to a file
 * under an application data folder. A new instance points its file path at the current user's
 * roaming application data. Static properties give the matching paths under the LocalSystem,
 * LocalService and NetworkService profiles. Save overwrites that file, with enums going through a
 * custom string converter.
 */
using GarteVia.Core.Converters;
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GarteVia.Core.Settings;

public class ParametersSettings
{
    internal const string FileName = "backend.json";

    /// <summary>
    /// JsonIgnore keeps the path out of the saved JSON, and the private setter leaves the
    /// constructor as the only place here that assigns it.
    /// </summary>
    [JsonIgnore]
    public string FilePath { get; private set; }

    public DatabaseParametersSettings Database { get; set; } = new();
    public LicenseParametersSettings License { get; set; } = new();
    public DashboardParametersSettings Dashboard { get; set; } = new();

    public ParametersSettings() : base()
    {
        FilePath = CurrentUserFilePath;
    }

    /// <summary>
    /// Resolves per running account, since ApplicationData differs by user, then adds a fixed
    /// subfolder and FileName.
    /// </summary>
    public static string CurrentUserFilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Scada Professional", FileName);
    /// <summary>
    /// These three use fixed Windows profile paths, so they give the same result whatever account
    /// runs the code.
    /// </summary>
    public static string LocalSystemFilePath => Path.Combine(@"C:\Windows\System32\config\systemprofile\AppData\Roaming", "Scada Professional", FileName);
    public static string LocalServiceFilePath => Path.Combine(@"C:\Windows\ServiceProfiles\LocalService\AppData\Roaming", "Scada Professional", FileName);
    public static string NetworkServiceFilePath => Path.Combine(@"C:\Windows\ServiceProfiles\NetworkService\AppData\Roaming", "Scada Professional", FileName);

    /// <summary>
    /// File.Create creates or truncates the file and throws if the folder is missing or cannot be
    /// written.
    /// </summary>
    public void Save()
    {
        using FileStream stream = File.Create(FilePath);
        using Utf8JsonWriter writer = new(stream, new JsonWriterOptions { Indented = true });
        // Enum values, such as each role under Dashboard, are written through the custom
        // converter.
        JsonSerializer.Serialize(writer, this, new JsonSerializerOptions { WriteIndented = true, Converters = { new DefaultFallbackJsonStringEnumConverter() } });
    }
}
public class DatabaseParametersSettings
{
    public string ServerName { get; set; } = string.Empty;
    public string DatabaseName { get; set; } = string.Empty;
    public string UserName { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
}
public class LicenseParametersSettings
{
    /// <summary>
    /// This default server address stays in use until a value replaces it.
    /// </summary>
    public string Server { get; set; } = "http://www.license-server.example/ScadaProfessionalV24/Backend/LicenceServer/api/Licence/";
}
