using ObvaTec.Enums;

namespace ObvaTec.Enums;

/// <summary>
/// Represents the different services used to run a Windows service (creates a windows service entry).
/// </summary>
public enum ServiceAccount
{
    /// <summary>
    /// Values are implicit from zero, so NetworkService is the default account.
    /// </summary>
    NetworkService,
    LocalService,
    LocalSystem,
    CurrentWindowsUser,
    WindowsUser
}
