namespace GarteVia.Service;

/// <summary>
/// Reads the switches of the service host's command line, spelled as BackendRunArgs writes them
/// (--trace, --name=..., ...); --port=, --install and --uninstall are the host's own.
/// </summary>
public static class ProgramHelper
{
    private static string[] Args => System.Environment.GetCommandLineArgs().Skip(1).ToArray();

    private static bool HasSwitch(string name) => Args.Any(a => a.Equals(name, StringComparison.OrdinalIgnoreCase));

    private static string? ReadValue(string name) =>
        Args.Where(a => a.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase))
            .Select(a => a.Substring(name.Length + 1))
            .FirstOrDefault();

    public static bool ReadTraceEnabledFromArgs() => HasSwitch("--trace");
    public static bool ReadDebugEnabledFromArgs() => HasSwitch("--debug");
    public static bool ReadVerboseLogsEnabledFromArgs() => HasSwitch("--verbose");
    public static bool ReadScalarEnabledFromArgs() => HasSwitch("--scalar");
    public static bool ReadSpIdentificationEnabledFromArgs() => HasSwitch("--identify");
    public static bool ReadAddOpenApiExamplesFromArgs() => HasSwitch("--openApiExamples");
    public static bool ReadLaunchBrowserFromArgs() => HasSwitch("--launch");
    public static bool ReadIsGatewayFromArgs() => HasSwitch("--isGateway");
    public static bool ReadWindowsServiceFromArgs() => HasSwitch("--asWindowsService");
    public static bool ReadBindLocalhostFromArgs() => HasSwitch("--bindLocal");
    public static bool ReadInstallServiceFromArgs() => HasSwitch("--install");
    public static bool ReadUninstallServiceFromArgs() => HasSwitch("--uninstall");

    public static string? ReadBackendNameFromArgs() => ReadValue("--name");
    public static string? ReadBackendDescriptionFromArgs() => ReadValue("--desc")?.Trim('\'');
    public static string? ReadProtocolFromArgs() => ReadValue("--protocol")?.ToLower();
    public static string? ReadRootUrlFromArgs() => ReadValue("--urlroot");

    public static ushort? ReadPortNumberFromArgs() => ushort.TryParse(ReadValue("--port"), out var port) ? port : null;
}
