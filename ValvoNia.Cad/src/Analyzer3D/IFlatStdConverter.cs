/*
 * Declares a contract that tries to convert a Part and returns whether it succeeded.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Analyzer3D {
    public interface IFlatStdConverter {
        bool TryConvertToFlatStd(Part part);
    }
}
