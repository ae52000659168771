/*
 * Declares a contract with one parameterless UpdatePart method returning a bool.
 */
namespace ValvoNia.Cad.Analyzer3D {
    public interface IReferenceUpdater {
        bool UpdatePart();
    }
}
