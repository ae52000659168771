
/*
 * Describes a feedback table named "Jalvavel.Fbk.EquivEmployee" with five employee columns EMPL1
 * to EMPL5, keyed on Fbk_ChampId and carrying the standard Fbk_ChampId, Fbk_ModifDate and
 * Fbk_ExportDate columns. Saving is handed to FeedbackEquivEmployee_Factory.Save.
 */
namespace NormeLin.Plm.Feedback.FeedbackEquivEmployee
{
    public class FeedbackEquivEmployee_Table : Table<FeedbackEquivEmployee_Row>
    {
        #region Constructors

        public FeedbackEquivEmployee_Table(SP_DataTable dt)
            : base(dt)
        {

        }

        public FeedbackEquivEmployee_Table()
            : base()
        {

        }

        #endregion //Constructors

        #region Description

        /// <summary>
        /// Sets the table name and id field, then declares the data columns, the key and the
        /// standard columns.
        /// </summary>
        protected override void SetDescription()
        {
            #region Standard
            nomTable = "Jalvavel.Fbk.EquivEmployee";
            sChampId = "Fbk_ChampId";

            CreateColumn("EMPL1", "EMPL2", "EMPL3", "EMPL4", "EMPL5");
            CreateKey("Fbk_ChampId");
            CreateStandardColumn("Fbk_ChampId", "Fbk_ModifDate", "Fbk_ExportDate");
            #endregion

        }
        #endregion

        #region Methods Factory

        /// <summary>
        /// Passes the whole table to the factory, which does the saving.
        /// </summary>
        protected override void GoFactorySave()
        {
            FeedbackEquivEmployee_Factory.Save(this);
        }

        #endregion

    }     
}
