using System;

namespace Jalvavel.DiagnosticInfo.Windows.Firewall
{
    /// <summary>
    /// The firewall profiles as a bitmask; the values match NET_FW_PROFILE_TYPE2_.
    /// </summary>
    [Flags]
    public enum ProfileType
    {
        Domain = 1,
        Private = 2,
        Public = 4,
    }
}
