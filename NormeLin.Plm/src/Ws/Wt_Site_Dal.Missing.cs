using System;

namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// Table and column names of another version's data access layer that Ws_Factory.GetByEmpIdAndCpyId builds its
    /// SQL from. The names did not come with the commit and nothing in the tree spells them: each
    /// one throws NotSupportedException when reached.
    /// </summary>
    internal sealed class Wt_Site_Dal
    {
        public static readonly Wt_Site_Dal Instance = new Wt_Site_Dal();

        public string TableName
        {
            get { throw new NotSupportedException("Wt_Site_Dal.TableName: its body did not come with the commit"); }
        }

        public DalColumn CpyId
        {
            get { throw new NotSupportedException("Wt_Site_Dal.CpyId: its body did not come with the commit"); }
        }

        public DalColumn WsSitCode
        {
            get { throw new NotSupportedException("Wt_Site_Dal.WsSitCode: its body did not come with the commit"); }
        }

        public DalColumn WsSitId
        {
            get { throw new NotSupportedException("Wt_Site_Dal.WsSitId: its body did not come with the commit"); }
        }
    }
}
