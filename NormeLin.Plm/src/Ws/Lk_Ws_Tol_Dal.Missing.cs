using System;

namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// Table and column names of another version's data access layer that Ws_Factory.GetByEmpIdAndCpyId builds its
    /// SQL from. The names did not come with the commit and nothing in the tree spells them: each
    /// one throws NotSupportedException when reached.
    /// </summary>
    internal sealed class Lk_Ws_Tol_Dal
    {
        public static readonly Lk_Ws_Tol_Dal Instance = new Lk_Ws_Tol_Dal();

        public string TableName
        {
            get { throw new NotSupportedException("Lk_Ws_Tol_Dal.TableName: its body did not come with the commit"); }
        }

        public DalColumn TolId
        {
            get { throw new NotSupportedException("Lk_Ws_Tol_Dal.TolId: its body did not come with the commit"); }
        }
    }
}
