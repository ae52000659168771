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
        // Other-version managers that ValvoNia.Services.Cad (055: src/Modeler) asks the B-rep preview for; no manager of this version has
        // them (left out of All), bits of their own: chosen.
        Graphics3DManager = 1 << 11,
        Matter = 1 << 12,
        Viewport = 1 << 13,
    }
}
