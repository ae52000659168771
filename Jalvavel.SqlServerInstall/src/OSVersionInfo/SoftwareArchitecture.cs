namespace Jalvavel.SqlServerInstall.OSVersionInfo
{
    /// <summary>
    /// Bitness of the operating system or of an installable edition.
    /// </summary>
    public enum SoftwareArchitecture
    {
        Unknown,
        X86,
        X64
    }
}
