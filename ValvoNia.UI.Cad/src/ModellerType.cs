using System;

namespace ValvoNia.UI.Cad
{
    [Flags]
    public enum ModellerType
    {
        Unknown = 0,
        /// <summary>
        /// All is the OR of exactly the members named here; any flag not named is not part of All.
        /// </summary>
        All = Default | Cad | Cam | Cam3DWith2DGeometries | Cam3DWithProfileItemExtruded,

        Default = 1 << 0,
        Cam = 1 << 1,
        Cam3DWith2DGeometries = 1 << 2,
        Cam3DWithProfileItemExtruded = 1 << 3,
        Cam3DWithContoursExtruded = 1 << 4,
        Cad = 1 << 5,
        // Other-version modellers that ValvoNia.Services.Cad (055: src/Modeler) asks the B-rep preview for; left out of All, bits of their own: chosen.
        OcctAndEyeshot = 1 << 6,
        Brep = 1 << 7,
        Viewport = 1 << 8,
        // Other-version modellers the affair screen's B-rep preview asks for (Eyeshot's and APS's 3D); bits of their own: chosen.
        Eyeshot3D = 1 << 9,
        Aps3D = 1 << 10,
    }
}
