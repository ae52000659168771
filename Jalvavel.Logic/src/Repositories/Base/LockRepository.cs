/*
 * Gives callers lock acquisition and release by forwarding to the injected lock provider. AddLock
 * yields a Verrou result together with a lock id, and DeleteLock takes a lock id to remove.
 */
using NormeLin.Base.Providers.Base;
using Jalvavel.Logic.Objects.Providers.Base;

namespace Jalvavel.Logic.Repositories.Base
{
    internal class LockRepository : RepositoryBase, ILockRepository
    {
        #region Constructor

        public LockRepository(
            ILockProvider lockProvider)         
        {
            this.lockProvider = lockProvider;
        
        }        
        #endregion

        #region ILockRepository  Members

        /// <summary>
        /// machineId defaults to null and is passed through unchanged; both tuple elements come
        /// straight from the provider.
        /// </summary>
        public (ValvoNia.Base.Enums.Verrou result, int lockId) AddLock(string programName, string tableName, string key1, string machineId = null)
        {
            return lockProvider.AddLock(programName, tableName, key1, machineId);
        }

        public bool DeleteLock(int lockId)
        {
            return lockProvider.DeleteLock(lockId);
        }
        #endregion

        private ILockProvider lockProvider;
    }
}
