/*
 * Inversion choices Web 0, Flange 1, Both 2, numbered by position.
 */
namespace NormeLin.Plm.LinearNesting
{
    public enum InvertType
    {
        Web,
        Flange,
        Both,
    }
}
