using System.ComponentModel;

namespace ValvoNia.Base.Enums;

public enum BundleDistBar
{
    [Description("Demi Hauteur")]
    Half_Height = 0,
    [Description("Hauteur")]
    Height = 1,
    // Other-version members that NormeLin.Plm's BarBundle and NestBarStruct name; own values (chosen).
    None = 2,
    Web = 3,
    FlatPack = 4
}
