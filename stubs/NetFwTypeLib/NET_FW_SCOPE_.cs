// Stand-in for the Windows firewall COM type library (Interop.NetFwTypeLib), which no registry serves.
// It holds only the types the project calls; the firewall objects themselves come from COM on Windows.

namespace NetFwTypeLib
{
    public enum NET_FW_SCOPE_
    {
        NET_FW_SCOPE_ALL = 0,
        NET_FW_SCOPE_LOCAL_SUBNET = 1,
        NET_FW_SCOPE_CUSTOM = 2,
        NET_FW_SCOPE_MAX = 3,
    }
}
