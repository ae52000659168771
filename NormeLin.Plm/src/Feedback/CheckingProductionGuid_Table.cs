/*
 * Wraps the CHECKING_PRODUCTION_GUID data table as a typed list of CheckingProductionGuid_Row
 * objects. SetDescription declares the nine identifier columns, then the key and standard columns.
 * OnAddingNew builds each row added through the component model and gives it default values.
 * GoFactorySave hands the whole table to CheckingProductionGuid_Factory for saving.
 */
using Jalvavel.Logic.Objects;
using System.ComponentModel;

namespace NormeLin.Plm.Feedback
{
    public class CheckingProductionGuid_Table : Table<CheckingProductionGuid_Row>
    {
        public const string TABLE_NAME = "CHECKING_PRODUCTION_GUID";

        public const string CHJ_ID = "CHJ_ID";
        public const string PCS_ID = "PCS_ID";
        public const string KEYDI_ID = "KEYDI_ID";
        public const string KEYRI_ID = "KEYRI_ID";
        public const string ASS_ID = "ASS_ID";
        public const string PREASSI_ID_SUB = "PREASSI_ID_SUB";
        public const string KEYRI_ID_SUB = "KEYRI_ID_SUB";
        public const string KEYDI_ID_SUB = "KEYDI_ID_SUB";
        public const string PREASSI_ID = "PREASSI_ID";

        // The names the row reads the same columns by.
        public const string TA_CHJ_ID = CHJ_ID;
        public const string TA_PCSID = PCS_ID;
        public const string TA_KEYDI_ID = KEYDI_ID;
        public const string TA_KEYRI_ID = KEYRI_ID;
        public const string TA_ASSI_ID = ASS_ID;
        public const string TA_PREASSI_ID_SUB = PREASSI_ID_SUB;
        public const string TA_KEYRI_ID_SUB = KEYRI_ID_SUB;
        public const string TA_KEYDI_ID_SUB = KEYDI_ID_SUB;
        public const string TA_PREASSI_ID = PREASSI_ID;
        // Audit columns that SetDefaultValue fills; nothing shows their names (chosen).
        public const string TA_CCRE_ID = "CCRE_ID";
        public const string TA_CMOD_ID = "CMOD_ID";
        public const string TA_VER = "VER";
        public const string TA_DCRE = "DCRE";

        /// <summary>
        /// Wraps an existing SP_DataTable through the base constructor, while the parameterless
        /// form below leaves all setup to the base class.
        /// </summary>
        public CheckingProductionGuid_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        public CheckingProductionGuid_Table()
        {
        }

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            // The row is built over the table from GetTable before the base handler runs. It then
            // gets its defaults and becomes the event's NewObject, so the list adds this instance
            // instead of creating its own, and NewRow registers it.
            CheckingProductionGuid_Row m = new CheckingProductionGuid_Row(base.GetTable());

            base.OnAddingNew(e);
            m.SetDefaultValue();
            e.NewObject = m;
            NewRow(m, false);
        }

        protected override void SetDescription()
        {
            // Same literal as TABLE_NAME, typed out rather than referenced, so renaming the table
            // means changing both.
            nomTable = "CHECKING_PRODUCTION_GUID";

            sChampId = string.Empty;
            CreateColumn(new string[]
            {
                CHJ_ID, PCS_ID, KEYDI_ID, KEYRI_ID, ASS_ID, PREASSI_ID_SUB, KEYRI_ID_SUB, KEYDI_ID_SUB, PREASSI_ID
            });
            // The key and standard columns are added only after the nine named columns exist.
            CreateKey();
            CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            CheckingProductionGuid_Factory.Save(this, null);
        }
    }
}
