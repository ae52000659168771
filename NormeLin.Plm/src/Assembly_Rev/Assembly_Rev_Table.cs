namespace NormeLin.Plm.Assembly_Rev
{
    /// <summary>
    /// Schema of ASSEMBLY_REV, one row per revision of an assembly.
    /// </summary>
    public class Assembly_Rev_Table : Table<Assembly_Rev_Row>
    {
        public const string Name = "ASSEMBLY_REV";

        public Assembly_Rev_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public Assembly_Rev_Table()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "ASSEMBLY_REV";
            // These four columns go through CreateStandardColumn, the rest through CreateColumn
            // below.
            this.CreateStandardColumn(new string[]{/* SECTION:COLUMN */"ASS_ID"/* !SECTION*/ ,
/* SECTION:COLUMN */"ASS_R_IND"/* !SECTION*/ ,
/* SECTION:COLUMN */"ASS_R_ORIGIN"/* !SECTION*/ ,
/* SECTION:COLUMN */"DOC_ASS_ID"/* !SECTION*/ });
            this.CreateColumn(new string[]{/* SECTION:COLUMN */"ASS_R_ID"/* !SECTION*/ ,
/* SECTION:COLUMN */"ASS_STATE"/* !SECTION*/ ,
/* SECTION:COLUMN */"ASS_OP"/* !SECTION*/ ,
/* SECTION:COLUMN */"ASS_R_COMMENT"/* !SECTION*/ ,
/* SECTION:COLUMN */"ASS_R_OPTION_1"/* !SECTION*/ ,
/* SECTION:COLUMN */"ASS_R_OPTION_2"/* !SECTION*/ ,
/* SECTION:COLUMN */"ASS_R_WARNING"/* !SECTION*/ ,
/* SECTION:COLUMN */"ASS_R_PROD_CONFIG"/* !SECTION*/ ,
/* SECTION:COLUMN */"PPP_STATE"/* !SECTION*/ ,
/* SECTION:COLUMN */"PPP_STATE_OP"/* !SECTION*/ ,
/* SECTION:COLUMN */"FORCED_PPP"/* !SECTION*/ ,
/* SECTION:COLUMN */"ORIGINAL_ASS_ID"/* !SECTION*/ ,
/* SECTION:COLUMN */"approve_state"/* !SECTION*/ ,
/* SECTION:COLUMN */"project_id"/* !SECTION*/ ,
/* SECTION:COLUMN */"plm_id"/* !SECTION*/ });
            // Key (ASS_ID, ASS_R_IND): an assembly can have several revisions, each told apart by
            // its index.
            this.CreateKey(new string[]{/* SECTION:COLUMN */"ASS_ID"/* !SECTION*/ ,
/* SECTION:COLUMN */"ASS_R_IND"/* !SECTION*/ });
            // Empty sChampId, as in the other tables that set it.
            sChampId = "";
         }

        protected override void GoFactorySave()
        {
            Assembly_Rev_Factory.Save(this);
        }

    }
}
