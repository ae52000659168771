namespace Jalvavel.RabbitMQServerInstall
{
    /// <summary>
    /// Enum DownloadSourceType
    /// </summary>
    public enum DownloadSourceType
    {
        /// <summary>
        /// The FTP
        /// </summary>
        Ftp,
        /// <summary>
        /// The HTTP
        /// </summary>
        Http
    }
}
