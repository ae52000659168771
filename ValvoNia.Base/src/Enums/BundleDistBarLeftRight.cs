using System.ComponentModel;

namespace ValvoNia.Base.Enums;

public enum BundleDistBarLeftRight
{
    [Description("Fixe")]
    Fixe = 0,
    [Description("Variable")]
    Variable = 1,
    // Other-version member that NormeLin.Plm's BarBundle names; own value (chosen).
    None = 2
}
