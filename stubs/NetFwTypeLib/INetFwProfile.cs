// Stand-in for the Windows firewall COM type library (Interop.NetFwTypeLib), which no registry serves.
// It holds only the types the project calls; the firewall objects themselves come from COM on Windows.

namespace NetFwTypeLib
{
    public interface INetFwProfile
    {
        bool FirewallEnabled { get; set; }
        INetFwOpenPorts GloballyOpenPorts { get; }
        INetFwAuthorizedApplications AuthorizedApplications { get; }
    }
}
