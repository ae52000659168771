namespace GarteVia.Core;

public static class ErrorMessageConstants
{
	public const string OperatingSystemNotSupportedForOpeningBackendStatusPage = "This operating system is not supported for opening the backend status page.";
}
