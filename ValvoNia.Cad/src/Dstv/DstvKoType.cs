/*
 * KO kinds: UNKNOWN at zero, then KO and PU.
 */
namespace ValvoNia.Cad.Dstv
{
    public enum DstvKoType
    {
        UNKNOWN = 0,
        KO = 1,
        PU = 2
    };
}
