/*
 * Two cut levels with fixed values: Web is 0 and Flange is 1.
 */
namespace ValvoNia.Cad.Cam.Blocs {
    public enum CutLevel {
        Web = 0,
        Flange = 1,
    }
}
