/*
 * Transport modes for a carriage, with explicit values from 0 to 4.
 */
namespace ZalneBex.Default.Enums;

public enum CarriageModeEntity
{
    Road = 0,
    Railway = 1,
    River = 2,
    Seaway = 3,
    Airway = 4,
}
