/*
 * Table of ProjectBarAnalysis_Row objects, built either over an existing SP_DataTable or empty,
 * that names itself "ProjectBarAnalysis", creates its columns in SetDescription and does nothing
 * in GoFactorySave.
 */
using ValvoNia.Base.Enums;
using NormeLin.Base;

namespace NormeLin.Plm.Analysis.ProjectBarAnalysis
{
    public class ProjectBarAnalysis_Table : Table<ProjectBarAnalysis_Row>
    {
        public ProjectBarAnalysis_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        public ProjectBarAnalysis_Table()
            : base()
        {

        }

        protected override void SetDescription()
        {
            nomTable = "ProjectBarAnalysis";

            CreateColumn();
        }

        protected override void GoFactorySave()
        {
        }
    }
}
