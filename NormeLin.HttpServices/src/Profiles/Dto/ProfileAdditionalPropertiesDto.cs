/*
 * Bit flags choosing extra profile data to return; All is 3, so it includes UsedState (bit 1).
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Profiles.Dto;

[Flags]
public enum ProfileAdditionalPropertiesDto
{
    [Description("No expansion")]
    None = 0,

    [Description("Include used state")]
    UsedState = 1 << 0, // 1

    [Description("All")]
    All = 3,
}
