/*
 * Wraps a Wpm.Implement.Manager user so it can be passed around as the wrapper's own IUser type.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam
{
    internal class User : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IUser
    {
        Wpm.Implement.Manager.IUser internalUser;

        /// <summary>
        /// Returned as object, so callers must cast it back to the Wpm IUser type; a null passed to
        /// the constructor comes back as null.
        /// </summary>
        public object InternalUser { get { return internalUser; } }

        public User(Wpm.Implement.Manager.IUser user)
        {
            internalUser = user;
        }
    }
}
