/*
 * Tool file kinds: the reader sets one of the first four from a header line and uses them to pick
 * a row class.
 */
namespace ValvoNia.Base.Fnc
{
    public enum FncHeader
    {
        Cutting,
        Plasma,
        Drilling,
        Punching,
        Unknown,
        Undefined
    }
}
