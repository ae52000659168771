/*
 * Four contact titles, with Undefined as the zero default value.
 */
namespace NormeLin.Lib.Enums
{
    public enum ContactTitle
    {
        Undefined = 0,
        Mrs,
        Miss,
        Mr,
    }
}
