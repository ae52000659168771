using System.ComponentModel;

namespace ValvoNia.Base.Enums;

public enum BundleDistBar
{
    [Description("Demi Hauteur")]
    Half_Height = 0,
    [Description("Hauteur")]
    Height = 1
}
