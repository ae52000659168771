/*
 * Holds a Wpm.Implement.Manager.IUser behind the wrapper's IUser interface; SolrozoCamUser.User
 * builds a new one on each read, passing its matched user.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Wrapper de IUser
    /// </summary>
    internal class User : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IUser
    {
        private Wpm.Implement.Manager.IUser _user;

        public object InternalUser
        {
            get { return this._user; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="user"></param>
        public User(Wpm.Implement.Manager.IUser user)
        {
            // That user is null until FindUser matches a name, and again after a lookup misses or
            // fails, so null may be stored here.
            this._user = user;
        }
    }
}
