/*
 * Cut input kinds with explicit codes: Angle is 0 and Triangulation is 3.
 */
namespace ValvoNia.Cad.Cam.Blocs {
    public enum InputCutType {

        Angle = 0,

        Triangulation = 3
    }
}
