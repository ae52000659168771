/*
 * Declares lock acquisition that returns a Verrou code together with a lock id, and release by
 * that id with a bool result.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Services.Base
{
    internal interface ILockService
    {
        (Verrou code, int lockId) AddLock(string programName, string tableName, string key1, string machineId = null);
        bool DeleteLock(int lockId);
    }
}
