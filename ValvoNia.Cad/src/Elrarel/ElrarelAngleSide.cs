/*
 * Angle side choices: None is the zero default, then FlangeSide and WebSide.
 */
namespace ValvoNia.Cad.Elrarel {

    public enum ElrarelAngleSide {

        None,

        FlangeSide,

        WebSide

    }
}
