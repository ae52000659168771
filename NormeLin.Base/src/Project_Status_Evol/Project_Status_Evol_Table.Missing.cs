// The responsible and implied user columns of the project status history that 194's web API export makes nullable before
// its save: another version's columns (this table describes PSE_ID, COM_CAT, COM_REV). Their names did not come.
using System;

namespace NormeLin.Base.Project_Status_Evol
{
    public partial class Project_Status_Evol_Table
    {
        public static string COL_USER_RESPONSIBLE_ID => throw NotCome(nameof(COL_USER_RESPONSIBLE_ID));
        public static string COL_IMPLIED_USER_ID => throw NotCome(nameof(COL_IMPLIED_USER_ID));
        // The two columns 093's web API (SetPrjStatus) makes nullable before its save, likewise another version's.
        public static string EVTFOL_COL_FIELD => throw NotCome(nameof(EVTFOL_COL_FIELD));
        public static string EVFDSC_COL_FIELD => throw NotCome(nameof(EVFDSC_COL_FIELD));

        private static NotSupportedException NotCome(string name)
        {
            return new NotSupportedException("The project status history column " + name + ": its name did not come with the commit");
        }
    }
}
