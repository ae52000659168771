using System;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// Written (no part holds it): the name of the remote control's start parameter that carries the interface language.
    /// Its value did not come with the commit: reading it throws.
    /// </summary>
    internal static class ATcLinkCfgParam
    {
        internal static string szParamWithKey => throw new NotSupportedException("ATcLinkCfgParam.szParamWithKey: its value did not come with the commit");
    }
}
