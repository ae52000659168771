/*
 * Haunch fix kinds; Null is 0, the default, FixD is 1.
 */
namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction.FixType
{
    public enum FixErrorHaunchType
    {
        Null,
        FixD
    }
}
