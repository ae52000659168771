/*
 * Describes the NestBar_Rev layout for the generic Table base. SetDescription names the table,
 * registers the standard and data columns and sets a composite key. GoFactorySave hands saving to
 * NestBar_Rev_Factory, which writes through the adapter from its last load.
 */
namespace NormeLin.Plm.NestBar_Rev
{
    public class NestBar_Rev_Table : Table<NestBar_Rev_Row>
    {

        public NestBar_Rev_Table(SP_DataTable dt) : base(dt) { }
        public NestBar_Rev_Table() : base() { }


        protected override void SetDescription()
        {
            nomTable = "NestBar_Rev";

            CreateStandardColumn("ID_NESTBAR", "BAR_NAM", "BAR_CRE", "BAR_REC");
            sChampId = "";

            // The key pairs ID_NESTBAR with BAR_REV_DEB instead of using the bar id alone.
            CreateKey("ID_NESTBAR", "BAR_REV_DEB");



            CreateColumn("ID_NESTING", "BAR_STO_LNK_ID", "BAR_POS", "BAR_HEI", "BAR_LGT_NET", "BAR_LGT_UTI", "BAR_LGT_REM", "BAR_LGT_UTI_REA", "BAR_LGT_SCR", "BAR_LGT_TAIL", "BAR_LGT_HEAD", "BAR_THK", "BAR_WID", "BAR_ITE_ID", "BAR_WEI_BRU", "BAR_NET_WEI", "BAR_TOT_CUT", "BAR_MAT", "BAR_TRE", "BAR_FRI_TRE", "BAR_TRE_WID_ADD", "BAR_TRE_LEN_ADD", "BAR_TRE_HEI_ADD", "BAR_BUFFEE", "BAR_DIR", "BAR_QTY", "BAR_STA", "BAR_DORREVIK_NUM", "BAR_GAL_APL", "BAR_BARFREEPTR", "BAR_WID_DST_BAR_WID");
        }



        protected override void GoFactorySave()
        {
            NestBar_Rev_Factory.Save(this);
        }



    }
}
