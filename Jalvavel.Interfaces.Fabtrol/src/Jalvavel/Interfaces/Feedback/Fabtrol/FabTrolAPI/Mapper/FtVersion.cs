/*
 * Enumerates versions with explicit int values, and Fake sits at -1 below V38 and V39.
 */
namespace Jalvavel.Interfaces.Feedback.Fabtrol.FabTrolAPI.Mapper
{
    public enum FtVersion : int
    {
        Fake = -1,
        V38 = 0,
        V39 = 1
    }
}
