/*
 * Read-only table of project part analysis rows, bound to the get_ProjectProps stored procedure
 * name.
 */
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Analysis.ProjectPartAnalysis
{
    public class ProjectPartAnalysis_Table : Table<ProjectPartAnalysis_Row>
    {
        public ProjectPartAnalysis_Table(SP_DataTable dt) : base(dt)
        {
        }

        public ProjectPartAnalysis_Table() : base()
        {
        }
        /// <summary>
        /// Sets the procedure name before creating columns, because CreateColumn works from that
        /// description.
        /// </summary>
        protected override void SetDescription()
        {
            this.nomTable = "@sp@get_ProjectProps";
            base.CreateColumn();
        }
        /// <summary>
        /// Left empty, so a save request writes nothing back.
        /// </summary>
        protected override void GoFactorySave()
        {
        }

    }
}
