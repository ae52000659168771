using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
    /// <inheritdoc cref="ISolrozoCamUser" />
    public class SolrozoCamUser : SolrozoCamBase, ISolrozoCamUser
    {
        /// <summary>
        /// Held per instance, so each SolrozoCamUser keeps the underlying instance its constructor
        /// fetched.
        /// </summary>
        private ISolrozoCamUser _solrozoCamUser;

        /// <inheritdoc cref="ISolrozoCamUser.Id" />
        public long Id => _solrozoCamUser?.Id ?? -1;

        /// <inheritdoc cref="ISolrozoCamUser.UserName" />
        public string UserName => _solrozoCamUser?.UserName ?? null;

        public SolrozoCamUser()
        {
            _solrozoCamUser = SolrozoCamManager.GetSolrozoCamUserInstance();
        }

        public SolrozoCamUser(string modelName) : this()
        {
        }

        /// <inheritdoc cref="ISolrozoCamUser.FindUser(ISolrozoCamContext, string)" />
        public bool FindUser(ISolrozoCamContext solrozoCamContext, string userName)
        {
            // The handler is attached only for the duration of this call, so errors raised by the
            // underlying lookup reach this wrapper's SolrozoCamError subscribers.
            if (_solrozoCamUser == null)
                return false;
            _solrozoCamUser.SolrozoCamError += RaiseSolrozoCAMError;
            try
            {
                return _solrozoCamUser.FindUser(solrozoCamContext, userName);
            }
            finally
            {
                _solrozoCamUser.SolrozoCamError -= RaiseSolrozoCAMError;
            }
        }

        /// <inheritdoc cref="ISolrozoCamUser.User" />
        public IUser User => _solrozoCamUser?.User ?? null;
    }
}
