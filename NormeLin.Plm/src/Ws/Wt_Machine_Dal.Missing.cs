using System;

namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// Table and column names of another version's data access layer that Ws_Factory.GetByEmpIdAndCpyId builds its
    /// SQL from. The names did not come with the commit and nothing in the tree spells them: each
    /// one throws NotSupportedException when reached.
    /// </summary>
    internal sealed class Wt_Machine_Dal
    {
        public static readonly Wt_Machine_Dal Instance = new Wt_Machine_Dal();

        public string TableName
        {
            get { throw new NotSupportedException("Wt_Machine_Dal.TableName: its body did not come with the commit"); }
        }

        public DalColumn MacId
        {
            get { throw new NotSupportedException("Wt_Machine_Dal.MacId: its body did not come with the commit"); }
        }
    }
}
