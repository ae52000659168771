/*
 * Thin service that passes lock requests to the injected ILockRepository. AddLock returns the
 * repository's Verrou code together with a lock id, and DeleteLock takes that id to remove the
 * lock.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Services.Base;

namespace Jalvavel.Logic.Services.Base
{
    internal class LockService : ServiceBase, ILockService
    {
        #region fields
        private ILockRepository lockRepository;
        #endregion


        #region constructors
        public LockService(ILockRepository lockRepository)
        {
            this.lockRepository = lockRepository;
        }
        #endregion


        #region entities CRUD interface methods
        /// <summary>
        /// machineId is optional and is passed on as null when the caller leaves it out.
        /// </summary>
        public (Verrou code, int lockId) AddLock(string programName, string tableName, string key1, string machineId = null)
        {
            return lockRepository.AddLock(programName, tableName, key1, machineId);
        }


        public bool DeleteLock(int lockId)
        {
            return lockRepository.DeleteLock(lockId);
        }

        #endregion
    }
}
