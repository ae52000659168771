/*
 * Typed table of checking-production rows. SetDescription defines its columns, key and standard
 * columns, new rows are built as CheckingProduction_Row objects, and saving goes through
 * CheckingProduction_Factory.Save. The public constants give the column names to other code, and
 * the private ColumnNames class feeds them to column creation.
 */
using ValvoNia.Base;
using NormeLin.Base;
using System.ComponentModel;
using System.Windows.Forms;

namespace NormeLin.Plm.Feedback
{
    public class CheckingProduction_Table : Table<CheckingProduction_Row>
    {
        #region Constructeur

        public CheckingProduction_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public CheckingProduction_Table()
            : base()
        {
        }

        #endregion
        #region Tables fields

        public const string TABLE_NAME = "CHECKING_PRODUCTION";
        public const string TABLE_ID = "CHP_ID";
        public const string CHP_DAT_DEB = "CHP_DAT_DEB";
        public const string CHP_DAT_FIN = "CHP_DAT_FIN";
        public const string CHJ_ID = "CHJ_ID";
        public const string EMP_ID = "EMP_ID";
        public const string WS_ID = "WS_ID";
        public const string CHP_CMT = "CHP_CMT";

        // The names the infos factory reads the same table and columns by.
        public const string c_kCheckingProduction = TABLE_NAME;
        public const string c_kCHP_ID = TABLE_ID;
        /// <summary>
        /// MEF_ID is not among the columns SetDescription creates; the break factory's GetByMefId
        /// filters on it in SQL.
        /// </summary>
        public const string c_kMEF_ID = "MEF_ID"; // named after itself (chosen)

        // The names SetDescription creates the columns by.
        private static class ColumnNames
        {
            public const string ChpDatDeb = CHP_DAT_DEB;
            public const string ChpDatFin = CHP_DAT_FIN;
            public const string ChjId = CHJ_ID;
            public const string EmpId = EMP_ID;
            public const string WsId = WS_ID;
            public const string ChpCmt = CHP_CMT;
        }

        #endregion

        protected override void SetDescription()
        {
            nomTable = TableNames.APP_CHECKING_PRODUCTION;

            sChampId = "CHP_ID";

            base.CreateColumn(ColumnNames.ChpDatDeb, ColumnNames.ChpDatFin, ColumnNames.ChjId, ColumnNames.EmpId, ColumnNames.WsId, ColumnNames.ChpCmt);

            base.CreateKey();

            base.CreateAllStandardColumn();
        }

        /// <summary>
        /// Called by the base table when it saves, and hands the whole table to the factory.
        /// </summary>
        protected override void GoFactorySave()
        {
            CheckingProduction_Factory.Save(this);
        }

        /// <summary>
        /// Hands over the typed row as the new object before the base handler runs, and fills its
        /// default values only after that.
        /// </summary>
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            CheckingProduction_Row newRow = new CheckingProduction_Row(base.GetTable());
            NewRow(newRow);
            e.NewObject = newRow;

            base.OnAddingNew(e);

            newRow.SetDefaultValue();
        }
    }
}
