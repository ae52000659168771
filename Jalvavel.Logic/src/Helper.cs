namespace Jalvavel.Logic
{
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;

    internal static partial class Helper
    {
        public static void DebugCurrentTransaction(string callerClassName)
        {
#if DEBUG
            string message = "";
            if (System.Transactions.Transaction.Current != null)
            {
                message += " - CreationTime=" + System.Transactions.Transaction.Current.TransactionInformation.CreationTime;
                message += " - Status=" + System.Transactions.Transaction.Current.TransactionInformation.Status;
                message += " - LocalIdentifier=" + System.Transactions.Transaction.Current.TransactionInformation.LocalIdentifier;
            }
            Log.WriteLog(LogEventType.Debug, callerClassName + " <-> Current transaction : "+message);
#endif
        }
    }
}
