/*
 * Part fix kinds; Null is 0, the default, Refresh3d is 1.
 */
namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction.FixType
{
    public enum FixErrorPartType
    {
        Null,
        Refresh3d
    }
}
