namespace NormeLin.Plm.Part_Rev
{
    public partial class Part_Rev_Table
    {
        /// <summary>The columns of the PART_REV table, in the order SetDescription declares them; callers take each name through ToString().</summary>
        public enum Key
        {
            COM_ID,
            PAR_ID,
            PAR_IND,
            PAR_LIB,
            NUM_POI_TGT,
            DAT_PNT,
            DES_PNT,
            STA_ID,
            AFF_ID,
            IND_PER,
            PAR_POS,
            NES_OBJ,
            NES_DORREVIK,
            SEQ_NUM,
            TAK_TIM,
            ITE_NUM,
            ITE_POS,
            CUS_NOM,
            CUS_ORD_NUM,
            PAR_FLA,
            BARCODE,
            ASS_COM_ID,
            ASS_PAR_ID,
            A,
            B,
            L,
            H,
            P,
            C,
            P3,
            SUR,
            POI,
            CRE_DAT,
            CRE_USI,
            MOD_DAT,
            MOD_USI
        }
    }
}
