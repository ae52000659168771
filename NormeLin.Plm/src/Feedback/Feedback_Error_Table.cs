/*
 * Declares the FEEDBACK_FBK_ERROR table layout for the Table base class: FFE_ID as the single key
 * and id field, CPY_ID as the standard column, and the FFE_ data columns. Saves go to
 * Feedback_Error_Factory. Rows added through the list are built as Feedback_Error_Row with default
 * values applied.
 */
using System.ComponentModel;
using System.Windows.Forms;
using static NormeLin.Plm.Feedback.Feedback_Error_Table;

namespace NormeLin.Plm.Feedback
{
    public class Feedback_Error_Table : Table<Feedback_Error_Row>
    {
        public const string TABLE_NAME = "FEEDBACK_FBK_ERROR";

        /// <summary>
        /// Used both as the key column and as sChampId, and read by Feedback_Error_Row.FFE_ID.
        /// </summary>
        public const string TABLE_ID = "FFE_ID";
        public const string TA_PCSID = "PCS_ID"; // the column the row's PCS_ID reads

        public const string CPY_ID = "CPY_ID";
        public const string FFE_COM = "FFE_COM";
        public const string FFE_DWG = "FFE_DWG";
        public const string FFE_RP = "FFE_RP";
        public const string FFE_RS = "FFE_RS";
        public const string FFE_PRF = "FFE_PRF";
        public const string FFE_MAT = "FFE_MAT";
        public const string FFE_TRT = "FFE_TRT";
        public const string FFE_CAT = "FFE_CAT";

        // Header cnc
        public const string FFE_LEN = "FFE_LEN";
        public const string FFE_WDT = "FFE_WDT";
        public const string FFE_THK = "FFE_THK";

        public const string FFE_CNC = "FFE_CNC";

        // Header manual
        public const string FFE_MEF = "FFE_MEF";
        public const string FFE_DAT_END = "FFE_DAT_END";
        public const string FFE_DUR = "FFE_DUR";


        public const string FFE_TYP = "FFE_TYP";
        public const string FFE_NEST = "FFE_NEST";
        public const string FFE_OPE = "FFE_OPE";
        public const string FFE_DES = "FFE_DES";
        public const string FFE_CL = "FFE_CL";
        public const string FFE_FO = "FFE_FO";
        public const string FFE_QTY = "FFE_QTY";
        public const string FFE_CHU = "FFE_CHU";
        public const string FFE_BON = "FFE_BON";
        public const string FFE_FLG = "FFE_FLG";
        public const string FFE_GUID = "FFE_GUID";
       
        #region Constructors    

        /// <summary>
        /// Feedback_Error_Factory's GetAll, GetById and GetEmptyTable each wrap their SP_DataTable
        /// result with this constructor.
        /// </summary>
        public Feedback_Error_Table(SP_DataTable dt) : base(dt)
        {
        }
        public Feedback_Error_Table()
        {
        }
        #endregion Constructors

        #region Methods

        protected override void SetDescription()
        {
            nomTable = TABLE_NAME;
            sChampId = TABLE_ID;

            this.CreateKey(TABLE_ID);
            // Only CPY_ID is requested as a standard column, whereas CheckingProductionBreak_Table
            // calls CreateAllStandardColumn.
            this.CreateStandardColumn(CPY_ID);
            this.CreateColumn(FFE_COM, FFE_DWG, FFE_RP, FFE_RS, FFE_PRF, FFE_MAT, FFE_TRT, FFE_CAT,
                              FFE_LEN, FFE_WDT, FFE_THK, FFE_CNC, FFE_MEF, FFE_DAT_END, FFE_DUR, FFE_TYP, FFE_NEST, FFE_OPE,
                              FFE_DES, FFE_CL, FFE_FO, FFE_QTY, FFE_CHU, FFE_BON, FFE_FLG, FFE_GUID);
        }

        protected override void GoFactorySave()
        {
            // No connection is passed, so the factory uses ConnexionManager.Default and its shared
            // adapter, which an earlier factory read must already have set.
            Feedback_Error_Factory.Save(this);
        }
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            Feedback_Error_Row row = new Feedback_Error_Row(GetTable());
            row.SetDefaultValue();
            base.NewRow(row);
            // Here the base call runs before e.NewObject is set, so the base sees args without the
            // new row; the row is attached only after the call returns.
            base.OnAddingNew(e);
            e.NewObject = row;
        }

        #endregion Methods
    }
}
