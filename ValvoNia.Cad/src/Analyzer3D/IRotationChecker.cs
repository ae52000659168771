/*
 * Declares a contract that checks a given Part and returns a bool verdict.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Analyzer3D {
    public interface IRotationChecker {
        bool CheckPart(Part part);
    }
}
