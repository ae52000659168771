/*
 * Contract exposing one readable and writable Niveau property named niv.
 */
namespace ValvoNia.Cad.Cam {
    public interface ICamBNiv {
        Niveau niv { get; set; }
    }
}
