/*
 * Typed table for TREATMENT_STRICT. Its SetDescription declares TRS_NAM as a column, TRT_ID as the
 * key and the four standard audit columns, and its GoFactorySave sends the table to
 * Treatment_Strict_Factory.Save.
 */
namespace NormeLin.Base.Treatment_Strict
{
    public class Treatment_Strict_Table : Table<Treatment_Strict_Row>
    {
        public Treatment_Strict_Table(SP_DataTable dt) : base(dt) { }
        public Treatment_Strict_Table() { }

        /// <summary>
        /// LA longueur autorisée pour un champ TRS_NAM  en base de données
        /// </summary>
        public int TRS_NAM_LENGTH
        {
            get
            {
                // This is the same 31-character limit as TRT_NOM_LENGTH in Treatment_Table.
                return 31;
            }
        }

        protected override void SetDescription()
        {
            this.nomTable = "TREATMENT_STRICT";

            CreateColumn("TRS_NAM");

            sChampId = "";

            CreateKey("TRT_ID");

            CreateStandardColumn("USR_IDC", "USR_IDM", "DATC", "DATM");

        }
        protected override void GoFactorySave()
        {
            Treatment_Strict_Factory.Save(this);
        }
    }
}
