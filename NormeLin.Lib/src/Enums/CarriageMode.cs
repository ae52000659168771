/*
 * Five transport modes numbered from zero, with Road as default.
 */
namespace NormeLin.Lib.Enums
{
    public enum CarriageMode
    {
        Road = 0,
        Railway,
        River,
        Seaway,
        Airway,
    }
}
