/*
 * Supplies separate credentials for FTP access and for HTTP access.
 */
using System.Net;

namespace ValvoNia.Base;

public interface IFtpInfo
{
    ICredentials FTPCredential { get; }
    ICredentials HTTPCredential { get; }
}
