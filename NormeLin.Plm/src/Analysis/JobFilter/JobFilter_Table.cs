/*
 * Typed table of JobFilter_Row whose SetDescription sets its description key and builds its
 * columns, with an empty save step so nothing is written back.
 */
using Jalvavel.Logic.Objects;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Analysis.JobFilter
{
    public class JobFilter_Table : Table<JobFilter_Row>
    {
        public JobFilter_Table(SP_DataTable dt) : base(dt) { }
        public JobFilter_Table() { }

        protected override void SetDescription()
        {
            nomTable = "Plm.MfgLogicalData/Analysis.JobFilter/JobFilter_Table";
            CreateColumn();
        }
        protected override void GoFactorySave()
        {
        }
    }
}
