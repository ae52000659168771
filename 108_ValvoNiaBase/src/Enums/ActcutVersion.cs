using System.ComponentModel;

namespace ValvoNia.Base.Enums;

/// <summary>
/// A leading zero is still decimal in C#, so Actcut35 is 35. The values rise in release order: 35
/// to 39, then 310, then 1000, so numeric comparisons follow the release order.
/// </summary>
public enum ActcutVersion
{
    ActcutUnknown = 0,

    /// <summary>
    /// The Description holds the display and lookup text for this version.
    /// </summary>
    [Description("ActCut-3.5")]
    Actcut35 = 035,

    [Description("ActCut-3.6")]
    Actcut36 = 036,

    [Description("ActCut-3.7")]
    Actcut37 = 037,

    [Description("ActCut-3.8")]
    Actcut38 = 038,

    [Description("ActCut-3.9")]
    Actcut39 = 039,

    [Description("ActCut-3.10")]
    Actcut310 = 310,

    [Description("SolrozoCAM")]
    SolrozoCam = 1000,
    /// <summary>Version named by NormeLin.Base Param_Factory (default plate-nesting application "ActcutCore.V10000", another version); no part gives its value.</summary>
    V10000 = 10000
}
