// Project_Status_Evol_Cols of another version: column names of the project status history; the affair screen's project
// status menu (.dgvPhaseProjecvisibilitychanged) makes COM_DATEOFCHANGE and COM_NAME nullable on the history table and writes the status label into
// COM_NAME of the project rows. In no part; written from that caller. Neither column is in a table or query of this tree
// (137's PROJECT_STATUS_EVOL: PSE_ID, COM_CAT, COM_REV; its query adds COM_ID, COM_LIB, COM_CAT_LIB, USR_ID, USR_NAM), so
// each throws.
using System;

namespace NormeLin.Base.Project_Status_Evol
{
    internal static class Project_Status_Evol_Cols
    {
        public static string COM_DATEOFCHANGE
        {
            get { throw new NotSupportedException("Project_Status_Evol_Cols.COM_DATEOFCHANGE: column in no part"); }
        }

        public static string COM_NAME
        {
            get { throw new NotSupportedException("Project_Status_Evol_Cols.COM_NAME: column in no part"); }
        }
    }
}
