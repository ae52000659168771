// The column name under which 053's job screen (FormFabJobManager, another version) gives its parts grid's load column
// its unit. No query of this tree gives it, so the name throws.
using System;

namespace NormeLin.Plm.Fabjob
{
    public partial class Fabjob_Row
    {
        public static string NES_BON_QTY_UNITName => throw new NotImplementedException("Fabjob_Row.NES_BON_QTY_UNITName: no query gives this column");

        // The job's provisional start date, whose change 053's base nesting manager tests by its name; no query gives it.
        public object FAJ_DTPROVDEB => throw new NotImplementedException("Fabjob_Row.FAJ_DTPROVDEB: no query gives this column");

        // The column names 053's bar nesting screen filters its job table by: the job state, the column of the
        // jobs table (U_MANUFACTORING_PROCESS) this tree's queries give (chosen); the job count, which no query gives.
        public const string MEF_STATE = "MEF_STATE";

        public static string NBR => throw new NotImplementedException("Fabjob_Row.NBR: no query gives this column");
    }
}
