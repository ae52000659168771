/*
 * Defines the column layout of the operation type table and ties it to OperationType_Row and
 * OperationType_Factory. SetDescription names the table, its id column and six further columns,
 * OnAddingNew creates rows with defaults filled in for binding, and GoFactorySave routes saving
 * through the factory's shared adapter. The public constants expose the column names to other
 * code.
 */
using System.ComponentModel;

namespace NormeLin.Base.OperationType
{
    public class OperationType_Table : Table<OperationType_Row>
    {
        #region Fields

        public const string TABLE_NAME = "OPERATION_TYPE";

        public const string TABLE_ID = "OTY_ID";

        public const string OTY_NAM = "OTY_NAM";

        public const string OTY_DES = "OTY_DES";

        public const string OTY_DUR = "OTY_DUR";

        public const string OTY_ACT = "OTY_ACT";

        public const string SEC_ID = "SEC_ID";

        public const string OTY_PLAN = "OTY_PLAN";

        #endregion Fields

        #region Constructors

        public OperationType_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public OperationType_Table()
            : base()
        { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Unlike Operation_Table, this calls CreateStandardColumn and sets no history columns.
        /// CreateKey runs after nomTable, sChampId and the columns are in place.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = ed.azm(521455);
            sChampId = ed.azm(523292);

            CreateColumn(
                ed.azm(521412),
                ed.azm(521420),
                ed.azm(521403),
                ed.azm(521519),
                ed.azm(523494),
                ed.azm(523278));

            base.CreateKey();
            base.CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            OperationType_Factory.Save(this);
        }

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            OperationType_Row tr = new OperationType_Row(base.GetTable());
            base.OnAddingNew(e);
            // The new row replaces whatever base.OnAddingNew placed in e.NewObject, and gets its
            // defaults before NewRow adds it to the table.
            e.NewObject = tr;
            tr.SetDefaultValue();
            this.NewRow(tr);
        }

        #endregion Methods
    }
}
