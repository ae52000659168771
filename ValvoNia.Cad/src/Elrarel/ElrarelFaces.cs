/*
 * Profile faces: Unknown is the zero default, then top flange, front web, bottom flange and back
 * web.
 */
namespace ValvoNia.Cad.Elrarel {

    public enum ElrarelFaces {
        Unknown,
        TopFlange,
        FrontWeb,
        BottomFlange,
        BackWeb
    }
}
