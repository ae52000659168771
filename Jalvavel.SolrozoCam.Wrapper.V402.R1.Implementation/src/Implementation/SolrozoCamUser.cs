using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam;
using System.Linq;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    /// <summary>
    /// Classe de user de l'implementation de l'api SolrozoCam
    /// </summary>
    public class SolrozoCamUser : SolrozoCamBase, ISolrozoCamUser
    {
        #region Members

        private Wpm.Implement.Manager.IUser _user;

        #endregion

        #region Properties

        /// <summary>
        /// Identifiant unique solrozo user
        /// </summary>
        public long Id
        {
            // Returns -1 when no user has been found yet, so -1 means "no user" and never a real
            // identifier.
            get { return this?._user?.Id ?? -1; }
        }

        /// <summary>
        /// Nom unique solrozo user
        /// </summary>
        public string UserName
        {
            // Null until FindUser has matched a user.
            get { return this?._user?.Name; }
        }

        /// <summary>
        /// IUser de Solrozo
        /// </summary>
        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IUser User
        {
            get
            {
                // A new wrapper is built on every read, so two reads never give the same instance;
                // before a successful FindUser it wraps null.
                return new ImplementationSolrozoCam.User(this._user);
            }
        }

        #endregion

        #region Construtors

        /// <summary>
        /// ctor
        /// </summary>
        public SolrozoCamUser()
            : base()
        {
        }

        /// <summary>
        /// ctor avec chargement du model
        /// </summary>
        /// <param name="modelName"></param>
        public SolrozoCamUser(string modelName) : this()
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Permet de trouver un user dans solrozo
        /// </summary>
        /// <param name="userName">Nom de l'user a rechercher</param>
        /// <returns></returns>
        public bool FindUser(ISolrozoCamContext solrozoCamContext, string userName)
        {
            // Null, empty or blank names are rejected before any call into the suite, and the last
            // found user is kept.
            if (string.IsNullOrWhiteSpace(userName))
                return false;

            try
            {
                UserList userList = new UserList(SolrozoCamHelper.ToContext(solrozoCamContext.Context));
                userList.Fill();

                // Match is exact and case-sensitive; with duplicate names the first in list order
                // wins. No match sets the user back to null.
                this._user = userList.Where(user => user.Name == userName).FirstOrDefault();
            }
            catch
            {
                // A failure while loading the list is reported through RaiseSolrozoCAMError instead
                // of being thrown, and the user is cleared.
                this._user = null;
                RaiseSolrozoCAMError($"Impossible d'ouvrir l'utilisateur '{userName}'");
            }

            // True only when a user was matched by this call.
            return this._user != null;
        }

        #endregion
    }
}
