namespace ValvoNia.Base.MSI
{
    /// <summary>
    /// Return codes of the Windows Installer calls, named so that an MSIException can say which
    /// one it got; a code not listed here shows as its number.
    /// </summary>
    public enum MsiExitCodes
    {
        ERROR_SUCCESS = 0,
        ERROR_INVALID_PARAMETER = 87,
        ERROR_MORE_DATA = 234,
        ERROR_NO_MORE_ITEMS = 259,
        ERROR_INSTALL_USEREXIT = 1602,
        ERROR_INSTALL_FAILURE = 1603,
        ERROR_UNKNOWN_PRODUCT = 1605,
        ERROR_UNKNOWN_PROPERTY = 1608,
        ERROR_BAD_CONFIGURATION = 1610,
        ERROR_INSTALL_ALREADY_RUNNING = 1618,
        ERROR_FUNCTION_FAILED = 1627,
        ERROR_SUCCESS_REBOOT_REQUIRED = 3010
    }
}
