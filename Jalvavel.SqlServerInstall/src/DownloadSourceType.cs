namespace Jalvavel.SqlServerInstall
{
    /// <summary>
    /// Where the installation bits are taken from.
    /// </summary>
    public enum DownloadSourceType
    {
        Http,
        WindowsShare
    }
}
