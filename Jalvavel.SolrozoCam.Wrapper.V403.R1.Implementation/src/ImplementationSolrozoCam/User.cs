using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// User
    /// </summary>
    internal class User : InterfaceSolrozoCam.IUser
    {
        /// <summary>
        /// Property
        /// </summary>
        private Wpm.Implement.Manager.IUser user;

        /// <summary>
        /// Get Internal User
        /// </summary>
        public object InternalUser => user;

        /// <summary>
        /// Create Solrozo User
        /// </summary>
        /// <param name="user">Solrozo User</param>
        public User(Wpm.Implement.Manager.IUser user)
        {
            // Stored as given, possibly null; SolrozoCamUser.User wraps even a null user, so
            // InternalUser can return null.
            this.user = user ;
        }
    }
}
