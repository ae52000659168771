/*
 * Torch processes: Undefined is the zero default, then Plasma and Oxycutting.
 */
namespace ValvoNia.Cad.Cam.Blocs {
    public enum TorchProcess {
        Undefined,
        Plasma,
        Oxycutting
    }
}
