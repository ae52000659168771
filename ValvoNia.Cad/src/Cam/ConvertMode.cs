/*
 * Conversion direction between plate and FlatStd; PlateToFlatStd is zero and the default.
 */
namespace ValvoNia.Cad.Cam {
    public enum ConvertMode {

        PlateToFlatStd,

        FlatStdToPlate
    }
}
