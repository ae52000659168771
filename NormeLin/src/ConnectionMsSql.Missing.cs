using System;

namespace NormeLin
{
    // The transaction calls of another version that NormeLin.Plm's Bridador_Drawing makes around the load of its staging
    // table: they are the begin, commit and rollback that ConnectionFlavorBase holds for the saving connection.
    public partial class ConnectionMsSql
    {
        /// <summary>Begins the transaction of the saving connection (none is begun when one is already open).</summary>
        public void NewTrans()
        {
            DebuteTransaction();
        }

        /// <summary>Commits the open transaction; the connection is then without one.</summary>
        public void CommiTran()
        {
            CommitTransaction();
        }

        /// <summary>Rolls the open transaction back; with none open nothing is done.</summary>
        public void RollBackNewTrans()
        {
            RollBackTransaction();
        }
    }
}
