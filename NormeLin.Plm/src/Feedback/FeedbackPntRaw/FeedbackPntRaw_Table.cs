/*
 * Describes the table T_RTM_PNT_PARAM_NANO_TEMPS_RAW to the generic Table base class.
 * SetDescription sets the table name, the standard columns ID_PARAM_NANO_TEMPS_RAW, CPY_ID and
 * WS_ID, the id field, the key and then the data columns. GoFactorySave passes the whole table to
 * FeedbackPntRaw_Factory.Save. Both constructors go straight to the base class: one wraps an
 * SP_DataTable already filled, the other builds an empty table.
 */
namespace NormeLin.Plm.Feedback.FeedbackPntRaw
{
    public class FeedbackPntRaw_Table : Table<FeedbackPntRaw_Row>
    {
        #region Initialisation

        /// <summary>
        /// Constructeur de l'objet à partir d'une BASP_DataTable
        /// </summary>
        /// <param name="dt">BASP_DataTable</param>
        public FeedbackPntRaw_Table(SP_DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Constructeur de l'objet sans paramètre
        /// </summary>
        public FeedbackPntRaw_Table() : base()
        {
        }

        protected override void SetDescription()
        {
            // The database table this description stands for; every column name declared below
            // belongs to it.
            this.nomTable = "T_RTM_PNT_PARAM_NANO_TEMPS_RAW";

            // The id column is named first, followed by the company and workstation columns.
            CreateStandardColumn("ID_PARAM_NANO_TEMPS_RAW", "CPY_ID", "WS_ID");

            // sChampId and CreateKey name the same column, so the id field and the key stay one
            // column; change both together.
            this.sChampId = "ID_PARAM_NANO_TEMPS_RAW";

            // Declared as key after the column that holds it has been created.
            this.CreateKey("ID_PARAM_NANO_TEMPS_RAW");

            // The data columns are given as plain names in a single call. The PNT_ fields come
            // first, then RMT1 to RMT20, then the RMR_, RMD_ and CNC_ groups. RMM_R, RMD_A_AD,
            // RMD_C_BAK and RMD_I_BAK come after RMD_SPA instead of inside their group. Adding or
            // removing a field of the table means editing this list.
            this.CreateColumn("DTE"
                            , "HRE"
                            , "MGF"
                            , "PNT_ERREUR"
                            , "PNT_INIT_PREM"
                            , "PNT_MSG"
                            , "PNT_RUN"
                            , "PNT_STATE"
                            , "PNT_SYNC"
                            , "RMT1"
                            , "RMT2"
                            , "RMT3"
                            , "RMT4"
                            , "RMT5"
                            , "RMT6"
                            , "RMT7"
                            , "RMT8"
                            , "RMT9"
                            , "RMT10"
                            , "RMT11"
                            , "RMT12"
                            , "RMT13"
                            , "RMT14"
                            , "RMT15"
                            , "RMT16"
                            , "RMT17"
                            , "RMT18"
                            , "RMT19"
                            , "RMT20"
                            , "RMR_A"
                            , "RMR_A_AD"
                            , "RMR_C"
                            , "RMR_C_AD"
                            , "RMR_F"
                            , "RMR_I"
                            , "RMR_I_AD"
                            , "RMR_M"
                            , "RMR_M_AD"
                            , "RMR_P"
                            , "RMR_P_AD"
                            , "RMR_R"
                            , "RMR_S"
                            , "RMR_S_AD"
                            , "RMR_SPA"
                            , "RMD_A"
                            , "RMD_C"
                            , "RMD_C_AD"
                            , "RMD_F"
                            , "RMD_F_AD"
                            , "RMD_I"
                            , "RMD_I_AD"
                            , "RMD_M"
                            , "RMD_M_AD"
                            , "RMD_P"
                            , "RMD_P_AD"
                            , "RMD_R"
                            , "RMD_R_AD"
                            , "RMD_S"
                            , "RMD_S_AD"
                            , "RMD_SPA"
                            , "RMM_R"
                            , "RMD_A_AD"
                            , "RMD_C_BAK"
                            , "RMD_I_BAK"

                            , "CNC_C"
                            , "CNC_C_AD"
                            , "CNC_F"
                            , "CNC_I"
                            , "CNC_I_AD"
                            , "CNC_M"
                            , "CNC_M_AD"
                            , "CNC_M_BAK"
                            , "CNC_P"
                            , "CNC_P_AD"
                            , "CNC_R"
                            , "CNC_S"
                            , "CNC_S_AD"
                            );

        }

        /// <summary>
        /// Called by the base class when it saves.
        /// </summary>
        protected override void GoFactorySave()
        {
            // Saving goes through FeedbackPntRaw_Factory.Save with this table as its argument, so
            // the table class itself has no save logic.
            FeedbackPntRaw_Factory.Save(this);
        }

        #endregion


    }


}
