/*
 * Hole fix kinds; Null is 0, the default, ConvertTo is 1.
 */
namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction.FixType
{
    public enum FixErrorHoleType
    {
        Null,
        ConvertTo
    }
}
