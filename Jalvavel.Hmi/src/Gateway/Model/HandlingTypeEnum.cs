// Written here: the type did not come with the commit; no caller names a member.
namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Kind of a handling element.
    /// </summary>
    public enum HandlingTypeEnum
    {

    }
}
