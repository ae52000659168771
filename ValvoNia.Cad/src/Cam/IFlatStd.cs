/*
 * Contract with three settable properties, FLT_THK, FLT_WDT and FLT_FLG, each typed as object.
 */
namespace ValvoNia.Cad.Cam {
    public interface IFlatStd {
        object FLT_THK { get; set; }

        object FLT_WDT { get; set; }

        object FLT_FLG { get; set; }
    }
}
