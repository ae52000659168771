/*
 * Looks up a user by exact name in a user list built from the given context, filling the list once
 * more when the first search finds nothing, and keeps the match for Id, UserName and User. Any
 * exception is reported through RaiseSolrozoCAMError and leaves no user held, so FindUser returns
 * false.
 */
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public class SolrozoCamUser : SolrozoCamBase, ISolrozoCamUser
    {
        private IUser solrozoUser = null;
        /// <summary>
        /// Constructor
        /// </summary>
        public SolrozoCamUser()
        {
        }

        public SolrozoCamUser(string modelName) : this()
        {
        }
     
        public bool FindUser(ISolrozoCamContext solrozoCamContext, string userName)
        {
            // A null, empty or whitespace-only name returns false without touching solrozoUser, so
            // a user found by an earlier call stays held.
            if (string.IsNullOrWhiteSpace(userName))
            {
                return false;
            }

            try
            {
                var usersRep = new UserList(SolrozoCamHelper.ToContext(solrozoCamContext.Context));
                solrozoUser = usersRep.Where(user => user.Name == userName).FirstOrDefault();
                if (solrozoUser == null)
                {
                    usersRep.Fill();
                    solrozoUser = usersRep.Where(user => user.Name == userName).FirstOrDefault();
                }

            }
            catch
            {
                // Errors are reported but not thrown, and solrozoUser is cleared, so the method
                // returns false.
                solrozoUser = null;
                RaiseSolrozoCAMError("Could not get user.");
            }

            return solrozoUser != null;
        }

        /// <summary>
        /// While no user is held, Id is -1 and UserName is null.
        /// </summary>
        public long Id => solrozoUser?.Id ?? -1;

        public string UserName => solrozoUser?.Name;

        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IUser User => new User(solrozoUser);
    }
}
