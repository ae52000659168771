/*
 * Contract exposing a single readable and writable CamPoint property named Point.
 */
namespace ValvoNia.Cad.Cam {
    public interface ICamPoint {
        CamPoint Point { get; set; }
    }
}
