/*
 * Finds a user by name in a user list filled from the converted context and keeps it for the
 * properties. Id and UserName read from that stored user and give -1 and null when none was found.
 */
using System;
using System.Linq;
using SolrozoWpmImplementManager = Wpm.Implement.Manager;
using SolrozoCamWrapperInterface = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using SolrozoCamWrapperImplementation = Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public class SolrozoCamUser : SolrozoCamBase, Interface.ISolrozoCamUser
    {
        #region Properties
        SolrozoWpmImplementManager.IUser user;

        public System.Int64 Id { get { return user?.Id ?? -1; } }
        public System.String UserName { get { return user?.Name; } }
        /// <summary>
        /// Each read builds a new wrapper, even around a null user.
        /// </summary>
        public InterfaceSolrozoCam.IUser User { get { return new SolrozoCamWrapperImplementation.User(user); } }
        #endregion

        public SolrozoCamUser() { }
        
        public SolrozoCamUser(String modelName) : this() {}

        public bool FindUser(Interface.ISolrozoCamContext solrozoCamContext, String userName)
        {
            // A blank name returns false and leaves any earlier user in place.
            if (string.IsNullOrWhiteSpace(userName))
            {
                return false;
            }

            try
            {
                var userList = new SolrozoWpmImplementManager.UserList(SolrozoCamHelper.ToContext(solrozoCamContext.Context));
                {
                    userList.Fill();
                }

                // The match is exact and case-sensitive, and on duplicates the first user wins.
                user = userList.Where(item => item.Name == userName).FirstOrDefault();
            }
            catch
            {
                // Any exception during fill or lookup clears the user, raises an error and makes
                // the method return false.
                user = null;
                RaiseSolrozoCAMError(Green.f);
            }

            return user != null;
        }
    }
}
