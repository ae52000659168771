/*
 * Bit flags selecting linked storage data to expand; All is 3, so it includes Locations (bit 1).
 */
using System.ComponentModel;

namespace NormeLin.HttpServices.Storages.Dto;

[Flags]
public enum StorageExpandLinksDto
{
    [Description("No expand.")]
    None = 0,

    [Description("Expand Locations.")]
    Locations = 1 << 0, // 1

    [Description("Expand All")]
    All = 3,
}
