/*
 * A single tool path process, Milling, which is also the zero default.
 */
namespace ValvoNia.Cad.Cam.Blocs {
    public enum ToolPathProcess {
        Milling
    }
}
