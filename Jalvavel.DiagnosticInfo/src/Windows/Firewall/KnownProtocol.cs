namespace Jalvavel.DiagnosticInfo.Windows.Firewall
{
    /// <summary>
    /// The protocols known by name; the values are the IANA protocol numbers that the firewall
    /// rule's Protocol holds.
    /// </summary>
    public enum KnownProtocol
    {
        TCP = 6,
        UDP = 17,
    }
}
