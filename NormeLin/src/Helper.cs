/*
 * Reports on System.Transactions state, for debugging and for checking whether a SqlConnection is
 * enlisted. DebugCurrentTransaction logs the ambient transaction's status, creation time and local
 * identifier at debug level. The enlistment checks share GetCurrentTransaction, which reads
 * non-public fields of the connection by reflection to find the Transaction it holds. They then
 * compare that transaction with Transaction.Current or test whether it was aborted.
 */
namespace NormeLin
{
    using System;
    using System.Collections.Generic;
    using ValvoNia.Base;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Reflection;
    using System.Transactions;

    public static class Helper
    {

        public static void DebugCurrentTransaction(string callerClassName)
        {
            // Without an ambient transaction the logged text is just the caller name and
            // separators.
            string transactionStr = Separator.Star;

            if (Transaction.Current != null)
            {
                transactionStr += "Transaction.Status: " + Transaction.Current.TransactionInformation.Status;
                transactionStr += Separator.Star + "CreationTime: " + Transaction.Current.TransactionInformation.CreationTime.ToLocalTime();
                transactionStr += Separator.Star + "TransactionInformation.LocalIdentifier: " + Transaction.Current.TransactionInformation.LocalIdentifier;
            }

            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, callerClassName + Separator.Star + transactionStr);
        }

        private static IEnumerable<Type> GetParentTypes(Type type)
        {
            // return the type and its base types, from derived to base
            while (type != null)
            {
                yield return type;
                type = type.BaseType;
            }
        }

        public static bool CurrentTransactionExists()
        {
            return Transaction.Current != null;
        }

        /// <summary>
        /// Expects a SqlConnection. It reads the connection's _internalTransaction field and
        /// returns null when that is unset. Otherwise it walks that object's type from derived to
        /// base and takes the first _transaction field found; First throws
        /// InvalidOperationException if no type declares one, and the as cast turns a
        /// non-Transaction value into null.
        /// </summary>
        private static Transaction GetCurrentTransaction(DbConnection connection)
        {
            var sqlconn = connection as SqlConnection;

            FieldInfo field = typeof(SqlConnection).GetField(
                "_internalTransaction", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);

            var internalTx = field.GetValue(sqlconn);

            if (internalTx == null)
                return null;

            return GetParentTypes(internalTx.GetType())
               .Select(t => t.GetField(
                    "_transaction", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy))
               .Where(fi => fi != null)
               .First()
               .GetValue(internalTx) as Transaction;

        }

        public static bool IsEnlistedInTransaction(DbConnection connection)
        {
            return (GetCurrentTransaction(connection) != null);
        }

        /// <summary>
        /// Returns false without any reflection when there is no ambient transaction; otherwise
        /// matches the two transactions by LocalIdentifier.
        /// </summary>
        public static bool IsEnlistedInCurrentTransaction(DbConnection connection)
        {
            if (CurrentTransactionExists())
            {
                Transaction tx = GetCurrentTransaction(connection);
                return tx != null && tx.TransactionInformation.LocalIdentifier == Transaction.Current.TransactionInformation.LocalIdentifier;
            }
            else
                return false;
        }

        /// <summary>
        /// Unlike the current-transaction check, this needs no ambient transaction, only the one
        /// the connection holds.
        /// </summary>
        public static bool IsEnlistedInAbortedTransaction(DbConnection connection)
        {
            Transaction tx = GetCurrentTransaction(connection);
            return tx != null && tx.TransactionInformation.Status == TransactionStatus.Aborted;
        }
    }
}
