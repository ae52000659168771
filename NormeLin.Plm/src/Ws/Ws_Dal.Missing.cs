using System;

namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// Table and column names of another version's data access layer that Ws_Factory.GetByEmpIdAndCpyId builds its
    /// SQL from. The names did not come with the commit and nothing in the tree spells them: each
    /// one throws NotSupportedException when reached.
    /// </summary>
    internal sealed class Ws_Dal
    {
        public static readonly Ws_Dal Instance = new Ws_Dal();

        public string TableName
        {
            get { throw new NotSupportedException("Ws_Dal.TableName: its body did not come with the commit"); }
        }

        public DalColumn EmpId
        {
            get { throw new NotSupportedException("Ws_Dal.EmpId: its body did not come with the commit"); }
        }

        public DalColumn WsId
        {
            get { throw new NotSupportedException("Ws_Dal.WsId: its body did not come with the commit"); }
        }

        public DalColumn WsPerfTypeId
        {
            get { throw new NotSupportedException("Ws_Dal.WsPerfTypeId: its body did not come with the commit"); }
        }

        public DalColumn WsSitId
        {
            get { throw new NotSupportedException("Ws_Dal.WsSitId: its body did not come with the commit"); }
        }
    }
}
