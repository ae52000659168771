/*
 * Adds a lock for a program, table and key, with an optional machine id, returning a Verrou paired
 * with an int; DeleteLock takes an int lock id.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Providers.Base {
	public interface ILockProvider {
		(Verrou, int) AddLock(string programName, string tableName, string key1, string machineId = null);
		bool DeleteLock(int lockId);
	}
}
