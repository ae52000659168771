// Written here: the type did not come with the commit; no caller names a member.
namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Configuration of a marking unit.
    /// </summary>
    public enum MarkingUnitConfigurationEnum
    {

    }
}
