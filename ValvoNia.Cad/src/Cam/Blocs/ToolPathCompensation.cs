/*
 * Tool path compensation side: None is zero and the default, then Left or Right.
 */
namespace ValvoNia.Cad.Cam.Blocs {
    public enum ToolPathCompensation {
        None,
        Left,
        Right
    }
}
