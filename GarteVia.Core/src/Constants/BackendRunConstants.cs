using GarteVia.Core.Settings;

namespace GarteVia.Core;

public static class BackendRunConstants
{
	public const string WebApplicationStartupSettingsKey = StartupSettings.Section;
}
