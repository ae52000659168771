using System;

namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// Table and column names of another version's data access layer that Ws_Factory.GetByEmpIdAndCpyId builds its
    /// SQL from. The names did not come with the commit and nothing in the tree spells them: each
    /// one throws NotSupportedException when reached.
    /// </summary>
    internal sealed class Cn_Board_Dal
    {
        public static readonly Cn_Board_Dal Instance = new Cn_Board_Dal();

        public string TableName
        {
            get { throw new NotSupportedException("Cn_Board_Dal.TableName: its body did not come with the commit"); }
        }

        public DalColumn CnBrdId
        {
            get { throw new NotSupportedException("Cn_Board_Dal.CnBrdId: its body did not come with the commit"); }
        }

        public DalColumn WsId
        {
            get { throw new NotSupportedException("Cn_Board_Dal.WsId: its body did not come with the commit"); }
        }
    }
}
