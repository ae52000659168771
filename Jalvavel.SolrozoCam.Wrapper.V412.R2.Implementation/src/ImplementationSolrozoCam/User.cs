/*
 * Wraps a manager-library user behind the wrapper interface and returns the stored object untyped
 * through InternalUser for callers to cast.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam
{
    using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
    using Wpm.Implement.Manager;

    internal class User : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IUser
    {
        Wpm.Implement.Manager.IUser user;
        public object InternalUser => this.user;

        public User(Wpm.Implement.Manager.IUser user)
        {
            this.user = user;
        }
    }
}
