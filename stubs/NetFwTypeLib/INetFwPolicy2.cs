// Stand-in for the Windows firewall COM type library (Interop.NetFwTypeLib), which no registry serves.
// It holds only the types the project calls; the firewall objects themselves come from COM on Windows.

namespace NetFwTypeLib
{
    public interface INetFwPolicy2
    {
        int CurrentProfileTypes { get; }
        /// <summary>Whether the firewall is enabled for the given profiles (FirewallEnabled).</summary>
        bool get_FirewallEnabled(NET_FW_PROFILE_TYPE2_ profileTypes);
        bool get_BlockAllInboundTraffic(NET_FW_PROFILE_TYPE2_ profileTypes);
        NET_FW_ACTION_ get_DefaultInboundAction(NET_FW_PROFILE_TYPE2_ profileTypes);
        NET_FW_ACTION_ get_DefaultOutboundAction(NET_FW_PROFILE_TYPE2_ profileTypes);
        object get_ExcludedInterfaces(NET_FW_PROFILE_TYPE2_ profileTypes);
        bool get_NotificationsDisabled(NET_FW_PROFILE_TYPE2_ profileTypes);
        bool get_UnicastResponsesToMulticastBroadcastDisabled(NET_FW_PROFILE_TYPE2_ profileTypes);
        INetFwRules Rules { get; }
        INetFwServiceRestriction ServiceRestriction { get; }
    }
}
