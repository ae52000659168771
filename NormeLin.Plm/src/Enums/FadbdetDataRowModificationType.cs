/*
 * Flags naming changed row fields, each a power of two carrying a column-style Description such as
 * PRF_ID. Changes combine by bitwise OR, for example Profile | PartLength = 1 + 2 = 3, and None
 * (0) means no change.
 */
using System;
using System.ComponentModel;

namespace NormeLin.Plm.Enums
{
    [Flags]
    public enum FadbdetDataRowModificationType
    {
        [Description("")]
        None = 0,
        [Description("PRF_ID")]
        Profile = 1,
        [Description("PCE_LEN")]
        PartLength = 2,
        [Description("PCE_WDT")]
        PartWidth = 4,
        [Description("PCE_GRP")]
        PartGroup = 8,
        [Description("PCE_CAM")]
        PartCAM = 16,
        [Description("PCE_DORREVIK")]
        PartTypeFabdet = 32,
        [Description("MAT_ID")]
        Material = 64,
        [Description("TRT_ID")]
        Treatment = 128,
        [Description("PNT_ID")]
        Painting = 256,
        [Description("TOOLING")]
        Tooling = 512
    }
}
