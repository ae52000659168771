/*
 * Takes and releases software locks (LockType.Logiciel) through LockFonction on the provider's
 * Connection.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers.Base;

namespace NormeLin.Base.Providers.Base
{
    public class LockProvider : ProviderBase, ILockProvider
    {
        public LockProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        /// <summary>
        /// A blank or whitespace key1 uses LockKey.Key() with no argument. The returned id is the
        /// technical lock's ID, or -1 when AddVerrou produced no technical lock.
        /// </summary>
        public (Verrou, int) AddLock(string programName, string tableName, string key1, string machineId = null)
        {
            Lock.Lock lockTech = null;
            int verrouId = -1;

            var lockKey = string.IsNullOrWhiteSpace(key1)
                ? LockKey.Key()
                : LockKey.Key(key1);
            Verrou verrou = LockFonction.AddVerrou(LockType.Logiciel, programName, tableName, lockKey, true,
                out lockTech, null, Connection, machineId);

            if (lockTech != null) verrouId = lockTech.ID;

            return (verrou, verrouId);
        }

        public bool DeleteLock(int lockId)
        {
            return LockFonction.DelVerrou(lockId, Connection);
        }
    }
}
