using System;

namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// Table and column names of another version's data access layer that Ws_Factory.GetByEmpIdAndCpyId builds its
    /// SQL from. The names did not come with the commit and nothing in the tree spells them: each
    /// one throws NotSupportedException when reached.
    /// </summary>
    internal sealed class Cn_Brand_Dal
    {
        public static readonly Cn_Brand_Dal Instance = new Cn_Brand_Dal();

        public string TableName
        {
            get { throw new NotSupportedException("Cn_Brand_Dal.TableName: its body did not come with the commit"); }
        }

        public DalColumn CnBrdCnTId
        {
            get { throw new NotSupportedException("Cn_Brand_Dal.CnBrdCnTId: its body did not come with the commit"); }
        }

        public DalColumn CnBrdId
        {
            get { throw new NotSupportedException("Cn_Brand_Dal.CnBrdId: its body did not come with the commit"); }
        }
    }
}
