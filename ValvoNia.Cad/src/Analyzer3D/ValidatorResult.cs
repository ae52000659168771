/*
 * Lists four validator outcomes; NotSet is zero, so it is the default value.
 */
namespace ValvoNia.Cad.Analyzer3D {
    public enum ValidatorResult {

        NotSet,

        Unknow,

        Detected,

        Impossible
    }
}
