/*
 * The progress mode passed to GetNewWorkUnit: no progression at 0 or a percentage at 1.
 */
namespace ZalneBex.Default.Enums;

public enum WorkUnitProgressMode
{
    NoProgression = 0,
    Percent = 1
}
