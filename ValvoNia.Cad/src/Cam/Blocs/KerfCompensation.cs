/*
 * Kerf compensation side: None, which is zero and the default, Left or Right.
 */
namespace ValvoNia.Cad.Cam.Blocs {
    public enum KerfCompensation {
        None,
        Left,
        Right
    }
}
