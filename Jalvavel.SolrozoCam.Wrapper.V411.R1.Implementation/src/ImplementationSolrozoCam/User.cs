/*
 * Wraps a Wpm.Implement.Manager user as InterfaceSolrozoCam.IUser and returns it untyped through
 * InternalUser, so callers must cast it.
 */
using System;
using SolrozoWpmImplementManager = Wpm.Implement.Manager; 

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam
{
    internal class User : InterfaceSolrozoCam.IUser
    {
        private SolrozoWpmImplementManager.IUser user = null;
        public Object InternalUser
        {
            get
            {
                return user;
            }
        }

        public User(SolrozoWpmImplementManager.IUser user)
        {
            this.user = user;
        }
    }
}
