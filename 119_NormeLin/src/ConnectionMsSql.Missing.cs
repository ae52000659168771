using System;

namespace NormeLin
{
    // Transaction calls of another version that NormeLin.Plm's Bridador_Drawing makes; nothing in the tree shows their bodies.
    public partial class ConnectionMsSql
    {
        public void NewTrans()
        {
            throw new NotSupportedException("ConnectionMsSql.NewTrans: its body did not come with the commit");
        }

        public void CommiTran()
        {
            throw new NotSupportedException("ConnectionMsSql.CommiTran: its body did not come with the commit");
        }

        public void RollBackNewTrans()
        {
            throw new NotSupportedException("ConnectionMsSql.RollBackNewTrans: its body did not come with the commit");
        }
    }
}
