/*
 * Two fold shapes: Straight, which is zero and the default, and Rounded.
 */
namespace ValvoNia.Cad.Cam.Blocs {
    public enum CamFoldType {
        Straight,
        Rounded
    }
}
