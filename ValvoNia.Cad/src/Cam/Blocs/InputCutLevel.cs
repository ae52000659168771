/*
 * Web and Flange levels, implicitly 0 and 1, matching the values in CutLevel.
 */
namespace ValvoNia.Cad.Cam.Blocs {

    public enum InputCutLevel {

        Web,

        Flange,
    }
}
