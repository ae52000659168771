using ValvoNia.Base.Attributes;
using System;

namespace ValvoNia.UI.Cad
{
    [Flags]
    public enum ManagerType
    {
        /// <summary>
        /// All must list every flag below, or a new flag is left out of All; here eleven bits give
        /// 2047.
        /// </summary>
        All = PartPreview | AssemblyPreview | BarNestingPreview | PlateNestingPreview | NestingPartPreview | NestingStockPreview | PartDimensioning | PartAutocad2D | PartDrafter | NestingRemain | ProjectPreview,

        Unknown = 0,
        PartPreview = 1 << 0,
        AssemblyPreview = 1 << 1,
        BarNestingPreview = 1 << 2,
        PlateNestingPreview = 1 << 3,
        NestingPartPreview = 1 << 4,
        NestingStockPreview = 1 << 5,
        PartDimensioning = 1 << 6,
        PartAutocad2D = 1 << 7,
        PartDrafter = 1 << 8,
        NestingRemain = 1 << 9,
        ProjectPreview = 1 << 10,
    }
}
