/*
 * Declares taking a lock keyed by program, table and key, returning a status with a lock id, and
 * deleting a lock by that id.
 */
using ValvoNia.Base.Enums;

#nullable disable
namespace Jalvavel.Logic.Repositories.Base;

internal interface ILockRepository
{
  (Verrou result, int lockId) AddLock(
    string programName,
    string tableName,
    string key1,
    string machineId = null);

  bool DeleteLock(int lockId);
}
