// Stand-in for the Windows firewall COM type library (Interop.NetFwTypeLib), which no registry serves.
// It holds only the types the project calls; the firewall objects themselves come from COM on Windows.

namespace NetFwTypeLib
{
    public interface INetFwOpenPort
    {
        string Name { get; set; }
        int Port { get; set; }
        NET_FW_SCOPE_ Scope { get; set; }
        NET_FW_IP_PROTOCOL_ Protocol { get; set; }
        NET_FW_IP_VERSION_ IpVersion { get; set; }
    }
}
