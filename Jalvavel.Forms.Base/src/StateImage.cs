namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// The images of the users screen's module-state list (FormUsers.ilModuleState) that FormUsersManager shows: in no
    /// part, written from that caller.
    /// </summary>
    internal enum StateImage
    {
        // chosen: the list's first image
        OK = 0,
        // chosen: the list's second image
        Warning = 1
    }
}
