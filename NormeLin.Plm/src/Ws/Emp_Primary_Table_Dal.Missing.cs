using System;

namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// Table and column names of another version's data access layer that Ws_Factory.GetByEmpIdAndCpyId builds its
    /// SQL from. The names did not come with the commit and nothing in the tree spells them: each
    /// one throws NotSupportedException when reached.
    /// </summary>
    internal sealed class Emp_Primary_Table_Dal
    {
        public static readonly Emp_Primary_Table_Dal Instance = new Emp_Primary_Table_Dal();

        public string TableName
        {
            get { throw new NotSupportedException("Emp_Primary_Table_Dal.TableName: its body did not come with the commit"); }
        }

        public DalColumn EmpId
        {
            get { throw new NotSupportedException("Emp_Primary_Table_Dal.EmpId: its body did not come with the commit"); }
        }
    }
}
