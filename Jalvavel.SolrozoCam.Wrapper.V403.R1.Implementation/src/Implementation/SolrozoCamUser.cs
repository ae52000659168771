using System;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam;
using System.Linq;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// SolrozoCam User Wrapper
    /// </summary>
    public class SolrozoCamUser : SolrozoCamBase, ISolrozoCamUser
    {
        /// <summary>
        /// Property
        /// </summary>
        private IUser user;

        /// <summary>
        /// Get User Id
        /// </summary>
        public long Id => user?.Id ?? -1;

        /// <summary>
        /// Get User Name
        /// </summary>
        public string UserName => user?.Name;

        /// <summary>
        /// Get User
        /// </summary>
        public InterfaceSolrozoCam.IUser User => new User(user);

        /// <summary>
        /// Create Default SolrozoCam User Wrapper Instance
        /// </summary>
        public SolrozoCamUser() : base()
        {                        
        }

        /// <summary>
        /// Create Default SolrozoCam User Wrapper Instance
        /// </summary>
        /// <param name="modelName">Name of the model open in SolrozoCam.</param>
        public SolrozoCamUser(string modelName) : this()
        {
        }

        /// <summary>
        /// Get User By Name
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <returns>User</returns>
        public bool FindUser(ISolrozoCamContext solrozoCamContext, string userName)
        {
            // A null, empty or whitespace name returns false at once, without querying the user
            // list and without touching the previously found user.
            if (string.IsNullOrWhiteSpace(userName)==true)
            {
                return false;
            }

            try
            {
                // The whole user list for the context is loaded and searched in memory; the name
                // match is exact and case-sensitive, and the first match wins when names repeat.
                IUserList userList = new UserList(SolrozoCamHelper.ToContext(solrozoCamContext.Context));
                userList.Fill();

                user = userList.Where(x => (x.Name == userName)).FirstOrDefault();
            }
            catch (Exception)
            {
                // On failure the user is cleared, the error is raised and the method returns false.
                user = null;
                RaiseSolrozoCAMError("Error SolrozoCamUser.FindUser");
            }

            // True only when a user was matched.
            return user!=null;
        }
    }
}
