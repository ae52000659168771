/*
 * Scribing processes: Null is -1, which leaves Undefined at zero as the default.
 */
namespace ValvoNia.Cad.Cam.Blocs {

    public enum ScribingProcess {

        /// <summary>
        /// NULL
        /// </summary>
        Null = -1,

        Undefined,

        Milling,

        Plasma,

        Inkjet,

        DotMarking
    }
}
