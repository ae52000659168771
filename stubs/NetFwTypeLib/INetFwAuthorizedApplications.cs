// Stand-in for the Windows firewall COM type library (Interop.NetFwTypeLib), which no registry serves.
// It holds only the types the project calls; the firewall objects themselves come from COM on Windows.

namespace NetFwTypeLib
{
    public interface INetFwAuthorizedApplications
    {
        void Add(INetFwAuthorizedApplication app);
        INetFwAuthorizedApplication Item(string imageFileName);
    }
}
