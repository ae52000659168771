/*
 * Typed table of AssemblyFilter_Row, built either from a factory SP_DataTable or empty. Its
 * description names the table Ass_Liste and creates its columns.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;

namespace NormeLin.Plm.Analysis.AssemblyFilter
{
    public class AssemblyFilter_Table : Table<AssemblyFilter_Row>
    {
        #region Constructor
        public AssemblyFilter_Table(SP_DataTable dt) : base(dt)
        {

        }
        #endregion


        #region Table description implement
        public AssemblyFilter_Table() : base()
        {

        }

        #region functions
        protected override void SetDescription()
        {
            nomTable = "Ass_Liste";
            CreateColumn();
        }

        protected override void GoFactorySave()
        {
            // Save requests end here without writing anything.
            return;
        }

        #endregion
        #endregion
    }
}
