/*
 * Typed table of ProjectFilter_Row: SetDescription names the table and builds its columns, while
 * saving is a no-op.
 */
namespace NormeLin.Plm.Analysis.ProjectFilter
{
    using ValvoNia.Base;
    using ValvoNia.Base.Data;

    public class ProjectFilter_Table : Table<ProjectFilter_Row>
    {
        public ProjectFilter_Table(SP_DataTable dt) : base(dt) { }
        public ProjectFilter_Table() { }
        #region "Overrides"

        protected override void SetDescription()
        {
            nomTable = MyModel.DataRowVirginField(1704263);
            base.CreateColumn();
        }

        /// <summary>
        /// Left empty, so a save request on this table does nothing.
        /// </summary>
        protected override void GoFactorySave()
        {
        }
        #endregion
    }
}
