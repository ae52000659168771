/*
 * Checking modes: none, several users at once, or a partial stop.
 */
namespace ValvoNia.Base.Enums
{
    public enum CheckingMultiUser
    {
        None = 0,
        MultiUser = 1,
        PartialStop = 2
    }
}
