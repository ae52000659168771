/*
 * Path processes: Null is -1, so a zeroed value reads Undefined, then Oxycutting onward.
 */
namespace ValvoNia.Cad.Cam.Blocs {

    public enum PathProcess {

        /// <summary>
        /// NULL
        /// </summary>
        Null = -1,

        Undefined,

        Oxycutting,

        Plasma,

        PlasmaHD,

        Milling,

        MillingHD,
    }
}
