/*
 * Two pointing export modes; ByPoint, value zero, is the default.
 */
namespace ValvoNia.Cad.Autocad {

    public enum DxfExportPointingType {
        ByPoint,
        ByLine
    }
}
