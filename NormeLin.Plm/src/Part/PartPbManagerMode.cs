/*
 * Modes for the part Pb manager: all, error parts, or import errors.
 */
namespace NormeLin.Plm.Part
{
    public enum PartPbManagerMode
    {
        All,
        ErrorPart,
        ErrorImport
    }
}
