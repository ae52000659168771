/*
 * Adds root FTP and HTTP addresses, for the client and for updates, to those credentials.
 */
namespace ValvoNia.Base;

public interface IFtpUpdateInfo : IFtpInfo
{
    string RootFTPClientURL { get; }
    string RootFTPUpdateURL { get; }
    string RootHTTPClientURL { get; }
    string RootHTTPUpdateURL { get; }
}
