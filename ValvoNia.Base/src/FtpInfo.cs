using System.Net;

namespace ValvoNia.Base;

/// <summary>
/// The FTP and HTTP logins of a download server. Named by Jalvavel.Processes.Base (CrystalReportDownloader), held by no part.
/// </summary>
public partial class FtpInfo : IFtpInfo
{
    public ICredentials FTPCredential { get; private set; }

    public ICredentials HTTPCredential { get; private set; }
}
