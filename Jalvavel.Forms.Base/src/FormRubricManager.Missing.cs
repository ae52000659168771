// Missing piece of FormRubricManager: the lock name it reads from the message table of another version
// (SP.Forms.Base.Messages, this assembly's root under the other version's name); nothing shows its text (chosen: the name itself).
namespace Jalvavel.Forms.Base
{
    internal static class Messages
    {
        internal const string MsgLockOutlook = "MsgLockOutlook";
    }
}
