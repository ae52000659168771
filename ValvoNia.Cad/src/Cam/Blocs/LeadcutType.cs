/*
 * Lead-cut kinds: Undefined is zero and the default, then Analyzed and Manual.
 */
namespace ValvoNia.Cad.Cam.Blocs {
    public enum LeadcutType {
        Undefined,
        Analyzed,
        Manual,
    }
}
