/*
 * Torch cut edge kinds: Straight is the default, then a top or bottom chamfer.
 */
namespace ValvoNia.Cad.Cam.Blocs {
    public enum TorchCut {
        Straight,
        ChamferTop,
        ChamferBottom
    }
}
